/*
 * Sort comparers for the non-generic IComparer interface, as taken by ArrayList.Sort or
 * Array.Sort. Each one casts both arguments to a single record type, so a list holding other types
 * throws InvalidCastException. Each then hands the chosen fields to Comparer.DefaultInvariant,
 * which orders strings culture-invariantly and puts null before any other value. Descending orders
 * come from passing the two values in swapped order, not from negating the result.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Valraria.Data;

namespace Valraria.External.Comparers
{
	public class OptionsComparer : IComparer
	{
		/// <summary>
		/// Orders options alphabetically by DisplayValue.
		/// </summary>
		public int Compare(object x, object y) 
		{ 
			Option firstOption = (Option)x;
			Option secondOption = (Option)y;

			return System.Collections.Comparer.DefaultInvariant.Compare(firstOption.DisplayValue, secondOption.DisplayValue); 
		} 
	}

	public class OpportunityStepComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			OpportunityStep firstStep = (OpportunityStep)x;
			OpportunityStep secondStep = (OpportunityStep)y;

			return System.Collections.Comparer.DefaultInvariant.Compare(firstStep.Order.Value, secondStep.Order.Value);
		}
	}

	public class StandingComparerDesc : IComparer
	{
		public int Compare(object x, object y)
		{
			OpportunityStanding firstStanding = (OpportunityStanding)x;
			OpportunityStanding secondStanding = (OpportunityStanding)y;

			// The arguments are swapped, so higher Score values sort first.
			return System.Collections.Comparer.DefaultInvariant.Compare(secondStanding.Score.Value, firstStanding.Score.Value);
		}
	}

	public class UserComparer : IComparer  
	{
		/// <summary>
		/// Three-tier order: options with an empty FieldValue come first, then ordinary display
		/// values alphabetically, then display values starting with "[" last.
		/// </summary>
		public int Compare(object x, object y)  
		{
			Option firstOption = (Option)x;
			Option secondOption = (Option)y;

			try  
			{   if(firstOption.FieldValue == "" && secondOption.FieldValue != "")
					return -1;

				if(secondOption.FieldValue == "" && firstOption.FieldValue != "")
					return 1;

				// "[Admin]" against "Brown" returns 1, which puts the bracketed name after the
				// plain one; when both start with "[" they fall through to the alphabetical
				// compare.
				if(firstOption.DisplayValue.StartsWith("[") && !secondOption.DisplayValue.StartsWith("["))				
				{	return 1;
				}
			
				if(secondOption.DisplayValue.StartsWith("[") && !firstOption.DisplayValue.StartsWith("["))				
				{	return -1;
				}

				return System.Collections.Comparer.DefaultInvariant.Compare(firstOption.DisplayValue, secondOption.DisplayValue);
			}  
			catch(Exception ex)   
			{    
				throw ex;
			}  
		} 
	}

	public class UDFComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			UdfDefinition firstUDF = (UdfDefinition)x;
			UdfDefinition secondUDF = (UdfDefinition)y;

			// Orders definitions by AlternateSortValue rather than by key or label.
			return System.Collections.Comparer.DefaultInvariant.Compare(firstUDF.AlternateSortValue, secondUDF.AlternateSortValue);
		}
	}

	/// <summary>
	/// Fields without a SortIndex come first, ordered by label; fields with one follow, ordered by
	/// SortIndex.
	/// </summary>
	public class UDFComparerByLabel : IComparer
	{
		public int Compare(object x, object y)
		{
			MaxField firstUDF = (MaxField)x;
			MaxField secondUDF = (MaxField)y;

			// Labels are compared only when both fields lack a SortIndex; an empty SortIndex
			// sorts before any other, keeping the order consistent.
			if(firstUDF.SortIndex.Length == 0 && secondUDF.SortIndex.Length == 0)
				return System.Collections.Comparer.DefaultInvariant.Compare(firstUDF.Label, secondUDF.Label);
			else
				return System.Collections.Comparer.DefaultInvariant.Compare(firstUDF.SortIndex, secondUDF.SortIndex);
		}
	}

	public class UDFComparerByKey : IComparer
	{
		public int Compare(object x, object y)
		{
			UdfDefinition firstUDF = (UdfDefinition)x;
			UdfDefinition secondUDF = (UdfDefinition)y;

			return System.Collections.Comparer.DefaultInvariant.Compare(firstUDF.Key, secondUDF.Key);
		}
	}



	public class UDFItemComparerBySortIndex : IComparer
	{
		public int Compare(object x, object y)
		{
			Option firstOption = (Option)x;
			Option secondOption = (Option)y;

			try
			{
				return System.Collections.Comparer.DefaultInvariant.Compare(firstOption.AlternateSortValue, secondOption.AlternateSortValue);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
	}
	public class TaskComparer : IComparer
	{
		public int Compare(object x, object y) 
		{
			return Compare((Task)x, (Task)y);
		}
	
		private int Compare(Task x, Task y)
		{
			// Each DateTime.Value string is parsed with the current culture on every comparison,
			// and a value DateTime.Parse cannot read throws FormatException out of the sort.
			// Comparing Ticks puts the earliest instant first.
			return System.Collections.Comparer.DefaultInvariant.Compare(DateTime.Parse(x.DateTime.Value).Ticks, 
				DateTime.Parse(y.DateTime.Value).Ticks);
		}
	}
	public class ApptComparer : IComparer
	{
		public int Compare(object x, object y) 
		{
			return Compare((Appointment)x, (Appointment)y);
		}
	
		private int Compare(Appointment x, Appointment y)
		{
			// Same chronological ordering as TaskComparer, applied to appointments.
			return System.Collections.Comparer.DefaultInvariant.Compare(DateTime.Parse(x.DateTime.Value).Ticks, 
				DateTime.Parse(y.DateTime.Value).Ticks);
		}
	}

	public class AnnouncementsComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			Option firstOption = (Option)x;
			Option secondOption = (Option)y;

			// Swapped arguments give descending AlternateSortValue, so the highest value is listed
			// first.
			return System.Collections.Comparer.DefaultInvariant.Compare(secondOption.AlternateSortValue, firstOption.AlternateSortValue);
		}
	}

	public class ColumnSetupComparer : IComparer
	{
		public int Compare(object x, object y) 
		{ 
			return Compare((ColumnSetup)x, (ColumnSetup)y);
		} 

		/// <summary>
		/// Typed overload that can also be called directly; the object overload only casts and
		/// forwards here.
		/// </summary>
		public int Compare(ColumnSetup x, ColumnSetup y)
		{
			return System.Collections.Comparer.DefaultInvariant.Compare(x.Name.Value, y.Name.Value);
		}
	}


	public class FavoriteListComparer : IComparer
	{
		public int Compare(object x, object y) 
		{ 
			return Compare((FavoriteList)x, (FavoriteList)y);
		} 

		public int Compare(FavoriteList x, FavoriteList y)
		{
			return System.Collections.Comparer.DefaultInvariant.Compare(x.DisplayName, y.DisplayName);
		}
	}
}
