/*
 * Shows the signed-in user's due task and appointment alarms in a paged grid and lets the user
 * snooze them, turn them off or mark them complete. Page_Load calls Initialize to pick up the
 * login string and session objects. On the first request it fills the localized texts and snooze
 * choices, then ReloadAlarms runs BindAlarms, which builds a display table through LoadAlarms,
 * caches it in session and binds the grid. Two hidden fields carry the selection across postbacks:
 * the alarm shown in the detail pane and a pipe-separated list of checked alarms, both as
 * "type-key" strings. The three action buttons go through WorkOnAlarms with one task delegate and
 * one appointment delegate, then either close the window or rebind.
 */
namespace Valraria.Employee.Dialogs
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data;
    using System.Text;
    using System.Web;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;

    using Valraria.Data;
    using RenvaZa;

    /// <summary>
    /// The page reads the session object on every request (login objects, string resources and the
    /// cached alarm table), so it declares IRequiresSessionState to get read/write session access.
    /// </summary>
    public class Dialogs_Reminder : System.Web.UI.Page, IRequiresSessionState
    {
        #region Controls

        protected HtmlHead Head1;
        /// <summary>
        /// Command posted back from the client. Page_Load acts only on the value
        /// RefreshCurrentAlarm and clears it straight away, so the refresh runs once per command.
        /// </summary>
        protected HtmlInputHidden hdfCommand;
        protected HtmlInputHidden hdfCurrentUserKey;
        /// <summary>
        /// Key of the alarm shown in the detail pane, in "type-key" form such as "1-XYZ", or empty
        /// when no alarm is shown. BindAlarms uses it to restore the grid selection after each
        /// rebind.
        /// </summary>
        protected HtmlInputHidden hdfCurrentAlarmKey;
        /// <summary>
        /// Pipe-separated "type-key" strings of the checked alarms, e.g. "0-A|1-B". It is kept in a
        /// hidden field so that checks on other grid pages survive paging, because a rebind
        /// recreates the rows and their checkboxes.
        /// </summary>
        protected HtmlInputHidden hdfSelectedAlarmKeys;
        protected LinkButton lnkPostBack;
        protected Label lblHintMsg;
        protected Label lblAlarmDetailsTitle;
        protected GridView gdvAlarms;
        protected Label lblConcerningTitle;
        protected TextBox lblConcerningText;
        protected Label lblScheduledFromTitle;
        protected Label lblScheduledOnTitle;
        protected TextBox lblScheduledFromText;
        protected TextBox lblScheduledOnText;
        protected Label lblAlarmOptionsTitle;
        protected RadioButton rdoApplySelected;
        protected Label lblRdoApplySelected;
        protected RadioButton rdoApplyAll;
        protected Label lblRdoApplyAll;
        protected DropDownList ddlSnoozePeriod;
        protected Button btnSnooze;
        protected Button btnAlarmOff;
        protected Button btnComplete;
        protected Button btnClose;
        protected HtmlForm formMain;

        #endregion Controls

        #region Fields (7)

        private AddressBookMaster m_AbMaster;
        private string m_LoginString;
        /// <summary>
        /// Set by Page_Load from Initialize. Page_Load runs before the postback event handlers, so
        /// each handler returns early when this flag is true and touches none of the session
        /// objects.
        /// </summary>
        private bool m_SessionExpired;
        /// <summary>
        /// Session key of the display table built by LoadAlarms. Paging, "apply to all" and the key
        /// checks in WorkOnAlarms read it back instead of querying the store again.
        /// </summary>
        private const string m_SessionAlarmGuiTbl = "__AlarmGuiDataTable__";
        /// <summary>
        /// Each entry is a unit letter (m minutes, h hours, d days, w weeks, n months) followed by
        /// a count. Entries serve as dropdown values and are parsed again by GetSnoozePeriodValue,
        /// so both places must share the same letters.
        /// </summary>
        private const string m_SnoozePeriodListString = "m5,m10,m15,m20,m30,m45,h1,h2,h4,h6,h8,d1,d2,d3,d4,w1,w2,w3,w4,n1,n2";
        private StrResourceMgr m_StrResMgr;

        #endregion Fields

        #region Properties (2)

        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }
        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }
        #endregion Properties

        #region Methods (28)

        // Protected Methods (12)

        protected override void OnInitComplete(
            EventArgs e)
        {
            base.OnInitComplete(e);
        }
        protected void gdvAlarms_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            if (m_SessionExpired)
            {
                return;
            }
            // Uses the cached display table. If it is missing, BindAlarms reloads the alarms, and
            // it clamps the requested page to the last page that exists.
            BindAlarms((DataTable)(Session[m_SessionAlarmGuiTbl]), e.NewPageIndex);
        }
        protected void gdvAlarms_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_SessionExpired)
            {
                return;
            }

            // SelectedRow is null when SelectedIndex is -1, which BindAlarms sets when no current
            // key matches. In that case the else branch clears the detail pane and the current
            // key.
            GridViewRow selectedRow = gdvAlarms.SelectedRow;

            if (selectedRow != null)
            {
                string concerning = ((HiddenField)selectedRow.FindControl("hdfItemConcerning")).Value;
                string key = ((HiddenField)selectedRow.FindControl("hdfItemKey")).Value;
                string scheduledTime = ((HiddenField)selectedRow.FindControl("hdfItemScheduledTime")).Value;
                string finishTime = ((HiddenField)selectedRow.FindControl("hdfItemFinishTime")).Value;

                // The key has the form "<type digit>-<store key>". For "1-A7", the type is 1
                // (appointment) and Substring(2) skips the digit and the dash, giving "A7".
                int itemType = Convert.ToInt32(key.Substring(0, 1));
                string itemKey = key.Substring(2);

                lblConcerningText.Text = concerning;
                // An appointment shows its start-to-end range. A task passes the long-date string
                // of DateTime.MaxValue, which GetTimeString treats as a sentinel and answers with
                // the start time only.
                if (0 != itemType)
                {
                    lblScheduledFromText.Text = GetTimeString(scheduledTime, finishTime);
                }
                else
                { lblScheduledFromText.Text = GetTimeString(scheduledTime, DateTime.MaxValue.ToLongDateString()); }
                lblScheduledOnText.Text = GetDateString(scheduledTime);

                hdfCurrentAlarmKey.Value = key;
            }
            else
            {
                lblConcerningText.Text = "";
                lblScheduledFromText.Text = "";
                lblScheduledOnText.Text = "";

                hdfCurrentAlarmKey.Value = "";
            }
        }
        /// <summary>
        /// Gives every data cell except those in the first column an onclick that posts
        /// "Select$&lt;row index&gt;" to the grid. The grid handles that as a row selection and
        /// raises SelectedIndexChanged, so a click anywhere else in the row shows its details.
        /// </summary>
        protected void gdvAlarms_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                for (int cellIndex = 0; cellIndex < e.Row.Cells.Count; ++cellIndex)
                {
                    DataControlFieldCell cell = (DataControlFieldCell)e.Row.Cells[cellIndex];
                    if (cell.ContainingField.Equals(gdvAlarms.Columns[0]))
                    { continue; }

                    cell.Attributes["onclick"] = ClientScript.GetPostBackEventReference(
                        (Control)this.gdvAlarms,
                        "Select$" + e.Row.RowIndex.ToString());
                }

                // The link text is trimmed to 40 characters by LoadAlarms, so the tooltip carries
                // the full alarm text from the row's hidden field.
                LinkButton lnbItemText = (LinkButton)e.Row.FindControl("lnbItemText");
                lnbItemText.ToolTip = ((HiddenField)e.Row.FindControl("hdfItemTooltip")).Value;
            }
        }
        /// <summary>
        /// Selects the clicked row first when it isn't already selected, so the detail pane
        /// matches. It then emits a startup script that calls the client function ShowAlarmDialog
        /// with the type digit, the store key and the current user key.
        /// </summary>
        protected void lnbItemText_Click(object sender, EventArgs e)
        {
            if (m_SessionExpired)
            {
                return;
            }

            LinkButton lnbItemText = (LinkButton)sender;
            GridViewRow gvrItem = (GridViewRow)lnbItemText.NamingContainer;
            if (gdvAlarms.SelectedIndex != gvrItem.RowIndex)
            {
                gdvAlarms.SelectedIndex = gvrItem.RowIndex;
                gdvAlarms_SelectedIndexChanged(sender, EventArgs.Empty);
            }

            string itemKey = ((HiddenField)gvrItem.FindControl("hdfItemKey")).Value;
            string itemType = itemKey.Substring(0, 1);
            string key = itemKey.Substring(2);

            ClientScript.RegisterStartupScript(this.Page.GetType(), "ShowAlarmDialog", SessionVars.ScriptEnclose(String.Format("ShowAlarmDialog('{0}', '{1}', '{2}')", itemType, key, hdfCurrentUserKey.Value)));

        }
        /// <summary>
        /// Keeps the hidden list of checked keys in step with a checkbox: adds the key once when
        /// checked and removes it when cleared. It then recomputes whether the action buttons are
        /// enabled.
        /// </summary>
        protected void chkItemSelected_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chkItemSelected = (CheckBox)sender;
            GridViewRow gvrItem = (GridViewRow)chkItemSelected.NamingContainer;
            string itemKey = ((HiddenField)gvrItem.FindControl("hdfItemKey")).Value;

            if (chkItemSelected.Checked)
            {
                // Splitting an empty value yields one empty entry, so the duplicate check still
                // works. The conditional below avoids a leading pipe when the list is empty.
                if (-1 == Array.IndexOf(hdfSelectedAlarmKeys.Value.Split('|'), itemKey))
                {
                    hdfSelectedAlarmKeys.Value = (hdfSelectedAlarmKeys.Value == "") ? itemKey : hdfSelectedAlarmKeys.Value + "|" + itemKey;
                }
            }
            else
            {
                hdfSelectedAlarmKeys.Value = RemoveSelectedAlarmKeys(hdfSelectedAlarmKeys.Value, itemKey);
            }

            rdoApplyAllSelected_CheckedChanged(null, EventArgs.Empty);
        }

        // Private Methods (16)

        private string SetHintMessageScript(string text, bool visible)
        {
            // Returns client script that sets the hint label's text and visibility through the
            // client function GBI. Page_Load puts the visible form on the action buttons' onclick,
            // so the message appears before the postback, and the handlers register the hidden
            // form to clear it afterwards.
            return String.Format("var hintMsg = GBI('{0}'); hintMsg.innerText='{1}'; hintMsg.style.visibility='{2}';", lblHintMsg.ClientID, text, visible ? "visible" : "hidden");
        }
        private string RemoveSelectedAlarmKeys(string selectedKeys, string keyToBeRemoved)
        {
            string selectedKeysNew = "";
            // Wrapping both strings in pipes matches only whole keys, so "0-1" does not match
            // inside "0-12". The index is found in the padded string, so it is one past the key's
            // position in the original.
            int index = ("|" + selectedKeys + "|").IndexOf("|" + keyToBeRemoved + "|");

            if (-1 != index)
            {
                if (0 == index)
                {
                    // The key is first in the list. If the list holds only that key the result is
                    // empty. Otherwise the key and its following pipe are cut off, so "0-A|1-B"
                    // minus "0-A" gives "1-B".
                    if (selectedKeys.Length == keyToBeRemoved.Length)
                    { selectedKeysNew = ""; }
                    else
                    { selectedKeysNew = selectedKeys.Substring(keyToBeRemoved.Length + 1); }
                }
                else
                {
                    // index - 1 is the pipe before the key in the original string, and the pipe is
                    // removed together with the key. For "0-A|1-B|0-C" minus "1-B", the padded
                    // index is 4, and Remove(3, 4) leaves "0-A|0-C".
                    selectedKeysNew = selectedKeys.Remove(index - 1, keyToBeRemoved.Length + 1);
                }
            }

            return selectedKeysNew;
        }
        private void LoadGuiStrings()
        {
            string alarmCheckPeriod = ConfigurationManager.AppSettings["AlarmCheckPeriod_Seconds"];
            int checkPeriod;
            try
            {
                // Convert.ToInt32 returns 0 for a missing (null) setting and throws only for text
                // that is not a number. So a missing setting gives 0, and a malformed one falls
                // back to 60 seconds.
                checkPeriod = Convert.ToInt32(alarmCheckPeriod);
            }
            catch (Exception)
            {
                checkPeriod = 60;
            }

            lblAlarmDetailsTitle.Text = m_StrResMgr.GetString(-1, "GEN_ALARM_AlarmDetails");
            lblConcerningTitle.Text = m_StrResMgr.GetString(-1, "FLD_ALARM_Concerning");
            lblScheduledFromTitle.Text = m_StrResMgr.GetString(-1, "FLD_ALARM_ScheduledFrom");
            lblScheduledOnTitle.Text = m_StrResMgr.GetString(-1, "FLD_ALARM_ScheduledOn");

            lblAlarmOptionsTitle.Text = m_StrResMgr.GetString(-1, "GEN_ALARM_AlarmOptions");
            btnSnooze.Text = m_StrResMgr.GetString(-1, "GEN_ALARM_Snooze");
            btnAlarmOff.Text = m_StrResMgr.GetString(-1, "GEN_ALARM_AlarmOff");
            btnComplete.Text = m_StrResMgr.GetString(-1, "GEN_ALARM_Complete");
            btnClose.Text = m_StrResMgr.GetString(-1, "GEN_Cancel");

            lblRdoApplyAll.Text = m_StrResMgr.GetString(-1, "FLD_ALARM_ApplyAll");
            lblRdoApplySelected.Text = m_StrResMgr.GetString(-1, "FLD_ALARM_ApplySelected");

            // Converts each snooze choice to seconds and lists it only if it is longer than the
            // alarm check period. With 60 seconds, "m5" (300) is listed. With 600 seconds, "m5"
            // and "m10" (exactly 600) are dropped. A month counts as 30 days here only for this
            // comparison.
            string[] snoozePeriodList = m_SnoozePeriodListString.Split(new char[] { ',' });
            int itemTimePeriod;
            foreach (string item in snoozePeriodList)
            {
                string periodType = item.Substring(0, 1);
                int periodValue = Convert.ToInt32(item.Substring(1));
                string periodTypeStr = "";
                switch (periodType.ToLower())
                {
                    case "m":
                        periodTypeStr = 1 == periodValue ? m_StrResMgr.GetString(-1, "GEN_Minute") : m_StrResMgr.GetString(-1, "GEN_Minutes");
                        itemTimePeriod = periodValue * 60;
                        break;
                    case "h":
                        periodTypeStr = 1 == periodValue ? m_StrResMgr.GetString(-1, "GEN_Hour") : m_StrResMgr.GetString(-1, "GEN_Hours");
                        itemTimePeriod = periodValue * 60 * 60;
                        break;
                    case "d":
                        periodTypeStr = 1 == periodValue ? m_StrResMgr.GetString(-1, "GEN_Day") : m_StrResMgr.GetString(-1, "GEN_Days");
                        itemTimePeriod = periodValue * 60 * 60 * 24;
                        break;
                    case "w":
                        periodTypeStr = 1 == periodValue ? m_StrResMgr.GetString(-1, "GEN_Week") : m_StrResMgr.GetString(-1, "GEN_Weeks");
                        itemTimePeriod = periodValue * 60 * 60 * 24 * 7;
                        break;
                    case "n":
                        periodTypeStr = 1 == periodValue ? m_StrResMgr.GetString(-1, "GEN_Month") : m_StrResMgr.GetString(-1, "GEN_Months");
                        itemTimePeriod = periodValue * 60 * 60 * 24 * 30;
                        break;
                    // An unknown unit letter yields 0 seconds, so such an entry is not listed
                    // unless the check period is negative.
                    default:
                        itemTimePeriod = 0;
                        break;
                }

                if (itemTimePeriod > checkPeriod)
                { ddlSnoozePeriod.Items.Add(new ListItem(periodValue.ToString() + " " + periodTypeStr, item)); }
            }
        }
        /// <summary>
        /// Makes a one-line preview. It strips leading CRLF pairs, cuts the text to the given
        /// length adding "...", then keeps only the first line, adding "..." when more text
        /// followed. For example, "\r\nCall Bob\r\nre invoice" becomes "Call Bob...".
        /// </summary>
        private string TrimText(string text, int length)
        {
            int newLineIndex = 0;
            // newLineIndex starts at 0 so the loop runs at least once. It repeats only while the
            // text begins with CRLF and stops once IndexOf returns -1 or a later position.
            while (0 == newLineIndex)
            {
                if (0 == (newLineIndex = text.IndexOf("\r\n")))
                { text = text.Remove(0, 2); }
            }
            if (text.Length > length)
            {
                text = text.Substring(0, length) + "...";
            }

            if (0 < (newLineIndex = text.IndexOf("\r\n")))
            {
                int lastIndex = text.Length - 1;

                text = text.Substring(0, newLineIndex);
                if (newLineIndex < lastIndex)
                { text = text + "..."; }
            }

            return text;
        }
        private string GetDateString(string dateValue)
        {
            // Convert.ToDateTime parses with the current culture, so the stored value must be in a
            // format that culture accepts.
            DateTime date = Convert.ToDateTime(dateValue);
            return date.ToLongDateString();
        }
        /// <summary>
        /// A start at exactly midnight is shown as the localized timeless text whatever the end
        /// value is. Otherwise the result is the start time alone when the end equals the
        /// DateTime.MaxValue long-date sentinel, or "start to end", with a literal English "to".
        /// </summary>
        private string GetTimeString(string startTimeValue, string endTimeValue)
        {
            DateTime startTime = Convert.ToDateTime(startTimeValue);
            if (0 == startTime.Hour && 0 == startTime.Minute)
            {
                return m_StrResMgr.GetString(-1, "MSG_ALARM_Timeless");
            }

            DateTime endTime = DateTime.MaxValue;
            if (endTimeValue != DateTime.MaxValue.ToLongDateString())
            {
                endTime = Convert.ToDateTime(endTimeValue);
                return startTime.ToShortTimeString() + " to " + endTime.ToShortTimeString();
            }
            else
            {
                return startTime.ToShortTimeString();
            }
        }
        /// <summary>
        /// Builds "Last, First", or just the last name when the first name is null or empty.
        /// </summary>
        private string GetAbEntryName(string firstName, string lastName)
        {
            if (!String.IsNullOrEmpty(firstName))
            {
                return lastName + ", " + firstName;
            }
            else
            {
                return lastName;
            }
        }
        /// <summary>
        /// Resolves an address book key to a display name, remembering each result in abNameHash
        /// for the current LoadAlarms pass so an entry named by many alarms is read once. Types are
        /// matched exactly: a Company gives its company name, while an Individual or Contact gives
        /// "Last, First" plus " - Company" when it has one.
        /// </summary>
        private string GetAbEntryName(string abKey, AbEntryAccess abAccess, Hashtable abNameHash)
        {
            if (abNameHash.ContainsKey(abKey))
            { return (string)abNameHash[abKey]; }

            ArrayList fieldNameList = new ArrayList();
            AbEntryList abEntryList = abAccess.ReadListFull(MxSearchString.MakeKEY(abKey), fieldNameList, 1);
            // When no entry is found the method returns an empty string, and nothing is cached for
            // that key, so it is read again next time.
            if (null != abEntryList && 0 < abEntryList.Count)
            {
                AbEntry abEntry = abEntryList[0];

                string abEntryName = null;
                if (typeof(Valraria.Data.Company) == abEntry.GetType())
                {
                    Valraria.Data.Company company = (Valraria.Data.Company)abEntry;
                    abEntryName = company.CompanyName.Value;
                }
                else if (typeof(Valraria.Data.Individual) == abEntry.GetType())
                {
                    Valraria.Data.Individual individual = (Valraria.Data.Individual)abEntryList[0];
                    if (String.IsNullOrEmpty(individual.CompanyName.Value))
                    {
                        abEntryName = GetAbEntryName(individual.FirstName.Value, individual.LastName.Value);
                    }
                    else
                    {
                        abEntryName = GetAbEntryName(individual.FirstName.Value, individual.LastName.Value) + " - " + individual.CompanyName.Value;
                    }
                }
                else if (typeof(Valraria.Data.Contact) == abEntry.GetType())
                {
                    Valraria.Data.Contact contact = (Valraria.Data.Contact)abEntryList[0];
                    if (String.IsNullOrEmpty(contact.CompanyName.Value))
                    {
                        abEntryName = GetAbEntryName(contact.FirstName.Value, contact.LastName.Value);
                    }
                    else
                    {
                        abEntryName = GetAbEntryName(contact.FirstName.Value, contact.LastName.Value) + " - " + contact.CompanyName.Value;
                    }
                }

                abNameHash[abKey] = abEntryName;
                return abEntryName;
            }

            return "";
        }
        /// <summary>
        /// Adds the selected period to the server's local current time. Months are calendar months
        /// through AddMonths. For example, "h2" at 10:15 gives 12:15, and "w1" adds 7 days. An
        /// unknown letter returns the current time.
        /// </summary>
        private DateTime GetSnoozePeriodValue()
        {
            string value = ddlSnoozePeriod.SelectedValue;
            string periodType = value.Substring(0, 1);
            int periodValue = Convert.ToInt32(value.Substring(1));
            DateTime resultDateTime;

            switch (periodType.ToLower())
            {
                case "m":
                    resultDateTime = DateTime.Now.AddMinutes(periodValue);
                    break;
                case "h":
                    resultDateTime = DateTime.Now.AddHours(periodValue);
                    break;
                case "d":
                    resultDateTime = DateTime.Now.AddDays(periodValue);
                    break;
                case "w":
                    resultDateTime = DateTime.Now.AddDays(periodValue * 7);
                    break;
                case "n":
                    resultDateTime = DateTime.Now.AddMonths(periodValue);
                    break;
                default:
                    resultDateTime = DateTime.Now;
                    break;
            }

            return resultDateTime;
        }
        /// <summary>
        /// Builds the "concerning" text. A task (type 0) has at most one key, and an empty key
        /// gives the localized personal-task text. An appointment has pipe-separated keys, empty
        /// entries dropped. With none it gives the personal-appointment text; otherwise the names
        /// are joined as "Name A; Name B".
        /// </summary>
        private string GetConcerningStr(int alarmType, string concerningKeys, AbEntryAccess abAccess, Hashtable abNameHash)
        {
            string abEntryStr = "";
            if (0 == alarmType)
            {
                if (String.IsNullOrEmpty(concerningKeys))
                {
                    abEntryStr = m_StrResMgr.GetString(-1, "MSG_ALARM_PersonalHotlistTask");
                }
                else
                {
                    abEntryStr = GetAbEntryName(concerningKeys, abAccess, abNameHash);
                }
            }
            else
            {
                string[] abKeys = concerningKeys.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                if (0 == abKeys.Length)
                {
                    abEntryStr = m_StrResMgr.GetString(-1, "MSG_ALARM_PersonalAppointment");
                }
                else
                {
                    string str = "";
                    foreach (string abKey in abKeys)
                    {
                        if ("" == str)
                        { str = GetAbEntryName(abKey, abAccess, abNameHash); }
                        else
                        { str = str + "; " + GetAbEntryName(abKey, abAccess, abNameHash); }
                    }
                    abEntryStr = str;
                }
            }

            return abEntryStr;
        }
        /// <summary>
        /// All columns hold values as they are assigned. Key is the primary key so that Rows.Find
        /// works in BindAlarms, RefreshAlarms and WorkOnAlarms, and a second row with the same key
        /// makes Rows.Add throw a ConstraintException.
        /// </summary>
        private DataTable CreateGuiAlarmTable()
        {
            DataTable alarmTable = new DataTable("Alarm");
            DataColumn[] columnArray = new DataColumn[] {new DataColumn("Key"),
                                                         new DataColumn("AlarmTypeName"),
                                                         new DataColumn("AlarmTypeImage"),
                                                         new DataColumn("AlarmIconImage"),
                                                         new DataColumn("AlarmText"),
                                                         new DataColumn("Concerning"),
                                                         new DataColumn("ScheduledTime"),
                                                         new DataColumn("FinishTime"),
                                                         new DataColumn("AlarmTooltip")};
            alarmTable.Columns.AddRange(columnArray);
            alarmTable.PrimaryKey = new DataColumn[] { alarmTable.Columns["Key"] };

            return alarmTable;
        }
        private DataTable LoadAlarms(DataTable alarmDataTbl)
        {
            // A null table means the alarms are read from the store for the logged-in user, and
            // the raw table is also kept in Session["CurrentAlarms"]. Any exception while reading
            // is ignored.
            if (null == alarmDataTbl)
            {
                User user = (User)Session["loggedInUser"];
                try
                {
                    UserAccess userAccess = m_AbMaster.CreateUserAccess(m_LoginString);

                    alarmDataTbl = TimeZoneHelper.ReadAlarms(userAccess, user.Key, this);
                    Session["CurrentAlarms"] = alarmDataTbl;
                }
                catch (Exception)
                {
                }
            }

            // Rows are copied in ScheduledTime order, so the display table's row order is the grid
            // order. RefreshAlarms relies on this when it turns a row index into a page number.
            DataView sortedView = new DataView(alarmDataTbl);
            sortedView.Sort = "ScheduledTime";

            DataTable guiTable = CreateGuiAlarmTable();
            AbEntryAccess abAccess = m_AbMaster.CreateAbEntryAccess(m_LoginString);
            Hashtable abNameHash = new Hashtable();

            for (int index = 0; index < sortedView.Count; ++index)
            {
                DataRowView drvSource = sortedView[index];
                DataRow alarmRow = guiTable.NewRow();
                
                // Builds the composite "type-key" key, e.g. type 1 and key "X7" give "1-X7".
                // Everything else reads the type from the first character and the store key from
                // position 2 on, so the type must be one character.
                alarmRow["Key"] = drvSource["Type"].ToString() + "-" +  drvSource["Key"];
                alarmRow["AlarmTypeName"] = (drvSource["Type"].ToString() == "0" ? "Task" : "Appointment");
                alarmRow["AlarmTypeImage"] = (drvSource["Type"].ToString() == "0" ? "../images/iconTask.gif" : "../images/iconAppointment.gif");
                alarmRow["AlarmIconImage"] = drvSource["Text"].ToString();
                if (drvSource["Type"].ToString() == "0")
                {
                    alarmRow["Concerning"] = GetConcerningStr(0, drvSource["ConcerningKeys"].ToString(), abAccess, abNameHash);
                }
                else
                {
                    alarmRow["Concerning"] = GetConcerningStr(1, drvSource["ConcerningKeys"].ToString(), abAccess, abNameHash);
                }

                // Icon type 0 shows a spacer image. Any other value picks a numbered image, so 3
                // gives "../images/calendar/icon3_off.gif".
                short iconIndex = Convert.ToInt16(drvSource["IconType"]);
                if (0 == iconIndex)
                {
                    alarmRow["AlarmIconImage"] = "../images/spacer.gif";
                }
                else
                {
                    alarmRow["AlarmIconImage"] = "../images/calendar/icon" + iconIndex.ToString() + "_off.gif";
                }

                // The grid text is trimmed to 40 characters and HTML-encoded. The tooltip column
                // below keeps the full, untrimmed text.
                alarmRow["AlarmText"] = Server.HtmlEncode(TrimText(drvSource["Text"].ToString(), 40));
                alarmRow["ScheduledTime"] = drvSource["ScheduledTime"];
                alarmRow["FinishTime"] = drvSource["FinishTime"];
                alarmRow["AlarmTooltip"] = drvSource["Text"].ToString();

                guiTable.Rows.Add(alarmRow);
            }

            Session[m_SessionAlarmGuiTbl] = guiTable;

            return guiTable;
        }
        /// <summary>
        /// Binds the display table, reloading it when null. It restores the selected row and the
        /// checked boxes from the hidden fields, and returns false after scheduling a window close
        /// when the grid shows no rows. A page index of -1 keeps the grid's current page.
        /// </summary>
        private bool BindAlarms(DataTable alarmGuiTbl, int pageIndex)
        {
            if (null == alarmGuiTbl)
            {
                alarmGuiTbl = LoadAlarms(null);
            }

            // A current key whose alarm is no longer in the table is cleared, so the detail pane
            // never shows an alarm that has gone.
            if (null == alarmGuiTbl.Rows.Find(hdfCurrentAlarmKey.Value))
            {
                hdfCurrentAlarmKey.Value = "";
            }

            if (pageIndex != -1)
            {
                // Clamps the requested page to the last page that exists. With 25 rows and
                // PageSize 10 the last page is 24 / 10 = 2, so a request for page 5 shows page 2.
                // With no rows and PageSize 1 it is -1, corrected to 0.
                int maxPageIndex = (alarmGuiTbl.Rows.Count - 1) / gdvAlarms.PageSize;
                if (maxPageIndex < 0)
                { maxPageIndex = 0; }
                gdvAlarms.PageIndex = maxPageIndex >= pageIndex ? pageIndex : maxPageIndex;
            }

            gdvAlarms.DataSource = alarmGuiTbl.DefaultView;
            gdvAlarms.DataBind();
            // Clears the selection set by the previous binding, so that only a row matching the
            // current key, compared case-insensitively, is selected below.
            gdvAlarms.SelectedIndex = -1;

            string currentKey = hdfCurrentAlarmKey.Value;
            string selectedKeys = hdfSelectedAlarmKeys.Value;

            for (int index = 0; index < gdvAlarms.Rows.Count; ++index)
            {
                GridViewRow gvrItem = gdvAlarms.Rows[index];

                HiddenField hdfItemKey = (HiddenField)gvrItem.FindControl("hdfItemKey");

                if (null != hdfItemKey && 0 == string.Compare(hdfItemKey.Value, currentKey, true))
                {
                    gdvAlarms.SelectedIndex = index;
                }

                if (-1 != Array.IndexOf(selectedKeys.Split('|'), hdfItemKey.Value))
                {
                    CheckBox chkItemSelected = (CheckBox)gvrItem.FindControl("chkItemSelected");
                    chkItemSelected.Checked = true;
                }
            }

            // With no current key, running the selection handler while no row is selected empties
            // the detail pane.
            if (currentKey == "")
            {
                gdvAlarms.SelectedIndex = -1;
                gdvAlarms_SelectedIndexChanged(null, EventArgs.Empty);
            }

            // Because the page index was clamped, an empty page here means the table has no
            // alarms, so the dialog closes itself.
            if (0 == gdvAlarms.Rows.Count)
            {
                ClientScript.RegisterStartupScript(this.Page.GetType(), "CloseWindow", SessionVars.ScriptEnclose("window.close();"));
                return false;
            }

            return true;
        }
        /// <summary>
        /// Drops all checks, rebinds from a fresh read of the store at the current page, and
        /// updates the action buttons only if there is still something to show.
        /// </summary>
        private void ReloadAlarms()
        {
            hdfSelectedAlarmKeys.Value = "";
            if (BindAlarms(null, gdvAlarms.PageIndex))
            {
                rdoApplyAllSelected_CheckedChanged(null, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Re-reads the store but keeps the state the user had. The current key survives only if
        /// its alarm still exists, and checked keys are kept only for alarms still present. The
        /// grid then jumps to the page holding the current alarm, e.g. row 23 with PageSize 10
        /// gives page 2.
        /// </summary>
        private void RefreshAlarms()
        {
            string currentKey = hdfCurrentAlarmKey.Value;
            string selectedKeys = hdfSelectedAlarmKeys.Value;

            string[] selectedKeyList = selectedKeys.Split(new char[] { '|' });
            DataTable alarmGuiTbl = LoadAlarms(null);

            int currentItemIndex = -1;
            for (int index = 0; index < alarmGuiTbl.Rows.Count; ++index)
            {
                DataRow dr = alarmGuiTbl.Rows[index];
                if (dr["Key"].ToString() == hdfCurrentAlarmKey.Value)
                {
                    currentItemIndex = index;
                    break;
                }
            }

            if (-1 == currentItemIndex)
            {
                hdfCurrentAlarmKey.Value = "";
            }

            hdfSelectedAlarmKeys.Value = "";
            foreach (string selectedKey in selectedKeyList)
            {
                if (null != alarmGuiTbl.Rows.Find(selectedKey))
                {
                    if ("" == hdfSelectedAlarmKeys.Value)
                    { hdfSelectedAlarmKeys.Value = selectedKey; }
                    else
                    { hdfSelectedAlarmKeys.Value = hdfSelectedAlarmKeys.Value + "|" + selectedKey; }
                }
            }

            int newPageIndex = -1;
            if (-1 != currentItemIndex)
            {
                newPageIndex = currentItemIndex / gdvAlarms.PageSize;
            }
            BindAlarms(alarmGuiTbl, newPageIndex);
        }
        private string GetWindowCloseScript()
        {
            StringBuilder strScript = new StringBuilder("");
            strScript.Append("<script type=\"text/javascript\">");
            strScript.Append("window.close()");
            strScript.Append("</script>");

            return strScript.ToString();
        }

        /// <summary>
        /// With "apply to all", the local snooze time is only stored in Session["SnoozeToDateTime"]
        /// and the window closes, with nothing written to the store here. Otherwise only the
        /// checked alarms are snoozed through WorkOnAlarms.
        /// </summary>
        protected void btnSnooze_Click(object sender, EventArgs e)
        {
            if (m_SessionExpired)
            {
                return;
            }

            DateTime snoozeTime = GetSnoozePeriodValue();

            if (rdoApplyAll.Checked)
            {
                Session["SnoozeToDateTime"] = snoozeTime;

                ClientScript.RegisterStartupScript(this.Page.GetType(), "CloseWindow", SessionVars.ScriptEnclose("window.close();"));
            }
            else
            {
                UserAccess userAccess = m_AbMaster.CreateUserAccess(m_LoginString);
                // snooze end time is stored in UTC time. so need to convert local time into UTC time.
                double timeZoneOffset = TimeZoneHelper.GetTimeZoneOffset(userAccess, hdfCurrentUserKey.Value,this);
                // ToUniversalTime converts using the server's time zone, and the user's offset in
                // hours from TimeZoneHelper is then added to it.
                DateTime snoozeEndTime = snoozeTime.ToUniversalTime().AddHours(timeZoneOffset);

                WorkOnAlarms(this.SnoozeAppointment, this.SnoozeTask, false, snoozeEndTime);
            }

            ClientScript.RegisterStartupScript(this.Page.GetType(), "HideHintMsg", SessionVars.ScriptEnclose(SetHintMessageScript("", false)));
        }
        protected void btnAlarmOff_Click(object sender, EventArgs e)
        {
            if (m_SessionExpired)
            {
                return;
            }

            WorkOnAlarms(this.AlarmOffAppointment, this.AlarmOffTask, rdoApplyAll.Checked, null);

            ClientScript.RegisterStartupScript(this.Page.GetType(), "HideHintMsg", SessionVars.ScriptEnclose(SetHintMessageScript("", false)));
        }
        protected void btnComplete_Click(object sender, EventArgs e)
        {
            if (m_SessionExpired)
            {
                return;
            }

            WorkOnAlarms(this.CompleteAppointment, this.CompleteTask, rdoApplyAll.Checked, null);

            ClientScript.RegisterStartupScript(this.Page.GetType(), "HideHintMsg", SessionVars.ScriptEnclose(SetHintMessageScript("", false)));
        }
        /// <summary>
        /// Gathers the keys to act on, splits them by type and runs the workers. Tasks are loaded
        /// and handled one at a time, while appointments go as one key list. Afterwards it closes
        /// the window for "apply to all" or reloads the grid. para is passed through unchanged,
        /// holding the snooze time or null.
        /// </summary>
        private void WorkOnAlarms(AppointmentDelegate apptWorker, TaskDelegate taskWorker, bool workOnAll, object para)
        {
            List<string> selectedAlarmKeyList = new List<string>();

            if (workOnAll)
            {
                DataTable alarmGuiTable = (DataTable)Session[m_SessionAlarmGuiTbl];
                foreach (DataRow alarmRow in alarmGuiTable.Rows)
                {
                    selectedAlarmKeyList.Add(alarmRow["Key"].ToString());
                }
            }
            else
            {
                // The checked set is the union of the hidden key list, which covers other pages,
                // and the checkboxes ticked on the current page, with no key added twice.
                string[] keysInHiddenField = hdfSelectedAlarmKeys.Value.Split(new char[] { '|' });
                foreach (string key in keysInHiddenField)
                {
                    if (key.Trim() != "")
                    {
                        selectedAlarmKeyList.Add(key);
                    }
                }

                foreach (GridViewRow gvrItem in gdvAlarms.Rows)
                {
                    CheckBox chkItemSelected = (CheckBox)gvrItem.FindControl("chkItemSelected");
                    HiddenField hdfItemKey = (HiddenField)gvrItem.FindControl("hdfItemKey");

                    if (true == chkItemSelected.Checked && (false == selectedAlarmKeyList.Contains(hdfItemKey.Value)))
                    { selectedAlarmKeyList.Add(hdfItemKey.Value); }
                }

                DataTable alarmGuiTable = (DataTable)Session[m_SessionAlarmGuiTbl];
                // Drops keys that are not in the cached display table, or all keys when the table
                // is missing. The loop walks backwards so that RemoveAt does not shift entries
                // that are still to be checked.
                for (int index = selectedAlarmKeyList.Count - 1; index >= 0; --index)
                {
                    if (null == alarmGuiTable || null == alarmGuiTable.Rows.Find(selectedAlarmKeyList[index]))
                    { selectedAlarmKeyList.RemoveAt(index); }
                }
            }

            TaskAccess taskAccess = m_AbMaster.CreateTaskAccess(m_LoginString);
            AppointmentAccess appointmentAccess = m_AbMaster.CreateAppointmentAccess(m_LoginString);
            ArrayList taskKeyList = new ArrayList();
            ArrayList appointmentKeyList = new ArrayList();

            foreach (string key in selectedAlarmKeyList)
            {
                // The first character selects the list: 0 means task, any other digit means
                // appointment. Only the store key after the dash is passed on.
                if (Convert.ToInt32(key.Substring(0, 1)) == 0)
                { taskKeyList.Add(key.Substring(2)); }
                else
                { appointmentKeyList.Add(key.Substring(2)); }
            }

            foreach (object taskKey in taskKeyList)
            {
                // A task key that no longer matches a stored task is skipped without notice.
                TaskList taskList = taskAccess.ReadList(MxSearchString.MakeKEY(taskKey.ToString()));
                if (null != taskList && 0 < taskList.Count)
                {
                    Valraria.Data.Task task = taskList[0];

                    taskWorker(task, para, taskAccess);
                }
            }

            if (0 < appointmentKeyList.Count)
            {
                apptWorker(appointmentKeyList, para, appointmentAccess);
            }

            if (workOnAll)
            {
                ClientScript.RegisterStartupScript(this.Page.GetType(), "CloseWindow", SessionVars.ScriptEnclose("window.close();"));
            }
            else
            {
                ReloadAlarms();
            }
        }
        /// <summary>
        /// Stores the snooze end in the MxDateTime pattern and saves the task. Exceptions are
        /// ignored, so one failing task does not stop the rest of the batch.
        /// </summary>
        private void SnoozeTask(Valraria.Data.Task task, Object parameter, TaskAccess taskAccess)
        {
            try
            {
                DateTime snoozeTime = (DateTime)parameter;
                task.SnoozeEndDateTime.Value = snoozeTime.ToString(MxDateTime.MxDateTimePattern);
                taskAccess.Update(task);
            }
            catch (Exception)
            { }
        }
        private void AlarmOffTask(Valraria.Data.Task task, Object parameter, TaskAccess taskAccess)
        {
            try
            {
                task.Alarm.Value = 0;
                taskAccess.Update(task);
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// Completing a task also switches its alarm off, so a completed task stops alerting.
        /// </summary>
        private void CompleteTask(Valraria.Data.Task task, Object parameter, TaskAccess taskAccess)
        {
            try
            {
                task.Alarm.Value = 0;
                task.Completed.Value = 1;
                taskAccess.Update(task);
            }
            catch (Exception)
            { }
        }
        private void SnoozeAppointment(ArrayList apptKeyList, object parameter, AppointmentAccess apptAccess)
        {
            if (null == apptKeyList || 0 == apptKeyList.Count)
            { return; }

            apptAccess.SnoozeAlarms(apptKeyList, (DateTime)parameter);
        }
        private void AlarmOffAppointment(ArrayList apptKeyList, object parameter, AppointmentAccess apptAccess)
        {
            apptAccess.TurnOffAlarm(apptKeyList);
        }
        private void CompleteAppointment(ArrayList apptKeyList, object parameter, AppointmentAccess apptAccess)
        {
            apptAccess.MarkComplete(apptKeyList);
        }
        /// <summary>
        /// The action buttons are enabled when "apply to all" is chosen or at least one alarm key
        /// is checked. It is called directly after loading, after checkbox changes and after
        /// reloads, not only by the radio buttons.
        /// </summary>
        protected void rdoApplyAllSelected_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoApplyAll.Checked || "" != hdfSelectedAlarmKeys.Value)
            {
                btnSnooze.Enabled = btnAlarmOff.Enabled = btnComplete.Enabled = true;
            }
            else
            {
                btnSnooze.Enabled = btnAlarmOff.Enabled = btnComplete.Enabled = false;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Initialize runs on every request, including postbacks, before any control event
            // handler, so the flag it sets can stop those handlers.
            m_SessionExpired = !Initialize();
            if (m_SessionExpired)
            {
                return;
            }

            // On the first request the page records the user key, fills the texts and snooze list,
            // loads the alarms and shows the first alarm. It also wires the buttons' hint scripts
            // and registers a startup script that hides the hint label.
            if (!IsPostBack)
            {
                User logedinUser = (User)Session["loggedInUser"];
                hdfCurrentUserKey.Value = logedinUser.Key;

                LoadGuiStrings();
                ReloadAlarms();
                if (gdvAlarms.Rows.Count > 0)
                {
                    gdvAlarms.SelectedIndex = 0;
                    gdvAlarms_SelectedIndexChanged(gdvAlarms, EventArgs.Empty);
                }

                btnSnooze.Attributes.Add("onclick", SetHintMessageScript(m_StrResMgr.GetString(-1, "MSG_Alarm_Snoozing"), true));
                btnAlarmOff.Attributes.Add("onclick", SetHintMessageScript(m_StrResMgr.GetString(-1, "MSG_Alarm_AlarmingOff"), true));
                btnComplete.Attributes.Add("onclick", SetHintMessageScript(m_StrResMgr.GetString(-1, "MSG_Alarm_Completing"), true));
                ClientScript.RegisterStartupScript(this.Page.GetType(), "HideHintMsg", SessionVars.ScriptEnclose(SetHintMessageScript(m_StrResMgr.GetString(-1, "MSG_Alarm_Loading"), false)));

                rdoApplyAllSelected_CheckedChanged(null, EventArgs.Empty);
            }
            else
            {
                if (hdfCommand.Value == "RefreshCurrentAlarm")
                {
                    hdfCommand.Value = "";
                    RefreshAlarms();
                    // The sender is null here. The handler only reads the grid's selected row,
                    // which BindAlarms restored from the current key, to refill the detail pane.
                    gdvAlarms_SelectedIndexChanged(null, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Returns false when the session can't serve the page. An UnauthorizedAccessException from
        /// CheckLogin closes the window with "2". Any other exception alerts the localized
        /// session-expired text, sets window.returnValue to '0' and closes the window.
        /// </summary>
        private bool Initialize()
        {
            try
            {
                m_LoginString = Valraria.Data.UserAccess.CheckLogin(this);
                m_AbMaster = (AddressBookMaster)Session["maxAb"];
                m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
            }
            catch (UnauthorizedAccessException)
            {
                Valraria.Employee.StaticClasses.JavaScript.CloseWindow(this, "2");
                return false;
            }
            catch (Exception)
            {
                string errMsg = ((StrResourceMgr)Session["StringResourceManager"]).GetString(-1, "MSG_SESSION_EXPIRED");

                string resultScript = "alert('Exception: " + errMsg + "');window.returnValue = '0';window.close();";
                ClientScript.RegisterStartupScript(this.GetType(), "", SessionVars.ScriptEnclose(resultScript));

                return false;
            }

            return true;
        }
		#endregion Methods
        #region delegate
        /// <summary>
        /// Appointment workers take the whole batch of store keys at once, while task workers
        /// receive one loaded task. The object parameter carries the snooze end time or null.
        /// </summary>
        private delegate void AppointmentDelegate(ArrayList apptKeyList, object parameter, AppointmentAccess apptAccess);
        private delegate void TaskDelegate(Valraria.Data.Task task, object parameter, TaskAccess taskAccess);
        #endregion
    }
}
