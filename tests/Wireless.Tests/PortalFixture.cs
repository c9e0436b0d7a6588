using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using Valraria.Data;
using Xunit;

namespace Wireless.Tests
{
    /// <summary>
    /// The Wireless portal as ./run serves it, from a test copy of the repository's run script and Wireless web root
    /// (plus WebRoot/TestLogin.aspx, which only this copy has), on a free PORT and a fresh data folder; stopped by
    /// ./run stop. The data library, in this process, seeds the same folder.
    /// </summary>
    public sealed class PortalFixture : IDisposable
    {
        readonly int port = FreePort();
        readonly StringBuilder output = new StringBuilder();
        readonly string copy = Path.Combine(Path.GetTempPath(), "valraria-wireless-" + Guid.NewGuid().ToString("N"));
        public string DataFolder => Path.Combine(copy, "data");
        public string Url => "http://127.0.0.1:" + port + "/Wireless/";

        public PortalFixture()
        {
            string root = FindRoot();
            CopyTree(Path.Combine(root, "Wireless"), Path.Combine(copy, "Wireless"));
            File.Copy(Path.Combine(root, "run"), Path.Combine(copy, "run"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WebRoot", "TestLogin.aspx"), Path.Combine(copy, "Wireless", "TestLogin.aspx"));
            Directory.CreateDirectory(DataFolder);
            Environment.SetEnvironmentVariable("VALRARIA_DATA_FOLDER", DataFolder);
            Process run = Run("");
            for (DateTime until = DateTime.UtcNow.AddMinutes(3); ; Thread.Sleep(500))
            {
                try
                {
                    if (new Browser(this).Get("Default.aspx").Status == 302)
                        return;
                }
                catch (WebException) { }
                if (run.HasExited || DateTime.UtcNow > until)
                {
                    Dispose();
                    throw new InvalidOperationException("./run did not serve " + Url + ":\n" + output);
                }
            }
        }

        /// <summary>A new address book with its administrator MASTER (password "secret"), given the permissions to
        /// read what <paramref name="readable"/> names; returns the book's name.</summary>
        public string NewAddressBook(params RightCodePermissions[] readable)
        {
            string book = "W" + Guid.NewGuid().ToString("N").Substring(0, 8);
            AddressBookMaster.CreateAddressBookDB(book, book.ToLowerInvariant(), "(local)", "", "", "");
            AddressBookMaster.InitializeAddressBook("", book, book.ToLowerInvariant(), "(local)", "MASTER", "secret", false);
            AddressBookMaster master = new AddressBookMaster();
            string login = master.Login(book, "MASTER", "secret", false);
            string masterKey = master.CreateUserAccess(login).ReadLoggedInUser().Key;
            RightAccess rights = master.CreateRightAccess(login);
            foreach (RightCodePermissions code in readable)
                rights.Insert(masterKey, new SecurityPermissions { RightCode = code, Read = RightValues.Grant });
            return book;
        }

        public void Dispose()
        {
            Run("stop").WaitForExit(30000);
            // ./run stop as it stands loses its argument (the loop over APPS resets $1) and starts no stop: end the
            // instance this fixture started through its pid files, as stop_instance would.
            foreach (string server in new[] { "run", "nginx", "fastcgi" })
            {
                string pidFile = Path.Combine(copy, ".run", port.ToString(), server + ".pid");
                int pid;
                if (File.Exists(pidFile) && int.TryParse(File.ReadAllText(pidFile).Trim(), out pid))
                    try { using (Process p = Process.GetProcessById(pid)) { p.Kill(); p.WaitForExit(10000); } } catch (ArgumentException) { } catch (InvalidOperationException) { }
            }
            Environment.SetEnvironmentVariable("VALRARIA_DATA_FOLDER", null);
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
            // Mono's cache of configurations by path holds 100; once it evicts, requests fail at random (a
            // ThreadStateException from the page's end): the many pages the tests open need more.
            psi.EnvironmentVariables["MONO_ASPNET_WEBCONFIG_CACHESIZE"] = "2000";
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
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
            foreach (string dir in Directory.GetDirectories(from).Where(d => Path.GetFileName(d) != "obj"))
                CopyTree(dir, Path.Combine(to, Path.GetFileName(dir)));
        }

        static string FindRoot()
        {
            string d = Path.GetDirectoryName(new Uri(typeof(PortalFixture).Assembly.CodeBase).LocalPath);   // not a shadow copy
            while (d != null && !(File.Exists(Path.Combine(d, "run")) && Directory.Exists(Path.Combine(d, "Wireless"))))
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

    /// <summary>One visitor of the portal: its own session cookie; redirects are answers, not followed.</summary>
    public sealed class Browser
    {
        readonly PortalFixture portal;
        readonly CookieContainer cookies = new CookieContainer();

        public Browser(PortalFixture portal)
        {
            this.portal = portal;
        }

        public sealed class Answer
        {
            public int Status;
            public string Location = "";
            public string Body = "";

            /// <summary>The page's hidden fields, to post the form back.</summary>
            public Dictionary<string, string> Hidden()
            {
                return Regex.Matches(Body, "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\"")
                    .Cast<Match>().ToDictionary(m => m.Groups[1].Value, m => HttpUtility.HtmlDecode(m.Groups[2].Value));
            }
        }

        public Answer Get(string page)
        {
            return Send((HttpWebRequest)WebRequest.Create(portal.Url + page));
        }

        /// <summary>Posts the form of <paramref name="shown"/> back with the fields given.</summary>
        public Answer Post(string page, Answer shown, params (string name, string value)[] fields)
        {
            var request = (HttpWebRequest)WebRequest.Create(portal.Url + page);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            Dictionary<string, string> form = shown.Hidden();
            foreach (var f in fields)
                form[f.name] = f.value;
            byte[] data = Encoding.UTF8.GetBytes(string.Join("&", form.Select(f => HttpUtility.UrlEncode(f.Key) + "=" + HttpUtility.UrlEncode(f.Value))));
            using (Stream s = request.GetRequestStream())
                s.Write(data, 0, data.Length);
            return Send(request);
        }

        /// <summary>What the login page sets after a login, handed to this visitor's session by the test-only page.</summary>
        public void LogIn(string book)
        {
            Answer a = Get("TestLogin.aspx?ab=" + book + "&user=MASTER&pwd=secret");
            Assert.True(a.Status == 200 && a.Body.Contains("logged in"), a.Body);
        }

        Answer Send(HttpWebRequest request)
        {
            request.AllowAutoRedirect = false;
            request.CookieContainer = cookies;
            HttpWebResponse response;
            try { response = (HttpWebResponse)request.GetResponse(); }
            catch (WebException e) when (e.Response is HttpWebResponse r) { response = r; }
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream()))
                return new Answer { Status = (int)response.StatusCode, Location = response.Headers["Location"] ?? "", Body = reader.ReadToEnd() };
        }
    }

    [CollectionDefinition("portal")]
    public class PortalCollection : ICollectionFixture<PortalFixture> { }
}
