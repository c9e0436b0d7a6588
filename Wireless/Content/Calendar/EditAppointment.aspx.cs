/*
 * Runs a mobile page that creates a new appointment or edits an existing one for the signed-in
 * user. Page_Load reads the request's "key" value: an appointment key that loads switches the page
 * into edit mode, and any other key is kept as the record a new appointment will be linked to. On
 * the first request DisplayForm fills the panel controls from the appointment and describes who it
 * is with. On postback ManageActions looks for the OK or Cancel button among the posted fields. OK
 * runs SaveInput, which validates, copies the controls into the appointment, inserts or updates it
 * and redirects to its details page, while Cancel returns to the stored referrer.
 */
using System;
using System.Web;
using System.Collections;
using System.ComponentModel;
using System.Web.UI.MobileControls;
using Valraria.Data;
using RenvaZa;

namespace Valraria.Wireless.Content.Calendar 
{
    public partial class EditAppointment : System.Web.UI.MobileControls.MobilePage, System.Web.SessionState.IRequiresSessionState  
    {
        private Valraria.Data.OptionAccess optAccess;
        private Valraria.Data.AbEntryAccess abEntryAccess;
        private Valraria.Data.CSCaseAccess csCaseAccess;
        private Valraria.Data.OpportunityAccess oppAccess;
        private Valraria.Data.AppointmentAccess apptAccess;
        private Valraria.Data.AddressBookMaster abMaster;
        private string LoginString;
        private Valraria.Wireless.PanelControls.Appointment.PanelControls pcs;
        /// <summary>
        /// Appointment being worked on. For a new appointment it is an empty Appointment made by
        /// PrefillEmailReminder on the first request, and on postback it stays null until
        /// ValidateInput builds one.
        /// </summary>
        private Valraria.Data.Appointment CurrentAppt;
        private Valraria.Data.User CurrentUser;
        private StrResourceMgr m_StrMgr;
        /// <summary>
        /// Key read from the request; null when reading it throws or when it named an appointment
        /// that could not be loaded. In new mode a non-null key is the record the appointment will
        /// be linked to.
        /// </summary>
        private Encodable CurrentKey;
        /// <summary>
        /// Session slot holding the path and query of the page that opened this form, read back
        /// when Cancel is pressed.
        /// </summary>
        private const string BackUrl = "EditApptBackUrl";

        //localized strings coming from resource file
        protected string interfaceStringNewAppt = "";
        protected string interfaceStringDate = "";
        protected string interfaceStringFrom = "";
        protected string interfaceStringUntil = "";
        protected string interfaceStringLocation = "";
        protected string interfaceStringResources = "";
        protected string interfaceStringPriorToAppt = "";
        protected string interfaceStringSubj = "";
        protected string interfaceStringNote = "";
        protected string interfaceStringPriority = "";
        protected string interfaceStringCompleted = "";
        protected string interfaceStringPrivate = "";
        protected string interfaceStringOk = "";
        protected string interfaceStringCancel = "";

        /// <summary>
        /// Becomes false only when Page_Load loads an existing appointment; it chooses the header
        /// text, whether the form is prefilled, and Insert versus Update when saving.
        /// </summary>
        bool NewAppointmentMode = true;
        /// <summary>
        /// Previous page name from BackLinkManagement; when it is "blCalApptDetails", saving clears
        /// the back-link substitution before going to the details page.
        /// </summary>
        string blLastPage = "";

        //localize strings coming from resource file
        private void SetInterfaceStrings()
        {
            // accessing resource manager object from session
            m_StrMgr = (StrResourceMgr)Session["StringResourceMgr"];

            // set up interface strings
            interfaceStringNewAppt = m_StrMgr.GetString(-1, "GEN_CAL_NEW_APPT");
            interfaceStringDate = m_StrMgr.GetString(-1, "GEN_CAL_DATE");
            interfaceStringFrom = m_StrMgr.GetString(-1, "GEN_CAL_FROM");
            interfaceStringUntil = m_StrMgr.GetString(-1, "GEN_CAL_UNTIL");
            interfaceStringLocation = m_StrMgr.GetString(-1, "GEN_CAL_LOCATION");
            interfaceStringResources = m_StrMgr.GetString(-1, "GEN_CAL_RESOURCES");
            interfaceStringPriorToAppt = m_StrMgr.GetString(-1, "GEN_CAL_PRIOR_TO_APPT");
            interfaceStringSubj = m_StrMgr.GetString(-1, "GEN_CAL_SUBJ");
            interfaceStringNote = m_StrMgr.GetString(-1, "GEN_CAL_NOTE");
            interfaceStringPriority = m_StrMgr.GetString(-1, "GEN_CAL_PRIORITY");
            interfaceStringCompleted = m_StrMgr.GetString(-1, "GEN_CAL_COMPLETED");
            interfaceStringPrivate = m_StrMgr.GetString(-1, "GEN_CAL_PRIVATE");
            interfaceStringOk = m_StrMgr.GetString(-1, "GEN_TXT_OK");
            interfaceStringCancel = m_StrMgr.GetString(-1, "GEN_TXT_CANCEL");
            // DataBind comes after every assignment so that binding expressions reading these
            // fields get the localized text rather than the empty defaults.
            DataBind();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The object returned by CheckAccess serves as the factory for the data-access objects
            // below, which all share one login string.
            abMaster = (AddressBookMaster)SessionManagement.CheckAccess(this);
            // Strings load on every request, postbacks included, because m_StrMgr is also needed
            // for the header text and the validation messages.
            SetInterfaceStrings();
            blLastPage = BackLinkManagement.GetLastPage(this);
            BackLinkManagement.SetSubst(this);
            LoginString = SessionManagement.LoginString(this);

            optAccess = abMaster.CreateOptionAccess(LoginString);
            apptAccess = abMaster.CreateAppointmentAccess(LoginString);
            abEntryAccess = abMaster.CreateAbEntryAccess(LoginString);
            csCaseAccess = abMaster.CreateCSCaseAccess(LoginString);
            oppAccess = abMaster.CreateOpportunityAccess(LoginString);

            CurrentUser = SessionManagement.CurrentUser(this);
            try
            {
                // An exception anywhere in this block is swallowed, leaving new-appointment mode;
                // if the Encodable itself could not be built, CurrentKey stays null.
                CurrentKey = new Encodable(this, "key");
                if (ObjectType.GetObjectType(CurrentKey.Value) == ObjectType.Appointment)
                {
                    // This can return null when the key is empty or the lookup fails; the page
                    // then stays in new-appointment mode, as a personal appointment, since the
                    // key is no entry's.
                    CurrentAppt = GetAppointmentByKey(CurrentKey.Value);
                    NewAppointmentMode = (CurrentAppt == null);
                    if (CurrentAppt == null)
                        CurrentKey = null;
                }
            }
            catch { }

            if (CurrentKey != null)
            {
                // Only a key that survived the lookup is registered in the session table; an
                // appointment key that failed to load was set to null above.
                MaxData.AddKeyToSessionHashTable(this, CurrentKey.Value);
            }

            // The panel controls wrap detailsApptPanel and are rebuilt on every request, so later
            // methods reach the form's controls only through pcs.
            pcs = new Valraria.Wireless.PanelControls.Appointment.PanelControls(detailsApptPanel);

            if (NewAppointmentMode)
                pcs.Header.Text = m_StrMgr.GetString(-1, "GEN_APPT_EDIT_NEW_APPT");
            else
                pcs.Header.Text = m_StrMgr.GetString(-1, "GEN_APPT_EDIT_MODIFY_APPT");

            // The first request fills the form; a postback only reacts to the pressed button,
            // since the controls already hold the posted values.
            if (!IsPostBack)
            {
                DisplayForm();
            }
            else
            {
                ManageActions();
            }
        }

        /// <summary>
        /// Runs only on the first request. Order matters: PrefillLists fills the lists before
        /// PrefillForm selects items in them, and PrefillEmailReminder gives a new appointment an
        /// empty Appointment before SetParentLabel reads its entry keys.
        /// </summary>
        private void DisplayForm()
        {
            //--
            // Save the calling url in session variable
            if (Request != null && Request.UrlReferrer != null)
            {
                // The referrer is stored only on the first request, because on postback it would
                // point to this page itself; Cancel returns to this stored address, or without a
                // referrer to the portal's navigation page.
                Session.Add(BackUrl, Request.UrlReferrer.PathAndQuery);
            }

            //--
            // Prefill the form:
            pcs.PrefillLists(apptAccess, optAccess, CurrentUser.Calendar.IntervalMinutes.Value, m_StrMgr);
            pcs.Activity.Cols = 20;
            pcs.Note.Cols = 20;

            // Only an existing appointment has stored values to select and a group or recurrence
            // warning to show.
            if (!NewAppointmentMode)
            {
                PrefillForm() ;
                SetWarningLabel();
            }
           
           
            PrefillEmailReminder();
            SetParentLabel();

            // For the flagged browsers an empty, unselected item goes first in the resource list,
            // moving the real resources down one place; SaveInput adds only selected items, so it
            // has no effect unless picked.
            if (Convert.ToBoolean(Session["__IsSafari__"]) || Convert.ToBoolean(Session["__IsOpera__"]) || Convert.ToBoolean(Session["__IsAndroid__"]))
            {
                MobileListItem mla=new MobileListItem("");
                pcs.Resources.Items.Insert(0,mla);
                pcs.Resources.Items[0].Selected=false;
            }
        }

        /// <summary>
        /// Sets the reminder checkbox, amount and unit from CurrentAppt, which for a new
        /// appointment is a freshly created Appointment with its default values.
        /// </summary>
        private void PrefillEmailReminder()
        {
            int iLeadEmailMinutes;

            if (NewAppointmentMode) CurrentAppt = new Appointment();


            if (0 < pcs.EmailReminder.Items.Count)
            {
                // Only the first item of the reminder list is used; it is checked when Email is 1.
                pcs.EmailReminder.Items[0].Selected = ((1 == CurrentAppt.Email.Value) ? true : false);
            }

            iLeadEmailMinutes = CurrentAppt.LeadEmailMinutes.Value;

            pcs.EmailReminderValue.Text = iLeadEmailMinutes.ToString();

            MobileListItem mobileItem = null;
            // The unit whose value matches GetUnitType for the raw minute count is selected, and
            // that value is then used as the number of minutes per unit.
            foreach (MobileListItem item in pcs.EmailReminderUnit.Items) 
            {
                if (item.Value == MaxData.GetUnitType(pcs.EmailReminderValue.Text))
                {
                    mobileItem = item;
                    break;
                }
            }
            if (mobileItem != null)
            {
                mobileItem.Selected = true;
                // The divisor is computed before the text is overwritten, so it still sees raw
                // minutes; if the matched unit's value were 60 and the lead time 120, the box
                // would show 2. With no matching unit the box keeps the raw minutes.
                pcs.EmailReminderValue.Text = ((CurrentAppt.LeadEmailMinutes.Value) / Convert.ToInt32(MaxData.GetUnitType(pcs.EmailReminderValue.Text))).ToString();
            }
        }

        /// <summary>
        /// Fill the form with the current appointment's information and select the
        /// matching values in the lists
        /// </summary>
        private void PrefillForm()
        {
            
            // The date and the two time parts are parsed separately: the date drives the year,
            // month and day lists, and each time drives its hour, minute and AM/PM lists.
            DateTime dtApptDateTime = DateTime.Parse(CurrentAppt.DateTime.DateValue);
            DateTime dtApptDateTimeTimeValue = DateTime.Parse(CurrentAppt.DateTime.TimeValue);
            DateTime dtApptEndDateTimeTimeValue = DateTime.Parse(CurrentAppt.EndDateTime.TimeValue);

            // The flag is 1 for hours 12 to 23 and selects the second AM/PM item; the hour is then
            // reduced to the range 0 to 11.
            int iApptAM = dtApptDateTimeTimeValue.Hour > 11 ? 1 : 0;
            int iApptEndAM = dtApptEndDateTimeTimeValue.Hour > 11 ? 1 : 0;

            int iApptTimeH = iApptAM == 1 
                ? dtApptDateTimeTimeValue.Hour - 12
                : dtApptDateTimeTimeValue.Hour;

            int iApptEndTimeH = iApptEndAM == 1 
                ? dtApptEndDateTimeTimeValue.Hour - 12
                : dtApptEndDateTimeTimeValue.Hour;
           
            // The year list starts at 2000 with one entry per year, so 2013 selects index 13. A
            // year outside the list is appended to it and selected.
            if(!(dtApptDateTime.Year >= 2000 && dtApptDateTime.Year - 2000 < pcs.DateYear.Items.Count))
            {
                pcs.DateYear.Items.Add((dtApptDateTime.Year - 2000).ToString(m_StrMgr.GetString(-1, "GEN_STR_FROMAT_00")));
                pcs.DateYear.SelectedIndex = pcs.DateYear.Items.Count - 1;
            }
            else
                pcs.DateYear.SelectedIndex = (dtApptDateTime.Year) - 2000;
            // Month and day lists start at 1, so April 5 selects month index 3 and day index 4.
            pcs.DateMonth.SelectedIndex = dtApptDateTime.Month-1;
            pcs.DateDay.SelectedIndex = dtApptDateTime.Day - 1;
            // Hour lists hold 1 to 12 at index 0 to 11, so a reduced hour of 0 (midnight or noon)
            // selects index 11; for example 14:30 gives hour 2, index 1, minute index 30 and the
            // second AM/PM item.
            pcs.FromHour.SelectedIndex = iApptTimeH == 0 ? 11 : iApptTimeH-1;
            pcs.UntilHour.SelectedIndex = iApptEndTimeH == 0 ? 11 : iApptEndTimeH-1;
            // The minute value is used directly as the list position.
            pcs.FromMinute.SelectedIndex = dtApptDateTimeTimeValue.Minute;
            pcs.UntilMinute.SelectedIndex = dtApptEndDateTimeTimeValue.Minute;
            pcs.FromAmPm.SelectedIndex = iApptAM == 1 ? 1 : 0;
            pcs.UntilAmPm.SelectedIndex = iApptEndAM == 1 ? 1 : 0;

            // Location
            // Value for "" is "No Location"
            string strLocValue = "";
            if (CurrentAppt.Locations.Count > 0)
            {
                // A first location whose runtime type is AppMember holds a key and selects the
                // list item with that value; any other entry is cast to string as a free-text
                // location.
                if (0 == CurrentAppt.Locations.Item(0).GetType().ToString().CompareTo("Valraria.Data.AppMember"))
                {
                    strLocValue = ((AppMember)CurrentAppt.Locations.Item(0)).Key;
                    foreach (MobileListItem mla in pcs.Location.Items)
                    {
                        if (mla.Value == strLocValue)
                        {
                            mla.Selected = true;
                            break;
                        }
                    }
                }
                else
                {
                    // If it is written to this string, it isn't a key. Therefore it is a "Other" location.
                    string sOtherLocation =(string)CurrentAppt.Locations.Item(0);
                    // The free-text location goes in at position 1 with the same text and value;
                    // SaveInput treats an item whose value equals its text as free text and stores
                    // it back as a string.
                    pcs.Location.Items.Insert(1,new MobileListItem(sOtherLocation, sOtherLocation));
                    pcs.Location.Items[1].Selected = true;
                }
            }

            // Resources
            if (CurrentAppt.Resources.Count > 0)
            {
                // Each list item is selected when any resource key of the appointment equals its
                // value, so several resources can be preselected.
                foreach (MobileListItem mla in pcs.Resources.Items)
                {
                    foreach (AppMember am in CurrentAppt.Resources)
                    {
                        if (mla.Value == am.Key)
                        {
                            mla.Selected = true;
                            break;
                        }
                    }
                }
            }

              pcs.Activity.TextValue = CurrentAppt.Text.Value;
              // The note is read through apptAccess by the appointment's key rather than from
              // CurrentAppt, and SaveInput writes it back the same way.
              pcs.Note.TextValue = apptAccess.GetDescription(CurrentAppt.Key);

            // Priority
            foreach (MobileListItem mla in pcs.Priority.Items)
            {
                // The first item whose value equals the stored priority is selected; with no match
                // the list selection is left as PrefillLists set it.
                if (mla.Value == CurrentAppt.Priority.Value)
                {
                    mla.Selected = true;
                    break;
                }
            }

            // Index 0 stands for a stored value of 1 and index 1 for anything else; Private uses
            // the same layout, and SaveInput reads both back by comparing the selected value with
            // "Yes".
            pcs.Completion.SelectedIndex = (CurrentAppt.Completed.Value == 1 ? 0 : 1);
            pcs.Private.SelectedIndex = (CurrentAppt.Private.Value == 1 ? 0 : 1);
        }

        /// <summary>
        /// A new appointment without a key, or an existing one with no entry keys, is labelled
        /// personal. Otherwise the governing key leads to case details, opportunity details or a
        /// list of entry names, and ParentLink gets its choices.
        /// </summary>
        private void SetParentLabel()
        {
            if ((CurrentKey == null && NewAppointmentMode) || (!NewAppointmentMode && (CurrentAppt.AbEntryKeys.Count == 0)))
            {
                pcs.ParentLabel.Text = m_StrMgr.GetString(-1, "GEN_APPT_EDIT_PERSONAL_APPT");
            }
            else
            {
                // set up the label to reflect the correct appt with who
                string strApptWithWho = m_StrMgr.GetString(-1, "GEN_APPT_EDIT_APPT_WITH");
                // insert the key of the entry or contact into the ab entry key list
                ArrayList strABKeys = CurrentAppt.AbEntryKeys;
                ArrayList listItems = new ArrayList();
                // For a new appointment the page's key is appended to the entry key list, so the
                // name loop below includes the record the page was opened for.
                if(CurrentKey != null && NewAppointmentMode)
                {
                    strABKeys.Add(CurrentKey.Value);
                }
               
                // CurrentKey is not null here: in new mode the first branch took the null case,
                // and edit mode only arises after a key was read.
                string strKey = CurrentKey.Value;


                // For an existing appointment a non-empty parent key replaces the appointment's
                // own key; with no parent, the appointment key falls through to the entry-name
                // list.
                if (!NewAppointmentMode) 
                {
                    if (!string.IsNullOrEmpty(CurrentAppt.ParentKey.Value))
                    {
                        strKey = CurrentAppt.ParentKey.Value;
                    }
                }

                if (strKey != null)
                {
                    //this subheading pertains only to Add/Append operations mentioned
                    //in the case of Cases - we add the Contact or we add the Account.
                    if (ObjectType.GetObjectType(strKey) == ObjectType.CSCase)
                    {
                        // The case branch fills only the case labels and leaves the contact list
                        // empty.
                        CSCaseAccess csCaseAccess = abMaster.CreateCSCaseAccess(LoginString);
                        CSCase thisCase = MaxData.getCSCaseByKey(csCaseAccess, strKey);

                        pcs.CSCaseContact.Visible = true;

                        //check if Contact is not linked to Case - when Creating activity directly on case
                        if (!string.IsNullOrEmpty(thisCase.ContactKey.Value))
                        {
                            // The contact text is tried in three steps: the case's own contact
                            // with its parent account's name, then the appointment's first entry
                            // key read as a contact, and finally the case's parent name if both
                            // lookups throw.
                            try
                            {
                                Valraria.Data.Contact thisContact = (Contact)MaxData.getEntryByKey(abEntryAccess, thisCase.ContactKey.Value);
                                Valraria.Data.AbEntry thisAccount = MaxData.getEntryByKey(abEntryAccess, thisContact.ParentKey.Value);
                                pcs.CSCaseContact.Text = thisContact.FullName + " - " + MaxData.getEntryName(thisAccount);
                            }
                            catch
                            {
                                //check if Contact is not linked to Case - when Creating activity on case against Contact
                                try
                                {
                                    Valraria.Data.Contact thisContact = (Contact)MaxData.getEntryByKey(abEntryAccess, CurrentAppt.AbEntryKeys[0].ToString());
                                    Valraria.Data.AbEntry thisAccount = MaxData.getEntryByKey(abEntryAccess, thisContact.ParentKey.Value);
                                    pcs.CSCaseContact.Text = thisContact.FullName + " - " + MaxData.getEntryName(thisAccount);
                                }
                                catch
                                {
                                    pcs.CSCaseContact.Text = thisCase.ParentName.Value;
                                }
                            }
                        }
                        else
                        {
                            pcs.CSCaseContact.Text = thisCase.ParentName.Value;
                        }

                        pcs.CSCaseLabel.Visible = true;
                        pcs.CSCaseLabel.Text = m_StrMgr.GetString(-1, "GEN_TXT_CASE_FOR");

                        pcs.CSCaseParent.Visible = true;
                        pcs.CSCaseParent.Text = MaxData.getEntryName(MaxData.getEntryByKey(abEntryAccess, thisCase.ParentKey));

                        pcs.CSCaseSubjectLabel.Visible = true;
                        pcs.CSCaseSubjectLabel.Text = m_StrMgr.GetString(-1, "GEN_TXT_CASE_SUBJECT");
                        pcs.CSCaseSubject.Visible = true;
                        pcs.CSCaseSubject.Text = thisCase.Subject.Value;
                        // The deadline rows appear only when the case has a deadline; text that
                        // DateTime.Parse rejects leaves the deadline blank while its label stays
                        // visible.
                        if (thisCase.DeadlineDate.Value.Length > 0)
                        {
                            pcs.CSCaseDeadlineLabel.Visible = true;
                            pcs.CSCaseDeadlineLabel.Text = m_StrMgr.GetString(-1, "GEN_TXT_CASE_DEADLINE");

                            pcs.CSCaseDeadline.Visible = true;
                            pcs.CSCaseDeadline.Text = "";
                            try
                            {
                                DateTime thisDate = DateTime.Parse(thisCase.DeadlineDate.Value);
                                pcs.CSCaseDeadline.Text = thisDate.ToShortDateString() + " " + thisDate.ToShortTimeString();
                            }
                            catch (Exception)
                            {
                                pcs.CSCaseDeadline.Text = "";
                            }
                        }
                    }
                    else if (ObjectType.GetObjectType(strKey) == ObjectType.Opportunity)
                    {
                        // set up the label to work with opportunities

                        OpportunityAccess oppAccess = abMaster.CreateOpportunityAccess(LoginString);
                        // Same layout as the case branch, with the objective in place of subject
                        // and deadline and the same three-step fallback for the contact text.
                        Opportunity thisOpp = MaxData.getOppEntryByKey(oppAccess, strKey);

                        pcs.OppContact.Visible = true;

                        //check if Contact is not linked to Opp - when Creating activity directly on opp
                        if (!string.IsNullOrEmpty(thisOpp.ContactKey.Value))
                        {
                            try
                            {
                                Valraria.Data.Contact thisContact = (Contact)MaxData.getEntryByKey(abEntryAccess, thisOpp.ContactKey.Value);
                                Valraria.Data.AbEntry thisAccount = MaxData.getEntryByKey(abEntryAccess, thisContact.ParentKey.Value);
                                pcs.OppContact.Text = thisOpp.ContactName + " - " + MaxData.getEntryName(thisAccount);
                            }
                            catch
                            {
                                //check if Contact is not linked to Opp - when Creating activity on opp against Contact
                                try
                                {
                                    Valraria.Data.Contact thisContact = (Contact)MaxData.getEntryByKey(abEntryAccess, CurrentAppt.AbEntryKeys[0].ToString());
                                    Valraria.Data.AbEntry thisAccount = MaxData.getEntryByKey(abEntryAccess, thisContact.ParentKey.Value);
                                    pcs.OppContact.Text = thisContact.FullName + " - " + MaxData.getEntryName(thisAccount);
                                }
                                catch
                                {
                                    pcs.OppContact.Text = thisOpp.ParentName.Value;
                                }
                            }
                            
                        }
                        else
                        {
                            pcs.OppContact.Text = thisOpp.ParentName.Value;
                        }

                        pcs.OppLabel.Visible = true;
                        pcs.OppLabel.Text = m_StrMgr.GetString(-1, "GEN_TXT_OPP_FOR");

                        pcs.OppParent.Visible = true;
                        pcs.OppParent.Text = MaxData.getEntryName(MaxData.getEntryByKey(abEntryAccess, thisOpp.ParentKey));

                        pcs.OppObjectiveLabel.Visible = true;
                        pcs.OppObjectiveLabel.Text = m_StrMgr.GetString(-1, "GEN_TXT_OPP_OBJECTIVE");
                        pcs.OppObjective.Visible = true;
                        pcs.OppObjective.Text = thisOpp.Objective.Value;
                    }
                    else
                    {
                        //this subheading pertains only to Entity & Contact
                        string strEntryName;
                        // Each entry key becomes one list line, and a contact also gets its
                        // parent's name after a comma.
                        for (int i = 0; i < strABKeys.Count; i++)
                        {
                            Valraria.Data.AbEntry thisEntry = MaxData.getEntryByKey(abEntryAccess, strABKeys[i].ToString());
                            strEntryName = thisEntry.FullName.Value;
                            if (MaxData.IsContact(thisEntry))
                            {
                                strEntryName += ", " + ((Contact)thisEntry).Parent.Value;
                            }
                            // String concatenation never yields null, so only a non-contact entry
                            // whose FullName value is null reaches this text.
                            if (strEntryName == null)
                            {
                                strEntryName = "[Access Denied]";
                            }
                            listItems.Add(new MobileListItem(strEntryName));
                        }
                    }
                }

                // add the appropriate text to the label
                pcs.ContactsList.DataSource = listItems;
                pcs.ContactsList.DataBind();

                // The personal choice is offered only when the parent key is empty or not a case,
                // opportunity or user key, so appointments tied to those stay with their parent.
                if (IsValidPartnerToSwitchToPersonal(CurrentAppt.ParentKey.Value) || CurrentAppt.ParentKey.Value == "")
                {
                    pcs.ParentLink.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_APPT_EDIT_PERSONAL_APPT"), "personal"));
                }
                pcs.ParentLink.Items.Add(new MobileListItem(strApptWithWho, "entry"));
                // The entry choice is selected by default: it is the second item when the personal
                // choice was added and the only item otherwise.
                if (pcs.ParentLink.Items.Count > 1)
                {
                    pcs.ParentLink.Items[1].Selected = true;
                }
                else
                {
                    pcs.ParentLink.Items[0].Selected = true;
                }
            }
        }

        /// <summary>
        /// Returns false for case, opportunity and user keys, and true for any other type the key
        /// resolves to.
        /// </summary>
        private bool IsValidPartnerToSwitchToPersonal(string sParentKey)
        {
            if (ObjectType.GetObjectType(sParentKey) == ObjectType.CSCase)
            {
                return false;
            }
            else if (ObjectType.GetObjectType(sParentKey) == ObjectType.Opportunity)
            {
                return false;
            }
            else if (ObjectType.GetObjectType(sParentKey) == ObjectType.User)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Picks a warning from group (more than one user) and recurrence (IsRecurring equal to 1);
        /// in every other case, including a single-user, non-recurring appointment, the label is
        /// left untouched.
        /// </summary>
        private void SetWarningLabel()
        {
            string strWarning = "";
            if (CurrentAppt.Users.Count > 1 && CurrentAppt.IsRecurring.Value == 0)
            {
                strWarning = m_StrMgr.GetString(-1, "MSG_APPT_EDIT_GROUP_MODIFY_WARNING");
            }
            else if (CurrentAppt.Users.Count < 2 && CurrentAppt.IsRecurring.Value == 1)
            {
                strWarning = m_StrMgr.GetString(-1, "MSG_APPT_EDIT_REC_APPT_MODIFY_WARNING");
            }
            else if (CurrentAppt.Users.Count > 1 && CurrentAppt.IsRecurring.Value == 1)
            {
                strWarning = m_StrMgr.GetString(-1, "MSG_APPT_EDIT_GROUP_AND_REC_MODIFY_WARNING");
            }
            else
            {
                return;
            }
            pcs.WarningLabel.Text = strWarning;
        }

        /// <summary>
        /// Finds the pressed button by scanning posted field names: a name whose ':' separators are
        /// turned into '_' and that then ends with the OK or Cancel button's ClientID means that
        /// button was sent.
        /// </summary>
        private void ManageActions()
        {
            string [] inputKeys = Request.Form.AllKeys;

            for(int i=0;i<inputKeys.Length;i++)
            {
                string key = inputKeys[i];

                if (key.Replace(":", "_").EndsWith(pcs.Ok.ClientID))
                {
                    if (Request.Form[key] != null)
                    {
                        SaveInput();
                    }
                }

                if (key.Replace(":", "_").EndsWith(pcs.Cancel.ClientID))
                {
                    if (Request.Form[key] != null)
                    {
                        BackLinkManagement.ClearSubst(this);
                        // Cancel goes to the referrer saved on the first request, or to the
                        // navigation page when none was saved, after passing it through
                        // ProcessURL.
                        string Url = BackLinkManagement.ProcessURL(this, Session[BackUrl] as string ?? UrlManagement.NavigationPageUrl(this));
                        RedirectToMobilePage(Url);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the stored date-time string from 12-hour parts; the year, month and day must form
        /// a real date or the DateTime constructor throws ArgumentOutOfRangeException, which
        /// ValidateInput checks beforehand.
        /// </summary>
        private string GetMxDateTimeString(int iYear, int iMonth, int iDay, int iHour, int iMinute, string sAMPM)
        {
            // change to 24 hour mode
            int iHour24 = iHour;
            // Twelve AM becomes hour 0 and 1 to 11 PM gain twelve; 12 PM stays 12. The comparison
            // is against the localized AM and PM strings that callers pass.
            if (sAMPM.CompareTo(m_StrMgr.GetString(-1, "GEN_TXT_AM")) == 0 && 12 == iHour)
            {
                iHour24 = 0;
            }
            else if (sAMPM.CompareTo(m_StrMgr.GetString(-1, "GEN_TXT_PM")) == 0 && 12 != iHour)
            {
                // Example: 3 PM becomes 15 and 12 AM becomes 0, so April 5, 2013 at 3:30 PM is
                // returned as 2013-04-05 15:30:00.000.
                iHour24 = iHour + 12;
            }

            // set the new appointment date and time
            DateTime dateCombine = new DateTime(iYear, iMonth, iDay, iHour24, iMinute, 0);
            // ("yyyy-MM-dd HH:mm:ss.000")
            return dateCombine.ToString("yyyy-MM-dd HH:mm:ss.000");
        }

        /// <summary>
        /// Validates, copies the form into CurrentAppt, stores it and redirects to its details
        /// page; any exception, including the validation messages, is shown in ErrorMessage and the
        /// form stays on screen.
        /// </summary>
        private void SaveInput()
        {
            try
            {
                // ValidateInput must run first: in new mode it creates CurrentAppt, which is null
                // on a postback until then.
                ValidateInput();

                // Date and Time
                string strDateTime = GetMxDateTimeString(Int32.Parse("20" + pcs.DateYear.Selection.Value), pcs.DateMonth.SelectedIndex + 1,
                    Int32.Parse(pcs.DateDay.Selection.Value), Int32.Parse(pcs.FromHour.Selection.Value),
                    Int32.Parse(pcs.FromMinute.Selection.Value),
                    (pcs.FromAmPm.SelectedIndex == 0 ? m_StrMgr.GetString(-1, "GEN_TXT_AM") : m_StrMgr.GetString(-1, "GEN_TXT_PM")));
                // The year item's value is prefixed with "20", so a value of "13" yields 2013;
                // start and end share the same date and differ only in their time lists.
                string strEndDateTime = GetMxDateTimeString(Int32.Parse("20" + pcs.DateYear.Selection.Value), pcs.DateMonth.SelectedIndex + 1,
                    Int32.Parse(pcs.DateDay.Selection.Value), Int32.Parse(pcs.UntilHour.Selection.Value),
                    Int32.Parse(pcs.UntilMinute.Selection.Value),
                    (pcs.UntilAmPm.SelectedIndex == 0 ? m_StrMgr.GetString(-1, "GEN_TXT_AM") : m_StrMgr.GetString(-1, "GEN_TXT_PM")));

                // Only the start is stored as a date-time; the end is kept as a duration.
                CurrentAppt.DateTime.Value = strDateTime;

                DateTime aptDateTime = DateTime.Parse(strDateTime);
                DateTime endDateTime = DateTime.Parse(strEndDateTime);

                // Example: 9:00 AM to 10:30 AM gives 90 minutes; ValidateInput has already
                // rejected an end before the start, so the value is zero or more.
                TimeSpan duration = endDateTime - aptDateTime;
                CurrentAppt.DurationMinutes.Value = Convert.ToInt32(duration.TotalMinutes);

                // Email Reminder
                if (0 < pcs.EmailReminder.Items.Count)
                {
                    CurrentAppt.Email.Value = (pcs.EmailReminder.Items[0].Selected) ? 1 : 0;
                }
                else
                {
                    // If there's no email reminder checkbox, set value to be 0
                    CurrentAppt.Email.Value = 0;
                }

                int iLeadEmailMinutes;
                try
                {
                    // The unit index scales the typed amount: 3 means weeks, 2 days, 1 hours and
                    // anything else minutes, so 2 with index 2 stores 2880 minutes. A non-numeric
                    // amount throws here, is swallowed, and leaves the earlier lead time in place.
                    int iEmailReminderPreValue = Int32.Parse(pcs.EmailReminderValue.Text);

                    // if 'week' is selected
                    if (3 == pcs.EmailReminderUnit.SelectedIndex)
                    {
                        iLeadEmailMinutes = iEmailReminderPreValue * (60 * 24 * 7);
                        CurrentAppt.LeadEmailMinutes.Value = iLeadEmailMinutes;
                    }
                    // if 'day' is selected
                    else if (2 == pcs.EmailReminderUnit.SelectedIndex)
                    {
                        iLeadEmailMinutes = iEmailReminderPreValue * (60 * 24);
                        CurrentAppt.LeadEmailMinutes.Value = iLeadEmailMinutes;
                    }
                    // if 'hour' is selected
                    else if (1 == pcs.EmailReminderUnit.SelectedIndex)
                    {
                        iLeadEmailMinutes = iEmailReminderPreValue * 60;
                        CurrentAppt.LeadEmailMinutes.Value = iLeadEmailMinutes;
                    }
                    // if 'minutes' is selected
                    else
                    {
                        iLeadEmailMinutes = iEmailReminderPreValue;
                        CurrentAppt.LeadEmailMinutes.Value = iLeadEmailMinutes;
                    }
                }
                catch(Exception) { }

                // Completion
                CurrentAppt.Completed.Value = pcs.Completion.Selection.Value == "Yes" ? 1 : 0;

                // Private
                CurrentAppt.Private.Value = pcs.Private.Selection.Value == "Yes" ? 1 : 0;

                // Location
                CurrentAppt.Locations.Clear();
                // Locations are cleared and at most one is added back: a selected item whose value
                // differs from its text is a key wrapped in AppMember, otherwise the text itself
                // is stored as a free-text location.
                if (pcs.Location.Selection != null)
                {
                        //if key same as value, it is an "Other" location stored as a string
                        if (pcs.Location.Selection.Value != pcs.Location.Selection.Text)
                            CurrentAppt.Locations.Add(new AppMember(pcs.Location.Selection.Value));
                        else
                            CurrentAppt.Locations.Add(pcs.Location.Selection.Value);
                   
                }

                // Resources
                CurrentAppt.Resources.Clear();
                // The list is cleared first and each selected item is added as an AppMember, so
                // deselected resources are dropped.
                foreach (MobileListItem mla in pcs.Resources.Items)
                {
                    if (mla.Selected)
                        CurrentAppt.Resources.Add(new AppMember(mla.Value));
                }

                // Priority
                if (pcs.Priority.Selection != null)
                    CurrentAppt.Priority.Value = pcs.Priority.Selection.Value;

                // Activity (text field)
                CurrentAppt.Text.Value = pcs.Activity.TextValue;

                // Parent
                if (pcs.ParentLink.Items.Count > 0)
                {
                    // ParentLink has items only when SetParentLabel offered a choice, so a form
                    // labelled personal skips this block and leaves the entry keys as they are.
                    if (pcs.ParentLink.Selection.Value != "personal")
                    {
                        // Appointment with an entry: when adding a new appointment, link it
                        // to the entry the page was opened for.
                        if (NewAppointmentMode)
                        {
                            if (CurrentKey.Value != null)
                            {
                                // A case key is not linked directly: its contact is linked, or the
                                // case's parent when no contact is set; any other key is linked as
                                // it is.
                                MxKey thisKey = new MxKey(CurrentKey.Value);
                                if (thisKey.IsForObject("CSCase"))
                                {
                                    CSCaseAccess csCaseAccess = abMaster.CreateCSCaseAccess(LoginString);
                                    CSCase thisCase = MaxData.getCSCaseByKey(csCaseAccess, CurrentKey.Value);
                                    if (!string.IsNullOrEmpty(thisCase.ContactKey.Value))
                                    {
                                        CurrentAppt.AbEntryKeys.Add(thisCase.ContactKey.Value);
                                    }
                                    else
                                    {
                                        CurrentAppt.AbEntryKeys.Add(thisCase.ParentKey);
                                    }
                                }
                                else
                                {
                                    CurrentAppt.AbEntryKeys.Add(CurrentKey.Value);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Personal appointment, so clear any parent entries.
                        CurrentAppt.AbEntryKeys.Clear();
                    }
                }

                // A new appointment gets the current user as its member before Insert; an existing
                // one goes through Update.
                if (NewAppointmentMode)
                {
                    CurrentAppt.Users.Add(new AppMember(CurrentUser.Key));
                    apptAccess.Insert(CurrentAppt);
                }
                else
                {
                    bool logOnPlaceValue = false;

                    apptAccess.Update(CurrentAppt, true, logOnPlaceValue);
                }

                // The note is saved with its own call keyed by CurrentAppt.Key, after the
                // appointment itself has been inserted or updated.
                apptAccess.SetDescription(CurrentAppt.Key, pcs.Note.TextValue, false);
                if (blLastPage == "blCalApptDetails")
                {
                    BackLinkManagement.ClearSubst(this);
                }
                RedirectToMobilePage(UrlManagement.AppointmentDetailsUrl(CurrentAppt.Key));
            }

            catch (Exception ex)
            {
                // The generic error text is followed by the exception's message, and the page is
                // redisplayed with the user's input.
                pcs.ErrorMessage.Text = m_StrMgr.GetString(-1, "GEN_ERROR_MSG") + ": " + ex.Message;
            }
        }

        /// <summary>
        /// Besides checking the input, creates CurrentAppt for a new appointment, linked to
        /// CurrentKey unless the personal choice is selected; the subject limits checked below come
        /// from that object.
        /// </summary>
        private void ValidateInput()
        {
            if (NewAppointmentMode)
            {
                if (CurrentKey != null && pcs.ParentLink.Selection.Value != "personal")
                {
                    CurrentAppt = new Appointment(this.CurrentKey.Value);
                }
                else
                {
                    CurrentAppt = new Appointment();                           
                }
            }
            // Check start/end times
            string AM = pcs.FromAmPm.SelectedIndex == 0 ? m_StrMgr.GetString(-1, "GEN_TXT_AM") : m_StrMgr.GetString(-1, "GEN_TXT_PM");
            // AM holds the start's designator and PM the end's, each the localized string for the
            // selected index, so the parsing below relies on DateTime.Parse accepting those
            // strings in the current culture.
            string PM = pcs.UntilAmPm.SelectedIndex == 0 ? m_StrMgr.GetString(-1, "GEN_TXT_AM") : m_StrMgr.GetString(-1, "GEN_TXT_PM");
            int monthVal = pcs.DateMonth.SelectedIndex + 1;

            // Only the times are compared here, so 10:00 AM to 9:30 AM fails; the shared date is
            // checked separately.
            DateTime start = DateTime.Parse(pcs.FromHour.Selection.Value + ":" + pcs.FromMinute.Selection.Value + " " + AM);
            DateTime end = DateTime.Parse(pcs.UntilHour.Selection.Value + ":" + pcs.UntilMinute.Selection.Value + " " + PM);

            string dateValue = "";
            // Check date with valid date-time
            try
            {
                // Building the date rejects days that do not exist in the month, such as day 31 in
                // April or February 29 outside leap years, and turns that into the invalid-date
                // message.
                DateTime dt = new DateTime(int.Parse("20" + pcs.DateYear.Selection.Value), monthVal, int.Parse(pcs.DateDay.Selection.Value));
                dateValue = dt.ToShortDateString();
            }
            catch
            {
                throw new Exception(m_StrMgr.GetString(-1, "MSG_APPT_EDIT_ERR_INVALID_DATE"));
            }

            // An end equal to the start passes, giving a zero-minute appointment.
            if (!(end.Ticks >= start.Ticks))
            {
                throw new Exception(m_StrMgr.GetString(-1, "MSG_APPT_EDIT_ERR_END_TIME_EARLIER_THAN_START_TIME"));
            }

            // Subject limits come from the Text field's own Mandatory, MaximumCharacters and
            // MinimumCharacters settings, checked in that order.
            if (pcs.Activity.TextValue == "" && CurrentAppt.Text.Mandatory)
            {
                throw new Exception(m_StrMgr.GetString(-1, "MSG_APPT_EDIT_ERR_EMPTY_SUBJECT_TEXT"));
            }
            if (pcs.Activity.TextValue.Length > CurrentAppt.Text.MaximumCharacters)
            {
                throw new Exception(String.Format(m_StrMgr.GetString(-1, "MSG_APPT_EDIT_ERR_SUBJECT_TEXT_TOO_LONG"), CurrentAppt.Text.MaximumCharacters));
            }
            if (pcs.Activity.TextValue.Length < CurrentAppt.Text.MinimumCharacters)
            {
                throw new Exception(String.Format(m_StrMgr.GetString(-1, "MSG_APPT_EDIT_ERR_SUBJECT_TEXT_TOO_SHORT"), CurrentAppt.Text.MinimumCharacters));
            }

            // The note limit is fixed at 9214 characters, and the same number is formatted into
            // the message.
            if (pcs.Note.TextValue.Length > 9214)
            {
                throw new Exception(String.Format(m_StrMgr.GetString(-1, "MSG_APPT_EDIT_ERR_NOTE_TEXT_TOO_LONG"), 9214));
            }
            if (pcs.Note.TextValue.Length < 0)
            {
                throw new Exception(String.Format(m_StrMgr.GetString(-1, "MSG_APPT_EDIT_ERR_NOTE_TEXT_TOO_SHORT"), 0));
            }
        }

        /// <summary>
        /// Returns null for an empty key or when GetAppointment throws, so Page_Load sees an
        /// appointment that cannot be loaded as null rather than as an exception.
        /// </summary>
        private Appointment GetAppointmentByKey(string inpKey)
        {
            Appointment ret = null;
            if (0 == inpKey.CompareTo(""))
            {
                return null;
            }

            try
            {
                ret = GetAppointment(inpKey, CurrentUser.UserId.Value);
                return ret;
            }
            catch 
            {
            }
            return null;
        }

        /// <summary>
        /// Translates the key for the given user when both are non-empty, reads the matching list
        /// and returns its first item; an empty key or an empty result throws, with the key
        /// appended to the message.
        /// </summary>
        private Appointment GetAppointment(string inpKey, string userID)
        {
           
            string key = inpKey;
            if (userID != "" && inpKey != "")
            {
                key = apptAccess.TranslateKeyForUser(inpKey, userID);
            }

            if (key != "")
            {
                AppointmentList appList = apptAccess.ReadListSpecial(key, "", "", "", "", false, 0);

                if (appList.Count > 0) return appList.Item(0);
            }
            throw new Exception(m_StrMgr.GetString(-1, "MSG_CANNOT_GET_APPT_QUOTA") + key + "'");
        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion
    }
}
