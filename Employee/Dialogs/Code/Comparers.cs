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
