using System;
using System.Globalization;
using System.Text;
using System.Web;
using System.Web.UI;
using RenvaZa;

/// <summary>
/// Declares the portal's strings for the pages' scripts: each pair names a script variable and
/// the string-table key whose text (from the string manager) it holds.
/// </summary>
public class JSStringBuilder
{
	private readonly string[,] pairs;
	private readonly StrResourceMgr strResMgr;

	public JSStringBuilder(string[,] pairs)
	{
		this.pairs = pairs;
	}

	public JSStringBuilder(StrResourceMgr strResMgr)
	{
		this.pairs = new string[0, 2];
		this.strResMgr = strResMgr;
	}

	/// <summary>
	/// "var NAME = "text";" for each pair, inside a script element when enclose is set.
	/// </summary>
	public string GetGeneratedString(StrResourceMgr mgr, bool enclose)
	{
		StringBuilder sb = new StringBuilder();
		if (enclose)
			sb.Append("<script type=\"text/javascript\">\n");
		for (int i = 0; i < pairs.GetLength(0); i++)
		{
			string text = mgr != null ? mgr.GetString(-1, pairs[i, 1]) : pairs[i, 1];
			sb.Append("var ").Append(pairs[i, 0]).Append(" = ").Append(Quote(text)).Append(";\n");
		}
		if (enclose)
			sb.Append("</script>\n");
		return sb.ToString();
	}

	/// <summary>
	/// Keeps the declarations in the session, for the pages of this login.
	/// </summary>
	public void WriteJSStrings()
	{
		HttpContext context = HttpContext.Current;
		if (context != null && context.Session != null)
			context.Session["__JSSTRINGS__"] = GetGeneratedString(strResMgr, false);
	}

	/// <summary>
	/// Declares the month and day names of the current culture for the calendar scripts.
	/// </summary>
	public void WriteCalendarStrings(Page page)
	{
		DateTimeFormatInfo dtf = CultureInfo.CurrentCulture.DateTimeFormat;
		StringBuilder sb = new StringBuilder("<script type=\"text/javascript\">\n");
		sb.Append("var CAL_MONTHS = [");
		for (int i = 0; i < 12; i++)
			sb.Append(i > 0 ? "," : "").Append(Quote(dtf.MonthNames[i]));
		sb.Append("];\nvar CAL_DAYS = [");
		for (int i = 0; i < 7; i++)
			sb.Append(i > 0 ? "," : "").Append(Quote(dtf.AbbreviatedDayNames[i]));
		sb.Append("];\n</script>\n");
		page.ClientScript.RegisterClientScriptBlock(typeof(JSStringBuilder), "__CALENDAR_STRINGS__", sb.ToString());
	}

	private static string Quote(string s)
	{
		return "\"" + (s ?? "").Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n").Replace("</", "<\\/") + "\"";
	}
}
