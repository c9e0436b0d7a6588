/*
 * Orders ColumnSetup objects by their Name values with the culture-invariant default comparer. The
 * untyped overload casts its arguments, so objects of any other type throw.
 */
namespace Valraria.External.Dialogs
{
	using System.Collections;
	using Valraria.Data;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	public class ColumnSetupComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			return Compare ((ColumnSetup)x, (ColumnSetup)y);
		}

		public int Compare(ColumnSetup x, ColumnSetup y)
		{
			return Comparer.DefaultInvariant.Compare(x.Name.Value, y.Name.Value);
		}
	}
}
