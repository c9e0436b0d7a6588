/*
 * Renders a mobile calendar page showing one day or one week of the signed-in user's tasks and
 * appointments. Page_Load checks access, then builds the appointment, task and config-setting
 * accessors from the session's address-book master. It resolves the view (daily or weekly), stores
 * it in the config store and in session, and calls DisplayCalendar. DisplayCalendar reads the date
 * from the query string, lets CalendarListOutput redirect or switch views, and otherwise appends
 * the date picker, tasks and appointments to calendarPanel. The rendering methods share
 * CurrentDate, the view and bCarryForwardFlag, so the date and flag must be set before any
 * rendering runs.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;

using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.MobileControls;
using System.Text;
using System.Globalization;

using Valraria.Data;
using Valraria.Wireless;
using Valraria.Wireless.Comparers;

namespace Valraria.Wireless.Content.Calendar
{
	/// <summary>
	/// Implements IRequiresSessionState because the string manager, the cached view and the current
	/// date are all kept in session.
	/// </summary>
	public class _Default : System.Web.UI.MobileControls.MobilePage, System.Web.SessionState.IRequiresSessionState
	{
		/// <summary>
		/// Sentinel passed to newDateUrl in place of a day offset, so that the link points to today
		/// rather than to CurrentDate plus an offset.
		/// </summary>
		const int Date_Today = -921; 	//any large value
		const int screenWidth = 40;
		const bool bShowTodayLink = false;

		/// <summary>
		/// When true, DisplayCalendar and DisplayCalendarContent skip the appointment section.
		/// </summary>
		const bool DoNotShowApptsExplicitly = false;

		/// <summary>
		/// When true, the task section and the rule that follows it are skipped.
		/// </summary>
		const bool DoNotShowTasksExplicitly = false;

		protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
		protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;
		protected System.Web.UI.MobileControls.Panel calendarPanel;
		protected System.Web.UI.MobileControls.Image backLink;
		protected System.Web.UI.MobileControls.Image mainLink;
		protected System.Web.UI.MobileControls.Label lblABSpace;
		protected System.Web.UI.MobileControls.Image mainABLink;
		protected System.Web.UI.MobileControls.Label lblOppSpace;
		protected System.Web.UI.MobileControls.Image mainOppLink;
		protected System.Web.UI.MobileControls.Label lblCSCasesSpace;
		protected System.Web.UI.MobileControls.Image mainCSCasesLink;
		protected System.Web.UI.MobileControls.Image mainCalendarLink;
		protected System.Web.UI.MobileControls.Label lblCLibrarySpace;
		protected System.Web.UI.MobileControls.Image mainCLibraryLink;
		protected System.Web.UI.MobileControls.Label lblDashBoardsSpace;
		protected System.Web.UI.MobileControls.Image mainDashboardsLink;
		protected System.Web.UI.MobileControls.Form Form1;
		
		private DateTime CurrentDate;		// Page's current date
		private RenvaZa.StrResourceMgr m_StrMgr;
		private AppointmentAccess   appAccess;
		private TaskAccess 			taskAccess;
		private ConfigSettingAccess 	cfgAccess;
		private User				CurrentUser = null;
		/// <summary>
		/// Controls whether tasks are read with carry-forward. GetCurrentDate sets it from the "cf"
		/// query value, the ShowAllUnfinishedTasks action forces it to true, and DisplayTasks reads
		/// it.
		/// </summary>
		private bool				bCarryForwardFlag = false;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			SessionManagement.CheckAccess(this);
			BackLinkManagement.Set(this, "blCalDefault");

			m_StrMgr = (RenvaZa.StrResourceMgr) Session["StringResourceMgr"];
			Valraria.Data.AddressBookMaster ABMaster = Valraria.Wireless.SessionManagement.ABMaster( this );
			CurrentUser = Valraria.Wireless.SessionManagement.CurrentUser(this);

			appAccess			= ABMaster.CreateAppointmentAccess( Valraria.Wireless.SessionManagement.LoginString( this ) );
			taskAccess			= ABMaster.CreateTaskAccess( Valraria.Wireless.SessionManagement.LoginString( this ) );
			cfgAccess			= ABMaster.CreateConfigSettingAccess( Valraria.Wireless.SessionManagement.LoginString( this ) );

			// On the first request, the detail and date-picker back links are dropped so that
			// stale navigation from an earlier visit is not reused.
			if (!IsPostBack)
			{
				BackLinkManagement.Clear( this, "blCalDatePicker");
				BackLinkManagement.Clear( this, "blCalApptDetails");
				BackLinkManagement.Clear( this, "blCalTaskDetails");
			}

			// With no view cached in session, the user's calendar preference decides it. A value
			// of 1 gives DailyView; 2 and every other value give WeeklyView.
			if ( SessionManagement.GetSessionItem( this, "__config_calendarview" ) == null)
			{
				int defaultView = CurrentUser.Calendar.DefaultCalendarView.Value;

				if (defaultView == 1)
					SetView( "DailyView" );
				else if (defaultView == 2)
					SetView( "WeeklyView" );
				else
					SetView( "WeeklyView" );
			}
			else
			{
				// Even when the view is cached, SetView runs again on every request. This rewrites
				// the config record and means GetView later in this request finds a stored row.
				SetView( SessionManagement.GetSessionItem( this, "__config_calendarview" ).ToString());
			}

			DisplayCalendar();
		}

		/// <summary>
		/// Sets CurrentDate, and may set bCarryForwardFlag, from the y, m and d query values.
		/// </summary>
		private void GetCurrentDate()
		{
			// If any of y, m or d is missing, the page shows today. In that case the "cf" flag is
			// not read and the session date is not updated.
			if (	(this.Request.QueryString["y"] == null) 
				|| 	(this.Request.QueryString["m"] == null) 
				|| 	(this.Request.QueryString["d"] == null)
				)
			{
				CurrentDate = DateTime.Today;
			}
			else
			{
				string year  = this.Request.QueryString["y"];
				string month = this.Request.QueryString["m"];
				string day   = this.Request.QueryString["d"];
				
				string backFromCalendarStatusFlag = this.Request.QueryString["cf"];
				if (backFromCalendarStatusFlag != null)
					bCarryForwardFlag = (0==( this.Request.QueryString["cf"].ToString().CompareTo("true") ) );
		

				// Out-of-range or non-numeric parts throw, and the page falls back to today. For
				// example, y=2000&m=2&d=31 fails in the DateTime constructor and shows today.
				try
				{
					CurrentDate = new DateTime( Int32.Parse(year), Int32.Parse(month), Int32.Parse(day) );
				}
				catch // just in case someone changes the request string to something invalid...
				{
					CurrentDate = DateTime.Today;
				}
				// The session date is stored whenever all three parts were present, even if
				// parsing fell back to today.
				SessionManagement.SetCurrentDate(this, CurrentDate);
			}
		}

		/// <summary>
		/// Returns false when the page should render normally. Returns true when the action has
		/// already redirected or rendered, which stops DisplayCalendar from adding a second copy of
		/// the content.
		/// </summary>
		private bool ManageActions( CalendarListOutput calOut )
		{
			string action;

			if ( ( action = calOut.GetAction(this) ) == "-none-")
				return false;

			switch( action )
			{
				case "AddAPPT" :
					BackLinkManagement.Clear( this, "blCalApptEditDetails");
					// Clearing the edit back link first lets the edit page start fresh.
					RedirectToMobilePage( UrlManagement.EditAppointmentUrl() );
					break;
				case "AddTASK" :
					BackLinkManagement.Clear( this, "blCalTaskEditDetails");
					RedirectToMobilePage( UrlManagement.EditTaskUrl() );
					break;
				case "ShowAllUnfinishedTasks":
					// Returns false deliberately so that normal rendering continues, now reading
					// tasks with carry-forward enabled.
					bCarryForwardFlag = true;

					return false;
				case "ViewDaily":
					// Persists the new view and renders it immediately. CurrentDate is already set
					// because DisplayCalendar ran GetCurrentDate before this point.
					SetView("DailyView");
					DisplayCalendarContent();
					break;
				case "ViewWeekly":
					SetView("WeeklyView");
					DisplayCalendarContent();
					break;
				// Unknown actions fall through to return true, so nothing below the action
				// handling is rendered for them.
				default:
					break;
			}

			return true;
		}

		private string GetSettingSearchString()
		{
			// Selects the single wireless setting keyed by the user's id and
			// "DefaultCalendarView". SetView writes the same three keys, so reads and writes hit
			// the same record.
			return Search.AND( Search.EQ("ApplicationCode", "MA_WIRELESS"), Search.EQ("TaskCode", CurrentUser.UserId.Value), Search.EQ("KeyCode", "DefaultCalendarView") );
		}

		/// <summary>
		/// Reads the stored view and caches it in session. It takes the first matching row, relying
		/// on SetView having stored one earlier in the request.
		/// </summary>
		private string GetView() 
		{
			string searchString = GetSettingSearchString();
			ConfigSettingList cfgList = cfgAccess.ReadList(searchString);
			SessionManagement.SetSessionItem( this, "__config_calendarview", cfgList[0].StringValue.ToString() );
			return cfgList[0].StringValue.ToString();
		}

		/// <summary>
		/// Loads the existing setting, or starts a new one if the read throws, such as on an empty
		/// list. It then overwrites the key fields and the view and saves the result.
		/// </summary>
		private void SetView( string view )
		{
			ConfigSetting cfgSetting = new ConfigSetting();
			try
			{
				string searchString = GetSettingSearchString();
				ConfigSettingList cfgList = cfgAccess.ReadList(searchString);
				cfgSetting = cfgList[0];
			}
			catch( System.Exception ex)
			{
				cfgSetting = new ConfigSetting();
			}

			// The key fields are re-set even on a loaded record, so a new record matches
			// GetSettingSearchString on the next read.
			cfgSetting.ApplicationCode.Value = "MA_WIRELESS";
			cfgSetting.TaskCode.Value = CurrentUser.UserId.Value;
			cfgSetting.KeyCode.Value = "DefaultCalendarView";
			cfgSetting.Flag.Value = 0;

			cfgSetting.StringValue.Value = view;

			try
			{
				// A positive RecordId means the row came from the store and is updated. Otherwise
				// it is inserted.
				if ( cfgSetting.RecordId.Value > 0 )
				{
					cfgAccess.Update( cfgSetting );
				}
				else
				{
					cfgAccess.Insert( cfgSetting );
				}
			}
			catch (MxFindObjectException ex)
			{
				// If the update cannot find the record, the setting is inserted instead.
				cfgAccess.Insert( cfgSetting );
			}

			SessionManagement.SetSessionItem( this, "__config_calendarview", view );
		}

		private void DisplayCalendar()
		{
			// The view is read before the date because the rendering below depends on both.
			String sView = GetView();

			// Get the current date to use in this page...
			GetCurrentDate();

			// Bind the header output -- documented at the class definition
			CalendarListOutput calendarOutput = new CalendarListOutput( calendarPanel, m_StrMgr );

			// Only when no action has handled the request does the full page get built. The order
			// produces: actions, date picker, rule, tasks, rule, appointments, rule.
			if (!ManageActions( calendarOutput ) )
			{
				// Bind the header output
				calendarOutput.DisplayActions();

				// Bind the date picker output
				DisplayDatePicker();

				calendarPanel.Content.Controls.Add( new LiteralControl("<hr>") );
				if ( !DoNotShowTasksExplicitly )
				{
					DisplayTasks();
					calendarPanel.Content.Controls.Add( new LiteralControl("<hr>") );
				}

				if ( !DoNotShowApptsExplicitly )
				{
					if (sView == "DailyView")
						DisplayAppointments();
					else
						DisplayWeeklyAppointments();
				}

				calendarPanel.Content.Controls.Add( new LiteralControl("<hr>"));
			}
		}

		/// <summary>
		/// Repeats DisplayCalendar's rendering without handling actions. It is used after a view
		/// switch so the newly stored view is shown in the same response.
		/// </summary>
		private void DisplayCalendarContent()
		{
			String sView = GetView();

			// Bind the header output -- documented at the class definition
			CalendarListOutput calendarOutput = new CalendarListOutput( calendarPanel, m_StrMgr );

			// Bind the header output
			calendarOutput.DisplayActions();

			// Bind the date picker output
			DisplayDatePicker();

			calendarPanel.Content.Controls.Add( new LiteralControl("<hr>") );
			if ( !DoNotShowTasksExplicitly )
			{
				DisplayTasks();
				calendarPanel.Content.Controls.Add( new LiteralControl("<hr>") );
			}

			if ( !DoNotShowApptsExplicitly )
			{
				if (sView == "DailyView")
					DisplayAppointments();
				else
					DisplayWeeklyAppointments();
			}

			calendarPanel.Content.Controls.Add( new LiteralControl("<hr>"));
		}

		/// <summary>
		/// Renders one table of the CurrentDate's appointments, headed by a count or by a
		/// no-appointments message.
		/// </summary>
		private void DisplayAppointments()
		{
			string strMsg = m_StrMgr.GetString( -1, "MSG_NO_APPTS_FOR_THIS_DATE");
			
			// Table beginning
			calendarPanel.Content.Controls.Add( new LiteralControl("<table>"));

			// The start and end dates are the same day, so only CurrentDate's appointments are
			// returned.
			AppointmentList appList = appAccess.ReadListSpecial(
				"", CurrentUser.Key, "",
				CurrentDate.ToString("yyyy-MM-dd"), 
				CurrentDate.ToString("yyyy-MM-dd"),
				false, 100 );

			// For a count of 1 the header is "1 <singular>:". For a count of 3 it is "3
			// <plural>:".
			if (appList.Count > 0)
			{
				strMsg = String.Format("{0}:", "1 " + m_StrMgr.GetString( -1, "GEN_APPTS_SINGULAR").ToString() );
				if (appList.Count > 1)
					strMsg = String.Format("{0}:", appList.Count + " " + m_StrMgr.GetString( -1, "GEN_APPTS_PLURAL" ).ToString());
			}
			else
			{
				// When there are no appointments and the date is today, the generic empty message
				// is swapped for the today-specific one.
				if ( CurrentDate == DateTime.Today )
					strMsg = m_StrMgr.GetString( -1, "MSG_NO_APPTS_FOR_TODAY" );
			}

			calendarPanel.Content.Controls.Add(	new LiteralControl( String.Format( "<tr><td colspan=2><b>{0}</b></td></tr>", strMsg ) ) );
			
			DisplayApptList( appList );

			// Table end
			calendarPanel.Content.Controls.Add( new LiteralControl("</table>"));
		}

		/// <summary>
		/// Goes back to the Sunday that starts the week, since DayOfWeek counts Sunday as 0. A
		/// Wednesday at 15:00 (value 3) gives the preceding Sunday at 00:00:00.
		/// </summary>
		private DateTime GetStartOfCurrentWeek()
		{
			int dayOfWeek = (int)CurrentDate.DayOfWeek;

			DateTime startOfCurrentWeek = CurrentDate.Subtract( TimeSpan.FromDays( dayOfWeek ) );
			return new DateTime( startOfCurrentWeek.Year, startOfCurrentWeek.Month, startOfCurrentWeek.Day, 0,0,0,0);
		}

		public DateTime GetEndOfCurrentWeek()
		{
			DateTime endOfCurrentWeek = GetStartOfCurrentWeek().AddDays( 6 );
			// Six days after the week's Sunday, at the last millisecond of the Saturday, so the
			// range covers the whole week.
			return new DateTime( endOfCurrentWeek.Year, endOfCurrentWeek.Month, endOfCurrentWeek.Day, 23,59,59,999);
		}

		/// <summary>
		/// Lists each working day of CurrentDate's week in one table. Each day gets a date header
		/// row, then its appointments, or a blank row if it has none.
		/// </summary>
		private void DisplayWeeklyAppointments()
		{
			DateTime currentDate = GetStartOfCurrentWeek();
			
			// Table beginning
			calendarPanel.Content.Controls.Add( new LiteralControl("<table>"));

			// Index i is both the offset from Sunday and the DayOfWeek value, so case 0 is Sunday
			// and case 6 is Saturday. Days the user does not work are skipped entirely.
			for (int i= 0 ; i<=6 ; i++ )
			{				
				// only iterate on DayOfWeek days on the user's calendar...
				bool dayToUse = false;
				switch (i)
				{
					case 0:						// Sunday
						if (CurrentUser.Calendar.WorkSunday.Value == true)
							dayToUse = true;
						break;
					case 1:						// Monday
						if (CurrentUser.Calendar.WorkMonday.Value == true)
							dayToUse = true;
						break;
					case 2:						// Tuesday
						if (CurrentUser.Calendar.WorkTuesday.Value == true)
							dayToUse = true;
						break;
					case 3:						// Wednesday
						if (CurrentUser.Calendar.WorkWednesday.Value == true)
							dayToUse = true;
						break;
					case 4:						// Thursday
						if (CurrentUser.Calendar.WorkThursday.Value == true)
							dayToUse = true;
						break;
					case 5:						// Friday
						if (CurrentUser.Calendar.WorkFriday.Value == true)
							dayToUse = true;
						break;
					case 6:						// Saturday
						if (CurrentUser.Calendar.WorkSaturday.Value == true)
							dayToUse = true;
						break;
				}

				if ( dayToUse )
				{
					// One query runs per working day, with the same start and end date, so each
					// list holds only that day.
					AppointmentList appList = appAccess.ReadListSpecial(
						"", CurrentUser.Key, "",
						currentDate.AddDays(i).ToString("yyyy-MM-dd"), 
						currentDate.AddDays(i).ToString("yyyy-MM-dd"), false, 100 );
				
					calendarPanel.Content.Controls.Add(	new LiteralControl( String.Format("<tr><td colspan=2><b>{0}</b></td></tr>", 
						currentDate.AddDays(i).ToString("ddd, MMM dd, yyyy") ) ) );
					
					DisplayApptList( appList );
					
					if (appList.Count == 0)
					{
						calendarPanel.Content.Controls.Add( new LiteralControl( "<tr><td colspan=2>&nbsp</td></tr>" ) );
					}
				}	
			}

			// Table end
			calendarPanel.Content.Controls.Add( new LiteralControl("</table>"));
		}


		// Appointment List Display, used by many
		private void DisplayApptList( AppointmentList appList )
		{
			// The list is copied into an ArrayList so it can be sorted with AppointmentComparer,
			// leaving appList itself unchanged.
			ArrayList sortArray = new ArrayList( appList );
			sortArray.Sort( new AppointmentComparer() );

			foreach( Appointment item in sortArray  )
			{
				// The icon image is built for every row but added only when IconType is positive.
				// Otherwise the first cell stays empty.
				Image image1 = new Image();
				image1.BreakAfter = false;
				image1.ImageUrl = MaxData.getIconUrl(item);

				Label label1 = new Label();
				label1.BreakAfter = false;
				label1.Text = String.Format("{0}-{1}",
					MaxData.ParseMxDateToTimeOnly(item.DateTime).ToShortTimeString(),
					MaxData.ParseMxDateToTimeOnly(item.EndDateTime).ToShortTimeString() 
					);

				Link link1 = new Link();
				link1.BreakAfter = false;
				// Carriage returns are removed and line feeds become spaces, so multi-line text
				// fits on one line before being cut to 25 characters.
				link1.Text = Common.CutOff(item.Text.Value.Replace("\r", "").Replace("\n", " "),25);
				// The key is URL-encoded because it is placed into a query string.
				link1.NavigateUrl = UrlManagement.AppointmentDetailsUrl( Server.UrlEncode(item.Key) );

				calendarPanel.Content.Controls.Add( new LiteralControl( "<tr><td nowrap=nowrap valign=top>" ) );
				if ( item.IconType.Value > 0)
					calendarPanel.Content.Controls.Add( image1 );

				calendarPanel.Content.Controls.Add( new LiteralControl( "</td><td nowrap=nowrap valign=top>" ) );

				calendarPanel.Content.Controls.Add( label1 );
				calendarPanel.Content.Controls.Add( new LiteralControl( "&nbsp" ) );
				calendarPanel.Content.Controls.Add( link1 );
			
				calendarPanel.Content.Controls.Add( new LiteralControl( "</td></tr>" ) );
			}
		}
		#region Tasks
		/// <summary>
		/// Renders one table of the CurrentDate's tasks, using the same header rules as
		/// DisplayAppointments.
		/// </summary>
		private void DisplayTasks()
		{
			string strMsg = m_StrMgr.GetString( -1, "MSG_NO_TASKS_FOR_THIS_DATE");
			
			// Table beginning
			calendarPanel.Content.Controls.Add( new LiteralControl("<table>"));

			// The accessor's carry-forward setting must be assigned before ReadList so it affects
			// this read.
			taskAccess.CarryForward = bCarryForwardFlag;

			string searchString =
				Search.AND (
						Search.EQ("Owner", CurrentUser.Key),
						Search.RANGE("DateTime", 
									CurrentDate.ToString("yyyy-MM-dd"), 
									CurrentDate.ToString("yyyy-MM-dd")
						)
					);

			TaskList taskList = taskAccess.ReadList( searchString );

			if (taskList.Count > 0)
			{
				strMsg = String.Format("{0}:", "1 " + m_StrMgr.GetString( -1, "GEN_TASKS_SINGULAR").ToString() );
				if (taskList.Count > 1)
					strMsg = String.Format("{0}:", taskList.Count + " " + m_StrMgr.GetString( -1, "GEN_TASKS_PLURAL" ).ToString());
			}
			else
			{
				if ( CurrentDate == DateTime.Today )
					strMsg = m_StrMgr.GetString( -1, "MSG_NO_TASKS_FOR_TODAY" );
			}

			// The header spans three columns because each task row has an icon cell, a time cell
			// and a text cell.
			calendarPanel.Content.Controls.Add(	new LiteralControl( String.Format( "<tr><td colspan=3><b>{0}</b></td></tr>", strMsg ) ) );
			
			DisplayTaskList( taskList );

			// Table end
			calendarPanel.Content.Controls.Add( new LiteralControl("</table>"));
		}


		// Task List Display, used by many
		private void DisplayTaskList( TaskList taskList )
		{
			// Sorting a copy with TaskComparer leaves taskList itself unchanged.
			ArrayList sortArray = new ArrayList( taskList );
			sortArray.Sort( new TaskComparer() );

			foreach( Task item in sortArray  )
			{
				Image image1 = new Image();
				image1.BreakAfter = false;
				image1.ImageUrl = MaxData.getIconUrl(item);

				Label label1 = new Label();
				label1.BreakAfter = false;
				label1.Text = String.Format("{0}",
					MaxData.ParseMxDateToTimeOnly(item.DateTime).ToShortTimeString()
					);

				// A task time formatted exactly as "12:00 AM" is shown with no time. The check
				// compares the formatted string, so it depends on the culture's short time format.
				if (label1.Text == "12:00 AM")
					label1.Text = "";

				Link link1 = new Link();
				link1.BreakAfter = false;
				link1.Text = Common.CutOff(item.Text.Value.Replace("\r", "").Replace("\n", " "),25);
				link1.NavigateUrl = UrlManagement.TaskDetailsUrl( Server.UrlEncode(item.Key) );

				calendarPanel.Content.Controls.Add( new LiteralControl( "<tr><td nowrap=nowrap valign=top>" ) );
				if ( item.IconType.Value > 0)
					calendarPanel.Content.Controls.Add( image1 );

				calendarPanel.Content.Controls.Add( new LiteralControl( "</td><td nowrap=nowrap valign=top align=right>" ) );

				calendarPanel.Content.Controls.Add( label1 );
				calendarPanel.Content.Controls.Add( new LiteralControl( "</td><td nowrap=nowrap valign=top>" ) );
				calendarPanel.Content.Controls.Add( link1 );

				calendarPanel.Content.Controls.Add( new LiteralControl( "</td></tr>" ) );
			}
		}

		#endregion

		#region DatePicker

		/// <summary>
		/// Builds the navigation row: previous and next links, a calendar icon and a date label
		/// linking to the date picker, and the current server time aligned right.
		/// </summary>
		private void DisplayDatePicker()
		{
			string sView = GetView();

			Link dayBack = new Link();
			dayBack.BreakAfter = false;
			// The back and forward links step one day in the daily view and seven days otherwise.
			if (sView == "DailyView")
				dayBack.NavigateUrl = newDateUrl(-1);
			else
				dayBack.NavigateUrl = newDateUrl(-7);
			dayBack.Text = "<";

			Link dayForward = new Link();
			dayForward.BreakAfter = false;
			if (sView == "DailyView")
				dayForward.NavigateUrl = newDateUrl(+1);
			else
				dayForward.NavigateUrl = newDateUrl(+7);
			dayForward.Text = ">";

			Link aLink = new Link();
			aLink.BreakAfter = false;
			aLink.NavigateUrl = datePickerUrl();
			// The daily view shows the weekday plus the culture's month-day pattern. The weekly
			// view shows the Sunday-to-Saturday range.
			if (sView == "DailyView")
				aLink.Text = String.Format( "{0}", CurrentDate.ToString("ddd, " + CultureInfo.CurrentCulture.DateTimeFormat.MonthDayPattern ) );
			else
				aLink.Text = String.Format( "{0} - {1}", GetStartOfCurrentWeek().ToString("MMM dd"), GetEndOfCurrentWeek().ToString("MMM dd") );

			Image aCalImage = new Image();
			aCalImage.NavigateUrl = datePickerUrl();
			aCalImage.ImageUrl = "images/calendar16_16.gif";
			aCalImage.BreakAfter = false;

			calendarPanel.Content.Controls.Add( new LiteralControl( "\n\n<table width=\"100%\">" ) );
			calendarPanel.Content.Controls.Add( new LiteralControl( "<tr>" ) );
			calendarPanel.Content.Controls.Add( new LiteralControl( "<td align=left>[" ) );

			calendarPanel.Content.Controls.Add( dayBack );

			calendarPanel.Content.Controls.Add( new LiteralControl( "]&nbsp;[" ) );

			calendarPanel.Content.Controls.Add( aCalImage );
			calendarPanel.Content.Controls.Add( new LiteralControl( "&nbsp;" ) );
			calendarPanel.Content.Controls.Add( aLink );
			calendarPanel.Content.Controls.Add( new LiteralControl( " &nbsp;]&nbsp;[" ) );

			calendarPanel.Content.Controls.Add( dayForward );
			calendarPanel.Content.Controls.Add( new LiteralControl("]</td>") );

			calendarPanel.Content.Controls.Add( new LiteralControl("<td align=right>" ) );
			// Shows the server's current time, not CurrentDate.
			calendarPanel.Content.Controls.Add( new LiteralControl( DateTime.Now.ToShortTimeString() ) );
			calendarPanel.Content.Controls.Add( new LiteralControl("</td>") );

			calendarPanel.Content.Controls.Add( new LiteralControl("</tr>" ) );
			calendarPanel.Content.Controls.Add( new LiteralControl("\n\n</table>\n\n" ) );
		}

		/// <summary>
		/// Builds a link back to this page for CurrentDate shifted by dayInc. For example, +7 from
		/// a date moves to the same weekday one week later.
		/// </summary>
		private string newDateUrl( int dayInc  )
		{
			DateTime ndt = CurrentDate.AddDays(dayInc);

			// The sentinel replaces the shifted date with today, so the link ignores CurrentDate.
			if (dayInc == Date_Today )
			{
				ndt = DateTime.Today;
			}

			return String.Format("Default.aspx?y={0}&m={1}&d={2}", ndt.Year, ndt.Month, ndt.Day);
		}

		private string datePickerUrl()
		{
			// Passes the displayed date so the picker opens on it.
			return String.Format("DatePicker.aspx?y={0}&m={1}&d={2}", CurrentDate.Year, CurrentDate.Month, CurrentDate.Day);
		}
		#endregion

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent runs before base.OnInit, so any wiring it adds is in place
			// before the base class raises Init.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
		}
		#endregion
	}
}
