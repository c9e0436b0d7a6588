/*
 * Serves an admin page that lists the portal's configuration sections in a grid, lets each be
 * switched on or off, and opens an editor dialog for each. On every request Page_Load takes the
 * string manager from session and applies any on/off command left in the hidden vCommand field by
 * the last postback. It then registers the dialog script functions and calls ReadSettings, which
 * inserts missing default settings and binds the rest to DataGrid1. Binding runs
 * DataGrid1_ItemDataBound for each row; that handler adds the titles, the editor click handlers
 * and a toggle image whose click writes the next command into vCommand.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using RenvaZa;
			
namespace Valraria.External.Admin
{
	/// <summary>
	/// Summary description for ConfigMgr.
	/// </summary>
	public partial class ConfigMgr : Page , System.Web.SessionState.IRequiresSessionState
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.HtmlControls.HtmlInputHidden vCommand;
		protected System.Web.UI.WebControls.ImageButton btnBack1;
		protected System.Web.UI.HtmlControls.HtmlImage imgViewPortal;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TableCell MenuCell;
		protected System.Web.UI.WebControls.TableCell tcHeader;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Table Table2;
		protected System.Web.UI.WebControls.TableCell ContentCell;
		protected System.Web.UI.WebControls.TableRow MainRow;
		protected System.Web.UI.WebControls.Table MainTable;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		/// <summary>
		/// Assigned at the start of Page_Load from session. ReadSettings and
		/// DataGrid1_ItemDataBound both use it, and ItemDataBound runs inside DataBind, so it must
		/// be set before ReadSettings is called.
		/// </summary>
		private StrResourceMgr m_StrMgr;
		protected System.Web.UI.WebControls.Table Table1;

		/// <summary>
		/// Both strings are empty until Page_Load fills them on each request.
		/// </summary>
		public string	LogoImage			= "";
		public string	PageCaption			= "";

		#region WebFormDesigner Support Routines

		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);

			// These handlers are attached after base.OnInit, before the Load event fires, so
			// Page_Load runs on first loads and on postbacks alike.
			DataGrid1.ItemDataBound +=new DataGridItemEventHandler(DataGrid1_ItemDataBound);
			btnBack1.Click +=new ImageClickEventHandler(btnBack1_Click);
			this.Load +=new EventHandler(Page_Load);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{	
		}

		#endregion

		protected void Page_Load(object sender, EventArgs e)
		{
			// Get the string resource manager we previously stored in the 
			// session - we're stuck with using session to store this
			m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];

			// Make sure the user has logged in with administrator name and password,
			// if not, redirect back to the login page.
			ExternalSessionManagement.CheckAdminLogin(this, "default.aspx");

			// Generate page title
			pageTitle.InnerText = ExternalSessionManagement.GetPortalName(this) + " Administrator - " + 
								  Server.HtmlDecode(m_StrMgr.GetString(-1,"GEN_TITLE_CONFMGR"));

			// Get initial text for this page
			tcHeader.Text	= m_StrMgr.GetString(-1,"GEN_TITLE_CONFMGR");
			// Only grid columns 0 and 6 take their headers from the resource strings here.
			DataGrid1.Columns[0].HeaderText = m_StrMgr.GetString(-1,"GEN_COLHEADER_SECTION");
			DataGrid1.Columns[6].HeaderText = m_StrMgr.GetString(-1,"GEN_COL_HEADER_VISIBLE");

			PageCaption = ExternalSessionManagement.GetPortalName(this);
			// The button image is chosen from the portal name, not the portal context code. For
			// example, the name "Partner Portal" upper-cases to "PARTNER PORTAL" and gets the
			// partner-site image; any other name gets the customer-site image.
			imgViewPortal.Src = (PageCaption.ToUpper().StartsWith("PARTNER")) ? "images/btnViewPartnerSite.gif" : "images/btnViewCustomerSite.gif";

			// vCommand holds one letter for the state followed by a section key code, as written
			// by the toggle images' onclick. For example, "TNews" has length 5, which gives bOn
			// true and sSection "News". Any first letter other than 'T' turns the section off.
			if(2 < vCommand.Value.Length)
			{
				bool bOn = vCommand.Value.StartsWith("T");
				string sSection = vCommand.Value.Substring(1, vCommand.Value.Length - 1);

				// This runs before ReadSettings, so the grid built later in this request already
				// shows the new state.
				SetSectionVisibility(sSection, bOn);
			}

			// Clearing the field means the same command is not applied again on the next postback.
			vCommand.Value = "";

			// Both session entries are reset each time this page loads.
			Session["adminCurrentOppUdfTypeIds"]	= null;
			Session["adminCurrentCsCaseUdfTypeIds"] = null;

			// The names registered here must match the onClick strings written per row in
			// DataGrid1_ItemDataBound.
			RegisterEditorPage("showLinksEditor", "LinksDialog.aspx", 650, 475);
			RegisterEditorPage("showQInfoEditor", "QInfoDialog.aspx", 650, 475);

			RegisterEditorPage("showEventsEditor", "EventsAdmin.aspx");
			RegisterEditorPage("showLeadsEditor", "LeadsAdmin.aspx");
			RegisterEditorPage("showNewsEditor", "NewsAdmin.aspx");
			RegisterEditorPage("showOpportunitiesEditor", "OppsAdmin.aspx");
			RegisterEditorPage("showCustomerServiceEditor", "CSCasesAdmin.aspx");
			RegisterEditorPage("showKnowledgeBaseEditor", "KBaseAdmin.aspx");
			RegisterEditorPage("showForgottenCredentialsEditor", "FCredentialsAdmin.aspx");
			RegisterEditorPage("showHelpEditor", "HelpAdmin.aspx");
			RegisterEditorPage("showPersonalizationEditor", "PersonalizationAdmin.aspx");
            RegisterEditorPage("showPortalGenEditor", "PortalGenAdmin.aspx");

			ReadSettings();
			LogoImage = GetLogoImage();
		}

		private void RegisterEditorPage(string sFunctionName, string sTargetPage)
		{
			// Uses a default dialog size of 650 by 585 pixels.
			this.RegisterEditorPage(sFunctionName, sTargetPage, 650, 585);
		}

		private void RegisterEditorPage(string sFunctionName, string sTargetPage, int iDialogWidth, int iDialogHeight)
		{
			// Builds a client function that opens the target page from the Dialogs folder in a
			// modal dialog of the given size. After the dialog closes, the function submits the
			// first form, so the page reloads with any edits made there.
			string sScriptText = "<script language=JavaScript>function " + sFunctionName + "(){";
			sScriptText += "window.showModalDialog(\"" + 
				ExternalSessionManagement.GetFullPageUrl(
					this, 
					"/Dialogs/" + sTargetPage) + 
					"\",window," + 
					"\"edge: Raised;help:no;resizable:no; status:yes; scroll:auto; caption:'WooHoo'; dialogWidth:" + iDialogWidth + "px; dialogHeight:" + iDialogHeight + "px; \" );";
			sScriptText += "document.forms[0].submit();}</script>";
			
			// The function name is also the script key, and a script block is emitted once for
			// each key.
			this.RegisterClientScriptBlock(sFunctionName, sScriptText);
		}

		private void ReadSettings() 
		{

			// The access object is created from this session's login on every request, first
			// load and postback alike.
			ConfigSettingAccess oAcc = ((AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
			
			// Only settings for this portal's extended context with TaskCode "Sections" are read.
			string sWhereClause = "AND(EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this) + "\")," +
								  	  "EQ(TaskCode,\"Sections\"))";
			ConfigSettingList  	  settingList = oAcc.ReadList(sWhereClause, 0);

			// Inserts a default "On" setting for each expected section that has no row yet.
			InitializeSettings(oAcc, settingList);

			// reread after potential inserts
			settingList = oAcc.ReadList(sWhereClause, 0);

			string   		opt        = m_StrMgr.GetString(-1,"GEN_TXT_OPTIONS");
			string 		    sOptions   = opt;
			DataTable 		dt         = new DataTable("Options");
			// The columns are filled in this order: friendly name (SubKeyCode), the localized
			// options text, the key code, the On/Off value, and an always-empty URL.
			DataColumn[]    dataColumn = new DataColumn[]
			{
				new DataColumn("Module"),
				new DataColumn("Options"),
				new DataColumn("ID"),
				new DataColumn("ItemValue"),
				new DataColumn("URL")
			};

			dt.Columns.AddRange(dataColumn);
			SortedList sortedSettings = new SortedList();
			// The SortedList orders sections by their SubKeyCode display name using the default
			// comparer. Each SubKeyCode must be unique, because Add throws on a duplicate key.
			foreach(ConfigSetting setting in settingList) {sortedSettings.Add(setting.SubKeyCode.Value, setting);}

			// The same list object is cleared and refilled so that the loop below walks the
			// settings in sorted order.
			settingList.Clear();

			foreach(ConfigSetting setting in sortedSettings.Values) {settingList.Add(setting);}

			bool bIsPartner            = 0 == ExternalSessionManagement.GetPortalContext(this).CompareTo("MA_PARTNER");
			bool bForgetPwdIsConfigured = IsForgottenCredentialsDefined(oAcc);

 			foreach ( ConfigSetting oCurrent in settingList ) 
			{
				ConfigSetting setting = oCurrent;

				// Settings with the key "Profile" are deleted from storage and never shown.
				if (0 == setting.KeyCode.Value.CompareTo("Profile")) 
				{
					oAcc.Delete(setting);
					continue;
				}

                // A Leads setting whose SubKeyCode is still "Leads" is deleted and inserted again
                // with SubKeyCode "Address Book", keeping its other fields. This runs before the
                // partner check, so it happens on customer portals too.
                if (0 == setting.KeyCode.Value.CompareTo("Leads") && 0 == setting.SubKeyCode.Value.CompareTo("Leads"))
                {
                    string sApp = setting.ApplicationCode.Value;
                    string sTask = setting.TaskCode.Value;
                    string sKey = setting.KeyCode.Value;
                    string sSub = GetSectionFriendly(setting.KeyCode.Value);
                    string sVal = setting.StringValue.Value;

                    oAcc.Delete(setting);
                    setting = new ConfigSetting();
                    setting.ApplicationCode.Value = sApp;
                    setting.TaskCode.Value = sTask;
                    setting.KeyCode.Value = sKey;
                    setting.SubKeyCode.Value = sSub;
                    setting.StringValue.Value = sVal;
                    oAcc.Insert(setting);
                }

				// Outside the partner portal, Leads and Opportunities stay in storage but get no
				// grid row.
				if (!bIsPartner && (setting.KeyCode.Value.CompareTo("Leads") == 0 || 0 == setting.KeyCode.Value.CompareTo("Opportunities")))
					continue;
				
				DataRow    dr;

				dr = dt.NewRow();
				dr = dt.NewRow();
				dr[0] = setting.SubKeyCode.Value;
				dr[1] = sOptions;
				dr[2] = setting.KeyCode.Value;
				// For ForgottenCredentials the shown value comes from whether its three email
				// settings are filled, not from the stored StringValue.
				if (0 == setting.KeyCode.Value.CompareTo("ForgottenCredentials"))
				{
					dr[3] = (bForgetPwdIsConfigured) ? "On" : "Off";
				}
				else
				{
					dr[3] = setting.StringValue.Value;
				}
				dr[4] = "";

				dt.Rows.Add( dr );
			}

			DataGrid1.DataSource = dt;
			DataGrid1.DataBind();
		}

		private string GetLogoImage()
		{
			string sURL = "";

			// The result is an empty string for any context other than the two known ones.
			string sPortalContext = ExternalSessionManagement.GetPortalContext(this);
			if (0 == sPortalContext.CompareTo("MA_PARTNER"))
				sURL = "Images/loginadmin_logodefault_partner.gif";
			else if (0 == sPortalContext.CompareTo("MA_CUSTOMER"))
				sURL = "Images/loginadmin_logodefault_customer.gif";
			return sURL;
		}

        private bool IsKeyCodeInList(ConfigSettingList oList, string sKeyCode)
		{
			bool bFound = false;
			foreach (ConfigSetting setting in oList)
			{
				// The match ignores case because both sides are upper-cased. The scan stops at the
				// first hit and returns false for an empty list.
				if (0 == setting.KeyCode.Value.ToUpper().CompareTo(sKeyCode.ToUpper()))
				{
					bFound = true;
					break;
				}
			}
			return bFound;
		}

		private void AddSectionSettingIfMissing(ConfigSettingAccess oAcc, ConfigSettingList oList, string sKeyCode, bool bDefault)
		{
			// The display name becomes the SubKeyCode. For example, "QuickInfo" is stored as
			// "Quick Info".
			string sSubKeyCode = GetSectionFriendly(sKeyCode);

			if (!IsKeyCodeInList(oList, sKeyCode))
			{
				ConfigSetting oConfigSetting	= new ConfigSetting();
				oConfigSetting.ApplicationCode.Value	= ExternalSessionManagement.GetPortalExtendedContext(this);
				oConfigSetting.TaskCode.Value			= "Sections";
				oConfigSetting.KeyCode.Value			= sKeyCode;
				oConfigSetting.SubKeyCode.Value			= sSubKeyCode;
				oConfigSetting.StringValue.Value		= (bDefault) ? "On" : "Off";

				// Only storage is changed and oList is left as it was, which is why ReadSettings
				// reads the list again afterwards.
				oAcc.Insert(oConfigSetting);
			}
		}

		private bool IsForgottenCredentialsDefined(ConfigSettingAccess oAcc)
		{
			bool bFromIsPreped			= false;
			bool bSubjectIsPreped		= false;
			bool bTextIsPreped			= false;

			string sWhereClause = "AND(EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this) + "\"), EQ(TaskCode,ForgottenCredentials))";
			ConfigSettingList settingList = oAcc.ReadList(sWhereClause, 0);
			// If a key appears more than once, the last row read decides its flag. A key with no
			// row leaves its flag false.
			foreach (ConfigSetting setting in settingList)
			{
				if (0 == setting.KeyCode.Value.CompareTo("EmailFrom"))
				{
					bFromIsPreped = 0 < setting.StringValue.Value.Length;
				}
				if (0 == setting.KeyCode.Value.CompareTo("EmailSubject"))
				{
					bSubjectIsPreped = 0 < setting.StringValue.Value.Length;
				}
				if (0 == setting.KeyCode.Value.CompareTo("EmailText"))
				{
					bTextIsPreped = 0 < setting.StringValue.Value.Length;
				}
			}
			// The result is true only when EmailFrom, EmailSubject and EmailText are all present
			// and non-empty.
			return (bFromIsPreped	&& 
							bSubjectIsPreped	&& 
							bTextIsPreped);
		}

		/// <summary>
		/// Ten sections are expected on every portal. The partner portal also expects Opportunities
		/// and Leads. Every default is "On".
		/// </summary>
		private void InitializeSettings(ConfigSettingAccess oAcc, ConfigSettingList oList)
		{
			AddSectionSettingIfMissing(oAcc, oList, "News", true);
			AddSectionSettingIfMissing(oAcc, oList, "CustomerService", true);
			AddSectionSettingIfMissing(oAcc, oList, "QuickInfo", true);
			AddSectionSettingIfMissing(oAcc, oList, "Events", true);
			AddSectionSettingIfMissing(oAcc, oList, "Links", true);
			AddSectionSettingIfMissing(oAcc, oList, "KnowledgeBase", true);
			AddSectionSettingIfMissing(oAcc, oList, "Help", true);
			AddSectionSettingIfMissing(oAcc, oList, "Personalization", true);
			AddSectionSettingIfMissing(oAcc, oList, "ForgottenCredentials", true);
			AddSectionSettingIfMissing(oAcc, oList, "GeneralSettings", true);

			bool bIsPartner = 0 == ExternalSessionManagement.GetPortalContext(this).CompareTo("MA_PARTNER");
			if (bIsPartner)
			{
				AddSectionSettingIfMissing(oAcc, oList, "Opportunities", true);
				AddSectionSettingIfMissing(oAcc, oList, "Leads", true);
			}
		}

		/// <summary>
		/// Maps a section key code to its display name. Unlisted keys come back unchanged; for
		/// example, "Events" becomes "Calendar of Events", while "News" stays "News".
		/// </summary>
		private string GetSectionFriendly(string sSection) 
		{ 
			string sFriendly = sSection;
			if (0 == sSection.CompareTo("CustomerService"))      sFriendly = "Customer Service";
			else if (0 == sSection.CompareTo("QuickInfo"))         sFriendly = "Quick Info";
			else if (0 == sSection.CompareTo("Events"))            sFriendly = "Calendar of Events";
			else if (0 == sSection.CompareTo("KnowledgeBase"))     sFriendly = "Knowledge Base";
			else if (0 == sSection.CompareTo("ForgottenCredentials"))     sFriendly = "Forgotten Credentials Recovery";
			else if (0 == sSection.CompareTo("GeneralSettings"))     sFriendly = "General Settings";
			else if (0 == sSection.CompareTo("Leads"))				sFriendly = "Address Book";
			
			return sFriendly;
		}

		private void SetSectionVisibility(string sSection, bool bOn)
		{
			string sSubKeyCode = GetSectionFriendly(sSection);
			// Unlisted names map to themselves, so this return is taken only when sSection is
			// empty.
			if (0 == sSubKeyCode.Length)
				return;

			try
			{
				bool bShouldInsert = true;

				ConfigSettingAccess oAcc = ((AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
				// This reads every setting for the application, not only Sections, so the loop
				// filters on TaskCode itself.
				ConfigSettingList settingList = oAcc.ReadList("EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this) + "\")", 0);

				foreach (ConfigSetting setting in settingList)
				{
					if (0 == setting.TaskCode.Value.CompareTo("Sections"))
					{
						if (setting.KeyCode.Value.CompareTo(sSection) == 0)
						{
							// The setting is written only when the stored state differs. For
							// example, stored "Off" with bOn true compares true with false, so it
							// is updated to "On".
							if (bOn != (setting.StringValue.Value.CompareTo("On") == 0))
							{
								setting.StringValue.Value = (bOn) ? "On" : "Off";
								oAcc.Update(setting);
							}
							// Any matching row prevents the insert, whether or not it was updated.
							bShouldInsert = false;
						}
					}
				}
				// If the section has no row yet, it is created with the requested state.
				if (bShouldInsert)
				{
					ConfigSetting oConfigSetting	= new ConfigSetting();

					oConfigSetting.ApplicationCode.Value	= ExternalSessionManagement.GetPortalExtendedContext(this);
					oConfigSetting.TaskCode.Value			= "Sections";
					oConfigSetting.KeyCode.Value			= sSection;
					oConfigSetting.SubKeyCode.Value			= sSubKeyCode;
					oConfigSetting.StringValue.Value		= (bOn) ? "On" : "Off";

					oAcc.Insert(oConfigSetting);
				}
			}
			catch (Exception) {}
		}

		private void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			// Only data rows are handled; header, separator and footer rows are left as they are.
			if (e.Item.ItemType != ListItemType.Header &&
				e.Item.ItemType != ListItemType.Separator &&
				e.Item.ItemType != ListItemType.Footer)
			{
				// Following the grid's column layout, cell 4 holds the section key code and cell 5
				// its On/Off value.
				string sKeyCode = ((TableCell)e.Item.Controls[4]).Text;
				string sType = ((TableCell)e.Item.Controls[4]).GetType().ToString();
				if (sKeyCode == "7")
				{
					((TableCell)e.Item.Controls[6]).Style.Add("display", "none");
				}

				int iCurrentPage	= DataGrid1.CurrentPageIndex;
				// The row id counts across pages. For example, page index 1 with PageSize 10 and
				// item index 3 gives "DocRow13".
				int rowkey			= (iCurrentPage * DataGrid1.PageSize) + e.Item.ItemIndex;
				TableRow tRow		= e.Item;

				tRow.Attributes.Add("ID", "DocRow" + rowkey);
				tRow.Attributes.Add("bgcolor", "white");
				
				Trace.Write("Rowkey(" + rowkey + ") = " + sKeyCode); 

				// Set text for this column
				if (sKeyCode.CompareTo("Links") == 0)
				{
					tRow.Cells[0].Text = m_StrMgr.GetString(-1,"GEN_ADMIN_LINKS_INNER_TITLE");
					tRow.Cells[2].Attributes.Add("onClick", "showLinksEditor();");
					tRow.Cells[2].Style.Add("Cursor", "Hand");
				}
				else if (sKeyCode.CompareTo("QuickInfo") == 0)
				{
					tRow.Cells[0].Text = m_StrMgr.GetString(-1,"GEN_ADMIN_QUICKINFO_INNER_TITLE");
					tRow.Cells[2].Attributes.Add("onClick", "showQInfoEditor();");
					tRow.Cells[2].Style.Add("Cursor", "Hand");
				}
				else if (sKeyCode.CompareTo("Events") == 0)
				{
					tRow.Cells[0].Text = m_StrMgr.GetString(-1,"GEN_ADMIN_EVENT_INNER_TITLE");
					tRow.Cells[2].Attributes.Add("onClick", "showEventsEditor();");
					tRow.Cells[2].Style.Add("Cursor", "Hand");
				}
				else if (sKeyCode.CompareTo("Leads") == 0)
				{
					tRow.Cells[0].Text = m_StrMgr.GetString(-1,"GEN_ADMIN_AB_INNER_TEXT");
					tRow.Cells[2].Attributes.Add("onClick", "showLeadsEditor();");
					tRow.Cells[2].Style.Add("Cursor", "Hand");
				}
				else if (sKeyCode.CompareTo("News") == 0)
				{
					tRow.Cells[0].Text = m_StrMgr.GetString(-1,"GEN_ADMIN_NEWS_INNER_TITLE");
					tRow.Cells[2].Attributes.Add("onClick", "showNewsEditor();");
					tRow.Cells[2].Style.Add("Cursor", "Hand");
				}
				else if (sKeyCode.CompareTo("Opportunities") == 0)
				{
					tRow.Cells[0].Text = m_StrMgr.GetString(-1,"GEN_ADMIN_OPP_INNER_TITLE");
					tRow.Cells[2].Attributes.Add("onClick", "showOpportunitiesEditor();");
					tRow.Cells[2].Style.Add("Cursor", "Hand");
				}
				else if (sKeyCode.CompareTo("CustomerService") == 0)
				{
					tRow.Cells[0].Text = m_StrMgr.GetString(-1,"GEN_ADMIN_CS_DIALOG_INNER_TITLE");
					tRow.Cells[2].Attributes.Add("onClick", "showCustomerServiceEditor();");
					tRow.Cells[2].Style.Add("Cursor", "Hand");
				}
				else if (sKeyCode.CompareTo("KnowledgeBase") == 0)
				{
					tRow.Cells[0].Text	 = m_StrMgr.GetString(-1,"GEN_ADMIN_KB_INNER_TITLE");
					// The Knowledge Base row gets a title but no editor click handler, and its
					// options text is cleared.
					tRow.Cells[2].Text = "";
				}
				else if (sKeyCode.CompareTo("ForgottenCredentials") == 0)
				{
					tRow.Cells[0].Text	 = m_StrMgr.GetString(-1,"GEN_ADMIN_FORGET_INNER_TITLE");
					tRow.Cells[2].Attributes.Add("onClick", "showForgottenCredentialsEditor();");
					tRow.Cells[2].Style.Add("Cursor", "Hand");
				}
				else if (sKeyCode.CompareTo("Help") == 0)
				{
					tRow.Cells[0].Text	 = m_StrMgr.GetString(-1,"GEN_ADMIN_HELP_INNER_TITLE");
					tRow.Cells[2].Attributes.Add("onClick", "showHelpEditor();");
					tRow.Cells[2].Style.Add("Cursor", "Hand");
				}
				else if (sKeyCode.CompareTo("Personalization") == 0)
				{
					tRow.Cells[0].Text = m_StrMgr.GetString(-1,"GEN_PERSONALIZE_DIALOG_TITLE");
					tRow.Cells[2].Attributes.Add("onClick", "showPersonalizationEditor();");
					tRow.Cells[2].Style.Add("Cursor", "Hand");
				}
				else if (sKeyCode.CompareTo("GeneralSettings") == 0)
				{
					tRow.Cells[0].Text = m_StrMgr.GetString(-1,"GEN_ADMIN_GEN_SETTING_INNER_TITLE");
					tRow.Cells[2].Attributes.Add("onClick", "showPortalGenEditor();");
					tRow.Cells[2].Style.Add("Cursor", "Hand");
				}
				else
				{
					// Any unrecognized key gets a tooltip from the resource strings instead of an
					// editor handler.
					tRow.Cells[0].Text	 = m_StrMgr.GetString(-1,"");
					tRow.Cells[2].ToolTip = m_StrMgr.GetString(-1,"MSG_NotImplementedForBetaToolTip");
					tRow.Cells[2].Style.Add("Cursor", "Hand");
				}

				// Image Button Attributes
				ImageButton imgVisible = (ImageButton) e.Item.FindControl("imgVisible");

				// When the section is On, the toggle's click stores 'F' plus the key in vCommand,
				// and the resulting postback turns it off. When it is Off, the click stores 'T'
				// plus the key.
				if (((TableCell)e.Item.Controls[5]).Text.CompareTo("On") == 0)
				{
					imgVisible.ImageUrl = "Images/checkOn.gif";

					if (sKeyCode.CompareTo("ForgottenCredentials") == 0)
					{
						// Forgotten Credentials and General Settings have no visibility toggle in
						// either state.
						imgVisible.Visible = false;
					}
					else if (sKeyCode.CompareTo("GeneralSettings") == 0)
					{
						imgVisible.Visible = false;
					}
					else
					{
						imgVisible.Attributes.Add("onclick", "document.getElementById('vCommand').value='F" + sKeyCode + "';");
					}
				}
				else
				{
					imgVisible.ImageUrl = "Images/checkOff.gif";
					
					if (sKeyCode.CompareTo("ForgottenCredentials") == 0)
					{
						imgVisible.Visible = false;
					}
					else if (sKeyCode.CompareTo("GeneralSettings") == 0)
					{
						imgVisible.Visible = false;
					}
					else
					{
						imgVisible.Attributes.Add("onclick", "document.getElementById('vCommand').value = 'T" + sKeyCode + "';");
					}
				}
			}
		}

		private void btnBack1_Click(object sender, ImageClickEventArgs e)
		{
			// Response.Redirect ends the current response, so nothing after this runs for the
			// request.
			Response.Redirect("AdminMain.aspx");
		}
	}
}
