using System;
using System.Threading;
using System.Web;

namespace Valraria.Employee
{
	/// <summary>
	/// The Employee portal's application (Global.asax): each new session gets the string manager
	/// the pages read back as "StringResourceManager"; the LCID cookie the login page writes sets
	/// the culture of each request. A page asked for after the session ended sends the user to the login page.
	/// </summary>
	public class Global : System.Web.HttpApplication
	{
		protected void Session_Start(Object sender, EventArgs e)
		{
			RenvaZa.StrResourceMgr strResMgr = new RenvaZa.StrResourceMgr(RenvaZa.CustomizationModuleType.Employee,
				Resources.PortalShared.ResourceManager, Resources.Employee.ResourceManager, Context);
			Session["StringResourceManager"] = strResMgr;
		}

		protected void Application_Error(Object sender, EventArgs e)
		{
			if (Server.GetLastError().InnerException is RenvaZa.SessionExpiredException)
				Response.Redirect(Request.ApplicationPath + "/LoginForm.aspx");
		}

		protected void Application_BeginRequest(Object sender, EventArgs e)
		{
			HttpCookie lcidCookie = Request.Cookies["LCID"];
			if (lcidCookie != null && !string.IsNullOrEmpty(lcidCookie.Value))
			{
				try
				{
					Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(int.Parse(lcidCookie.Value));
				}
				catch
				{
				}
			}
		}
	}
}

namespace ASP
{
	/// <summary>
	/// The application class the pages name (their ApplicationInstance property); at run time
	/// ASP.NET compiles Global.asax into its own class of this name over Valraria.Employee.Global.
	/// </summary>
	public class global_asax : Valraria.Employee.Global
	{
	}
}
