/*
 * Sorts members by display name in ascending culture-invariant order; arguments that are not
 * AppMember instances make the casts throw.
 */
using System.Collections;
using Valraria.Data;

namespace Valraria.Wireless.Comparers
{
    public class LocationComparer : IComparer
    {
        public int Compare(object x, object y) 
        {
            AppMember xItem = (AppMember) x;
            AppMember yItem = (AppMember) y;
                        
            return Comparer.DefaultInvariant.Compare(xItem.DisplayName, yItem.DisplayName);
        }
    }    
}
