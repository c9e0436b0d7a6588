/*
 * Edits per-portal opportunity settings that are kept as config-setting records keyed by
 * application code, task code "Opportunities" and a key code. On the first request Page_Load fills
 * four dropdowns and selects the stored values, and the three Setup methods fill checkbox lists
 * and pre-check the stored codes. On OK, btnOK_Click updates or inserts the four single-value
 * settings, the three Save methods replace each list setting, and a startup script closes the
 * window. Every access object is built from the session's "maxAb" object and "loginString", so
 * both must be in session.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using RenvaZa;
using Valraria.Data;

namespace Valraria.External.AdminDialogs {
	/// <summary>
	/// Page class whose protected fields are the dialog's server controls, matched by name to the
	/// markup; btnOK and btnCancel get their click handlers in InitializeComponent.
	/// </summary>
	public class OppsAdmin : System.Web.UI.Page {
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.WebControls.Table Table2;
		protected System.Web.UI.WebControls.DropDownList cbNoteCategory;
		protected System.Web.UI.WebControls.DropDownList cbDocCategory;
		protected System.Web.UI.WebControls.Table Table3;
		protected System.Web.UI.WebControls.DropDownList cbDefaultTeam;
		protected System.Web.UI.WebControls.Table Table7;
		protected System.Web.UI.WebControls.DropDownList cbDefaultTeamLeader;
		protected System.Web.UI.WebControls.Table Table6;
		protected System.Web.UI.WebControls.TableRow rowKeyFieldHeader;
		protected System.Web.UI.WebControls.CheckBoxList cklistKeyFieldLists;
		protected System.Web.UI.WebControls.TableRow rowKeyFieldBody;
		protected System.Web.UI.WebControls.TableRow rowStrategyHeader;
		protected System.Web.UI.WebControls.CheckBoxList cklistStrategies;
		protected System.Web.UI.WebControls.TableRow rowStrategyBody;
		protected System.Web.UI.WebControls.TableRow rowSalesTeamHeader;
		protected System.Web.UI.WebControls.CheckBoxList cklistSalesTeams;
		protected System.Web.UI.WebControls.TableRow rowSalesTeamBody;
		protected System.Web.UI.WebControls.Table Table5;
		protected System.Web.UI.WebControls.Table Table4;
		protected System.Web.UI.WebControls.ImageButton btnOK;
		protected System.Web.UI.WebControls.ImageButton btnCancel;
        protected System.Web.UI.WebControls.Table Table1;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        /// <summary>
        /// Set from the portal name on every request, postbacks included.
        /// </summary>
        public string PageCaption;
		public string ErrorLine;

		/// <summary>
		/// Each label text starts as an empty string and is overwritten by SetInterfaceStrings
		/// during OnInit, before Page_Load runs.
		/// </summary>
		protected string interfaceStringInnerTitle = "";
		protected string interfaceStringInstruction = "";
        protected string interfaceStringSalesTeam = "";
        protected string interfaceStringSalesLeader = "";
        protected string interfaceStringKeyFldListSupport = "";
        protected string interfaceStringStgySupport = "";
        protected string interfaceStringSalesTeamSupport = "";
        protected string interfaceStringNoteCategory = "";
        protected string interfaceStringDocCategory = "";

        /// <summary>
        /// Typed view of the request's profile; the cast expects the profile to be a
        /// DefaultProfile.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }
        /// <summary>
        /// Typed view of the application instance, cast to the generated global_asax class.
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }
        /// <summary>
        /// String manager taken from session; it is assigned in SetInterfaceStrings and read only
        /// there.
        /// </summary>
        private StrResourceMgr m_StrResMgr;
		#region private void SetInterfaceStrings()
		/// <summary>
		/// Looks up every caption through the session's string resource manager, passing -1 as the
		/// first argument for each key. If nothing is stored under "StringResourceManager", the
		/// cast gives null and the first GetString call throws.
		/// </summary>
		private void SetInterfaceStrings()
		{
			m_StrResMgr = (RenvaZa.StrResourceMgr) Session["StringResourceManager"];

			// The resource text is HTML-decoded because InnerText encodes its value again on
			// output; without decoding, entities in the resource would show literally.
			pageTitle.InnerText = Server.HtmlDecode(m_StrResMgr.GetString(-1, "GEN_ADMIN_OPP_DIALOG_TITLE"));
			interfaceStringInnerTitle = m_StrResMgr.GetString(-1, "GEN_ADMIN_OPP_INNER_TITLE");
			// The resource holds an encoded break, "&lt;br&gt;"; replacing it with a real break
			// tag lets the instruction render on several lines when written out raw.
			interfaceStringInstruction = m_StrResMgr.GetString(-1, "MSG_ADMIN_OPP_INSTRUCTION").Replace("&lt;br&gt;", "<br />");
            interfaceStringSalesTeam = m_StrResMgr.GetString(-1, "GEN_ADMIN_DEFAULT_SALES_TEAM");
            interfaceStringSalesLeader = m_StrResMgr.GetString(-1, "GEN_ADMIN_DEFAULT_SALES_LEADER");
            interfaceStringKeyFldListSupport = m_StrResMgr.GetString(-1, "GEN_ADMIN_KEY_FLD_LIST_SUPPORT");
            interfaceStringStgySupport = m_StrResMgr.GetString(-1, "GEN_ADMIN_STGY_SUPPORT");
            interfaceStringSalesTeamSupport = m_StrResMgr.GetString(-1, "GEN_ADMIN_SALES_TEAM_SUPPORT");
            interfaceStringNoteCategory = m_StrResMgr.GetString(-1, "GEN_ADMIN_AB_NOTE_CATEGORY");
            interfaceStringDocCategory = m_StrResMgr.GetString(-1, "GEN_ADMIN_CS_PORTAL_DOC_CATEGORY");

            // The image buttons' alternate texts are localized as well.
            btnCancel.AlternateText = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
            btnOK.AlternateText = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
		}
		#endregion

		#region Page_Load
		/// <summary>
		/// On every request it calls CheckAdminLogin with the popup timeout page path, sets up
		/// dialog keypress handling and the caption. Data is loaded only on the first request; on
		/// postbacks the dropdowns and checkbox lists keep their items and posted selections
		/// through view state.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// login check
			String retVal = ExternalSessionManagement.CheckAdminLogin(this, "../../PopupTimeOut.aspx");
			ExternalSessionManagement.SetupDialogKeypressEvents(this, "");

			//Title
			this.PageCaption = ExternalSessionManagement.GetPortalName(this);
 
			//page is being loaded for the first time
			if (IsPostBack == false)
			{
				// Empty defaults mean that a missing setting, or one whose value can't be read,
				// ends up with the fallback selection used below.
				String noteCat = "";
				String docCat = "";
				String defaultLeader = "";
				String defaultTeam = "";

				// Reads every config record for this portal's application code; task and key codes
				// are matched in the loop, not in the query. If two records share a key, the later
				// one in the list wins, since each match overwrites the local.
				ConfigSettingAccess     cfgAccess  = ((AddressBookMaster) Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString ());
				ConfigSettingList cfgList = cfgAccess.ReadList("EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this) + "\")");
				foreach (ConfigSetting cfgSetting in cfgList) {
					if (0 == cfgSetting.TaskCode.Value.CompareTo("Opportunities")) {
						if (cfgSetting.KeyCode.Value.CompareTo("NoteCategory") == 0) {
							// Any exception while reading the value leaves the empty default in
							// place.
							try {
								noteCat = cfgSetting.StringValue.Value;
							} catch (Exception ex) {}
						} else if (cfgSetting.KeyCode.Value.CompareTo("DocumentCategory") == 0) {
							try {
								docCat = cfgSetting.StringValue.Value;
							} catch (Exception ex) {}
						} else if (cfgSetting.KeyCode.Value.CompareTo("DefaultTeamLeader") == 0) {
							try {
								defaultLeader = cfgSetting.StringValue.Value;
							} catch (Exception ex) {}
						} else if (cfgSetting.KeyCode.Value.CompareTo("DefaultTeam") == 0) {
							try {
								defaultTeam = cfgSetting.StringValue.Value;
							} catch (Exception ex) {}
						}
					}
				}

				// One OptionAccess serves both category lists and the key conversions for the
				// leader and team dropdowns.
				OptionAccess optionAccess = ((AddressBookMaster) Session["maxAb"]).CreateOptionAccess(Session["loginString"].ToString ());

				//note categories
				Opportunity opportunity = new Opportunity();
				// The Note built from a new Opportunity's key supplies the Category passed to
				// ReadList as the option source; the Document built from the same key does this
				// for the document categories below.
				Note        opportunityNote = new Note(opportunity.Key);
				OptionList optionList = optionAccess.ReadList(opportunityNote.Category);
				// Sorted before items are added, so the dropdown shows options in the order
				// SortOptionList gives.
				ExternalSessionManagement.SortOptionList(ref optionList);
				foreach (Option option in optionList) {
					cbNoteCategory.Items.Add(new System.Web.UI.WebControls.ListItem(option.DisplayValue, option.FieldValue));
				}
				try {
					//this could fail if the selected category was deleted
					cbNoteCategory.SelectedValue = noteCat;
				} catch {
					// Setting SelectedValue to a value that is not in the list throws, so a
					// category that no longer exists falls back to no selection.
					cbNoteCategory.ClearSelection();
				}

				//doc categories
				Document        opportunityDocument = new Document(opportunity.Key);
				// optionList is reused for each dropdown and refilled before each use.
				optionList = optionAccess.ReadList(opportunityDocument.Category);
				ExternalSessionManagement.SortOptionList(ref optionList);
				foreach (Option option in optionList) {
					cbDocCategory.Items.Add(new System.Web.UI.WebControls.ListItem(option.DisplayValue, option.FieldValue));
				}
				try {
					//this could fail if the selected category was deleted
					cbDocCategory.SelectedValue = docCat;
				} catch {
					// As for notes, a stored category that is not among the items leaves no
					// explicit selection, so the dropdown shows its first item.
					cbDocCategory.ClearSelection();
				}

				//default team leaders
				OpportunityAccess opportunityAccess = ((AddressBookMaster) Session["maxAb"]).CreateOpportunityAccess(Session["loginString"].ToString ());
				// ReadUserList with an empty argument supplies the leaders; the pseudo-entry
				// "*First Alphabetical" with an empty field value is added before sorting so it is
				// ordered with them.
				optionList = opportunityAccess.ReadUserList("");
				optionList.Add(new Option(-1, "*First Alphabetical", ""));
				ExternalSessionManagement.SortOptionList(ref optionList);
				foreach (Option option in optionList) {
					// Item values are the keys converted by SalesTeamLeaderKeyToString, and
					// btnOK_Click saves the selected converted value. The stored DefaultTeamLeader
					// is therefore compared in that same form, and both sides must keep using this
					// conversion.
					cbDefaultTeamLeader.Items.Add(new System.Web.UI.WebControls.ListItem(option.DisplayValue, optionAccess.SalesTeamLeaderKeyToString(option.FieldValue)));
				}
				try {
					//this could fail if the selected user was deleted
					cbDefaultTeamLeader.SelectedValue = defaultLeader;
				} catch {
					// Falls back to the empty value when the stored leader is not among the items.
					cbDefaultTeamLeader.SelectedValue = "";
				}

				//default teams
				optionList = opportunityAccess.ReadSalesTeamList();
				// "*Single User" with an empty field value joins the team choices before sorting.
				optionList.Add(new Option(-1, "*Single User", ""));
				ExternalSessionManagement.SortOptionList(ref optionList);
				foreach (Option option in optionList) {
					// Team values are integers turned into text, which matches what btnOK_Click
					// saves as DefaultTeam; the fallback below selects the item whose value is
					// "0".
					cbDefaultTeam.Items.Add(new System.Web.UI.WebControls.ListItem(option.DisplayValue, optionAccess.SalesTeamKeyToInt(option.FieldValue).ToString()));
				}
				try {
					//this could fail if the selected team was deleted
					cbDefaultTeam.SelectedValue = defaultTeam;
				} catch {
					cbDefaultTeam.SelectedValue = "0";
				}

				//setup key field list list
				SetupKeyFieldListList();

				//setup strategy list
				SetupStrategyList();

				//setup sales team list
				SetupSalesTeamList();
			}
		}
		#endregion

        #region SetupKeyFieldListList
        /// <summary>
        /// Fills cklistKeyFieldLists with the opportunity key field lists and checks each one whose
        /// integer code appears in the stored KeyFieldListSettings value. SetupStrategyList and
        /// SetupSalesTeamList follow the same steps for their own key and source.
        /// </summary>
        private void SetupKeyFieldListList()
        {
            string usedFldLstKeyList = "";

            ConfigSettingAccess cfgAccess = ((AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
            // When several records match, only the first is used.
            ConfigSettingList cfgList = cfgAccess.ReadList("AND(EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this) + "\"),EQ(TaskCode,Opportunities),EQ(KeyCode,KeyFieldListSettings))");
            if (0 < cfgList.Count)
            {
                string KeyList = ((string)cfgList[0].StringValue).ToString();
                // Wrapping the cleaned list in commas lets each code be found as ",code," without
                // partial matches. For a stored "3, 7 ,12", removing spaces gives "3,7,12",
                // trimming edge commas and spaces leaves it unchanged, and wrapping gives
                // ",3,7,12,"; ",7," is then found but ",1," is not, although "12" contains a 1.
                usedFldLstKeyList = "," + KeyList.Replace(" ", "").Trim(", ".ToCharArray()) + ",";
            }
            else
            {
                // With no stored record nothing matches, so every item starts unchecked.
                usedFldLstKeyList = "";
            }

            // Cleared first so the list holds only the items added below.
            cklistKeyFieldLists.Items.Clear();

            OptionAccess optionAccess =
                ((AddressBookMaster)Session["maxAb"]).CreateOptionAccess(Session["loginString"].ToString());
            OpportunityAccess inOppAccess =
                ((AddressBookMaster)Session["maxAb"]).CreateOpportunityAccess(Session["loginString"].ToString());

            //key field list
            OptionList KeyFieldLst = inOppAccess.ReadKeyFieldListList(new Opportunity());
            ExternalSessionManagement.SortOptionList(ref KeyFieldLst);
            foreach (Option option in KeyFieldLst)
            {
                // An option whose key conversion throws is skipped, and the loop carries on with
                // the rest of the list.
                try
                {
                    // Only codes above zero become items; the checkbox value is the code as text,
                    // which SaveKeyFieldListSetting writes back.
                    int code = optionAccess.KeyFieldListKeyToInt(option.FieldValue);
                    if (0 < code)
                    {
                        ListItem newItem = new System.Web.UI.WebControls.ListItem(option.DisplayValue, code.ToString());
                        // With ",3,12," the item for 12 is checked; an empty stored string becomes
                        // ",," and nothing is checked.
                        newItem.Selected = (-1 < usedFldLstKeyList.IndexOf("," + code.ToString() + ","));
                        cklistKeyFieldLists.Items.Add(newItem);
                    }
                }
                catch (Exception) { }
            }

            // Header and body rows are hidden together when no item was added and shown otherwise,
            // so the section appears only when there is something to check.
            if (0 == cklistKeyFieldLists.Items.Count)
            {
                rowKeyFieldHeader.Visible = false;
                rowKeyFieldBody.Visible = false;
            }
            else
            {
                rowKeyFieldHeader.Visible = true;
                rowKeyFieldBody.Visible = true;
            }
        }
        #endregion

        #region SetupStrategyList
        /// <summary>
        /// Same steps as SetupKeyFieldListList, using the StrategySettings key,
        /// ReadLibraryOpportunityStrategyList and OpportunityStrategyKeyToInt.
        /// </summary>
        private void SetupStrategyList()
        {
            string usedFldLstKeyList = "";

            ConfigSettingAccess cfgAccess = ((AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
            ConfigSettingList cfgList = cfgAccess.ReadList("AND(EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this) + "\"),EQ(TaskCode,Opportunities),EQ(KeyCode,StrategySettings))");
            if (0 < cfgList.Count)
            {
                string KeyList = ((string)cfgList[0].StringValue).ToString();
                // Same comma wrapping as for key field lists, so a stored "5,9" becomes ",5,9,".
                usedFldLstKeyList = "," + KeyList.Replace(" ", "").Trim(", ".ToCharArray()) + ",";
            }
            else
            {
                usedFldLstKeyList = "";
            }

            cklistStrategies.Items.Clear();

            OpportunityAccess inOppAccess = ((AddressBookMaster)Session["maxAb"]).CreateOpportunityAccess(Session["loginString"].ToString());
            OptionAccess optionAccess = ((AddressBookMaster)Session["maxAb"]).CreateOptionAccess(Session["loginString"].ToString());

            //strategy list
            OptionList KeyFieldLst = inOppAccess.ReadLibraryOpportunityStrategyList(false, true);
            ExternalSessionManagement.SortOptionList(ref KeyFieldLst);
            foreach (Option option in KeyFieldLst)
            {
                try
                {
                    int code = optionAccess.OpportunityStrategyKeyToInt(option.FieldValue);
                    if (0 < code)
                    {
                        ListItem newItem = new System.Web.UI.WebControls.ListItem(option.DisplayValue, code.ToString());
                        // Checked when ",code," occurs in the wrapped stored list.
                        newItem.Selected = (-1 < usedFldLstKeyList.IndexOf("," + code.ToString() + ","));
                        cklistStrategies.Items.Add(newItem);
                    }
                }
                catch (Exception) { }
            }

            // The strategy section is hidden when no strategy with a positive code was added.
            if (0 == cklistStrategies.Items.Count)
            {
                rowStrategyHeader.Visible = false;
                rowStrategyBody.Visible = false;
            }
            else
            {
                rowStrategyHeader.Visible = true;
                rowStrategyBody.Visible = true;
            }
        }
        #endregion

        #region SetupSalesTeamList
        /// <summary>
        /// Same steps again, using SalesTeamSettings, ReadSalesTeamList and SalesTeamKeyToInt.
        /// ReadSalesTeamList also feeds cbDefaultTeam in Page_Load, but here only teams whose code
        /// is above zero appear, and there is no "*Single User" entry.
        /// </summary>
        private void SetupSalesTeamList()
        {
            string usedFldLstKeyList = "";

            ConfigSettingAccess cfgAccess = ((AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
            ConfigSettingList cfgList = cfgAccess.ReadList("AND(EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this) + "\"),EQ(TaskCode,Opportunities),EQ(KeyCode,SalesTeamSettings))");
            if (0 < cfgList.Count)
            {
                string KeyList = ((string)cfgList[0].StringValue).ToString();
                // Same comma wrapping as in the other two Setup methods.
                usedFldLstKeyList = "," + KeyList.Replace(" ", "").Trim(", ".ToCharArray()) + ",";
            }
            else
            {
                usedFldLstKeyList = "";
            }

            cklistSalesTeams.Items.Clear();

            OpportunityAccess inOppAccess = ((AddressBookMaster)Session["maxAb"]).CreateOpportunityAccess(Session["loginString"].ToString());
            OptionAccess optionAccess = ((AddressBookMaster)Session["maxAb"]).CreateOptionAccess(Session["loginString"].ToString());

            //sales team list
            OptionList KeyFieldLst = inOppAccess.ReadSalesTeamList();
            ExternalSessionManagement.SortOptionList(ref KeyFieldLst);
            foreach (Option option in KeyFieldLst)
            {
                try
                {
                    int code = optionAccess.SalesTeamKeyToInt(option.FieldValue);
                    if (0 < code)
                    {
                        ListItem newItem = new System.Web.UI.WebControls.ListItem(option.DisplayValue, code.ToString());
                        // Checked when ",code," occurs in the wrapped stored list.
                        newItem.Selected = (-1 < usedFldLstKeyList.IndexOf("," + code.ToString() + ","));
                        cklistSalesTeams.Items.Add(newItem);
                    }
                }
                catch (Exception) { }
            }

            // The sales team section is hidden when no team with a positive code was added.
            if (0 == cklistSalesTeams.Items.Count)
            {
                rowSalesTeamHeader.Visible = false;
                rowSalesTeamBody.Visible = false;
            }
            else
            {
                rowSalesTeamHeader.Visible = true;
                rowSalesTeamBody.Visible = true;
            }
        }
        #endregion

        #region private object[] GetRow(Valraria.Data.UdfDefinition def)
        /// <summary>
        /// Builds a two-element row: the field name first, then the type id, both as strings.
        /// </summary>
        private object[] GetRow(Valraria.Data.UdfDefinition def)
		{
			object[] tableRow = new object[2];
			tableRow[0] = def.FieldName.ToString();
			tableRow[1] = def.TypeId.ToString();

			return tableRow;
		}
		#endregion

		#region void btnCancel_Click(object sender, System.EventArgs e)
		/// <summary>
		/// Closes the popup in the browser with a startup script; nothing is saved.
		/// </summary>
		private void btnCancel_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			this.Page.RegisterStartupScript("", "<script language=javascript>window.close();</script>");
		}
		#endregion

		#region void btnOK_Click(object sender, System.EventArgs e)
		/// <summary>
		/// Saves in two stages. The four single-value settings are handled inside a try: on any
		/// exception the message is shown through SessionVars.Alert and the handler returns, so the
		/// list settings are not saved and the window stays open. Only when that stage completes
		/// are the three list settings replaced and the close script registered.
		/// </summary>
		private void btnOK_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			try {
				// Each flag stays true until an existing record for its key is found; any flag
				// still true after the loop leads to an insert.
				bool insertNoteCategory = true;
				bool insertDocCategory = true;
				bool insertDefaultTeamLeader = true;
				bool insertDefaultTeam = true;

				ConfigSettingAccess     cfgAccess  = ((AddressBookMaster) Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString ());
				// Reads the config records for this portal's application code and, as in
				// Page_Load, matches task and key codes in the loop.
				ConfigSettingList cfgList = cfgAccess.ReadList("EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this) + "\")", 0);
				foreach (ConfigSetting cfgSetting in cfgList) {
					if (0 == cfgSetting.TaskCode.Value.CompareTo("Opportunities")) {
						if (cfgSetting.KeyCode.Value.CompareTo("NoteCategory") == 0) {
							// Update runs only when the selection differs from the stored value;
							// the flag is cleared either way, because the record exists.
							if (0 != cbNoteCategory.SelectedValue.CompareTo(cfgSetting.StringValue.Value)) {
								cfgSetting.StringValue.Value = cbNoteCategory.SelectedValue;
								cfgAccess.Update(cfgSetting);
							}
							insertNoteCategory = false;
						} else if (cfgSetting.KeyCode.Value.CompareTo("DocumentCategory") == 0) {
							if (0 != cbDocCategory.SelectedValue.CompareTo(cfgSetting.StringValue.Value)) {
								cfgSetting.StringValue.Value = cbDocCategory.SelectedValue;
								cfgAccess.Update(cfgSetting);
							}
							insertDocCategory = false;
						} else if (cfgSetting.KeyCode.Value.CompareTo("DefaultTeamLeader") == 0) {
							if (0 != cbDefaultTeamLeader.SelectedValue.CompareTo(cfgSetting.StringValue.Value)) {
								cfgSetting.StringValue.Value = cbDefaultTeamLeader.SelectedValue;
								cfgAccess.Update(cfgSetting);
							}
							insertDefaultTeamLeader = false;
						} else if (cfgSetting.KeyCode.Value.CompareTo("DefaultTeam") == 0) {
							if (0 != cbDefaultTeam.SelectedValue.CompareTo(cfgSetting.StringValue.Value)) {
								cfgSetting.StringValue.Value = cbDefaultTeam.SelectedValue;
								cfgAccess.Update(cfgSetting);
							}
							insertDefaultTeam = false;
						} 
					}
				}

				// Inserts a record for a key that had none yet, with an empty SubKeyCode, as the
				// Save methods also do.
				if (insertNoteCategory) {
					ConfigSetting cfgSetting = new ConfigSetting();
					cfgSetting.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
					cfgSetting.TaskCode.Value = "Opportunities";
					cfgSetting.KeyCode.Value = "NoteCategory";
					cfgSetting.SubKeyCode.Value = "";
					cfgSetting.StringValue.Value = cbNoteCategory.SelectedValue;
					cfgAccess.Insert(cfgSetting);
				}

				if (insertDocCategory) {
					ConfigSetting cfgSetting = new ConfigSetting();
					cfgSetting.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
					cfgSetting.TaskCode.Value = "Opportunities";
					cfgSetting.KeyCode.Value = "DocumentCategory";
					cfgSetting.SubKeyCode.Value = "";
					cfgSetting.StringValue.Value = cbDocCategory.SelectedValue;
					cfgAccess.Insert(cfgSetting);
				}

				if (insertDefaultTeam) {
					ConfigSetting cfgSetting = new ConfigSetting();
					cfgSetting.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
					cfgSetting.TaskCode.Value = "Opportunities";
					cfgSetting.KeyCode.Value = "DefaultTeam";
					cfgSetting.SubKeyCode.Value = "";
					cfgSetting.StringValue.Value = cbDefaultTeam.SelectedValue;
					cfgAccess.Insert(cfgSetting);
				}

				if (insertDefaultTeamLeader) {
					ConfigSetting cfgSetting = new ConfigSetting();
					cfgSetting.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
					cfgSetting.TaskCode.Value = "Opportunities";
					cfgSetting.KeyCode.Value = "DefaultTeamLeader";
					cfgSetting.SubKeyCode.Value = "";
					cfgSetting.StringValue.Value = cbDefaultTeamLeader.SelectedValue;
					cfgAccess.Insert(cfgSetting);
				}
			} catch (Exception ex) {
				// Returning here skips the list saves and the close script, so the dialog stays
				// open after the alert.
				SessionVars.Alert(this, ex.Message);
				return;
			}

			// These calls run outside the try, so an exception in them is not turned into an alert
			// by this handler.
			SaveKeyFieldListSetting();
			SaveStrategySetting();
			SaveSalesTeamSetting();
			
			// Registered only after every save has run, so the window closes only when saving
			// finished.
			this.Page.RegisterStartupScript("", "<script language=javascript>window.close();</script>");
		}
		#endregion

        #region private void SaveKeyFieldListSetting()
        /// <summary>
        /// Replaces the KeyFieldListSettings record by deleting the first existing match and
        /// inserting a new record with the checked codes. With items 3, 7 and 12 and only 3 and 12
        /// checked, the loop builds ",3,12", TrimStart gives "3,12", and SetupKeyFieldListList
        /// reads that back as ",3,12,". With nothing checked, an empty string is still inserted, so
        /// a record exists after every save.
        /// </summary>
        private void SaveKeyFieldListSetting()
        {
            ConfigSettingAccess cfgAccess = ((AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
            ConfigSettingList cfgList = cfgAccess.ReadList("AND(EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this) + "\"),EQ(TaskCode,Opportunities),EQ(KeyCode,KeyFieldListSettings))");
            if (0 < cfgList.Count)
            {
                // Only the first matching record is deleted.
                cfgAccess.Delete(cfgList[0]);
            }

            string keyList = "";
            foreach (ListItem chkItem in cklistKeyFieldLists.Items)
            {
                if (chkItem.Selected)
                {
                    keyList = keyList + "," + chkItem.Value.ToString();
                }
            }
            // Every code was appended after a comma, so only the leading comma has to be removed.
            keyList = keyList.TrimStart(",".ToCharArray());

            ConfigSetting cfgSetting = new ConfigSetting();
            cfgSetting.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
            cfgSetting.TaskCode.Value = "Opportunities";
            cfgSetting.KeyCode.Value = "KeyFieldListSettings";
            cfgSetting.SubKeyCode.Value = "";
            cfgSetting.StringValue.Value = keyList;
            cfgAccess.Insert(cfgSetting);
        }
        #endregion

        #region private void SaveStrategySetting()
        /// <summary>
        /// Same delete-then-insert for StrategySettings, built from the checked items of
        /// cklistStrategies.
        /// </summary>
        private void SaveStrategySetting()
        {
            ConfigSettingAccess cfgAccess = ((AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
            ConfigSettingList cfgList = cfgAccess.ReadList("AND(EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this) + "\"),EQ(TaskCode,Opportunities),EQ(KeyCode,StrategySettings))");
            if (0 < cfgList.Count)
            {
                cfgAccess.Delete(cfgList[0]);
            }

            string keyList = "";
            foreach (ListItem chkItem in cklistStrategies.Items)
            {
                if (chkItem.Selected)
                {
                    keyList = keyList + "," + chkItem.Value.ToString();
                }
            }
            keyList = keyList.TrimStart(",".ToCharArray());

            ConfigSetting cfgSetting = new ConfigSetting();
            cfgSetting.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
            cfgSetting.TaskCode.Value = "Opportunities";
            cfgSetting.KeyCode.Value = "StrategySettings";
            cfgSetting.SubKeyCode.Value = "";
            cfgSetting.StringValue.Value = keyList;
            cfgAccess.Insert(cfgSetting);
        }
        #endregion

        #region private void SaveSalesTeamSetting()
        /// <summary>
        /// Same delete-then-insert for SalesTeamSettings, built from the checked items of
        /// cklistSalesTeams.
        /// </summary>
        private void SaveSalesTeamSetting()
        {
            ConfigSettingAccess cfgAccess = ((AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
            ConfigSettingList cfgList = cfgAccess.ReadList("AND(EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this) + "\"),EQ(TaskCode,Opportunities),EQ(KeyCode,SalesTeamSettings))");
            if (0 < cfgList.Count)
            {
                cfgAccess.Delete(cfgList[0]);
            }

            string keyList = "";
            foreach (ListItem chkItem in cklistSalesTeams.Items)
            {
                if (chkItem.Selected)
                {
                    keyList = keyList + "," + chkItem.Value.ToString();
                }
            }
            keyList = keyList.TrimStart(",".ToCharArray());

            ConfigSetting cfgSetting = new ConfigSetting();
            cfgSetting.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
            cfgSetting.TaskCode.Value = "Opportunities";
            cfgSetting.KeyCode.Value = "SalesTeamSettings";
            cfgSetting.SubKeyCode.Value = "";
            cfgSetting.StringValue.Value = keyList;
            cfgAccess.Insert(cfgSetting);
        }
        #endregion

        #region OnInit
        /// <summary>
        /// Loads the localized strings first, then attaches the button handlers, then calls the
        /// base OnInit. The handlers must be attached here because postback events are raised after
        /// Init and Load.
        /// </summary>
        protected override void OnInit(EventArgs e) {
            SetInterfaceStrings();
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }
		#endregion
        #region Web Form Designer generated code
        /// <summary>
        /// Attaches btnOK_Click and btnCancel_Click to the Click events of the two image buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK.Click += new System.Web.UI.ImageClickEventHandler(this.btnOK_Click);
            this.btnCancel.Click += new System.Web.UI.ImageClickEventHandler(this.btnCancel_Click);
        }
        #endregion
    }
}
