using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using RenvaZa;
using System.Resources;

namespace Valraria.Employee.Dialogs.Preferences
{
	/// <summary>
	/// Dialog page for a signed-in user's personal settings. It renders the current values on first
	/// load and writes them back on Save. Either button closes the window and reports the result
	/// through window.returnValue.
	/// </summary>
	public class Preferences : System.Web.UI.Page, IRequiresSessionState
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.WebControls.Panel panelExpiredSession;
		protected System.Web.UI.WebControls.TableCell tcPref;
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.WebControls.Label lblDispUsersByGroups;
		protected System.Web.UI.WebControls.CheckBox cbDispUsersByGroups;
		protected System.Web.UI.WebControls.CheckBoxList cbListGroup1;
		protected System.Web.UI.WebControls.CheckBoxList cbListGroup2;
		protected System.Web.UI.HtmlControls.HtmlTable table2;
		protected System.Web.UI.WebControls.Button btnPassword;
		protected System.Web.UI.WebControls.Button btnSave;
		protected System.Web.UI.WebControls.Button btnCancelSave;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		protected System.Web.Profile.DefaultProfile Profile 
		{
			get 
			{
				return (System.Web.Profile.DefaultProfile)this.Context.Profile;
			}
		}

		protected ASP.global_asax ApplicationInstance 
		{
			get 
			{
				return (ASP.global_asax) this.Context.ApplicationInstance;
			}
		}

		private string LoginString;
		private AddressBookMaster abMaster;
		private AbEntryAccess abAccess;
		private User currentUser;
		private ConfigSettingAccess cfgAccess;
		private StrResourceMgr m_StrResMgr;
		protected string interfaceStringDialogTitle = "";
		protected string interfaceStringSessionTimeout = "";
		protected string interfaceStringSessionExpired = "";
		protected string interfaceStringExpireReason = "";

		/** -------------------------------------------------------------------------
		 * SetInterfaceStrings()
		 * Gets the locale sensitive strings at the interface level for this page from the 
		 * string resource manager.
		 * */
		private void SetInterfaceStrings()
		{
			// Relies on the string resource manager already being in session. This runs from
			// OnInit, before the login check in Page_Load, so a timed-out session can fail here
			// first.
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
			interfaceStringSessionTimeout = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_TIME_OUT");
			interfaceStringSessionExpired = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED");
			interfaceStringExpireReason = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED_REASON");

			btnPassword.Text = m_StrResMgr.GetString(-1, "GEN_PREF_PSWD");
			btnSave.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_SAVE");
			btnCancelSave.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

			pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_PREF_PERSONAL");
			tcPref.Text = m_StrResMgr.GetString(-1, "GEN_PREF_TAB");

		}

		/// <summary>
		/// A failed login check returns early and leaves abMaster, abAccess and currentUser unset.
		/// Because of that, btnSave_Click repeats its own session check before using them.
		/// </summary>
		protected void Page_Load(object sender, EventArgs e)
		{
	
			try
			{
				// Login check, if session times out then an exception occur.  
				// In this case show information to tell user session timed out and session is expired.
				LoginString =  UserAccess.CheckLogin(this);  
			}
			catch
			{
				this.panelExpiredSession.Visible = true;
				return;
			}

			currentUser = (User)Session["loggedInUser"];
			abMaster  = (AddressBookMaster)Session["maxAb"];
			LoginString = Session["loginString"].ToString();
			abAccess = abMaster.CreateAbEntryAccess((string)LoginString);
			
			// The button is only used client-side. Returning the script result lets
			// ChangePassword() cancel the postback.
			btnPassword.Attributes.Add("onclick", "return ChangePassword()");

			// Widgets are built only on the first request. Save reads the posted values straight
			// from Request by control name, so the rows do not need to be rebuilt on postback.
			if (!IsPostBack)
			{
				DisplayPreferences();
			}
		}

		/// <summary>
		/// Builds one table row per preference. The name given to each Create* call is the form
		/// field that btnSave_Click reads back, so a name must change in both places together. If
		/// any step throws, the rows added so far stay and the error text is shown in an alert.
		/// </summary>
		private void DisplayPreferences()
		{
			try
			{
				// Create preference object 
				Valraria.Employee.Preferences preference = new Valraria.Employee.Preferences(this);
				// Data loading.
				preference.Load(abMaster, LoginString, currentUser, true);

				// I don't want to use java script to separate from the individual preference widget
				// from hardcode html in asp page, I would rather see java script creates a html table
				// and we take it instead even though it may be extra work for the java script person.
				//
				// Hence it will be easier to put html, scripts in the code behind file..
				// probably we have to move away from the Javascript at some point.
				Preference maxRecPref = new Preference(PreferenceType.User, 
													   PreferenceChoiceType.DropDownWithText
													   );
				maxRecPref.LabelText =  m_StrResMgr.GetString(-1, "GEN_PREF_MAX_RETURN");
				// A missing setting shows 500. Only 100, 500, 1000 and 2000 are offered.
				if (preference.GetSetting("MaximumRecordsReturned") == null)
				{
					maxRecPref.SetDefaultValue("500");
				}
				else
				{
					maxRecPref.SetDefaultValue(preference.GetSetting("MaximumRecordsReturned").StringValue.Value);
				}

				maxRecPref.AddChoice("100", "100");
				maxRecPref.AddChoice("500", "500");
				maxRecPref.AddChoice("1000", "1000");
				maxRecPref.AddChoice("2000", "2000");
				TableRow row;
				row = maxRecPref.CreateRowWithLabel();
				// Add the additional widget to the end of the current table cell
				row.Cells[1].Controls.Add(maxRecPref.CreateDropDown("maxRecToRead"));
				this.Table1.Rows.Add(row);


				// -- Create the radio button field for default value need to display "Blank udfs"
				string strTrue = m_StrResMgr.GetString(-1, "GEN_PREF_OPTION_YES");
				string strFalse = m_StrResMgr.GetString(-1, "GEN_PREF_OPTION_NO");

				Preference blankUdfsData = new Preference(PreferenceType.User, 
														  PreferenceChoiceType.BooleanRadioButton, 
														  PreferenceBooleanType.YesNo
														  );

				blankUdfsData.LabelText = m_StrResMgr.GetString(-1, "GEN_PREF_DISP_BLANK_UDF");
				// The stored value is the posted radio value itself. Save treats exactly "Yes" as
				// true.
				if (preference.GetSetting("DisplayBlankUDFs") == null)
				{
					blankUdfsData.SetDefaultValue("No");
				}
				else
				{
					blankUdfsData.SetDefaultValue(preference.GetSetting("DisplayBlankUDFs").StringValue.Value);
				}
				row = blankUdfsData.CreateRowWithLabel();
				// Add the additional widget to the end of the current table cell
				row.Cells[1].Controls.Add(blankUdfsData.CreateRadioButtons("displayBlankUDFs", true, strTrue, strFalse));
				this.Table1.Rows.Add(row);

				// -- Create the  radio button field for default value need to display  module tabs
				Preference moduleTabs = new Preference(PreferenceType.User, 
													   PreferenceChoiceType.BooleanRadioButton, 
													   PreferenceBooleanType.YesNo
													   );

				moduleTabs.LabelText = m_StrResMgr.GetString(-1, "GEN_PREF_SHOW_MODULE_TAB");
				// This setting is stored as an integer. The radio values are "1" and "0", the
				// display defaults to "1", and Save writes 1 only when "1" is posted.
				if (preference.GetSetting("HIDE_ICONBAR_COMPONENT_TABS") == null)
				{
					moduleTabs.SetDefaultValue("1");
				}
				else
				{
					moduleTabs.SetDefaultValue(preference.GetSetting("HIDE_ICONBAR_COMPONENT_TABS").IntegerValue.Value.ToString());
				}
				row = moduleTabs.CreateRowWithLabel();
				// Add the additional widget to the end of the current table cell
				row.Cells[1].Controls.Add(moduleTabs.CreateRadioButtons("displayModuleTabs", false, strTrue, strFalse));
				this.Table1.Rows.Add(row);

				// -- Create the radio button field for default value need to search in multiple
				Preference  searchAllMultiData= new Preference(PreferenceType.User, 
															   PreferenceChoiceType.BooleanRadioButton, 
															   PreferenceBooleanType.YesNo
															   );

				searchAllMultiData.LabelText = m_StrResMgr.GetString(-1, "GEN_PREF_ALLOW_MULTI_SEL");
				if (preference.GetSetting("SearchAllMulti") == null)
				{
					searchAllMultiData.SetDefaultValue("No");
				}
				else
				{
					searchAllMultiData.SetDefaultValue(preference.GetSetting("SearchAllMulti").StringValue.Value);
				}
				row = searchAllMultiData.CreateRowWithLabel();
				row.Cells[1].Controls.Add(searchAllMultiData.CreateRadioButtons("searchAllMulti", true, strTrue, strFalse));
				this.Table1.Rows.Add(row);

				// -----------------------  Create the radio button field for default view value: to ask update default view list or not
				Preference yesNoData = new Preference(PreferenceType.User, 
													  PreferenceChoiceType.Checkbox
													  );

				yesNoData.LabelText = m_StrResMgr.GetString(-1, "GEN_PREF_ASK_AB_WHEN_START");
				// The box is checked when no default startup view exists. Save makes it exist when
				// the box is left unchecked, so the next display shows it unchecked.
				if (abAccess.DefaultStartupViewExists() == false)
				{
					yesNoData.SetDefaultValue("YES");
				}
				else
				{
					yesNoData.SetDefaultValue("NO");
				}
				row = yesNoData.CreateRowWithLabel();
				row.Cells[1].Controls.Add(yesNoData.CreateCheckBox("askAddressBookStartupListToView"));
				this.Table1.Rows.Add(row);

				//--------------------------------------  Create the checkbox for check AB size at startup or not, this field available only for SQL dtatabase.

				if (abMaster.GetDatabaseType((string)LoginString) == DatabaseType.MSSQL)
				{

					Preference chkABSizeData = new Preference(PreferenceType.Global, 
															  PreferenceChoiceType.Checkbox
															  );

					chkABSizeData.LabelText = m_StrResMgr.GetString(-1, "GEN_PREF_CHECK_ABSIZE_ON_LOGIN");
					// The empty first argument reads the setting at the global scope, matching
					// PreferenceType.Global and the matching SetSetting in Save. A missing value
					// counts as YES, and a stored 1 means YES.
					if (preference.GetSetting("", "CheckDBSizeOnLogin") == null)
					{
						chkABSizeData.SetDefaultValue("YES");
					}
					else
					{
						chkABSizeData.SetDefaultValue(preference.GetSetting("", "CheckDBSizeOnLogin").IntegerValue.Value == 1 ? "YES" : "NO");
					}
					row = chkABSizeData.CreateRowWithLabel();
					row.Cells[1].Controls.Add(chkABSizeData.CreateCheckBox("checkABSizeOnLogin"));
					this.Table1.Rows.Add(row);
				}

				//-----------------------------------
				//Dislpay users by groups checkbox and checkbox list group
				lblDispUsersByGroups.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DISPUSERSBYGROUPS") + ":";
	
				// The item values 0 to 5 and their positions in the two lists must stay as they
				// are. Display and Save both address the items by index, for example
				// cbListGroup1.Items[1] is disabled users, so reordering items would swap saved
				// settings.
				cbListGroup1.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_GRP_ALLUSERS"), "0"));
				cbListGroup1.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_GRP_DISABLEDUSERS"), "1"));
				cbListGroup1.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_GRP_DEPARTMENTS"), "2"));
				cbListGroup1.CellSpacing = 5;
				cbListGroup2.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_GRP_DIVISIONS"), "3"));
				cbListGroup2.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_GRP_SECURITYGROUPS"), "4"));
				cbListGroup2.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_GRP_TEAMS"), "5"));
				cfgAccess = abMaster.CreateConfigSettingAccess((string)LoginString);
	
				cbListGroup2.CellSpacing = 4;


				MultiUserControlPreferences prefMultiUserControl = new MultiUserControlPreferences(Session);

				// Select ConfigSetting that are associated with the Login user.
				// If there exist a dispUserByGroups ConfigSetting, set the selected checkboxlist items to the corresponding configuation
				// otherwise set the checkboxlist items to false.

				ConfigSettingList cfgSettingList = cfgAccess.ReadList(
					MxSearchString.MakeAND(MxSearchString.MakeEQ("ApplicationCode", "AMGR"),
					MxSearchString.MakeEQ("TaskCode", currentUser.UserId.ToString()),
					MxSearchString.MakeLIKE("KeyCode", "DisplayUsersBy%")));
			
				// Every grouping preference is offered every row. No row leaves the boxes at the
				// values MultiUserControlPreferences starts with.
				foreach (ConfigSetting cfgSetting in cfgSettingList)
				{
				
					prefMultiUserControl.DoGrouping.Load (cfgSetting);
					prefMultiUserControl.GroupByAllUsers.Load(cfgSetting);
					prefMultiUserControl.GroupByDepartments.Load(cfgSetting);
					prefMultiUserControl.GroupByDisabledUsers.Load(cfgSetting);
					prefMultiUserControl.GroupByDivisions.Load(cfgSetting);
					prefMultiUserControl.GroupBySecurityGroups.Load(cfgSetting);
					prefMultiUserControl.GroupByTeams.Load(cfgSetting);
				}

				cbDispUsersByGroups.Checked = prefMultiUserControl.DoGrouping.Value;
	
				cbListGroup1.Items[0].Selected = prefMultiUserControl.GroupByAllUsers.Value;
				cbListGroup1.Items[1].Selected = prefMultiUserControl.GroupByDisabledUsers.Value;
				cbListGroup1.Items[2].Selected = prefMultiUserControl.GroupByDepartments.Value;
				cbListGroup2.Items[0].Selected = prefMultiUserControl.GroupByDivisions.Value;
				cbListGroup2.Items[1].Selected = prefMultiUserControl.GroupBySecurityGroups.Value;
				cbListGroup2.Items[2].Selected = prefMultiUserControl.GroupByTeams.Value;			
	

			}
			catch (Exception ex)
			{
				SessionVars.Alert(this, ex.ToString());
			}
		}

		#region Web Form Designer generated code
		/// <summary>
		/// The interface strings are set before the designer and base init. The click handlers are
		/// attached here so they exist before postback events are raised.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			SetInterfaceStrings();

			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
			btnSave.Click += new System.EventHandler(this.btnSave_Click);
			btnCancelSave.Click += new System.EventHandler(btnCancelSave_Click);
			
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
		}
		#endregion

		private void btnSave_Click(object sender, System.EventArgs e)
		{

			// A new session or missing session values means the login has lapsed. In that case
			// nothing is saved and the expired panel is shown instead.
			if (Session.IsNewSession || (Session["loginString"] == null) || (Session["maxAb"] == null))
			{
				this.panelExpiredSession.Visible = true;
				return;
			}

			// Preferece object
			Valraria.Employee.Preferences preference = new Valraria.Employee.Preferences(this);
			// Preferece loading from Database.
			preference.Load(abMaster, this.LoginString, this.currentUser, true);   

			// Applies the blank-UDF choice to the running session at once, independently of the
			// stored preference.
			MaxData.SetShowBlankUdfsFlag(this, Request["displayBlankUDFs"] == "Yes"); 

			preference.SetSetting("MaximumRecordsReturned", Request["maxRecToRead"]);
			preference.SetSetting("DisplayBlankUDFs", Request["displayBlankUDFs"]);
			preference.SetSetting("HIDE_ICONBAR_COMPONENT_TABS", Request["displayModuleTabs"] == "1" ? 1 : 0);
			preference.SetSetting("SearchAllMulti", Request["SearchAllMulti"]);

			string updateDefaultViewList = Request["askAddressBookStartupListToView"];
			// A checkbox posts "on" only when it is checked. If it is checked, the default view is
			// cleared so the user is asked at startup. If it is unchecked and no view is stored,
			// an empty list is set so there is no prompt.
			if (updateDefaultViewList == "on")
			{
				this.abAccess.ClearDefaultStartupView();
			}
			else
			{
				if (this.abAccess.ReadDefaultStartupView() == "")
				{
					this.abAccess.SetDefaultStartupViewEmptyList();
				}
			}
			if (abMaster.GetDatabaseType((string)this.LoginString) == DatabaseType.MSSQL)
			{
				// An absent field, which means an unchecked box, stores 0.
				preference.SetSetting("", "CheckDBSizeOnLogin", (Request["checkABSizeOnLogin"] == "on") ? 1 : 0);
			}

			// Save Preference to the database.
			preference.Save(abMaster, LoginString); 

			// Save it first 
			Valraria.Data.UserAccess userAccess = abMaster.CreateUserAccess(LoginString);
			userAccess.Update(currentUser);

			// ----------------- Dispaly List Users by Group options
			cfgAccess = abMaster.CreateConfigSettingAccess((string)LoginString);

			MultiUserControlPreferences prefMultiUserControl = new MultiUserControlPreferences(Session);

			ConfigSettingList cfgSettingList = cfgAccess.ReadList(
				MxSearchString.MakeAND(MxSearchString.MakeEQ("ApplicationCode", "AMGR"),
				MxSearchString.MakeEQ("TaskCode", currentUser.UserId.ToString()),
				MxSearchString.MakeLIKE("KeyCode", "DisplayUsersBy%")));
			// If there not exists any configuration setting for showing users ( user by group options) insert new configuration setting, Otherwise Update configuration setting
			if(cfgSettingList.Count <= 0)
			{
				InsertNewDispUserConfigSetting(cfgAccess, "DisplayUsersByGroups",    cbDispUsersByGroups.Checked);
				InsertNewDispUserConfigSetting(cfgAccess, "DisplayUsersByAllUsers",  cbListGroup1.Items[0].Selected);
				InsertNewDispUserConfigSetting(cfgAccess, "DisplayUsersByDisabled",  cbListGroup1.Items[1].Selected);
				InsertNewDispUserConfigSetting(cfgAccess, "DisplayUsersByDep",       cbListGroup1.Items[2].Selected);
				InsertNewDispUserConfigSetting(cfgAccess, "DisplayUsersByDiv",       cbListGroup2.Items[0].Selected);
				InsertNewDispUserConfigSetting(cfgAccess, "DisplayUsersBySecGroups", cbListGroup2.Items[1].Selected);
				InsertNewDispUserConfigSetting(cfgAccess, "DisplayUsersByTeams",     cbListGroup2.Items[2].Selected);

				cfgSettingList = cfgAccess.ReadList(
					MxSearchString.MakeAND(MxSearchString.MakeEQ("ApplicationCode", "AMGR"),
					MxSearchString.MakeEQ("TaskCode", currentUser.UserId.ToString()),
					MxSearchString.MakeLIKE("KeyCode", "DisplayUsersBy%")));
				foreach (ConfigSetting newSetting in cfgSettingList)
				{
					prefMultiUserControl.DoGrouping.Load(newSetting);
					prefMultiUserControl.GroupByAllUsers.Load(newSetting);
					prefMultiUserControl.GroupByDepartments.Load(newSetting);
					prefMultiUserControl.GroupByDisabledUsers.Load(newSetting);
					prefMultiUserControl.GroupByDivisions.Load(newSetting);
					prefMultiUserControl.GroupBySecurityGroups.Load(newSetting);
					prefMultiUserControl.GroupByTeams.Load(newSetting);
				}
				prefMultiUserControl.Save();
			}
			else 
			{
				// Only keys already present are updated here, each from the same list index used
				// when displaying. The updated rows are then loaded into the session-backed
				// preferences and saved.
				foreach (ConfigSetting cfgSetting in cfgSettingList)
				{
					if (cfgSetting.KeyCode.Value.Equals("DisplayUsersByGroups"))
					{
						UpdateConfigSettingValue(cfgSetting, cbDispUsersByGroups.Checked);
						prefMultiUserControl.DoGrouping.Load (cfgSetting);  
						
					}
					else if (cfgSetting.KeyCode.Value.Equals("DisplayUsersByAllUsers"))
					{
						UpdateConfigSettingValue(cfgSetting, cbListGroup1.Items[0].Selected);
						prefMultiUserControl.GroupByAllUsers.Load(cfgSetting);
					}
					else if (cfgSetting.KeyCode.Value.Equals("DisplayUsersByDisabled"))
					{
						UpdateConfigSettingValue(cfgSetting, cbListGroup1.Items[1].Selected);
						prefMultiUserControl.GroupByDisabledUsers.Load(cfgSetting);
					}   
					else if (cfgSetting.KeyCode.Value.Equals("DisplayUsersByDep"))
					{
						UpdateConfigSettingValue(cfgSetting, cbListGroup1.Items[2].Selected);
						prefMultiUserControl.GroupByDepartments.Load(cfgSetting);
					}
					else if (cfgSetting.KeyCode.Value.Equals("DisplayUsersByDiv"))
					{
						UpdateConfigSettingValue(cfgSetting, cbListGroup2.Items[0].Selected);
						prefMultiUserControl.GroupByDivisions.Load(cfgSetting);
					}
					else if (cfgSetting.KeyCode.Value.Equals("DisplayUsersBySecGroups"))
					{
						UpdateConfigSettingValue(cfgSetting, cbListGroup2.Items[1].Selected);
						prefMultiUserControl.GroupBySecurityGroups.Load(cfgSetting);
					}
					else if (cfgSetting.KeyCode.Value.Equals("DisplayUsersByTeams"))
					{
						UpdateConfigSettingValue(cfgSetting, cbListGroup2.Items[2].Selected);
						prefMultiUserControl.GroupByTeams.Load(cfgSetting);
					}	
				}
				prefMultiUserControl.Save();
			}

			// Close the dialog window
			this.Page.RegisterStartupScript("closeme", "<script language=javascript>window.returnValue='1'; window.close();</script>");
		}



		// This function inserts new user configuration setting in MultiUserControlByGroupsFilter
		private void InsertNewDispUserConfigSetting(ConfigSettingAccess cfgAccess,  string keyCode,  bool bChecked)
		{
			//Insert new configuration settings.
			ConfigSetting cfgSetting = new ConfigSetting();
			cfgSetting.ApplicationCode.Value = "AMGR";
			cfgSetting.TaskCode.Value = currentUser.UserId.ToString();
			cfgSetting.KeyCode.Value = keyCode;
			cfgSetting.Flag.Value = 0 ;
			cfgSetting.IntegerValue.Value = 0;
			cfgSetting.StringValue.Value = (bChecked == true)? "yes": "no"; 
			cfgAccess.Insert(cfgSetting);
		}
		// Update the ConfigSetting
		private void UpdateConfigSettingValue(ConfigSetting cfgSetting, bool bChecked)
		{
			// Uses the cfgAccess field, which btnSave_Click assigns before calling this.
			cfgSetting.StringValue.Value = (bChecked == true)? "yes": "no";
			cfgAccess.Update(cfgSetting);
		}
		private void btnCancelSave_Click(object sender, System.EventArgs e)
		{
			this.Page.RegisterStartupScript("closeme", "<script language=javascript>window.returnValue='0'; window.close();</script>");
		}
	}
}
