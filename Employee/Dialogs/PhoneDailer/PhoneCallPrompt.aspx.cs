/*
 * Shows a phone-call dialog for one record and logs the call's outcome as a note. Page_Load checks
 * the session, labels the controls and passes the query-string key and grid id to ModuleSelection.
 * ModuleSelection resolves the record to an address-book entry, fills the phone drop-down through
 * BindPhoneList and flags do-not-solicit contacts. It stores the found record and entry in session
 * so that a later Busy, No Answer or Message postback can reach SaveOnNoAnswer. SaveOnNoAnswer
 * builds the note, clears those session keys and closes the window with a return value the opener
 * can read.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Web;
using Valraria.Data;
using Valraria.Employee;

public class Dialogs_PhoneDailer_PhoneCallPrompt : System.Web.UI.Page, IRequiresSessionState
{
    protected Panel panelExpiredSession;
    protected Label lblInfo;
    protected DropDownList ddlPhone;
    protected Button btnCancel;
    protected Label lblDoNotSolicit;
    protected Button btnAnswered;
    protected Button btnMessage;
    protected Button btnNoAnswer;
    protected Button btnBusy;
    protected HtmlForm form1;
    protected HtmlInputHidden hidDonotSolicit;
    protected HtmlInputHidden hidGridID;
    protected HtmlInputHidden hidSelectedKey;

    /// <summary>
    /// Key of the record the dialog was opened for; SaveOnNoAnswer may replace it with the resolved
    /// address-book entry's key before the note is written.
    /// </summary>
    private string sSelectedEntryKey = "";
    /// <summary>
    /// Address-book entry whose phones fill the list; stays null when ModuleSelection finds no
    /// linked entry.
    /// </summary>
    private AbEntry currentAbEntry;
    private AddressBookMaster abMaster;
    private string sLoginString;	// login string for the current data store
    protected string interfaceStringSessionTimeout = "";
    protected string interfaceStringSessionExpired = "";
    protected string interfaceStringExpireReason = "";
    private RenvaZa.StrResourceMgr m_StrResMgr;

    /// <summary>
    /// Typed access to the request's profile, cast from the HttpContext.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }

    /// <summary>
    /// Typed access to the application instance, cast from the HttpContext.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }

    protected override void OnInit(EventArgs e)
    {
        // Runs before Page_Load and requires the session to already hold the string resource
        // manager, since GetString is called on it directly.
        m_StrResMgr = (RenvaZa.StrResourceMgr)Session["StringResourceManager"];
        this.interfaceStringSessionTimeout = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_TIME_OUT");
        this.interfaceStringSessionExpired = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED");
        this.interfaceStringExpireReason = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED_REASON");
    }

    protected void Page_Load(object sender, System.EventArgs e)
    {
        // With no login data in session the page only shows the expiry panel; it returns before
        // the click handlers are attached, so button postbacks then do nothing.
        if (Session.IsNewSession || Session["loginString"] == null || Session["maxAb"] == null)
        {
            panelExpiredSession.Visible = true;
            return;
        }

        btnAnswered.Text = m_StrResMgr.GetString(-1, "GEN_PHONE_ANSWERED");
        btnBusy.Text = m_StrResMgr.GetString(-1, "GEN_PHONE_BUSY");
        btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
        btnNoAnswer.Text = m_StrResMgr.GetString(-1, "GEN_PHONE_NOANSWER");
        btnMessage.Text = m_StrResMgr.GetString(-1, "GEN_PHONE_MESSAGE");
        lblInfo.Text = m_StrResMgr.GetString(-1, "GEN_PHONE_LIFT");

        // get the page's querystring.
        if (Request.QueryString["selectedEntryKey"] != null)
            this.sSelectedEntryKey = Request.QueryString["selectedEntryKey"];
        // Echoed into hidden fields so the key and grid id are also posted back with the form.
        hidSelectedKey.Value = sSelectedEntryKey;

        // get the grid Id from Querystring.
        string sGridID = Request.QueryString["gridID"];
        this.hidGridID.Value = sGridID;

        this.abMaster = (AddressBookMaster)Session["maxAb"];
        this.sLoginString = Session["loginstring"] as string;

        // Module Selection.
        ModuleSelection(sGridID, this.sSelectedEntryKey, this.sLoginString);

        // disable some buttons if phone call logging is not enabled.
        if (!IsPostBack && !((User)Session["loggedInUser"]).Logging.PhoneCallsToNoteAndPhoneLog.Value)
        {
            btnMessage.Enabled = btnNoAnswer.Enabled = btnBusy.Enabled = false;
        }

        // Cancel is handled only in the browser: it sets returnValue to '0' for the opener and
        // closes, with no postback.
        btnCancel.Attributes.Add("onClick", "window.returnValue='0';window.close()");
        // Handlers are attached on every load, because ASP.NET raises postback click events after
        // Load and a handler attached only on the first request would not fire.
        btnMessage.Click += new EventHandler(btnMessage_Click);
        btnNoAnswer.Click += new EventHandler(btnNoAnswer_Click);
        btnBusy.Click += new EventHandler(btnBusy_Click);
    }

    private void ModuleSelection(string sGridID, string sSelectedEntryKey, string LoginString)
    {
        DetailFieldAccess udfAccess = abMaster.CreateDetailFieldAccess(LoginString);
        AbEntryAccess abEntryAccess = abMaster.CreateAbEntryAccess(LoginString);

        // Grid ids are compared after upper-casing and trimming, so " abgrid" matches ABGRID; an
        // unknown id selects no entry and leaves the phone list empty.
        switch (sGridID.ToUpper().Trim())
        {
            case "ABGRID": // current entry
                AbEntryList contactList = abEntryAccess.ReadList(Search.KEY(sSelectedEntryKey));
                if (contactList != null && contactList.Count > 0)
                {
                    BindPhoneList(contactList[0]);
                    SetDoNotSolicitLabel(contactList[0].Key, udfAccess); // detect if do-not-solicit flag set
                    this.currentAbEntry = contactList[0];
                    // Stored so the logging postback can name the call without reading the entry
                    // again.
                    Session["__phoneCurrentEntry"] = contactList[0];
                }
                break;
            case "CASES":
                CSCaseAccess csAccess = abMaster.CreateCSCaseAccess(LoginString);
                CSCaseList csList = csAccess.ReadList(Search.KEY(sSelectedEntryKey));
                if (csList != null && csList.Count > 0)
                {
                    AbEntryList abList = null;
                    try
                    {
                        // The contact-key lookup may throw; the error is swallowed and the case's
                        // parent key is tried next.
                        abList = abEntryAccess.ReadList(Search.KEY(csList[0].ContactKey.Value));
                    }
                    catch (Exception) { }

                    if (abList == null || abList.Count <= 0)
                    {
                        abList = abEntryAccess.ReadList(Search.KEY(csList[0].ParentKey));
                    }

                    if (abList != null && abList.Count > 0)
                    {
                        BindPhoneList(abList[0]);
                        SetDoNotSolicitLabel(abList[0].Key, udfAccess);
                        this.currentAbEntry = abList[0];
                    }
                    // The case itself is stored, even when no address-book entry was found, so the
                    // note can still be named after it.
                    Session["__phoneCurrentEntry"] = csList[0];     // save for no answer, busy, msg logging
                }
                break;
            case "TASKS":
                MxKey task = new MxKey(sSelectedEntryKey);
                // appointment type
                if (task.IsForObject("Appointment"))
                {
                    AppointmentAccess apptAccess = abMaster.CreateAppointmentAccess(LoginString);
                    // Reads at most one appointment for the key through the special read.
                    AppointmentList apptList = apptAccess.ReadListSpecial(sSelectedEntryKey, "", "", "", "", false, 1);
                    if (apptList != null && apptList.Count > 0)
                    {
                        try
                        {
                            AbEntryList abList = new AbEntryList(); ;
                            // A contact is looked up only when the appointment links exactly one
                            // non-empty entry key; with zero or several links the list stays empty
                            // and the else branch closes the dialog.
                            if (apptList[0].AbEntryKeys.Count == 1 && !apptList[0].AbEntryKeys[0].ToString().Equals(string.Empty))
                            {
                                abList = abEntryAccess.ReadList(Search.KEY(apptList[0].AbEntryKeys[0].ToString()));
                            }

                            if (abList != null && abList.Count > 0)
                            {
                                BindPhoneList(abList[0]);
                                SetDoNotSolicitLabel(abList[0].Key, udfAccess);
                                this.currentAbEntry = abList[0];
                                Session["__phoneCurrentEntry"] = abList[0];
                            }
                            else
                            {
                                // Sets the __PHONETIMERSTATUS cookie to CLOSE, shows the localized
                                // message and closes the window, because no phone numbers can be
                                // offered.
                                ClientScript.RegisterStartupScript(this.GetType(), "__notAssociateWithAbEntry", "CreateCookie('__PHONETIMERSTATUS', 'CLOSE', 1); alert('" + this.m_StrResMgr.GetString(-1, "MSG_PHONE_HOTLISTNOTSUPPORT") + "'); window.close();", true);
                            }
                        }
                        catch { }
                        
                    }
                }
                else
                {
                    TaskAccess taskAccess = abMaster.CreateTaskAccess(LoginString);
                    TaskList taskList = taskAccess.ReadList(Search.KEY(sSelectedEntryKey));
                    if (taskList != null && taskList.Count > 0)
                    {
                        AbEntryList abList = new AbEntryList();
                        // Lookup order for tasks: parent contact key first, parent key only when
                        // the first read found nothing.
                        if (taskList[0].ParentContactKey.Value != string.Empty)
                        {
                            abList = abEntryAccess.ReadList(Search.KEY(taskList[0].ParentContactKey.Value));
                        }
                        if (abList.Count <= 0)
                        {
                            if (taskList[0].ParentKey.Value != string.Empty)
                            {
                                abList = abEntryAccess.ReadList(Search.KEY(taskList[0].ParentKey.Value));
                            }
                        }

                        if (abList != null && abList.Count > 0)
                        {
                            BindPhoneList(abList[0]);
                            SetDoNotSolicitLabel(abList[0].Key, udfAccess);
                            this.currentAbEntry = abList[0];
                            Session["__phoneCurrentEntry"] = abList[0];     // save for no answer, busy, msg logging
                        }
                        else
                        {
                            ClientScript.RegisterStartupScript(this.GetType(), "__notAssociateWithAbEntry", "CreateCookie('__PHONETIMERSTATUS', 'CLOSE', 1); alert('" + this.m_StrResMgr.GetString(-1, "MSG_PHONE_HOTLISTNOTSUPPORT") + "'); window.close();", true);
                        }
                    }
                }
                break;
            case "OPPGRID": // opporunities
                OpportunityAccess oppAccess = abMaster.CreateOpportunityAccess(LoginString);
                OpportunityList oppList = oppAccess.ReadList(Search.KEY(sSelectedEntryKey));

                if (oppList != null && oppList.Count > 0)
                {
                    AbEntryList abList = null;
                    try
                    {
                        abList = abEntryAccess.ReadList(Search.KEY(oppList[0].ContactKey.Value));
                    }
                    catch (Exception) { }

                    if (abList == null || abList.Count <= 0)
                    {
                        abList = abEntryAccess.ReadList(Search.KEY(oppList[0].ParentKey));
                    }

                    if (abList != null && abList.Count > 0)
                    {
                        BindPhoneList(abList[0]);
                        SetDoNotSolicitLabel(abList[0].Key, udfAccess);
                        this.currentAbEntry = abList[0];
                    }
                    // As with cases, the opportunity record is stored even without a resolved
                    // contact.
                    Session["__phoneCurrentEntry"] = oppList[0];
                }
                break;
            default:
                break;
        }

        // since there are some case that these hot link grid such as Case, Opp.
        // Calenbdar doesn't have their own Abentry, so this have to be saved 
        // and may be easy to know abEntry. 
        Session["__phoneCurrentAbEntry"] = this.currentAbEntry;
    }

    // if the number is not empty, add it to the combo
    private void ComposePhoneListItem(string phone, string phoneDesc, string phoneExt)
    {
        if (phone != "")
        {
            if (phoneExt != "")
            {
                // Builds the text that SaveOnNoAnswer parses later, e.g. desc "Work", phone "123",
                // ext "9" gives "Work '123 [9]'"; without an extension the result is "Work '123'".
                this.ddlPhone.Items.Add(String.Format("{0} '{1} [{2}]'", phoneDesc, phone, phoneExt));
            }
            else
            {
                this.ddlPhone.Items.Add(String.Format("{0} '{1}'", phoneDesc, phone));
            }
        }
    }

    /// <summary>
    /// Adds up to four items, one per non-empty phone slot in order 1 to 4, then emits the same
    /// texts as a client-side array.
    /// </summary>
    private void BindPhoneList(AbEntry abEntry)
    {
        // For phone call prompt, combo displays phonedesc first, then combine the rest parts
        ComposePhoneListItem(abEntry.Phone1.Value, abEntry.Phone1Description.Value, abEntry.Phone1Extension.Value);
        ComposePhoneListItem(abEntry.Phone2.Value, abEntry.Phone2Description.Value, abEntry.Phone2Extension.Value);
        ComposePhoneListItem(abEntry.Phone3.Value, abEntry.Phone3Description.Value, abEntry.Phone3Extension.Value);
        ComposePhoneListItem(abEntry.Phone4.Value, abEntry.Phone4Description.Value, abEntry.Phone4Extension.Value);

        // Register an array object for the phone list items
        string phoneArray = "";
        string phoneText;
        foreach (ListItem phone in this.ddlPhone.Items)
        {
            phoneText = phone.Value;
            // Values containing a backslash or double quote are escaped, and angle brackets are
            // written as Unicode escapes, so the JavaScript string literal stays well formed.
            if (phoneText.Contains("\\") || phoneText.Contains("\""))
            {
                phoneText = MaxData.ProcessString(phoneText);
            }
            phoneText = phoneText.Replace("<", "\\u003c").Replace(">", "\\u003e");
            // Each text is quoted and followed by a comma, so two items give "a","b", before the
            // trailing comma is removed.
            phoneArray += String.Format("\"{0}\",", phoneText);
        }
        // strip last ','
        if (phoneArray.Length > 1)
        {
            // The length check leaves an empty string unchanged when no phone was added.
            phoneArray = phoneArray.Substring(0, phoneArray.Length - 1);
        }

        // Declares phoneNumberArray in the page's script, with item order matching the drop-down.
        ClientScript.RegisterArrayDeclaration("phoneNumberArray", phoneArray);
    }

    /// <summary>
    /// Each of the three outcome buttons logs a note whose Result line is the fixed text passed
    /// here.
    /// </summary>
    private void btnBusy_Click(object sender, EventArgs e)
    {
        SaveOnNoAnswer("Busy");
    }

    private void btnNoAnswer_Click(object sender, EventArgs e)
    {
        SaveOnNoAnswer("No Answer");
    }

    private void btnMessage_Click(object sender, EventArgs e)
    {
        SaveOnNoAnswer("Left Message");
    }

    private void SaveOnNoAnswer(string sResult)
    {
        string desc = "";
        string phoneNumber = "";
        // Parses the "desc 'phone [ext]'" item: desc stops one character before the first quote,
        // dropping the space, and the rest has its quotes trimmed. "Work '123 [9]'" gives desc
        // "Work" and number "123 [9]". An item without a quote leaves both fields empty.
        if (!this.ddlPhone.SelectedValue.Equals(string.Empty) && this.ddlPhone.SelectedValue.Contains("'"))
        {
            desc = this.ddlPhone.SelectedValue.Substring(0, this.ddlPhone.SelectedValue.IndexOf("'") - 1);
            string sValue = this.ddlPhone.SelectedValue.Substring(this.ddlPhone.SelectedValue.IndexOf("'"));
            phoneNumber = sValue.Trim(new char[] { '\'' });
        }
        NoteAccess noteAccess = abMaster.CreateNoteAccess(sLoginString);
        AbEntryAccess abAccess = abMaster.CreateAbEntryAccess(sLoginString);
        UserAccess uAccess = abMaster.CreateUserAccess(sLoginString);

        // Named from the session record, which may be an entry, case or opportunity depending on
        // the grid.
        string name = MaxData.GetPhoneCallName(abAccess, (MxObject)Session["__phoneCurrentEntry"]);
        // A trailing comma cuts the name at its first comma, e.g. "Smith," gives "Smith" and
        // "Smith, Ann," also gives "Smith".
        if (name.Trim().EndsWith(","))
            name = name.Substring(0, name.IndexOf(','));

        // The description line is left out when no description was parsed; lines are separated by
        // CR LF.
        string noteText = "Phone Call: " + name +
            "\r\nNumber Called: " + phoneNumber + "\r\n"
            + (desc.Equals(string.Empty) ? "" : "Phone Description: " + desc + "\r\n")
            + "Result: " + sResult;

        // "__phoneCurrentEntry" can be different, but "currentAbEntry" is definitely one abEntry.
        // save the note for coresponding abEntry.
        if (ObjectType.GetObjectType(this.sSelectedEntryKey) != 1 && Session["__phoneCurrentAbEntry"] != null)
        {
            this.sSelectedEntryKey = ((AbEntry)Session["__phoneCurrentAbEntry"]).Key; // for the special case, Task processing.
        }

        // coud be empty sometimes, if there are no matching contacts at the current module
        try
        {
            // Any exception from note creation is swallowed, so the dialog still clears session
            // and closes.
            MaxData.CreateNote(this.sSelectedEntryKey, noteAccess, uAccess, (User)Session["loggedInUser"], noteText, activityType.PhoneCall, this);
        }
        catch (Exception) { }

        // clear some session objects
        Session["__phoneCurrentAbEntry"] = null;
        // Cleared so a later call dialog does not reuse this call's record.
        Session["__phoneCurrentEntry"] = null;
        Session["__phoneSwitchAbEntry"] = null;
        Session["__phoneSwitchEntry"] = null;

        // Returns 'save' to the opener, unlike Cancel's '0', then closes the window.
        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__close", "window.returnValue='save';window.close();", true);
    }

    private void SetDoNotSolicitLabel(string entryKey, DetailFieldAccess dfAccess)
    {
        // Reads the entry's user-defined fields and takes the one with id 60031.
        UdfDefinitionList udfDefnList = dfAccess.ReadUdfDefinitionAndUdfList(entryKey, true);
        MyUdf myUdf = UdfManager.GetMyUdfByID(udfDefnList, 60031);
        // The match ignores case, so any display value containing "phone" in any case marks the
        // contact.
        if (myUdf.DisplayValue.ToUpper().Contains("PHONE"))
        {
            lblDoNotSolicit.Text = this.m_StrResMgr.GetString(-1, "GEN_AB_INF_DONOT_SOLICIT");
            // bool.ToString writes "True" into the hidden field; without a match the field keeps
            // its markup value.
            hidDonotSolicit.Value = true.ToString();
        }
    }
}
