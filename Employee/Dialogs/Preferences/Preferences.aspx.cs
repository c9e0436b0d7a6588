/*
 * Backs a preferences dialog that lets the logged-in user view and edit calendar and hotlist,
 * logging, email and start-page settings, spread over four sub-tabs in a MultiView. OnInit takes
 * the string resource manager from the session and sets every label before Page_Load runs. On the
 * first request, Page_Load reads the user and the email signature, caches them in session keys,
 * and fills each tab from them. On OK, SaveCurrentUser reads that cached User back, copies each
 * tab's controls into it, validates, and writes it and several per-user config settings. The
 * methods share the session keys "maxAb", "loginString" and "loggedInUser", plus the recordExists
 * field that the config-setting reader sets.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using RenvaZa;
using Valraria.Employee;
using Valraria.Employee.StaticClasses;
using Valraria.Web;

public partial class Dialogs_Preferences : System.Web.UI.Page, IRequiresSessionState
{
    #region Interface Strings
    /// <summary>
    /// These protected fields are filled by SetInterfaceStrings and OnInit on every request. The
    /// .aspx markup derives from this class, so it can read them and emit the texts into the page.
    /// </summary>
    protected string interfaceStringFullAccess = "";
    protected string interfaceStringReadAccess = "";
    protected string interfaceStringAlarmLeadTime = "";
    protected string interfaceStringDefaultInterval = "";
    protected string interfaceStringDefaultView = "";
    protected string interfaceStringFirstDayOfMonthView = "";
    protected string interfaceStringWorkingHrFrom = "";
    protected string interfaceStringWorkingHrTo = "";
    protected string interfaceStringDefaultIntervalUnit = "";
    protected string interfaceStringIMAPUserID = "";
    protected string interfaceStringIMAPPassword = "";
    protected string interfaceStringSMTPUserID = "";
    protected string interfaceStringSMTPPassword = "";
    protected string interfaceStringSessionTimeout = "";
    protected string interfaceStringSessionExpired = "";
    protected string interfaceStringExpireReason = "";

    #region Strings and Methods to set strings on Page
    /// <summary>
    /// Runs from OnInit on every request, postbacks included, so all captions are reset from
    /// m_StrResMgr each time. OnInit must assign m_StrResMgr before calling this.
    /// </summary>
    private void SetInterfaceStrings()
    {
        pageTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_TAB");
        // default setting
        pnlDefaultSettingTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEFAULT_SETTINGS");
        // access setting
        pnlAccessCalTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_ACCESS_TO_CAL");
        pnlAccessHotlistTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_ACCESS_TO_HOTLIST");
        // work days
        pnlWorkDaysTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_WORK_DAYS");

        // logging tab
        Label1.Text = m_StrResMgr.GetString(-1, "GEN_PREF_LOG_DOC");
        // Label1 through Label11 title the logging rows in the same order as the radio lists that
        // LoadLoggingTab fills, from rblDoc down to rblEmail.
        Label2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_LOG_OPP");
        Label3.Text = m_StrResMgr.GetString(-1, "GEN_PREF_LOG_LBL");
        Label4.Text = m_StrResMgr.GetString(-1, "GEN_PREF_LOG_ENV");
        Label5.Text = m_StrResMgr.GetString(-1, "GEN_PREF_LOG_TIMER");
        Label6.Text = m_StrResMgr.GetString(-1, "GEN_PREF_LOG_SCHE_TASK");
        Label7.Text = m_StrResMgr.GetString(-1, "GEN_PREF_LOG_COMP_TASK");
        Label8.Text = m_StrResMgr.GetString(-1, "GEN_PREF_LOG_CS");
        Label9.Text = m_StrResMgr.GetString(-1, "GEN_PREF_LOG_CAMP");
        Label10.Text = m_StrResMgr.GetString(-1, "GEN_PREF_PHONE_CALL");
        Label11.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL");

        // The resource text is HTML-decoded, so any entities in it are turned into characters
        // before the Button encodes its Text while rendering.
        btnSubTabCalendar.Text = Server.HtmlDecode(m_StrResMgr.GetString(-1, "GEN_PREF_TAB_CAL_HOTLIST"));
        btnSubTabLogging.Text = m_StrResMgr.GetString(-1, "GEN_PREF_TAB_LOGGING");
        btnSubTabEmail.Text = m_StrResMgr.GetString(-1, "GEN_PREF_TAB_EMAIL");

        // interface strings

        interfaceStringFullAccess = m_StrResMgr.GetString(-1, "GEN_PREF_FULL_ACCESS");
        // Unlike the panel titles above, these texts are not placed on controls; they stay in
        // fields for the markup to write out.
        interfaceStringReadAccess = m_StrResMgr.GetString(-1, "GEN_PREF_READ_ACCESS");
        interfaceStringAlarmLeadTime = m_StrResMgr.GetString(-1, "FLD_PREF_CAL_ALARM_LEAD_TIME");
        interfaceStringDefaultInterval = m_StrResMgr.GetString(-1, "FLD_PREF_CAL_DEFAULT_INTERVAL");
        interfaceStringDefaultView = m_StrResMgr.GetString(-1, "FLD_PREF_CAL_DEFAULT_VIEW");
        interfaceStringFirstDayOfMonthView = m_StrResMgr.GetString(-1, "FLD_PREF_CAL_FIRST_DAY_MONTHLY_VIEW");
        interfaceStringWorkingHrFrom = m_StrResMgr.GetString(-1, "FLD_PREF_CAL_WORKING_HR_FROM");
        interfaceStringWorkingHrTo = m_StrResMgr.GetString(-1, "FLD_PREF_CAL_WORKING_HR_TO");
        interfaceStringDefaultIntervalUnit = m_StrResMgr.GetString(-1, "FLD_PREF_CAL_DEFAULT_INTERVAL_UNIT");

        pnlOptionsTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_OPTIONS");

        // email folder setting
        lblEmailFolderHeader.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_FOLDER_SETTING");
        lblWidth.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_FOLDER_WIDTH");
        lblUnit.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_FOLDER_PIXEL");

        //  IMAP credentials
        IMAPHeader.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_IMAP");
        IMAPUserIDLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_USER_ID");
        IMAPPasswordLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_PASSWORD");
        btnChangeIMAPPassword.Text = m_StrResMgr.GetString(-1, "GEN_PREF_CHANGE_PASSWORD");

        //  SMTP credentials
        SMTPHeader.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_SMTP");
        // The SMTP labels reuse the resource keys of the IMAP labels, so both credential blocks
        // show the same captions.
        SMTPUserIDLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_USER_ID");
        SMTPPasswordLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_PASSWORD");
        btnChangeSMTPPassword.Text = m_StrResMgr.GetString(-1, "GEN_PREF_CHANGE_PASSWORD");

        // OverView
        btnSubTabOverview.Text = m_StrResMgr.GetString(-1, "GEN_PREF_TAB_OVERVIEW");
        // The Overview sub-tab's checkboxes get their captions here; LoadOverviewTab sets their
        // checked state.
        StartUpHeaderLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_OVERVIEW_STARTUP");
        StartUpMyWorkPage.Text = m_StrResMgr.GetString(-1, "GEN_PREF_OVERVIEW_STARTUP_SHOW_MYWORKDAY");
        MyWorkDayOptionsLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_OVERVIEW_OPTIONS");
        ShowDashboards.Text = m_StrResMgr.GetString(-1, "GEN_PREF_OVERVIEW_OPTIONS_SHOW_DASHBOARDS");
        ShowActivities.Text = m_StrResMgr.GetString(-1, "GEN_PREF_OVERVIEW_OPTIONS_SHOW_ACTIVITIES");
        ShowAnnouncements.Text = m_StrResMgr.GetString(-1, "GEN_PREF_OVERVIEW_OPTIONS_SHOW_ANNOUNCEMENTS");
    }
    #endregion
    #endregion

    /// <summary>
    /// Assigned from Session["StringResourceManager"] in OnInit. Every loader and both save
    /// validators call it, so nothing that uses it may run before OnInit.
    /// </summary>
    private StrResourceMgr m_StrResMgr;
    /// <summary>
    /// Each call to GetNumericConfigSettingValue overwrites this field, so it describes only the
    /// most recent lookup. LoadEmailTab reads it right after the folder-width lookup.
    /// </summary>
    private bool recordExists;
    /// <summary>
    /// Handles the four sub-tab buttons. It first resets all four tab divs to the unselected class.
    /// It then compares the sender's ClientID with each button to pick the MultiView index and
    /// highlight that tab. The MultiView's views must be ordered Calendar, Logging, Email,
    /// Overview. A sender that matches no button leaves every tab unselected and the view
    /// unchanged.
    /// </summary>
    protected void SwitchSubTab(object sender, EventArgs e)
    {
        divSubTabCalendar.Attributes["class"] = "mwintb";
        divSubTabLogging.Attributes["class"] = "mwintb";
        divSubTabEmail.Attributes["class"] = "mwintb";
        divSubTabOverview.Attributes["class"] = "mwintb";

        Button b = (Button)sender;
        // For example, clicking btnSubTabEmail skips this branch and the Logging branch. It sets
        // ActiveViewIndex to 2 and marks divSubTabEmail with "mwintb_selected".
        if (b.ClientID == btnSubTabCalendar.ClientID)
        {
            SubTabMultiView.ActiveViewIndex = 0;
            divSubTabCalendar.Attributes["class"] = "mwintb_selected";
        }

        if (b.ClientID == btnSubTabLogging.ClientID)
        {
            SubTabMultiView.ActiveViewIndex = 1;
            divSubTabLogging.Attributes["class"] = "mwintb_selected";
        }

        if (b.ClientID == btnSubTabEmail.ClientID)
        {
            SubTabMultiView.ActiveViewIndex = 2;
            divSubTabEmail.Attributes["class"] = "mwintb_selected";
        }

        if (b.ClientID == btnSubTabOverview.ClientID)
        {
            SubTabMultiView.ActiveViewIndex = 3;
            divSubTabOverview.Attributes["class"] = "mwintb_selected";
        }
	}

    #region Handling events on Preferences Form
    /// <summary>
    /// Runs on every request after OnInit. The control setup near the top is redone on each
    /// postback. Loading the data and filling the lists happens only on the first request.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // When the session is new, or lacks the login or the "maxAb" object, only the
        // expired-session panel is shown. The method returns before any control is set, because
        // every loader below reads these keys.
        if (Session.IsNewSession || Session["loginString"] == null || Session["maxAb"] == null)
        {
            panelExpiredSession.Visible = true;
            return;
        }

        // The password boxes always show a fixed mask, never a stored password. Changing a
        // password goes through the client-side ChangePassword function; when that onclick returns
        // false, the browser cancels the button's postback.
        IMAPPassword.Text = "********";
        IMAPPassword.CssClass = "toolbar_entry_white_disabled";
        SMTPPassword.Text = "********";
        SMTPPassword.CssClass = "toolbar_entry_white_disabled";
        btnChangeIMAPPassword.Attributes.Add("onclick", "return ChangePassword('IMAP')");
        btnChangeSMTPPassword.Attributes.Add("onclick", "return ChangePassword('SMTP')");

        // prevent the user to make a selection when it result to the start time is greater than the end time.
        ddlWorkingHoursFrom.Attributes.Add("onChange", "return ValidateWorkingHourSelection()");
        ddlWorkingHoursTo.Attributes.Add("onChange", "return ValidateWorkingHourSelection()");


        // The loaders append items with Add and AddRange. Running them again on a postback, when
        // the lists come back from view state, would duplicate every entry.
        if (!IsPostBack)
        {
            // load current user
            AddressBookMaster ab = (AddressBookMaster)Session["maxAb"];
            UserAccess ua = ab.CreateUserAccess(Session["loginString"].ToString());
            EmailAccess ea = ab.CreateEmailAccess(Session["loginString"].ToString());
            User currentUser = ((MxAccess)ua).GetLoggedInUser((string)Session["loginString"]);

            // The signature HTML and its two option flags are parked in session. SaveCurrentUser
            // writes back whatever these keys hold at the moment OK is pressed.
            string emailSignature = ea.GetEmailSignatureHtmlForEdit(false);
            bool enableAutoSignature = false;
            bool enableForForwardReply = false;
            ea.GetEmailSignatureOptions(ref enableAutoSignature, ref enableForForwardReply);

            Session["_emailsignature"] = emailSignature;
            Session["_emailenableAutoSignature"] = enableAutoSignature;
            Session["_emailenableForForwardReply"] = enableForForwardReply;

            // This cached User is the object that every Save*Tab method changes and that
            // SaveCurrentUser passes to ua.Update.
            Session["loggedInUser"] = currentUser;

            // set the interface strings on the page.
            btnOk.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
            // Cancel closes the window in the browser, so it never posts back.
            btnCancel.Attributes.Add("onclick", "window.close();");

            // load tabs
            LoadCalendarHotlistTab(currentUser);
            LoadLoggingTab(currentUser);
            LoadEmailTab(currentUser);
            LoadOverviewTab(currentUser);
        }
    }

    /// <summary>
    /// m_StrResMgr and all captions are set before base.OnInit, so controls already carry their
    /// texts when later stages run.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
        interfaceStringSessionTimeout = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_TIME_OUT");
        interfaceStringSessionExpired = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED");
        interfaceStringExpireReason = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED_REASON");

        SetInterfaceStrings();

        // hook up event handlers.
        //      .On form
        btnOk.Click    += new EventHandler(btnOk_OnClick);
        ddlCalFullAccess.SelectedIndexChanged += new EventHandler(ddlCalFullAccess_SelectedIndexChanged);
        ddlHotlistFullAccess.SelectedIndexChanged += new EventHandler(ddlHotlistFullAccess_SelectedIndexChanged);
        rblPhoneCall.SelectedIndexChanged += new EventHandler(rblPhoneCall_SelectedIndexChanged);

        // A SessionExpireException thrown during base initialisation is turned into the visible
        // expired-session panel instead of an error page.
        try
        {
            base.OnInit(e);
        }
        catch (SessionExpireException)
        {
            panelExpiredSession.Visible = true;
        }
    }
    /// <summary>
    /// When "None" (index 0) is chosen for phone-call logging, the view-result checkbox is
    /// disabled. SaveLoggingTab then keeps the stored ViewResultOnHangUp value. LoadLoggingTab
    /// applies the same rule on first load.
    /// </summary>
    private void rblPhoneCall_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (rblPhoneCall.SelectedIndex == 0)
        {
            cbViewResultTbl.Enabled = false;
        }
        else
        {
            cbViewResultTbl.Enabled = true;
        }
    }

    /// <summary>
    /// GetAccessDdlCtlSelectedIndex maps the key "*" to index 1. Choosing that entry for full
    /// hotlist access therefore forces read access to the same entry and locks it; any other choice
    /// unlocks it.
    /// </summary>
    private void ddlHotlistFullAccess_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (ddlHotlistFullAccess.SelectedIndex == 1)
        {
            ddlHotlistReadAccess.SelectedIndex = 1;
            ddlHotlistReadAccess.Enabled = false;
        }
        else
        {
            ddlHotlistReadAccess.Enabled = true;
        }
    }
    /// <summary>
    /// Does for the calendar access pair what the hotlist handler does for the hotlist pair: index
    /// 1 for full access forces and locks index 1 for read access.
    /// </summary>
    private void ddlCalFullAccess_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (ddlCalFullAccess.SelectedIndex == 1)
        {
            ddlCalReadAccess.SelectedIndex = 1;
            ddlCalReadAccess.Enabled = false;
        }
        else
        {
            ddlCalReadAccess.Enabled = true;
        }
    }

    #endregion

    #region Load and Save methods
    /// <summary>
    /// Several stored numbers are used directly as SelectedIndex values, so the order of list items
    /// here must match the stored values. For DefaultAlarmLeadUnits the order is minutes, hours,
    /// days, weeks, so a stored 1 selects hours. For DefaultCalendarView it is monthly, daily,
    /// weekly, weekly list. For StartOfWeekDay it runs Sunday to Saturday. SaveCalendarHotlistTab
    /// writes the indexes back in the same form.
    /// </summary>
    private void LoadCalendarHotlistTab(User currentUser)
    {
        TextBox atbAlarmLeadTimeField = this.txtAlarmLeadTimeField;
        // The lead time is shown as a plain number. Its unit comes from the separate unit dropdown
        // filled below.
        int alarmLeadTime = currentUser.Calendar.DefaultAlarmLeadValue.Value;
        atbAlarmLeadTimeField.Text = alarmLeadTime.ToString();

        // fill the combo box to fit the units in interface language.
        //
        ddlAlarmLeadTimeUnit.Items.AddRange(new ListItem[] {
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_MINUTES")),
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_HOURS")),
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_DAYS")),
            new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_WEEKS"))
        });
        // mapping the value from database with the index of one of the four units.
        ddlAlarmLeadTimeUnit.SelectedIndex = currentUser.Calendar.DefaultAlarmLeadUnits.Value;

        // fill the default number of minutes between lines field
        ddlDefaultInterval.Items.AddRange(new ListItem[] {
            new ListItem("60"), new ListItem("30"), new ListItem("20"), new ListItem("15"), new ListItem("10"), new ListItem("5")
        });
        // The interval items have a value equal to their text. The stored IntervalMinutes must be
        // one of 60, 30, 20, 15, 10 or 5, because the ListControl Text setter throws when no item
        // value matches.
        ddlDefaultInterval.Text = currentUser.Calendar.IntervalMinutes.Value.ToString();

        // wire up the check box
        cbSetAlarmOnWhenAddingAppt.Text = m_StrResMgr.GetString(-1, "GEN_PREF_ALARM_ON");
        // DefaultAlarmOn is stored as a number. Convert.ToBoolean treats any nonzero value as
        // checked, and the save writes 1 or 0 back.
        cbSetAlarmOnWhenAddingAppt.Checked = Convert.ToBoolean(currentUser.Calendar.DefaultAlarmOn.Value);

        // fill the default view combo box.
        ddlDefaultView.Items.AddRange(new ListItem[] 
            {   new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_MONTHLY")),
                new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_DAILY")),
                new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_WEEKLY")),
                new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_WEEKLY_LIST"))
            });

        // return the value to the preference page.
        ddlDefaultView.SelectedIndex = currentUser.Calendar.DefaultCalendarView.Value;

        // fill the first day of monthly view combo box.
        ddlFirstDayOfMonthlyView.Items.AddRange(new ListItem[]
            {   new ListItem(m_StrResMgr.GetString(-1, "GEN_CAL_SUNDAY")),
                new ListItem(m_StrResMgr.GetString(-1, "GEN_CAL_MONDAY")),
                new ListItem(m_StrResMgr.GetString(-1, "GEN_CAL_TUESDAY")),
                new ListItem(m_StrResMgr.GetString(-1, "GEN_CAL_WEDNESDAY")),
                new ListItem(m_StrResMgr.GetString(-1, "GEN_CAL_THURSDAY")),
                new ListItem(m_StrResMgr.GetString(-1, "GEN_CAL_FRIDAY")),
                new ListItem(m_StrResMgr.GetString(-1, "GEN_CAL_SATURDAY"))
            });

        // mapping the value with the item in the combo box.
        ddlFirstDayOfMonthlyView.SelectedIndex = currentUser.Calendar.StartOfWeekDay.Value;

        // add working hour time-stamps step 30 minutes        
        ddlWorkingHoursFrom.Items.Add(new ListItem("12:00 AM"));
        ddlWorkingHoursTo.Items.Add(new ListItem("12:00 AM"));
        ddlWorkingHoursFrom.Items.Add(new ListItem("12:30 AM"));
        ddlWorkingHoursTo.Items.Add(new ListItem("12:30 AM"));
        // After the two 12 o'clock AM entries, each hour from 1 to 11 adds a :00 and a :30 entry.
        // Index n is therefore n half-hours after midnight: index 2 is 1:00 AM and index 17 is
        // 8:30 AM.
        for (int i = 1; i <= 11; i++)
        {
            ddlWorkingHoursFrom.Items.Add(new ListItem(i + ":00 AM"));
            ddlWorkingHoursTo.Items.Add(new ListItem(i + ":00 AM"));

            ddlWorkingHoursFrom.Items.Add(new ListItem(i + ":30 AM"));
            ddlWorkingHoursTo.Items.Add(new ListItem(i + ":30 AM"));
        }

        // The PM half repeats the same pattern from index 24. Index 24 is 12:00 PM and index 34 is
        // 5:00 PM, for 48 entries in all (indexes 0 to 47).
        ddlWorkingHoursFrom.Items.Add(new ListItem("12:00 PM"));
        ddlWorkingHoursTo.Items.Add(new ListItem("12:00 PM"));
        ddlWorkingHoursFrom.Items.Add(new ListItem("12:30 PM"));
        ddlWorkingHoursTo.Items.Add(new ListItem("12:30 PM"));
        for (int i = 1; i <= 11; i++)
        {
            ddlWorkingHoursFrom.Items.Add(new ListItem(i + ":00 PM"));
            ddlWorkingHoursTo.Items.Add(new ListItem(i + ":00 PM"));

            ddlWorkingHoursFrom.Items.Add(new ListItem(i + ":30 PM"));
            ddlWorkingHoursTo.Items.Add(new ListItem(i + ":30 PM"));
        }

        // mapping the value with the item in the combo box.        
        ddlWorkingHoursFrom.SelectedIndex = currentUser.Calendar.WorkingHoursFrom.Value;
        // WorkingHoursFrom and WorkingHoursTo are stored as these half-hour indexes. The save
        // reads SelectedIndex back unchanged.
        ddlWorkingHoursTo.SelectedIndex = currentUser.Calendar.WorkingHoursTo.Value;

        // The initial selections are emitted as global script variables. The client-side
        // ValidateWorkingHourSelection handler hooked in Page_Load can fall back to them. They are
        // registered only on the first request, when this loader runs.
        Page.ClientScript.RegisterClientScriptBlock(GetType(), "__lastGoodSelWorkHoursFrom", "var lastGoodSelectionWorkHourFrom = " + ddlWorkingHoursFrom.SelectedIndex + ";", true);
        Page.ClientScript.RegisterClientScriptBlock(GetType(), "__lastGoodSelWorkHoursTo", "var lastGoodSelectionWorkHourTo = " + ddlWorkingHoursTo.SelectedIndex + ";", true);

        // miscalliosous options
        ListItem li1st = new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_IGNORE_CONFLICT_CHECKING"), "__IGNORE_CONFLICT_CHECKING");
        // Each option's value string is what SaveCalendarHotlistTab passes to FindByValue. If one
        // is renamed here but not there, FindByValue returns null, the save throws, and
        // SaveCurrentUser reports failure.
        li1st.Selected = Convert.ToBoolean(currentUser.Calendar.IgnoreConflictChecking.Value);
        cblCalOptions.Items.Add(li1st);

        ListItem li2nd = new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_IGNORE_ALARM_NOTIFY"), "__IGNORE_ALL_ALARM_NOTIFY");
        li2nd.Selected = currentUser.Calendar.IgnoreAllAlarmsAndNotifications.Value;
        cblCalOptions.Items.Add(li2nd);

        // This caption is HTML-encoded before use. The option is enabled only for administrators,
        // and the save ignores its checkbox for anyone else.
        ListItem li3rd = new ListItem(Server.HtmlEncode(m_StrResMgr.GetString(-1, "GEN_PREF_ADD_MODIFY_MULTI_USER_APPT")), "__ADD_MODIFY_MULTI_USER_APPT");
        li3rd.Selected = currentUser.Calendar.AddModifyMultiUserAppointments.Value;
        li3rd.Enabled = currentUser.Rights.Administrator.Value;
        cblCalOptions.Items.Add(li3rd);

        ListItem li4th = new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_DONT_DISPLAY_HOLIDAY"), "__DO_NOT_DISPLAY_HOLIDAYS");
        li4th.Selected = Convert.ToBoolean(currentUser.Calendar.IgnoreHolidays.Value);
        cblCalOptions.Items.Add(li4th);

        ListItem li5th = new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_CAL_CARRY_FORWARD"), "__CARRY_FORWARD_UNFINISHED_ACT");
        li5th.Selected = Convert.ToBoolean(currentUser.Calendar.ForwardUnfinished.Value);
        cblCalOptions.Items.Add(li5th);

        ListItem li6th = new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_CAL_SHOW_NON_WORK_DAYS"), "__SHOW_NON_WORKDAYS_IN_WKLY_VIEW");
        li6th.Selected = currentUser.Calendar.ShowNonWorkDays.Value;
        cblCalOptions.Items.Add(li6th);

        // fill the 4 access combo boxes.
        AddressBookMaster ab = (AddressBookMaster)Session["maxAb"];
        // One OptionAccess reads all four access lists below, so they share the same user list.
        OptionAccess oAccess = ab.CreateOptionAccess(Session["loginString"].ToString()
                                                     );

        // The sorted user list from an earlier load, which may still be null on the first visit,
        // is handed to OptionAccess. Its current list is then stored back in the session for the
        // next load.
        oAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
        Session["__optionAccessUserCache"] = oAccess.GetSortedUserList();

        // Each access field gets its own OptionList, because GetAccessDdlCtlSelectedIndex may
        // append an entry to one list and not the others.
        OptionList calFullAccess = oAccess.ReadList(currentUser.Calendar.UserModify, true);
        OptionList calReadAccess = oAccess.ReadList(currentUser.Calendar.UserBusy, true);
        OptionList hotlistFullAccess = oAccess.ReadList(currentUser.Calendar.HotlistUserModify, true);
        OptionList hotlistReadAccess = oAccess.ReadList(currentUser.Calendar.HotlistUserBusy, true);

        // Indexes are worked out before the lists are copied into the dropdowns.
        // GetAccessDdlCtlSelectedIndex may append an entry for the stored key, and the copy loops
        // below must include it.
        int calFullAccessSelInd = GetAccessDdlCtlSelectedIndex(calFullAccess, currentUser.Calendar.UserModify.Value);
        int calReadAccessSelInd = GetAccessDdlCtlSelectedIndex(calReadAccess, currentUser.Calendar.UserBusy.Value);
        int hotlistFullAccessSelInd = GetAccessDdlCtlSelectedIndex(hotlistFullAccess, currentUser.Calendar.HotlistUserModify.Value);
        int hotlistReadAccessSelInd = GetAccessDdlCtlSelectedIndex(hotlistReadAccess, currentUser.Calendar.HotlistUserBusy.Value);

        // Each dropdown item gets the option's DisplayValue as its text and its FieldValue as its
        // value. The save stores SelectedValue, so on the next load the matching is done against
        // FieldValue.
        for (int i = 0; i < calFullAccess.Count; i++)
        {
            ddlCalFullAccess.Items.Add(new ListItem(calFullAccess[i].DisplayValue, calFullAccess[i].FieldValue));
        }

        for (int i = 0; i < calReadAccess.Count; i++)
        {
            ddlCalReadAccess.Items.Add(new ListItem(calReadAccess[i].DisplayValue, calReadAccess[i].FieldValue));
        }

        for (int i = 0; i < hotlistFullAccess.Count; i++)
        {
            ddlHotlistFullAccess.Items.Add(new ListItem(hotlistFullAccess[i].DisplayValue, hotlistFullAccess[i].FieldValue));
        }

        for (int i = 0; i < hotlistReadAccess.Count; i++)
        {
            ddlHotlistReadAccess.Items.Add(new ListItem(hotlistReadAccess[i].DisplayValue, hotlistReadAccess[i].FieldValue));
        }

        // Selections are applied only after the items exist. Setting SelectedIndex past the end of
        // an empty list would throw.
        ddlCalFullAccess.SelectedIndex = calFullAccessSelInd;
        ddlCalReadAccess.SelectedIndex = calReadAccessSelInd;
        ddlHotlistFullAccess.SelectedIndex = hotlistFullAccessSelInd;
        ddlHotlistReadAccess.SelectedIndex = hotlistReadAccessSelInd;

        // disable the combo box according to the logic of the value.
        if (ddlCalFullAccess.SelectedIndex == 1)
        {
            // This repeats the change handler's rule for the first render: full access at index 1
            // forces and locks read access at index 1.
            ddlCalReadAccess.Enabled = false;
            ddlCalReadAccess.SelectedIndex = 1;
        }
        else
        {
            ddlCalReadAccess.Enabled = true;
        }

        if (ddlHotlistFullAccess.SelectedIndex == 1)
        {
            ddlHotlistReadAccess.Enabled = false;
            ddlHotlistReadAccess.SelectedIndex = 1;
        }
        else
        {
            ddlHotlistReadAccess.Enabled = true;
        }

        // The work-day entries are numbered 1 to 7 from Sunday. Their "__" values are the keys
        // SaveCalendarHotlistTab uses to read each day back.
        ListItem caseA = new ListItem("1. " + m_StrResMgr.GetString(-1, "GEN_CAL_SUNDAY"), "__SUNDAY");
        caseA.Selected = currentUser.Calendar.WorkSunday.Value;
        cblWorkDays.Items.Add(caseA);

        ListItem caseB = new ListItem("2. " + m_StrResMgr.GetString(-1, "GEN_CAL_MONDAY"), "__MONDAY");
        caseB.Selected = currentUser.Calendar.WorkMonday.Value;
        cblWorkDays.Items.Add(caseB);

        ListItem caseC = new ListItem("3. " + m_StrResMgr.GetString(-1, "GEN_CAL_TUESDAY"), "__TUESDAY");
        caseC.Selected = currentUser.Calendar.WorkTuesday.Value;
        cblWorkDays.Items.Add(caseC);

        ListItem caseD = new ListItem("4. " + m_StrResMgr.GetString(-1, "GEN_CAL_WEDNESDAY"), "__WEDNESDAY");
        caseD.Selected = currentUser.Calendar.WorkWednesday.Value;
        cblWorkDays.Items.Add(caseD);

        ListItem caseE = new ListItem("5. " + m_StrResMgr.GetString(-1, "GEN_CAL_THURSDAY"), "__THURSDAY");
        caseE.Selected = currentUser.Calendar.WorkThursday.Value;
        cblWorkDays.Items.Add(caseE);

        ListItem caseF = new ListItem("6. " + m_StrResMgr.GetString(-1, "GEN_CAL_FRIDAY"), "__FRIDAY");
        caseF.Selected = currentUser.Calendar.WorkFriday.Value;
        cblWorkDays.Items.Add(caseF);

        ListItem caseG = new ListItem("7. " + m_StrResMgr.GetString(-1, "GEN_CAL_SATURDAY"), "__SATURDAY");
        caseG.Selected = currentUser.Calendar.WorkSaturday.Value;
        cblWorkDays.Items.Add(caseG);
    }

    /// <summary>
    /// Maps a stored access key to a dropdown index. Null or "#" gives 0, "*" gives 1, and any
    /// other key gives the position of the entry whose FieldValue matches. When that position is
    /// still 0, the key's display name is looked up, an Option is appended to aList, and the new
    /// last index is returned. For example, a key missing from a 5-entry list is appended and 5 is
    /// returned. The caller's list is changed by this call.
    /// </summary>
    private int GetAccessDdlCtlSelectedIndex(OptionList aList, string keyValue)
    {
        if (keyValue == null || keyValue == "#") return 0;
        if (keyValue == "*") return 1;

        // Starting at 0 means "not found" and "found at index 0" look the same. A key that matches
        // the first entry also takes the append branch below.
        int selectedIndex = 0; // default always at the first
        for (int i = 0; i < aList.Count; i++)
        {
            if (aList[i].FieldValue == keyValue)
            {
                selectedIndex = i;
                break;
            }
        }

        // Note: this is possible when User1 gave User2 Access rights to it's
        //          calendar, but at a later time, User1 is deleted. At this
        //          situation, the AccessList of User2 still contains the key
        //          of User1, but when we read this access list through
        //          OptionAccess, we did not get the deleted user1 appears. So
        //          here we need to add the user1 into the Option list manually.
        if (selectedIndex == 0)
        {
            AddressBookMaster ab = (AddressBookMaster)Session["maxAb"];
            UserAccess uAccess = ab.CreateUserAccess(Session["loginString"].ToString());

            // The display name comes from the shared helper, using a UserAccess built for the
            // current login. The appended Option carries the key as its field value, so saving
            // this entry unchanged writes the same key back.
            string displayName = Valraria.Employee.MaxData.GetUserDisplayNameByKey(this, uAccess, keyValue);
            aList.Add(new Option(0, displayName, keyValue));
            selectedIndex = aList.Count - 1;
        }
        return selectedIndex;
    }

    /// <summary>
    /// Each logging row offers None, Notes, Journal, Both at indexes 0 to 3. SelectedItem turns a
    /// row's two stored flags into that index, and SetLoggingOptionValue turns the index back into
    /// flags on save.
    /// </summary>
    private void LoadLoggingTab(User currentUser)
    {
        // logging tab
        rblDoc.Items.AddRange(new ListItem[] {
            new ListItem(m_StrResMgr.GetString( -1, "GEN_PREF_LOG_NONE" ), "__DOC_NONE"),
            new ListItem(m_StrResMgr.GetString( -1, "GEN_PREF_LOG_NOTES" ), "__DOC_NOTES"),
            new ListItem(m_StrResMgr.GetString( -1, "GEN_PREF_LOG_JOURNAL" ), "__DOC_JOURNAL"),
            new ListItem(m_StrResMgr.GetString( -1, "GEN_PREF_LOG_BOTH" ), "__DOC_BOTH")
        });
        rblDoc.SelectedIndex = SelectedItem(currentUser.Logging.LettersToNote.Value, currentUser.Logging.LettersToJournal.Value);

        rblOpp.Items.AddRange(new ListItem[] {
            new ListItem(m_StrResMgr.GetString( -1, "GEN_PREF_LOG_NONE" ), "__OPP_NONE"),
            new ListItem(m_StrResMgr.GetString( -1, "GEN_PREF_LOG_NOTES" ), "__OPP_NOTES"),
            new ListItem(m_StrResMgr.GetString( -1, "GEN_PREF_LOG_JOURNAL" ), "__OPP_JOURNAL"),
            new ListItem(m_StrResMgr.GetString( -1, "GEN_PREF_LOG_BOTH" ), "__OPP_BOTH")                                
        });
        rblOpp.SelectedIndex = SelectedItem(currentUser.Logging.OpportunitiesToNote.Value, currentUser.Logging.OpportunitiesToJournal.Value);

        rblLabel.Items.AddRange(new ListItem[] {
            new ListItem(m_StrResMgr.GetString( -1, "GEN_PREF_LOG_NONE" ), "__LBL_NONE"),
            new ListItem(m_StrResMgr.GetString( -1, "GEN_PREF_LOG_NOTES" ), "__LBL_NOTES"),
            new ListItem(m_StrResMgr.GetString( -1, "GEN_PREF_LOG_JOURNAL" ), "__LBL_JOURNAL"),
            new ListItem(m_StrResMgr.GetString( -1, "GEN_PREF_LOG_BOTH" ), "__LBL_BOTH")                                
        });
        rblLabel.SelectedIndex = SelectedItem(currentUser.Logging.LabelsToNote.Value, currentUser.Logging.LabelsToJournal.Value);

        rblEnvelope.Items.AddRange(new ListItem[] {
            new ListItem(m_StrResMgr.GetString( -1, "GEN_PREF_LOG_NONE" ), "__ENV_NONE"),
            new ListItem(m_StrResMgr.GetString( -1, "GEN_PREF_LOG_NOTES" ), "__ENV_NOTES"),
            new ListItem(m_StrResMgr.GetString( -1, "GEN_PREF_LOG_JOURNAL" ), "__ENV_JOURNAL"),
            new ListItem(m_StrResMgr.GetString( -1, "GEN_PREF_LOG_BOTH" ), "__ENV_BOTH")                                
        });
        rblEnvelope.SelectedIndex = SelectedItem(currentUser.Logging.EnvelopesToNote.Value, currentUser.Logging.EnvelopesToJournal.Value);

        rblTimer.Items.AddRange(new ListItem[] {
            new ListItem(m_StrResMgr.GetString( -1, "GEN_PREF_LOG_NONE" ), "__TIMER_NONE"),
            new ListItem(m_StrResMgr.GetString( -1, "GEN_PREF_LOG_NOTES" ), "__TIMER_NOTES"),
            new ListItem(m_StrResMgr.GetString( -1, "GEN_PREF_LOG_JOURNAL" ), "__TIMER_JOURNAL"),
            new ListItem(m_StrResMgr.GetString( -1, "GEN_PREF_LOG_BOTH" ), "__TIMER_BOTH")                                
        });
        rblTimer.SelectedIndex = SelectedItem(currentUser.Logging.TimersToNote.Value, currentUser.Logging.TimersToJournal.Value);

        rblScheTask.Items.AddRange(new ListItem[] {
            new ListItem(m_StrResMgr.GetString( -1, "GEN_PREF_LOG_NONE" ), "__SCHETASK_NONE"),
            new ListItem(m_StrResMgr.GetString( -1, "GEN_PREF_LOG_NOTES" ), "__SCHETASK_NOTES"),
            new ListItem(m_StrResMgr.GetString( -1, "GEN_PREF_LOG_JOURNAL" ), "__SCHETASK_JOURNAL"),
            new ListItem(m_StrResMgr.GetString( -1, "GEN_PREF_LOG_BOTH" ), "__SCHETASK_BOTH")                                
        });
        rblScheTask.SelectedIndex = SelectedItem(currentUser.Logging.ScheduleTaskToNote.Value, currentUser.Logging.ScheduleTaskToJournal.Value);

        rblCompTask.Items.AddRange(new ListItem[] {
            new ListItem(m_StrResMgr.GetString( -1, "GEN_PREF_LOG_NONE" ), "__COMPTASK_NONE"),
            new ListItem(m_StrResMgr.GetString( -1, "GEN_PREF_LOG_NOTES" ), "__COMPTASK_NOTES"),
            new ListItem(m_StrResMgr.GetString( -1, "GEN_PREF_LOG_JOURNAL" ), "__COMPTASK_JOURNAL"),
            new ListItem(m_StrResMgr.GetString( -1, "GEN_PREF_LOG_BOTH" ), "__COMPTASK_BOTH")                                
        });
        rblCompTask.SelectedIndex = SelectedItem(currentUser.Logging.CompleteTaskToNote.Value, currentUser.Logging.CompleteTaskToJournal.Value);

        rblCS.Items.AddRange(new ListItem[] {
            new ListItem(m_StrResMgr.GetString( -1, "GEN_PREF_LOG_NONE" ), "__CS_NONE"),
            new ListItem(m_StrResMgr.GetString( -1, "GEN_PREF_LOG_NOTES" ), "__CS_NOTES"),
            new ListItem(m_StrResMgr.GetString( -1, "GEN_PREF_LOG_JOURNAL" ), "__CS_JOURNAL"),
            new ListItem(m_StrResMgr.GetString( -1, "GEN_PREF_LOG_BOTH" ), "__CS_BOTH")                                
        });
        rblCS.SelectedIndex = SelectedItem(currentUser.Logging.CSCaseToNote.Value, currentUser.Logging.CSCaseToJournal.Value);

        rblCamp.Items.AddRange(new ListItem[] {
            new ListItem(m_StrResMgr.GetString( -1, "GEN_PREF_LOG_NONE" ), "__CAMP_NONE"),
            new ListItem(m_StrResMgr.GetString( -1, "GEN_PREF_LOG_NOTES" ), "__CAMP_NOTES"),                        
        });
        // Campaigns offer only None and Notes. False is passed as the journal flag, so the index
        // is 0 or 1.
        rblCamp.SelectedIndex = SelectedItem(currentUser.Logging.CampaignsToNote.Value, false);

        rblPhoneCall.Items.AddRange(new ListItem[] {
            new ListItem(m_StrResMgr.GetString( -1, "GEN_PREF_LOG_NONE" ), "__PHONE_CALL_NONE"),
            new ListItem(m_StrResMgr.GetString( -1, "GEN_PREF_LOG_NOTES_PHONE" ), "__PHONE_CALL_NOTES"),
            new ListItem(m_StrResMgr.GetString( -1, "GEN_PREF_LOG_JOURNAL" ), "__PHONE_CALL_JOURNAL"),
            new ListItem(m_StrResMgr.GetString( -1, "GEN_PREF_LOG_BOTH" ), "__PHONE_CALL_BOTH")                                                
        });
        // The phone-call row uses its own notes caption. Its note flag is
        // PhoneCallsToNoteAndPhoneLog.
        rblPhoneCall.SelectedIndex = SelectedItem(currentUser.Logging.PhoneCallsToNoteAndPhoneLog.Value, currentUser.Logging.PhoneCallsToJournal.Value);
        if (rblPhoneCall.SelectedIndex == 0)
        {
            // Matches rblPhoneCall_SelectedIndexChanged: with no phone-call logging, the
            // view-result checkbox is disabled from the first render.
            cbViewResultTbl.Enabled = false;
        }

        cbViewResultTbl.Text = m_StrResMgr.GetString(-1, "GEN_PREF_CAL_VIEW_RESULT_TBL");
        cbViewResultTbl.Checked = currentUser.Logging.ViewResultOnHangUp.Value;
        
        rblEmail.Items.AddRange(new ListItem[] {
            new ListItem(m_StrResMgr.GetString( -1, "GEN_PREF_LOG_NONE" ), "__EMAIL_NONE"),
            new ListItem(m_StrResMgr.GetString( -1, "GEN_PREF_LOG_NOTES" ), "__EMAIL_NOTES"),
            new ListItem(m_StrResMgr.GetString( -1, "GEN_PREF_LOG_JOURNAL" ), "__EMAIL_JOURNAL"),
            new ListItem(m_StrResMgr.GetString( -1, "GEN_PREF_LOG_BOTH" ), "__EMAIL_BOTH")                                
        });
        rblEmail.SelectedIndex = SelectedItem(currentUser.Logging.EmailToNote.Value, currentUser.Logging.EmailToJournal.Value);
    }

    /// <summary>
    /// Fills the email options. Four options come from User fields and three from per-user numeric
    /// config settings. The folder width comes from a config setting too. At the end, both sets of
    /// mail credentials are read into the session and their user ids are shown.
    /// </summary>
    private void LoadEmailTab(User currentUser)
    {
        // email tab
        btnAutoSignature.Text = m_StrResMgr.GetString(-1, "GEN_PREF_AUTO_SIG");

        lblOptionsHeader.Text = m_StrResMgr.GetString(-1, "GEN_PREF_OPTIONS");
        lblMinutesIndicator.Text = m_StrResMgr.GetString(-1, "FLD_PREF_CAL_DEFAULT_INTERVAL_UNIT");

        // The signature button opens the signature dialog as a modal window in the browser,
        // passing the current window as its argument. No server round trip is involved.
        btnAutoSignature.Attributes.Add("onclick", "window.showModalDialog(\"../Email/SignatureSetup.aspx\", window, \"edge: Raised;help:0;resizable:0; status:1; scroll:0; dialogWidth:665px; dialogHeight:400px;\");");

        // The value strings of these options are the keys IsSelected(string) looks up when
        // SaveEmailTab and SaveCurrentUser store them.
        ListItem li1 = new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_SHOW_UNREAD_BLUE"), "SHOWUNREADCOLOR");
        li1.Selected = currentUser.Email.ShowUnreadEmailInBlue.Value;
        cblOptions.Items.Add(li1);

        ListItem li2 = new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_SAVE_COPY_TO_DOC"), "SAVECOPYTODOC");
        li2.Selected = currentUser.Logging.DefaultSaveEmailToDocuments.Value;
        cblOptions.Items.Add(li2);

        ListItem li3 = new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_INCLUDE_EMAIL_BODY"), "MESSAGEBODYINNOTE");
        li3.Selected = currentUser.Logging.DefaultSaveEmailBodyToNote.Value;
        cblOptions.Items.Add(li3);

        ListItem li4 = new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_DISP_WARNING"), "WARNINGNOEMAIL");
        // Config-backed options are checked when the stored integer is nonzero. A missing record
        // or a failed read yields 0, so the option shows unchecked. SaveCurrentUser writes them
        // back as 1 or 0.
        li4.Selected = (0 == GetNumericConfigSettingValue(currentUser.UserId.ToString(), "EMAIL_WARN_IF_NO_LOGGERS")) ? false : true;
        cblOptions.Items.Add(li4);

        ListItem li5 = new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_SEND_FROM_DOC_TAB"), "LOGONLYTOCURRENT");
        li5.Selected = (0 == GetNumericConfigSettingValue(currentUser.UserId.ToString(), "EMAIL_CUR_ENTRY_ONLY_FOR_DOCS")) ? false : true;
        cblOptions.Items.Add(li5);

        ListItem li6 = new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_SEND_SEPARATELY"), "SENDSEPARATELY");
        li6.Selected = (0 == GetNumericConfigSettingValue(currentUser.UserId.ToString(), "EMAIL_SEND_SEPARATELY")) ? false : true;
        cblOptions.Items.Add(li6);

        ListItem li7 = new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_DEL_EMAIL_FROM_SP"), "DELETEAFTERSAVE");
        li7.Selected = currentUser.Email.DeleteMessageAfterSaveToDocument.Value;
        cblOptions.Items.Add(li7);

        // The auto-save checkbox is hidden on every first load and is never read by the save code.
        cbAutoSaveTime.Visible = false;

        int width = GetNumericConfigSettingValue(currentUser.UserId.ToString(), "EMAIL_FOLDER_COLUMN_WIDTH");
        // recordExists reflects the width lookup just made. Without a stored record, or after a
        // failed read, the box shows 130 instead of the 0 the lookup returned.
        if (recordExists)
        {
            txtWidth.Text = width.ToString();
        }
        else
        {
            txtWidth.Text = "130";
        }
        // Each call loads both IMAP and SMTP credentials into the session and fills both user-id
        // boxes. SaveEmailCredentials later falls back on the passwords loaded here.
        GetCredentials("IMAP");
        GetCredentials("SMTP");
    }

    /// <summary>
    /// Reads the four start-page flags for the user's key. It then decides whether the dashboards
    /// option may stay on. That needs membership in a group whose InternalGroupId equals the
    /// literal below. When a workspace name is in the session, GlobalAccess must also report
    /// dashboards enabled for that workspace.
    /// </summary>
    private void LoadOverviewTab(User currentUser)
    {
        AddressBookMaster ab = (AddressBookMaster)Session["maxAb"];
        string login = Session["loginString"].ToString();

        ConfigSettingAccess csa = ab.CreateConfigSettingAccess(login);

        StartUpMyWorkPage.Checked = csa.GetMyWorkDayForceStartup(currentUser.Key);
        ShowDashboards.Checked = csa.GetMyWorkDayShowDashboards(currentUser.Key);
        ShowActivities.Checked = csa.GetMyWorkDayShowTasksAndAppointments(currentUser.Key);
        ShowAnnouncements.Checked = csa.GetMyWorkDayShowAnnouncements(currentUser.Key);

        bool userMemberOfAdmingroup = false;
        UserAccess ua = ab.CreateUserAccess(Session["loginString"].ToString());
        GroupList gl = ua.ReadGroupList(currentUser);

        // The loop checks every group and does not stop at the first match. Any single matching
        // group sets the flag.
        foreach (Group group in gl)
        {
            if (group.InternalGroupId.Value == ".KEYIND00")
            {
                userMemberOfAdmingroup = true;
            }
        }

        // The "as" cast gives null when the key is missing or holds a non-string. In that case
        // group membership alone decides.
        string workspaceName = Session["WorkspaceName"] as string;
        if (workspaceName != null)
        {
            if (userMemberOfAdmingroup)
            {
                GlobalAccess globalAccess = new GlobalAccess();
                userMemberOfAdmingroup = globalAccess.IsDashboardEnabled(workspaceName);
            }
        }

        // If the checks fail, the option is forced off and disabled. SaveOverviewTab then stores
        // false for it.
        if (!userMemberOfAdmingroup)
        {
            ShowDashboards.Checked = false;
            ShowDashboards.Enabled = false;
        }
    }

    /// <summary>
    /// Returns -1 after writing an alert script and focusing the lead-time box when validation
    /// fails, and 1 on success. Calendar fields change only after both lead-time checks pass.
    /// Logging and email changes made earlier by SaveCurrentUser are already on the same User
    /// object.
    /// </summary>
    private int SaveCalendarHotlistTab(User currentUser)
    {
        int alarmLeadValue = -1;

        AddressBookMaster ab = (AddressBookMaster)Session["maxAb"];

        // calendar tab
        try
        {
            // Convert.ToInt16 throws for empty text, non-digits, or values outside the Int16
            // range, such as "40000". All of these end up in the catch below.
            alarmLeadValue = Convert.ToInt16(txtAlarmLeadTimeField.Text);
        }
        catch
        {
            Response.Write("<script>alert('" + m_StrResMgr.GetString(-1, "MSG_PREF_INVALID_ALARM_LEAD_TIME") + "')</script>");
            JavaScript.SetFocusOn(this, txtAlarmLeadTimeField.ClientID);
            return -1;
        }

        // value of the alarm lead time should bewteen a reasonable range.
        if (alarmLeadValue > 999 || alarmLeadValue < 0)
        {
            // Accepted lead times are 0 to 999 inclusive, so 1000 or -5 reach this alert.
            Response.Write("<script>alert('" + m_StrResMgr.GetString(-1, "MSG_PREF_ALARM_LEAD_TIME_RANGE") + "')</script>");
            JavaScript.SetFocusOn(this, txtAlarmLeadTimeField.ClientID);
            return -1;
        }

        currentUser.Calendar.DefaultAlarmLeadValue.Value = alarmLeadValue;
        // The unit is stored as the dropdown index (0 minutes to 3 weeks), the same number
        // LoadCalendarHotlistTab applies as SelectedIndex.
        currentUser.Calendar.DefaultAlarmLeadUnits.Value = ddlAlarmLeadTimeUnit.SelectedIndex;
        currentUser.Calendar.IntervalMinutes.Value = Convert.ToInt16(ddlDefaultInterval.Text);
        // Boolean options kept as numbers are written as 1 or 0 through Convert.ToInt16.
        currentUser.Calendar.DefaultAlarmOn.Value = Convert.ToInt16(cbSetAlarmOnWhenAddingAppt.Checked);
        currentUser.Calendar.DefaultCalendarView.Value = ddlDefaultView.SelectedIndex;
        currentUser.Calendar.StartOfWeekDay.Value = ddlFirstDayOfMonthlyView.SelectedIndex;
        currentUser.Calendar.WorkingHoursFrom.Value = ddlWorkingHoursFrom.SelectedIndex;
        currentUser.Calendar.WorkingHoursTo.Value = ddlWorkingHoursTo.SelectedIndex;
        currentUser.Calendar.IgnoreConflictChecking.Value = Convert.ToInt16(cblCalOptions.Items.FindByValue("__IGNORE_CONFLICT_CHECKING").Selected);
        currentUser.Calendar.IgnoreAllAlarmsAndNotifications.Value = cblCalOptions.Items.FindByValue("__IGNORE_ALL_ALARM_NOTIFY").Selected;

        // should not allow the user to change admin option checkbox when the user is not admin.
        // force it still follow the value in the preference.

        if (currentUser.Rights.Administrator.Value)
        {
            // Only administrators can change this option through the checkbox.
            currentUser.Calendar.AddModifyMultiUserAppointments.Value = cblCalOptions.Items.FindByValue("__ADD_MODIFY_MULTI_USER_APPT").Selected;
        }
        else
        {
            // force the add modify multi user checkbox value to follow the rights.
            UserAccess uAccess = ab.CreateUserAccess(Session["loginString"].ToString());
            // For other users, the value is copied from the User that GetLoggedInUser returns, not
            // from the disabled checkbox.
            User rightChecks    = ((MxAccess)uAccess).GetLoggedInUser((string)Session["loginString"]);
            currentUser.Calendar.AddModifyMultiUserAppointments.Value = rightChecks.Calendar.AddModifyMultiUserAppointments.Value;
        }

        currentUser.Calendar.IgnoreHolidays.Value = Convert.ToInt16(cblCalOptions.Items.FindByValue("__DO_NOT_DISPLAY_HOLIDAYS").Selected);
        currentUser.Calendar.ForwardUnfinished.Value = Convert.ToInt16(cblCalOptions.Items.FindByValue("__CARRY_FORWARD_UNFINISHED_ACT").Selected);
        currentUser.Calendar.ShowNonWorkDays.Value = cblCalOptions.Items.FindByValue("__SHOW_NON_WORKDAYS_IN_WKLY_VIEW").Selected;

        ab.CreateOptionAccess(Session["loginString"].ToString());;

        // Each access field stores the chosen item's FieldValue. GetAccessDdlCtlSelectedIndex
        // matches that value, including "#" and "*", on the next load.
        currentUser.Calendar.UserModify.Value = ddlCalFullAccess.SelectedValue;
        currentUser.Calendar.UserBusy.Value = ddlCalReadAccess.SelectedValue;
        currentUser.Calendar.HotlistUserModify.Value = ddlHotlistFullAccess.SelectedValue;
        currentUser.Calendar.HotlistUserBusy.Value = ddlHotlistReadAccess.SelectedValue;

        // work days
        currentUser.Calendar.WorkSunday.Value = cblWorkDays.Items.FindByValue("__SUNDAY").Selected;
        // Each work day is read by its "__" value, set in LoadCalendarHotlistTab, not by position.
        currentUser.Calendar.WorkMonday.Value = cblWorkDays.Items.FindByValue("__MONDAY").Selected;
        currentUser.Calendar.WorkTuesday.Value = cblWorkDays.Items.FindByValue("__TUESDAY").Selected;
        currentUser.Calendar.WorkWednesday.Value = cblWorkDays.Items.FindByValue("__WEDNESDAY").Selected;
        currentUser.Calendar.WorkThursday.Value = cblWorkDays.Items.FindByValue("__THURSDAY").Selected;
        currentUser.Calendar.WorkFriday.Value = cblWorkDays.Items.FindByValue("__FRIDAY").Selected;
        currentUser.Calendar.WorkSaturday.Value = cblWorkDays.Items.FindByValue("__SATURDAY").Selected;

        // Re-caches the changed User so the session copy matches what ua.Update will store.
        Session["loggedInUser"] = currentUser;

        return 1;
    }

    /// <summary>
    /// Turns a note flag and a journal flag into a radio index: (false, false) gives 0, (true,
    /// false) gives 1, (false, true) gives 2, and (true, true) gives 3. For example, LettersToNote
    /// and LettersToJournal both true select "Both".
    /// </summary>
    private int SelectedItem(bool bItem1, bool bItem2)
    {
        if (bItem1 == false && bItem2 == false)
        {
            return 0;
        }
        else if (bItem1 == true && bItem2 == false)
        {
            return 1;
        }
        else if (bItem2 == true && bItem1 == false)
        {
            return 2;
        }
        else if (bItem1 == true)
        {
            if (bItem2 == true)
            {
                return 3;
            }
        }
        return 0;
    }

    /// <summary>
    /// Looks up a radio item by value. When no item has that value, FindByValue returns null, the
    /// property access throws, and the catch turns this into false.
    /// </summary>
    private bool IsSelected(RadioButtonList aRbtnList, string aVal)
    {
        bool bSelected = false;
        try
        {
            bSelected = aRbtnList.Items.FindByValue(aVal).Selected;
        }
        catch (Exception)
        {
            bSelected = false;
            // do nothing but return false.
        }
        return bSelected;
    }

    /// <summary>
    /// The reverse of SelectedItem. Index 1 sets only the note flag, 2 only the journal flag, and 3
    /// both. Index 0, or -1 when nothing is selected, clears both.
    /// </summary>
    private void SetLoggingOptionValue(MxBoolean bNote, MxBoolean bJournal, RadioButtonList aRbtnList)
    {
        bNote.Value = aRbtnList.SelectedIndex == 1 || aRbtnList.SelectedIndex == 3;
        bJournal.Value = aRbtnList.SelectedIndex == 2 || aRbtnList.SelectedIndex == 3;
    }

    /// <summary>
    /// Copies every logging row back into the cached User without any validation. SaveCurrentUser
    /// runs it first, so these changes are made even if a later tab fails its checks.
    /// </summary>
    private void SaveLoggingTab(User currentUser)
    {
        // logging tab
        SetLoggingOptionValue(currentUser.Logging.LettersToNote, currentUser.Logging.LettersToJournal, rblDoc);
        SetLoggingOptionValue(currentUser.Logging.OpportunitiesToNote, currentUser.Logging.OpportunitiesToJournal, rblOpp);
        SetLoggingOptionValue(currentUser.Logging.LabelsToNote, currentUser.Logging.LabelsToJournal, rblLabel);
        SetLoggingOptionValue(currentUser.Logging.EnvelopesToNote, currentUser.Logging.EnvelopesToJournal, rblEnvelope);
        SetLoggingOptionValue(currentUser.Logging.TimersToNote, currentUser.Logging.TimersToJournal, rblTimer);
        SetLoggingOptionValue(currentUser.Logging.ScheduleTaskToNote, currentUser.Logging.ScheduleTaskToJournal, rblScheTask);
        SetLoggingOptionValue(currentUser.Logging.CompleteTaskToNote, currentUser.Logging.CompleteTaskToJournal, rblCompTask);
        SetLoggingOptionValue(currentUser.Logging.CSCaseToNote, currentUser.Logging.CSCaseToJournal, rblCS);
        // Campaigns have only a note flag, set when Notes (index 1) is chosen.
        currentUser.Logging.CampaignsToNote.Value = (rblCamp.SelectedIndex == 1 ? true : false);

        //
        // Store the user's preference of logging choice here...
        //      -   if the radiobutton is disabled because this phone call cannot
        //          be logged in this way, the current user's preference should
        //          still be restored in database.
        //
        SetLoggingOptionValue(currentUser.Logging.PhoneCallsToNoteAndPhoneLog, currentUser.Logging.PhoneCallsToJournal, rblPhoneCall);

        // When phone-call logging is None, the checkbox is disabled. ViewResultOnHangUp then keeps
        // the value the User already had.
        if (cbViewResultTbl.Enabled == true)
        {
            currentUser.Logging.ViewResultOnHangUp.Value = cbViewResultTbl.Checked;
        }

        SetLoggingOptionValue(currentUser.Logging.EmailToNote, currentUser.Logging.EmailToJournal, rblEmail);

        Session["loggedInUser"] = currentUser;
    }

    /// <summary>
    /// Writes one per-user integer setting, keyed by TaskCode = userId and KeyCode = keyCode. The
    /// first matching record is updated only when its value differs. With no match, a new record is
    /// inserted. Exceptions from the read, update or insert end in the empty catch, and the method
    /// returns normally either way.
    /// </summary>
    private void SetNumericConfigSettingValue(string userId, string keyCode, int intVal)
    {
        AddressBookMaster ab = (AddressBookMaster)Session["maxAb"];
        string login = Session["loginString"].ToString();
        ConfigSettingAccess caSetting = ab.CreateConfigSettingAccess(login);

        try
        {
            string strFilter = MxSearchString.MakeAND(MxSearchString.MakeEQ("TaskCode", userId),
              MxSearchString.MakeEQ("KeyCode", keyCode));
            ConfigSettingList listSetting = caSetting.ReadList(strFilter);

            // Only the first record in the result is considered, even if the filter matches
            // several.
            if (0 < listSetting.Count)
            {
                ConfigSetting currSetting = listSetting[0];

                if (currSetting.IntegerValue.Value != intVal)
                {
                    currSetting.IntegerValue.Value = intVal;
                    caSetting.Update(currSetting);
                }
            }
            else
            {
                // A new setting record gets the user id as its TaskCode, the key as its KeyCode,
                // and the given integer value.
                ConfigSetting currSetting = new ConfigSetting();
                currSetting.ApplicationCode.Value = "";
                currSetting.TaskCode.Value = userId;
                currSetting.KeyCode.Value = keyCode;
                currSetting.IntegerValue.Value = intVal;
                caSetting.Insert(currSetting);
            }
        }
        catch (Exception)
        { }
    }

    /// <summary>
    /// Returns the IntegerValue of the first record matching the user id and key. When there is no
    /// record or the read throws, it returns 0. recordExists records which case happened, for the
    /// caller to read right after this call.
    /// </summary>
    private int GetNumericConfigSettingValue(string userId, string keyCode)
    {
        int intVal = 0;
        // Reset at the start, so a true left by an earlier lookup cannot carry over to this one.
        recordExists = false;
        AddressBookMaster ab = (AddressBookMaster)Session["maxAb"];
        string login = Session["loginString"].ToString();
        ConfigSettingAccess caSetting = ab.CreateConfigSettingAccess(login);

        try
        {
            string strFilter = MxSearchString.MakeAND(MxSearchString.MakeEQ("TaskCode", userId),
              MxSearchString.MakeEQ("KeyCode", keyCode));
            ConfigSettingList listSetting = caSetting.ReadList(strFilter);

            if (0 < listSetting.Count)
            {
                ConfigSetting currSetting = listSetting[0];
                intVal = currSetting.IntegerValue.Value;
                recordExists = true;
            }
        }
        catch (Exception)
        { }
        return intVal;
    }

    /// <summary>
    /// Wired in OnInit. When SaveCurrentUser succeeds, a startup script sets the dialog's return
    /// value and closes it. When it fails, the page re-renders with any alert the save methods
    /// wrote.
    /// </summary>
    protected void btnOk_OnClick(object sender, EventArgs e)
    {
        if (SaveCurrentUser())
        {
            this.Page.RegisterStartupScript("closeWindow", SessionVars.ScriptEnclose("window.returnValue='preferencesClosed'; window.close();"));
        }
    }

    /// <summary>
    /// Closes the dialog with the same return value as OK but saves nothing.
    /// </summary>
    protected void btnCancel_OnClick(object sender, EventArgs e)
    {
        this.Page.RegisterStartupScript("closeWindow", SessionVars.ScriptEnclose("window.returnValue='preferencesClosed'; window.close();"));
    }

    /// <summary>
    /// Reads an email option from cblOptions by value. A value missing from the list makes
    /// FindByValue return null, which the catch turns into false.
    /// </summary>
    private bool IsSelected(string item)
    {
        bool isItemSelected = false;
        try
        {
            isItemSelected = cblOptions.Items.FindByValue(item).Selected;
        }
        catch (Exception)
        {
            return false;
        }
        return isItemSelected;
    }

    /// <summary>
    /// Copies four email options into the User and validates the folder width. It then stores the
    /// width as a config setting and writes the mail credentials. An invalid width returns -1
    /// before any config or credential write. The three config-backed options are saved later by
    /// SaveCurrentUser.
    /// </summary>
    private int SaveEmailTab(User currentUser)
    {
        // email tab

        currentUser.Email.ShowUnreadEmailInBlue.Value = IsSelected("SHOWUNREADCOLOR");
        currentUser.Logging.DefaultSaveEmailToDocuments.Value = IsSelected("SAVECOPYTODOC");
        currentUser.Logging.DefaultSaveEmailBodyToNote.Value = IsSelected("MESSAGEBODYINNOTE");
        currentUser.Email.DeleteMessageAfterSaveToDocument.Value = IsSelected("DELETEAFTERSAVE");

        // validate input
        int width = -1;
        try
        {
            // Int16.Parse throws for empty text, non-digits, or values above 32767. Each of these
            // shows the invalid-width alert.
            width = Int16.Parse(txtWidth.Text);
        }
        catch
        {
            Response.Write("<script>alert('" + m_StrResMgr.GetString(-1, "MSG_PREF_INVALID_EMAIL_FOLDER_WIDTH") + "')</script>");
            JavaScript.SetFocusOn(this, txtWidth.ClientID);
            return -1;
        }

        // value should bewteen a reasonable range.
        if (width > 999 || width < 0)
        {
            // Parsed widths must lie between 0 and 999. The same message is used as for
            // unparseable text.
            Response.Write("<script>alert('" + m_StrResMgr.GetString(-1, "MSG_PREF_INVALID_EMAIL_FOLDER_WIDTH") + "')</script>");
            JavaScript.SetFocusOn(this, txtWidth.ClientID);
            return -1;
        }

        SetNumericConfigSettingValue(currentUser.UserId.Value, "EMAIL_FOLDER_COLUMN_WIDTH", width);

        // Runs only after the width is valid. If the calendar tab fails later, the width and
        // credentials written here stay written.
        SaveEmailCredentials();

        Session["loggedInUser"] = currentUser;
        return 1;
    }

    /// <summary>
    /// Stores the four start-page flags under the user's key through ConfigSettingAccess. It also
    /// mirrors three of them into the session.
    /// </summary>
    private void SaveOverviewTab(User currentUser)
    {
        AddressBookMaster ab = (AddressBookMaster)Session["maxAb"];
        string login = Session["loginString"].ToString();

        ConfigSettingAccess csa = ab.CreateConfigSettingAccess(login);

        csa.SetMyWorkDayForceStartup(currentUser.Key, StartUpMyWorkPage.Checked);
        csa.SetMyWorkDayShowDashboards(currentUser.Key, ShowDashboards.Checked);
        csa.SetMyWorkDayShowTasksAndAppointments(currentUser.Key, ShowActivities.Checked);
        csa.SetMyWorkDayShowAnnouncements(currentUser.Key, ShowAnnouncements.Checked);

        // put the current settings from the UI into these session attributes since we are not doing a full
        // global ASA or ASP.NET applciation restart by logging in again.. if this is not done.. then when the
        // update branch routine is called on the main page.. it will have wrong values in these session attributes.
        Session.Add("MWDShowAnnouncements", ShowAnnouncements.Checked);
        // Session.Add replaces any value already held under the same key.
        Session.Add("MWDShowTasksAndAppointments", ShowActivities.Checked);
        Session.Add("MWDShowDashboards", ShowDashboards.Checked);
    }

    /// <summary>
    /// Saves in this order: logging, email, calendar, then ua.Update to write the User. After that
    /// come the overview flags, the signature from session, and three email config flags. A failed
    /// email or calendar check returns false before ua.Update, so the User is not written. Any
    /// exception also returns false, which keeps the dialog open.
    /// </summary>
    private bool SaveCurrentUser()
    {
        try
        {
            // This is the User that Page_Load cached on first load. Every Save*Tab method changes
            // this same object.
            User currentUser = (User)Session["loggedInUser"];
            AddressBookMaster ab = (AddressBookMaster)Session["maxAb"];
            string login = Session["loginString"].ToString();

            // user creates user access, obj create obj access, data creates data access...
            UserAccess ua = ab.CreateUserAccess(login);
            EmailAccess ea = ab.CreateEmailAccess(login);

            SaveLoggingTab(currentUser);

            // Email is validated before the calendar. A bad folder width stops the save before the
            // calendar checks run.
            if (SaveEmailTab(currentUser) < 0) return false;

            // Save Calendar and Hotlist
            if (SaveCalendarHotlistTab(currentUser) < 0) return false;

            // Writes the User after all three tab copies and both validations have succeeded.
            ua.Update(currentUser);

            SaveOverviewTab(currentUser);
            // The signature and its options come from the session keys that Page_Load filled. If
            // any is missing, the cast or ToString throws, and the catch returns false.
            ea.SetEmailSignature(Session["_emailsignature"].ToString());
            bool enableAutoSignature = (bool)Session["_emailenableAutoSignature"];
            bool enableForForwardReply = (bool)Session["_emailenableForForwardReply"];
            ea.SetEmailSignatureOptions(enableAutoSignature, enableForForwardReply);

            // Each checkbox is stored as 1 when checked and 0 when not. LoadEmailTab shows any
            // nonzero value as checked.
            SetNumericConfigSettingValue(currentUser.UserId.Value, "EMAIL_WARN_IF_NO_LOGGERS", IsSelected("WARNINGNOEMAIL") ? 1 : 0);
            SetNumericConfigSettingValue(currentUser.UserId.Value, "EMAIL_CUR_ENTRY_ONLY_FOR_DOCS", IsSelected("LOGONLYTOCURRENT") ? 1 : 0);
            SetNumericConfigSettingValue(currentUser.UserId.Value, "EMAIL_SEND_SEPARATELY", IsSelected("SENDSEPARATELY") ? 1 : 0);
            Session["loggedInUser"] = currentUser;
            return true;
        }
        catch (SessionExpireException)
        {
            return false;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Copies the IMAP and SMTP user ids from the text boxes, then asks ImapUtility to write both
    /// credential sets from the session to the database. When neither a changed nor a stored
    /// password is in the session, an empty string is used.
    /// </summary>
    private void SaveEmailCredentials()
    {
        // A password changed through ChangePassword is the current one; else the stored one that
        // GetCredentials read into the session stays.
        Session["ImapPassword"] = (Session["CurrentIMAPPassword"] ?? Session["ImapPassword"] ?? "").ToString();
        Session["SmtpPassword"] = (Session["CurrentSMTPPassword"] ?? Session["SmtpPassword"] ?? "").ToString();
        ImapUtility.SetImapUserId(this, IMAPUserID.Text);
        ImapUtility.SetSmtpUserId(this, SMTPUserID.Text);
        ImapUtility.WriteEmailCredentialsFromSessionToDatabase(this, true, true);
    }

    /// <summary>
    /// Loads both credential sets from the database into the session through ImapUtility. It then
    /// shows both user ids, overwriting whatever the two boxes held.
    /// </summary>
    private void GetCredentials(string protocol)
    {
        ImapUtility.ReadEmailCredentialsFromDatabaseToSession(this, true, true);
        IMAPUserID.Text = ImapUtility.GetImapUserId(this);
        SMTPUserID.Text = ImapUtility.GetSmtpUserId(this);
    }
    #endregion
}
