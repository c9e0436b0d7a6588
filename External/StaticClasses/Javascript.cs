/*
 * Adds small client scripts to a page. Closing the window, with or without a return value, is
 * registered as a startup script. Focus, select and default-button code is appended to the page as
 * literal controls. The caption methods write an HTML-encoded title element straight into the
 * response.
 */
using System;
using System.Web;
using System.Web.UI;

namespace Valraria.External.StaticClasses
{
	public class JavaScript
	{
		/// <summary>
		/// to close current window
		/// </summary>
		public static void CloseWindow(System.Web.UI.Page page)
		{
			// Both overloads use the key closeWindow, and ASP.NET keeps only the first script
			// registered under a key in a request.
			page.RegisterStartupScript("closeWindow",
				SessionVars.ScriptEnclose("window.close();"));
		}
		/// <summary>
		/// to close window and pass return value
		/// </summary>
		public static void CloseWindow(System.Web.UI.Page page, String retValue)
		{
			page.RegisterStartupScript("closeWindow",
				SessionVars.ScriptEnclose(
				"window.returnValue=\"" + JsString(retValue) + "\"; window.close();"));
		}

		private static string JsString(string s)
		{
			if (s == null) return "";
			return s.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("'", "\\'")
				.Replace("\r", "\\r").Replace("\n", "\\n")
				.Replace("<", "\\u003C").Replace(">", "\\u003E");
		}

		public static void SetFocusOn(Page page, string setFocusOn)
		{
			if (setFocusOn != "")
			{
				// Calls a client-side setFocus function, which the page must define; an empty id
				// adds nothing.
				page.Controls.Add (new LiteralControl (SessionVars.ScriptEnclose(string.Format ("setFocus('{0}');", JsString(setFocusOn)))));
			}
		}
		public static void SelectContent (Page page, string sTextBoxClientID)
		{
			if (sTextBoxClientID != string.Empty)
			{
				page.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose (string.Format ("try {{ document.getElementById (\"{0}\").select();}} catch(e){{}}", JsString(sTextBoxClientID)))));
			}
		}
		/// <summary>
		/// writes the application caption within the title tag
		/// </summary>
		public static void AppCaption(Page page, string Caption)
		{
			page.Response.Write(string.Format ("<title>Valraria External Portal [{0}] - [{1}]</title>", HttpUtility.HtmlEncode(Convert.ToString(page.Session ["WorkspaceName"])), HttpUtility.HtmlEncode(Caption)));
		}		

		public static void DialogCaption(Page page, string Caption)
		{
			page.Response.Write(string.Format ("<title>{0}</title>", HttpUtility.HtmlEncode(Caption)));
		}		

		public static void SetDefaultButton(Page page, string ControlID)
		{
			page.Controls.Add (new LiteralControl(SessionVars.ScriptEnclose(string.Format ("submitButton = document.getElementById (\"{0}\" );", JsString(ControlID)))));
		}
	}
}
