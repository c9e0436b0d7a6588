using System.Text;
using System.Web;
using RenvaZa;

/// <summary>
/// Declares the portal's strings for the pages' scripts: each pair names a script variable and the
/// string-table key whose text (from the string manager) it holds. (The Employee portal has its own
/// copy in its assembly.)
/// </summary>
public class JSStringBuilder
{
	private readonly string[,] pairs;
	private readonly StrResourceMgr strResMgr;

	/// <summary>
	/// The request the strings are written for; the current one when not set.
	/// </summary>
	public HttpContext CurrentContext;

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
			sb.Append("var ").Append(pairs[i, 0]).Append(" = ").Append(HttpUtility.JavaScriptStringEncode(text, true)).Append(";\n");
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
		HttpContext context = CurrentContext ?? HttpContext.Current;
		if (context != null && context.Session != null)
			context.Session["__JSSTRINGS__"] = GetGeneratedString(strResMgr, false);
	}
}
