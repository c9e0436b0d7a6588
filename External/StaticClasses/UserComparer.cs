/*
 * Orders Option objects: an empty FieldValue sorts first, a DisplayValue starting with [ sorts
 * last, and the rest compare DisplayValue with the invariant culture. Emptiness is judged by
 * FieldValue, ordering by DisplayValue.
 */
using System;
using System.Collections;
using System.Web.UI;

using Valraria.Data;


namespace Valraria.External.StaticClasses
{
	public class UserComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			Option x1 = (Option)x;
			Option x2 = (Option)y;

			try
			{
				// --None-- always first
				if(x1.FieldValue == "" && x2.FieldValue != "")	   
				{	
					return (-1);
				}

				if(x2.FieldValue == "" && x1.FieldValue != "")
				{
					return (1);
				}
     
				if(x1.DisplayValue.StartsWith("[") && (!x2.DisplayValue.StartsWith("[")))
				{
					return (1);
				}

				if(x2.DisplayValue.StartsWith("[") && (!x1.DisplayValue.StartsWith("[")))
				{
					return (-1);
				}

				return (Comparer.DefaultInvariant.Compare(x1.DisplayValue, x2.DisplayValue));
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
	}

}
