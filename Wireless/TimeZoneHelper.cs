/*
 * Reads alarms and user time-zone offsets through UserAccess while keeping a per-session cache of
 * UTC offsets, a NameValueCollection stored under one session key and handed to each read. A user
 * without a stored offset gets the server's offset instead.
 */
using System;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using System.Web.UI.MobileControls;
using System.Data;
using System.Web.Security;
using Valraria.Data;
using Valraria.Wireless.DetailsOutput;

namespace Valraria.Wireless
{
	public class TimeZoneHelper
	{
		#region Constants and variables
		private const string SessionKey = "__TimeZoneUserOffset__";
		/// <summary>
		/// Computed once, at type initialization, from the server's offset at that moment.
		/// </summary>
		public static double ServerUtcOffset = System.TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).TotalHours;
		#endregion
		
		public static DataTable ReadAlarms(UserAccess ua, string userKey, Page caller)
		{
			NameValueCollection utcOffsetCache = null;
			bool useSessionCache = CheckTimeZoneEnabled();
			if(useSessionCache) 
			{
				if(caller.Session[SessionKey] != null)
					utcOffsetCache = (NameValueCollection)caller.Session[SessionKey];
				else
					utcOffsetCache = new NameValueCollection();
			}
			
			// The collection is written back so a newly created cache survives for later requests.
			DataTable ret = ua.ReadAlarms(userKey, utcOffsetCache);
			if(useSessionCache) 
				caller.Session[SessionKey] = utcOffsetCache;

			return ret;
		}

		public static double GetTimeZoneOffset(UserAccess ua, string userKey, Page caller)
		{
			NameValueCollection utcOffsetCache = null;
			bool useSessionCache = CheckTimeZoneEnabled();
			if(useSessionCache) 
			{
				if(caller.Session[SessionKey] != null)
					utcOffsetCache = (NameValueCollection)caller.Session[SessionKey];
				else
					utcOffsetCache = new NameValueCollection();
			}
			
			double ret = ua.ReadUtcOffset(userKey, utcOffsetCache);
			if(useSessionCache) 
				caller.Session[SessionKey] = utcOffsetCache;
      
			// Convert.ToInt32 rounds to the nearest integer, halves to even, so 5.5 is compared as
			// 6.
			if(Convert.ToInt32(ret) == User.UtcOffsetNullValue)
				return ServerUtcOffset;
			else
				return ret;
		}

		public static bool CheckTimeZoneEnabled()
		{
			return true;
		}
	}
}
