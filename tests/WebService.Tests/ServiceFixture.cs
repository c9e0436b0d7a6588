using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Xunit;

namespace WebService.Tests
{
    /// <summary>The program as ./run starts it, on a free PORT and a fresh data folder; stopped by ./run stop. The data
    /// library, called in this process for what the service has no web method for, works on the same folder.</summary>
    public sealed class ServiceFixture : IDisposable
    {
        readonly string root = FindRoot();
        readonly int port = FreePort();
        readonly StringBuilder output = new StringBuilder();
        public string DataFolder { get; } = Path.Combine(Path.GetTempPath(), "valraria-test-" + Guid.NewGuid().ToString("N"));
        public string ServiceUrl => "http://127.0.0.1:" + port + "/WebService/ValrariaWebServiceData.asmx";
        public SoapClient Soap => new SoapClient(ServiceUrl);

        public ServiceFixture()
        {
            Directory.CreateDirectory(DataFolder);
            Environment.SetEnvironmentVariable("VALRARIA_DATA_FOLDER", DataFolder);
            Process run = Run("");
            for (DateTime until = DateTime.UtcNow.AddMinutes(5); ; Thread.Sleep(500))   // ./run may build first
            {
                string error = "";
                try { using (WebRequest.Create(ServiceUrl + "?WSDL").GetResponse()) return; }
                catch (WebException e) when (e.Response is HttpWebResponse r && r.StatusCode != HttpStatusCode.BadGateway)
                {
                    error = new StreamReader(r.GetResponseStream()).ReadToEnd();
                }
                catch (WebException) { }
                if (error != "" || run.HasExited || DateTime.UtcNow > until)
                {
                    Dispose();
                    throw new InvalidOperationException("./run did not serve " + ServiceUrl + ":\n" + output + error);
                }
            }
        }

        /// <summary>A new address book (prefix and 8 hex digits; its database the name in lower case) made and initialized
        /// with MASTER, and with each user given by a partial reset, all with password "secret"; returns MASTER's login string.</summary>
        public string NewAddressBookLogin(string prefix, out string book, params string[] users)
        {
            book = prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
            SoapClient soap = Soap;
            Assert.Equal("true", SoapClient.Result(soap.Call("AddressBookMasterCreateAddressBookDB", ("addressBookName", book),
                ("dbName", book.ToLowerInvariant()), ("dbServer", "(local)"), ("dbCollation", ""), ("dbUser", ""), ("password", ""))));
            foreach (string user in new[] { "MASTER" }.Concat(users))
                Assert.Equal("true", SoapClient.Result(soap.Call("AddressBookMasterInitializeAddressBook", ("dsnName", ""), ("addrBookName", book),
                    ("dbName", book.ToLowerInvariant()), ("dbServer", "(local)"), ("resetUser", user), ("resetPwd", "secret"), ("isPartialReset", user != "MASTER"))));
            return Login(book, "MASTER");
        }

        public string NewAddressBookLogin(string prefix) => NewAddressBookLogin(prefix, out _);

        /// <summary>The login string of a user (password "secret") of the address book, logged in over SOAP.</summary>
        public string Login(string book, string userId)
        {
            XElement login = Soap.Call("AddressBookMasterLogin", ("sAddressBookKey", book), ("sUserId", userId), ("sPassword", "secret"),
                ("bAdminAuthentication", false));
            Assert.Equal("true", SoapClient.Result(login));
            return (string)login.Element(SoapClient.Ns + "ReturnValue");
        }

        public void Dispose()
        {
            Run("stop").WaitForExit(30000);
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
            string d = Path.GetDirectoryName(new Uri(typeof(ServiceFixture).Assembly.CodeBase).LocalPath);   // not a shadow copy
            while (d != null && !(File.Exists(Path.Combine(d, "run")) && Directory.Exists(Path.Combine(d, "WebService"))))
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

    [CollectionDefinition("service")]
    public class ServiceCollection : ICollectionFixture<ServiceFixture> { }
}
