/*
 * Gathers per-record counts for a mobile address-book view and holds small shared helpers for the
 * wireless pages. EntryStats keeps the data master, the login string and the user's rights from
 * construction, and each Count overload fills its public EntryCounts object. The overloads for
 * entries, cases and opportunities go through CommonCount for note, document, task, appointment
 * and UDF totals, while the appointment and task overloads only set ParentTypeName. A count of -1
 * marks data the user has no read right for. Common formats dates, times and currency with the
 * current culture and caches the short-date preference in session state, and Logger writes to the
 * Windows event log only when the DoDebug setting is "true".
 */
using System;
using Valraria.Data;

namespace Valraria.Wireless
{
	/// <summary>
	/// Summary description for EntryStats.
	/// </summary>
	public class EntryStats
	{
		private Valraria.Data.AddressBookMaster abMaster;
		private string loginString;
		private Valraria.Data.User currentUser;
		/// <summary>
		/// Either supplied by the first constructor or read on the first CommonCount that needs it,
		/// then reused for every later count on this instance, whatever key is passed.
		/// </summary>
		private Valraria.Data.UdfDefinitionList udfDefList;
		/// <summary>
		/// Result object filled by the Count overloads; it is created once per instance, and each
		/// call overwrites or adds to its fields.
		/// </summary>
		public EntryCounts Counts;
		private Valraria.Data.User.RightsClass rights;



		public EntryStats(Valraria.Data.AddressBookMaster Master, string LoginString, Valraria.Data.User CurrentUser, Valraria.Data.UdfDefinitionList EntryUdfDefList)
		{
			abMaster = Master;
			loginString = LoginString;
			currentUser = CurrentUser;
			rights = currentUser.Rights;
			udfDefList = EntryUdfDefList;
			Counts = new EntryCounts();
		}


		public EntryStats(Valraria.Data.AddressBookMaster Master, string LoginString, Valraria.Data.User CurrentUser)
		{
			abMaster = Master;
			loginString = LoginString;
			currentUser = CurrentUser;
			rights = currentUser.Rights;
			udfDefList = null;
			Counts = new EntryCounts();
		}

		/// <summary>
		/// Note and document counts depend on read rights and fall back to -1, while task and
		/// appointment counts are always read for the key.
		/// </summary>
		private void CommonCount(string key)
		{
			Counts.NoteCount = rights.NoteRead.Value
				? abMaster.CreateNoteAccess(loginString).ReadNoteCount(key)
				: -1;

			Counts.DocumentCount = rights.DocumentRead.Value
				? (int)abMaster.CreateDocumentAccess(loginString).ReadDocumentCount(key)
				: -1;
			
			Counts.TaskCount = abMaster.CreateTaskAccess(loginString).ReadTaskCount(key);
			Counts.AppointmentCount = abMaster.CreateAppointmentAccess(loginString).ReadAppointmentCount(key);

			if (rights.UdfRead.Value)
			{
				if (null == udfDefList)
				{
					udfDefList = abMaster.CreateUdfAccess(loginString).ReadUdfDefinitionAndUdfList(key, false);
				}
				// UDFNonEmptyCount is incremented from its current value, so a second count on the
				// same instance adds to the earlier total unless Counts.Reset runs first.
				foreach(UdfDefinition udfDefinition in udfDefList)
				{
					if(IsDisplayableInUdfSection(udfDefinition.TypeId))
					{
						Counts.UDFNonEmptyCount++;
					}
				}
			}
			else
			{
				Counts.UDFNonEmptyCount = -1;
			}
		}

		/// <summary>
		/// Accepts type ids up to 59999 except 58850 to 58853, 59900 and 59950; for example 100
		/// passes, 60000 fails the range test, and 59950 is rejected by the last clause even though
		/// it is in range.
		/// </summary>
		private bool IsDisplayableInUdfSection(int iTypeId)
		{
			bool isUdf = true;
			
			// Block non-UDFs
			if(!(iTypeId <= 59999 &&
				iTypeId != 58850 &&
				iTypeId != 58851 &&
				iTypeId != 58852 &&
				iTypeId != 58853 &&
				iTypeId != 59900) ||
				(iTypeId == 59950))
			{
				isUdf = false;
			}
			return isUdf;
		}

		/// <summary>
		/// Counts for an address-book entry add customer-service cases and opportunities; a
		/// MxKeyTypeException from either read gives 0, separate from the -1 that marks a missing
		/// right.
		/// </summary>
		public void Count(Valraria.Data.AbEntry entry)
		{
			string parentKey = entry.Key;
			CommonCount(parentKey);

			try
			{
				Counts.CSCaseCount = rights.CustomerServiceRead.Value
					? abMaster.CreateAbEntryAccess(loginString).ReadCSCaseList(parentKey).Count
					: -1;
			}
			catch (Valraria.Data.MxKeyTypeException)
			{
				Counts.CSCaseCount = 0;
			}

			try
			{
				Counts.OpportunityCount = rights.OpportunityRead.Value
					? abMaster.CreateAbEntryAccess(loginString).ReadOpportunityList(parentKey).Count
					: -1;
			}
			catch(Valraria.Data.MxKeyTypeException)
			{
				Counts.OpportunityCount = 0;
			}
		}

		/// <summary>
		/// Any parent key that is not for an Individual is reported as Company, with no further
		/// check.
		/// </summary>
		public void Count(Valraria.Data.CSCase csCase)
		{
			string parentKey = csCase.Key;
			CommonCount(parentKey);

			MxKey childKey = new MxKey(csCase.ParentKey);
			if(childKey.IsForObject("Individual"))
				this.Counts.ParentTypeName = "Individual";
			else
				this.Counts.ParentTypeName = "Company";

		}

		public void Count(Valraria.Data.Opportunity opp)
		{
			string parentKey = opp.Key;
			CommonCount(parentKey);

			MxKey childKey = new MxKey(opp.ParentKey);
			if(childKey.IsForObject("Individual"))
				this.Counts.ParentTypeName = "Individual";
			else
				this.Counts.ParentTypeName = "Company";

		}

		/// <summary>
		/// Reads only the first linked entry key and leaves the numeric counts untouched, since
		/// CommonCount is not called; ParentTypeName falls back to "Parent" for other key types and
		/// to an empty string when there is no link or the lookup finds nothing.
		/// </summary>
		public void Count(Valraria.Data.Appointment app)
		{
			string parentKey = app.Key;
			
			//There should be only one AbEntry associated to the Appointment
			if(0 < app.AbEntryKeys.Count)
			{
				AbEntryList abEntryList = abMaster.CreateAbEntryAccess(loginString).ReadList("KEY(" + app.AbEntryKeys[0].ToString() + ")");
		
				if(0 < abEntryList.Count)
				{
					string key = abEntryList.Item(0).Key;
					MxKey childKey = new MxKey(key);
					if(childKey.IsForObject("Individual"))
						this.Counts.ParentTypeName = "Individual";
					else if(childKey.IsForObject("Company"))
						this.Counts.ParentTypeName = "Company";
					else if(childKey.IsForObject("Contact"))
						this.Counts.ParentTypeName = "Contact";
					else
						this.Counts.ParentTypeName = "Parent";
				}
				else
				{
					this.Counts.ParentTypeName = "";
				}

			}
			else
			{
				this.Counts.ParentTypeName = "";
			}
		}

		/// <summary>
		/// Works like the appointment overload but follows the task's ParentContactKey; an empty
		/// key gives an empty ParentTypeName without a lookup.
		/// </summary>
		public void Count(Valraria.Data.Task task)
		{
			string parentKey = task.Key;

			//This Task is independent of a Parent, though it may be inidirectly associatted to Parent via Contact
			if(0 < task.ParentContactKey.Value.Length)
			{
				AbEntryList abEntryList = abMaster.CreateAbEntryAccess(loginString).ReadList("KEY(" + task.ParentContactKey.Value + ")");
		
				if(0 < abEntryList.Count)
				{
					string key = abEntryList.Item(0).Key;
					MxKey childKey = new MxKey(key);
					if(childKey.IsForObject("Individual"))
						this.Counts.ParentTypeName = "Individual";
					else if(childKey.IsForObject("Company"))
						this.Counts.ParentTypeName = "Company";
					else if(childKey.IsForObject("Contact"))
						this.Counts.ParentTypeName = "Contact";
					else
						this.Counts.ParentTypeName = "Parent";
				}
				else
				{
					this.Counts.ParentTypeName = "";
				}
			}
			else
			{
				this.Counts.ParentTypeName = "";
			}
		}
	}

	/// <summary>
	/// Summary description for EntryCounts.
	/// </summary>
	public class EntryCounts
	{
		public int AppointmentCount;
		public int NoteCount;
		public int DocumentCount;
		public int UDFNonEmptyCount;
		public int TaskCount;
		public int CSCaseCount;
		public int OpportunityCount;
		public string ParentTypeName;

		/// <summary>
		/// Zeroes the numeric counts except AppointmentCount and leaves ParentTypeName as it is.
		/// </summary>
		public void Reset()
		{
			NoteCount = 0;
			DocumentCount = 0;
			UDFNonEmptyCount = 0;
			TaskCount = 0;
			CSCaseCount = 0;
			OpportunityCount = 0;
		}
	}







    /// <summary>
	/// Common functions shared by wireless apps
	/// </summary>
	public class Common
	{
		/// <summary>
		/// Truncates to whereToCut characters and appends an ellipsis only when the string is
		/// longer; for example ("Hello world", 5) gives "Hello...", and a five-character string
		/// comes back unchanged.
		/// </summary>
		public static string CutOff(string stringToCut, int whereToCut)
		{
			return (stringToCut.Length>whereToCut)?(stringToCut.Substring(0,whereToCut)+"..."):stringToCut;
		}

		/// <summary>
		/// Get standard date string. Take consideration of use short date format setting
		/// and the different culture setting.
		/// </summary>
		/// <param name="mPage">caller's MobilePage</param>
		/// <param name="sValrariaStandardDateTime">Valraria standard data string "2002-1-1 12:00:00"</param>
		public static string WriteDate(System.Web.UI.MobileControls.MobilePage mPage, string sValrariaStandardDateTime)
		{
			// Shows the short date pattern or the month-day pattern plus ", yyyy", according to
			// the user's preference; a value DateTime.Parse cannot read leaves this empty string
			// as the result.
			string strDateTime = "";

			try
			{
				if(IsUseShortDateFormat(mPage))
				{
					// use short date format
					strDateTime = DateTime.Parse(sValrariaStandardDateTime).ToString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern);
				}
				else
				{
					// use long date format
					strDateTime = DateTime.Parse(sValrariaStandardDateTime).ToString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.MonthDayPattern + ", yyyy");
				}
			}
			catch(Exception)
			{
				// do nothing, just ignore - this is a non-critical exception
			}

			return strDateTime;
		}

		public static string WriteTime(System.Web.UI.MobileControls.MobilePage mPage, string sValrariaStandardDateTime)
		{
			string strDateTime = "";

			try
			{
				strDateTime = DateTime.Parse(sValrariaStandardDateTime).ToString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern);
			}
			catch(Exception)
			{
				// do nothing, just ignore - this is a non-critical exception
			}

			return strDateTime;
		}

		/// <summary>
		/// The "C" format uses the current culture's currency symbol and decimals.
		/// </summary>
		public static string WriteCurrency(System.Web.UI.MobileControls.MobilePage mPage, double dValue)
		{
			string strValue = "";

			try
			{
				strValue = dValue.ToString("C");
			}
			catch(Exception)
			{
				// do nothing, just ignore - this is a non-critical exception
			}

			return strValue;
		}

		/// <summary>
		/// The first call per session reads the logged-in user's setting and stores it under
		/// "__useshortdateformat", and later calls parse the stored value. Any failure leaves the
		/// default of true.
		/// </summary>
		private static bool IsUseShortDateFormat(System.Web.UI.MobileControls.MobilePage mPage)
		{
			bool ret = true;

			try
			{
				if(null == mPage.Session["__useshortdateformat"])
				{
					UserAccess userAccess = SessionManagement.ABMaster(mPage).CreateUserAccess(SessionManagement.LoginString(mPage));
					Valraria.Data.User user = userAccess.ReadLoggedInUser();
					
					ret = user.Calendar.UseShortDateFormat.Value;

					mPage.Session["__useshortdateformat"] = ret;
				}
				else
				{
					ret = bool.Parse(mPage.Session["__useshortdateformat"].ToString());
				}
			}
			catch(Exception)
			{
				// do nothing, just ignore - this is a non-critical exception
			}

			return ret;
		}

		/// <summary>
		/// The culture array holds 13 entries, the last empty for 12-month calendars.
		/// </summary>
		public static string[] GetAbreviatedMonthNames()
		{
			return System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.AbbreviatedMonthNames;
		}
	}

	/// <summary>
	/// Logger
	/// </summary>
	public class Logger
	{
		#region logging methods

		private const string logName = "ValrariaWireless";

		/// <summary>
		/// Registers the event source if it is missing, even when debugging is off, then returns
		/// true only when the DoDebug setting is exactly "true". Any exception returns false, so
		/// logging is skipped silently.
		/// </summary>
		private static bool Prepare()
		{
            try
            {
                if (System.Diagnostics.EventLog.SourceExists(logName) == false)
                {
                    System.Diagnostics.EventLog.CreateEventSource(logName, logName);
                }
				if (System.Configuration.ConfigurationSettings.AppSettings["DoDebug"] != "true")
				    return false;

                return true;
            }
            catch
            {
                return false;
            }
		}

		/// <summary>
		/// Each log method writes only when Prepare returns true, using a new EventLog bound to the
		/// same source.
		/// </summary>
		public static void LogWarning(string message)
		{
			if (Prepare())
			{
				System.Diagnostics.EventLog eventLog = new System.Diagnostics.EventLog();
				eventLog.Source = logName;

				eventLog.WriteEntry(message, System.Diagnostics.EventLogEntryType.Warning);
			}
		}

		public static void LogInfo(string message)
		{
			if (Prepare())
			{
				System.Diagnostics.EventLog eventLog = new System.Diagnostics.EventLog();
				eventLog.Source = logName;

				eventLog.WriteEntry(message, System.Diagnostics.EventLogEntryType.Information);
			}
		}

		public static void LogError(string message)
		{
			if (Prepare())
			{
				System.Diagnostics.EventLog eventLog = new System.Diagnostics.EventLog();
				eventLog.Source = logName;

				eventLog.WriteEntry(message, System.Diagnostics.EventLogEntryType.Error);
			}
		}
		#endregion
	}
}
