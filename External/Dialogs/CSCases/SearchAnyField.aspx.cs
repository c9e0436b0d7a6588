/*
 * A web dialog that lets a logged-in visitor search customer service cases by any mix of fields.
 * Page_Load localizes the labels, checks the login and builds data-access objects from session
 * state. On first load it also fills the drop-downs and records which case UDF definitions carry
 * the product and category lists. The OK click handler joins a clause for each filled-in field
 * through ConcatenateSearchString and may narrow the result to the visitor's own records. It then
 * stores the filter in session under "_cs_SearchString" and emits script that submits and closes
 * the dialog.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using Valraria.External.StaticClasses;

namespace Valraria.External.Dialogs.CSCases
{
    /// <summary>
    /// Summary description for SearchAnyField.
    /// </summary>
    public class SearchAnyField : System.Web.UI.Page, IRequiresSessionState
    {
        #region Localization Variables

        /// <summary>
        /// Protected so the page markup can read them; SetInterfaceStrings fills them on every
        /// request.
        /// </summary>
        protected string interfaceStringDialogTitle = "";
        protected string interfaceStringCaseDetails = "";
        protected string interfaceStringCaseDescription = "";
        protected string interfaceStringNum = "";
        protected string interfaceStringType = "";
        protected string interfaceStringSubj = "";
        protected string interfaceStringDescription = "";
        protected string interfaceStringProduct = "";
        protected string interfaceStringCategory = "";
        protected string interfaceStringPriority = "";
        protected string interfaceStringSeverity = "";
        protected string interfaceStringStatus = "";

        #endregion

        #region Controls

        protected HtmlGenericControl pageTitle;
        /// <summary>
        /// Hidden inputs carry values between browser script and server; on postback sProductValue
        /// and sCategoryValue are copied into the product and category text boxes.
        /// </summary>
        protected HtmlInputHidden currMode;
        protected HtmlInputHidden sUdfName;
        protected HtmlInputHidden sProductValue;
        protected HtmlInputHidden sCategoryValue;
        protected HtmlInputHidden keyValue;
        protected TableRow DetTitleRow;
        protected TextBox txtCaseNumber;
        protected DropDownList cmbCaseType;
        protected Table tableDetails;
        protected TableRow DescTitleRow;
        protected TextBox txtSubject;
        protected TextBox txtDescription;
        protected TextBox txtProduct;
        protected Button btnProduct;
        protected TextBox txtCategory;
        protected Button btnCategory;
        protected DropDownList cmbPriority;
        protected DropDownList cmbSeverity;
        protected DropDownList cmbStatus;
        protected Table tableDescription;
        protected Button btnOK1;
        protected Button btnCancel1;
        protected Table TableButtonsInfo;
        protected Table TableCaseInfo;
        protected Panel panelInfo;
        protected Panel panelButtons;
        protected HtmlInputHidden iType;
        protected HtmlInputHidden curAction;
        protected HtmlForm Form1;

        #endregion

        #region Private Members

        /// <summary>
        /// Value of the blank first item that AddNoValueItem puts in each drop-down;
        /// IsEmpty(DropDownList) treats a selection equal to it as no filter.
        /// </summary>
        private const string NoValue = "GF98234HG9234HG90812RHV9284G39G2H3298P4GFB392184F80943";
        private string LoginString;
        private AddressBookMaster m_Ab;
        private CSCaseAccess oCSCaseAccess;
        private DetailFieldAccess oUDFAcc;
        private Valraria.Data.UserAccess uAccess;
        private OptionAccess oOptAccess;
        private string PortalRootName;
        private User oUser;
        private CSCase oCSCase;
        /// <summary>
        /// Static, so the keys captured by ReadCaseUDFs on a first load are still there for
        /// AssignUDFButtons on later postbacks, when ReadCaseUDFs is not called.
        /// </summary>
        private static string ProductUDFKey;
        private static string CategoryUDFKey;
        /// <summary>
        /// Filter built by the OK click; it is reset to empty at the start of each click and grown
        /// by ConcatenateSearchString.
        /// </summary>
        private string SearchString;
        private string UDFDefListSessionID;
        private RenvaZa.StrResourceMgr m_StrMgr;

        #endregion

        #region Localization Declarations

        /// <summary>
        /// Reads every label from the string resource manager that InitializeComponent took from
        /// session, so it relies on OnInit having run first; the dialog title goes straight into
        /// the page title element.
        /// </summary>
        private void SetInterfaceStrings()
        {
            pageTitle.InnerText = m_StrMgr.GetString(-1, "GEN_CSCASE_SEARCH_ANY_FLD_DIALOG_TITLE");
            interfaceStringCaseDetails = m_StrMgr.GetString(-1, "GEN_CSCASE_SEARCH_CASE_DETAILS");
            interfaceStringCaseDescription = m_StrMgr.GetString(-1, "GEN_CSCASE_SEARCH_DESCRIPTION");
            interfaceStringNum = m_StrMgr.GetString(-1, "FLD_CSCASE_SEARCH_NUM");
            interfaceStringType = m_StrMgr.GetString(-1, "FLD_CSCASE_SEARCH_TYPE");
            interfaceStringSubj = m_StrMgr.GetString(-1, "FLD_CSCASE_SEARCH_SUBJ");
            interfaceStringDescription = m_StrMgr.GetString(-1, "FLD_CSCASE_SEARCH_DESCRIPTION");
            // Only this label gets ": " appended.
            interfaceStringProduct = m_StrMgr.GetString(-1, "FLD_OPPT_PROD_SERV") + ": "; //need :
            interfaceStringCategory = m_StrMgr.GetString(-1, "FLD_KB_CATEGORIES");
            interfaceStringPriority = m_StrMgr.GetString(-1, "FLD_CSCASE_SEARCH_PRIORITY");
            interfaceStringSeverity = m_StrMgr.GetString(-1, "FLD_CSCASE_SEARCH_SEVERITY");
            interfaceStringStatus = m_StrMgr.GetString(-1, "FLD_CSCASE_SEARCH_STATUS");
            btnOK1.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_OK");
            btnCancel1.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_CANCEL");
        }

        #endregion

        #region Page Event Handler

        protected void Page_Load(object sender, System.EventArgs e)
        {
            /*--------------------------------------------
                Get Localization
            --------------------------------------------*/
            SetInterfaceStrings();

            /*--------------------------------------------
                If not authorized -> return "access denied"
            --------------------------------------------*/
            try
            {
                // If this throws UnauthorizedAccessException, nothing below runs and m_Ab stays
                // null, which btnOK1_Click checks before building a search.
                LoginString = UserAccess.CheckLogin(this);
                m_Ab = (AddressBookMaster)Session["maxAb"];// data connection
                Images.SetPortalFolderName(Session["PortalRootName"].ToString());
                //Set default button
                ExternalSessionManagement.SetDefaultButton(this, txtCaseNumber, btnOK1);
                // Pressing Enter in each criterion field fires the OK button, while the product
                // and category boxes fire their own picker buttons.
                ExternalSessionManagement.SetDefaultButton(this, txtSubject, btnOK1);
                ExternalSessionManagement.SetDefaultButton(this, txtDescription, btnOK1);
                ExternalSessionManagement.SetDefaultButton(this, cmbCaseType, btnOK1);
                ExternalSessionManagement.SetDefaultButton(this, cmbPriority, btnOK1);
                ExternalSessionManagement.SetDefaultButton(this, cmbSeverity, btnOK1);
                ExternalSessionManagement.SetDefaultButton(this, cmbStatus, btnOK1);
                ExternalSessionManagement.SetDefaultButton(this, txtProduct, btnProduct);
                ExternalSessionManagement.SetDefaultButton(this, txtCategory, btnCategory);

                oUser = (User)Session["loggedInUser"];
                uAccess = m_Ab.CreateUserAccess(LoginString);
                oCSCaseAccess = m_Ab.CreateCSCaseAccess(LoginString);
                oCSCaseAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));
                oUDFAcc = m_Ab.CreateDetailFieldAccess(LoginString);
                oOptAccess = m_Ab.CreateOptionAccess(LoginString);
                PortalRootName = Session["PortalRootName"].ToString();

                //Add Cursors
                btnCategory.Style.Add("Cursor", "Hand");
                btnProduct.Style.Add("Cursor", "Hand");

                // A blank case object supplies the option-list descriptors for the combos and the
                // key passed to the UDF picker.
                oCSCase = new CSCase();
                ((MxAbObject)oCSCase).SetFieldLabels();

                // Combos and UDF keys are loaded only on the first request; on postbacks the combo
                // items come back from view state.
                if (!IsPostBack)
                {
                    PrepareCombos(oCSCase);
                    ReadCaseUDFs(oCSCase);
                }
                else
                {
                    if (IsPostBack)
                    {
                        // On postback the product and category text is taken from the hidden
                        // fields, so values chosen in the picker reach the text boxes and the
                        // search.
                        if (sProductValue != null)
                            txtProduct.Text = sProductValue.Value.ToString();
                        if (sCategoryValue != null)
                            txtCategory.Text = sCategoryValue.Value.ToString();
                    }
                }

                //Assign button within the product/category buttons
                AssignUDFButtons(btnProduct, ProductUDFKey, oCSCase.Key); // set UDF button
                // Both picker buttons get their onclick rebuilt on every request, after the text
                // boxes were updated above, so the script carries the current product and category
                // text.
                AssignUDFButtons(btnCategory, CategoryUDFKey, oCSCase.Key); // set UDF button

                // Cancel closes the window on the client without posting back.
                btnCancel1.Attributes.Add("onclick", " window.close(); ");
                Valraria.External.StaticClasses.JavaScript.SetDefaultButton(this, btnOK1.ID);

            }
            catch (System.UnauthorizedAccessException)
            {
                // Instead of rendering the form, the window sets its return value to '1' and
                // closes.
                string sScript = "window.returnValue = '1'; window.close();";
                this.Page.RegisterStartupScript("", SessionVars.ScriptEnclose(sScript));
            }

        }

        #endregion

        #region Methods

        /// <summary>
        /// Load the UDF dialog call to the button's onclick event
        /// </summary>
        /// <param name="img"></param>
        /// <param name="key"></param>
        /// <param name="sArticleKey"></param>
        private void AssignUDFButtons(Button img, string key, string sArticleKey)
        {
            // For btnProduct, img.ID.Substring(3) gives "Product", passed as the callback name.
            // The picker URL gets defkey from key and entryKey from the URL-encoded case key. Both
            // current text values are JavaScript-encoded so quotes in them cannot break the string
            // literals.
            string onClickScript = string.Format("showUDFItems('{0}/Dialogs/UDF/EditTableUDF.aspx?defkey={1}&entryKey={5}','{2}','{3}','{4}');",
                PortalRootName,
                key,
                img.ID.Substring(3), //Call back (image ID)
                HttpUtility.JavaScriptStringEncode(txtProduct.Text),
                HttpUtility.JavaScriptStringEncode(txtCategory.Text), Server.UrlEncode(sArticleKey));

            img.Attributes.Add("onclick", onClickScript);
            img.Attributes.Add("style", "cursor:hand");

        }

        /// <summary>
        /// Loads the UDF definitions with their lists for the given case and stores them in session
        /// under "CaseUDFs", the same literal AddListToSearch reads on the OK click.
        /// </summary>
        private void ReadCaseUDFs(CSCase cscase)
        {
            UDFDefListSessionID = "CaseUDFs";
            UdfDefinitionList colUDF;

            //1. Read UDF from the data
            colUDF = oUDFAcc.ReadUdfDefinitionAndUdfList(cscase.Key, true);
            Session[UDFDefListSessionID] = colUDF;

            if (IsPostBack)
            {
                return;
            }

            //4. Memorize pertinent key for product/category UDFs
            foreach (UdfDefinition udf in colUDF)
            {
                // The last definition found for each type id wins; an error on a single definition
                // is ignored and the loop goes on.
                try
                {
                    if (udf.TypeId == 60028)
                        ProductUDFKey = udf.Key.ToString();
                    else if (udf.TypeId == 60025)
                        CategoryUDFKey = udf.Key.ToString();
                }
                catch { }
            }
        }

        /// <summary>
        /// Bind the combo box
        /// </summary>
        /// <param name="combo"></param>
        /// <param name="optList"></param>
        private void BindCombo(DropDownList combo, OptionList optList)
        {

            // Binds FieldValue as each item's value and DisplayValue as its text; the sentinel is
            // inserted after DataBind because binding replaces the item list.
            combo.DataSource = optList;
            combo.DataValueField = "FieldValue";
            combo.DataTextField = "DisplayValue";
            combo.DataBind();
            AddNoValueItem(combo);
        }

        /// <summary>
        /// Each combo is loaded from the option list of the matching field on the blank case. An
        /// exception leaves the remaining combos unfilled, and no error is shown.
        /// </summary>
        private void PrepareCombos(CSCase cscase)
        {
            try
            {
                BindCombo(cmbCaseType, oOptAccess.ReadSearchList(cscase.Type));
                BindCombo(cmbPriority, oOptAccess.ReadSearchList(cscase.Priority));
                BindCombo(cmbSeverity, oOptAccess.ReadSearchList(cscase.Severity));
                BindCombo(cmbStatus, oOptAccess.ReadSearchList(cscase.Status));
            }
            catch { }
        }

        #endregion

        #region Web Form Designer generated code

        /// <summary>
        /// InitializeComponent must run first so m_StrMgr is set before Page_Load calls
        /// SetInterfaceStrings.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            btnOK1.Click += new System.EventHandler(this.btnOK1_Click);
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            m_StrMgr = (RenvaZa.StrResourceMgr)Session["StringResourceManager"];
        }
        #endregion

        #region Search Button Click Event Handler

        private void btnOK1_Click(object sender, System.EventArgs e)
        {
            string VisitorWhere;
            // m_Ab is null when the login check failed in Page_Load, so no search is built.
            if (m_Ab == null)
                return;

            SearchString = "";

            // The order of these calls sets the nesting order of the AND clauses; blank text boxes
            // and sentinel selections add nothing.
            AddToSearch(txtCaseNumber, "CaseNumber");
            AddToSearch(cmbCaseType, "Type");
            AddLikeToSearch(txtSubject, "Subject", true);
            AddLikeToSearch(txtDescription, "Description", true);
            AddToSearch(cmbPriority, "Priority");
            AddToSearch(cmbSeverity, "Severity");
            AddToSearch(cmbStatus, "Status");
            AddListToSearch(txtProduct, "Product", 60028);
            AddListToSearch(txtCategory, "Category", 60025);

            // Unless the session allows viewing all cases, the search is limited to records whose
            // key or ContactKey equals the visitor key, giving AND(criteria, OR(KEY(v),
            // EQ(ContactKey, v))).
            if (!ExternalSessionManagement.GetSessionVariableBool(this, "customerServiceAllowViewAll", false))
            {
                VisitorWhere = Search.OR(Search.KEY(Session["visitorKey"].ToString()),
                    Search.EQ("ContactKey", Session["visitorKey"].ToString()));

                // The visitor limit is added only to a non-empty filter, so with no criteria
                // nothing is stored and the dialog stays open.
                if (SearchString.Length > 0)
                {
                    SearchString = Search.AND(SearchString, VisitorWhere);
                }
            }


            if (SearchString != "")
            {
                Session.Add("_cs_SearchString", SearchString);
                RegisterStartupScript("submitAndClose", SessionVars.ScriptEnclose("doSubmit();"));
            }
        }

        /// <summary>
        /// Whitespace-only text counts as empty; a null string would throw, which is why
        /// SearchString is reset to "" before clauses are added.
        /// </summary>
        private bool IsEmpty(string s)
        {
            return (s.Trim().CompareTo(string.Empty) == 0);
        }

        private bool IsEmpty(TextBox tBox)
        {
            return IsEmpty(tBox.Text);
        }

        private bool IsEmpty(DropDownList ddl)
        {
            // Compares the selected value with NoValue, not the text, so a bound option with empty
            // display text still counts as a choice.
            return (ddl.SelectedValue.CompareTo(NoValue) == 0);
        }

        private void AddNoValueItem(DropDownList ddl)
        {
            //
            // Add the 'NoValue' item to the combo-box
            //
            ddl.Items.Insert(0, new ListItem("", NoValue));
        }


        private void AddToSearch(TextBox tBox, string SearchKeyword)
        {
            if (!IsEmpty(tBox))
            {
                ConcatenateSearchString(Search.EQ(SearchKeyword, tBox.Text));
            }
        }

        //Starting With operator..
        private void AddLikeToSearch(TextBox tBox, string SearchKeyword, bool bStartsWith)
        {
            if (!IsEmpty(tBox))
            {
                if (bStartsWith)
                {
                    // "ab*" becomes "ab%", the trailing % is trimmed to give "ab", and one "%" is
                    // added back, giving LIKE "ab%". "*x" becomes "%x" and then LIKE "%x%".
                    ConcatenateSearchString(Search.LIKE(SearchKeyword, tBox.Text.Replace("*", "%").TrimEnd("%".ToCharArray()) + "%"));
                }
                else
                {
                    // Without bStartsWith only * is turned into %, so a value with no wildcard
                    // matches exactly under LIKE.
                    ConcatenateSearchString(Search.LIKE(SearchKeyword, tBox.Text.Replace("*", "%")));
                }
            }
        }
        /// <summary>
        /// Add the "contains" filter in the search string.
        /// </summary>
        /// <param name="tBox"></param>
        /// <param name="SearchKeyword"></param>
        private void AddContainsToSearch(TextBox tBox, string SearchKeyword)
        {
            //
            // Don't add empty string to the search condition
            //
            if (!IsEmpty(tBox))
            {
                //
                // Remove the "*" and "%" character from the search string if any
                //
                string sTxt = tBox.Text.Replace("*", "").Replace("%", "").Trim();
                // "*net%" is reduced to "net", giving LIKE "%net%"; a box holding only wildcards
                // adds no clause.
                if (sTxt.Length > 0)
                {
                    //
                    // Filter on values that contain the search term
                    //
                    ConcatenateSearchString(Search.LIKE(SearchKeyword, "%" + sTxt + "%"));
                }
            }

        }

        private void AddToSearch(DropDownList ddl, string SearchKeyword)
        {
            if (!IsEmpty(ddl))
            {
                ConcatenateSearchString(Search.EQ(SearchKeyword, ddl.SelectedValue));
            }
        }

        private void AddListToSearch(TextBox tBox, string SearchKeyword, int udfId)
        {
            // Reads the definitions stored by ReadCaseUDFs on the first load of the page.
            UdfDefinitionList colUDF = (UdfDefinitionList)Session["CaseUDFs"];

            foreach (UdfDefinition udf in colUDF)
            {
                // For each definition of the requested type id, every item of its table field adds
                // one EQ clause, and ConcatenateSearchString joins each with AND. A definition
                // with no table field stops the loop.
                if (udf.TypeId == udfId)
                {
                    MxTable mxudfTable = (MxTable)udf.Field;
                    if (mxudfTable != null)
                    {
                        for (int i = 0; i < mxudfTable.Items.Count; i++)
                        {
                            ConcatenateSearchString(Search.EQ(SearchKeyword, mxudfTable.Items[i].FieldValue));
                        }
                    }
                    else
                    {
                        break;
                    }

                }
            }
        }

        private void ConcatenateSearchString(string ComparisonString)
        {
            // The first clause becomes the whole filter and each later one wraps it: A, then
            // AND(A, B), then AND(AND(A, B), C).
            if (IsEmpty(SearchString))
            {
                SearchString = ComparisonString;
            }
            else
            {
                SearchString = Search.AND(SearchString, ComparisonString);
            }
        }
        #endregion
    }
}
