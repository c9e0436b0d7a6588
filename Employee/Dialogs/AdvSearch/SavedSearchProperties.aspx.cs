/*
 * Lets a user create or edit a saved search's name, description, full-access holder and
 * read-access holder in a popup dialog. OnInit loads interface strings from the session, then
 * Page_Load opens the database, builds the access objects in Initialize and decides from the
 * request key whether the search is new. On first load FillDialogForm fills the fields; postbacks
 * keep what the user posted. The OK click validates, saves and closes the window, returning the
 * saved key. Client script keeps the read-access list consistent with the full-access choice.
 */
namespace Valraria.Employee.Dialogs.AdvSearch {
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using RenvaZa;
    using Valraria.Data;
    using Valraria.Employee.StaticClasses;
    using Valraria.Web;

    public partial class SavedSearchProperties : MaxData, System.Web.SessionState.IRequiresSessionState {
        protected string interfaceStringPageTitle = "";

        /// <summary>
        /// Taken from the session in SetInterfaceStrings during OnInit, so it is set before
        /// Page_Load and every later message lookup.
        /// </summary>
        private StrResourceMgr m_StrResMgr = null;

        /// <summary>
        /// A missing or empty key means a new saved search is being created.
        /// </summary>
        private string CurrentKey = String.Empty;
        private SearchCatalogAccess ScAccess;
        private OptionAccess optionAccess;
        private OptionList optList;
        private OptionList optReadList;
        private UserAccess userAccess;
        private GroupAccess groupAccess;
        /// <summary>
        /// Recomputed in Initialize on every request, because page fields do not survive between
        /// postbacks.
        /// </summary>
        bool IsNewSearchCatalog = false;
        /// <summary>
        /// Set by SetOwnerType and passed to the SearchCatalog constructor when a new search is
        /// saved.
        /// </summary>
        string CurrentObjectKey = null;
        string OwnerType;
        /// <summary>
        /// OkButton_Click checks this flag, because the click handler still runs after Page_Load
        /// has returned early.
        /// </summary>
        bool pageExpired = false;

        private void SetInterfaceStrings() {
            // If the session holds no entry, the cast yields null and the first GetString call
            // throws.
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
            pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_SAVED_SEARCH_PPT_PAGE_TITLE");
            DetailsGroupLabel.Text = m_StrResMgr.GetString(-1, "GEN_SAVED_SEARCH_DETAILS");
            NameLabel.Text = m_StrResMgr.GetString(-1, "FLD_SAVED_SEARCH_NAME");
            DescriptionLabel1.Text = m_StrResMgr.GetString(-1, "FLD_SAVED_SEARCH_DESCRIPTION");
            FullAccessLabel1.Text = m_StrResMgr.GetString(-1, "FLD_SAVED_SEARCH_FULL_ACCESS");
            ReadAccessLabel1.Text = m_StrResMgr.GetString(-1, "FLD_SAVED_SEARCH_READ_ACCESS");
            OkButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
        }
        private void Page_Load(object sender, System.EventArgs e) {
            // Not caching makes each opening of the dialog reflect current stored data.
            Response.Cache.SetCacheability(HttpCacheability.NoCache);

            pageExpired = false;
            try {
                this.OpenDB();
            } catch (SessionExpireException) {
                // On an expired session the window closes and Initialize never runs, so no access
                // object exists for the rest of the request.
                pageExpired = true;
                JavaScript.CloseWindow(this, "sessionexpired");
                return;
            }

            Initialize();

            // Maps a client-side variable name to a resource key, so client validation can show a
            // localized description-length message.
            JSStringBuilder JSSString = new JSStringBuilder(new string[1, 2] { { "JSS_MsgSavedSearchDescriptionLen", "MSG_SAVED_SEARCH_DESCRIP_LENGTH" } });
            Page.ClientScript.RegisterClientScriptBlock(GetType(),
                "__JSSTRING_SCRIPT__",
                JSSString.GetGeneratedString(m_StrResMgr, true));

            // Filling only on first load keeps the user's posted selections for
            // SaveSearchProperties to read.
            if (!Page.IsPostBack) {
                FillDialogForm();
            }

            // Returning false from validateInput cancels the postback.
            SetOnClick(OkButton, "return validateInput();");
            SetOnClick(CancelButton, "window.close();");

            RegisterHiddenField("__isNewSc", IsNewSearchCatalog.ToString());
            // Booleans become "True" or "False", which the script compares upper-cased; the first
            // argument is true when DisableControls has disabled the OK button.
            FullAccessDropDownList.Attributes.Add("OnChange", "updateReadAccess('" + (!OkButton.Enabled) + "','" + (IsNewSearchCatalog) + "');");
            // In read-only mode both lists are disabled; otherwise, for an existing search,
            // choosing the first full-access item when its value is empty resets read access to
            // its first item and disables it.
            string javaScript =
            @"
            <script>
                function updateReadAccess(readOnly, bNewSc) {
                    var dd1 = document.getElementById('FullAccessDropDownList');
                    var dd2 = document.getElementById('ReadAccessDropDownList');
                    if(readOnly.toString().toUpperCase() == 'TRUE')
                    {
                        dd1.disabled = 1;
                        dd2.disabled = 1;
                        return true;
                    }
                    if(dd1 == '' || dd2 == '') {
                        return true;
                    }
                    if (dd1.selectedIndex == 0 && bNewSc.toString().toUpperCase() == 'FALSE' && dd1[dd1.selectedIndex].value == '') {
                        dd2.selectedIndex = 0;
                        dd2.disabled = 1;
                    }
                    else {
                        dd2.disabled = 0;
                    }
                    return true;
                }
            </script>            
            ";
            ClientScript.RegisterStartupScript(GetType(), "updateRA", javaScript);
        }

        private void Initialize() {
            ScAccess = Master.CreateSearchCatalogAccess(LoginString);
            optionAccess = Master.CreateOptionAccess(LoginString);

            // setup the cached user data
            optionAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
            Session["__optionAccessUserCache"] = optionAccess.GetSortedUserList();

            // create the other access class instances we need
            userAccess = Master.CreateUserAccess(LoginString);
            groupAccess = Master.CreateGroupAccess(LoginString);

            CurrentKey = Request["key"];
            if (CurrentKey == null || CurrentKey == string.Empty) {
                IsNewSearchCatalog = true;
            }



            SetOwnerType();
        }

        private void SetOwnerType() {
            // A value outside the three cases leaves CurrentObjectKey null, because the switch has
            // no default.
            OwnerType = Request.QueryString["ot"];
            if (IsNullOrIsEmpty(OwnerType)) {
                OwnerType = "ABENTRY";
            }

            switch (OwnerType) {
                case "ABENTRY":
                    CurrentObjectKey = (new Valraria.Data.AbEntry()).Key;
                    break;
                case "CSCASE":
                    CurrentObjectKey = (new Valraria.Data.CSCase()).Key;
                    break;
                case "OPPORTUNITY":
                    CurrentObjectKey = (new Valraria.Data.Opportunity()).Key;
                    break;
            }
        }

        private void SetOnClick(Button oButton, string Script) {
            oButton.Attributes["onclick"] = Script;
        }
        private void FillDialogForm() {
            if (!IsNewSearchCatalog) {
                // A missing search throws with the key appended; Page_Load does not catch it.
                SearchCatalogList scList = ScAccess.ReadList(Search.KEY(CurrentKey));
                if (scList == null || scList.Count == 0) {
                    throw new Exception(m_StrResMgr.GetString(-1, "MSG_EXP_SAVED_SEARCH_CANNOT_FIND") +
                                        CurrentKey);
                }

                SearchCatalog sc = scList[0];
                NameTextbox.Text = sc.Name.Value;
                // The length limit comes from the field definition, so the browser stops longer
                // input.
                NameTextbox.MaxLength = sc.Name.MaximumCharacters;
                DescriptionTextbox.Text = ScAccess.GetDescription(sc);
                PrepareCombos(sc, false);
                DisableControls(sc);

            } else {
                PrepareCombos(new SearchCatalog(), true);
            }
        }

        private void PrepareCombos(SearchCatalog sc, bool bNewSC) {

            // This tests the page field, not bNewSC; FillDialogForm passes the same value for
            // both. A new search defaults owner and read access to the current user.
            if (IsNewSearchCatalog) {
                sc.Owner.Value = CurrentUser.Key;
                sc.ReadAccess.Value = CurrentUser.Key;
            }

            string OwnerValue = "";
            string ReadAccessValue = "";
            // The display text is the user's friendly name, or else the group name in brackets,
            // such as "[Sales]"; any exception shows the removed label instead. FillCombo matches
            // this text against list items.
            if ("" != sc.Owner.Value) {
                try {
                    OwnerValue = userAccess.GetUsersFriendlyNameByKey(sc.Owner.Value);
                    if (OwnerValue == "") {
                        OwnerValue = groupAccess.GetGroup(sc.Owner.Value).Name.Value;
                        if (OwnerValue != "")
                            OwnerValue = "[" + OwnerValue + "]";
                    }
                } catch (Exception) {
                    OwnerValue = m_StrResMgr.GetString(-1, "MNU_REMOVED");
                }
            }

            if ("" != sc.ReadAccess.Value) {
                try {
                    ReadAccessValue = userAccess.GetUsersFriendlyNameByKey(sc.ReadAccess.Value);
                    if (ReadAccessValue == "") {
                        ReadAccessValue = groupAccess.GetGroup(sc.ReadAccess.Value).Name.Value;
                        if (ReadAccessValue != "")
                            ReadAccessValue = "[" + ReadAccessValue + "]";
                    }
                } catch (Exception) {
                    ReadAccessValue = m_StrResMgr.GetString(-1, "MNU_REMOVED");
                }
            }

            optList = optionAccess.ReadList(22061, sc.Owner.FieldName,
                                    sc.Owner.Value, 0, bNewSC);
            optReadList = optionAccess.ReadList(sc.ReadAccess, bNewSC);

            FillCombo(optList, FullAccessDropDownList, OwnerValue);
            FillCombo(optReadList, ReadAccessDropDownList, ReadAccessValue);

            // Mirrors the client script: an empty first full-access choice forces read access to
            // its first item and disables it.
            if (FullAccessDropDownList.SelectedIndex == 0 &&
                FullAccessDropDownList.SelectedValue.Equals("")) {
                ReadAccessDropDownList.SelectedIndex = 0;
                ReadAccessDropDownList.Enabled = false;
            }
        }

        /// <summary>
        /// Binds the options, then selects the item whose text equals textValue. Otherwise a
        /// non-blank text is appended with value "*" and selected. For example "[Sales]", if not
        /// listed, becomes a "*" item, which the save treats as keeping the stored value.
        /// </summary>
        private void FillCombo(OptionList optList, DropDownList dropDownList,
                               string textValue) {
            BindOptionList(dropDownList, optList);
            ListItem _li = dropDownList.Items.FindByText(textValue);
            if (_li != null) {
                dropDownList.SelectedIndex = dropDownList.Items.IndexOf(_li);
            } else if (textValue.Trim() != "") {
                dropDownList.Items.Add(new ListItem(textValue, "*"));
                _li = dropDownList.Items.FindByText(textValue);
                dropDownList.SelectedIndex = dropDownList.Items.IndexOf(_li);
            }

        }

        /// <summary>
        /// Editing is allowed when there is no owner, the user is the owner, the user belongs to
        /// the owning group, or the user holds the right to change others' private entries. A
        /// search whose display name upper-cases to "*LAST SEARCH" can never be edited.
        /// </summary>
        private bool CanModify(SearchCatalog sc) {
            bool bEnable = (sc.Owner.Value == ""
                               || sc.Owner.Value == CurrentUser.Key
                               || groupAccess.IsMemberOf(sc.Owner.Value,
                                                         CurrentUser.Key)
                               || CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value);
            if (sc.DisplayName.ToUpper() == "*LAST SEARCH")
                bEnable = false;
            return bEnable;
        }

        private void DisableControls(SearchCatalog sc) {
            bool bEnable = CanModify(sc);

            NameTextbox.Enabled = bEnable;
            DescriptionTextbox.Enabled = bEnable;
            FullAccessDropDownList.Enabled = bEnable;
            ReadAccessDropDownList.Enabled = bEnable;
            // A disabled OK button also makes the client script treat both lists as read-only.
            OkButton.Enabled = bEnable;

        }

        #region Web Form Designer generated code
        /// <summary>
        /// The strings are loaded before InitializeComponent wires Page_Load, so m_StrResMgr is
        /// ready when Load runs.
        /// </summary>
        override protected void OnInit(EventArgs e) {
            SetInterfaceStrings();
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.Load += new System.EventHandler(this.Page_Load);
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);

        }
        #endregion

        private void OkButton_Click(object sender, System.EventArgs e) {
            if (pageExpired) {
                return;
            }

            try {
                // Validation, lookup and permission failures all arrive here as exceptions and are
                // shown as an alert, leaving the dialog open.
                string key = SaveSearchProperties();

                if (key == null) {
                    key = string.Empty;
                }
                // A null key becomes empty; the key is HTML-encoded before being handed back to
                // the opener.
                JavaScript.CloseWindow(this, Server.HtmlEncode(key));

            } catch (Exception _exception) {
                SessionVars.Alert(this, _exception.Message);
            }
        }

        private string SaveSearchProperties() {
            // Server-side check, repeated because a postback can skip the client validateInput.
            ValidateInput();

            string Name = NameTextbox.Text.Trim();
            string Description = DescriptionTextbox.Text.Trim();

            SearchCatalog sc;

            if (IsNewSearchCatalog) {
                sc = new SearchCatalog(CurrentObjectKey);
                sc.SetFieldLabels();
            } else {
                SearchCatalogList scList = ScAccess.ReadList(Search.KEY(CurrentKey));
                if (scList == null || scList.Count == 0) {
                    throw new Exception(m_StrResMgr.GetString(-1, "MSG_EXP_SAVED_SEARCH_CANNOT_FIND") +
                                        CurrentKey);
                }
                sc = scList[0];
                // Permission is checked again on save because the stored search may have changed
                // since the form was filled; refusal reuses the not-found message.
                if (!CanModify(sc)) {
                    throw new Exception(m_StrResMgr.GetString(-1, "MSG_EXP_SAVED_SEARCH_CANNOT_FIND") +
                                        CurrentKey);
                }
            }

            sc.Name.Value = Name;

            // An empty value clears the owner, "*" keeps the stored owner, and any other value
            // becomes the new owner key; read access below follows the same rule.
            if (FullAccessDropDownList.SelectedValue == "") {
                sc.Owner.Value = "";
            } else
                if (FullAccessDropDownList.SelectedValue.ToString().CompareTo("*") != 0) {
                    sc.Owner.Value = FullAccessDropDownList.SelectedValue;
                }

            if (ReadAccessDropDownList.SelectedValue == "") {
                sc.ReadAccess.Value = "";
            } else
                if (ReadAccessDropDownList.SelectedValue.ToString().CompareTo("*") != 0) {
                    sc.ReadAccess.Value = ReadAccessDropDownList.SelectedValue;
                }

            if (IsNewSearchCatalog) {
                ScAccess.Insert(sc);
            } else {
                ScAccess.Update(sc);
            }

            // The description is written separately, after the insert or update, using the same sc
            // object.
            ScAccess.SetDescription(sc, Description);

            return sc.Key;

        }

        /// <summary>
        /// A name that is empty after trimming stops the save with the required-field message.
        /// </summary>
        private void ValidateInput() {
            if (NameTextbox.Text.Trim() == string.Empty) {
                throw new Exception(m_StrResMgr.GetString(-1, "MSG_EXP_SAVED_SEARCH_REQUIRED_FLD"));
            }
        }
    }
}
