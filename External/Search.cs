/*
 * Builds query strings in a prefix form such as AND(EQ("a","1"),...) and keeps the last search
 * text for a user. Comparison helpers quote their operands, while AND and OR nest already built
 * expressions unquoted and drop empty sides. Saving and loading go through the session first and a
 * per-user cookie second; both expect a logged-in User in the session.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;

namespace Valraria.External
{
	public class Search
	{
		const String CookiesName = "EMPPCookies";

		public Search()
		{
		}

		/// <summary>
		/// Change actual value of Last text search in Cookies and
		/// sets correspond variable "LastAbSearchText" in Session
		/// to give availability to print this search further in other pages
		/// </summary>
		public static void SaveLastSearch( Page parent, String SearchString )
		{
			System.Web.SessionState.HttpSessionState Session = parent.Session;
			System.Web.HttpResponse Response = parent.Response;

			// Keyed by user id inside one cookie, so each user keeps a separate entry; the cookie
			// expires a year from today.
			string sLastAbEntryList = "lastAbEntryList_" + ((User)Session["loggedInUser"]).UserId.Value;
			HttpCookie cookie = Response.Cookies[CookiesName];
			cookie.Expires = DateTime.Today.AddYears(1);
			cookie.Path = "";
			cookie[sLastAbEntryList] = SearchString;

			Session.Add("lastSearchTextInSession", SearchString);
		}

		/// <summary>
		/// Load Last search value from cookies
		/// </summary>
		public static String LoadLastSearch( Page parent )
		{
			System.Web.SessionState.HttpSessionState Session = parent.Session;
			
			// Checking SESSION
			if (Session["lastSearchTextInSession"] != null)
			{
				// The session copy takes precedence, so the cookie is read only when this session
				// has saved nothing.
				return Session["lastSearchTextInSession"].ToString();
			}

			// Loading from COOKIES
			string sLastAbEntryList = "lastAbEntryList_" + ((User)Session["loggedInUser"]).UserId.Value;
			
			System.Web.HttpCookie cookie = parent.Request.Cookies[CookiesName];
			if (cookie != null && cookie[sLastAbEntryList] != null)
			{
				return cookie[sLastAbEntryList].ToString();
			}

			return "";
		}


		/// Search strings API
		public static String AND(String a, String b)
		{
			// Eliminate the AND when possible
			if (0 == a.Length)
			{
				// Example: AND("", x) returns x, and two empty sides give an empty string.
				return b;
			}
			else if (0 == b.Length) 
			{
				return a;
			}

			return Operation("AND", a, b, false);
		}

		public static String OR(String a, String b)
		{
			// Eliminate the OR when possible
			if (0 == a.Length)
			{
				return b;
			}
			else if (0 == b.Length) 
			{
				return a;
			}

			return Operation("OR", a, b, false);
		}

		public static String EQ(String a, String b)
		{
			return Operation("EQ", a, b, true);
		}

		public static String NEQ(String a, String b)
		{
			return Operation("NEQ", a, b, true);
		}

		public static String LIKE(String a, Object b)
		{
			// b is quoted here and again in Operation. Quote strips double quotes first, so
			// LIKE("Name", "Jo") still yields LIKE("Name","Jo").
			b = Quote(b);

			return Operation("LIKE", a, b, true);
		}

		public static String KEY(String a)
		{
			return Operation("KEY", a, true);
		}

    public static String RANGE(String field, String from, string to)
    {
      return Operation("RANGE", field, from, to, true);
    }

		/// <summary>
		/// A null second operand becomes an empty string, so EQ("a", null) yields EQ("a","").
		/// </summary>
		private static String Operation(String oper, String a, Object oB, bool CanQuote)
		{
			if(oB == null) oB = "";
			string b = oB.ToString();

			if(CanQuote)
			{
				a = Quote(a);
				b = Quote(b);
			}

			return oper.ToUpper() + "(" + a + "," + b + ")";
		}

    private static String Operation(String oper, String a, Object oB, Object oC, bool CanQuote)
    {
      if(oB == null) oB = "";
      string b = oB.ToString();
      if(oC == null) oC = "";
      string c = oC.ToString();
      if(CanQuote)
      {
        a = Quote(a);
        b = Quote(b);
        c = Quote(c);
      }

      return oper.ToUpper() + "(" + a + "," + b + "," + c + ")";
    }

		private static String Operation(String oper, Object oA, bool CanQuote)
		{
			if(oA == null) oA = "";
			string a = oA.ToString();

			if(CanQuote)
			{
				a = Quote(a);
			}

			return oper.ToUpper() + "(" + a + ")";
		}

		/// <summary>
		/// Removes embedded double quotes rather than escaping them, e.g. ab"c becomes "abc".
		/// </summary>
		private static String Quote(Object oA)
		{
			if(oA == null) oA = "";
			string a = oA.ToString();

			a = a.Replace("\"", "");
			return "\"" + a + "\"";
		}

		public static String GetLeadsSearchString(RadioButtonList rbList, String UserID)
		{
			String resultString = "";

			if (null == rbList || rbList.SelectedIndex < 0)
			{
				return "";
			}

			// Index 1, and any index above 3, leaves the result empty, meaning no restriction.
			// Index 3 also requires UserID as AccountManager.
			switch (rbList.SelectedIndex)
			{
				case 0:
					resultString = EQ("LeadStatus","0");  // Open Initial no restriction
					break;
				case 1:
					break;
				case 2:		// Open Running
					resultString = EQ("LeadStatus","1");
					break;
				case 3:		// My Open
					resultString = AND(EQ("LeadStatus","1"),EQ("AccountManager",UserID));
					break;
			}

			return resultString;
		}
		/// to fix listkeyword bug.
		public static string FakeListKeyword(string searchString)
		{
			// Rewrites the first LIST(...) found outside quotes into KEY terms: LIST(a, b) becomes
			// OR(KEY("a"),KEY("b")), and a single key gives just KEY("a"). The returned string
			// holds only this rewrite; text around the LIST call is not kept.
			int startInd = -1, finInd = -1;
			string strKeys = "" ; 
			string resultString = "";

			if (searchString == null) return string.Empty;

			startInd = searchString.IndexOf("LIST");
			// Skip occurrences that sit inside a quoted value (odd number of quotes before them).
			while (startInd != -1 && searchString.Substring(0, startInd).Split('"').Length % 2 == 0)
				startInd = searchString.IndexOf("LIST", startInd + 1);
			if (startInd == -1) return searchString;
			startInd = searchString.IndexOf("(",startInd)+1;
			finInd = searchString.IndexOf(")", startInd);
			// startInd is 0 when no ( follows, since -1 + 1 = 0; a missing bracket of either kind
			// returns the input unchanged.
			if (startInd == 0 || finInd == -1) return searchString;
			strKeys = searchString.Substring(startInd, finInd-startInd);

			// Spaces are removed everywhere in the list, including inside keys.
			strKeys = strKeys.Replace(" ","");

			string[] values = strKeys.Split(',');
			int len = values.Length;
			if ( len == 0) return "";
			if (len==1) return Search.KEY(values[0]);
			resultString = "OR(";
			for (int i=0;i<len;i++)
			{
				resultString +=Search.KEY(values[i]);
				if (i < len-1)
				{
					resultString +=",";
				}
			}
			resultString +=")";
			return resultString;
		}
	}

}
