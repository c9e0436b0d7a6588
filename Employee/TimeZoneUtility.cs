/*
 * Caches the current user's offset in hours as a string under the session key
 * "timeZoneOffsetHours" and uses it to convert times. RefreshTimeZoneOffset must run first; until
 * then, or after any failure, the offset reads as 0.
 */
using System;
using System.Web;
using Valraria.Data;
using RenvaZa;

namespace Valraria.Employee
{
    public class TimeZoneUtility
    {        
        public static void RefreshTimeZoneOffset(UserAccess ua, string currentUserKey, System.Web.UI.Page page)
        {
            double offsetValue;
            try 
            {
                offsetValue = TimeZoneHelper.GetTimeZoneOffset(ua, currentUserKey, page);
            }
            catch (System.Exception) 
            {
                offsetValue = 0;
            }
            page.Session["timeZoneOffsetHours"] = offsetValue.ToString();
        }

        public static double GetTimeZoneOffset(System.Web.UI.Page page)
        {
            double offset = 0;
            try
            {
                offset = (double)(double.Parse(page.Session["timeZoneOffsetHours"].ToString()));
            }
            catch (System.Exception)
            {
                offset = 0;
            }
            return offset;
        }

        public static DateTime ApplyTimeZoneOffset(DateTime dt, System.Web.UI.Page page)
        {
            double offset = GetTimeZoneOffset(page);
            // Converts to UTC first, treating an unspecified kind as server local time, then adds
            // the user offset: 15:00 UTC with an offset of -5 gives 10:00.
            return dt.ToUniversalTime().AddHours(offset);
        }

        public static DateTime ApplyReverseTimeZoneOffset(DateTime dt, System.Web.UI.Page page)
        {
            double userOffset = GetTimeZoneOffset(page);
            double serverOffset = System.TimeZone.CurrentTimeZone.GetUtcOffset(System.DateTime.Now).TotalHours;
            // Maps a user's time to server time: a server offset of +1 and a user offset of -5
            // give +6 hours, so 10:00 becomes 16:00.
            double realOffset = serverOffset - userOffset;
            return dt.AddHours(realOffset);
        }
    }
}
