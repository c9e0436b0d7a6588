/*
 * Landing page of the store login flow. It first enforces configuration switches, then, on a first
 * request carrying a WorkspaceName form field, finds the matching address book and puts it and the
 * posted form values into session state. Each button only redirects to another page, and the login
 * and edit buttons share login.aspx, differing only in the EditCurrentUser session flag they set
 * first.
 */
namespace LoginEStore {
    using System;
    using System.Collections.Specialized;
    using System.Web;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.Profile;

    using Valraria.Data;

    public class Default : System.Web.UI.Page, IRequiresSessionState {
        protected Button btnCreateAccount;
        protected Button btnLogin;
        protected Button btnEdit;
        protected Button btnRemind;
        protected Label ErrorLabel;
        protected Button btnCreateProfile;
        protected HtmlForm Form1;

        protected void Page_Load(Object sender, EventArgs e) {
            string enabled = Global.GetAppSetting("Enabled");
            // Any value other than exactly "true" sends the visitor away; Response.Redirect ends
            // the response here, so nothing below runs.
            if (enabled != "true") {
                Response.Redirect("disabled.htm");
            }

            string email = Global.GetAppSetting("RemindEmailFrom");
            // The three reminder settings are checked independently, so any single empty one is
            // enough to hide the reminder button.
            if (0 == email.Length) {
                btnRemind.Visible = false;
            }

            string subject = Global.GetAppSetting("RemindEmailSubject");
            if (0 == subject.Length) {
                btnRemind.Visible = false;
            }

            string body = Global.GetAppSetting("RemindEmailBody");
            if (0 == body.Length) {
                btnRemind.Visible = false;
            }

            try {
                string workspaceName = Request.Form["WorkspaceName"];
                // Runs only on the initial load, so later postbacks from this page's buttons do
                // not reset the session values.
                if (!IsPostBack && workspaceName.Length > 0) {
                    Session["Workspace"] = workspaceName;

                    string workspaceKey = "";

                    GlobalAccess global = new GlobalAccess();
                    AddressBookList abs = global.ReadAddressBookList();
                    foreach (AddressBook ab in abs) {
                        // The first address book whose name compares equal to the posted name
                        // supplies the key; later duplicates are ignored.
                        if (0 == ab.Name.Value.CompareTo(workspaceName)) {
                            workspaceKey = ab.Key;
                            break;
                        }
                    }

                    // An empty key after the loop means no address book name matched.
                    if (0 == workspaceKey.Length) {
                        error.Show(this, "Target address book is not in the address book list.", "default.aspx");
                    }
                    AddressBookMaster abMaster = new AddressBookMaster(workspaceKey);

                    Session["AbMaster"] = abMaster;

                    // The copy keeps the posted values in session after this request's form
                    // collection is gone.
                    NameValueCollection savedParams = new NameValueCollection(Request.Form);
                    Session["SavedParams"] = savedParams;
                }
            } catch (System.Exception) {
                // Any failure during workspace setup disables the four main action buttons and
                // shows the message instead.
                btnCreateAccount.Enabled = false;
                btnLogin.Enabled = false;
                btnEdit.Enabled = false;
                btnRemind.Enabled = false;
                ErrorLabel.Text = "EStore is set for use with an invalid Valraria address book.";
            }
        }

        protected void btnCreateAccount_Click(object sender, System.EventArgs e) {
            Response.Redirect("createaccount.aspx");
        }

        private void btnCreateProfile_Click(object sender, System.EventArgs e) {
            Response.Redirect("createprofile.aspx");
        }

        protected void btnLogin_Click(object sender, System.EventArgs e)
        {
            // "0" marks a plain login; the edit button sets "1" before going to the same page.
            Session["EditCurrentUser"] = "0";
            Response.Redirect("login.aspx");
        }

        protected void btnEdit_Click(object sender, System.EventArgs e)
        {
            Session["EditCurrentUser"] = "1";
            Response.Redirect("login.aspx");
        }

        protected void btnRemind_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("remind.aspx");
        }

        protected override void OnInit(EventArgs e) {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // InitializeComponent runs before base.OnInit so that any handlers it wires are in
            // place before the Init event is raised.
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {

        }
    }
}
