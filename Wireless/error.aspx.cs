/*
 * Displays error details on a mobile page. On load it fetches localized captions through a string
 * manager kept in session and shows the failing path from the aspxerrorpath query value. It also
 * shows the message and inner message of an exception, taken from the session's LAST_ERROR entry
 * first and from Server.GetLastError otherwise. If neither exists, the device is redirected to the
 * session-timeout page.
 */
namespace Valraria.Wireless {
    using System;
    
    
    public class Error : System.Web.UI.MobileControls.MobilePage, System.Web.SessionState.IRequiresSessionState {
        protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
        protected System.Web.UI.MobileControls.Label srcText;
        protected System.Web.UI.MobileControls.Label errorText;
        protected System.Web.UI.MobileControls.Label innererrorText;
        protected System.Web.UI.MobileControls.Form Form1;
        private RenvaZa.StrResourceMgr m_StrMgr;
        protected string interfaceStringErrMsg = "";
        protected string interfaceStringErrSrc = "";
        protected string interfaceStringChkLog = "";
        protected new System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// A missing StringResourceMgr entry casts to null, so the first GetString call throws.
        /// Page_Load swallows that, leaving the captions empty and DataBind uncalled.
        /// </summary>
        private void SetInterfaceStrings() {
            this.m_StrMgr = ((RenvaZa.StrResourceMgr)(this.Session["StringResourceMgr"]));
            this.interfaceStringErrMsg = this.m_StrMgr.GetString(- 1, "MSG_ERR");
            this.interfaceStringErrSrc = this.m_StrMgr.GetString(- 1, "GEN_ERR_SOURCE");
            this.interfaceStringChkLog = this.m_StrMgr.GetString(- 1, "MSG_CHK_EVENT_LOG");
            this.DataBind();
        }
        
        protected void Page_Load(object sender, System.EventArgs e) {
            try {
                this.SetInterfaceStrings();
            }
            catch (System.Exception ) {
            }
            if ((this.Request.QueryString["aspxerrorpath"] != null)) {
                this.srcText.Text = this.Request.QueryString["aspxerrorpath"];
            }
            // A stored session error wins over the server's last error even when both exist.
            System.Exception lastError = ((System.Exception)(this.Session["LAST_ERROR"]));
            if ((lastError != null)) {
                // Each line break becomes a space, so "a\r\nb" shows as "a  b" with two spaces.
                this.errorText.Text = lastError.Message.Replace("\n", " ").Replace("\r", " ");
                if ((lastError.InnerException != null)) {
                    // Appends to the label's existing text rather than replacing it.
                    this.innererrorText.Text += lastError.InnerException.Message.Replace("\n", " ").Replace("\r", " ");
                }
            }
            else {
                // With no session error and no server error there is nothing to show, so the
                // device is sent to the session-timeout page.
                System.Exception excTheRaised = this.Server.GetLastError();
                if ((excTheRaised == null)) {
                    this.RedirectToMobilePage("SessionTimeout.aspx?err=1");
                }
                else {
                    this.errorText.Text = excTheRaised.Message.Replace("\n", " ").Replace("\r", " ");
                    if ((excTheRaised.InnerException != null)) {
                        this.innererrorText.Text += excTheRaised.InnerException.Message.Replace("\n", " ").Replace("\r", " ");
                    }
                }
            }
        }
        
        protected override void OnInit(System.EventArgs e) {
            // InitializeComponent is empty, so this only forwards to the base class.
            this.InitializeComponent();
            base.OnInit(e);
        }
        
        private void InitializeComponent() {
        }
    }
}
