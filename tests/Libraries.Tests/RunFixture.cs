using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace Libraries.Tests
{
    /// <summary>The program as ./run starts it, on a free PORT and a fresh data folder whose Valraria.ini gives the
    /// transport service the account tester/secret; stopped by ./run stop.</summary>
    public sealed class RunFixture : IDisposable
    {
        readonly string root = FindRoot();
        readonly int port = FreePort();
        readonly StringBuilder output = new StringBuilder();
        public string DataFolder { get; } = Path.Combine(Path.GetTempPath(), "valraria-test-" + Guid.NewGuid().ToString("N"));
        public string TransportUrl => Url("stubs/MaxExchWebServiceTransport/Service.asmx");

        public RunFixture()
        {
            Directory.CreateDirectory(DataFolder);
            File.WriteAllText(Path.Combine(DataFolder, "Valraria.ini"), "[MaxExchTransport]\r\ntester=secret\r\n");
            Environment.SetEnvironmentVariable("VALRARIA_DATA_FOLDER", DataFolder);
            Process run = Run("");
            for (DateTime until = DateTime.UtcNow.AddMinutes(5); ; Thread.Sleep(500))   // ./run may build first
            {
                try { using (WebRequest.Create(TransportUrl + "?WSDL").GetResponse()) return; }
                catch (WebException) { }
                if (run.HasExited || DateTime.UtcNow > until)
                {
                    Dispose();
                    throw new InvalidOperationException("./run did not serve " + TransportUrl + ":\n" + output);
                }
            }
        }

        public string Url(string path) => "http://127.0.0.1:" + port + "/" + path;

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
            string d = Path.GetDirectoryName(new Uri(typeof(RunFixture).Assembly.CodeBase).LocalPath);   // not a shadow copy
            while (d != null && !File.Exists(Path.Combine(d, "run")))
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

    [CollectionDefinition("run")]
    public class RunCollection : ICollectionFixture<RunFixture> { }
}
