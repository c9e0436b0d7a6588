/*
 * Renders a print view of the signed-in user's tasks and appointments for one chosen day, each
 * list in its own DataGrid. OnInit loads the localized label text first. Page_Load then checks the
 * login and picks the day through LoadSettings, and fills both grids. Each list is read through an
 * access object built from the session address book and login string, sorted with a comparer, and
 * turned into a three-column DataTable of icon code, HTML description and checkbox image. The
 * ItemDataBound handlers then replace the icon code with an image, and a printMode query value can
 * hide one section with client script.
 */
namespace Valraria.Employee.Content.MyWorkDay {

  using System;
  using System.Web;
  using System.Web.Profile;
  using System.Web.SessionState;
  using System.Web.UI;
  using System.Web.UI.WebControls;
  using System.Web.UI.HtmlControls;
  using System.Data;
  using Valraria.Employee.Comparers;

  using Valraria.Data;
  using RenvaZa;
  using System.Collections;

  /// <summary>
  /// IRequiresSessionState gives the page read and write session access, which LoadSettings needs
  /// to store lastMyWorkDay.
  /// </summary>
  public class mwdActivities : Page, IRequiresSessionState {
    protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
    protected System.Web.UI.WebControls.Label Label3;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.DataGrid tasksGrid;
    protected System.Web.UI.WebControls.Label Label2;
    protected System.Web.UI.WebControls.DataGrid apptsGrid;
    protected System.Web.UI.HtmlControls.HtmlForm Form1;
    protected System.Web.UI.HtmlControls.HtmlInputHidden taskToComplete;
    /// <summary>
    /// Set by UserAccess.CheckLogin in LoadSettings and passed to both Create...Access calls, so
    /// LoadTasks and LoadAppointments only work after LoadSettings has succeeded.
    /// </summary>
    private string LoginString;
    private AddressBookMaster m_maxAb;
    /// <summary>
    /// The day shown. It comes from the curDate query value, otherwise the session's lastMyWorkDay,
    /// otherwise today.
    /// </summary>
    private DateTime CurDate;
    /// <summary>
    /// Set during OnInit, before Page_Load, because both load methods reuse it to switch a heading
    /// to its no-items text.
    /// </summary>
    private StrResourceMgr m_StrResMgr;

    /* Web Form Designer Shortcuts */
    protected DefaultProfile Profile {
      get { return (DefaultProfile)Context.Profile; }
    }
    protected new ASP.global_asax ApplicationInstance {
      get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

    private void SetInterfaceStrings() {
      // The manager is kept in a field so it can be read again after initialization.
      m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
      pageTitle.InnerText = Resources.Internal.GEN_PORTAL_TITLE + ": " + m_StrResMgr.GetString(-1, "GEN_MYWORKDAY_PRINT_MODE_TITLE");
      Label1.Text = m_StrResMgr.GetString(-1, "GEN_MYWORKDAY_ACT_TASKS");
      Label2.Text = m_StrResMgr.GetString(-1, "GEN_MYWORKDAY_APPT");
      Label3.Text = m_StrResMgr.GetString(-1, "GEN_MYWORKDAY_ACT");
    }


    protected void Page_Load(object sender, EventArgs e) {
      try {
        // A false result means LoadSettings has already replaced the page content with
        // close-window script, so nothing else should be added.
        if (LoadSettings() == false)
          return;

        LoadTasks();
        LoadAppointments();

        // "both" and any unknown value leave both sections visible. "tasks" hides the element with
        // id 'appts', "appts" hides the one with id 'tasks', and each of these two also blanks the
        // Label3 heading.
        if (Request["printMode"] != null) {
          switch (Request["printMode"]) {
            case "both":
              break;
            case "tasks":
              Controls.Add(new LiteralControl(SessionVars.ScriptEnclose("document.getElementById('appts').style.display='none';")));
              Label3.Text = "";
              break;
            case "appts":
              Controls.Add(new LiteralControl(SessionVars.ScriptEnclose("document.getElementById('tasks').style.display='none';")));
              Label3.Text = "";
              break;
            default:
              break;
          }
        }
      }
      catch {
      }
    }

    /// <summary>
    /// Loads the settings.
    /// </summary>
    private bool LoadSettings() {
      try {
        // If CheckLogin or the session cast throws, the request is treated as having no valid
        // login and control goes to the catch below.
        this.LoginString = UserAccess.CheckLogin(this);
        this.m_maxAb = (AddressBookMaster)Session["maxAb"];
      }
      catch {
        // Controls are cleared so that only the script is rendered. The script closes this window
        // and reloads the window that opened it.
        Controls.Clear();
        Controls.Add(new LiteralControl(SessionVars.ScriptEnclose("window.close();window.opener.location.reload(true);")));
        return false;
      }

      Images.SetPortalFolderName(Session["PortalRootName"].ToString());

      // Date choice: a parsable curDate query value wins and is saved to the session for later
      // requests. An unparsable one is dropped by the empty catch below, keeping the session value
      // or today.
      object OpenDate = Request.QueryString["curDate"];
      if (Session["lastMyWorkDay"] == null)
        this.CurDate = DateTime.Today;
      else
        this.CurDate = (DateTime)Session["lastMyWorkDay"];

      try {
        if (OpenDate != null) {
          this.CurDate = DateTime.Parse(OpenDate.ToString());
          Session["lastMyWorkDay"] = this.CurDate;
        }
      }
      catch (Exception) {
      }
      // Copies the chosen date into a curDate field of the parent document. The script's own
      // try/catch keeps it silent when there is no such field.
      Controls.Add(new LiteralControl(SessionVars.ScriptEnclose("try {parent.document.getElementById('curDate').value='" + CurDate.ToShortDateString() + "'; }catch(e){}")));
      return true;
    }



    /// <summary>
    /// Load tasks and display in datagrid.
    /// </summary>
    private void LoadTasks() {
      try {
        User loggedInUser = (User)Session["loggedInUser"];
        TaskAccess taskAccess = m_maxAb.CreateTaskAccess(LoginString);

        // The owner must match the user's key, and both ends of the DateTime range are CurDate, so
        // only that one day is searched.
        string searchString = Search.AND(
          Search.EQ("Owner", loggedInUser.Key),
          Search.RANGE("DateTime",
            MaxData.ParseStringToMxDate(CurDate.ToShortDateString()),
            MaxData.ParseStringToMxDate(CurDate.ToShortDateString())
          )
        );

        // CarryForward is true only when the user's calendar ForwardUnfinished value is exactly 1.
        taskAccess.CarryForward = loggedInUser.Calendar.ForwardUnfinished.Value == 1;
        TaskList tasks = SortTasksByStartDate(taskAccess.ReadList(searchString));
        // With no tasks the grid is never bound, and the heading shows the no-task text. The else
        // branch restores the normal heading.
        if (tasks.Count == 0) {
          Label1.Text = m_StrResMgr.GetString(-1, "GEN_MWD_NO_TASK");
        }
        else {
          Label1.Text = m_StrResMgr.GetString(-1, "GEN_MYWORKDAY_ACT_TASKS");
          DataView dv = this.CreateDataView(tasks);
          this.tasksGrid.DataSource = dv;
          this.tasksGrid.DataBind();
        }
      }
      catch (Exception ex) {
        // An error is written into the response instead of being thrown, so the appointments
        // section still loads.
        Response.Write("LoadTasks exception: " + ex.Message);
      }
    }

    /// <summary>
    /// Column order matters: tasksGrid_ItemDataBound reads cell 0 as the icon code. The third
    /// column, named by a single space, holds the checkbox image HTML.
    /// </summary>
    private DataView CreateDataView(TaskList taskList) {
      DataTable TaskTable = new DataTable("Tasks");
      DataColumn[] cols = {
                            new DataColumn("Icon"),
                            new DataColumn("Activities"),
                            new DataColumn(" ")
                          };
      TaskTable.Columns.AddRange(cols);
      object[] row;
      foreach (Task aTask in taskList) {
        row = new object[] {
          aTask.IconType.Value,
          this.TaskLink(aTask),    //Link to correct Task
          this.CompleteCheck(aTask)   //Complete Checkboxes
        };
        TaskTable.Rows.Add(row);
      }
      return new DataView(TaskTable);
    }

    /// <summary>
    /// The header div holds the long date, then a time only when the short time text is not "12:00
    /// AM". A task at 2:30 PM gets ", 2:30 PM", while one at midnight shows only the date.
    /// </summary>
    private string TaskLink(Task task) {
      string taskDetails = "<div id=mwd_objHeader>";
      taskDetails += MaxData.ParseMxDateToLongDate(task.DateTime);

      if (DateTime.Parse(task.DateTime.Value).ToShortTimeString() != "12:00 AM")
        taskDetails = taskDetails + ", " + DateTime.Parse(task.DateTime.Value).ToShortTimeString();
      // Priority is added only when it is non-blank after trimming, for example ", Priority:High",
      // and it is HTML-encoded.
      if (task.Priority.Value.Trim() != String.Empty)
        taskDetails = taskDetails + ", Priority:" + Server.HtmlEncode(task.Priority.Value);
      taskDetails += "</div><font face=wingdings>§</font> ";
      HtmlTag linkText = new HtmlTag("span");
      linkText.AddAttribute("class", "mwd_link");
      // The task text is HTML-encoded so that markup typed into a task shows as literal text.
      linkText.SetText(Server.HtmlEncode(task.Text.Value));
      return taskDetails + linkText.Code;
    }

    private string CompleteCheck(Task task) {
      // A Completed value of 0 gives the unchecked icon; any other value gives the checked one.
      string imgFileName = (task.Completed.Value == 0 ?
        Images.Hotlist.UncheckedIcon : Images.Hotlist.CheckedIcon);
      ImageTag imgCheck = new ImageTag(imgFileName);
      imgCheck.AddAttribute("style", "cursor:hand");

      return imgCheck.Code;
    }

    private void tasksGrid_ItemDataBound(object sender, DataGridItemEventArgs e) {
      ListItemType rowType = e.Item.ItemType;
      //skip separator, footer and header rows
      if ((rowType == ListItemType.Separator) || (rowType == ListItemType.Footer)
        || rowType == ListItemType.Header)
        return;
      // This handler acts on every row type except separator, footer and header. In data rows,
      // cell 0 holds the Icon column text.
      TableCell cellIcon = (TableCell)e.Item.Controls[0];
      string iconCode = cellIcon.Text.Trim();

      // A code of "0" means no icon, so the cell is emptied. Any other code is parsed as an
      // integer, mapped to an image URL and added to the cell as an image.
      if (iconCode != "0") {
        System.Web.UI.WebControls.Image img = new System.Web.UI.WebControls.Image();
        img.ImageUrl = Images.ImageUrlOfTaskIcon(int.Parse(iconCode));
        cellIcon.Controls.Add(img);
      }
      else
        cellIcon.Text = "";
    }

    /// <summary>
    /// SortTasksByStartDate sorts the task list by start date
    /// </summary>
    /// <param name="apptList">The list</param>
    /// <returns>The sorted list</returns>
    private TaskList SortTasksByStartDate(TaskList apptList) {
      // The ArrayList constructor copies the elements, so the sort runs on the copy and the result
      // is rebuilt into a new TaskList.
      ArrayList sortedAppt = new ArrayList(apptList);
      sortedAppt.Sort(new TaskComparer());
      TaskList returnApptList = new TaskList();

      for (int i = 0; i < sortedAppt.Count; i++) {
        returnApptList.Add((Task)sortedAppt[i]);
      }
      return returnApptList;
    }

    #region Web Form Designer generated code
    override protected void OnInit(EventArgs e) {
      // Called before InitializeComponent and base.OnInit so that the labels and m_StrResMgr are
      // ready before Page_Load uses them.
      SetInterfaceStrings();
      //
      // CODEGEN: This call is required by the ASP.NET Web Form Designer.
      //
      InitializeComponent();
      base.OnInit(e);
    }

    /// <summary>
    ///		Required method for Designer support - do not modify
    ///		the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.tasksGrid.ItemDataBound += new DataGridItemEventHandler(tasksGrid_ItemDataBound);
      this.apptsGrid.ItemDataBound += new DataGridItemEventHandler(apptsGrid_ItemDataBound);
    }
    #endregion

    /// <summary>
    /// Load appointments and display in datagrid.
    /// </summary>
    private void LoadAppointments() {
      try {
        User loggedInUser = (User)Session["loggedInUser"];
        AppointmentAccess appointmentAccess = this.m_maxAb.CreateAppointmentAccess(this.LoginString);

        AppointmentList regularAppts = null, unfinishedAppts, appts;
        // Appointments for the chosen date are read only when it is today or carry-forward is off.
        // When carry-forward is on, the completed items of this list are shown alongside the unfinished list read below.
        if (CurDate == DateTime.Today || loggedInUser.Calendar.ForwardUnfinished.Value != 1) {
          // Reads the chosen day only, since both range ends are CurDate, with the boolean
          // argument set to false.
          regularAppts = appointmentAccess.ReadListSpecial("", ((MxObject)loggedInUser).Key, "",
            MaxData.ParseStringToMxDate(CurDate.ToShortDateString()), MaxData.ParseStringToMxDate(CurDate.ToShortDateString()), false, 0);
        }

        if (loggedInUser.Calendar.ForwardUnfinished.Value == 1) {
          // Reads from a fixed early start date through CurDate with the boolean argument set to
          // true; the comment above calls this the unfinished list.
          unfinishedAppts = appointmentAccess.ReadListSpecial("", ((MxObject)loggedInUser).Key, "", 
            MaxData.ParseStringToMxDate(new DateTime(1900, 1, 1).ToShortDateString()),
            MaxData.ParseStringToMxDate(CurDate.ToShortDateString()), true, 0);
          // Unfinished items go in first, then only the completed items of the day's list. For
          // example, viewing today with 3 unfinished items and 4 items for the day, 1 of them
          // completed, gives 4 rows. Viewing another day with carry-forward on gives the
          // unfinished items only, because the day's list was not read.
          appts = new AppointmentList();
          foreach (Appointment appt in unfinishedAppts) appts.Add(appt);
          if (regularAppts != null)
            foreach (Appointment appt in regularAppts) if (appt.Completed.Value != 0) appts.Add(appt);
        } else {
          appts = regularAppts;
        }

        // Unlike the tasks grid, this grid is bound even when the list is empty.
        if (appts.Count == 0) {
          Label2.Text = m_StrResMgr.GetString(-1, "GEN_MWD_NO_APPT");
        }
        else {
          Label2.Text = m_StrResMgr.GetString(-1, "GEN_MYWORKDAY_APPT");
        }
        DataView dv = this.CreateApptDataView(appts);
        this.apptsGrid.DataSource = dv;
        this.apptsGrid.DataBind();
      }
      catch (Exception ex) {
        Response.Write("LoadAppointments exception: " + ex.Message);
      }
    }

    private DataView CreateApptDataView(AppointmentList apptList) {
      // Sorting happens here, so LoadAppointments can pass the merged list in any order.
      apptList = SortAppointmentsByStartDate(apptList);
      DataTable ApptTable = new DataTable("Appointments");
      DataColumn[] cols = {
                            new DataColumn("Icon"),
                            new DataColumn("Activity"),
                            new DataColumn(" ")
                          };
      ApptTable.Columns.AddRange(cols);
      object[] row;
      foreach (Appointment appt in apptList) {
        row = new object[] {
          appt.IconType.Value,
          this.AppointmentLink(appt),    //Link to correct Appointments
          this.CompleteApptCheck(appt)   //Complete Checkboxes
        };
        ApptTable.Rows.Add(row);
      }
      return new DataView(ApptTable);
    }

    private string AppointmentLink(Appointment appt) {
      string apptDetails = "<div id=mwd_objHeader>";
      // The date uses ToFriendlyString with the portal culture string. The same midnight rule as
      // TaskLink decides whether a time is added, and no priority is shown.
      apptDetails += appt.DateTime.ToFriendlyString(MaxData.GetPortalCultureString(this));
      if (DateTime.Parse(appt.DateTime.Value).ToShortTimeString() != "12:00 AM")
        apptDetails = apptDetails + ", " + DateTime.Parse(appt.DateTime.Value).ToShortTimeString();
      apptDetails += "</div><font face=wingdings>§</font> ";
      HtmlTag linkText = new HtmlTag("span");
      linkText.AddAttribute("class", "mwd_link");
      linkText.SetText(Server.HtmlEncode(appt.Text.Value));
      return apptDetails + linkText.Code;
    }

    private string CompleteApptCheck(Appointment appt) {
      // Same rule as CompleteCheck: 0 gives unchecked, anything else checked.
      string imgFileName = (appt.Completed.Value == 0 ?
                Images.Hotlist.UncheckedIcon : Images.Hotlist.CheckedIcon);
      ImageTag imgCheck = new ImageTag(imgFileName);

      return imgCheck.Code;
    }

    private void apptsGrid_ItemDataBound(object sender, DataGridItemEventArgs e) {
      ListItemType rowType = e.Item.ItemType;
      //skip separator, footer and header rows
      if ((rowType == ListItemType.Separator) || (rowType == ListItemType.Footer)
          || rowType == ListItemType.Header) return;
      TableCell cellIcon = (TableCell)e.Item.Controls[0];
      string iconCode = cellIcon.Text.Trim();

      // Same icon handling as the tasks grid, including ImageUrlOfTaskIcon for appointment icon
      // codes.
      if (iconCode != "0") {
        System.Web.UI.WebControls.Image img = new System.Web.UI.WebControls.Image();
        img.ImageUrl = Images.ImageUrlOfTaskIcon(int.Parse(iconCode));
        cellIcon.Controls.Add(img);
      }
      else
        cellIcon.Text = "";
    }

    /// <summary>
    /// SortAppointmentsByStartDate sorts the appointment list by start date
    /// </summary>
    /// <param name="apptList">The list</param>
    /// <returns>The sorted list</returns>
    private AppointmentList SortAppointmentsByStartDate(AppointmentList apptList) {
      // Sorts a copied ArrayList with ApptComparer and rebuilds a new AppointmentList in that
      // order.
      ArrayList sortedAppt = new ArrayList(apptList);
      sortedAppt.Sort(new ApptComparer());
      AppointmentList returnApptList = new AppointmentList();

      for (int i = 0; i < sortedAppt.Count; i++) {
        returnApptList.Add((Appointment)sortedAppt[i]);
      }
      return returnApptList;
    }
  }
}
