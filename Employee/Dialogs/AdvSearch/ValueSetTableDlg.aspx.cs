/*
 * Lets the user pick code-table values for one search field and records them as a ValueSet in
 * session for the advanced search. OnInit loads localized strings and wires the buttons. Page_Load
 * runs Initialize, which checks the login and builds the field collection for the owner type, and
 * then resolves the field from the "fc" query value. With "i" present it reloads an existing
 * ValueSet from the session list "advSearchValuesToChange". On the first request it embeds the
 * ListOfTableCodes.aspx picker in an iframe. OK reads the hidden dlgResult string, appends the
 * built ValueSet to session "advSearchValues" and closes the window.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using RenvaZa;
using Valraria.Data;
using Valraria.Employee.StaticClasses;

namespace Valraria.Employee.Dialogs.AdvSearch
{
    public class ValueSetTableDlg : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected string interfaceStringPageTitle = "";
        protected string interfaceStringFld = "";
        protected string interfaceStringSearchCondition = "";
        protected string interfaceStringValToSearch = "";
        #region Private variables

        StrResourceMgr m_StrResMgr;

        /// <summary>
        /// Used when the query string has no "ownertype"; SetOwnerType maps it to a field
        /// collection.
        /// </summary>
        private string OwnerType = "ABENTRY";
        /// <summary>
        /// Stays -1 unless the "fc" query value parses; it is passed to the picker iframe as "fc".
        /// </summary>
        private int maxIndex = -1;

        /// <summary>
        /// Created by SetOwnerType; it stays null for an owner type other than the three handled
        /// there.
        /// </summary>
        private MaxFields Fields;
        /// <summary>
        /// Set from the "fc" index or, in edit mode, from the stored ValueSet's clean field code;
        /// OkButton_Click uses null here to pick the edit branch.
        /// </summary>
        private MaxField CurrentField;
        private AddressBookMaster m_maxAb;
        private User oUser;
        private string LoginString;
        #endregion

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden dlgResult;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden dlgShowHidden;
        protected global::System.Web.UI.WebControls.Label FieldName;
        protected global::System.Web.UI.WebControls.PlaceHolder IFramePlaceHolder;
        protected global::System.Web.UI.WebControls.RadioButtonList SearchConditions;
        protected global::System.Web.UI.WebControls.ListBox ValuesList;
        protected global::System.Web.UI.WebControls.CheckBox ckSearchNoVal;
        protected global::System.Web.UI.WebControls.Button OkButton;
        protected global::System.Web.UI.WebControls.Button CancelButton;
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;

        /// <summary>
        /// Typed accessor over Context.Profile by a direct cast.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
        }
        /// <summary>
        /// Typed accessor over Context.ApplicationInstance by a direct cast.
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        #region Private methods
        private void SetInterfaceStrings()
        {
            // Needs the session "StringResourceManager"; a missing entry makes the GetString calls
            // below fail before any handler is wired.
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
            interfaceStringPageTitle = m_StrResMgr.GetString(-1, "GEN_VAL_SET_TBL_PAGE_TITLE");
            interfaceStringFld = m_StrResMgr.GetString(-1, "GEN_VAL_SET_FLD");
            interfaceStringSearchCondition = m_StrResMgr.GetString(-1, "FLD_VAL_SET_SEARCH_CONDITION");
            interfaceStringValToSearch = m_StrResMgr.GetString(-1, "GEN_VAL_SET_VAL_TO_SEARCH");

            // buttons strings
            OkButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

            // lables and checkbox strings
            ckSearchNoVal.Text = m_StrResMgr.GetString(-1, "GEN_SearchForNoValue");

            // Comes last so any data-binding expressions on the page see the strings just loaded.
            this.DataBind();
        }
        
        #endregion Private methods

        #region Event methods
        protected override void OnInit(EventArgs e)
        {
            // Strings load before the handlers are attached and before base.OnInit raises Init.
            SetInterfaceStrings();

            InitializeComponent();

            base.OnInit(e);
        }

        /// <summary>
        /// Runs after Page_Load on postback, so index has already been re-read from the "i" query
        /// value.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            ValueSet vals;
            if (CurrentField != null)
            {
                vals = new ValueSet(CurrentField);
            }

            else
            {
                // Edit postback: the existing ValueSet is reused and its old ranges are cleared.
                // The same object is then appended to "advSearchValues" below.
                var valuesToChange = (ArrayList)Session["advSearchValuesToChange"];
                vals = (ValueSet)valuesToChange[index];
                if (vals.Count > 0)
                    vals.Values.Clear();
                CurrentField = Fields.GetFieldByCleanCode(vals.FieldCodeClean);
                // Range flag comes from the field definition.
                vals.IsRange = CurrentField.DoMakeRangeFromPrevious;
            }
            // Radio value "true" (the first item, match all) gives true; "false" gives false.
            vals.SetConditions(SearchConditions.SelectedItem.Value.ToString().ToUpper() ==
                               "TRUE");
            string sValues = dlgResult.Value;
            // The hidden value holds pairs split on '|', each split on '~' into from and to.
            // "A~A|B~C" adds the ranges (A,A) and (B,C).
            foreach (string pair in sValues.Split('|'))
            {
                var values = pair.Split('~');
                string from = values[0];
                string to = values[1];
                vals.Add(from, to);
            }
            var valueList = new ArrayList();
            // Reuses the existing session list if one exists, so repeated dialogs accumulate value
            // sets.
            if (Session["advSearchValues"] != null)
            {
                valueList = (ArrayList)Session["advSearchValues"];
            }
            valueList.Add(vals);
            Session.Remove("advSearchValues");
            Session.Add("advSearchValues", valueList);
            // The script runs when the postback response loads, closing the dialog.
            Page.RegisterStartupScript("",
                                       "<script language=javascript> window.close(); </script>");
        }

        /// <summary>
        /// Nothing is stored; the dialog only closes itself.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            Page.RegisterStartupScript("",
                                       "<script language=javascript> window.close(); </script>");
        }
        
        #region Web Form Designer generated code
        private void InitializeComponent()
        {
            OkButton.Click += new EventHandler(this.OkButton_Click);
            CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
        }
        #endregion

        /// <summary>
        /// Item order matters: Page_Load maps DoMatchAll to index 0 and its opposite to index 1.
        /// </summary>
        private void SetListItems()
        {
            SearchConditions.Items.Add(
                new ListItem(m_StrResMgr.GetString(-1, "GEN_VAL_SET_MATCH_ALL"), "true"));
            SearchConditions.Items.Add(
                new ListItem(m_StrResMgr.GetString(-1, "GEN_VAL_SET_MATCH_ONE_MORE"), "false"));
            SearchConditions.Items[0].Selected = true;
        }
        #endregion Event methods

        #region Private
        /// <summary>
        /// Position in the session list "advSearchValuesToChange". It is not kept in view state and
        /// is parsed from "i" on every request.
        /// </summary>
        private int index;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            bool isNew = false;
            string url = string.Empty;
            #region Initialize
            Initialize();
            #endregion initialize

            #region set current field
            string QueryS;
            try
            {
                if (Request.QueryString["fc"] != null)
                {
                    QueryS = Request.QueryString["fc"].ToString();
                    // this is the index of the current field
                    maxIndex = Int32.Parse(QueryS.Substring(1));
                    // A null field shows an alert and ends Page_Load early, skipping the iframe
                    // and default-button setup.
                    if ((CurrentField = Fields.GetFieldByIndex(maxIndex)) == null)
                    {
                        SessionVars.Alert(this, String.Format(m_StrResMgr.GetString(-1,
                                "MSG_EXP_VAL_SET_CANNOT_GET_CURR_FLD"), maxIndex));
                        return;
                    }
                    FieldName.Text = CurrentField.Label;
                    isNew = true;
                }
            }
            catch (Exception ex)
            {
                // Writes the localized message plus the exception text into the response and stops
                // loading.
                Response.Write(m_StrResMgr.GetString(-1,
                                "MSG_EXP_VAL_SET_1") + ex.Message);
                return;
            }
            #endregion set current field

            #region On edit mode
            // if we are in edit mode, reconstruct the fields and the values
            try
            {
                if (Request.QueryString["i"] != null && Request.QueryString["i"].ToString() != string.Empty)
                {
                    // Carries the edit index into the iframe URL so the picker knows which entry
                    // is edited.
                    url = "&i=" + Request.QueryString["i"].ToString();
                    if (!IsPostBack)
                    {
                        index = Int32.Parse(Request.QueryString["i"].ToString());

                        var valuesToChange = (ArrayList)Session["advSearchValuesToChange"];

                        var vals = (ValueSet)valuesToChange[index];
                        CurrentField = Fields.GetFieldByCleanCode(vals.FieldCodeClean);
                        FieldName.Text = CurrentField.Label;

                        // conditions
                        SearchConditions.SelectedIndex = (vals.DoMatchAll) ? 0 : 1;

                        for (int i = 0; i < vals.Count; i++)
                        {
                            ValuesList.Items.Add(new ListItem(((ValueRange)vals.Values[i]).NonQuotedFrom.ToString(),
                                ((ValueRange)vals.Values[i]).NonQuotedTo.ToString()));
                            // The checkbox is ticked if any stored range's To equals the no-value
                            // code.
                            if (((ValueRange)vals.Values[i]).NonQuotedTo.ToString() == MxSearchString.NoValueAssignedCode)
                            {
                                ckSearchNoVal.Checked = true;
                            }
                        }
                        // Edit mode overrides the isNew flag set from "fc", so the iframe gets
                        // "new=False".
                        isNew = false;
                    }
                    else
                    {
                        index = Int32.Parse(Request.QueryString["i"].ToString());
                    }
                }

            }
            catch (Exception ex)
            {
                Response.Write(m_StrResMgr.GetString(-1,
                                "MSG_EXP_VAL_SET_2") + ex.Message);
                return;
            }
            #endregion edit mode

            #region set all input controls
            // Set the listboxes for all the code tables user-defined fields
            // For the input mode only
            if (!IsPostBack)
            {
                // Only built on the first request. A "+" in the field key becomes "&plus;" before
                // URL encoding. The iframe gets owner type, field index, new flag and the optional
                // "&i=" suffix.
                IFramePlaceHolder.Controls.Add(
                    new LiteralControl(
                        "<iframe style=\"width:100%;height:180px;border-width=0px\" marginWidth=\"1\" marginHeight=\"1\" frameBorder=\"0px\" src=\"ListOfTableCodes.aspx?udfkey=" +
                        Server.UrlEncode(CurrentField.Key.Replace("+", "&plus;")) +
                        "&ownertype=" + Server.UrlEncode(OwnerType) +
                        "&fc=" + maxIndex +
                        "&new=" + isNew +
                        url + "\"></iframe>"));
            }
            else
            {
                // On postback the hidden dlgShowHidden value ("true" or anything else) is saved as
                // the show-hidden preference under "SEARCH_ITM".
                var pref = new Preferences(this);
                pref.Load(m_maxAb, LoginString, oUser, false);
                var comm = new Common();
                comm.SaveShowHidden(m_maxAb, LoginString, "SEARCH_ITM", pref, (this.dlgShowHidden.Value == "true"));
            }
            #endregion set all input controls
            // Makes Enter in the form trigger OkButton.
            JavaScript.SetDefaultButton(this, OkButton.ID);
        }
        
        private void Initialize()
        {
            // The client handler's return value decides whether the OK postback happens.
            // OkButton_Click reads dlgResult on the server.
            OkButton.Attributes.Add("onclick", "return prepareResultString();");
            // The client click handler gets the checkbox's client id, the no-value code and the
            // HTML-decoded no-value display text.
            ckSearchNoVal.Attributes.Add("onclick", String.Format("ckSearchNoVal_Click('{0}', '{1}', '{2}');",
                ckSearchNoVal.ClientID, MxSearchString.NoValueAssignedCode, Server.HtmlDecode(MxSearchString.NoValueAssignedValue)));
            #region security
            // A session without "maxAb" throws and stops the request. Otherwise the login string
            // and address book are read here, before SetOwnerType needs them.
            if (Session["maxAb"] != null)
            {
                LoginString = UserAccess.CheckLogin(this);
                m_maxAb = (AddressBookMaster)Session["maxAb"];
            }
            else
            {
                throw new UnauthorizedAccessException();
            }

            // SetOwnerType reads oUser.Rights.UdfRead.Value, so this must be set first.
            oUser = (User)Session["loggedInUser"];

            // Requires session "PortalRootName"; a missing entry throws on ToString.
            Images.SetPortalFolderName(Session["PortalRootName"].ToString());
            #endregion security

            #region set ownertype and fields
            SetOwnerType();

            // View state keeps the radio items on postback; adding them again would duplicate
            // them.
            if (!IsPostBack)
            {
                SetListItems();
            }
            #endregion set ownertype and fields
        }

        /// <summary>
        /// sets the ownertype from the query string
        /// </summary>
        private void SetOwnerType()
        {
            try
            {
                if (Request.QueryString["ownertype"] != null)
                {
                    // Upper-cased so the switch below matches regardless of case.
                    OwnerType = Request.QueryString["ownertype"].ToString().ToUpper();
                }

                // Each branch builds its field collection with the same session, address book,
                // login and UDF read right.
                switch (OwnerType)
                {
                    case "ABENTRY":
                        Fields = new MaxAbEntryFields(Session, m_maxAb, LoginString,
                            oUser.Rights.UdfRead.Value);
                        break;
                    // CS CASES
                    case "CSCASE":
                        Fields = new MaxCSCaseFields(Session, m_maxAb, LoginString,
                            oUser.Rights.UdfRead.Value);
                        break;
                    // OPPORTUNITIES
                    case "OPPORTUNITY":
                        Fields = new MaxOpportunityFields(Session, m_maxAb, LoginString,
                            oUser.Rights.UdfRead.Value);
                        break;
                }
            }
            catch (Exception ex)
            {
                // The failure is written into the response with the HTML-encoded owner type and
                // exception message; Fields may remain null afterwards.
                Response.Write(string.Format(m_StrResMgr.GetString(-1, "MSG_EXP_SET_OWNER_TYPE"),
                                             Server.HtmlEncode(OwnerType), ex.Message));
            }
        }
        #endregion private methods

        public ValueSetTableDlg()
        {
        }
    }
}
