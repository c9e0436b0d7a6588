using System;
using Valraria.Data;

namespace Valraria.Employee
{
	public partial class Search
	{
		/// <summary>The field's value contains the text (the address-book notes tab's "show all").</summary>
		public static String LIKE(String field, String value)
		{
			return MxSearchString.MakeLIKE(field, value ?? "");
		}
	}
}
