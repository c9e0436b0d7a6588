using System;
using System.Web.SessionState;

namespace Valraria.Wireless
{
	/// <summary>
	/// The page Application_Error sends a request to when the server failed it (HTTP 500), built like
	/// SessionTimeout: it says so and links to the portal's home page.
	/// </summary>
	public class RequestTimeout : System.Web.UI.MobileControls.MobilePage, IRequiresSessionState
	{
		protected System.Web.UI.MobileControls.Form Form1;
		protected string interfaceStringRequestTimeout = "";

		protected void Page_Load(object sender, EventArgs e)
		{
			// The session's strings when it still has them (customized ones first), else the portal's table.
			RenvaZa.StrResourceMgr strMgr = Session["StringResourceMgr"] as RenvaZa.StrResourceMgr;
			interfaceStringRequestTimeout = strMgr != null ? strMgr.GetString(-1, "MSG_REQUEST_TIMEOUT") : Resources.Wireless.ResourceManager.GetString("MSG_REQUEST_TIMEOUT");
			DataBind();
		}
	}
}
