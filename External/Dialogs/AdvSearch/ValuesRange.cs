/*
 * Holds a from/to pair of values and returns them single-quoted, or unquoted through the NonQuoted
 * properties. DisplayString joins the pair with TO for display, and ValueString joins it with |
 * for storage.
 */
using System;


namespace Valraria.External.Dialogs.AdvSearch
{
	public class ValuesRange
	{
		private object _from;
		private object _to;
		public const string DisplaySeparator = " TO ";
		public const char ValueSeparator  = '|';

		public object From 
		{ 
			get { return Quote (_from.ToString()); }
			set { _from = value; }
		}

		public object To   
		{ 
			get { return Quote (_to.ToString());   }
			set { _to = value;   }
		} 

		public object NonQuotedFrom
		{
			get { return Unquote (_from.ToString()); }
		}

		public object NonQuotedTo
		{
			get { return Unquote (_to.ToString()); }
		}

		public ValuesRange (object _From, object _To)
		{
			From	= _From;
			To		= _To;
		}
		/// <summary>
		/// abc becomes 'abc'; text that is empty or already quoted at both ends is returned
		/// unchanged.
		/// </summary>
		private string Quote (string text)
		{
			if (text.Length > 0) 
			{
				if (text.Substring (0,1) == "'" && text.Substring (text.Length - 1,1) == "'")
				{
					return text;
				}
				return "'" + text + "'";
			}
			else return "";
		}

		private string Unquote (string text)
		{
			if (text.Length > 0) 
			{
				if (text.Substring (0,1) == "'" && text.Substring (text.Length - 1,1) == "'")
				{
					return text.Substring (1, text.Length - 2);
				}
				return text;
			}
			else return text;
		}
		/// <summary>
		/// A To of '' unquotes to empty, so it counts as not set.
		/// </summary>
		public bool IsToSet()
		{
			return NonQuotedTo.ToString() != "";
		}
		
		public string DisplayString()
		{
			if (IsToSet())
			{
				return From.ToString() + DisplaySeparator + To.ToString();
			}
			else
			{
				return From.ToString();
			}
		}

		public string ValueString()
		{
			if (IsToSet())
			{
				return From.ToString() + ValueSeparator + To.ToString();
			}
			else
			{
				return From.ToString();
			}
		}

		/// <summary>
		/// Reverses ValueString: '1'|'5' gives From '1' and To '5'. Only the first | splits, and
		/// with no | the To value is empty.
		/// </summary>
		public void ResolveValue(string valueString)
		{
			string[] ranges = valueString.Split(new char[] { ValueSeparator }, 2);
			if (ranges.Length > 1)
			{
				From = ranges[0];
				To = ranges[1];
			}
			else
			{
				From = ranges[0];
				To = "";
			}
		}
	}
}
