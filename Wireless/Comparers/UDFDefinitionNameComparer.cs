/*
 * Orders user-defined field definitions purely by field name in culture-invariant order, with no
 * special placement for empty or bracketed names.
 */
using System.Collections;
using Valraria.Data;

namespace Valraria.Wireless.Comparers
{
    public class UDFDefinitionNameComparer : IComparer
    {
        public int Compare(object x, object y) 
        {
            UdfDefinition xItem = (UdfDefinition) x;
            UdfDefinition yItem = (UdfDefinition) y;
            
            return Comparer.DefaultInvariant.Compare(xItem.FieldName, yItem.FieldName);
        }
    }    
}
