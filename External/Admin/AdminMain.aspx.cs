/*
 * An ASP.NET admin landing page that localizes its two navigation buttons, gates access to
 * admin-mode sessions and chooses portal-specific images. OnInit reads the string resource manager
 * from session state and attaches client-side navigation to the buttons. Page_Load, which the page
 * lifecycle runs after OnInit, then uses that manager and the portal name and context to fill the
 * button text, images and public fields.
 */
namespace Valraria.External {
    
    using System;
    using System.Text;
    using System.Data;
    using System.Data.SqlClient;
    using System.ComponentModel;
    using RenvaZa;
    
    
    public class AdminMain : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        
        #region Fields
        
        protected System.Web.UI.HtmlControls.HtmlImage imgViewPortal;
        
        protected System.Web.UI.WebControls.TableCell MenuCell;
        
        protected System.Web.UI.WebControls.TableCell ContentCell;
        
        protected System.Web.UI.WebControls.TableRow MainRow;
        
        protected System.Web.UI.HtmlControls.HtmlButton btnNewsMgr;
        
        protected System.Web.UI.HtmlControls.HtmlButton btnConfigs;
        
        protected System.Web.UI.WebControls.Table MainTable;

        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        
        protected System.Web.UI.WebControls.ImageButton btnLinkMgr;
        
        public string LogoImage = "";

        public string PageCaption = "";

        #region Profile Property
        
        protected new System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        #endregion
        
        #region ApplicationInstance Property
        
        protected new ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        #endregion

        /// <summary>
        /// Set in OnInit from session and used by Page_Load for button captions, so it must be
        /// present in session before the page loads.
        /// </summary>
        private StrResourceMgr m_StrMgr;
        #endregion
        
        #region Web Form Designer Generated Code
        
        protected void Page_Load(object sender, System.EventArgs e){
            
            btnNewsMgr.InnerText = base.Server.HtmlDecode(m_StrMgr.GetString(-1, "GEN_TITLE_NEWSMGR"));
            btnConfigs.InnerText = base.Server.HtmlDecode(m_StrMgr.GetString(-1, "GEN_TITLE_CONFMGR"));

            string isLogined = ExternalSessionManagement.CheckAdminLogin(this, "default.aspx");

            PageCaption = ExternalSessionManagement.GetPortalName(this);

            // The match ignores case, so a portal name such as "Partner Portal" gives the partner
            // button image, while any other name, including an empty one, gives the customer
            // image.
            this.imgViewPortal.Src = PageCaption.ToUpper().StartsWith("PARTNER") ? "images/btnViewPartnerSite.gif" : "images/btnViewCustomerSite.gif";
           

            // The page continues only when the session holds the admin-mode flag.
            // Response.Redirect(string) ends the response by default, so the later steps don't run
            // for a session without it.
            bool getLoginStatus = (Session["blIsAdminMode"] != null);
            if (!getLoginStatus) {
                Response.Redirect("default.aspx");
            }
            // Each button is hidden separately: the first membership check controls the
            // configuration button and the second controls the news button.
            bool blResult = ExternalSessionManagement.AssertAccessGroupMembership(this, true, false);
            if( !blResult ) {
                btnConfigs.Visible = false;
            }
            
            blResult = ExternalSessionManagement.AssertAccessGroupMembership(this, false, true);

            if( !blResult ) {
                btnNewsMgr.Visible = false;
            }

            this.LogoImage = GetLogoImage();


        }

        private string GetLogoImage()
        {            
            string imgSrc="";            

            String sPortalContext = ExternalSessionManagement.GetPortalContext(this);
            // Only the exact values "MA_PARTNER" and "MA_CUSTOMER" pick a logo. Any other context
            // returns an empty path.
            if (0 == sPortalContext.CompareTo("MA_PARTNER"))
            {
                imgSrc = "Images/loginadmin_logodefault_partner.gif";
            }
            else if (0 == sPortalContext.CompareTo("MA_CUSTOMER"))
            {
                imgSrc = "Images/loginadmin_logodefault_customer.gif";
            }
            
            return imgSrc;
        }

        override protected void OnInit(System.EventArgs e){
            // The direct cast throws if the session entry holds another type.
            m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
        
            // These handlers navigate in the browser without a postback, so the buttons need no
            // server click events.
            btnNewsMgr.Attributes.Add("onClick", "window.location='News.aspx'");
            btnConfigs.Attributes.Add("onClick", "window.location='ConfigMgr.aspx'");

            

            InitializeComponent();
            base.OnInit(e);
        }
        
        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent(){    

        }
        #endregion

    }
}
