using System.Collections;
using Valraria.Data;

namespace Valraria.Wireless.Comparers
{
	// Compare options by display value
    public class OptionsComparerByDisplayValueDesc : IComparer
    {
        /// <summary>
        /// Despite the class name, this compares in ascending order, exactly like OptionsComparer.
        /// </summary>
        public int Compare(object x, object y) 
        {
            Option xItem = (Option) x;
            Option yItem = (Option) y;
            
            return Comparer.DefaultInvariant.Compare(xItem.DisplayValue, yItem.DisplayValue);
        }
    }
}
