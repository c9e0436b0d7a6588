/*
 * Lets a mobile user create a contact under an address-book entry, or change an existing contact,
 * then saves it and redirects to that entry's details page. Page_Load reads the "key" and
 * "parentkey" request values, chooses insert or modify mode, checks the user's rights and builds
 * the panel controls. On the first request, DisplayForm loads the contact and DisplayAbEntry
 * copies it into those controls. On postback, btnOk_OnClick reloads the contact, copies the
 * controls back and checks mandatory fields and private-entry rights. It then inserts or updates
 * the contact, optionally with a copy of the parent's address, and stores the website and e-mail
 * values through AddressBookEntrySDFs.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.MobileControls;

using Valraria.Data;
using RenvaZa;
using Valraria.Wireless.DetailsOutput;
using Valraria.Wireless.DetailsOutput.AddressBook;
using Valraria.Wireless.PanelControls.ABook;


namespace Valraria.Wireless.Content.ABook
{
    /// <summary>
    /// Its fields are plain instance fields, so they are rebuilt on every request; the click
    /// handlers rely on Page_Load having filled them earlier in the same request, since the ASP.NET
    /// page lifecycle runs Load before postback events.
    /// </summary>
    public class ModifyDetailsContact : System.Web.UI.MobileControls.MobilePage
    {
        public const bool DoNotShowEmptyRows = true;
        
        protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
        protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;
        protected System.Web.UI.MobileControls.Panel modifyDetailsPanel;
        protected System.Web.UI.MobileControls.Command btnOk;
        protected System.Web.UI.MobileControls.Command btnCancel;
        protected System.Web.UI.MobileControls.Form Form1;
        protected System.Web.UI.MobileControls.Image backLink;
        
        /// <summary>
        /// Wraps the controls inside modifyDetailsPanel; it is created in Page_Load only after the
        /// rights checks pass.
        /// </summary>
        private EditContactPanelControls pcs;
        /// <summary>
        /// Null when building it from the "key" request value throws; only a non-null value lets
        /// the page modify an existing contact.
        /// </summary>
        private Encodable CurrentKey;
        /// <summary>
        /// Null when building it from the "parentkey" request value throws; a non-null value alone
        /// switches the page to insert mode.
        /// </summary>
        private Encodable ParentKey;
        /// <summary>
        /// True whenever ParentKey was obtained, even if CurrentKey was obtained too, so insert
        /// wins in every branch that tests !bIsInsert &amp;&amp; null != CurrentKey.
        /// </summary>
        private bool bIsInsert = false;

        /// <summary>
        /// Loaded again on each request; for a new contact it is built from the first entry
        /// matching ParentKey plus the user's default entry.
        /// </summary>
        private Valraria.Data.Contact CurrentEntry;
        protected System.Web.UI.MobileControls.Image mainLink;

        /// <summary>
        /// Created on first need in Page_Load or DisplayForm; btnOk_OnClick replaces it
        /// unconditionally.
        /// </summary>
        private AbEntryAccess eAccess = null;

        /// <summary>
        /// Read from session in SetInterfaceStrings; every localized message in this class depends
        /// on that having run first.
        /// </summary>
        private StrResourceMgr m_StrMgr;


        private void SetInterfaceStrings()
        {   
            // A missing session entry leaves this null, and the next GetString call then throws.
            m_StrMgr = (StrResourceMgr)Session["StringResourceMgr"];

            interfaceStringNameAddr = m_StrMgr.GetString(-1, "GEN_ABOOK_NAME_ADDR");
            interfaceStringPhoneNum = m_StrMgr.GetString(-1, "GEN_ABOOK_PHONE_NUM");
            interfaceStringEmailAddr = m_StrMgr.GetString(-1, "GEN_ABOOK_EMAIL_ADDR");
            interfaceStringCoDetails = m_StrMgr.GetString(-1, "GEN_ABOOK_CONT_DETAILS");

            interfaceStringOk = m_StrMgr.GetString(-1, "GEN_TXT_OK");
            interfaceStringCancel = m_StrMgr.GetString(-1, "GEN_TXT_CANCEL");

            // Runs after the strings are assigned, so binding expressions evaluated here see the
            // localized text rather than the empty initial values.
            DataBind();
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            SessionManagement.CheckAccess(this);

            // Must come before the rights checks below, because their NoRightsException messages
            // are read through m_StrMgr.
            SetInterfaceStrings();

            BackLinkManagement.SetSubst(this);
            
            CurrentKey = null;
            ParentKey = null;
            // A failure to build either key is swallowed and simply leaves that key null; the mode
            // is then decided from which keys exist.
            try
            {
                CurrentKey = new Encodable(this, "key");
            }
            catch (Exception) {}
            try
            {
                ParentKey = new Encodable(this, "parentkey");
            }
            catch (Exception) {}

            bIsInsert = (null != ParentKey);

            // Example: "parentkey" alone, or both keys, gives an insert check; "key" alone gives a
            // modify check; no key at all is also checked as an insert.
            if(bIsInsert || null == CurrentKey)
            {
                // check inserting rights
                if(!SessionManagement.CurrentUser(this).Rights.AbEntryInsert.Value)
                {
                    throw new NoRightsException(m_StrMgr.GetString(-1, "MSG_ABOOK_CREATE_ENTRIES"));
                }
            }
            else
            {
                // check modify rights
                if(!SessionManagement.CurrentUser(this).Rights.AbEntryModify.Value)
                    throw new NoRightsException(m_StrMgr.GetString(-1, "MSG_ABOOK_MODIFY_ENTRIES"));
                // check access rights
                AddressBookMaster master = SessionManagement.ABMaster(this);
                string Login = SessionManagement.LoginString(this);
                // Kept on the field so DisplayForm can reuse it later in the same request.
                if(null == eAccess)
                    eAccess = master.CreateAbEntryAccess(Login);
                // Modifying also needs full access to this particular entry, not just the general
                // modify right.
                if(!eAccess.IsFullAccessGranted(CurrentKey.Value))
                    throw new NoRightsException(m_StrMgr.GetString(-1, "MSG_ABOOK_ACCESS_ENTRIES"));
            }

            pcs = new EditContactPanelControls(modifyDetailsPanel, m_StrMgr);

            // Only the first request fills the controls; on postback they keep the posted values,
            // which btnOk_OnClick reads.
            if(!this.IsPostBack)
            {
                DisplayForm();
            }  
        }


        

        /// <summary>
        /// Rebuilds the contact from storage, overwrites its fields from the controls, validates it
        /// and saves it; every exception thrown inside the try ends up as text on errorLabel
        /// instead of leaving the page.
        /// </summary>
        protected void btnOk_OnClick(object sender, System.EventArgs e)
        {
            string Login = SessionManagement.LoginString(this);
            eAccess = SessionManagement.ABMaster(this).CreateAbEntryAccess(Login);
            
            // The label is found inside the panel content, so it must exist there before any
            // message can be shown.
            Label errorLabel = (Label) modifyDetailsPanel.Content.FindControl("errorLabel");
            try
            {
                if(!bIsInsert && null != CurrentKey)
                {
                    CurrentEntry = (Valraria.Data.Contact)MaxData.getEntryByKey(eAccess, CurrentKey.Value);
                }
                else
                {
                    DefaultEntry def = eAccess.ReadDefaultEntry(SessionManagement.CurrentUser(this).Key);
                    // The filter selects by key, e.g. ParentKey "A1" gives KEY("A1"); only the
                    // first match is used, and an empty list leaves CurrentEntry null, so the next
                    // access throws into the general catch.
                    Valraria.Data.AbEntryList list = eAccess.ReadList("KEY(\"" + ParentKey.Value + "\")");


                    foreach (AbEntry loaded in list)
                    {
                        CurrentEntry = new Contact(loaded, def);
                        CurrentEntry.SetFieldLabels();
                        break;
                    }
                }


                string AddrKey = "";
                Valraria.Data.AbEntry ParEntry = null;
                ParEntry = this.GetParent(CurrentEntry.Key);
                // A copy of the parent's address is made only when the second AddressDesignator
                // option is selected and GetParent found a parent.
                if (1 == pcs.AddressDesignator.SelectedIndex && null != ParEntry)
                {
                    AddressAccess acc = SessionManagement.ABMaster(this).CreateAddressAccess(Login);
                    Address address = new Address(ParEntry.Key);
                    address.SetFieldLabels();
                    address.Description.Value = m_StrMgr.GetString(-1, "MSG_ABOOK_NEW_CONTACT_ADDR");
                    address.AddressLine1.Value = ParEntry.CurrentAddress.AddressLine1.Value;
                    address.AddressLine2.Value = ParEntry.CurrentAddress.AddressLine2.Value;
                    address.City.Value = ParEntry.CurrentAddress.City.Value;
                    address.StateProvince.Value = ParEntry.CurrentAddress.StateProvince.Value;
                    address.ZipCode.Value = ParEntry.CurrentAddress.ZipCode.Value;
                    address.Country.Value = ParEntry.CurrentAddress.Country.Value;
                    acc.Insert(address);
                    // AddrKey stays empty unless this insert ran; its length later chooses which
                    // Insert or Update overload is called.
                    AddrKey = address.Key;
                }

                // Refreshes the mandatory flags before the fields are overwritten, so the
                // mandatory-field loop below uses current rules.
                eAccess.RefreshMandatoryFieldProperty(CurrentEntry);
                CurrentEntry.MrMs.Value = pcs.MrMs.Selection.Value;
                CurrentEntry.FirstName.Value = pcs.FirstName.Text;
                CurrentEntry.MiddleName.Value = pcs.MiddleName.Text;
                CurrentEntry.LastName.Value = pcs.LastName.Text;
                CurrentEntry.Position.Value = pcs.Position.Text;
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

                // Int32.Parse throws FormatException on a non-numeric selection, which the general
                // catch reports with the saving-error prefix.
                CurrentEntry.LeadStatus.Value = Int32.Parse(pcs.SalesLead.Selection.Value);

                // The first selected item wins; with nothing selected the owner stays empty.
                CurrentEntry.Owner.Value = "";
                foreach (System.Web.UI.MobileControls.MobileListItem item in pcs.Owner.Items)
                {
                    if (item.Selected)
                    {
                        CurrentEntry.Owner.Value = item.Value;
                        break;
                    }
                }

                CurrentEntry.ReadAccess.Value = "";
                foreach (System.Web.UI.MobileControls.MobileListItem item in pcs.ReadAccess.Items)
                {
                    if (item.Selected)
                    {
                        CurrentEntry.ReadAccess.Value = item.Value;
                        break;
                    }
                }


                // We should check all mandatory fields from UI
                // It is user rights section, we assume that mandatory
                // ui elements will be checked before. 
                
                foreach (MxField field in CurrentEntry.FieldList)
                {
                    // A field counts as missing when its string form is empty; the first missing
                    // mandatory field stops the save before any Insert or Update.
                    if (field.Mandatory && 0 == field.ToString().Length)
                    {
                        errorLabel.Text = m_StrMgr.GetString(-1, "MSG_ABOOK_MANDATORY_FIELD_MISSING");
                        return;
                    }
                }
                
                
                User user = SessionManagement.CurrentUser(this);
                if (!bIsInsert && null != CurrentKey)
                {
                    // Without the private-entries right, an entry whose owner is the user's own
                    // key is rejected.
                    if (!user.Rights.AllowPrivateEntries.Value)
                    {
                        if (CurrentEntry.Owner.Value == user.Key)
                            throw new InputDataException(m_StrMgr.GetString(-1, "MSG_ABOOK_CREATE_PRIV_ENTRIES_NOT_ALLOWED"));
                    }

                    try
                    {
                        if (0 < AddrKey.Length)
                        {
                            eAccess.Update(CurrentEntry, AddrKey);
                        }
                        else
                        {
                            eAccess.Update(CurrentEntry);
                        }
                    }
                    catch (MxException)
                    {
                        errorLabel.Text = m_StrMgr.GetString(-1, "MSG_ABOOK_MANDATORY_FIELD_MISSING");
                        return;
                    }

                    // The back-link substitution is cleared only on the modify path, not after an
                    // insert.
                    BackLinkManagement.ClearSubst(this);
                }
                else
                {
                    if (!user.Rights.AllowPrivateEntries.Value)
                    {
                        if (CurrentEntry.Owner.Value == user.Key)
                            throw new InputDataException(m_StrMgr.GetString(-1, "MSG_ABOOK_CREATE_PRIV_ENTRIES_NOT_ALLOWED_REASON"));
                    }
                    try
                    {
                        if (0 < AddrKey.Length)
                        {
                            eAccess.Insert(CurrentEntry, AddrKey);
                        }
                        else
                        {
                            eAccess.Insert(CurrentEntry);
                        }
                    }
                    catch (MxException)
                    {
                        errorLabel.Text = m_StrMgr.GetString(-1, "MSG_ABOOK_MANDATORY_FIELD_MISSING");
                        return;
                    }
                }

                // Runs only after Insert or Update has succeeded, keyed by CurrentEntry.Key as it
                // stands then.
                SaveSDFs();

                Encodable k = new Encodable(this, "key", true, CurrentEntry.Key);
                this.RedirectToMobilePage(UrlManagement.AbDetailsPageUrl(k.Value));
            }
            catch (InputDataException ex)
            {
                // Input errors are shown with their own message; the catch below prefixes any
                // other message with the saving-error text.
                errorLabel.Text = ex.Message;
            }
            catch (Exception ex)
            {
                errorLabel.Text = m_StrMgr.GetString(-1, "MSG_ABOOK_EXP_SAVING_CONTACT") + ex.Message;
            }
        }
        
        /// <summary>
        /// Returns to CurrentKey's details page whenever that key exists, even in insert mode, and
        /// otherwise to ParentKey's page.
        /// </summary>
        protected void btnCancel_OnClick(object sender, System.EventArgs e)
        {
            BackLinkManagement.ClearSubst(this);
            if(null == CurrentKey)
                this.RedirectToMobilePage(UrlManagement.AbDetailsPageUrl(ParentKey.Value));
            else
                this.RedirectToMobilePage(UrlManagement.AbDetailsPageUrl(CurrentKey.Value));
        }




        /// <summary>
        /// Loads or builds CurrentEntry the same way btnOk_OnClick does, fills the list controls,
        /// then shows the entry.
        /// </summary>
        private void DisplayForm()
        {
            AddressBookMaster master = SessionManagement.ABMaster(this);
            string Login = SessionManagement.LoginString(this);
            if(null == eAccess)
                eAccess = master.CreateAbEntryAccess(Login);
            OptionAccess oAccess = master.CreateOptionAccess(Login);
            
            if(!bIsInsert && null != CurrentKey)
            {
                CurrentEntry = (Valraria.Data.Contact)MaxData.getEntryByKey(eAccess, CurrentKey.Value);
            }
            else
            {
                DefaultEntry def = eAccess.ReadDefaultEntry(SessionManagement.CurrentUser(this).Key);
                Valraria.Data.AbEntryList list = eAccess.ReadList("KEY(\"" + ParentKey.Value + "\")");

                foreach(AbEntry loaded in list)
                {
                    CurrentEntry = new Contact(loaded, def);
                    CurrentEntry.SetFieldLabels();
                    break;
                }
            }
            eAccess.RefreshMandatoryFieldProperty(CurrentEntry);

            if(!this.IsPostBack)
            {
                // Depends only on CurrentKey, so with both keys present bNew is false although
                // bIsInsert is true.
                bool bNew = ((null == CurrentKey) ? true : false);
                User user = SessionManagement.CurrentUser(this);

                // Lists are prefilled before DisplayAbEntry so SetSelectionListValue finds their
                // items and appends only values the lists lack.
                pcs.PrefillLists(this, eAccess, oAccess, CurrentEntry, user, bNew);
            }

            DisplayAbEntry();
        }
        

        private void DisplayViewActionsCombos()
        {
        }

        /// <summary>
        /// Clears every selection, then selects each item whose value equals sValue; if none
        /// matches, an item with sValue as both text and value is appended and selected. Example:
        /// items "Mr" and "Ms" with sValue "Dr" end as "Mr", "Ms" and a selected "Dr".
        /// </summary>
        static private void SetSelectionListValue(ref SelectionList oControl, string sValue)
        {
            bool bFound = false;
            foreach(MobileListItem item in oControl.Items)
            {
                item.Selected = false;
            }
            foreach(MobileListItem item in oControl.Items)
            {
                if(0 == item.Value.CompareTo(sValue))
                {
                    item.Selected = true;
                    bFound = true;
                }
            }
            if(!bFound)
            {
                MobileListItem item = new MobileListItem(sValue, sValue);
                item.Selected = true;
                oControl.Items.Add(item);
            }

        }

        /// <summary>
        /// Looks up sKey, or ParentKey in insert mode, and uses only the first match: a contact
        /// yields the first entry found for its ParentKey, any other type yields itself, and no
        /// match yields null.
        /// </summary>
        private Valraria.Data.AbEntry GetParent(string sKey)
        {
            Valraria.Data.AbEntry Parent = null;
            string sLkup = sKey;
            if(bIsInsert)
            {
                sLkup = ParentKey.Value;
            }
            Valraria.Data.AbEntryList list = eAccess.ReadList("KEY(\"" + sLkup + "\")");
            foreach (Valraria.Data.AbEntry entry in list)
            {
                // Matches the exact runtime type name, so a subclass of Contact takes the else
                // branch.
                if (0 == entry.GetType().ToString().CompareTo("Valraria.Data.Contact"))
                {
                    list = eAccess.ReadList("KEY(\"" + ((Valraria.Data.Contact)entry).ParentKey.Value + "\")");
                    foreach(AbEntry parent in list)
                    {
                        Parent = parent;
                        break;
                    }
                }
                else
                {
                    Parent = entry;
                }
                break;
            }
            return Parent;
        }

        /// <summary>
        /// Fills the header, the parent's company and address labels and all contact controls from
        /// CurrentEntry, then the website and e-mail values.
        /// </summary>
        private void DisplayAbEntry()
        {
            string CompanyName = "";
            string CityStateZip = "";
            string sKey = "";

            if(!bIsInsert && null != CurrentKey)
            {
                pcs.Header.Text = m_StrMgr.GetString(-1, "GEN_TITLE_MODIFY_CONTACT");
                sKey = CurrentKey.Value;
            }
            else
            {
                pcs.Header.Text = m_StrMgr.GetString(-1, "GEN_TITLE_NEW_CONTACT");
                sKey = ParentKey.Value;
            }


            // The parent address labels are hidden here even though their text is filled below.
            pcs.LabelParentAddress1.Visible = false;
            pcs.LabelParentAddress2.Visible = false;
            pcs.LabelParentCityStateZip.Visible = false;
            pcs.LabelParentCountry.Visible = false;
            
            Valraria.Data.AbEntry ParEntry = this.GetParent(sKey);
            
            // A blank Company stands in when no parent is found, so the label assignments below
            // need no null checks.
            if (null == ParEntry)
            {
                ParEntry = new Company();
            }
            
            CompanyName = ParEntry.FullName.Value;
            CityStateZip = ParEntry.CurrentAddress.City.Value;
            // Separators are added only between non-empty parts: City "Springfield", State "IL",
            // Zip "62701" gives "Springfield, IL  62701", while an empty City gives "IL  62701".
            if (0 < CityStateZip.Length && 0 < ParEntry.CurrentAddress.StateProvince.Value.Length)
            {
                CityStateZip += ", ";
            }
            CityStateZip += ParEntry.CurrentAddress.StateProvince.Value;
            if (0 < CityStateZip.Length && 0 < ParEntry.CurrentAddress.ZipCode.Value.Length)
            {
                CityStateZip += "  ";
            }
            CityStateZip += ParEntry.CurrentAddress.ZipCode.Value;
            pcs.SetFieldProperties("Contact");

            pcs.LabelParentAddress1.Text = ParEntry.CurrentAddress.AddressLine1.Value;
            pcs.LabelParentAddress2.Text = ParEntry.CurrentAddress.AddressLine2.Value;
            pcs.LabelParentCityStateZip.Text = CityStateZip;
            pcs.LabelParentCountry.Text = ParEntry.CurrentAddress.Country.Value;

            SetSelectionListValue(ref pcs.MrMs, CurrentEntry.MrMs.Value);
            
            pcs.FirstName.Text = CurrentEntry.FirstName.Value;
            pcs.MiddleName.Text = CurrentEntry.MiddleName.Value;
            pcs.LastName.Text = CurrentEntry.LastName.Value;
            pcs.Position.Text = CurrentEntry.Position.Value;
            
            pcs.LabelCompanyName.Text = CompanyName;
            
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
            
            // Lead status goes through the field's string form here and is read back with
            // Int32.Parse in btnOk_OnClick.
            SetSelectionListValue(ref pcs.SalesLead, CurrentEntry.LeadStatus.ToString());

            // Website and e-mail addresses come from AddressBookEntrySDFs rather than from the
            // contact's own fields.
            SetupSDFs();
        }
        

        /// <summary>
        /// Only hides a label; a label with text keeps whatever visibility it already had.
        /// </summary>
        private void MakeBlankLabelInvisible(Label oLabel)
        {
            if(0 == oLabel.Text.Length)
            {
                oLabel.Visible = false;
            }
        }




        /// <summary>
        /// Reads the website and three e-mail values stored for CurrentEntry.Key through a
        /// UdfAccess for the current login; it does nothing when no entry was loaded.
        /// </summary>
        private void SetupSDFs()
        {
            if(null == CurrentEntry)
            {
                return;
            }

            AddressBookMaster master = SessionManagement.ABMaster(this);
            string login = SessionManagement.LoginString(this);
            UdfAccess access = master.CreateUdfAccess(login);

            AddressBookEntrySDFs sdfs = new AddressBookEntrySDFs(access, CurrentEntry.Key);

            pcs.Website.Text = sdfs.GetStringValueWebsite();
            pcs.EmailAddress1.Text = sdfs.GetStringValueEmail1();
            pcs.EmailAddress2.Text = sdfs.GetStringValueEmail2();
            pcs.EmailAddress3.Text = sdfs.GetStringValueEmail3();
        }
        
        /// <summary>
        /// Writes the website and three e-mail controls back through a new UdfAccess, keyed by
        /// CurrentEntry.Key; it does nothing when no entry exists.
        /// </summary>
        private void SaveSDFs()
        {
            if(null == CurrentEntry)
            {
                return;
            }

            AddressBookMaster master = SessionManagement.ABMaster(this);
            string login = SessionManagement.LoginString(this);
            UdfAccess access = master.CreateUdfAccess(login);

            AddressBookEntrySDFs sdfs = new AddressBookEntrySDFs(access, CurrentEntry.Key);

            sdfs.SetStringValueWebsite(pcs.Website.Text);
            sdfs.SetStringValueEmail1(pcs.EmailAddress1.Text);
            sdfs.SetStringValueEmail2(pcs.EmailAddress2.Text);
            sdfs.SetStringValueEmail3(pcs.EmailAddress3.Text);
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
        
        /// <summary>
        /// Empty until SetInterfaceStrings assigns them on each load.
        /// </summary>
        protected string interfaceStringNameAddr = "";
        protected string interfaceStringPhoneNum = "";
        protected string interfaceStringEmailAddr = "";
        protected string interfaceStringCoDetails = "";

        protected string interfaceStringOk = "";
        protected string interfaceStringCancel = "";
    }
}
