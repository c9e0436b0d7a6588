using System;
using System.IO;
using Valraria.Data;
using Valraria.Tests;
using Xunit;

namespace External.Tests
{
    /// <summary>
    /// A test copy of the External web root (its Web.config naming the test address book and registering the
    /// TestLogin module of this assembly) served by a copy of ./run on a free PORT and a fresh data folder;
    /// stopped by ./run stop. The data library, called in this process, works on the same folder.
    /// </summary>
    public sealed class PortalFixture : IDisposable
    {
        public const string Book = "Portal";
        public const string Context = "MA_PARTNER";
        readonly ServerFixture server = new ServerFixture("valraria-ext-", "External", true);
        public string DataFolder => server.DataFolder;
        public string BaseUrl => server.BaseUrl + "External/";
        public AddressBookMaster Master { get; } = new AddressBookMaster();
        /// <summary>MASTER's login string, for seeding.</summary>
        public string LoginString { get; }
        /// <summary>The visitor: an individual with a portal login of the context (VISITOR, password PW).</summary>
        public const string Visitor = "VISITOR", VisitorPassword = "PW";
        public string VisitorKey { get; }

        public PortalFixture()
        {
            AddressBookMaster.CreateAddressBookDB(Book, Book.ToLowerInvariant(), "(local)", "", "", "");
            AddressBookMaster.InitializeAddressBook("", Book, Book.ToLowerInvariant(), "(local)", "MASTER", "secret", false);
            LoginString = Master.Login(Book, "MASTER", "secret", false);
            // The web user whose rights a portal login has: made by a partial reset, given the rights to read and add
            // the portal's records.
            AddressBookMaster.InitializeAddressBook("", Book, Book.ToLowerInvariant(), "(local)", "WEBUSER", "secret", true);
            UserAccess users = Master.CreateUserAccess(LoginString);
            var rights = new RightList();
            foreach (RightCodePermissions code in new[] { RightCodePermissions.AddressBook, RightCodePermissions.UDFs, RightCodePermissions.Notes,
                RightCodePermissions.Documents, RightCodePermissions.Opportunities, RightCodePermissions.Campaigns,
                RightCodePermissions.CustomerService, RightCodePermissions.KnowledgeBase })
                rights.Add(new SecurityPermissions { RightCode = code, Read = RightValues.Grant, Insert = RightValues.Grant, Modify = RightValues.Grant });
            users.UpdateUserRights(users.ReadList("EQ(UserId,\"WEBUSER\")")[0].Key, rights);
            Individual visitor = new Individual();
            visitor.FirstName.Value = "Vera";
            visitor.LastName.Value = "Visitor";
            visitor.EmailAddress1.Value = "vera@example.test";
            visitor.PortalPin.Value = "1234";
            Master.CreateAbEntryAccess(LoginString).Insert(visitor);
            VisitorKey = visitor.Key;
            Master.ExternalLoginCreate(Context, "", "", "Visitor", "vera@example.test", "1234", Visitor, VisitorPassword);

            string web = Path.Combine(server.Root, "External");
            string here = Path.GetDirectoryName(new Uri(typeof(PortalFixture).Assembly.CodeBase).LocalPath);
            File.Copy(Path.Combine(here, "External.Tests.dll"), Path.Combine(web, "bin", "External.Tests.dll"), true);
            string config = File.ReadAllText(Path.Combine(web, "Web.config"))
                .Replace("key=\"AddressBook\" value=\"Demo\"", "key=\"AddressBook\" value=\"" + Book + "\"")
                .Replace("key=\"Context\" value=\"MA_CUSTOMER\"", "key=\"Context\" value=\"" + Context + "\"")
                .Replace("<system.web>", "<system.web>\n    <httpModules><add name=\"TestLogin\" type=\"External.Tests.TestLogin, External.Tests\" /></httpModules>");
            File.WriteAllText(Path.Combine(web, "Web.config"), config);

            server.Start("External/PopupTimeOut.aspx");
        }

        /// <summary>A column setup of MASTER's with one column ("Name", its text the merge field given), for the lists
        /// whose default setup has that name.</summary>
        public void NewColumnSetup(ColumnSetup.ObjectTypeType type, string name, string mergeField)
        {
            ColumnSetupAccess setups = Master.CreateColumnSetupAccess(LoginString);
            var setup = new ColumnSetup { Name = { Value = name }, ObjectType = { Value = (int)type } };
            setups.Insert(setup);
            setups.UpdateColumnList(setup.Key, new ColumnList { new Column { Header = { Value = "Name" }, Text = { Value = "{" + mergeField + "}" } } });
        }

        public Browser Visiting() => LoggedIn(Visitor, VisitorPassword);

        public Browser Administering() => LoggedIn("MASTER", "secret", true);

        /// <summary>A browser logged in through the TestLogin module: as a visitor (portal login id and password) or,
        /// with admin, as an address-book user.</summary>
        public Browser LoggedIn(string user, string password, bool admin = false)
        {
            var b = new Browser(BaseUrl);
            var r = b.Get("PopupTimeOut.aspx?testlogin=" + Uri.EscapeDataString(user) + "&pwd=" + Uri.EscapeDataString(password) + (admin ? "&admin=1" : ""));
            Assert.Contains("logged in", r.Body);
            return b;
        }

        public void Dispose()
        {
            Mono.Data.Sqlite.SqliteConnection.ClearAllPools();
            server.Dispose();
        }
    }

    [CollectionDefinition("portal")]
    public class PortalCollection : ICollectionFixture<PortalFixture> { }
}
