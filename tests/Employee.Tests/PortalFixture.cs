using System;
using System.IO;
using System.Net;
using Valraria.Data;
using Valraria.Tests;
using Xunit;

namespace Employee.Tests
{
    /// <summary>
    /// The Employee portal as ./run serves it, from a test copy of the repository's start and of the
    /// Employee web root (free PORT, fresh data folder), with one address book "Emp…" whose MASTER
    /// (password "secret") the tests log in as. Only the copy holds TestLogin.aspx: the page that
    /// gets behind the licence check by logging in through AddressBookMaster and handing the session
    /// what the login page would set.
    /// </summary>
    public sealed class PortalFixture : IDisposable
    {
        readonly ServerFixture server = new ServerFixture("valraria-emp-", "Employee", true);
        public string DataFolder => server.DataFolder;
        public string Book { get; } = "Emp" + Guid.NewGuid().ToString("N").Substring(0, 8);
        public AddressBookMaster Master { get; } = new AddressBookMaster();
        public string LoginString { get; }
        public string BaseUrl => server.BaseUrl + "Employee/";

        public PortalFixture()
        {
            AddressBookMaster.CreateAddressBookDB(Book, Book.ToLowerInvariant(), "(local)", "", "", "");
            AddressBookMaster.InitializeAddressBook("", Book, Book.ToLowerInvariant(), "(local)", "MASTER", "secret", false);
            LoginString = Master.Login(Book, "MASTER", "secret", false);
            // The administrator a new address book gets has no module rights of its own; the pages check them.
            UserAccess users = Master.CreateUserAccess(LoginString);
            RightList grants = new RightList();
            foreach (RightCodePermissions code in new[] { RightCodePermissions.AddressBook, RightCodePermissions.CustomerService, RightCodePermissions.Notes })
                grants.Add(new SecurityPermissions { RightCode = code, Read = RightValues.Grant, Insert = RightValues.Grant, Modify = RightValues.Grant, Delete = RightValues.Grant });
            users.UpdateUserRights(users.ReadLoggedInUser().Key, grants);

            File.WriteAllText(Path.Combine(server.Root, "Employee", "TestLogin.aspx"), TestLoginPage);
            server.Start("Employee/Services/Merge.aspx");
        }

        /// <summary>A client whose session (cookie) has logged in as MASTER through TestLogin.aspx; with the
        /// session name of a grid page's search (_ab_searchstring, …) and a search string, that page's grid lists
        /// what the search finds.</summary>
        /// <summary>Makes a corporate currency when there is none (the lists of fields read its key).</summary>
        public void EnsureCorporateCurrency()
        {
            CurrencyAccess currencies = Master.CreateCurrencyAccess(LoginString);
            if (currencies.ReadCorporateCurrencyKey().Length == 0)
                currencies.Insert(new Currency { ShortName = { Value = "CAD" }, Name = { Value = "Dollar" } }, 1, new System.DateTime(2020, 1, 1));
        }

        /// <summary>The test login's address (as MASTER), with the page's search (session variable searchName) when one is given.</summary>
        string Login(string searchName, string searchString) =>
            "TestLogin.aspx?ab=" + Book + "&user=MASTER&pwd=secret" + (searchName == null ? "" : "&search." + searchName + "=" + WebUtility.UrlEncode(searchString));

        /// <summary>Steps in headless Chromium after a login through TestLogin.aspx (as MASTER).</summary>
        internal Chromium.Run InBrowser(string steps, string searchName = null, string searchString = null) =>
            Chromium.Steps(BaseUrl, "await page.goto(base + '" + Login(searchName, searchString) + "');\n" + steps);

        public PortalClient LoggedIn(string searchName = null, string searchString = null)
        {
            PortalClient client = new PortalClient(BaseUrl);
            Assert.Equal("OK", client.Get(Login(searchName, searchString)).Trim());
            return client;
        }

        /// <summary>A column setup of that kind and name whose one column shows the merge field.</summary>
        public void AddColumnSetup(ColumnSetup.ObjectTypeType kind, string name, string mergeField)
        {
            ColumnSetupAccess access = Master.CreateColumnSetupAccess(LoginString);
            ColumnSetup setup = new ColumnSetup();
            setup.Name.Value = name;
            setup.ObjectType.Value = (int)kind;
            access.Insert(setup);
            Column column = new Column();
            column.Header.Value = mergeField;
            column.Text.Value = "{" + mergeField + "}";
            column.Width.Value = 100;
            access.UpdateColumnList(setup.Key, new ColumnList { column });
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("VALRARIA_DATA_FOLDER", null);
            Mono.Data.Sqlite.SqliteConnection.ClearAllPools();
            server.Dispose();
        }

        // The test-only page: the session keys that LoginForm.aspx sets when a login succeeds.
        const string TestLoginPage = @"<%@ Page Language=""C#"" %>
<script runat=""server"">
void Page_Load(object sender, EventArgs e)
{
    string book = Request.QueryString[""ab""];
    Valraria.Data.AddressBookMaster master = new Valraria.Data.AddressBookMaster(book);
    string loginString = master.Login(Request.QueryString[""user""], Request.QueryString[""pwd""]);
    Session[""maxAb""] = master;
    Session[""loginString""] = loginString;
    Session[""CurrentAddressBookKey""] = book;
    Session[""openAddressBookFirstTime""] = ""true"";
    // The search a user's search would leave for a grid page, in the session name of its search:
    // search.<name>=<search string>.
    foreach (string name in Request.QueryString.AllKeys)
        if (name != null && name.StartsWith(""search.""))
        {
            Session[name.Substring(7)] = Request.QueryString[name];
            Session[""openAddressBookFirstTime""] = ""false"";
        }
    if (!string.IsNullOrEmpty(Request.QueryString[""ss""]))
    {
        Session[""_ab_searchstring""] = Request.QueryString[""ss""];
        Session[""openAddressBookFirstTime""] = ""false"";
    }
    Session[""WorkspaceDSN""] = master.GetCurrentSqlDatabaseName();
    Session[""WorkspaceName""] = book;
    Session[""DBDisplayName""] = master.GetCurrentAddressBookName();
    Valraria.Data.User user = master.CreateUserAccess(loginString).ReadLoggedInUser();
    Session[""loggedInUser""] = user;
    Session[""loggedInUserID""] = user.UserId.Value;
    Session[""__optionAccessUserCache""] = master.CreateOptionAccess(loginString).GetSortedUserList();
    Session[""isFullTextSearchingDocs""] = master.CreateDocumentAccess(loginString).IsFullTextSearchingSupported();
    Session[""isFullTextSearchingNotes""] = master.CreateNoteAccess(loginString).IsFullTextSearchingSupported();
    Session[""isFullTextSearchingArticles""] = master.CreateArticleAccess(loginString).IsFullTextSearchingSupported();
    RenvaZa.StrResourceMgr strResMgr = new RenvaZa.StrResourceMgr(RenvaZa.CustomizationModuleType.Employee,
        Resources.PortalShared.ResourceManager, Resources.Employee.ResourceManager, Context);
    strResMgr.InitAddressBookCustomizedStrings(master, loginString);
    Session[""StringResourceManager""] = strResMgr;
    Session[""PortalRootName""] = Request.ApplicationPath.ToLower();
    Session[""_CookiesName""] = ""EMPPBetCookies"";
    Valraria.Data.ConfigSettingAccess cfg = master.CreateConfigSettingAccess(loginString);
    Session[""MyWorkDayCaption""] = cfg.GetMyWorkDayCaption();
    Session[""MWDShowAnnouncements""] = cfg.GetMyWorkDayShowAnnouncements(user.Key);
    Session[""MWDShowTasksAndAppointments""] = cfg.GetMyWorkDayShowTasksAndAppointments(user.Key);
    Session[""MWDShowDashboards""] = cfg.GetMyWorkDayShowDashboards(user.Key);
    Session[""userIsInKeyIndicators""] = false;
    Session[""EnableOptionListCaching""] = true;
    Session[""ImapServer""] = """"; Session[""SmtpServer""] = """";
    Valraria.Employee.Preferences prefs = new Valraria.Employee.Preferences(this);
    prefs.Load(master, loginString, user, true);
    if (prefs.GetSetting(""SearchAllMulti"") == null)
        prefs.SetSetting(""SearchAllMulti"", ""No"");
    Response.Write(""OK"");
}
</script>
";
    }

    /// <summary>Requests with one cookie jar (one ASP.NET session); redirects are not followed.</summary>
    public sealed class PortalClient
    {
        readonly string baseUrl;
        readonly CookieContainer cookies = new CookieContainer();
        public HttpStatusCode Status { get; private set; }
        public string Location { get; private set; }

        public PortalClient(string baseUrl) { this.baseUrl = baseUrl; }

        public string Get(string path) => Send(path, null);

        public string Post(string path, string form) => Send(path, form);

        string Send(string path, string form)
        {
            var answer = ServerFixture.Send(baseUrl + path, cookies, form);
            Status = (HttpStatusCode)answer.Status;
            Location = answer.Location;
            return answer.Body;
        }
    }

    [CollectionDefinition("portal")]
    public class PortalCollection : ICollectionFixture<PortalFixture> { }
}
