using System;
using System.IO;
using System.Linq;
using Valraria.Data;
using Valraria.Tests;
using Xunit;

namespace WebAdmin.Tests
{
    /// <summary>
    /// A test copy of the WebAdmin web root (with TestSessionModule registered in its Web.config) served by a
    /// copy of ./run on a free PORT, over a fresh data folder holding the address book
    /// "Admin" (database "admin") whose administrator is MASTER, password "secret". The data library works on
    /// the same folder in this process.
    /// </summary>
    public sealed class PortalFixture : IDisposable
    {
        public const string Book = "Admin";
        public const string AdminId = "MASTER";
        public const string Password = "secret";

        readonly ServerFixture server = new ServerFixture("webadmin-test-", "WebAdmin", true);
        public string DataFolder => server.DataFolder;
        public string BaseUrl => server.BaseUrl + "WebAdmin/";
        public AddressBookMaster Master { get; } = new AddressBookMaster();
        public string LoginString { get; }
        public string AdminKey { get; }

        public PortalFixture()
        {
            string webRoot = Path.Combine(server.Root, "WebAdmin");
            string here = Path.GetDirectoryName(new Uri(typeof(PortalFixture).Assembly.CodeBase).LocalPath);
            foreach (string dll in Directory.GetFiles(here, "*.dll").Where(f => Path.GetFileName(f).StartsWith("WebAdmin.Tests") || Path.GetFileName(f).StartsWith("xunit.")))
                File.Copy(dll, Path.Combine(webRoot, "bin", Path.GetFileName(dll)), true);
            string config = Path.Combine(webRoot, "Web.config");
            File.WriteAllText(config, File.ReadAllText(config).Replace("<system.web>",
                "<system.web>\n    <httpModules><add name=\"TestSession\" type=\"WebAdmin.Tests.TestSessionModule, WebAdmin.Tests\" /></httpModules>"));

            AddressBookMaster.CreateAddressBookDB(Book, Book.ToLowerInvariant(), "(local)", "", "", "");
            AddressBookMaster.InitializeAddressBook("", Book, Book.ToLowerInvariant(), "(local)", AdminId, Password, false);
            LoginString = Master.Login(Book, AdminId, Password, false);
            AdminKey = Master.CreateUserAccess(LoginString).ReadLoggedInUser().Key;
            RightList all = new RightList();
            foreach (RightCodePermissions code in Enum.GetValues(typeof(RightCodePermissions)))
                all.Add(new SecurityPermissions { RightCode = code, Read = RightValues.Grant, Insert = RightValues.Grant, Modify = RightValues.Grant, Delete = RightValues.Grant });
            foreach (RightCodePrivileges code in Enum.GetValues(typeof(RightCodePrivileges)))
                all.Add(new SecurityPrivilege { RightCode = code, Access = RightValues.Grant });
            Master.CreateUserAccess(LoginString).UpdateUserRights(AdminKey, all);    // the administrator may do all an administrator page offers

            server.Start("WebAdmin/default.aspx");
        }

        /// <summary>A browser session that the test module has logged in as userId.</summary>
        public Browser LoggedIn(string userId = AdminId)
        {
            Browser browser = new Browser(BaseUrl);
            Assert.Contains("logged in", browser.Get("default.aspx?testBook=" + Book + "&testUser=" + userId + "&testPassword=" + Password));
            return browser;
        }

        /// <summary>Steps in headless Chromium (with page and base, the portal's URL) after the test module has logged
        /// the browser in as the administrator.</summary>
        internal Chromium.Run Click(string steps)
        {
            return Chromium.Steps(BaseUrl, "await page.goto(base + 'default.aspx?testBook=" + Book + "&testUser=" + AdminId + "&testPassword=" + Password + "');\n" + steps);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("VALRARIA_DATA_FOLDER", null);
            Mono.Data.Sqlite.SqliteConnection.ClearAllPools();
            server.Dispose();
        }
    }

    [CollectionDefinition("portal")]
    public class PortalCollection : ICollectionFixture<PortalFixture> { }
}
