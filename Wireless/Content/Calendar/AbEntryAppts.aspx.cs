/*
 * Builds a mobile page that lists the appointments linked to one address book entry, chosen by the
 * "key" value. Page_Load checks session access, registers the back link, and reads the string
 * resource manager, current user and an appointment access object from the session, then calls
 * DisplayAppointments. That method opens an HTML table in listPanel, writes a heading with the
 * appointment count, and lets DisplayApptList add two rows per appointment: a date and time range,
 * then an optional icon and a link to the details. The private fields are only set in Page_Load,
 * so the display methods depend on it running first.
 */
namespace Valraria.Wireless.Content.Calendar {
	using System;
	using System.Data;
	using System.Globalization;
	using System.Web;
	using System.Web.Security;
	using System.Web.SessionState;
	using System.Web.Caching;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.MobileControls;

	using Valraria.Data;

	/// <summary>
	/// Lists the appointments of an address book entry.
	/// </summary>
	public class AbEntryAppts : MobilePage, System.Web.SessionState.IRequiresSessionState {
		#region WebControls
		protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
		protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;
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

		#endregion

		#region Private Fields
		/// <summary>
		/// Built in Page_Load from the name "key"; its Value picks the address book entry whose
		/// appointments are listed.
		/// </summary>
		Encodable CurrentKey;				// current RecNo/Key id
		User CurrentUser;                   // current user
		Valraria.Data.AppointmentAccess appAccess;    // appointment access
		/// <summary>
		/// Taken from the session in Page_Load and used for every piece of localized text on the
		/// page.
		/// </summary>
		RenvaZa.StrResourceMgr	m_StrMgr;
		#endregion
		
		#region Event Handlers
		/// <summary>
		/// Page Load Event Handler. Displays the list of appointments.
		/// </summary>
		/// <param name="sender">containing control</param>
		/// <param name="e">event info</param>
		protected void Page_Load(object sender, EventArgs e) 
		{
			// Access is checked before any session object is read or used.
			SessionManagement.CheckAccess(this);
			BackLinkManagement.Set(this, "blCalApptsAbEntry");
			m_StrMgr	= (RenvaZa.StrResourceMgr)Session["StringResourceMgr"];	

			CurrentKey = new Encodable(this, "key");
			AddressBookMaster  AB = SessionManagement.ABMaster(this);
			CurrentUser = SessionManagement.CurrentUser(this);
			appAccess = AB.CreateAppointmentAccess(SessionManagement.LoginString(this));
			DisplayAppointments();
		}

		private void DisplayAppointments()
		{
			// This text is replaced on both branches below, so it is never shown.
			string szMessage = m_StrMgr.GetString(-1, "MSG_NO_APPTS_FOR_THIS_DATE"); 
			listPanel.Content.Controls.Add(new LiteralControl("<table width=\"100%\">"));
			// The list is read for the current user's key and this entry's key, and the count
			// shown comes from whatever is returned.
			AppointmentList appList = appAccess.ReadListSpecial("",CurrentUser.Key,CurrentKey.Value,"","",false, 100);
			if(appList.Count==0)
			{
				szMessage = m_StrMgr.GetString(-1, "MSG_NO_APPTS_FOR_THE_ENTRY"); 
			}
			else
			{
				// With one appointment the heading reads "1 " plus the singular text; with three
				// it becomes "3 " plus the plural text, both ending in a colon.
				szMessage = string.Format("1 {0}:", m_StrMgr.GetString(-1, "GEN_APPTS_SINGULAR"));
				if(appList.Count > 1)
					// Appointments for the Entry:
					szMessage = string.Format("{0} {1}:", appList.Count, m_StrMgr.GetString(-1, "GEN_APPTS_PLURAL"));
			}
			// The heading row spans both columns and is written before the appointment rows, so it
			// always comes first in the table.
			listPanel.Content.Controls.Add(new LiteralControl(string.Format(@"<tr><td colspan=2><b>{0}</b></td></tr>",szMessage)));
			DisplayApptList(appList);
			listPanel.Content.Controls.Add(new LiteralControl("</table>"));
		}

		private void DisplayApptList(AppointmentList appList)
		{
			foreach(Appointment appt in appList)
			{
				Image img = new Image();
				img.BreakAfter = false;
				img.ImageUrl = MaxData.getIconUrl(appt);
				Label appDate = new Label();
				appDate.BreakAfter = false;
				// The start shows the culture's short date and short time, and the end shows only
				// its short time. In en-US the pattern is "M/d/yyyy h:mm tt-h:mm tt". Both values
				// go through DateTime.Parse with the current culture.
				appDate.Text = DateTime.Parse(appt.DateTime.Value).ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern) + "-" + DateTime.Parse(appt.EndDateTime.Value).ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern);
				Link link = new Link();
				link.BreakAfter = false;
				// Carriage returns are removed and line feeds become spaces, so multi-line text
				// shows on one line before Common.CutOff shortens it at 50.
				link.Text = Common.CutOff(appt.Text.Value.Replace("\r","").Replace("\n"," "),50);
				// The key is URL-encoded before it becomes part of the details URL.
				link.NavigateUrl = UrlManagement.AppointmentDetailsUrl(Server.UrlEncode(appt.Key));
				listPanel.Content.Controls.Add(new LiteralControl("<tr><td nowrap=nowrap valign=top>"));
				listPanel.Content.Controls.Add(appDate);
				listPanel.Content.Controls.Add(new LiteralControl("</td></tr>"));
				listPanel.Content.Controls.Add(new LiteralControl("<tr><td  valign=top>&nbsp;&nbsp;&nbsp;"));
				// The icon image is built for every appointment but added only when IconType is
				// greater than zero.
				if(appt.IconType.Value>0)
				{
					listPanel.Content.Controls.Add(img);
					listPanel.Content.Controls.Add(new LiteralControl("&nbsp;"));
				}
				listPanel.Content.Controls.Add(link);
				listPanel.Content.Controls.Add(new LiteralControl("</td></tr>"));
			}
		}
		#endregion

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e) {
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent runs before base.OnInit.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {    

		}
		#endregion
	}
}
