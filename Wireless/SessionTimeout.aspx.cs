using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.MobileControls;
using RenvaZa;

namespace Valraria.Wireless
{
	public partial class SessionTimeout : System.Web.UI.MobileControls.MobilePage, IRequiresSessionState
	{
		protected System.Web.UI.MobileControls.Link loginlink;
		protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
		protected System.Web.UI.MobileControls.Form Form1;

		protected new System.Web.Profile.DefaultProfile Profile
		{
			// Throws InvalidCastException if the configured profile is not a DefaultProfile.
			get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
		}

		protected new ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax)Context.ApplicationInstance; }
		}

		protected string interfaceStringSessionTimeout = "";

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// The cast yields null when no "StringResourceMgr" entry is in session, which is
			// likely after a timeout; it throws if the entry holds another type.
			m_StrMgr = (StrResourceMgr) Session["StringResourceMgr"];
			// Set before DataBind so page bindings pick up the localized timeout text.
			interfaceStringSessionTimeout = Resources.Wireless.MSG_SESSION_TIMEOUT;
			DataBind();
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent runs before base.OnInit so designer wiring exists before Init
			// handlers fire.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    

		}
		#endregion
	}
}
