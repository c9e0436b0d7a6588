/*
 * Binds the controls of a mobile contact edit panel to contact field definitions and fills the
 * panel's choice lists. The constructor finds each control in the panel by a fixed ID and stores
 * it in a public field. It then adds a pair of field definition (or localized text) and control to
 * the inherited ControlList, first for the input controls and then for their labels. PrefillLists
 * runs afterwards with the entry being edited. It fills the description, country, sales-lead and
 * address-designator lists, then narrows and selects the owner and read-access choices according
 * to the current user's rights. SelectListItem is the helper those last steps use to mark one list
 * item by its value.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Mobile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.MobileControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Valraria;
using RenvaZa;
using Valraria.Data;
using Valraria.Wireless.DetailsOutput;


namespace Valraria.Wireless.PanelControls.ABook
{
	/// <summary>
	/// Adds the contact-specific controls to EditAbEntryPanelControls. The same string manager goes
	/// to the base constructor and to m_StrMgr. The constructor must have run before PrefillLists,
	/// because PrefillLists reads the list fields it sets.
	/// </summary>
	public class EditContactPanelControls : EditAbEntryPanelControls
	{
		#region Control Declarations
		/// <summary>
		/// Each public control field is assigned once by the constructor from
		/// panel.Content.FindControl. A field whose ID is absent from the panel stays null, and
		/// PrefillLists would then throw a NullReferenceException when it touches that list.
		/// </summary>
		public System.Web.UI.MobileControls.Label Header;
		public System.Web.UI.MobileControls.SelectionList MrMs;
		public System.Web.UI.MobileControls.Label LabelMrMs;
		public System.Web.UI.MobileControls.TextBox FirstName;
		public System.Web.UI.MobileControls.Label LabelFirstName;
		public System.Web.UI.MobileControls.TextBox MiddleName;
		public System.Web.UI.MobileControls.Label LabelMiddleName;
		public System.Web.UI.MobileControls.TextBox LastName;
		public System.Web.UI.MobileControls.Label LabelLastName;
		public System.Web.UI.MobileControls.TextBox Position;
		public System.Web.UI.MobileControls.Label LabelPosition;
		public System.Web.UI.MobileControls.TextBox Department;
		public System.Web.UI.MobileControls.Label LabelDepartment;
		public System.Web.UI.MobileControls.TextBox Division;
		public System.Web.UI.MobileControls.Label LabelDivision;
		/// <summary>
		/// Of the company and parent-address labels, only LabelCompanyName gets a ControlList pair;
		/// the four parent-address labels are only looked up and stored.
		/// </summary>
		public System.Web.UI.MobileControls.Label LabelCompanyName;
		public System.Web.UI.MobileControls.Label LabelParentAddress1;
		public System.Web.UI.MobileControls.Label LabelParentAddress2;
		public System.Web.UI.MobileControls.Label LabelParentCityStateZip;
		public System.Web.UI.MobileControls.Label LabelParentCountry;
		/// <summary>
		/// AddressDesignator gets no ControlList pair; PrefillLists gives it two items and a
		/// default selection.
		/// </summary>
		public System.Web.UI.MobileControls.SelectionList AddressDesignator;
		public System.Web.UI.MobileControls.Label LabelAddressDesignator;
		public System.Web.UI.MobileControls.TextBox AddressLine1;
		public System.Web.UI.MobileControls.Label LabelAddressLine1;
		public System.Web.UI.MobileControls.TextBox AddressLine2;
		public System.Web.UI.MobileControls.Label LabelAddressLine2;
		public System.Web.UI.MobileControls.TextBox City;
		public System.Web.UI.MobileControls.Label LabelCity;
		public System.Web.UI.MobileControls.TextBox StateProvince;
		public System.Web.UI.MobileControls.Label LabelStateProvince;
		public System.Web.UI.MobileControls.TextBox ZipCode;
		public System.Web.UI.MobileControls.Label LabelZipCode;
		public System.Web.UI.MobileControls.SelectionList Country;
		public System.Web.UI.MobileControls.Label LabelCountry;
		public System.Web.UI.MobileControls.TextBox Website;
		public System.Web.UI.MobileControls.Label LabelWebsite;
		/// <summary>
		/// Four phone slots follow, each made of a description list, a number box and an extension
		/// box. They have no label fields, and the constructor pairs them in that order.
		/// </summary>
		public System.Web.UI.MobileControls.SelectionList Phone1Description;
		public System.Web.UI.MobileControls.TextBox Phone1;
		public System.Web.UI.MobileControls.TextBox Phone1Extension;
		public System.Web.UI.MobileControls.SelectionList Phone2Description;
		public System.Web.UI.MobileControls.TextBox Phone2;
		public System.Web.UI.MobileControls.TextBox Phone2Extension;
		public System.Web.UI.MobileControls.SelectionList Phone3Description;
		public System.Web.UI.MobileControls.TextBox Phone3;
		public System.Web.UI.MobileControls.TextBox Phone3Extension;
		public System.Web.UI.MobileControls.SelectionList Phone4Description;
		public System.Web.UI.MobileControls.TextBox Phone4;
		public System.Web.UI.MobileControls.TextBox Phone4Extension;
		/// <summary>
		/// Three email slots follow, each a description list and an address box, with no label
		/// fields.
		/// </summary>
		public System.Web.UI.MobileControls.SelectionList EmailAddress1Description;
		public System.Web.UI.MobileControls.TextBox EmailAddress1;
		public System.Web.UI.MobileControls.SelectionList EmailAddress2Description;
		public System.Web.UI.MobileControls.TextBox EmailAddress2;
		public System.Web.UI.MobileControls.SelectionList EmailAddress3Description;
		public System.Web.UI.MobileControls.TextBox EmailAddress3;
		/// <summary>
		/// Owner and ReadAccess are filled in PrefillLists from option lists, and the user's
		/// private and public entry rights narrow their contents.
		/// </summary>
		public System.Web.UI.MobileControls.SelectionList Owner;
		public System.Web.UI.MobileControls.Label LabelOwner;
		public System.Web.UI.MobileControls.SelectionList ReadAccess;
		public System.Web.UI.MobileControls.Label LabelReadAccess;
		/// <summary>
		/// SalesLead holds a fixed No/Yes pair that PrefillLists selects by index from the entry's
		/// LeadStatus value.
		/// </summary>
		public System.Web.UI.MobileControls.SelectionList SalesLead;
		public System.Web.UI.MobileControls.Label LabelSalesLead;
		public System.Web.UI.MobileControls.SelectionList LeadStatus;
        public System.Web.UI.MobileControls.Label LabelLeadStatus;
		#endregion
		
		#region Control IDs
		/// <summary>
		/// These IDs must match the control IDs in the panel markup, because FindControl looks
		/// controls up by ID. Renaming either side makes the lookup return null, and the matching
		/// public field stays null.
		/// </summary>
		private const string HEADER_CTRL_ID = "header";
		private const string MRMS_CTRL_ID = "cbMrMs";
	    private const string MRMS_CTRLLBL_ID = "lblMrMs";
		private const string FIRSTNAME_CTRL_ID = "txtFirstName";
		private const string FIRSTNAME_CTRLLBL_ID = "lblFirstName";
		private const string MIDDLENAME_CTRL_ID = "txtMiddleName";
	    private const string MIDDLENAME_CTRLLBL_ID = "lblMiddleName";
		private const string LASTNAME_CTRL_ID = "txtLastName";
	    private const string LASTNAME_CTRLLBL_ID = "lblLastName";
		private const string POSITION_CTRL_ID = "txtPosition";
	    private const string POSITION_CTRLLBL_ID = "lblPosition";
		private const string DEPARTMENT_CTRL_ID = "txtDepartment";
		private const string DEPARTMENT_CTRLLBL_ID = "lblDepartment";
		private const string DIVISION_CTRL_ID = "txtDivision";
		private const string DIVISION_CTRLLBL_ID = "lblDivision";
        /// <summary>
        /// The company name and parent-address label IDs have no input-control counterparts, since
        /// these values are only shown.
        /// </summary>
        private const string COMPANYNAME_CTRLLBL_ID = "lblCompanyName";
		private const string PARENTADDRESS1_CTRLLBL_ID = "lblParentAddress1";
		private const string PARENTADDRESS2_CTRLLBL_ID = "lblParentAddress2";
		private const string PARENTCITYSTATEZIP_CTRLLBL_ID = "lblParentCityStateZip";
		private const string PARENTCOUNTRY_CTRLLBL_ID = "lblParentCountry";
		private const string ADDRESSDESIGNATOR_CTRL_ID = "cbAddressDesignator";
		private const string ADDRESSDESIGNATOR_CTRLLBL_ID = "lblAddressDesignator";
		private const string ADDRESSLINE1_CTRL_ID = "txtAddressLine1";
		private const string ADDRESSLINE1_CTRLLBL_ID = "lblAddressLine1";
		private const string ADDRESSLINE2_CTRL_ID = "txtAddressLine2";
		private const string ADDRESSLINE2_CTRLLBL_ID = "lblAddressLine2";
		private const string CITY_CTRL_ID = "txtCity";
		private const string CITY_CTRLLBL_ID = "lblCity";
		private const string STATEPROVINCE_CTRL_ID = "txtStateProvince";
		private const string STATEPROVINCE_CTRLLBL_ID = "lblStateProvince";
		private const string ZIPCODE_CTRL_ID = "txtZipCode";
		private const string ZIPCODE_CTRLLBL_ID = "lblZipCode";
		private const string COUNTRY_CTRL_ID = "cbCountry";
		private const string COUNTRY_CTRLLBL_ID = "lblCountry";
		private const string WEBSITE_CTRL_ID = "txtWebsite";
		private const string WEBSITE_CTRLLBL_ID = "lblWebsite";
		private const string PHONE1DESCRIPTION_CTRL_ID = "cbPhone1Description";
		private const string PHONE1_CTRL_ID = "txtPh1";
		private const string PHONE1EXTENSION_CTRL_ID = "txtPh1Extension";
		private const string PHONE2DESCRIPTION_CTRL_ID = "cbPhone2Description";
		private const string PHONE2_CTRL_ID = "txtPh2";
		private const string PHONE2EXTENSION_CTRL_ID = "txtPh2Extension";
		private const string PHONE3DESCRIPTION_CTRL_ID = "cbPhone3Description";
		private const string PHONE3_CTRL_ID = "txtPh3";
		private const string PHONE3EXTENSION_CTRL_ID = "txtPh3Extension";
		private const string PHONE4DESCRIPTION_CTRL_ID = "cbPhone4Description";
		private const string PHONE4_CTRL_ID = "txtPh4";
		private const string PHONE4EXTENSION_CTRL_ID = "txtPh4Extension";
		private const string EMAILADDRESS1DESCRIPTION_CTRL_ID = "cbEmailAddress1Description";
		private const string EMAILADDRESS1_CTRL_ID = "txtEmailAddress1";
		private const string EMAILADDRESS2DESCRIPTION_CTRL_ID = "cbEmailAddress2Description";
		private const string EMAILADDRESS2_CTRL_ID = "txtEmailAddress2";
		private const string EMAILADDRESS3DESCRIPTION_CTRL_ID = "cbEmailAddress3Description";
		private const string EMAILADDRESS3_CTRL_ID = "txtEmailAddress3";
		private const string OWNER_CTRL_ID = "cbOwner";
		private const string OWNER_CTRLLBL_ID = "lblOwner";
		private const string READACCESS_CTRL_ID = "cbReadAccess";
		private const string READACCESS_CTRLLBL_ID = "lblReadAccess";
		private const string SALESLEAD_CTRL_ID = "cbSalesLead";
		private const string SALESLEAD_CTRLLBL_ID = "lblSalesLead";
		private const string LEADSTATUS_CTRL_ID = "cbLeadStatus";
        private const string LEADSTATUS_CTRLLBL_ID = "lblLeadStatus";
		#endregion

		#region private data members
		/// <summary>
		/// Holds the localized texts. The constructor uses it for pairs that have no contact field,
		/// and PrefillLists uses it for the fixed list items and for the public marker text that
		/// the owner and read-access filters compare against.
		/// </summary>
		private RenvaZa.StrResourceMgr m_StrMgr;
		#endregion

		#region public
		/// <summary>
		/// Takes the panel whose Content holds the controls and the string manager that is also
		/// handed to the base class.
		/// </summary>
		public EditContactPanelControls(System.Web.UI.MobileControls.Panel panel, RenvaZa.StrResourceMgr strResourceMgr) : base(strResourceMgr)
		{
			// A fresh Contact that serves only as the source of field definitions paired with
			// controls; it is not the entry being edited, which PrefillLists receives separately.
			Contact oContact = new Contact();
			// SetFieldLabels and the mandatory-field refresh both run on oContact before any
			// pairing, so the field objects added below are the ones these calls have already
			// handled.
			oContact.SetFieldLabels();
            // The access object is built from the session's address-book master and login string
            // for this page, and it is used only for the refresh on the next line.
            AbEntryAccess abAccess = SessionManagement.ABMaster(panel.MobilePage).CreateAbEntryAccess(SessionManagement.LoginString(panel.MobilePage));
            abAccess.RefreshMandatoryFieldProperty(oContact);

			// Stored before the first pair that needs a localized string is added further down.
			m_StrMgr = strResourceMgr;
			// Const is called before any control is looked up or any pair is added to ControlList.
			Const();
			// Header is looked up but gets no ControlList pair.
			Header = (System.Web.UI.MobileControls.Label)panel.Content.FindControl(HEADER_CTRL_ID);
			// Each FindControl result is cast directly. A null from a missing ID stays null, while
			// a control of another type throws InvalidCastException here and stops construction.
			MrMs =  (System.Web.UI.MobileControls.SelectionList)panel.Content.FindControl(MRMS_CTRL_ID);
			// Every Add in this constructor uses the same shape: a two-element object array with
			// the field definition or text first and the control second.
			ControlList.Add(new object[] { oContact.MrMs, MrMs });
			FirstName =  (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(FIRSTNAME_CTRL_ID);
			ControlList.Add(new object[] { oContact.FirstName, FirstName });
			MiddleName =  (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(MIDDLENAME_CTRL_ID);
			ControlList.Add(new object[] { oContact.MiddleName, MiddleName });
			LastName =  (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(LASTNAME_CTRL_ID);
			ControlList.Add(new object[] { oContact.LastName, LastName });
			Position =  (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(POSITION_CTRL_ID);
			ControlList.Add(new object[] { oContact.Position, Position });
			Department =  (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(DEPARTMENT_CTRL_ID);
			ControlList.Add(new object[] { oContact.Department, Department });
			Division =  (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(DIVISION_CTRL_ID);
			ControlList.Add(new object[] { oContact.Division, Division });
			// Only the lookup happens here; its items and selection are set in PrefillLists.
			AddressDesignator =  (System.Web.UI.MobileControls.SelectionList)panel.Content.FindControl(ADDRESSDESIGNATOR_CTRL_ID);
			AddressLine1 =  (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(ADDRESSLINE1_CTRL_ID);
			// The address pairs take their fields from oContact.CurrentAddress instead of from the
			// contact itself.
			ControlList.Add(new object[] { oContact.CurrentAddress.AddressLine1, AddressLine1 });
			AddressLine2 =  (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(ADDRESSLINE2_CTRL_ID);
			ControlList.Add(new object[] { oContact.CurrentAddress.AddressLine2, AddressLine2 });
            City = (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(CITY_CTRL_ID);
			ControlList.Add(new object[] { oContact.CurrentAddress.City, City });
			StateProvince =  (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(STATEPROVINCE_CTRL_ID);
			ControlList.Add(new object[] { oContact.CurrentAddress.StateProvince, StateProvince });
			ZipCode =  (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(ZIPCODE_CTRL_ID);
			ControlList.Add(new object[] { oContact.CurrentAddress.ZipCode, ZipCode });
			Country =  (System.Web.UI.MobileControls.SelectionList)panel.Content.FindControl(COUNTRY_CTRL_ID);
			ControlList.Add(new object[] { oContact.CurrentAddress.Country, Country });
			Website =  (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(WEBSITE_CTRL_ID);
			// Website has no contact field used here, so its pair carries the localized
			// FLD_ABOOK_WEBSITE text in the field position, as the Website label pair does later.
			ControlList.Add(new object[] { m_StrMgr.GetString(-1, "FLD_ABOOK_WEBSITE"), Website });
			// Each phone slot adds three pairs in the order description, number, extension, all
			// taken from the matching numbered fields of oContact.
			Phone1Description =  (System.Web.UI.MobileControls.SelectionList)panel.Content.FindControl(PHONE1DESCRIPTION_CTRL_ID);
			ControlList.Add(new object[] { oContact.Phone1Description, Phone1Description });
			Phone1 =  (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(PHONE1_CTRL_ID);
			ControlList.Add(new object[] { oContact.Phone1, Phone1 });
			Phone1Extension =  (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(PHONE1EXTENSION_CTRL_ID);
			ControlList.Add(new object[] { oContact.Phone1Extension, Phone1Extension });
			Phone2Description =  (System.Web.UI.MobileControls.SelectionList)panel.Content.FindControl(PHONE2DESCRIPTION_CTRL_ID);
			ControlList.Add(new object[] { oContact.Phone2Description, Phone2Description });
			Phone2 =  (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(PHONE2_CTRL_ID);
			ControlList.Add(new object[] { oContact.Phone2, Phone2 });
			Phone2Extension =  (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(PHONE2EXTENSION_CTRL_ID);
			ControlList.Add(new object[] { oContact.Phone2Extension, Phone2Extension });
			Phone3Description =  (System.Web.UI.MobileControls.SelectionList)panel.Content.FindControl(PHONE3DESCRIPTION_CTRL_ID);
			ControlList.Add(new object[] { oContact.Phone3Description, Phone3Description });
			Phone3 =  (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(PHONE3_CTRL_ID);
			ControlList.Add(new object[] { oContact.Phone3, Phone3 });
			Phone3Extension =  (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(PHONE3EXTENSION_CTRL_ID);
			ControlList.Add(new object[] { oContact.Phone3Extension, Phone3Extension });
			Phone4Description =  (System.Web.UI.MobileControls.SelectionList)panel.Content.FindControl(PHONE4DESCRIPTION_CTRL_ID);
			ControlList.Add(new object[] { oContact.Phone4Description, Phone4Description });
			Phone4 =  (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(PHONE4_CTRL_ID);
			ControlList.Add(new object[] { oContact.Phone4, Phone4 });
			Phone4Extension = (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(PHONE4EXTENSION_CTRL_ID);
			ControlList.Add(new object[] { oContact.Phone4Extension, Phone4Extension });
			// Each email slot adds two pairs, description then address.
			EmailAddress1Description =  (System.Web.UI.MobileControls.SelectionList)panel.Content.FindControl(EMAILADDRESS1DESCRIPTION_CTRL_ID);
			ControlList.Add(new object[] { oContact.EmailAddress1Description, EmailAddress1Description });
			EmailAddress1 =  (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(EMAILADDRESS1_CTRL_ID);
			ControlList.Add(new object[] { oContact.EmailAddress1, EmailAddress1 });
			EmailAddress2Description =  (System.Web.UI.MobileControls.SelectionList)panel.Content.FindControl(EMAILADDRESS2DESCRIPTION_CTRL_ID);
			ControlList.Add(new object[] { oContact.EmailAddress2Description, EmailAddress2Description });
			EmailAddress2 =  (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(EMAILADDRESS2_CTRL_ID);
			ControlList.Add(new object[] { oContact.EmailAddress1, EmailAddress2 });
			EmailAddress3Description =  (System.Web.UI.MobileControls.SelectionList)panel.Content.FindControl(EMAILADDRESS3DESCRIPTION_CTRL_ID);
			ControlList.Add(new object[] { oContact.EmailAddress3Description, EmailAddress3Description });
			EmailAddress3 =  (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(EMAILADDRESS3_CTRL_ID);
			ControlList.Add(new object[] { oContact.EmailAddress1, EmailAddress3 });
			// Owner and ReadAccess are paired with the contact's own Owner and ReadAccess fields,
			// which PrefillLists also reads to choose their selection.
			Owner =  (System.Web.UI.MobileControls.SelectionList)panel.Content.FindControl(OWNER_CTRL_ID);
			ControlList.Add(new object[] { oContact.Owner, Owner });
			ReadAccess =  (System.Web.UI.MobileControls.SelectionList)panel.Content.FindControl(READACCESS_CTRL_ID);
			ControlList.Add(new object[] { oContact.ReadAccess, ReadAccess });
			// SalesLead is paired with oContact.LeadStatus, the same field whose Value
			// PrefillLists uses as the list's selected index.
			SalesLead =  (System.Web.UI.MobileControls.SelectionList)panel.Content.FindControl(SALESLEAD_CTRL_ID);
			ControlList.Add(new object[] { oContact.LeadStatus, SalesLead });
			LeadStatus =  (System.Web.UI.MobileControls.SelectionList)panel.Content.FindControl(LEADSTATUS_CTRL_ID);
            // Like Website, the LeadStatus list is paired with a localized text rather than a
            // contact field.
            ControlList.Add(new object[] { m_StrMgr.GetString(-1, "FLD_ABOOK_LEAD_STATUS"), LeadStatus });
			
			// Label pairs come after all input pairs, so ControlList holds every input control
			// first and the labels afterwards. Most labels reuse the field object of their
			// matching input.
			LabelMrMs =  (System.Web.UI.MobileControls.Label)panel.Content.FindControl(MRMS_CTRLLBL_ID);
			ControlList.Add(new object[] { oContact.MrMs, LabelMrMs });
			LabelFirstName =  (System.Web.UI.MobileControls.Label)panel.Content.FindControl(FIRSTNAME_CTRLLBL_ID);
			ControlList.Add(new object[] { oContact.FirstName, LabelFirstName });
			LabelMiddleName =  (System.Web.UI.MobileControls.Label)panel.Content.FindControl(MIDDLENAME_CTRLLBL_ID);
			ControlList.Add(new object[] { oContact.MiddleName, LabelMiddleName });
			LabelLastName =  (System.Web.UI.MobileControls.Label)panel.Content.FindControl(LASTNAME_CTRLLBL_ID);
            ControlList.Add(new object[] { oContact.LastName, LabelLastName });
			LabelPosition =  (System.Web.UI.MobileControls.Label)panel.Content.FindControl(POSITION_CTRLLBL_ID);
			ControlList.Add(new object[] { oContact.Position, LabelPosition });
            // The company name label is paired with oContact.Parent, not with one of the contact's
            // own text fields.
            LabelCompanyName = (System.Web.UI.MobileControls.Label)panel.Content.FindControl(COMPANYNAME_CTRLLBL_ID);
			ControlList.Add(new object[] { oContact.Parent, LabelCompanyName });
			// The four parent-address labels are stored in fields but have no ControlList pair.
			LabelParentAddress1 = (System.Web.UI.MobileControls.Label)panel.Content.FindControl(PARENTADDRESS1_CTRLLBL_ID);
			LabelParentAddress2 = (System.Web.UI.MobileControls.Label)panel.Content.FindControl(PARENTADDRESS2_CTRLLBL_ID);
			LabelParentCityStateZip = (System.Web.UI.MobileControls.Label)panel.Content.FindControl(PARENTCITYSTATEZIP_CTRLLBL_ID);
			LabelParentCountry = (System.Web.UI.MobileControls.Label)panel.Content.FindControl(PARENTCOUNTRY_CTRLLBL_ID);
			LabelAddressDesignator = (System.Web.UI.MobileControls.Label)panel.Content.FindControl(ADDRESSDESIGNATOR_CTRLLBL_ID);
			// The address designator label is paired with a localized text, although the
			// designator list itself has no pair.
			ControlList.Add(new object[] { m_StrMgr.GetString(-1, "FLD_ABOOK_MODIFY_MAILING_ADDR"), LabelAddressDesignator });
			// The department and division label pairs come after the address designator label
			// pair, so their position in ControlList differs from the order of the input pairs.
			LabelDepartment =  (System.Web.UI.MobileControls.Label)panel.Content.FindControl(DEPARTMENT_CTRLLBL_ID);
			ControlList.Add(new object[] { oContact.Department, LabelDepartment });
			LabelDivision =  (System.Web.UI.MobileControls.Label)panel.Content.FindControl(DIVISION_CTRLLBL_ID);
			ControlList.Add(new object[] { oContact.Division, LabelDivision });
			LabelAddressLine1 =  (System.Web.UI.MobileControls.Label)panel.Content.FindControl(ADDRESSLINE1_CTRLLBL_ID);
			ControlList.Add(new object[] { oContact.CurrentAddress.AddressLine1, LabelAddressLine1 });
			LabelAddressLine2 =  (System.Web.UI.MobileControls.Label)panel.Content.FindControl(ADDRESSLINE2_CTRLLBL_ID);
			ControlList.Add(new object[] { oContact.CurrentAddress.AddressLine2, LabelAddressLine2 });
			LabelCity =  (System.Web.UI.MobileControls.Label)panel.Content.FindControl(CITY_CTRLLBL_ID);
			ControlList.Add(new object[] { oContact.CurrentAddress.City, LabelCity });
			LabelStateProvince =  (System.Web.UI.MobileControls.Label)panel.Content.FindControl(STATEPROVINCE_CTRLLBL_ID);
			ControlList.Add(new object[] { oContact.CurrentAddress.StateProvince, LabelStateProvince });
			LabelZipCode =  (System.Web.UI.MobileControls.Label)panel.Content.FindControl(ZIPCODE_CTRLLBL_ID);
			ControlList.Add(new object[] { oContact.CurrentAddress.ZipCode, LabelZipCode });
			LabelCountry =  (System.Web.UI.MobileControls.Label)panel.Content.FindControl(COUNTRY_CTRLLBL_ID);
			ControlList.Add(new object[] { oContact.CurrentAddress.Country, LabelCountry });
			// The Website label uses the same localized text as the Website input pair.
			LabelWebsite =  (System.Web.UI.MobileControls.Label)panel.Content.FindControl(WEBSITE_CTRLLBL_ID);
			ControlList.Add(new object[] { m_StrMgr.GetString(-1, "FLD_ABOOK_WEBSITE"), LabelWebsite });
			LabelOwner =  (System.Web.UI.MobileControls.Label)panel.Content.FindControl(OWNER_CTRLLBL_ID);
			ControlList.Add(new object[] { oContact.Owner, LabelOwner });
			LabelReadAccess =  (System.Web.UI.MobileControls.Label)panel.Content.FindControl(READACCESS_CTRLLBL_ID);
			ControlList.Add(new object[] { oContact.ReadAccess, LabelReadAccess });
			// The sales-lead label is paired with the LeadStatus field, and the lead-status label
			// with a localized text, matching the pairs of their input lists.
			LabelSalesLead =  (System.Web.UI.MobileControls.Label)panel.Content.FindControl(SALESLEAD_CTRLLBL_ID);
			ControlList.Add(new object[] { oContact.LeadStatus, LabelSalesLead });
			LabelLeadStatus =  (System.Web.UI.MobileControls.Label)panel.Content.FindControl(LEADSTATUS_CTRLLBL_ID);
            ControlList.Add(new object[] { m_StrMgr.GetString(-1, "FLD_ABOOK_LEAD_STATUS"), LabelLeadStatus });

        }   // End of EditContactPanelControls


		/*
 		 * MethodName: PrefillLists
		 *
		 * Description:	Populate ComboBoxes in the panel using static selection lists
		 *	
 		 * Inputs: MobilePage page           - The page holding the panel
		 *         AbEntryAccess abAccess    - Address book entry access
		 *         OptionAccess optionAccess - Access to the option lists
		 *         Contact oAbEntry          - A contact object that corresponds to that being currently edited (empty if new one)
		 *         User currentUser          - The user currently logged in
		 *         bool newEntry             - Flag indicating whether this is editing or creating a new entry
		 *	
		 * Returns: nothing
		 * 
		 */
        public void PrefillLists(System.Web.UI.MobileControls.MobilePage page, AbEntryAccess abAccess, OptionAccess optionAccess, Contact oAbEntry, User currentUser, bool newEntry)
		{
            // The mr/ms dropdown is set from the oContact object being seen.
            DetailsOutputAssistant.FillTextFieldSelectionList(page, ref MrMs, ref optionAccess, oAbEntry.MrMs, true, "");
			
            //The country list dropdown is set from the oContact object being seen.
            DetailsOutputAssistant.FillTextFieldSelectionList(page, ref Country, ref optionAccess, oAbEntry.CurrentAddress.Country, true, "", true);
        
            // The list dropdowns are set from the oContact object being seen.
            DetailsOutputAssistant.FillTextFieldSelectionList(page, ref Phone1Description, ref optionAccess, oAbEntry.Phone1Description, true, "");
            // Phone slots 2 to 4 and the three email slots repeat the slot 1 call, each passing
            // its own list and the entry's matching description value.
            DetailsOutputAssistant.FillTextFieldSelectionList(page, ref Phone2Description, ref optionAccess, oAbEntry.Phone2Description, true, "");
            DetailsOutputAssistant.FillTextFieldSelectionList(page, ref Phone3Description, ref optionAccess, oAbEntry.Phone3Description, true, "");
            DetailsOutputAssistant.FillTextFieldSelectionList(page, ref Phone4Description, ref optionAccess, oAbEntry.Phone4Description, true, "");
            DetailsOutputAssistant.FillTextFieldSelectionList(page, ref EmailAddress1Description, ref optionAccess, oAbEntry.EmailAddress1Description, true, "");
            DetailsOutputAssistant.FillTextFieldSelectionList(page, ref EmailAddress2Description, ref optionAccess, oAbEntry.EmailAddress2Description, true, "");
            DetailsOutputAssistant.FillTextFieldSelectionList(page, ref EmailAddress3Description, ref optionAccess, oAbEntry.EmailAddress3Description, true, "");

            // Item order matters: index 0 is No with value "0" and index 1 is Yes with value "1".
            // The SelectedIndex set below from LeadStatus.Value therefore maps 0 to No and 1 to
            // Yes.
            SalesLead.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_TXT_NO"), "0"));
            SalesLead.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_TXT_YES"), "1"));
            // Neither SalesLead nor AddressDesignator is cleared before its items are added, so
            // each call to this method appends both items again.
            SalesLead.SelectedIndex = oAbEntry.LeadStatus.Value;

            // "All linked entries" gets value "0" and "this contact only" gets value "1".
            AddressDesignator.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_ABOOK_ALL_LINKED_ENTRIES"), "0"));
            AddressDesignator.Items.Add(new MobileListItem((m_StrMgr.GetString(-1, "GEN_ABOOK_THIS_CONTACT_ONLY")), "1"));
            // Index 1 makes "this contact only" the default on every call, whatever the entry
            // holds.
            AddressDesignator.SelectedIndex = 1;

            // The owner and read-access filters and the Contains checks below compare display text
            // with this localized string. A match depends on the option list using exactly the
            // same text.
            string sPublicString = m_StrMgr.GetString(-1, "GEN_TXT_PUBLIC");
            // Both option lists are read with the newEntry flag and then used in one of three
            // ways, depending on the private-entry right and on whether the entry is new.
            OptionList olistOwner = optionAccess.ReadList(oAbEntry.Owner, newEntry);
            OptionList olistReadAccess = optionAccess.ReadList(oAbEntry.ReadAccess, newEntry);
            // When the user may not create private entries, Owner and ReadAccess are emptied and
            // refilled with only the options that pass a filter. Items are not marked selected in
            // this branch.
            if (!(currentUser.Rights.AllowPrivateEntries.Value))
            {
                // Private entries are not allowed, so the lists are rebuilt
                Owner.Items.Clear();
                // Clearing both lists first means that nothing already in them survives into the
                // rebuilt choices.
                ReadAccess.Items.Clear();
                // For an existing entry, only the entry's current assignees are kept.
                if (!newEntry)
                {
                    // Copy only the current assignees
                    foreach (Option optionOwner in olistOwner)
                    {
                        // Options are matched by FieldValue against the entry's stored owner. For
                        // example, with Owner.Value "u7", only options whose FieldValue is "u7"
                        // are added, and if none match, Owner ends empty.
                        if(optionOwner.FieldValue == oAbEntry.Owner.Value)
                            Owner.Items.Add(new MobileListItem(optionOwner.DisplayValue, optionOwner.FieldValue));
                    }
                    foreach (Option optionReadAccess in olistReadAccess)
                    {
                        // The same FieldValue filter applies to read access, using the entry's
                        // ReadAccess.Value.
                        if (optionReadAccess.FieldValue == oAbEntry.ReadAccess.Value)
                            ReadAccess.Items.Add(new MobileListItem(optionReadAccess.DisplayValue, optionReadAccess.FieldValue));
                    }
                } 
                else 
                {
                    // Copy only the Public option
                    foreach (Option optionOwner in olistOwner)
                    {
                        // For a new entry, only options whose DisplayValue exactly equals the
                        // localized public text are kept; any difference in case or spacing leaves
                        // the list empty.
                        if (optionOwner.DisplayValue == sPublicString)
                            Owner.Items.Add(new MobileListItem(optionOwner.DisplayValue, optionOwner.FieldValue));
                    }
                    foreach (Option optionReadAccess in olistReadAccess)
                    {
                        // Read access is filtered by the same public display text.
                        if (optionReadAccess.DisplayValue == sPublicString)
                            ReadAccess.Items.Add(new MobileListItem(optionReadAccess.DisplayValue, optionReadAccess.FieldValue));
                    }
                }   
            }
            else
            {
                // When private entries are allowed, every option is added, and each one whose
                // FieldValue equals the entry's current owner is marked selected.
                foreach (Option optionOwner in olistOwner)
                {
                    MobileListItem olistItemOwner = new MobileListItem(optionOwner.DisplayValue, optionOwner.FieldValue);
                    if (optionOwner.FieldValue == oAbEntry.Owner.Value)
                    {
                        olistItemOwner.Selected = true;
                    }
                    Owner.Items.Add(olistItemOwner );
                }
                // Read access follows the same rule: all options are added and the entry's current
                // value is marked.
                foreach (Option optionReadAccess in olistReadAccess)
                {
                    MobileListItem olistItemReadAccess = new MobileListItem(optionReadAccess.DisplayValue, optionReadAccess.FieldValue);
                    if (optionReadAccess.FieldValue == oAbEntry.ReadAccess.Value)
                    {
                        olistItemReadAccess.Selected = true;
                    }
                    ReadAccess.Items.Add(olistItemReadAccess);
                }
            }

            // Without public rights, select the entry's or the current user's value
            if (!currentUser.Rights.AllowPublicEntries.Value)
            {
                // Contains is given a new item with the public text and an empty value, so whether
                // an existing item counts as equal is decided by MobileListItem equality. Only
                // when no equal item is found is a specific owner selected.
                if(!Owner.Items.Contains(new MobileListItem(sPublicString, "")))
                {
                    // An empty owner or one equal to the current user selects the current user's
                    // key. For example, a new entry with Owner.Value "" and user key "u7" selects
                    // the item valued "u7". Any other owner value selects the entry's own owner.
                    if (oAbEntry.Owner.Value.Equals(currentUser.Key) || oAbEntry.Owner.Value.Equals(""))
                        SelectListItem(Owner, currentUser.Key);
                    else
                        SelectListItem(Owner, oAbEntry.Owner.Value);
                }
                if(!ReadAccess.Items.Contains(new MobileListItem(sPublicString, "")))
                {
                    // Read access uses the same rule: an empty value or the user's own key selects
                    // the user, and otherwise the entry's stored read-access value is selected.
                    if (oAbEntry.ReadAccess.Value.Equals(currentUser.Key) || oAbEntry.ReadAccess.Value.Equals(""))
                        SelectListItem(ReadAccess, currentUser.Key);
                    else
                        SelectListItem(ReadAccess, oAbEntry.ReadAccess.Value);
                }
            }
        }// End of PreFillLists

        /// <summary>
        /// Marks the first item whose Value equals itemValue as selected and then stops. With no
        /// match nothing changes, and this method leaves the Selected flag of every other item as
        /// it is.
        /// </summary>
        private void SelectListItem(SelectionList list, string itemValue)
        {
            foreach (MobileListItem item in list.Items)
            {
                // The == comparison on strings is ordinal and case-sensitive, so "U7" does not
                // match "u7".
                if (item.Value == itemValue)
                {
                    item.Selected = true;
                    break;
                }
            }// End of foreach
        }

		#endregion

	}   // End of EditContactPanelControls
}// End of namespace Valraria.Wireless.PanelControls.ABook
