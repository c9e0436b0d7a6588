using System;
using Valraria.Data;
using Valraria.Wireless.PanelControls.ABook;

namespace Valraria.Wireless.Content.ABook
{
	/// <summary>
	/// Mobile page that modifies one company of the address book (the "key" query value), built like
	/// ModifyDetailsIndividual: the form is the company edit panel, OK saves it and its web site and
	/// e-mail addresses and goes back to its details.
	/// </summary>
	public class ModifyDetailsCompany : System.Web.UI.MobileControls.MobilePage, System.Web.SessionState.IRequiresSessionState
	{
		protected string interfaceStringOk = "";
		protected string interfaceStringCancel = "";
		protected System.Web.UI.MobileControls.Panel modifyDetailsPanel;
		protected System.Web.UI.MobileControls.Form Form1;
		EditCompanyPanelControls pcs;
		Encodable CurrentKey;
		Company CurrentEntry;
		AbEntryAccess eAccess;
		UserAccess userAccess;
		RenvaZa.StrResourceMgr m_StrMgr;

		protected void Page_Load(Object sender, EventArgs e)
		{
			SessionManagement.CheckAccess(this);
			m_StrMgr = (RenvaZa.StrResourceMgr)Session["StringResourceMgr"];
			interfaceStringOk = m_StrMgr.GetString(-1, "GEN_TXT_OK");
			interfaceStringCancel = m_StrMgr.GetString(-1, "GEN_TXT_CANCEL");
			this.DataBind();
			BackLinkManagement.SetSubst(this);

			CurrentKey = new Encodable(this, "key");
			AddressBookMaster oAbMaster = SessionManagement.ABMaster(this);
			string sLoginId = SessionManagement.LoginString(this);
			userAccess = oAbMaster.CreateUserAccess(sLoginId);
			eAccess = oAbMaster.CreateAbEntryAccess(sLoginId);
			if (!SessionManagement.CurrentUser(this).Rights.AbEntryModify.Value)
				throw new NoRightsException(m_StrMgr.GetString(-1, "MSG_ABOOK_MODIFY_ENTRIES"));
			if (!eAccess.IsFullAccessGranted(CurrentKey.Value))
				throw new NoRightsException(m_StrMgr.GetString(-1, "MSG_ABOOK_ACCESS_ENTRIES"));

			pcs = new EditCompanyPanelControls(modifyDetailsPanel, m_StrMgr);
			CurrentEntry = (Company)MaxData.getEntryByKey(eAccess, CurrentKey.Value);
			eAccess.RefreshMandatoryFieldProperty(CurrentEntry);
			if (!IsPostBack)
			{
				pcs.PrefillLists(this, eAccess, oAbMaster.CreateOptionAccess(sLoginId), CurrentEntry, SessionManagement.CurrentUser(this), false);
				DisplayAbEntry();
			}
		}

		protected void btnOk_OnClick(Object sender, EventArgs e)
		{
			var errorLabel = (System.Web.UI.MobileControls.Label)modifyDetailsPanel.Content.FindControl("errorLabel");
			try
			{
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
				CurrentEntry.LeadStatus.Value = int.Parse(pcs.SalesLead.Selection.Value);
				CurrentEntry.Owner.Value = pcs.Owner.Selection == null ? "" : pcs.Owner.Selection.Value;
				CurrentEntry.ReadAccess.Value = pcs.ReadAccess.Selection == null ? "" : pcs.ReadAccess.Selection.Value;

				foreach (MxField field in CurrentEntry.FieldList)
				{
					if (field.Mandatory && 0 == field.ToString().Length)
					{
						errorLabel.Text = m_StrMgr.GetString(-1, "MSG_ABOOK_MANDATORY_FIELD_MISSING");
						return;
					}
				}
				User oUser = SessionManagement.CurrentUser(this);
				if (!oUser.Rights.AllowPrivateEntries.Value && CurrentEntry.Owner.Value == oUser.Key)
					throw new InputDataException(m_StrMgr.GetString(-1, "MSG_ABOOK_CREATE_PRIV_ENTRIES_NOT_ALLOWED"));
				eAccess.Update(CurrentEntry);

				var sdf = new Valraria.Wireless.DetailsOutput.AddressBook.AddressBookEntrySDFs(SessionManagement.ABMaster(this).CreateUdfAccess(SessionManagement.LoginString(this)), CurrentEntry.Key);
				sdf.SetStringValueWebsite(pcs.Website.Text);
				sdf.SetStringValueEmail1(pcs.EmailAddress1.Text);
				sdf.SetStringValueEmail2(pcs.EmailAddress2.Text);
				sdf.SetStringValueEmail3(pcs.EmailAddress3.Text);

				BackLinkManagement.ClearSubst(this);
				RedirectToMobilePage(UrlManagement.AbDetailsPageUrl(CurrentKey.Value));
			}
			catch (InputDataException ex)
			{
				errorLabel.Text = ex.Message;
			}
			catch (MxException ex)
			{
				errorLabel.Text = ex.ErrorMessage;
			}
		}

		protected void btnCancel_OnClick(Object sender, EventArgs e)
		{
			BackLinkManagement.ClearSubst(this);
			RedirectToMobilePage(UrlManagement.AbDetailsPageUrl(CurrentKey.Value));
		}

		private void SetSelectionListValue(System.Web.UI.MobileControls.SelectionList oControl, string sValue)
		{
			bool bValueFound = false;
			foreach (System.Web.UI.MobileControls.MobileListItem oItem in oControl.Items)
			{
				oItem.Selected = oItem.Value == sValue;
				bValueFound |= oItem.Selected;
			}
			// A stored value missing from the list is added, so that it is not lost on save.
			if (!bValueFound)
			{
				string sDisplayName = MaxData.getUserDisplayNameByKey(this, userAccess, sValue);
				oControl.Items.Add(new System.Web.UI.MobileControls.MobileListItem(sDisplayName == "" ? sValue : sDisplayName, sValue) { Selected = true });
			}
		}

		private void DisplayAbEntry()
		{
			pcs.Header.Text = m_StrMgr.GetString(-1, "GEN_TITLE_MODIFY_COMPANY");
			pcs.SetFieldProperties("Company");
			pcs.CompanyName.Text = CurrentEntry.CompanyName.Value;
			pcs.Department.Text = CurrentEntry.Department.Value;
			pcs.Division.Text = CurrentEntry.Division.Value;
			pcs.AddressLine1.Text = CurrentEntry.CurrentAddress.AddressLine1.Value;
			pcs.AddressLine2.Text = CurrentEntry.CurrentAddress.AddressLine2.Value;
			pcs.City.Text = CurrentEntry.CurrentAddress.City.Value;
			pcs.StateProvince.Text = CurrentEntry.CurrentAddress.StateProvince.Value;
			pcs.ZipCode.Text = CurrentEntry.CurrentAddress.ZipCode.Value;
			SetSelectionListValue(pcs.Country, CurrentEntry.CurrentAddress.Country.Value);
			SetSelectionListValue(pcs.Phone1Description, CurrentEntry.Phone1Description.Value);
			SetSelectionListValue(pcs.Phone2Description, CurrentEntry.Phone2Description.Value);
			SetSelectionListValue(pcs.Phone3Description, CurrentEntry.Phone3Description.Value);
			SetSelectionListValue(pcs.Phone4Description, CurrentEntry.Phone4Description.Value);
			pcs.Phone1.Text = CurrentEntry.Phone1.Value;
			pcs.Phone2.Text = CurrentEntry.Phone2.Value;
			pcs.Phone3.Text = CurrentEntry.Phone3.Value;
			pcs.Phone4.Text = CurrentEntry.Phone4.Value;
			pcs.Phone1Extension.Text = CurrentEntry.Phone1Extension.Value;
			pcs.Phone2Extension.Text = CurrentEntry.Phone2Extension.Value;
			pcs.Phone3Extension.Text = CurrentEntry.Phone3Extension.Value;
			pcs.Phone4Extension.Text = CurrentEntry.Phone4Extension.Value;
			SetSelectionListValue(pcs.EmailAddress1Description, CurrentEntry.EmailAddress1Description.Value);
			SetSelectionListValue(pcs.EmailAddress2Description, CurrentEntry.EmailAddress2Description.Value);
			SetSelectionListValue(pcs.EmailAddress3Description, CurrentEntry.EmailAddress3Description.Value);
			SetSelectionListValue(pcs.AccountManager, CurrentEntry.AccountManager.Value);
			SetSelectionListValue(pcs.SalesLead, CurrentEntry.LeadStatus.ToString());

			var sdf = new Valraria.Wireless.DetailsOutput.AddressBook.AddressBookEntrySDFs(SessionManagement.ABMaster(this).CreateUdfAccess(SessionManagement.LoginString(this)), CurrentEntry.Key);
			pcs.Website.Text = sdf.GetStringValueWebsite();
			pcs.EmailAddress1.Text = sdf.GetStringValueEmail1();
			pcs.EmailAddress2.Text = sdf.GetStringValueEmail2();
			pcs.EmailAddress3.Text = sdf.GetStringValueEmail3();
		}
	}
}
