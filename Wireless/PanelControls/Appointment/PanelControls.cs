/*
 * Finds the child controls of an appointment panel by fixed IDs and exposes them as public fields
 * for the page code to read and set. PrefillLists then fills those controls: month, day and
 * two-digit year lists; yes/no lists; reminder caption and units; sorted locations and resources;
 * and the data-bound priority list. It preselects the current date and a start time rounded up to
 * the next timeSpan step, with the end time one step later. The constructor must run first,
 * because PrefillLists works on the fields it sets. PrefillLists only adds items, so calling it
 * twice on the same controls duplicates every list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.MobileControls;

using RenvaZa;
using Valraria.Data;
using Valraria.Wireless.Comparers;

namespace Valraria.Wireless.PanelControls.Appointment
{
    public class PanelControls
    {
        // panel control IDs
        private const string HEADER_CTRL_ID                 = "header";
        private const string ERR_MSG_CTRL_ID                = "errorMessage";
        private const string DATE_MONTH_CTRL_ID             = "dateMonth";
        private const string DATE_DAY_CTRL_ID               = "dateDay";
        private const string DATE_YEAR_CTRL_ID              = "dateYear";
        private const string FROM_HR_CTRL_ID                = "fromHour";
        private const string FROM_MIN_CTRL_ID               = "fromMinute";
        private const string FROM_AMPM_CTRL_ID              = "fromAmPm";
        private const string UNTIL_HR_CTRL_ID               = "untilHour";
        private const string UNTIL_MIN_CTRL_ID              = "untilMinute";
        private const string UNTIL_AMPM_CTRL_ID             = "untilAmPm";
        private const string LOCATION_CTRL_ID               = "location";
        private const string RESOURCES_CTRL_ID              = "resources";
        private const string EMAILREMINDER_CTRL_ID          = "emailReminder";
        private const string EMAILREMINDERVALUE_CTRL_ID     = "emailReminderValue";
        private const string EMAILREMINDERUNIT_CTRL_ID      = "emailReminderUnit";
        private const string ACITIVITY_CTRL_ID              = "activity";
        private const string NOTE_CTRL_ID                   = "note";
        private const string PRIORITY_CTRL_ID               = "priority";
        private const string COMPLETION_CTRL_ID             = "completion";
        private const string PRIVATE_CTRL_ID                = "private";
        private const string PARENTLINK_CTRL_ID             = "parentLink";
        private const string CONTACTS_CTRL_ID               = "contacts";
        private const string OPPCONTACT_CTRL_ID             = "oppContact";
        private const string OPPLABEL_CTRL_ID               = "oppLabel";
        private const string OPPPARENT_CTRL_ID              = "oppParent";
        private const string OPPOBJECTIVELABEL_CTRL_ID      = "oppObjectiveLabel";
        private const string OPPOBJECTIVE_CTRL_ID           = "oppObjective";
        private const string CSCASECONTACT_CTRL_ID          = "csCaseContact";
        private const string CSCASELABEL_CTRL_ID            = "csCaseLabel";
        private const string CSCASEPARENT_CTRL_ID           = "csCaseParent";
        private const string CSCASESUBJECTLABEL_CTRL_ID     = "csCaseSubjectLabel";
        private const string CSCASESUBJECT_CTRL_ID          = "csCaseSubject";
        private const string CSCASEDEADLINELABEL_CTRL_ID    = "csCaseDeadlineLabel";
        private const string CSCASEDEADLINE_CTRL_ID         = "csCaseDeadline";
        private const string PARENT_CTRL_ID                 = "personal";
        private const string WARNING_CTRL_ID                = "warningLabel";
        private const string OK_CTRL_ID                     = "okBtn";
        private const string CANCEL_CTRL_ID                 = "cancelBtn";

        /// <summary>
        /// Kept from the panel so PrefillLists can pass it to MaxData.ReadOptionList when binding
        /// the priority list.
        /// </summary>
        private MobilePage  page;
        
        // panels' controls (whatever is required must be declared here) 
        public Label Header;
        public Label ErrorMessage;
        public SelectionList DateMonth;
        public SelectionList DateDay;
        public SelectionList DateYear;
        public SelectionList FromHour;
        public SelectionList FromMinute;
        public SelectionList FromAmPm;
        public SelectionList UntilHour;
        public SelectionList UntilMinute;
        public SelectionList UntilAmPm;
        public SelectionList Location;
        public SelectionList Resources;
        public SelectionList EmailReminder;
        public TextBox EmailReminderValue;
        public SelectionList EmailReminderUnit;
        public MiveNex.MultiLineInput Activity;
        public MiveNex.MultiLineInput Note;
        public SelectionList Priority;
        public SelectionList Completion;
        public SelectionList Private;
        public SelectionList ParentLink;
        public List ContactsList;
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
        public Label WarningLabel;
        public Command Ok;
        public Command Cancel;

        // constructor
        public PanelControls(Panel panel)
        {
            page = panel.MobilePage;

            // Each lookup searches only panel.Content and casts the result. An ID that belongs to
            // a control of another type throws InvalidCastException here, during construction.
            Header          = (Label)panel.Content.FindControl(HEADER_CTRL_ID);
            ErrorMessage    = (Label)panel.Content.FindControl(ERR_MSG_CTRL_ID);
            DateMonth       = (SelectionList)panel.Content.FindControl(DATE_MONTH_CTRL_ID);
            DateDay         = (SelectionList)panel.Content.FindControl(DATE_DAY_CTRL_ID);
            DateYear        = (SelectionList)panel.Content.FindControl(DATE_YEAR_CTRL_ID);
            FromHour        = (SelectionList)panel.Content.FindControl(FROM_HR_CTRL_ID);
            FromMinute      = (SelectionList)panel.Content.FindControl(FROM_MIN_CTRL_ID);
            FromAmPm        = (SelectionList)panel.Content.FindControl(FROM_AMPM_CTRL_ID);
            UntilHour       = (SelectionList)panel.Content.FindControl(UNTIL_HR_CTRL_ID);
            UntilMinute     = (SelectionList)panel.Content.FindControl(UNTIL_MIN_CTRL_ID);
            UntilAmPm       = (SelectionList)panel.Content.FindControl(UNTIL_AMPM_CTRL_ID);
            Location        = (SelectionList)panel.Content.FindControl(LOCATION_CTRL_ID);
            Resources       = (SelectionList)panel.Content.FindControl(RESOURCES_CTRL_ID);
            EmailReminder   = (SelectionList)panel.Content.FindControl(EMAILREMINDER_CTRL_ID);
            EmailReminderValue  = (TextBox)panel.Content.FindControl(EMAILREMINDERVALUE_CTRL_ID);
            EmailReminderUnit   = (SelectionList)panel.Content.FindControl(EMAILREMINDERUNIT_CTRL_ID);   
            Activity        = (MiveNex.MultiLineInput)panel.Content.FindControl(ACITIVITY_CTRL_ID);
            Note            = (MiveNex.MultiLineInput)panel.Content.FindControl(NOTE_CTRL_ID);
            Priority        = (SelectionList)panel.Content.FindControl(PRIORITY_CTRL_ID);
            Completion      = (SelectionList)panel.Content.FindControl(COMPLETION_CTRL_ID);
            Private         = (SelectionList)panel.Content.FindControl(PRIVATE_CTRL_ID);
            ParentLink      = (SelectionList)panel.Content.FindControl(PARENTLINK_CTRL_ID);
            ContactsList    = (List)panel.Content.FindControl(CONTACTS_CTRL_ID);
            OppContact      = (Label)panel.Content.FindControl(OPPCONTACT_CTRL_ID);
            OppLabel        = (Label)panel.Content.FindControl(OPPLABEL_CTRL_ID);
            OppParent       = (Label)panel.Content.FindControl(OPPPARENT_CTRL_ID);
            OppObjectiveLabel   = (Label)panel.Content.FindControl(OPPOBJECTIVELABEL_CTRL_ID);
            OppObjective    = (Label)panel.Content.FindControl(OPPOBJECTIVE_CTRL_ID);
            CSCaseContact   = (Label)panel.Content.FindControl(CSCASECONTACT_CTRL_ID);
            CSCaseLabel     = (Label)panel.Content.FindControl(CSCASELABEL_CTRL_ID);
            CSCaseParent    = (Label)panel.Content.FindControl(CSCASEPARENT_CTRL_ID);
            CSCaseSubjectLabel  = (Label)panel.Content.FindControl(CSCASESUBJECTLABEL_CTRL_ID);
            CSCaseSubject   = (Label)panel.Content.FindControl(CSCASESUBJECT_CTRL_ID);
            CSCaseDeadlineLabel = (Label)panel.Content.FindControl(CSCASEDEADLINELABEL_CTRL_ID);
            CSCaseDeadline  = (Label)panel.Content.FindControl(CSCASEDEADLINE_CTRL_ID);
            ParentLabel     = (Label)panel.Content.FindControl(PARENT_CTRL_ID);
            WarningLabel    = (Label)panel.Content.FindControl(WARNING_CTRL_ID);
            Ok              = (Command)panel.Content.FindControl(OK_CTRL_ID);
            Cancel          = (Command)panel.Content.FindControl(CANCEL_CTRL_ID);
        }
        
        /// <summary>
        /// Expects a positive timeSpan, the minute step used to round the start time. The same
        /// value is the gap between start and end.
        /// </summary>
        public void PrefillLists(AppointmentAccess apptAccess, OptionAccess optAccess, int timeSpan, StrResourceMgr strResourceMgr)
        {
            // Empty entries in this array are skipped and do not advance the month counter. This
            // keeps the selected index equal to the month number minus one.
            string[] monthNames = Common.GetAbreviatedMonthNames();

            string[] stringList1 = { strResourceMgr.GetString(-1, "GEN_TXT_YES"),
                                     strResourceMgr.GetString(-1, "GEN_TXT_NO") };

            // Index 0 is AM and 1 is PM, matching the amPm and toAmPm values computed below that
            // pick the selected entry.
            string[] stringList2 ={ strResourceMgr.GetString(-1, "GEN_TXT_AM"),
                                    strResourceMgr.GetString(-1, "GEN_TXT_PM") };

            // These unit names are paired by index with the stringList4 values through j, so the
            // two arrays must keep the same length and order.
            string[] stringList3 = {strResourceMgr.GetString(-1, "GEN_CAL_MINUTE"),
                                    strResourceMgr.GetString(-1, "GEN_CAL_HOUR"),
                                    strResourceMgr.GetString(-1, "GEN_CAL_DAY"),
                                    strResourceMgr.GetString(-1, "GEN_CAL_WEEK")};

            string[] stringList4 = {strResourceMgr.GetString(-1, "GEN_CAL_MINUTE_COUNT"),
                                    strResourceMgr.GetString(-1, "GEN_CAL_HOUR_COUNT"),
                                    strResourceMgr.GetString(-1, "GEN_CAL_DAY_COUNT"),
                                    strResourceMgr.GetString(-1, "GEN_CAL_WEEK_COUNT")};

            // prefill date lists
            DateTime curDay = DateTime.Now;
            int month = 1;
            foreach (string m in monthNames)
            {
                if (0 < m.Length)
                {
                    DateMonth.Items.Add(m);

                    if (curDay.Month == month)
                    {
                        DateMonth.SelectedIndex = month - 1; // indexes go from 0
                    }

                    month++;
                }
            }
            int j = 0;
            // EmailReminder gets only this single caption item.
            EmailReminder.Items.Add(strResourceMgr.GetString(-1,"GEN_APPT_EMAIL_REMINDER"));
            foreach (string d in stringList3)
            {
                // The unit name is the shown text and the matching count string from stringList4
                // is the item value.
                MobileListItem mli = new MobileListItem(d, stringList4[j++]);
                EmailReminderUnit.Items.Add(mli);
            }
            // Limits the typed reminder amount to three characters.
            EmailReminderValue.MaxLength = 3;
            foreach (string s in stringList1)
            {
                Completion.Items.Add(s);
                Private.Items.Add(s);
            }
            // Select "No" by default
            Completion.SelectedIndex = 1;   // change this to index of "No" if ever change the list
            Private.SelectedIndex = 1;      // ditto

            // All 31 days are listed whatever the month. The current day is selected at index day
            // - 1.
            for (int day = 1; day <= 31; day++)
            {
                DateDay.Items.Add(day.ToString());

                if (day == curDay.Day)
                {
                    DateDay.SelectedIndex = day - 1; // idexes go from 0
                }
            }
            // Years are two-digit offsets from 2000, from 00 through 25 years past the current
            // year. The current year is always in the list and preselected.
            for (int year = 0; year <= curDay.Year - 2000 + 25; year++)
            {
                DateYear.Items.Add(year.ToString(strResourceMgr.GetString(-1, "GEN_STR_FROMAT_00")));

                // In year 2000 + n the list holds n + 26 entries and index n is selected.
                if (year == curDay.Year - 2000)
                {
                    DateYear.SelectedIndex = year;
                }
            }

            // prefill time lists       
            int curHour = curDay.Hour;
            int curMin = curDay.Minute;
            // amPm is 0 before noon and 1 from noon on. PM hours drop by 12, so 13 becomes 1 and
            // noon becomes 0.
            int amPm = curDay.Hour < 12 ? 0 : 1;
            if (1 == amPm)
                curHour -= 12;

            int initHour = curHour;
            // A zero hour, at midnight or noon, is shown as 12 on the 12-hour list.
            if (0 == initHour)
                initHour = 12;

            int initMin = 0;

            // Rounds the current minute up to the end of the step it falls in. With timeSpan 15
            // and minute 20, the step 15..30 matches and initMin becomes 30; minute 30 also gives
            // 30. Minute 0 matches no step and stays 0. A minute past the last step, such as 50
            // with 15, takes the else branch on the first pass instead. That moves to the next
            // hour with minute 0.
            for (int min = 0; min < 60; min += timeSpan)
            {
                if (curMin > min && curMin <= min + timeSpan)
                {
                    initMin = min + timeSpan;
                    break;
                }
                else if (curMin > 60 - timeSpan)
                {
                    if (curHour < 12)
                    {
                        // A start of 11:50 with timeSpan 15 becomes 12:00. Reaching 12 flips AM to
                        // PM or PM to AM. At 12:50 AM, where curHour is 0, the start becomes 1:00.
                        initHour = curHour + 1;

                        if (12 == initHour)
                            amPm = System.Math.Abs(amPm - 1);
                    }
                    else
                        initHour = 1;

                    break;
                }
            }
            // The end time is one timeSpan after the start. A minute total of 60 rolls to the next
            // hour at 00, hour 13 wraps to 1, and landing exactly on 12:00 flips AM/PM. Example:
            // 11:45 AM with 15 gives 12:00 PM, and 12:45 PM gives 1:00 PM.
            int toHour = initHour;
            int toMin = initMin + timeSpan;

            int toAmPm = amPm;
            if (toMin == 60)
            {
                toHour = initHour + 1;
                toMin = 0;
            }
            if (toHour > 12)
                toHour = 1;
            if (toHour == 12 && toMin == 0)
            {
                toAmPm = System.Math.Abs(toAmPm - 1);
            }

            // Both hour lists are filled in one pass, each selecting its own hour at index hour -
            // 1.
            for (int hour = 1; hour <= 12; hour++)
            {
                FromHour.Items.Add(hour.ToString(strResourceMgr.GetString(-1, "GEN_STR_FROMAT_00")));
                if (hour == initHour)
                    FromHour.SelectedIndex = hour - 1;  // indexes start from 0

                UntilHour.Items.Add(hour.ToString(strResourceMgr.GetString(-1, "GEN_STR_FROMAT_00")));
                if (hour == toHour)
                    UntilHour.SelectedIndex = hour - 1;  // indexes start from 0
            }
            // Every minute from 0 to 59 is listed, not only multiples of timeSpan, so the index
            // equals the minute.
            for (int min = 0; min < 60; min++)
            {
                FromMinute.Items.Add(min.ToString(strResourceMgr.GetString(-1, "GEN_STR_FROMAT_00")));
                if (min == initMin)
                    FromMinute.SelectedIndex = min;     // min isn't base-one

                UntilMinute.Items.Add(min.ToString(strResourceMgr.GetString(-1, "GEN_STR_FROMAT_00")));
                if (min == toMin)
                    UntilMinute.SelectedIndex = min;     // min isn't base-one
            }
            int idx = 0;
            // idx walks 0 and 1 alongside the AM/PM labels. It is only incremented after the
            // second comparison, so both checks in one pass use the same value.
            foreach (string s in stringList2)
            {
                FromAmPm.Items.Add(s);

                if (amPm == idx)
                    FromAmPm.SelectedIndex = amPm;      // idx isn't base-one

                UntilAmPm.Items.Add(s);

                if (toAmPm == idx++)
                    UntilAmPm.SelectedIndex = toAmPm;   // index isn't base-one
            }

            // Locations are sorted with LocationComparer. Any name containing "OFFICE", in any
            // case, is then inserted at officePos, so office entries lead in their sorted order.
            // Example: Annex, Main Office, Remote, West Office becomes Main Office, West Office,
            // Annex, Remote.
            AppMemberList locationList = new AppMemberList();
            locationList = apptAccess.GetAllLocations();
            ArrayList sortedLocationArrayList = new ArrayList(locationList);
            sortedLocationArrayList.Sort(new LocationComparer());
            int officePos = 0;
            foreach (AppMember location in sortedLocationArrayList)
            {
                MobileListItem mli = new MobileListItem(location.DisplayName, location.Key);
                if (location.DisplayName.ToUpper().Contains("OFFICE"))
                {
                    Location.Items.Insert(officePos, mli);
                   officePos++;
                }
                else
                    Location.Items.Add(mli);
            }
            // Done after the loop, so an entry with empty text and value comes ahead of all
            // locations, office ones included.
            Location.Items.Insert(0, new MobileListItem("", ""));

            // Resources are sorted with ResourceComparer and added in that order, with the display
            // name as text and Key as value. Unlike locations, no empty entry is added.
            AppMemberList resourcesList = new AppMemberList();
            resourcesList = apptAccess.GetAllResources();
            ArrayList sortedResourceArrayList = new ArrayList(resourcesList);
            sortedResourceArrayList.Sort(new ResourceComparer());
            foreach (AppMember resource in sortedResourceArrayList)
            {
                MobileListItem mli = new MobileListItem(resource.DisplayName, resource.Key);
                this.Resources.Items.Add(mli);
            }

            // The option list for the Priority field of a new Appointment becomes the data source.
            // FieldValue supplies item values and DisplayValue the shown text, and both must be
            // set before DataBind.
            Priority.DataSource = MaxData.ReadOptionList(page, optAccess, (new Valraria.Data.Appointment()).Priority);
            Priority.DataValueField = "FieldValue";
            Priority.DataTextField = "DisplayValue";
            Priority.DataBind();
        }
    }
}
