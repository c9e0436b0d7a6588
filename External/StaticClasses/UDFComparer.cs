/*
 * Orders UdfDefinition objects by folder plus field name. An empty combined name sorts first,
 * names starting with [ sort last, and the rest compare with the invariant culture. Because the
 * two parts are concatenated, folder A with field B equals folder AB with no field.
 */
using System;
using System.Collections;
using Valraria.Data;
using RenvaZa;

namespace Valraria.External.StaticClasses
{
	public class UDFComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			Valraria.Data.UdfDefinition udf1 = (UdfDefinition) x;
			Valraria.Data.UdfDefinition udf2 = (UdfDefinition) y;

			try
			{
				string withFolder1 = udf1.Folder + udf1.FieldName;
				string withFolder2 = udf2.Folder + udf2.FieldName;

				// --None-- always first
				if(withFolder1 == "" && withFolder2 != "")	   
				{	
					return (-1);
				}

				if(withFolder2 == "" && withFolder1 != "")
				{
					return (1);
				}
     
				if(withFolder1.StartsWith("[") && (!withFolder2.StartsWith("[")))
				{
					return (1);
				}
				
				if(withFolder2.StartsWith("[") && (!withFolder1.StartsWith("[")))
				{
					return (-1);
				}

				return (Comparer.DefaultInvariant.Compare(withFolder1, withFolder2));
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
	}
}
