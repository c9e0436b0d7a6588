/*
 * Drives a per-record time tracking dialog. Page_Load finds the record named by the query string,
 * or for calendar and workday views the last address book entry kept in session, shows a display
 * name for it, and may start the client-side timer at once. The Start button toggles between
 * running and stopped. When the logged-in user's TimersToNote setting is on, starting creates a
 * note on the record and stopping appends subject and duration to that note. Prev and Next walk
 * the key list kept in session for the current grid. Dialog mode, grid type and the current,
 * initial and note keys live in ViewState, while the running clock lives in client script and
 * hidden fields that RefillFromBasedOnGrid reads back after each postback.
 */
using System;
using System.Globalization;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using ASP;

using RenvaZa;
using Valraria.Data;
using Valraria.Employee;

public class Content_Timer : System.Web.UI.Page, IRequiresSessionState
{
    /// <summary>
    /// The numeric values matter: RefillFromBasedOnGrid compares hidDialogMode against them as
    /// strings, so Started is "1", Paused "2" and Stopped "3".
    /// </summary>
    private enum DialogMode { Startup = 0, Started, Paused, Stopped };
    /// <summary>
    /// OTHERS is the ViewState default and maps to no key list, so Prev and Next do nothing until a
    /// grid type is set.
    /// </summary>
    private enum GridType { AB = 0, CS, OPP, HOTLIST, OTHERS };
    // Constants
    const int OPTIONLIST_PHONE_SUBJECT = 22058;

    // Page controls
    protected HtmlTitle pageTitle;
    protected Panel panelExpiredSession;
    protected Label lblName;
    protected TextBox txtName;
    protected Label lblSubject;
    protected TextBox txtSubject;
    protected Button btnSubject;
    protected Button btnPrev;
    protected Button btnNext;
    protected Button btnClose;
    protected Button btnStart;
    protected Button btnPause;
    protected Button btnReset;
    protected Panel mainPanel;
    /// <summary>
    /// These hidden fields carry the client timer's state across postbacks; RefillFromBasedOnGrid
    /// and UpdateNote read them on the server.
    /// </summary>
    protected HtmlInputHidden hidSessionExpired;
    protected HtmlInputHidden hidTimer;
    protected HtmlInputHidden hidDialogMode;
    protected HtmlInputHidden hidSelectedSubject;
    protected HtmlInputHidden hidStartTime;
    protected HtmlInputHidden hidPauseTime;
    protected HtmlInputHidden hidTotalPausedTime;
    protected HtmlForm form1;

    /// <summary>
    /// Rebuilt from session on every request in Page_Load, not kept in ViewState; postback event
    /// handlers run after Page_Load and rely on them being set.
    /// </summary>
    private AddressBookMaster abMaster;
    private AbEntryAccess abAccess;
    private string sLoginString;
    private StrResourceMgr m_StrResMgr;
    /// <summary>
    /// Set as a side effect by SetNameForAbEntry, SetNameForOpportunity and the parent-key lookups,
    /// then read by SetAbEntryName within the same request.
    /// </summary>
    private MxAbObject currentEntry;

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return this.Context.Profile as System.Web.Profile.DefaultProfile; }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get { return this.Context.ApplicationInstance as ASP.global_asax; }
    }

    private DialogMode CurrentDialogMode
    {
        // The ViewState-backed properties survive postbacks of this page only; when unset they
        // fall back to Startup, an empty string or OTHERS.
        get { return ViewState["__currentDialogMode"] != null ? (DialogMode)ViewState["__currentDialogMode"] : DialogMode.Startup; }
        set { ViewState["__currentDialogMode"] = value; }
    }
    private string NoteKey
    {
        get { return ViewState["__noteKey"] != null ? (string)ViewState["__noteKey"] : ""; }
        set { ViewState["__noteKey"] = value; }
    }
    private GridType CurrentGridType
    {
        get { return ViewState["__currGridType"] != null ? (GridType)ViewState["__currGridType"] : GridType.OTHERS; }
        set { ViewState["__currGridType"] = value; }
    }
    private string CurrentEntryKey
    {
        get { return ViewState["__currEntryKey"] != null ? (string)ViewState["__currEntryKey"] : ""; }
        set { ViewState["__currEntryKey"] = value; }
    }
    private string InitialEntryKey
    {
        get { return ViewState["__initEntryKey"] != null ? (string)ViewState["__initEntryKey"] : ""; }
        set { ViewState["__initEntryKey"] = value; }
    }
    private void SetTimerStatus(string cookVal)
    {
        // If the request has no timer cookie, a new one is added; otherwise the Response.Cookies
        // indexer sets the outgoing cookie. Either way it expires one day from now.
        if(Request.Cookies["__TIMERSTATUS"] == null)
        {
            HttpCookie cookie = new HttpCookie("__TIMERSTATUS");
            cookie.Value = cookVal;
            cookie.Expires = DateTime.Now.AddDays(1);
            Response.Cookies.Add(cookie);
        }
        else
        {
            Response.Cookies["__TIMERSTATUS"].Value = cookVal;
            Response.Cookies["__TIMERSTATUS"].Expires = DateTime.Now.AddDays(1);
        }
    }
    // Page life cycle functions
    protected void Page_Load(object sender, EventArgs e)
    {
        // check whether the user session has expired or not
        if(Session.IsNewSession || Session["loginString"] == null || Session["maxAb"] == null)
        {
            // Only the expired-session panel is shown. m_StrResMgr is already set because OnInit
            // runs before Page_Load.
            this.panelExpiredSession.Visible = true;
            this.mainPanel.Visible = false;
            
            this.pageTitle.Text = m_StrResMgr.GetString(-1, "GEN_TIMER_TITLE");
            return;
        }
                
        // Labels and button texts are set on every request, so SetButtonStatus below can override
        // individual texts for the current mode.
        SetInterfaceStrings();

        string sGridID = "";
        string sSelectedEntryKey = "";
        bool bStartTimer = false;
        sLoginString = Session["loginString"] as string;
        abMaster = (AddressBookMaster)Session["maxAb"];
        abAccess = abMaster.CreateAbEntryAccess(sLoginString);
        if(Request.QueryString["gridID"] != null)
            sGridID = Request.QueryString["gridID"];
        if(Request.QueryString["selectedEntryKey"] != null)
            sSelectedEntryKey = Request.QueryString["selectedEntryKey"];

        //*** Fix the cases when the selected entry may be Task, Ap, Opp or even CSCase
        if(sGridID.ToUpper() == "CALENDAR" || sGridID.ToUpper() == "MYWORKDAY")
        {
            // For calendar and workday views, the query-string key is replaced by the last address
            // book entry selected in this session, when one is stored.
            if(Session["__lastSelectedAbEntryKey"] != null)
                sSelectedEntryKey = Session["__lastSelectedAbEntryKey"] as string;
        }

        // Any startTimer value other than "false" (in any letter case) starts the timer. This
        // block uses the same type and key as the one in btnStart_Click, and ClientScriptManager
        // keeps only the first block registered under a given type and key.
        if(Request.QueryString["startTimer"] != null && !(Request.QueryString["startTimer"].ToUpper().Equals("FALSE")))
        {
            string jsString = string.Format("window.onload=function() {{ Start(); }}");
            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__startTimer", jsString, true);
            bStartTimer = true;
        }

        // Only on the first request with both a grid and a key. When starting at once, the note is
        // created right away; otherwise the subject saved by the last stop is restored.
        if(!sGridID.Equals(string.Empty) && !IsPostBack && !sSelectedEntryKey.Equals(string.Empty))
        {
            FillNameText(sGridID, sSelectedEntryKey, false);
            //*** save note, fill subject text
            if(bStartTimer)
                SaveNote();
            else if(Session["__TimerSubjectText"] != null)
                txtSubject.Text = Session["__TimerSubjectText"] as string;
        }

        if(!IsPostBack)
        {
            if(bStartTimer)
                SetButtonStatus(DialogMode.Started);
            else
                SetButtonStatus(DialogMode.Startup);
        }
        // Each row pairs a script-side name with a string resource ID, so the script gets
        // localized texts for the Resume and Pause buttons and for the title.
        string[,] stringIDTokens = new string[3,2];
        stringIDTokens[0, 0]="JSS_BtnTextResume";
        stringIDTokens[0, 1]="GEN_BTN_RESUME";
        stringIDTokens[1, 0]="JSS_BtnTextPause";
        stringIDTokens[1, 1]="GEN_BTN_PAUSE";
        stringIDTokens[2, 0]="JSS_TimerTitle";
        stringIDTokens[2, 1]="GEN_TIMER_TITLE";

        string sScript = new JSStringBuilder(stringIDTokens).GetGeneratedString(m_StrResMgr, true);
        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__JSSTRING_SCRIPT__", sScript);
        this.txtSubject.MaxLength = 1023;
    }
    // handler routines
    private void SetButtonStatus(DialogMode dMode)
    {
        // Startup and Stopped disable Pause and Reset, Started enables them and relabels Start as
        // Stop, and Paused only swaps the button texts and leaves CurrentDialogMode as it is.
        switch(dMode)
        {
            case DialogMode.Startup:
                btnPause.Enabled = false;
                btnReset.Enabled = false;
                CurrentDialogMode = DialogMode.Startup;
                break;
            case DialogMode.Stopped:
                btnPause.Enabled = false;
                btnReset.Enabled = false;
                btnStart.Text = m_StrResMgr.GetString(-1, "GEN_BTN_START");
                CurrentDialogMode = DialogMode.Stopped;
                break;
            case DialogMode.Started:
                btnPause.Enabled = true;
                btnReset.Enabled = true;
                btnStart.Text = m_StrResMgr.GetString(-1, "GEN_BTN_STOP");
                btnPause.Text = m_StrResMgr.GetString(-1, "GEN_BTN_PAUSE");
                CurrentDialogMode = DialogMode.Started;
                break;
            case DialogMode.Paused:
                btnPause.Text = m_StrResMgr.GetString(-1, "GEN_BTN_RESUME");
                btnStart.Text = m_StrResMgr.GetString(-1, "GEN_BTN_STOP");
                break;
            default:
                break;
        }
    }
    private void SetInterfaceStrings()
    {
        this.pageTitle.Text = m_StrResMgr.GetString(-1, "GEN_TIMER_TITLE");
        this.lblName.Text = m_StrResMgr.GetString(-1, "GEN_TXT_NAME") + ":";
        this.lblSubject.Text = m_StrResMgr.GetString(-1, "GEN_TIMER_SUBJECT") + ":";

        this.btnPrev.Text = m_StrResMgr.GetString(-1, "GEN_BTN_PREV");
        this.btnNext.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NEXT");
        this.btnClose.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CLOSE");
        this.btnStart.Text = m_StrResMgr.GetString(-1, "GEN_BTN_START");
        this.btnReset.Text = m_StrResMgr.GetString(-1, "GEN_BTN_RESET");
        this.btnPause.Text = m_StrResMgr.GetString(-1, "GEN_BTN_PAUSE");
    }
    /// <summary>
    /// Example with keys [a, b, c]: a disables Prev, c disables Next, and b enables both. A key not
    /// found in the list also falls through to enabling both.
    /// </summary>
    private void AlterPrevNextButtonStatus(string[] sKeys, string currSelectedKey)
    {
        // disable the navigation if data not accecssible
        if(sKeys.Length < 2)
        {
            btnNext.Enabled = false;
            btnPrev.Enabled = false;
            return;
        }

        if(currSelectedKey.Equals(sKeys[0]))
        {
            btnPrev.Enabled = false;
            btnNext.Enabled = true;
            return;
        }
        else if(currSelectedKey.Equals(sKeys[sKeys.Length - 1]))
        {
            btnPrev.Enabled = true;
            btnNext.Enabled = false;
            return;
        }
        else
        {
            btnPrev.Enabled = true;
            btnNext.Enabled = true;
        }
    }
    private void SetAbEntryName()
    {
        // The key's object type picks the record type to cast to; for any other type abName stays
        // empty and the name box is cleared.
        MxKey key = new MxKey(currentEntry.Key);
        string abName = "";

        if(key.IsForObject("Company"))
        {
            abName = ((Company)currentEntry).CompanyName.Value;
        }
        else if(key.IsForObject("Individual"))
        {
            string fName = ((Individual)currentEntry).FirstName.Value;
            string mName = ((Individual)currentEntry).MiddleName.Value;
            
            // With no first or middle name, only the last name is shown and the company is left
            // out.
            if(fName.Equals(string.Empty) && mName.Equals(string.Empty))
            {
                abName = ((Individual)currentEntry).LastName.Value;
            }
            else
                abName = string.Format("{0}, {1} {2} - {3}", ((Individual)currentEntry).LastName.Value, fName, mName, ((Individual)currentEntry).CompanyName.Value);
        }
        else if(key.IsForObject("Contact"))
        {
            abName = string.Format("{0}, {1} {2}", ((Contact)currentEntry).LastName.Value, ((Contact)currentEntry).FirstName.Value, ((Contact)currentEntry).MiddleName.Value);
        }
        
        // Trims separators left by empty parts. Individual Smith, Ann with no middle name or
        // company gives "Smith, Ann  - ", which is cut at the last '-'. A contact with only a last
        // name gives "Smith,  ", which is cut back to "Smith".
        if(abName.Trim().EndsWith("-"))
            abName = abName.Substring(0, abName.LastIndexOf('-'));
        if(abName.Trim().EndsWith(","))
            abName = abName.Substring(0, abName.LastIndexOf(','));
        txtName.Text = abName;
    }
    private void FillNameText(string sGridID, string sSelectedEntryKey, bool bRefresh)
    {
        string[] sKeys = null;

        // Each grid ID chooses the session key list for navigation, the lookup that fills the
        // name, and the grid type kept for later postbacks. An unknown ID leaves the name and grid
        // type unchanged.
        switch(sGridID.ToUpper())
        {
            case "ABGRID":
                sKeys = GetKeys("ab");
                // With no key given, the first key of the grid's list is used.
                if(sSelectedEntryKey.Equals(string.Empty))
                    sSelectedEntryKey = sKeys[0];
                SetNameForAbEntry(sSelectedEntryKey, bRefresh);
                CurrentGridType = GridType.AB;
                break;
            case "CASES":
                sKeys = GetKeys("cs");
                if(sSelectedEntryKey.Equals(string.Empty))
                    sSelectedEntryKey = sKeys[0];
                SetNameForCSCase(sSelectedEntryKey, bRefresh);
                CurrentGridType = GridType.CS;
                break;
            case "OPPGRID":
                sKeys = GetKeys("opp");
                if(sSelectedEntryKey.Equals(string.Empty))
                    sSelectedEntryKey = sKeys[0];
                SetNameForOpportunity(sSelectedEntryKey, bRefresh);
                CurrentGridType = GridType.OPP;
                break;
            case "TASKS":
                sKeys = GetKeys("hotlist");
                // For the hotlist grid the key's own object type decides between task and
                // appointment; any other type leaves the name unchanged.
                MxKey key = new MxKey(sSelectedEntryKey);
                if(key.IsForObject("Task"))
                    SetNameForTask(sSelectedEntryKey, bRefresh);
                else if(key.IsForObject("Appointment"))
                    SetNameForAppointment(sSelectedEntryKey, bRefresh);

                CurrentGridType = GridType.HOTLIST;
                break;
            case "MYWORKDAY":
            case "CALENDAR":
                {
                    // An empty key returns before CurrentEntryKey or the buttons are touched.
                    if(MaxData.IsEmpty(sSelectedEntryKey))
                        return;
                    else
                        sKeys = SetNameForCalendarOrMWD(sSelectedEntryKey, bRefresh);
                }
                break;
            default:
                break;
        }

        // Stored even when no name was found, so navigation and btnStart_Click work from this key.
        CurrentEntryKey = sSelectedEntryKey;
        if(sKeys != null)
        {
            AlterPrevNextButtonStatus(sKeys, sSelectedEntryKey);
        }
    }
    /// <summary>
    /// Dispatches on the key's object type to the same lookup and grid type the matching grid would
    /// use, and returns that grid's key list, or null for an unrecognized type.
    /// </summary>
    private string[] SetNameForCalendarOrMWD(string sSelectedEntryKey, bool bRefresh)
    {
        MxKey key = new MxKey(sSelectedEntryKey);
        string[] keys = null;
        if(key.IsForObject("Appointment") || key.IsForObject("Task"))
        {
            keys = GetKeys("hotlist");
            if(key.IsForObject("Appointment"))
                SetNameForAppointment(sSelectedEntryKey, bRefresh);
            else// must be task
                SetNameForTask(sSelectedEntryKey, bRefresh);

            CurrentGridType = GridType.HOTLIST;
        }
        else if(key.IsForObject("AbEntry") || key.IsForObject("Company")|| key.IsForObject("Individual")|| key.IsForObject("Contact"))
        {
            keys = GetKeys("ab");
            SetNameForAbEntry(sSelectedEntryKey, bRefresh);
            CurrentGridType = GridType.AB;
        }
        else if(key.IsForObject("Opportunity"))
        {
            keys = GetKeys("opp");
            SetNameForOpportunity(sSelectedEntryKey, bRefresh);
            CurrentGridType = GridType.OPP;
        }
        else if(key.IsForObject("CSCase"))
        {
            keys = GetKeys("cs");
            SetNameForCSCase(sSelectedEntryKey, bRefresh);
            CurrentGridType = GridType.CS;
        }
        return keys;
    }
    /// <summary>
    /// InitialEntryKey, which SaveNote attaches the note to, is only set on the first fill
    /// (bRefresh false); refills from navigation leave it alone.
    /// </summary>
    private void SetNameForAbEntry(string sSelectedEntryKey, bool bRefresh)
    {
        AbEntryList abList = abAccess.ReadList(Search.KEY(sSelectedEntryKey));

        if(abList != null && abList.Count > 0)
        {
            if(!bRefresh)
                InitialEntryKey = abList[0].Key;
            currentEntry = abList[0];
            SetAbEntryName();
        }
    }
    private void SetNameForCSCase(string sSelectedEntryKey, bool bRefresh)
    {
        CSCaseAccess csAccess = abMaster.CreateCSCaseAccess(sLoginString);
        CSCaseList csList = csAccess.ReadList(Search.KEY(sSelectedEntryKey));

        if(csList != null && csList.Count > 0)
        {
            AbEntryList abList = abAccess.ReadList(Search.KEY((csList[0] as CSCase).ParentKey));
            if(abList.Count <= 0)
                abList = abAccess.ReadList(Search.KEY((csList[0] as CSCase).ContactKey.Value));
            // For a case, the name box shows the case number rather than a person's name.
            txtName.Text = (csList[0] as CSCase).CaseNumber.Value;

            if(!bRefresh)
                InitialEntryKey = csList[0].Key;
        }
    }
    private void SetNameForOpportunity(string sSelectedEntryKey, bool bRefresh)
    {
        OpportunityAccess oppAccess = abMaster.CreateOpportunityAccess(sLoginString);
        OpportunityList oppList = oppAccess.ReadList(Search.KEY(sSelectedEntryKey));
        if(oppList != null && oppList.Count > 0)
        {
            // The opportunity's parent entry is tried first, then its contact key.
            AbEntryList abList = abAccess.ReadList(Search.KEY((oppList[0] as Opportunity).ParentKey));
            if(abList.Count <= 0)
                abList = abAccess.ReadList(Search.KEY((oppList[0] as Opportunity).ContactKey.Value));
            // If neither lookup finds an entry, the name text is not set.
            if(abList != null && abList.Count > 0)
            {
                currentEntry = abList[0];
                // The name is the localized prefix followed by the entry's full name.
                txtName.Text = m_StrResMgr.GetString(-1, "GEN_TXT_OPPWITH") + " " + ((AbEntry)currentEntry).FullName.Value;
            }
            
            if(!bRefresh)
                InitialEntryKey = oppList[0].Key;
        }
    }
    /// <summary>
    /// Returns the key of the task's linked address book entry and sets currentEntry to it, or
    /// returns "" when the task, the entry or the lookup is missing.
    /// </summary>
    private string GetTaskParentAbEntryKey(string sSelectedEntryKey)
    {
        TaskAccess tAccess = abMaster.CreateTaskAccess(sLoginString);
        TaskList tList = tAccess.ReadList(Search.KEY(sSelectedEntryKey));

        if(tList != null && tList.Count > 0)
        {
            try {
                AbEntryList abList = new AbEntryList();
                // The parent contact key is tried first; the parent key is used only when the
                // contact lookup finds nothing.
                if(!tList[0].ParentContactKey.Value.Equals(string.Empty))
                    abList = abAccess.ReadList(Search.KEY(tList[0].ParentContactKey.Value));
                if(abList.Count <= 0 && !tList[0].ParentKey.Value.Equals(string.Empty))
                    abList = abAccess.ReadList(Search.KEY(tList[0].ParentKey.Value));
                if(abList != null && abList.Count > 0)
                {
                    currentEntry = abList[0];
                    return abList[0].Key;
                }
            }
            catch {}
        }
        return "";
    }
    private string GetAppointmentParentAbEntryKey(string sSelectedEntryKey)
    {
        AppointmentAccess apAccess = abMaster.CreateAppointmentAccess(sLoginString);
        // Reads the appointment by its key, with the remaining filters left empty and a count of
        // 1.
        AppointmentList apList = apAccess.ReadListSpecial(sSelectedEntryKey, "", "", "", "", false, 1);
        if(apList != null && apList.Count > 0)
        {
            try {
                AbEntryList abList = new AbEntryList();
                // The entry is resolved only when the appointment is linked to exactly one address
                // book entry.
                if(apList[0].AbEntryKeys.Count == 1 && !apList[0].AbEntryKeys[0].ToString().Equals(string.Empty))
                    abList = abAccess.ReadList(Search.KEY(apList[0].AbEntryKeys[0].ToString()));
                if(abList != null && abList.Count > 0)
                {
                    currentEntry = abList[0];
                    return abList[0].Key;
                }
            }
            catch {}
        }
        return "";
    }
    /// <summary>
    /// Names the task by its parent entry, and makes that entry the note target on the first fill;
    /// with no parent the name box is cleared.
    /// </summary>
    private void SetNameForTask(string sSelectedEntryKey, bool bRefresh)
    {
        string retKey = GetTaskParentAbEntryKey(sSelectedEntryKey);
        if(!retKey.Equals(string.Empty))
        {
            if(!bRefresh)
                InitialEntryKey = retKey;
            SetAbEntryName();
        }
        else
            txtName.Text = "";
    }
    /// <summary>
    /// Same as SetNameForTask, for an appointment's single linked entry.
    /// </summary>
    private void SetNameForAppointment(string sSelectedEntryKey, bool bRefresh)
    {
        string retKey = GetAppointmentParentAbEntryKey(sSelectedEntryKey);
        if(!retKey.Equals(string.Empty))
        {
            if(!bRefresh)
                InitialEntryKey = retKey;
            SetAbEntryName();
        }
        else
            txtName.Text = "";
    }
    // Other Helper functions
    protected override void OnInit(EventArgs e)
    {
        // Runs before Page_Load, so the string manager and the session-message texts are ready
        // even on the expired-session path.
        m_StrResMgr = (StrResourceMgr)this.Session["StringResourceManager"];
        interfaceStringSessionTimeout = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_TIME_OUT");
        interfaceStringSessionExpired = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED");
        interfaceStringExpireReason = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED_REASON");
        // Only Start, Prev and Next are wired to server handlers here.
        btnStart.Click += new EventHandler(btnStart_Click);
        btnPrev.Click += new EventHandler(btnPrev_Click);
        btnNext.Click += new EventHandler(btnNext_Click);
        base.OnInit(e);
    }
    /// <summary>
    /// Maps the stored grid type back to its session key list; OTHERS gives null.
    /// </summary>
    private string[] GetKeyBasedOnGrid()
    {
        string[] keys = null;
        if(CurrentGridType == GridType.AB)
            keys = GetKeys("ab");
        else if(CurrentGridType == GridType.CS)
            keys = GetKeys("cs");
        else if(CurrentGridType == GridType.OPP)
            keys = GetKeys("opp");
        else if(CurrentGridType == GridType.HOTLIST)
            keys = GetKeys("hotlist");

        return keys;
    }
    /// <summary>
    /// Returns the input unchanged when it parses as a number under invariant culture, otherwise
    /// "0". For example "1500" and "1e3" pass through, while "12ab" becomes "0". NumberStyles.Float
    /// also accepts surrounding white space and a sign.
    /// </summary>
    private static string ToScriptNumber(string value)
    {
        double number;
        if(!double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            return "0";
        return value;
    }
    /// <summary>
    /// Navigation reloads the page, and with it the client script, so this refills the name for the
    /// new key and then rebuilds the client timer from the posted hidden fields.
    /// </summary>
    private void RefillFromBasedOnGrid()
    {
        if(CurrentGridType == GridType.AB)
            FillNameText("ABGRID", CurrentEntryKey, true);
        else if(CurrentGridType == GridType.CS)
            FillNameText("CASES", CurrentEntryKey, true);
        else if(CurrentGridType == GridType.OPP)
            FillNameText("OPPGRID", CurrentEntryKey, true);
        else if(CurrentGridType == GridType.HOTLIST)
            FillNameText("TASKS", CurrentEntryKey, true);

        // An empty field becomes "0", and any other value goes through ToScriptNumber before being
        // placed in the script text.
        string tPaused = hidTotalPausedTime.Value.Equals(string.Empty) ? "0" : ToScriptNumber(hidTotalPausedTime.Value);
        // set the button service
        if(hidDialogMode.Value == ((int)DialogMode.Started).ToString())
        {
            // The script restores the start time from hidStartTime, schedules an immediate
            // UpdateTimer call and restores the total paused time.
            string s = string.Format("window.onload=function() {{ tStart=new Date(); tStart.setTime(parseInt(document.getElementById('hidStartTime').value)); setTimeout('UpdateTimer()', 0); totalPausedTime=" + tPaused + ";}}");
            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__maintainTimerRunning", s, true);
            SetButtonStatus(DialogMode.Started);
        }
        else if(hidDialogMode.Value == ((int)DialogMode.Paused).ToString())
        {
            string pTime = hidPauseTime.Value.Equals(string.Empty) ? "0" : ToScriptNumber(hidPauseTime.Value);
            // The paused state also restores the pause time, so the client keeps showing the
            // frozen value.
            string s = string.Format("window.onload=function() {{ tStart=new Date(); tStart.setTime(parseInt(document.getElementById('hidStartTime').value));tPaused=new Date(); tPaused.setTime(parseInt(" + pTime + ")); totalPausedTime=" + tPaused + "; }}");
            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__maintainTimerPaused", s, true);
            SetButtonStatus(DialogMode.Paused);
        }
        else if(hidDialogMode.Value == ((int)DialogMode.Stopped).ToString())
        {
            // A stopped timer only needs its start time back.
            string s = string.Format("window.onload=function() {{ tStart=new Date(); tStart.setTime(parseInt(document.getElementById('hidStartTime').value)); }}");
            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__maintainTimerStopped", s, true);
            SetButtonStatus(DialogMode.Stopped);
        }

        // The running timer text posted back from the client becomes the title, HTML-encoded;
        // without it the default title is used.
        if(!hidTimer.Value.Equals(string.Empty))
            this.pageTitle.Text = HttpUtility.HtmlEncode(hidTimer.Value);
        else
            this.pageTitle.Text = m_StrResMgr.GetString(-1, "GEN_TIMER_TITLE");
    }
    // Event Handlers
    private void btnNext_Click(object sender, EventArgs e)
    {
        // No key list for the current grid means there is nothing to step through, so no refill
        // happens either.
        string[] keys = GetKeyBasedOnGrid();
        if(keys == null)
            return;

        int cnt = 0;
        foreach(string s in keys)
        {
            // Example with keys [a, b, c] and current a: cnt is 0, 0+1 < 3, so the current key
            // becomes b, and as b is not last Prev is enabled. From c nothing changes. Button
            // states persist across postbacks through the controls' own view state.
            if(s == CurrentEntryKey)
            {
                if(cnt + 1 < keys.Length)
                {
                    CurrentEntryKey = keys[cnt + 1];
                    if(CurrentEntryKey == keys[keys.Length - 1])
                        btnNext.Enabled = false;
                    else if(keys.Length > 1)
                        btnPrev.Enabled = true;
                }
                break;
            }
            ++cnt;
        }
        // Runs even when the key did not move, so the name and timer state are always rebuilt.
        RefillFromBasedOnGrid();
    }
    private void btnPrev_Click(object sender, EventArgs e)
    {
        string[] keys = GetKeyBasedOnGrid();
        if(keys == null)
            return;

        string prevKey = "";
        foreach(string s in keys)
        {
            if(s == CurrentEntryKey)
            {
                // prevKey is still empty when the current key is first, so the key stays put.
                // Example with [a, b, c] and current c: prevKey is b, the key becomes b, and Next
                // is enabled.
                if(prevKey != "")
                {
                    CurrentEntryKey = prevKey;
                    if(CurrentEntryKey == keys[0])
                        btnPrev.Enabled = false;
                    else if(keys.Length > 1)
                        btnNext.Enabled = true;
                }
                break;
            }
            prevKey = s;
        }
        RefillFromBasedOnGrid();
    }
    private void btnStart_Click(object sender, EventArgs e)
    {
        // Start and Stop share one button; the stored dialog mode decides which action a click
        // performs.
        if(CurrentDialogMode == DialogMode.Startup
            || CurrentDialogMode == DialogMode.Stopped)
        {
            //*** Start the time ticking
            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__startTimer", "window.onload=function() { return onStart(); }", true);
            SetButtonStatus(DialogMode.Started);
            MxKey key = new MxKey(CurrentEntryKey);
            // Tasks and appointments are timed against their linked address book entry, which may
            // be "", and then SaveNote does nothing. Any other record is its own note target.
            if(key.IsForObject("Task"))
                InitialEntryKey = GetTaskParentAbEntryKey(CurrentEntryKey);
            else if(key.IsForObject("Appointment"))
                InitialEntryKey = GetAppointmentParentAbEntryKey(CurrentEntryKey);
            else
                InitialEntryKey = CurrentEntryKey;

            // Must follow the InitialEntryKey update above, since SaveNote reads it.
            SaveNote();
        }
        else if(CurrentDialogMode == DialogMode.Started)
        {
            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__stopTimer", "window.onload=function() { return onStop(); }", true);
            SetButtonStatus(DialogMode.Stopped);
            this.pageTitle.Text = m_StrResMgr.GetString(-1, "GEN_TIMER_TITLE");
            // Kept in session so the next timer opened in this session starts with the same
            // subject.
            Session["__TimerSubjectText"] = txtSubject.Text;

            // update note here
            if(NoteKey != null && !NoteKey.Equals(string.Empty) && ((User)Session["loggedInUser"]).Logging.TimersToNote.Value)
                UpdateNote();
        }
    }
    private void SaveNote()
    {
        // Needs a note target and the user's TimersToNote setting; otherwise NoteKey keeps its
        // last value.
        if(InitialEntryKey != null && InitialEntryKey != string.Empty && ((User)Session["loggedInUser"]).Logging.TimersToNote.Value)
        {
            try {
                NoteAccess noteAccess = abMaster.CreateNoteAccess(sLoginString);
                UserAccess userAccess = abMaster.CreateUserAccess(sLoginString);
                User user = (User)this.Session["loggedInUser"];
                // The subject line is added only when a subject is already typed at start;
                // UpdateNote relies on its text to avoid adding a second one.
                string noteText = "Timed Note: " + txtName.Text + (txtSubject.Text.Equals(string.Empty) ? "" : "\r\nSubject: " + txtSubject.Text);
                NoteKey = MaxData.CreateNote(InitialEntryKey, noteAccess, userAccess, user, noteText, 3, this.Page);
            }
            catch
            {
                // A failed create clears NoteKey, so stopping then skips UpdateNote.
                NoteKey = "";
            }
        }
    }
    private void UpdateNote()
    {
        NoteAccess noteAccess = abMaster.CreateNoteAccess(sLoginString);
        NoteList noteList = noteAccess.ReadList(Search.KEY(NoteKey));

        if(noteList.Count > 0)
        {
            // A subject line is appended only when the note has none yet, which happens when the
            // subject was empty at start.
            if(!txtSubject.Text.Equals(string.Empty) || !hidSelectedSubject.Value.Equals(string.Empty))
            {
                if(!noteList[0].Text.Value.Contains("\r\nSubject: "))
                    noteList[0].Text.Value += "\r\nSubject: " + txtSubject.Text;
            }

            // More than 8 characters: the first 8 are appended as the duration. 8 or fewer,
            // including empty: 00:00:00 is written instead.
            if(hidTimer.Value.Length > 8)
                noteList[0].Text.Value += "\r\nDuration: " + hidTimer.Value.Substring(0,8);
            else
                noteList[0].Text.Value += "\r\nDuration: 00:00:00";

            try {
                noteAccess.Update(noteList[0]);
            }
            catch{}
        }
    }
    /// <summary>
    /// Reads the list a grid stored in session under "_" + module + "_searchstring". For example
    /// "LIST(k1,k2)" becomes ["k1", "k2"]. Returns null when the grid stored nothing.
    /// </summary>
    private string[] GetKeys(string sModule)
    {
        string retKey = "_" + sModule + "_searchstring";
        string sSearch = Session[retKey] as string;
        if(sSearch == null)
            return null;

        sSearch = sSearch.Replace("LIST(", "").Replace(")", "");
        return sSearch.Split(',');
    }
    /// <summary>
    /// Filled in OnInit from the string manager, before any page processing reads them.
    /// </summary>
    protected string interfaceStringSessionTimeout = "";
    protected string interfaceStringSessionExpired = "";
    protected string interfaceStringExpireReason = "";
}
