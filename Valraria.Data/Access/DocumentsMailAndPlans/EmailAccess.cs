using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Mail = System.Net.Mail;

namespace Valraria.Data
{
    public partial class AddressBookMaster
    {
        public EmailAccess CreateEmailAccess(string loginString)
        {
            return new EmailAccess(Session(loginString));
        }
    }

    /// <summary>
    /// E-mail: stored messages, the notes and documents that record a sent message on its entries,
    /// the logged-in user's signature, the best address of an entry, and sending through the address
    /// book's mail server (its MA_EMPLOYEE setting SmtpServer) when it names one, else the mail
    /// server named by the appSetting SmtpServer (port SmtpServerPort, 25 when unset), else by
    /// system.net/mailSettings; the environment's VALRARIA_SMTP_SERVER and VALRARIA_SMTP_PORT come
    /// first when set.
    /// </summary>
    public class EmailAccess : MxAccess
    {
        /// <summary>
        /// Note type of a note that records an e-mail.
        /// </summary>
        internal const int EmailNoteType = 2;
        internal const string EmailNoteTypeName = "E-mail";
        private const string SignatureInfo = "EmailSignature:";
        private const string SignatureOptionsInfo = "EmailSignatureOptions:";
        private static readonly string[] AddressFields = { "EmailAddress1", "EmailAddress2", "EmailAddress3" };

        internal EmailAccess(MxSession session) : base(session) { }

        #region Stored e-mail

        /// <summary>
        /// Stores a new e-mail message; it needs a recipient, valid addresses, a known priority
        /// and type.
        /// </summary>
        public void Insert(Email email)
        {
            if (string.IsNullOrWhiteSpace(email.To.Value) && string.IsNullOrWhiteSpace(email.Cc.Value) && string.IsNullOrWhiteSpace(email.Bcc.Value))
                throw new MxException("The e-mail has no recipient.", "To, Cc and Bcc are all empty.");
            foreach (MxString field in new MxString[] { email.From, email.To, email.Cc, email.Bcc })
                foreach (string address in SplitAddresses(field.Value))
                    ParseAddress(address);
            if (email.Priority.Value < Email.PriorityHigh || email.Priority.Value > Email.PriorityLow)
                throw new MxException("Invalid e-mail priority.", "The priority " + email.Priority.Value.ToString(CultureInfo.InvariantCulture) + " is none of high (0), medium (1) and low (2).");
            if (email.Type.Value != Email.TypeText && email.Type.Value != Email.TypeHtml)
                throw new MxException("Invalid e-mail type.", "The type " + email.Type.Value.ToString(CultureInfo.InvariantCulture) + " is neither text (0) nor HTML (1).");
            if (string.IsNullOrEmpty(email.From.Value))
                email.From.Value = UserAddress(CurrentUser());
            InsertObject(email);
        }

        /// <summary>
        /// Records a sent e-mail as a note of the entry sToKey: recipients, subject, the note text,
        /// that the message was saved to the documents when bMentionDocumentAdded, and the body
        /// when bIncludeBodyInNote.
        /// </summary>
        public void InsertEmailNote(string sToKey, string sTo, string sCc, string sBcc, string sSubject, string sBody, bool bIncludeBodyInNote, string sNoteText, bool bMentionDocumentAdded)
        {
            if (string.IsNullOrEmpty(sToKey) || Store.Read<MxAbObject>(sToKey) == null)
                throw MxStore.NotFound(sToKey);
            StringBuilder text = new StringBuilder();
            text.Append("E-mail sent to: ").Append(sTo ?? "").Append("\r\n");
            if (!string.IsNullOrEmpty(sCc))
                text.Append("Cc: ").Append(sCc).Append("\r\n");
            if (!string.IsNullOrEmpty(sBcc))
                text.Append("Bcc: ").Append(sBcc).Append("\r\n");
            text.Append("Subject: ").Append(sSubject ?? "").Append("\r\n");
            if (!string.IsNullOrEmpty(sNoteText))
                text.Append(sNoteText).Append("\r\n");
            if (bMentionDocumentAdded)
                text.Append("The e-mail was saved to the documents.\r\n");
            if (bIncludeBodyInNote && !string.IsNullOrEmpty(sBody))
                text.Append("\r\n").Append(sBody);
            Note note = new Note();
            note.Type.Value = EmailNoteType;
            note.TypeName.Value = EmailNoteTypeName;
            note.DateTime.SetValue(DateTime.Now);
            note.Owner.Value = Session.UserKey;
            note.Text.Value = text.ToString().TrimEnd();
            InsertObject(note, sToKey);
        }

        /// <summary>
        /// Saves an e-mail message (as an .eml file, attachments included) as an e-mail document
        /// of the entry sParentKey; the document's owner is the user when bPrivate.
        /// </summary>
        public void SaveEmailAsDocument(string sParentKey, DateTime date, string sFrom, string sTo, string sCc, string sBcc, string sSubject, string sBody,
            bool bHtml, AttachmentList attachments, int iPriority, string sDescription, string sCategory, string sLongDescription, bool bPrivate)
        {
            byte[] message;
            using (Mail.MailMessage mail = BuildMessage(sFrom, SplitAddresses(sTo), SplitAddresses(sCc), SplitAddresses(sBcc), sSubject, sBody, bHtml, attachments, iPriority, false))
                message = WriteMessage(mail);
            Document document = new Document(sParentKey);
            document.Type.Value = Document.TypeEmail;
            document.DateTime.SetValue(date);
            document.Description.Value = string.IsNullOrEmpty(sDescription) ? sSubject : sDescription;
            document.Category.Value = sCategory;
            document.LongDescription.Value = sLongDescription;
            if (bPrivate)
                document.Owner.Value = Session.UserKey;
            string name = DocumentAccess.PlainFileName(string.IsNullOrEmpty(sSubject) ? "message" : sSubject);
            new DocumentAccess(Session).Insert(document, name + ".eml", message);
        }

        #endregion

        #region Addresses

        /// <summary>
        /// The first address an entry (or user) has: its first address, or any of them when
        /// bCheckAll; with none and bInherit, the best address of the entry it belongs to. "" when
        /// there is none.
        /// </summary>
        public string GetBestEmailAddress(string sParentKey, bool bCheckAll, bool bInherit)
        {
            MxAbObject entry = string.IsNullOrEmpty(sParentKey) ? null : Store.Read<MxAbObject>(sParentKey);
            if (entry == null)
                throw MxStore.NotFound(sParentKey);
            User user = entry as User;
            if (user != null)
                return (user.Details.EmailAddress.Value ?? "").Trim();
            foreach (string field in bCheckAll ? AddressFields : AddressFields.Take(1))
            {
                string address = entry.GetFieldValue(field);
                if (!string.IsNullOrWhiteSpace(address))
                    return address.Trim();
            }
            if (bInherit)
            {
                string parent = Store.ParentOf(entry.Key);
                if (parent != null && Store.Read<AbEntry>(parent) != null)
                    return GetBestEmailAddress(parent, bCheckAll, false);
            }
            return "";
        }

        /// <summary>
        /// Sets Clients to the keys of the entries that have the address, ignoring case.
        /// </summary>
        public void ReadAbEntryKeyListForEmailAddress(string Email, ref ArrayList Clients)
        {
            if (Clients == null)
                Clients = new ArrayList();
            Clients.Clear();
            string wanted = (Email ?? "").Trim();
            if (wanted.Length == 0)
                return;
            foreach (AbEntry entry in Store.ReadAll<AbEntry>())
                if (AddressFields.Any(f => string.Equals((entry.GetFieldValue(f) ?? "").Trim(), wanted, StringComparison.OrdinalIgnoreCase)))
                    Clients.Add(entry.Key);
        }

        public bool IsEmailAddressDefinedForLoggedInUser()
        {
            return !string.IsNullOrWhiteSpace(CurrentUser().Details.EmailAddress.Value);
        }

        /// <summary>
        /// Whether the user logs sent e-mail to notes or to the journal.
        /// </summary>
        public bool IsEmailLoggingDefinedForLoggedInUser()
        {
            User user = CurrentUser();
            return user.Logging.EmailToNote.Value || user.Logging.EmailToJournal.Value;
        }

        #endregion

        #region Signature

        /// <summary>
        /// The signature to put in a new message, as HTML (a plain text signature is encoded);
        /// "" when the user has none or has automatic signatures off. stripLegacyTag removes the
        /// html, head and body tags that signatures saved as whole pages carry.
        /// </summary>
        public string GetEmailSignatureHtml(bool stripLegacyTag)
        {
            if (!SignatureOptions()[0])
                return "";
            string signature = GetEmailSignatureHtmlForEdit(stripLegacyTag);
            if (signature.IndexOf('<') < 0)
                signature = WebUtility.HtmlEncode(signature).Replace("\r\n", "\n").Replace("\n", "<br>");
            return signature;
        }

        /// <summary>
        /// The signature as stored, for editing ("" when there is none).
        /// </summary>
        public string GetEmailSignatureHtmlForEdit(bool stripLegacyTag)
        {
            string signature = Store.GetInfo(SignatureInfo + Session.UserKey) ?? "";
            return stripLegacyTag ? StripLegacyTag(signature) : signature;
        }

        /// <summary>
        /// The signature to put in a new plain text message; "" as for GetEmailSignatureHtml.
        /// </summary>
        public string GetEmailSignatureText()
        {
            string html = GetEmailSignatureHtml(true);
            string text = Regex.Replace(html, @"<\s*br\s*/?\s*>|</\s*(p|div)\s*>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "<[^>]*>", "");
            return WebUtility.HtmlDecode(text).Trim();
        }

        public void SetEmailSignature(string signature)
        {
            Store.SetInfo(SignatureInfo + Session.UserKey, signature ?? "");
        }

        /// <summary>
        /// Whether the signature goes into new messages, and into forwards and replies too. Both are
        /// on until the user sets them.
        /// </summary>
        public void GetEmailSignatureOptions(ref bool enableAutoSignature, ref bool enableForForwardReply)
        {
            bool[] options = SignatureOptions();
            enableAutoSignature = options[0];
            enableForForwardReply = options[1];
        }

        public void SetEmailSignatureOptions(bool enableAutoSignature, bool enableForForwardReply)
        {
            Store.SetInfo(SignatureOptionsInfo + Session.UserKey, (enableAutoSignature ? "1" : "0") + ";" + (enableForForwardReply ? "1" : "0"));
        }

        internal static string StripLegacyTag(string signature)
        {
            string stripped = Regex.Replace(signature ?? "", @"<head\b[^>]*>.*?</head\s*>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            stripped = Regex.Replace(stripped, @"<!DOCTYPE[^>]*>|</?\s*(html|body)\b[^>]*>", "", RegexOptions.IgnoreCase);
            return stripped.Trim();
        }

        private bool[] SignatureOptions()
        {
            string stored = Store.GetInfo(SignatureOptionsInfo + Session.UserKey);
            if (string.IsNullOrEmpty(stored))
                return new bool[] { true, true };
            string[] parts = stored.Split(';');
            return new bool[] { parts[0] == "1", parts.Length > 1 && parts[1] == "1" };
        }

        #endregion

        #region Sending

        /// <summary>
        /// Sends a plain text message from the user to the addresses; priority 2 is high, 0 low.
        /// With a note text or bSaveInDocuments, the entries that have a recipient's address get
        /// the note and the message as a document.
        /// </summary>
        public void SendTextEmail(ArrayList to, ArrayList cc, ArrayList bcc, string sSubject, string sBody, AttachmentList attachments, int iPriority,
            bool bIncludeBodyInNote, string sNoteText, bool bSaveInDocuments)
        {
            SendToAddresses(to, cc, bcc, sSubject, sBody, false, attachments, iPriority, bIncludeBodyInNote, sNoteText, bSaveInDocuments);
        }

        public void SendHtmlEmail(ArrayList to, ArrayList cc, ArrayList bcc, string sSubject, string sBody, AttachmentList attachments, int iPriority,
            bool bIncludeBodyInNote, string sNoteText, bool bSaveInDocuments)
        {
            SendToAddresses(to, cc, bcc, sSubject, sBody, true, attachments, iPriority, bIncludeBodyInNote, sNoteText, bSaveInDocuments);
        }

        /// <summary>
        /// Sends a plain text message to the entry sToKey at sToEmail (and to the other addresses),
        /// then records it on the entry: a note when the user logs e-mail to notes, the message as
        /// a document when bSaveInDocuments.
        /// </summary>
        public void SendTextEmail(string sToKey, string sToEmail, ArrayList to, ArrayList cc, ArrayList bcc, string sSubject, string sBody, AttachmentList attachments,
            int iPriority, bool bIncludeBodyInNote, string sNoteText, bool bSaveInDocuments)
        {
            SendToEntry(sToKey, sToEmail, to, cc, bcc, sSubject, sBody, false, attachments, iPriority, bIncludeBodyInNote, sNoteText, bSaveInDocuments, IsEmailLoggingDefinedForLoggedInUser());
        }

        /// <summary>
        /// As the one before, with the note written only when bLogToNote.
        /// </summary>
        public void SendTextEmail(string sToKey, string sToEmail, ArrayList to, ArrayList cc, ArrayList bcc, string sSubject, string sBody, AttachmentList attachments,
            int iPriority, bool bIncludeBodyInNote, string sNoteText, bool bSaveInDocuments, bool bLogToNote)
        {
            SendToEntry(sToKey, sToEmail, to, cc, bcc, sSubject, sBody, false, attachments, iPriority, bIncludeBodyInNote, sNoteText, bSaveInDocuments, bLogToNote);
        }

        public void SendHtmlEmail(string sToKey, string sToEmail, ArrayList to, ArrayList cc, ArrayList bcc, string sSubject, string sBody, AttachmentList attachments,
            int iPriority, bool bIncludeBodyInNote, string sNoteText, bool bSaveInDocuments, bool bLogToNote)
        {
            SendToEntry(sToKey, sToEmail, to, cc, bcc, sSubject, sBody, true, attachments, iPriority, bIncludeBodyInNote, sNoteText, bSaveInDocuments, bLogToNote);
        }

        private void SendToAddresses(ArrayList to, ArrayList cc, ArrayList bcc, string subject, string body, bool html, AttachmentList attachments, int priority,
            bool includeBodyInNote, string noteText, bool saveInDocuments)
        {
            List<string> toList = Addresses(to), ccList = Addresses(cc), bccList = Addresses(bcc);
            Send(toList, ccList, bccList, subject, body, html, attachments, priority);
            if (string.IsNullOrEmpty(noteText) && !saveInDocuments)
                return;
            HashSet<string> entries = new HashSet<string>();
            foreach (string address in toList.Concat(ccList).Concat(bccList))
            {
                ArrayList keys = null;
                ReadAbEntryKeyListForEmailAddress(MailAddressOnly(address), ref keys);
                foreach (string key in keys)
                    entries.Add(key);
            }
            foreach (string key in entries)
                Record(key, toList, ccList, bccList, subject, body, html, attachments, priority, includeBodyInNote, noteText, saveInDocuments, !string.IsNullOrEmpty(noteText));
        }

        private void SendToEntry(string toKey, string toEmail, ArrayList to, ArrayList cc, ArrayList bcc, string subject, string body, bool html, AttachmentList attachments,
            int priority, bool includeBodyInNote, string noteText, bool saveInDocuments, bool logToNote)
        {
            if (string.IsNullOrEmpty(toKey) || Store.Read<MxAbObject>(toKey) == null)
                throw MxStore.NotFound(toKey);
            List<string> toList = Addresses(to);
            if (string.IsNullOrWhiteSpace(toEmail))
                toEmail = GetBestEmailAddress(toKey, true, true);
            if (string.IsNullOrWhiteSpace(toEmail))
                throw new MxException("The entry has no e-mail address.", "No address was given and the entry '" + toKey + "' has none.");
            toList.Insert(0, toEmail.Trim());
            List<string> ccList = Addresses(cc), bccList = Addresses(bcc);
            Send(toList, ccList, bccList, subject, body, html, attachments, priority);
            Record(toKey, toList, ccList, bccList, subject, body, html, attachments, priority, includeBodyInNote, noteText, saveInDocuments, logToNote);
        }

        private void Record(string entryKey, List<string> to, List<string> cc, List<string> bcc, string subject, string body, bool html, AttachmentList attachments,
            int priority, bool includeBodyInNote, string noteText, bool saveInDocuments, bool logToNote)
        {
            if (saveInDocuments)
                SaveEmailAsDocument(entryKey, DateTime.Now, UserAddress(CurrentUser()), string.Join(";", to), string.Join(";", cc), string.Join(";", bcc),
                    subject, body, html, attachments, priority, subject, "", "", false);
            if (logToNote)
                InsertEmailNote(entryKey, string.Join(";", to), string.Join(";", cc), string.Join(";", bcc), subject, body, includeBodyInNote, noteText, saveInDocuments);
        }

        /// <summary>
        /// Sends one message from the user through the configured mail server.
        /// </summary>
        private void Send(List<string> to, List<string> cc, List<string> bcc, string subject, string body, bool html, AttachmentList attachments, int priority)
        {
            User user = CurrentUser();
            string from = UserAddress(user);
            if (string.IsNullOrWhiteSpace(from))
                throw new MxException("You have no e-mail address.", "The user '" + Session.UserId + "' has no e-mail address to send from.");
            using (Mail.MailMessage message = BuildMessage(from, to, cc, bcc, subject, body, html, attachments, priority, true))
            using (Mail.SmtpClient client = BookMailClient() ?? MailClient())
            {
                try
                {
                    client.Send(message);
                }
                catch (Mail.SmtpException e)
                {
                    throw new MxException("The e-mail could not be sent.", e.Message + (e.InnerException == null ? "" : " " + e.InnerException.Message));
                }
                catch (InvalidOperationException e)
                {
                    throw new MxException("The e-mail could not be sent.", e.Message);
                }
            }
        }

        /// <summary>
        /// The client of the address book's mail server, the Employee portal's settings (MA_EMPLOYEE SmtpServer and
        /// SmtpServerPort, as WebAdmin's preferences save them), with the user's SMTP login when AuthenticationRequired
        /// is 1; null when the address book names none.
        /// </summary>
        private Mail.SmtpClient BookMailClient()
        {
            Dictionary<string, ConfigSetting> settings = new Dictionary<string, ConfigSetting>(StringComparer.OrdinalIgnoreCase);
            foreach (ConfigSetting setting in new ConfigSettingAccess(Session).ReadList(MxSearchString.MakeEQ("ApplicationCode", "MA_EMPLOYEE"), 0))
                if (string.IsNullOrEmpty(setting.TaskCode.Value) || string.Equals(setting.TaskCode.Value, Session.UserId, StringComparison.OrdinalIgnoreCase))
                    settings[(string.IsNullOrEmpty(setting.TaskCode.Value) ? "" : "user:") + setting.KeyCode.Value] = setting;
            ConfigSetting value;
            if (!settings.TryGetValue("SmtpServer", out value) || string.IsNullOrWhiteSpace(value.StringValue.Value))
                return null;
            Mail.SmtpClient client = new Mail.SmtpClient(value.StringValue.Value.Trim(), settings.TryGetValue("SmtpServerPort", out value) && value.IntegerValue.Value > 0 ? value.IntegerValue.Value : 25);
            ConfigSetting user, password;
            if (settings.TryGetValue("AuthenticationRequired", out value) && value.IntegerValue.Value == 1 && settings.TryGetValue("user:SmtpUserId", out user))
                client.Credentials = new NetworkCredential(user.StringValue.Value, settings.TryGetValue("user:SmtpPassword", out password) ? password.StringValue.Value : "");
            return client;
        }

        /// <summary>
        /// The client of the configured mail server; MxException when none is configured.
        /// </summary>
        internal static Mail.SmtpClient MailClient()
        {
            string host = Environment.GetEnvironmentVariable("VALRARIA_SMTP_SERVER");
            if (string.IsNullOrEmpty(host))
                host = ConfigurationManager.AppSettings["SmtpServer"];
            if (string.IsNullOrWhiteSpace(host))
            {
                Mail.SmtpClient configured = new Mail.SmtpClient();
                if (!string.IsNullOrEmpty(configured.Host) || configured.DeliveryMethod != Mail.SmtpDeliveryMethod.Network)
                    return configured;
                configured.Dispose();
                throw new MxException("No mail server is configured.", "Set the appSetting SmtpServer to the host of the mail server.");
            }
            string portText = Environment.GetEnvironmentVariable("VALRARIA_SMTP_PORT");
            if (string.IsNullOrEmpty(portText))
                portText = ConfigurationManager.AppSettings["SmtpServerPort"];
            int port = 25;
            if (!string.IsNullOrEmpty(portText) && (!int.TryParse(portText, NumberStyles.None, CultureInfo.InvariantCulture, out port) || port < 1 || port > 65535))
                throw new MxException("Invalid mail server port.", "'" + portText + "' is not a port number.");
            return new Mail.SmtpClient(host.Trim(), port);
        }

        private static Mail.MailMessage BuildMessage(string from, IEnumerable<string> to, IEnumerable<string> cc, IEnumerable<string> bcc, string subject, string body,
            bool html, AttachmentList attachments, int priority, bool needRecipient)
        {
            Mail.MailMessage message = new Mail.MailMessage();
            try
            {
                message.From = ParseAddress(from);
                foreach (string address in to)
                    message.To.Add(ParseAddress(address));
                foreach (string address in cc)
                    message.CC.Add(ParseAddress(address));
                foreach (string address in bcc)
                    message.Bcc.Add(ParseAddress(address));
                if (needRecipient && message.To.Count + message.CC.Count + message.Bcc.Count == 0)
                    throw new MxException("The e-mail has no recipient.", "No To, Cc or Bcc address was given.");
                message.Subject = subject ?? "";
                message.Body = body ?? "";
                message.IsBodyHtml = html;
                message.BodyEncoding = Encoding.UTF8;
                message.SubjectEncoding = Encoding.UTF8;
                message.Priority = priority >= 2 ? Mail.MailPriority.High : priority <= 0 ? Mail.MailPriority.Low : Mail.MailPriority.Normal;
                if (attachments != null)
                    foreach (Attachment attachment in attachments)
                        message.Attachments.Add(new Mail.Attachment(new MemoryStream(attachment.Data.ToArray()),
                            DocumentAccess.PlainFileName(attachment.Filename.Value) ?? "attachment"));
                return message;
            }
            catch
            {
                message.Dispose();
                throw;
            }
        }

        /// <summary>
        /// The message as an .eml file, written by the mail client to a pickup folder.
        /// </summary>
        private static byte[] WriteMessage(Mail.MailMessage message)
        {
            string folder = Path.Combine(Path.GetTempPath(), "valraria-mail-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                using (Mail.SmtpClient writer = new Mail.SmtpClient())
                {
                    writer.DeliveryMethod = Mail.SmtpDeliveryMethod.SpecifiedPickupDirectory;
                    writer.PickupDirectoryLocation = folder;
                    writer.Send(message);
                }
                string file = Directory.GetFiles(folder).FirstOrDefault();
                if (file == null)
                    throw new MxException("The e-mail could not be saved.", "The mail client wrote no message.");
                return File.ReadAllBytes(file);
            }
            catch (Mail.SmtpException e)
            {
                throw new MxException("The e-mail could not be saved.", e.Message);
            }
            finally
            {
                try { Directory.Delete(folder, true); } catch (IOException) { }
            }
        }

        private static Mail.MailAddress ParseAddress(string address)
        {
            try
            {
                return new Mail.MailAddress(address.Trim());
            }
            catch (FormatException)
            {
                throw new MxException("Invalid e-mail address.", "'" + address + "' is not an e-mail address.");
            }
            catch (ArgumentException)
            {
                throw new MxException("Invalid e-mail address.", "The address is empty.");
            }
        }

        private static string MailAddressOnly(string address)
        {
            return ParseAddress(address).Address;
        }

        private static List<string> Addresses(ArrayList list)
        {
            List<string> addresses = new List<string>();
            if (list != null)
                foreach (object item in list)
                    if (item != null && item.ToString().Trim().Length > 0)
                        addresses.Add(item.ToString().Trim());
            return addresses;
        }

        private static List<string> SplitAddresses(string addresses)
        {
            return (addresses ?? "").Split(new char[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(a => a.Trim()).Where(a => a.Length > 0).ToList();
        }

        private User CurrentUser()
        {
            User user = Session.ReadActingUser();   // a portal login acts as the web user
            if (user == null)
                throw MxStore.NotFound(Session.UserKey);
            return user;
        }

        private static string UserAddress(User user)
        {
            string address = (user.Details.EmailAddress.Value ?? "").Trim();
            if (address.Length == 0)
                return address;
            string name = ((user.Details.FirstName.Value ?? "") + " " + (user.Details.LastName.Value ?? "")).Trim();
            return name.Length == 0 ? address : "\"" + name.Replace("\"", "") + "\" <" + address + ">";
        }

        #endregion
    }
}
