using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace WebService.Tests
{
    /// <summary>The program as ./run starts it, on a free PORT and a fresh data folder; stopped by ./run stop.</summary>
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
