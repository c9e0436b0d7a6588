/*
 * Connects an address-book edit panel for an individual contact to its form controls. The
 * constructor builds a template Individual, sets its field labels and refreshes its
 * mandatory-field flags through the session's address-book access. It then finds each input and
 * label control in the panel by ID and pairs each with a field of the template, or with a
 * localized string, in ControlList. After construction, PrefillLists fills the selection lists
 * from a real entry: option-driven text lists, a yes/no lead list, and owner and read-access lists
 * whose choices depend on the current user's private and public entry rights. SelectListItem marks
 * the first list item whose value matches a given value.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Web;
using System.Web.Caching;
using System.Web.UI;
using System.Web.UI.MobileControls;
using RenvaZa;
using Valraria.Data;
using Valraria.Wireless.DetailsOutput;
using Valraria.Wireless;

namespace Valraria.Wireless.PanelControls.ABook
{
  /// <summary>
  /// Keeps typed references to the controls of the individual edit panel and records
  /// field-to-control pairs in ControlList. The resource manager goes to the base constructor and
  /// is also kept locally.
  /// </summary>
  public class EditIndividualPanelControls : EditAbEntryPanelControls
  {
    #region String const

    #region Ctrl ID string c

    /// <summary>
    /// Each *_CTRL_ID value must equal the ID of a control inside the panel's content. FindControl
    /// returns null for an ID that does not match, so the matching field stays null and any later
    /// use of it throws.
    /// </summary>
    private const string HEADER_CTRL_ID = "header";

    private const string MRMS_CTRL_ID = "cbMrMs";

    /// <summary>
    /// The *_CTRLLBL_ID values name the label controls that sit beside the inputs of the same name
    /// prefix. The constructor looks them up in a second pass, after all the inputs.
    /// </summary>
    private const string MRMS_CTRLLBL_ID = "lblMrMs";

    private const string FIRSTNAME_CTRL_ID = "txtFirstName";

    private const string FIRSTNAME_CTRLLBL_ID = "lblFirstName";

    private const string MIDDLENAME_CTRL_ID = "txtMiddleName";

    private const string MIDDLENAME_CTRLLBL_ID = "lblMiddleName";

    private const string LASTNAME_CTRL_ID = "txtLastName";

    private const string LASTNAME_CTRLLBL_ID = "lblLastName";

    private const string POSITION_CTRL_ID = "txtPosition";

    private const string POSITION_CTRLLBL_ID = "lblPosition";

    private const string COMPANYNAME_CTRL_ID = "txtCompanyName";

    private const string COMPANYNAME_CTRLLBL_ID = "lblCompanyName";

    private const string DEPARTMENT_CTRL_ID = "txtDepartment";

    private const string DEPARTMENT_CTRLLBL_ID = "lblDepartment";

    private const string DIVISION_CTRL_ID = "txtDivision";

    private const string DIVISION_CTRLLBL_ID = "lblDivision";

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

    /// <summary>
    /// The phone entries come in groups of three IDs: a description list, the number and the
    /// extension. The email entries come in pairs. Neither group has a label ID.
    /// </summary>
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

    private const string ACCOUNTMANAGER_CTRL_ID = "cbAccountManager";

    private const string ACCOUNTMANAGER_CTRLLBL_ID = "lblAccountManager";

    private const string OWNER_CTRL_ID = "cbOwner";

    private const string OWNER_CTRLLBL_ID = "lblOwner";

    private const string READACCESS_CTRL_ID = "cbReadAccess";

    private const string READACCESS_CTRLLBL_ID = "lblReadAccess";

    private const string SALESLEAD_CTRL_ID = "cbSalesLead";

    private const string SALESLEAD_CTRLLBL_ID = "lblSalesLead";

    private const string LEADSTATUS_CTRL_ID = "cbLeadStatus";

    private const string LEADSTATUS_CTRLLBL_ID = "lblLeadStatus";

    #endregion

    #endregion

    #region Public control fields

    /// <summary>
    /// Assigned once in the constructor by casting the result of FindControl. A control of a
    /// different type throws InvalidCastException there, and a missing one leaves the field null.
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

    public System.Web.UI.MobileControls.TextBox CompanyName;

    public System.Web.UI.MobileControls.Label LabelCompanyName;

    public System.Web.UI.MobileControls.TextBox Department;

    public System.Web.UI.MobileControls.Label LabelDepartment;

    public System.Web.UI.MobileControls.TextBox Division;

    public System.Web.UI.MobileControls.Label LabelDivision;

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
    /// PrefillLists fills the phone and email description lists together with MrMs, AccountManager
    /// and Country. The phone and email controls get no label fields.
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

    public System.Web.UI.MobileControls.SelectionList EmailAddress1Description;

    public System.Web.UI.MobileControls.TextBox EmailAddress1;

    public System.Web.UI.MobileControls.SelectionList EmailAddress2Description;

    public System.Web.UI.MobileControls.TextBox EmailAddress2;

    public System.Web.UI.MobileControls.SelectionList EmailAddress3Description;

    public System.Web.UI.MobileControls.TextBox EmailAddress3;

    public System.Web.UI.MobileControls.SelectionList AccountManager;

    public System.Web.UI.MobileControls.Label LabelAccountManager;

    public System.Web.UI.MobileControls.SelectionList Owner;

    public System.Web.UI.MobileControls.Label LabelOwner;

    public System.Web.UI.MobileControls.SelectionList ReadAccess;

    public System.Web.UI.MobileControls.Label LabelReadAccess;

    public System.Web.UI.MobileControls.SelectionList SalesLead;

    public System.Web.UI.MobileControls.Label LabelSalesLead;

    public System.Web.UI.MobileControls.SelectionList LeadStatus;

    public System.Web.UI.MobileControls.Label LabelLeadStatus;

    #endregion

    /// <summary>
    /// The same resource manager that is handed to the base constructor. It supplies the localized
    /// strings used in ControlList and in PrefillLists.
    /// </summary>
    private StrResourceMgr m_StrMgr;

    /// <summary>
    /// The panel must already contain its child controls, because every lookup runs against
    /// panel.Content during construction. The panel's MobilePage also provides the session data
    /// used to build the access helper.
    /// </summary>
    public EditIndividualPanelControls(System.Web.UI.MobileControls.Panel panel, StrResourceMgr strResourceMgr) : base(strResourceMgr)
    {
      // The Individual is a template whose field objects carry labels and mandatory flags for
      // ControlList. PrefillLists reads values from its own oAbEntry argument, not from this
      // object.
      Individual individual = new Individual();
      ((MxAbObject)individual).SetFieldLabels();

      // The helper is built from the session's master object and login string for the panel's
      // page. Here it only refreshes which template fields are mandatory, before the fields are
      // paired with controls.
      AbEntryAccess abAccessHelper = SessionManagement.ABMaster(panel.MobilePage).CreateAbEntryAccess(SessionManagement.LoginString(panel.MobilePage));
      abAccessHelper.RefreshMandatoryFieldProperty(individual);

      // Must be assigned before the GetString calls further down in this constructor, which read
      // it for the Website and LeadStatus entries.
      m_StrMgr = strResourceMgr;
        Const();

      // Header is looked up but gets no ControlList entry, so it is paired with no field.
      Header = (System.Web.UI.MobileControls.Label)panel.Content.FindControl(HEADER_CTRL_ID);
      MrMs = (System.Web.UI.MobileControls.SelectionList)panel.Content.FindControl(MRMS_CTRL_ID);
      // Each ControlList entry is a two-element object array: the field descriptor (or a string)
      // first, the control second. Inputs are added first, then the labels in the same field
      // order.
      ControlList.Add(new object[]{individual.MrMs,MrMs});
      FirstName = (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(FIRSTNAME_CTRL_ID);
      ControlList.Add(new object[]{individual.FirstName,FirstName});
      MiddleName = (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(MIDDLENAME_CTRL_ID);
      ControlList.Add(new object[]{individual.MiddleName,MiddleName});
      LastName = (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(LASTNAME_CTRL_ID);
      ControlList.Add(new object[]{individual.LastName,LastName});
      Position = (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(POSITION_CTRL_ID);
      ControlList.Add(new object[]{individual.Position,Position});
      CompanyName = (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(COMPANYNAME_CTRL_ID);
      ControlList.Add(new object[]{individual.CompanyName,CompanyName});
      Department = (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(DEPARTMENT_CTRL_ID);
      ControlList.Add(new object[]{individual.Department,Department});
      Division = (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(DIVISION_CTRL_ID);
      ControlList.Add(new object[]{individual.Division,Division});
      AddressLine1 = (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(ADDRESSLINE1_CTRL_ID);
      // The address controls pair with the fields of the template's CurrentAddress, not with
      // fields directly on the Individual.
      ControlList.Add(new object[]{individual.CurrentAddress.AddressLine1,AddressLine1});
      AddressLine2 = (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(ADDRESSLINE2_CTRL_ID);
      ControlList.Add(new object[]{individual.CurrentAddress.AddressLine2,AddressLine2});
      City = (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(CITY_CTRL_ID);
      ControlList.Add(new object[]{individual.CurrentAddress.City,City});
      StateProvince = (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(STATEPROVINCE_CTRL_ID);
      ControlList.Add(new object[]{individual.CurrentAddress.StateProvince,StateProvince});
      ZipCode = (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(ZIPCODE_CTRL_ID);
      ControlList.Add(new object[]{individual.CurrentAddress.ZipCode,ZipCode});
      Country = (System.Web.UI.MobileControls.SelectionList)panel.Content.FindControl(COUNTRY_CTRL_ID);
      ControlList.Add(new object[]{individual.CurrentAddress.Country,Country});
      Website = (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(WEBSITE_CTRL_ID);
      // For Website the first element is a localized resource string, not a field of the
      // Individual. ControlList therefore holds strings as well as field objects in its first
      // slot.
      ControlList.Add(new object[]{m_StrMgr.GetString(-1,"FLD_ABOOK_WEBSITE"),Website});
      Phone1Description = (System.Web.UI.MobileControls.SelectionList)panel.Content.FindControl(PHONE1DESCRIPTION_CTRL_ID);
      ControlList.Add(new object[]{individual.Phone1Description,Phone1Description});
      Phone1 = (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(PHONE1_CTRL_ID);
      ControlList.Add(new object[]{individual.Phone1,Phone1});
      Phone1Extension = (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(PHONE1EXTENSION_CTRL_ID);
      ControlList.Add(new object[]{individual.Phone1Extension,Phone1Extension});
      Phone2Description = (System.Web.UI.MobileControls.SelectionList)panel.Content.FindControl(PHONE2DESCRIPTION_CTRL_ID);
      ControlList.Add(new object[]{individual.Phone2Description,Phone2Description});
      Phone2 = (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(PHONE2_CTRL_ID);
      ControlList.Add(new object[]{individual.Phone2,Phone2});
      Phone2Extension = (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(PHONE2EXTENSION_CTRL_ID);
      ControlList.Add(new object[]{individual.Phone2Extension,Phone2Extension});
      Phone3Description = (System.Web.UI.MobileControls.SelectionList)panel.Content.FindControl(PHONE3DESCRIPTION_CTRL_ID);
      ControlList.Add(new object[]{individual.Phone3Description,Phone3Description});
      Phone3 = (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(PHONE3_CTRL_ID);
      ControlList.Add(new object[]{individual.Phone3,Phone3});
      Phone3Extension = (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(PHONE3EXTENSION_CTRL_ID);
      ControlList.Add(new object[]{individual.Phone3Extension,Phone3Extension});
      Phone4Description = (System.Web.UI.MobileControls.SelectionList)panel.Content.FindControl(PHONE4DESCRIPTION_CTRL_ID);
      ControlList.Add(new object[]{individual.Phone4Description,Phone4Description});
      Phone4 = (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(PHONE4_CTRL_ID);
      ControlList.Add(new object[]{individual.Phone4,Phone4});
      Phone4Extension = (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(PHONE4EXTENSION_CTRL_ID);
      ControlList.Add(new object[]{individual.Phone4Extension,Phone4Extension});
      EmailAddress1Description = (System.Web.UI.MobileControls.SelectionList)panel.Content.FindControl(EMAILADDRESS1DESCRIPTION_CTRL_ID);
      ControlList.Add(new object[]{individual.EmailAddress1Description,EmailAddress1Description});
      EmailAddress1 = (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(EMAILADDRESS1_CTRL_ID);
      ControlList.Add(new object[]{individual.EmailAddress1,EmailAddress1});
      EmailAddress2Description = (System.Web.UI.MobileControls.SelectionList)panel.Content.FindControl(EMAILADDRESS2DESCRIPTION_CTRL_ID);
      ControlList.Add(new object[]{individual.EmailAddress2Description,EmailAddress2Description});
      
      EmailAddress2 = (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(EMAILADDRESS2_CTRL_ID);
      ControlList.Add(new object[]{individual.EmailAddress1,EmailAddress2});

      EmailAddress3Description = (System.Web.UI.MobileControls.SelectionList)panel.Content.FindControl(EMAILADDRESS3DESCRIPTION_CTRL_ID);
      ControlList.Add(new object[] { individual.EmailAddress3Description, EmailAddress3Description });
      
      EmailAddress3 = (System.Web.UI.MobileControls.TextBox)panel.Content.FindControl(EMAILADDRESS3_CTRL_ID);
      ControlList.Add(new object[] { individual.EmailAddress1, EmailAddress3 });
      
      AccountManager = (System.Web.UI.MobileControls.SelectionList)panel.Content.FindControl(ACCOUNTMANAGER_CTRL_ID);
      ControlList.Add(new object[]{individual.AccountManager,AccountManager});
      Owner = (System.Web.UI.MobileControls.SelectionList)panel.Content.FindControl(OWNER_CTRL_ID);
      ControlList.Add(new object[]{individual.Owner,Owner});
      ReadAccess = (System.Web.UI.MobileControls.SelectionList)panel.Content.FindControl(READACCESS_CTRL_ID);
      ControlList.Add(new object[]{individual.ReadAccess,ReadAccess});
      SalesLead = (System.Web.UI.MobileControls.SelectionList)panel.Content.FindControl(SALESLEAD_CTRL_ID);
      // The SalesLead list is paired with the LeadStatus field. This matches PrefillLists, which
      // picks SalesLead's selected item from LeadStatus.
      ControlList.Add(new object[]{individual.LeadStatus,SalesLead});
      LeadStatus = (System.Web.UI.MobileControls.SelectionList)panel.Content.FindControl(LEADSTATUS_CTRL_ID);
      // The LeadStatus control, like Website, is paired with a localized string rather than a
      // template field.
      ControlList.Add(new object[]{m_StrMgr.GetString(-1,"FLD_ABOOK_LEAD_STATUS"),LeadStatus});
      // Second pass over the labels. Each label is paired with the same first element as its
      // input, so an input and its label share one field object or string.
      LabelMrMs = (System.Web.UI.MobileControls.Label)panel.Content.FindControl(MRMS_CTRLLBL_ID);
      ControlList.Add(new object[]{individual.MrMs,LabelMrMs});
      LabelFirstName = (System.Web.UI.MobileControls.Label)panel.Content.FindControl(FIRSTNAME_CTRLLBL_ID);
      ControlList.Add(new object[]{individual.FirstName,LabelFirstName});
      LabelMiddleName = (System.Web.UI.MobileControls.Label)panel.Content.FindControl(MIDDLENAME_CTRLLBL_ID);
      ControlList.Add(new object[]{individual.MiddleName,LabelMiddleName});
      LabelLastName = (System.Web.UI.MobileControls.Label)panel.Content.FindControl(LASTNAME_CTRLLBL_ID);
      ControlList.Add(new object[]{individual.LastName,LabelLastName});
      LabelPosition = (System.Web.UI.MobileControls.Label)panel.Content.FindControl(POSITION_CTRLLBL_ID);
      ControlList.Add(new object[]{individual.Position,LabelPosition});
      LabelCompanyName = (System.Web.UI.MobileControls.Label)panel.Content.FindControl(COMPANYNAME_CTRLLBL_ID);
      ControlList.Add(new object[]{individual.CompanyName,LabelCompanyName});
      LabelDepartment = (System.Web.UI.MobileControls.Label)panel.Content.FindControl(DEPARTMENT_CTRLLBL_ID);
      ControlList.Add(new object[]{individual.Department,LabelDepartment});
      LabelDivision = (System.Web.UI.MobileControls.Label)panel.Content.FindControl(DIVISION_CTRLLBL_ID);
      ControlList.Add(new object[]{individual.Division,LabelDivision});
      LabelAddressLine1 = (System.Web.UI.MobileControls.Label)panel.Content.FindControl(ADDRESSLINE1_CTRLLBL_ID);
      ControlList.Add(new object[]{individual.CurrentAddress.AddressLine1,LabelAddressLine1});
      LabelAddressLine2 = (System.Web.UI.MobileControls.Label)panel.Content.FindControl(ADDRESSLINE2_CTRLLBL_ID);
      ControlList.Add(new object[]{individual.CurrentAddress.AddressLine2,LabelAddressLine2});
      LabelCity = (System.Web.UI.MobileControls.Label)panel.Content.FindControl(CITY_CTRLLBL_ID);
      ControlList.Add(new object[]{individual.CurrentAddress.City,LabelCity});
      LabelStateProvince = (System.Web.UI.MobileControls.Label)panel.Content.FindControl(STATEPROVINCE_CTRLLBL_ID);
      ControlList.Add(new object[]{individual.CurrentAddress.StateProvince,LabelStateProvince});
      LabelZipCode = (System.Web.UI.MobileControls.Label)panel.Content.FindControl(ZIPCODE_CTRLLBL_ID);
      ControlList.Add(new object[]{individual.CurrentAddress.ZipCode,LabelZipCode});
      LabelCountry = (System.Web.UI.MobileControls.Label)panel.Content.FindControl(COUNTRY_CTRLLBL_ID);
      ControlList.Add(new object[]{individual.CurrentAddress.Country,LabelCountry});
      LabelWebsite = (System.Web.UI.MobileControls.Label)panel.Content.FindControl(WEBSITE_CTRLLBL_ID);
      ControlList.Add(new object[]{m_StrMgr.GetString(-1,"FLD_ABOOK_WEBSITE"),LabelWebsite});
      LabelAccountManager = (System.Web.UI.MobileControls.Label)panel.Content.FindControl(ACCOUNTMANAGER_CTRLLBL_ID);
      ControlList.Add(new object[]{individual.AccountManager,LabelAccountManager});
      LabelOwner = (System.Web.UI.MobileControls.Label)panel.Content.FindControl(OWNER_CTRLLBL_ID);
      ControlList.Add(new object[]{individual.Owner,LabelOwner});
      LabelReadAccess = (System.Web.UI.MobileControls.Label)panel.Content.FindControl(READACCESS_CTRLLBL_ID);
      ControlList.Add(new object[]{individual.ReadAccess,LabelReadAccess});
      LabelSalesLead = (System.Web.UI.MobileControls.Label)panel.Content.FindControl(SALESLEAD_CTRLLBL_ID);
      ControlList.Add(new object[]{individual.LeadStatus,LabelSalesLead});
      LabelLeadStatus = (System.Web.UI.MobileControls.Label)panel.Content.FindControl(LEADSTATUS_CTRLLBL_ID);
			ControlList.Add(new object[] {m_StrMgr.GetString(-1,"FLD_ABOOK_LEAD_STATUS"),LabelLeadStatus});
    }

    /// <summary>
    /// Run after construction, since it works on the control fields the constructor found. newEntry
    /// is passed to both ReadList calls and chooses which owner and read-access options a user
    /// without private-entry rights may see. The user's public-entry right then decides whether a
    /// preselection is forced.
    /// </summary>
    public void PrefillLists(System.Web.UI.MobileControls.MobilePage page, AbEntryAccess abAccess, OptionAccess optionAccess, Individual oAbEntry, User currentUser, bool newEntry)
    {

        // The text-field selection lists are filled through DetailsOutputAssistant, each with the
        // entry's matching field. optionAccess is passed by reference to every call. The Country
        // call passes one extra trailing argument.
        DetailsOutputAssistant.FillTextFieldSelectionList(page, ref MrMs, ref optionAccess, oAbEntry.MrMs, true, "");
      DetailsOutputAssistant.FillTextFieldSelectionList(page, ref AccountManager, ref optionAccess, oAbEntry.AccountManager, true, "");
      DetailsOutputAssistant.FillTextFieldSelectionList(page, ref Country, ref optionAccess, oAbEntry.CurrentAddress.Country, true, "", true);
      DetailsOutputAssistant.FillTextFieldSelectionList(page, ref Phone1Description, ref optionAccess, oAbEntry.Phone1Description, true, "");
      DetailsOutputAssistant.FillTextFieldSelectionList(page, ref Phone2Description, ref optionAccess, oAbEntry.Phone2Description, true, "");
      DetailsOutputAssistant.FillTextFieldSelectionList(page, ref Phone3Description, ref optionAccess, oAbEntry.Phone3Description, true, "");
      DetailsOutputAssistant.FillTextFieldSelectionList(page, ref Phone4Description, ref optionAccess, oAbEntry.Phone4Description, true, "");
      DetailsOutputAssistant.FillTextFieldSelectionList(page, ref EmailAddress1Description, ref optionAccess, oAbEntry.EmailAddress1Description, true, "");
      DetailsOutputAssistant.FillTextFieldSelectionList(page, ref EmailAddress2Description, ref optionAccess, oAbEntry.EmailAddress2Description, true, "");
      DetailsOutputAssistant.FillTextFieldSelectionList(page, ref EmailAddress3Description, ref optionAccess, oAbEntry.EmailAddress3Description, true, "");

      // SalesLead gets "No" at index 0 with value "0" and "Yes" at index 1 with value "1". The
      // list is not cleared first, so it must start empty for these indices to line up with the
      // next line.
      SalesLead.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_TXT_NO"), "0"));
      SalesLead.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_TXT_YES"), "1"));

      // LeadStatus.Value is used directly as the list index: 0 selects No and 1 selects Yes.
      SalesLead.SelectedIndex = oAbEntry.LeadStatus.Value;

      // The public user is recognized by its localized display text, not by a key. Each check
      // below compares DisplayValue with this string using exact, case-sensitive string equality.
      string strPublicUser = m_StrMgr.GetString(-1, "GEN_TXT_PUBLIC");
			// Both option lists are read before the rights check, so every branch below works from
			// the same two lists.
			OptionList optionListOwners = optionAccess.ReadList(oAbEntry.Owner, newEntry);
			OptionList optionListReadAccess = optionAccess.ReadList(oAbEntry.ReadAccess, newEntry);

      // If the current user may not create private entries, the owner and read access lists
      // only offer the record's own values when editing, or the public user for a new entry.
      if (currentUser.Rights.AllowPrivateEntries.Value == false)
      {
        // Both lists are emptied before filtering, so a restricted user sees only the options
        // added below and nothing the lists already held.
        Owner.Items.Clear();
        ReadAccess.Items.Clear();
        if (newEntry == false)
        {
			    // Editing: only options whose FieldValue equals the record's current owner are
			    // kept. For example, an owner value "B" with options "A", "B" and "C" leaves just
			    // "B". The list ends up empty if no option matches.
			    foreach (Option option in optionListOwners)
			    {
				    if(option.FieldValue == oAbEntry.Owner.Value)
				    {
					    Owner.Items.Add(new MobileListItem(option.DisplayValue, option.FieldValue));
				    }
			    }
			    // Same filter for read access, keyed on the record's ReadAccess value.
			    foreach (Option option in optionListReadAccess)
			    {
				    if(option.FieldValue == oAbEntry.ReadAccess.Value)
				    {
					    ReadAccess.Items.Add(new MobileListItem(option.DisplayValue, option.FieldValue));
				    }
			    }
        }
        else
        {
          // New record - only the public user is offered
          foreach (Option option in optionListOwners)
          {
            // New entry: only options whose display text equals the localized public-user string
            // are kept, whatever their FieldValue.
            if (option.DisplayValue == strPublicUser)
            {
              Owner.Items.Add(new MobileListItem(option.DisplayValue, option.FieldValue));
            }
          }
          foreach (Option option in optionListReadAccess)
          {
            if (option.DisplayValue == strPublicUser)
            {
              ReadAccess.Items.Add(new MobileListItem(option.DisplayValue, option.FieldValue));
            }
          }
        }
      }
      else
      {
        // With private-entry rights every option is added, and each one whose FieldValue equals
        // the record's owner is marked selected. The list is not cleared here, so items it already
        // held stay ahead of these.
        foreach (Option option in optionListOwners)
        {
					MobileListItem listItem = new MobileListItem(option.DisplayValue, option.FieldValue);
					if(option.FieldValue == oAbEntry.Owner.Value)
					{
						listItem.Selected = true;
					}
					Owner.Items.Add(listItem);
        }
        // Same for read access: all options are added and the one matching the record's ReadAccess
        // value is preselected.
        foreach (Option option in optionListReadAccess)
        {
					MobileListItem listItem = new MobileListItem(option.DisplayValue, option.FieldValue);
					if(option.FieldValue == oAbEntry.ReadAccess.Value)
					{
						listItem.Selected = true;
					}
					ReadAccess.Items.Add(listItem);
        }
      }

      // Read once and used by both checks below.
      bool m_CanPubAdd = currentUser.Rights.AllowPublicEntries.Value == true;
      
      // Without rights to create public records and without the public user in the list,
      // select the record's owner, or the current user when the record has no other owner.
      if (m_CanPubAdd == false && Owner.Items.Contains(new MobileListItem(strPublicUser, "")) == false)
      {
        // Example: the current user's key is "A". An owner value of "B" selects "B". An owner
        // value of "A", or an empty owner, selects "A".
        if (oAbEntry.Owner.Value.Equals(currentUser.Key) == false && oAbEntry.Owner.Value.Equals(string.Empty) == false)
        {
          // If no item carries this value, SelectListItem changes nothing, and the list keeps
          // whatever selection it already had.
          SelectListItem(Owner, oAbEntry.Owner.Value);
        }
        else
        {
          // Falls back to the current user's key. This covers both the empty owner and the owner
          // equal to the current user.
          SelectListItem(Owner, currentUser.Key);
        }
      }

      // The same applies to the read access list.
      if (m_CanPubAdd == false && ReadAccess.Items.Contains(new MobileListItem(strPublicUser, "")) == false)
      {
        // Same choice as for the owner, applied to the ReadAccess value: another user's non-empty
        // key is kept, otherwise the current user's key is used.
        if (oAbEntry.ReadAccess.Value.Equals(currentUser.Key) == false && oAbEntry.ReadAccess.Value.Equals(string.Empty) == false)
        {
          SelectListItem(ReadAccess, oAbEntry.ReadAccess.Value);
        }
        else
        {
          // As with the owner, nothing changes if the list has no item with the current user's
          // key, for example after the restricted filtering above.
          SelectListItem(ReadAccess, currentUser.Key);
        }
      }

    }

    /// <summary>
    /// Scans the items in order and sets Selected on the first one whose Value exactly equals
    /// itemValue, then stops. It clears no other item's Selected flag, and with no match it returns
    /// without changing the list.
    /// </summary>
    private void SelectListItem(System.Web.UI.MobileControls.SelectionList list, string itemValue)
		{
			foreach (MobileListItem item in list.Items)
			{
				if(item.Value == itemValue)
				{
					item.Selected = true;
					break;
				}
			}
		}
  }
}
