/*
 * Edits an existing individual address-book entry, or creates a new one, on a mobile page.
 * Page_Load reads an optional "key" parameter: a key means modify and no key means insert, and
 * each mode has its own rights check. Page_Load then builds the panel controls, and on the first
 * request DisplayForm loads the entry and fills them. On postback, btnOk_OnClick loads the entry
 * again, copies the posted control values into it and checks mandatory fields. It then updates or
 * inserts the entry, stores the website and email SDF values under the entry's key, and redirects
 * to the details page. The page fields set in Page_Load are read by the handlers, which ASP.NET
 * runs after Load on each request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.Profile;

namespace Valraria.Wireless.Content.ABook
{
    public class ModifyDetailsIndividual : System.Web.UI.MobileControls.MobilePage, System.Web.SessionState.IRequiresSessionState
    {
        public const bool DoNotShowEmptyRows = true;
        /// <summary>
        /// Localized labels, empty until SetInterfaceStrings fills them just before its DataBind
        /// call.
        /// </summary>
        protected string interfaceStringNameAddr = "";
        protected string interfaceStringPhoneNum = "";
        protected string interfaceStringEmailAddr = "";
        protected string interfaceStringCoDetails = "";
        protected string interfaceStringOk = "";
        protected string interfaceStringCancel = "";
        ////////////////////////////////////////////////////////////////////////
        // SetInterfaceStrings()
        ////////////////////////////////////////////////////////////////////////
        private void SetInterfaceStrings()
        {
            // Session returns null for a missing item, so without a string manager in session the
            // next GetString call throws a NullReferenceException; m_StrMgr is also read later for
            // every error and title text.
            m_StrMgr = (RenvaZa.StrResourceMgr)Session["StringResourceMgr"];
            interfaceStringNameAddr = m_StrMgr.GetString(-1, "GEN_ABOOK_NAME_ADDR");
            interfaceStringPhoneNum = m_StrMgr.GetString(-1, "GEN_ABOOK_PHONE_NUM");
            interfaceStringEmailAddr = m_StrMgr.GetString(-1, "GEN_ABOOK_EMAIL_ADDR");
            interfaceStringCoDetails = m_StrMgr.GetString(-1, "GEN_ABOOK_IND_DETAILS");
            interfaceStringOk = m_StrMgr.GetString(-1, "GEN_TXT_OK");
            interfaceStringCancel = m_StrMgr.GetString(-1, "GEN_TXT_CANCEL");
            // Binding runs only after all six labels are assigned, so bound expressions see the
            // localized text rather than the empty initial values.
            this.DataBind();
        }

        ////////////////////////////////////////////////////////////////////////
        // Page_Load()
        ////////////////////////////////////////////////////////////////////////
        protected void Page_Load(Object sender, EventArgs e)
        {
            // Runs before any session objects such as the string manager or address-book master
            // are read.
            SessionManagement.CheckAccess(this);

            // Must come before the rights checks below, because their exceptions take their
            // messages from m_StrMgr.
            SetInterfaceStrings();

            // Paired with ClearSubst in btnCancel_OnClick and after a successful update in
            // btnOk_OnClick.
            BackLinkManagement.SetSubst(this);

            // Any exception while reading the key is swallowed and leaves CurrentKey null, so a
            // bad key is handled exactly like no key: the page switches to insert mode.
            CurrentKey = null;
            try
            {
                CurrentKey = new Encodable(this, "key");
            }
            catch (Exception)
            {
            }

            Valraria.Data.AddressBookMaster oAbMaster = SessionManagement.ABMaster(this);
            String sLoginId = SessionManagement.LoginString(this);
            // Kept in a field for SetSelectionListValue, which uses it to look up display names
            // for values missing from a list.
            userAccess = oAbMaster.CreateUserAccess(sLoginId);

            // Modify mode needs two checks: the AbEntryModify right in general and full access to
            // this particular entry. Insert mode needs only AbEntryInsert.
            if (null != CurrentKey)
            {
                if (!SessionManagement.CurrentUser(this).Rights.AbEntryModify.Value)
                {
                    throw new NoRightsException(m_StrMgr.GetString(-1, "MSG_ABOOK_MODIFY_ENTRIES"));
                }

                // Created on demand so that DisplayForm, which checks the same field, reuses this
                // instance instead of creating another one.
                if (null == eAccess)
                {
                    eAccess = oAbMaster.CreateAbEntryAccess(sLoginId);
                }
                if (!eAccess.IsFullAccessGranted(CurrentKey.Value))
                {
                    throw new NoRightsException(m_StrMgr.GetString(-1, "MSG_ABOOK_ACCESS_ENTRIES"));
                }
            }
            else
            {
                if (!SessionManagement.CurrentUser(this).Rights.AbEntryInsert.Value)
                {
                    throw new NoRightsException(m_StrMgr.GetString(-1, "MSG_ABOOK_CREATE_ENTRIES"));
                }
            }

            // Built on every request, postbacks included, because the click handlers read the
            // posted values through pcs.
            pcs = new Valraria.Wireless.PanelControls.ABook.EditIndividualPanelControls(modifyDetailsPanel, m_StrMgr);

            // On postback the form is not refilled, so the values the user typed stay in the
            // controls for btnOk_OnClick to read.
            if (!IsPostBack)
            {
                DisplayForm();
            }
        }

        ////////////////////////////////////////////////////////////////////////
        // btnOk_OnClick()
        ////////////////////////////////////////////////////////////////////////
        protected void btnOk_OnClick(Object sender, EventArgs e)
        {
            String sLoginId = SessionManagement.LoginString(this);
            // Always created again here, because page fields do not carry over between requests.
            eAccess = SessionManagement.ABMaster(this).CreateAbEntryAccess(sLoginId);

            var errorLabel = (System.Web.UI.MobileControls.Label)modifyDetailsPanel.Content.FindControl("errorLabel");

            try
            {
                // The entry is loaded again instead of kept from the first request. In insert mode
                // it starts from the user's default entry, so fields that are not on the form keep
                // their default values.
                if (null != CurrentKey) // get by key - modify operation
                {
                    CurrentEntry = (Valraria.Data.Individual)MaxData.getEntryByKey(eAccess, CurrentKey.Value);
                }
                else // get default - insert operation
                {
                    Valraria.Data.DefaultEntry defaultIndividual = eAccess.ReadDefaultEntry(SessionManagement.CurrentUser(this).Key);
                    CurrentEntry = new Valraria.Data.Individual(defaultIndividual);
                    CurrentEntry.SetFieldLabels();
                }

                // Mandatory flags are refreshed before the copy and the mandatory-field loop
                // below, which depends on them.
                eAccess.RefreshMandatoryFieldProperty(CurrentEntry);

                CurrentEntry.MrMs.Value = pcs.MrMs.Selection.Value;
                CurrentEntry.FirstName.Value = pcs.FirstName.Text;
                CurrentEntry.MiddleName.Value = pcs.MiddleName.Text;
                CurrentEntry.LastName.Value = pcs.LastName.Text;
                CurrentEntry.Position.Value = pcs.Position.Text;
                CurrentEntry.CompanyName.Value = pcs.CompanyName.Text;

                CurrentEntry.Department.Value = pcs.Department.Text;
                CurrentEntry.Division.Value = pcs.Division.Text;
                CurrentEntry.CurrentAddress.AddressLine1.Value = pcs.AddressLine1.Text;
                CurrentEntry.CurrentAddress.AddressLine2.Value = pcs.AddressLine2.Text;
                CurrentEntry.CurrentAddress.City.Value = pcs.City.Text;
                CurrentEntry.CurrentAddress.StateProvince.Value = pcs.StateProvince.Text;
                CurrentEntry.CurrentAddress.ZipCode.Value = pcs.ZipCode.Text;
                CurrentEntry.CurrentAddress.Country.Value = pcs.Country.Selection.Value;
                CurrentEntry.Phone1Description.Value = pcs.Phone1Description.Selection.Value;
                CurrentEntry.Phone2Description.Value = pcs.Phone2Description.Selection.Value;
                CurrentEntry.Phone3Description.Value = pcs.Phone3Description.Selection.Value;
                CurrentEntry.Phone4Description.Value = pcs.Phone4Description.Selection.Value;
                CurrentEntry.Phone1.Value = pcs.Phone1.Text;
                CurrentEntry.Phone2.Value = pcs.Phone2.Text;
                CurrentEntry.Phone3.Value = pcs.Phone3.Text;
                CurrentEntry.Phone4.Value = pcs.Phone4.Text;
                CurrentEntry.Phone1Extension.Value = pcs.Phone1Extension.Text;
                CurrentEntry.Phone2Extension.Value = pcs.Phone2Extension.Text;
                CurrentEntry.Phone3Extension.Value = pcs.Phone3Extension.Text;
                CurrentEntry.Phone4Extension.Value = pcs.Phone4Extension.Text;
                CurrentEntry.EmailAddress1Description.Value = pcs.EmailAddress1Description.Selection.Value;
                CurrentEntry.EmailAddress2Description.Value = pcs.EmailAddress2Description.Selection.Value;
                CurrentEntry.EmailAddress3Description.Value = pcs.EmailAddress3Description.Selection.Value;
                CurrentEntry.AccountManager.Value = pcs.AccountManager.Selection.Value;
                // int.Parse throws a FormatException if the selected value is not numeric; the
                // general catch at the end then shows the saving error with the exception text.
                CurrentEntry.LeadStatus.Value = int.Parse(pcs.SalesLead.Selection.Value);

                // Owner is reset first, so if no item is selected it stays empty; if several are
                // selected, only the first one counts.
                CurrentEntry.Owner.Value = "";
                foreach (System.Web.UI.MobileControls.MobileListItem oItem in pcs.Owner.Items)
                {
                    if (oItem.Selected)
                    {
                        CurrentEntry.Owner.Value = oItem.Value;
                        break;
                    }
                }

                // Same rule as Owner: empty when nothing is selected, otherwise the first selected
                // item.
                CurrentEntry.ReadAccess.Value = "";
                foreach (System.Web.UI.MobileControls.MobileListItem oItem in pcs.ReadAccess.Items)
                {
                    if (oItem.Selected)
                    {
                        CurrentEntry.ReadAccess.Value = oItem.Value;
                        break;
                    }
                }

                // Any mandatory field whose string form is empty stops the save before anything is
                // written. The message is shown and the posted values stay in the controls.
                foreach (Valraria.Data.MxField field in CurrentEntry.FieldList)
                {
                    if (field.Mandatory && 0 == field.ToString().Length)
                    {
                        errorLabel.Text = m_StrMgr.GetString(-1, "MSG_ABOOK_MANDATORY_FIELD_MISSING");
                        return;
                    }
                }

                Valraria.Data.User oUser = SessionManagement.CurrentUser(this);

                if (null != CurrentKey)
                {
                    // A user without the AllowPrivateEntries right may not save an entry whose
                    // owner is their own key. The InputDataException is caught below and only its
                    // message is shown.
                    if (!oUser.Rights.AllowPrivateEntries.Value)
                    {
                        if (CurrentEntry.Owner.Value == oUser.Key)
                            throw new InputDataException(m_StrMgr.GetString(-1, "MSG_ABOOK_CREATE_PRIV_ENTRIES_NOT_ALLOWED"));
                    }

                    try
                    {
                        eAccess.Update(CurrentEntry);
                    }
                    catch (Valraria.Data.MxException)
                    {
                        // An MxException from Update is shown as a missing mandatory field.
                        // The page stays so the message is seen, and nothing else is saved.
                        errorLabel.Text = m_StrMgr.GetString(-1, "MSG_ABOOK_MANDATORY_FIELD_MISSING");
                        return;
                    }

                    // Cleared only on the update path, once Update has succeeded.
                    BackLinkManagement.ClearSubst(this);
                }
                else
                {
                    // Same private-entry rule as on update, with its own message key.
                    if (!oUser.Rights.AllowPrivateEntries.Value)
                    {
                        if (CurrentEntry.Owner.Value == oUser.Key)
                            throw new InputDataException(m_StrMgr.GetString(-1, "MSG_ABOOK_CREATE_PRIV_ENTRIES_NOT_ALLOWED_REASON"));
                    }

                    try
                    {
                        eAccess.Insert(CurrentEntry);
                    }
                    catch (Valraria.Data.MxException)
                    {
                        // Same handling as Update: the error text is set and the page stays,
                        // without saving the SDFs or redirecting.
                        errorLabel.Text = m_StrMgr.GetString(-1, "MSG_ABOOK_MANDATORY_FIELD_MISSING");
                        return;
                    }
                }

                ////////////////////////////////////////////////////////////////////
                // Manage SDFs Values
                ////////////////////////////////////////////////////////////////////
                SaveSDFs();

                // Wraps the saved entry's key for the details page URL.
                Encodable key = new Encodable(this, "key", true, CurrentEntry.Key);
                RedirectToMobilePage(UrlManagement.AbDetailsPageUrl(key.Value));
            }
            catch (InputDataException ex)
            {
                errorLabel.Text = ex.Message;
            }
            catch (Exception ex)
            {
                errorLabel.Text = m_StrMgr.GetString(-1, "MSG_ABOOK_EXP_SAVING_INDIVIDUAL") + ex.Message;
            }
        }

        ////////////////////////////////////////////////////////////////////////
        // btnCancel_OnClick()
        ////////////////////////////////////////////////////////////////////////
        protected void btnCancel_OnClick(Object sender, EventArgs e)
        {
            BackLinkManagement.ClearSubst(this);

            // With no key, nothing existed to return to, so the user goes to the default
            // address-book page; otherwise to the entry's details.
            if (null == CurrentKey)
            {
                RedirectToMobilePage(UrlManagement.AbEntryDefaultUrl());
            }
            else
            {
                RedirectToMobilePage(UrlManagement.AbDetailsPageUrl(CurrentKey.Value));
            }
        }

        ////////////////////////////////////////////////////////////////////////
        // DisplayForm()
        ////////////////////////////////////////////////////////////////////////
        private void DisplayForm()
        {
            Valraria.Data.AddressBookMaster oAbMaster = SessionManagement.ABMaster(this);
            String sLoginId = SessionManagement.LoginString(this);

            if (null == eAccess)
            {
                eAccess = oAbMaster.CreateAbEntryAccess(sLoginId);
            }
            // Supplies the option lists that PrefillLists loads into the selection controls.
            Valraria.Data.OptionAccess oOptionAccess = oAbMaster.CreateOptionAccess(sLoginId);

            // Same load-or-default choice as in btnOk_OnClick, so the form shows exactly the entry
            // that would be saved.
            if (null != CurrentKey)
            {
                CurrentEntry = (Valraria.Data.Individual)MaxData.getEntryByKey(eAccess, CurrentKey.Value);
            }
            else
            {
                Valraria.Data.DefaultEntry defaultIndividual = eAccess.ReadDefaultEntry(SessionManagement.CurrentUser(this).Key);
                CurrentEntry = new Valraria.Data.Individual(defaultIndividual);
                CurrentEntry.SetFieldLabels();
            }
            eAccess.RefreshMandatoryFieldProperty(CurrentEntry);

            if (!IsPostBack)
            {
                bool bInsertNewIndividual = (null == CurrentKey) ? true : false;
                Valraria.Data.User oUser = SessionManagement.CurrentUser(this);
                // Lists are filled before DisplayAbEntry selects values. If the order were
                // reversed, SetSelectionListValue would find no items and would append every value
                // as a new list item.
                pcs.PrefillLists(this, eAccess, oOptionAccess, CurrentEntry, oUser, bInsertNewIndividual);
            }

            DisplayAbEntry();
        }

        ////////////////////////////////////////////////////////////////////////
        // SetSelectionListValue()
        ////////////////////////////////////////////////////////////////////////
        private void SetSelectionListValue(ref System.Web.UI.MobileControls.SelectionList oControl, String sValue)
        {
            // Selects the item or items whose Value equals sValue. If none matches, it adds a new,
            // selected item so that the stored value still appears and is posted back.
            bool bValueFound = false;

            // Clearing first means that only the items matched below end up selected.
            foreach (System.Web.UI.MobileControls.MobileListItem oItem in oControl.Items)
            {
                oItem.Selected = false;
            }

            // The loop does not stop at the first match, so every item with an equal value is
            // selected.
            foreach (System.Web.UI.MobileControls.MobileListItem oItem in oControl.Items)
            {
                if (0 == oItem.Value.CompareTo(sValue))
                {
                    oItem.Selected = true;
                    bValueFound = true;
                }
            }

            // Example: for the value "U17" with no matching item, the display-name lookup runs. If
            // it returns "", the new item is labeled "U17" itself.
            if (!bValueFound)
            {
                String sDisplayName = MaxData.getUserDisplayNameByKey(this, userAccess, sValue);
                if (sDisplayName == "")
                {
                    sDisplayName = sValue;
                }

                System.Web.UI.MobileControls.MobileListItem oItem = new System.Web.UI.MobileControls.MobileListItem(sDisplayName, sValue);
                oItem.Selected = true;
                oControl.Items.Add(oItem);
            }
        }

        ////////////////////////////////////////////////////////////////////////
        // DisplayAbEntry()
        ////////////////////////////////////////////////////////////////////////
        private void DisplayAbEntry()
        {
            // The header is the only place where the two modes differ when the entry is shown.
            if (null != CurrentKey)
            {
                pcs.Header.Text = m_StrMgr.GetString(-1, "GEN_TITLE_MODIFY_INDIVIDUAL");
            }
            else
            {
                pcs.Header.Text = m_StrMgr.GetString(-1, "GEN_TITLE_NEW_INDIVIDUAL");
            }


            // Field properties are applied before the values are assigned to the controls.
            pcs.SetFieldProperties("Individual");

            SetSelectionListValue(ref pcs.MrMs, CurrentEntry.MrMs.Value);
            pcs.FirstName.Text = CurrentEntry.FirstName.Value;
            pcs.MiddleName.Text = CurrentEntry.MiddleName.Value;
            pcs.LastName.Text = CurrentEntry.LastName.Value;
            pcs.Position.Text = CurrentEntry.Position.Value;
            pcs.CompanyName.Text = CurrentEntry.CompanyName.Value;

            pcs.Department.Text = CurrentEntry.Department.Value;
            pcs.Division.Text = CurrentEntry.Division.Value;
            pcs.AddressLine1.Text = CurrentEntry.CurrentAddress.AddressLine1.Value;
            pcs.AddressLine2.Text = CurrentEntry.CurrentAddress.AddressLine2.Value;
            pcs.City.Text = CurrentEntry.CurrentAddress.City.Value;
            pcs.StateProvince.Text = CurrentEntry.CurrentAddress.StateProvince.Value;
            pcs.ZipCode.Text = CurrentEntry.CurrentAddress.ZipCode.Value;
            SetSelectionListValue(ref pcs.Country, CurrentEntry.CurrentAddress.Country.Value);
            SetSelectionListValue(ref pcs.Phone1Description, CurrentEntry.Phone1Description.Value);
            SetSelectionListValue(ref pcs.Phone2Description, CurrentEntry.Phone2Description.Value);
            SetSelectionListValue(ref pcs.Phone3Description, CurrentEntry.Phone3Description.Value);
            SetSelectionListValue(ref pcs.Phone4Description, CurrentEntry.Phone4Description.Value);
            pcs.Phone1.Text = CurrentEntry.Phone1.Value;
            pcs.Phone2.Text = CurrentEntry.Phone2.Value;
            pcs.Phone3.Text = CurrentEntry.Phone3.Value;
            pcs.Phone4.Text = CurrentEntry.Phone4.Value;
            pcs.Phone1Extension.Text = CurrentEntry.Phone1Extension.Value;
            pcs.Phone2Extension.Text = CurrentEntry.Phone2Extension.Value;
            pcs.Phone3Extension.Text = CurrentEntry.Phone3Extension.Value;
            pcs.Phone4Extension.Text = CurrentEntry.Phone4Extension.Value;
            SetSelectionListValue(ref pcs.EmailAddress1Description, CurrentEntry.EmailAddress1Description.Value);
            SetSelectionListValue(ref pcs.EmailAddress2Description, CurrentEntry.EmailAddress2Description.Value);
            SetSelectionListValue(ref pcs.EmailAddress3Description, CurrentEntry.EmailAddress3Description.Value);
            SetSelectionListValue(ref pcs.AccountManager, CurrentEntry.AccountManager.Value);
            // The field's ToString form is matched against the SalesLead item values;
            // btnOk_OnClick reverses this with int.Parse of the selected value.
            SetSelectionListValue(ref pcs.SalesLead, CurrentEntry.LeadStatus.ToString());

            // Website and email addresses are not copied from CurrentEntry but read separately
            // through SetupSDFs.
            SetupSDFs();
        }

        /////////////////////////////////////////////////////////////////////////
        // setup the SDFs fields
        /////////////////////////////////////////////////////////////////////////
        private void SetupSDFs()
        {
            // Without a loaded entry there is no key to look up SDF values.
            if (null == CurrentEntry)
                return;

            Valraria.Data.AddressBookMaster oAbMaster = SessionManagement.ABMaster(this);
            String sLoginId = SessionManagement.LoginString(this);
            Valraria.Data.UdfAccess oUdf = oAbMaster.CreateUdfAccess(sLoginId);

            // A new UdfAccess and SDF object are built on each call, keyed by the current entry.
            Valraria.Wireless.DetailsOutput.AddressBook.AddressBookEntrySDFs sdf = new Valraria.Wireless.DetailsOutput.AddressBook.AddressBookEntrySDFs(oUdf, CurrentEntry.Key);

            pcs.Website.Text = sdf.GetStringValueWebsite();
            pcs.EmailAddress1.Text = sdf.GetStringValueEmail1();
            pcs.EmailAddress2.Text = sdf.GetStringValueEmail2();
            pcs.EmailAddress3.Text = sdf.GetStringValueEmail3();
        }

        /////////////////////////////////////////////////////////////////////////
        // save the SDFs fields
        /////////////////////////////////////////////////////////////////////////
        private void SaveSDFs()
        {
            // Same guard as SetupSDFs: without an entry there is no key to store the values under.
            if (null == CurrentEntry)
                return;

            Valraria.Data.AddressBookMaster oAbMaster = SessionManagement.ABMaster(this);
            String sLoginId = SessionManagement.LoginString(this);
            Valraria.Data.UdfAccess oUdf = oAbMaster.CreateUdfAccess(sLoginId);

            Valraria.Wireless.DetailsOutput.AddressBook.AddressBookEntrySDFs sdf = new Valraria.Wireless.DetailsOutput.AddressBook.AddressBookEntrySDFs(oUdf, CurrentEntry.Key);

            // The four posted values go only to the SDF setters; this method has no other save
            // step.
            sdf.SetStringValueWebsite(pcs.Website.Text);
            sdf.SetStringValueEmail1(pcs.EmailAddress1.Text);
            sdf.SetStringValueEmail2(pcs.EmailAddress2.Text);
            sdf.SetStringValueEmail3(pcs.EmailAddress3.Text);
        }

        ////////////////////////////////////////////////////////////////////////
        // MembersV1.1
        ////////////////////////////////////////////////////////////////////////
        protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
        protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;
        /// <summary>
        /// Passed to the panel-controls builder in Page_Load and searched for the errorLabel in
        /// btnOk_OnClick.
        /// </summary>
        protected System.Web.UI.MobileControls.Panel modifyDetailsPanel;
        protected System.Web.UI.MobileControls.Command btnOk;
        protected System.Web.UI.MobileControls.Command btnCancel;
        protected System.Web.UI.MobileControls.Form Form1;
        protected System.Web.UI.MobileControls.Image backLink;
        protected System.Web.UI.MobileControls.Image mainLink;
        /// <summary>
        /// Built in Page_Load on every request; the handlers and display methods read it.
        /// </summary>
        Valraria.Wireless.PanelControls.ABook.EditIndividualPanelControls pcs;
        /// <summary>
        /// Null means insert mode and non-null means modify mode; every branch on this page follows
        /// that rule.
        /// </summary>
        Encodable CurrentKey;
        /// <summary>
        /// Set by DisplayForm or btnOk_OnClick; the SDF methods return early while it is null.
        /// </summary>
        Valraria.Data.Individual CurrentEntry;
        /// <summary>
        /// Created on demand in Page_Load or DisplayForm, and always created again in
        /// btnOk_OnClick.
        /// </summary>
        Valraria.Data.AbEntryAccess eAccess;
        Valraria.Data.UserAccess userAccess;
        RenvaZa.StrResourceMgr m_StrMgr;

        /// <summary>
        /// The designer setup runs before the base class's Init processing.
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
    }
}
