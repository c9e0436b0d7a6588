/*
 * Lists, on a mobile page, the tasks that belong to one address book entry and are owned by the
 * signed-in user. Page_Load checks access, sets the back link, then fills the string manager,
 * entry key, current user and task access fields before calling DisplayTasks. DisplayTasks reads
 * the matching tasks, writes a count heading into listPanel as raw table markup and passes the
 * list to DisplayTaskList, which appends two rows per task. The fields must be set before
 * DisplayTasks runs, because it and DisplayTaskList read them directly.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.Mobile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.MobileControls;
using Valraria;
using RenvaZa;

namespace Valraria.Wireless.Content.Calendar
{
public class AbEntryTasks : System.Web.UI.MobileControls.MobilePage, System.Web.SessionState.IRequiresSessionState
{
    new protected System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)Context.Profile; } }
    new protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }

	protected void Page_Load(object sender, System.EventArgs e)
	{
        // Runs before any task data is read or rendered.
        SessionManagement.CheckAccess(this);
        BackLinkManagement.Set(this, "blCalTasksAbEntry");

		// Resource manager for error and GUI strings
		m_StrMgr = (StrResourceMgr)Session["StringResourceMgr"];
		CurrentKey = new Encodable(this, "key"); 
		Valraria.Data.AddressBookMaster abaseMaster = SessionManagement.ABMaster(this);
		CurrentUser = SessionManagement.CurrentUser(this);
		taskAccess = abaseMaster.CreateTaskAccess(SessionManagement.LoginString(this));
		optionAccess = abaseMaster.CreateOptionAccess(SessionManagement.LoginString(this));

        DisplayTasks();
	}

	private void DisplayTasks()
	{
		string lblText = m_StrMgr.GetString(-1, "MSG_NO_TASKS_FOR_THIS_DATE");

		listPanel.Content.Controls.Add(new LiteralControl("<table width=\"100%\">"));

		taskAccess.CarryForward = false;
		
		string ownerSearch = "";
		// ANDed below with the key search, so only tasks for this entry that the current user owns
		// are returned.
		ownerSearch += Search.EQ("Owner", CurrentUser.Key);

		Valraria.Data.TaskList taskList = taskAccess.ReadList(Search.AND(Search.KEY(CurrentKey.Value), ownerSearch));
		bool bTaskCount = (taskList.Count != 0);
		if (!bTaskCount)
			lblText = m_StrMgr.GetString(-1, "MSG_NO_TASKS_FOR_THE_ENTRY");
		else 
		{
			// Heading by count: 0 tasks gives the no-tasks message, 1 gives "1 " plus the singular
			// word and a colon, and 3 gives "3 " plus the plural word and a colon; bTaskCount is
			// reused to pick the plural case.
			lblText = string.Format("1 {0}:", m_StrMgr.GetString(-1, "GEN_TASKS_SINGULAR"));
			bTaskCount = taskList.Count > 1;
			if (bTaskCount)
				lblText = string.Format("{0} {1}:", taskList.Count, m_StrMgr.GetString(-1, "GEN_TASKS_PLURAL"));
		}

		// The heading row spans both columns of the table opened above.
		listPanel.Content.Controls.Add(new LiteralControl(string.Format("<tr><td colspan=2><b>{0}</b></td></tr>", lblText)));

		DisplayTaskList(taskList);
		// Closed only after the task rows, so DisplayTaskList has to add whole rows inside this
		// table.
		listPanel.Content.Controls.Add(new LiteralControl("</table>"));

	}

	private void DisplayTaskList(Valraria.Data.TaskList taskList)
	{
		foreach(Valraria.Data.Task task in taskList)
		{
			Image icon = new Image();
			icon.BreakAfter = false;
			icon.ImageUrl = MaxData.getIconUrl(task);

			Label timelabel = new Label();
			timelabel.BreakAfter = false;
			DateTime d = DateTime.Parse(task.DateTime.Value);
			// No part can be negative, so the sum is zero only at exactly midnight; 00:00:00 shows
			// the date alone, while 09:30:00 shows date and time.
			if(d.Hour + d.Minute + d.Second == 0)
			{
				timelabel.Text = Common.WriteDate(this, task.DateTime.Value) + ":";
			}
			else
			{
				timelabel.Text = Common.WriteDate(this, task.DateTime.Value) + " " + Common.WriteTime(this, task.DateTime.Value) + ":";
			}
			
			Link apptlabel = new Link();
			apptlabel.BreakAfter = false;
			// Carriage returns are dropped and newlines become spaces before cutting to 50, so
			// "Call\r\nback" becomes "Call back" on one line.
			apptlabel.Text = Common.CutOff(task.Text.Value.Replace("\r", "").Replace("\n", " "),50);
			// The key is URL-encoded before it goes into the details link.
			apptlabel.NavigateUrl = UrlManagement.TaskDetailsUrl(Server.UrlEncode(task.Key));
			
			// Each task takes two single-cell rows: icon, space and time in the first, the text
			// link in the second.
			listPanel.Content.Controls.Add(new LiteralControl("<tr><td nowrap=nowrap valign=top>"));
			listPanel.Content.Controls.Add(icon);
			listPanel.Content.Controls.Add(new LiteralControl("&nbsp;"));
			listPanel.Content.Controls.Add(timelabel);
			listPanel.Content.Controls.Add(new LiteralControl("</td></tr>"));
			listPanel.Content.Controls.Add(new LiteralControl("<tr><td  valign=top>"));
			listPanel.Content.Controls.Add(apptlabel);
			listPanel.Content.Controls.Add(new LiteralControl("</td></tr>"));
		}
	}

	#region Web Form Designer generated code
	override protected void OnInit(EventArgs e)
	{
		//
		// CODEGEN: This call is required by the ASP.NET Web Form Designer.
		//
		InitializeComponent();
		// InitializeComponent runs before the base initialisation.
		base.OnInit(e);
	}
		
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{    
	}
	#endregion

	protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
	protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;
	/// <summary>
	/// Receives all of the markup and controls built by DisplayTasks and DisplayTaskList.
	/// </summary>
	protected System.Web.UI.MobileControls.Panel listPanel;
	protected System.Web.UI.MobileControls.Image backLink;
	protected System.Web.UI.MobileControls.Image mainLink;
	protected System.Web.UI.MobileControls.Label lblABSpace;
	protected System.Web.UI.MobileControls.Image mainABLink;
	protected System.Web.UI.MobileControls.Label lblOppSpace;
	protected System.Web.UI.MobileControls.Image mainOppLink;
	protected System.Web.UI.MobileControls.Label lblCSCasesSpace;
	protected System.Web.UI.MobileControls.Image mainCSCasesLink;
	protected System.Web.UI.MobileControls.Image mainCalendarLink;
	protected System.Web.UI.MobileControls.Label lblCLibrarySpace;
	protected System.Web.UI.MobileControls.Image mainCLibraryLink;
	protected System.Web.UI.MobileControls.Label lblDashBoardsSpace;
	protected System.Web.UI.MobileControls.Image mainDashboardsLink;
	protected System.Web.UI.MobileControls.Form Form1;

	/// <summary>
	/// Set anew on each request in Page_Load and read while building the list.
	/// </summary>
	Encodable		CurrentKey;
	Valraria.Data.User		CurrentUser;
	Valraria.Data.TaskAccess taskAccess;
	Valraria.Data.OptionAccess optionAccess;
	StrResourceMgr m_StrMgr = null;
}
}
