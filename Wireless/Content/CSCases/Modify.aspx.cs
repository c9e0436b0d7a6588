/*
 * Drives a mobile page that creates a new customer-service case or edits an existing one, choosing
 * the mode from the query keys it reads on load. Page_Load checks access and rights, reads the
 * keys and sets up the data-access objects, and on the first request DisplayForm loads or builds
 * the case and fills the panel controls through DisplayCSCase. On submit, btnOk_OnClick rebuilds
 * the case from stored or default data, copies and validates the form values, saves through the
 * case access object and redirects to the case details page. Validation failures write a message
 * to the panel's error label and return without saving. btnCancel_OnClick clears session
 * navigation items and redirects to the case or address-book entry that the session records.
 */
namespace Valraria.Wireless.Content.CSCases
{
	using System;
	using System.Collections;
    using System.Data;
    using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.MobileControls;
	using RenvaZa;
	using Valraria.Data;
	using Valraria.Wireless;
	using Valraria.Wireless.PanelControls.CSCases;
    using Label = System.Web.UI.MobileControls.Label;
    using TextBox = System.Web.UI.MobileControls.TextBox;
    using Panel = System.Web.UI.MobileControls.Panel;
    using Image = System.Web.UI.MobileControls.Image;

	/// <summary>
	/// Summary description for Modify.
	/// </summary>
	public class Modify : System.Web.UI.MobileControls.MobilePage
	{
        public const bool DoNotShowEmptyRows = true;

        protected DeviceSpecific iPhone;
        protected DeviceSpecific DeviceSpecific1;
        protected Panel ModifyDetailsPanel;
        protected Command btnOk;
        protected Command btnCancel;
        protected Form Form1;
        protected Image backLink;
        protected Image mainLink;

        /// <summary>
        /// Wrapper over the controls inside ModifyDetailsPanel. Page_Load builds it over a blank
        /// case so that postback handlers can read the controls, and DisplayForm replaces it with
        /// one bound to the loaded case.
        /// </summary>
        private PanelControls pcs;
        private AddressBookMaster abMaster;
        /// <summary>
        /// Encoded key of the case being edited, read from the "key" query item. It stays null when
        /// that item is absent or unreadable, which puts the page in insert mode.
        /// </summary>
        private Encodable CurrentKey;
        /// <summary>
        /// Key of the owning address-book entry for a new case. Any non-null value forces insert
        /// mode, even when CurrentKey is also present.
        /// </summary>
        private Encodable ParentKey;
        /// <summary>
        /// Optional key of the contact to attach to the case. When present, the save handler copies
        /// it onto the entry.
        /// </summary>
        private Encodable ContactKey;
        /// <summary>
        /// True whenever ParentKey was read. Every insert-or-update decision tests this flag
        /// together with a null CurrentKey.
        /// </summary>
        private bool bIsInsert;
        /// <summary>
        /// Case being shown or saved. DisplayForm and the save handler each rebuild it, either from
        /// storage or from the current user's defaults, so it holds nothing between requests.
        /// </summary>
        private CSCase CurrentEntry;
        private AbEntryAccess abEntryAccess;
        /// <summary>
        /// Case data access object. It is created lazily by Page_Load on update, by DisplayForm if
        /// still null, and always afresh by the save handler.
        /// </summary>
        private CSCaseAccess eAccess;
        private UserAccess userAccess;
        private UdfAccess udfAccess;
        private DetailFieldAccess dfAccess;
        private StrResourceMgr m_StrMgr;
        private string LoginString;

        #region Interface Strings
        /// <summary>
        /// The interface strings stay empty until SetInterfaceStrings fills them from the session's
        /// string manager and then binds the page.
        /// </summary>
        protected string interfaceStringCaseDescription = "";
        protected string interfaceStringCaseDetails = "";
        protected string interfaceStringResolution = "";
        protected string interfaceStringBilling = "";
        protected string interfaceStringOk = "";
        protected string interfaceStringCancel = "";
        #endregion

        /// <summary>
        /// Sets the interface strings.
        /// </summary>
        private void SetInterfaceStrings()
        {
            // Set Strings
            m_StrMgr = (StrResourceMgr)this.Session["StringResourceMgr"];
            // Every lookup passes -1 as its first argument, the same value used for every string
            // lookup on this page.
            interfaceStringCaseDescription = m_StrMgr.GetString(-1, "GEN_CSCASES_CASE_DESCRIPTION");
            interfaceStringCaseDetails = m_StrMgr.GetString(-1, "GEN_CSCASES_CASE_DETAILS");
            interfaceStringResolution = m_StrMgr.GetString(-1, "GEN_CSCASES_RESOLUTION");
            interfaceStringBilling = m_StrMgr.GetString(-1, "GEN_CSCASES_BILLING");
            interfaceStringOk = m_StrMgr.GetString(-1, "GEN_TXT_OK");
            interfaceStringCancel = m_StrMgr.GetString(-1, "GEN_TXT_CANCEL");
            // Binding runs after all six strings are assigned, so any binding expressions see the
            // looked-up values rather than empty strings.
            this.DataBind();
        }

		protected void Page_Load(object sender, System.EventArgs e)
		{
            // The access check runs first, before any session data such as the string manager or
            // the address book is read.
            SessionManagement.CheckAccess(this);
            SetInterfaceStrings();

            // Clear out any left over backlink information.
            BackLinkManagement.ClearSubst(this);

            // Check for the subset information that tells us we are trying
            // to navigate from one level of summary data to the next. If so
            // place the information in there for later use.
            BackLinkManagement.SetSubst(this);

            // Each query key is read in its own try block, so a missing or undecodable key only
            // leaves that one field null and never stops the page.
            CurrentKey = null;
            try
            {
                CurrentKey = new Encodable(this, "key");
            }
            catch (Exception)
            {
                // Ignore any exceptions.
            }

            ParentKey = null;
            try
            {
                // We are creating a new entry, so we need the parent key to reference the AB entry
                // but we don't need to decode it.
                ParentKey = new Encodable(this, "parentkey");
            }
            catch (Exception)
            {
                // Ignore any exceptions.
            }

            ContactKey = null;
            try
            {
                ContactKey = new Encodable(this, "contactkey");
            }
            catch (Exception)
            {
                // Ignore any exceptions
            }

            // Insert mode is chosen by the presence of a parent key. For example, "parentkey"
            // alone means insert, "key" alone means update, and both together still mean insert.
            bIsInsert = !(null == ParentKey);

            // Get a reference to the Valraria data...
            abMaster = SessionManagement.ABMaster(this);

            LoginString = SessionManagement.LoginString(this);
            abEntryAccess = abMaster.CreateAbEntryAccess(LoginString);
            userAccess = abMaster.CreateUserAccess(LoginString);
            udfAccess = abMaster.CreateUdfAccess(LoginString);
            dfAccess = abMaster.CreateDetailFieldAccess(LoginString);

            // The required right follows the mode: creating needs the insert right and editing
            // needs the modify right, and a missing right throws before any form is built.
            if ((bIsInsert) || (null == CurrentKey))
            {
                // Insert Record
                if (!SessionManagement.CurrentUser(this).Rights.CustomerServiceInsert.Value)
                    throw new NoRightsException(m_StrMgr.GetString(-1, "MSG_CSCASES_CREATE"));
            }
            else
            {
                // Update Record
                if (!SessionManagement.CurrentUser(this).Rights.CustomerServiceModify.Value)
                    throw new NoRightsException(m_StrMgr.GetString(-1, "MSG_CSCASES_MODIFY"));
                // The case access object is only created here for updates. DisplayForm and the
                // save handler create their own when they need one.
                if (null == eAccess)
                    eAccess = abMaster.CreateCSCaseAccess(LoginString);
            }

            // A blank case is enough here, because on a postback only the controls' posted values
            // are read. DisplayForm rebuilds this wrapper around the real case.
            pcs = new PanelControls(ModifyDetailsPanel, new CSCase(), m_StrMgr);

            // The form is filled only on the first request. On postbacks the controls keep their
            // posted values for the click handlers.
            if (!IsPostBack)
                DisplayForm();
		}

        protected void btnOk_OnClick(Object sender, System.EventArgs e)
        {
            // A new case access object is created for every save, replacing any one made in
            // Page_Load.
            string sLoginString = SessionManagement.LoginString(this);
            this.eAccess = SessionManagement.ABMaster(this).CreateCSCaseAccess(sLoginString);
            
            // All validation and save errors are written to this one label, and each failure path
            // returns so that nothing is saved.
            Label label = (Label)this.ModifyDetailsPanel.Content.FindControl("errorLabel");

            try
            {
                if ((bIsInsert) || (null == CurrentKey))
                {
                    #region insert a record
                    // A new case starts from the current user's stored defaults, under the parent
                    // key, with a deadline generated from the response-time preference. The
                    // contact key stored in the session is dropped once the case is built.
                    DefaultCSCaseEntry dce = eAccess.ReadDefaultCSCaseEntry(SessionManagement.CurrentUser(this).Key);
                    this.CurrentEntry = new CSCase(ParentKey.Value, dce);
                    this.CurrentEntry.DeadlineDate.Value = this.eAccess.GenerateDeadlineDateByResponseTimePreference();
                    this.Session.Remove("__new_case_contact_key");
                    #endregion
                }
                else
                {
                    #region update a record
                    // An update reloads the stored case, so fields that the form does not show
                    // keep their saved values.
                    this.CurrentEntry = MaxData.getEntryByKey(this.eAccess, this.CurrentKey.Value);
                    #endregion
                }

                // Mandatory flags are refreshed before the fields are filled, because the
                // mandatory-field loop further down reads them.
                eAccess.RefreshMandatoryFieldProperty(CurrentEntry);

                if (ContactKey != null)
                {
                    this.CurrentEntry.ContactKey.Value = ContactKey.Value;
                }
            
                this.CurrentEntry.Subject.Value = pcs.Subject.Text;
                // Over-long descriptions are cut to the field's limit instead of rejected. For
                // example, with a limit of 100 and 130 characters entered, only the first 100 are
                // kept.
                if (this.pcs.Description.TextValue.Length > this.CurrentEntry.Description.MaximumCharacters)
                {
                    this.CurrentEntry.Description.Value = this.pcs.Description.TextValue.Substring(0, this.CurrentEntry.Description.MaximumCharacters);
                }
                else
                {
                    this.CurrentEntry.Description.Value = this.pcs.Description.TextValue;
                }
                // Selection values are parsed as integers. A value that does not parse throws and
                // is reported by the general catch at the end, with the save-failure text as
                // prefix.
                this.CurrentEntry.Queue.Value = int.Parse(this.pcs.CaseQueue.Selection.Value);
                this.CurrentEntry.Type.Value = int.Parse(this.pcs.CaseType.Selection.Value);
                this.CurrentEntry.Reason.Value = int.Parse(this.pcs.CaseReason.Selection.Value);
                this.CurrentEntry.Origin.Value = int.Parse(this.pcs.CaseOrigin.Selection.Value);
            
                // A blank deadline clears the stored deadline. Otherwise the text is parsed, and a
                // failure is narrowed down to a date or time message before returning.
                if (this.pcs.Deadline.Text.Trim() != string.Empty)
                {
                    try
                    {
                        this.CurrentEntry.DeadlineDate.Value = MaxData.ParseStringToMxDateTime(this.pcs.Deadline.Text);
                    }
                    catch (Exception)
                    {
                        // With a space, the text is split on spaces and the first two pieces are
                        // taken as date and time. If the date piece parses on its own, the failure
                        // is blamed on the time; text with no space gets the combined date-time
                        // message.
                        int space_index = this.pcs.Deadline.Text.IndexOf(" ");
                        if ( space_index > -1 )
                        {
                            string[] s = this.pcs.Deadline.Text.Split(new char[] {' '});
                            string s_date = s[0];
                            string s_time = s[1];
                            //check date first
                            try
                            {
                                MaxData.ParseStringToMxDate(s_date);
                            }
                            catch (Exception)
                            {
                                label.Text =   string.Format(m_StrMgr.GetString(-1, "MSG_CS_INVALID_DATE_FORMAT"),  CurrentEntry.DeadlineDate.FieldLabel);
                                return;
                            }
                            //check the time is valide
					        label.Text = string.Format(m_StrMgr.GetString(-1, "MSG_CS_INVALID_TIME_FORMAT"), CurrentEntry.DeadlineDate.FieldLabel); 
                            return;
                        }
                        else
                        {
                            label.Text = string.Format(m_StrMgr.GetString(-1, "MSG_CS_INVALID_DATE_TIME"),  CurrentEntry.DeadlineDate.FieldLabel);
                            return;
                        }

                    }
                }
                else
                {
                    // The deadline is cleared with an empty string rather than left at its default
                    // value.
                    this.CurrentEntry.DeadlineDate.Value = "";
                }
                this.CurrentEntry.Status.Value = int.Parse(this.pcs.Status.Selection.Value);
                // Owner and assignee are kept as the raw selected key strings and are not parsed
                // as integers.
                this.CurrentEntry.CaseOwner.Value = this.pcs.CaseOwner.Selection.Value;
                this.CurrentEntry.AssignedTo.Value = this.pcs.AssignedTo.Selection.Value;
                this.CurrentEntry.Priority.Value = int.Parse(this.pcs.Priority.Selection.Value);
                this.CurrentEntry.Severity.Value = int.Parse(this.pcs.Severity.Selection.Value);


                // The resolution date and time boxes are looked up directly in the panel, because
                // this handler may fill them in before parsing.
                TextBox txtResolutionDate = (TextBox)this.ModifyDetailsPanel.Content.FindControl("txtResolutionDate");
                TextBox txtResolutionTime = (TextBox)this.ModifyDetailsPanel.Content.FindControl("txtResolutionTime");
                // Only for this one fixed status value are resolution date, time and resolver set.
                // Any other status clears the resolution date and resolver.
                if (this.pcs.Status.Selection.Value == "57993")//if the case is resolved, we need to set the resolution date time.
                {
                    //if the resoltion date is empty,use the current date.
                    if (txtResolutionDate.Text == "")
                    {
                        // Blank boxes take the server's current date and time in the current
                        // culture's short formats. The filled text is written back into the boxes,
                        // so it stays visible if a later check fails.
                        txtResolutionDate.Text = DateTime.Now.ToShortDateString();
                    }
                    //if the resolution time is empty,use the current time.
                    if (txtResolutionTime.Text == "")
                    {
                        txtResolutionTime.Text = DateTime.Now.ToShortTimeString();
                    }
                    // Date and time are joined with a single space. The parse-failure path below
                    // splits on that space to tell which half is at fault.
                    string sDateTime = txtResolutionDate.Text + " " + txtResolutionTime.Text;
                    //if the time format is invalide, we will pop up a error meesage.
                    try
                    {
                        this.CurrentEntry.ResolvedDate.Value = MaxData.ParseStringToMxDateTime(sDateTime);
                    }
                    catch (Exception)
                    {
                        int space_index = sDateTime.IndexOf(" ");
                        if ( space_index > -1 )
                        {
                            string[] s = sDateTime.Split(new char[] {' '});
                            string s_date = s[0];
                            string s_time = s[1];
                            //check date first
                            try
                            {
                                MaxData.ParseStringToMxDate(s_date);
                            }
                            catch (Exception)
                            {
                                label.Text =   string.Format(m_StrMgr.GetString(-1, "MSG_CS_INVALID_DATE_FORMAT"), CurrentEntry.ResolvedDate.FieldLabel);
                                return;
                            }
                            //check the time is valide
                            label.Text = string.Format(m_StrMgr.GetString(-1, "MSG_CS_INVALID_TIME_FORMAT"), this.m_StrMgr.GetString(-1, "GEN_CSCASES_RESOLUTION_TIME")); 
                            return;
                        }
                        else
                        {
                            label.Text = string.Format(m_StrMgr.GetString(-1, "MSG_CS_INVALID_DATE_TIME"),  CurrentEntry.ResolvedDate.FieldLabel);
                            return;
                        }
                    }

                    // The resolver is always the user who saves the case in the chosen status, not
                    // any earlier resolver.
                    this.CurrentEntry.ResolvedBy.Value = SessionManagement.CurrentUser(this).Key;
                }
                else
                {
                    this.CurrentEntry.ResolvedDate.Value = "";
                    this.CurrentEntry.ResolvedBy.Value = "";
                }
                
                // The billing type is parsed like the other selection lists.
                this.CurrentEntry.FeeType.Value = int.Parse(this.pcs.BillingType.Selection.Value);
                // fieldLabel holds the label of the field being parsed at the moment of
                // failure, so the message names the failing field; it stays "unknown" only if the
                // first label lookup itself throws.
                string fieldLabel = "unknown";
                // double.Parse uses the current culture, so a decimal separator that does not
                // match it fails here and is reported against the field being parsed.
                try
                {
                    fieldLabel = m_StrMgr.GetString( -1, "GEN_CS_RESOLVE_BILLABLE_TIME" );
                    this.CurrentEntry.BillableTime.Value = double.Parse(this.pcs.BillableTime.Text);
                    fieldLabel = m_StrMgr.GetString( -1, "GEN_CS_RESOLVE_BILLING_RATE" );
                    this.CurrentEntry.BillingRate.Value = double.Parse(this.pcs.BillingRate.Text);
                    fieldLabel = m_StrMgr.GetString( -1, "GEN_CS_RESOLVE_FEE" );
                    this.CurrentEntry.Fee.Value = double.Parse(this.pcs.CaseFee.Text);
                }
                catch(Exception)
                {
                    label.Text = 
                        string.Format( m_StrMgr.GetString( -1, "MSG_CS_RESOLVE_INVALID_VAL_ENTERED" ), fieldLabel );
                    return;
                }
          

                ///check the mandatory fields
                foreach(MxField field in this.CurrentEntry.FieldList)
                {
                    if (
                        field.Mandatory
                        && field.FieldName != this.CurrentEntry.ContactName.FieldName
                        && field.FieldName != this.CurrentEntry.Category.FieldName
                        && field.FieldName != this.CurrentEntry.Product.FieldName
                        && field.FieldName != this.CurrentEntry.SolutionNumber.FieldName
                        && field.FieldName != this.CurrentEntry.ResolvedBy.FieldName
                        && !(field.FieldName == this.CurrentEntry.ResolvedDate.FieldName && txtResolutionDate.Visible == false)
                        )
                    {
                        if(field.ToString().Length == 0 || ( field.GetType().Name.IndexOf("MxInteger") > -1 && (field.ToString() == "0")))
                        {
                            label.Text = m_StrMgr.GetString(-1, "MSG_CSCASES_MANDATORY_FIELD_MISSING");
                            return;
                        }
                    }
                }
                // Insert and update failures of the data layer's exception type are both reported
                // as a missing mandatory field.
                if ((bIsInsert) || (null == CurrentKey))
                {
                    try
                    {
                        this.eAccess.Insert(this.CurrentEntry);

                        // Save the product and category chosen for the new case.
                        if (this.Session["__new_case_product"] != null)
                        {
                            MxField curProd = (MxField)this.Session["__new_case_product"];
                            this.udfAccess.Update(curProd, CurrentEntry.Key);
                        }
                        if (this.Session["__new_case_category"] != null)
                        {
                            MxField curCat = (MxField)this.Session["__new_case_category"];
                            this.udfAccess.Update(curCat, CurrentEntry.Key);
                        }
                    }
                    catch (MxException)
                    {
                        label.Text = m_StrMgr.GetString(-1, "MSG_CSCASES_MANDATORY_FIELD_MISSING");
                        return;
                    }
                }
                else
                {
                    try
                    {
                        this.eAccess.Update(this.CurrentEntry);
                    }
                    catch (MxException)
                    {
                        label.Text = m_StrMgr.GetString(-1, "MSG_CSCASES_MANDATORY_FIELD_MISSING");
                        return;
                    }

                    // Remove any substitution information.
                    BackLinkManagement.ClearSubst(this);
                }

                #region show the created or updated case's detail page
                // The redirect is reached only when every check and the save succeeded. It opens
                // the details page with the case key encoded under the name "key".
                Encodable enc = new Encodable(this, "key", true, CurrentEntry.Key);
                RedirectToMobilePage(UrlManagement.CSCaseDetailsUrl(enc));
                #endregion
            }
            catch (InputDataException ide)
            {
                label.Text = ide.Message;
            }
            catch (Exception exp)
            {
                label.Text = m_StrMgr.GetString(-1, "MSG_CSCASES_SAVE_EXP") + exp.Message;
            }
        }



        /// <summary>
        /// Converts a 12-hour clock time to a 24-hour string of the form "yyyy-MM-dd HH:mm:ss.000".
        /// For example, 12 with "AM" becomes hour 0, 1 with "PM" becomes 13, and 12 with "PM" stays
        /// 12; any other marker leaves the hour unchanged. The DateTime constructor throws for an
        /// invalid date or an hour outside 0 to 23.
        /// </summary>
        private string GetMxDateTimeString(int iYear, int iMonth, int iDay, int iHour, int iMinute, string sAMPM)
        {
            int iNewHour = iHour;

            if ((sAMPM.CompareTo("AM") == 0) && (12 == iHour))
            {
                iNewHour = 0;
            }
            else if ((sAMPM.CompareTo("PM") == 0) && (12 != iHour))
            {
                iNewHour = iHour + 12;
            }
            
            DateTime tmpDateTime = new DateTime(iYear, iMonth, iDay, iNewHour, iMinute, 0, 0);
            return tmpDateTime.ToString("yyyy-MM-dd HH:mm:ss.000");

        }

        /// <summary>
        /// Cancel sends the user back to the case recorded in the session if there is one, or else
        /// to the recorded address-book entry. Each session item is removed before the redirect,
        /// and when neither is set no redirect happens.
        /// </summary>
        protected void btnCancel_OnClick(Object sender, System.EventArgs e)
        {
            // Remove any substitution information.
            BackLinkManagement.ClearSubst(this);

            this.Session.Remove("__new_case_contact_key");

            #region case
            if (this.Session["__current_case_key"] != null)
            {
                string sCasekey = this.Session["__current_case_key"].ToString();
                this.Session.Remove("__current_case_key");
                // The case key is passed under the name "parentkey" with false as the third
                // argument, unlike the save path, which uses "key" and true.
                Encodable enc = new Encodable(this, "parentkey", false, sCasekey);
                RedirectToMobilePage(UrlManagement.CSCaseDetailsUrl(enc));
            }

            #endregion
            #region abentry
            else if (this.Session["__current_abentry_key"] != null)
            {
                string sAbkey = this.Session["__current_abentry_key"].ToString();
                this.Session.Remove("__current_abentry_key");
                RedirectToMobilePage(UrlManagement.AbDetailsPageUrl(sAbkey));
            }
            #endregion
        }
        /// <summary>
        /// Display the modify form
        /// </summary>
        private void DisplayForm()
        {
            // Loads the stored case for an update or builds a defaulted one for an insert, in the
            // same way the save handler does. It then refreshes mandatory flags and rebinds the
            // control wrapper to that case.
            if (null == eAccess)
                eAccess = abMaster.CreateCSCaseAccess(LoginString);
            OptionAccess optAccess = abMaster.CreateOptionAccess(LoginString);
            if (!((bIsInsert) || (null == CurrentKey)))
            {
                CurrentEntry = (CSCase) MaxData.getEntryByKey(eAccess, CurrentKey.Value);
            }
            else
            {
                DefaultCSCaseEntry defaultCase = eAccess.ReadDefaultCSCaseEntry(SessionManagement.CurrentUser(this).Key);
                CurrentEntry = new CSCase(ParentKey.Value, defaultCase);
                CurrentEntry.DeadlineDate.Value = this.eAccess.GenerateDeadlineDateByResponseTimePreference();
                
            }
        
            eAccess.RefreshMandatoryFieldProperty(CurrentEntry);

            //get all the controls
            this.pcs = new PanelControls(ModifyDetailsPanel, CurrentEntry, m_StrMgr);
        
            if(!IsPostBack)
            {
                // List choices are filled before DisplayCSCase runs, because SetSelectionListValue
                // selects among the items already present.
                this.pcs.PrefillLists(this, eAccess, optAccess, CurrentEntry);
            }

			// The description input is fixed at 20 columns whenever the form is displayed.
			MiveNex.MultiLineInput txtDescription = (MiveNex.MultiLineInput)this.ModifyDetailsPanel.Content.FindControl("txtDescription");
            txtDescription.Cols = 20;

            // Display case
            DisplayCSCase();
        }

        /// <summary>
        /// Clears every selection, then selects each item whose value equals sValue. When nothing
        /// matches, it adds and selects a new item whose text is the user display name for sValue,
        /// or sValue itself when that lookup returns an empty string. This keeps a stored value
        /// visible even when it is missing from the prefilled list.
        /// </summary>
        private void SetSelectionListValue(ref SelectionList oControl, string sValue)
        {
            bool bSet = false;

	        // first unselect all items
	        foreach(MobileListItem li in oControl.Items)
		        li.Selected = false;

	        // see if the owner supplied is in the list
	        foreach(MobileListItem li in oControl.Items)
	        {
                if (0 == li.Value.CompareTo(sValue))
		        {
			        li.Selected = true;
			        bSet = true;
		        }
	        }

	        // if not set, a new item so add + set
	        if (!bSet)
	        {
		        string sText = MaxData.getUserDisplayNameByKey(this, userAccess, sValue);
		        if (sText == "")
			        sText = sValue;
		        MobileListItem listItem = new MobileListItem(sText, sValue);
		        listItem.Selected = true;
		        oControl.Items.Add(listItem);
	        }
        }

        /// <summary>
        /// show case detail in the form
        /// </summary>
        private void DisplayCSCase()
        {
            //case headre
            if (!((bIsInsert) || (null == CurrentKey)))/*if it is a modify ..*/
            {
                this.pcs.Header.Text = m_StrMgr.GetString(-1,"GEN_TITLE_MODIFY_CSCASE");//set the page title to modify case.
                // The category values for this case are read as a single string joined with ", ".
                // An empty result while Category is mandatory raises a warning.
                string category = dfAccess.GetFieldValue (60025, CurrentEntry.Key, ", ");
                if (CurrentEntry.Category.Mandatory && category == "")
                {
                    Label hideTitle = (Label)this.ModifyDetailsPanel.Content.FindControl("warningLabel");
                    hideTitle.Visible = true;
                    hideTitle.Text = m_StrMgr.GetString(-1, "MSG_CSCASES_CATEGORY_MANDATORY");
                }
                // Both warnings use the same label, so when both apply the contact message
                // replaces the category message.
                if (CurrentEntry.ContactName.Mandatory && CurrentEntry.ContactName.Value == "")
                {
                    Label hideTitle = (Label)this.ModifyDetailsPanel.Content.FindControl("warningLabel");
                    hideTitle.Visible = true;
                    hideTitle.Text = m_StrMgr.GetString(-1, "MSG_CSCASES_CONTACT_MANDATORY");
                }
            }
            else/*if it is a new case*/
            {
                this.pcs.Header.Text = m_StrMgr.GetString(-1,"GEN_TITLE_NEW_CSCASE");//set the page title to new case

                Label lblComIndCaption = (Label)this.ModifyDetailsPanel.Content.FindControl("lblComIndCaption");
                Label lblComInd = (Label)this.ModifyDetailsPanel.Content.FindControl("lblComInd");
                Label lblContactCaption = (Label)this.ModifyDetailsPanel.Content.FindControl("lblContactCaption");
                Label lblContact = (Label)this.ModifyDetailsPanel.Content.FindControl("lblContact");
                lblContactCaption.Text = m_StrMgr.GetString(-1, "GEN_CSCASES_CONTACT");
                lblComIndCaption.Text = m_StrMgr.GetString(-1, "GEN_CSCASES_COMPANY_INDIVIDUAL");
                lblComIndCaption.Visible = true;;
                lblComInd.Visible= true;

                //if the parentkey is a contact key...
                MxKey parentKey = new MxKey(this.ParentKey.Value);
                // When the parent key refers to a contact, the company or individual shown is the
                // contact's own parent entry, and the contact's full name is shown as well.
                if (parentKey.IsForObject("Contact"))/*if it is created from a contact*/
                {
                    //get the contact's parent
                    Contact eContact = (Contact)MaxData.getEntryByKey(abEntryAccess, this.ParentKey.Value) ;
                    AbEntry eParentAb = MaxData.getEntryByKey(abEntryAccess,eContact.ParentKey.Value);
                    lblComInd.Text = eParentAb.FullName.Value;

                    //display the contact's full name
                    lblContactCaption.Visible = true;
                    lblContact.Visible = true;
                    lblContact.Text = eContact.FullName.Value;
                }
                else
                {
                    // Otherwise the parent entry's name is shown, plus the name of the contact
                    // from ContactKey when one was supplied.
                    lblComInd.Text = MaxData.getEntryName(MaxData.getEntryByKey(abEntryAccess,this.ParentKey.Value));
                    //if there is a contact key specified
                    if (this.ContactKey != null)
                    {
                        lblContactCaption.Visible = true;
                        lblContact.Visible = true;
                        lblContact.Text = MaxData.getEntryName(MaxData.getEntryByKey(abEntryAccess, this.ContactKey.Value));
                    }
                }
                Label lblCatCaption;
                Label lblCat;

                ((PlaceHolder)this.ModifyDetailsPanel.Content.FindControl("BR")).Visible = true;
          
                // Product and category chosen earlier for the new case come from the session and
                // are only displayed here. The save handler writes them after the insert.
                if (this.Session["__new_case_product"] != null)
                {
                    Label lblProdCaption = (Label)this.ModifyDetailsPanel.Content.FindControl("lblProductsCaption");
                    Label lblProd = (Label)this.ModifyDetailsPanel.Content.FindControl("lblProducts");
            
                    lblProdCaption.Visible = true;
                    lblProdCaption.Text = m_StrMgr.GetString(-1,"FLD_CSCASES_PROD_SERV") + ":";
                    MxField eProductCategory = (MxField)this.Session["__new_case_product"];
                    lblProd.Visible = true;
                    lblProd.Text = eProductCategory.ToString();
                }

                if (this.Session["__new_case_category"] != null)
                {
                    lblCatCaption  = (Label)this.ModifyDetailsPanel.Content.FindControl("lblCategoriesCaption");
                    lblCat = (Label)this.ModifyDetailsPanel.Content.FindControl("lblCategories");
                    lblCatCaption.Visible = true;
                    lblCatCaption.Text = m_StrMgr.GetString(-1,"FLD_CSCASES_CATEGORIES") + ":";
                    MxField eProductCategory = (MxField)this.Session["__new_case_category"];
                    lblCat.Visible = true;
                    lblCat.Text = eProductCategory.ToString();
                }
            }

            // Field properties are applied before the values are written into the controls.
            this.pcs.SetFieldProperties("CSCase");
            //case information

            this.pcs.Subject.Text = CurrentEntry.Subject.Value;
            this.pcs.Description.TextValue = CurrentEntry.Description.Value;
            string sDeadline = "";
            // A stored deadline is shown as short date plus short time in the current culture.
            // Text that does not parse shows as blank instead of failing the page.
            if (0 < CurrentEntry.DeadlineDate.Value.Length)
            {
                try
                {
                    DateTime tmpDeadline = DateTime.Parse(CurrentEntry.DeadlineDate.Value);
                    sDeadline = tmpDeadline.ToShortDateString() + " " + tmpDeadline.ToShortTimeString();
                }
                catch (Exception)
                {
                    sDeadline = "";
                    //ignore any exceptions.
                }
            }
            this.pcs.Deadline.Text =  sDeadline;
            //case selectionlists
            SetSelectionListValue(ref this.pcs.CaseQueue, CurrentEntry.Queue.Value.ToString());
            SetSelectionListValue(ref this.pcs.CaseType, CurrentEntry.Type.Value.ToString());
            SetSelectionListValue(ref this.pcs.CaseReason, CurrentEntry.Reason.Value.ToString());
            SetSelectionListValue(ref this.pcs.CaseOrigin, CurrentEntry.Origin.Value.ToString());
            string statValue = "";
            // A new case shows the configured default status rather than the status held by the
            // defaulted entry.
            if ((bIsInsert) || (null == CurrentKey))
            {
                statValue = this.eAccess.GetCSCaseDefaultStatus().ToString();
            }
            else
            {
                statValue = CurrentEntry.Status.Value.ToString();
            }
            SetSelectionListValue(ref this.pcs.Status, statValue );
            SetSelectionListValue(ref this.pcs.CaseOwner, CurrentEntry.CaseOwner.Value.ToString());
            SetSelectionListValue(ref this.pcs.AssignedTo, CurrentEntry.AssignedTo.Value );
            SetSelectionListValue(ref this.pcs.Priority, CurrentEntry.Priority.Value.ToString());
            SetSelectionListValue(ref this.pcs.Severity, CurrentEntry.Severity.Value.ToString());
            SetSelectionListValue(ref this.pcs.BillingType, CurrentEntry.FeeType.Value.ToString());
            //Resolution 
            if (!String.IsNullOrEmpty(CurrentEntry.ResolvedDate.Value))
            {
                ((Label)ModifyDetailsPanel.Content.FindControl("lblResolution")).Visible = true;
                ((PlaceHolder)this.ModifyDetailsPanel.Content.FindControl("HR")).Visible = true;

                string sResolutionDate = "";
                string sResolutionTime = "";
                // If the stored date does not parse, both resolution boxes are shown empty.
                try
                {
                    DateTime tmpResolvedDate = DateTime.Parse(CurrentEntry.ResolvedDate.Value);
                    sResolutionDate = tmpResolvedDate.ToShortDateString();
                    sResolutionTime = tmpResolvedDate.ToShortTimeString();
                }
                catch (Exception)
                {
                    //ignore any exceptions.
                }

                this.pcs.ResolutionDate.Text = sResolutionDate;
                Label lblResolutionTime = (Label)this.ModifyDetailsPanel.Content.FindControl("lblResolutionTime");
                lblResolutionTime.Visible = true;
                lblResolutionTime.Text = m_StrMgr.GetString(-1, "GEN_CSCASES_RESOLUTION_TIME");
                TextBox txtResolutionTime = (TextBox)this.ModifyDetailsPanel.Content.FindControl("txtResolutionTime");
                txtResolutionTime.Visible = true;
                txtResolutionTime.Text = sResolutionTime;

                ((PlaceHolder)this.ModifyDetailsPanel.Content.FindControl("BR2")).Visible = true;
            }
            else
            {
                this.pcs.LabelResolutionDate.Visible = false;
                this.pcs.ResolutionDate.Visible = false;
            }
            this.pcs.LabelBillableTime.Text = m_StrMgr.GetString(-1, "GEN_CSCASES_BILLABLE_TIME") + ":";
            // Billing numbers are formatted with the portal's culture string, while the save
            // handler parses them with double.Parse in the current culture.
            this.pcs.BillableTime.Text = CurrentEntry.BillableTime.ToFriendlyString(MaxData.GetPortalCultureString(this));
            this.pcs.BillingRate.Text = CurrentEntry.BillingRate.ToFriendlyString(MaxData.GetPortalCultureString(this));
            this.pcs.CaseFee.Text = CurrentEntry.Fee.ToFriendlyString(MaxData.GetPortalCultureString(this));
        }

        #region Web Form Designer generated code
        /// <summary>
        /// The component setup runs before the base initialization.
        /// </summary>
        protected override void OnInit(EventArgs e)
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
