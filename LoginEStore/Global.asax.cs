using System;
using System.Configuration;
using System.Web;

namespace LoginEStore
{
    /// <summary>
    /// The e-store login's application: its settings are the appSettings of Web.config.
    /// </summary>
    public class Global : HttpApplication
    {
        /// <summary>
        /// The appSetting of that name; empty when Web.config has none.
        /// </summary>
        public static string GetAppSetting(string key)
        {
            return ConfigurationManager.AppSettings[key] ?? "";
        }
    }
}

namespace ASP
{
    /// <summary>
    /// The application class, by the name the pages give it (ASP.NET's name for the class of
    /// Global.asax); Global.asax inherits it and names its own class otherwise.
    /// </summary>
    public class global_asax : LoginEStore.Global
    {
    }
}
