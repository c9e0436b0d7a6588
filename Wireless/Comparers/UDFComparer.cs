/*
 * Orders user-defined field definitions by field name in three bands: empty names first, then
 * other names in culture-invariant order, then names starting with "["; for example "", "Region"
 * and "[Total]" sort in that order.
 */
using System;
using System.Collections;
using Valraria.Data;

namespace Valraria.Wireless.Comparers
{
    public class UDFComparer : IComparer
    {
        public int Compare(object x, object y) 
        {
            UdfDefinition xItem = (UdfDefinition) x;
            UdfDefinition yItem = (UdfDefinition) y;
            
	    try 
            {
	      if ((xItem.FieldName == "") && (yItem.FieldName != "")) 
	      {
		return -1;
	      }
	      if ((yItem.FieldName == "") && (xItem.FieldName != "")) 
	      {
		return 1;
	      }
	      // Reached only when both names are empty or both are non-empty.
	      if ((xItem.FieldName.StartsWith("[")) && (!yItem.FieldName.StartsWith("[")))
	      {
		return 1;
	      }
	      if ((yItem.FieldName.StartsWith("[")) && (!xItem.FieldName.StartsWith("[")))
	      {
		return -1;
	      }
	      return Comparer.DefaultInvariant.Compare(xItem.FieldName, yItem.FieldName);
	    }
	    catch (Exception e)
	    {
		throw e;
            }
        }
    }
}
