/*
 * Shows a session-expired page whose title and message text come from a string resource manager
 * kept in session state. OnInit reads that manager from the session, and Page_Load then fills the
 * title element and two protected string fields through SetInterfaceStrings.
 */
namespace Valraria.External
{
    using System;
    using System.Web;
	using System.Web.SessionState ;
    using System.Data ;
    using System.Text ;
	using System.Web.UI ;
	using System.Web.UI.WebControls ;
	using System.Web.UI.HtmlControls ;
	using System.Web.Security ;
	using RenvaZa;

	/// <summary>
	/// IRequiresSessionState gives this handler read-write session access, so Session can be read
	/// as early as OnInit.
	/// </summary>
	public class SessionExpired : System.Web.UI.Page, IRequiresSessionState
    {
		#region Protected properties

		/// <summary>
		/// Typed view of the request's profile; the cast fails if the context holds a different
		/// profile type.
		/// </summary>
		protected System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				return (System.Web.Profile.DefaultProfile)this.Context.Profile;
			}
		}

		protected ASP.global_asax ApplicationInstance
		{
			get
			{
				return (ASP.global_asax)this.Context.ApplicationInstance;
			}
		}

		#endregion

		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		protected string interfaceStringPageTitle = "";
		/// <summary>
		/// Empty until Page_Load runs SetInterfaceStrings.
		/// </summary>
		protected string interfaceStringSessionExpired = "";
		protected string interfaceStringLoginAgain = "";
		private StrResourceMgr m_StrResMgr;

		#region SetInterfaceStrings
		private void SetInterfaceStrings()
		{
			// The title is a fixed prefix followed by the localized text for the resource key.
			pageTitle.InnerText				= "Valraria :: External Access ::" + m_StrResMgr.GetString( -1, "GEN_SESSION_EXPIRE_TITLE" );
			interfaceStringSessionExpired	= m_StrResMgr.GetString( -1, "GEN_SESSION_EXPIRED" );
			interfaceStringLoginAgain		= m_StrResMgr.GetString( -1, "GEN_SESSION_EXPIRED_LOGIN_AGAIN" );
		}
		#endregion

		#region Page_Load
		protected void Page_Load(object sender, System.EventArgs e)
		{
			SetInterfaceStrings();
		}
		#endregion

		protected override void OnInit(EventArgs e)
		{
			// This must run before Page_Load, because SetInterfaceStrings reads m_StrResMgr and
			// has no other source for it.
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);

		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{  

		}
	}
}
