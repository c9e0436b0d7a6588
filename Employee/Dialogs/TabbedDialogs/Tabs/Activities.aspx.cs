using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Valraria;
using Valraria.Employee;
using Valraria.Web.UI;
using Valraria.Data;

using System.Text;
using System.Threading;

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
	/// <summary>
	/// page to display Activities
	/// </summary>
	public class Migrated_Activities : Activities , System.Web.SessionState.IRequiresSessionState
	{
        #region event handlers
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        private RenvaZa.StrResourceMgr m_StrResMgr; 
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Parameter1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Parameter2;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Parameter3;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Parameter4;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Command;
		protected System.Web.UI.HtmlControls.HtmlInputHidden doOpenActivitySelector;
		protected System.Web.UI.HtmlControls.HtmlInputHidden doHideModules;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidAPOption;
		protected System.Web.UI.WebControls.PlaceHolder scriptHolder;
		protected System.Web.UI.WebControls.Label SelectorLabel;
		protected System.Web.UI.WebControls.DropDownList ActivitiesSelector;
		protected System.Web.UI.WebControls.Button ActivitiesSelectorButton;
		protected System.Web.UI.WebControls.Button ActivitiesSelectorButtonAsync;
		protected System.Web.UI.WebControls.Button DetailsButton;
		protected System.Web.UI.WebControls.Button ScheduleButton;
		protected MaxGridBase ActivitiesGrid;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddAddAppointment;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddAddTask;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddModify;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddDelete;

        /// <summary>
        /// override for OnInit
        /// </summary>
        /// <param name="e"></param>
		protected override void OnInit(EventArgs e)
		{
            SetInterfaceStrings();
            InitializeComponent();

			ActivitiesGrid.PageIndexChanged       += new DataGridPageChangedEventHandler      (this.ActivitiesGrid_PageIndexChanged);
			ActivitiesGrid.SortCommand            += new DataGridSortCommandEventHandler      (this.ActivitiesGrid_SortCommand);
			ActivitiesGrid.FilterChange			  += new MaxGridBase.FilterChangeEventHandler (this.ActivitiesGrid_FilterChange);
			ActivitiesGrid.ToolbarButtonClick     += new MaxGridBase.ToolbarButtonClickEventHandler(this.ActivitiesGrid_ToolbarButtonClick);
			ActivitiesGrid.ItemDataBound		  += new DataGridItemEventHandler(ActivitiesGrid_ItemDataBound);
            ActivitiesGrid.Attributes.Add("onClick", "CheckModDel()");

			base.OnInit(e);
		}


        /// <summary>
        /// Page event for when datagrid item is created during databinding
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ActivitiesGrid_ItemDataBound(Object sender, DataGridItemEventArgs e)
        {
            if ((e.Item.ItemType == ListItemType.AlternatingItem) ||
                (e.Item.ItemType == ListItemType.Item) ||
                (e.Item.ItemType == ListItemType.SelectedItem))
            {
                // setting cell property, otherwise the table will look ugly
                TableCell attendeeCell = e.Item.Cells[ ATTENDEE_COLUMN_NUMBER ];
                attendeeCell.Width = Unit.Pixel(100);
                attendeeCell.Wrap = false;
            }
        }

        /// <summary>
        /// initialize controls
        /// </summary>
        private void InitializeComponent()
		{
		}
		#endregion
		
		#region fields
        
        // session/viewstate IDs
        const string hotlist_currentUserKey = "hotlist_currentUserKey";

		const string DateRangeFilterID = "ActivityDateRangeFilter";
		const string OwnerFilterID     = "ActivityOwnerFilter";
        const int ATTENDEE_COLUMN_NUMBER = 6;	// the column number where the attendee info shows
        const string CustomRangeSessionID = "CustomRangeIsOn";
        const string CarryForwardSessionID = "ActionPlanCarryForward";
        const string ShowCompletedActivitiesSessionVariable = "ActivitiesTab!_ShowCompletedActivities";
        const string LastActivitySelectorCommandSessionID = "ActivitiesTab!_LastActivitySelectorCommand";
        const string HiddenFieldForSorting = "taskSortExpr";

        private string modDelStrArray  = "";

		// grid filters and toolbar controls
		private MaxGridFilter DateRangeFilter;
		private MaxGridFilter OwnerFilter;
		protected MaxGridToolbarButton BuildListButton;
		protected MaxGridToolbarButton MoreButton;
		protected MaxGridToolbarCheckbox CarryForwardCheckbox;
		protected MaxGridToolbarCheckbox ShowCompletedCheckbox;
		protected MaxGridToolbarCheckbox ShowAppointmentsCheckbox;
		private bool AreFiltersSet = false;
		
		// private data members
		private TaskAccess taskAccess = null;
        private AppointmentAccess apptAccess = null;
        private Valraria.Data.UserAccess userAccess = null;
		
		private String LoginString = null;
		private AddressBookMaster ABMaster;
		private User CurrentUser;
		private String CurrentEntryKey;		//entry key to be passed from list
		private String CurrentMode;
		private String SortExpression = String.Empty;
		private AbEntryAccess abEntryAccess;
		private OptionAccess optAccess;

		public Migrated_Activities()
		{
		}

        private enum ActivitiesSelectorValues
        {
            All,
            AllActionPlans,
            DoDisplayAllActionPlans,
            DoClearActionPlans,
            DoFilterActionPlans
        }

        private enum KeyType
        {
            Appointment,
            Task,
            Unknown
        }

        #endregion fields

		#region routines
        private const string NO_METHOD   = "";
        private const string ModeCode_Empty        = "";
        private const string ModeCode_AddressBook  = "AB";
        private const string ModeCode_CSCase       = "CSC";
        private const string ModeCode_Opportunity  = "OPP";
		private const String ModeCode_Campaign = "CAMP";

        private void SetInterfaceStrings()
        {
            m_StrResMgr = (RenvaZa.StrResourceMgr)Session["StringResourceManager"];
            pageTitle.InnerText      = m_StrResMgr.GetString( -1, "GEN_ACT_TAB_DIALOG_TITLE" );
            SelectorLabel.Text       = m_StrResMgr.GetString( -1, "GEN_ACT_PLAN_OPTIONS" );
            DetailsButton.Text       = m_StrResMgr.GetString( -1, "GEN_ACT_DETAILS" );
            ScheduleButton.Text      = m_StrResMgr.GetString( -1, "GEN_ACT_SCHEDULE" );

            ddAddAppointment.InnerText = m_StrResMgr.GetString( -1, "MNU_APPT_ADD" );
            ddAddTask.InnerText        = m_StrResMgr.GetString( -1, "MNU_ADD_TASK" );
            ddModify.InnerText         = m_StrResMgr.GetString( -1, "GEN_ACT_MODIFY" );
            ddDelete.InnerText         = m_StrResMgr.GetString( -1, "GEN_ACT_DEL" );
        }


        bool IsCustomRangeOn
        {
            get
            {
                if (Session[ CustomRangeSessionID ] == null)
                    IsCustomRangeOn = false;
                return Convert.ToBoolean( Session[CustomRangeSessionID] );
            }
            set
            {
                Session.Add( CustomRangeSessionID, value );
            }
        }

        bool CarryForward
        {
            get
            {
                if (Session[ CarryForwardSessionID ] == null)
                    CarryForward = (CurrentUser.Calendar.ForwardUnfinished.Value == 1);
                return Convert.ToBoolean( Session[CarryForwardSessionID] );
            }
            set
            {
                Session.Add( CarryForwardSessionID, value );
            }
        }

        bool ShowAppointments
        {
            get
            {
                if (Session[ "ShowAppointments" ] == null)
                    Session[ "ShowAppointments" ] = true;
                return Convert.ToBoolean( Session[ "ShowAppointments" ] );
            }

            set
            {
                Session[ "ShowAppointments" ] = value;
            }
        }

        bool ShowCompletedActivities
        {
            get
            {
                if (Session[ ShowCompletedActivitiesSessionVariable ] == null)
                    Session[ ShowCompletedActivitiesSessionVariable ] = true;
                return Convert.ToBoolean( Session[ShowCompletedActivitiesSessionVariable] );
            }
            set
            {
                Session[ ShowCompletedActivitiesSessionVariable ] = value;
            }
        }

        string LastActivitySelectorCommand
        {
            get
            {
                if (Session[LastActivitySelectorCommandSessionID] == null)
                {
                    return String.Empty;
                }
                else
                {
                    return Session[LastActivitySelectorCommandSessionID] as string;
                }
            }
            set
            {
                Session.Add(LastActivitySelectorCommandSessionID, value);
            }
        }

        /// <summary>
		///	list page load handler
		/// </summary>
		/// <param name="sender">the sending object</param>
		/// <param name="e">the event arguments</param>
		protected void Page_Load(Object sender, EventArgs e)
		{			

			try
			{
				LoginString = UserAccess.CheckLogin( this );
			}
			catch
			{
				Page.ClientScript.RegisterStartupScript(this.GetType(), "_sessionexpired", "parent.document.forms[0].submit();", true); // redraw grid completely
				return; // user has closed his current session (logged out) in another browser tab or instance
			}
            ABMaster = (AddressBookMaster)Session[ "maxAb" ];
			CurrentUser = (User)Session["loggedInUser"];

			abEntryAccess = ABMaster.CreateAbEntryAccess(LoginString);
			optAccess = ABMaster.CreateOptionAccess(LoginString);
			optAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
			Session["__optionAccessUserCache"] = optAccess.GetSortedUserList();
			
			ReadParameters();
			PrepareJavascript();
			SetFilters();
			ExecuteCommand();

			string[,] commandList = 
				{ 
					{"JSS_MsgConfirmDelEntries",  "MSG_CONFIRM_DEL_ENTRIES"},
					{"JSS_MsgConfirmDelEntry",    "MSG_CONFIRM_DEL_ENTRY"},
					{"JSS_MsgSelEntryToDel",      "MSG_DEL_ENTRY_SEL_NONE"},
					{"JSS_MsgSelEntryToMod",      "MSG_MOD_ENTRY_SEL_NONE"}
				};
			JSStringBuilder jstrCtl = new JSStringBuilder( commandList );
			Page.ClientScript.RegisterClientScriptBlock(GetType(), "__JSSTRING_SCRIPT__", jstrCtl.GetGeneratedString( m_StrResMgr, true ) );

			if (!IsPostBack)
				Display();

		} //eo page_load

        /// <summary>
        /// executing client-side calling javascript method 
        /// </summary>
        private void ExecuteCommand()
        {
			String cmd = Request.Form[ "Command" ];
			String p1  = Request.Form[ "Parameter1" ];
			String p2  = Request.Form[ "Parameter2" ];
			
			switch (cmd)
			{
				case "ddDelete":
					DeleteActivities();
					break;
				case "COMPLETETASK":
					DoComplete( p1, Convert.ToBoolean(p2 ) );
					break;
				case "REFRESH":
					Display();
					break;
			} //eo switch
			
		} //eo ExecuteCommand

		/// <summary>
		/// change completion status for an activity
		/// </summary>
		/// <param name="key">activity key</param>
		/// <param name="IsCompleted">status</param>
		/// <param name="ReverseCurrentState">if true reverses current status instead of setting it</param>
		private void DoComplete(string key, bool IsCompleted, bool ReverseCurrentState)
		{
			if(key == null) return;

            // convert <IsCompleted> into integer for operation convenience
			int CompletedState = IsCompleted ? 1 : 0;

			KeyType keyType;
			key = GetPreparedKey(key, out keyType);
			if( ObjectType.GetObjectType( key ) == ObjectType.OBJ_TASK )
			{	// completing a Task
				Valraria.Data.Task task = GetTask(key);
                if (task != null)
                {
                    if(ReverseCurrentState)
                        CompletedState = Math.Abs(task.Completed.Value - 1);
					task.Completed.Value = CompletedState;

                    try
                    {
                        taskAccess.Update( task );
                        ActivitiesGrid.RemoveSelection(key);
                    }
                    catch { }
                }
			}
			else if (ObjectType.GetObjectType( key ) == ObjectType.OBJ_APPOINTMENT)
			{	// completing Appointment
                bool modifyRelated = Request.Form[ "Parameter3" ] == "true";
                bool modifyReccurings = Request.Form[ "Parameter4" ] == "true";

                Valraria.Data.Appointment appt = GetAppointment(key);
                if (appt != null)
                {
                    if(ReverseCurrentState)
                        CompletedState = Math.Abs(appt.Completed.Value - 1);
                    appt.Completed.Value = CompletedState;
                    try
                    {
                        apptAccess.Update( appt, modifyRelated, modifyReccurings );
                        ActivitiesGrid.RemoveSelection(key);
                    }
                    catch // General defect (apt owned by someone else fails to update when user owns the Hotlist; cannot update appointment with same key and RecordID of different ownership)
                    {
                        try
                        {// since hotlist item is hit, try to update the appointment owned by the user as well ( AppointmentAccess only reads user's own apps so no duplicate key issue )
                            if (OwnerFilter.Value == "") // all users
                            {
                                Valraria.Data.Appointment appt2 = GetAppointment( apptAccess.TranslateKeyForUser( appt.Key, CurrentUser.UserId.Value ) );
                                if (appt2 != null)
                                {
                                    if(ReverseCurrentState)
                                        CompletedState = Math.Abs(appt2.Completed.Value - 1);
                                    appt2.Completed.Value = CompletedState;
                                    apptAccess.Update( appt2, modifyRelated, modifyReccurings );
                                }
                            }
                        }
                        catch { }
                    }
                }
			}

			Display();
		}

		private void DoComplete(string key, bool IsCompleted)
		{
			DoComplete(key, IsCompleted, true);
		}


		/// <summary>
		///	delete activities
		/// </summary>
		private void DeleteActivities()
		{
			if (ActivitiesGrid.Selection.Count > 0)
			{
				for (int i=0; i < ActivitiesGrid.Selection.Count; i++)
				{
					DeleteActivity( ActivitiesGrid.Selection[i] as string );
				}
				ActivitiesGrid.RemoveSelections();
			}
			else 
			{
				if (ActivitiesGrid.CurrentKey != "")
				{
					DeleteActivity( ActivitiesGrid.CurrentKey );
				}
			}

			Display();
		}

		/// <summary>
		/// delete a single activity
		/// </summary>
		/// <param name="key">activity Key</param>
		void DeleteActivity( string key )
		{
			KeyType keyType;
			key = GetPreparedKey(key, out keyType);
            if (apptAccess == null)
            {
                apptAccess = ABMaster.CreateAppointmentAccess( LoginString );
            }
            if (taskAccess == null)
            {
                taskAccess = ABMaster.CreateTaskAccess( LoginString );
            }

			if( ObjectType.GetObjectType( key ) == ObjectType.OBJ_TASK )
			{	// Task
				try
				{
					taskAccess.Delete( key );
				}
				catch (Exception)
				{
				}
			}
			else  
			{	// Appointment		
				try
				{
					apptAccess.Delete( key );
				}
				catch{}
			}



		}

		/// <summary>
		/// get Task by key
		/// </summary>
		/// <param name="key">activity key</param>
		/// <returns>Task object, or null if not found</returns>
		Valraria.Data.Task GetTask(string key)
		{
			int realType = ObjectType.GetObjectType( key );

			if ( realType == ObjectType.OBJ_TASK )
			{	// Task
				if (taskAccess == null) // SpecialList opens a DataReader (an open connection) in provider level!!
				{
					taskAccess = ABMaster.CreateTaskAccess( LoginString );
				}

				TaskList list = taskAccess.ReadList( Search.KEY( key ) );
				if (list.Count > 0)
					return list.Item(0);
			
				return null;
			}

			throw new Exception("Activities::GetTask::Expected key of a Task (key=" + key + ", RealObjectType=" + realType + " )" );
		}
		
		/// <summary>
		/// get Appointment by key
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		Valraria.Data.Appointment GetAppointment(string key)
		{
			int realType = ObjectType.GetObjectType( key );

			if ( realType == ObjectType.OBJ_APPOINTMENT )
			{	// then Appointment

			    if (apptAccess == null)
			    {
				    apptAccess = ABMaster.CreateAppointmentAccess( LoginString );
			    }

				// Apparently we must use ReadListSpecial() because it returns all Appointments
                // That means, under some conditions there will be separate records that refer
                // to same Appointment - with different keys, but same Record IDs.
                AppointmentList list = apptAccess.ReadListSpecial( key, "","","","", false, 0 );

                if (list.Count > 0)
					return list.Item(0);
			
				throw new Exception("Activities::GetAppointment::Appointment not found (key=" + key + " )" );
			}

			throw new Exception("Activities::GetAppointment::Expected key of a Appointment (key=" + key + ", RealObjectType=" + realType + " )" );
		}

		/// <summary>
		/// reading url parameters
		/// </summary>
		void ReadParameters()
		{
			Images.SetPortalFolderName( this );

			CurrentEntryKey = Request.QueryString[ "key" ];
			this.RegisterHiddenField("__currkey", CurrentEntryKey);
			
			CurrentMode = Request.QueryString[ "mode" ];
			SortExpression = "";
            if (Page.Request[HiddenFieldForSorting] != "")
                SortExpression = Page.Request[HiddenFieldForSorting];
        }
		
        /// <summary>
		///	list build method
		/// </summary>
		void Display ()
		{
            this.PopulateActionPlanOptionsDropdown();
			ClearCommandAndParams();

			DetailsButton.Enabled = false;
			SetFilters();			
			FillGrid ();
		}//eo build

        protected void OnActivitiesSelectorSelect(Object sender, EventArgs e)
        {
            // read selected value from Action Plan Selector
            string SelectedValue = this.GetActionPlanOption();
            if(    ( SelectedValue==((int)ActivitiesSelectorValues.DoDisplayAllActionPlans).ToString() )
                || ( SelectedValue==((int)ActivitiesSelectorValues.DoFilterActionPlans    ).ToString() ) 
                || ( SelectedValue==((int)ActivitiesSelectorValues.DoClearActionPlans     ).ToString() ) )
            {	// then open dialog
                doOpenActivitySelector.Value = "1";
                this.LastActivitySelectorCommand = SelectedValue;
                PopulateActionPlanOptionsDropdown();
                DetailsButton.Enabled = false;
			    if (DateRangeFilter != null)
                    this.CarryForwardCheckbox.Disabled = ( DateRangeFilter.Value == "All" );
            }
            else
            {
                doOpenActivitySelector.Value = "0";
                ClearCommandAndParams();
                DetailsButton.Enabled = true;
	            SetFilters();			
	            FillGrid ();
            }
        }

        /// <summary>
        /// initialize a dropdown for Action Plan Selector
        /// </summary>
        void PopulateActionPlanOptionsDropdown()
        {
            this.ActivitiesSelector.Items.Clear();

            // feed default three static selections - '' we prepend later
            this.ActivitiesSelector.Items.Add(new ListItem(this.m_StrResMgr.GetString(-1, "MNU_ACT_ALL_APPT_TASK"), 
                                        ((int)ActivitiesSelectorValues.All).ToString()));
            this.ActivitiesSelector.Items.Add(new ListItem(this.m_StrResMgr.GetString(-1, "MNU_ACT_ACTION_PLAN_ACTIVITIES"),
                                        ((int)ActivitiesSelectorValues.AllActionPlans).ToString()));
            this.ActivitiesSelector.Items.Add(new ListItem("-", "-"));

            this.ActivitiesSelector.Items.Add(new ListItem("<" + this.m_StrResMgr.GetString(-1, "MNU_ACT_DISPALLAP") + ">",
                                        ((int)ActivitiesSelectorValues.DoDisplayAllActionPlans).ToString()));

            this.ListActionPlans();
        }


        /// <summary>
        /// sets a list of existing active action plans
        /// </summary>
        void ListActionPlans()
        {
            if (ABMaster == null)
            {
                return;
            }

            ActionPlanAccess oActionPlanAccess = ABMaster.CreateActionPlanAccess(LoginString);
            
            // obtain filters data
            ActionPlanFilter ActionPlanSearch = new ActionPlanFilter();
			if (Session["ActionPlan!_Filter"] != null)
			{
				ActionPlanSearch = (ActionPlanFilter)Session["ActionPlan!_Filter"];
			}

            string filterFrom;
            string filterUntil;
            bool filter_AB, filter_Case, filter_Opportunity;
            ActionPlanList list = new ActionPlanList();

            // action
            if (this.LastActivitySelectorCommand == ((int)ActivitiesSelectorValues.DoDisplayAllActionPlans).ToString())
            {
                list = oActionPlanAccess.ReadList(this.CurrentEntryKey);
            }
            else if ((this.LastActivitySelectorCommand == ((int)ActivitiesSelectorValues.DoFilterActionPlans).ToString()) || (this.LastActivitySelectorCommand == String.Empty)) // the last condition here is the user leaving the selector in this case we do not respect the filter
            {
                filterFrom = "1/1/1900"; // min + 2 days
                if ( (ActionPlanSearch.FromDate.Year != 1) && (ActionPlanSearch.FromDate.Year > 1900))
                    filterFrom = MaxData.ParseDateTimeToMxString(ActionPlanSearch.FromDate);

                filterUntil = "1/1/2199"; // max
                if (ActionPlanSearch.UntilDate.Year != 1)
                {
                    if (ActionPlanSearch.UntilDate.Year > 1900)
                        filterUntil = MaxData.ParseDateTimeToMxString(ActionPlanSearch.UntilDate);
                    else // in order for the filter logic to find nothing
                        filterUntil = "31/12/1900";
                }

                filter_AB   = ObjectType.GetObjectType(this.CurrentEntryKey) != ObjectType.OBJ_CSCASE && ObjectType.GetObjectType(this.CurrentEntryKey) != ObjectType.OBJ_OPPORTUNITY && ActionPlanSearch.ABModule;
                filter_Case = ObjectType.GetObjectType(this.CurrentEntryKey) == ObjectType.OBJ_CSCASE || (ObjectType.GetObjectType(this.CurrentEntryKey) != ObjectType.OBJ_OPPORTUNITY && ActionPlanSearch.CSCaseModule);
                filter_Opportunity = ObjectType.GetObjectType(this.CurrentEntryKey) == ObjectType.OBJ_OPPORTUNITY || (ObjectType.GetObjectType(this.CurrentEntryKey) != ObjectType.OBJ_CSCASE && ActionPlanSearch.OpportunityModule);

                list = oActionPlanAccess.ReadList(this.CurrentEntryKey, filterFrom, filterUntil, filter_AB, filter_Case, filter_Opportunity, ActionPlanSearch.Users);
            }
            
            if (list.Count > 0)
            {
                this.ActivitiesSelector.Items.Add(new ListItem("<" + this.m_StrResMgr.GetString(-1, "MNU_ACT_CLEARAPLIST") + ">",
                    ((int)ActivitiesSelectorValues.DoClearActionPlans).ToString()));
            }
            this.ActivitiesSelector.Items.Add(new ListItem("[" + this.m_StrResMgr.GetString(-1, "MNU_ACT_FILTERPLANLIST") + "...]",
                    ((int)ActivitiesSelectorValues.DoFilterActionPlans).ToString()));

            if (list.Count > 0)
            {
                this.ActivitiesSelector.Items.Add(new ListItem("-", "-"));
            }

            ArrayList planArray = new ArrayList();
            planArray.AddRange(list);

            // collect action plans
            String planName;
            int planEntityType;
            foreach (ActionPlan plan in planArray)
            {
                if (plan.ActivitiesCount == 0) continue; // obsolete( empty ) action plan displayed without demanding an activity already

                planName = Server.HtmlDecode(plan.Name.Value);
                
                // shorten all  <subject text> to '...'
                if (planName.Length > 50)
                {
                    planName = planName.Substring(0, 50) + "...";
                }

                planEntityType = plan.EntityType.Value;
                if (1 == ObjectType.GetObjectType(plan.ClientKey.Value))
                {
                    if (MaxData.IsContact( MaxData.getEntryByKey(this.abEntryAccess, plan.ClientKey.Value )))
                    {
                        planEntityType = 4;
                    }
                }

                // include Entity Type in here just for the icons, basically we have (Entity Type, expAP) fhere because we want that icon to display
                this.ActivitiesSelector.Items.Add(new ListItem(planEntityType.ToString() + "|" + planName, plan.Key));
            } // foreach active plan

            try
            {
                this.ActivitiesSelector.SelectedValue = this.GetActionPlanOption();
            }
            catch (ArgumentOutOfRangeException) {};
        }


        // Action Plan Selector is readonly, but we are reading what user last selected from
        // hidden input
        private String GetActionPlanOption()
        {
            // for refresh case return what we last stored
            if (this.hidAPOption.Value == "")
                return this.ActivitiesSelector.SelectedValue;
            else
                return this.hidAPOption.Value;
        }


        /// <summary>
        /// handler to DetailsButton
        /// </summary>
        /// <param name="sender">original sender</param>
        /// <param name="e">events' arguments</param>
        protected void DetailsButtonClick(Object sender, EventArgs e)
        {
            // action
            int ActivitiesSelectorIndex = this.ActivitiesSelector.SelectedIndex;
            this.PopulateActionPlanOptionsDropdown();
            this.ActivitiesSelector.SelectedIndex = ActivitiesSelectorIndex;

            SetFilters();
            FillGrid();
        }

		/// <summary>
		/// fetch data and fill grid
		/// </summary>
		void FillGrid ()
		{
			if(ABMaster == null) //non existing address book or not yet initialized
				return;

			int sortCol = 3; // init to 'Date/Time' column 
			if (taskAccess == null) // SpecialList opens a DataReader (an open connection) in provider level!!
			{
				taskAccess = ABMaster.CreateTaskAccess( LoginString );
			}
            
			if (apptAccess == null) // SpecialList opens a DataReader (an open connection) in provider level!!
			{
				apptAccess = ABMaster.CreateAppointmentAccess( LoginString );
			}

		    if (userAccess == null)
		    {
			    userAccess = ABMaster.CreateUserAccess( LoginString );
		    }

			taskAccess.CarryForward = CarryForward = CarryForwardCheckbox.Checked;
			ShowCompletedActivities = ShowCompletedCheckbox.Checked;

            this.ActivitiesGrid.PageSize = GetModeCode() == ModeCode_Opportunity ? MaxGridTemplateList.DEFAULT_PAGE_SIZE - 1 : MaxGridTemplateList.DEFAULT_PAGE_SIZE;
			String TextFilter = Session["HotlistSearchText"] as String;
			TextFilter = InitializeSearchString(TextFilter);
			DateRange.page = this; 
			DateRange.fieldName = "DateTime";
			DateRange.IsForTasks = true;
			DateRange.DateFormat = Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;
			Storage storageRef = new Storage( this );
			string apptTaskRangeFilter = DateRange.CreateFilterRange(DateRangeFilter.Value, storageRef.HotlistCustomRangeStart, storageRef.HotlistCustomRangeEnd);

			string DateRangeFilterInCaseOfCarryForward = "";
			if (TextFilter != String.Empty) // Apply Text Search too
			{
				if (apptTaskRangeFilter != String.Empty) // Date Filter Not Ignored
				{
					TextFilter = Search.AND( TextFilter, apptTaskRangeFilter );
				}
				else // "ignored because Text filter exists so All In Date Range is implied, except for Carry Forward case"
				{
					taskAccess.CarryForward = true; // to include both past and future activities
				}
			}
			else
			{
				TextFilter = apptTaskRangeFilter;
			}
			DateRangeFilterInCaseOfCarryForward = apptTaskRangeFilter;

			CarryForwardCheckbox.Disabled = ( DateRangeFilter.Value == "All" ); // because it's like "carry forward" all the time for an "All range" filter

			// now add the filter param
			TextFilter = OwnerFilter.FilterStringAndDecode( TextFilter, this ); // just show his own
            DateRangeFilterInCaseOfCarryForward = OwnerFilter.FilterStringAndDecode(DateRangeFilterInCaseOfCarryForward, this);

			
			if ( (OwnerFilter.Value.Length > 0) && 
				  (OwnerFilter.Value != CurrentUser.Key) )
			{	// not for everyone
				if( HasAppointmentFullAccess( OwnerFilter.Value ) ) // The user is allowed to post Activity for selected owner
				{
					Page.ClientScript.RegisterStartupScript(this.GetType(), "__enableAddApptMenuItem", "document.getElementById('ddAddAppointment').className = 'ddmenucommand';", true);
					AddJavascriptForApptMenu( OwnerFilter.Value ); // modifies createAppt()
				}
				else
					Page.ClientScript.RegisterStartupScript(this.GetType(), "__disableAddApptMenuItem", "GBI('ddAddAppointment').className = 'ddmenucommanddisabled';", true);

				if( HasHotlistFullAccess( OwnerFilter.Value ) ) // The user is allowed to post Hotlist for selected owner
				{
					Page.ClientScript.RegisterStartupScript(this.GetType(), "__enableAddTaskMenuItem", "document.getElementById('ddAddTask').className = 'ddmenucommand';", true);
					AddJavascriptForTaskMenu( OwnerFilter.Value ); // modifies createTask()
				}
				else
					Page.ClientScript.RegisterStartupScript(this.GetType(), "__enableAddTaskMenuItem", "GBI('ddAddTask').className = 'ddmenucommanddisabled';", true);
			}
			DataTable table = PrepareTable();
			TaskList taskList = null;
			AppointmentList apptList = null;

			// get array of keys of activated action plans
            ActionPlanAccess oActionPlanAccess = this.ABMaster.CreateActionPlanAccess(this.LoginString);
            ArrayList PlanKeys = new ArrayList();
            ActionPlanList list = oActionPlanAccess.ReadList(CurrentEntryKey);
            foreach (ActionPlan plan in list)
            {
                PlanKeys.Add(plan.Key);
            }

            this.DetailsButton.Enabled = ( ObjectType.GetObjectType(this.GetActionPlanOption()) == ObjectType.OBJ_ACTIONPLAN );

			// Populate Task List
			taskList = GetTaskList( PlanKeys, TextFilter, DateRangeFilterInCaseOfCarryForward );
			if (taskList != null)
			{
				foreach(Valraria.Data.Task task in taskList)
				{
					PrepareTaskRow( table, task );
				}
			}

            // Display Appointment List
            if (ShowAppointments)
            {
                apptList = GetAppointmentsList( PlanKeys );
                {
                    string newlyAddedEntryKey = "";
                    if (Session["newlyAddedEntryKey"] != null)
                    {
                        // handle appointments navigated from the activity filter callBuildListDialog
                        string newEntryKey = Session["newlyAddedEntryKey"] as string;
                        if (ShowAppointments && ObjectType.GetObjectType(newEntryKey) == ObjectType.OBJ_APPOINTMENT)
                        {
                            newlyAddedEntryKey = newEntryKey;
                        }
                    }

                    bool bFoundAddedInAppt = false;
                    foreach (Appointment appt in apptList)
                    {
                        if (appt.Key == newlyAddedEntryKey)
                        {
                            bFoundAddedInAppt = true;
                        }
                        PrepareAppointmentRow(table, appt);
                    }

                    if (!bFoundAddedInAppt && newlyAddedEntryKey != string.Empty)
                    {// issue with user being unable to select the appointment
                        AppointmentList oSingleList = apptAccess.ReadListSpecial(newlyAddedEntryKey, "", "", "", "", false, 0);
                        if (oSingleList.Count > 0)
                        {
                            PrepareAppointmentRow(table, oSingleList[0]);
                            apptList.Add(oSingleList[0]);
                        }
                    }
                }
            }

			if(modDelStrArray.Length > 0)
			{
                Page.ClientScript.RegisterArrayDeclaration("jModDelArr",
					modDelStrArray.Remove(modDelStrArray.LastIndexOf(','))
				);
			}

			// Sorting Logic
			table.CaseSensitive = true;
			if ((this.SortExpression == "") || (this.SortExpression == null))
				this.SortExpression = table.Columns[sortCol].ColumnName; // clicking colHeader does already set the SE so we have no need to again

			// Sort on proper sort column - the sort column name in the Data table is effectively "SORT" & colHeader text)
            if (this.SortExpression != table.Columns[sortCol].ColumnName) // same as "if the column clicked wasn't same as last click" (or the default)
				table.DefaultView.Sort = "SORT" + this.SortExpression;
			else
				table.DefaultView.Sort = this.SortExpression;

            this.Page.ClientScript.RegisterHiddenField(HiddenFieldForSorting, this.SortExpression);

			String UserKey = Server.UrlEncode(OwnerFilter.Value);
			if (OwnerFilter.Value == string.Empty)
			{
				UserKey = CurrentUser.Key;
			}
            this.Page.ClientScript.RegisterHiddenField(hotlist_currentUserKey, UserKey);

			this.ActivitiesGrid.noEncodeColumns.Add( ATTENDEE_COLUMN_NUMBER.ToString() );
			this.ActivitiesGrid.HideSortingColumns = true;
			ActivitiesGrid.DataSource = table.DefaultView;
			ActivitiesGrid.EnableViewState = true;
			// on AddNew entryKey is not found from ViewState thus crash
            string newlyAdded = string.Empty;
            if (Session["newlyAddedEntryKey"] != null)
            {
                newlyAdded = Session["newlyAddedEntryKey"] as String;
                if (ObjectType.GetObjectType(newlyAdded) == ObjectType.OBJ_TASK ||
                    (ShowAppointments && ObjectType.GetObjectType(newlyAdded) == ObjectType.OBJ_APPOINTMENT)) // checking the last Activity Selector state
                {
                    Session.Remove("newlyAddedEntryKey"); // but don't remove if it wasn't shown on grid
                }
            }
            else if (Session["LastUpdatedAppointmentKey"] != null)
            {
                newlyAdded = Session["LastUpdatedAppointmentKey"] as String;
                Session.Remove("LastUpdatedAppointmentKey");
            }

            if (newlyAdded != string.Empty)
            {
                if (ObjectType.GetObjectType(newlyAdded) == ObjectType.OBJ_TASK ||
                    (ShowAppointments && ObjectType.GetObjectType(newlyAdded) == ObjectType.OBJ_APPOINTMENT)) // checking the last Activity Selector state
                {
                    ActivitiesGrid.HiliteGridEntry(table, PrepareKey(newlyAdded));
                }
            }

            // Bind
			ActivitiesGrid.DataBind();
			ActivitiesGrid.ResetCurrentRow(SortExpression);

            // Display Icons for either completed (grey image) or not-completed(blue image) status of the Task or Appointment.
            int objectIndex = ActivitiesGrid.CurrentPageIndex * ActivitiesGrid.PageSize;
            object activity;
            string completeStatus;
			for (int i = objectIndex; i < ((DataView)ActivitiesGrid.DataSource).Count; i++)
            {
                activity = FindActivityByKey(((DataView)ActivitiesGrid.DataSource)[i][0] as string, taskList, apptList);
                if (activity != null)
                {
                    // complete icon
                    completeStatus = GetIconTypeUrl(activity);
                    ActivitiesGrid.AddCustomIcon(i - ActivitiesGrid.CurrentPageIndex * ActivitiesGrid.PageSize, sortCol - 1, completeStatus);

                    // task/appt icon
                    completeStatus = String.Format("../../../images/icon{0}.gif", activity.GetType().Name);
                    ActivitiesGrid.AddCustomIcon(i - ActivitiesGrid.CurrentPageIndex * ActivitiesGrid.PageSize, sortCol - 1, completeStatus);
                }
            }

			ActivitiesGrid.ConvertToCheckboxType2( sortCol + 6 ); // Complete column
			ActivitiesGrid.ConvertToCheckboxType2( sortCol + 7 ); // Recurring column

            if (ActivitiesGrid.Items.Count <= 0)
			{
				Page.ClientScript.RegisterStartupScript(this.GetType(), "__disableMenuItems", "GBI('ddModify').disabled=true; GBI('ddDelete').disabled=true;", true);
			}
		}//eo FillGrid

		/// <summary>
		/// validates and initializes search string if it's null
		/// </summary>
		/// <param name="SearchString">original search string</param>
		/// <returns>valid search string</returns>
		string InitializeSearchString(string SearchString)
		{
            if (SearchString == null)
            {
                SearchString = Search.KEY(CurrentEntryKey);
                string planKey = GetActionPlanOption();
                if( (ObjectType.GetObjectType( planKey ) == ObjectType.OBJ_ACTIONPLAN) ||
                    (planKey == ((int)ActivitiesSelectorValues.AllActionPlans).ToString()) 
                  )
                {
                    SearchString = Search.OR(Search.KEY("ACTIONPLAN"), Search.KEY(CurrentEntryKey));
                }
                // show both client activities and related contacts activities since attendees can include contacts
                string contactKeysList = this.GetContactKeys(CurrentEntryKey);
                if (contactKeysList.Length > 0)
                {
                    SearchString = Search.OR(SearchString, contactKeysList);
                }
            }
			return SearchString;
		}

        /// <summary>
        /// returns addressbook entry keys related to passed client entry
        /// </summary>
        /// <param name="CurrentEntryKey">entrykey</param>
        /// <returns>result keys</returns>
        string GetContactKeys(string CurrentEntryKey)
        {
            if (ObjectType.GetObjectType(CurrentEntryKey) != ObjectType.OBJ_ABCONTACT &&
                ObjectType.GetObjectType(CurrentEntryKey) != ObjectType.OBJ_ABCLIENT)
            {
                return String.Empty;
            }

            AbEntry entry = MaxData.getEntryByKey(abEntryAccess, CurrentEntryKey);
            if (entry == null)
            {
                return String.Empty;
            }

            string ClientIdFilterFormat = Search.EQ("ClientId", entry.ClientId.Value);
            string IsContactFilterFormat = Search.EQ( "AbEntryType", "Contact");
            string SearchString = Search.AND(ClientIdFilterFormat, IsContactFilterFormat);
            AbEntryList oAbEntryList = abEntryAccess.ReadList(SearchString, 0);
            if (oAbEntryList.Count < 1)
            {
                return String.Empty;
            }

            StringBuilder ContactKeysList = new StringBuilder();
            foreach (AbEntry entryTemp in oAbEntryList)
            {
                ContactKeysList.AppendFormat("{0},", Search.KEY(entryTemp.Key));
            }
            if (ContactKeysList.Length > 0)
            {
                ContactKeysList = ContactKeysList.Remove(ContactKeysList.Length - 1, 1);
            }
            return ContactKeysList.ToString();
        }

        /// <summary>
        /// get filtered list of appointments for a list of given action plans
        /// </summary>
        /// <param name="PlanKeys">list of active action plans</param>
        /// <returns>list of appointments</returns>
        AppointmentList GetAppointmentsList(ArrayList PlanKeys)
        {
            AppointmentList apptList = new AppointmentList();
            string StartDate = Session["StartDateOfFilterRange"] as String;
            Storage storageRef = new Storage( this );
            if (CarryForward)
            {
                StartDate = MaxData.ParseStringToMxDate(new DateTime(1900, 1, 1).ToShortDateString()); // min + 1 days
            }

            string activitySelectorValue = GetActionPlanOption();
            ActionPlanList list = new ActionPlanList();

            ArrayList apptPlanKeys = new ArrayList();
            apptPlanKeys.Add("_ALLAPPT");
            if (activitySelectorValue == ((int)ActivitiesSelectorValues.All).ToString())
            {
                apptAccess.SetSortedUserList(Session["__optionAccessUserCache"]);

                apptList = apptAccess.ReadListSpecial("", OwnerFilter.Value, this.CurrentEntryKey, PlanKeys, StartDate, Session["EndDateOfFilterRange"] as string, !ShowCompletedActivities, true, 0);
            }
            else if (activitySelectorValue == ((int)ActivitiesSelectorValues.AllActionPlans).ToString())
            {
                if (PlanKeys.Count > 0)
                {
                    apptList = apptAccess.ReadListSpecial("", OwnerFilter.Value, "", PlanKeys, StartDate, Session["EndDateOfFilterRange"] as string,
                        !ShowCompletedActivities, 0);
                }
            }
            else if (ObjectType.GetObjectType(activitySelectorValue) == ObjectType.OBJ_ACTIONPLAN)
            {
                apptList = apptAccess.ReadListSpecial("", OwnerFilter.Value, "", activitySelectorValue, StartDate, Session["EndDateOfFilterRange"] as string,
                    !ShowCompletedActivities, 0);
            }
            return WeedOutInvalidAppointments( apptList );
        }

        AppointmentList WeedOutInvalidAppointments( AppointmentList InputList )
        {
            AppointmentList OutList = new AppointmentList();
			OptionList readOnlyUsers = MaxData.GetUsersLoggedInUserCanSeeOrModifyCalendarOf( Session, false, optAccess );
			OptionList writableUsers = MaxData.GetUsersLoggedInUserCanSeeOrModifyCalendarOf( Session, true, optAccess );

			foreach ( Appointment Appt in InputList )
			{
				if ( IsAppointmentVisibleToMe( Appt, readOnlyUsers, writableUsers ) )
					OutList.Add( Appt );
			}

			return OutList;			
        }

		bool IsAppointmentVisibleToMe( Appointment Appt, OptionList readOnlyUsers, OptionList writableUsers )
		{
			AppMemberList apptUsers = Appt.Users;

			foreach ( AppMember member in apptUsers )
			{
				if ( member.Id == CurrentUser.UserId.Value )
					return true;

				foreach ( Option option in readOnlyUsers )
				{
					if ( option.FieldValue == member.Key )
						return true;
				}

				foreach ( Option option in writableUsers )
				{
					if ( option.FieldValue == member.Key )
						return true;
				}
			}

			return false;
		}

		TaskList WeedOutInvalidTasks( TaskList InputList )
		{
			TaskList OutList = new TaskList();
			OptionList readOnlyUsers = MaxData.GetUsersLoggedInUserCanSeeOrModifyHotlistOf( Session, false, optAccess );
			OptionList writableUsers = MaxData.GetUsersLoggedInUserCanSeeOrModifyHotlistOf( Session, true, optAccess );

			foreach ( Task task in InputList )
			{
				if ( IsTaskVisibleToMe( task, readOnlyUsers, writableUsers ) )
					OutList.Add( task );
			}

			return OutList;
		}

		bool IsTaskVisibleToMe( Task task, OptionList readOnlyUsers, OptionList writableUsers )
		{
			string taskOwner = task.Owner.Value;

			if ( taskOwner == CurrentUser.Key )
				return true;

			foreach ( Option option in readOnlyUsers )
			{
				if ( option.FieldValue == taskOwner )
					return true;
			}

			foreach ( Option option in writableUsers )
			{
				if ( option.FieldValue == taskOwner )
					return true;
			}

			return false;
		}

        /// <summary>
        /// returns list of tasks based on selected plans and search filters
        /// </summary>
        /// <param name="PlanKeys">keys of action plans</param>
        /// <param name="SearchString">task text filter</param>
        /// <returns>task list</returns>
        TaskList GetTaskList(ArrayList PlanKeys, string SearchString, string SearchFilterString)
        {
            TaskList oTaskTable = new TaskList();
            string ActivitySelectorValue = this.GetActionPlanOption();
            if (ActivitySelectorValue == ((int)ActivitiesSelectorValues.All).ToString())
            {
                TaskList taskTableRaw = taskAccess.ReadList(SearchString, 0);
                TaskList taskTableAttendedRaw = new TaskList();
                TaskList taskTableAttendedRawFilter = new TaskList();
                if (PlanKeys.Count > 0)
                {
                    taskTableAttendedRaw = taskAccess.ReadList( SearchString, PlanKeys, 0);
                    taskTableAttendedRawFilter = taskAccess.ReadList( SearchFilterString, PlanKeys, 0);
                }
                else
                    return WeedOutInvalidTasks( taskTableRaw );

                // build a hashtable out of these so as to remove duplicate tasks
                Hashtable PreparedData = new Hashtable();
                foreach (Valraria.Data.Task task in taskTableRaw)
                {
                    PreparedData.Add(task.Key, task);
                }

                foreach (Valraria.Data.Task task in taskTableAttendedRaw)
                {
                    if (! PreparedData.ContainsKey(task.Key))
                    {
                        PreparedData.Add(task.Key, task);
                    }
                }
                foreach (Valraria.Data.Task task in taskTableAttendedRawFilter)
                {
                    if (! PreparedData.ContainsKey(task.Key))
                    {
                        PreparedData.Add(task.Key, task);
                    }
                }

                // convert hashtable to TaskList
                foreach (Valraria.Data.Task task in PreparedData.Values)
                {
                    oTaskTable.Add( task );
                }

				return WeedOutInvalidTasks( oTaskTable );
            }
            else if (ActivitySelectorValue == ((int)ActivitiesSelectorValues.AllActionPlans).ToString())
            {
                if (PlanKeys.Count > 0)
                    oTaskTable = taskAccess.ReadList(SearchString, PlanKeys, 0);
            }
            else if (ObjectType.GetObjectType(ActivitySelectorValue) == ObjectType.OBJ_ACTIONPLAN)
            {
                oTaskTable = taskAccess.ReadList(SearchString, ActivitySelectorValue, 0);
            }

			return WeedOutInvalidTasks( oTaskTable );
		}

        private DataTable PrepareTable()
        {
            DataTable table = new DataTable( "list" );
            table.Columns.AddRange( new DataDisseminator().ColumnSet( m_StrResMgr ) );
            return table;
        }
		
		/// <summary>
		/// prepare Task records to show
		/// </summary>
		/// <param name="table">DataTable - prepares data to put in here</param>
		/// <param name="taskEntry">Task - source of data to prepare</param>
		private void PrepareTaskRow(DataTable table, Valraria.Data.Task taskEntry)
		{
            Storage storageRef = new Storage( this );
			if ( (taskEntry.Completed.Value == 1) && !ShowCompletedActivities )
				return;

            DataDisseminator crate = new DataDisseminator( table.NewRow() );

			string ownerName = null;

			// look up owner name
            ownerName = ownerName = MaxData.GetUserDisplayNameByKey( this.Page, this.userAccess, taskEntry.Owner.Value );

			string TaskText = TrimActivityText( taskEntry.Text.Value );

			// format date/time
			string whenStr;
			DateTime when = DateTime.Parse( taskEntry.DateTime.TimeValue );
			whenStr = when.ToShortTimeString();

			// get is for 'current user'?
			bool isForCurrentUser = false;
			OptionList optionList = MaxData.GetUsersLoggedInUserCanSeeOrModifyHotlistOf( Session, true , this.optAccess ); // Note "true" variable.
			foreach (Option option in optionList)
			{
				if (option.FieldValue.CompareTo( taskEntry.Owner.Value) == 0)
				{
					isForCurrentUser = true;
					break;
				}
			}

			// anyBody can modify the CompletionStatus of tasks for users where user can "modify" e.g. Modify Task
			bool canChangeCompleteStatus = isForCurrentUser;

			#region fill in row
            //set hot link key array for row navigation
            bool isModifiable = canChangeCompleteStatus;

            string completeCheckbox = MaxGridBase.PrepareCheckboxCodeType2( taskEntry.Completed.Value, canChangeCompleteStatus, "doComplete(this);" );
            if (whenStr == "12:00 AM")
                whenStr = "";

            crate.Key ( PrepareKey( taskEntry.Key, KeyType.Task ) );
            crate.Text ( TaskText );
            crate.DateTime ( MaxData.ParseMxDateToSortDateTime( taskEntry.DateTime ), DateTime.Parse( taskEntry.DateTime.DateValue).ToShortDateString()+ " " + whenStr);
            crate.User( ownerName );
            crate.Priority( taskEntry.Priority.Value );
            crate.Complete( completeCheckbox );
            modDelStrArray += String.Format("\"{0}\", \"{1}\", ", PrepareKey(taskEntry.Key, KeyType.Task), isModifiable);
            table.Rows.Add( crate.Row );
            #endregion fill in row
		}


        /// <summary>
        /// prepare Appointment records to show
        /// </summary>
        /// <param name="table">the Table to generate records to</param>
        /// <param name="apptEntry">an Appointment provides data to show in list</param>
        private void PrepareAppointmentRow(DataTable table, Valraria.Data.Appointment apptEntry)
        {
            PrepareCompleteInfo( apptEntry );

            DataDisseminator crate = new DataDisseminator( table.NewRow() );

            string ownerName = GenerateUsersList( apptEntry );

            string TaskText = TrimActivityText( apptEntry.Text.Value );
            
            // format date/time
            string whenStr;
            DateTime when = DateTime.Parse( apptEntry.DateTime.TimeValue );
            whenStr = when.ToShortTimeString();

            string EscapedKey = Server.HtmlEncode( apptEntry.Key );
            string onCompleteApptClick = String.Format("doCompleteAppt ('{0}', '{1}');", EscapedKey, apptEntry.RecordId.Value );
            bool enabledCheckbox = CanModifyThisAppointment( apptEntry );
            string CheckboxMarkupString = MaxGridBase.PrepareCheckboxCodeType2( apptEntry.Completed.Value, enabledCheckbox, onCompleteApptClick );

            // change private appt text
            if ( !enabledCheckbox && apptEntry.Private.Value == 1 )
            {
                TaskText = m_StrResMgr.GetString( -1, "GEN_CAL_PRIV_APPT" );
            }

            crate.Key ( PrepareKey( apptEntry.Key, KeyType.Appointment  ) );
            crate.Text ( TaskText );
            crate.DateTime ( MaxData.ParseMxDateToSortDateTime( apptEntry.DateTime ), DateTime.Parse( apptEntry.DateTime.DateValue).ToShortDateString()+ " " + whenStr);
            crate.User( ownerName );
            crate.Priority( apptEntry.Priority.Value );
            crate.Complete( CheckboxMarkupString );
            modDelStrArray +=  String.Format("\"{0}\", \"{1}\", ", PrepareKey(apptEntry.Key, KeyType.Appointment), apptEntry.IsModifiable);
            table.Rows.Add( crate.Row );
        } 


		/// <summary>
		/// make a  "prepared" key for an activity
		/// </summary>
		/// <param name="Key">normal key for the activity (i.e. "foo:213123")</param>
		/// <returns>the same key but prefixed accordingly to activity type (i.e. "Afoo:213123" or "Tfoo:111114567")</returns>
		private string PrepareKey(string Key)
		{
			KeyType keyType = KeyType.Appointment;
			if (ObjectType.GetObjectType(Key) == ObjectType.OBJ_TASK)
			{
				keyType = KeyType.Task;
			}
			return PrepareKey(Key, keyType);
		}

		/// <summary>
		/// make a  "prepared" key for an activity
		/// </summary>
		/// <param name="Key">normal key for the activity (i.e. "213123:foo")</param>
		/// <param name="keyType">KeyType enum</param>
		/// <returns>the same key but prefixed accordingly to activity type (i.e. "Afoo:213123" or "Tfoo:111114567")</returns>
		private string PrepareKey(string Key, KeyType keyType)
		{
			string APrefix;

			if (keyType == KeyType.Appointment)
				APrefix = "A";
			else 
				APrefix = "T";

			return APrefix + Key;
		}

		/// <summary>
		/// get "unprepared" key - that one that a server understands and methods use
		/// </summary>
		/// <param name="PreparedKey">known as the key with "rabbit prefixes" A, T</param>
		/// <param name="keyType">activity type</param>
		/// <returns>the key</returns>
		private string GetPreparedKey( string PreparedKey, out KeyType keyType)
		{
			if (PreparedKey.StartsWith("A"))
				keyType = KeyType.Appointment;
			else if (PreparedKey.StartsWith("T"))
				keyType = KeyType.Task;
			else  
			{
				keyType = KeyType.Unknown;
				return PreparedKey;
			}

			return PreparedKey.Substring( 1 );
		}

        /// <summary>
        /// prepares text containing users participating the Appointment
        /// </summary>
        /// <param name="appt">an appointmet</param>
        /// <returns>users list</returns>
		private string GenerateUsersList(Valraria.Data.Appointment appt)
		{
			if (appt == null || appt.Users.Count == 0) return "";

			string UsersList = "";
			for(int i=0; i < appt.Users.Count; i++)
			{
				UsersList += MaxData.GetUserDisplayNameByID(Page, userAccess, appt.Users.Item(i).Id);
				if (i < appt.Users.Count-1)
				{
					UsersList += ", ";
				}
			}
            return "<div style='overflow:hidden;white-space:nowrap;width:100px;'>" + Server.HtmlEncode(MaxData.TrimLongString(UsersList, 17)) + "</div>";
		}

        /// <summary>
        /// trim activity text
        /// </summary>
        /// <param name="Text">original string</param>
        /// <returns>trimmed string</returns>
        private String TrimActivityText(String Text)
        {
            int trimStringTo = 40;

            int ObjectType = Valraria.Employee.ObjectType.GetObjectType(CurrentEntryKey);

            switch (ObjectType)
            {
				case Valraria.Employee.ObjectType.OBJ_AB:
				case Valraria.Employee.ObjectType.OBJ_ABCLIENT:
				case Valraria.Employee.ObjectType.OBJ_ABCONTACT:
				case Valraria.Employee.ObjectType.OBJ_ABLEAD:
					break;
				default:
					trimStringTo += 20;
					break;
            }

			// strip away empty lines from the beginning of Text
			int startIdx = 0;
			Text = Text.Trim(); // strip off empty spaces at beginning and end of string. Requires encoded (web-safe) line delimiters or uses "" otherwise.
			while (startIdx == 0) // this removes empty lines from the beginning. Requires **encoded** line delimiters ("\r\n")
			{
				if ((startIdx = Text.IndexOf("\r\n")) == 0)
					Text = Text.Remove(0, 2);
			}

			// cut text hard at given length
			if (Text.Length > trimStringTo)
			{	
				Text = Text.Substring(0, trimStringTo) + "...";
			}

			// 1) check for first break, 2) cut from there if necessary
			if ( (startIdx = Text.IndexOf("\r\n")) > 0)
			{	// also cut away lines too long for display
				int textlen = Text.Length-1;

                Text = Text.Substring(0, startIdx);
                
				// add ".." if the whole review did not fit
                if (startIdx < (textlen))
				{
					Text = Text.Trim() + "...";
				}
            }
            return Text;
        }


        /// <summary>
        /// check if us allowed to edit my this appointment
        /// </summary>
        /// <param name="oAppointment">the appointment</param>
        /// <returns>true if allowed, false otherwise</returns>
        private bool CanModifyThisAppointment(Valraria.Data.Appointment oAppointment)
        {
            if (!oAppointment.IsModifiable)
            {
                return false;
            }

            string SelectedCalendar = OwnerFilter.Value;
            if (SelectedCalendar == this.CurrentUser.Key)
            {
                return true;
            }

            // collect users current user can modify calendar of
            Hashtable modifyableUsers = new Hashtable();
            OptionList CalendarUsers = MaxData.GetUsersLoggedInUserCanSeeOrModifyCalendarOf(Session, true, this.optAccess);
            foreach (Option oUser in CalendarUsers)
            {
                modifyableUsers.Add(oUser.FieldValue, oUser.FieldValue);
            }

            // check if the current user can access the selected calendar
            if (SelectedCalendar != "" && !modifyableUsers.ContainsKey(SelectedCalendar))
            {
                return false;
            } 

            // check if the appointment is for someone who the user has full access to,
            // is not a contact, or is a contact for an Entry that the user has read access to.
            AppMemberList Users = oAppointment.Users;
            foreach (AppMember member in Users)
            {
                if (member.Key == this.CurrentUser.Key)
                {// don't need to check more if the user it me
                    return true;
                }
            }

            foreach (AppMember member in Users)
            {
                if (modifyableUsers.ContainsKey(member.Key))
                {
                    return true;
                }
            }

            return ( ! ( oAppointment.Private.Value == 1 ) );
        }

		object FindActivityByKey(string key, TaskList taskList, AppointmentList apptList)
		{
			KeyType preparedKeyType;
			key = GetPreparedKey( key, out preparedKeyType );

			foreach(Valraria.Data.Task task in taskList)
			{
				if (task.Key == key)
				{
					return task;
				}
			}

            if (ShowAppointments)
            {
                foreach (Valraria.Data.Appointment appt in apptList)
                {
                    if (appt.Key == key)
                    {
                        return appt;
                    }
                }
            }

			return null;
		}

        String GetIconTypeUrl(object activity)
        {
            if (activity != null)
            {
                string complete_IconUrlFormat = @"../../../images/calendar/icon{0}_off.gif";

                int iconType;
                if (activity.GetType().Name == "Task")
                {
                    iconType = ((Valraria.Data.Task)activity).IconType.Value;
                }
                else
                {
                    iconType = ((Valraria.Data.Appointment)activity).IconType.Value;
                }

                if (iconType != 0)
                {
                    return String.Format(complete_IconUrlFormat, iconType);
                }
            }

            return @"../../../images/spacer.gif"" width=""15"; // invokes a default "blank" image w/ 15 px width
        }



		/// <summary>
		/// sets up date range, people filters
		/// </summary>
		void SetFilters()
		{
			if( ABMaster == null || AreFiltersSet) //non existing address book or not yet initialized
				return;
			AreFiltersSet = true;

			Storage storageRef = new Storage( this ); //new Storage
			if(DateRangeFilter == null)
			{
				OptionList DateRangeFilterOptions = new OptionList();

				DateRangeFilterOptions.Add( new Option (0, "Today",    "Today") );
				DateRangeFilterOptions.Add( new Option (0, "Tomorrow", "Tomorrow") );
				DateRangeFilterOptions.Add( new Option (0, "Yesterday","Yesterday") );
				DateRangeFilterOptions.Add( new Option (0, m_StrResMgr.GetString( -1, "MNU_ACT_THIS_WEEK" ),  "ThisWeek") );
				DateRangeFilterOptions.Add( new Option (0, m_StrResMgr.GetString( -1, "MNU_ACT_NEXT_WEEK" ), "NextWeek") );
				DateRangeFilterOptions.Add( new Option (0, "Custom",   "Custom") );
				
                string selectedFilter = storageRef.ActivityDateRangeFilter;
				if (MaxData.IsNullOrIsEmpty(selectedFilter))
				{
					selectedFilter = "All";
				}
				if (IsCustomRangeOn)
				{
					selectedFilter = "Custom";
				}
				DateRangeFilter = new MaxGridFilter(DateRangeFilterID, m_StrResMgr.GetString( -1, "GEN_ACT_FILTER" ), DateRangeFilterOptions, selectedFilter);
				DateRangeFilter.AllOption = true;
				DateRangeFilter.AllOptionText = m_StrResMgr.GetString( -1, "GEN_ACT_ALL_DATES" );
				DateRangeFilter.AllOptionValue = "All";

				DateRangeFilter.FilterFormatString = String.Empty;
				DateRangeFilter.Width = Unit.Pixel( 120 );
				ActivitiesGrid.AddFilter( DateRangeFilter );

				this.Page.Controls.Add( new LiteralControl( SessionVars.ScriptEnclose( String.Format ( "function onDateRangeFilterChange() {{ " + Page.ClientScript.GetPostBackEventReference( ActivitiesGrid, DateRangeFilter.PostBackChangeValue ) + "}}\nGBI(\"{0}\").onchange = OCDR;", DateRangeFilterID ) ) ) );
			}

			// new filter test buttons
			if( BuildListButton == null )
			{
				// note that ActivitiesFilter.aspx is the actual replacer for the standard asp:Calendar
				BuildListButton = new MaxGridToolbarButton( "BuildList", @"..\..\..\images\HotlistGrid\btn_buildTask.gif", m_StrResMgr.GetString( -1, "MNU_ACT_CUSTOM_FILTER" ), "callBuildListDialog()" );
				ActivitiesGrid.AddToolbarButton( BuildListButton );
			}

			if( OwnerFilter == null )
			{
				// get users matching filter for modification rights
				OptionList HotlistUserOptions = MaxData.GetUsersLoggedInUserCanSeeOrModifyHotlistOf( Session, false, this.optAccess ); 

				// get users matching filter for modification rights
				OptionList CalendarUserOptions = MaxData.GetUsersLoggedInUserCanSeeOrModifyCalendarOf( Session, false, this.optAccess ); 

				// merge them and sort into a new list
				OptionList UserOptions = MaxData.SortOptionList( 
					MaxData.MergeOptionLists( HotlistUserOptions, CalendarUserOptions ) 
					); 

				// remove Current User from the merged lists
				int index = 0;
				foreach (Option user in UserOptions)
				{
					if (user.FieldValue == CurrentUser.Key)
					{
						UserOptions.Remove( index );
						break;
					}
					index++;
				}

				// add default items to the filter
				UserOptions.Insert( 0, new Option (0, m_StrResMgr.GetString( -1, "GEN_ACT_ALL_USERS" ),  "" ) );
				UserOptions.Insert( 0, new Option (0, m_StrResMgr.GetString( -1, "GEN_ACT_SHOW_MY_ACTIVITIES" ), CurrentUser.Key) );

				// create and initialize the filter
				OwnerFilter = new MaxGridFilter ( OwnerFilterID, m_StrResMgr.GetString( -1, "GEN_ACT_USER" ), UserOptions, storageRef.ActivityOwnerFilter ); 
				OwnerFilter.FilterFormatString = Search.EQ( "Owner", "{0}" );
				OwnerFilter.AllOption = false;
				OwnerFilter.AllOptionText = m_StrResMgr.GetString( -1, "GEN_ACT_ALL_USERS" );
				OwnerFilter.AllOptionValue = "";

				// install the filter
				OwnerFilter.Width = Unit.Pixel( 120 );
				ActivitiesGrid.AddFilter( OwnerFilter );
			}
			if( MoreButton == null )
			{
				MoreButton = new MaxGridToolbarButton( "MoreButton", m_StrResMgr.GetString( -1, "GEN_ACT_MORE" ) + " >>", "onMoreButtonClick()", true );
				MoreButton.AlignToRight = true;
				ActivitiesGrid.AddToolbarButton( MoreButton );
				ActivitiesGrid.AddToolbarButton( new MaxGridToolbarNewLine() );
			}
			if( CarryForwardCheckbox == null )
			{
				CarryForwardCheckbox = new MaxGridToolbarCheckbox("CarryFwd",
					this.m_StrResMgr.GetString( -1, "GEN_ACT_CARRY_FORWARD" ),
					CarryForward,
					"" );
				ActivitiesGrid.AddToolbarButton( CarryForwardCheckbox );			
			}
			if( ShowCompletedCheckbox == null )
			{
				ShowCompletedCheckbox = new MaxGridToolbarCheckbox("ShowCompletedActivities",
					this.m_StrResMgr.GetString( -1, "GEN_ACT_SHOW_COMPLETED" ),
					ShowCompletedActivities,
					"" );
				ActivitiesGrid.AddToolbarButton( ShowCompletedCheckbox );			
			}
			if (ShowAppointmentsCheckbox == null)
			{
				ShowAppointmentsCheckbox = new MaxGridToolbarCheckbox("ShowAppts",
					this.m_StrResMgr.GetString(-1, "GEN_ACT_SHOW_APPT"),
					ShowAppointments,
					"");
				ActivitiesGrid.AddToolbarButton(ShowAppointmentsCheckbox);
			}
		}

        private String GetModeCode()
        {
			if(ObjectType.GetObjectType(CurrentEntryKey) == ObjectType.OBJ_AB ||
				ObjectType.GetObjectType(CurrentEntryKey) == ObjectType.OBJ_ABCONTACT ||
				ObjectType.GetObjectType(CurrentEntryKey) == ObjectType.OBJ_ABLEAD ||
				ObjectType.GetObjectType(CurrentEntryKey) == ObjectType.OBJ_ABCLIENT
				)
			{
				return ModeCode_AddressBook;
			}
			else if (ObjectType.GetObjectType(CurrentEntryKey) == ObjectType.OBJ_CSCASE)
            {
                return ModeCode_CSCase;
            }
			else if (ObjectType.GetObjectType(CurrentEntryKey) == ObjectType.OBJ_OPPORTUNITY)
            {
                return ModeCode_Opportunity;
            }
			else if (ObjectType.GetObjectType(CurrentEntryKey) == ObjectType.OBJ_CAMPAIGN)
			{
				return ModeCode_Campaign;
			}
			else 
			{
				return ModeCode_Empty;
			}
        }


        /// <summary>
        /// prepare javascript context data
        /// </summary>
        private void PrepareJavascript()
        {
            string mode = GetModeCode();

            // decide if schedule/goBack buttons will be shown
            doHideModules.Value = ( mode == ModeCode_AddressBook ) ? "0" : "1";
            ScheduleButton.Visible = ( mode == ModeCode_AddressBook );

			string script = @"

				function fakepostback(id)
				{
					if ( typeof ( __doPostBack ) != 'undefined' )
					{
						__doPostBack( id,'')
					}
					else
					{
						var theform = document.forms[0];
						theform.submit();
					}
				}

				function doComplete( obj )
				{
					var key = MG2_getCurrentKey ( GridID );
					
					GBI (""Parameter1"").value = key;
					GBI (""Parameter2"").value = obj.checked;
					GBI (""Command"").value = ""COMPLETETASK"";
					fakepostback('searchButton');
				}

				function doCompleteAppt ( key, id )
				{
					GBI (""Parameter1"").value = key;
					GBI (""Parameter2"").value = 'true';
					GBI (""Parameter3"").value = 'false';
					GBI (""Parameter4"").value = 'false';
					GBI (""Command"").value = ""COMPLETETASK"";
					
					if ( askAboutGroup ( id, 'modify' ) )
					{	
						GBI (""Parameter3"").value = 'true';
					}
					if ( askAboutReccurring ( id, 'change complete status for' ) )
					{
						GBI (""Parameter4"").value = 'true';
					}
					fakepostback('searchButton');
				}


				function callBuildListDialog()
				{
					var bldRes = buildListDialog();
					if( bldRes == '1')
					{
						var dd= GBI(""ActivityDateRangeFilter"");	// this has been set in the .cs code
						dd.selectedIndex = 6;
						onDateRangeFilterChange();
						return;
					} 
					else if ( bldRes == '2' )
					{
						//fakepostback('searchButton');
						return true;
					}
					else
					{
						return false;	// do not refresh the list on Cancel
					}
				}

				function OCDR()
				{
					var dd= GBI(""ActivityDateRangeFilter"");	// this has been set in the .cs code
					if ( dd.selectedIndex != 6 )
					{
						onDateRangeFilterChange();
						return;
					}
					return callBuildListDialog();
				}

				function openModalWindow(url,w,h)
				{
					return window.showModalDialog(
						url, 
						window, 
						""edge:raised;help:no;resizable:no;status:yes;scroll:no;dialogWidth:""+w+""px;dialogHeight:""+(h)+""px;"");
				}
																							   
				function buildListDialog()
				{
					var height = 300;
					if ( global_IE6 )
					{
						height = 340;
					}
					var result = openModalWindow(""../../Hotlist/ActivitiesFilter.aspx"", 280, height);
					return result;
				}

				function stub (obj){}

				function createTask ()
				{
					var key = """ + Server.UrlEncode( CurrentEntryKey ) + @""";	// this has been set in the .cs code
					var result = window.showModalDialog(""../../Hotlist/HotlistTask.aspx?mode=new&forActivities=1&key=""  + key, 
						window, taskDialogParams );
					if ( result == null ) {result = '';	}	
					return ( result.toString() == '1' || result.toString() == '2');
				}

				function createAppt ()
				{
					var key = """ + Server.UrlEncode( CurrentEntryKey ) + @""";	// this has been set in the .cs code
					var result = window.showModalDialog( ""../../TabbedDialogs/TabDialogFrame.aspx?TabDialog=Appointment&src=" + mode + @"&forActivities=1&s=Appointment&linkKey="" + key, 
						window, apptDialogParams );		
					if ( result == null ) {result = '';}
					return ( result.toString() == '1' || result.toString() == '2');
				}
			";

			scriptHolder.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose( script )));
		}

        private void AddJavascriptForTaskMenu( string selectedOwnerEntryKey )
        {
			string newScript;
			newScript = @"
				function createTaskForCurrentOwner ()
				{
					var key = """ + Server.UrlEncode( CurrentEntryKey ) + @""";	// this has been set in the .cs code
					var result = window.showModalDialog(""../../Hotlist/HotlistTask.aspx?mode=new&forActivities=1&forUser=" + Server.UrlEncode (selectedOwnerEntryKey) + @"&key=""  + key, 
						window, taskDialogParams );
					if ( result == null ) {result = '';	}	
					return ( result.toString() == '1' || result.toString() == '2');
				}";

			scriptHolder.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose( newScript)));
		}

		private void AddJavascriptForApptMenu( string selectedOwnerEntryKey )
		{
			string newScript;
			newScript = @"
				function createApptForCurrentOwner ()
				{
					var key = """ + Server.UrlEncode( CurrentEntryKey ) + @""";	// this has been set in the .cs code
					var result = window.showModalDialog( ""../../TabbedDialogs/TabDialogFrame.aspx?TabDialog=Appointment&forUser=" + Server.UrlEncode( selectedOwnerEntryKey ) + @"&src=" + GetModeCode() + @"&forActivities=1&s=Appointment&linkKey="" + key, 
						window, apptDialogParams );		
					if ( result == null ) {result = '';}
					return ( result.toString() == '1' || result.toString() == '2');
				}";

			scriptHolder.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose( newScript)));
		}


		private void PrepareCompleteInfo(Valraria.Data.Appointment appt)
		{
			string data = "";
			bool bIsGroup = (appt.Users.Count > 1);
			bool bIsRecurring = (appt.IsRecurring.Value == 1);  
			
			if ( !Page.ClientScript.IsClientScriptBlockRegistered("startupScriptBlock") )
			{
				Response.Write(
					SessionVars.ScriptEnclose(
					@"
						var GroupAppsCount = 0; 
						var RecAppsCount = 0; 
						var ApptInfoCount = 0;
						var GroupApps = new Array(); 
						var RecApps = new Array();
						var ApptInfo = new Array();
						var GroupAppKeys = new Array(); 
						var RecAppKeys = new Array();
						var RecAppDates = new Array();")
					);			
				Page.ClientScript.RegisterClientScriptBlock( this.GetType(), "startupScriptBlock", "" );
			}
         
            string temp = "\\\"" + Server.HtmlEncode( appt.Text.Value ) + "\\\" on ";
			temp += DateTime.Parse(appt.DateTime.DateValue).ToLongDateString() + " at ";
			temp += DateTime.Parse(appt.DateTime.TimeValue).ToShortTimeString() + " ";
            temp = temp.Replace("\r\n", "\\n");
            data = "\tApptInfo[ApptInfoCount++] = \"" + appt.RecordId.Value + "|" + temp + "\";";

			if (bIsGroup)
				data += "GroupApps[GroupAppsCount] = '" + appt.RecordId.Value + "';" + 
				"GroupAppKeys[GroupAppsCount++] = '" + appt.RecordId.Value+ "';";  

			if (bIsRecurring)	// added RecAppDates[] to easily be able to edit the individual appointmetn of interest
				data += "RecApps[RecAppsCount] = '" + appt.RecordId.Value + "';" + 
					"RecAppDates[RecAppsCount] = '" + appt.DateTime.DateValue + "';" + 
					"RecAppKeys[RecAppsCount++] = '" + appt.RecordId.Value+ "';";  
			
			Page.ClientScript.RegisterClientScriptBlock(this.Page.GetType(), "apptBlock" + appt.RecordId.Value, SessionVars.ScriptEnclose( data ));
		}

		/// <summary>
		/// clears command parameters
		/// </summary>
		void ClearCommandAndParams()
		{
			Command.Value    = "";
			Parameter1.Value = "";
			Parameter2.Value = "";
			Parameter3.Value = "";
			Parameter4.Value = "";
		}

		#endregion routines

		//-----------------------------------------------------------------

		#region handlers for user activity

		private void ActivitiesGrid_PageIndexChanged(Object source, DataGridPageChangedEventArgs e)
		{
			ActivitiesGrid.CurrentPageIndex = e.NewPageIndex;
			Display();
		}

		private void ActivitiesGrid_SortCommand(Object source, DataGridSortCommandEventArgs e)
		{
			SortExpressionManager sortManager = new SortExpressionManager( e, SortExpression );
			SortExpression = sortManager.SortExpression;
			Display();
		}

		private void ActivitiesGrid_FilterChange(object sender, String filterID)
		{
			OnFilterChange();
		}

		private bool FilterChangeAlreadyBeingHandled = false;
		private void OnFilterChange()
		{
			if (   FilterChangeAlreadyBeingHandled 
				|| ABMaster == null ) //non existing address book or not yet initialized
				return;
			FilterChangeAlreadyBeingHandled = true;

			Storage storageRef = new Storage(this); 
			storageRef.ActivityDateRangeFilter = this.DateRangeFilter.Value;	// Order dependency with this.IsCustomRangeOn logically; we're persisting this so handle it first
			storageRef.ActivityOwnerFilter     = this.OwnerFilter.Value;
			IsCustomRangeOn = ( this.DateRangeFilter.Value == "Custom" );

			string SelectedCalendar = this.OwnerFilter.Value;
			OptionList readAndWriteCalendarUsers = MaxData.GetUsersLoggedInUserCanSeeOrModifyCalendarOf( Session, false, this.optAccess );
			bool CanAccessCalendar = false;
			if ( SelectedCalendar == "" )
			{
				CanAccessCalendar = true;
			} 
			else
			{
				foreach (Option oUser in readAndWriteCalendarUsers)
				{
					if (oUser.FieldValue == SelectedCalendar)
					{
						CanAccessCalendar = true;
						break;
					}
				}
			}

			ShowAppointments = this.ShowAppointmentsCheckbox.Checked;
			if ( ! CanAccessCalendar )
			{
				ShowAppointmentsCheckbox.Checked = false;
			}
			ShowAppointmentsCheckbox.Disabled = ! CanAccessCalendar;

			SetFilters();			
			FillGrid();
			ActivitiesGrid.Focus();
		}

		private void ActivitiesGrid_ToolbarButtonClick(object sender, string buttonID)
		{
			OnFilterChange();
		}

		#endregion

        /// <summary>
        /// Handler to ScheduleButton and SchedulingButtonSmall
        /// </summary>
        /// <param name="sender">the sending object</param>
        /// <param name="e">the event arguments</param>
        protected void ScheduleButton_Click(Object sender, EventArgs e)
        {
			this.OnFilterChange();
        }



		/// <summary>
		/// validates if current user has FULL access Hotlist of another user
		/// </summary>
		/// <param name="selectedOwnerKey">user to check</param>
		/// <returns>true if fullaccess, false otherwise</returns>
		private bool HasHotlistFullAccess(string selectedOwnerKey)
		{
			String modifyAccess = MaxData.GetUserByKey( ABMaster.CreateUserAccess(this.LoginString), selectedOwnerKey ).Calendar.HotlistUserModify.Value;
			// everyone has full access
			if (modifyAccess == "*" || modifyAccess == CurrentUser.Key)

			{
				return true;
			}

			// check group access
			GroupAccess grpAccess = ABMaster.CreateGroupAccess(this.LoginString);
			return CheckGroupAccess(grpAccess, modifyAccess);
		}

		/// <summary>
		/// validates if current user has FULL access Calendar of another user
		/// </summary>
		/// <param name="selectedOwnerKey">user to check</param>
		/// <returns>true if fullaccess, false otherwise</returns>
		private bool HasAppointmentFullAccess(string selectedOwnerKey)
		{
			String modifyAccess = MaxData.GetUserByKey( ABMaster.CreateUserAccess( this.LoginString ), selectedOwnerKey ).Calendar.UserModify.Value;
			// everyone has full access
			if (modifyAccess == "*" || modifyAccess == CurrentUser.Key)
			{
				return true;
			}

			// check group access
			GroupAccess grpAccess = ABMaster.CreateGroupAccess(this.LoginString);
			return CheckGroupAccess(grpAccess, modifyAccess);
		}

		/// <summary>
		/// checks group modify access for a user
		/// </summary>
		/// <param name="grpAccess">the groupAccess</param>
		/// <param name="modifyAccess">string containing all group keys with modifying access</param>
		/// <returns>true if has modify access, false otherwise</returns>
		private bool CheckGroupAccess(GroupAccess grpAccess, String modifyAccess)
		{
			// checking if any of the modification groups contains current user
			foreach (Valraria.Data.Group grp in grpAccess.ReadList())
			{
				if (modifyAccess == grp.Key)
				{
					if (grpAccess.IsMemberOf(grp.Key, CurrentUser.Key))
						return true;
				}
			}
			return false;
		}
	} // eo class Migrated_Activities
}
