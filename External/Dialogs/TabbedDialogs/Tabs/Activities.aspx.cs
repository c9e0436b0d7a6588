/*
 * Shows, in one paged grid, the tasks and optionally the appointments tied to the entry key from
 * the query string, and lets the user complete, delete, filter and sort them. Page_Load checks the
 * login, pulls the address book master and the logged-in user from Session, reads the query and
 * sort parameters, emits client script and builds the toolbar filters. It then acts on the hidden
 * Command field that that script posts back. Display and FillGrid turn the combined filter string
 * into a DataTable, bind it and add per-row icons. Filter choices live in Session and in a Storage
 * object between requests, and the sort expression goes back and forth through a hidden field.
 */
namespace Valraria.External.Dialogs.TabbedDialogs.Tabs
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Valraria.Data;
    using Valraria.External;
	using Valraria.Web.UI;
    using System.Web.SessionState;
    using System.Web.Profile;
    using System.Threading;

	/// <summary>
	/// Summary description for Activities.
	/// </summary>
	public class Migrated_Activities : Activities, System.Web.SessionState.IRequiresSessionState
	{
        /// <summary>
        /// Name of the hidden form field that carries the URL-encoded owner filter value; it is
        /// registered when the owner filter is first built and again after every filter change.
        /// </summary>
        const string hotlist_currentUserKey = "hotlist_currentUserKey";

        #region protected fields

        /// <summary>
        /// Typed view of the request profile; the cast throws if the configured profile is of
        /// another type.
        /// </summary>
        protected DefaultProfile Profile
        {
            get { return (DefaultProfile)Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

		/// <summary>
		/// Parameter1 to Parameter4 and Command are written by the client functions doComplete and
		/// doCompleteAppt and read back in Page_Load through Request.Form: the key, the checked
		/// state, the group flag and the recurrence flag. ClearCommandAndParams blanks them on each
		/// Display.
		/// </summary>
		protected HtmlInputHidden Parameter1;
		protected HtmlInputHidden Parameter2;
		protected HtmlInputHidden Parameter3;
		protected HtmlInputHidden Parameter4;
		protected HtmlInputHidden Command;
        /// <summary>
        /// Receives the client script block built in PrepareJavascript.
        /// </summary>
        protected PlaceHolder scriptHolder;

        protected System.Web.UI.WebControls.Label SelectorLabel;

        protected System.Web.UI.WebControls.DropDownList ActivitiesSelector;
        protected System.Web.UI.WebControls.Button DetailsButton;
        protected MaxGridBase ActivitiesGrid;

        
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        /// <summary>
        /// Filters
        /// </summary>
        private const string DateRangeFilterID = "ActivityDateRangeFilter";
        /// <summary>
        /// Used both as the server filter ID and as the client element ID that the generated OCDR
        /// and callBuildListDialog script look up.
        /// </summary>
        private const string OwnerFilterID = "ActivityOwnerFilter";
        /// <summary>
        /// Session key for the flag set in ActivitiesGrid_FilterChange when the date filter is
        /// "Custom"; SetFilters uses it to preselect "Custom".
        /// </summary>
        const string CustomRangeSessionID = "CustomRangeIsOn";      
        /// <summary>
        /// Session key that caches the carry-forward choice for the rest of the session.
        /// </summary>
        const string CarryForwardSessionID = "HotlistCarryForward";
        
        /// <summary>
        /// These fields start null on every request, so SetFilters rebuilds them each time; its
        /// null checks keep the second call in the same request (through Display) from adding the
        /// filters twice.
        /// </summary>
        private MaxGridFilter DateRangeFilter;
        private MaxGridFilter OwnerFilter;

        /// <summary>
        /// Reads as false when the Session entry is missing.
        /// </summary>
        private bool IsCustomRangeOn
        {
            get
            {
                // Writes false through the setter, so the entry exists for later reads;
                // Session.Add overwrites an existing item rather than failing.
                if ( Session[ CustomRangeSessionID ] == null ) IsCustomRangeOn = false;
                return Convert.ToBoolean( Session[ CustomRangeSessionID ] );
            }
            set
            {
                Session.Add ( CustomRangeSessionID, value );
            }
        }

        private bool CarryForward
        {
            get
            {
                // The first read copies the user's calendar setting (ForwardUnfinished equal to 1)
                // into Session, so later reads in this session use the cached value and don't
                // re-read the user.
                if ( Session [ CarryForwardSessionID ] == null ) CarryForward = CurrentUser.Calendar.ForwardUnfinished.Value == 1 ;
                return Convert.ToBoolean( Session[ CarryForwardSessionID ] );
            }
            set
            {
                Session.Add ( CarryForwardSessionID, value );
            }
        }

        /// <summary>
        /// Custom Filter
        /// </summary>
        protected MaxGridToolbarButton BuildListButton;

        /// <summary>
        /// More >>
        /// </summary>
        protected MaxGridToolbarButton MoreButton;
        /// <summary>
        /// Checkbox - Show Appointments
        /// </summary>
        protected MaxGridToolbarCheckbox ShowAppointmentsCheckbox;
        /// <summary>
        /// Returns true if "Show Appointments" is checked on Activites tab
        /// </summary>
        private bool ShowAppointments
        {
            get
            {
                // Unlike the two properties above, a missing entry gives false without storing
                // anything.
                if ( Session["ShowAppointments"] ==null) return false;
                return Convert.ToBoolean( Session["ShowAppointments"]);
            }
            set
            {
                Session["ShowAppointments"] = value;
            }
        }

        /// <summary>
        /// The current Sort Expression
        /// </summary>
        private string SortExpression;
        #endregion


        #region private fields
		private TaskAccess taskAccess;
		private AppointmentAccess apptAccess;
		private Valraria.Data.UserAccess userAccess;
		/// <summary>
		/// Set from CheckLogin on each load and passed to every Create...Access call on Master.
		/// </summary>
		private String LoginString;			// this is external.UserAccess.LoginString
        private AddressBookMaster Master;	// saved in OnInit
		private User CurrentUser;
		private string CurrentEntryKey;
		private string CurrentMode;
        /// <summary>
        /// The Hidden field id for save sorting value
        /// </summary>
        const string HiddenFieldForSorting = "taskSortExpr";
        #endregion

        #region Page_Load
        /// <summary>
        /// The order matters: CheckLogin and the Session reads come before anything that uses
        /// Master or CurrentUser; ReadParameters sets SortExpression before any FillGrid;
        /// SetFilters creates the filters that DoComplete and DeleteActivities reach through
        /// Display. Grid page, sort and filter events are raised after this method, and they redraw
        /// on their own.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
		{
            // Runs first so the Session objects read next are those of a logged-in user.
            LoginString = Valraria.External.UserAccess.CheckLogin(this);
			// Master and CurrentUser are taken from Session as is; later calls dereference both.
			Master = (AddressBookMaster) Session["maxAb"];
			CurrentUser = (User) Session["loggedInUser"];
            ReadParameters();
            PrepareJavascript();
            SetFilters();            

            // "ddDelete" deletes every row currently selected in the grid.
            if (Request.Form["Command"] == "ddDelete") 
                DeleteActivities();

            // Convert.ToBoolean accepts "true"/"false" in any case and throws FormatException on
            // other text. The two-argument overload reverses the stored state, so this flag is in
            // effect replaced.
            if (Request.Form["Command"] == "COMPLETETASK") 
                DoComplete( Request.Form["Parameter1"], Convert.ToBoolean( Request.Form ["Parameter2"] ) );
            
            // An explicit refresh request from the client redraws without any other change.
            if (Request.Form["Command"] == "REFRESH")
                Display();
			
            // First GET: draw the grid once. On postbacks, Display runs only through a command
            // above or a grid event handler.
            if (!IsPostBack) Display();
        }
        #endregion

        #region Complete
        //***************************ALERT****************************
        // received bool for Group Appointments is not reliable.
        // Looks like the javascript code is not
        // executed in some circumstances
        //************************************************************
        private void DoComplete (string key, bool IsCompleted, bool ReverseCurrentState)
        {
            // A missing key returns at once, with no redraw.
            if ( key == null) return;
            int completedValue = IsCompleted ? 1 : 0;
            // The key alone decides whether it is handled as a task or an appointment; keys of
            // other types change nothing and only redraw.
            if ( ObjectType.GetObjectType( key ) == Outlook.olTask )
            {
                Task t = GetTask ( key ) ;
                if ( t != null)
                {
                    if ( ReverseCurrentState)
                    {
                        // Flips the stored value, for example 1 gives 0 and 0 gives 1; any other
                        // stored value v gives |v-1|.
                        completedValue = Math.Abs ( t.Completed.Value - 1); 
                    }
                    t.Completed.Value = completedValue;
                    // A failed update is swallowed and the row stays selected; Display still runs
                    // below.
                    try
                    {
                        taskAccess.Update ( t );
                        ActivitiesGrid.RemoveSelection ( key );
                    }
                    catch
                    {}
                }
            }
            else if ( ObjectType.GetObjectType( key ) == Outlook.olAppointment )
            {
                // Set in doCompleteAppt from the answers to askAboutGroup and askAboutReccurring;
                // any value but "true" counts as false.
                bool groupAppointment = ( Request.Form["Parameter3"] == "true" );
                bool recChange = ( Request.Form["Parameter4"] == "true" );
                // GetAppointment throws when nothing matches, and that exception is outside the
                // try below, so it leaves DoComplete without a redraw.
                Appointment a = GetAppointment ( key );	
                if ( a != null)
                {
                    if ( ReverseCurrentState)
                    {
                        completedValue = Math.Abs ( a.Completed.Value -1); 
                    }
                    a.Completed.Value = completedValue;
                    try
                    {
                        apptAccess.Update ( a, groupAppointment, recChange );
                        ActivitiesGrid.RemoveSelection ( key );
                    }
                    catch
                    {}
                }
            }
            // Redraws for both types, whether the update worked or not.
            Display();       
        }

        /// <summary>
        /// Used by Page_Load: ReverseCurrentState is always true, so IsCompleted counts only when
        /// GetTask returns null, and then nothing is updated.
        /// </summary>
        private void DoComplete (string key, bool IsCompleted)
        {
            DoComplete ( key, IsCompleted, true);
        }
        #endregion

        #region DeleteActivities

        /// <summary>
        /// Deletes each selected key, clears the selection, then redraws even when nothing was
        /// selected.
        /// </summary>
        private void DeleteActivities()
        {
            if ( ActivitiesGrid.Selection.Count > 0 )
            {
                for ( int i=0; i < ActivitiesGrid.Selection.Count; i++) // delete all selected items
                {
                    // A selection item that isn't a string is passed on as null.
                    DeleteActivity( ActivitiesGrid.Selection[ i ] as string );
                }
                ActivitiesGrid.RemoveSelections();
            }
            Display();
        }

        /// <summary>
        /// Creates the access objects on demand, because a delete runs in Page_Load before this
        /// request's FillGrid has created them.
        /// </summary>
        private void DeleteActivity( string key )
        {
            if ( apptAccess == null ) apptAccess = Master.CreateAppointmentAccess( LoginString ); 
            if ( taskAccess == null ) taskAccess = Master.CreateTaskAccess( LoginString ); 
           
            // Any key that is not a task key is treated as an appointment.
            if ( ObjectType.GetObjectType( key ) == Outlook.olTask )
            {
                try
                {
                    
                    taskAccess.Delete( key );
                }
                catch( System.Exception e )
                {
                    // The failure is shown to the user as an alert with the exception text, and
                    // the caller goes on with the remaining keys.
                    jscript.alert( this, "Unable to delete a task - probably it has been deleted by another user." + e.ToString()  );
                }
            }
            else
            {
                try
                {
                    apptAccess.Delete( key ); 
                }
                catch
                {
                    // Same as for tasks, but without the exception text.
                    jscript.alert( this, "Unable to delete an appointment - probably it has been deleted by another user." );	
                }
            }
        }

        #endregion

        #region Get...
        /// <summary>
        /// Returns the first task matching the key, or null when none matches; throws if the key is
        /// not a task key.
        /// </summary>
        private Task GetTask ( string key )
        {
            int realObjectType = ObjectType.GetObjectType( key );
            if ( realObjectType == Outlook.olTask) 
            {
                if ( taskAccess == null ) taskAccess = Master.CreateTaskAccess( LoginString );
                // Reads with a key filter and takes the first entry.
                TaskList tl = taskAccess.ReadList( Search.KEY( key ) ) ;
                if (tl.Count > 0) return tl.Item( 0 );
                return null;	
            }
            throw new Exception ( "Activities::GetTask::Expected key of a Task (key=" + key +
                ", RealObjectType=" + realObjectType + " )" );
        }

        /// <summary>
        /// Unlike GetTask, this throws both for a non-appointment key and when no appointment
        /// matches, so it never returns null.
        /// </summary>
        private Appointment GetAppointment (string key)
        {
            int realObjectType = ObjectType.GetObjectType( key );
            if ( realObjectType == Outlook.olAppointment ) 
            {
                if ( apptAccess == null ) apptAccess = Master.CreateAppointmentAccess( LoginString ); 
                // Only the first argument, the key, is set; the other filters are empty.
                AppointmentList al = apptAccess.ReadListSpecial ( key, "","","","",false, 0);
                if ( al.Count > 0) return al.Item(0);
                throw new Exception ( "Activities::GetAppointment::Appointment not found (key=" + key + " )" );	
            }
            throw new Exception ( "Activities::GetAppointment::Expected key of a Appointment (key=" + key + 
                ", RealObjectType=" + realObjectType + " )" );
        }
        #endregion
        #region ReadParameters

        /// <summary>
        /// Reads the per-request inputs: the entry key and mode from the query string, and the sort
        /// expression saved in the hidden field by the last FillGrid.
        /// </summary>
        private void ReadParameters()
        {
			Images.SetPortalFolderName( this );
            CurrentEntryKey =  Request.QueryString["key"];
			CurrentMode = Request.QueryString["mode"];
            SortExpression = "";
            // Page.Request searches query string, form, cookies and server variables. An absent
            // field gives null, which passes this test and stays null through Convert.ToString;
            // FillGrid treats null like empty.
            if ( Page.Request[ HiddenFieldForSorting ] != "")
                SortExpression = Convert.ToString( Page.Request[ HiddenFieldForSorting ] ) ;            
		}

        #endregion 

		/// <summary>
		/// Shared redraw path: clears the posted command fields so the next postback doesn't carry
		/// the last command, disables DetailsButton, makes sure the filters exist, then fills the
		/// grid.
		/// </summary>
		private void Display()
		{
			// Adds this item on every call, so each Display in a request adds another entry.
			ActivitiesSelector.Items.Add( "All Appointments and Tasks" );
            ClearCommandAndParams();
            DetailsButton.Enabled = false;
            SetFilters();
            FillGrid();
        }

        #region FillGrid
        /// <summary>
        /// Fill grid with appointment and tasks even if this dialog opened from
        /// organizations/contacts etc. 
        /// </summary>
        private void FillGrid()
        {
            // the following variable shows the index of Activity Type column in the grid
            const int FLD_IDX_TYPE_ID = 5;
        
            // Access objects are created on demand and kept in fields for the rest of the request.
            if ( taskAccess == null ) taskAccess = Master.CreateTaskAccess( LoginString );
            if ( apptAccess == null ) apptAccess = Master.CreateAppointmentAccess( LoginString );
            if ( userAccess == null ) userAccess = Master.CreateUserAccess ( LoginString );
            // Passes the carry-forward choice on to the task reader before the task query runs.
            taskAccess.CarryForward = CarryForward;


            // A search text saved in Session takes precedence over the entry-key filter from the
            // query string.
            string filter = Session["HotlistSearchText"] as String;
            if ( filter == null) filter = Search.KEY( CurrentEntryKey );

             //**** Apply filter on Date Range
            DateRange.page = this;
            DateRange.fieldName = "DateTime";
            DateRange.IsForTasks = true;
            DateRange.DateFormat = Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;

            Storage c = new Storage( this );
            // The date-range clause is ANDed onto a non-empty filter, or used alone; the custom
            // start and end come from Storage and are used when "Custom" is selected.
            if ( filter != "" ) filter = Search.AND ( filter, DateRange.CreateFilterRange ( DateRangeFilter.Value, c.HotlistCustomRangeStart, c.HotlistCustomRangeEnd ) );
            else filter = DateRange.CreateFilterRange ( DateRangeFilter.Value, c.HotlistCustomRangeStart, c.HotlistCustomRangeEnd );
            // Adds the owner clause built from the filter's format string; the "(Everyone)" value
            // is empty.
            filter = OwnerFilter.FilterStringAndDecode ( filter, this );

            // **** Preparing DataTable 
            DataTable t = this.PrepareTable();


            TaskList tl = null;			// collection of tasks
            AppointmentList apptl = null;		// collection of appts


            // Tasks are read with the full filter; appointments use their own query in
            // GetAppointmentsList.
            tl = taskAccess.ReadList ( filter );
            
            
            // The modify list is read once and handed to every PrepareTaskRow, instead of one
            // query per row as in CanModifyTasksOfThisOwner.
            UserList uList = userAccess.ReadHotlistUserModifyList ( CurrentUser.Key );
            
            foreach ( Task taskEntry in tl )  // fill table with tasks
            {
                PrepareTaskRow ( t, taskEntry, uList ); 
            }
            // When appointments are hidden, apptl stays null, and FindActivityByKey then skips it.
            if ( ShowAppointments )
            {
                apptl = GetAppointmentsList();
                foreach ( Appointment apptEntry in apptl)  // fill table with appointments
                {
                    PrepareAppointmentRow( t, apptEntry );
                }
            }

            // With no saved sort, the grid sorts by the type column at index 5.
            if ( SortExpression == "" || SortExpression == null) SortExpression = t.Columns[ FLD_IDX_TYPE_ID ].ColumnName;
            // Any other column is sorted through its companion column, whose name is "SORT" plus
            // that column's name: sorting on a column X uses SORTX. HideSortingColumns keeps the
            // companion columns off screen.
            if ( SortExpression != t.Columns[ FLD_IDX_TYPE_ID ].ColumnName )
                t.DefaultView.Sort = "SORT" + SortExpression;
            else
                t.DefaultView.Sort = SortExpression;
           
            // Sends the current sort expression back to the client, so ReadParameters can restore
            // it on the next postback.
            Page.RegisterHiddenField( HiddenFieldForSorting , SortExpression  );

            ActivitiesGrid.HideSortingColumns = true;

            ActivitiesGrid.DataSource = t.DefaultView;
            ActivitiesGrid.EnableViewState = true;
            ActivitiesGrid.DataBind();
            // Runs after DataBind, with the sort expression in effect.
            ActivitiesGrid.ResetCurrentRow ( SortExpression );
            // ******************** ICONs section *******************************************************
            int currRowIndexOnThePage = ActivitiesGrid.CurrentPageIndex * ActivitiesGrid.PageSize;
            Object activity;
            string imageUrl;
            const int MAIN_ICONS_INDENT = 3;		// indent in the main icons column
            // Walks from the first row of the current page to the end of the whole view. The
            // page-relative row is the view index minus CurrentPageIndex*PageSize; for example,
            // with page 2 and size 10, view row 20 is page row 0.
            while ( currRowIndexOnThePage < ( ( DataView ) ActivitiesGrid.DataSource ).Count ) // iterating through the page shown
            {
                // at this point [currRowIndex] is a line number in the filtered datasource 
                // (IndexRow in the MaxGridBase)
                activity = FindActivityByKey( ( ( ( DataView ) ActivitiesGrid.DataSource )[ currRowIndexOnThePage ][ 0 ] as String ), tl, apptl );
                // insert Type icons into the Type column
                imageUrl = GetIconTypeUrl ( activity );
                // Type icon, from the activity's IconType, goes into the column before the type
                // column (index 4).
                ActivitiesGrid.AddCustomIcon( currRowIndexOnThePage - ActivitiesGrid.CurrentPageIndex * ActivitiesGrid.PageSize,  
                    FLD_IDX_TYPE_ID - 1, imageUrl );
                // insert custom icons
                imageUrl = String.Format("../../../images/icon{0}.gif", activity.GetType().Name  );
                // The second icon is chosen by runtime class name, giving iconTask.gif or
                // iconAppointment.gif, and placed at column index 2.
                ActivitiesGrid.AddCustomIcon( currRowIndexOnThePage - ActivitiesGrid.CurrentPageIndex * ActivitiesGrid.PageSize,  
                    FLD_IDX_TYPE_ID - MAIN_ICONS_INDENT, imageUrl );
                
                currRowIndexOnThePage++;
            }
            // Turns the columns at indexes 11 and 12 into checkboxes, built from the HTML made by
            // PrepareCheckboxCodeType2.
            ActivitiesGrid.ConvertToCheckboxType2( FLD_IDX_TYPE_ID + 6 );
            ActivitiesGrid.ConvertToCheckboxType2( FLD_IDX_TYPE_ID + 7 );   

        }
        #endregion

        #region GetAppointmentsList
        /// <summary>
        /// Builds the appointment query from the session date range, the owner filter and the
        /// show-done setting; the entry key limits the query to linked appointments.
        /// </summary>
        private AppointmentList GetAppointmentsList()
        {
            string start = Session["StartDateOfFilterRange"] as string;
            Storage t = new Storage( this);
            // With carry-forward on, the start date is pushed back to 1 Jan 1900, so every earlier
            // appointment up to the range end can be included.
            if ( CarryForward )
                start = MaxData.ParseStringToMxDate ( new DateTime( 1900,1,1).ToShortDateString() );
            string key = "";
            // The owner filter holds a user ID; the query needs that user's key. An empty value
            // means everyone.
            if ( OwnerFilter.Value != "") key = MaxData.GetUserByID( userAccess, OwnerFilter.Value ).Key;
            // The last-but-one argument is true when Storage says not to show completed
            // activities.
            return apptAccess.ReadListSpecial ( "",key , CurrentEntryKey, start, Session["EndDateOfFilterRange"] as string, !t.ActivityShowDone, 0 );
        }
        #endregion

        #region PrepareTable
        /// <summary>
        /// NOTE: Size of the table does not depend on how many lines it will contain
        /// </summary>
        /// <returns></returns>
        private DataTable PrepareTable()
        {
            // The columns come from DataDisseminator.ColumnSet, so the column indexes used in
            // FillGrid depend on that set's order.
            DataTable t = new DataTable ( "list");
            t.Columns.AddRange( new DataDisseminator ().ColumnSet() );
            return t;
        }
        #endregion
        #region PrepareTaskRow
        private void PrepareTaskRow ( DataTable table, Task taskEntry, UserList uList)
        {
            Storage t = new Storage(this);
            // Completed tasks (Completed equal to 1) are left out unless Storage's show-done
            // setting is on.
            if ( taskEntry.Completed.Value == 1 && !t.ActivityShowDone ) return;    // skip those done

            DataDisseminator dd = new DataDisseminator( table.NewRow() );

            string dispName, content, time, checkboxCode;
            bool canModify;

            dispName = dispName = MaxData.GetUserDisplayNameByID( this, userAccess, taskEntry.Owner.Value);
            content = TrimActivityText( taskEntry.Text.Value );
            // Only the time part of the task's date-time is formatted here.
            time = DateTime.Parse( taskEntry.DateTime.TimeValue ).ToShortTimeString ();
            // The owner may always change their own task; otherwise, the owner must be in the
            // modify list read in FillGrid.
            canModify = CanModifyTasksOfThisOwnerLight( taskEntry.Owner.Value, uList );

            // The checkbox calls doComplete(this) on the client, which posts back COMPLETETASK
            // with the grid's current key; canModify decides whether the checkbox can be changed.
            checkboxCode = ( MaxGridBase.PrepareCheckboxCodeType2( taskEntry.Completed.Value, canModify, "doComplete(this);" ) );
            // A midnight time is treated as "no time" and left blank. The match is on the
            // formatted text, so it works only where the culture formats midnight as "12:00 AM".
            if ( time == "12:00 AM" ) time = "";

            dd.Type( Outlook.olTask );
            dd.Key( taskEntry.Key);
            dd.Text ( content );
            // The first argument is the sortable value for the hidden SORT column; the second is
            // the date and time shown.
            dd.DateTime( MaxData.ParseMxDateToSortDateTime( taskEntry.DateTime), DateTime.Parse( taskEntry.DateTime.DateValue ).ToShortDateString() + " " + time );
            dd.User ( dispName ); 
            dd.Priority ( taskEntry.Priority.Value );
            dd.Complete ( checkboxCode );
            table.Rows.Add ( dd.Row );
        }

        #endregion

        #region PrepareAppointmentRow
        /// <summary>
        /// Same row layout as PrepareTaskRow, but completed appointments are not filtered here
        /// (GetAppointmentsList already passes the show-done choice), and the checkbox is always
        /// changeable.
        /// </summary>
        private void PrepareAppointmentRow ( DataTable table, Appointment apptEntry)
        {
            PrepareCompleteInfo( apptEntry ); // for script // must be performed first due to output

            DataDisseminator dd = new DataDisseminator( table.NewRow() );


            // Format all vars
            //--------------------------------------------------------
            string attendees = GenerateUsersList ( apptEntry );
            string content = TrimActivityText( apptEntry.Text.Value );
            string time = DateTime.Parse( apptEntry.DateTime.TimeValue ).ToShortTimeString();
            if (time == "12:00 AM" ) time = "";
            string key = Server.HtmlEncode ( apptEntry.Key );
            // Client call that passes the HTML-encoded key and the record ID; doCompleteAppt uses
            // the ID to look up the group and recurrence arrays.
            string commandArgs = string.Format ( "doCompleteAppt ('{0}', '{1}');", key, apptEntry.RecordId.Value );
            string checkedAttr = apptEntry.Completed.Value.ToString() == "1" ? "checked" : ""; 
            string checkboxCode = MaxGridBase.PrepareCheckboxCodeType2( apptEntry.Completed.Value, true, commandArgs );
            //--------------------------------------------------------
            dd.Type( Outlook.olAppointment );
            dd.Key ( apptEntry.Key);
            dd.Text ( content );
            dd.DateTime( MaxData.ParseMxDateToSortDateTime( apptEntry.DateTime),DateTime.Parse( apptEntry.DateTime.DateValue ).ToShortDateString() + " " + time );
            dd.User ( attendees );
            dd.Priority ( apptEntry.Priority.Value );
            dd.Complete ( checkboxCode );

            table.Rows.Add( dd.Row );
        }
        #endregion

        #region FindActivityByKey
        /// <summary>
        /// Linear search by key, tasks first; the appointment list is searched only when
        /// appointments are shown, because it is null otherwise. Returns null when nothing matches.
        /// </summary>
        private object FindActivityByKey ( string key, TaskList taskList, AppointmentList apptList)
        {
            foreach ( Task t in taskList )
            {
                if (t.Key == key) return t;
            }
            if ( ShowAppointments)
            {
                foreach ( Appointment p in apptList)
                {
                    if ( p.Key == key) return p;
                }
            }
            return null;
        }
        #endregion
        #region TrimActivityText
        /// <summary>
        /// Shortens activity text for the grid: 40 characters when the current entry is a contact,
        /// note, custom or WGOpp item, otherwise 60, and only the first line is kept.
        /// </summary>
        private string TrimActivityText ( string Text)
        {
            const int MAX_NOTES_TEXT_LENGTH = 40;
            const int MAX_OTHER_TEXT_LENGTH = 60;
            int maxTextLen = MAX_NOTES_TEXT_LENGTH;
			int obj_type = ObjectType.GetObjectType ( CurrentEntryKey ) ;
			// The limit depends on the type of the page's entry key, not on the activity being
			// shortened.
			if ( obj_type != Outlook.olContact && obj_type != Outlook.olNote  &&  obj_type != Outlook.olCustom  &&  obj_type != Outlook.olWGOpp  )
				maxTextLen = MAX_OTHER_TEXT_LENGTH;

            int crlfPos;

            // Trim line breaks where encountered
            Text = Text.Trim();
            // Removes line breaks that remain at the very start of the text.
            while ( ( crlfPos = Text.IndexOf ( "\r\n" ) ) == 0 )
                Text = Text.Remove ( 0, 2 );
            
            // If more than an allowed length, leave it at maximum allowed lengt.            
            if ( Text.Length > maxTextLen )
                Text = Text.Substring ( 0, maxTextLen ) + "...";

            // if more than one lines, only show the first
            if ( ( crlfPos = Text.IndexOf ( "\r\n" ) ) > 0 )
            {
                // Example: "Buy milk\r\nand eggs" (18 chars) gives crlfPos 8 and len 17, so the
                // result is "Buy milk...". The length cut runs first, so a break past the limit is
                // already cut off and gives no second "...".
                int len = Text.Length - 1;
                Text = Text.Substring ( 0, crlfPos );
                // add to signal there is more lines
                if ( crlfPos < len )
                    Text += "...";
            }
			
			return Text;
        }

        #endregion
        #region GenerateUsersList
        /// <summary>
        /// Picks names of all persons attending Appointment 'appt'. Parses trims them,
        /// and makes one string of them.
        /// </summary>
        /// <param name="appt"></param>
        /// <returns></returns>
        private string GenerateUsersList ( Appointment appt )
        {
            // The attendee names are joined with ", " and the result is cut by TrimLongString to
            // this length.
            const int MAX_ATTENDEES_STRING_LENGTH = 20;	// max length of attendees string

            // A null appointment or one with no users gives an empty string.
            if ( appt == null || appt.Users.Count == 0 ) return "";
            
            string str = "";	// result
            for ( int i = 0; i < appt.Users.Count; i++ )
            {
                str += MaxData.GetUserDisplayNameByID( this, userAccess, appt.Users.Item( i ).Id);
                if ( i < appt.Users.Count - 1) str += ", "; 
            }
            return MaxData.TrimLongString( str, MAX_ATTENDEES_STRING_LENGTH);
        }

        #endregion

        #region CanModifyTasksOfThisOwner
        /// <summary>
        /// Same rule as the Light version, but reads the modify list from the server on every call.
        /// </summary>
        private bool CanModifyTasksOfThisOwner ( string userID ) // permissions for Hotlist
        {
            if ( userID == CurrentUser.UserId.Value ) return true;
            UserList modifyList = userAccess.ReadHotlistUserModifyList ( CurrentUser.Key );
            foreach ( User u in modifyList )
            {
                if ( u.UserId.Value == userID ) return true;
            }
            return false;
        }
        #endregion

        #region CanModifyTasksOfThisOwnerLight
        /// <summary>
        /// The owner themself may always modify; otherwise the owner must appear by user ID in the
        /// list already read.
        /// </summary>
        private bool CanModifyTasksOfThisOwnerLight ( string userID, UserList uList ) // permissions for Hotlist
        {
            if ( userID == CurrentUser.UserId.Value ) return true;
            foreach ( User u in uList )
            {
                if ( u.UserId.Value == userID ) return true;
            }
            return false;
        }
        #endregion
        #region GetIconTypeUrl
        /// <summary>
        /// Returns the calendar icon for the activity's IconType, or a spacer when the activity is
        /// null or IconType is 0.
        /// </summary>
        private string GetIconTypeUrl ( object activity )
        {
            int typeIcon;
            if ( activity != null)
            {
                string typeIconNum = "../../../images/calendar/icon{0}_off.gif";
                // Any object that is not a Task is cast to Appointment, and the cast throws for
                // other types.
                if (activity.GetType().Name == "Task" ) 
                    typeIcon = ( ( Task ) activity ) .IconType.Value; 
                else // Appointment
                    typeIcon = ( ( Appointment ) activity ) .IconType.Value; 
                if ( typeIcon != 0 ) return string.Format ( typeIconNum, typeIcon );
            }
            // The embedded quote and width mean this text is meant to go inside a double-quoted
            // src attribute, where it yields src="../../../images/spacer.gif" width="15".
            return @"../../../images/spacer.gif"" width=""15";
        }

        #endregion


        #region Web Form Designer generated code
        /// <summary>
        /// Hooks up the grid's page, sort and filter events before base.OnInit, so they are in
        /// place before postback events are raised.
        /// </summary>
        override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
            this.ActivitiesGrid.PageIndexChanged +=new DataGridPageChangedEventHandler(ActivitiesGrid_PageIndexChanged);
            this.ActivitiesGrid.SortCommand += new DataGridSortCommandEventHandler(ActivitiesGrid_SortCommand);
            this.ActivitiesGrid.FilterChange += new MaxGridBase.FilterChangeEventHandler(ActivitiesGrid_FilterChange);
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

        #region SetFilters
        /// <summary>
        /// Set all filters for the grid
        /// </summary>
        private void SetFilters()
        {
            // Builds the date-range filter, the owner filter and the toolbar controls on first use
            // in a request and adds them to the grid; later calls in the same request find them
            // set and do nothing.
            Storage t = new Storage( this);

            if ( DateRangeFilter == null) // The filter was never created
            {   
                OptionList calendarRange = new OptionList();
                calendarRange.Add ( new Option ( 0, "Today" ,"Today"));
                calendarRange.Add ( new Option ( 0, "Tomorrow" ,"Tomorrow"));
                calendarRange.Add ( new Option ( 0, "Yesterday" ,"Yesterday"));
                calendarRange.Add ( new Option ( 0, "This week" ,"ThisWeek"));
                calendarRange.Add ( new Option ( 0, "Next week" ,"NextWeek"));
                // "Custom" must stay the sixth option: the client script tests and sets
                // selectedIndex 5 to detect and choose it.
                calendarRange.Add ( new Option ( 0, "Custom" ,"Custom"));
                string valToSet = t.ActivityDateRangeFilter;
                // The session custom-range flag overrides the date range saved in Storage.
                if ( IsCustomRangeOn ) valToSet = "Custom";
                DateRangeFilter = new MaxGridFilter (DateRangeFilterID , "Filter:", calendarRange, valToSet );
                DateRangeFilter.FilterFormatString = "";
                DateRangeFilter.AllOption = false;
                ActivitiesGrid.AddFilter( DateRangeFilter );

                // Emits onDateRangeFilterChange, which raises the grid's filter-change postback,
                // and points the dropdown's onchange at OCDR. Doubled braces escape string.Format;
                // {0} becomes the dropdown ID.
                this.Page.Controls.Add( new System.Web.UI.LiteralControl( 
                    SessionVars.ScriptEnclose( string.Format (
                        @"function onDateRangeFilterChange() {{ " + GetPostBackClientEvent( ActivitiesGrid, DateRangeFilter.PostBackChangeValue ) + "}}\nGBI(\"{0}\").onchange = OCDR;", DateRangeFilterID ) ) ) );                
            }
            if ( OwnerFilter == null)
            {
                OptionAccess oAccess = Master.CreateOptionAccess ( LoginString );
                // The owner choices are the users whose hotlist the logged-in user may see or
                // modify.
                OptionList uList = oAccess.GetUsersLoggedInUserCanSeeOrModifyHotlistOf(false);
                
                OwnerFilter = new MaxGridFilter ( OwnerFilterID, "User:", uList, t.ActivityOwnerFilter );
                // Template into which the selected user ID is placed to build the owner clause.
                OwnerFilter.FilterFormatString = Search.EQ("Owner", "{0}");
                OwnerFilter.AllOption = true;
                OwnerFilter.AllOptionText = "(Everyone)";
                // The empty "(Everyone)" value is what GetAppointmentsList and the owner clause
                // treat as no owner filter.
                OwnerFilter.AllOptionValue = "";
                ActivitiesGrid.AddFilter( OwnerFilter );
                Page.RegisterHiddenField( hotlist_currentUserKey, Server.UrlEncode ( OwnerFilter.Value ) );
            }
            if ( BuildListButton == null )
            {
                // Opens the filter dialog through callBuildListDialog in the page script.
                BuildListButton =  new MaxGridToolbarButton ("BuildList", @"..\..\..\images\HotlistGrid\btn_buildTask.gif", "Custom Filter", "callBuildListDialog()" );
                ActivitiesGrid.AddToolbarButton ( BuildListButton );
            }                
            if ( ShowAppointmentsCheckbox == null )
            {
                // The checkbox starts from the session value; ActivitiesGrid_FilterChange writes
                // the new state back to Session.
                ShowAppointmentsCheckbox = new MaxGridToolbarCheckbox ( "ShowAppts", "Show Appointments", ShowAppointments, "" );
                ActivitiesGrid.AddToolbarButton ( ShowAppointmentsCheckbox );
            }            
            if ( MoreButton == null)
            {
                MoreButton = new MaxGridToolbarButton( "MoreButton", "More >>", "onMoreButtonClick()", true );
                MoreButton.AlignToRight = true;
                ActivitiesGrid.AddToolbarButton ( MoreButton );
            } 
        }
        #endregion

        
        #region PrepareJavascript
        /// <summary>
        /// Adds the client functions used by the grid and toolbar. fakepostback falls back to a
        /// plain form submit when __doPostBack is absent. The complete handlers fill the hidden
        /// Command and Parameter fields before posting. callBuildListDialog treats dialog result
        /// '1' as "select Custom and refilter", '2' as "repost", and anything else as cancel.
        /// createTask and createAppt open dialogs linked to the entry key.
        /// </summary>
        private void PrepareJavascript()
        {
            // The next-hour value is embedded in createAppt as the new appointment's start
            // parameter.
            string nextHour = MaxData.Date2StringNextHour();
            string script=@"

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
						dd.selectedIndex = 5;
						onDateRangeFilterChange();
						return;
					} 
					else if ( bldRes == '2' )
					{
						fakepostback('searchButton');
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
					if ( dd.selectedIndex != 5 )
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
					var result = openModalWindow(""../../Hotlist/ActivitiesFilter.aspx"", 280, 300);
					return result;
				}

				function stub (obj){}

				function createTask ()
				{
					var key = """ + Server.UrlEncode( CurrentEntryKey ) + @""";	// this has been set in the .cs code
					var result = window.showModalDialog(""../../Hotlist/HotlistTask.aspx?mode=new&forActivities=1&key=""  + key, 
						window, dialogWH(465,510) );
					if ( result == null ) result = '';		
					return ( result.toString() == '1');
				}

				function createAppt ()
				{
					var key = """ + Server.UrlEncode( CurrentEntryKey ) + @""";	// this has been set in the .cs code
					var nextHour = """ + nextHour + @""";						// this has been set in the .cs code
					var result = window.showModalDialog( ""../../Calendar/Appointment.aspx?sParam="" + nextHour + ""&forActivities=1&s=Appointment&linkKey="" + key, 
						window, dialogWH(600,535) );		
					if ( result == null ) result = '';
					return ( result.toString() == '1');
				}
			";
            // Goes into scriptHolder, so the functions take the holder's place in the page markup.
            scriptHolder.Controls.Add ( new System.Web.UI.LiteralControl( SessionVars.ScriptEnclose( script ) ) );
        }
        #endregion
        #region PrepareCompleteInfo
        /// <summary>
        /// Append info on if this appointment is the part of a RECURRENCE or a GROUP appointment
        /// This info will be requested when user tries to "Complete" this appointment
        /// </summary>
        /// <param name="appt"></param>
        private void PrepareCompleteInfo ( Appointment appt)
        {
            // Emits the client data that doCompleteAppt uses to ask about group and recurring
            // appointments; it runs once per appointment row before the row is built.
            string script = "";
            bool groupApptFlag = appt.Users.Count > 1;
            bool recApptFlag = appt.IsRecurring.Value == 1;

            // On the first call per request, the shared arrays and counters are written straight
            // into the response. An empty block is registered under this key only so that later
            // calls skip the write.
            if ( !IsClientScriptBlockRegistered ( "startupScriptBlock" ))
            {
                Response.Write( SessionVars.ScriptEnclose ( @"
						var GroupAppsCount = 0; 
						var RecAppsCount = 0; 
						var ApptInfoCount = 0;
						var GroupApps = new Array(); 
						var RecApps = new Array();
						var ApptInfo = new Array();
						var GroupAppKeys = new Array(); 
						var RecAppKeys = new Array();
						var RecAppDates = new Array();"
                    ) );
                RegisterClientScriptBlock ("startupScriptBlock", "");
            }

            // The text is escaped for a double-quoted JavaScript string, and CR/LF pairs become \n
            // escapes further down.
            string text = @"\""" + Server.HtmlEncode( appt.Text.Value ) + @"\"" on ";
            text+= DateTime.Parse( appt.DateTime.DateValue ).ToLongDateString() + 
                " at ";
            text+= DateTime.Parse( appt.DateTime.TimeValue ).ToShortTimeString() + " ";
            
            text = text.Replace ( "\r\n", @"\n" );

            // Example: record ID 42 adds ApptInfo[ApptInfoCount++] = "42|\"Lunch\" on <long date>
            // at <time> ";
            script = @"	ApptInfo[ApptInfoCount++] = """ + appt.RecordId.Value + 
                "|" + text + @""";";


            // An appointment with more than one user counts as a group appointment.
            if ( groupApptFlag ) 
            {
                script += @"GroupApps[GroupAppsCount] = '" + appt.RecordId.Value 
                    + "';GroupAppKeys[GroupAppsCount++] = '" + appt.RecordId.Value + "';"	;
            }
            // Recurring appointments also record their date, next to the record ID.
            if ( recApptFlag) 
            {
                script += "RecApps[RecAppsCount] = '" + appt.RecordId.Value 
                    + "';RecAppDates[RecAppsCount] = '" + appt.DateTime.DateValue
                    + "';RecAppKeys[RecAppsCount++] = '" + appt.RecordId.Value + "';";
            }
            // Keyed by record ID, so an appointment that occurs twice is registered only once; a
            // repeated key is ignored.
            RegisterClientScriptBlock ("apptBlock" + appt.RecordId.Value, SessionVars.ScriptEnclose( script ) );


        }
		#endregion
		#region ClearCommandAndParams
		private void ClearCommandAndParams()
		{
			Command.Value = "";
            Parameter1.Value = "";
            Parameter2.Value = "";
            Parameter3.Value = "";
            Parameter4.Value = "";
		}
		#endregion

        #region Event Handlers

        private void ActivitiesGrid_PageIndexChanged(object source, DataGridPageChangedEventArgs e) // grid action
        {
            // Stores the new page index before redrawing, so the icon loop in FillGrid starts at
            // that page.
            ActivitiesGrid.CurrentPageIndex = e.NewPageIndex;
            Display();
        }
        private void ActivitiesGrid_SortCommand ( object source, DataGridSortCommandEventArgs e)
        {
            // SortExpressionManager derives the new expression from the clicked column and the
            // current one; Display then applies it and saves it to the hidden field.
            SortExpression = new SortExpressionManager( e, this.SortExpression ).SortExpression;
            Display();
        }

        /// <summary>
        /// Handles filter change events
        /// Copy updated Filter values from the client
        /// Fill the grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="filterID"></param>
        private void ActivitiesGrid_FilterChange( object sender, string filterID)
        {
            // Persists the posted filter choices to Storage and Session, so later requests and the
            // next SetFilters start from them. It calls FillGrid directly, so the command fields
            // are not cleared here.
            Storage t = new Storage( this);
            t.ActivityDateRangeFilter = DateRangeFilter.Value;
            t.ActivityOwnerFilter = OwnerFilter.Value;
            IsCustomRangeOn = ( DateRangeFilter.Value == "Custom" );
            ShowAppointments = ShowAppointmentsCheckbox.Checked;
            // The filters already exist in this request, so this call finds nothing to create.
            SetFilters();
            Page.RegisterHiddenField( hotlist_currentUserKey, Server.UrlEncode ( OwnerFilter.Value ) );
            FillGrid();
        }
        #endregion


	}
}
