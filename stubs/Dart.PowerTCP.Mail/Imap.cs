// Stand-in for the IMAP part of the PowerTCP Mail library (Dart.PowerTCP.Mail), which no package
// registry serves. Only what the callers use (the Employee portal's e-mail page 051, its IMAP
// service 092 and Employee/Code/ImapUtility.cs): a client that speaks IMAP4rev1 to the server it
// is given (the portal's ImapServer setting), over TLS from the start when asked, with the
// mailboxes, messages, flags and searches of that server.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

namespace Dart.PowerTCP.Mail
{
    public enum ImapStatus { Ok, No, Bad }

    /// <summary>The server refused a command (a NO or BAD answer).</summary>
    public class ProtocolException : Exception
    {
        public ProtocolException(string message) : base(message) { }
    }

    /// <summary>The tagged answer of a command.</summary>
    public class ImapResponse
    {
        public ImapStatus Status;
        public string Text = "";
    }

    [Flags]
    public enum ImapFlags { None = 0, Seen = 1, Answered = 2, Flagged = 4, Deleted = 8, Draft = 16 }

    public enum ImapFlagModifier { Add, Remove, Replace }

    /// <summary>
    /// Search keys. On asks for messages of that day or later (SINCE), as the callers narrow by day
    /// and check the bounds themselves; Unmarked leaves out messages marked deleted.
    /// </summary>
    public enum ImapCriterion { On, Before, Subject, Unseen, Unmarked }

    public class ImapSearchParameter
    {
        public ImapCriterion Criterion;
        public string Value;

        public ImapSearchParameter(ImapCriterion criterion, string value)
        {
            Criterion = criterion;
            Value = value ?? "";
        }

        internal string ToImap()
        {
            switch (Criterion)
            {
                case ImapCriterion.On: return "SINCE " + Value;
                case ImapCriterion.Before: return "BEFORE " + Value;
                case ImapCriterion.Subject: return "SUBJECT " + Imap.Quote(Value);
                case ImapCriterion.Unseen: return "UNSEEN";
                default: return "UNDELETED";
            }
        }
    }

    /// <summary>
    /// A connection to an IMAP server.
    /// </summary>
    public class Imap
    {
        private TcpClient client;
        private Stream stream;
        private int tag;
        private char delimiter = '/';
        private readonly MailboxCollection mailboxes;

        public Imap()
        {
            mailboxes = new MailboxCollection(this, null);
        }

        public bool Connected { get { return client != null && client.Connected; } }

        /// <summary>The mailbox Examine chose last.</summary>
        public Mailbox CurrentMailbox { get; private set; }

        /// <summary>The top-level mailboxes, read by Refresh.</summary>
        public MailboxCollection Mailboxes { get { return mailboxes; } }

        /// <summary>
        /// Connects to server:port, with TLS from the start when implicitTls, and reads the greeting.
        /// </summary>
        public void Connect(string server, int port, bool implicitTls)
        {
            client = new TcpClient();
            client.ReceiveTimeout = client.SendTimeout = 30000;
            client.Connect(server, port);
            stream = client.GetStream();
            if (implicitTls)
            {
                SslStream ssl = new SslStream(stream, false);
                ssl.AuthenticateAsClient(server);
                stream = ssl;
            }
            string greeting = ReadLine();
            if (!greeting.StartsWith("* OK", StringComparison.OrdinalIgnoreCase) && !greeting.StartsWith("* PREAUTH", StringComparison.OrdinalIgnoreCase))
            {
                Close();
                throw new IOException("The IMAP server refused the connection: " + greeting);
            }
        }

        public ImapResponse Login(string user, string password)
        {
            List<string> lines;
            ImapResponse response = Command("LOGIN " + Quote(user) + " " + Quote(password), out lines);
            if (response.Status == ImapStatus.Ok)
            {
                Command("LIST \"\" \"\"", out lines);
                foreach (string line in lines)
                {
                    Match m = Regex.Match(line, "^\\* LIST \\([^)]*\\) \"(.)\"");
                    if (m.Success)
                        delimiter = m.Groups[1].Value[0];
                }
            }
            return response;
        }

        /// <summary>
        /// Makes the mailbox the current one (selected, so its flags can change).
        /// </summary>
        public void Examine(string fullName)
        {
            List<string> lines;
            ImapResponse response = Command("SELECT " + Quote(fullName), out lines);
            if (response.Status != ImapStatus.Ok)
                throw new ProtocolException("The mailbox " + fullName + " can't be opened: " + response.Text);
            Mailbox box = Find(mailboxes, fullName) ?? new Mailbox(this, fullName, LastSegment(fullName), true);
            CurrentMailbox = box;
            box.Messages.Invalidate();
        }

        public ImapResponse Noop()
        {
            List<string> lines;
            return Command("NOOP", out lines);
        }

        /// <summary>
        /// The current mailbox's messages that match every parameter.
        /// </summary>
        public ImapMessage[] Search(ICollection parameters)
        {
            List<string> keys = new List<string>();
            foreach (ImapSearchParameter p in parameters)
                keys.Add(p.ToImap());
            if (keys.Count == 0)
                keys.Add("ALL");
            List<string> lines;
            Check(Command("UID SEARCH " + string.Join(" ", keys.ToArray()), out lines));
            HashSet<string> uids = new HashSet<string>();
            foreach (string line in lines)
                if (line.StartsWith("* SEARCH", StringComparison.OrdinalIgnoreCase))
                    foreach (string uid in line.Substring(8).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                        uids.Add(uid);
            List<ImapMessage> found = new List<ImapMessage>();
            foreach (ImapMessage message in CurrentMailbox.Messages)
                if (uids.Contains(message.Uid))
                    found.Add(message);
            return found.ToArray();
        }

        public void Logout()
        {
            try
            {
                List<string> lines;
                Command("LOGOUT", out lines);
            }
            finally
            {
                Close();
            }
        }

        public void Close()
        {
            if (client != null)
                client.Close();
            client = null;
            stream = null;
        }

        internal char Delimiter { get { return delimiter; } }

        internal static string LastSegment(string fullName, char delimiter = '/')
        {
            int at = fullName.LastIndexOf(delimiter);
            return at < 0 ? fullName : fullName.Substring(at + 1);
        }

        private static Mailbox Find(MailboxCollection boxes, string fullName)
        {
            foreach (Mailbox box in boxes)
            {
                if (string.Equals(box.FullName, fullName, StringComparison.OrdinalIgnoreCase))
                    return box;
                Mailbox inner = Find(box.Mailboxes, fullName);
                if (inner != null)
                    return inner;
            }
            return null;
        }

        internal static string Quote(string s)
        {
            return "\"" + (s ?? "").Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }

        internal static void Check(ImapResponse response)
        {
            if (response.Status != ImapStatus.Ok)
                throw new ProtocolException("The IMAP server refused: " + response.Text);
        }

        /// <summary>
        /// Sends a command and reads its answer: the untagged lines (with their literals inlined
        /// as text) and the tagged status.
        /// </summary>
        internal ImapResponse Command(string command, out List<string> lines, byte[] literal = null)
        {
            if (stream == null)
                throw new IOException("Not connected to an IMAP server.");
            string t = "A" + (++tag).ToString("D4", CultureInfo.InvariantCulture);
            lines = new List<string>();
            if (literal != null)
            {
                Write(t + " " + command + " {" + literal.Length + "}\r\n");
                string go = ReadLine();
                if (!go.StartsWith("+"))
                    return Parse(go.Substring(go.IndexOf(' ') + 1));
                stream.Write(literal, 0, literal.Length);
                Write("\r\n");
            }
            else
                Write(t + " " + command + "\r\n");
            while (true)
            {
                string line = ReadLine();
                while (Regex.IsMatch(line, "\\{\\d+\\}$"))
                {
                    int size = int.Parse(Regex.Match(line, "\\{(\\d+)\\}$").Groups[1].Value, CultureInfo.InvariantCulture);
                    line = line.Substring(0, line.LastIndexOf('{')) + Imap.Quote(Latin1.GetString(ReadBytes(size)));
                    line += ReadLine();
                }
                if (line.StartsWith(t + " "))
                    return Parse(line.Substring(t.Length + 1));
                lines.Add(line);
            }
        }

        private static ImapResponse Parse(string status)
        {
            ImapResponse response = new ImapResponse();
            response.Status = status.StartsWith("OK", StringComparison.OrdinalIgnoreCase) ? ImapStatus.Ok
                : status.StartsWith("NO", StringComparison.OrdinalIgnoreCase) ? ImapStatus.No : ImapStatus.Bad;
            response.Text = status;
            return response;
        }

        internal static readonly Encoding Latin1 = Encoding.GetEncoding(28591);

        private void Write(string s)
        {
            byte[] bytes = Latin1.GetBytes(s);
            stream.Write(bytes, 0, bytes.Length);
            stream.Flush();
        }

        private string ReadLine()
        {
            MemoryStream line = new MemoryStream();
            int b;
            while ((b = stream.ReadByte()) != -1)
            {
                if (b == '\n')
                    break;
                if (b != '\r')
                    line.WriteByte((byte)b);
            }
            if (b == -1 && line.Length == 0)
                throw new IOException("The IMAP server closed the connection.");
            return Latin1.GetString(line.ToArray());
        }

        private byte[] ReadBytes(int size)
        {
            byte[] buffer = new byte[size];
            int read = 0;
            while (read < size)
            {
                int n = stream.Read(buffer, read, size - read);
                if (n <= 0)
                    throw new IOException("The IMAP server closed the connection.");
                read += n;
            }
            return buffer;
        }
    }

    /// <summary>
    /// Mailboxes under one parent (the top level for none), read from the server by Refresh.
    /// </summary>
    public class MailboxCollection : IEnumerable
    {
        private readonly Imap imap;
        private readonly Mailbox parent;
        private readonly List<Mailbox> boxes = new List<Mailbox>();

        internal MailboxCollection(Imap imap, Mailbox parent)
        {
            this.imap = imap;
            this.parent = parent;
        }

        public int Count { get { return boxes.Count; } }

        public Mailbox this[int index] { get { return boxes[index]; } }

        public void Refresh()
        {
            string pattern = parent == null ? "%" : parent.FullName + imap.Delimiter + "%";
            List<string> lines;
            Imap.Check(imap.Command("LIST \"\" " + Imap.Quote(pattern), out lines));
            boxes.Clear();
            foreach (string line in lines)
            {
                Match m = Regex.Match(line, "^\\* LIST \\(([^)]*)\\) (?:\"(?:[^\"]|\\\\\")*\"|NIL) (.*)$", RegexOptions.IgnoreCase);
                if (!m.Success)
                    continue;
                string name = m.Groups[2].Value.Trim();
                if (name.StartsWith("\"") && name.EndsWith("\"") && name.Length >= 2)
                    name = name.Substring(1, name.Length - 2).Replace("\\\"", "\"").Replace("\\\\", "\\");
                bool selectable = m.Groups[1].Value.IndexOf("\\Noselect", StringComparison.OrdinalIgnoreCase) < 0;
                boxes.Add(new Mailbox(imap, name, Imap.LastSegment(name, imap.Delimiter), selectable));
            }
        }

        public IEnumerator GetEnumerator()
        {
            return boxes.GetEnumerator();
        }
    }

    public class Mailbox
    {
        private readonly Imap imap;

        internal Mailbox(Imap imap, string fullName, string name, bool selectable)
        {
            this.imap = imap;
            FullName = fullName;
            Name = name;
            Selectable = selectable;
            Mailboxes = new MailboxCollection(imap, this);
            Messages = new ImapMessageCollection(imap, this);
        }

        public string Name { get; private set; }
        public string FullName { get; private set; }
        public bool Selectable { get; private set; }
        public MailboxCollection Mailboxes { get; private set; }
        public ImapMessageCollection Messages { get; private set; }

        internal Imap Imap { get { return imap; } }

        /// <summary>Removes the messages marked deleted.</summary>
        public void Purge()
        {
            List<string> lines;
            Imap.Check(imap.Command("EXPUNGE", out lines));
            Messages.Invalidate();
        }

        /// <summary>Changes the flags of the messages from first to last (by UID).</summary>
        public ImapResponse Set(ImapMessage first, ImapMessage last, ImapFlagModifier modifier, ImapFlags flags)
        {
            return Store(first.Uid + ":" + last.Uid, modifier, flags);
        }

        /// <summary>Changes the flags of the messages of the list.</summary>
        public ImapResponse Set(IList messages, ImapFlagModifier modifier, ImapFlags flags)
        {
            List<string> uids = new List<string>();
            foreach (ImapMessage m in messages)
                uids.Add(m.Uid);
            return Store(string.Join(",", uids.ToArray()), modifier, flags);
        }

        internal ImapResponse Store(string uidSet, ImapFlagModifier modifier, ImapFlags flags)
        {
            string op = modifier == ImapFlagModifier.Add ? "+FLAGS" : modifier == ImapFlagModifier.Remove ? "-FLAGS" : "FLAGS";
            List<string> lines;
            ImapResponse response = imap.Command("UID STORE " + uidSet + " " + op + " (" + ImapMessage.FlagList(flags) + ")", out lines);
            Messages.Invalidate();
            return response;
        }
    }

    /// <summary>
    /// The messages of a mailbox (UID, flags, internal date), read when first asked for after the
    /// mailbox was chosen or changed.
    /// </summary>
    public class ImapMessageCollection : IEnumerable
    {
        private readonly Imap imap;
        private readonly Mailbox mailbox;
        private List<ImapMessage> messages;

        internal ImapMessageCollection(Imap imap, Mailbox mailbox)
        {
            this.imap = imap;
            this.mailbox = mailbox;
        }

        internal void Invalidate()
        {
            messages = null;
        }

        private List<ImapMessage> Messages
        {
            get
            {
                if (messages == null)
                {
                    List<string> lines;
                    ImapResponse response = imap.Command("UID FETCH 1:* (UID FLAGS INTERNALDATE)", out lines);
                    messages = new List<ImapMessage>();
                    if (response.Status == ImapStatus.Ok)
                        foreach (string line in lines)
                        {
                            Match uid = Regex.Match(line, "UID (\\d+)", RegexOptions.IgnoreCase);
                            if (!line.StartsWith("* ") || !uid.Success)
                                continue;
                            Match flags = Regex.Match(line, "FLAGS \\(([^)]*)\\)", RegexOptions.IgnoreCase);
                            Match date = Regex.Match(line, "INTERNALDATE \"([^\"]*)\"", RegexOptions.IgnoreCase);
                            messages.Add(new ImapMessage(mailbox, uid.Groups[1].Value, flags.Groups[1].Value, date.Groups[1].Value));
                        }
                }
                return messages;
            }
        }

        public int Count { get { return Messages.Count; } }

        public ImapMessage this[int index] { get { return Messages[index]; } }

        public IEnumerator GetEnumerator()
        {
            return Messages.GetEnumerator();
        }

        /// <summary>
        /// Stores a message in the mailbox with the flags and internal date; returns it.
        /// </summary>
        public ImapMessage Add(MessageStream message, ImapFlags flags, DateTime internalDate)
        {
            byte[] bytes = Imap.Latin1.GetBytes(message.ToString());
            string date = internalDate.ToString("dd-MMM-yyyy HH:mm:ss", CultureInfo.InvariantCulture) + " " + internalDate.ToString("zzz", CultureInfo.InvariantCulture).Replace(":", "");
            List<string> lines;
            ImapResponse response = imap.Command("APPEND " + Imap.Quote(mailbox.FullName) + " (" + ImapMessage.FlagList(flags) + ") \"" + date + "\"", out lines, bytes);
            Imap.Check(response);
            Invalidate();
            Match appendUid = Regex.Match(response.Text, "APPENDUID \\d+ (\\d+)", RegexOptions.IgnoreCase);
            if (appendUid.Success)
                foreach (ImapMessage m in Messages)
                    if (m.Uid == appendUid.Groups[1].Value)
                        return m;
            return Messages.Count > 0 ? Messages[Messages.Count - 1] : null;
        }
    }

    /// <summary>
    /// A message of a mailbox: its UID, flags and internal date, and (read when first asked for)
    /// the message itself.
    /// </summary>
    public partial class ImapMessage
    {
        private readonly Mailbox mailbox;
        private readonly string flags;
        private MessageStream message;

        internal ImapMessage(Mailbox mailbox, string uid, string flags, string internalDate)
        {
            this.mailbox = mailbox;
            Uid = uid;
            this.flags = flags ?? "";
            InternalDate = internalDate ?? "";
        }

        public string Uid { get; private set; }
        public string InternalDate { get; private set; }
        public bool Seen { get { return flags.IndexOf("\\Seen", StringComparison.OrdinalIgnoreCase) >= 0; } }
        public bool Answered { get { return flags.IndexOf("\\Answered", StringComparison.OrdinalIgnoreCase) >= 0; } }

        /// <summary>Setting true marks the message deleted on the server.</summary>
        public bool Delete
        {
            get { return flags.IndexOf("\\Deleted", StringComparison.OrdinalIgnoreCase) >= 0; }
            set { mailbox.Store(Uid, value ? ImapFlagModifier.Add : ImapFlagModifier.Remove, ImapFlags.Deleted); }
        }

        public MessageStream Message
        {
            get
            {
                if (message == null)
                    Get();
                return message;
            }
        }

        /// <summary>Reads the whole message from the server (without marking it seen).</summary>
        public ImapMessage Get()
        {
            List<string> lines;
            Imap.Check(mailbox.Imap.Command("UID FETCH " + Uid + " (BODY.PEEK[])", out lines));
            foreach (string line in lines)
            {
                Match m = Regex.Match(line, "BODY\\[\\] \"((?:[^\"\\\\]|\\\\.)*)\"", RegexOptions.Singleline | RegexOptions.IgnoreCase);
                if (m.Success)
                {
                    message = new MessageStream(m.Groups[1].Value.Replace("\\\"", "\"").Replace("\\\\", "\\"));
                    return this;
                }
            }
            throw new IOException("The message " + Uid + " was not found.");
        }

        public void CopyTo(Mailbox target)
        {
            List<string> lines;
            Imap.Check(mailbox.Imap.Command("UID COPY " + Uid + " " + Imap.Quote(target.FullName), out lines));
        }

        internal static string FlagList(ImapFlags flags)
        {
            List<string> names = new List<string>();
            foreach (ImapFlags f in new[] { ImapFlags.Seen, ImapFlags.Answered, ImapFlags.Flagged, ImapFlags.Deleted, ImapFlags.Draft })
                if ((flags & f) != 0)
                    names.Add("\\" + f);
            return string.Join(" ", names.ToArray());
        }
    }
}
