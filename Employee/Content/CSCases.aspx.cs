/*
 * Shows the customer service case list: it builds a filtered, sorted grid of cases for the current
 * user, along with the menus, toolbar buttons and filters around it. Each request runs OnInit
 * first, which loads string resources, adds menus and wires events. Page_Load then calls
 * Initialize, which sets up the sort expression, filters, preferences and grid size, followed by
 * SetInterfaceStrings. The grid is filled on the first request; on postbacks the grid and menu
 * handlers call FillGrid instead. FillGrid merges the queue filter, deadline range and any stored
 * search into one search string, reads rows through GetData, then sorts, binds and colors them and
 * sets menu states. Session state carries filter choices, the search string, the custom search and
 * cache flags, and pending favorite-list requests between requests.
 */
namespace Valraria.Employee.Content
{
	using System;
	using System.Collections;
	using System.Text;
	using System.Configuration;
	using System.Data;
	using System.Diagnostics;
	using System.Drawing;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	using Valraria.Data;
	using Valraria.Web.UI;
	using RenvaZa;
	using System.Web.Configuration;

	/// <summary>
	/// Displays a list of Customer Service Cases.
	/// </summary>
	public class CSCases : MaxPage
	{
		/// <summary>
		/// Absolute lifetime, in minutes, of the cached case table stored by AddDataToCache; an
		/// entry is dropped 20 minutes after it is added, however often it is read.
		/// </summary>
		private int CACHE_EXPIRES_IN_MINUTES = 20;

		/// <summary>
		/// The case grid; its filters, toolbar buttons, column list and data source are all set
		/// from this page during Initialize and FillGrid.
		/// </summary>
		protected MaxGridBase cases;
		/// <summary>
		/// Receives the ActiveX object tag in Page_Load when Word integration or advanced export is
		/// enabled.
		/// </summary>
		protected PlaceHolder ActiveXHolder;

		protected HtmlGenericControl EDIT_ADD_CASE;				// new entry
		protected HtmlGenericControl EDIT_DELETE_CASE;			// delete selected
		protected HtmlGenericControl EDIT__GLOBAL_EDIT;			// global edit
		protected HtmlGenericControl DEFAULT_ENTRY;				// Default Entry
		protected HtmlGenericControl DEFAULT_NOTE;				// Default Note
		protected HtmlGenericControl ddmenucmd005;	// Sel All Records in Curr Page
		protected HtmlGenericControl ddmenucmd006;	// Desel all Records
		protected HtmlGenericControl ddmenucmd007;	// Invert Sel of Records
		protected HtmlGenericControl MAKE_SELECTED_LIST_CURRENT;
		protected HtmlGenericControl VIEW_COLUMNSETUP;			// column set up
		protected HtmlGenericControl VIEW_FAVLIST;				// favorite list
		protected HtmlGenericControl ADDTO_FAVLIST;				// Add to favorite list
		protected HtmlGenericControl REMFR_FAVLIST;				// Remove from favorite list
		protected HtmlGenericControl CLEAR_LIST;				// Clear List
		protected HtmlGenericControl ddSearchAll;				// All Fields...
		protected HtmlGenericControl ddSearch_CaseNumber;		// Case Number...
		protected HtmlGenericControl ddSearch_CaseOwner;		// Case Owner...
		protected HtmlGenericControl ddSearch_Creator;			// Creator...
		protected HtmlGenericControl ddSearch_LastModifiedDate;	// Last Modified Date...
		protected HtmlGenericControl SEARCH_NOTES;				// Search Notes...
		protected HtmlGenericControl ddSearch_BasicFields;		// Basic Fields...
		protected HtmlGenericControl ACTION_MAKECALL;			// Make Call
		protected HtmlGenericControl ACTION_RECVCALL;			// Receive Call
		protected HtmlGenericControl ACTION_TIMETASK;			// Time Task
		protected HtmlGenericControl ACTION_CREATEAPPT;			// Schedule Meeting
		protected HtmlGenericControl ACTION_CREATETASK;			// Schedule To-Do

		/// <summary>
		/// Set by Page_Load to phoneCalled or phoneOver, depending on the phone call flag in
		/// session state.
		/// </summary>
		protected HtmlInputHidden		hidContactSwitched;
		/// <summary>
		/// Holds the resolved sort expression that SortRecords applied to the table's default view.
		/// </summary>
		protected HtmlInputHidden		hidCurrentSortExpression;
		/// <summary>
		/// Copied from the __timerStarted session value only when that value exists; otherwise it
		/// keeps its previous value.
		/// </summary>
		protected HtmlInputHidden		hidTimerStarted;
		/// <summary>
		/// Set to the column setup key after a successful data read in FillGrid.
		/// </summary>
		protected HtmlInputHidden		hidCurrentColSetupKey;
		/// <summary>
		/// Passed to Common.MakeSelectedListCurrent by the MAKE_SELECTED_LIST_CURRENT menu command.
		/// </summary>
		protected Panel ScriptHolder;

		/// <summary>
		/// Column the grid sorts on. It is read from the posted cscSortExpr field and changed by
		/// the sort handler or by SortRecords. SortRecords registers it again as a hidden field, so
		/// the next postback carries it back.
		/// </summary>
		private string SortExpression;

		/// <summary>
		/// Toolbar buttons, each created at most once per page instance in SetFilters. Resolve,
		/// Assign and Escalate stay null without modify rights, and the Word and advanced export
		/// buttons stay null when those features are off, so each use checks for null.
		/// </summary>
		private MaxGridToolbarButton ResolveButton;
		private MaxGridToolbarButton AssignButton;
		private MaxGridToolbarButton EscalateButton;
		private MaxGridToolbarButton btnExportToExcel;
		private MaxGridToolbarButton btnExportToWord;
		private MaxGridToolbarButton btnAdvExportToExcel;
		/// <summary>
		/// Grid filters, also created at most once per page instance by SetFilters and read by
		/// FillGrid and PrepareSearchString.
		/// </summary>
		private MaxGridFilter DateRangeFilter;
		private MaxGridFilter CSQueueFilter;

		/// <summary>
		/// Queue filter value that marks a custom search; AddCustomSearchOption adds an option with
		/// this value and selects it.
		/// </summary>
		private const string CUSTOM_SEARCH_DD_ID = "CUSTOM_SEARCH_DD_ID";
		/// <summary>
		/// Created on demand by FillGrid, DeleteEntry or GetSearchStringForStatusNotResolved,
		/// whichever needs it first in the request.
		/// </summary>
		private CSCaseAccess caseAccess;
		private ColumnSetupAccess colsAccess;
		private Preferences prefs;
		/// <summary>
		/// Queue filter values that SetFilters maps to fixed criteria instead of a queue name.
		/// </summary>
		private const string MYCASES_FILTER_VALUE = "MYCASES";
		private const string MYCURRENTCASES_FILTER_VALUE = "MYCURRENTCASES";
		private const string ALLCASES_FILTER_VALUE = "ALLCASES";
		private StrResourceMgr	m_StrResMgr;

		/// <summary>
		/// Name of the hidden form field that carries SortExpression between requests.
		/// </summary>
		private const string HiddenFieldForSorting = "cscSortExpr";
		private const string DateRangeFilterID = "DateRangeFilter";
		private const string CSQueueFilterID = "CSQueueFilter";
		/// <summary>
		/// Session keys for: the Custom deadline range flag, the cache key prefix (suffixed with
		/// the session ID), the per-session cached flag, and the custom search flag.
		/// </summary>
		private const string CSCustomRangeSessionID = "CSCustomRangeIsOn";
		private const string CSCacheKey = "_CSCacheKey";
		private const string IsCSCachedSessionVar = "_IsCSCached";
		private const string CSCustomSearchFlag = "__CSCustomSearchFlag";

		/// <summary>
		/// Hides the base Profile with a typed view of the same Context.Profile; the cast throws
		/// InvalidCastException if the profile is of another type.
		/// </summary>
		protected new System.Web.Profile.DefaultProfile Profile
		{
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
		}

		/// <summary>
		/// Typed view of the running application instance, obtained by casting
		/// Context.ApplicationInstance.
		/// </summary>
		protected new ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax)Context.ApplicationInstance; }
		}

		/// <summary>
		/// Session-backed flag for the Custom deadline range. The getter stores false when the key
		/// is absent, so Convert.ToBoolean always sees a stored value. The setter overwrites the
		/// value through Session.Add.
		/// </summary>
		private bool IsCustomRangeOn
		{
			get
			{
				if (Session[CSCustomRangeSessionID] == null)
					IsCustomRangeOn = false;
				return Convert.ToBoolean(Session[CSCustomRangeSessionID]);
			}
			set { Session.Add(CSCustomRangeSessionID, value); }
		}

		//////////////////////////////////////////////////////////////////////////
		// Main proc.
		//////////////////////////////////////////////////////////////////////////

		protected void Page_Load(object sender, System.EventArgs e)
		{			
			// Order matters here: Initialize builds the filters and preferences that FillGrid
			// reads, and SetInterfaceStrings needs the string resource manager loaded in OnInit.
			Initialize();
			SetInterfaceStrings();			
			// On postbacks the grid is filled by whichever grid or menu handler fires, so it is
			// not filled here.
			if (!IsPostBack)
			{
				FillGrid();
			}
			
			// The object tag is emitted only when at least one of these two settings is on.
			if (WordIntegrationEnabled() || MaxData.IsAdvancedExportEnabled())
			{
				ActiveXHolder.Controls.Add(new LiteralControl(
					"<object id=\"MaThinIEActiveX\" classid=\"clsid:DD3F0167-1D1A-4898-9F3C-56D726C1D7A0\" "
					+ "codebase=\"..\\MaThinIEActiveX.ocx#Version=10,5,1905,961\" "
					+ "width=\"1px\" height=\"1px\"></object>"));
			}

			// The session value is cast directly to bool, so a stored non-bool value throws here;
			// a missing value counts as no call in progress.
			if (Session["__phoneCallInProgress"] != null && (bool) Session["__phoneCallInProgress"])
			{
				hidContactSwitched.Value = "phoneCalled";
			}
			else
			{
				hidContactSwitched.Value = "phoneOver";
			}

			// A stored value that is not a string becomes null through the as cast.
			if (Session["__timerStarted"]!=null)
			{
				hidTimerStarted.Value = Session["__timerStarted"] as string;
			}
		}

		private void SetInterfaceStrings()
		{
			// Captions come from the resource manager loaded in OnInit; the call and timer actions
			// get an ellipsis appended.
			EDIT_ADD_CASE.InnerText		= m_StrResMgr.GetString( "MNU_CREATE_CS_CASE" );
			EDIT_DELETE_CASE.InnerText	= m_StrResMgr.GetString( "MNU_DEL_SEL_ENTRIES" );
			EDIT__GLOBAL_EDIT.InnerText = m_StrResMgr.GetString( "MNU_GLOBAL_EDIT" );
			DEFAULT_ENTRY.InnerText		= m_StrResMgr.GetString( "MNU_DEFAULT_ENTRY" );
			DEFAULT_NOTE.InnerText		= m_StrResMgr.GetString( "MNU_DEFAULT_NOTE" );
			ddmenucmd005.InnerText		= m_StrResMgr.GetString( "MNU_SEL_ALL_CURR_PAGE" );
			ddmenucmd006.InnerText		= m_StrResMgr.GetString( "MNU_DISSELECT_ALL" );
			ddmenucmd007.InnerText		= m_StrResMgr.GetString( "MNU_INV_SEL_CURR_PAGE" );
			VIEW_COLUMNSETUP.InnerText	= m_StrResMgr.GetString( "MNU_COL_SETUP" );
			VIEW_FAVLIST.InnerText		= m_StrResMgr.GetString( "MNU_FAV_LISTS" );
			ADDTO_FAVLIST.InnerText		= m_StrResMgr.GetString( "MNU_ADD_TO_FAV_LIST" );
			REMFR_FAVLIST.InnerText		= m_StrResMgr.GetString( "MNU_REMOVE_FROM_FAV_LIST" );
			ddSearchAll.InnerText		= m_StrResMgr.GetString( "MNU_ALL_FIELDS" );
			ddSearch_CaseNumber.InnerText		= m_StrResMgr.GetString( "MNU_CS_NUM" );
			ddSearch_CaseOwner.InnerText		= m_StrResMgr.GetString( "MNU_CS_OWNER" );
			ddSearch_Creator.InnerText			= m_StrResMgr.GetString( "MNU_CS_CREATOR" );
			ddSearch_LastModifiedDate.InnerText = m_StrResMgr.GetString( "MNU_LAST_MODIFIED_DATE" );
			SEARCH_NOTES.InnerText		= m_StrResMgr.GetString( "MNU_SEARCH_NOTES" );
			ddSearch_BasicFields.InnerText	= m_StrResMgr.GetString( "MNU_CS_BASIC_FLD" );
			ACTION_CREATEAPPT.InnerText	= m_StrResMgr.GetString( "MNU_SCHE_MEETING" );
			ACTION_CREATETASK.InnerText	= m_StrResMgr.GetString( "MNU_SCHE_TODO" );
			ACTION_MAKECALL.InnerText	= m_StrResMgr.GetString( "MNU_AB_MAKECALL" ) + "...";
			ACTION_RECVCALL.InnerText	= m_StrResMgr.GetString( "MNU_AB_RECVCALL" ) + "...";
			ACTION_TIMETASK.InnerText	= m_StrResMgr.GetString( "MNU_TIMETASK" ) + "...";
			MAKE_SELECTED_LIST_CURRENT.InnerText = m_StrResMgr.GetString( "MNU_EDIT_MAKE_SELECTED_LIST_CURRENT" );
			CLEAR_LIST.InnerText = m_StrResMgr.GetString( "MNU_VIEW_CLEAR_LIST" );

			// Each pair couples a script-side name with a resource key. The generated string is
			// registered under one fixed key, so the block appears once per page.
			JSStringBuilder JSS = new JSStringBuilder(
				new string[,] {	{ "JSS_MsgConfimDelCases", "MSG_CONFIRM_DEL_CASES" },
				{ "JSS_MsgConfimDelCase", "MSG_CONFIRM_DEL_CASE" },
				{ "JSS_MsgDelCaseNoneSel", "MSG_DEL_CASE_NONE_SEL" },
				{ "JSS_MsgSelCaseAssign", "MSG_SEL_CASE_ASSIGN" },
				{ "JSS_MsgSelCaseEsca", "MSG_SEL_CASE_ESCALATE" },
				{ "JSS_MsgSelCaseResolve", "MSG_SEL_CASE_RESOLVE_ABANDON" },
				{ "JSS_SearchByCaseNum", "GEN_QSEARCH_FLD_CASE_NUM" },
				{ "JSS_SearchByCaseOwner", "GEN_QSERACH_FLD_CASE_OWNER" },
				{ "JSS_SearchByCreator", "GEN_QSEARCH_FLD_CREATOR" },
				{ "JSS_SearchByLastModifiedDate", "GEN_QSEARCH_FLD_LAST_MODIFIED_DATE" }});

			Page.ClientScript.RegisterClientScriptBlock(
				GetType(), "__JSSTRING_SCRIPT__", JSS.GetGeneratedString(m_StrResMgr, true));

			// The status label ends in a colon and a space so the status text can follow it
			// directly.
			RegisterHiddenField("StatusLineLabel", m_StrResMgr.GetString( "GEN_OPPT_STATUS" ) + ": ");
		}

		private void Initialize()
		{
			// SortExpression is read before anything sorts, and SetFilters runs before the
			// preferences load so the grid already has its filters and buttons.
			GetSortExpression();

			SetFilters();

			// prefs is reused by FillGrid for the record limit and by cases_RecPerPageChange to
			// save the page size.
			prefs = new Preferences(this);
			prefs.Load(Master, LoginString, CurrentUser, false);

			Common common = new Common();
			common.SetGridSize(PageID, this.cases, prefs);
		}

		private void GetSortExpression()
		{
			// A missing or empty field leaves SortExpression empty, which SortRecords treats as a
			// request to use the default column.
			string	sSortExpr = Request[HiddenFieldForSorting];
			SortExpression = string.Empty;

			if (!MaxData.IsEmpty(sSortExpr))
				SortExpression = sSortExpr;
		}

		private void FillGrid()
		{
			DoResetSearchString = true;
			Trace.Write("FillGrid started ...");
			string SearchString, rangeCriteria, columnSetupKey;
			bool useCache = false;
			// Default record cap, replaced by the MaximumRecordsReturned preference when that
			// setting exists.
			int MaximumRecords = 500;
			ColumnSetupList CSCaseColumnSetupList;
			Object tmp;
			DataTable tblEntries = null;
			// Supplies the stored custom start and end passed to DateRange.CreateFilterRange.
			Storage _pagedata = new Storage(this);

			// Check if the current user has read rights to the customer service
			if (!CurrentUser.Rights.CustomerServiceRead.Value) {
				// Without read rights nothing is queried: the grid shows access denied and menus
				// are disabled before returning.
				this.cases.AccessDenied = true;
				DisableMenus();
				return;
			}

			// When a custom search is flagged in session, this adds and selects the custom search
			// option before the search string is built.
			AddCustomSearchOption();
			
			caseAccess = Master.CreateCSCaseAccess(LoginString);
			caseAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));
			
			colsAccess = Master.CreateColumnSetupAccess(LoginString);
			// Reuses the sorted user list that SetFilters stored in session during Initialize.
			colsAccess.SetSortedUserList(Session["__optionAccessUserCache"]);

			// Get the CSColumnSetupList
			Trace.Write("Getting column setup...");
			CSCaseColumnSetupList = colsAccess.ReadCSCaseColumnSetupList();

			ColumnSetupSelection selectedCS = new ColumnSetupSelection(this);
			// The key chosen here drives both the data read and the grid's column list below.
			columnSetupKey = selectedCS.Get(ColumnSetupSelection.Grid.Cases, "*Default Customer Service View");

			// Constructs the Date Rang criteria.
			DateRange.Init(this, "DeadlineDate", false, System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern);
			// All means no deadline restriction, so the range criteria stay empty. Any other
			// value, including Custom, becomes criteria on DeadlineDate built by DateRange.
			if (DateRangeFilter.Value == "All")
			{
				rangeCriteria = string.Empty;
			}
			else
			{
				rangeCriteria = DateRange.CreateFilterRange(DateRangeFilter.Value, _pagedata.HotlistCustomRangeStart, _pagedata.HotlistCustomRangeEnd);
			}

			// Construct search string
			Trace.Write("Preparing search string...");
			SearchString = PrepareSearchString(rangeCriteria);

			// If successful, retrieve CSView data
			if (!MaxData.IsEmpty(columnSetupKey))
			{
				// Any exception in this block lands in the catch, leaving tblEntries null and
				// putting the message on the status line. This includes a MaximumRecordsReturned
				// preference that int.Parse rejects, or a CacheABEntries value Convert.ToBoolean
				// cannot read.
				try
				{
					// Determine whether to use the caching mechanism
					tmp = System.Configuration.ConfigurationSettings.AppSettings["CacheABEntries"];
					if (tmp != null) 
						useCache = Convert.ToBoolean(tmp);

					// Determine the maximum number of records to return
					if (prefs.GetSetting("MaximumRecordsReturned") != null)
						MaximumRecords = int.Parse(prefs.GetSetting("MaximumRecordsReturned").StringValue.Value);

					// This is always true here, so GetData reads the database and UseCache only
					// decides whether the fresh table is stored in the cache.
					bool ForceDBRead = true;
					Trace.Write("Getting data (ForceDBRead=" + ForceDBRead + ") ...");
					// The search string is HTML-encoded so characters such as > in it cannot close
					// the markup comment early.
					Response.Write("\r\n<!-- Search string: " + Server.HtmlEncode(SearchString) + "-->\r\n");
					tblEntries = GetData(
						columnSetupKey, SearchString, MaximumRecords,
						useCache,
						ForceDBRead);

					// These session values record the last read; they are set only when GetData
					// returned without throwing.
					Session["__currColsAccess"] = colsAccess;
					Session["__currSearchStr"] = SearchString;
					Session["__currMaxRecords"] = MaximumRecords;
					this.hidCurrentColSetupKey.Value = columnSetupKey;
				}
				catch (Exception exc)
				{
					this.StatusLine = "Exception while reading CSCaseView: " + exc.Message;
					if (exc.InnerException != null)	// get Inner Exception if any
						this.StatusLine += "InnerMessage: " + exc.InnerException.Message;

					// write out trace information to check visibility of column
					Response.Write("\r\n<!-- Search string: " + Server.HtmlEncode(SearchString) + "-->\r\n");
				}
			}

			// Runs whether or not the data read succeeded.
			if (CSCaseColumnSetupList != null)
			{
				cases.ColumnSetupList = CSCaseColumnSetupList;
				try
				{
					Trace.Write("Setting column list ...");
					// If ReadColumnList throws, the status line reports that no columns were
					// found, and both Excel export buttons are hidden.
					cases.ColumnList = colsAccess.ReadColumnList(columnSetupKey, true);
					cases.CurrentColumnSetup = columnSetupKey;
				}
				catch
				{
					this.StatusLine = m_StrResMgr.GetString( "MSG_CSCASE_NO_COLUMN_FOUND" );
					if (btnAdvExportToExcel != null)
					{
						btnAdvExportToExcel.Visible = false;
					}
					if (btnExportToExcel != null)
					{
						btnExportToExcel.Visible = false;
					}
				}
			}

			if (tblEntries != null)
			{
				Trace.Write("Sorting data ...");
				// Sorting sets the default view's Sort, so it must happen before that view becomes
				// the data source.
				SortRecords(tblEntries);	// Sort the records

				// Bind it to the datagrid and color coordinate the late deadlines
				cases.DataSource = tblEntries.DefaultView;

				// Selections are kept only for an explicit LIST( search; any other search clears
				// them.
				if (!SearchString.StartsWith("LIST("))
					cases.RemoveSelections();

				this.HiliteEntry(tblEntries, cases, 2);
				cases.DataBind();

				// Set the Columnnamelist for Sorting in the export.Aspx since it is not 
				// available from the Grid
				ArrayList ColNameList = new ArrayList();
	
				foreach(Valraria.Data.Column column in cases.ColumnList.Values)
					ColNameList.Add(column.Header.ToString());

				Session["__currColNameList"]=ColNameList;

				// Color the rows
				ColorRows(SearchString);

				// Update the Key in the KeyManager
				cases.ResetCurrentRow(SortExpression);
				StatusLine = new Common().RecordsFoundStatusLine(tblEntries.Rows.Count, m_StrResMgr);
				// With no rows, Add is disabled only when slot 1 of the page key manager is empty.
				if (tblEntries.Rows.Count == 0)
				{
					MaxPageKeyManager PageKeyMgr = new MaxPageKeyManager(Page);
					if (PageKeyMgr.GetKey(1) == "")
					{
						DisableMenuCommand("EDIT_ADD_CASE");
					}
				}
			}
			else
			{
				// No records found. Needed to keep Javascript from breaking.
				if (this.StatusLine == "")
				{
					this.StatusLine = m_StrResMgr.GetString(  "MSG_ABOOK_NO_RECORD_FOUND" );
				}

				MaxPageKeyManager PageKeyMgr = new MaxPageKeyManager(Page);
				if (PageKeyMgr.GetKey(1) == "")
				{
					DisableMenuCommand("EDIT__ADDNEW");
				}
			}

			// Reset the SearchString, if required
			ResetSearchString(tblEntries);

			// register the hidden field containing the status line
			RegisterHiddenField("StatusLineText", StatusLine);

			// Disable menus, if required
			DisableMenus();

			// Enable or disable toolbar buttons.
			if (ResolveButton != null)
			{
				// Items counts the rows bound on the current page, so the case action buttons are
				// disabled whenever that page is empty.
				ResolveButton.Disabled = cases.Items.Count == 0;
			}
			if (EscalateButton != null)
			{
				EscalateButton.Disabled = cases.Items.Count == 0;
			}
			if (AssignButton != null)
			{
				AssignButton.Disabled = cases.Items.Count == 0;
			}
			Trace.Write("FillGrid ended...");
		}

		private void SortRecords(DataTable tblEntries)
		{
			int currIndex;
			// With no sort expression, sorting falls back to the third column when the table has
			// more than two columns, else to the first. For a five-column table that is column
			// index 2; for a two-column table it is index 0.
			if (SortExpression == "" || SortExpression == null)
			{
				currIndex = (tblEntries.Columns.Count > 2)? 2:0;
				SortExpression = tblEntries.Columns[currIndex].ColumnName;
			}

			string Sort = "";
			try
			{
				// Every DATA in the resolved expression becomes SORT, so the view sorts on the
				// SORT form of the column. If building or applying it throws, the default column
				// is used instead, and a failure there is not caught.
				Sort = MaxGridBase.GetRealSortExpression(tblEntries, SortExpression).Replace("DATA", "SORT");
				tblEntries.DefaultView.Sort = Sort;
			}
			catch
			{
				currIndex = (tblEntries.Columns.Count > 2)? 2:0;
				SortExpression = tblEntries.Columns[currIndex].ColumnName;
				Sort = MaxGridBase.GetRealSortExpression(tblEntries, SortExpression).Replace("DATA", "SORT");
				tblEntries.DefaultView.Sort = Sort;
			}
			// The client receives both forms: the resolved expression here, and below the plain
			// column name for the next request.
			this.hidCurrentSortExpression.Value = Sort;

			// Register the SortExpression
			Page.RegisterHiddenField(HiddenFieldForSorting, SortExpression);
		}

		private string PrepareSearchString(string rangeCriteria)
		{
			// The stored search string shared with the base page; null when nothing was ever
			// stored.
			string sSearchString = Session[SearchStringSessionID] as string;

			Trace.Write("Preparing search string...");

			// When nothing is stored and the queue shows a custom search, ClearingSearchString
			// supplies a key-only search; otherwise the string starts empty.
			if (sSearchString == null)
				if (this.CSQueueFilter.Value==CUSTOM_SEARCH_DD_ID)
					sSearchString = ClearingSearchString();
				else
					sSearchString="";

			// An empty string is rebuilt from the range criteria passed through the queue filter's
			// FilterString. A non-empty string that is not custom and not LIST( or FLIST( is ANDed
			// with non-empty range criteria. Otherwise the stored string stays as it is.
			if (MaxData.IsEmpty(sSearchString))
			{
				sSearchString = rangeCriteria;
				sSearchString = CSQueueFilter.FilterString(sSearchString); 
			}
			// Combine the Date range criteria with the search string, if required
			else if ((CSQueueFilter.Value != CUSTOM_SEARCH_DD_ID) && !sSearchString.StartsWith("LIST(") && !sSearchString.StartsWith("FLIST(") 
				&& !MaxData.IsNullOrIsEmpty(rangeCriteria))
				sSearchString = Search.AND(rangeCriteria, sSearchString);

			// A flagged custom search with a non-empty stored string is merged in by
			// CustomSearchString.
			if (IsCustomSearchOn() && !MaxData.IsNullOrIsEmpty(Session[SearchStringSessionID] as string))
				sSearchString = CustomSearchString(sSearchString);

			return sSearchString;
		}

		protected override string ClearingSearchString()
		{
			// A key-only search on the key field of a fresh case object.
			return Search.KEY(new CSCase().Key);
		}

		/// <returns>CS Cases Table</returns>
		private DataTable GetData(
			string ColumnSetupKey, 
			string SearchString, 
			int MaximumRecords, 
			bool UseCache, 
			bool ForceDBRead)
		{
			DataTable tblEntries = null;
			
			// A pending clear-list request forces a database read. The cache is tried only when
			// caching is on and no read is forced. The database is read when caching is off, the
			// cache missed, or a read is forced. A string that starts with List( gets every List(
			// replaced by LIST(, not only the leading one.
			if (DoClearList) ForceDBRead = true;
			SearchString = HandleClearView(SearchString);
			// Allow the user to use cached data if it exists	
			if (UseCache && !ForceDBRead)
				tblEntries = GetDataFromCache();

			// Else retrieve the data from the database
			if (!UseCache || tblEntries == null || ForceDBRead)
			{
				// we do not support List(). Convert it to LIST whenever we see it.
				if (SearchString.StartsWith( "List(" ))
					SearchString = SearchString.Replace( "List(", "LIST(" );

				// Optimize LIST key-value pairs
				SearchString = Search.OptimizeLIST(SearchString);

				// Start timing
				System.DateTime dtBefore = DateTime.Now;

				try
				{
					// An invalid merge field in the column setup is reported on the status line
					// and in an alert, and the method returns null; other exceptions reach
					// FillGrid's catch.
					tblEntries = colsAccess.ReadCSCaseView(ColumnSetupKey, SearchString, MaximumRecords, MaxData.GetPortalCultureString(this), MaxData.GetUsersAndGroupsHashForGrids(this, colsAccess));					
				}
				catch (MxValidMergeFieldException exc)
				{
					StatusLine = string.Format(m_StrResMgr.GetString( "GEN_CS_EXP_INVALID_COLUMN" ), exc.ErrorMessage + exc.ErrorDetail);
					SessionVars.Alert(this, m_StrResMgr.GetString("MSG_InvalidColumnSetup"));
				
					tblEntries = null;
				}
				
				// stop timing
				System.DateTime dtAfter = DateTime.Now;

				// Calculate total time taken to recover data from the database.
				DEBUG_DBReadTimeInMilliseconds = (int)(dtAfter - dtBefore).TotalMilliseconds;

				// Only a successful read is cached.
				if (UseCache && tblEntries != null)
				{
					AddDataToCache(tblEntries);
				}
			}

			return tblEntries;
		}

		private void AddDataToCache(DataTable aTable)
		{
			// Cache.Add does not replace an existing entry, so the old one is removed first.
			// TimeSpan.Zero means no sliding expiration, leaving only the absolute expiry set by
			// CACHE_EXPIRES_IN_MINUTES.
			Cache.Remove(CSCacheKey + Session.SessionID);
			Cache.Add(CSCacheKey + Session.SessionID, aTable, null,
				System.DateTime.Now.AddMinutes(CACHE_EXPIRES_IN_MINUTES),
				TimeSpan.Zero,
				System.Web.Caching.CacheItemPriority.Normal,
				new System.Web.Caching.CacheItemRemovedCallback(RemovedCallback));
			// GetDataFromCache checks this flag before looking in the cache.
			Session[IsCSCachedSessionVar] = true;
		}

		/// <summary>
		/// Runs whenever the cache drops the entry, expiry included, and clears the session flag so
		/// later reads skip the cache.
		/// </summary>
		public void RemovedCallback(string k, object v, System.Web.Caching.CacheItemRemovedReason r)
		{
			Session[IsCSCachedSessionVar] = false;
			Cache.Remove(k);
		}

		/// <summary>
		/// Returns cached CS Cases data; null, if no cached.
		/// </summary>
		/// <returns>CS Cases Data Table</returns>
		private DataTable GetDataFromCache()
		{
			// Returns null when the flag was never set or is false. When it is true, the lookup
			// itself can still return null if the entry is gone.
			if (Session[IsCSCachedSessionVar] == null)
				return null;

			if (Convert.ToBoolean(Session[IsCSCachedSessionVar]))
				return	(DataTable) Cache.Get(CSCacheKey + Session.SessionID);
			else
				return	null;
		}

		private void ColorRows(string sSearchString)
		{
			foreach (DataGridItem row in cases.Items)
			{
				// A row is painted red when the text of its second cell ends in _DEADLINELATE.
				if (row.Cells[1].Text.ToString().EndsWith("_DEADLINELATE"))
				{
					MaxGridBase.ColorRow(row, Color.Red);
				}
			}
		}

		/// <returns>resource-specific search string</returns>
		private string GetSearchStringForStatusNotResolved()
		{
			string	szTempName = "";

			// Builds a condition meaning "status is none of the resolve statuses": resolve
			// statuses A and B give AND(Status NEQ A, Status NEQ B). The result is kept in
			// session, so the status list is read once per session.
			if (Session["CSCaseUnresolvedSearchString"] != null)
				szTempName = Session["CSCaseUnresolvedSearchString"].ToString(); // stored in session, return
			else
			{
				// Initialize CSCaseAccess object if null
				if (caseAccess == null)
				{
					caseAccess = Master.CreateCSCaseAccess(LoginString);
					caseAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));
				}

				ArrayList szSearchStrings = new ArrayList();

				OptionList OppResStatus = MaxData.GetCSCaseResolveStatusList(this, caseAccess);

				foreach(Option FValue in OppResStatus)
					{
						szSearchStrings.Add(MxSearchString.MakeNEQ("Status", FValue.FieldValue.ToString()));
					}

				// MakeAND takes the conditions as a string array, so the ArrayList is copied into
				// one.
				string[] SearchStrings = new string[szSearchStrings.Count];
				
				// Copy local strings to the actual string array
				int index = 0;
				foreach(object o in szSearchStrings)
					SearchStrings[index++] = o.ToString();

				Session["CSCaseUnresolvedSearchString"] = szTempName = MxSearchString.MakeAND(SearchStrings);
			}

			return szTempName;
		}

		private void SetFilters()
		{
			// only add once
			if (this.CSQueueFilter == null)
			{
				// Get the Queue option list
				OptionAccess optAccess = Master.CreateOptionAccess(LoginString);
				// Reuses the session's sorted user list and stores the refreshed one back, for
				// FillGrid to hand to the column setup access.
				optAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
				Session["__optionAccessUserCache"] = optAccess.GetSortedUserList();
				OptionList QueueList = optAccess.ReadList(new CSCase().Queue);

				// remove all null queue name options
				bool retry;
				// Removes every option whose display text is empty. Each pass removes the first
				// one found and starts over, so the running index always matches the list after it
				// shifts. The loop ends after a pass finds no blank option.
				do
				{
					retry = false;
					int indexNotToBeDisplayed = 0;
					foreach(Option opt in QueueList)
					{
						// blank option.
						if (opt.DisplayValue == "")
						{
							QueueList.Remove(indexNotToBeDisplayed);
							retry = true;
							break;
						}
					
						indexNotToBeDisplayed++;
					}
				}
				// in case we have more that two null datqueue names, loop through all again.
				while (retry);

				// Main Criteria #3 - Cases addressed to me and that are not in a resolved state
				CSCase caseObj = new CSCase();
				string notUsedStatus	= Search.NEQ("Status", "-7257");						// Not 'Not Initialized'
				// Owned by or assigned to the current user, in any status.
				string mineWithStatus	= Search.OR(Search.EQ(caseObj.CaseOwner.FieldName, CurrentUser.Key), Search.EQ(caseObj.AssignedTo.FieldName, CurrentUser.Key)); // Owned or assigned by me
				// The same ownership condition ANDed with the not-resolved status criteria.
				string currentKey		= Search.AND(Search.OR(Search.EQ(caseObj.CaseOwner.FieldName, CurrentUser.Key), Search.EQ(caseObj.AssignedTo.FieldName, CurrentUser.Key)), GetSearchStringForStatusNotResolved());

				// Holds a {0} slot and becomes the filter's format string for ordinary queue
				// options.
				string allKey		= Search.EQ(new CSCase().Queue.FieldName, "{0}");

				// Prepare CSQueueFilter
				CSQueueFilter = new MaxGridFilter(CSQueueFilterID, 
					m_StrResMgr.GetString( "GEN_CS_SHOW" ) + ":", 
					QueueList, MYCURRENTCASES_FILTER_VALUE);
				CSQueueFilter.FilterFormatString = allKey;
				
				// Add the option All EntryList
				CSQueueFilter.AllOption = true;
				CSQueueFilter.AllOptionText = m_StrResMgr.GetString( "GEN_CS_ALL_CASE" );
				CSQueueFilter.AllOptionValue = ALLCASES_FILTER_VALUE;

				// Add the option MyEntryList-
				CSQueueFilter.AddOption(new Option(0, m_StrResMgr.GetString( "GEN_CS_MY_CASE" ), MYCASES_FILTER_VALUE));
				// Add the option MyCurrentEntryList
				CSQueueFilter.AddOption(new Option(0, m_StrResMgr.GetString( "GEN_CS_MY_CURRENT_CASE" ), MYCURRENTCASES_FILTER_VALUE));

				// Special values
				CSQueueFilter.SpecialCaseForValue(MYCASES_FILTER_VALUE, mineWithStatus);
				// These three values map to fixed criteria rather than to the format string.
				CSQueueFilter.SpecialCaseForValue(MYCURRENTCASES_FILTER_VALUE, currentKey);
				CSQueueFilter.SpecialCaseForValue(ALLCASES_FILTER_VALUE, notUsedStatus);

				// Add the filter
				cases.AddFilter(CSQueueFilter);
			}

			// Get the filter value from the session, if any
			if (Session["CurrentCSQueueFilter"] != null)
				CSQueueFilter.Value = Session["CurrentCSQueueFilter"].ToString();

			// only add once
			if (this.DateRangeFilter == null)
			{
				// Deadline options; All is added separately through AllOption.
				OptionList lstOptions = new OptionList();
				lstOptions.Add(new Option(0, "Today", "Today"));		
				lstOptions.Add(new Option(0, "Tomorrow", "Tomorrow"));		
				lstOptions.Add(new Option(0, "Yesterday", "Yesterday"));		
				lstOptions.Add(new Option(0,  m_StrResMgr.GetString( "MNU_CS_THIS_WEEK" ),  "ThisWeek"));
				lstOptions.Add(new Option(0,  m_StrResMgr.GetString( "MNU_CS_NEXT_WEEK" ),  "NextWeek"));
				lstOptions.Add(new Option(0,  "Custom",  "Custom"));

				string aValue = "All";
				// The session flag keeps Custom selected when the page is built again after the
				// user chose it.
				if (this.IsCustomRangeOn == true)
				{
					aValue = "Custom";
				}

				this.DateRangeFilter = new MaxGridFilter(DateRangeFilterID,
					m_StrResMgr.GetString( "GEN_CS_DEADLINE" ), 
					lstOptions, aValue);
				// Left empty because FillGrid builds the deadline criteria itself through
				// DateRange.
				this.DateRangeFilter.FilterFormatString = "";
				this.DateRangeFilter.AllOption = true;
				// A custom attribute for the "All" option so that we know in the change event 
				// of this filter to determine if we need to use a server-side transfer (otherwise
				// the same filter click would return no records because the DateTime range filter 
				// would be requested from the server even when the custom range is NULL).
				this.DateRangeFilter.AllOptionValue = "All";
				this.cases.AddFilter(this.DateRangeFilter);

				// Emits script that defines onDateRangeFilterChange as the grid's postback for
				// this filter and sets the filter element's onchange to onCustomDateRange. The
				// doubled braces are literal braces for String.Format.
				Page.Controls.Add( new LiteralControl(SessionVars.ScriptEnclose(String.Format(
					"function onDateRangeFilterChange() {{ {0}}}\n" +
					"var __filter=GBI(\"{1}\");if (__filter!=null) {{__filter.onchange = onCustomDateRange;}}",
					Page.GetPostBackClientEvent(this.cases, this.DateRangeFilter.PostBackChangeValue), DateRangeFilterID))));
			}

			// Get the filter value from the session, if any
			if (Session["CurrentDateRangeFilter"] != null)
				DateRangeFilter.Value = Session["CurrentDateRangeFilter"].ToString();

			// The Resolve, Assign and Escalate buttons are offered only to users with modify
			// rights.
			if (this.CurrentUser.Rights.CustomerServiceModify.Value == true)
			{
				// Create the Resolve button, but only once.
				if (this.ResolveButton == null)
				{
					this.ResolveButton = new MaxGridToolbarButton("ResolveBtn", "..\\images\\CSCaseGrid\\btnResolve.gif", m_StrResMgr.GetString( "GEN_CS_RESOLVE_CURR" ), "resolveCaseHandler()");
					this.cases.AddToolbarButton(this.ResolveButton);
				}
				// Create the Assign button, but only once.
				if (this.AssignButton == null)
				{
					this.AssignButton = new MaxGridToolbarButton("AssignBtn", "..\\images\\CSCaseGrid\\btnAssign.gif", m_StrResMgr.GetString( "GEN_CS_ASSIGN_CURR" ), "assignCaseHandler()");
					this.cases.AddToolbarButton(this.AssignButton);
				}
				// Create the Escalate button, but only once.
				if (this.EscalateButton == null)
				{
					this.EscalateButton = new MaxGridToolbarButton("EscalateBtn", "..\\images\\CSCaseGrid\\btnEscalate.gif", m_StrResMgr.GetString( "GEN_CS_ESCALATE_CURR" ), "escalateCaseHandler()");
					this.cases.AddToolbarButton(this.EscalateButton);
				}
			}

			// Create 'Export to Excel' toolbar button
			if (this.btnExportToExcel == null)
			{
				this.btnExportToExcel = new MaxGridToolbarButton("ExportToExcel", "..\\images\\Grid\\btn_exportToExcel.gif", m_StrResMgr.GetString("MNU_EXPORTTO_EXCEL"), "ExportToExcel('Cases')");
				this.btnExportToExcel.Disabled = false;
				this.btnExportToExcel.DisabledImageUrl = "..\\images\\Grid\\btn_exportToExcel.gif";
				this.cases.AddToolbarButton(this.btnExportToExcel);
			}

			// Show the advanced export only if it is enabled, and only once.
			if ((this.btnAdvExportToExcel == null) && (MaxData.IsAdvancedExportEnabled()))
			{
				// Uses the same ExportToExcel ID as the plain export button and passes a second
				// true argument to the client function.
				this.btnAdvExportToExcel = new MaxGridToolbarButton("ExportToExcel", "..\\images\\Grid\\btn_advExportToExcel.gif", m_StrResMgr.GetString("MNU_EXPORTTO_EXCEL_WITHFORMAT"), "ExportToExcel('Cases', 'true')");
				this.btnAdvExportToExcel.Disabled = false;
				this.btnAdvExportToExcel.DisabledImageUrl = "..\\images\\Grid\\btn_exportToExcel.gif";
				this.cases.AddToolbarButton(this.btnAdvExportToExcel);
			}

			// Create 'Export to Word' toolbar button
			if ((this.btnExportToWord == null) && (WordIntegrationEnabled()))
			{
				this.btnExportToWord = new MaxGridToolbarButton("ExportToWord", "..\\images\\Grid\\btn_exportToWord.gif", m_StrResMgr.GetString("MNU_OPEN_WORD"), "OpenWord()");
				this.btnExportToWord.Disabled = false;
				this.btnExportToWord.DisabledImageUrl = "..\\images\\Grid\\btn_exportToWord.gif";
				this.cases.AddToolbarButton(this.btnExportToWord);
			}
		}

		private bool WordIntegrationEnabled()
		{
			// A missing setting means off; a value Convert.ToBoolean cannot parse throws
			// FormatException.
			object tmp = System.Configuration.ConfigurationManager.AppSettings["EnableWordIntegration"];
			return (tmp!=null && Convert.ToBoolean(tmp as string));						
		}

		protected override void OnInit(EventArgs e)
		{
			// Loaded first because every string lookup on this page, starting with the menu names
			// below, goes through it. If the session holds no manager, the calls below throw
			// NullReferenceException.
			m_StrResMgr	= (StrResourceMgr)Session["StringResourceManager"];

			//	menu name, image path, object id
			AddMenu(new TopMenu(Server.HtmlEncode(m_StrResMgr.GetString( "MNU_CS_EDIT" )), "../images/header/dd/edit_ico.gif"));
			AddMenu(new TopMenu(Server.HtmlEncode(m_StrResMgr.GetString( "MNU_CS_VIEW" )), "../images/header/dd/view_ico.gif"));
			AddMenu(new TopMenu(Server.HtmlEncode(m_StrResMgr.GetString( "MNU_CS_SEARCH" )), "../images/header/dd/search_ico.gif"));
			AddMenu(new TopMenu(Server.HtmlEncode(m_StrResMgr.GetString( "MNU_CS_ACTIONS" )), "../images/header/dd/actions_ico.gif"));

			this.pageSectionName = m_StrResMgr.GetString("GEN_SHORTCUT_TITLE_CS");

			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// LoadCustomActions runs after base initialization and targets the menu list
			// ddmenulist3.
			base.OnInit(e);

			LoadCustomActions("ddmenulist3");
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.cases.SortCommand += new DataGridSortCommandEventHandler(this.cases_SortCommand);
			this.cases.PageIndexChanged += new DataGridPageChangedEventHandler(this.cases_PageIndexChanged);
			this.cases.RecPerPageChange += new System.EventHandler(this.cases_RecPerPageChange);
			this.cases.ColumnSetupChange += new System.EventHandler(this.cases_ColumnSetupChange);
			this.cases.FilterChange += new MaxGridBase.FilterChangeEventHandler(this.cases_FilterChange);
			this.PersonalizePostBack += new Valraria.Web.UI.MaxPage.PersonalizePostBackEventHandler(this.CSCases_PersonalizePostBack);
			this.MenuPostBack +=new MenuPostBackEventHandler(CSCases_MenuPostBack);
			this.cases.ToolbarButtonClick += new MaxGridBase.ToolbarButtonClickEventHandler(this.cases_ToolbarButtonClick);
		}

		//////////////////////////////////////////////////////////////////////////
		// Event handlers.
		//////////////////////////////////////////////////////////////////////////

		private void cases_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			// SortExpressionManager derives the new expression from the clicked column and the
			// current one, then the grid is refilled with it.
			SortExpressionManager sortExpMgr = new SortExpressionManager(e, SortExpression);
			SortExpression = sortExpMgr.SortExpression;
			FillGrid();
		}

		private void cases_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// Moves to the new page and clears slot 2 of the key manager before refilling.
			this.cases.CurrentPageIndex = e.NewPageIndex;
			KeyManager.Update( 2, "" );
			FillGrid();
		}

		private void cases_RecPerPageChange(object sender, System.EventArgs e)
		{
			// The grid is refilled first, then the page size is saved to preferences for later
			// requests.
			FillGrid();

			Common common = new Common();
			common.SaveGridSize(this, prefs, cases.PageSize);
		}

		private void cases_ColumnSetupChange(object sender, System.EventArgs e)
		{
			ColumnSetupSelection columns = new ColumnSetupSelection(this);
			// The choice is stored so FillGrid's ColumnSetupSelection lookup returns it, and a
			// fresh read is forced.
			columns.Put(ColumnSetupSelection.Grid.Cases, cases.CurrentColumnSetup);
			ForceReadFlag = true;
			FillGrid();
		}

		private void cases_FilterChange(object sender, string filterID)
		{
			// The Custom range flag follows the current deadline filter value.
			IsCustomRangeOn = (DateRangeFilter.Value == "Custom");
			// Changing the deadline while a custom search is shown switches the queue to My cases,
			// because ClearCustomSearch below drops the custom search.
			if (filterID==DateRangeFilterID && this.CSQueueFilter.Value==CUSTOM_SEARCH_DD_ID)
			{
					this.CSQueueFilter.Value=MYCASES_FILTER_VALUE;
			}
			ClearCustomSearch();
			// Both choices are stored so SetFilters restores them; SetFilters reapplies them
			// before the refill.
			Session["CurrentCSQueueFilter"] = this.CSQueueFilter.Value;
			Session["CurrentDateRangeFilter"] = this.DateRangeFilter.Value;

			SetFilters();
			FillGrid();
		}

		private void CSCases_PersonalizePostBack()
		{
			FillGrid();
		}

		private void cases_ToolbarButtonClick(object sender, string buttonID)
		{
			// Any toolbar click forces a fresh database read before refilling.
			SetFilters();
			ForceReadFlag = true;
			FillGrid();
		}

		//////////////////////////////////////////////////////////////////////////
		// Custom Search code.
		//////////////////////////////////////////////////////////////////////////

		private bool IsCustomSearchOn()
		{
			// A non-empty flag means a custom search is active.
			return !MaxData.IsNullOrIsEmpty(Session[CSCustomSearchFlag] as string);
		}

		private void ClearCustomSearch()
		{
			// Session.Add replaces existing values, so this empties both the flag and the stored
			// search string.
			Session.Add(CSCustomSearchFlag, string.Empty);
			Session.Add(SearchStringSessionID, string.Empty);
		}

		private void AddCustomSearchOption()
		{
			// Must have custom search flag otherwise do not add option.
			if (MaxData.IsNullOrIsEmpty(Session[CSCustomSearchFlag] as string))
				return;

			// Add the custom option to all abook entry list filter
			if (!this.CSQueueFilter.HasOption(CUSTOM_SEARCH_DD_ID))
			{
				// The option is added only when the filter lacks it; the filter is then set to it
				// in either case.
				Option clsOption = new Option(0, m_StrResMgr.GetString("GEN_CS_SEARCH"), CUSTOM_SEARCH_DD_ID);
				this.CSQueueFilter.AddOption(clsOption);				
			}
			this.cases.SetFilterValue(CSQueueFilterID, CUSTOM_SEARCH_DD_ID);
		}

		private string CustomSearchString(string originalSearchString)
		{
			// Merge rules: an empty original yields the stored string, and an empty stored string
			// yields the original. Identical strings are returned once. Otherwise both are ANDed,
			// so stored S and original O give AND(S, O).
			if (originalSearchString == "")
			{
				return Session[SearchStringSessionID] as string;
			}

			if ((Session[SearchStringSessionID] as string) == "")
				return originalSearchString;

			if (originalSearchString.CompareTo(Session[SearchStringSessionID] as string) == 0)
				return	originalSearchString;

			return	Search.AND(Session[SearchStringSessionID] as string, originalSearchString);
		}

		//////////////////////////////////////////////////////////////////////////
		// Menu and Menu item handlers.
		//////////////////////////////////////////////////////////////////////////

		private void ModifyFavoriteList(bool bIsAdd)
		{
			// Acts on a pending request whose mode and list key are left in session. A missing
			// value makes ToString throw, and the catches turn that into an empty string.
			ArrayList	selectedRecords = new ArrayList();
			string		modifyKeyMode	= "";
			string		modifyListKey	= "";
			
			// selection mode: selected, current, or all records
			try	{modifyKeyMode = Session["favoriteListModifyKeyMode"].ToString();	}	
			catch (Exception)	{modifyKeyMode = "";	}

			// key of the favorite list to be updated
			try	{modifyListKey = Session["favoriteListModifyListKey"].ToString();	}	
			catch (Exception)	{modifyListKey = "";	}

			// cleanup session
			try {Session.Remove("favoriteListModifyKeyMode");} catch {}
			// Both keys are removed so each request is acted on only once.
			try {Session.Remove("favoriteListModifyListKey");} catch {}
		
			// construct array list of selected customer service cases
			if (modifyKeyMode.CompareTo("SELECTED") == 0)
			{
				// SELECTED takes the grid's selection, CURRENT the current row key if any, and ALL
				// the session list of case keys; any other mode leaves the list empty.
				for (int index=0; index<cases.Selection.Count; index++)
				{
					selectedRecords.Add(cases.Selection[index].ToString());
				}
			}
			else if (modifyKeyMode.CompareTo("CURRENT") == 0)
			{
				if (cases.CurrentKey != "")
				{
					selectedRecords.Add(cases.CurrentKey);
				}
			}
			else if (modifyKeyMode.CompareTo("ALL") == 0) 
			{
				ArrayList	allListKeys = SessionVars.GetArrayListOfCSCaseKeys(Session);
				for (int index=0; index < allListKeys.Count; index++)
				{
					selectedRecords.Add(allListKeys[index].ToString());
				}
			}
		
			// update the favorite list
			if (0 < selectedRecords.Count &&
				0 < modifyListKey.Length)
			{
				// Nothing changes unless there is at least one record and a list key; a change
				// forces the next read from the database.
				FavoriteListAccess favListAccess = Master.CreateFavoriteListAccess(LoginString);
				if (bIsAdd)
				{
					favListAccess.AddEntriesToFavoriteList(modifyListKey, selectedRecords);
				}
				else
				{
					favListAccess.RemoveEntriesFromFavoriteList(modifyListKey, selectedRecords);
				}
				ForceReadFlag = true;
			}
		}

		private void CSCases_MenuPostBack(string menuId)
		{
			// Every command ends with FillGrid, so each case only sets state for that refill.
			switch (menuId)
			{
				case "EDIT_DELETE_CASE":
					DeleteEntries();
					break;

				case "ddSearchAll":
				case "ddSearch_CaseNumber":
				case "ddSearch_CaseOwner":
				case "ddSearch_Creator":
				case "ddSearch_LastModifiedDate":
				case "ddSearch_BasicFields":
				case "SEARCH_NOTES":
					// The search commands only flag a custom search; FillGrid then adds and
					// selects the custom search option.
					Session.Add(CSCustomSearchFlag, CUSTOM_SEARCH_DD_ID);
					break;

				case "ADDTO_FAVLIST":
					ModifyFavoriteList(true);
					break;
										
				case "REMFR_FAVLIST":
					ModifyFavoriteList(false);
					break;

				case "VIEW_FAVLIST":
					// Showing a favorite list restarts at the first page.
					cases.CurrentPageIndex = 0;
					break;

				case "ResolveCase":
				case "AssignCase":
				case "EscalateCase":
					// These case actions only need a forced reread.
					ForceReadFlag = true;
					break;

				case "MAKE_SELECTED_LIST_CURRENT":
					// Make current
					Common.MakeSelectedListCurrent(this, "cases", SearchStringSessionID, ScriptHolder, "ddmenucmd005");
					break;

				case "CLEAR_LIST":
					// GetData forces a database read when this flag is set.
					DoClearList = true;
					break;
			}
			FillGrid();
		}

		private void DeleteEntries()
		{
			// Requires delete rights. The grid's selection wins; only when nothing is selected is
			// the current row deleted, after which the current key is cleared.
			if (CurrentUser != null && CurrentUser.Rights.CustomerServiceDelete.Value)
			{
				if (cases.Selection.Count > 0)
				{
					for (int i = 0; i < cases.Selection.Count; i++)
					{
						DeleteEntry(cases.Selection[i] as string);
					}
				}
				else
				{
					if (cases.CurrentKey != "")
					{
						DeleteEntry(cases.CurrentKey);
						cases.SetCurrentKey("");
					}
				}
			}
		}

		private void DeleteEntry(string key)
		{
			// Initialize CSCaseAccess object if null
			if (caseAccess == null)
			{
				caseAccess = Master.CreateCSCaseAccess(LoginString);
				caseAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));
			}

			// The key leaves the selection before the delete. A case that cannot be found is
			// ignored, so the rest of a multi-row delete continues.
			cases.RemoveSelection(key);
			
			try
			{	
				caseAccess.Delete(key);
			}
			catch (MxFindObjectException)
			{}

			// Forces the next read from the database, and the session flag marks recent entries
			// for refresh.
			ForceReadFlag = true;
			Session["recentAbEntriesRefresh"] = bool.TrueString;
		}

		private void DisableMenus()
		{
			// Disable edit and view menus if no records
			if (cases.Items.Count == 0)
			{
				// An empty page disables the commands that act on rows, plus any extra commands
				// listed in MenusToDisable; the checks below are independent, so a command can be
				// disabled more than once.
				DisableMenuCommand("EDIT_DELETE_CASE");
				DisableMenuCommand("ddmenucmd005");
				DisableMenuCommand("ddmenucmd006");
				DisableMenuCommand("ddmenucmd007");
				DisableMenuCommand("ACTION_CREATEAPPT");
				DisableMenuCommand("ACTION_CREATETASK");
				DisableMenuCommand("EDIT__GLOBAL_EDIT");
				DisableMenuCommand("ACTION_MAKECALL");
				DisableMenuCommand("ACTION_RECVCALL");
				DisableMenuCommand("MAKE_SELECTED_LIST_CURRENT");
				DisableMenuCommand("CLEAR_LIST");
				
				if (MenusToDisable != null)
				{
					for (int i = 0; i < MenusToDisable.Count; i++)
					{
						DisableMenuCommand(MenusToDisable[i] as string);
					}
				}
			}

			// based on access rights
			if (!CurrentUser.Rights.CustomerServiceInsert.Value)
			{
				// Without insert rights both adding and the default entry are disabled; the
				// default entry also needs modify rights below.
				DisableMenuCommand("DEFAULT_ENTRY");
				DisableMenuCommand("EDIT_ADD_CASE");
			}

			if (!CurrentUser.Rights.CustomerServiceModify.Value)
			{
				DisableMenuCommand("DEFAULT_ENTRY");
			}
			if (!CurrentUser.Rights.CustomerServiceDelete.Value)
			{
				DisableMenuCommand("EDIT_DELETE_CASE");
			}
			if (!CurrentUser.Rights.CustomerServiceRead.Value)
			{
				DisableMenuCommand("EDIT_ADD_CASE");
				DisableMenuCommand("EDIT_DELETE_CASE");
				DisableMenuCommand("ddmenucmd005");
				DisableMenuCommand("ddmenucmd006");
				DisableMenuCommand("ddmenucmd007");
				DisableMenuCommand("VIEW_COLUMNSETUP");

				DisableMenuCommand("ddSearchAll");
				DisableMenuCommand("SEARCH_NOTES");

				DisableMenuCommand("DEFAULT_ENTRY");
				DisableMenuCommand("DEFAULT_NOTE");

				if (MenusToDisable != null)
				{
					for (int i = 0; i < MenusToDisable.Count; i++)
					{
						DisableMenuCommand(MenusToDisable[i] as string);
					}
				}
			}

			// Global edit needs the global edit right plus at least one of customer service modify
			// or the three UDF rights.
			if (!CurrentUser.Rights.AllowGlobalEdit.Value ||
				(!CurrentUser.Rights.CustomerServiceModify.Value &&
				!CurrentUser.Rights.UdfModify.Value &&
				!CurrentUser.Rights.UdfInsert.Value &&
				!CurrentUser.Rights.UdfDelete.Value))
			{
				DisableMenuCommand("EDIT__GLOBAL_EDIT");
			}
		}
	}
}
