using System;
using System.Web.UI.MobileControls;
using RenvaZa;
using Valraria.Data;

namespace Valraria.Wireless.PanelControls.Notes
{
    /// <summary>
    /// The controls of the note form (Content/Notes/ModifyDetails.aspx), looked up in its panel, and the filling of
    /// its date, time, category, owner and read-access lists.
    /// </summary>
    public class PanelControls
    {
        public Label Header;
        public SelectionList DateMonth;
        public SelectionList DateDay;
        public SelectionList DateYear;
        public SelectionList TimeHour;
        public SelectionList TimeMinute;
        public SelectionList TimeAmPm;
        public SelectionList Category;
        public SelectionList Owner;
        public SelectionList ReadAccess;
        public MiveNex.MultiLineInput Text;

        private const string HEADER_CTRL_ID = "header";
        private const string DATE_MONTH_CTRL_ID = "dateMonth";
        private const string DATE_DAY_CTRL_ID = "dateDay";
        private const string DATE_YEAR_CTRL_ID = "dateYear";
        private const string TIME_HOUR_CTRL_ID = "timeHour";
        private const string TIME_MINUTE_CTRL_ID = "timeMinute";
        private const string TIME_AMPM_CTRL_ID = "timeAmPm";
        private const string CATEGORY_CTRL_ID = "cbCategory";
        private const string OWNER_CTRL_ID = "cbOwner";
        private const string READACCESS_CTRL_ID = "cbReadAccess";
        private const string TEXT_CTRL_ID = "txtText";

        public PanelControls(Panel panel)
        {
            Header = (Label)panel.Content.FindControl(HEADER_CTRL_ID);
            DateMonth = (SelectionList)panel.Content.FindControl(DATE_MONTH_CTRL_ID);
            DateDay = (SelectionList)panel.Content.FindControl(DATE_DAY_CTRL_ID);
            DateYear = (SelectionList)panel.Content.FindControl(DATE_YEAR_CTRL_ID);
            TimeHour = (SelectionList)panel.Content.FindControl(TIME_HOUR_CTRL_ID);
            TimeMinute = (SelectionList)panel.Content.FindControl(TIME_MINUTE_CTRL_ID);
            TimeAmPm = (SelectionList)panel.Content.FindControl(TIME_AMPM_CTRL_ID);
            Category = (SelectionList)panel.Content.FindControl(CATEGORY_CTRL_ID);
            Owner = (SelectionList)panel.Content.FindControl(OWNER_CTRL_ID);
            ReadAccess = (SelectionList)panel.Content.FindControl(READACCESS_CTRL_ID);
            Text = (MiveNex.MultiLineInput)panel.Content.FindControl(TEXT_CTRL_ID);
        }

        /// <summary>
        /// Fills the date lists (years 2000 to 25 past the current year as two digits), the 12-hour time lists, the
        /// note categories and the owner and read-access options; without the private-entries right only Public (for a
        /// new note) or the note's own values (for a stored one) are offered.
        /// </summary>
        public void PrefillLists(NoteAccess noteAccess, OptionAccess optAccess, Note note, User currentUser, bool newNote,
                                 StrResourceMgr strResourceMgr)
        {
            foreach (string month in Common.GetAbreviatedMonthNames())
            {
                if (month.Length > 0)
                    DateMonth.Items.Add(month);
            }
            for (int i = 1; i <= 31; i++)
                DateDay.Items.Add(i.ToString());
            for (int i = 0; i <= DateTime.Now.Year - 2000 + 25; i++)
                DateYear.Items.Add(i.ToString(strResourceMgr.GetString(-1, "GEN_STR_FROMAT_00")));
            for (int i = 1; i <= 12; i++)
                TimeHour.Items.Add(i.ToString(strResourceMgr.GetString(-1, "GEN_STR_FROMAT_00")));
            for (int i = 0; i < 60; i++)
                TimeMinute.Items.Add(i.ToString(strResourceMgr.GetString(-1, "GEN_STR_FROMAT_00")));
            TimeAmPm.Items.Add(strResourceMgr.GetString(-1, "GEN_TXT_AM"));
            TimeAmPm.Items.Add(strResourceMgr.GetString(-1, "GEN_TXT_PM"));

            foreach (Option category in optAccess.ReadList(note.Category, newNote))
                Category.Items.Add(new MobileListItem(category.DisplayValue, category.FieldValue));

            string sPublicString = strResourceMgr.GetString(-1, "GEN_TXT_PUBLIC");
            bool allowPrivate = currentUser.Rights.AllowPrivateEntries.Value;
            foreach (Option option in optAccess.ReadList(note.Owner, newNote))
            {
                if (allowPrivate || (newNote ? option.DisplayValue == sPublicString : option.FieldValue == note.Owner.Value))
                    Owner.Items.Add(new MobileListItem(option.DisplayValue, option.FieldValue) { Selected = option.FieldValue == note.Owner.Value });
            }
            foreach (Option option in optAccess.ReadList(note.ReadAccess, newNote))
            {
                if (allowPrivate || (newNote ? option.DisplayValue == sPublicString : option.FieldValue == note.ReadAccess.Value))
                    ReadAccess.Items.Add(new MobileListItem(option.DisplayValue, option.FieldValue) { Selected = option.FieldValue == note.ReadAccess.Value });
            }
        }
    }
}
