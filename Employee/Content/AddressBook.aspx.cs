/*
 * Serves the address book grid page. On each request it resolves the user's startup search, reads
 * the column setup and entry rows through the data-access objects, sorts and binds them to abGrid,
 * and builds localized menus and a status line. OnInit takes the string resource manager from
 * session and wires the grid and menu events. Page_Load loads preferences and fills the grid on a
 * first request; on postbacks, handlers for sorting, paging, deleting and favorite-list edits
 * change state and call FillGrid again. GetData can keep the last table in the ASP.NET cache,
 * keyed per session, with a session flag tracking whether that entry is live.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Caching;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Valraria.Web;
using Valraria.Web.UI;
using Valraria.Data;
using RenvaZa;

namespace Valraria.Employee.Content
{
	/// <summary>
	/// Derives from MaxPage, whose inherited members (Master, LoginString, CurrentUser, StatusLine,
	/// the search-string helpers and DisableMenuCommand) are used throughout. Implementing
	/// IRequiresSessionState gives the handler read-write session access, which nearly every method
	/// here relies on.
	/// </summary>
	public class AddressBook : MaxPage, IRequiresSessionState
	{
		#region Modifier Constants
		/// <summary>
		/// Name of the hidden field that carries the sort expression between requests. Page_Load
		/// reads it from the request and SortRecords registers it again with the column actually
		/// used.
		/// </summary>
		private const string HiddenFieldForSorting = "abSortExpr";
		#endregion

        #region Added constants

        /// <summary>
        /// Prefix of the cache key. The session ID is appended, so each session gets its own cached
        /// table.
        /// </summary>
        private const string ABCacheKey = "_ABCacheKey";
        /// <summary>
        /// Session key of the flag that says whether this session's cached table was added and not
        /// yet removed. GetDataFromCache checks it before reading the cache.
        /// </summary>
        private const string IsABCachedSessionVar = "_IsABCached";


        /// <summary>
        /// Absolute lifetime, in minutes, of a cached table. AddDataToCache passes it with no
        /// sliding expiration, so reading the entry does not extend it.
        /// </summary>
        private int CACHE_EXPIRES_IN_MINUTES = 20;

        #endregion


        #region Form Variables

        /// <summary>
        /// Grid that shows the entries. FillGrid binds it, and InitializeComponent wires its
        /// events.
        /// </summary>
        protected Valraria.Web.UI.MaxGridBase abGrid;
        protected System.Web.UI.WebControls.PlaceHolder ActiveXHolder;
        /// <summary>
        /// These field names match the command ids that AddressBook_MenuPostBack switches on and
        /// that DisableMenus passes to DisableMenuCommand. SetInterfaceStrings fills their
        /// localized text.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_ADDCOMPANY;
        protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_ADDINDIVIDUAL;
        protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_ADDCONTACT;
        protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_ADDCOMPANYLEAD;
        protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_ADDINDIVIDUALLEAD;
        protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_ADDCONTACTLEAD;
        protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT__DELETE;
        protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT__GLOBAL_EDIT;
        protected System.Web.UI.HtmlControls.HtmlGenericControl DEFAULT_ENTRY;
        protected System.Web.UI.HtmlControls.HtmlGenericControl DEFAULT_NOTE;
        protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_TERRITORY_MANAGEMENT;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divBelowTM;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd008;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd009;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd010;
        protected System.Web.UI.HtmlControls.HtmlGenericControl MAKE_SELECTED_LIST_CURRENT;
        protected System.Web.UI.HtmlControls.HtmlGenericControl MOVE_SELECTED_CONTACT;
        protected System.Web.UI.HtmlControls.HtmlGenericControl VIEW_COLUMNSETUP;
        protected System.Web.UI.HtmlControls.HtmlGenericControl VIEW_FAVLIST;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ADDTO_FAVLIST;
        protected System.Web.UI.HtmlControls.HtmlGenericControl REMFR_FAVLIST;
        protected System.Web.UI.HtmlControls.HtmlGenericControl CLEAR_LIST;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd201;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd202;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd203;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd204;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd205;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd206;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd207;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd208;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd209;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd210;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd211;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd212;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd213;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd214;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd215;
        protected System.Web.UI.HtmlControls.HtmlGenericControl SEARCH_NOTES;
        protected System.Web.UI.HtmlControls.HtmlGenericControl SEARCH_DOCUMENTS;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_CREATEOPP;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_CREATECASE;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_MAKECALL;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_RECVCALL;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_TIMETASK;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_CREATEAPPT;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_CREATETASK;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_SCHEDULEACTIONPLAN;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_WRITEEMAIL;

        /// <summary>
        /// Hidden fields written for the client script: phone-call state, the applied sort
        /// expression, timer state and the column setup key in use.
        /// </summary>
        protected HtmlInputHidden hidContactSwitched;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidCurrentSortExpression;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidTimerStarted;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidCurrentColSetupKey;
        /// <summary>
        /// Container passed to Common.MakeSelectedListCurrent for the MAKE_SELECTED_LIST_CURRENT
        /// command.
        /// </summary>
        protected System.Web.UI.WebControls.Panel ScriptHolder;

		#endregion

		#region Class Variables

		/// <summary>
		/// Null until Page_Load reads the posted sort field, and a sort command replaces it.
		/// SortRecords falls back to a default column when it is empty or null.
		/// </summary>
		private string SortExpression = null;
		/// <summary>
		/// Created in LoadStartupSearchString on each load. FillGrid and DeleteEntry create it
		/// again on demand when it is null.
		/// </summary>
		private AbEntryAccess abAccess;
		/// <summary>
		/// Key of the chosen column setup. SetColumnSetup sets it to an empty string when there is
		/// none, and FillGrid then reads no data.
		/// </summary>
		private string CurrentColSetupKey;
		/// <summary>
		/// Set by SetColumnSetup and used by GetData to read rows, so FillGrid must call
		/// SetColumnSetup before GetData.
		/// </summary>
		private ColumnSetupAccess colsAccess;
		/// <summary>
		/// Loaded in Page_Load. FillGrid and abGrid_RecPerPageChange read it, and both run only
		/// after Page_Load has set it.
		/// </summary>
		private Preferences prefs;

        /// <summary>
        /// Set only when the startup view uses a search catalog; FormSearchCatalogSearchString
        /// depends on it being set.
        /// </summary>
        private SearchCatalogAccess searchCatalogAccess;

		/// <summary>
		/// The toolbar buttons start null for each page instance and are created in Page_Load.
		/// </summary>
		private MaxGridToolbarButton btnExportToExcel = null;
		private MaxGridToolbarButton btnExportToWord = null;
        private MaxGridToolbarButton btnAdvExportToExcel = null;
		/// <summary>
		/// Localized string source taken from session in OnInit. Every later lookup goes through it
		/// with -1 as the first argument.
		/// </summary>
		private RenvaZa.StrResourceMgr m_StrResMgr = null;

		#endregion

		#region Properties

		/// <summary>
		/// Strongly typed view of the request's profile. The cast throws if the configured profile
		/// is not a DefaultProfile.
		/// </summary>
		protected System.Web.Profile.DefaultProfile Profile
		{
			get
			{
			    return ((System.Web.Profile.DefaultProfile)this.Context.Profile);
			}
		}

		/// <summary>
		/// Strongly typed access to the application instance as ASP.global_asax.
		/// </summary>
		protected ASP.global_asax ApplicationInstance 
        {
            get { return ((ASP.global_asax)Context.ApplicationInstance); }
        }
		#endregion
        
        #region Event Handlers

		/// <summary>
		/// Runs after Page_Load and all postback events. Page_Load has already called
		/// LoadStartupSearchString, which handles the case of an existing default startup view and
		/// then sets the first-time flag to false. The first branch here covers a first visit with
		/// no default view.
		/// </summary>
		private void AddressBook_LoadComplete(object sender, System.EventArgs e)
        {
            abAccess = Master.CreateAbEntryAccess(LoginString);
            string strStartupView = abAccess.ReadDefaultStartupView();

            if (Session["openAddressBookFirstTime"].ToString().CompareTo("true") == 0 && abAccess.DefaultStartupViewExists() == false)
            {
                //  0 - "Show Address Book list as saved"
                //  1 - "Show last search"
                //  2 - "Show using search catalog"
                //  4 - "Force Choose startup setting"

                String style = "edge:raised;help:no;resizable:0;status:yes;scroll:no;dialogWidth:417px;dialogHeight:320px";
                // The script opens the startup-list dialog modally with windowmode=4 (the
                // force-choose code listed above). It calls menuAction('REFRESHLIST') only after
                // the dialog closes.
                LiteralControl javascriptStmt = new LiteralControl("<script>" + "window.showModalDialog('../Dialogs/AddressBook/StartupList/StartupList.aspx?windowmode=4', 'window', '" + style + "');" + "menuAction('REFRESHLIST');" + "</script>");
                this.Page.Controls.Add(javascriptStmt);
                // Clearing the flag keeps the dialog from being emitted again while the session
                // value stays false.
                Session["openAddressBookFirstTime"] = "false";
            }
            else if (Session["openAddressBookFirstTime"].ToString().CompareTo("true") == 0 &&
                abAccess.DefaultStartupViewExists() == true)
            {
                string defaultStartupViewOption = abAccess.ReadDefaultStartupViewOption();
                // For the two catalog options, the stored view is combined with the catalog's type
                // and lead filters. Any other option uses the stored view string as read.
                if(defaultStartupViewOption == "LASTSEARCHCATALOG" ||
                    defaultStartupViewOption == "SEARCHCATALOG")
                {
                    string searchCatalogKey = abAccess.ReadDefaultStartupViewSearchCatalogKey();

                    searchCatalogAccess = Master.CreateSearchCatalogAccess(LoginString);
                    strStartupView = FormSearchCatalogSearchString(searchCatalogKey, strStartupView);

                    if (strStartupView == "")
                    {
                        //  shows an empty list
                        strStartupView = "EQ(contactNumber,-444)";
                    }
                    // An empty OR() anywhere in the resulting string is replaced by a two-term OR
                    // on the address lines, so the expression never holds an OR with no terms.
                    if (strStartupView.Contains("OR()"))
                    {
                        strStartupView = strStartupView.Replace("OR()", 
                            "OR(EQ(ADDRESSLINE1, \"--zzzzzz--\"), EQ(ADDRESSLINE2, \"--zzzzzz--\"))");
                    }
                    
                }

                // The final search string is stored in session under _ab_SearchString, and a
                // client REFRESHLIST is queued.
                Session["_ab_SearchString"] = strStartupView;
                LiteralControl refreshStmt = new LiteralControl("<script>" + "menuAction('REFRESHLIST');" + "</script>");
                this.Page.Controls.Add(refreshStmt);
                Session["openAddressBookFirstTime"] = "false";
            }
            
        }

        /// <summary>
        /// Repeats the startup-view logic of the second branch in AddressBook_LoadComplete but
        /// emits no script. Page_Load calls it first, so the startup search string is already in
        /// session before FillGrid runs. It acts only on a first visit when a default startup view
        /// exists.
        /// </summary>
        private void LoadStartupSearchString()
        {
            abAccess = Master.CreateAbEntryAccess(LoginString);
            string strStartupView = abAccess.ReadDefaultStartupView();

            if (Session["openAddressBookFirstTime"].ToString().CompareTo("true") == 0 &&
                abAccess.DefaultStartupViewExists() == true)
            {
                string defaultStartupViewOption = abAccess.ReadDefaultStartupViewOption();
                if (defaultStartupViewOption == "LASTSEARCHCATALOG" ||
                    defaultStartupViewOption == "SEARCHCATALOG")
                {
                    string searchCatalogKey = abAccess.ReadDefaultStartupViewSearchCatalogKey();

                    searchCatalogAccess = Master.CreateSearchCatalogAccess(LoginString);
                    strStartupView = FormSearchCatalogSearchString(searchCatalogKey, strStartupView);

                    if (strStartupView == "")
                    {
                        //  shows an empty list
                        strStartupView = "EQ(contactNumber,-444)";
                    }
                    if (strStartupView.Contains("OR()"))
                    {
                        strStartupView = strStartupView.Replace("OR()", 
                            "OR(EQ(ADDRESSLINE1, \"--zzzzzz--\"), EQ(ADDRESSLINE2, \"--zzzzzz--\"))");
                    }
                    
                }

                // Clearing the flag here means neither startup branch in AddressBook_LoadComplete
                // runs for this request.
                Session["_ab_SearchString"] = strStartupView;
                Session["openAddressBookFirstTime"] = "false";
            }
        }

        /// <summary>
        /// Wraps searchString in the filters of the catalog whose key is given: an OR over the
        /// chosen entry types and a lead-status term, both joined to the search with AND. Example:
        /// with Company and Contact chosen, only NotLeadsOnly set, and search S, the result is
        /// AND(AND(OR(EQ(AbEntryType, "Company"), EQ(AbEntryType, "Contact")),
        /// EQ("LeadStatus","0")), S). An unknown key or an empty searchString returns searchString
        /// unchanged.
        /// </summary>
        private string FormSearchCatalogSearchString(string searchCatalogKey, string searchString)
        {
            string strCatalogSearchString = "";
            string strProcessedSearchString = "";
            string searchStringHybridOperator = "AND";

            // Only the first catalog in the returned list is used.
            SearchCatalogList searchCatalogList = searchCatalogAccess.ReadList(Search.KEY(searchCatalogKey));
            if (searchCatalogList != null && searchCatalogList.Count > 0)
            {
                SearchCatalog searchCatalog = searchCatalogList.Item(0);

                // Counts the chosen types. The OR wrapper is added only when at least one type is
                // chosen, so with none chosen the type filter stays empty.
                int orOperationCount = 0;
                if (searchCatalog.PropertyAbEntryCompany.Value)
                {
                    strCatalogSearchString += "EQ(AbEntryType, \"Company\")";
                    orOperationCount += 1;
                }
                if (searchCatalog.PropertyAbEntryIndividual.Value)
                {
                    if (strCatalogSearchString != "")
                    {
                        strCatalogSearchString += ", ";
                    }
                    strCatalogSearchString += "EQ(AbEntryType, \"Individual\")";
                    orOperationCount += 1; ;
                }
                if (searchCatalog.PropertyAbEntryContact.Value)
                {
                    if (strCatalogSearchString != "")
                    {
                        strCatalogSearchString += ", ";
                    }
                    strCatalogSearchString += "EQ(AbEntryType, \"Contact\")";
                    orOperationCount += 1;
                }
                if (orOperationCount > 0)
                {
                    strCatalogSearchString = "OR(" + strCatalogSearchString + ")";
                }

                // Key of the logged-in user from session, used only in the my-leads term.
                string strUserKey = ((User)Session["loggedInUser"]).Key;

                // The lead filter applies unless both NotLeadsOnly and LeadsOnly are set. The
                // first flag set, in the order NotLeadsOnly, LeadsOnly, MyLeadsOnly, picks the
                // term; with none set, no term is added.
                if (!searchCatalog.PropertyAbEntryNotLeadsOnly.Value || !searchCatalog.PropertyAbEntryLeadsOnly.Value)
                {
                    if (searchCatalog.PropertyAbEntryNotLeadsOnly.Value)
                    {
                        strProcessedSearchString = "EQ(\"LeadStatus\",\"0\")";
                    }
                    else if (searchCatalog.PropertyAbEntryLeadsOnly.Value)
                    {
                        strProcessedSearchString = "EQ(\"LeadStatus\",\"1\")";
                    }
                    else if (searchCatalog.PropertyAbEntryMyLeadsOnly.Value)
                    {
                        strProcessedSearchString = "AND(EQ(\"LeadStatus\",\"1\"), EQ(\"AccountManager\"," + strUserKey + "))";
                    }
                }
            }

            // The join depends on which parts are non-empty. With both filters the result is
            // AND(AND(types, lead), search); with one filter it is AND(filter, search).
            if (strCatalogSearchString != "" && strProcessedSearchString != "")
            {
                if (searchString != "")
                {
                    searchString = searchStringHybridOperator + "(" + searchStringHybridOperator + "(" +
                    strCatalogSearchString + ", " + strProcessedSearchString + "), " + searchString + ")";
                }
            }
            else if (searchString != "" && strCatalogSearchString != "")
            {
                searchString = searchStringHybridOperator + "(" +  strCatalogSearchString
                    + ", " + searchString + ")";
            }
            else if (searchString != "" && strProcessedSearchString != "")
            {
                searchString = searchStringHybridOperator + "(" +  strProcessedSearchString
                    + ", " + searchString + ")";
            }

            return searchString;
        }

		/// <summary>
		/// Runs on every request. It resolves the startup search, reads the sort field and
		/// preferences, localizes menus and client strings, and fills the grid only on a first
		/// request. It then adds toolbar buttons, custom hooks and the territory-management switch.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			Trace.Write("AB: LOAD START");
            LoadStartupSearchString();

			// A missing field gives null, which Convert.ToString passes through unchanged;
			// SortRecords treats null like an empty string.
			if(Request[HiddenFieldForSorting] != "")
				SortExpression = System.Convert.ToString(Request[HiddenFieldForSorting]);
			else
				SortExpression = "";
			prefs = new Preferences(this);

            prefs.Load(Master, LoginString, CurrentUser, false);
			// The grid size comes from the loaded preferences, so prefs.Load must run first.
			new Common().SetGridSize(base.PageID, abGrid, prefs);

			SetInterfaceStrings();
			
			// Each row pairs a client-side variable name with the resource key whose localized
			// text it receives. The pairs go to JSStringBuilder, and the result is registered once
			// under a fixed script key.
			string[,] JSStrings = 
				{
					{ "JSS_MsgConfirmDelEntries", "MSG_CONFIRM_DEL_ENTRIES"}, 
					{ "JSS_MsgConfirmDelEntry", "MSG_CONFIRM_DEL_ENTRY"},
					{ "JSS_MsgDelEntrySelNone", "MSG_DEL_ENTRY_SEL_NONE"},
					{ "JSS_MsgEmailNotSetupProfile", "MSG_EMAIL_NOT_SETUP_PROFILE"},
					{ "JSS_SearchByLName", "GEN_QSEARCH_FLD_LNAME"},
					{ "JSS_SearchByFName", "GEN_QSEARCH_FLD_FNAME"},
					{ "JSS_SearchByCompany", "GEN_QSEARCH_FLD_COMPANY"},
					{ "JSS_SearchByEmail", "GEN_QSEARCH_FLD_EMAIL"},
					{ "JSS_SearchByCity", "GEN_QSEARCH_FLD_CITYTOWN"},
					{ "JSS_SearchByState", "GEN_QSEARCH_FLD_STATE"},
					{ "JSS_SearchByZip", "GEN_QSERACH_FLD_ZIP"},
					{ "JSS_SearchByID", "GEN_QSEARCH_FLD_ID"},
					{ "JSS_SearchByPhone", "GEN_QSEARCH_FLD_PHONE"},
					{ "JSS_SearchByAddr1", "GEN_QSEARCH_FLD_ADDR1"},
					{ "JSS_SearchByAddr2", "GEN_QSEARCH_FLD_ADDR2"},
					{ "JSS_SearchByLastModifiedDate", "GEN_QSEARCH_FLD_LAST_MODIFIED_DATE"},
					{ "JSS_SearchByNotModifiedSince", "GEN_QSEARCH_FLD_NOT_MODIFIED_SINCE"},
					{ "JSS_SearchByFullReadAccess", "GEN_QSEARCH_FLD_FULLREAD_ACCESS"}
				};
			JSStringBuilder jStrBuilder = new JSStringBuilder(JSStrings);
			Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__JSSTRING_SCRIPT__", jStrBuilder.GetGeneratedString(m_StrResMgr, true));
			
			// Hidden field holding the localized status label followed by a colon and a space.
			Page.RegisterHiddenField("StatusLineLabel", m_StrResMgr.GetString(-1, "GEN_OPPT_STATUS") + ": ");

			// On postbacks, the grid events and menu handlers call FillGrid themselves.
			if (!Page.IsPostBack)
				FillGrid();
			
			// Embeds a client-side object only when Word integration or advanced export is
			// enabled.
			if (WordIntegrationEnabled() || MaxData.IsAdvancedExportEnabled())
				ActiveXHolder.Controls.Add(new LiteralControl("<object id=\"MaThinIEActiveX\" classid=\"clsid:DD3F0167-1D1A-4898-9F3C-56D726C1D7A0\" codebase=\"..\\MaThinIEActiveX.ocx#Version=10,5,1905,961\" width=\"1px\" height=\"1px\"></object>"));

			// Reflects whether the session marks a phone call in progress; a missing value counts
			// as no call.
			if (Session["__phoneCallInProgress"] != null && (bool)Session["__phoneCallInProgress"] == true)
				hidContactSwitched.Value = "phoneCalled";
			else
				hidContactSwitched.Value = "phoneOver";

			// Copied only when set. The as-cast yields null for a value that is not a string.
			if (Session["__timerStarted"] != null)
				hidTimerStarted.Value = Session["__timerStarted"] as string;

			#region "Export to Excel" and "Export to Word" button randering
			// On a first request FillGrid has already run, so CurrentColumnSetup reflects
			// SetColumnSetup. An empty setup hides the export button.
			if (btnExportToExcel == null)
			{
				btnExportToExcel = new MaxGridToolbarButton("ExportToExcel", "..\\images\\Grid\\btn_exportToExcel.gif", m_StrResMgr.GetString(-1, "MNU_EXPORTTO_EXCEL"), "ExportToExcel('Address Book')");
				btnExportToExcel.Disabled = false;
				btnExportToExcel.DisabledImageUrl = @"..\images\Grid\btn_exportToExcel.gif";
				abGrid.AddToolbarButton(btnExportToExcel);
				if (abGrid.CurrentColumnSetup == "")
					btnExportToExcel.Visible = false;
			}

            // Created only when advanced export is enabled. It calls the same client function with
            // a second argument of 'true'.
            if (btnAdvExportToExcel == null && MaxData.IsAdvancedExportEnabled())
            {
                btnAdvExportToExcel = new MaxGridToolbarButton("AdvExportToExcel", "..\\images\\Grid\\btn_advExportToExcel.gif", m_StrResMgr.GetString(-1, "MNU_EXPORTTO_EXCEL_WITHFORMAT"), "ExportToExcel('Address Book', 'true')");
				btnAdvExportToExcel.Disabled = false;
				btnAdvExportToExcel.DisabledImageUrl = @"..\images\Grid\btn_advExportToExcel.gif";
				abGrid.AddToolbarButton(btnAdvExportToExcel);
				if (abGrid.CurrentColumnSetup == "")
					btnAdvExportToExcel.Visible = false;
			}
            
            // The Word button has no column-setup check and is shown whenever Word integration is
            // on.
            if (btnExportToWord == null && WordIntegrationEnabled())
			{
				btnExportToWord = new MaxGridToolbarButton("ExportToWord", "..\\images\\Grid\\btn_exportToWord.gif", m_StrResMgr.GetString(-1, "MNU_OPEN_WORD"), "OpenWord()");
				btnExportToWord.Disabled = false;
				btnExportToWord.DisabledImageUrl = @"..\images\Grid\btn_exportToWord.gif";
				abGrid.AddToolbarButton(btnExportToWord);
			}
			#endregion

			CheckOldCustomHook();

			// When the edition has no territory management, both the menu item and the element
			// below it are hidden.
			if (Editions.isTerritoryManagementAvailable(Session) == false ) 
			{
				EDIT_TERRITORY_MANAGEMENT.Visible = false;
				divBelowTM.Visible = false;			
			}			

            Trace.Write("AB: LOAD END");
		}

        /// <summary>
        /// True only when the EnableWordIntegration app setting reads as true; a missing setting
        /// gives false. Text other than true or false (in any case, with surrounding spaces
        /// allowed) makes Convert.ToBoolean throw a FormatException.
        /// </summary>
        private bool WordIntegrationEnabled()
		{
			object wordIntegrationObj = ConfigurationManager.AppSettings["EnableWordIntegration"];

			if (wordIntegrationObj != null && Convert.ToBoolean(wordIntegrationObj as string) == true)
				return true;
			else
				return false;
		}

		/// <summary>
		/// Sets the visible text of each menu control from resource keys. Three action items get a
		/// trailing ellipsis.
		/// </summary>
		private void SetInterfaceStrings()
		{
			// This is the web dropdown menu control.
			EDIT_ADDCOMPANY.InnerText 				= m_StrResMgr.GetString(-1, "MNU_ABOOK_ADD_CO");
			EDIT_ADDINDIVIDUAL.InnerText			= m_StrResMgr.GetString(-1, "MNU_ABOOK_ADD_IND");
			EDIT_ADDCONTACT.InnerText				= m_StrResMgr.GetString(-1, "MNU_ABOOK_CONTACT_FOR");
			EDIT_ADDCOMPANYLEAD.InnerText			= m_StrResMgr.GetString(-1, "MNU_ABOOK_ADD_CO_LEAD");
			EDIT_ADDINDIVIDUALLEAD.InnerText		= m_StrResMgr.GetString(-1, "MNU_ABOOK_ADD_IND_LEAD");
			EDIT_ADDCONTACTLEAD.InnerText			= m_StrResMgr.GetString(-1, "MNU_ABOOK_ADD_CONTACT_LEAD");
			EDIT__DELETE.InnerText					= m_StrResMgr.GetString(-1, "MNU_DEL_SEL_ENTRIES");
			EDIT__GLOBAL_EDIT.InnerText				= m_StrResMgr.GetString(-1, "MNU_GLOBAL_EDIT");
			DEFAULT_ENTRY.InnerText					= m_StrResMgr.GetString(-1, "MNU_DEFAULT_ENTRY");
			DEFAULT_NOTE.InnerText					= m_StrResMgr.GetString(-1, "MNU_DEFAULT_NOTE");
			EDIT_TERRITORY_MANAGEMENT.InnerText 	= m_StrResMgr.GetString(-1, "MNU_ABOOK_TERRITORY_MGMT");
			ddmenucmd008.InnerText					= m_StrResMgr.GetString(-1, "MNU_SEL_ALL_CURR_PAGE");
			ddmenucmd009.InnerText					= m_StrResMgr.GetString(-1, "MNU_DISSELECT_ALL");
			ddmenucmd010.InnerText					= m_StrResMgr.GetString(-1, "MNU_INV_SEL_CURR_PAGE");		
			MOVE_SELECTED_CONTACT.InnerText			= m_StrResMgr.GetString(-1, "MNU_MOVE_SELECTEC_CONTACT");
			
			MAKE_SELECTED_LIST_CURRENT.InnerText	= m_StrResMgr.GetString(-1, "MNU_EDIT_MAKE_SELECTED_LIST_CURRENT");

			VIEW_COLUMNSETUP.InnerText				= m_StrResMgr.GetString(-1, "MNU_COL_SETUP");
			VIEW_FAVLIST.InnerText					= m_StrResMgr.GetString(-1, "MNU_FAV_LISTS");
			ADDTO_FAVLIST.InnerText					= m_StrResMgr.GetString(-1, "MNU_ADD_TO_FAV_LIST");
			REMFR_FAVLIST.InnerText					= m_StrResMgr.GetString(-1, "MNU_REMOVE_FROM_FAV_LIST");
			CLEAR_LIST.InnerText					= m_StrResMgr.GetString(-1, "MNU_VIEW_CLEAR_LIST");

			ddmenucmd201.InnerText					= m_StrResMgr.GetString(-1, "MNU_ALL_FIELDS");
			ddmenucmd202.InnerText					= m_StrResMgr.GetString(-1, "MNU_ABOOK_LNAME");
			ddmenucmd203.InnerText					= m_StrResMgr.GetString(-1, "MNU_ABOOK_FNAME");
			ddmenucmd204.InnerText					= m_StrResMgr.GetString(-1, "MNU_ABOOK_CO");
			ddmenucmd205.InnerText					= m_StrResMgr.GetString(-1, "MNU_ABOOK_EMAIL");
			ddmenucmd206.InnerText					= m_StrResMgr.GetString(-1, "MNU_ABOOK_CITY");
			ddmenucmd207.InnerText					= m_StrResMgr.GetString(-1, "MNU_ABOOK_STATE");
			ddmenucmd208.InnerText					= m_StrResMgr.GetString(-1, "MNU_ABOOK_ZIP");
			ddmenucmd209.InnerText					= m_StrResMgr.GetString(-1, "MNU_ABOOK_ID");
			ddmenucmd210.InnerText					= m_StrResMgr.GetString(-1, "MNU_ABOOK_PHONE");
			ddmenucmd211.InnerText					= m_StrResMgr.GetString(-1, "MNU_ABOOK_ADDR_LINE1");
			ddmenucmd212.InnerText					= m_StrResMgr.GetString(-1, "MNU_ABOOK_ADDR_LINE2");
			ddmenucmd213.InnerText					= m_StrResMgr.GetString(-1, "MNU_LAST_MODIFIED_DATE");
			ddmenucmd214.InnerText					= m_StrResMgr.GetString(-1, "MNU_NOT_MODIFIED_SINCE");
			ddmenucmd215.InnerText					= m_StrResMgr.GetString(-1, "MNU_ABOOK_ACCESS");

			SEARCH_NOTES.InnerText					= m_StrResMgr.GetString(-1, "MNU_SEARCH_NOTES");
			SEARCH_DOCUMENTS.InnerText				= m_StrResMgr.GetString(-1, "MNU_SEARCH_DOCS");

			ACTION_CREATEOPP.InnerText				= m_StrResMgr.GetString(-1, "MNU_CREATE_OPP");
			ACTION_CREATECASE.InnerText				= m_StrResMgr.GetString(-1, "MNU_CREATE_CS_CASE");
			ACTION_CREATEAPPT.InnerText				= m_StrResMgr.GetString(-1, "MNU_SCHE_MEETING");
			ACTION_CREATETASK.InnerText				= m_StrResMgr.GetString(-1, "MNU_SCHE_TODO");
			ACTION_WRITEEMAIL.InnerText				= m_StrResMgr.GetString(-1, "MNU_WRITE_EMAIL");
			ACTION_MAKECALL.InnerText				= m_StrResMgr.GetString(-1, "MNU_AB_MAKECALL") + "...";
			ACTION_RECVCALL.InnerText				= m_StrResMgr.GetString(-1, "MNU_AB_RECVCALL") + "...";
			ACTION_TIMETASK.InnerText				= m_StrResMgr.GetString(-1, "MNU_TIMETASK") + "...";
			ACTION_SCHEDULEACTIONPLAN.InnerText		= m_StrResMgr.GetString(-1, "MNU_SCHEDULE_ACTIONPLAN");
		}

		/// <summary>
		/// Loads the user's column setups and chooses one for the grid. With no setups the key is
		/// left empty and the grid is untouched. Otherwise ColumnSetupSelection supplies the key,
		/// given the named default view, and a non-empty key loads the grid's setup list, current
		/// setup and column list.
		/// </summary>
		private void SetColumnSetup()
		{
			colsAccess = (ColumnSetupAccess)Master.CreateColumnSetupAccess(LoginString);
			// The sorted user list comes from session.
			colsAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
			Trace.Write("ReadAbEntryColumnSetupList ...");
			ColumnSetupList colsList = colsAccess.ReadAbEntryColumnSetupList();
			if (colsList == null || colsList.Count == 0)
			{
				CurrentColSetupKey = "";
				return;
			}
			Trace.Write("GetColumnSetupKey ...");
			ColumnSetupSelection cs = new ColumnSetupSelection(this);

			CurrentColSetupKey = cs.Get(ColumnSetupSelection.Grid.AddressBook,
				"*Default Address Book View");
			
			if ((colsList != null) && CurrentColSetupKey != "")
			{
				Trace.Write("ColList assignment ...");
				abGrid.ColumnSetupList = colsList;
				abGrid.CurrentColumnSetup = CurrentColSetupKey;
				abGrid.ColumnList = (ColumnList)colsAccess.ReadColumnList(CurrentColSetupKey, true);
			}

			Trace.Write("SetColumnSetup ended.");
		}
		
		/// <summary>
		/// Central refresh: it checks read rights, chooses the column setup, builds the search
		/// string and record limit, and reads the table through GetData. It then sorts, binds and
		/// describes the table. Without read rights the grid shows access denied and menus are
		/// disabled, but the status line field is not registered.
		/// </summary>
		private void FillGrid()
		{
			Trace.Write("FillGrid() start...");

			DoResetSearchString = true;
			string searchString = "";
			string currentKey = abGrid.CurrentKey;
			DataTable tblEntries = null;
			// Default limit of 500 rows. A favorite list can lift it to -1, and a saved preference
			// or a long LIST can replace it.
			int maxRecordsToReturn = 500;

			bool UseCache = false;

			Trace.Write(m_StrResMgr.GetString(-1, "GEN_ABOOK_CHK_ACCESS"));

			if (!CurrentUser.Rights.AbEntryRead.Value)
			{
				abGrid.AccessDenied = true;
				DisableMenus();
				return;
			}

			if (abAccess == null)
				abAccess = (AbEntryAccess)Master.CreateAbEntryAccess(LoginString);

			Trace.Write(m_StrResMgr.GetString(-1, "GEN_ABOOK_CHK_ACCESS"));
			SetColumnSetup();

			if (CurrentColSetupKey != "")
			{
				Trace.Write(m_StrResMgr.GetString(-1, "GEN_ABOOK_PREPARE_SEARCH_STR"));
				searchString = GetSearchString();
				string appSetting = System.Configuration.ConfigurationManager.AppSettings["ReturnEntireFavoriteList"];
				// FLIST with ReturnEntireFavoriteList set to true (in any case) takes the first
				// branch. Otherwise the MaximumRecordsReturned preference, when present, must
				// parse as an integer.
				if (searchString.StartsWith("FLIST(") && appSetting != null && appSetting.ToLower().CompareTo("true") == 0) // Return all records in the list
					maxRecordsToReturn = -1;
				else if (prefs.GetSetting("MaximumRecordsReturned") != null)
					maxRecordsToReturn = int.Parse(prefs.GetSetting("MaximumRecordsReturned").StringValue.Value);

              
				try
				{
					
					// Caching is off unless CacheABEntries is set. Non-boolean text makes
					// Convert.ToBoolean throw, and the catch below reports that in the status
					// line.
					object cacheABquery = ConfigurationSettings.AppSettings["CacheABEntries"];

					if (cacheABquery != null)
						UseCache = Convert.ToBoolean(cacheABquery);

					if (CurrentUser.Rights.AbEntryRead.Value)
					{

						//If it is List, readview will max out at 500 records.  This will cut out a large of list that could have thousands of hits.
						if (searchString.StartsWith("LIST("))
						{
						    //grab the record ID's
							string recordIDs = searchString;
							// Example: LIST(k1,k2,k3) becomes k1,k2,k3, which splits into 3 keys.
							// With a limit of 500 and 620 keys, the limit rises to 620 so no
							// listed entry is cut. Every closing parenthesis is removed, not only
							// the last one.
							recordIDs = recordIDs.Replace("LIST(", "");
							recordIDs = recordIDs.Replace(")", "");
                            int recordIDCount = recordIDs.Split(',').Length; //don't need unique for this.... could potentially pass in the same key twice on accident
							if (recordIDCount > maxRecordsToReturn)
								maxRecordsToReturn = recordIDCount;
						}
						
						bool ForceDBRead = false;

						// With caching on, a false result from base.CompareSearchString bypasses
						// the cached table.
						if(UseCache && ! base.CompareSearchString(searchString))
						{
							ForceDBRead = true;
						}

						Trace.Write("Getting data (ForceDBRead=" + ForceDBRead + ") ...");


						// With no search string stored in session, an AND of two -444 equality
						// tests replaces the search, and a database read is forced.
						if (Session[base.SearchStringSessionID]==null)
						{
							searchString = Search.AND(Search.EQ("ClientID", "-444"), Search.EQ("ContactNumber", "-444"));
							ForceDBRead = true;
						}

						tblEntries = GetData(CurrentColSetupKey,
							searchString,
							maxRecordsToReturn,
							UseCache,
							ForceDBRead);

						// The column setup key, search string and limit actually used are kept in
						// a hidden field and in session.
						hidCurrentColSetupKey.Value = CurrentColSetupKey;

						Session["__currSearchStr"] = searchString;
						Session["__currMaxRecords"] = maxRecordsToReturn;

						// The recent-entry marker is removed once a read has completed.
						if (Session["__RecentEntryAdded"] != null)
						{
							Session.Remove("__RecentEntryAdded");
						}
					}
				}
				catch (Exception e)
				{
					// The failing search string is HTML-encoded into an HTML comment in the
					// response. The status line gets the localized prefix plus the exception
					// message and any inner message.
					Response.Write("<!-- Search String: " + Server.HtmlEncode(searchString) + "-->");
					StatusLine = m_StrResMgr.GetString(-1, "MSG_ABOOK_EXP_READING") + e.Message;
					if (e.InnerException != null)
						StatusLine += "InnerMessage: " + e.InnerException.Message;
				}
			}
			else
				StatusLine = m_StrResMgr.GetString(-1, "MSG_ABOOK_NO_COLUMN_FOUND");
			
			// A null table, from an error or a missing column setup, leaves the grid unbound.
			if (tblEntries != null)
			{
				Trace.Write(m_StrResMgr.GetString(-1, "GEN_ABOOK_SORTING"));
				abGrid.TypeIcons = TypeIcons();
				
				// Set before sorting, so the view compares strings with exact case.
				tblEntries.CaseSensitive = true;
				SortRecords(tblEntries);
				abGrid.DataSource = tblEntries.DefaultView;
				HiliteEntry(tblEntries, abGrid, 1);
                
				Trace.Write(m_StrResMgr.GetString(-1, "GEN_ABOOK_BINDING"));
				abGrid.DataBind();
				
				// Column headers, in the grid's column-list order, are stored in session.
				ArrayList gridColumnNameList = new ArrayList();
				foreach (Valraria.Data.Column aColumn in abGrid.ColumnList.Values)
					gridColumnNameList.Add(((object)aColumn.Header).ToString());

				Session["__currColNameList"] = gridColumnNameList;

				abGrid.ResetCurrentRow(SortExpression);
				
				// Selections are kept only for LIST searches; any other search clears them.
				if (searchString.StartsWith("LIST(") == false)
					abGrid.RemoveSelections();
				

				base.ResetSearchString(tblEntries);
	
				StatusLine = PrepareStatusLine(tblEntries);
			}
			else
			{
				// A message already set by the catch or by GetData is kept; only an empty status
				// line gets the no-record text.
				if (StatusLine == "")
					StatusLine = m_StrResMgr.GetString(-1, "MSG_ABOOK_NO_RECORD_FOUND");
			}

			// Runs after binding, because DisableMenus checks the bound row count.
			this.DisableMenus();
			
			Page.RegisterHiddenField("StatusLineText", StatusLine);
			Trace.Write("FillGrid ended.");
		}

		/// <summary>
		/// Applies the sort to the table's default view. With no expression, the third column is
		/// used when there are more than two columns, else the first: columns A, B, C, D sort on C,
		/// while A, B sort on A. If setting the sort throws, as for a column that no longer exists,
		/// the same default is applied. The applied expression and the chosen column go to hidden
		/// fields.
		/// </summary>
		private void SortRecords(DataTable tblEntries)
		{
			if (SortExpression == "" || SortExpression == null)
			{
			    int Index = tblEntries.Columns.Count > 2 ? 2 : 0;
			    SortExpression = tblEntries.Columns[Index].ColumnName;
			}

			string sortExpr = "";
			try
			{
				// Any DATA in the resolved expression is replaced by SORT before it is applied.
				sortExpr = MaxGridBase.GetRealSortExpression(tblEntries, SortExpression).Replace("DATA", "SORT");
				tblEntries.DefaultView.Sort = sortExpr;
			}
			catch
			{
				int Index = tblEntries.Columns.Count > 2 ? 2 : 0;
				SortExpression = tblEntries.Columns[Index].ColumnName;
				
				sortExpr = MaxGridBase.GetRealSortExpression(tblEntries, SortExpression).Replace("DATA", "SORT");
				tblEntries.DefaultView.Sort = sortExpr;
			}

			hidCurrentSortExpression.Value = sortExpr;
			Page.RegisterHiddenField(HiddenFieldForSorting, SortExpression);
		}

		/// <summary>
		/// Registers client hooks for opening and for adding entries when the HookAddressBook and
		/// HookAddressBookAdd settings are non-empty. Each hook reads optional _Width and _Height
		/// settings, defaulting to 750 by 560 when missing or empty. Each script block is
		/// registered only once per page.
		/// </summary>
		private void CheckOldCustomHook()
		{
			string hookPath = "";
			string width = "750";
			string height = "560";

			string hookName = "HookAddressBook";
			if (ConfigurationSettings.AppSettings[hookName] != null && ConfigurationSettings.AppSettings[hookName] != "")
			{
				hookPath = ConfigurationSettings.AppSettings[hookName];
				width = ConfigurationSettings.AppSettings[hookName + "_Width"];
				height = ConfigurationSettings.AppSettings[hookName + "_Height"];

				if (width == null || width == "")
					width = "750";
				if (height == null || height == "")
					height = "560";
				if (!this.Page.IsClientScriptBlockRegistered("openEntryHookScript"))
					this.RegisterClientScriptBlock("openEntryHookScript",
						String.Format(@"<script defer>RegisterOpenEntryHook ( ""{0}"", ""{1}"", ""{2}"" );</script>", hookPath, width, height));
			}

			hookName = "HookAddressBookAdd";
			if (ConfigurationSettings.AppSettings[hookName] != null && ConfigurationSettings.AppSettings[hookName] != "")
			{
				hookPath = ConfigurationSettings.AppSettings[hookName];
				width = ConfigurationSettings.AppSettings[hookName + "_Width"];
				height = ConfigurationSettings.AppSettings[hookName + "_Height"];

				if (width == null || width == "")
					width = "750";
				if (height == null || height == "")
					height = "560";
				if (!this.Page.IsClientScriptBlockRegistered("addEntryHookScript"))
					this.RegisterClientScriptBlock("addEntryHookScript",
						String.Format(@"<script defer>RegisterAddEntryHook ( ""{0}"", ""{1}"", ""{2}"" );</script>", hookPath, width, height));
			}
		}

		/// <summary>
		/// Override used by the base page: a KEY search on the key of a newly constructed AbEntry.
		/// </summary>
		protected override string ClearingSearchString()
		{
			return Search.KEY((new AbEntry()).Key);
		}

		/// <summary>
		/// Returns the rows for a column setup and search, either from this session's cached table
		/// or from the database. A pending clear-list forces a database read, and
		/// base.HandleClearView may rewrite the search first. The cache is consulted only when
		/// UseCache is set and no read is forced. A miss falls through to the database, and with
		/// caching on, the new table replaces the cached one.
		/// </summary>
		private DataTable GetData(string ColumnSetupKey, string SearchString, int MaximumRecords, bool UseCache, bool ForceDBRead)
		{
			DataTable dataFromCache = null;

			if(DoClearList)
				ForceDBRead = true;
			SearchString = base.HandleClearView(SearchString);

			if( UseCache && ! ForceDBRead )
				dataFromCache = GetDataFromCache();
			
			if( ! UseCache || dataFromCache == null || ForceDBRead ) 
			{
                if (SearchString.StartsWith("List(")) // The search string may arrive as "List(", which the view read would not recognize.
                    SearchString = SearchString.Replace("List(", "LIST(");

				System.DateTime startTimeNow = DateTime.Now;
				try 
				{
					// The search string is echoed, HTML-encoded, inside an HTML comment before the
					// read.
					Response.Write("<!-- Search String: " + Server.HtmlEncode(SearchString) + "-->");
					dataFromCache = colsAccess.ReadAbEntryView(ColumnSetupKey, SearchString, MaximumRecords, MaxData.GetPortalCultureString(this), MaxData.GetUsersAndGroupsHashForGrids(this, colsAccess));
					// The access object used for the read is kept in session.
					Session["__currColsAccess"] = colsAccess;
				}
				catch (MxValidMergeFieldException err)
				{
					// An invalid merge field in the column setup becomes a status message and an
					// alert, and null is returned. Other exceptions reach the catch in FillGrid.
					StatusLine = string.Format( m_StrResMgr.GetString(-1, "GEN_CS_EXP_INVALID_COLUMN"), err.ErrorMessage + err.ErrorDetail );
					SessionVars.Alert( this, m_StrResMgr.GetString(-1, "MSG_InvalidColumnSetup"));
					dataFromCache = null;
				}
				System.DateTime endTimeNow = DateTime.Now;

				// Elapsed read time in whole milliseconds, truncated by the int cast.
				DEBUG_DBReadTimeInMilliseconds = (int)(endTimeNow - startTimeNow).TotalMilliseconds;

				if( UseCache )
					AddDataToCache(dataFromCache);
			}
			return dataFromCache;
		}

		/// <summary>
		/// Stores the table for this session with an absolute expiry and a removal callback, then
		/// sets the session flag. The old entry is removed first because Cache.Add leaves an
		/// existing item under the same key in place. The flag is set after Add because removing
		/// the old entry can run RemovedCallback, which clears it.
		/// </summary>
		private void AddDataToCache( DataTable aTable)
		{
			// Remove old cache..
			Cache.Remove( ABCacheKey + Session.SessionID );
			
			Cache.Add( ABCacheKey + Session.SessionID, 
				aTable, 
				null,  
				DateTime.Now.AddMinutes( CACHE_EXPIRES_IN_MINUTES ) ,  
				TimeSpan.Zero, 
				CacheItemPriority.Normal ,
				new CacheItemRemovedCallback(RemovedCallback));

			Session[IsABCachedSessionVar]=true;
		
		}
		
		/// <summary>
		/// Called by the cache when this session's table expires or is removed. It clears the
		/// session flag, so GetDataFromCache returns null and the next read goes to the database.
		/// </summary>
		public void RemovedCallback(string k, object v, CacheItemRemovedReason r) 
		{
			Session[IsABCachedSessionVar] = false;
			Cache.Remove( k );
		}
		
		/// <summary>
		/// Returns null when this session has not stored a table or the flag was cleared, so the
		/// caller falls back to a database read. The cache key combines a fixed string with the
		/// session ID, so the table returned is the last one this session stored under it.
		/// </summary>
		private DataTable GetDataFromCache()
		{
			if( Session[IsABCachedSessionVar]==null )
				return null;

			if (Convert.ToBoolean(Session[IsABCachedSessionVar])==true) 
			{
				// Cache.Get returns null if the entry is gone while the flag is still true, and
				// the caller treats that as a miss too.
				return (DataTable)Cache.Get(ABCacheKey + Session.SessionID);
			}
			else 
			{
				return null;
			}
		}
		#endregion

		#region Web Form Designer generated code
		/// <summary>
		/// Takes the string resource manager from session before anything else, because the menu
		/// titles and section name need it. The four top menus are added in the order Edit, View,
		/// Search, Actions. Event handlers are wired before base.OnInit, and custom actions are
		/// loaded into ddmenulist3 after it.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			m_StrResMgr = (RenvaZa.StrResourceMgr)Session["StringResourceManager"];

			AddMenu(new TopMenu(Server.HtmlEncode(m_StrResMgr.GetString(-1, "MNU_ABOOK_EDIT")), "../images/header/dd/edit_ico.gif"));
			AddMenu(new TopMenu(Server.HtmlEncode(m_StrResMgr.GetString(-1, "MNU_ABOOK_VIEW")), "../images/header/dd/view_ico.gif"));
			AddMenu(new TopMenu(Server.HtmlEncode(m_StrResMgr.GetString(-1, "MNU_ABOOK_SEARCH")), "../images/header/dd/search_ico.gif"));
			AddMenu(new TopMenu(Server.HtmlEncode(m_StrResMgr.GetString(-1, "MNU_ABOOK_ACTIONS")), "../images/header/dd/actions_ico.gif"));
			
			this.pageSectionName = m_StrResMgr.GetString(-1, "GEN_SHORTCUT_TITLE_AB");
			InitializeComponent();
			base.OnInit(e);

			LoadCustomActions("ddmenulist3");
            
        }

		/// <summary>
		/// Wires the grid's paging, sorting, column setup and page-size events, the base page's
		/// panel, menu and personalize postbacks, and LoadComplete for the startup dialog.
		/// </summary>
		private void InitializeComponent()
		{
			abGrid.PageIndexChanged += new DataGridPageChangedEventHandler(abGrid_PageIndexChanged);
           
            abGrid.SortCommand += new DataGridSortCommandEventHandler(abGrid_SortCommand);
			abGrid.ColumnSetupChange += new EventHandler(abGrid_ColumnSetupChange);
			abGrid.RecPerPageChange += new EventHandler(abGrid_RecPerPageChange);
			this.PanelPostBack += new MaxPage.PanelPostBackEventHandler(AddressBook_PanelPostBack);
			this.MenuPostBack += new MaxPage.MenuPostBackEventHandler(AddressBook_MenuPostBack);
			this.PersonalizePostBack += new MaxPage.PersonalizePostBackEventHandler(AddressBook_PersonalizePostBack);
			this.LoadComplete += new EventHandler(AddressBook_LoadComplete);
		}
		#endregion

		#region Control Event Handlers
		/// <summary>
		/// Saves the newly chosen column setup for the address book grid, forces a fresh read and
		/// refills.
		/// </summary>
		private void abGrid_ColumnSetupChange(object sender, EventArgs e)
		{
			ColumnSetupSelection cs = new ColumnSetupSelection(this);
			cs.Put(ColumnSetupSelection.Grid.AddressBook,
				abGrid.CurrentColumnSetup);
            
			ForceReadFlag = true;
			FillGrid();
		}

		/// <summary>
		/// Refills first, then saves the grid's new page size to preferences.
		/// </summary>
		private void abGrid_RecPerPageChange(object sender, EventArgs e)
		{
			FillGrid();
			new Common().SaveGridSize(this, prefs, abGrid.PageSize);
		}

		/// <summary>
		/// Returns to the first page before refilling.
		/// </summary>
		private void AddressBook_PanelPostBack()
		{
			abGrid.CurrentPageIndex = 0;
			FillGrid();
		}

		/// <summary>
		/// Builds the status text from the table. Each row's type in column 1, with _Lead removed,
		/// is offered to the company, individual and contact items in turn until one accepts it.
		/// Non-empty item texts are joined with commas, so texts A, empty, C give A, C. The row
		/// count, an s for more than one row, and that list fill GEN_AB_ROW_DISPLAYED; an empty
		/// table gives the no-record message.
		/// </summary>
		private string PrepareStatusLine(DataTable tblEntries)
		{
			string statusLine = m_StrResMgr.GetString(-1, "MSG_ABOOK_NO_RECORD_FOUND");
			string labelCos = "";

			if (tblEntries.Rows.Count >= 1)
			{
				//	Create an array of keywords, and their plural and singular descriptions
				StatusItem[] items = new StatusItem[] 
					{
						new StatusItem("Company", m_StrResMgr.GetString(-1, "GEN_STATUS_CO_SINGULAR"), m_StrResMgr.GetString(-1, "GEN_STATUS_CO_PLURAL")), 
						new StatusItem("Individual", m_StrResMgr.GetString(-1, "GEN_STATUS_IND_SINGULAR"), m_StrResMgr.GetString(-1, "GEN_STATUS_IND_PLURAL")),
						new StatusItem("Contact", m_StrResMgr.GetString(-1, "GEN_STATUS_CONTACT_SINGULAR"), m_StrResMgr.GetString(-1, "GEN_STATUS_CONTACT_PLURAL"))
					};

				//	Record all records into their matching StatusItem
				foreach (DataRow row in tblEntries.Rows)
				{
					for(int i=0; i<items.Length; ++i)
					{
						// A type that is not a string is skipped for every item.
						string type = row[1] as string;
						if (type != null && items[i].Add(type.Replace("_Lead","")))
							break;
					}
				}

				//	Finally, concatenate them into a counts string
				for(int i=0; i<items.Length; ++i)
				{
					if(items[i].Text != "" && labelCos != "")
						labelCos += ", ";
					labelCos += items[i].Text;
				}

				string plurals = "";
				if (tblEntries.Rows.Count > 1)
					plurals = "s";
				
				statusLine = string.Format(m_StrResMgr.GetString(-1, "GEN_AB_ROW_DISPLAYED"), tblEntries.Rows.Count, plurals, labelCos);
			}
			
			return statusLine;
		}

        /// <summary>
        /// Adds the chosen entries to a favorite list named in session, or removes them from it.
        /// The key mode and list key are read and then removed from session, so each is used once;
        /// missing values become empty strings. SELECTED takes the grid selection, CURRENT the
        /// current key if any, and ALL the keys from SessionVars. Nothing changes unless at least
        /// one key and a list key are present, and a change forces the next read.
        /// </summary>
        private void ModifyFavoriteList(bool bIsAdd)
        {
            ArrayList currentSelectedKeys = new ArrayList();
            string keyMode = "";
            string listKey = "";

            try { keyMode = Session["favoriteListModifyKeyMode"].ToString(); }
            catch (Exception) { keyMode = ""; }

            try { listKey = Session["favoriteListModifyListKey"].ToString(); }
            catch (Exception) { listKey = ""; }

            try { Session.Remove("favoriteListModifyKeyMode"); }
            catch (Exception) { }
            try { Session.Remove("favoriteListModifyListKey"); }
            catch (Exception) { }

            if (keyMode.CompareTo("SELECTED") == 0)
            {
                for (int i = 0; i < abGrid.Selection.Count; i++)
                {
                    currentSelectedKeys.Add(abGrid.Selection[i].ToString());
                }
            }
            else if (keyMode.CompareTo("CURRENT") == 0)
            {
                if(abGrid.CurrentKey != "")
                    currentSelectedKeys.Add(abGrid.CurrentKey);
            }
            else if (keyMode.CompareTo("ALL") == 0)
            {
                System.Collections.ArrayList allKeys = SessionVars.GetArrayListOfAddressBookKeys(Session);
                for (int i = 0; i < allKeys.Count; i++)
                {
                    currentSelectedKeys.Add(allKeys[i].ToString());
                }
            }


            if (0 < currentSelectedKeys.Count && 0 < listKey.Length)
            {
                FavoriteListAccess favListAccess = (FavoriteListAccess)Master.CreateFavoriteListAccess(LoginString);

                if (bIsAdd)
                    favListAccess.AddEntriesToFavoriteList(listKey, currentSelectedKeys);
                else
                    favListAccess.RemoveEntriesFromFavoriteList(listKey, currentSelectedKeys);

                ForceReadFlag = true;
            }
        }

		/// <summary>
		/// Handles a menu command by its id, then refills the grid for every id, including unknown
		/// ones. The favorite list and column setup views reset to the first page. CLEAR_LIST only
		/// sets DoClearList, which GetData turns into a forced database read during the refill.
		/// </summary>
		private void AddressBook_MenuPostBack(string menuId)
		{
			switch (menuId)
			{
				case "EDIT__DELETE":
					DeleteEntries();
					break;
				case "ADDTO_FAVLIST":
                    ModifyFavoriteList(true);
                    break;
				case "REMFR_FAVLIST":
                    ModifyFavoriteList(false);
					break;
                case "VIEW_FAVLIST":
					abGrid.CurrentPageIndex = 0;
					break;
                case "VIEW_COLUMNSETUP":
					abGrid.CurrentPageIndex = 0;
					break;
                case "ACTION_WRITEEMAIL":
                    break;
				case "MAKE_SELECTED_LIST_CURRENT":
					Common.MakeSelectedListCurrent(this, "abGrid", base.SearchStringSessionID, ScriptHolder, "ddmenucmd008");
					break;
                case "CLEAR_LIST":
					DoClearList = true;
					break;
				default:
					break;
			}
			FillGrid();
		}

		public override void VerifyRenderingInServerForm(Control control)
		{
			// Do nothing. This function was added because IE was giving the error: "Control Of type
			// MaxGridBase must be placed inside a form tag with runat=server." even if there's <form runat=server> already.
		}

		/// <summary>
		/// Deletes the selected entries, or the current entry when nothing is selected. An
		/// exception from any deletion ends the loop and is discarded, so later keys are not
		/// processed.
		/// </summary>
		private void DeleteEntries()
		{
			try
			{
				if (abGrid.Selection.Count > 0)
				{
					for (int i=0; i<abGrid.Selection.Count; i++)
						DeleteEntry(abGrid.Selection[i] as string);
				}
				else if (abGrid.CurrentKey != "")
					DeleteEntry(abGrid.CurrentKey);
			}
			catch (Exception)
			{}
		}

		/// <summary>
		/// Deletes only when the user has the delete right and full access to the entry; it then
		/// drops the selection, asks for a refresh of recent entries and forces the next read.
		/// Without the delete right but with full access, the entry is only unselected and a read
		/// is forced. Without full access nothing happens.
		/// </summary>
		private void DeleteEntry(string key)
		{
			if (abAccess == null)
				abAccess = (AbEntryAccess)Master.CreateAbEntryAccess(LoginString);

			if (CurrentUser != null && CurrentUser.Rights.AbEntryDelete.Value)
			{
                try
				{
					if(abAccess.IsFullAccessGranted(key))
                    {
                        abGrid.RemoveSelection(key);
                        // refresh the recent entries control
                        Session["recentAbEntriesRefresh"] = bool.TrueString;
                        abAccess.Delete(key);
                        ForceReadFlag = true;
                    }
				}
                catch (Exception ex)
				{
					throw ex;
				}
			}
			else if (abAccess.IsFullAccessGranted(key))
			{
                abGrid.RemoveSelection(key);
                ForceReadFlag = true;
            }
        }

		/// <summary>
		/// Refills after a personalization postback.
		/// </summary>
		private void AddressBook_PersonalizePostBack()
		{
			FillGrid();
		}

		/// <summary>
		/// SortExpressionManager derives the new expression from the clicked column and the
		/// previous expression; the grid then refills with it.
		/// </summary>
		private void abGrid_SortCommand(object source, DataGridSortCommandEventArgs e)
		{
			SortExpression = new SortExpressionManager(e, SortExpression).SortExpression;
			FillGrid();
		}

		/// <summary>
		/// The current key is cleared, the new page index is set and KeyManager is updated, all
		/// before the refill.
		/// </summary>
		private void abGrid_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			abGrid.SetCurrentKey("");
			abGrid.CurrentPageIndex = e.NewPageIndex;
            KeyManager.Update(1, "");
			FillGrid();
		}

		/// <summary>
		/// Maps each entry type to its grid icon, in both the plain form and the _Lead form that
		/// PrepareStatusLine strips.
		/// </summary>
		private Hashtable TypeIcons()
		{
			Hashtable IconFiles = new Hashtable();
			IconFiles.Add ("Company", "../images/AbGrid/ico_company.gif");
            IconFiles.Add("Contact", "../images/AbGrid/ico_contact.gif");
			IconFiles.Add("Individual", "../images/AbGrid/ico_individual.gif");
			IconFiles.Add("Company_Lead", "../images/AbGrid/lead_company.gif");
			IconFiles.Add("Contact_Lead", "../images/AbGrid/lead_contact.gif");
			IconFiles.Add("Individual_Lead", "../images/AbGrid/lead_individual.gif");
			return IconFiles;
		}

		/// <summary>
		/// Enables or disables menu commands for the bound grid and the user's rights. A non-blank
		/// user email address emits a script that sets emailOk. An empty grid disables the commands
		/// that need a row, then any ids in MenusToDisable. Missing read rights disable the search
		/// commands, and MenusToDisable again. Separate rights gate delete, territory management,
		/// adding entries, opportunities, cases, moving contacts and global edit.
		/// </summary>
		private void DisableMenus()
		{
			string sUserEmailAddr = CurrentUser.Details.EmailAddress.ToString();
			if ( sUserEmailAddr.Trim().Length > 0)
			{
				LiteralControl ctrlIsEmailOk = new LiteralControl("<script>emailOk = true;</script>");
				this.Controls.Add(ctrlIsEmailOk);
			}

			if (abGrid != null && abGrid.Items.Count < 1)
			{
				this.DisableMenuCommand("EDIT__DELETE");
				this.DisableMenuCommand("ddmenucmd008");
				this.DisableMenuCommand("ddmenucmd009");
				this.DisableMenuCommand("ddmenucmd010");
				this.DisableMenuCommand("MOVE_SELECTED_CONTACT");
				this.DisableMenuCommand("EDIT_ADDCONTACT");
				this.DisableMenuCommand("EDIT_ADDCONTACTLEAD");
				this.DisableMenuCommand("ADDTO_FAVLIST");
				this.DisableMenuCommand("REMFR_FAVLIST");
				this.DisableMenuCommand("ACTION_CREATEOPP");
				this.DisableMenuCommand("ACTION_CREATECASE");
				this.DisableMenuCommand("ACTION_CREATEAPPT");
				this.DisableMenuCommand("ACTION_CREATETASK");
				this.DisableMenuCommand("ACTION_SCHEDULEACTIONPLAN");
				this.DisableMenuCommand("ACTION_WRITEEMAIL");
				this.DisableMenuCommand("ACTION_MAKECALL");
				this.DisableMenuCommand("ACTION_RECVCALL");
				this.DisableMenuCommand("EDIT__GLOBAL_EDIT");
				this.DisableMenuCommand("MAKE_SELECTED_LIST_CURRENT");
				this.DisableMenuCommand("CLEAR_LIST");
                if (this.MenusToDisable != null)
				{
					for (int i = 0; i < this.MenusToDisable.Count; i++)
						this.DisableMenuCommand(this.MenusToDisable[i] as string);
				}
			}

			// The session value must parse as a boolean; false disables document search.
			if (! bool.Parse(Session["isFullTextSearchingDocs"].ToString())) 
				this.DisableMenuCommand("SEARCH_DOCUMENTS");

			if (!CurrentUser.Rights.AbEntryRead.Value)
			{
				this.DisableMenuCommand("ddmenucmd201");
				this.DisableMenuCommand("ddmenucmd202");
				this.DisableMenuCommand("ddmenucmd203");
				this.DisableMenuCommand("ddmenucmd204");
				this.DisableMenuCommand("ddmenucmd205");
				this.DisableMenuCommand("ddmenucmd206");
				this.DisableMenuCommand("ddmenucmd207");
				this.DisableMenuCommand("ddmenucmd208");
				this.DisableMenuCommand("ddmenucmd209");
				this.DisableMenuCommand("ddmenucmd210");
				this.DisableMenuCommand("ddmenucmd211");
				this.DisableMenuCommand("ddmenucmd212");
				this.DisableMenuCommand("ddmenucmd213");
				this.DisableMenuCommand("ddmenucmd214");
				this.DisableMenuCommand("ddmenucmd215");
				this.DisableMenuCommand("SEARCH_NOTES");
				this.DisableMenuCommand("SEARCH_DOCUMENTS");
				this.DisableMenuCommand("EDIT_TERRITORY_MANAGEMENT");

				if (this.MenusToDisable != null)
				{
					for (int i = 0; i < this.MenusToDisable.Count; i++)
						this.DisableMenuCommand(this.MenusToDisable[i] as string);
				}
			}

			if (! CurrentUser.Rights.AbEntryDelete.Value)
				this.DisableMenuCommand("EDIT__DELETE");

			if (! CurrentUser.Rights.SalesManager.Value)
				this.DisableMenuCommand("EDIT_TERRITORY_MANAGEMENT");

			if (!CurrentUser.Rights.AbEntryInsert.Value)
			{
				this.DisableMenuCommand("EDIT_ADDCOMPANY");
				this.DisableMenuCommand("EDIT_ADDINDIVIDUAL");
				this.DisableMenuCommand("EDIT_ADDCONTACT");
				this.DisableMenuCommand("EDIT_ADDCOMPANYLEAD");
				this.DisableMenuCommand("EDIT_ADDINDIVIDUALLEAD");
				this.DisableMenuCommand("EDIT_ADDCONTACTLEAD");
			}
			if (!CurrentUser.Rights.AbEntryModify.Value)
			{
				this.DisableMenuCommand("EDIT_TERRITORY_MANAGEMENT");
			}
			if (!CurrentUser.Rights.OpportunityInsert.Value)
				this.DisableMenuCommand("ACTION_CREATEOPP");
			if (!CurrentUser.Rights.CustomerServiceInsert.Value)
				this.DisableMenuCommand("ACTION_CREATECASE");
			// Moving a contact needs the insert, modify and delete rights together.
			if (!CurrentUser.Rights.AbEntryInsert.Value || !CurrentUser.Rights.AbEntryModify.Value || !CurrentUser.Rights.AbEntryDelete.Value)
				this.DisableMenuCommand("MOVE_SELECTED_CONTACT");

			// Global edit needs the AllowGlobalEdit right plus at least one of entry modify, field
			// modify, field insert or field delete.
			if (!CurrentUser.Rights.AllowGlobalEdit.Value || (!CurrentUser.Rights.AbEntryModify.Value && !CurrentUser.Rights.UdfModify.Value && !CurrentUser.Rights.UdfInsert.Value && !CurrentUser.Rights.UdfDelete.Value))
				this.DisableMenuCommand("EDIT__GLOBAL_EDIT");
		}
		#endregion
	}
}
