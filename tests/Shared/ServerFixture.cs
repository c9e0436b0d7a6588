using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Valraria.Tests
{
    /// <summary>
    /// The start the server-backed test projects share (each links this file): ./run on a free PORT over a fresh
    /// data folder, which the data library in the test process works on too. It is the repository's ./run, or, for
    /// a fixture that adds test-only files to a web root, a copy of ./run and of that web root in a new folder.
    /// Stopped by ./run stop; then the data folder (or the copy) is deleted.
    /// </summary>
    sealed class ServerFixture : IDisposable
    {
        readonly StringBuilder output = new StringBuilder();
        readonly string folder;
        /// <summary>Where ./run runs: the repository, or the copy.</summary>
        public string Root { get; }
        public int Port { get; } = FreePort();
        readonly int fastCgiPort = FreePort();
        public string DataFolder { get; }
        public string BaseUrl => "http://127.0.0.1:" + Port + "/";

        /// <param name="name">the start of the new folder's name</param>
        /// <param name="app">the web root the repository must hold (null: any)</param>
        /// <param name="copy">whether to serve a copy of ./run and of that web root</param>
        public ServerFixture(string name, string app, bool copy)
        {
            string repo = FindRoot(app);
            folder = Path.Combine(Path.GetTempPath(), name + Guid.NewGuid().ToString("N"));
            Root = copy ? folder : repo;
            DataFolder = copy ? Path.Combine(folder, "data") : folder;
            if (copy)
            {
                CopyTree(Path.Combine(repo, app), Path.Combine(folder, app));
                File.Copy(Path.Combine(repo, "run"), Path.Combine(folder, "run"));
            }
            Directory.CreateDirectory(DataFolder);
            Environment.SetEnvironmentVariable("VALRARIA_DATA_FOLDER", DataFolder);
        }

        /// <summary>Starts ./run and waits (it may build first) until the page answers with a page or a redirect;
        /// an error page other than 502 Bad Gateway, ./run ending or five minutes passing stops it and throws.</summary>
        public void Start(string page)
        {
            Process run = Run("");
            for (DateTime until = DateTime.UtcNow.AddMinutes(5); ; Thread.Sleep(500))
            {
                string error = "";
                try
                {
                    var probe = (HttpWebRequest)WebRequest.Create(BaseUrl + page);
                    probe.AllowAutoRedirect = false;
                    using (probe.GetResponse()) return;
                }
                catch (WebException e) when (e.Response is HttpWebResponse r && r.StatusCode != HttpStatusCode.BadGateway)
                {
                    error = new StreamReader(r.GetResponseStream()).ReadToEnd();
                }
                catch (WebException) { }
                if (error != "" || run.HasExited || DateTime.UtcNow > until)
                {
                    Dispose();
                    throw new InvalidOperationException("./run did not serve " + BaseUrl + page + ":\n" + output + error);
                }
            }
        }

        public void Dispose()
        {
            Run("stop").WaitForExit(30000);
            try { Directory.Delete(folder, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }

        /// <summary>One request with the cookie jar, a form (url-encoded) posted when given, redirects not followed;
        /// an error status is an answer too.</summary>
        public static (int Status, string Location, string Body) Send(string url, CookieContainer cookies, string form = null, int timeout = 100000,
            Action<HttpWebRequest> headers = null)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.CookieContainer = cookies;
            request.AllowAutoRedirect = false;
            request.Timeout = timeout;
            headers?.Invoke(request);
            if (form != null)
            {
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                byte[] body = Encoding.UTF8.GetBytes(form);
                using (Stream s = request.GetRequestStream()) s.Write(body, 0, body.Length);
            }
            HttpWebResponse response;
            try { response = (HttpWebResponse)request.GetResponse(); }
            catch (WebException e) when (e.Response is HttpWebResponse r) { response = r; }
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream()))
                return ((int)response.StatusCode, response.Headers["Location"], reader.ReadToEnd());
        }

        Process Run(string arg)
        {
            var psi = new ProcessStartInfo("bash", "\"" + Path.Combine(Root, "run") + "\" " + arg)
            {
                UseShellExecute = false, WorkingDirectory = Root,
                RedirectStandardOutput = true, RedirectStandardError = true, RedirectStandardInput = true,
            };
            psi.EnvironmentVariables["PORT"] = Port.ToString();
            psi.EnvironmentVariables["FASTCGI_PORT"] = fastCgiPort.ToString();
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
            foreach (string file in Directory.GetFiles(from))   // overwriting: with MONO_IOMAP=all, names differing in case meet
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
            foreach (string dir in Directory.GetDirectories(from))
                if (Path.GetFileName(dir) != "obj")
                    CopyTree(dir, Path.Combine(to, Path.GetFileName(dir)));
        }

        static string FindRoot(string app)
        {
            string d = Path.GetDirectoryName(new Uri(typeof(ServerFixture).Assembly.CodeBase).LocalPath);   // not a shadow copy
            while (d != null && !(File.Exists(Path.Combine(d, "run")) && (app == null || Directory.Exists(Path.Combine(d, app)))))
                d = Path.GetDirectoryName(d);
            return d ?? throw new InvalidOperationException("no ./run above the test assembly");
        }

        static readonly Random ports = new Random();

        /// <summary>A port nothing is bound to, below the range the system hands out to connections
        /// (ip_local_port_range), so that no connection the run opens takes it before ./run binds it.</summary>
        internal static int FreePort()
        {
            int below = int.Parse(File.ReadAllText("/proc/sys/net/ipv4/ip_local_port_range").Split()[0]);
            for (; ; )
            {
                int p;
                lock (ports) p = ports.Next(10000, below);
                var l = new TcpListener(IPAddress.Loopback, p);
                try { l.Start(); l.Stop(); return p; }
                catch (SocketException) { }
            }
        }
    }
}
