/*
 * Wraps client script in a script element and appends it as a literal control at the end of the
 * page's controls. The dialog helpers call the client function openDialog or window.close and
 * escape string arguments through JsString. Script passes its text through unescaped.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Valraria.External.Dialogs.TabbedDialogs
{
	public class jscript 
	{
		public jscript()
		{
		}

		public static void openDialog (Page page, string Url, int Width, int Height)
		{
			OutputScript (page, string.Format ("openDialog(\"{0}\", {1}, {2})", JsString(Url), Width, Height) );
		}

		public static void openDialogAndThen (Page page, string Url, int Width, int Height, string ThenCode)
		{
			// ThenCode is inserted raw after the call and can read the dialog's return value as
			// dlgResult.
			OutputScript (page, string.Format ("var dlgResult=openDialog(\"{0}\", {1}, {2}); {3};", JsString(Url), Width, Height, ThenCode) );
		}

		public static void closeDialog (Page page)
		{
			OutputScript (page, "window.close();");
		}
		
		public static void alert (Page page, string message)
		{
			// Line breaks become spaces before escaping, so the alert shows a single line.
			message = message.Replace ("\r\n"," ");
			message = message.Replace ("\n"," ");
			OutputScript (page, "alert(\"" + JsString(message) + "\");");
		}
		public static void closeDialog (Page page, string result)
		{
			OutputScript (page, string.Format ("window.returnValue=\"{0}\";window.close();", JsString(result)) );
		}

		private static string JsString (string s)
		{
			if (s == null) return "";
			return s.Replace ("\\", "\\\\").Replace ("\"", "\\\"").Replace ("'", "\\'")
				.Replace ("\r", "\\r").Replace ("\n", "\\n")
				.Replace ("<", "\\u003C").Replace (">", "\\u003E");
		}

		private static void Output (Page page, string s)
		{
			page.Controls.Add (new LiteralControl(s));
		}

		private static void OutputScript (Page page, string s)
		{
			Output (page, "<script>" + s + "</script>");
		}

		public static void Script (Page page, string s)
		{
			OutputScript(page, s);
		}
	}
}
