using Valraria.Data;

namespace Valraria.Employee.StaticClasses
{
	/// <summary>
	/// The dialogs' script helpers: the same helpers as the external portal's
	/// (226_Valraria/src/Valraria/External/StaticClasses/Javascript.cs, compiled here too).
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
	/// (226_Valraria/src/Valraria/External/Dialogs/TabbedDialogs/jscript.cs, compiled here too).
	/// </summary>
	public class jscript : Valraria.External.Dialogs.TabbedDialogs.jscript
	{
	}
}
