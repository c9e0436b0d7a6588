/*
 * Orders favorite lists by display name, culture-invariantly; the object overload casts both
 * arguments and delegates to the typed overload.
 */
using System.Collections;
using Valraria.Data;

namespace Valraria.Wireless.Comparers
{
    public class FavoriteListComparer : IComparer
    {
        public int Compare(object x, object y) 
        {
            return Compare((FavoriteList) x, (FavoriteList) y);
        }

        public int Compare(FavoriteList x, FavoriteList y)
        {
            return Comparer.DefaultInvariant.Compare(x.DisplayName, y.DisplayName);
        }
    }    
}
