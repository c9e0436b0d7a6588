using System;
using System.Collections;
using Valraria.External;

namespace Valraria.External.Dialogs.AdvSearch
{
    public class UdfComparer : IComparer
    {
        public int Compare(Object x, Object y)
        {
            MaxField fx = (MaxField)x;
            MaxField fy = (MaxField)y;
            // If both fields lack a sort index, they are compared by label; an empty sort index
            // sorts before any other.
            if (fx.SortIndex.Length == 0 && fy.SortIndex.Length == 0)
            {
                return Comparer.DefaultInvariant.Compare(fx.Label, fy.Label);
            }
            return Comparer.DefaultInvariant.Compare(fx.SortIndex, fy.SortIndex);
        }
    }
}
