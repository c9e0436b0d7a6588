/*
 * Runs the saved-search dialog of the advanced search. It lists the saved search catalogs for one
 * object kind, chosen by the "ot" query value, and lets the user add, update, retrieve, delete or
 * mark one as the startup search. On the first request the opener's search options arrive in the
 * query string and go into LastSearchStorage. Save and Add later copy those options, plus the
 * built field search string, into the selected catalog. Retrieve copies a catalog back into
 * storage and the session. Each list rebuild also writes JavaScript arrays indexed by list
 * position, so item order and array order must match.
 */
namespace Valraria.Employee.Dialogs.AdvSearch
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Text;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	using RenvaZa;
	using Valraria.Data;
	using Valraria.Employee;
	using Valraria.Employee.StaticClasses;
	using Valraria.Web;
	using SessionVars = Valraria.Employee.SessionVars;

	/// <summary>
	/// Implements IRequiresSessionState because every request reads session values such as the
	/// string resource manager, address book master and login string.
	/// </summary>
	public class CatalogList : Valraria.Web.MaxData, System.Web.SessionState.IRequiresSessionState
	{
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
				return (ASP.global_asax)this.Context.ApplicationInstance;
			}
		}
		/// <summary>
		/// Runs from OnInit, before Page_Load, so it takes the resource manager straight from the
		/// session. The field is kept because SetButtons and the error alerts use it later.
		/// </summary>
		private void SetInterfaceStrings()
		{
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
			interfaceStringPageTitle=m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_PAGE_TITLE");
			CatalogListLabel.Text=m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_SAVED");
			AddButton.Text =m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_ADD");
			SaveButton.Text =m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_SAVE");
			RetrieveButton.Text =m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_RETRIEVE");
			PropertiesButton.Text=m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_PROPERTIES");
			DeleteButton.Text=m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_DEL");
			CloseButton.Text = m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_CLOSE");
			RetrieveCheckBox.Text=m_StrResMgr.GetString(-1, "MSG_RETRIEVE_THIS_CATALOG");
			lblDescription.Text=m_StrResMgr.GetString(-1, "FLD_SEARCH_DESCRIPTION");
			DataBind();
		}
		/// <summary>
		/// Text for the page title
		/// </summary>
		protected string interfaceStringPageTitle="";
		protected System.Web.UI.HtmlControls.HtmlInputHidden LastEditedKey;
		protected System.Web.UI.WebControls.Label CatalogListLabel;
		protected System.Web.UI.WebControls.ListBox CatalogListbox;
		protected System.Web.UI.WebControls.Button AddButton;
		protected System.Web.UI.WebControls.Button SaveButton;
		protected System.Web.UI.WebControls.Button RetrieveButton;
		protected System.Web.UI.WebControls.Button PropertiesButton;
		protected System.Web.UI.WebControls.Button DeleteButton;
		protected System.Web.UI.WebControls.Button CloseButton;
		protected System.Web.UI.WebControls.CheckBox RetrieveCheckBox;
		protected System.Web.UI.WebControls.Label lblDescription;
		protected System.Web.UI.WebControls.Label DescriptionTextbox;
		protected System.Web.UI.WebControls.Button DummyButton;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		private StrResourceMgr m_StrResMgr;

		private Valraria.Data.AddressBookMaster abMaster = null;
		private Valraria.Data.AbEntryAccess abAccess=null;
		private Valraria.Data.SearchCatalogAccess ScAccess=null;
		private Valraria.Data.GroupAccess groupAccess=null;
		/// <summary>
		/// Key of a blank instance of the owner's object type. FillCatalogList passes it to
		/// Search.KEY so that only catalogs of that kind are read. It stays null for an
		/// unrecognised owner type.
		/// </summary>
		private string CurrentObjectKey=null;
		private string OwnerType=null;
		/// <summary>
		/// Set when OpenDB reports an expired session. The click handlers then return at once,
		/// since the window is already being closed.
		/// </summary>
		private bool pageExpired = false;

		/// <summary>
		/// List position of the user's default startup catalog, or -1. It is reset on each load and
		/// set by FillCatalogList when a key matches.
		/// </summary>
		int defaultSearchCatalogIndex;

		private void Page_Load(object sender, System.EventArgs e)
		{
			Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
			pageExpired = false;
			try
			{
				OpenDB();
			}
			catch (SessionExpireException)
			{
				pageExpired = true;
				JavaScript.CloseWindow(this, "sessionexpired");
				return;
			}
			abMaster = (Valraria.Data.AddressBookMaster)Session["maxAb"];
			LoginString = Session["loginString"].ToString();
			abAccess = abMaster.CreateAbEntryAccess(LoginString);
			ScAccess=Master.CreateSearchCatalogAccess(LoginString);
			SetOwnerType();
			groupAccess=Master.CreateGroupAccess(LoginString);
			defaultSearchCatalogIndex=-1;

			// The startup checkbox applies only to address book entries, because the default
			// startup catalog is read and written through the address book entry access.
			if (OwnerType=="ABENTRY")
				RetrieveCheckBox.Visible=true;
			else
			    RetrieveCheckBox.Visible=false;
			
			// Query options are read only on the first request. On postbacks the list comes from
			// view state until a handler refills it.
			if (!IsPostBack)
			{
				ReadInputParameters();
				FillCatalogList();
				if (defaultSearchCatalogIndex>-1)
				{
					CatalogListbox.SelectedIndex=defaultSearchCatalogIndex;
					RetrieveCheckBox.Checked = true;
				} 
			}
			// Click handlers run after Load, so handlers that change the list call SetButtons
			// again.
			SetButtons();
		}
		/// <summary>
		/// Copies the opener's search options from the request into LastSearchStorage, which Save
		/// and Add read later. Convert.ToInt32 turns a missing value into 0.
		/// </summary>
		private void ReadInputParameters()
		{
			string NewMatchAll=Request["matchall"];
			string NewCurrentListOption=Request["mcl"];
			LastSearchStorage lss = new LastSearchStorage(this, OwnerType);

			lss.MatchAllCondition = Convert.ToInt32(NewMatchAll);
			lss.MCLCondition=Convert.ToInt32(NewCurrentListOption);

			if (OwnerType!="CSCASE")
			{
				string FindMatching=Request["findmatch"];
				// findmatch is a comma list of flags by position, so "1,0,1" gives
				// FindMatching[0]=true, [1]=false and [2]=true.
				string[] FindMatchingSplitArr = FindMatching.Split(',' );
				int j=0;
				foreach (string s in FindMatchingSplitArr)
				{
					lss.FindMatching[j++]=(s=="1");
				}
			}
			string NewLeadCondition ;
			if (OwnerType=="ABENTRY")
			{
				NewLeadCondition =Request["leads"];
				lss.LeadCondition = Convert.ToInt32(NewLeadCondition);
			}

			lss.SaveSearchSettings(lss.MatchAllCondition, lss.FindMatching,lss.MCLCondition, lss.LeadCondition);
		}
		/// <summary>
		/// A missing or empty "ot" value defaults to ABENTRY.
		/// </summary>
		private void SetOwnerType()
		{
			OwnerType = Request.QueryString["ot"];
			if (Valraria.Employee.MaxData.IsNullOrIsEmpty(OwnerType))
				OwnerType="ABENTRY";
			switch (OwnerType)
			{
				case "ABENTRY":
				{
					CurrentObjectKey=new AbEntry().Key;
					break;
				}
				case "CSCASE":
				{
					CurrentObjectKey=new CSCase().Key;
					break;
				}
				case "OPPORTUNITY":
				{
					CurrentObjectKey=new Opportunity().Key;
					break;
				}
				default:
					break;
			}
		}

		/// <summary>
		/// Rebuilds the list from storage and keeps the previous selection index while it is still
		/// in range. Item values are URL-encoded keys, which is why the handlers URL-decode
		/// SelectedValue and MakeLastEditedSearchCatalogSelected encodes before its lookup.
		/// </summary>
		private void FillCatalogList()
		{
			int oldIndex=CatalogListbox.SelectedIndex;
			string DefaultSearchCatalogKey=abAccess.ReadDefaultStartupSearchCatalog();
			CatalogListbox.Items.Clear();

			SearchCatalogList scList=ScAccess.ReadList(Valraria.Employee.Search.KEY(CurrentObjectKey));
			int num=0;
			String script="var desc = Array();";
			foreach(SearchCatalog scatalog in scList)
			{
				if (scatalog.Key.CompareTo(DefaultSearchCatalogKey)==0)
					defaultSearchCatalogIndex=num;

				String description=ScAccess.GetDescription(scatalog);
				
				ListItem li=new ListItem(scatalog.DisplayName, Server.UrlEncode(scatalog.Key));
				CatalogListbox.Items.Add(li);
				// desc[i] holds the HTML-encoded description of item i with CRLF turned into <br>,
				// so "a\r\nb" becomes "a<br>b". It uses the same counter as the list items.
				script=script+String.Format("desc[{0}] = \"{1}\";", num++, Server.HtmlEncode(description).Replace("\r\n","<br>"));
			}

			this.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(script)));



			num=0;
			string script2="var racc = Array();";
			string access;
			foreach (SearchCatalog scatalog in scList)
			{
				// calculate the read only access
				access="1";
				// A catalog is editable (racc 0) when it has no owner, belongs to the current user
				// or one of the user's groups, or when the user may modify other users' private
				// entries. Otherwise racc is 1.
				if (scatalog.Owner.Value=="" || 
					scatalog.Owner.Value==CurrentUser.Key ||
					groupAccess.IsMemberOf(scatalog.Owner.Value, CurrentUser.Key) ||
					CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value==true)
					access="0";

				script2=script2+String.Format("racc[{0}] = {1};", num++, access);
			}
			this.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(script)));
			this.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(script2)));
			// The attribute is reset on every fill, so the prefixed updateCheckBox call carries
			// only the default index found in this fill rather than stacking on earlier ones.
			CatalogListbox.Attributes["onchange"]= "return showDescription(this);";

			if (OwnerType=="ABENTRY")
				CatalogListbox.Attributes["onchange"]= "updateCheckBox(" + defaultSearchCatalogIndex + ");" + CatalogListbox.Attributes["onchange"];
			if (oldIndex < CatalogListbox.Items.Count && oldIndex >-1)
				CatalogListbox.SelectedIndex=oldIndex;
		}

		/// <summary>
		/// With no catalogs, every action that needs a selection is disabled and the startup box is
		/// cleared. Otherwise the first item is selected if none is.
		/// </summary>
		private void SetButtons()
		{
			if (CatalogListbox.Items.Count==0)
			{
				SaveButton.Enabled=false;
				DeleteButton.Enabled=false;
				PropertiesButton.Enabled=false;
				RetrieveButton.Enabled=false;
				RetrieveCheckBox.Enabled=false;
				RetrieveCheckBox.Checked=false;
			}
			else
			{
				SaveButton.Enabled=true;
				DeleteButton.Enabled=true;
				PropertiesButton.Enabled=true;
				RetrieveButton.Enabled=true;
				RetrieveCheckBox.Enabled=true;

				if (CatalogListbox.SelectedIndex==-1)
					CatalogListbox.SelectedIndex=0;

			}
			SetOnClick(CloseButton, "window.close();");
			// OwnerType comes from the query string, so it is escaped before it goes inside a
			// JavaScript string literal.
			SetOnClick(AddButton, String.Format("return showProperties(true, \"{0}\");",JsStringEncode(OwnerType)));
			SetOnClick(PropertiesButton, String.Format("return showProperties(false, \"{0}\");",JsStringEncode(OwnerType)));
			SetOnClick(SaveButton, String.Format("return AreYouSureTo (\"{0}\");", m_StrResMgr.GetString(-1,"MSG_CONFIRM_UPDATE_SEL_SAVED_SEARCH")));
			SetOnClick(DeleteButton, String.Format("return AreYouSureTo (\"{0}\");", m_StrResMgr.GetString(-1,"MSG_CONFIRM_DEL_SEL_SAVED_SEARCH")));
		}

		private void SetOnClick(Button oButton, string Script)
		{
			oButton.Attributes["onclick"]=Script;
		}

		private static string JsStringEncode(string value)
		{
			if (value == null)
				return String.Empty;
			StringBuilder sb = new StringBuilder(value.Length);
			foreach (char c in value)
			{
				if ((c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || (c >= '0' && c <= '9') || c == '_')
					sb.Append(c);
				else
					sb.Append("\\u").Append(((int)c).ToString("x4"));
			}
			return sb.ToString();
		}

		/// <summary>
		/// Maps each of the three known owner types to its session tag and throws for any other
		/// value.
		/// </summary>
		private string GetCurrentSearchStringSessionTag()
		{
			switch (OwnerType)
			{
				case "ABENTRY":
				{
					return "_ab_searchstring";
				}

				case "CSCASE":
				{
					return "_cs_searchstring";
				}

				case "OPPORTUNITY":
				{
					return "_opp_searchstring";
				}
			}

			throw new Exception("GetCurrentSearchStringSessionTag(): Unknown Owner Type (\"" + OwnerType + "\").");
		}

		#region Web Form Designer generated code

		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			// 
			SetInterfaceStrings();
			InitializeComponent();
			base.OnInit(e);
		}
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
			this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
			this.PropertiesButton.Click += new System.EventHandler(this.PropertiesButton_Click);
			this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
			this.RetrieveButton.Click += new System.EventHandler(this.RetrieveButton_Click);
			this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
			this.RetrieveCheckBox.CheckedChanged+=new EventHandler(RetrieveCheckBox_CheckedChanged);

		}
		#endregion

		/// <summary>
		/// Refills the list to show changed catalogs and reselects the one whose key is in the
		/// LastEditedKey hidden field.
		/// </summary>
		private void PropertiesButton_Click(object sender, System.EventArgs e)
		{
			if (pageExpired)
				return;

			FillCatalogList();
			MakeLastEditedSearchCatalogSelected();
		}

		private void SaveButton_Click(object sender, System.EventArgs e)
		{
			if (pageExpired || CatalogListbox.SelectedIndex==-1)
				return;
			string SelectedKey=Server.UrlDecode(CatalogListbox.SelectedValue);
			SaveLastSearchToCatalog(SelectedKey);
			FillCatalogList();
		}
	    
		/// <summary>
		/// Writes the stored last search into the catalog with the given key: option flags through
		/// Update, field criteria through SetSearchString. The empty condition "AND()" is saved as
		/// an empty string. The search string is set even if no catalog with that key was read, and
		/// any failure becomes an alert instead of an exception.
		/// </summary>
		private void SaveLastSearchToCatalog(string SelectedKey)
		{
			LastSearchStorage lss = new LastSearchStorage(this, OwnerType);

			Valraria.Employee.AdvancedSearch AdvSearch = new Valraria.Employee.AdvancedSearch(new MaxDataContainer(this, Master, LoginString, null));
			string CurrentFieldsSearchString = AdvSearch.ConstructFieldsSearchString (true, lss.GetSearchValues());
			if (CurrentFieldsSearchString==null || CurrentFieldsSearchString=="AND()")
				CurrentFieldsSearchString=String.Empty;

			try
			{
				SearchCatalogList scList=ScAccess.ReadList(Valraria.Employee.Search.KEY(SelectedKey));
				if (scList!=null && scList.Count>0)
				{
					SearchCatalog scatalog=scList.Item(0);
					// FindMatching positions follow the order in which ReadInputParameters stored
					// them: six for opportunities, three for address book entries.
					scatalog.ModifyCurrentListOption.Value=lss.MCLCondition;

					if (OwnerType=="OPPORTUNITY")
					{
						scatalog.PropertyOpportunityOr.Value=(lss.MatchAllCondition==1);
						scatalog.PropertyOpportunityNew.Value=(bool)lss.FindMatching[0];
						scatalog.PropertyOpportunityInProgress.Value=(bool)lss.FindMatching[1];
						scatalog.PropertyOpportunityWon.Value=(bool)lss.FindMatching[2];
						scatalog.PropertyOpportunityLost.Value=(bool)lss.FindMatching[3];
						scatalog.PropertyOpportunitySuspended.Value=(bool)lss.FindMatching[4];
						scatalog.PropertyOpportunityAbandoned.Value=(bool)lss.FindMatching[5];

					}
					else if (OwnerType=="ABENTRY")
					{
						scatalog.PropertyAbEntryOr.Value=(lss.MatchAllCondition==1);
						scatalog.PropertyAbEntryCompany.Value=(bool)lss.FindMatching[0];
						scatalog.PropertyAbEntryIndividual.Value=(bool)lss.FindMatching[1];
						scatalog.PropertyAbEntryContact.Value=(bool)lss.FindMatching[2];
						// LeadCondition 0 stores not-leads only, 2 leads only, 1 both, and 3 my
						// leads only. Any other value clears all three, and ExtractLeadCondition
						// reverses this mapping.
						scatalog.PropertyAbEntryNotLeadsOnly.Value=(lss.LeadCondition==0 || lss.LeadCondition==1);
						scatalog.PropertyAbEntryLeadsOnly.Value=(lss.LeadCondition==2 || lss.LeadCondition==1);
						scatalog.PropertyAbEntryMyLeadsOnly.Value=(lss.LeadCondition==3);
					}
					else if (OwnerType=="CSCASE")
					{
						scatalog.PropertyCSCaseOr.Value=(lss.MatchAllCondition==1);
					}
					ScAccess.Update(scatalog);						
				}
				ScAccess.SetSearchString(SelectedKey, CurrentFieldsSearchString);
			}
			catch (Exception ex)
			{
				SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_ADV_SEARCH_UNABLE_SET") + ex.Message);
			}
		}

		/// <summary>
		/// Copies the catalog's flags into LastSearchStorage, then parses its search string into
		/// filters. It puts the parsed rows in the session for the opener and passes "1" to
		/// JavaScript.CloseWindow. The flags are stored before parsing, so they stay stored even
		/// when parsing fails.
		/// </summary>
		private void RetrieveButton_Click(object sender, System.EventArgs e)
		{
			if (pageExpired || CatalogListbox.SelectedIndex==-1)
				return;

			UdfAccess UdfAcc=Master.CreateUdfAccess(LoginString);
			DetailFieldAccess DetArea=Master.CreateDetailFieldAccess(LoginString);
			string SelectedKey=Server.UrlDecode(CatalogListbox.SelectedValue);

			string searchstring=ScAccess.ReadSearchString(SelectedKey);

			SearchStringParser ss = new SearchStringParser(this.Container, OwnerType, searchstring, UdfAcc, DetArea);

			SearchCatalogList scList=ScAccess.ReadList(Valraria.Employee.Search.KEY(SelectedKey));
			if (scList!=null && scList.Count>0)
			{
				SearchCatalog scatalog=scList.Item(0);

				LastSearchStorage lss = new LastSearchStorage(this, OwnerType);

				if (OwnerType=="OPPORTUNITY")
				{
					object[] na = new object[6]{
						scatalog.PropertyOpportunityNew.Value,
						scatalog.PropertyOpportunityInProgress.Value,
						scatalog.PropertyOpportunityWon.Value,
						scatalog.PropertyOpportunityLost.Value,
						scatalog.PropertyOpportunitySuspended.Value,
						scatalog.PropertyOpportunityAbandoned.Value
					};
					lss.SaveSearchSettings(scatalog.PropertyOpportunityOr.Value ? 1 : 0, na, scatalog.ModifyCurrentListOption.Value, ExtractLeadCondition(scatalog));
				}
				else if (OwnerType=="ABENTRY")
				{
					object[] na = new object[3]{
													   scatalog.PropertyAbEntryCompany.Value,
													   scatalog.PropertyAbEntryIndividual.Value,
													   scatalog.PropertyAbEntryContact.Value
											   };
					lss.SaveSearchSettings(scatalog.PropertyAbEntryOr.Value ? 1 : 0, na, scatalog.ModifyCurrentListOption.Value, ExtractLeadCondition(scatalog));
				}
				else if (OwnerType=="CSCASE")
				{
					object[] na = new object[0];
					lss.SaveSearchSettings(scatalog.PropertyCSCaseOr.Value ? 1 : 0, na, scatalog.ModifyCurrentListOption.Value, ExtractLeadCondition(scatalog));
				}
			}
			try
			{
				ss.SetFilters();
			}
			catch (Valraria.Data.MxProcessSearchStringException)
			{
				// A parse failure on the empty condition "AND()" is ignored, so an empty saved
				// search still retrieves. Any other failure alerts and leaves the window open.
				if (searchstring!="AND()")
				{
					SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_ADV_SEARCH_UNABLE_PARSE") + searchstring);
					return;
				}
			}
			// Set the CatalogValueSetRows for the opener to read
			Session["__CatalogValueSetRows"]=ss.ValueSetArray;
		    
			JavaScript.CloseWindow(this, "1");
		}

		/// <summary>
		/// Checks the flags in order, so having both first flags set gives 1 before either single
		/// case is tested. For example, NotLeadsOnly alone gives 0, and no flag set gives -1.
		/// </summary>
		private int ExtractLeadCondition(SearchCatalog sc)
		{
			if (sc.PropertyAbEntryNotLeadsOnly.Value && sc.PropertyAbEntryLeadsOnly.Value)
				// Both are selected; Return all opps
				return 1;
			else if (sc.PropertyAbEntryNotLeadsOnly.Value)
				// Not Leads Only is selected
				return 0;
			else if (sc.PropertyAbEntryLeadsOnly.Value)
				// Leads Only is selected
				return 2;
			else if (sc.PropertyAbEntryMyLeadsOnly.Value)
				// My current Leads Only option is selected
				return 3;
			else
				return -1;
		}

		/// <summary>
		/// Refills the list and calls SetButtons again because the SetButtons in Page_Load ran
		/// before the item was removed. Deleting the last catalog disables the buttons.
		/// </summary>
		private void DeleteButton_Click(object sender, System.EventArgs e)
		{
			if (pageExpired || CatalogListbox.SelectedIndex==-1)
				return;

			string SelectedKey=Server.UrlDecode(CatalogListbox.SelectedValue);
			ScAccess.Delete(SelectedKey);

			FillCatalogList();
			SetButtons();
		}

		/// <summary>
		/// Refills the list so it includes the newly added catalog, unticks the startup box,
		/// selects the catalog named by LastEditedKey, and saves the current search into whichever
		/// catalog ends up selected.
		/// </summary>
		private void AddButton_Click(object sender, System.EventArgs e)
		{
			if (pageExpired)
				return;

			FillCatalogList();
			SetButtons();

			RetrieveCheckBox.Checked=false;
			MakeLastEditedSearchCatalogSelected();

			if (CatalogListbox.SelectedIndex==-1)
				return;

			string SelectedKey=Server.UrlDecode(CatalogListbox.SelectedValue);

			SaveLastSearchToCatalog(SelectedKey);

			CatalogListbox.Items.FindByValue(SelectedKey);
		}
		/// <summary>
		/// The hidden field holds a raw key while item values are URL-encoded, hence the encode.
		/// Clearing the selection first leaves only the found item selected. If nothing matches,
		/// the selection is unchanged.
		/// </summary>
		private void MakeLastEditedSearchCatalogSelected()
		{
			string SelectedKey=Server.UrlEncode(LastEditedKey.Value);
			ListItem li=CatalogListbox.Items.FindByValue(SelectedKey);
			if (li!=null)
			{
				CatalogListbox.SelectedIndex=-1;
				li.Selected=true;
			}
		}

		protected void CatalogListbox_SelectedIndexChanged(object sender, EventArgs e)
		{
			FillCatalogList();
		}

		/// <summary>
		/// Ticking the box stores the selected catalog as the default startup search. Unticking
		/// clears the default only when the selected catalog is the current default; otherwise it
		/// does nothing. The list is then refilled so the client script gets the new default index.
		/// </summary>
		protected void RetrieveCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			string DefaultSearchCatalogKey=abAccess.ReadDefaultStartupSearchCatalog();
			string currentKey=Server.UrlDecode(CatalogListbox.SelectedItem.Value);
			
			if (RetrieveCheckBox.Checked || DefaultSearchCatalogKey.CompareTo(currentKey)==0)
			{
				if (!RetrieveCheckBox.Checked && DefaultSearchCatalogKey.CompareTo(currentKey)==0)
				{
					// unchecking a checkbox and the key exists in the DB as default startup
					// clear the default startup
					abAccess.ClearDefaultStartupSearchCatalog();
					defaultSearchCatalogIndex = -1;
				}
				else
				{
					// checking a checkbox
					abAccess.SetDefaultStartupSearchCatalog(Server.UrlDecode(CatalogListbox.SelectedItem.Value));
					defaultSearchCatalogIndex=CatalogListbox.SelectedIndex;
					RetrieveCheckBox.Checked = true;
				}
			}
			FillCatalogList();
		}
	}//class
}//namespace
