using Valraria.Data;

namespace Valraria.Employee.StaticClasses
{
	/// <summary>
	/// The dialogs' script helpers: the same helpers as the external portal's
	/// (External/StaticClasses/Javascript.cs, compiled here too).
	/// </summary>
	public class JavaScript : Valraria.External.StaticClasses.JavaScript
	{
	}

	/// <summary>
	/// The portal's image URLs under the name the dialogs use.
	/// </summary>
	public class Images : Valraria.Employee.Images
	{
	}
}

namespace Valraria.Employee.Dialogs.TabbedDialogs
{
	/// <summary>
	/// The dialogs' open/close/alert script helpers: the same as the external portal's
	/// (Valraria.Web/External/Dialogs/TabbedDialogs/jscript.cs, compiled here too).
	/// </summary>
	public class jscript : Valraria.External.Dialogs.TabbedDialogs.jscript
	{
	}
}

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
	/// <summary>The strategy dialogs' session state (the external portal's StrategySession).</summary>
	public partial class StrategySession : Valraria.External.Dialogs.TabbedDialogs.Tabs.StrategySession
	{
	}
}

namespace Valraria.External
{
	/// <summary>
	/// What the external portal's StrategySession (compiled here for the strategy dialogs) throws when
	/// the opportunity has no scheduled strategy; the external portal's own is in its GlobalData.cs,
	/// which needs that portal's preferences and images.
	/// </summary>
	public class NoStrategyScheduledException : System.Exception
	{
	}
}

namespace Valraria.Employee.Dialogs
{
	/// <summary>
	/// A text of the string tables for the dialogs' script: renders the variable Name (a JSS_ name) holding the text
	/// of Key, JavaScript-encoded (empty when the session has ended).
	/// </summary>
	public class DialogString : System.Web.UI.Control
	{
		public string Name { get; set; }
		public string Key { get; set; }

		protected override void Render(System.Web.UI.HtmlTextWriter writer)
		{
			RenvaZa.StrResourceMgr strings = Context.Session["StringResourceManager"] as RenvaZa.StrResourceMgr;
			writer.Write("<script type=\"text/javascript\">var " + Name + " = '"
				+ (strings == null ? "" : System.Web.HttpUtility.JavaScriptStringEncode(strings.GetString(-1, Key))) + "';</script>");
		}
	}
}
