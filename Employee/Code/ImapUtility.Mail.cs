using System;
using System.Collections;
using System.Globalization;
using System.Web.UI;
using Dart.PowerTCP.Mail;
using RenvaZa;

namespace Valraria.Employee
{
	/// <summary>
	/// The session's IMAP connection (to the ImapServer the session names, as its ImapUserId),
	/// and what the e-mail pages look up through it.
	/// </summary>
	public partial class ImapUtility
	{
		private const string ConnectionSessionKey = "ImapConnection";

		/// <summary>
		/// The session's connection when it is still open; else null.
		/// </summary>
		public static Imap GetExistingImapConnection(Page page)
		{
			Imap imap = page.Session[ConnectionSessionKey] as Imap;
			return imap != null && imap.Connected ? imap : null;
		}

		/// <summary>
		/// The session's open connection, or a new one logged in with the session's settings and
		/// credentials; null (with errorMsg saying why) when none can be made.
		/// </summary>
		public static Imap GetImapConnection(Page page, StrResourceMgr strResMgr, ref string errorMsg)
		{
			Imap imap = GetExistingImapConnection(page);
			if (imap != null)
				return imap;
			string server = GetImapServer(page);
			if (server.Length == 0 || GetImapUserId(page).Length == 0)
			{
				errorMsg = strResMgr.GetString(-1, "MSG_EMAIL_NO_SERVER_OR_USER");
				return null;
			}
			imap = new Imap();
			try
			{
				int port;
				if (!int.TryParse(SessionString(page, "ImapServerPort"), out port))
					port = 143;
				imap.Connect(server, port, SessionString(page, "ImapSecurityString") == "IMPLICIT");
				ImapResponse login = imap.Login(GetImapUserId(page), SessionString(page, "ImapPassword"));
				if (login.Status != ImapStatus.Ok)
				{
					imap.Close();
					errorMsg = strResMgr.GetString(-1, "MSG_EMAIL_LOGIN_FAILED") + " " + login.Text;
					return null;
				}
			}
			catch (Exception ex)
			{
				imap.Close();
				errorMsg = ex.Message;
				return null;
			}
			page.Session[ConnectionSessionKey] = imap;
			return imap;
		}

		/// <summary>
		/// The mailbox of that full name (searched through the tree, read from the server); with
		/// select, it becomes the current one.
		/// </summary>
		public static Mailbox FindMailbox(Imap imap, string fullName, bool select)
		{
			imap.Mailboxes.Refresh();
			Mailbox found = Find(imap.Mailboxes, fullName);
			if (found != null && select)
				imap.Examine(found.FullName);
			return found;
		}

		private static Mailbox Find(MailboxCollection boxes, string fullName)
		{
			foreach (Mailbox box in boxes)
			{
				if (string.Compare(box.FullName, fullName, true) == 0)
					return box;
				box.Mailboxes.Refresh();
				Mailbox inner = Find(box.Mailboxes, fullName);
				if (inner != null)
					return inner;
			}
			return null;
		}

		/// <summary>
		/// The message of that UID; null when the mailbox has none.
		/// </summary>
		public static ImapMessage FindImapMessageInCollection(ImapMessageCollection messages, string uid, Page page)
		{
			foreach (ImapMessage message in messages)
				if (message.Uid == uid)
					return message;
			return null;
		}

		/// <summary>
		/// When the message was sent (its Date header) in the user's time zone; its internal
		/// date's day when it has none that reads.
		/// </summary>
		public static DateTime GetMessageReceivedDate(MessageStream message, Page page)
		{
			DateTimeOffset sent;
			string date = message.Header.Get("Date");
			int paren = date.IndexOf('(');
			if (paren > 0)
				date = date.Substring(0, paren).Trim();
			if (DateTimeOffset.TryParse(date, CultureInfo.InvariantCulture, DateTimeStyles.None, out sent)
				|| DateTimeOffset.TryParseExact(date, new[] { "ddd, d MMM yyyy HH:mm:ss zzz", "d MMM yyyy HH:mm:ss zzz", "ddd, d MMM yyyy HH:mm zzz" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out sent))
				return TimeZoneUtility.ApplyTimeZoneOffset(sent.LocalDateTime, page);
			return DateTime.MinValue;
		}

		/// <summary>
		/// Today's times as a short time; other days as a short date and time.
		/// </summary>
		public static string GetFriendlyDateTimeString(DateTime dt)
		{
			if (dt.Date == DateTime.Today)
				return dt.ToShortTimeString();
			return dt.ToShortDateString() + " " + dt.ToShortTimeString();
		}

		/// <summary>
		/// The folder icon of a mailbox (the inbox, sent and deleted items have their own).
		/// </summary>
		public static string GetMailboxImageTag(Page page, Mailbox box, int size)
		{
			string icon = "folder";
			if (string.Compare(box.FullName, "INBOX", true) == 0)
				icon = "inbox";
			else if (string.Compare(box.FullName, GetImapSentItemsFolder(page), true) == 0)
				icon = "sent";
			else if (string.Compare(box.FullName, GetImapDeletedItemsFolder(page), true) == 0)
				icon = "deleted";
			return "<img border=\"0\" align=\"absmiddle\" src=\"../Images/Email/" + icon + size + ".gif\" />";
		}

		/// <summary>
		/// The current mailbox's messages that match the e-mail page's last criteria (the
		/// session's "emailWindowImapCriteria").
		/// </summary>
		public static ImapMessage[] RunLastSearchOnCurrentMailboxAndGetRough(Page page)
		{
			string errorMsg = "";
			Imap imap = GetImapConnection(page, (StrResourceMgr)page.Session["StringResourceManager"], ref errorMsg);
			if (imap == null || imap.CurrentMailbox == null)
				return new ImapMessage[0];
			ArrayList criteria = page.Session["emailWindowImapCriteria"] as ArrayList ?? new ArrayList();
			return imap.Search(criteria);
		}
	}
}
