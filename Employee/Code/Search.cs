using System;
using Valraria.Data;

namespace Valraria.Employee
{
	/// <summary>
	/// The portal's search strings, built by the data library's MxSearchString; an empty operand
	/// of AND or OR drops out.
	/// </summary>
	public partial class Search
	{
		public static String AND(String a, String b)
		{
			if (a == null || 0 == a.Length)
				return b;
			if (b == null || 0 == b.Length)
				return a;
			return MxSearchString.MakeAND(a, b);
		}

		public static String OR(String a, String b)
		{
			if (a == null || 0 == a.Length)
				return b;
			if (b == null || 0 == b.Length)
				return a;
			return MxSearchString.MakeOR(a, b);
		}

		public static String EQ(String field, String value)
		{
			return MxSearchString.MakeEQ(field, value ?? "");
		}

		public static String NEQ(String field, String value)
		{
			return MxSearchString.MakeNEQ(field, value ?? "");
		}

		public static String KEY(String key)
		{
			return MxSearchString.MakeKEY(key ?? "");
		}

		public static String RANGE(String field, String from, String to)
		{
			return MxSearchString.MakeRANGE(field, from ?? "", to ?? "");
		}
			/// <summary>
		/// The first LIST(a, b, …) of a search string as KEY terms: OR(KEY("a"),KEY("b")), or
		/// KEY("a") for one key; text outside its parentheses is dropped.
		/// </summary>
		public static string FakeListKeyword(string searchString)
		{
			return FakeListKeyword(searchString, false);
		}

		/// <summary>
		/// As FakeListKeyword(searchString); with unquote the keys lose the quotes around them.
		/// </summary>
		public static string FakeListKeyword(string searchString, bool unquote)
		{
			if (searchString == null)
				return string.Empty;
			int startInd = searchString.IndexOf("LIST");
			// Skip occurrences that sit inside a quoted value (odd number of quotes before them).
			while (startInd != -1 && searchString.Substring(0, startInd).Split('"').Length % 2 == 0)
				startInd = searchString.IndexOf("LIST", startInd + 1);
			if (startInd == -1)
				return searchString;
			startInd = searchString.IndexOf("(", startInd) + 1;
			int finInd = searchString.IndexOf(")", startInd);
			if (startInd == 0 || finInd == -1)
				return searchString;
			string[] values = searchString.Substring(startInd, finInd - startInd).Replace(" ", "").Split(',');
			string[] keys = new string[values.Length];
			for (int i = 0; i < values.Length; i++)
				keys[i] = KEY(unquote ? values[i].Trim('"') : values[i]);
			if (keys.Length == 1)
				return keys[0];
			return "OR(" + string.Join(",", keys) + ")";
		}

		/// <summary>
		/// The search string with each LIST(…) naming every key once, in first-seen order.
		/// </summary>
		public static string OptimizeLIST(string searchString)
		{
			if (searchString == null)
				return string.Empty;
			System.Text.StringBuilder result = new System.Text.StringBuilder();
			int at = 0, list;
			while ((list = searchString.IndexOf("LIST(", at, StringComparison.Ordinal)) >= 0)
			{
				int open = list + 5;
				int close = searchString.IndexOf(")", open);
				if (close < 0)
					break;
				System.Collections.Generic.List<string> keys = new System.Collections.Generic.List<string>();
				foreach (string key in searchString.Substring(open, close - open).Split(','))
					if (key.Trim().Length > 0 && !keys.Contains(key.Trim()))
						keys.Add(key.Trim());
				result.Append(searchString, at, open - at).Append(string.Join(",", keys.ToArray())).Append(')');
				at = close + 1;
			}
			return result.Append(searchString.Substring(at)).ToString();
		}
	}
}
