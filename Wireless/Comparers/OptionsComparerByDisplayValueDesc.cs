using System.Collections;
using Valraria.Data;

namespace Valraria.Wireless.Comparers
{
	// Compare options by display value
    public class OptionsComparerByDisplayValueDesc : IComparer
    {
        /// <summary>
        /// Compares in descending order, the reverse of OptionsComparer.
        /// </summary>
        public int Compare(object x, object y) 
        {
            Option xItem = (Option) x;
            Option yItem = (Option) y;
            
            return Comparer.DefaultInvariant.Compare(yItem.DisplayValue, xItem.DisplayValue);
        }
    }
}
