/*
 * Shows one user's status and remarks in a dialog and saves changes to them. Page_Load first runs
 * LoadSettings, which checks the login, takes the address book master from session and the user
 * key from the query string. ShowUserStatus then reads that user to fill the controls on first
 * load, and on every load it enables remarks only when a status other than the first is chosen.
 * OkButton_Click reads the user again, writes the status and remarks back through Update, then
 * registers a submit() script; Cancel only closes the window in the browser.
 */
using System;
using Valraria.Data;
using Valraria.External.StaticClasses;

using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Valraria.External.Dialogs.WAbout {
    public class WAboutDetails : System.Web.UI.Page, IRequiresSessionState {
        protected System.Web.UI.WebControls.Label userName;
        protected System.Web.UI.WebControls.RadioButtonList status;
        protected System.Web.UI.WebControls.TextBox remarks;
        protected System.Web.UI.WebControls.Button OkButton;
        protected System.Web.UI.WebControls.Button CancelButton;
        protected System.Web.UI.HtmlControls.HtmlForm wAboutDetailsForm;

        public WAboutDetails() {
        }

        // Variable Declarations
        private const int InIndex = 0;
        private const int OutIndex = 1;
        
        private string key;
        private string LoginString;
        private AddressBookMaster m_maxAb;

        protected DefaultProfile Profile {
            get {
                return ((DefaultProfile)(this.Context.Profile));
            }
        }

        protected ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
		/// <summary>
		/// Order matters: ShowUserStatus depends on LoginString, m_maxAb and key, which
		/// LoadSettings sets.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e) {
			
            LoadSettings();
            ShowUserStatus();
            
            // allow pressing [ENTER] to work on the ASP.NET page in IE and other browsers
            JavaScript.SetDefaultButton( this, OkButton.ID );

        }       

        /// <summary>
        /// Load all the profile values to use
        /// </summary>
        private void LoadSettings() {
            try {

                LoginString = UserAccess.CheckLogin( this );
                
                CancelButton.Attributes.Add("onclick"," window.close(); ");
                // Without maxAb in session, m_maxAb stays null, so reading the user later throws
                // and ShowUserStatus shows its exception text.
                if ( Session["maxAb"] != null ) {

                    m_maxAb = (AddressBookMaster)Session["maxAb"];

                    if (Request.QueryString["key"] != null) {
                        key = Request.QueryString["key"].ToString();
                    }

                    Images.SetPortalFolderName(Session["PortalRootName"].ToString());

                }

            } catch {
                // Any failure here, such as a missing PortalRootName session entry, sends the
                // browser to emergencyExit().
                RegisterStartupScript("", SessionVars.ScriptEnclose("emergencyExit()"));                
            }
        }

        private void ShowUserStatus() {

            Valraria.Data.UserAccess access;
            Valraria.Data.User user = null;

            //If it is postback function is skipped here
            if (!IsPostBack) {
                try {
                    access = m_maxAb.CreateUserAccess(LoginString);
                    // The filter is built as KEY(value) and the first match is taken; an empty
                    // result throws into the catch below.
                    user = access.ReadList(string.Format("KEY({0})", key))[0];

                    userName.Text = user.DisplayName;
                }
                catch {
                    // The key comes from the query string, so it is HTML-encoded before display.
                    userName.Text = "Exception:" + HttpUtility.HtmlEncode(key);
                    // Returning here leaves the status and remarks controls at their defaults.
                    return;
                }
                // The stored override is used directly as the list index, so a value of 1 selects
                // the second item.
                status.SelectedIndex = user.Pegboard.StatusOverride.Value;
                remarks.Text = user.Pegboard.OutDescription.Value;
                
            }
            // This also runs on postback before the click handler, so with index 0 the remarks are
            // cleared and OK saves empty text.
            remarks.Enabled = (status.SelectedIndex > 0);
            remarks.CssClass = (remarks.Enabled ? "toolbar_entry_white" : "toolbar_entry_white_disabled");
            if (!remarks.Enabled) {
                remarks.Text = "";
            }
            
        }
        
        #region Web Form Designer generated code

        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }
        
        /// <summary>
        /// Only OK has a server handler; Cancel closes the window through its onclick script.
        /// </summary>
        private void InitializeComponent() {    
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);

        }

        #endregion

        #region Button Methods

        private void OkButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                Valraria.Data.UserAccess access = m_maxAb.CreateUserAccess(LoginString);
                Valraria.Data.User user = access.ReadList(string.Format("KEY({0})", key))[0];
                
                // Saving parses SelectedValue, while loading set SelectedIndex; a non-numeric
                // value throws and is shown as an alert.
                user.Pegboard.StatusOverride.Value = int.Parse(status.SelectedValue);
                user.Pegboard.OutDescription.Value = remarks.Text;
                access.Update(user);
                // The submit() script is registered only after Update succeeds.
                RegisterStartupScript("close", SessionVars.ScriptEnclose("submit()"));
            }
            catch (Exception ex)
            {
                SessionVars.Alert(this, ex.Message);
            }

        }

        #endregion

    }
}
