/*
 * Renders a month-view date picker for mobile devices. Page_Load takes the string resource manager
 * from session, checks access, sets the back link and then builds the picker. GetCurrentDate turns
 * the y, m and d query values into CurrentDate, falling back to today. Two tables are then added
 * to datePickerPanel: a navigation table with previous and next month links and, when needed, a
 * Today link, and a grid of Sunday-first weeks. The navigation links reload DatePicker.aspx with a
 * new date, and the day links open Default.aspx with the chosen date.
 */
namespace Valraria.Wireless.Content.Calendar
{
    using System;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.SessionState;
    using System.Web.UI.MobileControls;
    using System.Drawing;
    using System.Resources;
    using System.Globalization;
    using System.Web;

    /// <summary>
    /// Session state is required because Page_Load reads the string resource manager from Session
    /// before anything is rendered.
    /// </summary>
    public class DatePicker : System.Web.UI.MobileControls.MobilePage, IRequiresSessionState
    {
        #region global varibles
        protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
        protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;
        protected System.Web.UI.MobileControls.Panel datePickerPanel;
        protected System.Web.UI.MobileControls.Image backLink;
        protected System.Web.UI.MobileControls.Image mainLink;

        //Navigation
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
        /// <summary>
        /// Passed to newDateUrl in place of a month increment, so the Today link can share the URL
        /// builder. When newDateUrl sees this value, it replaces the computed date with today's
        /// date.
        /// </summary>
        private const int Date_Today            = -9231;

        /// <summary>
        /// Set by GetCurrentDate at the start of DisplayPicker. The header, the month grid and
        /// every navigation URL are built from it.
        /// </summary>
        private DateTime                CurrentDate;
        /// <summary>
        /// Supplies the localized weekday headers and the Today link text, so it must be loaded
        /// before DisplayPicker runs.
        /// </summary>
        private RenvaZa.StrResourceMgr  m_StrMgr;
        #endregion

        #region Page_load & page_Init

        /// <summary>
        /// The picker controls are added dynamically, so the whole picker is rebuilt on every
        /// request. The resource manager is fetched first because both builders call it.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            m_StrMgr = (RenvaZa.StrResourceMgr)this.Session["StringResourceMgr"];
            SessionManagement.CheckAccess(this);
            BackLinkManagement.Set(this, "blCalDatePicker");
            DisplayPicker();
        }

        /// <summary>
        /// GetCurrentDate has to run first because both builders read CurrentDate. Each pair of
        /// literal table tags wraps the rows that the builder between them emits.
        /// </summary>
        private void DisplayPicker()
        {
            GetCurrentDate();

            datePickerPanel.Content.Controls.Add(new LiteralControl("<table width=\"100%\">"));
            DisplayDatePicker();
            datePickerPanel.Content.Controls.Add(new LiteralControl("</table>"));

            datePickerPanel.Content.Controls.Add(new LiteralControl("<table width=\"100%\" border=1>"));
            DisplayCurrentMonth();
            datePickerPanel.Content.Controls.Add(new LiteralControl("</table>"));

        }

        private void DisplayDatePicker()
        {
            //Previous month
            Link previous               = new Link();
            previous.BreakAfter         = false;
            // AddMonths keeps the day and clamps it when the target month is shorter, so going
            // back from March 31 gives the last day of February.
            previous.NavigateUrl        = newDateUrl(-1);
            previous.Text               = String.Format("[<]");

            //Next Month
            Link next                   = new Link();
            next.BreakAfter             = false;
            next.NavigateUrl            = newDateUrl(1);
            next.Text                   = String.Format("[>]");

            //Current Month
            Label monthYear             = new Label();
            monthYear.BreakAfter        = false;
            monthYear.Text              = String.Format("{0}", CurrentDate.ToString(CultureInfo.CurrentCulture.DateTimeFormat.YearMonthPattern));
            
            datePickerPanel.Content.Controls.Add(new LiteralControl("<tr><td align=right>"));
            datePickerPanel.Content.Controls.Add(previous);
            datePickerPanel.Content.Controls.Add(new LiteralControl("</td><td align=center>"));
            datePickerPanel.Content.Controls.Add(monthYear);
            datePickerPanel.Content.Controls.Add(new LiteralControl("</td><td align=left>"));
            datePickerPanel.Content.Controls.Add(next);
            datePickerPanel.Content.Controls.Add(new LiteralControl("</td></tr>"));

            // The Today link is left out when the shown month and year already match today's.
            if(CurrentDate.Month == System.DateTime.Today.Month && CurrentDate.Year == System.DateTime.Today.Year)
                return;

            //Today
            Link today = new Link();
            today.BreakAfter = false;
            today.NavigateUrl = newDateUrl(Date_Today);
            today.Text = m_StrMgr.GetString(-1, "GEN_DATE_PICKER_TODAY");
            
            datePickerPanel.Content.Controls.Add(new LiteralControl("<tr><td align=center colspan=3>"));
            datePickerPanel.Content.Controls.Add(today);
            datePickerPanel.Content.Controls.Add(new LiteralControl("</td></tr>"));
        }


        /// <summary>
        /// The header labels are in Sunday-first order to match the grid, which starts each row on
        /// a Sunday.
        /// </summary>
        private void DisplayCurrentMonth()
        {
            string[] headers = new string[] { m_StrMgr.GetString(-1, "GEN_CAL_SUN"), m_StrMgr.GetString(-1, "GEN_CAL_MON"), 
                                              m_StrMgr.GetString(-1, "GEN_CAL_TUE"), m_StrMgr.GetString(-1, "GEN_CAL_WED"), 
                                              m_StrMgr.GetString(-1, "GEN_CAL_THU"), m_StrMgr.GetString(-1, "GEN_CAL_FRI"), 
                                              m_StrMgr.GetString(-1, "GEN_CAL_SAT") };

            datePickerPanel.Content.Controls.Add(new LiteralControl("<tr>"));

            //Create the header row..
            for (int x = 0; x < headers.Length; x++)
                datePickerPanel.Content.Controls.Add(new LiteralControl(String.Format("<td align='center' width='14%'><b>{0}</b></td>", headers[x])));

            datePickerPanel.Content.Controls.Add(new LiteralControl("</tr>"));

            //Get the first day in the list (likely to be Sunday of the previous month, but maybe this month) 
            DateTime dt = new DateTime(CurrentDate.Year, CurrentDate.Month, 1);
            while (dt.DayOfWeek != System.DayOfWeek.Sunday) dt = dt.AddDays(-1);

            // dt is the Sunday on or before the 1st. For example, if the 1st is a Wednesday, dt is
            // the previous month's Sunday three days earlier. dt1 then moves forward one day per
            // cell.
            DateTime dt1 = dt;
            // Whole weeks are emitted, and the month test runs after each one, so the last row is
            // padded with next month's days. For a 30-day month that starts on a Sunday, row 4
            // ends with dt1 on the 29th, so row 5 runs from the 29th through next month's 5th and
            // then the loop stops.
            do
            {
                datePickerPanel.Content.Controls.Add(new LiteralControl("<tr>"));
                //Cook up the seven days
                for (int x = 0; x < 7; x++)
                {
                    Link day = new Link();
                    day.BreakAfter = false;
                    day.NavigateUrl = dayLinkUrl(dt1);
                    day.Text = dt1.Day.ToString();
                    // Only days in the shown month are bold, so the filler days from neighbouring
                    // months render as plain text.
                    day.Font.Bold = (CurrentDate.Month == dt1.Month) ? BooleanOption.True : BooleanOption.False;
                    // Dates are compared through their short date strings, which ignores the time
                    // of day. Today's cell gets a grey background, red text and parentheses.
                    if(System.DateTime.Today.ToShortDateString() == dt1.ToShortDateString())
                    { 
                        datePickerPanel.Content.Controls.Add(new LiteralControl("<td align='center' bgcolor='lightgrey' width='14%'>"));
                        day.ForeColor = Color.Red;
                        day.Text      = String.Format("({0})", dt1.Day.ToString());
                    }
                    else
                    { 
                        datePickerPanel.Content.Controls.Add(new LiteralControl("<td align='center' width='14%'>"));
                        day.ForeColor = Color.Black;
                    }
                    datePickerPanel.Content.Controls.Add(day);
                    datePickerPanel.Content.Controls.Add(new LiteralControl("</td>"));
                    dt1 = dt1.AddDays(1);
                }
                datePickerPanel.Content.Controls.Add(new LiteralControl("</tr>"));
            } while (dt1.Month == CurrentDate.Month); //Until last day of the month reached

        }


        /// <summary>
        /// Builds a link that reloads this picker CurrentDate moved by monthInc months. When
        /// monthInc is the Date_Today sentinel, the link carries today's date instead.
        /// </summary>
        private string newDateUrl(int monthInc)
        {
            DateTime newDateTime = CurrentDate.AddMonths(monthInc);
            if (monthInc == Date_Today)
            {
                newDateTime = System.DateTime.Today;
            }
            string url = String.Format("DatePicker.aspx?y={0}&m={1}&d={2}", newDateTime.Year, newDateTime.Month, newDateTime.Day);
            return url;
        }

        /// <summary>
        /// Sends the chosen day to Default.aspx as separate year, month and day query values.
        /// </summary>
        private string dayLinkUrl(DateTime dateToGo)
        {
            string url = String.Format("Default.aspx?y={0}&m={1}&d={2}", dateToGo.Year, dateToGo.Month, dateToGo.Day);
            return url;
        }

        /// <summary>
        /// Any missing y, m or d value gives today. Non-numeric input makes Int32.Parse throw, and
        /// an impossible date such as m=13 or d=31 in April makes the DateTime constructor throw.
        /// The catch sends both cases back to today.
        /// </summary>
        private void GetCurrentDate()
        {
            if (Request.QueryString["y"] == null || Request.QueryString["m"] == null || Request.QueryString["d"] == null)
            {
                CurrentDate = System.DateTime.Today;
            }
            else
            {
                string year     = Request.QueryString["y"];
                string month    = Request.QueryString["m"];
                string day      = Request.QueryString["d"];
                try
                {
                    CurrentDate = new DateTime(Int32.Parse(year), Int32.Parse(month), Int32.Parse(day));
                }
                catch
                {
                    CurrentDate = System.DateTime.Today;
                }
            }
        }


        #endregion

        #region Web Form Designer generated code

        /// <summary>
        /// The designer hook runs before base initialization, so anything wired in
        /// InitializeComponent is in place when the base page initializes.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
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
