using System;
using System.Text.RegularExpressions;
using System.Web;
using Dart.PowerTCP.Mail;

namespace Valraria.Employee
{
	/// <summary>
	/// What the appointment dialog reads of a selected mail: whether its body is HTML, the body as text.
	/// </summary>
	public partial class ImapUtility
	{
		/// <summary>Whether the message, or one of its simple parts, is HTML.</summary>
		public static bool IsMessageHtml(MessageStream message)
		{
			if (message.Type == "text/html")
				return true;
			foreach (MessagePartStream part in message.Parts.Simple)
				if (part.ContentType == "text/html")
					return true;
			return false;
		}

		/// <summary>The text of an HTML body: tags, scripts and styles dropped, entities decoded.</summary>
		public static string StripHtml(string html)
		{
			string text = Regex.Replace(html ?? "", @"<(script|style)[^>]*>.*?</\1\s*>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			text = Regex.Replace(text, @"<br\s*/?>|</p\s*>", "\r\n", RegexOptions.IgnoreCase);
			text = Regex.Replace(text, @"<[^>]*>", "");
			return HttpUtility.HtmlDecode(text).Trim();
		}

		/// <summary>The body of the message: its text after the header lines.</summary>
		public static string GetMessageText(MessageStream message)
		{
			string whole = message.ToString();
			int crlf = whole.IndexOf("\r\n\r\n", StringComparison.Ordinal);
			return crlf < 0 ? "" : whole.Substring(crlf + 4);
		}
	}
}
