using System;
using System.Web.UI;
using Valraria.Data;

namespace Valraria.Employee
{
	/// <summary>
	/// The e-mail settings of a login, kept in the session: the servers and folders the login
	/// page reads from the application's settings, and the user's own IMAP and SMTP credentials,
	/// stored as the user's ConfigSetting rows (ApplicationCode "MA_EMPLOYEE", TaskCode the user
	/// ID, KeyCode the credential's name).
	/// </summary>
	public partial class ImapUtility
	{
		private const string ApplicationCode = "MA_EMPLOYEE";
		private static readonly string[] ImapCredentials = { "ImapUserId", "ImapPassword" };
		private static readonly string[] SmtpCredentials = { "SmtpUserId", "SmtpPassword" };

		public static string GetImapServer(Page page) { return SessionString(page, "ImapServer"); }
		public static void SetImapServer(Page page, string value) { page.Session["ImapServer"] = value; }
		public static string GetImapUserId(Page page) { return SessionString(page, "ImapUserId"); }
		public static void SetImapUserId(Page page, string value) { page.Session["ImapUserId"] = value; }
		public static void SetImapPassword(Page page, string value) { page.Session["ImapPassword"] = value; }
		public static void SetSmtpUserId(Page page, string value) { page.Session["SmtpUserId"] = value; }
		public static void SetSmtpPassword(Page page, string value) { page.Session["SmtpPassword"] = value; }
		public static string GetImapSentItemsFolder(Page page) { return SessionString(page, "ImapSentItemsFolder"); }
		public static string GetImapDeletedItemsFolder(Page page) { return SessionString(page, "ImapDeletedItemsFolder"); }

		/// <summary>
		/// Whether the SMTP login is the IMAP one ("1", the default, in the session).
		/// </summary>
		public static bool GetImapSmtpCredentialsTheSame(Page page)
		{
			return SessionString(page, "ImapSmtpCredentialsTheSame") != "0";
		}

		/// <summary>
		/// Puts the logged-in user's stored IMAP and/or SMTP credentials in the session.
		/// </summary>
		public static void ReadEmailCredentialsFromDatabaseToSession(Page page, bool imap, bool smtp)
		{
			ConfigSettingAccess access = ConfigAccess(page);
			string userId = ((User)page.Session["loggedInUser"]).UserId.Value;
			foreach (ConfigSetting setting in access.ReadList(UserFilter(userId)))
			{
				string name = setting.KeyCode.Value;
				if ((imap && Array.IndexOf(ImapCredentials, name) >= 0) || (smtp && Array.IndexOf(SmtpCredentials, name) >= 0))
					page.Session[name] = setting.StringValue.Value;
			}
		}

		/// <summary>
		/// Stores the session's IMAP and/or SMTP credentials as the logged-in user's; with
		/// credentialsTheSame the SMTP ones are the IMAP ones.
		/// </summary>
		public static void WriteEmailCredentialsFromSessionToDatabase(Page page, bool imap, bool credentialsTheSame)
		{
			if (credentialsTheSame)
			{
				page.Session["SmtpUserId"] = SessionString(page, "ImapUserId");
				page.Session["SmtpPassword"] = SessionString(page, "ImapPassword");
			}
			ConfigSettingAccess access = ConfigAccess(page);
			string userId = ((User)page.Session["loggedInUser"]).UserId.Value;
			ConfigSettingList stored = access.ReadList(UserFilter(userId));
			string[] names = imap ? new string[] { "ImapUserId", "ImapPassword", "SmtpUserId", "SmtpPassword" } : SmtpCredentials;
			foreach (string name in names)
			{
				ConfigSetting setting = null;
				foreach (ConfigSetting s in stored)
					if (s.KeyCode.Value == name)
						setting = s;
				if (setting == null)
				{
					setting = new ConfigSetting();
					setting.ApplicationCode.Value = ApplicationCode;
					setting.TaskCode.Value = userId;
					setting.KeyCode.Value = name;
					setting.StringValue.Value = SessionString(page, name);
					access.Insert(setting);
				}
				else
				{
					setting.StringValue.Value = SessionString(page, name);
					access.Update(setting);
				}
			}
		}

		private static string UserFilter(string userId)
		{
			return Search.AND(Search.EQ("ApplicationCode", ApplicationCode), Search.EQ("TaskCode", userId));
		}

		private static ConfigSettingAccess ConfigAccess(Page page)
		{
			AddressBookMaster master = (AddressBookMaster)page.Session["maxAb"];
			return master.CreateConfigSettingAccess(page.Session["loginString"].ToString());
		}

		private static string SessionString(Page page, string name)
		{
			object value = page.Session[name];
			return value == null ? "" : value.ToString();
		}
	}
}
