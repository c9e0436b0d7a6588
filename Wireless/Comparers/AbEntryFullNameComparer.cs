/*
 * Orders address book entries alphabetically by the value of their full name, using
 * culture-invariant comparison for non-generic sorts.
 */
using System.Collections;
using Valraria.Data;

namespace Valraria.Wireless.Comparers
{
    public class AbEntryFullNameComparer : IComparer
    {
        public int Compare(object x, object y) 
        {
            AbEntry xItem = (AbEntry) x;
            AbEntry yItem = (AbEntry) y;
            
            return Comparer.DefaultInvariant.Compare(xItem.FullName.Value, yItem.FullName.Value);
        }
    }    
}
