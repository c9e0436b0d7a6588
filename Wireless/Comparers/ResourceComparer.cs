/*
 * Casts both items to AppMember and compares display names with the invariant culture, so the
 * order does not change with the request's culture.
 */
using System.Collections;
using Valraria.Data;

namespace Valraria.Wireless.Comparers
{
    // Compare resources by name in ascending order
    public class ResourceComparer : IComparer
    {
        public int Compare(object x, object y) 
        {
            AppMember xItem = (AppMember) x;
            AppMember yItem = (AppMember) y;
            
            return Comparer.DefaultInvariant.Compare(xItem.DisplayName, yItem.DisplayName);
        }
    }    
}
