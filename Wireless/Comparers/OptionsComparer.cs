/*
 * Casts both arguments to Option and returns the culture-invariant comparison of their display
 * values, so null values sort before any other.
 */
using System.Collections;
using Valraria.Data;

namespace Valraria.Wireless.Comparers
{
	// Compare options by display value in ascending order
    public class OptionsComparer : IComparer
    {
        public int Compare(object x, object y) 
        {
            Option xItem = (Option) x;
            Option yItem = (Option) y;
            
            return Comparer.DefaultInvariant.Compare(xItem.DisplayValue, yItem.DisplayValue);
        }
    }
}
