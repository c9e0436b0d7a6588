using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Valraria.Data;
using Xunit;

namespace WebAdmin.Tests
{
    /// <summary>
    /// A test copy of the WebAdmin web root (with TestSessionModule registered in its Web.config) served by
    /// fastcgi-mono-server4 behind nginx on free ports, over a fresh data folder holding the address book
    /// "Admin" (database "admin") whose administrator is MASTER, password "secret". The data library works on
    /// the same folder in this process.
    /// </summary>
    public sealed class PortalFixture : IDisposable
    {
        public const string Book = "Admin";
        public const string AdminId = "MASTER";
        public const string Password = "secret";

        readonly string work = Path.Combine(Path.GetTempPath(), "webadmin-test-" + Guid.NewGuid().ToString("N"));
        readonly int port = FreePort();
        readonly List<Process> servers = new List<Process>();
        public string DataFolder => Path.Combine(work, "data");
        public string BaseUrl => "http://127.0.0.1:" + port + "/WebAdmin/";
        public AddressBookMaster Master { get; } = new AddressBookMaster();
        public string LoginString { get; }
        public string AdminKey { get; }

        public PortalFixture()
        {
            string root = FindRoot();
            string webRoot = Path.Combine(work, "WebAdmin");
            CopyTree(Path.Combine(root, "WebAdmin"), webRoot);
            string here = Path.GetDirectoryName(new Uri(typeof(PortalFixture).Assembly.CodeBase).LocalPath);
            foreach (string dll in Directory.GetFiles(here, "*.dll").Where(f => Path.GetFileName(f).StartsWith("WebAdmin.Tests") || Path.GetFileName(f).StartsWith("xunit.")))
                File.Copy(dll, Path.Combine(webRoot, "bin", Path.GetFileName(dll)), true);
            string config = Path.Combine(webRoot, "Web.config");
            File.WriteAllText(config, File.ReadAllText(config).Replace("<system.web>",
                "<system.web>\n    <httpModules><add name=\"TestSession\" type=\"WebAdmin.Tests.TestSessionModule, WebAdmin.Tests\" /></httpModules>"));

            Directory.CreateDirectory(DataFolder);
            Environment.SetEnvironmentVariable("VALRARIA_DATA_FOLDER", DataFolder);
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

            int fastcgi = FreePort();
            string run = Path.Combine(work, "run");
            Directory.CreateDirectory(Path.Combine(run, "tmp"));
            File.WriteAllText(Path.Combine(run, "nginx.conf"),
                "worker_processes 1; daemon off; pid " + run + "/nginx.pid; error_log " + run + "/nginx-error.log;\n" +
                "events { worker_connections 64; }\n" +
                "http { include /etc/nginx/mime.types; access_log " + run + "/access.log; client_body_temp_path " + run + "/tmp/b; fastcgi_temp_path " + run + "/tmp/f;\n" +
                " proxy_temp_path " + run + "/tmp/p; uwsgi_temp_path " + run + "/tmp/u; scgi_temp_path " + run + "/tmp/s;\n" +
                " server { listen 127.0.0.1:" + port + "; location /WebAdmin/ { root " + work + "; fastcgi_pass 127.0.0.1:" + fastcgi + ";\n" +
                "  include /etc/nginx/fastcgi_params; fastcgi_param SCRIPT_FILENAME $document_root$fastcgi_script_name; fastcgi_param PATH_INFO \"\"; } } }\n");
            Start("fastcgi-mono-server4", "/applications=/WebAdmin:" + webRoot + "/ /socket=tcp:127.0.0.1:" + fastcgi + " /loglevels=Standard /logfile=" + run + "/fastcgi.log");
            WaitFor(fastcgi);
            Start("nginx", "-p " + run + " -e " + run + "/nginx-error.log -c " + run + "/nginx.conf");
            WaitFor(port);
        }

        /// <summary>A browser session that the test module has logged in as userId.</summary>
        public Browser LoggedIn(string userId = AdminId)
        {
            Browser browser = new Browser(BaseUrl);
            Assert.Contains("logged in", browser.Get("default.aspx?testBook=" + Book + "&testUser=" + userId + "&testPassword=" + Password));
            return browser;
        }

        public void Dispose()
        {
            foreach (Process p in servers)
                try { if (!p.HasExited) { p.Kill(); p.WaitForExit(5000); } } catch (InvalidOperationException) { }
            Environment.SetEnvironmentVariable("VALRARIA_DATA_FOLDER", null);
            Mono.Data.Sqlite.SqliteConnection.ClearAllPools();
            try { Directory.Delete(work, true); } catch (IOException) { }
        }

        void Start(string file, string args)
        {
            var psi = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
            psi.EnvironmentVariables["VALRARIA_DATA_FOLDER"] = DataFolder;
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            Process p = Process.Start(psi);
            p.StandardInput.Close(); p.OutputDataReceived += (s, e) => { }; p.ErrorDataReceived += (s, e) => { };
            p.BeginOutputReadLine(); p.BeginErrorReadLine();
            servers.Add(p);
        }

        static void WaitFor(int port)
        {
            for (DateTime until = DateTime.UtcNow.AddSeconds(30); DateTime.UtcNow < until; Thread.Sleep(200))
                try { using (new TcpClient("127.0.0.1", port)) return; } catch (SocketException) { }
            throw new InvalidOperationException("nothing listens on port " + port);
        }

        static void CopyTree(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (string dir in Directory.GetDirectories(from).Where(d => Path.GetFileName(d) != "obj"))
                CopyTree(dir, Path.Combine(to, Path.GetFileName(dir)));
        }

        static string FindRoot()
        {
            string d = Path.GetDirectoryName(new Uri(typeof(PortalFixture).Assembly.CodeBase).LocalPath);
            while (d != null && !(File.Exists(Path.Combine(d, "run")) && Directory.Exists(Path.Combine(d, "WebAdmin"))))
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
