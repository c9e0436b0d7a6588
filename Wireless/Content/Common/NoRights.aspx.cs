/*
 * Mobile page shown when access is denied: on load it calls the session access check, sets the
 * page's back link, then fills a header and a message from the session's string resource manager,
 * putting the "txt" query value into the message.
 */
namespace Valraria.Wireless {

  using System;
  using RenvaZa;
  using System.Web.UI;
  using System.Web.UI.MobileControls;
  using System.Web.SessionState;

  public class NoRights : System.Web.UI.MobileControls.MobilePage, IRequiresSessionState {
    /// <summary>
    /// Typed view of the request's profile; the cast throws if Context.Profile is not a
    /// DefaultProfile.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile {
      get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    protected ASP.global_asax ApplicationInstance {
      get { return (ASP.global_asax)Context.ApplicationInstance; }
    }
    protected DeviceSpecific iPhone;
    protected System.Web.UI.MobileControls.Label justaLabel;
    protected System.Web.UI.MobileControls.Label errorMessage;
    protected System.Web.UI.MobileControls.Image backLink;
    protected System.Web.UI.MobileControls.Form Form1;
    protected System.Web.UI.MobileControls.Image mainLink;

    StrResourceMgr m_StrMgr;

    protected void Page_Load(object sender, EventArgs e) {
      SessionManagement.CheckAccess(this);
      BackLinkManagement.Set(this, "blNoRightsPage");
      // The session must already hold a StrResourceMgr under this key; if it is missing, m_StrMgr
      // is null and the next lines throw.
      m_StrMgr = (StrResourceMgr)Session["StringResourceMgr"];

      justaLabel.Text = m_StrMgr.GetString(-1, "MSG_ACCESS_DENIED_HEADER");
      // If "txt" is absent, String.Format inserts an empty string for the null argument.
      errorMessage.Text = String.Format(m_StrMgr.GetString(-1, "MSG_ACCESS_DENIED_MESSAGE"), Request.QueryString["txt"]);
    }
    protected override void OnInit(EventArgs e) {
      // CODEGEN: This call is required by the ASP.NET Web Form Designer.
      InitializeComponent();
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
