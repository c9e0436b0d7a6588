// Stand-in for the MIME message objects of the PowerTCP Mail library (Dart.PowerTCP.Mail), which no
// package registry serves: a message parsed from its text (header lines unfolded, addresses,
// subject, content type, and its parts, attachments told apart), written back by ToString.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Dart.PowerTCP.Mail
{
    /// <summary>The header lines of a message or part ("Name: value", unfolded).</summary>
    public class MailHeader : IEnumerable
    {
        private readonly List<string> lines = new List<string>();

        public void Add(string line)
        {
            lines.Add(line);
        }

        public int Count { get { return lines.Count; } }

        /// <summary>The value of the first line of that name; "" when there is none.</summary>
        public string Get(string name)
        {
            foreach (string line in lines)
                if (line.StartsWith(name + ":", StringComparison.OrdinalIgnoreCase))
                    return line.Substring(name.Length + 1).Trim();
            return "";
        }

        public IEnumerator GetEnumerator()
        {
            return lines.GetEnumerator();
        }

        internal static MailHeader Parse(string text)
        {
            MailHeader header = new MailHeader();
            foreach (string raw in text.Replace("\r\n", "\n").Split('\n'))
            {
                if (raw.Length == 0)
                    continue;
                if ((raw[0] == ' ' || raw[0] == '\t') && header.lines.Count > 0)
                    header.lines[header.lines.Count - 1] += " " + raw.Trim();
                else
                    header.lines.Add(raw);
            }
            return header;
        }
    }

    public class MailAddress
    {
        /// <summary>The address, "user@host".</summary>
        public string Address = "";
        /// <summary>The display name; "" when none.</summary>
        public string Friendly = "";

        /// <summary>Reads "Name &lt;user@host&gt;" or "user@host".</summary>
        public MailAddress(string text)
        {
            text = (text ?? "").Trim();
            int open = text.LastIndexOf('<');
            int close = text.LastIndexOf('>');
            if (open >= 0 && close > open)
            {
                Address = text.Substring(open + 1, close - open - 1).Trim();
                Friendly = text.Substring(0, open).Trim().Trim('"');
            }
            else
                Address = text;
        }
    }

    public partial class MailAddressCollection : IEnumerable
    {
        private readonly List<MailAddress> addresses = new List<MailAddress>();

        internal MailAddressCollection(string list)
        {
            StringBuilder current = new StringBuilder();
            bool quoted = false;
            foreach (char c in list ?? "")
            {
                if (c == '"')
                    quoted = !quoted;
                if (c == ',' && !quoted)
                {
                    AddText(current.ToString());
                    current.Length = 0;
                }
                else
                    current.Append(c);
            }
            AddText(current.ToString());
        }

        private void AddText(string text)
        {
            if (text.Trim().Length > 0)
                addresses.Add(new MailAddress(text));
        }

        public int Count { get { return addresses.Count; } }

        public MailAddress this[int index] { get { return addresses[index]; } }

        public IEnumerator GetEnumerator()
        {
            return addresses.GetEnumerator();
        }
    }

    /// <summary>A part of a message: its header, content type, transfer encoding and content.</summary>
    public class MessagePartStream
    {
        internal readonly MailHeader header;
        internal readonly string body;

        internal MessagePartStream(MailHeader header, string body)
        {
            this.header = header;
            this.body = body;
        }

        /// <summary>The part's header lines.</summary>
        public MailHeader Header { get { return header; } }

        /// <summary>The part's content as it stands in the message (still in its transfer encoding).</summary>
        public string Content { get { return body; } }

        /// <summary>The media type, "text/plain" when the part names none.</summary>
        public string ContentType
        {
            get
            {
                string type = header.Get("Content-Type");
                int semi = type.IndexOf(';');
                type = (semi < 0 ? type : type.Substring(0, semi)).Trim();
                return type.Length == 0 ? "text/plain" : type.ToLowerInvariant();
            }
        }

        /// <summary>The transfer encoding ("7bit" when the part names none).</summary>
        public string ContentEncoding
        {
            get
            {
                string encoding = header.Get("Content-Transfer-Encoding");
                return encoding.Length == 0 ? "7bit" : encoding;
            }
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (string line in header)
                sb.Append(line).Append("\r\n");
            return sb.Append("\r\n").Append(body).ToString();
        }
    }

    /// <summary>A part that is an attached file (Content-Disposition attachment).</summary>
    public class AttachmentStream : MessagePartStream
    {
        internal AttachmentStream(MailHeader header, string body) : base(header, body) { }
    }

    /// <summary>A part that names a file without being marked an attachment.</summary>
    public class MimeAttachmentStream : MessagePartStream
    {
        internal MimeAttachmentStream(MailHeader header, string body) : base(header, body) { }
    }

    /// <summary>The parts of a message; Simple, the leaves of nested multiparts.</summary>
    public class PartCollection : IEnumerable
    {
        private readonly List<MessagePartStream> parts = new List<MessagePartStream>();
        private readonly List<MessagePartStream> simple = new List<MessagePartStream>();

        public int Count { get { return parts.Count; } }

        public MessagePartStream this[int index] { get { return parts[index]; } }

        public IEnumerable Simple { get { return simple; } }

        public IEnumerator GetEnumerator()
        {
            return parts.GetEnumerator();
        }

        internal void Read(MailHeader header, string body, bool top)
        {
            string type = header.Get("Content-Type");
            string boundary = Parameter(type, "boundary");
            if (type.Trim().StartsWith("multipart/", StringComparison.OrdinalIgnoreCase) && boundary.Length > 0)
            {
                string[] sections = body.Split(new[] { "--" + boundary }, StringSplitOptions.None);
                for (int i = 1; i < sections.Length; i++)
                {
                    string section = sections[i];
                    if (section.StartsWith("--"))
                        break;
                    section = section.TrimStart('\r', '\n');
                    int split = MessageStream.HeaderEnd(section);
                    MailHeader partHeader = MailHeader.Parse(section.Substring(0, split));
                    string partBody = section.Substring(Math.Min(section.Length, split)).TrimStart('\r', '\n');
                    MessagePartStream part = Make(partHeader, partBody);
                    if (top)
                        parts.Add(part);
                    if (partHeader.Get("Content-Type").Trim().StartsWith("multipart/", StringComparison.OrdinalIgnoreCase))
                        Read(partHeader, partBody, false);
                    else
                        simple.Add(part);
                }
            }
            else if (top)
            {
                MessagePartStream part = Make(header, body);
                parts.Add(part);
                simple.Add(part);
            }
        }

        private static MessagePartStream Make(MailHeader header, string body)
        {
            string disposition = header.Get("Content-Disposition");
            if (disposition.StartsWith("attachment", StringComparison.OrdinalIgnoreCase))
                return new AttachmentStream(header, body);
            if (Parameter(disposition, "filename").Length > 0 || Parameter(header.Get("Content-Type"), "name").Length > 0)
                return new MimeAttachmentStream(header, body);
            return new MessagePartStream(header, body);
        }

        internal static string Parameter(string value, string name)
        {
            foreach (string piece in value.Split(';'))
            {
                string p = piece.Trim();
                if (p.StartsWith(name + "=", StringComparison.OrdinalIgnoreCase))
                    return p.Substring(name.Length + 1).Trim().Trim('"');
            }
            return "";
        }
    }

    /// <summary>A whole message.</summary>
    public class MessageStream
    {
        private MailHeader header;
        private readonly string body;
        private PartCollection parts;

        public MessageStream(string text)
        {
            text = text ?? "";
            int split = HeaderEnd(text);
            header = MailHeader.Parse(text.Substring(0, split));
            body = text.Substring(Math.Min(text.Length, split)).TrimStart('\r', '\n');
        }

        /// <summary>Where the header ends (the first empty line).</summary>
        internal static int HeaderEnd(string text)
        {
            int crlf = text.IndexOf("\r\n\r\n", StringComparison.Ordinal);
            int lf = text.IndexOf("\n\n", StringComparison.Ordinal);
            if (crlf < 0 && lf < 0)
                return text.Length;
            return crlf < 0 ? lf : lf < 0 ? crlf : Math.Min(crlf, lf);
        }

        /// <summary>The header lines; a new header replaces them all.</summary>
        public MailHeader Header
        {
            get { return header; }
            set { header = value ?? new MailHeader(); parts = null; }
        }

        public MailAddress From { get { return new MailAddress(header.Get("From")); } }
        public MailAddressCollection To { get { return new MailAddressCollection(header.Get("To")); } }
        public MailAddressCollection Cc { get { return new MailAddressCollection(header.Get("Cc")); } }
        public string Subject { get { return header.Get("Subject"); } }

        /// <summary>The media type of the message, "text/plain" when it names none.</summary>
        public string Type
        {
            get { return new MessagePartStream(header, body).ContentType; }
        }

        public PartCollection Parts
        {
            get
            {
                if (parts == null)
                {
                    parts = new PartCollection();
                    parts.Read(header, body, true);
                }
                return parts;
            }
        }

        /// <summary>The message as text: the header lines, an empty line, the body.</summary>
        public override string ToString()
        {
            return new MessagePartStream(header, body).ToString();
        }
    }
}
