using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using Valraria.Tests;

namespace Employee.Dialogs.Tests
{
    /// <summary>
    /// Debian's dovecot-imapd (/usr/sbin/dovecot) with a config of its own in a temporary folder: IMAP without SSL on
    /// a free 127.0.0.1 port, one user (User, password Password, from a passwd-file) whose maildir holds the given
    /// messages in INBOX (unread) and the given folders; stopped by its pid.
    /// </summary>
    sealed class Dovecot : IDisposable
    {
        public const string User = "ann", Password = "secret";
        public readonly int Port;
        readonly string dir = Path.Combine(Path.GetTempPath(), "valraria-imap-" + Guid.NewGuid().ToString("N"));

        public Dovecot(string[] folders, params string[] messages)
        {
            string mail = Path.Combine(dir, "mail", User);
            foreach (string folder in new[] { "" }.Concat(folders))
                foreach (string sub in new[] { "cur", "new", "tmp" })
                    Directory.CreateDirectory(Path.Combine(mail, folder.Length == 0 ? "" : "." + folder, sub));
            for (int i = 0; i < messages.Length; i++)
                File.WriteAllText(Path.Combine(mail, "cur", (1000 + i) + ".test:2,"), messages[i].Replace("\r\n", "\n").Replace("\n", "\r\n"));
            File.WriteAllText(Path.Combine(dir, "users"), User + ":{PLAIN}" + Password + "\n");
            Port = ServerFixture.FreePort();
            File.WriteAllText(Path.Combine(dir, "dovecot.conf"), string.Join("\n",
                "protocols = imap", "listen = 127.0.0.1", "ssl = no", "disable_plaintext_auth = no",
                "base_dir = " + dir + "/run", "state_dir = " + dir + "/state", "log_path = " + dir + "/log",
                "mail_location = maildir:" + dir + "/mail/%u",
                "default_internal_user = dovecot", "default_internal_group = dovecot", "default_login_user = dovenull", "first_valid_uid = 1",
                "passdb {", "  driver = passwd-file", "  args = scheme=PLAIN " + dir + "/users", "}",
                "userdb {", "  driver = static", "  args = uid=dovecot gid=dovecot home=" + dir + "/mail/%u", "}",
                "service imap-login {", "  inet_listener imap {", "    address = 127.0.0.1", "    port = " + Port, "  }",
                "  inet_listener imaps {", "    port = 0", "  }", "}", ""));
            Run("chown", "-R dovecot:dovecot \"" + Path.Combine(dir, "mail") + "\"");
            Run("chmod", "755 \"" + dir + "\"");
            Run("/usr/sbin/dovecot", "-c \"" + Path.Combine(dir, "dovecot.conf") + "\"");
            for (int tries = 0; ; tries++)
            {
                try
                {
                    using (var client = new TcpClient("127.0.0.1", Port))
                        break;
                }
                catch (SocketException)
                {
                    if (tries > 100)
                        throw new InvalidOperationException("dovecot did not start: " + File.ReadAllText(Path.Combine(dir, "log")));
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>The files of a folder's messages ("" is INBOX).</summary>
        public string[] Messages(string folder)
        {
            string box = Path.Combine(dir, "mail", User, folder.Length == 0 ? "" : "." + folder);
            return Directory.GetFiles(Path.Combine(box, "cur")).Concat(Directory.GetFiles(Path.Combine(box, "new"))).ToArray();
        }

        static void Run(string file, string arguments)
        {
            using (Process process = Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false }))
                process.WaitForExit();
        }

        public void Dispose()
        {
            string pidFile = Path.Combine(dir, "run", "master.pid");
            if (File.Exists(pidFile))
            {
                int pid = int.Parse(File.ReadAllText(pidFile).Trim());
                Run("kill", pid.ToString());
                for (int i = 0; i < 50 && Directory.Exists("/proc/" + pid); i++)
                    Thread.Sleep(100);
            }
            try { Directory.Delete(dir, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }
    }
}
