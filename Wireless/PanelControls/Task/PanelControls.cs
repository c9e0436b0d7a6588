/*
 * Looks up a task panel's controls once by fixed IDs so callers can reach them as typed fields,
 * then fills its date, time, completion and priority lists. The constructor runs FindControl on
 * panel.Content for each ID constant and casts the result to the field's type. PrefillLists reads
 * the current clock, the string resources for labels and number formats, and an option list for
 * priorities, appending items to the lists it fills. Build the object first; call PrefillLists
 * once per fresh set of controls, since a second call appends duplicate items.
 */
using System;
using System.Web.UI.MobileControls;

using RenvaZa;
using Valraria.Data;

namespace Valraria.Wireless.PanelControls.Task
{
    /// <summary>
    /// This class is used to contain all the needed web controls, which save the need to recreate a set of controls
    /// </summary>
    public class PanelControls
    {
        #region Member Variables

		/// <summary>
		/// The panel's page, passed to MaxData.ReadOptionList when the priority list is bound.
		/// </summary>
		MobilePage page;

        /// <summary>
        /// Each public field is the panel's own control found by ID in the constructor; a field is
        /// null when its ID is absent from the panel's content.
        /// </summary>
        public Label Header;
		public Label ErrorMessage;
		public Label Date;
		public SelectionList DateMonth;
		public SelectionList DateDay;
		public Label Time;
		public SelectionList DateYear;
		public SelectionList FromHour;
		public SelectionList FromMinute;
		public SelectionList FromAmPm;
		public MiveNex.MultiLineInput Activity;
		public SelectionList Priority;
		public SelectionList Completion;
		public SelectionList ParentLink;
		public Label OppContact;
		public Label OppLabel;
		public Label OppParent;
		public Label OppObjectiveLabel;
		public Label OppObjective;
		public Label CSCaseContact;
		public Label CSCaseLabel;
		public Label CSCaseParent;
		public Label CSCaseSubjectLabel;
		public Label CSCaseSubject;
		public Label CSCaseDeadlineLabel;
		public Label CSCaseDeadline;
		public Label ParentLabel;
		public Command Ok;
		public Command Cancel;

		/// <summary>
		/// Each value must match the ID of a control in the panel's content; a control under a
		/// different ID leaves its field null.
		/// </summary>
		private const string HEADER_CTRL_ID = "header";
		private const string ERR_MSG_CTRL_ID = "errorMessage";
		private const string DATE_CTRL_ID = "date";
		private const string DATE_MONTH_CTRL_ID = "dateMonth";
		private const string DATE_DAY_CTRL_ID = "dateDay";
		private const string TIME_CTRL_ID = "time";
		private const string DATE_YEAR_CTRL_ID = "dateYear";
		private const string FROM_HR_CTRL_ID = "fromHour";
		private const string FROM_MIN_CTRL_ID = "fromMinute";
		private const string FROM_AMPM_CTRL_ID = "fromAmPm";
		private const string ACITIVITY_CTRL_ID = "activity";
		private const string PRIORITY_CTRL_ID = "priority";
		private const string COMPLETION_CTRL_ID = "completion";
		private const string PARENTLINK_CTRL_ID = "parentLink";
		private const string OPPCONTACT_CTRL_ID = "oppContact";
		private const string OPPLABEL_CTRL_ID = "oppLabel";
		private const string OPPPARENT_CTRL_ID = "oppParent";
		private const string OPPOBJECTIVELABEL_CTRL_ID = "oppObjectiveLabel";
		private const string OPPOBJECTIVE_CTRL_ID = "oppObjective";
		private const string CSCASECONTACT_CTRL_ID = "csCaseContact";
		private const string CSCASELABEL_CTRL_ID = "csCaseLabel";
		private const string CSCASEPARENT_CTRL_ID = "csCaseParent";
		private const string CSCASESUBJECTLABEL_CTRL_ID = "csCaseSubjectLabel";
		private const string CSCASESUBJECT_CTRL_ID = "csCaseSubject";
		private const string CSCASEDEADLINELABEL_CTRL_ID = "csCaseDeadlineLabel";
		private const string CSCASEDEADLINE_CTRL_ID = "csCaseDeadline";
		/// <summary>
		/// ParentLabel is looked up under this ID, not under one matching its own name.
		/// </summary>
		private const string PARENT_CTRL_ID = "personal";
		private const string OK_CTRL_ID = "okBtn";
		private const string CANCEL_CTRL_ID = "cancelBtn";

        #endregion

        /// <summary>
        /// Casts each FindControl result directly to the field's type. A missing control yields
        /// null, while a control of another type throws InvalidCastException at this point.
        /// </summary>
        public PanelControls(Panel panel)
        {
            page = panel.MobilePage;
            Header = (Label)panel.Content.FindControl(HEADER_CTRL_ID);
            ErrorMessage = (Label)panel.Content.FindControl(ERR_MSG_CTRL_ID);
            Date = (Label)panel.Content.FindControl(DATE_CTRL_ID);
            DateMonth = (SelectionList)panel.Content.FindControl(DATE_MONTH_CTRL_ID);
            DateDay = (SelectionList)panel.Content.FindControl(DATE_DAY_CTRL_ID);
            DateYear = (SelectionList)panel.Content.FindControl(DATE_YEAR_CTRL_ID);
            Time = (Label)panel.Content.FindControl(TIME_CTRL_ID);
            FromHour = (SelectionList)panel.Content.FindControl(FROM_HR_CTRL_ID);
            FromMinute = (SelectionList)panel.Content.FindControl(FROM_MIN_CTRL_ID);
            FromAmPm = (SelectionList)panel.Content.FindControl(FROM_AMPM_CTRL_ID );
            Activity = (MiveNex.MultiLineInput )panel.Content.FindControl(ACITIVITY_CTRL_ID);
            Priority= (SelectionList)panel.Content.FindControl(PRIORITY_CTRL_ID);
            Completion = (SelectionList)panel.Content.FindControl(COMPLETION_CTRL_ID);
            ParentLink = (SelectionList)panel.Content.FindControl(PARENTLINK_CTRL_ID);
            OppContact = (Label)panel.Content.FindControl(OPPCONTACT_CTRL_ID);
            OppLabel = (Label)panel.Content.FindControl(OPPLABEL_CTRL_ID);
            OppParent = (Label)panel.Content.FindControl(OPPPARENT_CTRL_ID);
            OppObjectiveLabel = (Label)panel.Content.FindControl(OPPOBJECTIVELABEL_CTRL_ID);
            OppObjective = (Label)panel.Content.FindControl(OPPOBJECTIVE_CTRL_ID);
            CSCaseContact = (Label)panel.Content.FindControl(CSCASECONTACT_CTRL_ID);
			CSCaseLabel = (Label)panel.Content.FindControl(CSCASELABEL_CTRL_ID);
			CSCaseParent = (Label)panel.Content.FindControl(CSCASEPARENT_CTRL_ID);
			CSCaseSubjectLabel = (Label)panel.Content.FindControl(CSCASESUBJECTLABEL_CTRL_ID);
			CSCaseSubject = (Label)panel.Content.FindControl(CSCASESUBJECT_CTRL_ID);
			CSCaseDeadlineLabel = (Label)panel.Content.FindControl(CSCASEDEADLINELABEL_CTRL_ID);
			CSCaseDeadline = (Label)panel.Content.FindControl(CSCASEDEADLINE_CTRL_ID);
            ParentLabel = (Label)panel.Content.FindControl(PARENT_CTRL_ID);
            Ok = (Command)panel.Content.FindControl(OK_CTRL_ID);
            Cancel = (Command)panel.Content.FindControl(CANCEL_CTRL_ID);
        }
	
        /// <summary>
        /// <b>PrefillLists</b> fills the Date and Time dropdowns
        /// </summary>
        /// <param name="timeSpan">Time slot span in minutes</param>
        public void PrefillLists(TaskAccess taskAccess, OptionAccess optAccess, int timeSpan,
									StrResourceMgr strResourceMgr)
        {
            // Empty entries in this array are skipped below, so only non-empty names become month
            // items.
            string[] aMonths = Common.GetAbreviatedMonthNames();
			
			// Order matters: Yes lands at index 0 and No at index 1, which the Completion default
			// below relies on.
			string[] aYNOptions = { strResourceMgr.GetString(-1, "GEN_TXT_YES"),
									strResourceMgr.GetString(-1, "GEN_TXT_NO") };
			// AM comes first and PM second; in FromAmPm they shift to indexes 1 and 2 behind the
			// blank item.
			string[] aAmPm = { strResourceMgr.GetString(-1, "GEN_TXT_AM"), 
							strResourceMgr.GetString(-1, "GEN_TXT_PM") };

			//Set "Date & Time"
			DateTime d_date = DateTime.Now;
            // Counts only non-empty names, so it equals the item's list position plus one. If the
            // current month is 3, the third name added is selected at index 2.
            int i_month = 1;
            foreach (string s_month in aMonths)
            {
                if (s_month.Length > 0)
                {
                    DateMonth.Items.Add(s_month);
					//Select the current month
					if (d_date.Month == i_month)	
						DateMonth.SelectedIndex = ( i_month - 1 );
					i_month++;
                }
            }
            foreach (string yn in aYNOptions)
            {
                Completion.Items.Add(yn);
            }
			//By Default the completion is set to "No"
			Completion.SelectedIndex = 1;

            // Always lists 31 days, whatever the month. Day d sits at index d-1, so the 15th
            // selects index 14.
            for (int i = 1; i <= 31; i++)
            {
                DateDay.Items.Add(i.ToString());
				//Select the current day
				if ( i == d_date.Day )
					DateDay.SelectedIndex = i-1;
            }
			//Add the years 2000 to 25 years past the current year to the list
            for (int i = 0; i <= d_date.Year - 2000 + 25; i++)
            {
				// Each entry is the year offset from 2000, shaped by the format resource. The
				// current year is always in the list and picked here.
				DateYear.Items.Add(i.ToString(strResourceMgr.GetString(-1, "GEN_STR_FROMAT_00"))); 
				//Select the current year
				if ( i == (d_date.Year - 2000) )
					DateYear.SelectedIndex = i;
            }
			//this is a check for the current time, used to compose the time selection lists
			int hour, currentHour=d_date.Hour;
			int currentMinute=d_date.Minute;
			int lastMinute=0;
			// Converts to a 12-hour clock: hours 12 to 23 set i_ampm to 1 and subtract 12, so
			// 14:00 gives currentHour 2 and noon gives 0.
			int i_ampm = d_date.Hour < 12 ? 0 : 1;
			if (i_ampm == 1)
				currentHour -= 12;
			hour = currentHour;
			int fromMinute;
			// Finds the timeSpan-minute slot holding the current minute; timeSpan must be above
			// zero for fromMinute to advance. Example with timeSpan 15 at 14:37: slots 0 and 15
			// fail, then slot 30 matches since 37 > 30 and 37 <= 45, so lastMinute becomes 45 and
			// hour stays 2. A minute of exactly 0 matches no slot and leaves lastMinute at 0.
			for (fromMinute = 0; fromMinute < 60; fromMinute += timeSpan)
			{
				if (currentMinute > fromMinute
					&& currentMinute <= fromMinute + timeSpan)
				{
					lastMinute = fromMinute + timeSpan;
					break;
				}
				else
				{
					// A minute in the last slot rolls the hour forward instead. At 14:50 with
					// timeSpan 15, 50 > 45 holds on the first pass, so hour becomes 3 and the loop
					// ends. A rolled hour of 12 flips i_ampm.
					if ( currentMinute > 60-timeSpan)
					{
						if ( currentHour < 12)
						{
							hour = currentHour+1;
							if ( hour == 12 )
								i_ampm = Math.Abs(i_ampm-1);
						}
						else
							hour = 1;
						break;
					}
				}
			}
			// The blank first item is selected, so no hour is preset; hour h sits at index h.
			FromHour.Items.Add("");
			FromHour.SelectedIndex = 0;
			for (int i = 1;i<=12;i++)
			{
				FromHour.Items.Add(i.ToString(strResourceMgr.GetString(-1, "GEN_STR_FROMAT_00")));
			}
			FromMinute.Items.Add("");
			FromMinute.SelectedIndex = 0;
			// Each minute is padded by the same format resource; minute m sits at index m+1,
			// behind the blank item.
			for (int i = 0;i<60;i++)
			{
				FromMinute.Items.Add(i.ToString(strResourceMgr.GetString(-1, "GEN_STR_FROMAT_00")));
			}
			// As with hour and minute, the blank item is selected by default, so AM/PM starts
			// unset.
			FromAmPm.Items.Add("");
			FromAmPm.SelectedIndex = 0;
			foreach (string ampm in aAmPm)
			{
				FromAmPm.Items.Add(ampm);
			}
			
			//// Priorities ////
			Priority.DataSource = MaxData.ReadOptionList(page, optAccess, new Valraria.Data.Appointment().Priority);
			// Both field names must be set before DataBind, which turns each option's FieldValue
			// into the item value and its DisplayValue into the shown text.
			Priority.DataValueField = "FieldValue";
			Priority.DataTextField = "DisplayValue";
			Priority.DataBind();
        }
	}
}
