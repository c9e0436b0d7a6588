using System;

namespace Valraria.Employee
{
	public partial class MaxData
	{
		/// <summary>
		/// The user's next calendar slot as "y-M-d H:mm:ss": the time now at the user's offset from UTC
		/// (in hours), moved up to the next whole interval of the calendar (a whole hour when it has none).
		/// </summary>
		public static string Date2StringNextHour(int intervalMinutes, double timeZoneOffset)
		{
			if (intervalMinutes <= 0)
				intervalMinutes = 60;
			DateTime now = DateTime.UtcNow.AddHours(timeZoneOffset);
			DateTime day = now.Date;
			int minutes = (int)(now - day).TotalMinutes;
			DateTime next = day.AddMinutes((minutes / intervalMinutes + 1) * intervalMinutes);
			return next.Year + "-" + next.Month + "-" + next.Day + " " + next.Hour + ":" + next.Minute.ToString("00") + ":00";
		}
	}
}
