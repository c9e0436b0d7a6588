/*
 * Turns a named date choice into a RANGE filter string over the field given to Init. The public
 * CreateFilterRange picks start and end dates, and every path except "All" ends in the private
 * DateTime overload. That overload formats both dates as yyyy-MM-dd, stores them in the session,
 * echoes the filter into the response as an HTML comment and returns it. Outside task mode each
 * range starts at 1900-01-01 and ends on the chosen day. In task mode ranges are single days or
 * Sunday-to-Saturday weeks. A custom bound left empty reuses the one stored by an earlier call.
 */
namespace Valraria.External
{
	using System;
    using System.Web;
    using System.Web.UI;
	using System.Web.UI.WebControls;
	using Valraria.Data;

	/// <summary>
	/// All state is held in thread-static fields, so each request keeps its own while it runs, and
	/// Init must be called before each use.
	/// </summary>
	public class DateRange
	{
		public DateRange()
		{
		}

        /// <summary>
        /// Must run before CreateFilterRange; only page and DateFormat are checked there.
        /// </summary>
        public static void Init(Page Page, string FieldName, bool isForTasks, string dateFormat)
        {
            page = Page;
            fieldName = FieldName;
            IsForTasks = isForTasks;
            DateFormat = dateFormat;

        }

		public static string CreateFilterRange(string SelectedValue, string CustomStart, string CustomEnd)
		{
            if (page == null)
            {
                throw new Exception("DateRange: Set page first.");
            }
            if (DateFormat == null)
            {
                throw new Exception("DateRange: Set DateFormat first.");
            }

			if(!IsForTasks)
			{
				switch(SelectedValue)
				{
					// Only this case and the next three refresh startDateFmted and endDateFmted,
					// in DateFormat.
					case "Tomorrow":
						DateRange.startDateFmted = DateTime.Parse("1900-01-01").ToString(DateFormat);
						DateRange.endDateFmted = DateTime.Today.AddDays(1).ToString(DateFormat);
						return CreateFilterRange(DateTime.Parse("1900-01-01"), DateTime.Today.AddDays(1));
						
					case "Yesterday":
						DateRange.startDateFmted = DateTime.Parse("1900-01-01").ToString(DateFormat);
						DateRange.endDateFmted = DateTime.Today.AddDays(-1).ToString(DateFormat);
						return CreateFilterRange(DateTime.Parse("1900-01-01"), DateTime.Today.AddDays(-1));

					case "ThisWeek":
						DateRange.startDateFmted = DateTime.Parse("1900-01-01").ToString(DateFormat);
						DateRange.endDateFmted = LastDayOfWeek(DateTime.Today).ToString(DateFormat);						return CreateFilterRange(DateTime.Parse("1900-01-01"), LastDayOfWeek(DateTime.Today));
					
					case "NextWeek":
						DateRange.startDateFmted = DateTime.Parse("1900-01-01").ToString(DateFormat);
						DateRange.endDateFmted = LastDayOfWeek(DateTime.Today.AddDays(7)).ToString(DateFormat);
						return CreateFilterRange(DateTime.Parse("1900-01-01"), LastDayOfWeek(DateTime.Today.AddDays(7)));
						
					case "Custom":
						// In this mode a null bound throws. An empty one falls back to the session
						// value, and if that is missing too it becomes today.
						if(CustomStart == null || CustomEnd == null)
						{
							throw new Exception("DateRange: Custom date range not set. CustomStart or CustomEnd is null.");
						}
						if(CustomStart == "")
						{
							CustomStart = (string)page.Session["StartDateOfFilterRange"];
						}
                        if (CustomEnd == "")
						{
                            CustomEnd = (string)page.Session["EndDateOfFilterRange"];
						}
						return CreateFilterRange(CustomStart, CustomEnd);
						
					case "Today":
						//first day to today
						return CreateFilterRange(DateTime.Parse("1900-01-01"), DateTime.Today);

					// Leaves the session and the response untouched.
					case "All":
						return "";
						
					// Any other value, including null, acts like Today.
					default:
						return CreateFilterRange(DateTime.Parse("1900-01-01"), DateTime.Today);
				}
			}
			else
			{
				// Unknown values drop out of this switch to the single-day filter for today below.
				switch(SelectedValue)
				{
									
					case "Tomorrow":
						return CreateFilterRange(DateTime.Today.AddDays(1));
						
					case "Yesterday":
						return CreateFilterRange(DateTime.Today.AddDays(-1));

					case "ThisWeek":
						return CreateFilterRange(FirstDayOfWeek(DateTime.Today), LastDayOfWeek(DateTime.Today));
					
					case "NextWeek":
						return CreateFilterRange(FirstDayOfWeek(DateTime.Today.AddDays(7)), LastDayOfWeek(DateTime.Today.AddDays(7)));
						
					case "Custom":
						// Bounds still missing after the session fallback count as today.
						if(CustomStart == "")
						{
							CustomStart = (string)page.Session["StartDateOfFilterRange"];
						}
                        if (CustomEnd == "")
						{
                            CustomEnd = (string)page.Session["EndDateOfFilterRange"];
						}
						return CreateFilterRange(CustomStart, CustomEnd);
						
					case "Today":
						return CreateFilterRange(DateTime.Today);					
				}
			}
			return CreateFilterRange(DateTime.Today);
		}

		private static string CreateFilterRange(DateTime StartDate)
		{
			return CreateFilterRange(StartDate,StartDate);
		}

		/// <summary>
		/// Strings are parsed with DateTime.Parse under the current culture, so an unreadable date
		/// throws FormatException.
		/// </summary>
		private static string CreateFilterRange(string StartDate, string EndDate)
		{
			return CreateFilterRange(StartDate == null ? DateTime.Today : DateTime.Parse(StartDate), EndDate == null ? DateTime.Today : DateTime.Parse(EndDate));
		}

		private static string CreateFilterRange(DateTime StartDate, DateTime EndDate)
		{
			//sample syntax
			//RANGE(DateTime, "2002-01-01", "2002-02-03")
			string filter = "RANGE(" + fieldName + ", ";

			// Always yyyy-MM-dd, whatever DateFormat says; DateFormat only shapes startDateFmted
			// and endDateFmted.
			string strStart = StartDate.ToString("yyyy-MM-dd");
			string strEnd = EndDate.ToString("yyyy-MM-dd");
			
            // Session.Add overwrites earlier values, so each call becomes the fallback for a later
            // Custom choice with an empty bound.
            page.Session.Add("StartDateOfFilterRange", StartDate.ToString("yyyy-MM-dd"));
            page.Session.Add("EndDateOfFilterRange", EndDate.ToString("yyyy-MM-dd"));
            
            filter+=   "\"" + strStart + "\", ";
			filter+=   "\"" + strEnd + "\") ";

            // Runs for every filter built, so each call adds one comment to the page output.
            page.Response.Write("<!-- " + filter + " --> ");
			return filter;
		}

		private static DateTime FirstDayOfWeek(DateTime aDay)
		{
			DateTime day = aDay;
			
			// Walks back to Sunday: a Wednesday gives the Sunday three days earlier, and a Sunday
			// gives itself.
			while(day.DayOfWeek != DayOfWeek.Sunday)
			{
				day = day.AddDays(-1);
			}

			return day;
		}

		/// <summary>
		/// Saturday of the same week, found as the Sunday from above plus six days.
		/// </summary>
		private static DateTime LastDayOfWeek(DateTime aDay)
		{
			return FirstDayOfWeek(aDay).AddDays(6);
		}

        // No initializers: a thread-static initializer runs once, on the thread that first uses
        // the class, and would clear what that request had just set.
        [ThreadStatic] public static Page page;
		[ThreadStatic] public static string startDateFmted;
		[ThreadStatic] public static string endDateFmted;
		[ThreadStatic] public static string fieldName;
		[ThreadStatic] public static bool IsForTasks;
		[ThreadStatic] public static string DateFormat;
	}
}
