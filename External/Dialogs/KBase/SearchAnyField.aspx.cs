/*
 * Runs a knowledge-base search dialog. On first load it fills the file-type and creator lists and
 * caches the article's user-defined field definitions in session. When OK is clicked, each filled
 * field becomes a comparison clause, the clauses are ANDed together, and the result is stored in
 * session before a client script submits and closes the dialog. Page_Load relies on OnInit having
 * already taken the string resource manager from session. The product and category buttons get
 * onclick handlers on every request, which open a table editor for the matching field definition.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Valraria.External.StaticClasses;
using Valraria.Data;
using RenvaZa;

namespace Valraria.External.Dialogs.KBase
{
	public partial class SearchAnyField : System.Web.UI.Page
	{
      #region Protected declared controls

      protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;

      protected System.Web.UI.HtmlControls.HtmlInputHidden currMode;
      protected System.Web.UI.HtmlControls.HtmlInputHidden sUdfName;

      protected System.Web.UI.HtmlControls.HtmlInputHidden sProductValue;
      protected System.Web.UI.HtmlControls.HtmlInputHidden sCategoryValue;

      protected System.Web.UI.HtmlControls.HtmlInputHidden keyValue;

      protected System.Web.UI.WebControls.TableRow DetTitleRow;

      protected System.Web.UI.WebControls.TextBox txtArticleNumber;
      protected System.Web.UI.WebControls.DropDownList txtFileType;
      protected System.Web.UI.WebControls.DropDownList txtCreator;
      protected System.Web.UI.WebControls.TextBox txtLastModified;

      protected System.Web.UI.WebControls.Table tableDetails;

      protected System.Web.UI.WebControls.TableRow DescTitleRow;

      protected System.Web.UI.WebControls.TextBox txtTitle;
      protected System.Web.UI.WebControls.TextBox txtKeywords;
      protected System.Web.UI.WebControls.TextBox txtProduct;
      protected System.Web.UI.WebControls.Button btnProduct;
      protected System.Web.UI.WebControls.TextBox txtCategory;
      protected System.Web.UI.WebControls.Button btnCategory;

      protected System.Web.UI.WebControls.Table tableDescription;

      protected System.Web.UI.WebControls.CompareValidator LastModifyDateValidator;
      protected System.Web.UI.WebControls.Button btnOK1;
      protected System.Web.UI.WebControls.Button btnCancel1;
      protected System.Web.UI.WebControls.Table TableButtonsInfo;
      protected System.Web.UI.WebControls.Table TableArticleInfo;
      protected System.Web.UI.WebControls.Panel panelInfo;

      protected System.Web.UI.WebControls.Panel panelButtons;

      protected System.Web.UI.HtmlControls.HtmlInputHidden iType;
      protected System.Web.UI.HtmlControls.HtmlInputHidden curAction;

      protected System.Web.UI.HtmlControls.HtmlForm Form1;

      #endregion Protected declared controls

      #region Member Variables

      /// <summary>
      /// Result of UserAccess.CheckLogin. Page_Load passes it to every Create*Access call on m_Ab.
      /// </summary>
      private string LoginString; 

		private AddressBookMaster m_Ab;
		private ArticleAccess oArticleAccess;
		private DetailFieldAccess oUDFAcc;
		private Valraria.Data.UserAccess uAccess;
		private OptionAccess oOptAccess;

      private string PortalRootName;

		private Valraria.Data.User oUser;
		private Valraria.Data.Article oArticle;

		/// <summary>
		/// Static, so the keys found in ReadArticleUDFs on the first load are still there on
		/// postbacks, where ReadArticleUDFs is not called but AssignUDFButtons still reads them.
		/// </summary>
		static string ProductUDFKey;
		static string CategoryUDFKey;

		private string SearchString;
		/// <summary>
		/// Session key under which ReadArticleUDFs stores the definition list. AddListToSearch
		/// reads the same key ("KbUDFs") as a literal, so the two must stay equal.
		/// </summary>
		private string UDFDefListSessionID;

		// Translation members
		private StrResourceMgr m_StrMgr;
      /// <summary>
      /// Value given to the blank first entry of each dropdown. IsEmpty(DropDownList) compares the
      /// selected value against it, so leaving a list on the blank entry adds no search clause.
      /// </summary>
      private const string NoValue = "GF98234HG9234HG90812RHV9284G39G2H3298P4GFB392184F80943";
		#endregion Member Variables

		#region Interface Strings

		// Dynamic Text
		protected string interfaceStringArtDetails = "";
		protected string interfaceStringArtDescription = "";
		protected string interfaceStringTitle = "";
		protected string interfaceStringArtContent = "";

		protected string interfaceStringArtNum = "";
		protected string interfaceStringFileType = "";
		protected string interfaceStringCreator = "";
		protected string interfaceStringLastModify = "";

		protected string interfaceStringKeyword = "";
		protected string interfaceStringProduct = "";
		protected string interfaceStringCategory = "";

      protected string interfaceStringModifyCurrList = "";
		/// <summary>
		/// Uses m_StrMgr, which InitializeComponent sets during OnInit. Page_Load calls this before
		/// its try block, so a missing resource manager fails outside the unauthorized-access
		/// handling.
		/// </summary>
		private void SetInterfaceStrings()
		{
         pageTitle.InnerText = m_StrMgr.GetString(-1, "GEN_KB_SEARCH_DIALOG_TITLE");

			// Article Details Section
			interfaceStringArtDetails = m_StrMgr.GetString(-1, "GEN_KB_ART_DETAILS");

			// Article Desc Section
			interfaceStringArtDescription = m_StrMgr.GetString(-1, "GEN_KB_ART_DESCRIPTION");
			interfaceStringTitle = m_StrMgr.GetString(-1, "FLD_KB_TITLE");
			interfaceStringArtContent = m_StrMgr.GetString(-1, "GEN_KB_ART_CONTENT");

			interfaceStringArtNum = m_StrMgr.GetString(-1, "FLD_KB_ART_NUM");
			interfaceStringFileType = m_StrMgr.GetString(-1, "FLD_KB_FILE_TYPE");
			interfaceStringCreator = m_StrMgr.GetString(-1, "FLD_KB_CREATOR");
			interfaceStringLastModify = m_StrMgr.GetString(-1, "FLD_KB_LAST_MODIFIED");

			interfaceStringKeyword = m_StrMgr.GetString(-1, "FLD_KB_KEYWORD");
			// The product label gets ": " appended here, unlike the other labels.
			interfaceStringProduct = m_StrMgr.GetString(-1, "FLD_OPPT_PROD_SERV") + ": ";
			interfaceStringCategory = m_StrMgr.GetString(-1, "FLD_KB_CATEGORIES"); 

			LastModifyDateValidator.Text = m_StrMgr.GetString(-1, "GEN_KB_INVALID_LAST_MODIFY_DATE");

			// Buttons
			btnCancel1.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_CANCEL");
			btnOK1.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_OK");
		}
		#endregion Interface Strings

		#region Page_Load

		//*******************************
		//		Page Load
		//*******************************
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Translatable text
			SetInterfaceStrings();

            // Only UnauthorizedAccessException is caught. Because CheckLogin runs first, a failed
            // login leaves m_Ab null, which btnOK1_Click checks for.
            try
            {
				LoginString = UserAccess.CheckLogin(this);
				m_Ab = (Valraria.Data.AddressBookMaster)(Session["maxAb"]);

                Images.SetPortalFolderName(Session["PortalRootName"].ToString());

				oUser = (User)Session["loggedInUser"];
					
				uAccess = m_Ab.CreateUserAccess(LoginString);
				oArticleAccess = m_Ab.CreateArticleAccess(LoginString);
				oUDFAcc = m_Ab.CreateDetailFieldAccess(LoginString);
				oOptAccess = m_Ab.CreateOptionAccess(LoginString);

				PortalRootName = Session["PortalRootName"].ToString();

				btnCategory.Style.Add("Cursor", "Hand");
				btnProduct.Style.Add("Cursor", "Hand");

				oArticle = new Article();
				oArticle.SetFieldLabels();

				// Lists and field definitions are loaded only on the first request. On postbacks
				// the dropdowns keep their items through view state and the session keeps the
				// definitions.
				if (!IsPostBack)
				{
					PrepareArticleCombos (oArticle);
					ReadArticleUDFs (oArticle);
				}
				else
				{
					if (IsPostBack)
					{
						// On postback the posted values of the hidden inputs are copied into the
						// visible product and category text boxes, so the button scripts built
						// below embed the current values.
						if (sProductValue != null) txtProduct.Text = sProductValue.Value.ToString();
						if (sCategoryValue != null) txtCategory.Text = sCategoryValue.Value.ToString();
					}
				}

				// These are done outside the !IsPostBack check, as we want them in every case.
				AssignUDFButtons (btnProduct, ProductUDFKey, oArticle.Key);
				AssignUDFButtons (btnCategory, CategoryUDFKey, oArticle.Key);

				btnCancel1.Attributes.Add("onclick", " window.close(); ");
			    Valraria.External.StaticClasses.JavaScript.SetDefaultButton (this, btnOK1.ID);
			}
			catch (UnauthorizedAccessException)
			{
				// Sets the dialog's return value to '1' and closes it instead of rendering the
				// search form.
				string script_str = "window.returnValue = '1'; window.close();";
				this.Page.RegisterStartupScript("", SessionVars.ScriptEnclose(script_str));
			}
		}
		#endregion Page_Load

		#region AssignUDFButtons

		//*******************************
		//		Assign UDF Buttons
		//
		//	Maintains the UDF Buttons (direct calling system)
		//*******************************
		void AssignUDFButtons (Button img, string key, string sArticleKey)
		{
			// Placeholders: {0} portal root, {1} field definition key, {2} button ID without its
			// first three characters, {3}/{4} escaped product and category text, {5} URL-encoded
			// article key. For example, btnCategory gives "Category" for {2}.
			string UDF_EditProductsUI = "showUDFItems('{0}/Dialogs/UDF/EditTableUDF.aspx?defkey={1}&entryKey={5}','{2}','{3}','{4}');";

			//*******

			UDF_EditProductsUI = String.Format(UDF_EditProductsUI, PortalRootName, key, img.ID.Substring(3), JsStringEncode(txtProduct.Text), JsStringEncode(txtCategory.Text), Server.UrlEncode(sArticleKey));
			img.Attributes.Add ("onclick", UDF_EditProductsUI);
			img.Attributes.Add ("style", "cursor:hand");
		}

		// Escapes text for use inside a single- or double-quoted JavaScript string literal
		private static string JsStringEncode(string s)
		{
			// Null becomes an empty string, so a missing text value yields '' in the script rather
			// than an exception.
			if (s == null) return "";
			System.Text.StringBuilder sb = new System.Text.StringBuilder(s.Length);
			foreach (char c in s)
			{
				if (c < 0x20 || c == '\\' || c == '\'' || c == '"' || c == '<' || c == '>' || c == '&' || c == '\u2028' || c == '\u2029')
					sb.AppendFormat("\\u{0:x4}", (int)c);
				else
					sb.Append(c);
			}
			return sb.ToString();
		}
		#endregion AssignUDFButtons

		#region ReadArticleUDFs

		//*******************************
		//		ReadArticleUDFs
		//*******************************
		void ReadArticleUDFs (Article article)
		{
			UDFDefListSessionID = "KbUDFs";

			// reads list of UDFDef from DB
			UdfDefinitionList udfs = oUDFAcc.ReadUdfDefinitionAndUdfList (article.Key, true);

			// Stored before the postback check. btnOK1_Click reads this list through
			// AddListToSearch, so it must be present in session before OK is clicked.
			Session[UDFDefListSessionID] = udfs;

			if (IsPostBack) return;
         foreach (UdfDefinition ud in udfs) {
			    try {
    				// Definitions whose TypeId is 60028 supply the product key and those with
    				// 60025 the category key; if several match, the last one wins. The same
    				// numbers are passed to AddListToSearch.
    				if (ud.TypeId == 60028) {
	    				ProductUDFKey = ud.Key.ToString();
		    		}
			    	else if (ud.TypeId == 60025) {
				    	CategoryUDFKey = ud.Key.ToString();
    				}
                } catch { }
         }
		}
		#endregion ReadArticleUDFs

		#region BindCombo

		//***************************
		//			Bind Combo
		//
		//	Binds a System table, usually to a Combo box
		//***************************
		void BindCombo (DropDownList combo, OptionList optList) 
		{
			// Option items bind their FieldValue as the item value and DisplayValue as the text.
			// The blank entry is inserted after DataBind so binding does not wipe it.
			combo.DataSource = optList;
			combo.DataValueField = "FieldValue";
			combo.DataTextField = "DisplayValue";
			combo.DataBind();

			// add "<No Value>" entry
			AddNoValueItem(combo);
		}
		#endregion BindCombo

		#region PrepareArticleCombos
		//*******************************
		//		PrepareArticleCombos
		//
		//	Prepares all the combos for anything changeable
		//*******************************
		void PrepareArticleCombos (Article article)
		{
			// Any exception while filling either list is swallowed, leaving the affected list as
			// far as it got.
			try
			{
				// fillup extension combo here
				FillExtensionCombo(ref txtFileType);

				// Creator		
				BindCombo(txtCreator, oOptAccess.ReadSearchList(article.Creator));
			}
			catch {}
		}

        #region fill extension combo
        private void FillExtensionCombo(ref DropDownList ddl)
        {
            // Starts with the blank NoValue entry directly rather than calling AddNoValueItem, so
            // no file-type filter is the default.
            ddl.Items.Clear();
            ddl.Items.Add(new ListItem("", SearchAnyField.NoValue));

            string document_type_filter_items = "";
            try
            {
                // The setting is a "|"-separated list of "extension,label" pairs. A missing key
                // gives null, which falls back to an empty string and yields only the blank entry.
                document_type_filter_items = System.Configuration.ConfigurationSettings.AppSettings["KnowledgeBaseDocumentTypeFilterItems"] ?? "";
            }
            catch (Exception)
            {
                document_type_filter_items = "";
            }

            if (0 < document_type_filter_items.Length)
            {
                String[] sXML = document_type_filter_items.Split("|".ToCharArray());
                foreach (string temp in sXML)
                {
                    String sTemp = temp.Trim();
                    if (0 < sTemp.Length)
                    {
                        int pos = sTemp.IndexOf(",");
                        // The extension part must have at least two characters and the label at
                        // least one. "pdf, Adobe Reader" gives the item text "Adobe Reader" with
                        // value ".pdf", while "a,x" or "doc," is skipped.
                        if (1 < pos && pos + 1 < sTemp.Length)
                        {
                            String ext = "." + sTemp.Substring(0, pos).ToLower();
                            String text = sTemp.Substring(pos + 1, sTemp.Length - pos - 1).Trim();
                            ddl.Items.Add(new ListItem(text, ext));
                        }
                    }
                }
            }
        }
        #endregion fill extension combo

		#endregion PrepareArticleCombos

		#region OnInit

		/// <summary>
		/// InitializeComponent must run before base.OnInit so that m_StrMgr is set before
		/// Page_Load, and the OK handler is attached on every request so the click event is raised
		/// on postback.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Windows Form Designer.
			//
			InitializeComponent();
			
			btnOK1.Click += new EventHandler(btnOK1_Click);

			base.OnInit(e);
		}
		#endregion OnInit

		#region InitializeComponent

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// Note: Cannot use SessionVariables from here because the StrMgr isn't available yet
			m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
		}
		#endregion InitializeComponent

		#region btnOK Click

		//*******************************
		//		btnOK Click
		//*******************************
        private void btnOK1_Click(object sender, System.EventArgs e)
        {
            // m_Ab is null when Page_Load took the unauthorized path or the session held no
            // address book. In that case the click does nothing.
            if (m_Ab == null) return;

            // Reset on each click; ConcatenateSearchString treats an empty string as "no clause
            // yet".
            SearchString = "";

            // add text boxes
            AddToSearch(txtArticleNumber, "ArticleNumber");
            // File type and creator use the DropDownList overload; the rest use the TextBox
            // overload.
            AddToSearch(txtFileType, "Extension");
            AddToSearch(txtCreator, "Creator");
            AddToSearch(txtLastModified, "LastModifyDate");
            AddToSearch(txtTitle, "Name");
            AddToSearch(txtKeywords, "KeyWords");

            // add UDFs
            AddListToSearch(txtProduct, "Product", 60028);
            AddListToSearch(txtCategory, "Category", 60025);
    
            // With no field filled, nothing is stored and the dialog stays open.
            if (SearchString != "")
            {
                Session.Add("_KBaseSearchResult", SearchString);
                
                string mystr = "doSubmit();";
                this.RegisterStartupScript("submitAndClose", SessionVars.ScriptEnclose(mystr));
            }
        }
        #endregion

        #region Helper Functions

        private bool IsEmpty(string s)
        {
            // Whitespace-only input counts as empty, so "   " adds no clause.
            return (s.Trim().CompareTo(string.Empty) == 0);
        }

        private bool IsEmpty(TextBox tBox)
        {
            return IsEmpty(tBox.Text);
        }

        private bool IsEmpty(DropDownList ddl)
        {
            return (ddl.SelectedValue.CompareTo(NoValue) == 0);
        }

        private void AddNoValueItem(DropDownList ddl)
        {
            ddl.Items.Insert(0, new ListItem("", SearchAnyField.NoValue));
        }

        private void AddToSearch(TextBox tBox, string SearchKeyword)
        {
            if (false == IsEmpty(tBox))
            {
                if (SearchKeyword.CompareTo("LastModifyDate") == 0)
                {
                    // The same parsed date is used as both ends of RANGE, so the search matches
                    // that single date.
                    string Date = MaxData.ParseStringToMxDate(tBox.Text);
                    ConcatenateSearchString(string.Format("RANGE({0}, {1}, {2})", SearchKeyword, Date, Date));
                }
                else if (SearchKeyword.CompareTo("Owner") == 0)
                {
                    string userID = MaxData.GetUserIDByKey(this, uAccess, tBox.Text);
                    ConcatenateSearchString(Search.EQ(SearchKeyword, userID));
                }
                else
                {
                    ConcatenateSearchString(Search.EQ(SearchKeyword, tBox.Text));
                }
            }
        }

        private void AddToSearch(DropDownList ddl, string SearchKeyword)
        {
            if (false == IsEmpty(ddl))
            {
                // The selected value is used as-is, so a file-type choice searches on the
                // extension with its leading dot, such as ".pdf".
                ConcatenateSearchString(Search.EQ(SearchKeyword, ddl.SelectedValue));
            }
        }

        private void AddListToSearch(TextBox tBox, string SearchKeyword, int udfId)
        {
            // Relies on ReadArticleUDFs having stored the list under "KbUDFs" on the first load.
            UdfDefinitionList udfs = (UdfDefinitionList)Session["KbUDFs"];

            foreach (UdfDefinition ud in udfs)
            {
				if (ud.TypeId == udfId)
				{
					MxTable selectedTable = (MxTable)ud.Field;
					if (selectedTable != null)
					{
						// Every item in the selected table adds its own EQ clause. Three items
						// give three clauses, each ANDed onto the search.
						for (int i = 0; i < selectedTable.Items.Count; i++)
						{
							ConcatenateSearchString(Search.EQ(SearchKeyword, selectedTable.Items[i].FieldValue));
						}
					}
					else
						break;
				}
            }
        }

        private void ConcatenateSearchString(string ComparisonString)
        {
            if (IsEmpty(SearchString))
            {
                // The first clause becomes the whole search. Later ones wrap it, so clauses a, b,
                // c build AND(AND(a, b), c).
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
