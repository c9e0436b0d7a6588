/*
 * Resolves user time-zone offsets through UserAccess and passes it a per-session
 * NameValueCollection with each read. The collection is then written back to the session so later
 * calls reuse it. GetTimeZoneOffset falls back to the server's own offset when UserAccess returns
 * the null offset value. CheckTimeZoneEnabled returns true in every case, so the session
 * collection is always used.
 */
using System;
using System.Data;
using System.Web;
using System.Collections.Specialized;
using System.Web.UI;
using Valraria.Data;

namespace Valraria.Employee
{
	/// <summary>
	/// This helper class allows other programmers to easily
	/// deal with the TimeZone issues in their code. Basically,
	/// any function outside of this class that accesses
	/// timezone-dependent data except for now() should use this class.
	/// </summary>
	public class TimeZoneHelper
	{
		private const string SessionKey = "__TimeZoneUserOffset__";

		public TimeZoneHelper()
		{
		}

		public static DataTable ReadAlarms(UserAccess ua, string userKey, Page caller)
		{
			NameValueCollection userOffsetsFromUtc = null;
			bool timeZoneEnabled = TimeZoneHelper.CheckTimeZoneEnabled();
			if (timeZoneEnabled)
			{
				if (caller.Session[SessionKey] != null)
				{
					userOffsetsFromUtc = (NameValueCollection)caller.Session[SessionKey];
				}
				else
				{
					userOffsetsFromUtc = new NameValueCollection();
				}
			}
			DataTable data = ua.ReadAlarms(userKey, userOffsetsFromUtc);
			if (timeZoneEnabled)
			{
				caller.Session[SessionKey] = userOffsetsFromUtc;
			}
			return data;
		}

		public static double GetTimeZoneOffset(UserAccess ua, string userKey, Page caller)
		{
			NameValueCollection userOffsetsFromUtc = null;
			bool timeZoneEnabled = TimeZoneHelper.CheckTimeZoneEnabled();
			if (timeZoneEnabled)
			{
				if (caller.Session[SessionKey] != null)
				{
					userOffsetsFromUtc = (NameValueCollection)caller.Session[SessionKey];
				}
				else
				{
					userOffsetsFromUtc = new NameValueCollection();
				}
			}
			double offset = ua.ReadUtcOffset(userKey, userOffsetsFromUtc);
			if (timeZoneEnabled)
			{
				caller.Session[SessionKey] = userOffsetsFromUtc;
			}
			// Convert.ToInt32 rounds to the nearest integer before the comparison, so an offset of
			// 5.5 compares as 6.
			if (Convert.ToInt32(offset) == User.UtcOffsetNullValue)
			{
				return ServerUtcOffset;
			}
			return offset;
		}

		/// <summary>
		/// Set once, when the type is initialized, from the server's offset at that moment; later
		/// daylight-saving changes are not reflected.
		/// </summary>
		public static double ServerUtcOffset;

		static TimeZoneHelper()
		{
			TimeZoneHelper.ServerUtcOffset = System.TimeZone.CurrentTimeZone.GetUtcOffset(System.DateTime.Now).TotalHours;
		}

		public static bool CheckTimeZoneEnabled()
		{
			return true;
		}
	}
}
