/*
 * Drives the knowledge base list page: it reads articles for the current search, turns each one
 * into a grid row with paired display and sort columns, and binds the result to the grid. OnInit
 * must run first, because it loads the session string resource manager that Page_Load, FillGrid
 * and the menus all use. Page_Load restores the sort expression from a hidden field, builds the
 * status filter and grid preferences, and fills the grid on first load. On postbacks the sort,
 * paging, filter, menu and personalize handlers change session or grid state and then call
 * FillGrid again. The search string is kept in session between requests, and a one-shot custom
 * search flag can take its place.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using Valraria.Data;
using Valraria.Web;
using Valraria.Web.UI;
using RenvaZa;

namespace    Valraria.Employee.Content
{
    /// <summary>
    /// Knowledge base summary page.
    /// This class defines the behavior of the Knowledge base detail page (KBase.aspx).
    /// </summary>
    public class KBase : MaxPage, IRequiresSessionState
    {
        /// <summary>
        /// Name of the hidden form field that carries the sort expression from one request to the
        /// next; FillGrid writes it and Page_Load reads it back.
        /// </summary>
        private const String HiddenFieldForSorting = "kbaSortExpr";
        /// <summary>
        /// Used in two ways: as the value of the extra status filter option shown during a custom
        /// search, and as the session flag value that turns that search on.
        /// </summary>
        private const String CUSTOM_SEARCH_DD_ID = "CUSTOM_SEARCH_DD_ID";
        /// <summary>
        /// Session key for the custom search flag. A non-empty value means the next FillGrid runs
        /// the custom search; ClearCustomSearch empties it again.
        /// </summary>
        private const String KBaseCustomSearchFlag = "__KBaseCustomSearchFlag";

        #region Page Controls...
        
        /// <summary>
        /// Article grid. Each row key is a one-letter type prefix ("T" or "D") followed by the
        /// article key, so code that needs the raw key strips the first character.
        /// </summary>
        protected MaxGridBase articles;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddAddArticle;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddAddArticleBinary;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddDeleteArticle;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd005;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd006;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd007;
        protected System.Web.UI.HtmlControls.HtmlGenericControl MAKE_SELECTED_LIST_CURRENT;
        protected System.Web.UI.HtmlControls.HtmlGenericControl CLEAR_LIST;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddSearchAny;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddSearchPhrase;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_MAKECALL;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_RECVCALL;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_TIMETASK;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidContactSwitched;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidTimerStarted;
        protected System.Web.UI.WebControls.Panel    ScriptHolder;
        #endregion

        #region Private Members

        /// <summary>
        /// Column name the grid view sorts on, such as "SORT0001". It always names a SORT column,
        /// because FillGrid maps DATA to SORT before sorting.
        /// </summary>
        private string SortExpression;
        private ArticleAccess articleAccess;
        private Preferences prefs;
        /// <summary>
        /// Created by SetFilters on every request, since each request gets a new page instance.
        /// FillGrid adds an option to it, so SetFilters must run before FillGrid.
        /// </summary>
        private MaxGridFilter StatusFilter = null;
        /// <summary>
        /// Set in SetInterfaceStrings from session. Any use before OnInit has run would hit a null
        /// reference.
        /// </summary>
        private StrResourceMgr m_StrResMgr;

        #endregion

        #region Profile
        /// <summary>
        /// Typed access to the request's profile, so callers don't need to cast.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile {
            get
            {
                return (System.Web.Profile.DefaultProfile)base.Context.Profile;
            }
        }
        #endregion

        #region ApplicationInstance
        /// <summary>
        /// Typed access to the running application object.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance {
            get
            {
                return (ASP.global_asax)base.Context.ApplicationInstance;
            }
        }
        #endregion

        #region Web Form Load

        /// <summary>
        /// Used to set the locale specific stirngs on the page.
        /// </summary>
        private void SetInterfaceStrings()
        {
            // This must be the first thing done in the page's life, because every localized string
            // read later in the page comes from this manager.
            this.m_StrResMgr = (StrResourceMgr)this.Session["StringResourceManager"];

            this.ddAddArticle.InnerText = this.m_StrResMgr.GetString(-1, "MNU_KB_ADD_STANDARD_ART");
            this.ddAddArticleBinary.InnerText = this.m_StrResMgr.GetString(-1, "MNU_KB_ADD_DOC_ART");
            this.ddDeleteArticle.InnerText = this.m_StrResMgr.GetString(-1, "MNU_DEL_SEL_ENTRIES");
            this.ddmenucmd005.InnerText = this.m_StrResMgr.GetString(-1, "MNU_SEL_ALL_CURR_PAGE");
            this.ddmenucmd006.InnerText = this.m_StrResMgr.GetString(-1, "MNU_DISSELECT_ALL");
            this.ddmenucmd007.InnerText = this.m_StrResMgr.GetString(-1, "MNU_INV_SEL_CURR_PAGE");
			this.ddSearchAny.InnerText = this.m_StrResMgr.GetString(-1, "MNU_KB_ANY_FLD");
			this.ddSearchPhrase.InnerText = this.m_StrResMgr.GetString(-1, "MNU_KB_PHRASE");
			this.ACTION_MAKECALL.InnerText = this.m_StrResMgr.GetString(-1, "MNU_AB_MAKECALL") + "...";
			this.ACTION_RECVCALL.InnerText = this.m_StrResMgr.GetString(-1, "MNU_AB_RECVCALL") + "...";
			this.ACTION_TIMETASK.InnerText = this.m_StrResMgr.GetString(-1, "MNU_TIMETASK") + "...";
            this.MAKE_SELECTED_LIST_CURRENT.InnerText = this.m_StrResMgr.GetString(-1, "MNU_EDIT_MAKE_SELECTED_LIST_CURRENT");
            this.CLEAR_LIST.InnerText = this.m_StrResMgr.GetString(-1, "MNU_VIEW_CLEAR_LIST");
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            /// Build the string array for passing the resources to the JS methods
            string[,] JSS_ID = new string[,] { 
                {"JSS_MsgConfirmDelArts",   "MSG_CONFIRM_DEL_ARTS"},
                {"JSS_MsgConfirmDelArt",    "MSG_CONFIRM_DEL_ART"},
                {"JSS_MsgDelArtNoneSel",    "MSG_DEL_ART_NONE_SEL"}
                };


            // Each pair maps a client-side script variable name to a resource key, so the delete
            // confirmation messages shown in the browser are localized.
            JSStringBuilder JSS = new JSStringBuilder(JSS_ID);

            /// Register the client script with the resources assigned to the string array
            Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__JSSTRING_SCRIPT__", JSS.GetGeneratedString(m_StrResMgr, true));


            // Lets client script build the status line text from a localized label followed by ":
            // ".
            this.RegisterHiddenField("StatusLineLabel", m_StrResMgr.GetString(-1, "GEN_OPPT_STATUS") + ": ");
            // initialization of the sorting expression
            if (Page.Request[HiddenFieldForSorting] != null && Page.Request[HiddenFieldForSorting] != "")
            {
                this.SortExpression = Convert.ToString(Page.Request[HiddenFieldForSorting]);
            }
            else
            {
                this.SortExpression = "SORT0001";
            }

            // Order matters here: the filter must exist before FillGrid uses it, and the
            // preferences must be loaded before the grid size is applied. Event handlers run after
            // Page_Load, so by the time they run both are in place.
            this.SetFilters();
            prefs = new Preferences(this);
            prefs.Load(this.Master, this.LoginString, this.CurrentUser, false);
			(new Common()).SetGridSize(this.PageID, this.articles, prefs);

            // On postbacks the grid is filled by whichever event handler fires, so it is not
            // filled here as well.
            if (!this.IsPostBack)
            {
                this.FillGrid();
            }

			// Passes the session's phone call and timer state to client script through hidden
			// fields. A missing call flag counts as "phoneOver".
			if (Session["__phoneCallInProgress"] != null && (bool)Session["__phoneCallInProgress"])
		        hidContactSwitched.Value = "phoneCalled";
			else
			    hidContactSwitched.Value = "phoneOver";

			if ( Session["__timerStarted"] != null )
				hidTimerStarted.Value = Session["__timerStarted"] as string;
       }
        #endregion

        #region Grid Data Preparation

        /// <summary>
        /// Builds the grid schema: a row key, a type column, and six DATA/SORT pairs. The grid
        /// shows the DATA columns and sorts by the matching SORT column.
        /// </summary>
        private void AddTableColHeader(DataTable t1)
        {
            DataColumn[] cols = 
					new DataColumn[]{
                            new DataColumn("KEY"),
                            new DataColumn("TYPE"),
                            new DataColumn("DATA0001"), new DataColumn("SORT0001"),
                            new DataColumn("DATA0002"), new DataColumn("SORT0002"),
                            new DataColumn("DATA0003"), new DataColumn("SORT0003"),
                            new DataColumn("DATA0004"), new DataColumn("SORT0004"),
                            new DataColumn("DATA0005"), new DataColumn("SORT0005"),
                            new DataColumn("DATA0006"), new DataColumn("SORT0006"),
                        };

			t1.Columns.AddRange(cols);
        }

        /// <summary>
        /// Builds and binds the grid for the current search. It checks read rights, chooses the
        /// search string (custom search, session string, or LIST form), reads the articles, builds
        /// one row per article, sorts and binds, then updates the session search state and the
        /// menus. Every sort, page, filter, menu and personalize handler calls it.
        /// </summary>
        private void FillGrid()
        {
            DoResetSearchString = true;

            // Without read rights the grid shows access denied, the menus are disabled, and no
            // data is read.
            if (!this.CurrentUser.Rights.KnowledgeBaseRead.Value)
            {
                articles.AccessDenied = true;
                DisableMenus();
                return;
            }

            if(articleAccess == null)
            {
                articleAccess = Master.CreateArticleAccess(LoginString);
            }

            Trace.Write("FillGrid starts...");
            OptionAccess oa = Master.CreateOptionAccess(LoginString);
			// The sorted user list is cached in session and handed to each new OptionAccess, so it
			// is reused across requests.
			oa.SetSortedUserList(Session["__optionAccessUserCache"]);
			Session["__optionAccessUserCache"] = oa.GetSortedUserList();

            DetailFieldAccess df = Master.CreateDetailFieldAccess(LoginString);
            string searchString = "";

            // In a custom search the status filter gets an extra "search" option and is set to it,
            // so the filter box shows that a custom search is active rather than a status.
            if (IsCustomSearchOn())
            {
            	searchString = "";
                StatusFilter.AddOption(new Option(0, m_StrResMgr.GetString(-1, "MNU_KB_SEARCH"), CUSTOM_SEARCH_DD_ID));
                articles.SetFilterValue("StatusFilter", CUSTOM_SEARCH_DD_ID);
                // Since the string passed in is empty, the result is the session value stored
                // under "_kb_searchstring", which may be null.
                searchString = CustomSearchString(searchString);
            }
            else
            {
                searchString = Session[SearchStringSessionID] as string;

                if (searchString == null)
                {
                    searchString = "";
                }
                // The check ignores case; a lower-case "list(" prefix is rewritten to "LIST(". For
                // example "List(12,7)" becomes "LIST(12,7)" before it goes through
                // FakeListKeyword.
                if(searchString.ToUpper().StartsWith( "LIST(" ))
                {
                    searchString = "LIST" + searchString.Substring(4);
                    searchString = Search.FakeListKeyword(searchString);
                }
            }
                        
            // Clear the view if something was picked from the menu
            searchString = HandleClearView(searchString);

            Trace.Write("Search string constructed...");

            // Writes the search string into the page as an HTML comment, HTML-encoded.
            Response.Write("\n\n<!-- KB Search string: " + HttpUtility.HtmlEncode(searchString) + " -->\n\n");
            ArticleList articleList = articleAccess.ReadList(searchString);

            Trace.Write("Articles DB read finished...");

            DataTable gridData = new DataTable("list");
            this.AddTableColHeader(gridData);

            OptionList statusSearchList = oa.ReadSearchList(new Article().Status);

            Trace.Write("Status ReadSearchList finished...");

            // Maps each status field value to its display text. When a value appears more than
            // once, the first occurrence is kept.
            Hashtable statusHashTable = new Hashtable();
            foreach (Option option in statusSearchList)
            {
                if(!statusHashTable.ContainsKey(option.FieldValue))
                {
                    statusHashTable.Add(option.FieldValue, option.DisplayValue);
                }                        
            }
            
            // Fill our DataTable with some properties of the KB articles.
			foreach (Article article in articleList)
			{
                string title = article.Name.Value;
                string status = GetArticleStatusDisplayValue(statusHashTable, article);
                string articleProduct = "";
                string articleCategory = "";

                // Reads the user-defined fields for each article on its own, so this costs one
                // extra read for every row.
                UdfDefinitionList articleProducts = df.ReadUdfDefinitionAndUdfList(article.Key, true);
                GetProductCategoryDisplayValues(ref articleProduct, ref articleCategory, articleProducts);

                // Cuts display values to 30 characters, or 40 for the title. The same cut values
                // are also stored in the matching sort columns.
                articleProduct = MaxData.TrimLongString(articleProduct, 30);
                articleCategory = MaxData.TrimLongString(articleCategory, 30);
                title = MaxData.TrimLongString(title, 40);
                
                // use the artile number to sort correctly
                string articleSort = "";
                // Zero-pads the numeric part so the number sorts as text in numeric order. "KB12"
                // gives numStart 2 and "KB000000012". "123" gives numStart 0 and "000000123".
                // "ABC" gives -1 and "000000ABC".
                int numStart = article.ArticleNumber.Value.IndexOfAny("0123456789".ToCharArray());
                if(0 < numStart)
                {
                    articleSort = article.ArticleNumber.Value.Substring(0, numStart)
                        + article.ArticleNumber.Value.Substring(numStart).PadLeft(9, '0');
                }
                else
                {
                    articleSort = article.ArticleNumber.Value.PadLeft(9, '0');
                }

                // Articles with a ".TXT" extension (case ignored) are marked "T" and all others
                // "D". The letter goes before the key so each row carries its article type.
                string dType = article.Extension.Value.ToUpper() != ".TXT" ? "D" : "T";
                DataRow dr = gridData.NewRow();
                dr[0] = dType + article.Key;
                dr[1] = "";
                dr[2] = article.ArticleNumber.Value; 
                dr[3] = articleSort;          
                dr[4] = MaxData.ParseMxDateToLongDate(article.LastModifyDate); 
                // The display column holds the formatted long date, while the sort column holds
                // the raw stored date value.
                dr[5] = article.LastModifyDate.Value;
                dr[6] = articleProduct; 
                dr[7] = articleProduct;
                dr[8] = articleCategory; 
                dr[9] = articleCategory;
                dr[10] = title; 
                dr[11] = title;
                dr[12] = status; 
                dr[13] = status;
                
                gridData.Rows.Add(dr);
            }

            DataTable table1 = gridData;
            // Sorting is case-sensitive. The DATA-to-SORT swap means a header click on "DATA0003"
            // sorts by "SORT0003".
            table1.CaseSensitive = true;
            table1.DefaultView.Sort = this.SortExpression.Replace("DATA", "SORT");
            // Sends the current sort expression back to the client, so Page_Load can restore it on
            // the next postback.
            this.Page.RegisterHiddenField(HiddenFieldForSorting, this.SortExpression);

            this.articles.HideSortingColumns = true;
            
            System.Collections.ArrayList abColumns = new System.Collections.ArrayList();
            // Each entry has the form "localized header|width". The entries follow the order of
            // the six visible DATA columns.
            abColumns.Add(this.m_StrResMgr.GetString(-1, "GEN_KB_COL_ART_NUM") + "|20");
            abColumns.Add(this.m_StrResMgr.GetString(-1, "GEN_KB_COL_LAST_MODIFIED") + "|25");
            abColumns.Add(this.m_StrResMgr.GetString(-1, "GEN_KB_COL_PRODUCT") + "|30");
            abColumns.Add(this.m_StrResMgr.GetString(-1, "GEN_KB_COL_CATEGORY") + "|30");
            abColumns.Add(this.m_StrResMgr.GetString(-1, "GEN_KB_COL_TITLE") + "|40");
            abColumns.Add(this.m_StrResMgr.GetString(-1, "GEN_KB_COL_STATUS") + "|20");          

            /// Override some of the column properties here to localise them and set their width
            this.articles.ColumnPropertyOverride = abColumns;          
            /// Tell the Grid that we want to use the width properties we set above
            this.articles.UseWidth = true;
            this.articles.DataSource = table1.DefaultView;
            // The grid selection is cleared unless the search string begins exactly with "LIST("
            // (case-sensitive). A selection made into the current list can only be kept through a
            // search of that form.
            if (searchString != null && !searchString.StartsWith("LIST("))
            {
                this.articles.RemoveSelections();
            }

            // scroll to the correct page
            this.HiliteKBEntry(gridData);

            Trace.Write("Prebinding done...");
            this.articles.DataBind();
            Trace.Write("Databinding done...");
            // set the correct highlight
            this.articles.ResetCurrentRow(SortExpression);
            // comming back from the detail page,
            // throw away the one-time KB id filter in the search-string:
            if (Session[SearchStringSessionID] != null && DoResetSearchString)
            {
                Session[SearchStringSessionID] = Search.FakeListKeyword(Session[SearchStringSessionID] as String);
            }
            else if (IsCustomSearchOn())
            {
                Session[SearchStringSessionID] = "EQ(ArticleNumber,\"23523163\")";
            }
            // The custom search runs only once: clearing the flag here means the next FillGrid
            // goes back to the session search string.
            ClearCustomSearch();
            // Called after binding so the check on the grid's item count sees the new rows.
            DisableMenus();

            // Set the status line
            this.StatusLine = (new Common()).RecordsFoundStatusLine(gridData.Rows.Count, m_StrResMgr);
            this.RegisterHiddenField("StatusLineText", this.StatusLine);

            Trace.Write("FillGrid done...");
        }

        /// <summary>
        /// Finds the first product-type (60028) and category-type (60025) fields and stores their
        /// display text in the two ref arguments. When formatting throws, the exception is ignored
        /// and that value stays as it was. A later field of the same type may replace an earlier
        /// one until both types have been found; after that the loop stops.
        /// </summary>
        private void GetProductCategoryDisplayValues(ref string articleProduct, ref string articleCategory, UdfDefinitionList products)
        {
            bool productFound = false;
            bool categoryFound = false;
            foreach (UdfDefinition productOrCategory in products)
            {
                int typeid = productOrCategory.TypeId;

                // 60028 is the product field type, 60025 the category field type
                if (typeid == 60028 || typeid == 60025)
                {
                    try
                    {
                        if (typeid == 60028)
                        {
                            articleProduct = productOrCategory.Field.ToFriendlyString(MaxData.GetPortalCultureString(this));
                            productFound = true;
                        }
                        else if (typeid == 60025)
                        {
                            articleCategory = productOrCategory.Field.ToFriendlyString(MaxData.GetPortalCultureString(this));
                            categoryFound = true;
                        }
                    }
                    catch
                    {
                    }

                }

                if (productFound && categoryFound)
                {
                    break;
                }
            }
        }
        
        /// <summary>
        /// Looks up the display text using the string form of the article's status value. It
        /// returns "" when the article is null or the status is not in the table.
        /// </summary>
        private static string GetArticleStatusDisplayValue(System.Collections.Hashtable htStatii, Article articleEntry)
        {
            string statusValue = "";
            if (articleEntry != null)
            {
                string id = articleEntry.Status.Value.ToString();
                if (htStatii.ContainsKey(id))
                {
                    statusValue = htStatii[id] as string;
                }
            }
            return statusValue;
        }
               
        /// <summary>
        /// Picks the article to highlight: first a key from a newly added entry in session (used
        /// once, then removed), otherwise the last key kept by KeyManager. It then finds that key
        /// in the sorted view by dropping the row key's type letter, and moves the grid to the page
        /// that holds it. For example, row 25 with PageSize 10 gives page 2.
        /// </summary>
        private void HiliteKBEntry(DataTable tblEntries)
        {
            string keyEntry = "";

            // get the Key for the KB article to hilite
            // pass non (null), assume no keys returned
            if (Session["newlyAddedEntryKey"] != null)
            {
                keyEntry = Session["newlyAddedEntryKey"] as string;
                Session.Remove("newlyAddedEntryKey");
            }
            
            // Get the last key used
            if (keyEntry == "" || keyEntry == null)
            {
                keyEntry = KeyManager.GetKey( (int)KeyManager.KeyType.KnowledgeBaseEntry );
            }
            
            // hilite the found the key from the list    
            if (keyEntry != "" && keyEntry != null)
            {
                DataView dv = tblEntries.DefaultView;
                
                for (int i = 0; i < dv.Count; i++)
                {
                    string rowKey = dv[i][0] as String;
                    // Drops the type letter, so "T42" is compared as "42".
                    rowKey = rowKey.Substring(1, rowKey.Length - 1);
                    if (rowKey == keyEntry)
                    {
                        //Set the last selected one.
                        this.articles.SetCurrentKey((string)dv[i][0]);
                        this.articles.CurrentPageIndex = (int)Math.Floor((double)i / (double)articles.PageSize);
                        break;
                    }
                }
            }
        }
        
        #endregion

        #region Overriden methods
        /// <summary>
        /// SetInterfaceStrings runs before anything else so the resource manager exists for the
        /// menu titles and for Page_Load. The grid events are wired before base.OnInit.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            SetInterfaceStrings();
            this.AddMenu(new TopMenu(this.m_StrResMgr.GetString(-1, "MNU_ABOOK_EDIT"), "../images/header/dd/edit_ico.gif"));
            this.AddMenu(new TopMenu(this.m_StrResMgr.GetString(-1, "MNU_ABOOK_VIEW"), "../images/header/dd/view_ico.gif"));
            this.AddMenu(new TopMenu(this.m_StrResMgr.GetString(-1, "MNU_ABOOK_SEARCH"), "../images/header/dd/search_ico.gif"));
			this.AddMenu(new TopMenu(this.m_StrResMgr.GetString(-1, "MNU_ABOOK_ACTIONS"), "../images/header/dd/actions_ico.gif"));
            this.pageSectionName = this.m_StrResMgr.GetString(-1, "GEN_SHORTCUT_TITLE_KB");
            InitializeComponent();
            base.OnInit(e);
        }

        #endregion

        #region Web Form Control Events and Helpers

        private void InitializeComponent()
        {
            this.articles.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.articles_SortCommand);
            this.articles.PageIndexChanged += new DataGridPageChangedEventHandler(this.articles_PageIndexChanged);
            this.articles.RecPerPageChange += new EventHandler(this.articles_RecPerPageChange);
            this.articles.FilterChange += new MaxGridBase.FilterChangeEventHandler(this.articles_FilterChange);
            this.MenuPostBack += new MaxPage.MenuPostBackEventHandler(this.KBase_MenuPostBack);
            this.PersonalizePostBack += new MaxPage.PersonalizePostBackEventHandler(this.KBase_PersonalizePostBack);
        }
        
        /// <summary>
        /// Works out the new sort expression from the clicked column and the current one, then
        /// rebuilds the grid with it.
        /// </summary>
        private void articles_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
        {
            SortExpressionManager sem = new SortExpressionManager(e, this.SortExpression);
            this.SortExpression = sem.SortExpression;

            this.FillGrid();
        }
		
        private void articles_PageIndexChanged(Object source, DataGridPageChangedEventArgs e)
        {
            this.articles.CurrentPageIndex = e.NewPageIndex;
            // Clears the remembered KB entry. Otherwise HiliteKBEntry would move the grid back to
            // the page holding that entry and undo the page change.
            KeyManager.Update(KeyManager.KeyType.KnowledgeBaseEntry, "");

            FillGrid();
        }

        /// <summary>
        /// Refills the grid at the new page size, then saves that size in the user's preferences.
        /// </summary>
        private void articles_RecPerPageChange(object sender, EventArgs e)
        {
            this.FillGrid();
            Common com = new Common();
            com.SaveGridSize(this as MaxPage, this.prefs, this.articles.PageSize);
        }

        /// <summary>
        /// Builds the status filter from the status search list. FilterFormatString makes each
        /// chosen value into a Status equality search, and AllOption adds a choice that shows all
        /// statuses.
        /// </summary>
        private void SetFilters()
        {
            if (StatusFilter == null)
            {
                OptionAccess oa = this.Master.CreateOptionAccess(this.LoginString);
			    oa.SetSortedUserList(Session["__optionAccessUserCache"]);
			    Session["__optionAccessUserCache"] = oa.GetSortedUserList();
                OptionList statusSearchList = oa.ReadSearchList(new Article().Status);
                this.StatusFilter = new MaxGridFilter("StatusFilter", "Status:", statusSearchList, "");
                this.StatusFilter.FilterFormatString = Search.EQ("Status", "{0}");
                this.StatusFilter.AllOption = true;

                this.articles.AddFilter(this.StatusFilter);
            }

        }

        private void articles_FilterChange(object sender, String filterID)
        {
            // Choosing a status replaces the session search with that status search and turns off
            // any custom search, so the filter decides the next result.
            Session[SearchStringSessionID] = StatusFilter.FilterString("");
            Session.Remove(KBaseCustomSearchFlag);
                 
            this.FillGrid();
   
        }

        /// <summary>
        /// Every menu postback ends with FillGrid, including command ids that are not handled here.
        /// The search commands only set the custom search flag; the FillGrid that follows runs the
        /// search.
        /// </summary>
        private void KBase_MenuPostBack(string menuId)
        {
            switch (menuId)
            {
                case "ddDeleteArticle":
                    DeleteArticles();
                    break;
                case "ddSearchAny":
                case "ddSearchPhrase":
                    Session.Add(KBaseCustomSearchFlag, CUSTOM_SEARCH_DD_ID); 
                    break;
                case "MAKE_SELECTED_LIST_CURRENT":
                    MakeSelectedListCurrent(this, SearchStringSessionID, ScriptHolder, "ddmenucmd005");
                    break;
                case "CLEAR_LIST":
                    DoClearList = true;
                    break;
            }
            FillGrid();
        }

        /// <summary>
        /// Turns the grid's selected keys into a list search by dropping each key's type letter:
        /// keys "D12" and "T7" give "List(12,7)". With no selection the session search stays as it
        /// was. The script that runs the select-all command is added in both cases.
        /// </summary>
        private void MakeSelectedListCurrent(Page page, String SearchStringSessionID, Panel ScriptHolder, String SelectAllCommandID)
        {
            Valraria.Web.Integration.EmployeePortal.Content.ContentModule module = new Valraria.Web.Integration.EmployeePortal.Content.ContentModule(page, "articles");
            
            System.Collections.ArrayList keys = module.GetSelectedKeysList();
            
            if(keys.Count > 0)
            {
                string listSearch = "List(";
                foreach(string key in keys)
                {
                    listSearch += key.Substring(1) + ",";
                }
                // Drops the trailing comma before closing the parenthesis.
                listSearch = listSearch.Substring(0, listSearch.Length - 1) + ")";//To remove the last comma before closing

                page.Session[SearchStringSessionID] = listSearch;
            }
            
            ScriptHolder.Controls.Add(new LiteralControl("<script defer=\"defer\" type=\"text/javascript\">ddmenucmd('" + SelectAllCommandID + "');</script>"));
        }

        /// <summary>
        /// A missing flag and an empty flag both count as off.
        /// </summary>
        private bool IsCustomSearchOn()
        {
            return Session[KBaseCustomSearchFlag] != null
                && (Session[KBaseCustomSearchFlag] as string) != "";
        }

        private void ClearCustomSearch()
        {
            // Session.Add replaces an existing value, so this empties the flag rather than adding
            // a second entry.
            Session.Add(KBaseCustomSearchFlag, string.Empty);
        }

        /// <summary>
        /// With an empty input this returns the stored custom search string as it is. Otherwise it
        /// joins the stored string and the input with AND, unless the stored string is empty, in
        /// which case the input is returned.
        /// </summary>
        private string CustomSearchString(string originalSearchString)
        {
            if (originalSearchString == "")
            {
                return Session["_kb_searchstring"] as string;
            }
            else
            {
                return (Session["_kb_searchstring"] as string == "") 
                    ? originalSearchString
                    : Search.AND(Session["_kb_searchstring"] as string, originalSearchString);
            }
        }

        #endregion

        #region Action Handlers

        /// <summary>
        /// Without delete rights nothing happens. With a selection, each selected row is deleted;
        /// with no selection, only the current row is deleted.
        /// </summary>
        private void DeleteArticles()
        {
            if (!this.CurrentUser.Rights.KnowledgeBaseDelete.Value)
            {
                return;
            }
            
            if (articles.Selection.Count > 0)
            {
                for (int i = 0; i < articles.Selection.Count; i++)
                {
                    DeleteArticle(articles.Selection[i] as string);
                }
            }
            else
            {
                if (articles.CurrentKey != "")
                {
                    DeleteArticle(articles.CurrentKey);
                }
            }
            
        }

        /// <summary>
        /// Removes the row from the grid selection using the prefixed key, then deletes the article
        /// using the key without its type letter. On failure it sets a page error message and
        /// throws a new exception that includes the key and the original error, which stops any
        /// remaining deletes in the loop.
        /// </summary>
        private void DeleteArticle(string key)
        {
            try
            {
                if (articleAccess == null)
                {
                    articleAccess = Master.CreateArticleAccess(LoginString);
                }

                articles.RemoveSelection(key);          //remove from the selected list
                //Then the current Gui selection
                if (1 < key.Length)
                {
                    key = key.Substring(1, key.Length - 1);
                }                
                
                articleAccess.Delete(key);     //finally, do the delete.
            }
            catch(Exception e)
            {                
                this.ErrorMessage = m_StrResMgr.GetString(-1, "MSG_KB_DEL_ART_FAILURE");
                throw new Exception(
                                    string.Format(this.m_StrResMgr.GetString(-1, "MSG_EXP_KB_DEL_ART_FAILURE"), key, e.ToString())
                                   );
            }           

            

        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Disables commands according to the user's read, insert and delete rights. When the grid
        /// has no items, it also disables the commands that act on rows or selections.
        /// </summary>
        private void DisableMenus()
        {
            if (!this.CurrentUser.Rights.KnowledgeBaseRead.Value)
            {
                this.DisableMenuCommand("ddAddArticle");
                this.DisableMenuCommand("ddAddArticleBinary");
                this.DisableMenuCommand("ddDeleteArticle");
                this.DisableMenuCommand("ddmenucmd005");
                this.DisableMenuCommand("ddmenucmd006");
                this.DisableMenuCommand("ddmenucmd007");
                this.DisableMenuCommand("ddSearchAny");
                this.DisableMenuCommand("ddSearchPhrase");
            }

            if (!this.CurrentUser.Rights.KnowledgeBaseInsert.Value)
            {
                this.DisableMenuCommand("ddAddArticle");
                this.DisableMenuCommand("ddAddArticleBinary");
            }

            if (!this.CurrentUser.Rights.KnowledgeBaseDelete.Value)
            {
                this.DisableMenuCommand("ddDeleteArticle");
            }

            if (this.articles != null && this.articles.Items.Count < 1)
            {
                DisableMenuCommand("ddDeleteArticle");
                DisableMenuCommand("ddmenucmd005");
                DisableMenuCommand("ddmenucmd006");
                DisableMenuCommand("ddmenucmd007");
                DisableMenuCommand("MAKE_SELECTED_LIST_CURRENT");
                DisableMenuCommand("CLEAR_LIST");
            }

        }

        #endregion


        /// <summary>
        /// Rebuilds the grid after a personalization postback, so the new settings are shown.
        /// </summary>
        private void KBase_PersonalizePostBack()
        {
            this.FillGrid();
        }

        /// <summary>
        /// Gives the base page a key search built from a new, blank Article.
        /// </summary>
        protected override string ClearingSearchString()
        {
            return Search.KEY(new Article().Key);
        }
    }
}
