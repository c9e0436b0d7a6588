/*
 * Builds and restores the basic-information tab of a global-edit dialog, which applies one set of
 * values across address book entries. Page_Load creates the data-access objects on every request,
 * and on the first load or a window switch it checks the user's rights, binds every field control
 * and redraws the UDF tree. GuiInitialization labels each control and decides whether it is
 * mandatory by combining the flags of the Individual, Company and Contact entry types. The two
 * sub-tab buttons call TabDialog.SaveContentData before switching views, and
 * RestoreTabViewState_BI reads the saved values back after a window switch. The picker buttons and
 * the lead-status list write their choices into the UDF definition lists that TabDialog holds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Valraria;
using Valraria.Web;
using Valraria.Web.UI;
using Valraria.Data;
using RenvaZa;

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
    public partial class AbGlobalEditBasicInfo : MaxAbGlobalEditContentControl
    {
        #region private variable
        /// <summary>
        /// Text of the remove entry. Each BindDropDownList overload passes it to GlobalEditHelper,
        /// and it is loaded from the string resources in Page_Load.
        /// </summary>
        string m_RemoveStr;
        /// <summary>
        /// Taken from Session["StringResourceManager"] on every load. All labels and the fixed list
        /// texts on this tab are read from it with group -1.
        /// </summary>
        StrResourceMgr m_StrResMgr;
        /// <summary>
        /// The four access objects are created again in Page_Load on each request, so they are null
        /// until Page_Load has run. ASP.NET runs Page_Load before postback events, so the click
        /// handlers can use them.
        /// </summary>
        AbEntryAccess m_AbAccess;
        OptionAccess m_OptAccess;
        UdfAccess m_UdfAccess;
        DetailFieldAccess m_DfAccess;
        #endregion

        #region User events

        /// <summary>
        /// Runs on every request and sets up the per-request objects. Controls are bound only on
        /// the first request or when TabDialog reports a window switch, and on other postbacks they
        /// keep their state from view state.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Cache.SetCacheability(HttpCacheability.NoCache);

            m_AbAccess = TabDialog.Master.CreateAbEntryAccess(TabDialog.LoginString);
            // The option access's sorted user list is read from Session["__optionAccessUserCache"]
            // and then written back, so the list built on one request is reused by the next
            // requests in the same session.
            m_OptAccess = TabDialog.Master.CreateOptionAccess(TabDialog.LoginString);
            //try to restore OptionAccess sorted user list from session
            m_OptAccess.SetSortedUserList(Session["__optionAccessUserCache"] as object);
            //save sorted user list back into session
            Session["__optionAccessUserCache"] = m_OptAccess.GetSortedUserList();
            m_UdfAccess = TabDialog.Master.CreateUdfAccess(TabDialog.LoginString);
            m_DfAccess = TabDialog.Master.CreateDetailFieldAccess(TabDialog.LoginString);
            // The session must already hold a StrResourceMgr under this key; the cast and the
            // GetString call on the next line depend on it.
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
            m_RemoveStr = m_StrResMgr.GetString(-1, "GEN_GLOBAL_REMOVE");

            // A window switch is a postback, but the controls must be rebuilt and refilled just as
            // on the first load.
            if (!IsPostBack || TabDialog.IsWindowSwitch)
            {
                Valraria.Data.User myUser = (Valraria.Data.User)Session["loggedInUser"];
                // A user without the modify right cannot edit basic fields. The basic-info sub-tab
                // is hidden and the UDF view is opened by calling its click handler directly,
                // which also calls TabDialog.SaveContentData.
                if (!myUser.Rights.AbEntryModify.Value)
                {
                    btnSubTabBI.Visible = false;
                    btnSubTabUDFs_Click(null, EventArgs.Empty);
                }

                // The UDF sub-tab is hidden only when the user has none of the three UDF rights:
                // delete, insert or modify.
                if (!myUser.Rights.UdfDelete.Value && !myUser.Rights.UdfInsert.Value && !myUser.Rights.UdfModify.Value)
                {
                    btnSubTabUDFs.Visible = false;
                }

                // Binding has to come before the restore calls below, because
                // RestoreTabViewState_BI sets values into the lists that GuiInitialization fills.
                GuiInitialization();

                GlobalEditHelper helper = new GlobalEditHelper(this.Server, this.Page);
                // The UDF tree is built here even when the basic-info view is active, so it is
                // ready when the user switches sub-tabs.
                helper.DisplayUdf(tvwUdfs, TabDialog.RegularUDFs, chkShowHidden.Checked,
                    TabDialog.CurrentEntryKey);
                if (TabDialog.IsWindowSwitch)
                {
                    RestoreTabViewState_BI();
                    RestoreTabViewState_UDF();
                }
            }
        }

        /// <summary>
        /// Puts back the values saved for this tab in TabDialog after a window switch. Most
        /// controls go through RestoreCtrlValue.
        /// </summary>
        protected void RestoreTabViewState_BI()
        {
            RestoreCtrlValue(mcbMrMs);
            RestoreCtrlValue(mcbFirstName);
            RestoreCtrlValue(mcbMiddleName);
            RestoreCtrlValue(txtLastName);
            RestoreCtrlValue(mcbPosition);
            RestoreCtrlValue(mcbSalutation);
            RestoreCtrlValue(mcbCompany);
            RestoreCtrlValue(mcbDept);
            RestoreCtrlValue(mcbDiv);
            RestoreCtrlValue(mcbAddr1);
            RestoreCtrlValue(mcbAddr2);
            RestoreCtrlValue(mcbCity);
            RestoreCtrlValue(mcbState);
            RestoreCtrlValue(mcbZip);
            RestoreCtrlValue(mcbCountry);
            RestoreCtrlValue(mcbPhoneName_1);
            RestoreCtrlValue(mcbPhoneNo_1);
            RestoreCtrlValue(mcbPhoneExt_1);
            RestoreCtrlValue(mcbPhoneName_2);
            RestoreCtrlValue(mcbPhoneNo_2);
            RestoreCtrlValue(mcbPhoneExt_2);
            RestoreCtrlValue(mcbPhoneName_3);
            RestoreCtrlValue(mcbPhoneNo_3);
            RestoreCtrlValue(mcbPhoneExt_3);
            RestoreCtrlValue(mcbPhoneName_4);
            RestoreCtrlValue(mcbPhoneNo_4);
            RestoreCtrlValue(mcbPhoneExt_4);
            RestoreCtrlValue(mcbEmailName_1);
            RestoreCtrlValue(mcbEmail_1);
            RestoreCtrlValue(mcbEmailName_2);
            RestoreCtrlValue(mcbEmail_2);
            RestoreCtrlValue(mcbEmailName_3);
            RestoreCtrlValue(mcbEmail_3);
            RestoreCtrlValue(mcbWebsite);
            // These three text boxes are not restored from saved control values. They are filled
            // from the display values of system UDFs 60031, 60030 and 59900 in
            // TabDialog.SystemUDFs.
            txtDoNot.Text = UdfManager.GetMyUdfByID(TabDialog.SystemUDFs, 60031).DisplayValue;
            txtCategory.Text = UdfManager.GetMyUdfByID(TabDialog.SystemUDFs, 60030).DisplayValue;
            txtMxEx.Text = UdfManager.GetMyUdfByID(TabDialog.SystemUDFs, 59900).DisplayValue;
            // GuiInitialization binds the partner list with no field, so a previously picked
            // partner is not in it. The saved account key is turned back into a list item here so
            // that RestoreCtrlValue can select it.
            if (TabDialog.MainContentDataStorage[this.CtrlKey(ddlPartner)] != null)
            {
                String strAccountKey = TabDialog.MainContentDataStorage[this.CtrlKey(ddlPartner)].ToString();
                // The remove marker is compared without regard to case, and a blank key adds no
                // item; in both cases RestoreCtrlValue still runs.
                if ((string.Compare(strAccountKey, "___RemoveItem___", true) != 0) &&
                    (!string.IsNullOrEmpty(strAccountKey.Trim())))
                {
                    // The visible text comes from looking up the stored key with m_AbAccess; the
                    // key itself becomes the item value.
                    string accountName = MaxData.getEntryName(MaxData.getEntryByKey(m_AbAccess, strAccountKey));
                    ddlPartner.Items.Add(new ListItem(accountName, strAccountKey));
                }
                RestoreCtrlValue(ddlPartner);
            }

            // The territory lists are restored even when panTerritory is hidden.
            RestoreCtrlValue(ddlTerritory);
            RestoreCtrlValue(ddlTerritoryStatus);
            RestoreCtrlValue(ddlAccountMgr);
            RestoreCtrlValue(ddlFullAccess);
            RestoreCtrlValue(ddlReadAccess);

            RestoreCtrlValue(ddlSalesLead);
            RestoreLeadStatusValue();
        }

        /// <summary>
        /// Selects the list entry that matches the current field of regular UDF 57998. Index 0 is
        /// used for no field and index 1 for a remove field, matching the empty and remove entries
        /// that GuiInitialization asks BindDropDownList to add.
        /// </summary>
        private void RestoreLeadStatusValue()
        {
            UdfDefinition udfDef = UdfManager.GetMyUdfByID(TabDialog.RegularUDFs, 57998).definition;
            // A null field means no value has been chosen, so the first entry is selected.
            if (udfDef.Field == null)
            {
                ddlLeadStatus.SelectedIndex = 0;
                return;
            }

            if (MxRemove.IsMxRemoveField(udfDef.Field))
            {
                ddlLeadStatus.SelectedIndex = 1;
                return;
            }

            // The search starts at 1 to skip the first entry. It compares each item with the first
            // option in the field's table, and if nothing matches the current selection is left as
            // it is.
            for (int i = 1; i < ddlLeadStatus.Items.Count; i++)
            {
                if (ddlLeadStatus.Items[i].Value == ((MxTable)udfDef.Field).Items[0].FieldValue)
                {
                    ddlLeadStatus.SelectedIndex = i;
                    break;
                }
            }
        }

        protected void RestoreTabViewState_UDF()
        {

        }
        public override bool SaveData()
        {
            return base.SaveData();
        }
        #endregion

        #region event router
        /// <summary>
        /// Shows the basic-info view. Saving the content data first keeps what was entered on the
        /// active view before the switch.
        /// </summary>
        protected void btnSubTabBI_Click(object sender, EventArgs e)
        {
            TabDialog.SaveContentData();
            mtvInfo.SetActiveView(vueBasicInfo);
            btnSubTabBI.CssClass = "subTabSelected";
            btnSubTabUDFs.CssClass = "subTab";
            
            // The lead status and the three system UDF text boxes are read again from the shared
            // UDF lists on every switch, so they show the current state of those lists.
            RestoreLeadStatusValue();
            txtDoNot.Text = UdfManager.GetMyUdfByID(TabDialog.SystemUDFs, 60031).DisplayValue;
            txtCategory.Text = UdfManager.GetMyUdfByID(TabDialog.SystemUDFs, 60030).DisplayValue;
            txtMxEx.Text = UdfManager.GetMyUdfByID(TabDialog.SystemUDFs, 59900).DisplayValue;
        }

        /// <summary>
        /// Shows the UDF view after saving the content data, then rebuilds the tree from
        /// TabDialog.RegularUDFs with the current show-hidden setting.
        /// </summary>
        protected void btnSubTabUDFs_Click(object sender, EventArgs e)
        {
            TabDialog.SaveContentData();
            btnSubTabBI.CssClass = "subTab";
            btnSubTabUDFs.CssClass = "subTabSelected";
            mtvInfo.SetActiveView(vueUdf);
            GlobalEditHelper helper = new GlobalEditHelper(this.Server, this.Page);
            helper.DisplayUdf(tvwUdfs,TabDialog.RegularUDFs, chkShowHidden.Checked,
                TabDialog.CurrentEntryKey);
        }

        /// <summary>
        /// Rebuilds the UDF tree whenever the show-hidden box changes, so hidden definitions appear
        /// or disappear at once.
        /// </summary>
        protected void chkShowHidden_CheckedChanged(object sender, EventArgs e)
        {
            GlobalEditHelper helper = new GlobalEditHelper(this.Server, this.Page);
            helper.DisplayUdf(tvwUdfs, TabDialog.RegularUDFs, chkShowHidden.Checked,
                TabDialog.CurrentEntryKey);
        }
        #endregion

        #region private GUI function
        /// <summary>
        /// Labels and binds every basic-info control. Empty Individual, Company and Contact objects
        /// supply the field labels and the per-type mandatory flags, and the UDF definitions read
        /// for each type key add the flags for UDF types 58851 to 58853.
        /// </summary>
        private void GuiInitialization()
        {
            string entryKey = TabDialog.CurrentEntryKey;
            string colon = ":";
            string udfKey;
            bool isMandatory = false;

            // These objects hold no entry data. They are used only for their field metadata, which
            // the two refresh steps below fill in.
            Valraria.Data.Individual individual = new Valraria.Data.Individual();
            Valraria.Data.Company company = new Valraria.Data.Company();
            Valraria.Data.Contact contact = new Valraria.Data.Contact();
            m_AbAccess.RefreshMandatoryFieldProperty(individual);
            m_AbAccess.RefreshMandatoryFieldProperty(company);
            m_AbAccess.RefreshMandatoryFieldProperty(contact);
            company.SetFieldLabels();
            individual.SetFieldLabels();
            contact.SetFieldLabels();

            // The definition lists are kept, because IsMandatory looks up UDF types 58851, 58852
            // and 58853 in them for the website and second and third email combos.
            UdfDefinitionList companyUdfs = m_UdfAccess.ReadUdfDefinitionList(company.Key);
            m_DfAccess.ReadUdfDefinitionList(company.Key);
            UdfDefinitionList individualUdfs = m_UdfAccess.ReadUdfDefinitionList(individual.Key);
            m_DfAccess.ReadUdfDefinitionList(individual.Key);
            UdfDefinitionList contactUdfs = m_UdfAccess.ReadUdfDefinitionList(contact.Key);
            m_DfAccess.ReadUdfDefinitionList(contact.Key);

            // Only the definitions with these three type ids are passed on, so each type's
            // basic-field mandatory properties take their flags from them.
            foreach (UdfDefinition def in companyUdfs)
            {
                if (def.TypeId == 58851 || def.TypeId == 58852 || def.TypeId == 58853)
                    company.SetBasicFieldMandatoryProperty(def);
            }
            foreach (UdfDefinition def in individualUdfs)
            {
                if (def.TypeId == 58851 || def.TypeId == 58852 || def.TypeId == 58853)
                    individual.SetBasicFieldMandatoryProperty(def);
            }
            foreach (UdfDefinition def in contactUdfs)
            {
                if (def.TypeId == 58851 || def.TypeId == 58852 || def.TypeId == 58853)
                    contact.SetBasicFieldMandatoryProperty(def);
            }

            // Labels always come from the individual type. The mandatory decision combines the
            // flags of the types that have the field, and null stands for a type that has no such
            // field.
            lblMrMs.Text = individual.MrMs.FieldLabel + colon;
            isMandatory = IsMandatory(null, individual.MrMs, contact.MrMs);
            // A mandatory combo gets neither an empty entry nor a remove entry, so the user must
            // choose a real value. For example, if the individual and contact first-name fields
            // are both mandatory, the call passes true, false, false.
            BindDropDownList(mcbMrMs, individual.MrMs, isMandatory, !isMandatory, !isMandatory);

            lblFirstName.Text = individual.FirstName.FieldLabel + colon;
            isMandatory = IsMandatory(null, individual.FirstName, contact.FirstName);
            BindDropDownList(mcbFirstName, individual.FirstName, isMandatory, !isMandatory, !isMandatory);

            lblMiddleName.Text = individual.MiddleName.FieldLabel + colon;
            isMandatory = IsMandatory(null, individual.MiddleName, contact.MiddleName);
            BindDropDownList(mcbMiddleName, individual.MiddleName, isMandatory, !isMandatory, !isMandatory);

            lblLastName.Text = individual.LastName.FieldLabel + colon;

            lblPosition.Text = individual.Position.FieldLabel + colon;
            isMandatory = IsMandatory(null, individual.Position, contact.Position);
            BindDropDownList(mcbPosition, individual.Position, isMandatory, !isMandatory, !isMandatory);

            lblSalutation.Text = individual.Salutation.FieldLabel + colon;
            isMandatory = IsMandatory(null, individual.Salutation, contact.Salutation);
            BindDropDownList(mcbSalutation, individual.Salutation, isMandatory, !isMandatory, !isMandatory);

            lblCompany.Text = individual.CompanyName.FieldLabel + colon;
            // Company name is checked against company and individual only; contact passes null, so
            // its flag has no effect.
            isMandatory = IsMandatory(company.CompanyName, individual.CompanyName, null);
            BindDropDownList(mcbCompany, individual.CompanyName, isMandatory, !isMandatory, !isMandatory);

            lblDept.Text = individual.Department.FieldLabel + colon;
            isMandatory = IsMandatory(company.Department, individual.Department, contact.Department);
            BindDropDownList(mcbDept, individual.Department, isMandatory, !isMandatory, !isMandatory);

            lblDivision.Text = individual.Division.FieldLabel + colon;
            isMandatory = IsMandatory(company.Division, individual.Division, contact.Division);
            BindDropDownList(mcbDiv, individual.Division, isMandatory, !isMandatory, !isMandatory);

            lblAddr1.Text = individual.CurrentAddress.AddressLine1.FieldLabel + colon;
            isMandatory = IsMandatory(company.CurrentAddress.AddressLine1, individual.CurrentAddress.AddressLine1, null);
            BindDropDownList(mcbAddr1, individual.CurrentAddress.AddressLine1, isMandatory, !isMandatory, !isMandatory);

            lblAddr2.Text = individual.CurrentAddress.AddressLine2.FieldLabel + colon;
            isMandatory = IsMandatory(company.CurrentAddress.AddressLine2, individual.CurrentAddress.AddressLine2, null);
            BindDropDownList(mcbAddr2, individual.CurrentAddress.AddressLine2, isMandatory, !isMandatory, !isMandatory);

            lblCity.Text = individual.CurrentAddress.City.FieldLabel + colon;
            isMandatory = IsMandatory(company.CurrentAddress.City, individual.CurrentAddress.City, null);
            BindDropDownList(mcbCity, individual.CurrentAddress.City, isMandatory, !isMandatory, !isMandatory);

            lblState.Text = individual.CurrentAddress.StateProvince.FieldLabel + colon;
            isMandatory = IsMandatory(company.CurrentAddress.StateProvince, individual.CurrentAddress.StateProvince, null);
            BindDropDownList(mcbState, individual.CurrentAddress.StateProvince, isMandatory, !isMandatory, !isMandatory);

            lblZip.Text = individual.CurrentAddress.ZipCode.FieldLabel + colon;
            isMandatory = IsMandatory(company.CurrentAddress.ZipCode, individual.CurrentAddress.ZipCode, null);
            BindDropDownList(mcbZip, individual.CurrentAddress.ZipCode, isMandatory, !isMandatory, !isMandatory);

            lblCountry.Text = individual.CurrentAddress.Country.FieldLabel + colon;
            isMandatory = IsMandatory(company.CurrentAddress.Country, individual.CurrentAddress.Country, null);
            BindDropDownList(mcbCountry, individual.CurrentAddress.Country, isMandatory, !isMandatory, !isMandatory);

            // Each phone slot binds three combos (description, number, extension) that are each
            // checked separately, so one part can be mandatory while another is not.
            isMandatory = IsMandatory(company.Phone1Description, individual.Phone1Description, contact.Phone1Description);
            BindDropDownList(mcbPhoneName_1, individual.Phone1Description, isMandatory, !isMandatory, !isMandatory);
            isMandatory = IsMandatory(company.Phone1, individual.Phone1, contact.Phone1);
            BindDropDownList(mcbPhoneNo_1, individual.Phone1, isMandatory, !isMandatory, !isMandatory);
            isMandatory = IsMandatory(company.Phone1Extension, individual.Phone1Extension, contact.Phone1Extension);
            BindDropDownList(mcbPhoneExt_1, individual.Phone1Extension, isMandatory, !isMandatory, !isMandatory);

            isMandatory = IsMandatory(company.Phone2Description, individual.Phone2Description, contact.Phone2Description);
            BindDropDownList(mcbPhoneName_2, individual.Phone2Description, isMandatory, !isMandatory, !isMandatory);
            isMandatory = IsMandatory(company.Phone2, individual.Phone2, contact.Phone2);
            BindDropDownList(mcbPhoneNo_2, individual.Phone2, isMandatory, !isMandatory, !isMandatory);
            isMandatory = IsMandatory(company.Phone2Extension, individual.Phone2Extension, contact.Phone2Extension);
            BindDropDownList(mcbPhoneExt_2, individual.Phone2Extension, isMandatory, !isMandatory, !isMandatory);

            isMandatory = IsMandatory(company.Phone3Description, individual.Phone3Description, contact.Phone3Description);
            BindDropDownList(mcbPhoneName_3, individual.Phone3Description, isMandatory, !isMandatory, !isMandatory);
            isMandatory = IsMandatory(company.Phone3, individual.Phone3, contact.Phone3);
            BindDropDownList(mcbPhoneNo_3, individual.Phone3, isMandatory, !isMandatory, !isMandatory);
            isMandatory = IsMandatory(company.Phone3Extension, individual.Phone3Extension, contact.Phone3Extension);
            BindDropDownList(mcbPhoneExt_3, individual.Phone3Extension, isMandatory, !isMandatory, !isMandatory);

            isMandatory = IsMandatory(company.Phone4Description, individual.Phone4Description, contact.Phone4Description);
            BindDropDownList(mcbPhoneName_4, individual.Phone4Description, isMandatory, !isMandatory, !isMandatory);
            isMandatory = IsMandatory(company.Phone4, individual.Phone4, contact.Phone4);
            BindDropDownList(mcbPhoneNo_4, individual.Phone4, isMandatory, !isMandatory, !isMandatory);
            isMandatory = IsMandatory(company.Phone4Extension, individual.Phone4Extension, contact.Phone4Extension);
            BindDropDownList(mcbPhoneExt_4, individual.Phone4Extension, isMandatory, !isMandatory, !isMandatory);

            // The email and website flags are also written to hidden fields as "True" or "False",
            // so script on the page can read them. The email address combos are bound with a null
            // field.
            isMandatory = IsMandatory(company.EmailAddress1, individual.EmailAddress1, contact.EmailAddress1);
            hdfEmail1MandatoryFlag.Value = isMandatory.ToString();
            BindDropDownList(mcbEmail_1, null, isMandatory, !isMandatory, !isMandatory);
            isMandatory = IsMandatory(company.EmailAddress1Description, individual.EmailAddress1Description, contact.EmailAddress1Description);
            BindDropDownList(mcbEmailName_1, individual.EmailAddress1Description, isMandatory, !isMandatory, !isMandatory);

            // Email 2, email 3 and the website take their flags from the UDF definition lists, not
            // from entry-type fields, using type ids 58852, 58853 and 58851.
            isMandatory = IsMandatory(companyUdfs, individualUdfs, contactUdfs, 58852);
            hdfEmail2MandatoryFlag.Value = isMandatory.ToString();
            BindDropDownList(mcbEmail_2, null, isMandatory, !isMandatory, !isMandatory);
            isMandatory = IsMandatory(company.EmailAddress2Description, individual.EmailAddress2Description, contact.EmailAddress2Description);
            BindDropDownList(mcbEmailName_2, individual.EmailAddress2Description, isMandatory, !isMandatory, !isMandatory);

            isMandatory = IsMandatory(companyUdfs, individualUdfs, contactUdfs, 58853);
            hdfEmail3MandatoryFlag.Value = isMandatory.ToString();
            BindDropDownList(mcbEmail_3, null, isMandatory, !isMandatory, !isMandatory);
            isMandatory = IsMandatory(company.EmailAddress3Description, individual.EmailAddress3Description, contact.EmailAddress3Description);
            BindDropDownList(mcbEmailName_3, individual.EmailAddress3Description, isMandatory, !isMandatory, !isMandatory);

            lblWeb.Text = UdfManager.GetMyUdfByID(TabDialog.RegularUDFs, 58851).Name;
            isMandatory = IsMandatory(companyUdfs, individualUdfs, contactUdfs, 58851);
            hdfWebsiteMandatoryFlag.Value = isMandatory.ToString();
            BindDropDownList(mcbWebsite, null, isMandatory, !isMandatory, !isMandatory);

            lblDoNot.Text = UdfManager.GetMyUdfByID(TabDialog.SystemUDFs, 60031).Name;
            // The definition key is URL-encoded because it is placed in the script call below,
            // together with the entry key and the client id of the text box that receives the
            // value.
            udfKey = Server.UrlEncode(UdfManager.GetMyUdfByID(TabDialog.SystemUDFs, 60031).definition.Key);
            btnPickupDoNot.Attributes.Add("onclick", string.Format("return OpenTableUDFValueDlg('{0}', '{1}', 'edit', '{2}');",
                entryKey, udfKey, txtDoNot.ClientID));

            lblCategory.Text = UdfManager.GetMyUdfByID(TabDialog.SystemUDFs, 60030).Name;
            udfKey = Server.UrlEncode(UdfManager.GetMyUdfByID(TabDialog.SystemUDFs, 60030).definition.Key);
            btnPickupCategory.Attributes.Add("onclick", string.Format("return OpenTableUDFValueDlg('{0}', '{1}', 'edit', '{2}');",
                entryKey, udfKey, txtCategory.ClientID));

            // The territory controls are bound only when the edition allows territory management;
            // otherwise the whole panel is hidden.
            if (Editions.isTerritoryManagementAvailable(Session))
            {
                panTerritory.Visible = true;
                lblTerritory.Text = individual.Territory.FieldLabel + colon;
                isMandatory = IsMandatory(company.Territory, individual.Territory, null);
                BindDropDownList(ddlTerritory, individual.Territory, isMandatory, !isMandatory, !isMandatory);
                lblStatus.Text = individual.TerritoryStatus.FieldLabel + colon;
            }
            else
            {
                panTerritory.Visible = false;
            }

            lblAccountMgr.Text = individual.AccountManager.FieldLabel + colon;
            isMandatory = IsMandatory(company.AccountManager, individual.AccountManager, null);
            // The account manager list always gets an empty entry, and it gets a remove entry only
            // when the field is not mandatory.
            BindDropDownList(ddlAccountMgr, individual.AccountManager, isMandatory, true, !isMandatory);

            lblReadAccess.Text = individual.ReadAccess.FieldLabel + colon;
            isMandatory = true;
            // Read and full access are always mandatory, so each gets an empty entry and no remove
            // entry. Both lists send the client ids of both controls to SetSecurityFlag on change,
            // so a change to either can update the other.
            BindDropDownList(ddlReadAccess, individual.ReadAccess, isMandatory, true, !isMandatory);
            ddlReadAccess.Attributes.Add("onchange", string.Format("SetSecurityFlag(\"{0}\", \"{1}\")",
                ddlFullAccess.ClientID, ddlReadAccess.ClientID));

            lblFullAccess.Text = individual.Owner.FieldLabel + colon;
            isMandatory = true;
            BindDropDownList(ddlFullAccess, individual.Owner, isMandatory, true, !isMandatory);
            ddlFullAccess.Attributes.Add("onchange", string.Format("SetSecurityFlag(\"{0}\", \"{1}\")",
                ddlFullAccess.ClientID, ddlReadAccess.ClientID));

            lblPartner.Text = m_StrResMgr.GetString(-1, "GEN_TXT_PARTNER") + colon;
            // The partner is mandatory only when all three entry types require it. A mandatory
            // partner keeps the empty entry but loses the remove entry.
            isMandatory = company.IsPartnerFieldMandatory && individual.IsPartnerFieldMandatory && contact.IsPartnerFieldMandatory;
            BindDropDownList(ddlPartner, null, isMandatory, true, !isMandatory);
            // The picker writes the chosen key into the SelectedPartnerKey hidden field, which
            // btnPickupItem_Click reads on the postback.
            btnPickupPartner.Attributes.Add("onclick", string.Format("return OpenContactIndividualPickerDlg('{0}', '{1}');",
                entryKey, SelectedPartnerKey.ClientID));

            lblSalesLead.Text = individual.LeadStatus.FieldLabel + colon;
            // Fixed choices: blank, "0" for no and "1" for yes, with the texts taken from the
            // string resources.
            ddlSalesLead.Items.AddRange(new ListItem[] {
                new ListItem("", ""),
                new ListItem(m_StrResMgr.GetString(-1, "GEN_AB_BASIC_INFO_NO"), "0"),
                new ListItem(m_StrResMgr.GetString(-1, "GEN_AB_BASIC_INFO_YES"), "1") });

            lblLeadStatus.Text = UdfManager.GetMyUdfByID(TabDialog.RegularUDFs, 57998).Name + colon;
            // Lead status is bound from regular UDF 57998 rather than from a field. It always gets
            // both the empty and remove entries, which RestoreLeadStatusValue depends on by index.
            BindDropDownList(ddlLeadStatus, 57998, false, true, true);

            MyUdf myUdfMxEx = UdfManager.GetMyUdfByID(TabDialog.SystemUDFs, 59900);
            // When system UDF 59900 has no definition, its panel is hidden and no picker script is
            // attached.
            if (myUdfMxEx.definition == null)
            {
                panMxEx.Visible = false;
            }
            else
            {
                lblMxEx.Text = myUdfMxEx.Name + colon;
                udfKey = Server.UrlEncode(myUdfMxEx.definition.Key);
                btnPickupMxEx.Attributes.Add("onclick", string.Format("return OpenTableUDFValueDlg('{0}', '{1}', 'edit', '{2}');",
                    entryKey, udfKey, txtMxEx.ClientID));
            }

            chkShowHidden.Text = m_StrResMgr.GetString(-1, "GEN_SHOW_HIDDEN_FLD");
        }

        /// <summary>
        /// Returns false as soon as any supplied field is not mandatory, and null fields are
        /// skipped. Example: (null, mandatory, not mandatory) gives false, and three nulls give
        /// true.
        /// </summary>
        private bool IsMandatory(MxField fld4Company, MxField fld4Individual, MxField fld4Contact)
        {
            if ((fld4Company != null && fld4Company.Mandatory == false) ||
                (fld4Individual != null && fld4Individual.Mandatory == false) ||
                (fld4Contact != null && fld4Contact.Mandatory == false))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Looks for udfId in the company, individual and contact lists in that order and uses only
        /// the first match in each list. A later list is checked only when nothing has been found
        /// yet or the result so far is mandatory.
        /// </summary>
        private bool IsMandatory(UdfDefinitionList lst4Company,
            UdfDefinitionList lst4Individual, UdfDefinitionList lst4Contact, int udfId)
        {
            bool isMandatory = false;
            bool IsUdfId = false;
            foreach (UdfDefinition def in lst4Company)
            {
                if (def.TypeId == udfId)
                {
                    isMandatory = def.Mandatory;
                    IsUdfId = true;
                    break;
                }
            }

            // Once a list has given false, the rest are skipped. Example: company true and
            // individual false gives false without reading contact; company missing and individual
            // true gives true.
            if (IsUdfId == false || isMandatory == true)
            {
                foreach (UdfDefinition def in lst4Individual)
                {
                    if (def.TypeId == udfId)
                    {
                        isMandatory = def.Mandatory;
                        IsUdfId = true;
                        break;
                    }
                }
            }

            if (IsUdfId == false || isMandatory == true)
            {
                foreach (UdfDefinition def in lst4Contact)
                {
                    if (def.TypeId == udfId)
                    {
                        isMandatory = def.Mandatory;
                        IsUdfId = true;
                        break;
                    }
                }
            }

            // If no list contains udfId, the result stays false.
            return isMandatory;
        }

        /// <summary>
        /// Fills a plain drop-down through GlobalEditHelper, then applies a special rule for the
        /// read and full access lists.
        /// </summary>
        private void BindDropDownList(DropDownList ddl, MxField field, bool isMandatory,
            bool addEmptyItem, bool addRemoveItem)
        {
            GlobalEditHelper.BindDropDownList(ddl, field, isMandatory,
                addEmptyItem, addRemoveItem, m_OptAccess, m_RemoveStr);
            if (ddl == this.ddlReadAccess || ddl == this.ddlFullAccess)
            {
                // In the access lists, the second item gets the value "*" when it has text but an
                // empty value, so that choosing it does not post an empty value. The code requires
                // these lists to have at least two items.
                if (String.IsNullOrEmpty(ddl.Items[1].Value) &&
                    !String.IsNullOrEmpty(ddl.Items[1].Text))
                {
                    ddl.Items[1].Value = "*";
                }
            }
        }

        private void BindDropDownList(MaxComboBox ddl, MxField field, bool isMandatory,
            bool addEmptyItem, bool addRemoveItem)
        {
            GlobalEditHelper.BindDropDownList(ddl, field, isMandatory,
                addEmptyItem, addRemoveItem, m_OptAccess, m_RemoveStr);
        }

        /// <summary>
        /// Binds a list from the options of a regular UDF chosen by type id, not from an entry
        /// field.
        /// </summary>
        private void BindDropDownList(DropDownList ddl, int udfTypeId, bool isMandatory,
            bool addEmptyItem, bool addRemoveItem)
        {
            GlobalEditHelper.BindDropDownList(ddl, udfTypeId, isMandatory, addEmptyItem,
                addRemoveItem, TabDialog.RegularUDFs, m_RemoveStr);
        }

        /// <summary>
        /// One handler for all picker buttons; it works out which picker posted back by comparing
        /// the sender.
        /// </summary>
        protected void btnPickupItem_Click(object sender, EventArgs e)
        {
            String selAcntKey;
            String selAcntName;

            // The popup has already changed the system UDF. This branch shows its new display
            // value and sets Tag to 1 on every definition with the same type id.
            if (sender == this.btnPickupCategory)
            {
                MyUdf myUdfCategory = UdfManager.GetMyUdfByID(TabDialog.SystemUDFs, 60030);
                this.txtCategory.Text = myUdfCategory.DisplayValue;
                foreach (UdfDefinition def in TabDialog.SystemUDFs)
                {
                    if (def.TypeId == 60030)
                        def.Tag = 1;
                }
            }
            else if (sender == this.btnPickupDoNot)
            {
                MyUdf myUdfDoNot = UdfManager.GetMyUdfByID(TabDialog.SystemUDFs, 60031);
                this.txtDoNot.Text = myUdfDoNot.DisplayValue;
                foreach (UdfDefinition def in TabDialog.SystemUDFs)
                {
                    if (def.TypeId == 60031)
                        def.Tag = 1;
                }
            }
            else if (sender == this.btnPickupPartner)
            {
                // Values of "" and "undefined" in the hidden field mean no partner was chosen, and
                // the list is left as it is.
                if ((this.SelectedPartnerKey.Value != "") && (this.SelectedPartnerKey.Value != "undefined"))
                {
                    selAcntKey = this.SelectedPartnerKey.Value;
                    selAcntName = MaxData.getEntryName(MaxData.getEntryByKey(m_AbAccess, selAcntKey));

                    // With a remove entry at index 1, the list is blank, remove, then any old pick
                    // at index 2. Without one it is blank, then any old pick at index 1. The old
                    // pick is dropped so that only one chosen partner is in the list.
                    if ((this.ddlPartner.Items.Count > 1) && (this.ddlPartner.Items[1].Value == "___RemoveItem___"))
                    {
                        if (this.ddlPartner.Items.Count == 3)
                        {
                            this.ddlPartner.Items.Remove(this.ddlPartner.Items[2]);
                        }
                    }
                    else
                    {
                        if (this.ddlPartner.Items.Count == 2)
                        {
                            this.ddlPartner.Items.Remove(this.ddlPartner.Items[1]);
                        }
                    }

                    // Example: blank, remove and an old pick gives 3 items; the old pick is
                    // removed, the new one is added at index 2, and index 2 is selected.
                    this.ddlPartner.Items.Add(new ListItem(selAcntName, selAcntKey));
                    this.ddlPartner.SelectedIndex = this.ddlPartner.Items.Count - 1;
                }
            }
            else if (sender == this.btnPickupMxEx)
            {
                MyUdf myUdfMxEx = UdfManager.GetMyUdfByID(TabDialog.SystemUDFs, 59900);
                this.txtMxEx.Text = myUdfMxEx.DisplayValue;
                foreach (UdfDefinition def in TabDialog.SystemUDFs)
                {
                    if (def.TypeId == 59900)
                        def.Tag = 1;
                }
            }

        }
        /// <summary>
        /// Writes the chosen lead status into the field of regular UDF 57998 as a table that holds
        /// the one matching option.
        /// </summary>
        protected void ddlLeadStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            UdfDefinition udfDef = UdfManager.GetMyUdfByID(TabDialog.RegularUDFs, 57998).definition;
            // A blank choice or the remove marker (case-insensitive) returns early and leaves the
            // field untouched.
            if (String.IsNullOrEmpty(ddlLeadStatus.SelectedValue))
            {
                return;
            }

            if (string.Compare(ddlLeadStatus.SelectedValue, "___RemoveItem___", true) == 0)
            {
                return;
            }

            MxTable table;
            // An existing table field is reused; otherwise a new empty field is created from the
            // definition.
            if (udfDef.Field != null)
            {
                table = (MxTable)(udfDef.Field);
            }
            else
            {
                table = (MxTable)udfDef.NewEmptyField(false);
            }
            // The table is cleared first so that it holds only the option chosen now. SetField is
            // called only when an option's value equals the selected value, and the loop stops at
            // the first match.
            table.Items.Clear();
            foreach (Option op in udfDef.Items)
            {
                if (op.FieldValue == ddlLeadStatus.SelectedValue)
                {
                    table.Items.Add(op);
                    udfDef.SetField(table);
                    break;
                }
            }
        }
        #endregion
    }
}
