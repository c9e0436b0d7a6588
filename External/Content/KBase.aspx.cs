/*
 * Lists knowledge-base articles in a sortable, pageable grid for users with read rights, with a
 * status filter, a custom search kept in session, and deletion of selected rows. Page_Load reads
 * the sort expression from a posted hidden field, registers the filter, applies grid-size
 * preferences and fills the grid only on the first request. On postbacks, the grid, menu and
 * personalize handlers change page, sort, filter or selection state and then call FillGrid
 * themselves. FillGrid builds a search string, reads the articles, copies them into a seven-column
 * DataTable, sorts its default view and binds it. The sort expression travels between requests in
 * the kbaSortExpr hidden field, and the custom search text lives in the session key
 * _KBaseSearchResult, which a filter change empties.
 */
namespace Valraria.External.Content {
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using Valraria;
    using RenvaZa;
    using Valraria.Data;
    using Valraria.Web.UI;
    
    
    public class KBase : Valraria.Web.UI.MaxPageExternal, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// Name of the form field that carries the sort expression between requests; FillGrid
        /// writes it and Page_Load reads it back.
        /// </summary>
        private const string HiddenFieldForSorting = "kbaSortExpr";
        
        /// <summary>
        /// Option value for the extra search entry added to the status filter, so the drop-down
        /// shows that a custom search is active instead of a status.
        /// </summary>
        private const string CUSTOM_SEARCH_DD_ID = "CUSTOM_SEARCH_DD_ID";
        
        /// <summary>
        /// Compared with each UdfDefinition.TypeId in FillGrid to pick the text shown in the
        /// product column.
        /// </summary>
        private const int PRODUCT_UDF_ID = 60028;
        
        /// <summary>
        /// Compared with each UdfDefinition.TypeId in FillGrid to pick the text shown in the
        /// category column.
        /// </summary>
        private const int CATEGORY_UDF_ID = 60025;
        
        protected Valraria.Web.UI.MaxGridBase articles;
        
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddSearchAny;
        
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddSearchPhrase;
        
        private StrResourceMgr m_StrMgr;
        
        private string SortExpression;
        
        private ArticleAccess articleAccess;
        
        private Preferences prefs;
        
        /// <summary>
        /// Created once per page instance by SetFilters; FillGrid calls AddOption on it, so it must
        /// exist before FillGrid runs.
        /// </summary>
        private MaxGridFilter StatusFilter;
        
        protected new DefaultProfile Profile {
            get {
                return ((DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected new ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        protected void Page_Load(object sender, System.EventArgs e) {
            this.ddSearchAny.InnerText = m_StrMgr.GetString(-1, "MNU_CSCASE_SEARCH_ANY_FLD");
            this.ddSearchPhrase.InnerText = m_StrMgr.GetString(-1, "MNU_KB_PHRASE");
            // When the field is absent the indexer gives null, which differs from the empty
            // string, so SortExpression can end up null; FillGrid treats null and empty alike.
            if ((this.Page.Request[HiddenFieldForSorting] != "")) {
                this.SortExpression = System.Convert.ToString(this.Page.Request[HiddenFieldForSorting]);
            }
            else {
                this.SortExpression = "";
            }
            // Runs on every request, ahead of FillGrid here and in the postback handlers, because
            // FillGrid uses StatusFilter without a null check.
            SetFilters();
            prefs = new Preferences(this.Page);
            prefs.Load(this.Master, this.LoginString, this.CurrentUser, false);
            new Common().SetGridSize(this.articles, prefs);
            // Postbacks skip this call; each handler wired in InitializeComponent calls FillGrid
            // after updating its own state.
            if ((this.IsPostBack == false)) {
                FillGrid();
            }
        }
        
        /// <summary>
        /// Without read rights the grid is marked access denied and no articles are read. Otherwise
        /// the search string, the table, the sort, the binding and the status line are all rebuilt
        /// on every call.
        /// </summary>
        private void FillGrid() {
            if ((this.CurrentUser.Rights.KnowledgeBaseRead.Value == false)) {
                this.articles.AccessDenied = true;
                DisableMenus();
            }
            else {
                if ((this.articleAccess == null)) {
                    this.articleAccess = this.Master.CreateArticleAccess(this.LoginString);
                }
                Valraria.Data.OptionAccess optionAccess = this.Master.CreateOptionAccess(this.LoginString);
                Valraria.Data.DetailFieldAccess detailFieldAccess = this.Master.CreateDetailFieldAccess(this.LoginString);
                string searchArticle = Search.EQ("Status", "1");
                // An active session search adds a search option to the filter and selects it.
                // Because searchArticle is emptied first, CustomSearchString returns the session
                // string unchanged as the whole search.
                if (IsCustomSearchOn()) {
                    searchArticle = "";
                    this.StatusFilter.AddOption(new Valraria.Data.Option(0, m_StrMgr.GetString(-1, "MNU_KB_SEARCH"), CUSTOM_SEARCH_DD_ID));
                    this.articles.SetFilterValue("StatusFilter", CUSTOM_SEARCH_DD_ID);
                    searchArticle = CustomSearchString(searchArticle);
                }
                else {
                    // An empty filter value keeps the Status 1 clause; any other value is run
                    // through the filter's FilterString.
                    if ((StatusFilter.Value != "")) {
                        searchArticle = StatusFilter.FilterString(searchArticle);
                    }
                }
                // In every branch the final string gets a Status equal to 1 clause joined with
                // Search.AND.
                searchArticle = Search.AND(searchArticle, Search.EQ("Status", "1"));
                // Writes the final search string, HTML-encoded, into the response as an HTML
                // comment.
                this.Response.Write(("\n\n<!-- KB Search string: " + (this.Server.HtmlEncode(searchArticle)
                            + " -->\n\n")));
                Valraria.Data.ArticleList al = this.articleAccess.ReadList(searchArticle);
                System.Data.DataTable t1 = new System.Data.DataTable("list");
                AddTableColHeader(t1);
                Valraria.Data.OptionList statusOptionList = optionAccess.ReadSearchList(new Valraria.Data.Article().Status);
                foreach (Valraria.Data.Article article in al) {
                    System.Data.DataRow r = t1.NewRow();
                    string sTitle = "";
                    string sStatus = "";
                    string sCategory = "";
                    string sProduct = "";
                    // The display text comes from the first option whose FieldValue matches the
                    // article's status; with no match the column stays empty.
                    foreach (Valraria.Data.Option op in statusOptionList) {
                        if ((op.FieldValue == article.Status.Value.ToString())) {
                            sStatus = op.DisplayValue;
                            break;
                        }
                    }
                    sTitle = article.Name.Value.ToString();
                    // UDF definitions are read once per article. A later matching definition
                    // overwrites an earlier one. Any formatting exception is swallowed, so the
                    // field keeps its previous text, which is empty if nothing matched before.
                    Valraria.Data.UdfDefinitionList udfDefinitionList = detailFieldAccess.ReadUdfDefinitionAndUdfList(article.Key, true);
                    foreach (Valraria.Data.UdfDefinition udfDef in udfDefinitionList) {
                        int typeId = udfDef.TypeId;
                        if (((typeId == PRODUCT_UDF_ID) 
                                    || (typeId == CATEGORY_UDF_ID))) {
                            try {
                                if ((typeId == PRODUCT_UDF_ID)) {
                                    sProduct = udfDef.Field.ToFriendlyString(MaxData.GetPortalCultureString(this.Page));
                                }
                                else {
                                    if ((typeId == CATEGORY_UDF_ID)) {
                                        sCategory = udfDef.Field.ToFriendlyString(MaxData.GetPortalCultureString(this.Page));
                                    }
                                }
                            }
                            catch {
                            }
                        }
                    }
                    // Product and category are cut to 30 characters and the title to 40 before
                    // display.
                    sCategory = MaxData.TrimLongString(sCategory, 30);
                    sProduct = MaxData.TrimLongString(sProduct, 30);
                    sTitle = MaxData.TrimLongString(sTitle, 40);
                    // Extensions other than .TXT, compared case-insensitively, get a D prefix and
                    // .TXT gets T. For example, key 42 with ".txt" gives "T42" and with ".doc"
                    // gives "D42".
                    string articleKey = (((article.Extension.Value.ToUpper() != ".TXT")
                                ? "D"
                                : "T") + article.Key);
                    // Cell positions follow the column order built by AddTableColHeader.
                    r[0] = articleKey;
                    r[1] = article.ArticleNumber.ToFriendlyString(MaxData.GetPortalCultureString(this.Page));
                    r[2] = MaxData.ParseMxDateToLongDate(article.LastModifyDate);
                    r[3] = sProduct;
                    r[4] = sCategory;
                    r[5] = sTitle;
                    r[6] = sStatus;
                    t1.Rows.Add(r);
                }
                // The default sort uses column 1's name. That name is the localized article-number
                // header, so sort expressions are header texts, including any duplicate suffix.
                if (((SortExpression == "") 
                            || (SortExpression == null))) {
                    SortExpression = t1.Columns[1].ColumnName;
                }
                t1.DefaultView.Sort = SortExpression;
                // Stores the sort just applied so the next Page_Load reads it back.
                this.Page.RegisterHiddenField(HiddenFieldForSorting, SortExpression);
                this.articles.HideSortingColumns = false;      
                
                this.articles.DataSource = t1.DefaultView;
                // Grid selections survive only when the search string starts with LIST(; otherwise
                // they are cleared before binding.
                if ((searchArticle.StartsWith("LIST(") == false)) {
                    this.articles.RemoveSelections();
                }
                this.articles.DataBind();
                this.articles.ResetCurrentRow(SortExpression);
                // Called after DataBind because DisableMenus checks articles.Items.Count, which
                // only reflects the rows once they are bound.
                DisableMenus();
                int articleRecords = t1.Rows.Count;
                // Zero and one rows use fixed messages. Any other count fills the X message, so 5
                // rows formats it with "5".
                if ((0 == articleRecords)) {
                    base.StatusLine = m_StrMgr.GetString(-1, "MSG_SearchSummaryArticle0");
                }
                else {
                    if ((1 == articleRecords)) {
                        base.StatusLine = m_StrMgr.GetString(-1, "MSG_SearchSummaryArticle1");
                    }
                    else {
                        base.StatusLine = System.String.Format(m_StrMgr.GetString(-1, "MSG_SearchSummaryArticleX"), articleRecords.ToString());
                    }
                }
                // Also sends the status label and text as hidden fields.
                this.RegisterHiddenField("StatusLineLabel", m_StrMgr.GetString(-1, "GEN_HEADER_STATUS"));
                this.RegisterHiddenField("StatusLineText", base.StatusLine);
            }
        }
        
        /// <summary>
        /// Headers 1–6 are localized strings, so two can collide. A collision renames the later
        /// column with a counter suffix, for example a second "Title" becomes
        /// "Title_DuplicateHeaderName_1", and alerts the user once per collision.
        /// </summary>
        private void AddTableColHeader(DataTable t1) {
            System.Data.DataColumn[] cols = new System.Data.DataColumn[7];
            cols[0] = new System.Data.DataColumn("Key");
            cols[1] = new System.Data.DataColumn(m_StrMgr.GetString(-1, "GEN_KB_COL_ART_NUM"));
            cols[2] = new System.Data.DataColumn(m_StrMgr.GetString(-1, "GEN_KB_COL_LAST_MODIFIED"));
            cols[3] = new System.Data.DataColumn(m_StrMgr.GetString(-1, "GEN_KB_COL_PRODUCT"));
            cols[4] = new System.Data.DataColumn(m_StrMgr.GetString(-1, "GEN_KB_COL_CATEGORY"));
            cols[5] = new System.Data.DataColumn(m_StrMgr.GetString(-1, "GEN_KB_COL_TITLE"));
            cols[6] = new System.Data.DataColumn(m_StrMgr.GetString(-1, "GEN_KB_COL_STATUS"));
            int duplicateHeaderCounter = 0;
            foreach (System.Data.DataColumn dCol in cols) {
                try {
                    t1.Columns.Add(dCol);
                }
                catch (System.Data.DuplicateNameException) {
                    // duplicateHeaderCounter is used simply to make the header name unique
                    duplicateHeaderCounter++;
                    // Since we don't know how many columns will be returned from the query, we allow duplicates
                    dCol.ColumnName = (dCol.ColumnName + ("_DuplicateHeaderName_" + duplicateHeaderCounter));
                    t1.Columns.Add(dCol);
                    SessionVars.Alert(this.Page, m_StrMgr.GetString(-1, "MSG_DUPLICATE_COL_HEADER_TEXT"));
                }
            }
        }
        
        /// <summary>
        /// The string manager comes from session before anything else, since the menu, grid label,
        /// Page_Load, FillGrid and AddTableColHeader all read m_StrMgr. Events are wired before
        /// base.OnInit runs.
        /// </summary>
        protected override void OnInit(System.EventArgs e) {
            m_StrMgr = ((StrResourceMgr)(this.Page.Session["StringResourceManager"]));
            base.AddMenu(new Valraria.Web.UI.TopMenu(m_StrMgr.GetString(-1, "GEN_DIALOG_SEARCH"), "../images/header/dd/search_ico.gif"));
            this.articles.RecPerPageLabelText = m_StrMgr.GetString(-1, "GEN_GRID_REC_PER_PAGE");
            this.pageSectionName = m_StrMgr.GetString(-1, "GEN_SHORTCUT_TITLE_KB");
            this.InitializeComponent();
            base.OnInit(e);
        }
        
        private void InitializeComponent() {
            this.articles.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.articles_SortCommand);
            this.articles.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.articles_PageIndexChanged);
            this.articles.RecPerPageChange += new System.EventHandler(this.articles_RecPerPageChange);
            this.articles.FilterChange += new Valraria.Web.UI.MaxGridBase.FilterChangeEventHandler(this.articles_FilterChange);
            MenuPostBack += new Valraria.Web.UI.MaxPage.MenuPostBackEventHandler(this.KBase_MenuPostBack);
            PersonalizePostBack += new Valraria.Web.UI.MaxPage.PersonalizePostBackEventHandler(this.KBase_PersonalizePostBack);
        }
        
        private void articles_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e) {
            // SortExpressionManager derives the new expression from the clicked column and the
            // current one, and the grid is rebuilt with it.
            this.SortExpression = new SortExpressionManager(e, SortExpression).SortExpression;
            FillGrid();
        }
        
        private void articles_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e) {
            // The new page index is set before FillGrid so the binding shows that page.
            this.articles.CurrentPageIndex = e.NewPageIndex;
            FillGrid();
        }
        
        private void articles_RecPerPageChange(object sender, System.EventArgs e) {
            FillGrid();
        }
        
        /// <summary>
        /// The guard creates and registers the filter only once per page instance. It starts with
        /// no options, has the All option enabled, and builds a Status equality clause with {0}
        /// replaced by the chosen value.
        /// </summary>
        private void SetFilters() {
            if ((StatusFilter == null)) {
                Valraria.Data.OptionList filterStatusOptions = new Valraria.Data.OptionList();
                StatusFilter = new MaxGridFilter("StatusFilter", "Filter:", filterStatusOptions, "");
                StatusFilter.FilterFormatString = Search.EQ("Status", "{0}");
                StatusFilter.AllOption = true;
                articles.AddFilter(StatusFilter);
            }
        }
        
        /// <summary>
        /// Empties the session search first, so FillGrid takes the plain filter branch instead of
        /// the custom one.
        /// </summary>
        private void articles_FilterChange(object sender, string filterID) {
            ClearCustomSearch();
            FillGrid();
        }
        
        /// <summary>
        /// Delete removes the selected articles, and both search items select the custom search
        /// option. Every menu id, known or not, then refills the grid.
        /// </summary>
        private void KBase_MenuPostBack(string menuId) {
            switch (menuId) {
                case "ddDeleteArticle":
                    DeleteArticles();
                    break;
                case "ddSearchAny":
                    articles.SetFilterValue("StatusFilter", CUSTOM_SEARCH_DD_ID);
                    break;
                case "ddSearchPhrase":
                    articles.SetFilterValue("StatusFilter", CUSTOM_SEARCH_DD_ID);
                    break;
            }
            this.FillGrid();
        }
        
        /// <summary>
        /// Returns true unless the session value is missing or an empty string.
        /// </summary>
        private bool IsCustomSearchOn() {
            if (((this.Session["_KBaseSearchResult"] == null) 
                        || (((this.Session["_KBaseSearchResult"] as string) == "") == true))) {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Session.Add overwrites any existing value with an empty string, which turns
        /// IsCustomSearchOn off.
        /// </summary>
        private void ClearCustomSearch() {
            this.Session.Add("_KBaseSearchResult", string.Empty);
        }
        
        /// <summary>
        /// An empty original string returns the session search as is, and an empty session search
        /// returns the original. Otherwise both are joined with Search.AND, session search first.
        /// </summary>
        private string CustomSearchString(string originalSearchString) {
            if ((originalSearchString == "")) {
                return (this.Session["_KBaseSearchResult"] as string);
            }
            else {
                if (((this.Session["_KBaseSearchResult"] as string) == "")) {
                    return originalSearchString;
                }
                else {
                    return Search.AND((this.Session["_KBaseSearchResult"] as string), originalSearchString);
                }
            }
        }
        
        /// <summary>
        /// Returns silently without delete rights; otherwise hands keys from the grid selection to
        /// DeleteArticle.
        /// </summary>
        private void DeleteArticles() {
            if ((this.CurrentUser.Rights.KnowledgeBaseDelete.Value == false)) {
                return;
            }
            if ((articles.Selection.Count > 0)) {
                for (int i = 0; (i < articles.Selection.Count); i++) {
                    DeleteArticle((articles.Selection[i] as string));
                }
            }
        }
        
        /// <summary>
        /// Article access is created lazily because on a menu postback FillGrid has not run yet in
        /// this request. The key leaves the grid selection before the delete call. Any failure sets
        /// the page error message and rethrows with the key and the original exception text.
        /// </summary>
        private void DeleteArticle(string key) {
            try {
                if ((this.articleAccess == null)) {
                    this.articleAccess = this.Master.CreateArticleAccess(this.LoginString);
                }
                this.articles.RemoveSelection(key);
                this.articleAccess.Delete(key);
            }
            catch (System.Exception e1) {
                base.ErrorMessage = m_StrMgr.GetString(-1, "MSG_KB_UNABLE_DEL_ART");
                throw new System.Exception(System.String.Format("Can't delete an article (key={0}). {1}", key, e1.ToString()));
            }
        }
        
        /// <summary>
        /// Missing read rights disable every knowledge-base command, and missing insert or delete
        /// rights disable their own command. A missing or empty grid also disables delete and the
        /// three numbered commands.
        /// </summary>
        private void DisableMenus() {
            bool hasRight;
            hasRight = this.CurrentUser.Rights.KnowledgeBaseRead.Value;
            if ((hasRight == false)) {
                base.DisableMenuCommand("ddAddArticle");
                base.DisableMenuCommand("ddDeleteArticle");
                base.DisableMenuCommand("ddmenucmd005");
                base.DisableMenuCommand("ddmenucmd006");
                base.DisableMenuCommand("ddmenucmd007");
                base.DisableMenuCommand("ddSearchAny");
                base.DisableMenuCommand("ddSearchPhrase");
                base.DisableMenuCommand("ddEmail");
                base.DisableMenuCommand("ddApprove");
            }
            hasRight = this.CurrentUser.Rights.KnowledgeBaseInsert.Value;
            if ((hasRight == false)) {
                base.DisableMenuCommand("ddAddArticle");
            }
            hasRight = this.CurrentUser.Rights.KnowledgeBaseDelete.Value;
            if ((hasRight == false)) {
                base.DisableMenuCommand("ddDeleteArticle");
            }
            if (((this.articles == null) 
                        || (this.articles.Items.Count < 1))) {
                base.DisableMenuCommand("ddDeleteArticle");
                base.DisableMenuCommand("ddmenucmd005");
                base.DisableMenuCommand("ddmenucmd006");
                base.DisableMenuCommand("ddmenucmd007");
            }
        }
        
        /// <summary>
        /// Rebuilds the grid; Page_Load has already reloaded preferences and applied the grid size
        /// on this request.
        /// </summary>
        private void KBase_PersonalizePostBack() {
            FillGrid();
        }
    }
}
