// What the e-mail dialogs name and the first commit lacks (group Email): the kinds of parameters the send
// e-mail dialog is opened with, and the logging details helper, which the Wireless portal's file holds
// (compiled here by Dialogs.Email.targets) under its own namespace.
global using LoggingDetailHelper = Valraria.Wireless.LoggingDetailHelper;

using System;
using System.IO;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace Valraria.Employee
{
	public partial class ImapUtility
	{
		/// <summary>A new message ID, unique, fit for a folder name.</summary>
		public static string GetNewMessageId()
		{
			return Guid.NewGuid().ToString("N");
		}

		/// <summary>
		/// The folder of the message being written (the files it will carry go under it): the message's
		/// folder in the session's temporary folder of the web root, made when missing. messageFolder holds
		/// the message's ID; a new one is given when it holds none.
		/// </summary>
		public static string GetMessageFolderPath(ref HtmlInputHidden messageFolder, Page page)
		{
			if (page.Session["TempFolder"] == null)
				page.Session["TempFolder"] = @"Temp\" + page.Session.SessionID + @"\";
			if (string.IsNullOrEmpty(messageFolder.Value))
				messageFolder.Value = GetNewMessageId();
			string path = page.Request.PhysicalApplicationPath + page.Session["TempFolder"] + messageFolder.Value + @"\";
			Directory.CreateDirectory(path);
			return path;
		}

		/// <summary>
		/// A message folder path handed back by the browser (GetMessageFolderPath's, kept in a page's field or
		/// address): refused unless it lies in the session's temporary folder, where GetMessageFolderPath makes it.
		/// </summary>
		public static string CheckMessageFolderPath(string path, Page page)
		{
			if (!Path.GetFullPath(path).StartsWith(Path.GetFullPath(SessionVars.GetTempFolder(page.Session, page)), StringComparison.Ordinal))
				throw new UnauthorizedAccessException();
			return path;
		}

		/// <summary>Whether recipients' addresses are checked before a message is sent ("1", the default, in the session).</summary>
		public static bool GetValidateRecipientAddresses(Page page)
		{
			return SessionString(page, "ValidateRecipientAddresses") != "0";
		}
	}
}

namespace Valraria.Employee.StaticClasses.Email
{
	/// <summary>
	/// What the send e-mail dialog was given: an entry key, the selected entries, an address taken from
	/// a text selection, or the entry of the detail window.
	/// </summary>
	public enum EmailParameterType
	{
		EntryKey,
		MultipleEntries,
		TextSelection,
		DetailEntry
	}
}
