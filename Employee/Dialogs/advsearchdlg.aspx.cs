/*
 * Runs an advanced-search dialog that builds a list of field conditions (ValueSet rows) and
 * combines them with owner-type filters into a search string. The filters are entry type,
 * opportunity status and lead condition, and the owner type is ABENTRY, CSCASE or OPPORTUNITY. The
 * rows live in ViewState and are shared through session with the child dialogs that add or change
 * them. Each edit is also mirrored into LastSearchStorage. On OK the string is merged with the
 * current search through the modify-list option and stored in session under an owner-specific key.
 * The settings are written to a "*Last Search" catalog entry, and the string is returned to the
 * opener through window.returnValue. Page_Load must resolve the login, preferences and OwnerType
 * before any handler runs, because every later step depends on them.
 */
namespace Valraria.Employee.Dialogs
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Data;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using RenvaZa;

	/// <summary>
	///		Summary description for AdvSearchDlg.
	/// </summary>
	public class AdvSearchDlg : System.Web.UI.Page, IRequiresSessionState
	{
		protected HtmlInputHidden RowCount;
		protected HtmlInputHidden SearchString;
		/// <summary>
		/// Carries the owner type across postbacks whose URL has no ownertype query value;
		/// SetOwnerType reads and rewrites it on every request.
		/// </summary>
		protected HtmlInputHidden hidOwnerType;
		protected HtmlInputHidden addResult;
		protected ListBox SearchInputList;
		protected Button ActionAdd;
		protected Button ActionChange;
		protected Button ActionRemove;
		protected Button ActionExpression;
		protected TableCell Tablecell4;
		protected TableRow Tablerow4;
		protected Table SearchInputTable;
		protected TableCell Tablecell1;
		protected TableRow Tablerow1;
		protected RadioButtonList SearchConditions;
		protected CheckBoxList FindMatchingStatus1;
		protected CheckBoxList FindMatchingStatus2;
		protected PlaceHolder FindMatchingStatusPlaceHolder;
		protected TableCell Tablecell8;
		protected CheckBoxList FindMatching;
		protected PlaceHolder FindMatchingPlaceHolder;
		protected TableCell Tablecell5;
		protected CheckBoxList FindMatchingOppStatus;
		protected PlaceHolder FindMatchingOppStatusPlaceHolder;
		protected TableCell Tablecell9;
		protected RadioButtonList ModifyCurrentListOptions;
		protected PlaceHolder ModifyCurrentListOptionsPlaceHolder;
		protected TableCell TablecellMCLO;
		protected RadioButtonList LeadConditions;
		protected PlaceHolder LeadsPlaceHolder;
		protected TableCell Tablecell7;
		protected Table OptionsTable;
		protected TableCell Tablecell2;
		protected TableRow Tablerow2;
		protected Button LastSearchButton;
		protected Button CatalogButton;
		protected Button OkButton;
		protected Button CancelButton;
		protected Table ButtonsTable;
		protected TableCell Tablecell3;
		protected TableRow Tablerow3;
		protected Table MainTable;
		protected HtmlForm Form1;
		protected HtmlGenericControl ModifyListMode;
		protected HtmlGenericControl Tablecell6;

		// Interface string members
		// These fields are written dynamically on the page
		protected string interfaceStringDialogTitle="";
		protected string interfaceStringMatchEntries="";
		protected string interfaceStringSearchCondition="";
		protected string interfaceStringFindMatchStatus="";
		protected string interfaceStringFindMatch="";
		protected string interfaceStringModifyCurrEntriesList="";
		protected string interfaceStringLeadOptions="";

		/// <summary>
		/// Taken from session in SetInterfaceStrings during OnInit, so it is already set when
		/// Page_Load and the click handlers use it.
		/// </summary>
		private StrResourceMgr m_StrResMgr;

		/// <summary>
		/// ViewState key under which ValueSetRows survives postbacks; every handler that replaces
		/// or edits the rows re-adds the list under this key.
		/// </summary>
		private const string vwsSearchRows = "AdvSearchRows";
		/// <summary>
		/// One ValueSet per line of SearchInputList, in the same order; add, change, remove and
		/// expression handlers all rely on index i of this list matching item i of the list box.
		/// </summary>
		private System.Collections.ArrayList ValueSetRows;
		private Valraria.Data.AddressBookMaster m_maxAb;
		private string LoginString;

		/// <summary>
		/// Written verbatim as a JavaScript boolean literal into the callValueSetDlg call; it
		/// becomes "false" when the SearchAllMulti preference is YES.
		/// </summary>
		private string askThere = "true";

		/// <summary>
		/// Selects which option cells are shown, which session key holds the current search, which
		/// catalog entries are read and how the entry-type string is built.
		/// </summary>
		public string OwnerType = "ABENTRY";
		public string OwnerTypeTitle = "Address Book";

		/// <summary>
		/// Key of a fresh instance of the owner type, used to read catalog entries and to create
		/// the last-search entry; stays null for an owner type outside the three handled cases.
		/// </summary>
		private string CurrentObjectKey;
		private Valraria.Data.User CurrentUser;
		private Valraria.Data.SearchCatalogAccess ScAccess;

		/// <summary>
		/// Set when there is no current search to narrow, so that restoring saved settings does not
		/// reselect the Narrow option.
		/// </summary>
		private bool IsNarrowListDisabled = false;

		new protected System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
		}
		new protected ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax)this.Context.ApplicationInstance; }
		}
		/// <summary>
		/// Called from OnInit, so it depends on session being available that early. Every lookup
		/// passes -1 as the first argument. DataBind runs afterwards so that binding expressions
		/// reading the interfaceString fields see the resolved text.
		/// </summary>
		private void SetInterfaceStrings()
		{
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

			interfaceStringDialogTitle = m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_DIALOG_TITLE");
			interfaceStringMatchEntries = m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_MATCH_ENTRIES");
			interfaceStringSearchCondition = m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_CONDITION");
			interfaceStringFindMatchStatus = m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_FIND_MATCHING_STATUS");
			interfaceStringFindMatch = m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_FIND_MATCHING");
			interfaceStringModifyCurrEntriesList = m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_MODIFY_CURR_ENTRIES_LIST");
			interfaceStringLeadOptions = m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_LEADS_OPTIONS");
			
			this.ActionAdd.Text 			= m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_ADD");
			this.ActionChange.Text 			= m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_CHANGE");
			this.ActionRemove.Text 			= m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_REMOVE");
			this.ActionExpression.Text      = m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_NOT_EQUAL");
			this.LastSearchButton.Text 		= m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_LAST_SEARCH");
			this.CatalogButton.Text			= m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_CATELOG");
			this.OkButton.Text 				= m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			this.CancelButton.Text 			= m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

			this.DataBind();
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Disables caching so each opening of the dialog is served fresh rather than from a
			// cached copy.
			Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);

			// Any exception while checking the login or casting the session objects is treated as
			// an expired session. The opener receives 'sessionexpired' and the window closes.
			try
			{
				// Get base objects
				LoginString = Valraria.Data.UserAccess.CheckLogin(this);
				m_maxAb = (Valraria.Data.AddressBookMaster)Session["maxAb"];
				CurrentUser = (Valraria.Data.User)Session["loggedInUser"];
			}
			catch
			{
				this.Page.RegisterStartupScript("SessionExpired",
					SessionVars.ScriptEnclose(
					"window.returnValue='sessionexpired'; window.close();"));

				return;
			}

			Images.SetPortalFolderName(Session["PortalRootName"].ToString());

			Preferences p = new Preferences(this);
			// ScAccess must be created before GetLastSearchCatalog runs at the end of this method.
			this.ScAccess = m_maxAb.CreateSearchCatalogAccess(LoginString);
			p.Load(m_maxAb, LoginString, CurrentUser, false);

			Valraria.Data.ConfigSetting searchAllEntriesSetting = p.GetSetting("SearchAllMulti");
			// Compared case-insensitively, so "yes" or "Yes" also give askThere "false"; any other
			// value gives "true".
			askThere = (searchAllEntriesSetting.StringValue.Value.ToUpper() == "YES") ? "false": "true";

			// List items are created only on the first request; on postbacks the controls restore
			// them from their own state.
			if(!IsPostBack)
				this.SetListItems();

			this.SetOwnerType();

			// The returned string is not used here.
			this.ConstructEntryTypeSearchString();
			
			// Null on the first request, so an empty list is started.
			this.ValueSetRows = (System.Collections.ArrayList)this.ViewState[ vwsSearchRows];
			if( this.ValueSetRows == null)
				this.ValueSetRows = new System.Collections.ArrayList();

			// Puts the same list instance into session, so the change dialog can read the current
			// rows.
			Session.Add( "advSearchValuesToChange", this.ValueSetRows);

			this.SetCallToFieldsDialog();
			this.CatalogButton.Attributes["onclick"] = string.Format("return showCatalog(\"{0}\");", EncodeJsString(this.OwnerType));
			
			ListItem item = this.SearchInputList.SelectedItem;
			// The client script swaps the ActionExpression image depending on whether the selected
			// item's text contains " =".
			if (this.SearchInputList.Items.Count>0)
				this.SearchInputList.Attributes.Add("onclick", "enableButtons(); if(SearchInputList.selectedIndex<0) \treturn; document.getElementById(\"ActionExpression\").src =  (SearchInputList.options[SearchInputList.selectedIndex].innerText.indexOf(' =')>0) ? '" + Images.AdvSearch.NotEqual + "' : '" + Images.AdvSearch.Equal + "' ");
			else
				this.SearchInputList.Attributes.Add("onclick", "enableButtons(); ");

			Valraria.Employee.StaticClasses.JavaScript.SetDefaultButton(this, this.OkButton.ID);

			this.SetModifyCurrentListOptions();
			
			// Opportunity status choices are filled only for opportunities, and
			// SetFindMatchingOppStatus fills them only on the first request.
			if(this.OwnerType == "OPPORTUNITY")
				this.SetFindMatchingOppStatus();

			// Check if Last Search is enabled or not.
			if( this.GetLastSearchCatalog()== null)
				this.LastSearchButton.Enabled = false;
			else
				this.LastSearchButton.Enabled = true;
		}

		/// <summary>
		/// The "true"/"false" values of SearchConditions are compared in OkButton_Click. The option
		/// order Add/Narrow/Replace is the index that Search.ApplyModifyCurrentListOption receives.
		/// The lead options are ordered to match the indexes used by ExtractLeadCondition.
		/// </summary>
		private void SetListItems()
		{
			this.SearchConditions.Items.Add( new ListItem( m_StrResMgr.GetString(-1, "GEN_SEARCH_MATCH_ALL"), "true"));
			this.SearchConditions.Items.Add( new ListItem( m_StrResMgr.GetString(-1, "GEN_SEARCH_MATCH_ONE_MORE"), "false"));
			SearchConditions.Items[0].Selected = true;

			this.FindMatching.Items.AddRange( new System.Web.UI.WebControls.ListItem[] {
								new ListItem( m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_COMPANIES"), "Company"),
								new ListItem( m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_INDIVIDUALS"), "Individual"),
								new ListItem( m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_CONTACTS"), "Contact")});
			foreach( System.Web.UI.WebControls.ListItem item in this.FindMatching.Items)
				item.Selected = true;

			

			this.ModifyCurrentListOptions.Items.AddRange( new ListItem[] {
										new ListItem( m_StrResMgr.GetString(-1, "GEN_SEARCH_ADD_RESULT_TO_LIST"), "Add"),
										new ListItem( m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_NARROW_LIST"), "Narrow"),
										new ListItem( m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_REPLACE_LIST"), "Replace")
									});
			// Replace (index 2) is the default modify-list choice.
			this.ModifyCurrentListOptions.Items[2].Selected = true;

			this.LeadConditions.Items.AddRange( new ListItem[] {
									new ListItem( m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_ENTRIES_NOT_LEADS"), "NonLeads"),
									new ListItem( m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_ALL_ENTRIES"), "AllEntries"),
									new ListItem( m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_LEADS"), "LeadsOnly"),
									new ListItem( m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_MY_LEADS"), "MyLeadsOnly")
								});
			this.LeadConditions.Items[0].Selected = true;
			this.LeadConditions.Items[1].Selected = true;
		}

		

		protected void Page_Unload(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// A missing or empty current search string under the owner's session key disables Narrow.
		/// GetCurrentSearchStringSessionTag throws for an unknown owner type.
		/// </summary>
		private void SetModifyCurrentListOptions()
		{
			if(Session[this.GetCurrentSearchStringSessionTag()] == null || Session[this.GetCurrentSearchStringSessionTag()] as string == string.Empty)
			{
				this.DisableNarrowListOption();
			}
		}

		private void DisableNarrowListOption()
		{
			this.IsNarrowListDisabled = true;
			// Disables the second option on the client through its generated element id. The
			// server-side item itself is left enabled.
			this.Controls.Add(new LiteralControl(Valraria.Employee.SessionVars.ScriptEnclose("document.getElementById('ModifyCurrentListOptions_1').disabled=true;document.getElementById('ModifyCurrentListOptions_1').parentElement.disabled = true;")));
		}

		/// <summary>
		/// Loads the opportunity status options once, skipping the option whose field value is "1".
		/// The first two added options are pre-checked: with options 1, 2, 3, 4, the options 2 and
		/// 3 are checked and 4 is not.
		/// </summary>
		private void SetFindMatchingOppStatus()
		{
			if(!this.IsPostBack)
			{
				Valraria.Data.OptionAccess accessOpt = this.m_maxAb.CreateOptionAccess( this.LoginString);

				// The user list cache is handed to the option access object from session, then
				// stored back after the read.
				accessOpt.SetSortedUserList( Session["__optionAccessUserCache"]);
				Session["__optionAccessUserCache"] = accessOpt.GetSortedUserList();

				Valraria.Data.OptionList OppStatusOptions = accessOpt.ReadList( new Valraria.Data.Opportunity().Status);

				int cnt = 0;
				foreach (Valraria.Data.Option op in OppStatusOptions)
				{
					if ( op.FieldValue.CompareTo("1") != 0 ) // Ignore "-New Leads-"
					{
						FindMatchingOppStatus.Items.Add( new ListItem(op.DisplayValue, op.FieldValue) );
						if ( cnt < 2 )	FindMatchingOppStatus.Items[cnt].Selected = true;
						cnt++;
					}
				}
			}
		}

		/// <summary>
		/// Resolution order is the query string (upper-cased), then the hidden field as it stands,
		/// then ABENTRY. The cells for options that do not apply to the chosen type are hidden, and
		/// the result is written back to the hidden field.
		/// </summary>
		private void SetOwnerType()
		{
			if( Request.QueryString["ownertype"] != null)
				this.OwnerType = Request.QueryString["ownertype"].ToString().ToUpper();
			else
			{
				if( this.hidOwnerType.Value == "")
				{
					this.OwnerType= "ABENTRY";
				}
				else
					this.OwnerType = this.hidOwnerType.Value;
			}
			this.hidOwnerType.Value = this.OwnerType;
			
			// we want to hide options that are not inheritable by ownertypes

			// AbEntry
			if(OwnerType != "ABENTRY")
			{
				this.FindControl("Tablecell5").Visible = false;
				this.FindControl("Tablecell7").Visible = false;
			}

			// CSCase
			if(this.OwnerType != "CSCASE")
			{
				this.FindControl("Tablecell8").Visible = false;
			}
			else
			{
				this.OwnerTypeTitle = this.m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_CS_CASE");
			}


			// Opportunity
			if( this.OwnerType != "OPPORTUNITY")
			{
				this.FindControl("Tablecell9").Visible = false;
			}

			if( this.OwnerType =="CSCASE" && !this.IsPostBack)
				this.OptionsTable.Width = Unit.Percentage(60);

			// Any other owner type leaves CurrentObjectKey unset.
			switch( this.OwnerType)
			{
				case "ABENTRY":
					CurrentObjectKey = (new Valraria.Data.AbEntry()).Key;
					break;
				case "CSCASE":
					CurrentObjectKey = (new Valraria.Data.CSCase()).Key;
					break;
				case "OPPORTUNITY":
					CurrentObjectKey = (new Valraria.Data.Opportunity()).Key;
					break;
				default:
					break;
			}			
		}

		/// <summary>
		/// Returns the first catalog entry for the current object key whose display name,
		/// upper-cased, is "*LAST SEARCH". Returns null if there is none.
		/// </summary>
		private Valraria.Data.SearchCatalog GetLastSearchCatalog()
		{
			Valraria.Data.SearchCatalogList ScList = this.ScAccess.ReadList(Search.KEY(this.CurrentObjectKey));
			foreach(Valraria.Data.SearchCatalog sc in ScList)
			{
				if(sc.DisplayName.ToUpper() == "*LAST SEARCH")
					return sc;
			}
			return null;
		}

		/// <summary>
		/// Restores the saved last search from the catalog. It first writes the entry's settings
		/// into LastSearchStorage, then parses its search string into ValueSets. LastSearch then
		/// shows both. If parsing fails on anything other than "AND()", an alert is shown and the
		/// stored settings stay updated but the values do not.
		/// </summary>
		private void LastSearch_DBVersion()
		{
			// Getting the last search from Search Catalog
			Valraria.Data.SearchCatalog sc = this.GetLastSearchCatalog();
			if( sc == null)
				return;

			string SearchString = this.ScAccess.ReadSearchString(sc.Key);

			Valraria.Data.UdfAccess uAccess = m_maxAb.CreateUdfAccess( LoginString);
			Valraria.Data.DetailFieldAccess dAccess = m_maxAb.CreateDetailFieldAccess( LoginString);
			Valraria.Web.MaxDataContainer dataContainer = new Valraria.Web.MaxDataContainer(this, m_maxAb, LoginString, CurrentUser);

			SearchStringParser ssp = new SearchStringParser( dataContainer, OwnerType, SearchString, uAccess, dAccess);
			LastSearchStorage storage = new LastSearchStorage(this, OwnerType);

			// Settings are passed as the Or flag mapped to 1 or 0, the find-matching booleans in
			// list order, the modify-list option and the lead index. CSCASE has no find-matching
			// list and passes -1 for the lead condition.
			if( OwnerType == "OPPORTUNITY")
				storage.SaveSearchSettings( (sc.PropertyOpportunityOr.Value? 1 : 0), 
					new object[] {
						sc.PropertyOpportunityNew.Value,
						sc.PropertyOpportunityInProgress.Value,
						sc.PropertyOpportunityWon.Value,
						sc.PropertyOpportunityLost.Value,
						sc.PropertyOpportunitySuspended.Value,
						sc.PropertyOpportunityAbandoned.Value
					}, 
					sc.ModifyCurrentListOption.Value, ExtractLeadCondition(sc));
			else if( OwnerType == "ABENTRY")
				storage.SaveSearchSettings( (sc.PropertyAbEntryOr.Value? 1 : 0), 
					new object[] {
										 sc.PropertyAbEntryCompany.Value,
										 sc.PropertyAbEntryIndividual.Value,
										 sc.PropertyAbEntryContact.Value
					 }, 
					 sc.ModifyCurrentListOption.Value, ExtractLeadCondition(sc));						
			else
				storage.SaveSearchSettings( (sc.PropertyCSCaseOr.Value? 1 : 0), 
					new object[] { }, 
					sc.ModifyCurrentListOption.Value, -1);

			// Parse SearchString and show on the list
			try
			{
				ssp.SetFilters();
			}
			catch(Valraria.Data.MxProcessSearchStringException)
			{
				// "AND()" is an empty condition list, so a parse failure on it is ignored and the
				// empty value set is still saved.
				if(SearchString!="AND()")
				{
					Valraria.Employee.SessionVars.Alert(this,m_StrResMgr.GetString(-1, "MSG_ADV_SEARCH_UNABLE_PARSE") + SearchString);
					return; 
				}
 
			}
			storage.SaveSearchValues( ssp.ValueSetArray);

			// Show on the List
			this.LastSearch();
		}

		/// <summary>
		/// Does nothing unless LastSearchStorage holds saved values. Otherwise it replaces the list
		/// box and rows with the stored values and selects the first row on the client. It then
		/// restores the control selections and refreshes the session copy of the rows.
		/// </summary>
		private void LastSearch()
		{
			LastSearchStorage ss = new LastSearchStorage(this, this.OwnerType);
 
			if( !ss.IsSet)
				return;
			this.SearchInputList.Items.Clear();
			
			this.ValueSetRows = ss.GetSearchValues();
			this.ViewState.Add( vwsSearchRows, this.ValueSetRows);
 
			string item;
			foreach( ValueSet vs in this.ValueSetRows)
			{
				item = vs.BuildListItem();
				// Decoded because the list box encodes item text when rendering; without this,
				// entities from BuildListItem would appear encoded twice.
				this.SearchInputList.Items.Add( Server.HtmlDecode(item));
			}
			if( this.SearchInputList.Items.Count > 0)
				this.Page.RegisterStartupScript( "setListBoxIdx", 
					SessionVars.ScriptEnclose(
					"\t" +"setListBoxIndex(0);"));

			// set controls according to last search option
			ss.SetMatchAllCondition( this.SearchConditions);
			// Passing IsNarrowListDisabled keeps a saved Narrow choice from being reselected when
			// narrowing is unavailable.
			ss.SetModifyCurrentList( this.ModifyCurrentListOptions, this.IsNarrowListDisabled);
			
			ss.SetLeadCondition( this.LeadConditions);
			
			if( this.OwnerType =="OPPORTUNITY")
				ss.SetFindMatching( this.FindMatchingOppStatus);
			else if( this.OwnerType == "ABENTRY")
				ss.SetFindMatching( this.FindMatching);

			Session.Add( "advSearchValuesToChange", this.ValueSetRows);
		}

		/// <summary>
		/// Maps the catalog lead flags to the LeadConditions index: 0 NonLeads, 1 AllEntries, 2
		/// LeadsOnly, 3 MyLeadsOnly. NotLeadsOnly together with LeadsOnly gives 1, and no flag set
		/// also gives 1.
		/// </summary>
		private int ExtractLeadCondition(Valraria.Data.SearchCatalog sc)
		{
			if( sc.PropertyAbEntryNotLeadsOnly.Value && sc.PropertyAbEntryLeadsOnly.Value)
				return 1;
			if( sc.PropertyAbEntryNotLeadsOnly.Value)
				return 0;
			if( sc.PropertyAbEntryLeadsOnly.Value)
				return 2;
			if( sc.PropertyAbEntryMyLeadsOnly.Value)
				return 3;
			return 1;
		}

		/// <summary>
		/// Builds a match-all field string from the stored values; if it is null or "AND()",
		/// nothing is written. Otherwise it updates the first catalog entry read for the key with
		/// the stored settings, then sets the entry's search string.
		/// </summary>
		private void SaveLastSearchToCatalog(string SelectedKey)
		{
			// Construct SearchString
			LastSearchStorage ss = new LastSearchStorage(this, this.OwnerType);

			Valraria.Employee.AdvancedSearch advSearch = new Valraria.Employee.AdvancedSearch( new Valraria.Web.MaxDataContainer( this, m_maxAb, this.LoginString, null));

			string SearchString = advSearch.ConstructFieldsSearchString( true, ss.GetSearchValues());

			if( SearchString == null || SearchString == "AND()")
			{
				SearchString = string.Empty;
				return;
			}
				

			try
			{			
				// Updating Search Catalog's Search Condition
				Valraria.Data.SearchCatalogList ScList = this.ScAccess.ReadList(Search.KEY(SelectedKey));
				if(ScList!=null && ScList.Count>0)
				{
					Valraria.Data.SearchCatalog sc = ScList.Item(0);
					sc.ModifyCurrentListOption.Value = ss.MCLCondition;
					
					if(this.OwnerType == "OPPORTUNITY")
					{
						// A stored MatchAllCondition of 1 becomes a true Or flag, the reverse of
						// the mapping LastSearch_DBVersion applies when reading.
						sc.PropertyOpportunityOr.Value = ss.MatchAllCondition == 1;
						// Indexes follow the FindMatchingOppStatus order used when reading the
						// entry back.
						sc.PropertyOpportunityNew.Value			= (bool)((object[])ss.FindMatching)[0];
						sc.PropertyOpportunityInProgress.Value	= (bool)((object[])ss.FindMatching)[1];
						sc.PropertyOpportunityWon.Value			= (bool)((object[])ss.FindMatching)[2];
						sc.PropertyOpportunityLost.Value		= (bool)((object[])ss.FindMatching)[3];
						sc.PropertyOpportunitySuspended.Value	= (bool)((object[])ss.FindMatching)[4];
						sc.PropertyOpportunityAbandoned.Value	= (bool)((object[])ss.FindMatching)[5];
					}
					else if( OwnerType == "ABENTRY")
					{
						sc.PropertyAbEntryOr.Value = ss.MatchAllCondition == 1;
						sc.PropertyAbEntryCompany.Value			= (bool)((object[])ss.FindMatching)[0];
						sc.PropertyAbEntryIndividual.Value		= (bool)((object[])ss.FindMatching)[1];
						sc.PropertyAbEntryContact.Value			= (bool)((object[])ss.FindMatching)[2];
					
						sc.PropertyAbEntryMyLeadsOnly.Value = false;
						sc.PropertyAbEntryNotLeadsOnly.Value = false;
						// The SetBoolean calls below overwrite these flags. Condition 2 leaves
						// only LeadsOnly true. Condition 1 ends with all three false, which
						// ExtractLeadCondition reads back as 1.
						if( ss.LeadCondition == 1)
						{
							sc.PropertyAbEntryMyLeadsOnly.Value = true;
							sc.PropertyAbEntryNotLeadsOnly.Value = true;
						}
						SetBoolean(sc.PropertyAbEntryMyLeadsOnly, ss.LeadCondition,3);
						SetBoolean(sc.PropertyAbEntryNotLeadsOnly, ss.LeadCondition,0);
						SetBoolean(sc.PropertyAbEntryLeadsOnly, ss.LeadCondition,2);
					}
					else if( OwnerType == "CSCASE")
					{
						sc.PropertyCSCaseOr.Value	= ss.MatchAllCondition == 1;
					}
				

					this.ScAccess.Update( sc);
				}

				this.ScAccess.SetSearchString( SelectedKey, SearchString);
			}
			catch( Exception ex)
			{
				// An exception whose message is exactly "AND()" is ignored; any other failure is
				// shown as an alert.
				if( ex.Message != "AND()")
				{
					Valraria.Employee.SessionVars.Alert(this,m_StrResMgr.GetString(-1, "MSG_ADV_SEARCH_UNABLE_SET") + ex.Message);
					return; 
				}
			}
		}
		/// <summary>
		/// Sets the flag true exactly when A equals B.
		/// </summary>
		private void SetBoolean(Valraria.Data.MxBoolean mxBool, int A, int B)
		{
			mxBool.Value = A==B?true:false; 
		}

		/// <summary>
		/// The field dialog leaves its results in session under advSearchFields and
		/// advSearchValues, and both must be present. The new value sets are appended to the rows
		/// and the list box. The session list is cleared afterwards so a later postback does not
		/// append them again.
		/// </summary>
		private void ActionAdd_Click(object sender, System.EventArgs e)
		{
			this.SetCallToFieldsDialog();

			if( Session["advSearchFields"]==null || Session["advSearchValues"]==null)
				return;
 
			System.Collections.ArrayList tempValueSetRows = (System.Collections.ArrayList)Session["advSearchValues"];
 
			string item;
			foreach( ValueSet vs in tempValueSetRows)
			{
				this.ValueSetRows.Add( vs);
				item = Server.HtmlDecode(vs.BuildListItem());
				this.SearchInputList.Items.Add( item);			
			}
			this.ViewState.Add( vwsSearchRows, this.ValueSetRows);
			// Keeps LastSearchStorage in step so LastSearch can restore this state.
			new LastSearchStorage(this, this.OwnerType).SaveSearchValues( this.ValueSetRows);
			
			// Selects the newly added last row on the client.
			if( this.SearchInputList.Items.Count > 0)
				this.Page.RegisterStartupScript( "setListBoxIdx", 
					SessionVars.ScriptEnclose(
					"\t" +"setListBoxIndex(" + (this.SearchInputList.Items.Count - 1) + ");"));

			((System.Collections.ArrayList)Session["advSearchValues"]).Clear();
		}

		/// <summary>
		/// Expects a row to be selected. Each value set returned by the change dialog is written to
		/// the selected index in both the rows and the list box.
		/// </summary>
		private void ActionChange_Click(object sender, System.EventArgs e)
		{
			this.SetCallToFieldsDialog();
			if( Session["advSearchValues"] == null)
				return;
 
			System.Collections.ArrayList tempValueSetRows = (System.Collections.ArrayList)Session["advSearchValues"];

			string item;
			foreach( ValueSet vs in tempValueSetRows)
			{
				this.ValueSetRows[this.SearchInputList.SelectedIndex] = vs;
				item = Server.HtmlDecode(vs.BuildListItem());
				this.SearchInputList.Items[this.SearchInputList.SelectedIndex].Text = item;
			}
			this.ViewState.Add( vwsSearchRows, this.ValueSetRows);
			new LastSearchStorage(this, this.OwnerType).SaveSearchValues( this.ValueSetRows);
			((System.Collections.ArrayList)Session["advSearchValues"]).Clear();
		}

		/// <summary>
		/// Removes the same index from the rows and the list box, then clamps the client selection.
		/// For example, with 3 items and index 2 removed, the selection moves to 1. Removing the
		/// only item gives -1, and no script is registered.
		/// </summary>
		private void ActionRemove_Click(object sender, System.EventArgs e)
		{
			int idx = this.SearchInputList.SelectedIndex;

			if( this.SearchInputList.SelectedItem == null)
				return;

			this.ValueSetRows.RemoveAt(idx);
			this.SearchInputList.Items.Remove( this.SearchInputList.SelectedItem);

			this.SetCallToFieldsDialog();
			if(idx > (this.SearchInputList.Items.Count-1))
				idx = (this.SearchInputList.Items.Count-1);

			if( idx > -1)
				this.Page.RegisterStartupScript( "setListBoxIdx", 
					"<script language=javascript>" +
					"\t" +"setListBoxIndex("+idx+");"+
					"</script>");

			new LastSearchStorage(this, this.OwnerType).SaveSearchValues( this.ValueSetRows);
		}

		/// <summary>
		/// Flips the selected row between equal and not-equal and rebuilds its list text. The
		/// button text then names the opposite comparison, the one the next click will apply.
		/// </summary>
		private void ActionExpression_Click(object sender, System.EventArgs e)
		{
			if( this.SearchInputList.SelectedItem == null)
				return;

			int selectedIndex = this.SearchInputList.SelectedIndex;

			ValueSet newVS = (ValueSet)this.ValueSetRows[ selectedIndex];
			newVS.IsEqual = ! newVS.IsEqual; 
 
			this.ActionExpression.Text = newVS.IsEqual ? m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_NOT_EQUAL") : m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_EQUAL");
 
			string item = newVS.BuildListItem();
			this.SearchInputList.Items[selectedIndex].Text = Server.HtmlDecode(item);
 
			this.ValueSetRows[ selectedIndex] = newVS;
			new LastSearchStorage(this, this.OwnerType).SaveSearchValues( this.ValueSetRows);
		}

		
		#region Web Form Designer generated code
		/// <summary>
		/// Interface strings are set before base.OnInit. The event handlers are wired here, so on a
		/// postback they run after Page_Load has restored the rows and owner type.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			this.SetInterfaceStrings();
			InitializeComponent();

			this.ActionAdd.Click += new System.EventHandler(this.ActionAdd_Click);
			this.ActionChange.Click += new System.EventHandler(this.ActionChange_Click);
			this.ActionRemove.Click += new System.EventHandler(this.ActionRemove_Click);
			this.ActionExpression.Click += new System.EventHandler(this.ActionExpression_Click);
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			this.SearchInputList.SelectedIndexChanged+= new System.EventHandler(this.SelectedIndexChanged);
			this.LastSearchButton.Click+=new EventHandler(LastSearchButton_Click);
			this.CatalogButton.Click+=new EventHandler(CatalogButton_Click);

			this.Unload += new System.EventHandler(this.Page_Unload);
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
		}

		private void SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// With OwnerType "ABENTRY" and askThere "true", the Add button gets callValueSetDlg('',
		/// 'ABENTRY', true);. The owner type is escaped because it can come from the query string.
		/// </summary>
		private void SetCallToFieldsDialog()
		{
			this.ActionAdd.Attributes.Add( "onclick", 
				string.Format("callValueSetDlg('', '{0}', {1});",
				EncodeJsString(this.OwnerType), 
				this.askThere));

			this.ActionChange.Attributes.Add("onclick", 
				string.Format("callValueSetChangeDlg('{0}');",
				EncodeJsString(this.OwnerType)));
			this.CancelButton.Attributes.Add( "onclick", "window.close();");
		}

		private static string EncodeJsString(string value)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			foreach (char c in value)
			{
				if (char.IsLetterOrDigit(c) || c == ' ' || c == '_' || c == '-' || c == '.')
					sb.Append(c);
				else
					sb.AppendFormat("\\u{0:x4}", (int)c);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Rechecks the login, builds and combines the entry-type and field strings, applies the
		/// modify-list option against the current search and stores the result in session. It then
		/// saves the settings and values to LastSearchStorage, creates the last-search catalog
		/// entry if needed and updates it. The string is returned to the opener with backslashes
		/// and double quotes escaped.
		/// </summary>
		private void OkButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				LoginString = Valraria.Data.UserAccess.CheckLogin(this);
				m_maxAb = (Valraria.Data.AddressBookMaster)Session["maxAb"];
				CurrentUser = (Valraria.Data.User)Session["loggedInUser"];
			}
			catch
			{
				this.Page.RegisterStartupScript("SessionExpired",
					SessionVars.ScriptEnclose(
					"window.returnValue='sessionexpired'; window.close();"));
				return;
			}

			string entryType = this.ConstructEntryTypeSearchString();
			
			Valraria.Employee.AdvancedSearch advSearch = new Valraria.Employee.AdvancedSearch( new Valraria.Web.MaxDataContainer( this, m_maxAb, this.LoginString, null));

			string fieldsSearchString = "";
			
			// For address book entries with no rows, the window closes without setting a return
			// value.
			if(this.ValueSetRows.Count==0)
			{
				if(OwnerType=="ABENTRY") // for the "Clear" button in the Address Book CP Companies, Contacts and Individuals links
				{
					this.Page.RegisterStartupScript("", 
						SessionVars.ScriptEnclose(
						"window.close();"));
					return;
				}
			}
			else
			{
				// The selected "true"/"false" value is compared case-insensitively with "True" to
				// choose match-all or match-any.
				fieldsSearchString = advSearch.ConstructFieldsSearchString( (this.SearchConditions.SelectedValue.ToUpper() == true.ToString().ToUpper()), this.ValueSetRows);
			}

			string SearchString;

			// For example, entryType EQ(AbEntryType, "Company") and field string X give
			// AND(EQ(AbEntryType, "Company"), X). If both are empty, the dialog stays open and
			// nothing is saved.
			if( entryType != "" && fieldsSearchString != "")
				SearchString = "AND(" + entryType + ", " + fieldsSearchString + ")";
			else if( fieldsSearchString != "")
				SearchString = fieldsSearchString;
			else if( entryType != "")
				SearchString = entryType;
			else
			{
				return;
			}

			// Modifying Current Search Condition

			string CurrentSearchString = Session[this.GetCurrentSearchStringSessionTag()] as string;
			// The selected index is 0 for Add, 1 for Narrow and 2 for Replace, following the order
			// set in SetListItems.
			SearchString = Valraria.Employee.Search.ApplyModifyCurrentListOption(this,CurrentSearchString, SearchString, this.ModifyCurrentListOptions.SelectedIndex);
			
			Session.Add(GetCurrentSearchStringSessionTag(), SearchString);
			Valraria.Employee.SessionVars.SetPreviouslySelectedMCLItemIndex(Session, this.ModifyCurrentListOptions.SelectedIndex);
			
			// CSCASE has no find-matching or lead lists, so it passes null for both.
			System.Web.UI.WebControls.CheckBoxList cblFindMatching = this.FindMatchingOppStatus;
			System.Web.UI.WebControls.RadioButtonList rblLeadConditions = this.LeadConditions;
			if(this.OwnerType == "ABENTRY") cblFindMatching = this.FindMatching;
			else if(this.OwnerType=="CSCASE") { cblFindMatching = null; rblLeadConditions = null;}

			LastSearchStorage ss = new LastSearchStorage(this, this.OwnerType);
 			ss.SaveSearchSettings(this.SearchConditions, this.ModifyCurrentListOptions, cblFindMatching, rblLeadConditions);
			ss.SaveSearchValues( this.ValueSetRows);
			// Saving options to last search
			Valraria.Data.SearchCatalog sc = GetLastSearchCatalog();

			// Create "Last Search", if not exist
			if( sc == null)
			{
				// Creates the entry owned by and readable by the current user, named by the
				// GEN_ADV_SEARCH_LAST resource.
				sc = new Valraria.Data.SearchCatalog(CurrentObjectKey);
				sc.SetFieldLabels();
				sc.Name.Value = m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_LAST");

				sc.Owner.Value = ((Valraria.Data.User)Session["loggedInUser"]).Key;
				sc.ReadAccess.Value = ((Valraria.Data.User)Session["loggedInUser"]).Key;

				this.ScAccess.Insert( sc);
			}
			
			SaveLastSearchToCatalog(sc.Key);

			// Registering Search String to Client
			this.Page.RegisterStartupScript("", 
				SessionVars.ScriptEnclose(
				"window.returnValue=\"" + SearchString.Replace( "\\", "\\\\").Replace( "\"", "\\\"") + "\"; window.close();"));
		}

		/// <summary>
		/// Takes the rows left in session by the catalog dialog and removes them from session so
		/// they are applied only once. It rebuilds the list box, restores the control selections
		/// from LastSearchStorage as it stands and saves the new values there.
		/// </summary>
		private void CatalogButton_Click(object sender, System.EventArgs e)
		{
			if( Session["__CatalogValueSetRows"] == null)
				return;

			this.SearchInputList.Items.Clear();

			this.ValueSetRows = (ArrayList)Session["__CatalogValueSetRows"];
			Session.Remove( "__CatalogValueSetRows");
			this.ViewState.Add( vwsSearchRows, this.ValueSetRows);
			Session.Add( "advSearchValuesToChange", this.ValueSetRows);

			string item;
			foreach( ValueSet vs in this.ValueSetRows)
			{
				item = vs.BuildListItem();
				this.SearchInputList.Items.Add( HttpUtility.HtmlDecode(item));
			}
			{
				LastSearchStorage ss = new LastSearchStorage(this, this.OwnerType);
				// set controls according to last search option
				ss.SetMatchAllCondition( this.SearchConditions);
				ss.SetModifyCurrentList( this.ModifyCurrentListOptions, this.IsNarrowListDisabled);
			
				ss.SetLeadCondition( this.LeadConditions);
				ss.SaveSearchValues( this.ValueSetRows);

				if( this.OwnerType =="OPPORTUNITY")
					ss.SetFindMatching( this.FindMatchingOppStatus);
				else if( this.OwnerType == "ABENTRY")
					ss.SetFindMatching( this.FindMatching);

				if( this.SearchInputList.Items.Count > 0)
					this.Page.RegisterStartupScript( "setListBoxIdx", 
						SessionVars.ScriptEnclose(
						"\t" + "setListBoxIndex(0);"));
			}

		}
		#endregion

		/// <summary>
		/// ABENTRY with Company and Contact checked gives OR(EQ(AbEntryType, "Company"),
		/// EQ(AbEntryType, "Contact")), ANDed with the leads string when that is not empty. With
		/// none checked, only Search.LIKE("LeadStatus", 99999) is returned. For OPPORTUNITY with
		/// statuses 2 and 3 checked, the trailing comma is cut to give
		/// OR(EQ(Status,2),EQ(Status,3)); a single status is also wrapped in OR. CSCASE, and
		/// OPPORTUNITY with nothing checked, give NEQ(Status,-9999); other owner types give an
		/// empty string.
		/// </summary>
		private string ConstructEntryTypeSearchString()
		{
			string strEntryTypeSearchString ="";
			int nCheckedCount = 0;
			int i;

			switch( this.OwnerType)
			{
				case "ABENTRY":
					for( i = 0; i < FindMatching.Items.Count; i++)
					{
						if( FindMatching.Items[i].Selected)
						{
							if( nCheckedCount > 0)
								strEntryTypeSearchString += ", ";
							strEntryTypeSearchString += string.Format("EQ(AbEntryType, \"{0}\")", FindMatching.Items[i].Value);
							++nCheckedCount;
						}
					}

					if( nCheckedCount == 0)
						return Search.LIKE( "LeadStatus", 99999);
					else if( nCheckedCount > 1)
						strEntryTypeSearchString = "OR(" + strEntryTypeSearchString + ")";

					string userKey = ((Valraria.Data.User)Session["loggedInUser"]).Key;
					string leadsSearchString = Valraria.Employee.Search.GetLeadsSearchString(LeadConditions, userKey);
					if( strEntryTypeSearchString!="" && leadsSearchString!="")
						return ("AND(" + strEntryTypeSearchString + ", " + leadsSearchString + ")");
					else
						return ( strEntryTypeSearchString + leadsSearchString);

				case "CSCASE":
					strEntryTypeSearchString = "NEQ(Status,-9999)";
					if( nCheckedCount > 1)
						return ("OR(" + strEntryTypeSearchString + ")");
					else
						return ( strEntryTypeSearchString );

				case "OPPORTUNITY":					
					strEntryTypeSearchString = "";
					foreach( ListItem li in FindMatchingOppStatus.Items)
					{
						if( li.Selected)
							strEntryTypeSearchString += string.Format("EQ(Status,{0})", li.Value) + ",";
					}

					if(strEntryTypeSearchString == string.Empty)
						return "NEQ(Status,-9999)";

					return ("OR("+strEntryTypeSearchString.Substring(0,strEntryTypeSearchString.Length-1)+")");
				
				default:
					return "";
			}
		}

		private void LastSearchButton_Click(object sender, System.EventArgs e)
		{
			LastSearch_DBVersion();
		}

		/// <summary>
		/// Maps each owner type to its own session key for the current search string. Any other
		/// owner type throws.
		/// </summary>
		private string GetCurrentSearchStringSessionTag()
		{
			switch(this.OwnerType)
			{
				case "ABENTRY": return "_ab_searchstring";
				case "CSCASE": return "_cs_searchstring";
				case "OPPORTUNITY": return "_opp_searchstring";
				default: throw new Exception("GetCurrentSearchStringSessionTag(): Unknown Owner Type (\"" + this.OwnerType + "\").");
			}
		}
	}
}
