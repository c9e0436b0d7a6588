using System;
using Valraria.Data;

namespace Valraria.Wireless
{
	/// <summary>
	/// The portal's search strings, built by the data library's MxSearchString; empty operands of
	/// AND and OR drop out.
	/// </summary>
	public class Search
	{
		public static String AND(params String[] operands)
		{
			return MxSearchString.MakeAND(operands);
		}

		public static String OR(params String[] operands)
		{
			return MxSearchString.MakeOR(operands);
		}

		public static String EQ(String field, String value)
		{
			return MxSearchString.MakeEQ(field, value ?? "");
		}

		public static String NEQ(String field, String value)
		{
			return MxSearchString.MakeNEQ(field, value ?? "");
		}

		public static String LIKE(String field, String value)
		{
			return MxSearchString.MakeLIKE(field, value ?? "");
		}

		public static String KEY(String key)
		{
			return MxSearchString.MakeKEY(key);
		}

		public static String RANGE(String field, String from, String to)
		{
			return MxSearchString.MakeRANGE(field, from ?? "", to ?? "");
		}
	}
}
