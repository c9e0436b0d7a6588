/*
 * Code-behind for an external portal page that lists customer service cases in a grid and lets the
 * user filter, sort, page, search and delete them. OnInit reads the string resource manager from
 * Session, builds the Edit and Search menus (including case wizard entries) and wires the grid and
 * page events. Page_Load reads the posted sort expression, builds the queue filter and applies
 * grid size preferences, then fills the grid on the first request only. Every postback handler
 * ends in FillGrid, which checks read rights, assembles a search string from the queue filter and
 * any stored custom search, reads the rows (optionally through a per-session cache), then sorts,
 * binds and writes a status line. State that must outlive a request is kept in Session: the chosen
 * filter value, the custom search flag and string, and the cache flag.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Caching;
using RenvaZa;
using Valraria.Data;
using Valraria.Web;
using Valraria.Web.UI;
namespace Valraria.External.Content
{
	/// <summary>
	/// Implements IRequiresSessionState so Session is available here; almost all state that must
	/// survive between requests is kept there rather than in fields.
	/// </summary>
	public class CSCases : MaxPageExternal, System.Web.SessionState.IRequiresSessionState
	{ 
        /// <summary>
        /// The grid that every event handler refills through FillGrid; the queue filter, column
        /// setup, selection, paging and sort all go through it.
        /// </summary>
        protected MaxGridBase cases;
        /// <summary>
        /// Its text is set from the string resource manager on every Page_Load.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddSearchAny;
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        /// <summary>
        /// Used both as the value of the custom search drop-down option and as the Session value
        /// that marks custom search as switched on.
        /// </summary>
        private const String CUSTOM_SEARCH_DD_ID = "CUSTOM_SEARCH_DD_ID";

		/// <summary>
		/// Option values for the queue filter drop-down; MYCASES is passed to MaxGridFilter as its
		/// default value.
		/// </summary>
		private const String MYCASES_FILTER_VALUE = "MYCASES";
		private const String ALLCASES_FILTER_VALUE = "ALLCASES";
		private const String ALLCURRENTCASES_FILTER_VALUE = "ALLCURRENTCASES";
		private const String ALLRESOLVEDCASES_FILTER_VALUE = "ALLRESOLVEDCASES";
		private const String MYCURRENTCASES_FILTER_VALUE = "MYCURRENTCASES";
		private const String MYRESOLVEDCASES_FILTER_VALUE = "MYRESOLVEDCASES";
		private const String MYCOMPANYCASES_FILTER_VALUE = "MYCOMPANYCASES";
		private const String MYCOMPANYCURRENTCASES_FILTER_VALUE = "MYCOMPANYCURRENTCASES";
		private const String MYCOMPANYRESOLVEDCASES_FILTER_VALUE = "MYCOMPANYRESOLVEDCASES";

		/// <summary>
		/// Name of a hidden field posted back with each request, so the sort survives postbacks:
		/// Page_Load reads it and FillGrid registers it again with the sort actually used.
		/// </summary>
		private const String HiddenFieldForSorting = "cscSortExpr";

		private const String DateRangeFilterID = "DateRangeFilter";
        private const String CSQueueFilterID = "CSQueueFilter";

		private const string CSCustomRangeSessionID = "CSCustomRangeIsOn";
		/// <summary>
		/// Prefix of the cache key; SessionCacheKey appends the session ID, so each session gets
		/// its own cached table.
		/// </summary>
		private const string CSCacheKey = "_CSCacheKey";
		private const string IsCSCachedSessionVar = "_IsCSCached";
		/// <summary>
		/// Minutes of absolute expiry for the cached table in AddDataToCache.
		/// </summary>
		private int CACHE_EXPIRES_IN_MINUTES = 20;

        /// <summary>
        /// Session key whose value is non-empty while a custom search is active; see
        /// IsCustomSearchOn and ClearCustomSearch.
        /// </summary>
        private const string CSCustomSearchFlag = "__CSCustomSearchFlag";

       
        /// <summary>
        /// The getter stores false when the Session entry is missing, so Convert.ToBoolean always
        /// receives a boolean rather than null.
        /// </summary>
        private bool IsCustomRangeOn
		{
			get
			{
				if (Session[CSCustomRangeSessionID] == null)
					IsCustomRangeOn = false;

				return Convert.ToBoolean(Session[CSCustomRangeSessionID]);
			}
			set
			{
				Session.Add (CSCustomRangeSessionID, value);
			}
		}
        
        /// <summary>
        /// Holds the sort for this request only: set from the hidden field in Page_Load, replaced
        /// by cases_SortCommand, and defaulted in FillGrid when empty.
        /// </summary>
        private string SortExpression;
       
		/// <summary>
		/// Built by SetFilters the first time it runs on this page instance; later calls only
		/// restore its value from Session.
		/// </summary>
		private MaxGridFilter CSQueueFilter;
        
		/// <summary>
		/// Created in FillGrid when the user may read cases; DeleteEntry creates one itself because
		/// a delete menu postback runs before FillGrid in that request.
		/// </summary>
		private CSCaseAccess caseAccess;
		/// <summary>
		/// Created in FillGrid and then used by GetData, so GetData must only be called after
		/// FillGrid has set it.
		/// </summary>
		private ColumnSetupAccess colsAccess;
		/// <summary>
		/// Loaded in Page_Load; cases_RecPerPageChange also uses it to save the new page size.
		/// </summary>
		private Preferences prefs;

		//define a strings resource manager
		private StrResourceMgr	m_StrMgr;

		// Called when the page loads...
		protected void Page_Load(object sender, System.EventArgs e)
		{
            ddSearchAny.InnerText = m_StrMgr.GetString(-1, "MNU_CSCASE_SEARCH_ANY_FLD");
			Trace.Write ("CASES:LOAD START ...");

			//get the sorting set recently
            if (Page.Request[HiddenFieldForSorting] != "")
				this.SortExpression = Convert.ToString(this.Page.Request[HiddenFieldForSorting]);
			else
				this.SortExpression = "";

			//set up the menu options
			SetFilters();
			//create the preferences object
			prefs = new Preferences(this);          
			// Preferences must be loaded before SetGridSize and before FillGrid, which reads
			// MaximumRecordsReturned from them.
			prefs.Load (this.Master, LoginString, CurrentUser, false);
			new Common().SetGridSize (cases, prefs);
			// On postbacks the event handlers call FillGrid themselves, so filling here only on
			// the first request avoids binding twice.
			if (!IsPostBack)
			{
				//
				// The first time the page is hit...
				//

				//build the grid
				FillGrid();
			}

			Trace.Write ("CASES:LOAD ENDED...");
		}

        /// <summary>
        /// Adds the case wizard items to the first drop-down menu and returns true if at least one
        /// item was added; OnInit uses the result to decide whether the Edit menu gets a title. The
        /// wizard list is also kept in Session["configCSCaseWizard"].
        /// </summary>
        private bool AddCaseWizardMenuOptions()
        {
            bool retVal = false;
            // Size of the panel each wizard opens in, passed to every menu item as strings.
            int navPanelWidth = 540;
            int navPanelHeight = 460;
                        
            ArrayList customCaseWizards = ExternalSessionManagement.LoadCustomCaseWizardData(this);
            Session["configCSCaseWizard"] = customCaseWizards;

            // The standard create item appears only when the Session flag customerServiceAllowAdd
            // converts to true.
            if (Convert.ToBoolean(Session["customerServiceAllowAdd"]))
            {
                AddCustomMenuItem("ddmenulist0", "CASEWIZARD", m_StrMgr.GetString(-1, "MNU_CSCASE_CREATE") + "...", "../CSCases/CaseWizard.aspx", navPanelWidth.ToString(), navPanelHeight.ToString(), "", "");
                retVal = true;
            }

            foreach (CustomCSCaseWizard casewizard in customCaseWizards)
            {
                // Each custom wizard gets its own item; its Id appears both in the item ID and in
                // the query string of the wizard page.
                AddCustomMenuItem("ddmenulist0", "CASEWIZARD_" + casewizard.Id, casewizard.MenuOption, "../CSCases/CaseWizard.aspx?cm_CASEWIZARD_" + casewizard.Id, navPanelWidth.ToString(), navPanelHeight.ToString(), "", "");
                retVal = true;
            }

            return retVal;
        }

		/// <summary>
		/// Central refresh routine called by Page_Load and every handler. Order matters: rights
		/// check, access objects, column setup key, search string, data read, column list, sort,
		/// bind, status line, hidden fields and finally DisableMenus, which depends on the bound
		/// rows.
		/// </summary>
		private void FillGrid()
		{
			Trace.Write ("FillGrid started ...");

            String searchString;
            string columnSetupKey;
			String myCasesSearchString = "";
			bool UseCaching = false;
			int MaximumRecordsForData = 500;
			DataTable data = null;


            Storage storage = new Storage(this);

            Valraria.Data.ColumnSetupList columnSetupList;

			// Without the read right the grid is only marked as access denied and nothing is read;
			// all the work happens in the else branch.
			if (!CurrentUser.Rights.CustomerServiceRead.Value)
			{
				cases.AccessDenied = true;
				DisableMenus();
			}
			else
			{
				caseAccess = Master.CreateCSCaseAccess ( LoginString);
                caseAccess.SetObjectCulture(Valraria.Web.MaxData.GetPortalCultureString(this));
                colsAccess = Master.CreateColumnSetupAccess (LoginString);

				Trace.Write ("Getting column setup...");
				columnSetupList = colsAccess.ReadCSCaseColumnSetupList ();
                // When this key is empty the data read below is skipped entirely and data stays
                // null, so nothing is bound and no row count message is written.
                columnSetupKey = ExternalSessionManagement.GetCSCaseColumnSetupKey(this);

                myCasesSearchString = "";
				
                
                Trace.Write ("Preparing search string...");

				
				//change the search string if the first search widget is entered

                searchString = Session[SearchStringSessionID] as string;
                Trace.Write ("Preparing search string...");

				// A missing Session value is treated as an empty search.
				if (searchString == null)
					searchString = String.Empty;

                // With no stored search, the queue filter's FilterString produces the search from
                // an empty base according to its current value.
                if (MaxData.IsEmpty(searchString))
                {
                    searchString = myCasesSearchString;
                    searchString = CSQueueFilter.FilterString(searchString);
                }
                else
                {
                    // A stored search is used on its own only when the drop-down is on the custom
                    // search entry. A search starting with LIST( clears the stored value and is
                    // rewritten by Search.FakeListKeyword, so it is applied once.
                    if (CSQueueFilter.Value == CUSTOM_SEARCH_DD_ID)
                    {
                        if (searchString.StartsWith("LIST("))
                        {
                            Session[SearchStringSessionID] = "";
                            searchString = Search.FakeListKeyword(searchString);
                        }

                        if (!(MaxData.IsNullOrIsEmpty(myCasesSearchString)))
                            searchString = Search.AND(myCasesSearchString, searchString);
                    }
                }

                // When the custom search flag is set, the custom option is added and selected, and
                // the stored search is combined with the current one through CustomSearchString.
                if (IsCustomSearchOn())
                {
                    AddCustomSearchOption();
                    if (Session[SearchStringSessionID] != null && Session[SearchStringSessionID] as string != "")
                    {
                        if (searchString.StartsWith("LIST("))
                        {
                            Session[SearchStringSessionID] = "";
                            searchString = Search.FakeListKeyword(searchString);
                        }

                        // The stored value is rewritten as well, so a LIST( search kept in Session
                        // is not reused in its raw form.
                        if (Session[SearchStringSessionID].ToString().StartsWith("LIST("))
                            Session[SearchStringSessionID] = Search.FakeListKeyword(Session[SearchStringSessionID] as string);

                        searchString = CustomSearchString(searchString);
                    }
                }
				
                //.NET is doing some weirdness on the column setup key, so we need a bit of a check here
				if (columnSetupKey != "")
				{
					try
					{
                        // Caching is off unless the app setting CacheABEntries is present and
                        // converts to true.
                        object o = ConfigurationSettings.AppSettings["CacheABEntries"];
                        if (o != null)
                            UseCaching = System.Convert.ToBoolean(o);
						// The preference overrides the default of 500 rows; a value that int.Parse
						// rejects throws, is caught below, and leaves data null.
						if (prefs.GetSetting ("MaximumRecordsReturned") != null)
							MaximumRecordsForData = int.Parse (prefs.GetSetting ("MaximumRecordsReturned").StringValue.Value);

						//determine if Cache should be invalidated
						bool ForceDBRead = false;
						if (UseCaching)
						{
							// The cache is bypassed for this read whenever CompareSearchString
							// returns false.
							if (!CompareSearchString (searchString))
								ForceDBRead = true;
						}
						// Handles a LIST( search that neither of the earlier branches rewrote.
						if (searchString.StartsWith("LIST("))
						{
                            Session[SearchStringSessionID] = "";
                            searchString = Search.FakeListKeyword(searchString);
                        }
                            
                            

						Trace.Write ("Getting data (ForceDBRead=" + ForceDBRead + ") ...");
						Response.Write (	"\r\n<!-- Search string: " + searchString + "-->\r\n");
						data = GetData(columnSetupKey, searchString, MaximumRecordsForData, UseCaching, ForceDBRead); 
					}
					catch (Exception ex)
					{
                        // Any exception in this block only sets the status line; data stays null,
                        // so the grid is not rebound and the row count message is skipped.
                        StatusLine = "Exception while reading CSCaseView: " + ex.Message;

						if (ex.InnerException != null)
							StatusLine += "InnerMessage: " + ex.InnerException.Message;

						Response.Write (	"\r\n<!-- Search string: " + searchString + "-->\r\n");
					}
				}

                // A failure reading the column list sets the no-column-setups message, which later
                // suppresses the row count message.
                if (columnSetupList != null)
				{
                    
					cases.ColumnSetupList = columnSetupList;

					try 
					{
						Trace.Write ("Setting column list ...");
                        cases.ColumnList = colsAccess.ReadColumnList(columnSetupKey, true);                            
                        cases.CurrentColumnSetup = columnSetupKey;                            
					}
					catch
                    {
                        StatusLine = m_StrMgr.GetString(-1, "MSG_NoColumnSetupsDefined");
					}
				}

				cases.ShowColumnSetupDropDown = false;

				if (data != null)
				{
					Trace.Write ("Sorting data ...");
					// With no sort, the third column is used when there are more than two columns,
					// otherwise the first; for columns A, B, C the sort becomes C.
					if (SortExpression == "")
					{
						if (data.Columns.Count > 2)
							SortExpression = data.Columns[2].ColumnName;
						else
							if (data.Columns.Count > 0)
							SortExpression = data.Columns[0].ColumnName;
					}

					try
						{
						// The view is sorted on the column whose name has DATA replaced by SORT,
						// so a column X_DATA sorts by X_SORT. If that sort is rejected, the
						// default column is chosen and the sort tried once more, this time without
						// a catch.
						data.DefaultView.Sort = SortExpression.Replace("DATA", "SORT");
						}
					catch
						{
						if (data.Columns.Count > 2)
							SortExpression = data.Columns[2].ColumnName;
						else
							if (data.Columns.Count > 0)
							SortExpression = data.Columns[0].ColumnName;
						data.DefaultView.Sort = SortExpression.Replace("DATA", "SORT");

						}                            

					// Writes back the sort actually applied so the next Page_Load reads it from
					// the hidden field.
					RegisterHiddenField (HiddenFieldForSorting, SortExpression);
					
					Trace.Write ("Binding ...");                    
					cases.DataSource = data.DefaultView;
					// Grid selections are kept only when the search string still starts with
					// LIST(; otherwise they are cleared before binding.
					if (!searchString.StartsWith("LIST("))
						cases.RemoveSelections();

					HiliteEntry (data, cases, 2);
					cases.DataBind();
					// Runs after DataBind so the current row is set against the bound rows.
					cases.ResetCurrentRow (SortExpression);
				}


                // The row count message is written only when data was read and the status line is
                // not the no-column-setups message. With zero rows, adding a case is also disabled
                // when key 1 of the key manager is empty.
                if (data != null && 0 != StatusLine.CompareTo(m_StrMgr.GetString(-1, "MSG_NoColumnSetupsDefined")))
				{
					int NumRows = data.Rows.Count;
					if (0 == NumRows)
					{
						StatusLine = m_StrMgr.GetString(-1, "MSG_SearchSummaryCase0");

						MaxPageKeyManager keyManager = new MaxPageKeyManager (this.Page);
						if (keyManager.GetKey (1) == "")
							DisableMenuCommand ("EDIT_ADD_CASE");
					}
					else 
						if (1 == NumRows)
					{
						StatusLine = m_StrMgr.GetString(-1, "MSG_SearchSummaryCase1");  
					}
					else
					{
						// The resource string gets the row count as its placeholder, so 12 rows
						// puts 12 into the message.
						StatusLine = String.Format (m_StrMgr.GetString(-1, "MSG_SearchSummaryCaseX"), NumRows.ToString ());
					}
				}

				// Called even when data is null.
				ResetSearchString (data);

				RegisterHiddenField ("StatusLineLabel", m_StrMgr.GetString(-1, "GEN_HEADER_STATUS"));
				RegisterHiddenField ("StatusLineText", StatusLine);

				// Must follow DataBind, because DisableMenus checks cases.Items.Count.
				DisableMenus();
				Trace.Write ("FillGrid ended...");
			}


		}

		
		/// <summary>
		/// Returns the cached table when caching is on, no forced read is asked for and the cache
		/// has a table; otherwise it reads from the database and, with caching on, stores the
		/// result. With caching off, every call reads the database and nothing is cached.
		/// </summary>
		private DataTable GetData (String ColumnSetupKey, String SearchString, int MaximumRecords, bool UseCache, bool ForceDBRead)
		{
			DataTable retVal = null;

			//try to get it from the cache
			if (UseCache && !ForceDBRead)
				retVal = GetDataFromCache();

			// if still no data, get it from the database
			if (!(UseCache && (retVal != null && !ForceDBRead)))
			{
				// String.Replace changes every occurrence of List(, not only the one at the start.
				if (SearchString.StartsWith("List("))
					SearchString = SearchString.Replace("List(", "LIST(");

				DateTime StartShowTime = System.DateTime.Now;

				try
				{
                    
                    // The search string first gets the base search applied by
                    // ExternalSessionManagement; portal culture and the users and groups hash are
                    // passed along with the row limit.
                    retVal = colsAccess.ReadCSCaseView (ColumnSetupKey, ExternalSessionManagement.ApplyBaseToCsCaseSearchString(this, SearchString), MaximumRecords, Valraria.Web.MaxData.GetPortalCultureString(this), Valraria.Web.MaxData.GetUsersAndGroupsHashForGrids(this, colsAccess));

				}
				catch (MxValidMergeFieldException ex)
				{
					StatusLine = "Invalid column setup: " + ex.ErrorMessage + ex.ErrorDetail;
					SessionVars.Alert (this, m_StrMgr.GetString(-1, "MSG_InvalidColumnSetup"));
					retVal = null;
				}

				DateTime EndShowTime = System.DateTime.Now;
				// Elapsed time of the read in milliseconds, measured from before the try to after
				// the catch.
				DEBUG_DBReadTimeInMilliseconds  = (int)(EndShowTime - StartShowTime).TotalMilliseconds; 

				// With caching on, the table is stored after every database read, including forced
				// ones, replacing any earlier entry.
				if (UseCache)
					AddDataToCache(retVal);
			}

			return retVal;
		}

		private string SessionCacheKey
		{
			get { return CSCacheKey + Session.SessionID; }
		}

		/// <summary>
		/// Cache.Add does not replace an existing entry, so the old one is removed first. The entry
		/// has an absolute expiry of CACHE_EXPIRES_IN_MINUTES and no sliding expiry (a zero
		/// TimeSpan).
		/// </summary>
		private void AddDataToCache (DataTable aTable)
		{
			Cache.Remove (SessionCacheKey);
			Cache.Add(SessionCacheKey, aTable, null, DateTime.Now.AddMinutes(CACHE_EXPIRES_IN_MINUTES), new TimeSpan(0), CacheItemPriority.Normal, new CacheItemRemovedCallback(RemovedCallback));

			Session[IsCSCachedSessionVar] = true;
		}

		/// <summary>
		/// Runs when the cache entry leaves the cache for any reason, clearing the Session flag so
		/// GetDataFromCache stops looking for the table.
		/// </summary>
		public void RemovedCallback (string k, object v, CacheItemRemovedReason r)
		{
			Session[IsCSCachedSessionVar] = false;
			Cache.Remove (k);
		}

		/// <summary>
		/// Returns null when the flag is missing or false; otherwise returns whatever the cache
		/// holds under the session key. GetData treats null as a cache miss.
		/// </summary>
		private DataTable GetDataFromCache()
		{
			if (Session[IsCSCachedSessionVar] == null)
				return null;

			if (Convert.ToBoolean (Session[IsCSCachedSessionVar]))
				return (DataTable)Cache.Get (SessionCacheKey);
			else
				return null;
		}

		/// <summary>
		/// The filter and its options are built only when CSQueueFilter is null, which is the first
		/// call on each page instance. Every call then restores the user's last choice from
		/// Session, so repeated calls from handlers only refresh the value.
		/// </summary>
		private void SetFilters()
		{
			if ( CSQueueFilter == null )
			{
				OptionList optionList;

				optionList = new OptionList();

				// Label, option list and default value MYCASES are fixed here; the options
				// themselves are added below.
				CSQueueFilter = new MaxGridFilter( CSQueueFilterID, "Show:", optionList, MYCASES_FILTER_VALUE);
                CSQueueFilter.FilterFormatString = Search.NEQ(new CSCase().Status.FieldName, "999999965"); 

				// The All option is offered only when the Session flag customerServiceAllowViewAll
				// is true.
				CSQueueFilter.AllOption = ExternalSessionManagement.GetSessionVariableBool (this, "customerServiceAllowViewAll" , false);
				CSQueueFilter.AllOptionText = m_StrMgr.GetString(-1, "MNU_CSCASE_ALL_CASES");
				CSQueueFilter.AllOptionValue = ALLCASES_FILTER_VALUE;

                

                // The extra options and their conditions are added only with the view-all right;
                // SpecialCaseForValue pairs each option value with the search condition used for
                // it.
                if (ExternalSessionManagement.GetSessionVariableBool(this, "customerServiceAllowViewAll", false))
                {
                    //if they're allowed to see all cases, create the following filter menu
                    //  Show: |________________|
                    //        All Cases
                    //        All Current Cases
                    //        All Resolved Cases
                    //        My Cases
                    //        My Current Cases
                    //        My Resolved Cases
                    //        My Company Cases
                    //        My Company Current Cases
                    //        My Company Resolved Cases

                    string nonresolvedcase = Search.NEQ(new CSCase().Status.FieldName, "999999965");
                    // Current means the status is neither 57994 nor 57993, and resolved means it
                    // is one of the two.
                    string CURRCONDITION = Search.AND(Search.NEQ(new CSCase().Status.FieldName, "57994"), Search.NEQ(new CSCase().Status.FieldName, "57993"));
                    string RESOLVEDCONDITION = Search.OR(Search.EQ(new CSCase().Status.FieldName, "57994"), Search.EQ(new CSCase().Status.FieldName, "57993"));

                    CSQueueFilter.AddOption(new Option(0, m_StrMgr.GetString(-1, "MNU_CSCASE_ALL_CURR_CASES"), ALLCURRENTCASES_FILTER_VALUE));
                    CSQueueFilter.AddOption(new Option(0, m_StrMgr.GetString(-1, "MNU_CSCASE_ALL_RESOLVED_CASES"), ALLRESOLVEDCASES_FILTER_VALUE));

                    CSQueueFilter.SpecialCaseForValue(ALLCASES_FILTER_VALUE, nonresolvedcase);
                    CSQueueFilter.SpecialCaseForValue(ALLCURRENTCASES_FILTER_VALUE, CURRCONDITION);
                    CSQueueFilter.SpecialCaseForValue(ALLRESOLVEDCASES_FILTER_VALUE, RESOLVEDCONDITION);
                }

                // The conditions below call ToString on Session["visitorKey"], so it must be set
                // before this page builds its filter.
                CSCase csCase = new CSCase();

                //current conditions
                //my cases
                string mycasescondition = Search.OR(Search.KEY(Session["visitorKey"].ToString()), Search.EQ("ContactKey", Session["visitorKey"].ToString()));
                //my current cases
                string mycurrcasescondition = Search.AND(Search.OR(Search.KEY(Session["visitorKey"].ToString()), Search.EQ("ContactKey", Session["visitorKey"].ToString())), Search.AND(Search.NEQ(csCase.Status.FieldName, "57994"), Search.NEQ(csCase.Status.FieldName, "57993")));
                //my resolved cases
                string myresolvedcasescondition = Search.AND(Search.OR(Search.KEY(Session["visitorKey"].ToString()), Search.EQ("ContactKey", Session["visitorKey"].ToString())), Search.OR(Search.EQ(csCase.Status.FieldName, "57994"), Search.EQ(csCase.Status.FieldName, "57993")));

                //my company cases
                string mycompanycasescondition = Search.EQ("ContactKey", Session["visitorKey"].ToString());
                //my company current cases
                string mycompanycurrcasescondition = Search.AND(Search.EQ("ContactKey", Session["visitorKey"].ToString()), Search.AND(Search.NEQ(csCase.Status.FieldName, "57994"), Search.NEQ(csCase.Status.FieldName, "57993")));
                //my company resolved cases
                string mycompanyresolvedcasescondition = Search.AND(Search.EQ("ContactKey", Session["visitorKey"].ToString()), Search.OR(Search.EQ(csCase.Status.FieldName, "57994"), Search.EQ(csCase.Status.FieldName, "57993")));


                // Each group of options is followed by SpecialCaseForValue calls that attach a
                // condition to each of its values.
                CSQueueFilter.AddOption(new Option(0, m_StrMgr.GetString(-1, "MNU_CSCASE_MY_CASES"), MYCASES_FILTER_VALUE));
                CSQueueFilter.AddOption(new Option(0, m_StrMgr.GetString(-1, "MNU_CSCASE_MY_CURR_CASES"), MYCURRENTCASES_FILTER_VALUE));
                CSQueueFilter.AddOption(new Option(0, m_StrMgr.GetString(-1, "MNU_CSCASE_MY_RESOLVED_CASES"), MYRESOLVEDCASES_FILTER_VALUE));
                CSQueueFilter.SpecialCaseForValue(MYCASES_FILTER_VALUE, mycompanycasescondition);
                CSQueueFilter.SpecialCaseForValue(MYCURRENTCASES_FILTER_VALUE, mycompanycurrcasescondition);
                CSQueueFilter.SpecialCaseForValue(MYRESOLVEDCASES_FILTER_VALUE, mycompanyresolvedcasescondition);

                CSQueueFilter.AddOption(new Option(0, m_StrMgr.GetString(-1, "MNU_CSCASE_MY_COMPANY_CASES"), MYCOMPANYCASES_FILTER_VALUE));
                CSQueueFilter.AddOption(new Option(0, m_StrMgr.GetString(-1, "MNU_CSCASE_MY_COMPANY_CURR_CASES"), MYCOMPANYCURRENTCASES_FILTER_VALUE));
                CSQueueFilter.AddOption(new Option(0, m_StrMgr.GetString(-1, "MNU_CSCASE_MY_COMPANY_RESOLVED_CASES"), MYCOMPANYRESOLVEDCASES_FILTER_VALUE));
                CSQueueFilter.SpecialCaseForValue(MYCOMPANYCASES_FILTER_VALUE, mycasescondition);
                CSQueueFilter.SpecialCaseForValue(MYCOMPANYCURRENTCASES_FILTER_VALUE, mycurrcasescondition);
                CSQueueFilter.SpecialCaseForValue(MYCOMPANYRESOLVEDCASES_FILTER_VALUE, myresolvedcasescondition);

				// The filter is attached to the grid only when it is first built.
				cases.AddFilter( CSQueueFilter );


				


			}

            // Restored after the options exist, so a value saved by cases_FilterChange survives
            // later postbacks.
            if (Session["CurrentCSQueueFilter"] != null)
                CSQueueFilter.Value = Session["CurrentCSQueueFilter"].ToString();


		}


		// Override OnInit
		protected override void OnInit(EventArgs e)
		{
            // The string resource manager must come from Session before anything else here, since
            // every menu and grid label is read from it.
            m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
            if (AddCaseWizardMenuOptions())
            {
                // The Edit menu gets a title only when AddCaseWizardMenuOptions added at least one
                // item; otherwise it is added with an empty title.
                AddMenu(new TopMenu(Server.HtmlEncode(m_StrMgr.GetString(-1, "MNU_CSCASE_EDIT")), "../images/header/dd/edit_ico.gif"));
            }
            else
            {
                AddMenu(new TopMenu("", "../images/header/dd/edit_ico.gif"));
            }            
            AddMenu(new TopMenu(Server.HtmlEncode(m_StrMgr.GetString(-1, "MNU_CSCASE_SEARCH")), "../images/header/dd/search_ico.gif"));
            pageSectionName = m_StrMgr.GetString(-1, "GEN_SHORTCUT_TITLE_CS");
            cases.RecPerPageLabelText = m_StrMgr.GetString(-1, "GEN_GRID_REC_PER_PAGE");

			// Event handlers are wired before base.OnInit.
			InitializeComponent();
			base.OnInit(e);
		}

		// Initialize event handling
		private void InitializeComponent()
		{    
			this.cases.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(cases_SortCommand);
						this.cases.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(cases_PageIndexChanged);
						this.cases.RecPerPageChange += new System.EventHandler(cases_RecPerPageChange);
			this.cases.ColumnSetupChange += new System.EventHandler(cases_ColumnSetupChange);
			this.cases.FilterChange += new Valraria.Web.UI.MaxGridBase.FilterChangeEventHandler(cases_FilterChange);
			this.PersonalizePostBack += new Valraria.Web.UI.MaxPage.PersonalizePostBackEventHandler(CSCases_PersonalizePostBack);
			this.MenuPostBack += new Valraria.Web.UI.MaxPage.MenuPostBackEventHandler(CSCases_MenuPostBack);
			this.cases.ToolbarButtonClick += new Valraria.Web.UI.MaxGridBase.ToolbarButtonClickEventHandler(cases_ToolbarButtonClick);

			
			
		}

		private void cases_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
           // SortExpressionManager derives the new sort from the event and the current expression;
           // FillGrid then applies it and stores it in the hidden field.
           SortExpressionManager sortEx = new SortExpressionManager(e, this.SortExpression);
           SortExpression = sortEx.SortExpression;
			
            FillGrid();


		}


		private void cases_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{            
            // The grid moves to the new page before being refilled.
            cases.CurrentPageIndex = e.NewPageIndex;
            KeyManager.Update(2, "");
			FillGrid();
		}

		private void cases_RecPerPageChange(object sender, EventArgs e)
		{
			// The grid is refilled before its page size is saved to the preferences loaded in
			// Page_Load.
			FillGrid();
			Common common = new Common();
			common.SaveGridSize(this, prefs, cases.PageSize);
		}
		

		private void cases_ColumnSetupChange(object sender, EventArgs e)
		{            
            // The chosen column setup is stored in Session and a fresh read is requested before
            // refilling.
            Session["filterSelectionCSCaseColumnSetup"] = cases.CurrentColumnSetup;
            ForceReadFlag = true;
            FillGrid();

		}

        private void cases_FilterChange(Object sender, String filterID)
        {
            // Clearing the custom search first makes FillGrid use the queue filter alone; the new
            // value is stored before SetFilters so its restore step keeps it.
            ClearCustomSearch();
            Session["CurrentCSQueueFilter"] = CSQueueFilter.Value;
            SetFilters();
            FillGrid();
		}

		
		private void CSCases_PersonalizePostBack()
		{
			FillGrid();
		}

		//handle toolbar button clicks
		private void cases_ToolbarButtonClick(Object sender, string buttonID)
		{            
            // Restores the filter value from Session before refilling.
            SetFilters();
			FillGrid();
		}


        private bool IsCustomSearchOn()
        {
            // A non-empty Session value means custom search is on; null and empty both mean off.
            return !MaxData.IsNullOrIsEmpty(Session[CSCustomSearchFlag] as String);
        }

        private void ClearCustomSearch()
        {
            // Clearing both the flag and the stored search makes FillGrid use only the queue
            // filter.
            Session[CSCustomSearchFlag] = String.Empty;
            Session[SearchStringSessionID] = String.Empty;
        }

        /// <summary>
        /// Adds the custom option only once, then selects it in the grid and sets the Session flag
        /// so later requests keep it selected.
        /// </summary>
        private void AddCustomSearchOption()
        {
            if (!(CSQueueFilter.HasOption(CUSTOM_SEARCH_DD_ID)))
            {
                Option opt = new Option(0, "Customer Service Search", CUSTOM_SEARCH_DD_ID);
                CSQueueFilter.AddOption(opt);
            }

            cases.SetFilterValue(CSQueueFilterID, CUSTOM_SEARCH_DD_ID);
            Session[CSCustomSearchFlag] = CUSTOM_SEARCH_DD_ID;
        }

        /// <summary>
        /// Combines the stored custom search with the given search: an empty given string returns
        /// the stored one, an empty stored one returns the given string, equal strings return the
        /// given one once, and otherwise both are joined with Search.AND, stored string first.
        /// </summary>
        private string CustomSearchString(string originalSearchString)
        {
            if (originalSearchString == "")
                return Session[SearchStringSessionID] as String;

            if (Session[SearchStringSessionID] as String == "")
                return originalSearchString;

            if (originalSearchString.CompareTo(Session[SearchStringSessionID] as String) == 0)
                return originalSearchString;

            return Search.AND(Session[SearchStringSessionID] as String, originalSearchString);
        }

        private string MyCasesFilterString(string originalSearchString)
        {
            Valraria.Data.CSCase csCase = new Valraria.Data.CSCase();

            string mycasesfilterstring = Search.AND(Search.OR(Search.EQ(csCase.CaseOwner.FieldName, CurrentUser.Key), Search.EQ(csCase.AssignedTo.FieldName, CurrentUser.Key)), Search.AND(Search.NEQ(csCase.Status.FieldName, "57994"), Search.NEQ(csCase.Status.FieldName, "57993")));

            if (originalSearchString == "")
                return mycasesfilterstring;

            return Search.AND(mycasesfilterstring, originalSearchString);

        }


        /// <summary>
        /// Deletes or switches to custom search depending on the menu ID; the grid is refilled for
        /// every menu postback, including IDs not listed.
        /// </summary>
        private void CSCases_MenuPostBack(String menuId)
		{
			switch (menuId)
			{
				case "EDIT_DELETE_CASE":
					this.DeleteEntries();
					break;
                case "ddSearchAny":
                    AddCustomSearchOption();
                    break;
                case "ddSearchAll":
                    AddCustomSearchOption();
                    break;

			}

			FillGrid();
            
		}

		// Delete the entry (or entries) the user has chosen
		private void DeleteEntries()
		{
			// Without the delete right nothing happens and no message is given.
			if (!CurrentUser.Rights.CustomerServiceDelete.Value)
				return;

			// Selected rows take priority; the current row is deleted only when nothing is
			// selected and its key is non-empty.
			if (cases.Selection.Count > 0)
			{
				for (int i = 0; i < cases.Selection.Count; i++)
					DeleteEntry (cases.Selection[i] as String);
			}
			else
			{
				if (cases.CurrentKey != "")
				{
					DeleteEntry (cases.CurrentKey);
				}
			}
		}

		// Delete a single entry
		private void DeleteEntry (String key)
		{
            // In a menu postback this runs before FillGrid, so the access object may not exist yet
            // and is created here the same way FillGrid creates it.
            if(caseAccess == null)
            {
                caseAccess = Master.CreateCSCaseAccess (LoginString);
                caseAccess.SetObjectCulture(Valraria.Web.MaxData.GetPortalCultureString(this));
            }
				

			// Removes the key from the grid selection before deleting, then requests a fresh read
			// so the deleted rows are not served from the cache.
			cases.RemoveSelection (key);
			caseAccess.Delete (key);
			ForceReadFlag = true;
			Session["recentAbEntriesRefresh"] = Boolean.TrueString;
		}

		// Common disabling code - deal with disabling menus etc if user is not allowed to access this page
		private void DisableMenus()
		{

			// Commands are only ever disabled here, never re-enabled; several rules can disable
			// the same command, for example delete with no rows and delete without the delete
			// right.
			if (cases.Items.Count == 0)
			{
				DisableMenuCommand	("EDIT_DELETE_CASE");
				DisableMenuCommand	("ddmenucmd005");
				DisableMenuCommand	("ddmenucmd006");
				DisableMenuCommand	("ddmenucmd007");
				DisableMenuCommand	("ACTION_CREATEAPPT");
				DisableMenuCommand	("ACTION_CREATETASK");
				
			}


			if (!CurrentUser.Rights.CustomerServiceInsert.Value)
			{
				DisableMenuCommand	("EDIT_ADD_CASE");
			}



			if (!CurrentUser.Rights.CustomerServiceDelete.Value)
			{
				DisableMenuCommand	("EDIT_DELETE_CASE");
			}

			if (!CurrentUser.Rights.CustomerServiceRead.Value)
			{
				DisableMenuCommand ("EDIT_ADD_CASE");
				DisableMenuCommand ("EDIT_DELETE_CASE");
				DisableMenuCommand ("ddmenucmd005"); 
				DisableMenuCommand ("ddmenucmd006"); 
				DisableMenuCommand ("ddmenucmd007");
				DisableMenuCommand ("VIEW_COLUMNSETUP");
				DisableMenuCommand ("ddSearchAll");
				DisableMenuCommand ("DEFAULT_ENTRY");
				DisableMenuCommand ("DEFAULT_NOTE");
			}
		}

	}
}
