/*
 * Lets an administrator set the default note and document categories for leads, and choose which
 * key field lists are enabled for six entity kinds: company, individual and contact, each in plain
 * and lead form. On first load it reads the configuration settings for the portal's extended
 * context. It fills the two dropdowns from option lists and builds six checkbox lists, hiding any
 * row pair whose list comes out empty. On OK it updates or inserts the two category settings, then
 * replaces the stored setting of each visible key field list with the checked values joined by
 * commas, and closes the window. Session must already hold "maxAb", "loginString" and
 * "StringResourceManager", because every data access casts or reads these entries directly.
 */
namespace Valraria.External.AdminDialogs {
	using System;
	using System.Data;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	using Valraria.Data;

	using RenvaZa;

	/// <summary>
	/// Implements IRequiresSessionState so the Session reads in OnInit and Page_Load have session
	/// state available.
	/// </summary>
	public class LeadsAdmin : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState{
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.WebControls.Table Table2;
		protected System.Web.UI.WebControls.DropDownList cbNoteCategory;
		protected System.Web.UI.WebControls.DropDownList cbDocCategory;
			
		protected System.Web.UI.WebControls.Table Table3;
		protected System.Web.UI.WebControls.TableRow rowLabelCompany;
		protected System.Web.UI.WebControls.CheckBoxList cklistKeyFieldListsCompany;
		protected System.Web.UI.WebControls.TableRow rowListCompany;

		protected System.Web.UI.WebControls.TableRow rowLabelCompanyLead;
		protected System.Web.UI.WebControls.CheckBoxList cklistKeyFieldListsCompanyLead;
		protected System.Web.UI.WebControls.TableRow rowListCompanyLead;

		protected System.Web.UI.WebControls.TableRow rowLabelIndividual;
		protected System.Web.UI.WebControls.CheckBoxList cklistKeyFieldListsIndividual;
		protected System.Web.UI.WebControls.TableRow rowListIndividual;

		protected System.Web.UI.WebControls.TableRow rowLabelIndividualLead;
		protected System.Web.UI.WebControls.CheckBoxList cklistKeyFieldListsIndividualLead;
		protected System.Web.UI.WebControls.TableRow rowListIndividualLead;

		protected System.Web.UI.WebControls.TableRow rowLabelContact;
		protected System.Web.UI.WebControls.CheckBoxList cklistKeyFieldListsContact;
		protected System.Web.UI.WebControls.TableRow rowListContact;

		protected System.Web.UI.WebControls.TableRow rowLabelContactLead;
		protected System.Web.UI.WebControls.CheckBoxList cklistKeyFieldListsContactLead;
		protected System.Web.UI.WebControls.TableRow rowListContactLead;

		protected System.Web.UI.WebControls.Table Table5;
		protected System.Web.UI.WebControls.Table Table4;

	 	/// <summary>
	 	/// These display strings stay empty until SetInterfaceStrings fills them during OnInit.
	 	/// </summary>
	 	protected string interfaceStringInnerText = "";
  		protected string interfaceStringInstruction = "";
  		protected string interfaceStringNoteCategory = "";
  		protected string interfaceStringDocCategory = "";
  		protected string interfaceStringCoKeyFld = "";
  		protected string interfaceStringCoLeadKeyFld = "";
  		protected string interfaceStringIndKeyFld = "";
  		protected string interfaceStringIndLeadKeyFld = "";
  		protected string interfaceStringContactKeyFld = "";
  		protected string interfaceStringContactLeadKeyFld = "";
		
		protected System.Web.UI.WebControls.ImageButton btnOK;
		protected System.Web.UI.WebControls.ImageButton btnCancel;
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		public string PageCaption;
		public string ErrorLine;

		private RenvaZa.StrResourceMgr m_StrResMgr;
		private void SetInterfaceStrings() {
			//
			//	This Get is not protected on purpose
			//
			m_StrResMgr = (RenvaZa.StrResourceMgr) Session["StringResourceManager"];
			// Only the title is HTML-decoded; the other strings are stored exactly as the resource
			// manager returns them.
			pageTitle.InnerText = Server.HtmlDecode(m_StrResMgr.GetString(-1, "GEN_ADMIN_AB_DIALOG_TITLE") );
			
			interfaceStringInnerText = m_StrResMgr.GetString(-1, "GEN_ADMIN_AB_INNER_TEXT");
			interfaceStringInstruction = m_StrResMgr.GetString(-1, "MSG_ADMIN_AB_INSTRUCTION");
			interfaceStringNoteCategory = m_StrResMgr.GetString(-1, "GEN_ADMIN_AB_NOTE_CATEGORY");
			interfaceStringDocCategory = m_StrResMgr.GetString(-1, "GEN_ADMIN_AB_DOC_CATEGORY");
			interfaceStringCoKeyFld = m_StrResMgr.GetString(-1, "GEN_ADMIN_AB_CO_KEY_FLD_LIST_ENABLE");
			interfaceStringCoLeadKeyFld = m_StrResMgr.GetString(-1, "GEN_ADMIN_AB_CO_LEAD_KEY_FLD_LIST_ENABLE");
			interfaceStringIndKeyFld = m_StrResMgr.GetString(-1, "GEN_ADMIN_AB_IND_KEY_FLD_ENABLE");
			interfaceStringIndLeadKeyFld = m_StrResMgr.GetString(-1, "GEN_ADMIN_AB_IND_LEAD_KEY_FLD_LIST_ENABLE");
			interfaceStringContactKeyFld = m_StrResMgr.GetString(-1, "GEN_ADMIN_AB_CONTACT_KEY_FLD_LIST_ENABLE");
			interfaceStringContactLeadKeyFld = m_StrResMgr.GetString(-1, "GEN_ADMIN_AB_CONTACT_LEAD_KEY_FLD_LIST_ENABLE");
 		}


		#region "Profile"
		/// <summary>
		/// Casts Context.Profile, so it throws if the active profile is not a DefaultProfile.
		/// </summary>
		protected System.Web.Profile.DefaultProfile Profile {
			get{
				return(System.Web.Profile.DefaultProfile)Context.Profile;
			}
		}

		/// <summary>
		/// Hides the base property with a typed cast; an application instance of another type makes
		/// the cast throw.
		/// </summary>
		protected new ASP.global_asax ApplicationInstance {
			get {
				return (ASP.global_asax) Context.ApplicationInstance;
			}
		}
		#endregion

		protected void Page_Load(object sender, System.EventArgs e)
		{
			string cl = ExternalSessionManagement.CheckAdminLogin(this, "../../PopupTimeOut.aspx");
			ExternalSessionManagement.SetupDialogKeypressEvents(this, "");

			PageCaption = ExternalSessionManagement.GetPortalName(this);

			if (!IsPostBack)
			{
				string szNoteCategory = "";
				string szDocCategory = "";

				// Reads every setting for the portal context, then filters by task and key in code
				// below.
				ConfigSettingAccess readCsAccess = ((AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
				ConfigSettingList csl = readCsAccess.ReadList("EQ(ApplicationCode,\"" + 
									ExternalSessionManagement.GetPortalExtendedContext(this)
									+ "\")", 0);
				foreach (ConfigSetting setting in csl)
				{
					// If several settings share a key, the last one in the list wins. A failing
					// StringValue read is swallowed and leaves the earlier value, or the empty
					// string.
					if (0 == setting.TaskCode.Value.CompareTo("Leads"))
					{
						if (setting.KeyCode.Value.CompareTo("NoteCategory") == 0)
						{
							try
							{
								szNoteCategory = setting.StringValue.Value;
							}		
							catch  (System.Exception) {}
						}
						else if (setting.KeyCode.Value.CompareTo("DocumentCategory") == 0)
						{
							try
							{
								szDocCategory = setting.StringValue.Value;
							}
							catch  (System.Exception) {}

						}
					}
				}

				OptionAccess oa = ((AddressBookMaster)Session["maxAb"]).CreateOptionAccess(Session["loginString"].ToString());
				// A new, unsaved entry is built only so that Note and Document can expose their
				// Category field, which selects the option list to read.
				AbEntry entry = new AbEntry();
				Note note = new Note(entry.Key);
				OptionList l = oa.ReadList(note.Category);
				ExternalSessionManagement.SortOptionList(ref l);

				foreach (Option opt in l)
				{
					cbNoteCategory.Items.Add(new ListItem(opt.DisplayValue, opt.FieldValue));
				}
				try
				{
					// Setting a value that is not among the items throws in ASP.NET. Clearing the
					// selection then lets the dropdown fall back to its first item, for example
					// when no category was ever saved.
					cbNoteCategory.SelectedValue = szNoteCategory;
				}
				catch 
				{
					cbNoteCategory.ClearSelection();
				}
			
				Document doc = new Document(entry.Key);
				l = oa.ReadList(doc.Category);
				ExternalSessionManagement.SortOptionList(ref l);

				foreach (Option opt in l)
				{
					cbDocCategory.Items.Add(new ListItem(opt.DisplayValue, opt.FieldValue));
				}
				try
				{
					cbDocCategory.SelectedValue = szDocCategory;
				}
				catch 
				{
					cbDocCategory.ClearSelection();
				}

				// The type string serves both as the suffix of the config key
				// (KeyFieldListCompany, and so on) and as the selector of the entity built in
				// SetupKeyFieldListList.
				SetupKeyFieldListList(ref cklistKeyFieldListsCompany, ref rowLabelCompany, ref rowListCompany, "Company");
				SetupKeyFieldListList(ref cklistKeyFieldListsCompanyLead, ref rowLabelCompanyLead, ref rowListCompanyLead, "CompanyLead");
				SetupKeyFieldListList(ref cklistKeyFieldListsIndividual, ref rowLabelIndividual, ref rowListIndividual, "Individual");
				SetupKeyFieldListList(ref cklistKeyFieldListsIndividualLead, ref rowLabelIndividualLead, ref rowListIndividualLead, "IndividualLead");
				SetupKeyFieldListList(ref cklistKeyFieldListsContact, ref rowLabelContact, ref rowListContact, "Contact");
				SetupKeyFieldListList(ref cklistKeyFieldListsContactLead, ref rowLabelContactLead, ref rowListContactLead, "ContactLead");

			}
			else
			{
				
			}
		}

		private void SetupKeyFieldListList(ref System.Web.UI.WebControls.CheckBoxList ckb, ref System.Web.UI.WebControls.TableRow rowLabel, ref System.Web.UI.WebControls.TableRow rowList, string sType)
		{

			string szListString = "";
			ConfigSettingAccess csReadAccess = ((AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
			ConfigSettingList csl = csReadAccess.ReadList("AND(EQ(ApplicationCode,\"" + 
										ExternalSessionManagement.GetPortalExtendedContext(this)
										+ "\"),EQ(TaskCode,Leads),EQ(KeyCode,KeyFieldList" + sType + "))");
			if (0 < csl.Count)
			{
				string szSelectedNames = csl[0].StringValue.ToString();
				// Normalises the stored list so that each value is wrapped in commas: " 3, 12 ,"
				// becomes ",3,12,". The check at 248 can then look for ",2," without matching
				// inside ",12,".
				szListString = "," + szSelectedNames.Replace(" ","").Trim(", ".ToCharArray()) + ",";
			}
			else
				szListString = "";

			ckb.Items.Clear();
	
			OptionAccess oAccess = ((AddressBookMaster)Session["maxAb"]).CreateOptionAccess(Session["loginString"].ToString());
			AbEntryAccess abAccess = ((AddressBookMaster)Session["maxAb"]).CreateAbEntryAccess(Session["loginString"].ToString());
			OptionList l = null;

			// The Lead types also contain their base name, so "CompanyLead" takes this branch and
			// the Lead test sets LeadStatus to 1. An unknown type returns after clearing the items
			// without changing row visibility.
			if (0 <= sType.IndexOf("Company"))
			{
				Company entry = new Company();
				entry.LeadStatus.Value = (0 > sType.IndexOf("Lead"))? 0:1;
				l = abAccess.ReadKeyFieldListList(entry);
			}

			else if (0 <= sType.IndexOf("Individual"))
			{
				Individual entry = new Individual();
				entry.LeadStatus.Value = (0 > sType.IndexOf("Lead"))? 0:1;
				l = abAccess.ReadKeyFieldListList(entry);
			}
			else if (0 <= sType.IndexOf("Contact"))
			{
				Contact entry = new Contact();
				entry.LeadStatus.Value = (0 > sType.IndexOf("Lead"))? 0:1;
				l = abAccess.ReadKeyFieldListList(entry);
			}
			else
				return;

			ExternalSessionManagement.SortOptionList(ref l);

			foreach (Option sOpt in l)
			{
				try
				{
					// Options whose key does not convert to a positive integer are left out. An
					// exception skips that option silently instead of aborting the list.
					int nVal = oAccess.KeyFieldListKeyToInt(sOpt.FieldValue);
					if (0 < nVal)
					{
						ListItem li = new ListItem(sOpt.DisplayValue, nVal.ToString());
						li.Selected = (0 <= szListString.IndexOf("," + nVal.ToString() + ","));

						ckb.Items.Add(li);
					}
				}
				catch (System.Exception) {}
			}
	
			// SaveKeyFieldListSetting reads this visibility to decide whether to save, so an empty
			// list is never written back.
			if (0 == ckb.Items.Count)
			{
				rowLabel.Visible = false;
				rowList.Visible = false;
			}
			else
			{
				rowLabel.Visible = true;
				rowList.Visible = true;
			}
		}

		private void SaveKeyFieldListSetting(System.Web.UI.WebControls.CheckBoxList ckb, System.Web.UI.WebControls.TableRow rowLabel, System.Web.UI.WebControls.TableRow rowList, string sType)
		{
			// Both rows must be visible; otherwise the stored setting for this type is left
			// untouched.
			if (false == (rowLabel.Visible && rowList.Visible) )
			{
				return;
			}
			ConfigSettingAccess csAccess = ((AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
			ConfigSettingList csl = csAccess.ReadList("AND(EQ(ApplicationCode,\"" + 
											ExternalSessionManagement.GetPortalExtendedContext(this)
											+ "\"),EQ(TaskCode,Leads),EQ(KeyCode,KeyFieldList" + sType + "))");
			// The setting is replaced rather than updated. Only the first match is deleted, then a
			// new row is inserted.
			if (0 < csl.Count)
				csAccess.Delete(csl[0]);

			string szKeyValues ="";
			foreach (ListItem li in ckb.Items)
			{
				if (li.Selected)
				{
					// With items 3 and 12 checked, the loop builds ",3,12" and the TrimStart
					// yields "3,12". With nothing checked, an empty string is still inserted.
					szKeyValues = szKeyValues + "," + li.Value.ToString();
				}
			}
			szKeyValues = szKeyValues.TrimStart(",".ToCharArray());

			ConfigSetting newSetting = new ConfigSetting();
			newSetting.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
			newSetting.TaskCode.Value = "Leads";
			newSetting.KeyCode.Value = "KeyFieldList" + sType;
			newSetting.SubKeyCode.Value = "";
			newSetting.StringValue.Value = szKeyValues;
			csAccess.Insert(newSetting);
		}

		private void btnCancel_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Closes the dialog from the client through a startup script; nothing is saved.
			Page.RegisterStartupScript("", "<script language=javascript>window.close();</script>");	
			return;
		}

		private void btnOK_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			try
			{
				// These flags turn false once an existing Leads setting for the key is found, so
				// an insert happens only when none exists.
				bool bNewNoteCategory = true;
				bool bNewDocCategory = true;
				ConfigSettingAccess csAccess = ((AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());

				// Get all Note Category and Document
				ConfigSettingList csl = csAccess.ReadList("EQ(ApplicationCode,\"" + 
											ExternalSessionManagement.GetPortalExtendedContext(this)
											+ "\")", 0);

				foreach (ConfigSetting setting in csl)
				{
					if (0 == setting.TaskCode.Value.CompareTo("Leads"))
					{
						if (setting.KeyCode.Value.CompareTo("NoteCategory") == 0)
						{
							// The write happens only when the selection differs. Every duplicate
							// matching setting is compared and updated on its own.
							if (0 != cbNoteCategory.SelectedValue.CompareTo(setting.StringValue.Value))
							{
								setting.StringValue.Value = cbNoteCategory.SelectedValue;
								csAccess.Update(setting);
							}
							bNewNoteCategory = false;
						}
						else if (setting.KeyCode.Value.CompareTo("DocumentCategory") == 0)
						{
							if (0 != cbDocCategory.SelectedValue.CompareTo(setting.StringValue.Value))
							{
								setting.StringValue.Value = cbDocCategory.SelectedValue;
								csAccess.Update(setting);
							}
							bNewDocCategory = false;
						}
					}
				}

				if (bNewNoteCategory)
				{
					ConfigSetting newSetting = new ConfigSetting();
					newSetting.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
					newSetting.TaskCode.Value = "Leads";
					newSetting.KeyCode.Value = "NoteCategory";
					newSetting.SubKeyCode.Value = "";
					newSetting.StringValue.Value = cbNoteCategory.SelectedValue;
					csAccess.Insert(newSetting);
				}
				if (bNewDocCategory)
				{
					ConfigSetting newSetting = new ConfigSetting();
					newSetting.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
					newSetting.TaskCode.Value = "Leads";
					newSetting.KeyCode.Value = "DocumentCategory";
					newSetting.SubKeyCode.Value = "";
					newSetting.StringValue.Value = cbDocCategory.SelectedValue;
					csAccess.Insert(newSetting);
				}

			}
			catch (System.Exception ex)
			{
				// Any failure while saving the categories shows the message and returns. The key
				// field lists are then not saved and the window stays open.
				SessionVars.Alert(this, ex.Message);
				return;
			}

			// These calls run outside the try, so their exceptions are not turned into an alert.
			SaveKeyFieldListSetting(cklistKeyFieldListsCompany, rowLabelCompany, rowListCompany, "Company");

			SaveKeyFieldListSetting(cklistKeyFieldListsCompanyLead, rowLabelCompanyLead, rowListCompanyLead, "CompanyLead");

			SaveKeyFieldListSetting(cklistKeyFieldListsIndividual, rowLabelIndividual, rowListIndividual, "Individual");

			SaveKeyFieldListSetting(cklistKeyFieldListsIndividualLead, rowLabelIndividualLead, rowListIndividualLead, "IndividualLead");

			SaveKeyFieldListSetting(cklistKeyFieldListsContact, rowLabelContact, rowListContact, "Contact");

			SaveKeyFieldListSetting(cklistKeyFieldListsContactLead, rowLabelContactLead, rowListContactLead, "ContactLead");

			// The window closes only after all six key field list settings have been saved.
			Page.RegisterStartupScript("", "<script language=javascript>window.close();</script>");	
		}

		#region Web Form Designer generated code
		/// <summary>
		/// SetInterfaceStrings runs before InitializeComponent and base.OnInit, so the strings and
		/// title are set before the Init event and Page_Load.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// Set Strings
			//
			SetInterfaceStrings();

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
			this.btnOK.Click += new System.Web.UI.ImageClickEventHandler(this.btnOK_Click);
			this.btnCancel.Click += new System.Web.UI.ImageClickEventHandler(this.btnCancel_Click);
		}
		#endregion
	}
}
