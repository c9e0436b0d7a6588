/*
 * Shows a grid of the current or a chosen user's tasks, and optionally appointments, for a date
 * range, and handles the postbacks that complete, delete, reassign or re-filter them. OnInit loads
 * the string resource manager from session and adds the top menus. Page_Load then sets interface
 * strings, creates the data access objects and builds the filters and toolbar through SetFilters.
 * On the first request it also fills the grid. On postbacks the grid, filter, menu and panel
 * handlers update session-backed settings and call FillGrid. FillGrid builds one search from the
 * search box, date range and owner filter, reads the task view, sorts and binds it, and decorates
 * cells with checkboxes and icons. It also writes client script arrays and session values used for
 * export.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using RenvaZa;
using Valraria.Employee;
using Valraria.Data;
using Valraria.Web;
using Valraria.Web.UI;

namespace Valraria.Employee.Content
{
	/// <summary>
	/// Implements IRequiresSessionState because its view settings (carry forward, custom range,
	/// show appointments, selected owner) and the export context all live in session.
	/// </summary>
	public class Hotlist : MaxPage, IRequiresSessionState
	{
		/// <summary>
		/// Taken from session in OnInit, so every method that reads resource strings depends on
		/// OnInit having run first.
		/// </summary>
		StrResourceMgr m_StrResMgr;
		/// <summary>
		/// Reset on each Page_Load from the posted hidden field and re-registered by SortRecords,
		/// so the sort survives round trips.
		/// </summary>
		string SortExpression;

		TaskAccess taskAccess;
		AppointmentAccess apptAccess;
		UserAccess userAccess;
		AbEntryAccess abAccess;
		CSCaseAccess cscaseAccess;
		OpportunityAccess oppAccess;
		OptionAccess optAccess;
		ColumnSetupAccess colsAccess;

		/// <summary>
		/// Created once per request by SetFilters; its Value is one of "Today", "Tomorrow",
		/// "Yesterday", "ThisWeek", "NextWeek" or "Custom".
		/// </summary>
		MaxGridFilter DateRangeFilter;
		/// <summary>
		/// Name of the hidden field that both carries the posted sort expression in and is
		/// registered again by SortRecords.
		/// </summary>
		const string HiddenFieldForSorting = "taskSortExpr";
		protected System.Web.UI.HtmlControls.HtmlInputHidden StartDateOfFilterRange;
		protected System.Web.UI.HtmlControls.HtmlInputHidden EndDateOfFilterRange;
		const string DateRangeFilterID = "DateRangeFilter";

		const string OwnerFilterID = "OwnerFilter";
		MaxGridFilter OwnerFilter;

		/// <summary>
		/// Session keys for the three per-session view switches exposed by the properties below.
		/// </summary>
		const string CarryForwardSessionID = "HotlistCarryForward";
		const string CustomRangeSessionID = "CustomRangeIsOn";
		const string ShowAppointmentInHotlistSessionID = "ShowAppointmentInHotlist";

		/// <summary>
		/// Getter seeds the session with false on first read, so the conversion never sees a
		/// missing value.
		/// </summary>
		bool IsCustomRangeOn
		{
			get
			{
				if(Session[CustomRangeSessionID] == null)
				{
					IsCustomRangeOn = false;
				}
				return Convert.ToBoolean(Session[CustomRangeSessionID]);
			}
			set
			{
				Session.Add(CustomRangeSessionID, value);
			}
		}

		/// <summary>
		/// On first read the default comes from the user's calendar setting (ForwardUnfinished ==
		/// 1) and is then cached in session. Later reads ignore that setting until the menu toggles
		/// it.
		/// </summary>
		bool CarryForward
		{
			get
			{
				if(Session[CarryForwardSessionID] == null)
				{
					CarryForward = CurrentUser.Calendar.ForwardUnfinished.Value == 1;
				}
				return Convert.ToBoolean(Session[CarryForwardSessionID]);
			}
			set
			{
				Session.Add(CarryForwardSessionID, value);
			}
		}

		/// <summary>
		/// False when nothing is stored; otherwise the stored object is cast straight to bool.
		/// </summary>
		bool ShowAppointment
		{
			get
			{
				return Session[ShowAppointmentInHotlistSessionID] != null && (bool)Session[ShowAppointmentInHotlistSessionID];
			}
			set
			{
				Session[ShowAppointmentInHotlistSessionID] = value;
			}
		}

		/// <summary>
		/// Name of the hidden field that carries the URL-encoded owner filter value to the client.
		/// </summary>
		private const string hotlist_currentUserKey = "hotlist_currentUserKey";

		/// <summary>
		/// Falls back to the logged-in user's key until tasks_FilterChange stores an owner choice.
		/// It seeds the owner filter and forms the first part of userDateRangeKey.
		/// </summary>
		private string SelectedUserKey
		{
			get
			{ 
				if (Session["__hotlistSelectedUserKey"] != null)
				{
					return (string)Session["__hotlistSelectedUserKey"];
				}
				return this.CurrentUser.Key;
			}
			set
			{
				Session["__hotlistSelectedUserKey"] = value;
			}
		}

		/// <summary>
		/// Toolbar controls are created lazily in SetFilters; the null checks there keep a second
		/// SetFilters call from adding them twice.
		/// </summary>
		MaxGridToolbarButton BuildListButton;
		MaxGridToolbarButton ViewInAbButton;
		MaxGridToolbarButton btnColumnSetup;
		MaxGridToolbarButton btnExportToExcel;
		MaxGridToolbarButton btnAdvExportToExcel;
		MaxGridToolbarCheckbox ckShowAppointment; 
		Preferences prefs;

		protected DefaultProfile Profile
		{
			get { return (DefaultProfile) this.Context.Profile; }
		}
		protected ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax) Context.ApplicationInstance; }
		}
		protected MaxGridBase tasks;
		protected System.Web.UI.WebControls.PlaceHolder ActiveXHolder;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddAddTask;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddDelete;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddReassign;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddMarkCompleted;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd005;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd006;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd007;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddCarryForward;
		protected System.Web.UI.HtmlControls.HtmlGenericControl VIEW_COLUMNSETUP;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_MAKECALL;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_RECVCALL;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_TIMETASK;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidContactSwitched;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidCurrentSortExpression;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidTimerStarted;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidCurrentColSetupKey;
		protected System.Web.UI.HtmlControls.HtmlInputHidden forAllUsers;
		protected System.Web.UI.HtmlControls.HtmlInputHidden forAllOccurences;
		protected System.Web.UI.WebControls.Panel ScriptHolder;

		
		/// <summary>
		/// Sets the menu item captions from resources, with "..." appended to the three action
		/// items. It then registers one client script block, under a fixed key, that defines the
		/// client-side message variables.
		/// </summary>
		void SetInterfaceStrings()
		{
			this.ddAddTask.InnerText = m_StrResMgr.GetString(-1, "MNU_ADD_TASK");
			this.ddDelete.InnerText = m_StrResMgr.GetString(-1, "MNU_DEL_SEL_TASK");
			this.ddReassign.InnerText = m_StrResMgr.GetString(-1, "MNU_REASSIGN");
			this.ddMarkCompleted.InnerText = m_StrResMgr.GetString(-1, "MNU_MARK_COMPLETED");

			this.ddmenucmd005.InnerText = m_StrResMgr.GetString(-1, "MNU_SEL_ALL_CURR_PAGE");
			this.ddmenucmd006.InnerText = m_StrResMgr.GetString(-1, "MNU_DISSELECT_ALL");
			this.ddmenucmd007.InnerText = m_StrResMgr.GetString(-1, "MNU_INV_SEL_CURR_PAGE");

			this.ddCarryForward.InnerText = m_StrResMgr.GetString(-1, "MNU_ACT_CARRY_FORWARD");
			this.VIEW_COLUMNSETUP.InnerText = m_StrResMgr.GetString(-1, "MNU_COL_SETUP"); 

			this.ACTION_MAKECALL.InnerText = m_StrResMgr.GetString(-1, "MNU_AB_MAKECALL") + "...";
			this.ACTION_RECVCALL.InnerText = m_StrResMgr.GetString(-1, "MNU_AB_RECVCALL") + "...";
			this.ACTION_TIMETASK.InnerText = m_StrResMgr.GetString(-1, "MNU_TIMETASK") + "...";

			// Each row pairs a client-side variable name (first column) with the resource key
			// whose text it receives (second column).
			JSStringBuilder js = new JSStringBuilder(new string[7,2]
				{
					{"JSS_MsgConfrimDelTasks", "MSG_CONFIRM_DEL_TASKS"},
					{"JSS_MsgConfrimDelTask", "MSG_CONFIRM_DEL_TASK"},
					{"JSS_MsgDelTaskSelNone", "MSG_DEL_TASK_SEL_NONE"},
					{"JSS_MsgCompTaskSelNone", "MSG_COMP_TASK_SEL_NONE"},
					{"JSS_MsgAssignTaskSelNone", "MSG_ASSIGN_TASK_SEL_NONE"},
					{"JSS_MsgActionNotAllowed", "MSG_HOTLIST_NOTALLOWED" },
					{"JSS_MsgCannotReassignAppt", "MSG_HOTLIST_CANNOTREASSIGNAPPT" }
				});

			this.Page.ClientScript.RegisterClientScriptBlock(GetType(), "__JSSTRING_SCRIPT__", js.GetGeneratedString(m_StrResMgr, true));
		}
		
		/// <summary>
		/// Order matters: filters and toolbar must exist before FillGrid or any postback handler
		/// runs, because those handlers run after Page_Load and read them.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			SetInterfaceStrings();

			this.RegisterHiddenField("StatusLineLabel", m_StrResMgr.GetString(-1, "GEN_OPPT_STATUS") + ": ");

			// Request returns null when the field is absent; Convert.ToString then yields null,
			// which SortRecords treats the same as an empty sort.
			SortExpression = "";
			if (Request[HiddenFieldForSorting] != "")
			{
				SortExpression = Convert.ToString(Request[HiddenFieldForSorting]);
			}
			
			// Access objects are created fresh per request with the login string; FillGrid and the
			// action methods use them.
			taskAccess = Master.CreateTaskAccess(LoginString);
			userAccess = Master.CreateUserAccess(LoginString);
			abAccess = Master.CreateAbEntryAccess(LoginString);
			cscaseAccess = Master.CreateCSCaseAccess(LoginString);
			cscaseAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));
			oppAccess = Master.CreateOpportunityAccess(LoginString);
			optAccess = Master.CreateOptionAccess(LoginString);
			colsAccess = Master.CreateColumnSetupAccess(LoginString);
			// the registered short user for appointment/user lookup
			colsAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
			MaxData.GetUsersAndGroupsHashForGrids(this, colsAccess);

			optAccess.SetSortedUserList(Session["__optionAccessUserCache"]);

			// Must precede FillGrid, which reads DateRangeFilter, OwnerFilter, ckShowAppointment
			// and ViewInAbButton.
			SetFilters();

			prefs = new Preferences (this);
			prefs.Load (Master, LoginString, CurrentUser, false);
			// Applies the grid page size saved in the user's preferences for this page.
			new Common().SetGridSize(this.PageID, tasks, prefs);

			// Only the first request fills the grid here; postbacks fill it from their event
			// handlers. The date filter resets to "Today" unless a custom range was left on in
			// session.
			if (!IsPostBack)
			{
				if(!IsCustomRangeOn)
				{
					DateRangeFilter.Value = "Today";
				}

				FillGrid();
			}

			// Adds an embedded object element only when advanced export is enabled, matching the
			// advanced export button created in SetFilters.
			if(MaxData.IsAdvancedExportEnabled())
			{
				ActiveXHolder.Controls.Add(new LiteralControl("<object id=\"MaThinIEActiveX\" classid=\"clsid:DD3F0167-1D1A-4898-9F3C-56D726C1D7A0\" codebase=\"..\\MaThinIEActiveX.ocx#Version=10,5,1905,961\" width=\"1px\" height=\"1px\"></object>"));
			}
			// Copies the timer state kept in session into a hidden field for the client.
			if(Session["__timerStarted"] != null)
			{
				hidTimerStarted.Value = Session["__timerStarted"] as string;
			}
		}

		private void LoadAppointments()
		{
			AppointmentAccess ac = Master.CreateAppointmentAccess(LoginString);

			Valraria.Data.AppointmentList apps = ac.ReadListSpecial("", this.CurrentUser.Key, "", "", "", false, 0);

		}

		/// <summary>
		/// Builds the full grid for the current filters. The search box, date range and owner
		/// filter form one search that ReadTaskView uses to fill a DataTable and the task and
		/// appointment lists. The table is sorted and bound, then the grid gets completion
		/// checkboxes, icons, client arrays, session export values, the status line and menu
		/// states. Every postback handler ends by calling this.
		/// </summary>
		private void FillGrid()
		{
			this.Trace.Write("FillGrid starts"); 
			// create objects
			if(taskAccess == null)
			{
				taskAccess = Master.CreateTaskAccess(LoginString);
			}

			// reset task access states as requested
			taskAccess.CarryForward = CarryForward;

			ckShowAppointment.Checked = ShowAppointment;

			// Ticks the carry-forward menu item on the client when the switch is on.
			if (CarryForward == true)
			{
				this.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose("ddmenucheck('ddCarryForward', true )")));
			}

			// Get Search String from Refresh button
			string uiSearch = GetSearchString();
			// A search beginning "LIST(" in any case is rewritten: the stored search string is
			// cleared and the prefix normalised. For example "list(a,b)" becomes "LIST(a,b)",
			// since Substring(4) keeps "(a,b)", before Search.FakeListKeyword processes it. A null
			// search means no extra filter.
			string tmpFilter;
			if (uiSearch == null)
				tmpFilter = "";
			else if (uiSearch.ToUpper().StartsWith("LIST("))
			{
				Session[SearchStringSessionID] = "";
				tmpFilter = "LIST" + uiSearch.Substring(4);
				tmpFilter = Search.FakeListKeyword(tmpFilter, true);
			}
			else
				tmpFilter = uiSearch;

			// Declares the client array that PrepareClientArray later fills with entries built on
			// clientArrayItem.
			Response.Write("<script language=\"javascript\">var clientArray = new Array();var caCount=0;function clientArrayItem (aKey, aParentKey){ this.key=aKey;this.parentKey=aParentKey;}</script>");

			// keep the filter string
			DateRange.page = this;
			// Configures the shared DateRange helper: filter on the DateTime field, task mode and
			// the current culture's short date pattern.
			DateRange.fieldName = "DateTime";
			DateRange.IsForTasks = true;
			DateRange.DateFormat = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;

			Storage storage = new Storage(this);
			// Turns the selected range name, plus the stored custom start and end for "Custom",
			// into a filter string.
			string fixedDateRange = DateRange.CreateFilterRange(
				DateRangeFilter.Value,
				storage.HotlistCustomRangeStart,
				storage.HotlistCustomRangeEnd);

			// Parsing depends on the exact layout CreateFilterRange produces: 26 characters
			// starting 10 past "DateTime", with the start date at offsets 1–10 and the end date at
			// 15–24. Changing that layout or the date length breaks these offsets, and a shorter
			// string throws.
			String start = fixedDateRange.Substring(fixedDateRange.IndexOf("DateTime")+10, 26);
			String startDate = start.Substring(1, 10);
			String endDate = start.Substring(15,10);


			// Adds the owner clause built from OwnerFilter's format string, Search.EQ("Owner",
			// "{0}").
			fixedDateRange = OwnerFilter.FilterStringAndDecode(fixedDateRange, this);

			// Takes the text 8 characters past "Owner" up to the closing "\"))", i.e. the owner
			// value inside that clause.
			string selectedUserKey = fixedDateRange.Substring(fixedDateRange.IndexOf("Owner") +8);
			selectedUserKey = selectedUserKey.Substring(0,selectedUserKey.IndexOf("\"))"));

			// Identifies the owner and dates as "ownerKey|start|end"; it is passed to ReadTaskView
			// and stored with the export search string.
			string userDateRangeKey = SelectedUserKey + "|" + startDate + "|" + endDate;

			// The user search, if any, is ANDed with the date and owner criteria; otherwise those
			// criteria alone are used.
			if (tmpFilter != "" )
			{
				tmpFilter = Search.AND(tmpFilter, fixedDateRange);
			}
			else
			{
				tmpFilter = fixedDateRange;
			}

			// read column setup list
			ColumnSetupList tmpColSetupList = colsAccess.ReadTaskColumnSetupList();

			// read the chosen column setup	application default: MNU_HOTLIST_COLS_APP_DEFAULT= *Default Hotlist View
			ColumnSetupSelection colSetupSelection = new ColumnSetupSelection(this);
			// Stays empty if reading the chosen column setup throws, which sends the code to the
			// "no column setup" branch below.
			string columnSetupKey = "";
			try
			{
				columnSetupKey  = colSetupSelection.Get(ColumnSetupSelection.Grid.Hotlist, "*Default Hotlist View");
			}
			catch
			{
				StatusLine = m_StrResMgr.GetString(-1, "MSG_HOTLIST_NO_COLUMN_FOUND");
			}
			
			DataTable taskRecords = null;
			
			TaskList tasksToProcess = new TaskList();
			AppointmentList appointmentsToProcess = new AppointmentList();
			// Clear List replaces the whole filter with a key search on a newly constructed Task.
			// The flag is reset so only this one fill is affected.
			if (DoClearList == true)
			{
				DoClearList = false;
				tmpFilter = Search.KEY(new Task().Key);
			}

			if (columnSetupKey != "")
			{
				try
				{
					colsAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
					// Returns the rows for display and also fills, by reference, the Task and
					// Appointment objects used later for permissions, icons and client arrays.
					taskRecords = colsAccess.ReadTaskView(
						columnSetupKey,
						tmpFilter,
						0,
						MaxData.GetPortalCultureString(this),
						MaxData.GetUsersAndGroupsHashForGrids(this, colsAccess),
						CarryForward,
						ref tasksToProcess,
						ref appointmentsToProcess,
						ShowAppointment,
						userDateRangeKey);
					// Stores the access object, search and options in session so the export can
					// reproduce exactly this view.
					Session["__currColsAccess"] = colsAccess;
					// for export
					Session["__currSearchStr"] = tmpFilter + "||" + userDateRangeKey;
					Session["__currMaxRecords"] = 0;
					Session["_currHotlistCarryForwardSetting"] = CarryForward;
					Session["_CurrentHotlistIncludeAppointment"] = ShowAppointment;

					hidCurrentColSetupKey.Value = columnSetupKey;

					// Collects a comma-separated list of quoted keys with a trailing comma, e.g.
					// "\"k1\",\"k2\",", for entries the user may not modify.
					String UnmodifiableEntryKeyList = "";

					foreach (Task task in tasksToProcess)  
					{
						if(!task.IsModifiable)
						{
							UnmodifiableEntryKeyList += String.Format("\"{0}\",", task.Key);
						}
					}

					// The empty registered block only marks that the client arrays have been
					// written, so a second fill in the same request does not declare them again.
					if(!Page.IsClientScriptBlockRegistered("startupScriptBlock"))
					{
						
						Response.Write (
							SessionVars.ScriptEnclose (
							@"
						var GroupApps = []; 
						var RecApps = [];
						var ApptInfo = [];
						var GroupAppKeys = []; 
						var RecAppKeys = [];
						var RecAppDates = [];
                        var AllApptKeys = [];"
							));

						RegisterClientScriptBlock("startupScriptBlock", "");
					}

					StringBuilder apptInfoBlockScript = new StringBuilder();

					foreach (Appointment a in appointmentsToProcess)
					{
						if(!a.IsModifiable)
						{
							UnmodifiableEntryKeyList += String.Format("\"{0}\",", a.Key);
						}

						// Pushes each appointment's description and keys into the client arrays
						// declared above.
						PrepareCompleteInfo( apptInfoBlockScript, a );
					}

					Page.ClientScript.RegisterHiddenField ( "unmodifiableEntryKeyList", UnmodifiableEntryKeyList );

					// Registered under a fixed key, so only the first registration in a request
					// reaches the page.
					Page.ClientScript.RegisterClientScriptBlock( GetType(), "apptInfoBlock", apptInfoBlockScript.ToString(),	true	);
					 
				}
				catch(Exception ex)
				{
					StatusLine = m_StrResMgr.GetString(-1, "MSG_HOTLIST_EXP_READING") + ex.Message;
					if (ex.InnerException != null)
						StatusLine += "InnerMessage: " + ex.InnerException.Message;
				}
			} 
			else  
			{
				// Without a column setup there is nothing to export, so both export buttons are
				// hidden; the advanced one may not exist, hence the null checks.
				StatusLine = m_StrResMgr.GetString(-1, "MSG_HOTLIST_NO_COLUMN_FOUND"); 
				if(btnAdvExportToExcel != null)
				{
					btnAdvExportToExcel.Visible = false;
				}
				if(btnExportToExcel != null)
				{
					btnExportToExcel.Visible = false;
				}
			}

			// set the column setup list that will be used by personalization dialog
			if (tmpColSetupList != null && columnSetupKey != "")
			{
				tasks.ColumnSetupList = tmpColSetupList;
				try
				{
					tasks.ColumnList = colsAccess.ReadColumnList(columnSetupKey, true);
					tasks.CurrentColumnSetup = columnSetupKey;
				}
				catch(Exception) {}
			}

			// Grid-column positions of the completed, date/time and text columns, found later by
			// header tokens; -1 means not found.
			int dateTimeColIndex = -1;
			int colHot = -1;
			int completedIndex = -1;
			bool compfound = false;
			bool dateTimeFound = false;
			bool colHotFound = false;

			if (taskRecords != null)
			{
				// The sort is set on DefaultView before the rows are read through DefaultView
				// below, so the keys come out in displayed order.
				SortRecords(taskRecords);

				// convert the filtered result back to ONE search
				string con = "";
				// Joins the first-column value of each row in view order: rows k1, k2 give
				// "k1,k2," and "k1,k2" is stored. With no rows the session value is left
				// unchanged.
				for (int i=0; i < taskRecords.Rows.Count; i++)
				{
					con += taskRecords.DefaultView[i][0].ToString() + ",";
				}

				if (con.Length > 0 && con.Contains(","))
				{
					if (con[con.Length - 1].Equals(','))
						Session["_hotlist_searchstring"] = con.Substring(0, con.Length - 1);
				}

				Trace.Write("FillGrid::Bind");

				// Highlights the last used entry, passing 9 when that key is for a Task and 8
				// otherwise; these are the same type codes MarkCompleted uses.
				MxKey key = new MxKey(KeyManager.GetLastKey());
				base.HiliteEntry(taskRecords, tasks, (key.IsForObject("Task")) ? 9 : 8);
				tasks.DataSource = taskRecords.DefaultView;
		
				tasks.DataBind();

				// Header names saved for the export to label its columns.
				ArrayList currColList = new ArrayList();
				foreach(Column col in tasks.ColumnList.Values)
					currColList.Add(col.Header.ToString());
				Session["__currColNameList"] = currColList;

				tasks.ResetCurrentRow(SortExpression);

				#region Grid Build
				Trace.Write("FillGrid::Checkboxes"); 
				/* handle checkboxes */
				for (int i = 0; i < tasks.ColumnList.Count; i++)
				{
					String header = ((Valraria.Data.Column)tasks.ColumnList.GetByIndex(i)).Text.Value;

					if (header.ToUpper().Contains("{H.COMPLETED}"))
					{
						compfound = true;
						completedIndex = i;
					}
					
					if (header.ToUpper().Contains("{H.DATETIME}")) 
					{
						dateTimeFound = true;
						dateTimeColIndex = i;
					}

					if (header.ToUpper().Contains("{H.TEXT}"))
					{
						colHotFound = true;
						colHot = i;
					}
					if (compfound && dateTimeFound && colHotFound)
						break;
				}

				// Both checks compare the owner filter value with the users whose hotlist, or
				// calendar, the logged-in user may modify.
				bool taskEditable = CanModifySelectedUsersTask();
			
				bool appointmentEditable = CanModifySelectedUsersAppointment();


				// Logical column i occupies grid columns 2i+2 and 2i+3; for completedIndex 3 that
				// is columns 8 and 9. Without edit rights the checkboxes get no client handler.
				if (compfound && completedIndex > -1)
				{
					if (taskEditable || appointmentEditable)
					{
						tasks.ConvertToCheckbox(completedIndex*2 + 2, "doComplete", taskEditable, appointmentEditable);
						tasks.ConvertToCheckbox(completedIndex*2 + 3, "doComplete", taskEditable, appointmentEditable);
					}
					else
					{
						tasks.ConvertToCheckbox(completedIndex*2 + 2, "");
						tasks.ConvertToCheckbox(completedIndex*2 + 3, "");
					}
				}
			
	
				base.ResetSearchString(taskRecords);
				
				StatusLine = new Common().RecordsFoundStatusLine(taskRecords.Rows.Count, m_StrResMgr);

				// View in Address Book is only available when the view has rows.
				ViewInAbButton.Disabled = (taskRecords.Rows.Count == 0);
			}
			else
			{
				if(StatusLine == "")
				{
					// set empty status
					this.StatusLine = m_StrResMgr.GetString(-1, "MSG_ABOOK_NO_RECORD_FOUND");
				}
				ViewInAbButton.Disabled = true;
			}

			// A disabled button also gets "false" as its click handler, so clicking it does
			// nothing on the client.
			if(ViewInAbButton.Disabled){
				ViewInAbButton.OnClickClientMethod = "false";
			}
			#endregion

			////// Image-iconization --
			// This maps "Key" to HotlistTask
			Hashtable tasksHash = new Hashtable();

			// Prepared once with all tasks so the parent name lookups in the loop below can be
			// resolved.
			ParentListManager parentListMgr = new ParentListManager(Master, LoginString, CurrentUser);
			parentListMgr.Prepare(tasksToProcess);

			foreach (Task task in tasksToProcess)
			{
				tasksHash[task.Key] = task;
#region show calendar icons (which concept)


				// Only tasks with a parent get a client array entry; the parent contact key is
				// preferred and the parent key is the fallback.
				if (task.ParentKey.Value.Trim() != "")
				{
					string ConceptName = "";
					string entryKey = task.ParentContactKey.Value;

					if(entryKey.Length == 0){
						entryKey = task.ParentKey.Value;
					}

					parentListMgr.GetParentKey(entryKey, ref ConceptName);
					PrepareClientArray (task, ConceptName);
				}
#endregion

			}

			Hashtable appointmentHash = new Hashtable();
			parentListMgr.PrepareAppointments(appointmentsToProcess);

			foreach (Appointment appoitment in appointmentsToProcess)
			{
				appointmentHash[appoitment.Key] = appoitment;
	#region show calendar icons (which user)
				// Appointments get an entry only when they are linked to exactly one address book
				// entry.
				if (appoitment.AbEntryKeys.Count == 1)
				{
					string ConceptName = "";
					parentListMgr.GetParentKey(appoitment.AbEntryKeys[0].ToString(), ref ConceptName);
					PrepareClientArray (appoitment, ConceptName);
				}
	#endregion
			}
			
			Page.RegisterClientScriptBlock("clientArrayScript", SessionVars.ScriptEnclose(g_ClientArrayScript));


#region Columns
			this.Trace.Write("FillGrid::Icons");
			// Loops from the first row of the current page to the end of the view; i minus
			// pageIndex*pageSize is the row on the page. With page index 1 and size 20, i = 20 is
			// row 0. Icon type 0 gets a 15-pixel spacer, written by putting a width attribute into
			// the src string; other types get calendar icon N_off.gif.
			if (dateTimeFound && dateTimeColIndex > -1)
			{
				for (int i = tasks.CurrentPageIndex * tasks.PageSize; i < ((DataView)tasks.DataSource).Count; i++)
				{
					Task curTask = (Task)tasksHash[ (((DataView)tasks.DataSource)[i][0] as String) ];
					if(curTask != null)
					{
						if(curTask.IconType.Value == 0)
						{
							tasks.AddCustomIcon(i - tasks.CurrentPageIndex * tasks.PageSize, dateTimeColIndex*2 + 2, "../images/spacer.gif\" width=\"15");
						}
						else
						{
							tasks.AddCustomIcon(i - tasks.CurrentPageIndex * tasks.PageSize, dateTimeColIndex*2 + 2, "../images/calendar/icon"+curTask.IconType.Value+"_off.gif");
						}
					}
				}

				for (int i = tasks.CurrentPageIndex * tasks.PageSize; i < ((DataView)tasks.DataSource).Count; i++)
				{
					Appointment curAppointment = (Appointment)appointmentHash[ (((DataView)tasks.DataSource)[i][0] as String) ];
					if(curAppointment != null)
					{
						if(curAppointment.IconType.Value == 0)
						{
							tasks.AddCustomIcon(i - tasks.CurrentPageIndex * tasks.PageSize, dateTimeColIndex*2 + 2, "../images/spacer.gif\" width=\"15");
						}
						else
						{
							tasks.AddCustomIcon(i - tasks.CurrentPageIndex * tasks.PageSize, dateTimeColIndex*2 + 2, "../images/calendar/icon"+curAppointment.IconType.Value+"_off.gif");
						}
					}
				}
			}
			// Same pattern for the text column: an alarm icon when the entry's Alarm value is
			// nonzero, otherwise a spacer.
			if (colHotFound && colHot > -1)
			{
				for (int i = tasks.CurrentPageIndex*tasks.PageSize; i < ((DataView)tasks.DataSource).Count; i++)
				{
					Task curTask = (Task)tasksHash[ (((DataView)tasks.DataSource)[i][0] as String) ];
					
					if(curTask != null)
					{
						if(curTask.Alarm.Value == 0)
						{
							tasks.AddCustomIcon(i - tasks.CurrentPageIndex * tasks.PageSize, colHot*2 + 2, "../images/spacer.gif\" width=\"15");
							continue;
						}
						else
						{
							tasks.AddCustomIcon(i - tasks.CurrentPageIndex * tasks.PageSize, colHot*2 + 2, "../images/HotlistGrid/alarm.gif");
						}
					}
				}

				for (int i = tasks.CurrentPageIndex * tasks.PageSize; i < ((DataView)tasks.DataSource).Count; i++)
				{
					Appointment curAppointment = (Appointment)appointmentHash[ (((DataView)tasks.DataSource)[i][0] as String) ];
					if(curAppointment != null)
					{
						if(curAppointment.Alarm.Value == 0)
						{
							tasks.AddCustomIcon(i - tasks.CurrentPageIndex * tasks.PageSize, colHot*2 + 2, "../images/spacer.gif\" width=\"15");
							continue;
						}
						else
						{
							tasks.AddCustomIcon(i - tasks.CurrentPageIndex * tasks.PageSize, colHot*2 + 2, "../images/HotlistGrid/alarm.gif");
						}
					}
				}
			}

			// Lets client script read the status line text.
			this.RegisterHiddenField("StatusLineText", base.StatusLine);

			Page.RegisterHiddenField(hotlist_currentUserKey, Server.UrlEncode(OwnerFilter.Value));

			// Must follow DataBind because it checks the number of bound grid items.
			this.DisableMenus();

			this.Trace.Write("FillGrid end"); 
			#endregion

			// Hides the progress element pb1 if the page contains one.
			HideProgressBar();
		}

		/// <summary>
		/// Appends the client script for one appointment: a description pushed to ApptInfo, and its
		/// key pushed to GroupAppKeys when it has more than one user. The key goes to RecAppKeys
		/// when IsRecurring is 1, and to AllApptKeys for every appointment.
		/// </summary>
		private void PrepareCompleteInfo( StringBuilder apptInfoBlockScript, Appointment appt )
		{
			bool isaGroupAppointment = appt.Users.Count > 1;
			bool isaRecurringAppointment = appt.IsRecurring.Value == 1;
			int nRecordId = appt.RecordId.Value;
			 
			// The backslash-quote pairs become \" inside the double-quoted string pushed to
			// ApptInfo, so the HTML-encoded title appears in quotes.
			string alert = "\\\"" + Server.HtmlEncode(appt.Text.Value) + "\\\" on ";

			// Date and time are parsed with the current culture and shown in long date and short
			// time form; CR LF pairs become a literal \n so the JavaScript string stays on one
			// line.
			alert += DateTime.Parse(appt.DateTime.DateValue).ToLongDateString() + " at ";
			alert += DateTime.Parse(appt.DateTime.TimeValue).ToShortTimeString() + " ";
			alert = alert.Replace ( "\r\n", "\\n" ) ;

			apptInfoBlockScript.AppendFormat ("ApptInfo.push(\"{0}\");", alert );

			if ( isaGroupAppointment )
			{
				apptInfoBlockScript.AppendFormat ("GroupAppKeys.push('{0}');", appt.Key ) ;  
			}

			if ( isaRecurringAppointment )
			{
				apptInfoBlockScript.AppendFormat ("RecAppKeys.push('{0}');", appt.Key );  
			}

            apptInfoBlockScript.AppendFormat("AllApptKeys.push('{0}');", appt.Key);
		}

		/// <summary>
		/// True only when the owner filter value equals the FieldValue of one of the users whose
		/// calendar the logged-in user may modify.
		/// </summary>
		private bool CanModifySelectedUsersAppointment()
		{
			OptionList usersLoggedInUserCanSeeOrModify = MaxData.GetUsersLoggedInUserCanSeeOrModifyCalendarOf(Session, true, optAccess);
			foreach(Option user in usersLoggedInUserCanSeeOrModify)
			{
				if(user.FieldValue.CompareTo(this.OwnerFilter.Value) == 0)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Same check against the users whose hotlist the logged-in user may modify.
		/// </summary>
		private bool CanModifySelectedUsersTask()
		{
			OptionList usersLoggedInUserCanSeeOrModify = MaxData.GetUsersLoggedInUserCanSeeOrModifyHotlistOf(Session, true, optAccess);
			foreach(Option user in usersLoggedInUserCanSeeOrModify)
			{
				if(user.FieldValue.CompareTo(this.OwnerFilter.Value) == 0)
				{
					return true;
				}
			}
			return false;
		}

		const bool Completed = true;

		// Make the sorting work on fin2 data
		const string SORT_PREFIX = "SORT";
		/// <summary>
		/// With no sort, it defaults to the third column's name, or the first column when there are
		/// two or fewer. GetRealSortExpression's "DATA" is replaced by "SORT" so the sort uses the
		/// SORT-prefixed companion columns. If applying the sort throws, it falls back to that
		/// default. Both forms are written to hidden fields for the next postback.
		/// </summary>
		private void SortRecords(DataTable tblEntries)
		{
			if(SortExpression == "" || SortExpression == null)
			{
				int colIndex = tblEntries.Columns.Count > 2 ? 2 : 0;
				SortExpression = tblEntries.Columns[colIndex].ColumnName;
			}

			// do the sort
			string sortExp = "";
			try
			{
				sortExp = MaxGridBase.GetRealSortExpression(tblEntries, SortExpression).Replace("DATA", SORT_PREFIX);
				tblEntries.DefaultView.Sort = sortExp;
			}
			catch
			{
				int colIndex = tblEntries.Columns.Count > 2 ? 2 : 0;
				SortExpression = tblEntries.Columns[colIndex].ColumnName;
				sortExp = MaxGridBase.GetRealSortExpression(tblEntries, SortExpression).Replace("DATA", SORT_PREFIX);
				tblEntries.DefaultView.Sort = sortExp;
			}
			hidCurrentSortExpression.Value = sortExp;

			Page.RegisterHiddenField(HiddenFieldForSorting, SortExpression);

		}

		/// <summary>
		/// Adds a Key column plus pairs of SORT-prefixed and display columns named from resources.
		/// On a name clash, the column gets "_DupErr_" plus a counter that rises only at SORT
		/// columns, so a clashing pair shares a suffix. If both SORTx and x clash they become
		/// SORTx_DupErr_1 and x_DupErr_1; if only x clashes it becomes x_DupErr_0.
		/// </summary>
		private void AddTableCols(DataTable t1)
		{
			DataColumn[] newCols = new DataColumn[]
				{
					new DataColumn("Key"),
					new DataColumn(SORT_PREFIX + m_StrResMgr.GetString(-1, "GEN_HOTLIST_COL_DATE_TIME")),
					new DataColumn(m_StrResMgr.GetString(-1, "GEN_HOTLIST_COL_DATE_TIME")),
					new DataColumn(SORT_PREFIX + m_StrResMgr.GetString(-1, "GEN_HOTLIST_COL_PRIORITY")),
					new DataColumn(m_StrResMgr.GetString(-1, "GEN_HOTLIST_COL_PRIORITY")),
					new DataColumn(SORT_PREFIX + m_StrResMgr.GetString(-1, "GEN_HOTLIST_COL_TASK")),
					new DataColumn(m_StrResMgr.GetString(-1, "GEN_HOTLIST_COL_TASK")),
					new DataColumn(SORT_PREFIX + m_StrResMgr.GetString(-1, "GEN_HOTLIST_COL_NAME")),
					new DataColumn(m_StrResMgr.GetString(-1, "GEN_HOTLIST_COL_NAME")),
					new DataColumn(SORT_PREFIX + m_StrResMgr.GetString(-1, "GEN_HOTLIST_COL_CO")),
					new DataColumn(m_StrResMgr.GetString(-1, "GEN_HOTLIST_COL_CO")),
					new DataColumn(SORT_PREFIX + m_StrResMgr.GetString(-1, "GEN_HOTLIST_COL_COMPL")),
					new DataColumn(m_StrResMgr.GetString(-1, "GEN_HOTLIST_COL_COMPL"))
				};
			int i = 0;

			foreach (DataColumn col in newCols)
			{
				try
				{
					t1.Columns.Add(col);
				}
				catch (DuplicateNameException)
				{
					if (col.ColumnName.StartsWith(SORT_PREFIX))
						i ++;
					col.ColumnName += "_DupErr_" + i;
					t1.Columns.Add(col);
				}
			}
		}

		/// <summary>
		/// Accumulates client array entries during one FillGrid; registered as a single script
		/// block at the end.
		/// </summary>
		String g_ClientArrayScript;

		/// <summary>
		/// Entries with an empty parent name are skipped; the key is written as is and the name
		/// URL-encoded.
		/// </summary>
		private void PrepareClientArray(MxAbObject obj, string sClientKey)
		{

			if(sClientKey == "")
				return;
			
				
			string insertStr = String.Format("clientArray[caCount++] = new clientArrayItem(\"{0}\", \"{1}\");", obj.Key, Server.UrlEncode(sClientKey));

			g_ClientArrayScript += insertStr;
		}

		/// <summary>
		/// Needs the string resource manager in session before anything else. InitializeComponent
		/// runs before base.OnInit, so the handlers are wired before the base page's
		/// initialisation.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			m_StrResMgr = (StrResourceMgr) Session["StringResourceManager"];
			this.AddMenu(new TopMenu(Server.HtmlEncode(m_StrResMgr.GetString(-1, "MNU_HOTLIST_EDIT")), "../images/header/dd/edit_ico.gif" ));
			this.AddMenu(new TopMenu(Server.HtmlEncode(m_StrResMgr.GetString(-1, "MNU_HOTLIST_VIEW")), "../images/header/dd/view_ico.gif" ));
			this.AddMenu(new TopMenu(Server.HtmlEncode(m_StrResMgr.GetString(-1, "MNU_ABOOK_ACTIONS")), "../images/header/dd/actions_ico.gif" ));
			
			this.pageSectionName = m_StrResMgr.GetString(-1, "GEN_SHORTCUT_TITLE_TASK");
		
			InitializeComponent();
			base.OnInit(e);
		}
		
		#region Web Form Designer generated code
		
		/// <summary>
		/// Wires grid and page events; every handler wired here ends by calling FillGrid.
		/// </summary>
		private void InitializeComponent()
		{    
			this.tasks.SortCommand += new DataGridSortCommandEventHandler(this.tasks_SortCommand);
			this.tasks.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.tasks_PageIndexChanged);
			this.tasks.RecPerPageChange += new EventHandler(tasks_RecPerPageChange);
			this.tasks.ColumnSetupChange += new EventHandler(tasks_ColumnSetupChange);
			this.PanelPostBack += new MaxPage.PanelPostBackEventHandler(Hotlist_PanelPostBack);
			this.tasks.FilterChange += new MaxGridBase.FilterChangeEventHandler(tasks_FilterChange);
			this.MenuPostBack += new MaxPage.MenuPostBackEventHandler(Hotlist_MenuPostBack);
			this.tasks.ToolbarButtonClick += new MaxGridBase.ToolbarButtonClickEventHandler(tasks_ToolbarButtonClick);
			this.PersonalizePostBack += new MaxPage.PersonalizePostBackEventHandler(Hotlist_PersonalizePostBack);

		}
		
		#endregion

		/// <summary>
		/// Change column set up
		/// </summary>
		private void tasks_ColumnSetupChange(object sender, EventArgs e)
		{
			// Saves the chosen setup, which FillGrid then reads back through
			// ColumnSetupSelection.Get.
			ColumnSetupSelection colSetupSelection = new ColumnSetupSelection(this);

			colSetupSelection.Put(ColumnSetupSelection.Grid.Hotlist, tasks.CurrentColumnSetup);
			
			FillGrid();
		}

		/// <summary>
		/// Sorting is requested by user
		/// </summary>
		private void tasks_SortCommand(object source, DataGridSortCommandEventArgs e)
		{
			// Retrieve the current sort expression

			SortExpressionManager sortExpressionMgr = new SortExpressionManager(e, this.SortExpression);
			// The manager derives the new sort from the clicked column and the current expression.
			this.SortExpression = sortExpressionMgr.SortExpression;

			FillGrid();

		}

		/// <summary>
		/// Page Index Change
		/// </summary>
		private void tasks_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			// Stores an empty key under the task type code before refilling; HiliteEntry reads the
			// last key back in FillGrid.
			tasks.CurrentPageIndex = e.NewPageIndex;
			
			KeyManager.Update (9, ""); // now is task
			
			FillGrid();
		}

		/// <summary>
		/// Update grid size change
		/// </summary>
		private void tasks_RecPerPageChange(object sender, EventArgs e)
		{
			// The grid is refilled before the new page size is saved to preferences.
			FillGrid();
			new Common().SaveGridSize(this, prefs, tasks.PageSize);
		}

		/// <summary>
		/// Update dependant on panel post back
		/// </summary>
		private void Hotlist_PanelPostBack()
		{
			// Parameter1 carries the entry key and Parameter2 a "true"/"false" string for
			// Convert.ToBoolean. The key is then recorded with its type code (9 task, 8
			// appointment) so FillGrid highlights it.
			if (Request.Form["Command"] == "COMPLETETASK") 
			{
				CompleteTask(Request.Form["Parameter1"], Convert.ToBoolean(Request.Form["Parameter2"]));
				KeyManager.Update(9, Request.Form["Parameter1"]);
			} 
			
			else if (Request.Form["Command"] == "COMPLETEAPPT") 
			{	
				CompleteAppt(Request.Form["Parameter1"], Convert.ToBoolean(Request.Form["Parameter2"]));		
				KeyManager.Update(8, Request.Form["Parameter1"]);
			}

			FillGrid();
		}

		/// <summary>
		/// Does nothing for a null key or when no task matches. With ReverseCurrentState,
		/// Math.Abs(value - 1) flips the stored flag: 1 becomes 0 and 0 becomes 1. After a
		/// successful save the key leaves the selection; a failed save sets ErrorMessage.
		/// </summary>
		private void CompleteTask(string key, bool IsCompleted, bool ReverseCurrentState)
		{
			if(key == null)
			{
				return;
			}

			TaskList taskList = taskAccess.ReadList(Search.KEY(key));
			Task task = taskList.Item(0);
			int completed = IsCompleted ? 1 : 0;
			if(task != null)
			{
				// reverse current state will override client side request (true || false)
				if(ReverseCurrentState == true)
				{
					// XOR: get unchecked if current is checked
					completed = Math.Abs(task.Completed.Value - 1);
				}
				task.Completed.Value = completed;
				// save to database
				try
				{
					taskAccess.Update(task);
					// unselect the key in case the checbox server side got checked and the task get removed from hotlist (bug 196)
					tasks.RemoveSelection(key);
				}
				catch
				{
					ErrorMessage = m_StrResMgr.GetString(-1, "MSG_EXP_HOTLIST_TASK_MODIFY");
				}
			}
		}

		private void CompleteTask(string key, bool IsCompleted)
		{
			CompleteTask(key, IsCompleted, false);
		}

		/// <summary>
		/// Same as CompleteTask for appointments. The forAllUsers and forAllOccurences hidden
		/// fields decide whether the update applies to every user and every occurrence.
		/// </summary>
		private void CompleteAppt(string key, bool isCompleted, bool ReverseCurrentState)
		{
			if(key == null)
			{
				return;
			}

			apptAccess = Master.CreateAppointmentAccess(LoginString);
			AppointmentList apptList = apptAccess.ReadListSpecial(key, "", "", "", "", false, 0);

			if (apptList.Count > 0)
			{
				Appointment appt = apptList.Item(0);

				int completed = isCompleted ? 1 : 0;

				if(appt != null)
				{
					// reverse current state will override client side request (true || false)
					if(ReverseCurrentState == true)
					{
						completed = Math.Abs(appt.Completed.Value - 1);
					}
					appt.Completed.Value = completed;

					// save to database
					try
					{
						apptAccess.Update(appt, Convert.ToBoolean(forAllUsers.Value), Convert.ToBoolean(forAllOccurences.Value));
					}
					catch
					{
						ErrorMessage = m_StrResMgr.GetString(-1, "MSG_EXP_HOTLIST_APPT_MODIFY");
					}
				}
			}
		}

		private void CompleteAppt(string key, bool IsCompleted)
		{
			CompleteAppt(key, IsCompleted, false);
		}

		/// <summary>
		/// Each filter and toolbar control is built only while its field is null, so later calls in
		/// the same request change nothing. The date filter starts at "Custom" when a custom range
		/// is on; otherwise Page_Load sets "Today" on the first request.
		/// </summary>
		private void SetFilters()
		{
			if(DateRangeFilter == null)
			{
				OptionList dateRangeList = new OptionList();

				dateRangeList.Add(new Option(0, m_StrResMgr.GetString(-1, "MNU_FILTER_DATE_TODAY"), "Today"));
				dateRangeList.Add(new Option(0, m_StrResMgr.GetString(-1, "MNU_FILTER_DATE_TOMORROW"), "Tomorrow"));
				dateRangeList.Add(new Option(0, m_StrResMgr.GetString(-1, "MNU_FILTER_DATE_YESTERDAY"), "Yesterday"));

				dateRangeList.Add(new Option(0, m_StrResMgr.GetString(-1, "MNU_HOTLIST_THIS_WEEK"), "ThisWeek"));
				dateRangeList.Add(new Option(0, m_StrResMgr.GetString(-1, "MNU_HOTLIST_NEXT_WEEK"), "NextWeek"));

				dateRangeList.Add(new Option(0, m_StrResMgr.GetString(-1, "MNU_FILTER_DATE_CUSTOM"), "Custom"));

				String initDateFilter = "";
				if(IsCustomRangeOn)
				{
					initDateFilter = "Custom";
				}

				DateRangeFilter = new MaxGridFilter(DateRangeFilterID,
					m_StrResMgr.GetString(-1, "MNU_HOTLIST_FILTER"),
					dateRangeList,
					initDateFilter);
				
				DateRangeFilter.FilterFormatString = "";
				DateRangeFilter.AllOption = false;
				tasks.AddFilter(DateRangeFilter);

				// Defines a client function that posts back the date filter change, and points the
				// filter element's onchange at onCustomDateRange.
				Page.Controls.Add
				(
					new LiteralControl
					(
						SessionVars.ScriptEnclose
						(
							String.Format
							(
								  "function onDateRangeFilterChange() {{ "
								+ GetPostBackClientEvent(tasks, DateRangeFilter.PostBackChangeValue)
								+ "}}\n"
								+ "GBI(\"{0}\").onchange = onCustomDateRange;",
								DateRangeFilterID
							)
						)
					)
				);
			}
			
			// Copies the permitted owners, removes the current user's first entry, then puts the
			// current user first under the "show" label. On a first request a separator line that
			// also maps to the current user follows it. For example [A, Me, B] becomes [Show(Me),
			// ----(Me), A, B] on a first request and [Show(Me), A, B] on a postback.
			if(OwnerFilter == null)
			{
				OptionList specifiedOwners =
					MaxData.GetUsersLoggedInUserCanSeeOrModifyHotlistOf
						(
							Session, 
							false,
							optAccess
						);
				OptionList tmpOwners = new OptionList();
				foreach(Option op in specifiedOwners)
				{
					tmpOwners.Add(op);
				}
				int tmpOwnerIndex = 0;
				foreach(Option opp in tmpOwners)
				{
					if(opp.FieldValue == this.CurrentUser.Key)
					{
						tmpOwners.Remove(tmpOwnerIndex);
						break;
					}
					tmpOwnerIndex++;
				}
				if(!Page.IsPostBack)
				{
					tmpOwners.Insert(0, new Option(0, "---------------------", this.CurrentUser.Key));
				}
				tmpOwners.Insert(0, new Option(0, Server.HtmlDecode(m_StrResMgr.GetString(-1, "GEN_HOTLIST_SHOW")), this.CurrentUser.Key));

				OwnerFilter = new MaxGridFilter(
					 OwnerFilterID,
					 m_StrResMgr.GetString(-1, "MNU_HOTLIST_USER"),
					 tmpOwners,
					 SelectedUserKey);
				OwnerFilter.FilterFormatString =  Search.EQ("Owner", "{0}");
				
				OwnerFilter.AllOption = false;
				tasks.AddFilter(OwnerFilter);
			}


			////////////////////////
			// toolbar buttons/checkboxes:
			// Column Setup Batton
			//
			if(btnColumnSetup == null)
			{
				btnColumnSetup = new MaxGridToolbarButton("HotListColSetup", "..\\images\\HotlistGrid\\btnColumnSetup.gif", m_StrResMgr.GetString(-1, "GEN_COL_SETUP_DIALOG_TITLE"), "columnSetupDlg()");
				btnColumnSetup.Disabled = false;
				tasks.AddToolbarButton(btnColumnSetup);
			}
			
			if(BuildListButton == null)
			{
				BuildListButton = new MaxGridToolbarButton("BuildList", "..\\images\\HotlistGrid\\btn_buildTask.gif", m_StrResMgr.GetString(-1, "GEN_HOTLIST_BUILD"), "buildListDialogButton()");
				tasks.AddToolbarButton(BuildListButton);
			}
			
			if(ViewInAbButton == null)
			{
				ViewInAbButton = new MaxGridToolbarButton("ViewInAb", "..\\images\\HotlistGrid\\btnViewInAB_enable.gif", m_StrResMgr.GetString(-1, "GEN_HOTLIST_VIEW_ABOOK"), "false");
				ViewInAbButton.Disabled = true;
				ViewInAbButton.DisabledImageUrl = "..\\images\\HotlistGrid\\btnViewInAB_disable.gif";
				tasks.AddToolbarButton(ViewInAbButton);
			}

			if(btnExportToExcel == null)
			{
				btnExportToExcel = new MaxGridToolbarButton("ExportToExcel", "..\\images\\Grid\\btn_exportToExcel.gif", m_StrResMgr.GetString(-1, "MNU_EXPORTTO_EXCEL"), "ExportToExcel('Hotlist')");
				btnExportToExcel.Disabled = false;
				btnExportToExcel.DisabledImageUrl = @"..\images\Grid\btn_exportToExcel.gif";
				tasks.AddToolbarButton(btnExportToExcel);
			}

			if(btnAdvExportToExcel  == null && MaxData.IsAdvancedExportEnabled())
			{
				btnAdvExportToExcel = new MaxGridToolbarButton("ExportToExcel", "..\\images\\Grid\\btn_advExportToExcel.gif", m_StrResMgr.GetString(-1, "MNU_EXPORTTO_EXCEL_WITHFORMAT"), "ExportToExcel('Hotlist', 'true')");
				btnAdvExportToExcel.Disabled = false;
				btnAdvExportToExcel.DisabledImageUrl = @"..\images\Grid\btn_exportToExcel.gif";
				tasks.AddToolbarButton(btnAdvExportToExcel);
			} 
			
			if(ckShowAppointment == null)
			{
				ckShowAppointment = new MaxGridToolbarCheckbox("ShowAppointment", m_StrResMgr.GetString(-1, "GEN_ACT_SHOW_APPT"), false, "");
				ckShowAppointment.Disabled = false;
				tasks.AddToolbarButton(ckShowAppointment);
			}
			
		}

		/// <summary>
		/// Saves to session whichever setting changed and recomputes the custom range flag from the
		/// date filter before refilling.
		/// </summary>
		void tasks_FilterChange(object sender, string filterID)
		{
			if(filterID.Equals(ckShowAppointment.ID))
			{
				ShowAppointment = ckShowAppointment.Checked;
			}
			if(filterID.Equals(this.OwnerFilter.ID))
			{
				SelectedUserKey = OwnerFilter.Value;
			}
			if(DateRangeFilter.Value == "Custom")
			{
				IsCustomRangeOn = true;
			}
			else
			{
				IsCustomRangeOn = false;
			}

			SetFilters();
			FillGrid();
		}

		/// <summary>
		/// Carry-forward changes only update session; the actions change data. Any menu id, known
		/// or not, ends with a refill.
		/// </summary>
		private void Hotlist_MenuPostBack(string menuId)
		{
			if(taskAccess == null)
			{
				taskAccess = Master.CreateTaskAccess(LoginString);
			}

			switch (menuId)
			{
				case "ddCarryForwardOn":
					CarryForward = true;
					break;
				case "ddCarryForwardOff":
					CarryForward = false;
					break;
				case "ddDelete":
					DeleteTasks();
					break;
				case "ddMarkCompleted":
					MarkCompleted();
					break;
				case "ddReassign":
					Reassign();				
					break;
				case "MAKE_SELECTED_LIST_CURRENT":
					Common.MakeSelectedListCurrent(this, "tasks", SearchStringSessionID, ScriptHolder, "ddmenucmd005");
					break;
				case "CLEAR_LIST":
					DoClearList = true;
					break;
			} 

			FillGrid();
		}

		/// <summary>
		/// The target user comes from session; a missing or empty value means the dialog was
		/// cancelled. Selected keys are processed if there are any, otherwise the current row. Each
		/// reassigned key leaves the selection so a later client save does not overwrite the
		/// change.
		/// </summary>
		private void Reassign()
		{
			// is user choose the reassign option
			string toUser = Session["ReassignToUser"] as string;
			
			if(toUser == null || toUser == "")
			{
				// user cancelled the reassign
				return;
			}
			
			if (tasks.Selection.Count > 0) 
			{
				for (int i = 0; i < tasks.Selection.Count; i++) 
				{
					TaskList tl = taskAccess.ReadList(Valraria.Employee.Search.KEY( tasks.Selection[i] as string));
					if (tl.Count > 0)
					{
						taskAccess.Reassign(tl.Item(0), toUser);
						// remove the reassigned key from the selected list.
						// this is to prevent the update to be overwritten by saving to 
						// server from client side (case 81).
						tasks.RemoveSelection(tasks.Selection[i] as string);
					}
				}
			}
			else
			{
				if (tasks.CurrentKey != "")
				{
					TaskList tl = taskAccess.ReadList(Valraria.Employee.Search.KEY( tasks.CurrentKey));
					if (tl.Count > 0)
					{
						taskAccess.Reassign(tl.Item(0), toUser);
						tasks.RemoveSelection(tasks.CurrentKey);
					}
				}
			}
		}

		/// <summary>
		/// Always marks entries completed; keys of type 9 go to CompleteTask, type 8 to
		/// CompleteAppt, and any other type is ignored.
		/// </summary>
		private void MarkCompleted()
		{
			if (tasks.Selection.Count > 0) 
			{
				for (int i = 0; i < tasks.Selection.Count; i++) 
				{
					string keyToProcess = tasks.Selection[i] as string;
					// 9 = task, 8 = appointment
					if(ObjectType.GetObjectType(keyToProcess) == 9)
					{
						CompleteTask(keyToProcess, true);
					}
					else if(ObjectType.GetObjectType(keyToProcess) == 8)
					{
						CompleteAppt(keyToProcess, true);
					}
				}
			} 
			else
			{
				// 9 = task keyword type
				if (tasks.CurrentKey != "") 
				{
					if(ObjectType.GetObjectType ( tasks.CurrentKey ) == 9)
					{
						CompleteTask(tasks.CurrentKey, true);
					}
					else if(ObjectType.GetObjectType ( tasks.CurrentKey ) == 8)
					{
						CompleteAppt(tasks.CurrentKey, true);
					}
				}
			}
		}

		/// <summary>
		/// Deletes the selected keys if any are selected, otherwise the current row's key when
		/// there is one.
		/// </summary>
		private void DeleteTasks()
		{
			if (tasks.Selection.Count > 0) 
			{
				for (int i = 0; i < tasks.Selection.Count; i++) 
				{
					DeleteTask(tasks.Selection[i] as string);
				}
			}
				// Delete single current
			else 
			{

				if (tasks.CurrentKey != "") 
				{
					DeleteTask(tasks.CurrentKey);
				}
			}
		}

		/// <summary>
		/// The selection is removed before deleting; existence is checked with a lightweight read
		/// (last argument 1) and the delete runs only if found. For appointments the hidden fields
		/// choose all users and all occurrences. Errors go to the status line.
		/// </summary>
		private void DeleteTask(string key)
		{
			MxKey keyObj = new MxKey(key);

			try
			{
				// hidden behavior: if the task is also selected, server delete wont take effect, and
				// server will write the delete task attribute anyway (case 581)
				tasks.RemoveSelection(key);
				if (keyObj.IsForObject("Task")) 
				{
					TaskList tl = taskAccess.ReadList(Valraria.Employee.Search.KEY( key ), 1); //it doesn't need Profile column for deleting a task
					if (tl.Count > 0)
					{
						taskAccess.Delete(key);
					}
				} 
				else if (keyObj.IsForObject("Appointment")) 
				{
					apptAccess = Master.CreateAppointmentAccess(LoginString);
					AppointmentList al = apptAccess.ReadListSpecial(key, "", "", "", "", false, 1); //it doesn't need Profile column for deleting an appointment
					if (al.Count > 0)
					{
						apptAccess.Delete(key,  Convert.ToBoolean(forAllUsers.Value), Convert.ToBoolean(forAllOccurences.Value));
					}
				}
			}
			catch(Exception ex)
			{
				StatusLine = String.Format ( "Cannot delete '{0}' due to {1}", key, ex.ToString() ) ;
				 
			}
		}
		
		/// <summary>
		/// Add is disabled without hotlist rights; delete, reassign and complete are disabled when
		/// neither hotlist nor calendar rights apply, and also when the grid is empty. If the owner
		/// is not among the calendars the user may see, the show-appointment switch is cleared in
		/// session too, so the next fill excludes appointments.
		/// </summary>
		private void DisableMenus()
		{
			bool taskEditable = CanModifySelectedUsersTask();
			if(!taskEditable)
			{
				DisableMenuCommand("ddAddTask");
			}

			if(!taskEditable && !CanModifySelectedUsersAppointment())
			{
				DisableMenuCommand("ddDelete");
				DisableMenuCommand("ddReassign");
				DisableMenuCommand("ddMarkCompleted");
			}

			if(tasks.Items.Count == 0)
			{
				DisableMenuCommand("ddDelete");
				DisableMenuCommand("ddReassign");
				DisableMenuCommand("ddMarkCompleted");

				DisableMenuCommand("ddmenucmd005");
				DisableMenuCommand("ddmenucmd006");
				DisableMenuCommand("ddmenucmd007");

				DisableMenuCommand("ACTION_MAKECALL");
				DisableMenuCommand("ACTION_RECVCALL");

				DisableMenuCommand("MAKE_SELECTED_LIST_CURRENT");
				
				DisableMenuCommand("CLEAR_LIST");
			}

			
			bool canFilterOnSelectedUser = false;

			OptionList usersLoggedInUserCanSeeOrModify = MaxData.GetUsersLoggedInUserCanSeeOrModifyCalendarOf(Session, false, optAccess);
			foreach(Option user in usersLoggedInUserCanSeeOrModify)
			{
				if(user.FieldValue.CompareTo(this.OwnerFilter.Value) == 0)
				{
					canFilterOnSelectedUser = true;
					break;
				}
			}
			if(!canFilterOnSelectedUser)
			{
				ckShowAppointment.Disabled = true;
				ckShowAppointment.Checked = false;
				ShowAppointment = false;
			}
		}

		/// <summary>
		/// Recomputes the custom range flag from the date filter, then refills; unlike
		/// tasks_FilterChange it leaves the owner and appointment settings alone.
		/// </summary>
		void tasks_ToolbarButtonClick(object sender, string buttonID)
		{
			if(DateRangeFilter.Value == "Custom")
			{
				IsCustomRangeOn = true;
			}
			else
			{
				IsCustomRangeOn = false;
			}
			SetFilters();
			FillGrid();
		}

		private void Hotlist_PersonalizePostBack()
		{
			FillGrid();
		}

		#region Progress Bar
		/// <summary>
		/// Writes the progress markup and the showProgress and showAction script functions straight
		/// into the response.
		/// </summary>
		private void InitProgressBar ()
		{
			Response.Write("<div id=pb1 style='font-family:arial;font-size:11px;'>Loading <div id=pb_action style='display:inline'></div>... <div id=pb2 style='width:200px;border:solid 1 #808080;'><div id=pb style='width:0%;background-color:#CCCCCC'><div id=pwm style='width:100%;text-align:center;'>0%</div></div></div></div>");

			Response.Write ("<script>function showProgress ( perc )\t{\tif ( document.getElementById('pwm')  ) {document.getElementById('pwm').innerText =  perc + '%';document.getElementById('pb').style.width = perc+'%';}\t}</script>");

			Response.Write("<script>function showAction ( action )\t{\tif ( document.getElementById('pb_Action')  ) {document.getElementById('pb_action').innerText = action;}\t}</script>");
 
		}

		/// <summary>
		/// Flushes so the browser receives each update while the request is still running.
		/// </summary>
		private void ShowProgressBarAction ( string sAction )
		{
			Response.Write ("<script>showAction ('" + sAction + "');</script>" );
			Response.Flush();
		}

		private void ShowProgressBarPerc ( double perc )
		{
			// Formatted with "00", so 7.4 is sent as 07 and 85.6 as 86.
			Response.Write ("<script>showProgress (" + perc.ToString("00") + ");</script>" );
			Response.Flush();
		}

		/// <summary>
		/// Not flushed; it goes out with the rest of the response.
		/// </summary>
		private void HideProgressBar()
		{
			Response.Write ("<script>if ( document.getElementById('pb1')  ) document.getElementById('pb1').style.display='none';</script>");
		}
		#endregion

	}
}
