using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Valraria.Data;
using Xunit;

namespace LoginEStore.Tests
{
    /// <summary>The program as ./run starts it, on a free PORT and a fresh data folder holding one address book (made
    /// through the data library, in this process, with MASTER as the e-store's service user); stopped by ./run stop.</summary>
    public sealed class StoreFixture : IDisposable
    {
        readonly string root = FindRoot();
        readonly int port = FreePort();
        readonly StringBuilder output = new StringBuilder();
        public string DataFolder { get; } = Path.Combine(Path.GetTempPath(), "valraria-estore-" + Guid.NewGuid().ToString("N"));
        public string Book { get; } = "Store" + Guid.NewGuid().ToString("N").Substring(0, 8);
        public string BaseUrl => "http://127.0.0.1:" + port + "/LoginEStore/";

        public StoreFixture()
        {
            Directory.CreateDirectory(DataFolder);
            Environment.SetEnvironmentVariable("VALRARIA_DATA_FOLDER", DataFolder);
            AddressBookMaster.CreateAddressBookDB(Book, Book.ToLowerInvariant(), "(local)", "", "", "");
            AddressBookMaster.InitializeAddressBook("", Book, Book.ToLowerInvariant(), "(local)", "MASTER", "secret", false);
            File.WriteAllText(Path.Combine(DataFolder, "Valraria.ini"), "[" + Book + "]\nWebServiceUserId=MASTER\n");
            Process run = Run("");
            for (DateTime until = DateTime.UtcNow.AddMinutes(5); ; Thread.Sleep(500))   // ./run may build first
            {
                string error = "";
                try { using (WebRequest.Create(BaseUrl + "Default.aspx").GetResponse()) return; }
                catch (WebException e) when (e.Response is HttpWebResponse r && r.StatusCode != HttpStatusCode.BadGateway)
                {
                    error = new StreamReader(r.GetResponseStream()).ReadToEnd();
                }
                catch (WebException) { }
                if (error != "" || run.HasExited || DateTime.UtcNow > until)
                {
                    Dispose();
                    throw new InvalidOperationException("./run did not serve " + BaseUrl + ":\n" + output + error);
                }
            }
        }

        /// <summary>A shopper's account made through the data library as createaccount.aspx makes it; returns the
        /// entry's key and MASTER's login string.</summary>
        public string NewAccount(string userId, string password, out string masterLogin)
        {
            AddressBookMaster master = new AddressBookMaster(Book);
            string key = "", login = "";
            master.EStoreLoginCreate("MA_CUSTOMER", "", "", false, userId, password, ref key, ref login);
            masterLogin = master.Login(Book, "MASTER", "secret", false);
            return key;
        }

        public void Dispose()
        {
            Run("stop").WaitForExit(30000);
            Mono.Data.Sqlite.SqliteConnection.ClearAllPools();
            try { Directory.Delete(DataFolder, true); } catch (IOException) { }
        }

        Process Run(string arg)
        {
            var psi = new ProcessStartInfo("bash", "\"" + Path.Combine(root, "run") + "\" " + arg)
            {
                UseShellExecute = false, WorkingDirectory = root,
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

        static string FindRoot()
        {
            string d = Path.GetDirectoryName(new Uri(typeof(StoreFixture).Assembly.CodeBase).LocalPath);   // not a shadow copy
            while (d != null && !(File.Exists(Path.Combine(d, "run")) && Directory.Exists(Path.Combine(d, "LoginEStore"))))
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

    [CollectionDefinition("estore")]
    public class StoreCollection : ICollectionFixture<StoreFixture> { }
}
