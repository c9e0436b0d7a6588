using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Valraria.Data;
using Xunit;

namespace External.Tests
{
    /// <summary>
    /// A test copy of the External web root (its Web.config naming the test address book and registering the
    /// TestLogin module of this assembly) served by a copy of ./run on a free PORT and a fresh data folder;
    /// stopped through its pid files. The data library, called in this process, works on the same folder.
    /// </summary>
    public sealed class PortalFixture : IDisposable
    {
        public const string Book = "Portal";
        public const string Context = "MA_PARTNER";
        readonly string root = FindRoot();
        readonly string copy = Path.Combine(Path.GetTempPath(), "valraria-ext-" + Guid.NewGuid().ToString("N"));
        readonly int port = FreePort();
        readonly StringBuilder output = new StringBuilder();
        public string DataFolder { get; }
        public string BaseUrl => "http://127.0.0.1:" + port + "/External/";
        public AddressBookMaster Master { get; } = new AddressBookMaster();
        /// <summary>MASTER's login string, for seeding.</summary>
        public string LoginString { get; }
        /// <summary>The visitor: an individual with a portal login of the context (VISITOR, password PW).</summary>
        public const string Visitor = "VISITOR", VisitorPassword = "PW";
        public string VisitorKey { get; }

        public PortalFixture()
        {
            DataFolder = Path.Combine(copy, "data");
            Directory.CreateDirectory(DataFolder);
            Environment.SetEnvironmentVariable("VALRARIA_DATA_FOLDER", DataFolder);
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

            string web = Path.Combine(copy, "External");
            CopyTree(Path.Combine(root, "External"), web);
            File.Copy(Path.Combine(root, "run"), Path.Combine(copy, "run"));
            string here = Path.GetDirectoryName(new Uri(typeof(PortalFixture).Assembly.CodeBase).LocalPath);
            File.Copy(Path.Combine(here, "External.Tests.dll"), Path.Combine(web, "bin", "External.Tests.dll"), true);
            string config = File.ReadAllText(Path.Combine(web, "Web.config"))
                .Replace("key=\"AddressBook\" value=\"Demo\"", "key=\"AddressBook\" value=\"" + Book + "\"")
                .Replace("key=\"Context\" value=\"MA_CUSTOMER\"", "key=\"Context\" value=\"" + Context + "\"")
                .Replace("<system.web>", "<system.web>\n    <httpModules><add name=\"TestLogin\" type=\"External.Tests.TestLogin, External.Tests\" /></httpModules>");
            File.WriteAllText(Path.Combine(web, "Web.config"), config);

            Process run = Run("");
            for (DateTime until = DateTime.UtcNow.AddMinutes(3); ; Thread.Sleep(500))
            {
                try { using (WebRequest.Create(BaseUrl + "PopupTimeOut.aspx").GetResponse()) return; }
                catch (WebException) { }
                if (run.HasExited || DateTime.UtcNow > until)
                {
                    Dispose();
                    throw new InvalidOperationException("run did not serve " + BaseUrl + ":\n" + output);
                }
            }
        }

        /// <summary>A browser logged in through the TestLogin module: as a visitor (portal login id and password) or,
        /// with admin, as an address-book user.</summary>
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

        public Browser LoggedIn(string user, string password, bool admin = false)
        {
            var b = new Browser(BaseUrl);
            var r = b.Get("PopupTimeOut.aspx?testlogin=" + Uri.EscapeDataString(user) + "&pwd=" + Uri.EscapeDataString(password) + (admin ? "&admin=1" : ""));
            Assert.Contains("logged in", r.Body);
            return b;
        }

        public string Log => File.Exists(Path.Combine(copy, ".run", port.ToString(), "fastcgi.log")) ? File.ReadAllText(Path.Combine(copy, ".run", port.ToString(), "fastcgi.log")) : "";

        public void Dispose()
        {
            // As ./run stop would (its argument is lost to the APPS loop's `set --`, so it can't be used here):
            // TERM to the run script, whose trap stops fastcgi-mono-server4 and nginx; then those by their pid files.
            string pids = Path.Combine(copy, ".run", port.ToString());
            foreach (string name in new[] { "run", "fastcgi", "nginx" })
            {
                string f = Path.Combine(pids, name + ".pid");
                if (!File.Exists(f)) continue;
                Process.Start("kill", "-TERM " + int.Parse(File.ReadAllText(f).Trim())).WaitForExit();
                if (name == "run") Thread.Sleep(2000);
            }
            Mono.Data.Sqlite.SqliteConnection.ClearAllPools();
            try { Directory.Delete(copy, true); } catch (IOException) { }
        }

        Process Run(string arg)
        {
            var psi = new ProcessStartInfo("bash", "\"" + Path.Combine(copy, "run") + "\" " + arg)
            {
                UseShellExecute = false, WorkingDirectory = copy,
                RedirectStandardOutput = true, RedirectStandardError = true, RedirectStandardInput = true,
            };
            psi.EnvironmentVariables["PORT"] = port.ToString();
            psi.EnvironmentVariables["VALRARIA_DATA"] = DataFolder;
            var p = new Process { StartInfo = psi };
            DataReceivedEventHandler log = (s, e) => { lock (output) output.AppendLine(e.Data); };
            p.OutputDataReceived += log; p.ErrorDataReceived += log;
            p.Start();
            p.StandardInput.Close(); p.BeginOutputReadLine(); p.BeginErrorReadLine();
            return p;
        }

        static void CopyTree(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string f in Directory.GetFiles(from)) File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
            foreach (string d in Directory.GetDirectories(from))
                if (Path.GetFileName(d) != "obj") CopyTree(d, Path.Combine(to, Path.GetFileName(d)));
        }

        static string FindRoot()
        {
            string d = Path.GetDirectoryName(new Uri(typeof(PortalFixture).Assembly.CodeBase).LocalPath);
            while (d != null && !(File.Exists(Path.Combine(d, "run")) && Directory.Exists(Path.Combine(d, "External"))))
                d = Path.GetDirectoryName(d);
            return d ?? throw new InvalidOperationException("no ./run above the test assembly");
        }

        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start(); int p = ((IPEndPoint)l.LocalEndpoint).Port; l.Stop();
            return p;
        }
    }

    [CollectionDefinition("portal")]
    public class PortalCollection : ICollectionFixture<PortalFixture> { }
}
