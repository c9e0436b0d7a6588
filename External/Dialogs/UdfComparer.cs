using System;
using System.Collections;

namespace Valraria.External.Dialogs
{
	/// <summary>
	/// Fields without a SortIndex come first, sorted by Label; fields with one follow, sorted by
	/// SortIndex. SortIndex is compared as text, so "10" sorts before "9".
	/// </summary>
	public class UdfComparer : IComparer  
	{
		public int Compare ( Object x, Object y )
		{
			MaxField udf1 = (MaxField) x;
			MaxField udf2 = (MaxField) y;

			if (udf1.SortIndex.Length == 0 && udf2.SortIndex.Length == 0)
			{
				return Comparer.DefaultInvariant.Compare(udf1.Label, udf2.Label);
			}
			else
			{
				return Comparer.DefaultInvariant.Compare(udf1.SortIndex, udf2.SortIndex);
			}
		}
	}
}
