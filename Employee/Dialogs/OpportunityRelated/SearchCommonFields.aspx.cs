using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using RenvaZa;

using Valraria.Employee.StaticClasses;

namespace Valraria.Employee.Dialogs.OpportunityRelated {
    public partial class SearchCommonFields : System.Web.UI.Page {

        protected string interfaceStringDialogTitle = "";
        protected string interfaceStringOpptInfo = "";
        protected string interfaceStringLeader = "";
        protected string interfaecStringPartner = "";
        protected string interfaceStringDateRange = "";
        protected string interfaceStringFrom = "";
        protected string interfaceStringTo = "";
        private StrResourceMgr m_StrResMgr;

        private void SetInterfaceStrings() {
            m_StrResMgr = (StrResourceMgr)(Session["StringResourceManager"]);

            interfaceStringDialogTitle = m_StrResMgr.GetString(-1, "GEN_SEARCH_COMM_FLD_DIALOG_TITLE");
            interfaceStringOpptInfo = m_StrResMgr.GetString(-1, "GEN_SEARCH_COMM_OPPT_INFO");
            interfaceStringLeader = m_StrResMgr.GetString(-1, "FLD_SEARCH_COMM_LEADER");
            interfaecStringPartner = m_StrResMgr.GetString(-1, "FLD_SEARCH_COMM_PARTNER");
            interfaceStringDateRange = m_StrResMgr.GetString(-1, "GEN_SEARCH_COMM_DATE_RANGE");
            interfaceStringFrom = m_StrResMgr.GetString(-1, "FLD_SEARCH_COMM_FROM");
            interfaceStringTo = m_StrResMgr.GetString(-1, "FLD_SEARCH_COMM_TO");
            OkButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

            this.DataBind();
        }

        //Login and AbAccess object is required for accessing data
        private string LoginString;
        AddressBookMaster Master;
        private string SearchString;

        /// <summary>
        /// Loads the page
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e) {
            // The page is not cached, so every time the dialog opens it reloads the login and the
            // session state.
            Response.Cache.SetCacheability(HttpCacheability.NoCache);
            try {
                // Login to security the page
                LoginString = UserAccess.CheckLogin(this);

                // Get master address book from session
                Master = (AddressBookMaster)Session["maxAb"];

            }
            catch {
                // The script to return the string "sessionexpired" and close the window
                Page.RegisterStartupScript("SessionExpired", SessionVars.ScriptEnclose("window.returnValue='sessionexpired'; window.close();"));
                // Returning here skips the button wiring and LoadForm, because Master and
                // LoginString may not be set.
                return;
            }

            // Sets the extra behaviour for the controls
            CancelButton.Attributes.Add("onclick", "window.returnValue='0';window.close();");
            PartnerPicker.Attributes.Add("onclick", "return callPartnerPicker()");

            if (!IsPostBack) {
                // The list is filled only on the first request. On postbacks the items come back
                // from view state, so the user's selection is kept.
                LoadForm();
            }
        }

        /// <summary>
        /// Load Team Listbox
        /// </summary>
        private void LoadForm() {
            // Get user access object
            Valraria.Data.UserAccess userAccess = Master.CreateUserAccess(LoginString);

            // Get pega-board user list
            UserList lstUserAccess = userAccess.ReadPegboardUsersList();

            FieldLeader.DataSource = lstUserAccess;
            FieldLeader.DataTextField = "DisplayName";
            FieldLeader.DataValueField = "Key";
            FieldLeader.DataBind();
            // The blank first item has an empty value, so OkButton_Click leaves the team leader
            // out of the search when it is selected.
            FieldLeader.Items.Insert(0, new ListItem(String.Empty, String.Empty));
        }

        private void PartnerPicker_Click(object sender, System.EventArgs e) {
            // Get the partner (Alt) key
            string partnerAltKey = HiddenFieldPartner.Value;

            // The picker script can leave the hidden field holding the literal text "undefined".
            // That value is treated the same as no selection.
            if (!MaxData.IsNullOrIsEmpty(partnerAltKey) && partnerAltKey != "undefined") {
                // Login and the address book are read again because this is a separate postback
                // event. The copies taken in Page_Load are not relied on here.
                try {
                    // Login to security the page
                    LoginString = UserAccess.CheckLogin(this);

                    // Get master address book from session
                    Master = (AddressBookMaster)Session["maxAb"];
                }
                catch {
                    // The script to return the string "sessionexpired" and close the window
                    Page.RegisterStartupScript("SessionExpired", SessionVars.ScriptEnclose("window.returnValue='sessionexpired'; window.close();"));
                    return;
                }
                // Get entry access object
                AbEntryAccess entryAccess = Master.CreateAbEntryAccess(LoginString);

                // Search the entry by the key
                AbEntry partnerEntry = MaxData.getEntryByKey(entryAccess, partnerAltKey);

                // Show the full name in the textbox
                FieldPartner.Text = partnerEntry.FullName.Value;
            }
        }

        private void OkButton_Click(object sender, System.EventArgs e) {
            try {
                //initialize search string
                SearchString = String.Empty;
                //Team Leader search string
                if (FieldLeader.SelectedValue != String.Empty) {
                    AddToSearch("TeamLeader", FieldLeader.SelectedValue);
                }
                //Partner Search String
                if (HiddenFieldPartner.Value != String.Empty && HiddenFieldPartner.Value != "undefined") {
                    AddToSearch("PartnerKey", HiddenFieldPartner.Value);
                }
                //Close Date search string

                //checking the validity of closing date inputs
                if ((FieldCloseDateFrom.Text == String.Empty && FieldCloseDateTo.Text != String.Empty) || (FieldCloseDateFrom.Text != String.Empty && FieldCloseDateTo.Text == String.Empty)) {
                    // Every exception in this method, the localized ones included, goes to the
                    // catch at the end. The catch shows an alert and keeps the dialog open, and
                    // the session string is not written.
                    throw new Exception(m_StrResMgr.GetString(-1, "MSG_EXP_FROM_TO_DATE"));
                }

                // Both dates default to today. That way an unfilled pair compares equal below and
                // adds nothing to the search.
                DateTime closeDateFrom = DateTime.Today;
                DateTime closeDateTo = DateTime.Today;

                if (FieldCloseDateFrom.Text.Trim() != String.Empty) {
                    try {
                        closeDateFrom = DateTime.Parse(FieldCloseDateFrom.Text.Trim());
                    }
                    catch {
                        throw new Exception(m_StrResMgr.GetString(-1, "MSG_EXP_INVALID_FROM_DATE"));
                    }
                }


                if (FieldCloseDateTo.Text.Trim() != String.Empty) {
                    try {
                        closeDateTo = DateTime.Parse(FieldCloseDateTo.Text.Trim());
                    }
                    catch {
                        throw new Exception(m_StrResMgr.GetString(-1, "MSG_EXP_INVALID_TO_DATE"));
                    }
                }

                // Both boxes empty leaves both dates at today, so no CloseDate range is added.
                // When both dates are entered and parse to the same value, a one-day range is added.
                if (closeDateTo.Ticks < closeDateFrom.Ticks) {
                    throw new Exception(m_StrResMgr.GetString(-1, "MSG_EXP_INVALID_DATE_ORDER"));
                }
                else if (FieldCloseDateFrom.Text.Trim() != String.Empty || FieldCloseDateTo.Text.Trim() != String.Empty) {
                    AddRangeToSearch("CloseDate", closeDateFrom, closeDateTo);
                }

                //saving the search string in the session
                Session["_opp_searchstring"] = SearchString;
                //return a success flag to the parent window
                JavaScript.CloseWindow(this, "1");
            }
            catch (Exception exp) {
                SessionVars.Alert(this, "Error: " + exp.Message);
            }
        }

        /// <summary>
        /// This function just adds an EQ exp to search type
        /// </summary>
        /// <param name="FieldName"></param>
        /// <param name="SearchValue"></param>
        private void AddToSearch(String FieldName, String SearchValue) {
            String ThisFieldInfo = String.Empty;
            ThisFieldInfo = Search.EQ(FieldName, SearchValue);
            // The first term becomes the whole expression. Later terms are joined with AND, so the
            // order of the calls sets the order of the terms.
            if (SearchString == String.Empty) {
                SearchString = ThisFieldInfo;
            }
            else {
                SearchString = Search.AND(SearchString, ThisFieldInfo);
            }
        }

        /// <summary>
        /// This function just adds a RANGE exp to search type
        /// </summary>
        /// <param name="FieldName"></param>
        /// <param name="DateFrom"></param>
        /// <param name="DateTo"></param>
        private void AddRangeToSearch(String FieldName, DateTime DateFrom, DateTime DateTo) {
            String ThisFieldInfo = String.Empty;
            // The dates are converted to the library's date format before the range is built.
            ThisFieldInfo = Search.RANGE(FieldName, MaxData.ParseDateTimeToMxDate(DateFrom), MaxData.ParseDateTimeToMxDate(DateTo));
            if (SearchString == String.Empty) {
                SearchString = ThisFieldInfo;
            }
            else {
                SearchString = Search.AND(SearchString, ThisFieldInfo);
            }
        }

        #region overrrides
        protected override void OnInit(EventArgs e) {
            // This runs before base.OnInit, which is when m_StrResMgr gets set. OkButton_Click
            // uses it for its error messages, so it must be set before any click event is handled.
            SetInterfaceStrings();
            // The click handlers are attached here because the methods are private and are not
            // wired automatically.
            InitializeComponent();
            base.OnInit(e);
        }
        #endregion
    
        private void InitializeComponent()		{
			OkButton.Click += new System.EventHandler(OkButton_Click);
            PartnerPicker.Click += new System.EventHandler(PartnerPicker_Click);
		}
		
	}
}
