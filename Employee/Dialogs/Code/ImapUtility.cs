using System;
using System.Web.UI;

namespace Valraria.Employee
{
	/// <summary>
	/// The e-mail setting the preferences dialog reads besides those the portal's pages read.
	/// </summary>
	public partial class ImapUtility
	{
		public static string GetSmtpUserId(Page page) { return SessionString(page, "SmtpUserId"); }
	}
}
