using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Valraria.Data;
using Valraria.Web.UI.ActionsFooter;
using Valraria.Web.UI.WindowTabs;
using RenvaZa;

namespace Valraria.Web.UI
{
    /// <summary>
    /// The mode a tabbed dialog is in. The other names of a mode (ModeEdit, ViewMode, Add, …) are
    /// the names some dialogs use for it.
    /// </summary>
    public enum MaxTabbedDialogMode
    {
        View,
        Edit,
        New,
        Global,
        Select,
        Preview,
        DesignMode,
        ViewMaster,
        Unknown,
        Read = View,
        ReadOnly = View,
        ModeView = View,
        ViewMode = View,
        ModeEdit = Edit,
        EditMode = Edit,
        Editing = Edit,
        Add = New,
        ModeAdd = New,
        AddingNew = New,
        Insert = New
    }

    /// <summary>
    /// Base page of the tabbed dialogs (an entry, a case, an opportunity, an appointment, …): the
    /// tab row WindowTabs, the Toolbar, the current tab's content control (Content, loaded into
    /// the place holder TabContent) and the ActionsFooter. The page's markup may declare these
    /// controls under these IDs; those it lacks are made and added to its form.
    /// The dialog keeps its Mode, the record's key, whether it was changed (Dirty) and, for the
    /// whole dialog, the content data of its tabs (MainContentDataStorage).
    /// </summary>
    public partial class MaxTabbedDialog : Valraria.Web.MaxData
    {
        public delegate void OnAfterEnableToolbarHandler(bool doEnable);

        /// <summary>Raised after the toolbar buttons were enabled or disabled.</summary>
        public event OnAfterEnableToolbarHandler OnAfterEnableToolbar;

        protected MaxWindowTabs WindowTabs;
        protected PlaceHolder Toolbar;
        protected MaxActionsFooter ActionsFooter;
        protected PlaceHolder TabContent;
        protected MaxContentControl Content;

        /// <summary>The keys of the records the dialog works on, as the opener handed them (a hidden field of the page).</summary>
        public HtmlInputHidden hidSelectedValues;

        /// <summary>The dialog's name in the tab file and in its scripts.</summary>
        protected string pageID = "";

        private bool m_IsWindowSwitch;

        public MaxTabbedDialogMode Mode
        {
            get { return ViewState["Mode"] == null ? MaxTabbedDialogMode.View : (MaxTabbedDialogMode)ViewState["Mode"]; }
            set { ViewState["Mode"] = value; }
        }

        /// <summary>The key of the record the dialog shows (the request's key at first).</summary>
        public string CurrentEntryKey
        {
            get { return (string)ViewState["CurrentEntryKey"] ?? Request["key"] ?? ""; }
            set { ViewState["CurrentEntryKey"] = value ?? ""; }
        }

        /// <summary>The record to go back to when a new one is abandoned.</summary>
        public string PreviousEntryKey
        {
            get { return (string)ViewState["PreviousEntryKey"] ?? ""; }
            set { ViewState["PreviousEntryKey"] = value ?? ""; }
        }

        /// <summary>The record was changed and not saved yet.</summary>
        public bool Dirty
        {
            get { return ViewState["Dirty"] != null && (bool)ViewState["Dirty"]; }
            set { ViewState["Dirty"] = value; }
        }

        /// <summary>This request switched to another tab.</summary>
        public bool IsWindowSwitch
        {
            get { return m_IsWindowSwitch; }
        }

        public MaxWindowTab CurrentTab
        {
            get { return WindowTabs == null ? null : WindowTabs.SelectedTab; }
        }

        /// <summary>The name this dialog window's records are kept under in the session: its page and the key it was opened with.</summary>
        protected string DialogStateKey
        {
            get { return Request.Path + "?" + (Request.QueryString["key"] ?? ""); }
        }

        /// <summary>The tabs' data of this dialog (control key to value), kept across tab switches.</summary>
        public Hashtable MainContentDataStorage
        {
            get
            {
                string name = "__TabDialogData_" + DialogStateKey;
                Hashtable data = Session[name] as Hashtable;
                if (data == null)
                {
                    data = new Hashtable();
                    Session[name] = data;
                }
                return data;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            Control container = (Control)Form ?? this;
            if (Toolbar == null)
            {
                Toolbar = new PlaceHolder();
                Toolbar.ID = "Toolbar";
                container.Controls.Add(Toolbar);
            }
            if (WindowTabs == null)
            {
                WindowTabs = new MaxWindowTabs();
                WindowTabs.ID = "WindowTabs";
                container.Controls.Add(WindowTabs);
            }
            if (TabContent == null)
            {
                TabContent = new PlaceHolder();
                TabContent.ID = "TabContent";
                container.Controls.Add(TabContent);
            }
            if (ActionsFooter == null)
            {
                ActionsFooter = new MaxActionsFooter();
                ActionsFooter.ID = "ActionsFooter";
                container.Controls.Add(ActionsFooter);
            }
            if (hidSelectedValues == null)
            {
                hidSelectedValues = new HtmlInputHidden();
                hidSelectedValues.ID = "hidSelectedValues";
                container.Controls.Add(hidSelectedValues);
            }
            WindowTabs.TabClick += new MaxWindowTabs.TabClickEventHandler(WindowTabs_TabClick);
            ActionsFooter.ActionClick += new MaxActionsFooter.MaxActionEventHandler(ActionsFooter_ActionClick);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // A dialog that shows its "nothing selected" notice has no record for a tab to show.
            Control nothingSelected = FindControl("panelNothingSelected");
            if (Content == null && (nothingSelected == null || !nothingSelected.Visible))
                LoadContent();
        }

        /// <summary>Loads the content control of the selected tab.</summary>
        /// <summary>Adds the portal's custom actions (config/CustomActions.xml) to the dialog's action menu.</summary>
        protected void LoadCustomActions(string menuListId)
        {
            MaxPage.LoadCustomActionsInto(this, menuListId);
        }

        protected virtual void LoadContent()
        {
            MaxWindowTab tab = CurrentTab;
            if (tab == null || tab.ContentUrl.Length == 0)
                return;
            TabContent.Controls.Clear();
            Control control = LoadControl(tab.ContentUrl);   // a tab may be a plain user control (the External case notes)
            control.ID = "Content";
            Content = control as MaxContentControl;
            if (Content != null)
                Content.TabDialog = this;
            TabContent.Controls.Add(control);
        }

        private void WindowTabs_TabClick(object sender, string newContentUrl)
        {
            if (Content is MaxGlobalEditContentControl)
                Content.SaveData();
            m_IsWindowSwitch = true;
            Content = null;
            LoadContent();
            if (Content != null)
                Content.RefreshContent();
            OnWindowTabClick();
        }

        /// <summary>Runs after the dialog switched to another tab.</summary>
        protected virtual void OnWindowTabClick()
        {
            EnableToolbarButtons();
        }

        private bool ActionsFooter_ActionClick(object sender, MaxActionEventArgs args)
        {
            return OnActionClick(args);
        }

        /// <summary>
        /// Carries out a footer action on the content: Edit and Add start editing (the content sees the mode it lays
        /// itself out for; a refused Edit keeps the mode it had), Save and OK
        /// keep editing when the content fails to save and otherwise return to viewing, Cancel
        /// returns to viewing, Close closes the dialog; the others go to the content as they are.
        /// </summary>
        protected virtual bool OnActionClick(MaxActionEventArgs args)
        {
            bool result = true;
            switch (args.ActionButton)
            {
                case MaxActionEnum.Close:
                    Close();
                    return true;
                case MaxActionEnum.Edit:
                    MaxTabbedDialogMode before = Mode;
                    Mode = MaxTabbedDialogMode.Edit;
                    if (Content != null)
                        result = Content.DoAction(args.ActionButton);
                    if (!result)
                        Mode = before;
                    break;
                case MaxActionEnum.Add:
                    Mode = MaxTabbedDialogMode.New;
                    if (Content != null)
                        result = Content.DoAction(args.ActionButton);
                    break;
                case MaxActionEnum.Save:
                case MaxActionEnum.OK:
                    if (Content != null)
                        result = Content.DoAction(args.ActionButton);
                    if (result)
                    {
                        Mode = MaxTabbedDialogMode.View;
                        Dirty = false;
                    }
                    break;
                case MaxActionEnum.Cancel:
                    if (Content != null)
                        result = Content.DoAction(args.ActionButton);
                    Mode = MaxTabbedDialogMode.View;
                    Dirty = false;
                    break;
                default:
                    if (Content != null)
                        result = Content.DoAction(args.ActionButton);
                    break;
            }
            EnableToolbarButtons();
            return result;
        }

        /// <summary>Enables the toolbar buttons; dialogs override it to follow their record.</summary>
        public virtual void EnableToolbarButtons()
        {
            RaiseAfterEnableToolbar(true);
        }

        protected void RaiseAfterEnableToolbar(bool doEnable)
        {
            if (OnAfterEnableToolbar != null)
                OnAfterEnableToolbar(doEnable);
        }

        /// <summary>The content changed: the dialog is dirty and its toolbar follows.</summary>
        public virtual void ContentUpdated()
        {
            Dirty = true;
            EnableToolbarButtons();
        }

        /// <summary>Has the current tab keep its data (see MaxContentControl.SaveData).</summary>
        public bool SaveContentData()
        {
            return Content == null || Content.SaveData();
        }

        /// <summary>Makes the content's inputs read-only unless the dialog is adding or editing.</summary>
        protected void DisableControls()
        {
            if (Content != null)
                SetInputsEnabled(Content, Mode == MaxTabbedDialogMode.New || Mode == MaxTabbedDialogMode.Edit || Mode == MaxTabbedDialogMode.Global);
        }

        private static void SetInputsEnabled(Control control, bool enabled)
        {
            foreach (Control child in control.Controls)
            {
                if (child is TextBox || child is ListControl || child is CheckBox)
                    ((WebControl)child).Enabled = enabled;
                else if (child is HtmlInputControl || child is HtmlSelect || child is HtmlTextArea)
                    ((HtmlControl)child).Disabled = !enabled;
                SetInputsEnabled(child, enabled);
            }
        }

        /// <summary>Closes the dialog window.</summary>
        public void Close()
        {
            ClientScript.RegisterStartupScript(typeof(MaxTabbedDialog), "close", "window.close();", true);
        }

        /// <summary>Adds a record to the list the dialog steps through (up and down).</summary>
        public void AddEntryToList(string key)
        {
            ArrayList list = Session[SessionVars.CurrentKeyListObject] as ArrayList;
            if (list == null)
            {
                list = new ArrayList();
                Session[SessionVars.CurrentKeyListObject] = list;
            }
            if (!string.IsNullOrEmpty(key) && !list.Contains(key))
                list.Add(key);
        }

        /// <summary>Notes an error of the dialog in the trace and in the session's last error.</summary>
        protected void LogError(string message, Exception ex)
        {
            Trace.Warn("MaxTabbedDialog", message, ex);
            Session[SessionVars.LastError] = ex;
        }

        public virtual UdfDefinitionList SystemUDFs { get; set; }

        public virtual UdfDefinitionList RegularUDFs { get; set; }

        public void EnableEditButton() { ActionsFooter.EnableButton(MaxActionEnum.Edit, true); }
        public void DisableEditButton() { ActionsFooter.EnableButton(MaxActionEnum.Edit, false); }
        public void EnableAddButton() { ActionsFooter.EnableButton(MaxActionEnum.Add, true); }
        public void DisableAddButton() { ActionsFooter.EnableButton(MaxActionEnum.Add, false); }
        public void EnableDeleteButton() { ActionsFooter.EnableButton(MaxActionEnum.Delete, true); }
        public void DisableDeleteButton() { ActionsFooter.EnableButton(MaxActionEnum.Delete, false); }
        public void EnableSaveButton() { ActionsFooter.EnableButton(MaxActionEnum.Save, true); ActionsFooter.EnableButton(MaxActionEnum.OK, true); }
        public void DisableSaveButton() { ActionsFooter.EnableButton(MaxActionEnum.Save, false); ActionsFooter.EnableButton(MaxActionEnum.OK, false); }
        public void EnableDownloadButton() { ActionsFooter.EnableButton(MaxActionEnum.Download, true); }
        public void DisableDownloadButton() { ActionsFooter.EnableButton(MaxActionEnum.Download, false); }
        public void ShowDownloadButton() { ActionsFooter.ShowButton(MaxActionEnum.Download, true); }
        public void HideDownloadButton() { ActionsFooter.ShowButton(MaxActionEnum.Download, false); }

        public void SetSaveButtonOnClick(string script) { ActionsFooter.SetOnClick(MaxActionEnum.Save, script); ActionsFooter.SetOnClick(MaxActionEnum.OK, script); }
        public void SetEditButtonOnClick(string script) { ActionsFooter.SetOnClick(MaxActionEnum.Edit, script); }
        public void SetAddButtonOnClick(string script) { ActionsFooter.SetOnClick(MaxActionEnum.Add, script); }

        /// <summary>The close button runs the script; with "save" the close is a save of the dialog.</summary>
        public void SetCloseButtonOnClick(string script, string action)
        {
            ActionsFooter.SetOnClick(MaxActionEnum.Close, script);
        }

        public void ClearSaveButtonOnClick() { SetSaveButtonOnClick(""); }
        public void ClearEditButtonOnClick() { SetEditButtonOnClick(""); }
        public void ClearAddButtonOnClick() { SetAddButtonOnClick(""); }
        public void ClearCloseButtonOnClick() { ActionsFooter.SetOnClick(MaxActionEnum.Close, ""); }

        /// <summary>A click on Save greys out the footer's Close button until the page is back.</summary>
        public void DisableCloseButtonOnSaveClick()
        {
            string disable = "var c = document.getElementById('" + ActionsFooter.ClientID + "_" + (int)MaxActionEnum.Close + "'); if (c) c.disabled = true;";
            ActionsFooter.SetOnClick(MaxActionEnum.Save, disable);
        }

        /// <summary>The script that posts the dialog back as a click on Save.</summary>
        public string SaveButtonPostbackReference()
        {
            return ActionsFooter.GetSaveButtonPostbackReference();
        }
    }

    /// <summary>How a new address book entry is made in the entry dialog.</summary>
    public enum MaxTabbedAbDialogNewEntryMode
    {
        NotNew,
        NewEntry,
        NewCompany,
        NewIndividual,
        NewContact,
        NewChildContact,
        NewDefaultEntry,
        AutoSave
    }

    /// <summary>The address book entry dialog: the entry, its parent company and the portal partner.</summary>
    public partial class MaxTabbedAbDialog : MaxTabbedDialog
    {
        private AbEntryAccess m_AbEntryAccess;

        public AbEntry CurrentEntry
        {
            get { return Session["__TabDialogAbEntry_" + DialogStateKey] as AbEntry; }
            set { Session["__TabDialogAbEntry_" + DialogStateKey] = value; if (value != null && value.Key != null) CurrentEntryKey = value.Key; }
        }

        /// <summary>The company of the current contact (SetParentEntry reads it).</summary>
        public AbEntry ParentEntry { get; set; }

        public string ContactParentKey
        {
            get { return (string)ViewState["ContactParentKey"]; }
            set { ViewState["ContactParentKey"] = value; }
        }

        public string PartnerKey
        {
            get { return (string)ViewState["PartnerKey"]; }
            set { ViewState["PartnerKey"] = value; }
        }

        public string PartnerParentKey
        {
            get { return (string)ViewState["PartnerParentKey"]; }
            set { ViewState["PartnerParentKey"] = value; }
        }

        public MaxTabbedAbDialogNewEntryMode CurrentNewEntryMode
        {
            get { return ViewState["CurrentNewEntryMode"] == null ? MaxTabbedAbDialogNewEntryMode.NotNew : (MaxTabbedAbDialogNewEntryMode)ViewState["CurrentNewEntryMode"]; }
            set { ViewState["CurrentNewEntryMode"] = value; }
        }

        public AbEntryAccess abEntryAccess
        {
            get { return m_AbEntryAccess ?? (m_AbEntryAccess = Master.CreateAbEntryAccess(LoginString)); }
            set { m_AbEntryAccess = value; }
        }

        public AbEntry ReadEntry(string key)
        {
            AbEntryList list = abEntryAccess.ReadList(MxSearchString.MakeKEY(key), 1);
            if (list.Count == 0)
                throw new UnavailableEntryException();
            return list[0];
        }

        /// <summary>The parent company of the current entry when it is a contact, else none.</summary>
        protected void SetParentEntry()
        {
            Contact contact = CurrentEntry as Contact;
            ParentEntry = null;
            if (contact != null && !string.IsNullOrEmpty(contact.ParentKey.Value))
                ParentEntry = Valraria.Web.MaxData.getEntryByKey(abEntryAccess, contact.ParentKey.Value);
            else if (CurrentEntry is Company)
                ParentEntry = CurrentEntry;
        }

        /// <summary>Makes a new entry of the kind the mode names (a contact under ContactParentKey) the current one.</summary>
        public void PrepareNewAbEntry(MaxTabbedAbDialogNewEntryMode mode)
        {
            CurrentNewEntryMode = mode;
            PrepareNewAbEntry();
        }

        public void PrepareNewAbEntry()
        {
            AbEntry entry;
            switch (CurrentNewEntryMode)
            {
                case MaxTabbedAbDialogNewEntryMode.NewCompany: entry = new Company(); break;
                case MaxTabbedAbDialogNewEntryMode.NewIndividual: entry = new Individual(); break;
                case MaxTabbedAbDialogNewEntryMode.NewDefaultEntry: entry = new DefaultEntry(); break;
                default:
                    Contact contact = new Contact();
                    if (!string.IsNullOrEmpty(ContactParentKey))
                        contact.ParentKey.Value = ContactParentKey;
                    entry = contact;
                    break;
            }
            Session["__TabDialogAbEntry_" + DialogStateKey] = entry;
            Mode = MaxTabbedDialogMode.New;
        }
    }

    /// <summary>How a new case is made in the case dialog.</summary>
    public enum MaxTabbedCaseDialogNewEntryMode
    {
        None,
        Default,
        Reading,
        Insertion,
        CreateNew,
        CreateNewFromOpp,
        FromContact
    }

    /// <summary>The customer service case dialog.</summary>
    public partial class MaxTabbedCaseDialog : MaxTabbedDialog
    {
        private CSCaseAccess m_CSCaseAccess;

        public CSCase CurrentEntry
        {
            get { return Session["__TabDialogCase_" + DialogStateKey] as CSCase; }
            set { Session["__TabDialogCase_" + DialogStateKey] = value; if (value != null && value.Key != null) CurrentEntryKey = value.Key; }
        }

        public MaxTabbedCaseDialogNewEntryMode CurrentNewEntryMode
        {
            get { return ViewState["CurrentNewEntryMode"] == null ? MaxTabbedCaseDialogNewEntryMode.None : (MaxTabbedCaseDialogNewEntryMode)ViewState["CurrentNewEntryMode"]; }
            set { ViewState["CurrentNewEntryMode"] = value; }
        }

        /// <summary>The contact a new case is for (the contact of its parent case).</summary>
        public string ParentContactKey
        {
            get { return (string)ViewState["ParentContactKey"]; }
            set { ViewState["ParentContactKey"] = value; }
        }

        public CSCaseAccess cscaseAccess
        {
            get { return m_CSCaseAccess ?? (m_CSCaseAccess = Master.CreateCSCaseAccess(LoginString)); }
            set { m_CSCaseAccess = value; }
        }

        public CSCase ReadEntry(string key)
        {
            CSCaseList list = cscaseAccess.ReadList(MxSearchString.MakeKEY(key), 1);
            if (list.Count == 0)
                throw new UnavailableEntryException();
            return list[0];
        }

    }

    /// <summary>The opportunity dialog.</summary>
    public partial class MaxTabbedOpportunityDialog : MaxTabbedDialog
    {
        private OpportunityAccess m_OpportunityAccess;

        /// <summary>The competitors and partners chosen for the opportunity (entry keys).</summary>
        public partial class CompetitorsPartners
        {
            public ArrayList Competitors = new ArrayList();
            public ArrayList Partners = new ArrayList();
        }

        public Opportunity CurrentEntry
        {
            get { return Session["__TabDialogOpp_" + DialogStateKey] as Opportunity; }
            set { Session["__TabDialogOpp_" + DialogStateKey] = value; if (value != null && value.Key != null) CurrentEntryKey = value.Key; }
        }

        public CompetitorsPartners CompetitorsPartnersStorage
        {
            get
            {
                string name = "__TabDialogCompetitorsPartners_" + DialogStateKey;
                CompetitorsPartners storage = Session[name] as CompetitorsPartners;
                if (storage == null)
                {
                    storage = new CompetitorsPartners();
                    Session[name] = storage;
                }
                return storage;
            }
        }

        /// <summary>The contact the opportunity is for, under its company.</summary>
        public string ParentContactKey
        {
            get { return (string)ViewState["ParentContactKey"]; }
            set { ViewState["ParentContactKey"] = value; }
        }

        public OpportunityAccess oppAccess
        {
            get { return m_OpportunityAccess ?? (m_OpportunityAccess = Master.CreateOpportunityAccess(LoginString)); }
            set { m_OpportunityAccess = value; }
        }

        /// <summary>
        /// With a sales strategy that has steps, the opportunity's stage follows the strategy and
        /// cannot be changed by hand; without steps it can.
        /// </summary>
        public void AdjustFieldModifiability(string strategyKey)
        {
            Opportunity opportunity = CurrentEntry;
            if (opportunity == null)
                return;
            bool hasSteps = !string.IsNullOrEmpty(strategyKey) && oppAccess.ReadOpportunityStepCount(strategyKey) > 0;
            opportunity.ProbabilityClosing.Modifiable = !hasSteps;
        }

        public Opportunity ReadEntry(string key)
        {
            OpportunityList list = oppAccess.ReadList(MxSearchString.MakeKEY(key), 1);
            if (list.Count == 0)
                throw new UnavailableEntryException();
            return list[0];
        }
    }

    /// <summary>The campaign dialog.</summary>
    public partial class MaxTabbedCampaignDialog : MaxTabbedDialog
    {
        private CampaignAccess m_CampaignAccess;

        public Campaign CurrentEntry
        {
            get { return Session["__TabDialogCampaign_" + DialogStateKey] as Campaign; }
            set { Session["__TabDialogCampaign_" + DialogStateKey] = value; if (value != null && value.Key != null) CurrentEntryKey = value.Key; }
        }

        public CampaignAccess campAccess
        {
            get { return m_CampaignAccess ?? (m_CampaignAccess = Master.CreateCampaignAccess(LoginString)); }
            set { m_CampaignAccess = value; }
        }
    }

    /// <summary>The appointment dialog.</summary>
    public partial class MaxTabbedAppointmentDialog : MaxTabbedDialog
    {
        /// <summary>Where the dialog was opened from.</summary>
        public enum AppointmentDialogCallSource { Content, Company, Contact, Opportunity, Case, Campaign, Hotlist, Calendar, Email }

        public enum AppointmentDialogMode { New, Edit }

        private AppointmentAccess m_ApptAccess;
        private OpportunityAccess m_OppAccess;
        private CSCaseAccess m_CscAccess;
        private CampaignAccess m_CampAccess;
        private Valraria.Data.UserAccess m_UserAccess;

        /// <summary>
        /// The appointment the dialog works on, kept in the session; opened for editing, the stored appointment of
        /// CurrentEntryKey until the dialog holds it.
        /// </summary>
        public Appointment CurrentEntry
        {
            get
            {
                Appointment entry = Session[SessionVars.CurrentAppointment] as Appointment;
                if (AppointmentMode == AppointmentDialogMode.Edit && CurrentEntryKey.Length > 0 && (entry == null || entry.Key != CurrentEntryKey))
                {
                    AppointmentList list = ApptAccess.ReadListSpecial(CurrentEntryKey, "", "", "", "", false, 1);
                    if (list.Count == 0)
                        throw new UnavailableEntryException();
                    Session[SessionVars.CurrentAppointment] = entry = list[0];
                }
                return entry;
            }
            set { Session[SessionVars.CurrentAppointment] = value; if (value != null && value.Key != null) CurrentEntryKey = value.Key; }
        }

        public AppointmentDialogMode AppointmentMode
        {
            get { return ViewState["AppointmentMode"] == null ? AppointmentDialogMode.New : (AppointmentDialogMode)ViewState["AppointmentMode"]; }
            set { ViewState["AppointmentMode"] = value; }
        }

        public AppointmentDialogCallSource CallSource
        {
            get { return ViewState["CallSource"] == null ? AppointmentDialogCallSource.Content : (AppointmentDialogCallSource)ViewState["CallSource"]; }
            set { ViewState["CallSource"] = value; }
        }

        /// <summary>The dialog's name in the tab file.</summary>
        protected string DialogId = "appt";

        /// <summary>The appointment is opened from an activities list.</summary>
        public bool IsForActivities
        {
            get { return ViewState["IsForActivities"] != null && (bool)ViewState["IsForActivities"]; }
            set { ViewState["IsForActivities"] = value; }
        }

        /// <summary>The user whose calendar the appointment is in.</summary>
        public Valraria.Data.User CurrentCalendarUser
        {
            get { return Session["__TabDialogCalendarUser"] as Valraria.Data.User; }
            set { Session["__TabDialogCalendarUser"] = value; }
        }

        public AppointmentAccess ApptAccess
        {
            get { return m_ApptAccess ?? (m_ApptAccess = Master.CreateAppointmentAccess(LoginString)); }
        }

        public OpportunityAccess OppAccess
        {
            get { return m_OppAccess ?? (m_OppAccess = Master.CreateOpportunityAccess(LoginString)); }
        }

        public CSCaseAccess CscAccess
        {
            get { return m_CscAccess ?? (m_CscAccess = Master.CreateCSCaseAccess(LoginString)); }
        }

        public CampaignAccess CampAccess
        {
            get { return m_CampAccess ?? (m_CampAccess = Master.CreateCampaignAccess(LoginString)); }
        }

        public Valraria.Data.UserAccess userAccess
        {
            get { return m_UserAccess ?? (m_UserAccess = Master.CreateUserAccess(LoginString)); }
        }
    }

    /// <summary>
    /// The global edit dialog of address book entries: its tabs gather the changes
    /// (MainContentDataStorage, control ID to value) that are then applied to many entries.
    /// </summary>
    public partial class MaxTabbedAbGlobalEditDialog : MaxTabbedDialog
    {
        /// <summary>The entry the dialog was opened on (its tabs show its fields).</summary>
        public AbEntry CurrentEntry
        {
            get { return Session["__TabDialogGlobalEditEntry_" + DialogStateKey] as AbEntry; }
            set { Session["__TabDialogGlobalEditEntry_" + DialogStateKey] = value; if (value != null && value.Key != null) CurrentEntryKey = value.Key; }
        }

        /// <summary>The tabs cannot be switched while a tab is being edited.</summary>
        public bool DisableTabsOnEdit = true;

        /// <summary>Reads the stored value of a control of the tabs (by its ID); value keeps what it had when there is none.</summary>
        public void ReadCtrlValue(string controlId, ref string value)
        {
            object stored = MainContentDataStorage[controlId];
            if (stored != null)
                value = stored.ToString();
        }

        /// <summary>Reads the stored value of a control of the tabs (by its ID), or the default.</summary>
        public void ReadCtrlValue(string controlId, ref string value, string defaultValue)
        {
            object stored = MainContentDataStorage[controlId];
            value = stored != null ? stored.ToString() : defaultValue;
        }
    }
}
