using System;
using System.Web;
using RenvaZa;
using Valraria.Data;

namespace WebAdmin.Tests
{
    /// <summary>
    /// Test code only, registered only in the test copy of the web root: behind the licence check, a request for
    /// default.aspx?testBook=B&amp;testUser=U&amp;testPassword=P logs U in to address book B through
    /// AddressBookMaster and hands the session what the login page sets after a login.
    /// </summary>
    public class TestSessionModule : IHttpModule
    {
        public void Init(HttpApplication application)
        {
            application.PostAcquireRequestState += (sender, e) =>
            {
                HttpContext context = application.Context;
                string book = context.Request.QueryString["testBook"];
                if (book == null || context.Session == null)
                    return;
                AddressBookMaster master = new AddressBookMaster(book);
                string loginString = master.Login(context.Request.QueryString["testUser"], context.Request.QueryString["testPassword"], true);
                context.Session["maxAb"] = master;
                context.Session["loginString"] = loginString;
                context.Session["loggedInUser"] = master.CreateUserAccess(loginString).GetLoggedInUser(loginString);
                StrResourceMgr resMgr = new StrResourceMgr(CustomizationModuleType.MWA,
                    Resources.PortalShared.ResourceManager, Resources.RenvaZa.ResourceManager, context);
                resMgr.InitAddressBookCustomizedStrings(master, loginString);
                context.Session["StringResourceManager"] = resMgr;
                context.Response.Write("logged in");
                application.CompleteRequest();
            };
        }

        public void Dispose()
        {
        }
    }
}
