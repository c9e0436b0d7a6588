using System;
using System.Web;
using Valraria.Data;

namespace External.Tests
{
    /// <summary>
    /// Test code only, registered in the Web.config of the test copy of the web root (PortalFixture), never in
    /// External/. A request with ?testlogin=&lt;user&gt;&amp;pwd=&lt;password&gt; logs the visitor in through
    /// AddressBookMaster.ExternalLogin and hands the session what the login page (login.aspx.cs) sets after a
    /// login, as if the configuration had every section On; with &amp;admin=1 it logs the user in through
    /// AddressBookMaster.Login and sets what the admin login page (LoginFormAdmin) sets. The licence check
    /// the login pages make stays in force: this module is how tests get behind it.
    /// </summary>
    public sealed class TestLogin : IHttpModule
    {
        public void Init(HttpApplication app)
        {
            app.PostAcquireRequestState += (s, e) =>
            {
                HttpContext c = app.Context;
                string user = c.Request.QueryString["testlogin"];
                if (user == null || c.Session == null) return;
                string book = System.Configuration.ConfigurationManager.AppSettings["AddressBook"];
                string context = System.Configuration.ConfigurationManager.AppSettings["Context"];
                string key = null;
                foreach (AddressBook ab in new GlobalAccess().ReadAddressBookList())
                    if (string.Equals(ab.Name.ToString(), book, StringComparison.OrdinalIgnoreCase)) key = ab.Key;
                AddressBookMaster master = new AddressBookMaster(key);
                string password = c.Request.QueryString["pwd"];
                var session = c.Session;
                session["maxAb"] = master;
                session["_context"] = context;
                session["_subcontext"] = "";
                session["loginUserID"] = user;
                bool admin = c.Request.QueryString["admin"] == "1";
                string loginString;
                RenvaZa.StrResourceMgr strings;
                if (admin)
                {
                    loginString = master.Login(key, user, password, false);
                    strings = new RenvaZa.StrResourceMgr(RenvaZa.CustomizationModuleType.portal_core,
                        Resources.PortalShared.ResourceManager, Resources.External.ResourceManager, c);
                    session["currentUser"] = master.CreateUserAccess(loginString).ReadLoggedInUser();
                    session["visitorKey"] = "";
                    session["blIsAdminMode"] = true;
                    session["urlBase"] = c.Request.ApplicationPath + "/Admin";
                }
                else
                {
                    string visitorKey = "";
                    loginString = master.ExternalLogin(context, "", "", user, password, ref visitorKey);
                    strings = new RenvaZa.StrResourceMgr(context == "MA_PARTNER" ? RenvaZa.CustomizationModuleType.PartnerPublishingCenter
                        : RenvaZa.CustomizationModuleType.CustomerPublishingCenter, Resources.PortalShared.ResourceManager, Resources.External.ResourceManager, c);
                    session["visitorKey"] = visitorKey;
                    session["visitorParentKey"] = visitorKey;
                    session["PortalRootName"] = c.Request.ApplicationPath;
                    session["urlBase"] = c.Request.ApplicationPath;
                    foreach (string section in new[] { "newsVisible", "oppsVisible", "leadsVisible", "linksVisible", "customerSvcVisible",
                        "eventsVisible", "quickInfoVisible", "knowledgeBaseVisible", "helpVisible", "personalizationVisible", "customerServiceAllowAdd" })
                        session[section] = true;
                    session["currentPageSize"] = "20";
                    session["currentNewsPageSize"] = "10";
                    session["currentEventsPageSize"] = "10";
                    User loggedIn = master.CreateUserAccess(loginString).ReadLoggedInUser();
                    ConfigSettingAccess config = master.CreateConfigSettingAccess(loginString);
                    session["loggedInUser"] = loggedIn;
                    session["loggedInUserID"] = loggedIn.UserId;
                    session["MyWorkDayCaption"] = config.GetMyWorkDayCaption();
                    session["MWDShowAnnouncements"] = config.GetMyWorkDayShowAnnouncements(loggedIn.Key);
                    session["DBDisplayName"] = master.GetCurrentAddressBookName();
                }
                session["loginString"] = loginString;
                strings.InitAddressBookCustomizedStrings(master, loginString);
                session["StringResourceManager"] = strings;
                c.Response.Write("logged in");
                app.CompleteRequest();
            };
        }

        public void Dispose() { }
    }
}
