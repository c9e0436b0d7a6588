/*
 * Runs a knowledge-base article search dialog. On the first request it fills the drop-down filters
 * and labels from article field metadata and records the keys of two table-type detail fields.
 * Each later postback event rebuilds a query string from the filled-in fields and runs it again.
 * The search string, sort expression, selected row key and two mode flags live in ViewState, and
 * the detail-field definitions are kept in Session under KbUDFs for AddListToSearch. Every handler
 * except Cancel ends in PostbackActions, which sets visibility, rebinds the grid and fills the
 * preview.
 */
namespace Valraria.External.Dialogs.KBase
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Web.SessionState;

    /// <summary>
    /// Implements IRequiresSessionState so the page can read the address book, the logged-in user
    /// and the cached detail-field definitions from Session.
    /// </summary>
    public class CaseArticleBrowse : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        private const string HiddenFieldForSorting = "kbaSortExpr";
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Label labelArticleNumber;
        protected System.Web.UI.WebControls.TextBox fieldArticleNumber;
        protected System.Web.UI.WebControls.Label labelTitle;
        protected System.Web.UI.WebControls.TextBox fieldTitle;
        protected System.Web.UI.WebControls.Label labelKeywords;
        protected System.Web.UI.WebControls.TextBox fieldKeywords;
        protected System.Web.UI.WebControls.Label labelProduct;
        protected System.Web.UI.WebControls.TextBox fieldProduct;
        protected System.Web.UI.WebControls.Button btnProduct;
        protected System.Web.UI.WebControls.Label labelFileType;
        protected System.Web.UI.WebControls.DropDownList fieldFileType;
        protected System.Web.UI.WebControls.Label labelCategory;
        protected System.Web.UI.WebControls.TextBox fieldCategory;
        protected System.Web.UI.WebControls.Button btnCategory;
        protected System.Web.UI.WebControls.Label labelLastModified;
        protected System.Web.UI.WebControls.TextBox fieldLastModified;
        protected System.Web.UI.WebControls.Label labelStatus;
        protected System.Web.UI.WebControls.DropDownList fieldStatus;
        protected System.Web.UI.WebControls.Label labelCreator;
        protected System.Web.UI.WebControls.DropDownList fieldCreator;
        protected System.Web.UI.WebControls.Label labelOwner;
        protected System.Web.UI.WebControls.DropDownList fieldOwner;
        protected System.Web.UI.WebControls.Panel panelAdvanced;
        protected System.Web.UI.WebControls.Label labelSearchConditions;
        protected System.Web.UI.WebControls.RadioButtonList rbConditions;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.Button btnSearchMode;
        protected System.Web.UI.WebControls.Label labelResultsTitle;
        protected Valraria.Web.UI.MaxGridBase articlesGrid;
        protected System.Web.UI.WebControls.Label fieldPreview;
        protected System.Web.UI.WebControls.Button btnDetails;
        protected System.Web.UI.WebControls.CheckBox chkPreview;
        protected System.Web.UI.WebControls.Button btnOK;
        protected System.Web.UI.WebControls.Button btnCancel;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        
        private const string NoValue = "";
        
        /// <summary>
        /// Login token returned by CheckLogin, passed to every access object created in Page_Load.
        /// </summary>
        private string LoginString;
        
        private Valraria.Data.AddressBookMaster m_Ab;
        
        private Valraria.Data.ArticleAccess articleAccess;
        
        private Valraria.Data.DetailFieldAccess oUDFAcc;
        
        private Valraria.Data.UserAccess uAccess;
        
        private Valraria.Data.OptionAccess optAccess;
        
        private Valraria.Data.User oUser;
        
        /// <summary>
        /// Static, so the value is shared by every instance of this page in the application domain,
        /// not kept per user or per request.
        /// </summary>
        private static string ProductUDFKey;
        
        private static string CategoryUDFKey;
        
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Convert.ToBoolean on a missing ViewState entry yields false, so this reads false until
        /// PrepareFields sets it on the first request.
        /// </summary>
        private bool SimpleSearchMode
        {
            get
            {
                return System.Convert.ToBoolean(this.ViewState["__searchMode__"]);
            }
            set
            {
                this.ViewState["__searchMode__"] = value;
            }
        }
        
        private bool PreviewMode
        {
            get
            {
                return System.Convert.ToBoolean(this.ViewState["__previewMode__"]);
            }
            set
            {
                this.ViewState["__previewMode__"] = value;
            }
        }
        
        /// <summary>
        /// Null until a sort has been chosen or RunSearch sets the default column, which is why
        /// RunSearch tests for both null and empty.
        /// </summary>
        private string SortExpression
        {
            get
            {
                return (this.ViewState["__sortExpr"] as string);
            }
            set
            {
                this.ViewState["__sortExpr"] = value;
            }
        }
        
        /// <summary>
        /// Built up by ConcatenateSearchString during btnSearch_Click. It must be set to an empty
        /// string before that, because IsEmpty trims the value and a null ViewState entry cannot be
        /// trimmed.
        /// </summary>
        private string SearchString
        {
            get
            {
                return (this.ViewState["__searchString"] as string);
            }
            set
            {
                this.ViewState["__searchString"] = value;
            }
        }
        
        /// <summary>
        /// Key of the row last clicked in the grid. PostbackActions loads that article for the
        /// preview when this is non-empty.
        /// </summary>
        private string SelectedKey
        {
            get
            {
                return (this.ViewState["__selectedKey"] as string);
            }
            set
            {
                this.ViewState["__selectedKey"] = value;
            }
        }
        
        /// <summary>
        /// Runs on every request, so the access objects are rebuilt each time from Session. Session
        /// must already hold maxAb and loggedInUser, or the casts and CreateUserAccess call cannot
        /// succeed.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            LoginString = Valraria.Data.UserAccess.CheckLogin(this);
            m_Ab = ((Valraria.Data.AddressBookMaster)(Session["maxAb"]));
            oUser = ((Valraria.Data.User)(Session["loggedInUser"]));
            uAccess = m_Ab.CreateUserAccess(LoginString);
            articleAccess = m_Ab.CreateArticleAccess(LoginString);
            oUDFAcc = m_Ab.CreateDetailFieldAccess(LoginString);
            optAccess = m_Ab.CreateOptionAccess(LoginString);
            // Field setup runs only on the first request; on postbacks the controls keep their
            // state through ViewState.
            if ((IsPostBack == false))
            {
                this.PrepareFields();
            }
        }
        
        /// <summary>
        /// Sets the initial flags to simple search with preview on, and empty strings for the
        /// search and selection. It then binds the four drop-downs and takes the label captions
        /// from a fresh Article after SetFieldLabels. The UDF keys must be read before
        /// AssignUDFButton uses them.
        /// </summary>
        private void PrepareFields()
        {
            this.SimpleSearchMode = true;
            this.PreviewMode = true;
            this.SearchString = "";
            this.SelectedKey = "";
            this.fieldPreview.Text = "[Doubleclick a row to preview an article]";
            Valraria.Data.Article article = new Valraria.Data.Article();
            article.SetFieldLabels();
            this.BindList(this.fieldFileType, article.Extension);
            this.BindList(this.fieldStatus, article.Status);
            this.BindList(this.fieldOwner, article.Owner);
            this.BindList(this.fieldCreator, article.Creator);
            this.labelArticleNumber.Text = (article.ArticleNumber.FieldLabel + ":");
            this.labelTitle.Text = (article.Name.FieldLabel + ":");
            this.labelKeywords.Text = (article.KeyWords.FieldLabel + ":");
            this.labelProduct.Text = "Product:";
            this.labelCategory.Text = "Category:";
            this.labelFileType.Text = (article.Extension.FieldLabel + ":");
            this.labelLastModified.Text = (article.LastModifyDate.FieldLabel + ":");
            this.labelCreator.Text = (article.Creator.FieldLabel + ":");
            this.labelOwner.Text = (article.Owner.FieldLabel + ":");
            this.labelStatus.Text = (article.Status.FieldLabel + ":");
            this.ReadArticleUDFs(article);
            this.AssignUDFButton(this.fieldProduct, this.btnProduct, ProductUDFKey);
            this.AssignUDFButton(this.fieldCategory, this.btnCategory, CategoryUDFKey);
        }
        
        /// <summary>
        /// Caches the full definition list in Session on every call so AddListToSearch can use it
        /// on later postbacks. It scans the list for the two definitions by TypeId only on a first
        /// request.
        /// </summary>
        private void ReadArticleUDFs(Valraria.Data.Article article)
        {
            Valraria.Data.UdfDefinitionList udfAndDefinitions = this.oUDFAcc.ReadUdfDefinitionAndUdfList(article.Key, true);
            Session["KbUDFs"] = udfAndDefinitions;
            if ((IsPostBack == true))
            {
                return;
            }
            foreach (Valraria.Data.UdfDefinition def in udfAndDefinitions)
            {
                try
                {
                    // The same TypeId values are passed to AddListToSearch for the product and
                    // category fields. Any exception while reading a definition is swallowed, so
                    // that definition is skipped.
                    if ((def.TypeId == 60028))
                    {
                        ProductUDFKey = def.Key.ToString();
                    }
                    else
                    {
                        if ((def.TypeId == 60025))
                        {
                            CategoryUDFKey = def.Key.ToString();
                        }
                    }
                }
                catch
                {
                }
            }
        }
        
        /// <summary>
        /// Fills a drop-down from the search option list for the field, showing DisplayValue and
        /// posting FieldValue.
        /// </summary>
        private void BindList(System.Web.UI.WebControls.DropDownList ddList, Valraria.Data.MxField field)
        {
            Valraria.Data.OptionList options = this.optAccess.ReadSearchList(field);
            string fieldLabel = field.ToFriendlyString(Valraria.External.MaxData.GetPortalCultureString(this));
            if ((field.GetType().Name.IndexOf("MxString") > -1))
            {
                fieldLabel = ((Valraria.Data.MxString)(field)).Value;
            }
            ddList.DataSource = options;
            ddList.DataTextField = "DisplayValue";
            ddList.DataValueField = "FieldValue";
            ddList.DataBind();
            // A blank entry is added at the top and selected unless an item with empty text
            // already exists. Because its value is empty, IsEmpty(ddl) treats it as "no filter".
            if ((ddList.Items.FindByText("") == null))
            {
                ddList.Items.Insert(0, new System.Web.UI.WebControls.ListItem("", ""));
                ddList.SelectedIndex = 0;
            }
        }
        
        /// <summary>
        /// Shared tail of the postback handlers. It shows the advanced panel only outside simple
        /// mode, labels the toggle button to match, and reruns the search so the grid reflects the
        /// current SearchString and SortExpression. It then shows the selected article's name in
        /// bold and its body, both HTML-encoded, or the hint text when nothing is selected.
        /// </summary>
        private void PostbackActions()
        {
            this.panelAdvanced.Visible = !this.SimpleSearchMode;
            this.btnSearchMode.Text = (this.SimpleSearchMode ? "Advanced >>" : "Advanced <<");
            this.fieldPreview.Visible = this.PreviewMode;
            this.RunSearch();
            if ((this.SelectedKey != ""))
            {
                Valraria.Data.ArticleList list = this.articleAccess.ReadList(Valraria.External.Search.KEY(SelectedKey), 1);
                if (((list != null) 
                            && (list.Count > 0)))
                {
                    this.fieldPreview.Text = ("<b>" 
                                + (Server.HtmlEncode(list.Item(0).Name.Value) + "</b><br><br>"));
                    this.fieldPreview.Text += Server.HtmlEncode(list.Item(0).Data.Value);
                }
            }
            else
            {
                this.fieldPreview.Text = "[Doubleclick a row to preview an article]";
            }
        }
        
        private void RunSearch()
        {
            // The DataTable is rebuilt on each call; its four columns are only defined when a
            // search string exists.
            Valraria.Data.ArticleList articles = null;
            System.Data.DataTable dt = new System.Data.DataTable("list");
            if ((this.SearchString == ""))
            {
                // With no criteria, a fixed query is sent in place of a user search.
                articles = this.articleAccess.ReadList("EQ(NAME, JJFFFFFJFJJJJJJFJFJJJJJJJJJJJJJJFJFJ)");
            }
            else
            {
                articles = this.articleAccess.ReadList(SearchString);
                DataColumn[] columns = new System.Data.DataColumn[4];
                columns[0] = new System.Data.DataColumn("Key");
                columns[1] = new System.Data.DataColumn("ArticleNumber");
                columns[2] = new System.Data.DataColumn("Title");
                columns[3] = new System.Data.DataColumn("Status");
                dt.Columns.AddRange(columns);
            }
            // Status options are read once per run and used to turn each stored status value into
            // its display text.
            Valraria.Data.OptionList statusOptions = this.optAccess.ReadSearchList(new Valraria.Data.Article().Status);
            if (((articles != null) 
                        && (articles.Count > 0)))
            {
                foreach (Valraria.Data.Article article in articles)
                {
                    DataRow newRow = dt.NewRow();
                    string status = "";
                    foreach (Valraria.Data.Option option in statusOptions)
                    {
                        // Linear match on FieldValue; if no option matches, the status cell stays
                        // empty.
                        if ((option.FieldValue == article.Status.Value.ToString()))
                        {
                            status = option.DisplayValue;
                            break;
                        }
                    }
                    string title = article.Name.Value.ToString();
                    // Titles longer than 40 characters are cut for display. For example, a
                    // 45-character title becomes its first 40 characters plus "...", 43 in all.
                    if ((title.Length > 40))
                    {
                        title = (title.Substring(0, 40) + "...");
                    }
                    newRow[0] = article.Key;
                    newRow[1] = article.ArticleNumber.ToFriendlyString(Valraria.External.MaxData.GetPortalCultureString(this));
                    newRow[2] = title;
                    newRow[3] = status;
                    dt.Rows.Add(newRow);
                }
                // With no sort chosen yet, the default is column 1, ArticleNumber. That name is
                // stored back into ViewState, so later sorts start from it.
                if (((this.SortExpression == "") 
                            || (this.SortExpression == null)))
                {
                    this.SortExpression = dt.Columns[1].ColumnName;
                }
                dt.DefaultView.Sort = this.SortExpression;
                this.articlesGrid.HideSortingColumns = false;
                this.articlesGrid.DataSource = dt.DefaultView;
                this.articlesGrid.DataBind();
                // The grid is only rebound when the search returned at least one article.
                this.articlesGrid.ResetCurrentRow(this.SortExpression);
            }
        }
        
        /// <summary>
        /// Appends one criterion for a non-blank text box. LastModifyDate becomes a RANGE whose two
        /// bounds are both parsed from the same text. Owner text is first turned into a user ID
        /// through GetUserIDByKey. Every other keyword gets a plain EQ on the raw text.
        /// </summary>
        private void AddToSearch(System.Web.UI.WebControls.TextBox tBox, string SearchKeyword)
        {
            if ((!this.IsEmpty(tBox) == true))
            {
                if ((SearchKeyword.CompareTo("LastModifyDate") == 0))
                {
                    string d1 = Valraria.External.MaxData.ParseStringToMxDate(tBox.Text);
                    string d2 = Valraria.External.MaxData.ParseStringToMxDate(tBox.Text);
                    this.ConcatenateSearchString(string.Format("RANGE({0}, {1}, {2})", SearchKeyword, d1, d2));
                }
                else if ((SearchKeyword.CompareTo("Owner") == 0))
                {
                    string owner = Valraria.External.MaxData.GetUserIDByKey(this, this.uAccess, tBox.Text);
                    this.ConcatenateSearchString(Valraria.External.Search.EQ(SearchKeyword, owner));
                }
                else
                {
                    this.ConcatenateSearchString(Valraria.External.Search.EQ(SearchKeyword, tBox.Text));
                }
            }
        }
        
        /// <summary>
        /// Adds an EQ on the selected value unless the blank top item is selected.
        /// </summary>
        private void AddToSearch(System.Web.UI.WebControls.DropDownList ddl, string SearchKeyword)
        {
            if ((this.IsEmpty(ddl) == false))
            {
                this.ConcatenateSearchString(Valraria.External.Search.EQ(SearchKeyword, ddl.SelectedValue));
            }
        }
        
        /// <summary>
        /// Finds the cached definition with the given TypeId and adds one EQ criterion per item of
        /// its table field. The text box argument is not read; the values come from the Session
        /// copy stored by ReadArticleUDFs.
        /// </summary>
        private void AddListToSearch(System.Web.UI.WebControls.TextBox tBox, string SearchKeyword, int udfId)
        {
            Valraria.Data.UdfDefinitionList list = ((Valraria.Data.UdfDefinitionList)(Session["KbUDFs"]));
            foreach (Valraria.Data.UdfDefinition def in list)
            {
                if ((def.TypeId == udfId))
                {
                    Valraria.Data.MxTable udf = ((Valraria.Data.MxTable)(def.Field));
                    if ((udf != null))
                    {
                        for (int i = 0; (i < udf.Items.Count); i = (i + 1))
                        {
                            this.ConcatenateSearchString(Valraria.External.Search.EQ(SearchKeyword, udf.Items.Item(i).FieldValue));
                        }
                    }
                    else
                    {
                        // A matching definition without a table field ends the scan.
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// The first criterion becomes the whole string; each later one is joined to it through
        /// Search.AND. For example, a number followed by a title gives AND(EQ(ArticleNumber, …),
        /// EQ(Name, …)).
        /// </summary>
        private void ConcatenateSearchString(string ComparisonString)
        {
            if ((this.IsEmpty(this.SearchString) == true))
            {
                this.SearchString = ComparisonString;
            }
            else
            {
                this.SearchString = Valraria.External.Search.AND(this.SearchString, ComparisonString);
            }
        }
        
        /// <summary>
        /// Whitespace-only text counts as empty because the string is trimmed before the
        /// comparison.
        /// </summary>
        private bool IsEmpty(string s)
        {
            return (s.Trim().CompareTo(System.String.Empty) == 0);
        }
        
        private bool IsEmpty(System.Web.UI.WebControls.TextBox tBox)
        {
            return this.IsEmpty(tBox.Text);
        }
        
        /// <summary>
        /// Compares the selected value, not the text, with the empty string.
        /// </summary>
        private bool IsEmpty(System.Web.UI.WebControls.DropDownList ddl)
        {
            return (ddl.SelectedValue.CompareTo("") == 0);
        }
        
        private void AddNoValueItem(System.Web.UI.WebControls.DropDownList ddl)
        {
            ddl.Items.Insert(0, new System.Web.UI.WebControls.ListItem("", ""));
        }
        
        /// <summary>
        /// Styles the small "..." button. Its client onclick calls ShowTableUDFValue with the
        /// URL-encoded key of a new CSCase, the URL-encoded definition key, the mode 'edit' and the
        /// client ID of the text box to fill. The function's return value is passed back from
        /// onclick, so a false return keeps the button from posting back.
        /// </summary>
        private void AssignUDFButton(System.Web.UI.WebControls.TextBox kudfField, System.Web.UI.WebControls.Button kudfFieldButton, string definitionKey)
        {
            kudfFieldButton.CssClass = "button";
            kudfFieldButton.Width = System.Web.UI.WebControls.Unit.Pixel(20);
            kudfFieldButton.Height = System.Web.UI.WebControls.Unit.Pixel(18);
            kudfFieldButton.Text = "...";
            string caseKey = this.Server.UrlEncode(new Valraria.Data.CSCase().Key);
            kudfFieldButton.Attributes.Add("onclick", ("return ShowTableUDFValue(\'" 
                            + (caseKey + ("\'," 
                            + ("\'" 
                            + (this.Server.UrlEncode(definitionKey) + ("\',\'edit\', \'" 
                            + (kudfField.ClientID + "\');"))))))));
        }
        
        /// <summary>
        /// Handlers are attached here, before base.OnInit, so they are in place before postback
        /// events are raised.
        /// </summary>
        protected override void OnInit(System.EventArgs e)
        {
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            InitializeComponent();
            this.btnSearchMode.Click += new System.EventHandler(this.btnSearchMode_Click);
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            this.chkPreview.CheckedChanged += new System.EventHandler(this.chkPreview_CheckedChanged);
            this.articlesGrid.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.articlesGrid_SortCommand);
            this.articlesGrid.RowClick += new System.EventHandler(this.articlesGrid_RowClick);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnDetails.Click += new System.EventHandler(this.btnDetails_Click);
            base.OnInit(e);
        }
        
        private void InitializeComponent()
        {
        }
        
        private void btnSearchMode_Click(object sender, System.EventArgs e)
        {
            // Flips between simple and advanced mode; PostbackActions then shows or hides the
            // advanced panel.
            this.SimpleSearchMode = !this.SimpleSearchMode;
            this.PostbackActions();
        }
        
        /// <summary>
        /// Rebuilds the query from scratch and clears the selection. The article number, title,
        /// keywords and product criteria always apply. The category, file type, status, owner,
        /// creator and last-modified criteria apply only in advanced mode.
        /// </summary>
        private void btnSearch_Click(object sender, System.EventArgs e)
        {
            this.SearchString = "";
            this.SelectedKey = "";
            this.AddToSearch(this.fieldArticleNumber, "ArticleNumber");
            this.AddToSearch(this.fieldTitle, "Name");
            this.AddToSearch(this.fieldKeywords, "KeyWords");
            this.AddListToSearch(this.fieldProduct, "Product", 60028);
            if ((this.SimpleSearchMode == false))
            {
                this.AddListToSearch(this.fieldCategory, "Category", 60025);
                this.AddToSearch(this.fieldFileType, "Extension");
                this.AddToSearch(this.fieldStatus, "Status");
                this.AddToSearch(this.fieldOwner, "Owner");
                this.AddToSearch(this.fieldCreator, "Creator");
                this.AddToSearch(this.fieldLastModified, "LastModifyDate");
            }
            this.PostbackActions();
        }
        
        private void chkPreview_CheckedChanged(object sender, System.EventArgs e)
        {
            // Flips the stored flag rather than reading chkPreview.Checked.
            this.PreviewMode = !this.PreviewMode;
            this.PostbackActions();
        }
        
        private void articlesGrid_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
        {
            // SortExpressionManager derives the new expression from the clicked column and the
            // current one, and RunSearch applies it through PostbackActions.
            this.SortExpression = new SortExpressionManager(e, this.SortExpression).SortExpression;
            this.PostbackActions();
        }
        
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Valraria.External.Dialogs.TabbedDialogs.jscript.closeDialog(this);
        }
        
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Closing with a result needs a current grid row. The key is also put into Session
            // under __foundKB for the caller, and PostbackActions still runs afterwards.
            if (((this.articlesGrid.CurrentKey != "") 
                        && (this.articlesGrid.CurrentKey != null)))
            {
                this.Session.Add("__foundKB", this.articlesGrid.CurrentKey);
                Valraria.External.Dialogs.TabbedDialogs.jscript.closeDialog(this, this.articlesGrid.CurrentKey);
            }
            this.PostbackActions();
        }
        
        private void articlesGrid_RowClick(object sender, System.EventArgs e)
        {
            // Only a non-empty current key replaces the selection, so the preview keeps the
            // previous article otherwise.
            if (((this.articlesGrid.CurrentKey != "") 
                        && (this.articlesGrid.CurrentKey != null)))
            {
                this.SelectedKey = this.articlesGrid.CurrentKey;
            }
            this.PostbackActions();
        }
        
        private void btnDetails_Click(object sender, System.EventArgs e)
        {
            if (((this.articlesGrid.CurrentKey != "") 
                        && (this.articlesGrid.CurrentKey != null)))
            {
                // Opens the article info page in edit mode for the current row, with the key
                // URL-encoded in the query string.
                string articleUrl = ("contentArticleInfo.aspx?mode=edit&_key=" 
                            + Server.UrlEncode(this.articlesGrid.CurrentKey));
                Valraria.External.Dialogs.TabbedDialogs.jscript.openDialog(this.Page, articleUrl, 700, 560);
            }
            this.PostbackActions();
        }
    }
}
