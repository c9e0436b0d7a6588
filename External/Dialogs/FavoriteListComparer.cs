/*
 * Sorts favorite lists alphabetically by display name with the invariant culture; the untyped
 * overload casts both arguments and hands them to the typed one.
 */
using System;
using System.Collections;
using Valraria.Data;

namespace Valraria.External.Dialogs
{
    public class FavoriteListComparer : IComparer
    {
        public int Compare(Object x, Object y)
        {
            return Compare((FavoriteList)x, (FavoriteList)y);
        }
        public int Compare(FavoriteList x, FavoriteList y)
        {
            return Comparer.DefaultInvariant.Compare(x.DisplayName, y.DisplayName);
        }
    }
}
