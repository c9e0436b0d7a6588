namespace LoginEStore {
    using System;
    using System.ComponentModel;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Valraria.Data;

    public class createaccount : System.Web.UI.Page {
        protected System.Web.UI.WebControls.Label lblError;
        protected System.Web.UI.WebControls.DropDownList ddlUserType;
        protected System.Web.UI.WebControls.TextBox txtUserId;
        protected System.Web.UI.WebControls.TextBox txtUserPwd;
        protected System.Web.UI.WebControls.TextBox txtUserPwd2;
        protected System.Web.UI.WebControls.Button btnNext;
        protected System.Web.UI.WebControls.TextBox txtQuestion;
        protected System.Web.UI.WebControls.TextBox txtAnswer;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected new System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        protected new ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        protected void Page_Load(object sender, System.EventArgs e) {
            // If this is the first time loading, create reference to the items in the combobox
            if( !IsPostBack ) {
                // Items are added only on the first load; view state keeps them across postbacks,
                // so adding them again would duplicate entries.
                this.ddlUserType.Items.Add( new System.Web.UI.WebControls.ListItem("Company (Business)", "1") );
                this.ddlUserType.Items.Add( new System.Web.UI.WebControls.ListItem("Individual (Personal)", "0") );
                this.ddlUserType.SelectedValue = "0";
            }
        }

        protected void btnNext_Click(object sender, System.EventArgs e) {
            string strAbKey = "";
            string strLoginStr = "";
            string strImplicitCat;
            string strUserType;

            // Make sure an id was entered
            if (txtUserId.Text.Length == 0) {
                lblError.Text = "User name required";
                return;
            }

            // Make sure a password was entered
            if (txtUserPwd.Text.Length == 0) {
                lblError.Text = "Password required";
                return;
            }

            // Make sure the passwords match
            if (txtUserPwd.Text != txtUserPwd2.Text) {
                lblError.Text = "Different passwords";
                return;
            }

            // Get user type (company or individual)
            strUserType = this.ddlUserType.SelectedValue;

            // Stored as "1" for Company or "0" for Individual, the values added in Page_Load.
            Session["UserTypeIsCompany"] = strUserType;

            try {
                // Keep track
                Session["UserId"] = txtUserId.Text;
                Session["UserPwd"] = txtUserPwd.Text;
                // Okay, we can proceed and create the new record. But first check for any new account categories
                try{
                    // A missing or unreadable setting is not an error; it falls back to an empty
                    // category list so the login can still be created.
                    strImplicitCat = Global.GetAppSetting("NewAccountCategories");
                }
                catch(Exception) {
                    strImplicitCat = "";
                }
                // Create the login from the AB object
                AddressBookMaster abmAbMaster = ( AddressBookMaster )Session["AbMaster"];
                // The flag passed is true only when "1" (Company) is selected; strAbKey and
                // strLoginStr are filled by the call and saved for the details page. The
                // Session["AbMaster"] entry must already hold an AddressBookMaster, or the cast or
                // call fails outside the catch blocks below.
                abmAbMaster.EStoreLoginCreate("MA_CUSTOMER", "", strImplicitCat, ( "1" == this.ddlUserType.SelectedValue ), ( string )Session["UserId"], ( string )Session["UserPwd"], ref strAbKey, ref strLoginStr);
                Session["UserAbEntryKey"] = strAbKey;
                Session["LoginStr"] = strLoginStr;

                // Redirect ends the response by throwing ThreadAbortException; it is not caught
                // here because only MxException types are handled.
                Response.Redirect("getuserdetails.aspx");
            }
            catch(MxExternalLoginUniqueIdException) {
                // Caught before MxException so a duplicate user name gets its own message rather
                // than the general one.
                error.Show(this, "Login already exists", "createaccount.aspx");
            }
            catch(Valraria.Data.MxException mxe) {
                // General error
                System.Diagnostics.Trace.TraceError(mxe.ToString());
                error.Show(this, "Failed to login to the portal due to an incorrect User ID or Password.", "createaccount.aspx");
            }
        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e) {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }
		
        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {

        }
        #endregion

    }
}
