/*
 * Code-behind for a phone-call dialog. On each request it checks the session and loads the
 * logged-in user and their logging preferences. It then resolves the record named in the query
 * string (address book entry, case, task or appointment, opportunity) to an address book contact
 * and fills hidden fields that client script reads. Button handlers move the dialog through
 * layouts with ResetLayout, which stores the current mode in hidDialogMode so the next postback
 * knows the stage. SaveNote picks which client onload function to register. State crosses requests
 * in "__phone…" session keys, hidden fields and button texts. ASP.NET runs Page_Load before the
 * click handlers, so the handlers depend on currentUser and bShowResultDialog being set there.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using Karamasoft.WebControls.UltimateSpell;
using Valraria.Data;
using Valraria.Employee;
using RenvaZa;

public partial class Dialogs_PhoneDailer_PhoneTimer : System.Web.UI.Page
{
    /// <summary>
    /// The integer values are written into hidDialogMode and read back with Convert.ToInt16 in
    /// btnCancel_Click, so they must stay stable across requests. Transfer has no case in
    /// ResetLayout, so passing it changes nothing.
    /// </summary>
    private enum DialogMode
    {
        Calling = 0, // initial screen when one makes or receives a phone call
        Saving = 1,
        SavingCompact = 2, // click on SAVE button after HANGUP
        SavingWithResultButton = 3,
        Transfer = 4, // phone call is transferred to another user
    }

    private const int OPTIONLIST_PHONE_SUBJECT = 22058;
    /// <summary>
    /// Replaced in Page_Load by the user's ViewResultOnHangUp setting. When false, the layouts keep
    /// a separate Result button visible. The value is also passed as the second argument to the
    /// client onSave function.
    /// </summary>
    private bool bShowResultDialog = true;

    private StrResourceMgr m_StrResMgr;
    private AddressBookMaster abMaster;
    /// <summary>
    /// Contact resolved by ModuleSelection; stays null when there is no gridID or when no lookup
    /// finds a contact.
    /// </summary>
    private AbEntry currentAbEntry;
    private User currentUser;
    /// <summary>
    /// Set from the fromDialog query value. Only when it is true does ModuleSelection copy the
    /// resolved objects into session.
    /// </summary>
    private bool bOpenedFromDialog;

    /// <summary>
    /// Runs before Page_Load, so the expired-session strings are loaded even on requests where
    /// Page_Load hides the main table and returns early.
    /// </summary>
    protected override void OnInit(EventArgs e)
	{
        m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

		interfaceStringSessionTimeout = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_TIME_OUT" );
		interfaceStringSessionExpired = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED" );
		interfaceStringExpireReason = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED_REASON" );

        this.btnHangup.Click += new EventHandler(btnHangup_Click);
        this.btnCancel.Click += new EventHandler(btnCancel_Click);
        this.btnSave.Click += new EventHandler(btnSave_Click);
        this.btnResult.Click += new EventHandler(btnResult_Click);
	}

    /// <summary>
    /// The compact layout is applied before SaveNote so the rendered page carries mode
    /// SavingCompact in hidDialogMode, whichever script SaveNote registers.
    /// </summary>
    void btnSave_Click(object sender, EventArgs e)
    {
        ResetLayout(DialogMode.SavingCompact);
        SaveNote();
        // Copies the posted hidTimer value into the title, so the title shows it again after the
        // postback rerenders the page.
        pageTitle.Text = hidTimer.Value;
        // also save note in case the user closes dialog without hitting SAVE button
        Session["__phoneNote"] = txtNote.Text;
    }

    /// <summary>
    /// Each case sets button visibility and margins, then records the mode in hidDialogMode for the
    /// next postback. The Saving cases relabel Hangup as Save, and btnHangup_Click compares that
    /// text to decide whether to save.
    /// </summary>
    private void ResetLayout(DialogMode mode)
    {
        switch( mode )
        {
            case DialogMode.Calling:
                btnResult.Style[HtmlTextWriterStyle.Margin] = "70px 0px 0px 10px";
                btnCancel.Style[HtmlTextWriterStyle.Margin] = "-20px 0px 10px 10px";
                btnResult.Visible = true;
                hidDialogMode.Value = ((int)DialogMode.Calling).ToString();
                break;

            case DialogMode.SavingWithResultButton:
                btnResult.Style[HtmlTextWriterStyle.Margin] = "120px 0px 0px 10px";
                btnCancel.Style[HtmlTextWriterStyle.Margin] = "-20px 0px 10px 10px";
                btnHangup.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_SAVE");
                DisableTimerButtons();
                hidDialogMode.Value = ((int)DialogMode.SavingWithResultButton).ToString();
                btnResult.Visible = true;
                break;

            case DialogMode.Saving:
                btnCancel.Style[HtmlTextWriterStyle.Margin] = "100px 0px 10px 10px";
                btnHangup.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_SAVE");
                DisableTimerButtons();
                hidDialogMode.Value = ((int)DialogMode.Saving).ToString();
                break;

            case DialogMode.SavingCompact:
                this.btnSave.Visible = true;
                this.btnSave.Style[HtmlTextWriterStyle.Visibility] = "visible";
                // Example: with bShowResultDialog false, Save sits at a 10px top margin and the
                // Result button below it at 140px. With true, Save drops to 150px and Result stays
                // hidden.
                this.btnSave.Style[HtmlTextWriterStyle.Margin] = bShowResultDialog ? "150px 0px 0px 10px" : "10px 0px 0px 10px";
                this.btnCancel.Visible = false;
                btnResult.Visible = false;
                btnHangup.Visible = false;
                // This overrides the false set two lines above, so Result is visible exactly when
                // bShowResultDialog is false.
                btnResult.Visible = bShowResultDialog ? false : true;
                if (!bShowResultDialog)
                {
                    btnResult.Style[HtmlTextWriterStyle.Margin] = "140px 0px 0px 10px";
                }
                DisableTimerButtons();
                hidDialogMode.Value = ((int)DialogMode.SavingCompact).ToString();
                break;
        }
    }

    /// <summary>
    /// Hiding btnReset also signals state: btnCancel_Click reads btnReset.Visible to tell an active
    /// call ('inTalk') from a finished one ('finishTalk').
    /// </summary>
    private void DisableTimerButtons()
    {
        btnPause.Visible = false;
        btnReset.Visible = false;
        btnTransfer.Visible = false;
    }

    /// <summary>
    /// Called only on the first request. Later requests keep button texts through view state,
    /// including the Save label that ResetLayout gives Hangup. The handlers treat those texts as
    /// state.
    /// </summary>
    private void SetInterfaceStrings()
    {
        btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
        btnHangup.Text = m_StrResMgr.GetString(-1, "GEN_PHONE_HANGUP");
        btnPause.Text = m_StrResMgr.GetString(-1, "GEN_BTN_PAUSE");
        btnReset.Text = m_StrResMgr.GetString(-1, "GEN_BTN_RESET");
        // The Result label gets a trailing ellipsis, so comparisons against the plain resource
        // string would not match it.
        btnResult.Text = m_StrResMgr.GetString(-1, "GEN_BTN_RESULT") + "...";
        btnTransfer.Text = m_StrResMgr.GetString(-1, "GEN_PHONE_TRANSFER");
        btnSave.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_SAVE");
    }

	protected void Page_Load(object sender, EventArgs e)
	{
        // A new session, or a session missing the login or address book object, is treated as
        // expired. The main table is hidden, and hidSessionExpired tells client script.
        if (Session.IsNewSession || Session["loginString"] == null || Session["maxAb"] == null)
        {
            panelExpiredSession.Visible = true;
            hidSessionExpired.Value = "TRUE";
            mainTable.Visible = false;
            return;
        }

        // Pairs of client variable name and resource key. The generated script defines each
        // variable with its localized text for the client functions to use.
        JSStringBuilder builder = new JSStringBuilder(
                            new string[,]{
                                {"JSS_BtnTextResume","GEN_BTN_RESUME"},
                                {"JSS_BtnTextPause","GEN_BTN_PAUSE"},
                                {"JSS_PhoneTitle","GEN_PHONE_TITLE"},
                                {"JSS_BtnTextSave","GEN_DIALOG_SAVE"},
                                {"JSS_ScheFollowUp","MSG_PHONE_SCHE_FOLLOWUP"},
                                {"JSS_NoteNotSaved","MSG_PHONE_NOTENOTSAVED"},
                                {"JSS_CloseWithoutSave","MSG_PHONE_CLOSEWITHOUTSAVING"},
                                {"JSS_CloseWithoutSave1","MSG_PHONE_CLOSEWITHOUTSAVING1"},
                                {"JSS_CallTransferFrom","GEN_PHONE_CALLTRANSFERREDFROM"},
                                {"JSS_CloseByXButton","MSG_PHONE_CLOSEBYXBUTTON"},
                                {"JSS_PersonalTaskNotSupported","MSG_PHONE_HOTLISTNOTSUPPORT"}
            });

        // The fixed key means the block is registered at most once per request.
        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__JSSTRING_SCRIPT__", builder.GetGeneratedString(m_StrResMgr, true));

        // The client posts "__discard" to throw the call away. Every "__phone" session key is
        // cleared, and the request ends before the user is loaded.
        if (hidSaveResponse.Value.Equals("__discard"))
        {
            Session["__phoneCurrentAbEntry"] = null;
            Session["__phoneCurrentEntry"] = null;
            Session["__phoneSwitchAbEntry"] = null;
            Session["__phoneSwitchEntry"] = null;
            Session["__phoneCallInProgress"] = null;
            Session["__phoneNote"] = null;

            return;
        }

        abMaster = (AddressBookMaster)Session["maxAb"];
        string loginString = Session["loginString"] as string;
        UserAccess usAccess = abMaster.CreateUserAccess( Session["loginString"].ToString() );
        currentUser = (User)usAccess.GetLoggedInUser((string)Session["loginString"]);

        // hidShowResultButton gets the inverse as text: a false setting yields "True".
        bShowResultDialog = currentUser.Logging.ViewResultOnHangUp.Value;
        this.hidShowResultButton.Value = (bShowResultDialog == false).ToString();

        // After a transfer, the note is kept in session and SaveNote runs. Query-string processing
        // is skipped, so ModuleSelection does not run and currentAbEntry stays null for this
        // request.
        if (hidSaveResponse.Value.Equals("__discardAfterTransfer"))
        {
            Session["__phoneNote"] = txtNote.Text;
            SaveNote();
            return;
        }

        // means we're in a new window just created
        if (!IsPostBack)
        {
            // Marks a call as running for the session on the first load of the window only.
            Session["__phoneCallInProgress"] = true;

            // With the setting true, the default layout from the markup is kept. With it false,
            // the Calling layout adds the Result button.
            if (bShowResultDialog == false)
            {
                ResetLayout(DialogMode.Calling);
            }
        }

        // An incoming call clears the switched entry so a leftover switch from an earlier call
        // cannot make SelectedEntryChanged return true.
        if (!IsPostBack && 
            Request.QueryString["mode"] != null && Request.QueryString["mode"].ToUpper() == "RECEIVE")
        {
            Session["__phoneSwitchAbEntry"] = null;
            Session["__phoneSwitchEntry"] = null;
            hidReceiveMode.Value = true.ToString();
        }

        // Reset to "phoneCalled" on every request that gets this far.
        hidContactSwitched.Value = "phoneCalled";

        // Filled when gridID is missing or is anything other than KB, compared case-insensitively.
        if (Request.QueryString["gridID"] == null || Request.QueryString["gridID"].ToUpper() != "KB")
        {
            hidCurrentUserName.Value = currentUser.DisplayName;
            hidCurrentUserKey.Value = currentUser.Key;
        }

        String strCurSelectedEntryKey = String.Empty;
        if (Request.QueryString["selectedEntryKey"] != null)
        {
            strCurSelectedEntryKey = Request.QueryString["selectedEntryKey"];
            this.hidCurrentEntryKey.Value = strCurSelectedEntryKey;
        }

        // Equals compares against true.ToString(), which is "True", case-sensitively. So "True"
        // sets the label but "true" does not.
        if (Request.QueryString["donotSolicit"] != null)
        {
            if (Request.QueryString["donotSolicit"].Equals(true.ToString()))
            {
                lblDoNotSolicit.Text = m_StrResMgr.GetString(-1, "GEN_AB_INF_DONOT_SOLICIT");
            }
        }

        if (Request.QueryString["selectedPhoneNumber"] != null)
        {
            this.hidSelectedPhoneNumber.Value = Request.QueryString["selectedPhoneNumber"];
        }

        // Convert.ToBoolean accepts "true" or "false" in any case and throws FormatException on
        // other text. This must run before ModuleSelection, which reads bOpenedFromDialog.
        if (Request.QueryString["fromDialog"] != null &&
            Convert.ToBoolean(Request.QueryString["fromDialog"]) == true)
        {
            bOpenedFromDialog = true;
        }

        if (Request.QueryString["gridID"] != null)
        {
            ModuleSelection(Request.QueryString["gridID"], strCurSelectedEntryKey, loginString);
        }

        // Only the first load sets the texts, so later postbacks keep whatever ResetLayout
        // changed.
        if (!IsPostBack)
        {
            SetInterfaceStrings();
        }

        // These two labels are rebuilt on every request.
        lblSubject.Text = m_StrResMgr.GetString(-1, "GEN_PHONE_SUBJECT_SUBJECT") + ": ";
        lblName.Text = m_StrResMgr.GetString(-1, "GEN_TXT_NAME") + ": ";
	}

    /// <summary>
    /// Registers at most one client script and returns, so only one outcome reaches the browser.
    /// The order is the length check, then the KB module, then the logging preference, and finally
    /// closing the window.
    /// </summary>
    private void SaveNote()
    {
        // Example: a 7169-character note gets the alert and nothing else is registered. Exactly
        // 7168 characters passes.
        if (this.txtNote.Text.Length > 7168)
        {
            Page.ClientScript.RegisterClientScriptBlock(
                this.GetType(),
                "__noteTooLong",
                "alert('Note is too long. Maximum number of characters: 7168.')",
                true);

            return;
        }

        // Reads the "module" query value, which is separate from the gridID that Page_Load checks.
        if (Request.QueryString["module"] != null && 
            Request.QueryString["module"].ToUpper() == "KB")
        {
            Page.ClientScript.RegisterClientScriptBlock(
                this.GetType(),
                "__savekb",
                string.Format("window.onload=function() {{ onSaveInKB(); }}", ""),
                true);
            return;
        }
        
        // With the user's PhoneCallsToNoteAndPhoneLog setting off, the flow skips to closing the
        // window without logging.
        if (currentUser.Logging.PhoneCallsToNoteAndPhoneLog.Value)
        {
            MxObject currentDialedMxObject = Session["__phoneCurrentEntry"] as MxObject;
            MxObject currentSwitchedMxObject = Session["__phoneSwitchEntry"] as MxObject;
            // The dialed entry is the one ModuleSelection stored on first load; the switched entry
            // is set elsewhere in session.
            if (SelectedEntryChanged(currentDialedMxObject, currentSwitchedMxObject))
            {
                //onSave( true ) performs logging (phone call, entry history)
                //and opens phone result (make sure QueryString["donotSolicit"] is true)
                Page.ClientScript.RegisterClientScriptBlock(
                  this.GetType(),
                  "__savetrue",
                  string.Format("window.onload=function() {{ onSave('true', '" + bShowResultDialog + "'); }}"),
                  true); //true - this is a script (not a script element),
                // The bool is concatenated as "True" or "False", giving for example onSave('true',
                // 'False'). string.Format only turns the doubled braces into single ones.
                return;
            }
            //onSave( false ) logs phone call and entry history only
            Page.ClientScript.RegisterClientScriptBlock(
                this.GetType(),
                "__savefalse",
                string.Format("window.onload=function() {{ onSave('false', '" + bShowResultDialog + "'); }}"),
                true); //true - means there's no need to include script element
            return;
        }

        // close without saving
        Page.ClientScript.RegisterClientScriptBlock(
                this.GetType(),
                "__closenosave",
                "window.close()",
                true); //true - means there's no need to include script element
    }

    private void btnResult_Click( object sender, EventArgs e)
    {
        // The title takes the posted timer value, as in the other handlers.
        pageTitle.Text = hidTimer.Value;

        Page.ClientScript.RegisterClientScriptBlock(
                this.GetType(),
                "__selectResult",
                string.Format("window.onload=function() {{ selectPhoneResultOnly(); }}"),
                true); //true - means there's no need to include script element

        // if result is selected, switch dialog to save layout
        if (!hidSelectedResult.Value.Equals(string.Empty) && !hidSelectedResult.Value.ToUpper().Equals("CANCEL"))
        {
            // hidSelectedResult holds the value posted with this request, so the switch happens
            // only when an earlier selection was made. Empty or "CANCEL" in any case keeps the
            // layout.
            ResetLayout(DialogMode.SavingCompact);
        }
    }

    protected string interfaceStringSessionTimeout = "";
    protected string interfaceStringSessionExpired = "";
    protected string interfaceStringExpireReason = "";

    /// <summary>
    /// Three cases, checked in order. In compact save mode the click saves. A Cancel label asks the
    /// client to cancel, during or after the call. A Save label saves.
    /// </summary>
    void btnCancel_Click(object sender, EventArgs e)
    {
        // Convert.ToInt16 throws on non-numeric text; the empty check guards only against the
        // blank value.
        if (hidDialogMode.Value.Equals(string.Empty) == false &&
            Convert.ToInt16(hidDialogMode.Value) == (int)DialogMode.SavingCompact)
        {
            ResetLayout(DialogMode.SavingCompact);
            SaveNote();
        }
        else if (btnCancel.Text == m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL"))
        {
            // btnReset is hidden by DisableTimerButtons after hangup, so its visibility separates
            // a call in progress from a finished one.
            if (btnReset.Visible == true)
            {
                Page.ClientScript.RegisterClientScriptBlock(
                                this.GetType(),
                                "__cancel",
                                string.Format("window.onload=function() {{ onCancel( \'inTalk\' ); }}"),
                                true); //true - means there's no need to include script element
            }
            else
            {
                Page.ClientScript.RegisterClientScriptBlock(
                                this.GetType(),
                                "__cancel",
                                string.Format("window.onload=function() {{ onCancel( \'finishTalk\' ); }}"),
                                true); //true - means there's no need to include script element
            }
        }
        else if (btnCancel.Text == m_StrResMgr.GetString(-1, "GEN_DIALOG_SAVE"))
        {
            SaveNote();
        }

        pageTitle.Text = hidTimer.Value;
    }

    /// <summary>
    /// Acts on the button's label. On Hangup, both Saving layouts relabel the button Save, so the
    /// next click goes to SaveNote.
    /// </summary>
    void btnHangup_Click(object sender, EventArgs e)
    {
        if (btnHangup.Text == m_StrResMgr.GetString(-1, "GEN_DIALOG_SAVE"))
        {
            SaveNote();
        }
        else if (btnHangup.Text == m_StrResMgr.GetString(-1, "GEN_PHONE_HANGUP"))
        {
            Page.ClientScript.RegisterClientScriptBlock(
                this.GetType(),
                "__hangup",
                string.Format("window.onload=function() {{ onHangup(); }}"),
                true); //true - means there's no need to include script element
            // Without the result dialog, the layout keeps a Result button so the result can still
            // be picked by hand.
            if (bShowResultDialog)
            {
                ResetLayout(DialogMode.Saving);
            }
            else
            {
                ResetLayout(DialogMode.SavingWithResultButton);
            }
        }

        pageTitle.Text = hidTimer.Value;

        // also save note in case the user closes dialog without hitting SAVE button
        Session["__phoneNote"] = this.txtNote.Text;
    }

    /// <summary>
    /// Returns true only when both objects exist and their keys differ. Example: dialed key A and
    /// switched key B give true; a missing switched entry gives false.
    /// </summary>
    private bool SelectedEntryChanged(MxObject initialSelection, MxObject newSelection)
    {
        if (initialSelection == null)
        {
            return false; // user or abentry is dialed
        }

        if (newSelection == null)
        {
            return false;
        }

        if (initialSelection.Key != newSelection.Key)
        {
            return true;
        }

        return false;
    }
    
    /// <summary>
    /// The label is set only when the field's display value contains "PHONE", compared
    /// case-insensitively. Otherwise any text already set from the query string stays.
    /// </summary>
    private void SetDoNotSolicitLabel(string entryKey, DetailFieldAccess dfAccess)
    {
        //check do not solicit udf value
        UdfDefinitionList udfs = dfAccess.ReadUdfDefinitionAndUdfList(entryKey, true);
        MyUdf ud = UdfManager.GetMyUdfByID(udfs, 60031);
        if (ud.DisplayValue.ToUpper().Contains("PHONE"))
        {
            lblDoNotSolicit.Text = m_StrResMgr.GetString(-1, "GEN_AB_INF_DONOT_SOLICIT");
        }
    }

    /// <summary>
    /// For each grid type it reads the selected record into mxObject, then finds its contact. The
    /// contact key is tried first. The parent key is tried when that lookup returns no rows.
    /// </summary>
    private void ModuleSelection(String sGridID, String sSelectedEntryKey, String LoginString )
    {
        DetailFieldAccess dfAccess = abMaster.CreateDetailFieldAccess(LoginString);
        AbEntryAccess abEntryAccess = abMaster.CreateAbEntryAccess(LoginString);
        MxAbObject mxObject = null;

        switch (sGridID.ToUpper().Trim())
        {
            case "ABGRID":
                AbEntryList list = new AbEntryList();
                // An empty key leaves the list empty, so no contact is resolved for this grid.
                if (sSelectedEntryKey!=string.Empty)
                 {
                    list = abEntryAccess.ReadList(Search.KEY(sSelectedEntryKey));
                 }

                if (list != null && list.Count > 0)
                {
                    mxObject = list[0];
                    //get the correct do not solicit
                    SetDoNotSolicitLabel(list[0].Key, dfAccess);
                    currentAbEntry = list[0];
                }
                break;
            case "CASES":
                CSCaseAccess caseAccess = abMaster.CreateCSCaseAccess(LoginString);
                CSCaseList list1 = caseAccess.ReadList(Search.KEY(sSelectedEntryKey));
                if (list1 != null && list1.Count > 0)
                {
                    mxObject = list1[0];
                    AbEntryList abList = new AbEntryList();
                    // Example: a case with an empty ContactKey and ParentKey "P" skips the first
                    // read, finds zero rows, and then reads entry P.
                    if (!list1[0].ContactKey.Value.Equals(string.Empty))
                    {
                        abList = abEntryAccess.ReadList(Search.KEY(list1[0].ContactKey.Value));
                    }
                    if (abList.Count <= 0 && !list1[0].ParentKey.Equals(string.Empty))
                    {
                        abList = abEntryAccess.ReadList(Search.KEY(list1[0].ParentKey));
                    }
                    if (abList != null && abList.Count > 0)
                    {
                        SetDoNotSolicitLabel(abList[0].Key, dfAccess);
                        currentAbEntry = abList[0];
                    }
                }
                break;

            case "TASKS":
                MxKey key = new MxKey(sSelectedEntryKey);
                // Appointment keys follow a separate path. Other task keys are read through
                // TaskAccess below.
                if (key.IsForObject("Appointment")) //not support persnall tasks
                {
                    AppointmentAccess appointAccess = abMaster.CreateAppointmentAccess(LoginString);
                    AppointmentList appointList = appointAccess.ReadListSpecial(sSelectedEntryKey, "", "", "", "", false, 1);

                    if ((appointList != null) && (appointList.Count > 0))
                    {
                        mxObject = appointList[0];

                        // Any exception inside is caught and ignored, and the page renders with
                        // whatever was set before it.
                        try
                        {
                            AbEntryList list3 = new AbEntryList();
                            // A contact is looked up only when the appointment has exactly one
                            // address book key. Several keys lead to the "else" branch that sets
                            // bPersonalTask.
                            if ((appointList[0].AbEntryKeys.Count == 1) && (!appointList[0].AbEntryKeys[0].ToString().Equals(string.Empty)))
                            {
                                list3 = abEntryAccess.ReadList(Search.KEY(appointList[0].AbEntryKeys[0].ToString()));
                            }
                            if (list3 != null && list3.Count > 0)
                            {
                                SetDoNotSolicitLabel(list3[0].Key, dfAccess);
                                currentAbEntry = list3[0];
                                txtName.Text = MaxData.GetPhoneCallName(abEntryAccess, list3[0]);
                            }
                            else
                            {
                                // if appointment is not associate with ab entry (group), it's probably hotlist
                                // prevent user from entering anything
                                // message is "Phone log for Hotlists is not currently supported."
                                ClientScript.RegisterStartupScript(this.GetType(), "__notAssociateWithAbEntry", "bPersonalTask=true;", true);
                            }
                        }
                        catch{}
                    }
                }
                else
                {
                    // Regular tasks use ParentContactKey first and fall back to ParentKey, like
                    // cases and opportunities.
                    TaskAccess taskAccess = abMaster.CreateTaskAccess(LoginString);
                    TaskList list2 = taskAccess.ReadList(Search.KEY(sSelectedEntryKey));
                    if (list2 != null && list2.Count > 0)
                    {
                        mxObject = list2[0];
                        AbEntryList abList = new AbEntryList();
                        if (!list2[0].ParentContactKey.Value.Equals(string.Empty))
                        {
                            abList = abEntryAccess.ReadList(Search.KEY(list2[0].ParentContactKey.Value));
                        }
                        if (abList.Count <= 0 && !list2[0].ParentKey.Value.Equals(string.Empty))
                        {
                            abList = abEntryAccess.ReadList(Search.KEY(list2[0].ParentKey.Value));
                        }

                        if (abList != null && abList.Count > 0)
                        {
                            SetDoNotSolicitLabel(abList[0].Key, dfAccess);
                            currentAbEntry = abList[0];
                            txtName.Text = MaxData.GetPhoneCallName(abEntryAccess, abList[0]);
                        }
                        else
                        {
                            // if associated ab entry is not found, it's probably hotlist
                            // prevent user from entering anything
                            // message is "Phone log for Hotlists is not currently supported."
                            ClientScript.RegisterStartupScript(this.GetType(), "__notAssociateWithAbEntry", "bPersonalTask=true;", true);
                        }
                    }
                }
                break;
            // No name is set in this branch; it is filled after the switch from the opportunity
            // itself.
            case "OPPGRID":
                OpportunityAccess oppAccess = abMaster.CreateOpportunityAccess(LoginString);
                OpportunityList oppList =  oppAccess.ReadList(Search.KEY(sSelectedEntryKey));
                if (oppList != null && oppList.Count > 0)
                {
                    mxObject = oppList[0];
                    AbEntryList abList = new AbEntryList();
                    if (!oppList[0].ContactKey.Value.Equals(string.Empty))
                    {
                        abList = abEntryAccess.ReadList(Search.KEY(oppList[0].ContactKey.Value));
                    }
                    if (abList.Count <= 0 && !oppList[0].ParentKey.Equals(string.Empty))
                    {
                        abList = abEntryAccess.ReadList(Search.KEY(oppList[0].ParentKey));
                    }
                    if (abList != null && abList.Count > 0)
                    {
                        SetDoNotSolicitLabel(abList[0].Key, dfAccess);
                        currentAbEntry = abList[0];                        
                    }
                    break;
                }
                break;
        }

        // anything from trigger phone call from MDI menu will not go thru this
        if (currentAbEntry != null)
        {
            // Fills the name from the selected record only if a branch did not already set it from
            // the contact.
            if (this.txtName.Text == string.Empty &&
                mxObject != null)
            {
                this.txtName.Text = MaxData.GetPhoneCallName(abEntryAccess, mxObject); 
            }
            
            // For tasks the hidden key is the contact's key. For the other grids it is the
            // selected record's own key, for example the case key rather than its contact.
            if (mxObject == null || 
                sGridID.ToUpper().Trim() == "TASKS")
            {
                this.hidCurrentAbEntryKey.Value = currentAbEntry.Key;
            }
            else if (mxObject != null)
            {
                this.hidCurrentAbEntryKey.Value = mxObject.Key;
                // The session value is written only once, so later postbacks keep the entry first
                // dialed. SelectedEntryChanged compares against it.
                if (bOpenedFromDialog == true &&
                    Session["__phoneCurrentEntry"] == null)
                {
                    Session["__phoneCurrentEntry"] = mxObject;                   
                }
            }
        }

        // Stores the contact even when it is null. The null check then lets a later request fill
        // it.
        if (bOpenedFromDialog == true &&
            Session["__phoneCurrentAbEntry"] == null)
        {
            Session["__phoneCurrentAbEntry"] = currentAbEntry; 
        }

    }


}
