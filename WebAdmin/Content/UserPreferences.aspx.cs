/*
 * Lets an administrator edit one user's preferences on four tabs: logging, date and address
 * format, calendar/hotlist, and overview page. On the first request Page_Load loads the user named
 * by the KEY query string, keeps that key in a hidden field, and the InitTab_* methods copy the
 * stored values into the controls. On Save the user is reloaded by that key, and the GetTabData_*
 * methods copy the controls back onto the User object before it is updated. The overview-page
 * flags are written afterwards through config settings, keyed by the user's key. Every method
 * reads labels through the string resource manager, which Page_Load takes from session.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using RenvaZa;
using Valraria.Data;

public partial class Content_UserPreferences : MaxAdminContentPage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Taken from session at the start of every Page_Load, so it is set before any tab, click or
    /// change handler runs on a postback.
    /// </summary>
    private StrResourceMgr m_StrResMgr;

    /// <summary>
    /// Runs only on the first request; labels and list item texts set here persist across postbacks
    /// through view state. Item texts are set by position, so the lists must already hold the items
    /// at these indexes.
    /// </summary>
    private void SetInterfaceStrings()
    {
        SectionTitle.Text = m_StrResMgr.GetString(-1, "GEN_USER_SECTION_TITLE");
        SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_SECTION_HEADER");

        //tab: Logging
        btnLogSave.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        btnLogCancel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        lblLogDocuments.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_DOC");
        lblLogOpportunities.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_OPP");
        lblLogLabels.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_LBL");
        lblLogEnvelopes.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_ENV");
        lblLogTimers.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_TIMER");
        lblLogSchTasks.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_SCHE_TASK");
        lblLogComTasks.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_COMP_TASK");
        lblLogCSs.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_CS");
        lblLogCampaigns.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_CAMP");
        lblLogCalls.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_PHONECALL");
        lblLogEmail.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_EMAIL");
        chkLogViewOnHangup.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_VIEW_RESULT_TBL");

        //tab: Format
        btnFormatInsert.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_INSERT");
        btnFormatSave.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        btnFormatCancel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        lblFormatDate.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_DATE_FORMAT");
        rdoFormatDateLong.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_LONG_FORMAT");
        rdoFormatDateShort.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_SHORT_FORMAT");
        lblFormatAddr.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_ADDR_FORMAT");

        //Calendar/Hotlist
        btnCHSave.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        btnCHCancel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        lblCHDefSettings.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_DEFAULT_SETTING");
        lblCHOptions.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_OPTIONS");
        lblCHAlarmLead.Text = m_StrResMgr.GetString(-1, "FLD_PREF_CAL_ALARM_LEAD_TIME");
        lblCHDefInterval.Text = m_StrResMgr.GetString(-1, "FLD_PREF_CAL_DEFAULT_INTERVAL");
        lblCHDefIntervalUnit.Text = m_StrResMgr.GetString(-1, "FLD_PREF_CAL_DEFAULT_INTERVAL_UNIT");
        chkCHSetAlarm.Text = m_StrResMgr.GetString(-1, "GEN_PREF_ALARM_ON");
        lblCHDefView.Text = m_StrResMgr.GetString(-1, "FLD_PREF_CAL_DEFAULT_VIEW");
        lblCHFirstDay.Text = m_StrResMgr.GetString(-1, "FLD_PREF_CAL_FIRST_DAY_MONTHLY_VIEW");
        lblCHWorkingFrom.Text = m_StrResMgr.GetString(-1, "FLD_PREF_CAL_WORKING_HR_FROM");
        lblCHWorkingTo.Text = m_StrResMgr.GetString(-1, "FLD_PREF_CAL_WORKING_HR_TO");
        chkCHNoConflictChecking.Text = m_StrResMgr.GetString(-1, "GEN_PREF_IGNORE_CONFLICT_CHECKING");
        chkCHNoAlarms.Text = m_StrResMgr.GetString(-1, "GEN_PREF_IGNORE_ALARM_NOTIFY");
        chkCHEditUserApp.Text = m_StrResMgr.GetString(-1, "GEN_PREF_ADD_MODIFY_MULTI_USER_APPT");
        chkCHNoDispHolidays.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DONT_DISPLAY_HOLIDAY");
        chkCHCarryOn.Text = m_StrResMgr.GetString(-1, "GEN_PREF_CAL_CARRY_FORWARD");
        chkCHShowNonWorkDays.Text = m_StrResMgr.GetString(-1, "GEN_PREF_CAL_SHOW_NON_WORK_DAYS");
        chkCHSuppressFollowUp.Text = m_StrResMgr.GetString(-1, "GEN_PREF_CAL_SUPPRESS");
        lblCHEmailAppNoti.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_APPT_NOTIFICATION");
        lblCHAccessCalendar.Text = m_StrResMgr.GetString(-1, "GEN_PREF_ACCESS_TO_CAL");
        lblCHFullCal.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FULL_ACCESS");
        lblCHReadCal.Text = m_StrResMgr.GetString(-1, "GEN_PREF_READ_ACCESS");
        lblCHWorkdays.Text = m_StrResMgr.GetString(-1, "GEN_PREF_WORK_DAYS");

        btnTransSave.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        btnTransCancel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");

        btnOverSave.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        btnOverCancel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");

        lblCHAccessHotlist.Text = m_StrResMgr.GetString(-1, "GEN_PREF_ACCESS_TO_HOTLIST");
        lblCHFullHot.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FULL_ACCESS");
        lblCHReadHot.Text = m_StrResMgr.GetString(-1, "GEN_PREF_READ_ACCESS");
        chkCHSunday.Text = m_StrResMgr.GetString(-1, "GEN_PREF_SUNDAY");
        chkCHMonday.Text = m_StrResMgr.GetString(-1, "GEN_PREF_MONDAY");
        chkCHTuesday.Text = m_StrResMgr.GetString(-1, "GEN_PREF_TUESDAY");
        chkCHWednesday.Text = m_StrResMgr.GetString(-1, "GEN_PREF_WEDNESDAY");
        chkCHThursday.Text = m_StrResMgr.GetString(-1, "GEN_PREF_THURSDAY");
        chkCHFriday.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FRIDAY");
        chkCHSaturday.Text = m_StrResMgr.GetString(-1, "GEN_PREF_SATURDAY");

        // A chained assignment gives item 0 of every logging list the same "none" text. Positions
        // 0 to 3 here must keep the meaning GetLoggingIndex and GetTabData_Logging give them:
        // none, notes, journal, both.
        rdlLogDocs.Items[0].Text = rdlLogOpportunities.Items[0].Text = rdlLogLabels.Items[0].Text = rdlLogEnvelopes.Items[0].Text = rdlLogTimers.Items[0].Text = rdlLogSchTasks.Items[0].Text = rdlLogComTasks.Items[0].Text = rdlLogCS.Items[0].Text = rdlLogCampaigns.Items[0].Text = rdlLogPhoneCalls.Items[0].Text = rdlLogEmail.Items[0].Text = m_StrResMgr.GetString(-1, "GEN_PREF_LOGGING_NONE");
        rdlLogDocs.Items[1].Text = rdlLogOpportunities.Items[1].Text = rdlLogLabels.Items[1].Text = rdlLogEnvelopes.Items[1].Text = rdlLogTimers.Items[1].Text = rdlLogSchTasks.Items[1].Text = rdlLogComTasks.Items[1].Text = rdlLogCS.Items[1].Text = rdlLogCampaigns.Items[1].Text = rdlLogEmail.Items[1].Text = m_StrResMgr.GetString(-1, "GEN_PREF_LOGGING_NOTES");
        // Phone calls use their own text for item 1, so they are left out of the shared assignment
        // above.
        rdlLogPhoneCalls.Items[1].Text = m_StrResMgr.GetString(-1, "GEN_PREF_LOGGING_NOTES_PHONE");
        // Campaigns are left out of items 2 and 3 because campaign logging has only a note flag
        // and only indexes 0 and 1 are used for it.
        rdlLogDocs.Items[2].Text = rdlLogOpportunities.Items[2].Text = rdlLogLabels.Items[2].Text = rdlLogEnvelopes.Items[2].Text = rdlLogTimers.Items[2].Text = rdlLogSchTasks.Items[2].Text = rdlLogComTasks.Items[2].Text = rdlLogCS.Items[2].Text = rdlLogPhoneCalls.Items[2].Text = rdlLogEmail.Items[2].Text = m_StrResMgr.GetString(-1, "GEN_PREF_LOGGING_JOURNAL");
        rdlLogDocs.Items[3].Text = rdlLogOpportunities.Items[3].Text = rdlLogLabels.Items[3].Text = rdlLogEnvelopes.Items[3].Text = rdlLogTimers.Items[3].Text = rdlLogSchTasks.Items[3].Text = rdlLogComTasks.Items[3].Text = rdlLogCS.Items[3].Text = rdlLogPhoneCalls.Items[3].Text = rdlLogEmail.Items[3].Text = m_StrResMgr.GetString(-1, "GEN_PREF_LOGGING_BOTH");

        // These positions are stored as numbers: the alarm unit index, the view index and the
        // first-day index are saved and restored as SelectedIndex. Reordering the items would
        // change what stored values mean.
        ddlCHAleamLeadUnit.Items[0].Text = m_StrResMgr.GetString(-1, "GEN_PREF_MINS");
        ddlCHAleamLeadUnit.Items[1].Text = m_StrResMgr.GetString(-1, "GEN_PREF_HOURS");
        ddlCHAleamLeadUnit.Items[2].Text = m_StrResMgr.GetString(-1, "GEN_PREF_DAYS");
        ddlCHAleamLeadUnit.Items[3].Text = m_StrResMgr.GetString(-1, "GEN_PREF_WEEKS");
        ddlCHDefView.Items[0].Text = m_StrResMgr.GetString(-1, "MNU_PREF_MONTHLY");
        ddlCHDefView.Items[1].Text = m_StrResMgr.GetString(-1, "MNU_PREF_DAILY");
        ddlCHDefView.Items[2].Text = m_StrResMgr.GetString(-1, "MNU_PREF_WEEKLY");
        ddlCHDefView.Items[3].Text = m_StrResMgr.GetString(-1, "MNU_PREF_WEEKLY_LIST");
        ddlCHFirstDay.Items[0].Text = m_StrResMgr.GetString(-1, "GEN_PREF_SUNDAY");
        ddlCHFirstDay.Items[1].Text = m_StrResMgr.GetString(-1, "GEN_PREF_MONDAY");
        ddlCHFirstDay.Items[2].Text = m_StrResMgr.GetString(-1, "GEN_PREF_TUESDAY");
        ddlCHFirstDay.Items[3].Text = m_StrResMgr.GetString(-1, "GEN_PREF_WEDNESDAY");
        ddlCHFirstDay.Items[4].Text = m_StrResMgr.GetString(-1, "GEN_PREF_THURSDAY");
        ddlCHFirstDay.Items[5].Text = m_StrResMgr.GetString(-1, "GEN_PREF_FRIDAY");
        ddlCHFirstDay.Items[6].Text = m_StrResMgr.GetString(-1, "GEN_PREF_SATURDAY");

        lblStarup.Text = m_StrResMgr.GetString(-1, "GEN_PREF_OVERVIEWPAGE_STARTUP");
        chkGoToMWD.Text = m_StrResMgr.GetString(-1, "GEN_PREF_OVERVIEWPAGE_GO_TO_MWD");
        lblOptions.Text = m_StrResMgr.GetString(-1, "GEN_PREF_OVERVIEWPAGE_OPTIONS");
        chkShowDashboards.Text = m_StrResMgr.GetString(-1, "GEN_PREF_OVERVIEWPAGE_SHOW_DASHBOARDS");
        chkShowTasksAndAppts.Text = m_StrResMgr.GetString(-1, "GEN_PREF_OVERVIEWPAGE_SHOW_TASKS_AND_APPTS");
        chkShowAnnouncements.Text = m_StrResMgr.GetString(-1, "GEN_PREF_OVERVIEWPAGE_SHOW_COMPANY_ANNOUNCEMENTS");
    }

    /// <summary>
    /// Sets the title on every request. On the first request it also builds the tabs, loads the
    /// user and fills all the tabs; postbacks rely on view state for control values.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // If the session has no manager, this cast yields null and the following GetString call
        // throws a NullReferenceException.
        m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

        LeftPanelMenu masterPage = (LeftPanelMenu)this.Master;
        masterPage.SetTitle(m_StrResMgr.GetString(-1, "GEN_TITLE_USERPREF"));

        if (!IsPostBack)
        {
            SetInterfaceStrings();
            InitPageTabs();

            Valraria.Data.User oUser = null;
            // The key comes only from the query string. If no user matches it, the hidden field is
            // cleared so the redirect below carries an empty CurrentKey.
            if (Request.QueryString["KEY"] != null)
            {
                hdfUserKey.Value = Request.QueryString["KEY"];

                UserAccess accUser = CreateUserAccess();
                oUser = accUser.GetUser(hdfUserKey.Value);
                if (oUser == null)
                    hdfUserKey.Value = "";
            }

            // Without a user there is nothing to edit, so the admin goes back to the user list.
            if (oUser == null)
                Response.Redirect("Users.aspx?CID=user&CurrentKey=" + hdfUserKey.Value);

            // Each InitTab_* call dereferences the user, so these calls must stay after the
            // redirect, which ends the response when no user was found.
            InitTab_Logging(oUser);
            InitTab_Format(oUser);
            InitTab_CalendarHotlist(oUser);
            InitTab_OverviewPage(oUser);
            
            // Overrides the header text set in SetInterfaceStrings with the Logging section title,
            // matching the first tab added in InitPageTabs.
            SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_SECTION_LOG");
        }

        // Runs on postbacks too, so each read-access list's enabled state follows the full-access
        // selection that was posted back.
        SetReadAccess();
    }

    /// <summary>
    /// Wires the client-side onchange handler, which gets the client IDs of the full and read
    /// lists. On the server it disables the read-access list whenever the matching full-access list
    /// shows all users.
    /// </summary>
    private void SetReadAccess()
    {
        string scriptStrCal = "controlReadAccess('" + ddlCHFullCal.ClientID + "','" + ddlCHReadCal.ClientID + "');";
        ddlCHFullCal.Attributes.Add("onchange", scriptStrCal);
        string scriptStrHot = "controlReadAccess('" + ddlCHFullHot.ClientID + "','" + ddlCHReadHot.ClientID + "');";
        ddlCHFullHot.Attributes.Add("onchange", scriptStrHot);

        // This compares the item's display text after upper-casing, not its value. An item shown
        // as "All users" disables the read list, while the same "*" value under a differently
        // worded or translated text would not.
        if (ddlCHFullCal.SelectedItem.Text.ToUpper() == "ALL USERS")
            ddlCHReadCal.Enabled = false;
        else
            ddlCHReadCal.Enabled = true;

        if (ddlCHFullHot.SelectedItem.Text.ToUpper() == "ALL USERS")
            ddlCHReadHot.Enabled = false;
        else
            ddlCHReadHot.Enabled = true;
    }

    /// <summary>
    /// The first argument of each Add is the id that pgtTabs_TabClicked matches. The order of the
    /// calls is the order of the tabs.
    /// </summary>
    private void InitPageTabs()
    {
        pgtTabs.Tabs.Add("Logging", m_StrResMgr.GetString(-1, "GEN_PREF_LOGGING"));
        pgtTabs.Tabs.Add("Format", m_StrResMgr.GetString(-1, "GEN_PREF_FORMAT"));
        pgtTabs.Tabs.Add("Calendar/Hotlist", m_StrResMgr.GetString(-1, "GEN_PREF_CALHOTLIST"));
        pgtTabs.Tabs.Add("OverviewPage", m_StrResMgr.GetString(-1, "GEN_PREF_OVERVIEWPAGE"));
    }

    /// <summary>
    /// Switches the multi-view to the tab's view and updates the section header. An id matching no
    /// branch leaves both unchanged.
    /// </summary>
    protected void pgtTabs_TabClicked(object sender, Controls_PageTabs.Tab tab)
    {
        if (tab.Id == "Logging")
        {
            mtvPreferences.SetActiveView(vueLogging);
            SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_SECTION_LOG");
        }
        else if (tab.Id == "Format")
        {
            mtvPreferences.SetActiveView(vueFormat);
            SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_SECTION_FORMAT");
        }
        else if (tab.Id == "Calendar/Hotlist")
        {
            mtvPreferences.SetActiveView(vueCalendarHotlist);
            SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_SECTION_CAL");
        }
        else if (tab.Id == "Transfer")
        {
            mtvPreferences.SetActiveView(vueTransfer);
            SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_SECTION_TRANSFER");
        }
        else if (tab.Id == "OverviewPage")
        {
            mtvPreferences.SetActiveView(vueOverview);
            SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF_SECTION_OVERVIEW");
        }
    }

    /// <summary>
    /// Each document type keeps two flags, note and journal, which GetLoggingIndex folds into one
    /// radio index.
    /// </summary>
    private void InitTab_Logging(Valraria.Data.User user)
    {
        rdlLogDocs.SelectedIndex = GetLoggingIndex(user.Logging.LettersToNote.Value, user.Logging.LettersToJournal.Value);
        rdlLogOpportunities.SelectedIndex = GetLoggingIndex(user.Logging.OpportunitiesToNote.Value, user.Logging.OpportunitiesToJournal.Value);
        rdlLogLabels.SelectedIndex = GetLoggingIndex(user.Logging.LabelsToNote.Value, user.Logging.LabelsToJournal.Value);
        rdlLogEnvelopes.SelectedIndex = GetLoggingIndex(user.Logging.EnvelopesToNote.Value, user.Logging.EnvelopesToJournal.Value);
        rdlLogTimers.SelectedIndex = GetLoggingIndex(user.Logging.TimersToNote.Value, user.Logging.TimersToJournal.Value);
        rdlLogSchTasks.SelectedIndex = GetLoggingIndex(user.Logging.ScheduleTaskToNote.Value, user.Logging.ScheduleTaskToJournal.Value);
        rdlLogComTasks.SelectedIndex = GetLoggingIndex(user.Logging.CompleteTaskToNote.Value, user.Logging.CompleteTaskToJournal.Value);
        rdlLogCS.SelectedIndex = GetLoggingIndex(user.Logging.CSCaseToNote.Value, user.Logging.CSCaseToJournal.Value);
        // Campaigns have only a note flag, so the index is 1 when it is set and 0 otherwise.
        rdlLogCampaigns.SelectedIndex = user.Logging.CampaignsToNote.Value ? 1 : 0;
        rdlLogPhoneCalls.SelectedIndex = GetLoggingIndex(user.Logging.PhoneCallsToNoteAndPhoneLog.Value, user.Logging.PhoneCallsToJournal.Value);
        chkLogViewOnHangup.Checked = user.Logging.ViewResultOnHangUp.Value;
        rdlLogEmail.SelectedIndex = GetLoggingIndex(user.Logging.EmailToNote.Value, user.Logging.EmailToJournal.Value);
    }

    /// <summary>
    /// Maps the two flags onto the four radio positions. For example toNotes true and toJournal
    /// false gives 1, and both true gives 3.
    /// </summary>
    private int GetLoggingIndex(bool toNotes, bool toJournal)
    {
        if (!toNotes && !toJournal)
            return 0;
        if (toNotes && !toJournal)
            return 1;
        if (!toNotes && toJournal)
            return 2;
        if (toNotes && toJournal)
            return 3;
        else
            return 0;
    }

    /// <summary>
    /// Reverses GetLoggingIndex for each list. Index 1 or 3 sets the note flag and index 2 or 3
    /// sets the journal flag, so index 3 sets both and index 0 clears both.
    /// </summary>
    private void GetTabData_Logging(Valraria.Data.User user)
    {
        user.Logging.LettersToNote.Value = rdlLogDocs.SelectedIndex == 1 || rdlLogDocs.SelectedIndex == 3 ? true : false;
        user.Logging.LettersToJournal.Value = rdlLogDocs.SelectedIndex == 2 || rdlLogDocs.SelectedIndex == 3 ? true : false;
        user.Logging.OpportunitiesToNote.Value = rdlLogOpportunities.SelectedIndex == 1 || rdlLogOpportunities.SelectedIndex == 3 ? true : false;
        user.Logging.OpportunitiesToJournal.Value = rdlLogOpportunities.SelectedIndex == 2 || rdlLogOpportunities.SelectedIndex == 3 ? true : false;
        user.Logging.LabelsToNote.Value = rdlLogLabels.SelectedIndex == 1 || rdlLogLabels.SelectedIndex == 3 ? true : false;
        user.Logging.LabelsToJournal.Value = rdlLogLabels.SelectedIndex == 2 || rdlLogLabels.SelectedIndex == 3 ? true : false;
        user.Logging.EnvelopesToNote.Value = rdlLogEnvelopes.SelectedIndex == 1 || rdlLogEnvelopes.SelectedIndex == 3 ? true : false;
        user.Logging.EnvelopesToJournal.Value = rdlLogEnvelopes.SelectedIndex == 2 || rdlLogEnvelopes.SelectedIndex == 3 ? true : false;
        user.Logging.TimersToNote.Value = rdlLogTimers.SelectedIndex == 1 || rdlLogTimers.SelectedIndex == 3 ? true : false;
        user.Logging.TimersToJournal.Value = rdlLogTimers.SelectedIndex == 2 || rdlLogTimers.SelectedIndex == 3 ? true : false;
        user.Logging.ScheduleTaskToNote.Value = rdlLogSchTasks.SelectedIndex == 1 || rdlLogSchTasks.SelectedIndex == 3 ? true : false;
        user.Logging.ScheduleTaskToJournal.Value = rdlLogSchTasks.SelectedIndex == 2 || rdlLogSchTasks.SelectedIndex == 3 ? true : false;
        user.Logging.CompleteTaskToNote.Value = rdlLogComTasks.SelectedIndex == 1 || rdlLogComTasks.SelectedIndex == 3 ? true : false;
        user.Logging.CompleteTaskToJournal.Value = rdlLogComTasks.SelectedIndex == 2 || rdlLogComTasks.SelectedIndex == 3 ? true : false;
        user.Logging.CSCaseToNote.Value = rdlLogCS.SelectedIndex == 1 || rdlLogCS.SelectedIndex == 3 ? true : false;
        user.Logging.CSCaseToJournal.Value = rdlLogCS.SelectedIndex == 2 || rdlLogCS.SelectedIndex == 3 ? true : false;
        user.Logging.CampaignsToNote.Value = rdlLogCampaigns.SelectedIndex == 1 || rdlLogCampaigns.SelectedIndex == 3 ? true : false;
        user.Logging.PhoneCallsToNoteAndPhoneLog.Value = rdlLogPhoneCalls.SelectedIndex == 1 || rdlLogPhoneCalls.SelectedIndex == 3 ? true : false;
        user.Logging.PhoneCallsToJournal.Value = rdlLogPhoneCalls.SelectedIndex == 2 || rdlLogPhoneCalls.SelectedIndex == 3 ? true : false;
        user.Logging.ViewResultOnHangUp.Value = chkLogViewOnHangup.Checked;
        user.Logging.EmailToNote.Value = rdlLogEmail.SelectedIndex == 1 || rdlLogEmail.SelectedIndex == 3 ? true : false;
        user.Logging.EmailToJournal.Value = rdlLogEmail.SelectedIndex == 2 || rdlLogEmail.SelectedIndex == 3 ? true : false;
    }

    /// <summary>
    /// A stored short format checks the short radio button; otherwise the long button is checked,
    /// so exactly one of the two starts selected.
    /// </summary>
    private void InitTab_Format(Valraria.Data.User user)
    {
        if (user.Calendar.UseShortDateFormat.Value)
            rdoFormatDateShort.Checked = true;
        else
            rdoFormatDateLong.Checked = true;
        txtFormatAddr.Text = user.Calendar.AddressFormat.Value;

        // The insert button starts disabled on the first request.
        btnFormatInsert.Enabled = false;
    }

    /// <summary>
    /// Only the short button's state is read; an unchecked short button saves the long format.
    /// </summary>
    private void GetTabData_Format(Valraria.Data.User user)
    {
        user.Calendar.UseShortDateFormat.Value = rdoFormatDateShort.Checked;
        user.Calendar.AddressFormat.Value = txtFormatAddr.Text;
    }

    /// <summary>
    /// Fills the four access lists from the option lists, then sets every calendar control from the
    /// user's stored calendar values.
    /// </summary>
    private void InitTab_CalendarHotlist(Valraria.Data.User user)
    {
        ColumnSetupAccess colaccess = CreateColumnSetupAccess();
        DataTable dt = colaccess.ReadUserView("", "", 0, "");
        DataRow dr = dt.NewRow();
        dr["KEY"] = "#";
        dr["DATA0002"] = "None";
        dt.Rows.InsertAt(dr, 0);
        dr = dt.NewRow();
        dr["KEY"] = "*";
        dr["DATA0002"] = "All users";
        dt.Rows.InsertAt(dr, 1);

        GroupAccess grpAccess = CreateGroupAccess();
        GroupList grpList = grpAccess.GetSystemGroupList();
        foreach (Valraria.Data.Group g in grpList)
        {
            dr = dt.NewRow();
            dr["KEY"] = g.Key;
            dr["DATA0002"] = "[" + g.Name.Value + "]";
            dt.Rows.Add(dr);
        }

        OptionAccess optionAccess = ABMaster.CreateOptionAccess(LoginString);
        optionAccess.SetSelectedUserInAdmin(user);
        OptionList oUserModify = optionAccess.ReadList(user.Calendar.UserModify, true);
        OptionList oUserBusy = optionAccess.ReadList(user.Calendar.UserBusy, true);
        OptionList oHotlistUserModify = optionAccess.ReadList(user.Calendar.HotlistUserModify, true);
        OptionList oHotlistUserBusy = optionAccess.ReadList(user.Calendar.HotlistUserBusy, true);
        // Only oUserModify.Count bounds the loop, and the other three lists are read at the same
        // positions, so they must hold at least as many entries.
        for(int i=0; i < oUserModify.Count; i++)
        {
            ddlCHFullCal.Items.Add(new ListItem(oUserModify.Item(i).DisplayValue, oUserModify.Item(i).FieldValue));
            ddlCHReadCal.Items.Add(new ListItem(oUserBusy.Item(i).DisplayValue, oUserBusy.Item(i).FieldValue));
            ddlCHFullHot.Items.Add(new ListItem(oHotlistUserModify.Item(i).DisplayValue, oHotlistUserModify.Item(i).FieldValue));
            ddlCHReadHot.Items.Add(new ListItem(oHotlistUserBusy.Item(i).DisplayValue, oHotlistUserBusy.Item(i).FieldValue));
        }

        // The alarm lead is shown as free text and is only range-checked when saved.
        txtCHAlarmLead.Text = user.Calendar.DefaultAlarmLeadValue.Value.ToString();
        // Unit, view, first-day, working-hour and e-mail notification values are stored as list
        // positions and restored directly as SelectedIndex.
        ddlCHAleamLeadUnit.SelectedIndex = user.Calendar.DefaultAlarmLeadUnits.Value;
        ddlCHDefInterval.Text = user.Calendar.IntervalMinutes.Value.ToString();
        // Some flags are stored as integers; any nonzero value checks the box, and saving writes
        // back 1 or 0.
        chkCHSetAlarm.Checked = (user.Calendar.DefaultAlarmOn.Value == 0 ? false : true);
        ddlCHDefView.SelectedIndex = user.Calendar.DefaultCalendarView.Value;
        ddlCHFirstDay.SelectedIndex = user.Calendar.StartOfWeekDay.Value;
        ddlCHWorkingFrom.SelectedIndex = user.Calendar.WorkingHoursFrom.Value;
        ddlCHWorkingTo.SelectedIndex = user.Calendar.WorkingHoursTo.Value;
        // Seeds the hidden field with the starting "to" hour, so
        // ddlCHWorkingTo_SelectedIndexChanged has a valid index to fall back on.
        hdfLastWorkingToIdx.Value = ddlCHWorkingTo.SelectedIndex.ToString();
        chkCHNoConflictChecking.Checked = (user.Calendar.IgnoreConflictChecking.Value == 0 ? false : true);
        chkCHNoAlarms.Checked = user.Calendar.IgnoreAllAlarmsAndNotifications.Value;
        chkCHEditUserApp.Checked = user.Calendar.AddModifyMultiUserAppointments.Value;
        chkCHNoDispHolidays.Checked = (user.Calendar.IgnoreHolidays.Value == 0 ? false : true);
        chkCHCarryOn.Checked = (user.Calendar.ForwardUnfinished.Value == 0 ? false : true);
        chkCHShowNonWorkDays.Checked = user.Calendar.ShowNonWorkDays.Value;
        chkCHSuppressFollowUp.Checked = user.Calendar.SuppressFollowUp.Value;
        ddlCHEmailNotification.SelectedIndex = user.Calendar.EmailAppointmentNotification.Value;
        // Must run after the lists are filled, because GetAccessDdlCtlSelectedIndex searches each
        // list's items and may append one.
        ddlCHFullCal.SelectedIndex = GetAccessDdlCtlSelectedIndex(ddlCHFullCal, user.Calendar.UserModify.Value);
        ddlCHReadCal.SelectedIndex = GetAccessDdlCtlSelectedIndex(ddlCHReadCal, user.Calendar.UserBusy.Value);
        ddlCHFullHot.SelectedIndex = GetAccessDdlCtlSelectedIndex(ddlCHFullHot, user.Calendar.HotlistUserModify.Value);
        ddlCHReadHot.SelectedIndex = GetAccessDdlCtlSelectedIndex(ddlCHReadHot, user.Calendar.HotlistUserBusy.Value);
        chkCHSunday.Checked = user.Calendar.WorkSunday.Value;
        chkCHMonday.Checked = user.Calendar.WorkMonday.Value;
        chkCHTuesday.Checked = user.Calendar.WorkTuesday.Value;
        chkCHWednesday.Checked = user.Calendar.WorkWednesday.Value;
        chkCHThursday.Checked = user.Calendar.WorkThursday.Value;
        chkCHFriday.Checked = user.Calendar.WorkFriday.Value;
        chkCHSaturday.Checked = user.Calendar.WorkSaturday.Value;
    }

    /// <summary>
    /// Finds the list position for a stored access key. A key that is not in the list is resolved
    /// to a user, then to a group, then to a deleted-user name. The new item is appended so the
    /// stored key can still be shown and saved again.
    /// </summary>
    private int GetAccessDdlCtlSelectedIndex(DropDownList ddlCtl, string keyValue)
    {
        int retIdx = 0;
        bool found = false;

        // Null or "#" maps to position 0 and "*" to position 1 without a search. The first two
        // items of each list must therefore be the none and all-users entries.
        if ((keyValue == null) || (keyValue == "#"))
        {
            return 0; // None
        }
        else if (keyValue == "*")
        {
            return 1; // All users
        }

        // Stops at the first item whose value equals the key, so with duplicate values the
        // earliest position wins.
        for (int i = 0; i < ddlCtl.Items.Count; i++)
        {
            if (ddlCtl.Items[i].Value == keyValue)
            {
                retIdx = i;
                found = true;
                break;
            }
        }
        if (!found)
        {
            UserAccess accUser = CreateUserAccess();
            UserList lstUsers = null;
            // A failing user lookup is treated like no match, and resolution moves on to the group
            // lookup.
            try
            {
                lstUsers = accUser.ReadList("KEY(" + keyValue + ")");
            }
            catch (Exception)
            {
                lstUsers = new UserList();
            }

            if (lstUsers.Count > 0)
            {
                // The user is shown by display name with the key as value; a group is shown with
                // its name in square brackets.
                ListItem li = new ListItem(lstUsers[0].DisplayName, lstUsers[0].Key);
                ddlCtl.Items.Add(li);
                retIdx = ddlCtl.Items.IndexOf(li);
            }
            else
            {
                GroupAccess grpAccess = CreateGroupAccess();
                GroupList lstGroups = grpAccess.ReadList(MxSearchString.MakeKEY(keyValue));
                if (lstGroups.Count > 0)
                {
                    ListItem li = new ListItem("[" + lstGroups[0].Name.Value + "]", lstGroups[0].Key);
                    ddlCtl.Items.Add(li);
                    retIdx = ddlCtl.Items.IndexOf(li);
                }
                else
                {
                    // When neither a user nor a group has the key, the list still gets an item
                    // carrying the raw key. Saving without a change therefore writes the same key
                    // back.
                    ListItem li = new ListItem(Valraria.Data.User.ComposeDeletedUserDisplayName(keyValue), keyValue);
                    ddlCtl.Items.Add(li);
                    retIdx = ddlCtl.Items.IndexOf(li);
                }
            }
        }
        return retIdx;
    }

    /// <summary>
    /// Copies the calendar controls onto the user. It throws before changing anything when the
    /// alarm lead is invalid, and btnSave_Click then shows the message and skips the update.
    /// </summary>
    private void GetTabData_CalendarHotlist(Valraria.Data.User user)
    {
        // Convert.ToInt16 throws a FormatException for non-numeric text and an OverflowException
        // outside the 16-bit range. Values in range must also lie between 0 and 999: for example,
        // 1000 raises the range message.
        int alarmLead = System.Convert.ToInt16(txtCHAlarmLead.Text);
        if (alarmLead < 0 || alarmLead > 999)
            throw new InvalidAlarmLeadValueException(m_StrResMgr.GetString(-1, "MSG_PREF_ALARM_LEAD_TIME_RANGE"));

        user.Calendar.DefaultAlarmLeadValue.Value = alarmLead;
        user.Calendar.DefaultAlarmLeadUnits.Value = ddlCHAleamLeadUnit.SelectedIndex;
        // The interval text is parsed the same way and has no further range check, so bad text
        // throws and reaches the same error label.
        user.Calendar.IntervalMinutes.Value = System.Convert.ToInt16(ddlCHDefInterval.Text);
        user.Calendar.DefaultAlarmOn.Value = chkCHSetAlarm.Checked ? 1 : 0;
        user.Calendar.DefaultCalendarView.Value = ddlCHDefView.SelectedIndex;
        user.Calendar.StartOfWeekDay.Value = ddlCHFirstDay.SelectedIndex;
        user.Calendar.WorkingHoursFrom.Value = ddlCHWorkingFrom.SelectedIndex;
        user.Calendar.WorkingHoursTo.Value = ddlCHWorkingTo.SelectedIndex;
        user.Calendar.IgnoreConflictChecking.Value = chkCHNoConflictChecking.Checked ? 1 : 0;
        user.Calendar.IgnoreAllAlarmsAndNotifications.Value = chkCHNoAlarms.Checked;
        user.Calendar.AddModifyMultiUserAppointments.Value = chkCHEditUserApp.Checked;
        user.Calendar.IgnoreHolidays.Value = chkCHNoDispHolidays.Checked ? 1 : 0;
        user.Calendar.ForwardUnfinished.Value = chkCHCarryOn.Checked ? 1 : 0;
        user.Calendar.ShowNonWorkDays.Value = chkCHShowNonWorkDays.Checked;
        user.Calendar.SuppressFollowUp.Value = chkCHSuppressFollowUp.Checked;
        user.Calendar.EmailAppointmentNotification.Value = ddlCHEmailNotification.SelectedIndex;
        // Stores the selected item's value: "#" for none, "*" for all users, or a user or group
        // key, matching what GetAccessDdlCtlSelectedIndex reads back.
        user.Calendar.UserModify.Value = ddlCHFullCal.SelectedValue;
        user.Calendar.UserBusy.Value = ddlCHReadCal.SelectedValue;
        user.Calendar.HotlistUserModify.Value = ddlCHFullHot.SelectedValue;
        user.Calendar.HotlistUserBusy.Value = ddlCHReadHot.SelectedValue;
        user.Calendar.WorkSunday.Value = chkCHSunday.Checked;
        user.Calendar.WorkMonday.Value = chkCHMonday.Checked;
        user.Calendar.WorkTuesday.Value = chkCHTuesday.Checked;
        user.Calendar.WorkWednesday.Value = chkCHWednesday.Checked;
        user.Calendar.WorkThursday.Value = chkCHThursday.Checked;
        user.Calendar.WorkFriday.Value = chkCHFriday.Checked;
        user.Calendar.WorkSaturday.Value = chkCHSaturday.Checked;
    }

    /// <summary>
    /// These four flags are not properties of the User object. They are read from config settings
    /// by the user's key.
    /// </summary>
    private void InitTab_OverviewPage(Valraria.Data.User user)
    {
        ConfigSettingAccess settingAccess = ABMaster.CreateConfigSettingAccess(LoginString);

        chkGoToMWD.Checked = settingAccess.GetMyWorkDayForceStartup(user.Key);
        chkShowDashboards.Checked = settingAccess.GetMyWorkDayShowDashboards(user.Key);
        chkShowTasksAndAppts.Checked = settingAccess.GetMyWorkDayShowTasksAndAppointments(user.Key);
        chkShowAnnouncements.Checked = settingAccess.GetMyWorkDayShowAnnouncements(user.Key);
    }

    /// <summary>
    /// Writes the four flags back by the user's key. It is called only after the User object has
    /// been updated.
    /// </summary>
    private void SaveTabData_OverviewPage(Valraria.Data.User user)
    {
        ConfigSettingAccess settingAccess = ABMaster.CreateConfigSettingAccess(LoginString);

        settingAccess.SetMyWorkDayForceStartup(user.Key, chkGoToMWD.Checked);

        settingAccess.SetMyWorkDayShowDashboards(user.Key, chkShowDashboards.Checked);
        settingAccess.SetMyWorkDayShowTasksAndAppointments(user.Key, chkShowTasksAndAppts.Checked);
        settingAccess.SetMyWorkDayShowAnnouncements(user.Key, chkShowAnnouncements.Checked);
    }

    /// <summary>
    /// Discards all edits and returns to the user list, passing the current key, which is empty if
    /// no user was loaded.
    /// </summary>
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("Users.aspx?CID=user&CurrentKey=" + hdfUserKey.Value);
    }

    /// <summary>
    /// Reloads the user by the key held in the hidden field rather than reusing an object from the
    /// first request. It copies the three tabs onto that object, updates it, and then saves the
    /// overview settings.
    /// </summary>
    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {
            UserAccess accUser = CreateUserAccess();
            Valraria.Data.User user = accUser.GetUser(hdfUserKey.Value);

            // If any GetTabData_* call throws, Update is not reached and nothing from these tabs
            // is saved.
            GetTabData_Logging(user);
            GetTabData_Format(user);
            GetTabData_CalendarHotlist(user);
            accUser.Update(user);

            // Runs only after a successful Update, so an update failure leaves the overview
            // settings unchanged too.
            SaveTabData_OverviewPage(user);

            Response.Redirect("Users.aspx?CID=user&CurrentKey=" + hdfUserKey.Value);
        }
        catch (Exception ex)
        {
            // Any failure keeps the admin on the page, shows the exception message, and leaves the
            // edited control values in place.
            lblErrMsg.Text = ex.Message;
        }
    }

    /// <summary>
    /// Keeps the "to" hour after the "from" hour. For example, with from at index 9, picking index
    /// 8 or 9 restores the last accepted index from the hidden field, while picking 12 is accepted
    /// and stored there.
    /// </summary>
    protected void ddlCHWorkingTo_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (ddlCHWorkingFrom.SelectedIndex >= ddlCHWorkingTo.SelectedIndex)
        {
            ddlCHWorkingTo.SelectedIndex = Convert.ToInt16(hdfLastWorkingToIdx.Value);
        }
        else
            hdfLastWorkingToIdx.Value = ddlCHWorkingTo.SelectedIndex.ToString();
    }
}
