/*
 * Handles the web application's lifecycle events. At the start of each session, it builds a string
 * resource manager from two resource sets and the request context, then stores it in session
 * state. When an unhandled error wraps an inner exception, it clears the error and redirects to
 * the default page in two cases: the inner exception's type name is SessionExpiredException, or
 * the session value "maxAb" is missing.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.Profile;
    using RenvaZa;
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScope]
    public class global_asax : System.Web.HttpApplication {
        
        private static bool __initialized;

        private void Application_Start(Object sender, EventArgs e) {
        }

        private void Application_End(Object sender, EventArgs e) {
        }

        private void Application_Error(Object sender, EventArgs e) {
            if (Server.GetLastError() != null)
            {    
                if (Server.GetLastError().InnerException != null)
                {
                    // The match uses only the simple type name, so a class with that name in any
                    // namespace triggers it. The session lookup runs only when the name differs.
                    if (Server.GetLastError().InnerException.GetType().Name == "SessionExpiredException" || Session["maxAb"] == null)
                    {
                        // Clearing the error first keeps the error page from replacing the
                        // redirect.
                        Server.ClearError();
                        Response.Redirect("~/Default.aspx");
                    }
                }
            } 
        }

        private void Session_Start(Object sender, EventArgs e) {
             StrResourceMgr m_resourceMgr = new StrResourceMgr(CustomizationModuleType.CorporateCustomization,
                Resources.PortalShared.ResourceManager,
                Resources.RenvaZa.ResourceManager,
                Context);
             // Each new session gets its own instance under this key.
             Session["StringResourceManager"] = m_resourceMgr;
		
        }

        private void Session_End(Object sender, EventArgs e) {
        }

        private void Application_BeginRequest(Object sender, EventArgs e) {
        }

        public global_asax() {
            if ((__initialized == false)) {
                __initialized = true;
            }
        }

        protected DefaultProfile Profile {
            get {
                // This cast throws InvalidCastException if the context profile is not a
                // DefaultProfile.
                return ((DefaultProfile)(Context.Profile));
            }
        }
    }
}

namespace __ASP {
    using System;
    using System.Web;
    using System.Web.Hosting;

    internal class FastObjectFactory_app_global_asax {
        private FastObjectFactory_app_global_asax() {
        }

        private static object Create_ASP_global_asax() {
            return new ASP.global_asax();
        }
    }
}
