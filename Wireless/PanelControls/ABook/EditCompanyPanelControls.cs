/*
 * Links the controls of a mobile company-editing panel to field objects of a throwaway Company,
 * then fills the panel's selection lists for a given entry. The constructor first runs
 * SetFieldLabels and RefreshMandatoryFieldProperty on that Company. It then finds each control in
 * panel.Content by ID and adds it to the inherited ControlList, paired with the field object or
 * localized string it belongs to. PrefillLists must run after construction, because it writes into
 * the control references the constructor stored. It fills the lookup lists, builds the yes/no
 * sales lead list, and narrows and preselects Owner and ReadAccess according to the current user's
 * rights, using SelectListItem to mark an entry by value.
 */
using System;
using System.Web.UI.MobileControls;
using Valraria.Data;
using RenvaZa;
using Valraria.Wireless;
using Valraria.Wireless.DetailsOutput;
namespace Valraria.Wireless.PanelControls.ABook
{
    /// <summary>
    /// Holds typed references to the company panel's controls so callers can read and set them
    /// directly, alongside the generic pairs kept in the base class's ControlList.
    /// </summary>
    public class EditCompanyPanelControls: EditAbEntryPanelControls
    {
        /// <summary>
        /// Every *_CTRL_ID and *_CTRLLBL_ID constant below must equal the ID of a control inside
        /// the panel's content. A name that matches nothing leaves the matching field null rather
        /// than throwing.
        /// </summary>
        private const string HEADER_CTRL_ID     = "header";

        /// <summary>
        /// Input controls use a "txt" or "cb" prefix and their captions use "lbl". The phone and
        /// email entries have no label IDs, so only their inputs are looked up.
        /// </summary>
        private const string COMPANYNAME_CTRL_ID     = "txtCompanyName";
        private const string COMPANYNAME_CTRLLBL_ID  = "lblCompanyName";
		private const string DEPARTMENT_CTRL_ID      = "txtDepartment";
		private const string DEPARTMENT_CTRLLBL_ID	 = "lblDepartment";
        private const string DIVISION_CTRL_ID        = "txtDivision";
        private const string DIVISION_CTRLLBL_ID	 = "lblDivision";

        private const string ADDRESSLINE1_CTRL_ID     = "txtAddressLine1";
		private const string ADDRESSLINE1_CTRLLBL_ID  = "lblAddressLine1";
        private const string ADDRESSLINE2_CTRL_ID     = "txtAddressLine2";
		private const string ADDRESSLINE2_CTRLLBL_ID  = "lblAddressLine2";
        private const string CITY_CTRL_ID             = "txtCity";
		private const string CITY_CTRLLBL_ID          = "lblCity";
        private const string STATEPROVINCE_CTRL_ID    = "txtStateProvince";
		private const string STATEPROVINCE_CTRLLBL_ID = "lblStateProvince";
        private const string ZIPCODE_CTRL_ID          = "txtZipCode";
		private const string ZIPCODE_CTRLLBL_ID       = "lblZipCode";
        private const string COUNTRY_CTRL_ID          = "cbCountry";
		private const string COUNTRY_CTRLLBL_ID       = "lblCountry";

        private const string WEBSITE_CTRL_ID           = "txtWebsite";
		private const string WEBSITE_CTRLLBL_ID    = "lblWebsite";


        private const string PHONE1DESCRIPTION_CTRL_ID   = "cbPhone1Description";
        private const string PHONE1_CTRL_ID              = "txtPh1";
        private const string PHONE1EXTENSION_CTRL_ID     = "txtPh1Extension";

        private const string PHONE2DESCRIPTION_CTRL_ID   = "cbPhone2Description";
        private const string PHONE2_CTRL_ID              = "txtPh2";
        private const string PHONE2EXTENSION_CTRL_ID     = "txtPh2Extension";

        private const string PHONE3DESCRIPTION_CTRL_ID   = "cbPhone3Description";
        private const string PHONE3_CTRL_ID              = "txtPh3";
        private const string PHONE3EXTENSION_CTRL_ID     = "txtPh3Extension";

        private const string PHONE4DESCRIPTION_CTRL_ID   = "cbPhone4Description";
        private const string PHONE4_CTRL_ID              = "txtPh4";
        private const string PHONE4EXTENSION_CTRL_ID     = "txtPh4Extension";

        private const string EMAILADDRESS1DESCRIPTION_CTRL_ID  = "cbEmailAddress1Description";
        private const string EMAILADDRESS1_CTRL_ID               = "txtEmailAddress1";

        private const string EMAILADDRESS2DESCRIPTION_CTRL_ID  = "cbEmailAddress2Description";
        private const string EMAILADDRESS2_CTRL_ID               = "txtEmailAddress2";

        private const string EMAILADDRESS3DESCRIPTION_CTRL_ID  = "cbEmailAddress3Description";
        private const string EMAILADDRESS3_CTRL_ID               = "txtEmailAddress3";

        
        private const string ACCOUNTMANAGER_CTRL_ID	   = "cbAccountManager";
        private const string ACCOUNTMANAGER_CTRLLBL_ID = "lblAccountManager";

        private const string OWNER_CTRL_ID	   = "cbOwner";
        private const string OWNER_CTRLLBL_ID  = "lblOwner";

        private const string READACCESS_CTRL_ID	   = "cbReadAccess";
        private const string READACCESS_CTRLLBL_ID = "lblReadAccess";

        private const string SALESLEAD_CTRL_ID     = "cbSalesLead";
        private const string SALESLEAD_CTRLLBL_ID  = "lblSalesLead";

        private const string LEADSTATUS_CTRL_ID            = "cbLeadStatus";
        private const string LEADSTATUS_CTRLLBL_ID         = "lblLeadStatus";


        /// <summary>
        /// These public fields are assigned only in the constructor. Each is null when FindControl
        /// found no control with the matching ID.
        /// </summary>
        public Label            Header;

		public TextBox          CompanyName;
        public Label            LabelCompanyName;
		public TextBox          Department;
        public Label            LabelDepartment;
        public TextBox          Division;
        public Label            LabelDivision;

        public TextBox          AddressLine1;
        public Label            LabelAddressLine1;
        public TextBox          AddressLine2;
        public Label            LabelAddressLine2;
        public TextBox          City;
        public Label            LabelCity;
        public TextBox          StateProvince;
        public Label            LabelStateProvince;
        public TextBox          ZipCode;
        public Label            LabelZipCode;
        public SelectionList    Country;
        public Label            LabelCountry;

        public TextBox          Website;
        public Label            LabelWebsite;

        public SelectionList    Phone1Description;
        public TextBox          Phone1;
        public TextBox          Phone1Extension;

        public SelectionList    Phone2Description;
        public TextBox          Phone2;
        public TextBox          Phone2Extension;

        public SelectionList    Phone3Description;
        public TextBox          Phone3;
        public TextBox          Phone3Extension;

        public SelectionList    Phone4Description;
        public TextBox          Phone4;
        public TextBox          Phone4Extension;

        public SelectionList    EmailAddress1Description;
        public TextBox          EmailAddress1;
        public SelectionList    EmailAddress2Description;
        public TextBox          EmailAddress2;
        public SelectionList    EmailAddress3Description;
        public TextBox          EmailAddress3;

        public SelectionList    AccountManager;
        public Label            LabelAccountManager;

        public SelectionList    Owner;
        public Label            LabelOwner;

        public SelectionList    ReadAccess;
        public Label            LabelReadAccess;

        public SelectionList    SalesLead;
        public Label            LabelSalesLead;

        public SelectionList    LeadStatus;
        public Label            LabelLeadStatus;



        /// <summary>
        /// Kept so PrefillLists can fetch localized texts after construction. The same manager is
        /// also handed to the base constructor.
        /// </summary>
        private StrResourceMgr m_StrMgr;

        /// <summary>
        /// The order of steps matters. The dummy Company is prepared before any pair is added, so
        /// every field object stored in ControlList has already been through SetFieldLabels and
        /// RefreshMandatoryFieldProperty. The panel must belong to a MobilePage, whose session
        /// supplies the address-book master and login string.
        /// </summary>
        public EditCompanyPanelControls(Panel panel, StrResourceMgr strResourceMgr) : base(strResourceMgr)
        {
            // This Company is never saved or filled with data. It serves only as a source of field
            // objects that describe each control.
            Company dummy = new Company();

            dummy.SetFieldLabels();

            // The access object is built from the session's address-book master and the page's
            // login string. It is used only for the refresh on the next line.
            AbEntryAccess abEntryAccess = SessionManagement.ABMaster(panel.MobilePage).CreateAbEntryAccess(SessionManagement.LoginString(panel.MobilePage));
            // The cast to AbEntry lets the generic refresh work on the company-specific dummy. The
            // refresh must come before the ControlList pairs are built below.
            abEntryAccess.RefreshMandatoryFieldProperty((AbEntry)dummy);

            m_StrMgr = strResourceMgr;

            // Const() is called after the string manager is stored and before any control lookup.
            Const();


            // The header label is stored but never added to ControlList, so no field object is
            // ever paired with it.
            Header					 = (Label)panel.Content.FindControl(HEADER_CTRL_ID);


			// Each lookup is a direct cast. A control of another type throws InvalidCastException,
			// while a missing control yields null, which is then stored in both the field and the
			// pair.
			CompanyName              = (TextBox)panel.Content.FindControl(COMPANYNAME_CTRL_ID);
            ControlList.Add(new object[]{dummy.CompanyName, CompanyName});

			Department               = (TextBox)panel.Content.FindControl(DEPARTMENT_CTRL_ID);
            ControlList.Add(new object[]{dummy.Department, Department});

            Division                 = (TextBox)panel.Content.FindControl(DIVISION_CTRL_ID);
            ControlList.Add(new object[]{dummy.Division, Division});


            // Address controls pair with fields of the dummy's CurrentAddress rather than of the
            // Company itself. This ties them to whatever address object the dummy holds when the
            // pair is built.
            AddressLine1             = (TextBox)panel.Content.FindControl(ADDRESSLINE1_CTRL_ID);
            ControlList.Add(new object[]{dummy.CurrentAddress.AddressLine1, AddressLine1});

            AddressLine2             = (TextBox)panel.Content.FindControl(ADDRESSLINE2_CTRL_ID);
            ControlList.Add(new object[]{dummy.CurrentAddress.AddressLine2, AddressLine2});

            City                     = (TextBox)panel.Content.FindControl(CITY_CTRL_ID);
            ControlList.Add(new object[]{dummy.CurrentAddress.City, City});

            StateProvince            = (TextBox)panel.Content.FindControl(STATEPROVINCE_CTRL_ID);
            ControlList.Add(new object[]{dummy.CurrentAddress.StateProvince, StateProvince});

            ZipCode                  = (TextBox)panel.Content.FindControl(ZIPCODE_CTRL_ID);
            ControlList.Add(new object[]{dummy.CurrentAddress.ZipCode, ZipCode});

            Country                  = (SelectionList)panel.Content.FindControl(COUNTRY_CTRL_ID);
            ControlList.Add(new object[]{dummy.CurrentAddress.Country, Country});


            Website                  = (TextBox)panel.Content.FindControl(WEBSITE_CTRL_ID);
            // Website has no field on the dummy that is used here, so its pair carries the
            // localized caption string as the first element instead of a field object. Code
            // reading ControlList must therefore accept both kinds of first element.
            ControlList.Add(new object[]{m_StrMgr.GetString(-1, "FLD_ABOOK_WEBSITE"), Website});


            // The four phone groups follow one pattern: a description selection list, then the
            // number, then the extension, each paired with the Company field of the same number.
            Phone1Description        = (SelectionList)panel.Content.FindControl(PHONE1DESCRIPTION_CTRL_ID);
            ControlList.Add(new object[]{dummy.Phone1Description, Phone1Description});

            Phone1                   = (TextBox)panel.Content.FindControl(PHONE1_CTRL_ID);
            ControlList.Add(new object[]{dummy.Phone1, Phone1});

            Phone1Extension          = (TextBox)panel.Content.FindControl(PHONE1EXTENSION_CTRL_ID);
            ControlList.Add(new object[]{dummy.Phone1Extension, Phone1Extension});


            Phone2Description        = (SelectionList)panel.Content.FindControl(PHONE2DESCRIPTION_CTRL_ID);
            ControlList.Add(new object[]{dummy.Phone2Description, Phone2Description});

            Phone2                   = (TextBox)panel.Content.FindControl(PHONE2_CTRL_ID);
            ControlList.Add(new object[]{dummy.Phone2, Phone2});

            Phone2Extension          = (TextBox)panel.Content.FindControl(PHONE2EXTENSION_CTRL_ID);
            ControlList.Add(new object[]{dummy.Phone2Extension, Phone2Extension});


            Phone3Description        = (SelectionList)panel.Content.FindControl(PHONE3DESCRIPTION_CTRL_ID);
            ControlList.Add(new object[]{dummy.Phone3Description, Phone3Description});

            Phone3                   = (TextBox)panel.Content.FindControl(PHONE3_CTRL_ID);
            ControlList.Add(new object[]{dummy.Phone3, Phone3});

            Phone3Extension          = (TextBox)panel.Content.FindControl(PHONE3EXTENSION_CTRL_ID);
            ControlList.Add(new object[]{dummy.Phone3Extension, Phone3Extension});


            Phone4Description        = (SelectionList)panel.Content.FindControl(PHONE4DESCRIPTION_CTRL_ID);
            ControlList.Add(new object[]{dummy.Phone4Description, Phone4Description});

            Phone4                   = (TextBox)panel.Content.FindControl(PHONE4_CTRL_ID);
            ControlList.Add(new object[]{dummy.Phone4, Phone4});

            Phone4Extension          = (TextBox)panel.Content.FindControl(PHONE4EXTENSION_CTRL_ID);
            ControlList.Add(new object[]{dummy.Phone4Extension, Phone4Extension});


            // Email groups pair a description list with an address textbox. Unlike phones, they
            // have no separate caption labels.
            EmailAddress1Description = (SelectionList)panel.Content.FindControl(EMAILADDRESS1DESCRIPTION_CTRL_ID);
            ControlList.Add(new object[]{dummy.EmailAddress1Description, EmailAddress1Description});

            EmailAddress1            = (TextBox)panel.Content.FindControl(EMAILADDRESS1_CTRL_ID);
            ControlList.Add(new object[]{dummy.EmailAddress1, EmailAddress1});


            EmailAddress2Description = (SelectionList)panel.Content.FindControl(EMAILADDRESS2DESCRIPTION_CTRL_ID);
            ControlList.Add(new object[]{dummy.EmailAddress2Description, EmailAddress2Description});

            EmailAddress2            = (TextBox)panel.Content.FindControl(EMAILADDRESS2_CTRL_ID);
            ControlList.Add(new object[]{dummy.EmailAddress1, EmailAddress2});	//yes, it's wierd I know.


            EmailAddress3Description = (SelectionList)panel.Content.FindControl(EMAILADDRESS3DESCRIPTION_CTRL_ID);
            ControlList.Add(new object[]{dummy.EmailAddress3Description, EmailAddress3Description});

            EmailAddress3            = (TextBox)panel.Content.FindControl(EMAILADDRESS3_CTRL_ID);
            ControlList.Add(new object[]{dummy.EmailAddress1, EmailAddress3});	//yes, it's wierd I know.


            // Owner and ReadAccess are only bound here. Their items are added later by
            // PrefillLists, depending on the user's rights.
            AccountManager           = (SelectionList)panel.Content.FindControl(ACCOUNTMANAGER_CTRL_ID);
            ControlList.Add(new object[]{dummy.AccountManager, AccountManager});

            Owner                    = (SelectionList)panel.Content.FindControl(OWNER_CTRL_ID);
            ControlList.Add(new object[]{dummy.Owner, Owner});

            ReadAccess               = (SelectionList)panel.Content.FindControl(READACCESS_CTRL_ID);
            ControlList.Add(new object[]{dummy.ReadAccess, ReadAccess});

            SalesLead                = (SelectionList)panel.Content.FindControl(SALESLEAD_CTRL_ID);
            ControlList.Add(new object[]{dummy.LeadStatus, SalesLead});

            LeadStatus               = (SelectionList)panel.Content.FindControl(LEADSTATUS_CTRL_ID);
            ControlList.Add(new object[]{dummy.LeadStatus, LeadStatus});


            // This second pass adds the caption labels. As a result, most field objects appear
            // twice in ControlList, once with the input control and once with its label.
            LabelCompanyName                 = (Label)panel.Content.FindControl(COMPANYNAME_CTRLLBL_ID);
            ControlList.Add(new object[]{dummy.CompanyName, LabelCompanyName});

            LabelDepartment                  = (Label)panel.Content.FindControl(DEPARTMENT_CTRLLBL_ID);
            ControlList.Add(new object[]{dummy.Department, LabelDepartment});

            LabelDivision                    = (Label)panel.Content.FindControl(DIVISION_CTRLLBL_ID);
            ControlList.Add(new object[]{dummy.Division, LabelDivision});


            LabelAddressLine1                = (Label)panel.Content.FindControl(ADDRESSLINE1_CTRLLBL_ID);
            ControlList.Add(new object[]{dummy.CurrentAddress.AddressLine1, LabelAddressLine1});

            LabelAddressLine2                = (Label)panel.Content.FindControl(ADDRESSLINE2_CTRLLBL_ID);
            ControlList.Add(new object[]{dummy.CurrentAddress.AddressLine2, LabelAddressLine2});

            LabelCity                        = (Label)panel.Content.FindControl(CITY_CTRLLBL_ID);
            ControlList.Add(new object[]{dummy.CurrentAddress.City, LabelCity});

            LabelStateProvince               = (Label)panel.Content.FindControl(STATEPROVINCE_CTRLLBL_ID);
            ControlList.Add(new object[]{dummy.CurrentAddress.StateProvince, LabelStateProvince});

            LabelZipCode                     = (Label)panel.Content.FindControl(ZIPCODE_CTRLLBL_ID);
            ControlList.Add(new object[]{dummy.CurrentAddress.ZipCode, LabelZipCode});

            LabelCountry                     = (Label)panel.Content.FindControl(COUNTRY_CTRLLBL_ID);
            ControlList.Add(new object[]{dummy.CurrentAddress.Country, LabelCountry});


            LabelWebsite                     = (Label)panel.Content.FindControl(WEBSITE_CTRLLBL_ID);
            // The Website label pairs with the same localized string as the Website textbox above,
            // keeping the two entries consistent.
            ControlList.Add(new object[]{m_StrMgr.GetString(-1, "FLD_ABOOK_WEBSITE"), LabelWebsite});


            LabelAccountManager              = (Label)panel.Content.FindControl(ACCOUNTMANAGER_CTRLLBL_ID);
            ControlList.Add(new object[]{dummy.AccountManager, LabelAccountManager});

            LabelOwner                       = (Label)panel.Content.FindControl(OWNER_CTRLLBL_ID);
            ControlList.Add(new object[]{dummy.Owner, LabelOwner});

            LabelReadAccess                  = (Label)panel.Content.FindControl(READACCESS_CTRLLBL_ID);
            ControlList.Add(new object[]{dummy.ReadAccess, LabelReadAccess});

            LabelSalesLead                   = (Label)panel.Content.FindControl(SALESLEAD_CTRLLBL_ID);
            ControlList.Add(new object[]{dummy.LeadStatus, LabelSalesLead});

            LabelLeadStatus                  = (Label)panel.Content.FindControl(LEADSTATUS_CTRLLBL_ID);
            // The lead status label pairs with a localized string, while the LeadStatus list
            // itself pairs with the dummy's LeadStatus field.
            ControlList.Add(new object[]{m_StrMgr.GetString(-1, "FLD_ABOOK_LEAD_STATUS"), LabelLeadStatus});
        }

        /// <summary>
        /// The entry supplies the current values to preselect. newEntry switches how Owner and
        /// ReadAccess are restricted, and the user's Rights decide how much of each access list is
        /// offered. Repeated calls add the SalesLead items again, because that list is never
        /// cleared here.
        /// </summary>
        public void PrefillLists(MobilePage page, AbEntryAccess abAccess, OptionAccess optionAccess, Company oAbEntry, User currentUser, bool newEntry)
        {
            //AccountManager
            DetailsOutputAssistant.FillTextFieldSelectionList(page, ref this.AccountManager, ref optionAccess , oAbEntry.AccountManager, true, "");
            //Country
            DetailsOutputAssistant.FillTextFieldSelectionList(page, ref this.Country, ref optionAccess , oAbEntry.CurrentAddress.Country, true, "", true);
            //Phone1Description
            DetailsOutputAssistant.FillTextFieldSelectionList(page, ref this.Phone1Description, ref optionAccess , oAbEntry.Phone1Description, true, "");
            //Phone2Description
            DetailsOutputAssistant.FillTextFieldSelectionList(page, ref this.Phone2Description, ref optionAccess , oAbEntry.Phone2Description, true, "");
            //Phone3Description
            DetailsOutputAssistant.FillTextFieldSelectionList(page, ref this.Phone3Description, ref optionAccess , oAbEntry.Phone3Description, true, "");
            //Phone4Description
            DetailsOutputAssistant.FillTextFieldSelectionList(page, ref this.Phone4Description, ref optionAccess , oAbEntry.Phone4Description, true, "");
            //EmailAddress1Description
            DetailsOutputAssistant.FillTextFieldSelectionList(page, ref this.EmailAddress1Description, ref optionAccess , oAbEntry.EmailAddress1Description, true, "");
            //EmailAddress2Description
            DetailsOutputAssistant.FillTextFieldSelectionList(page, ref this.EmailAddress2Description, ref optionAccess , oAbEntry.EmailAddress2Description, true, "");
            //EmailAddress3Description
            DetailsOutputAssistant.FillTextFieldSelectionList(page, ref this.EmailAddress3Description, ref optionAccess , oAbEntry.EmailAddress3Description, true, "");

            //LeadStatus        
            this.SalesLead.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_TXT_NO"),  "0"));
            // Items are added No then Yes, so list positions 0 and 1 line up with values "0" and
            // "1".
            this.SalesLead.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_TXT_YES"),  "1"));
            // The stored LeadStatus is used directly as a list position. For example, a value of 1
            // selects Yes. Only 0 and 1 correspond to an item.
            this.SalesLead.SelectedIndex = oAbEntry.LeadStatus.Value;

            // This localized text is the only test for the public option in the new-entry branch.
            // An option whose display text differs from it, even by casing, is not recognized as
            // public.
            string everyone                    = m_StrMgr.GetString(-1, "GEN_TXT_PUBLIC");
            // Two lists are fetched: options for the owner based on the entry's Owner field, and
            // options for read access based on its ReadAccess field. Both depend on newEntry.
            OptionList allowedReadUsers        = optionAccess.ReadList(oAbEntry.Owner, newEntry);
            OptionList allowedAccessAndReadUsers = optionAccess.ReadList(oAbEntry.ReadAccess, newEntry);
            // A user without private-entry rights cannot choose freely, so both lists are rebuilt
            // with only the permitted options and nothing else.
            if (!currentUser.Rights.AllowPrivateEntries.Value)
            {
                // Clearing first discards any items that were already in the controls, so only
                // what the loops below add remains.
                Owner.Items.Clear();
                ReadAccess.Items.Clear();

                // For an existing entry, the lists keep only the options whose value equals the
                // entry's current owner or read access. The user sees the current setting but has
                // nothing else to pick.
                if (!newEntry)
                {
                    // String equality on FieldValue decides a match. Every option with that value
                    // is added, so duplicate values in the list would appear twice.
                    foreach(Option o in allowedReadUsers)
                    {
                        if (o.FieldValue == oAbEntry.Owner.Value)
                        {
                            Owner.Items.Add(new MobileListItem(o.DisplayValue, o.FieldValue));
                        }
                    }
                    foreach(Option o in allowedAccessAndReadUsers)
                    {
                        if (o.FieldValue == oAbEntry.ReadAccess.Value)
                        {
                            ReadAccess.Items.Add(new MobileListItem(o.DisplayValue, o.FieldValue));
                        }
                    }
                }
                else
                {
                    // For a new entry, only options whose display text equals the localized public
                    // string are kept. If none match, the list stays empty.
                    foreach(Option o in allowedReadUsers)
                    {
                        if (o.DisplayValue == everyone)
                        {
                            Owner.Items.Add(new MobileListItem(o.DisplayValue, o.FieldValue));
                        }
                    }
                    foreach(Option o in allowedAccessAndReadUsers)
                    {
                        if (o.DisplayValue == everyone)
                        {
                            ReadAccess.Items.Add(new MobileListItem(o.DisplayValue, o.FieldValue));
                        }
                    }
                }
            }
            else
            {
                // A user with private-entry rights gets every option. The option matching the
                // entry's current value is flagged selected as it is added.
                foreach(Option o in allowedReadUsers)
                {
                    MobileListItem item = new MobileListItem(o.DisplayValue, o.FieldValue);

                    // For example, if Owner.Value is "u7", only the item built from the option
                    // with FieldValue "u7" is selected. If no option has that value, none is
                    // preselected here.
                    if (o.FieldValue == oAbEntry.Owner.Value)
                    {
                        item.Selected = true;
                    }
                    Owner.Items.Add(item);
                }
                foreach(Option o in allowedAccessAndReadUsers)
                {
                    MobileListItem item = new MobileListItem(o.DisplayValue, o.FieldValue);

                    if (o.FieldValue == oAbEntry.ReadAccess.Value)
                    {
                        item.Selected = true;
                    }
                    ReadAccess.Items.Add(item);
                }
            }
            // This applies only when the user lacks public-entry rights and no public item is
            // found. Contains is given a new item with the public text and an empty value, so the
            // result depends on how list items compare for equality.
            if (!currentUser.Rights.AllowPublicEntries.Value &&
                !Owner.Items.Contains(new MobileListItem(everyone, "")))
            {
                // An entry with no owner, or one owned by the current user, gets the current
                // user's key selected. Any other owner keeps the entry's own value. For example,
                // an empty Owner with user key "u7" selects the item valued "u7", if the list
                // holds one.
                if (oAbEntry.Owner.Value.Equals(currentUser.Key) || oAbEntry.Owner.Value.Equals(String.Empty))
                {
                    SelectListItem(Owner, currentUser.Key);
                }
                else
                {
                    SelectListItem(Owner, oAbEntry.Owner.Value);
                }
            }
            // Same rule as for Owner, applied separately to ReadAccess. One list can fall into
            // this branch while the other does not.
            if (!currentUser.Rights.AllowPublicEntries.Value &&
                !ReadAccess.Items.Contains(new MobileListItem(everyone, "")))
            {
                // An empty or self-owned ReadAccess falls back to the current user's key.
                // Otherwise the stored ReadAccess value is reselected.
                if (oAbEntry.ReadAccess.Value.Equals(currentUser.Key) || oAbEntry.ReadAccess.Value.Equals(String.Empty))
                {
                    SelectListItem(ReadAccess, currentUser.Key);
                }
                else
                {
                    SelectListItem(ReadAccess, oAbEntry.ReadAccess.Value);
                }
            }
        }

        /// <summary>
        /// Marks the first item whose Value equals itemValue as selected and leaves other items
        /// untouched. Any item already flagged selected stays selected, and when nothing matches
        /// the list is not changed.
        /// </summary>
        private void SelectListItem(SelectionList list, string itemValue)
        {
            foreach (MobileListItem item in list.Items)
            {	
                // The comparison is exact string equality on the item's value. The display text is
                // not considered.
                if (item.Value == itemValue)
                {
                    item.Selected = true;
                    // Stopping at the first match means a duplicate value later in the list is
                    // never marked.
                    break;
                }
            }
        }
    }
}
