using System;
using System.Collections;
using Valraria.Data;

namespace Valraria.Employee.Comparers
{
	/// <summary>
	/// Favorite lists by display name (the shared RenvaZa comparer).
	/// </summary>
	public class FavoriteListComparer : RenvaZa.Comparers.FavoriteListComparer
	{
	}

	/// <summary>
	/// E-mail templates by description, ignoring case.
	/// </summary>
	public class TemplateDocumentComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			return Comparer.DefaultInvariant.Compare(((TemplateDocument)x).Description.Value.ToLower(), ((TemplateDocument)y).Description.Value.ToLower());
		}
	}
}

namespace Valraria.Employee.Comparers
{
	/// <summary>
	/// Table items by their sort value (the shared RenvaZa comparer).
	/// </summary>
	public class UdfSetupTableItemComparer : RenvaZa.Comparers.UdfSetupTableItemComparer
	{
	}
}

namespace Valraria.Employee.Comparers
{
	/// <summary>Search fields by label.</summary>
	public class MaxFieldComparerByName : IComparer
	{
		public int Compare(object x, object y)
		{
			return Comparer.DefaultInvariant.Compare(((MaxField)x).Label, ((MaxField)y).Label);
		}
	}

	/// <summary>User-defined search fields by their sort value, then by label.</summary>
	public class MaxFieldUDFComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			MaxField one = (MaxField)x;
			MaxField two = (MaxField)y;
			int bySortIndex = Comparer.DefaultInvariant.Compare(one.SortIndex, two.SortIndex);
			return bySortIndex != 0 ? bySortIndex : Comparer.DefaultInvariant.Compare(one.Label, two.Label);
		}
	}
}
