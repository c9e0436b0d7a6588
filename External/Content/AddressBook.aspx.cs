/*
 * Shows the signed-in user's address book entries in a paged, sortable grid and keeps the menus in
 * step with the user's rights and the rows shown. Page_Load loads preferences and fills the grid
 * on the first request. On postback, every grid, panel, menu and personalize handler except row
 * click rebuilds the grid through FillGrid. FillGrid sets up columns, reads a DataTable of
 * entries, sorts and binds it, then writes a status line of counts per entry type. The sort
 * expression goes to the client in a hidden field and comes back on the next request, while
 * favorite-list and email actions pass their inputs through session keys.
 */
namespace Valraria.External.Content
{
    using System;
    using System.Collections;
    using System.Configuration;
    using System.Data;
    using System.Diagnostics;
    using System.Web.Caching;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

    using RenvaZa;
    using Valraria.Data;
    
    using Valraria.Web.UI;
    using static Valraria.External.StaticClasses.Email;

	/// <summary>
	/// Address book page.
	/// </summary>
	public class AddressBook : MaxPageExternal, IRequiresSessionState
	{
		/// <summary>
		/// Grid that holds the bound entries; its CurrentKey, Selection and paging state are the
		/// input for delete, favorite-list and email actions.
		/// </summary>
		protected MaxGridBase abGrid;

		/// <summary>
		/// Menu item elements whose text SetInterfaceStrings fills; DisableMenus refers to the same
		/// items by these id strings.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_ADDCOMPANYLEAD;
        protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_ADDINDIVIDUALLEAD;
        protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_ADDCONTACTLEAD;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd008;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd009;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd010;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd201;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd202;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd203;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd204;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd205;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd206;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd207;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd208;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd209;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd210;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd211;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd212;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd213;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd214;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd215;

		/// <summary>
		/// Sets each menu caption from the string resource manager, passing -1 as the first
		/// argument for every key; m_StrMgr must already be set by OnInit.
		/// </summary>
		private void SetInterfaceStrings()
		{
			EDIT_ADDCOMPANYLEAD.InnerText = m_StrMgr.GetString(-1, "MNU_ABOOK_ADD_CO_LEAD");
			EDIT_ADDINDIVIDUALLEAD.InnerText = m_StrMgr.GetString(-1, "MNU_ABOOK_ADD_IND_LEAD");
			EDIT_ADDCONTACTLEAD.InnerText = m_StrMgr.GetString(-1, "MNU_ABOOK_ADD_CONTACT_LEAD");
			
			//EditMenu
			ddmenucmd008.InnerText = m_StrMgr.GetString(-1, "MNU_SEL_ALL");
			ddmenucmd009.InnerText = m_StrMgr.GetString(-1, "MNU_DISSELECT_ALL");
			ddmenucmd010.InnerText = m_StrMgr.GetString(-1, "MNU_INV_SEL");
			
			//ViewMenu
			ddmenucmd201.InnerText = m_StrMgr.GetString(-1, "MNU_ALL_FIELDS");
			ddmenucmd202.InnerText = m_StrMgr.GetString(-1, "MNU_ABOOK_LNAME");
			ddmenucmd203.InnerText = m_StrMgr.GetString(-1, "MNU_ABOOK_FNAME");
			ddmenucmd204.InnerText = m_StrMgr.GetString(-1, "MNU_ABOOK_CO");
			ddmenucmd205.InnerText = m_StrMgr.GetString(-1, "MNU_ABOOK_EMAIL");
			ddmenucmd206.InnerText = m_StrMgr.GetString(-1, "MNU_ABOOK_CITY");
			ddmenucmd207.InnerText = m_StrMgr.GetString(-1, "MNU_ABOOK_STATE");
			ddmenucmd208.InnerText = m_StrMgr.GetString(-1, "MNU_ABOOK_ZIP");
			ddmenucmd209.InnerText = m_StrMgr.GetString(-1, "MNU_ABOOK_ID");
			ddmenucmd210.InnerText = m_StrMgr.GetString(-1, "MNU_ABOOK_PHONE");
			ddmenucmd211.InnerText = m_StrMgr.GetString(-1, "MNU_ABOOK_ADDR_LINE1");
			ddmenucmd212.InnerText = m_StrMgr.GetString(-1, "MNU_ABOOK_ADDR_LINE2");
			ddmenucmd213.InnerText = m_StrMgr.GetString(-1, "MNU_LAST_MODIFIED_DATE");
			ddmenucmd214.InnerText = m_StrMgr.GetString(-1, "MNU_NOT_MODIFIED_SINCE");
			ddmenucmd215.InnerText = m_StrMgr.GetString(-1, "MNU_ABOOK_OWNER");
		}

        /// <summary>
        /// Page_Load runs after OnInit, so m_StrMgr and the event wiring are in place before
        /// captions are set and the grid is filled.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            this.SetInterfaceStrings();
            
            Trace.Write("AB: LOAD START");
            // Restores the sort expression that FillGrid registered in the hidden field on the
            // previous response.
            if (Page.Request[AddressBook.HiddenFieldForSorting] != "")
                this.SortExpression = Convert.ToString(Page.Request[AddressBook.HiddenFieldForSorting]);
            else
                this.SortExpression = "";
            
            // Preferences must be loaded before FillGrid, which reads MaximumRecordsReturned from
            // them, and before the grid size is applied.
            this.prefs = new Preferences(this);
            this.prefs.Load(Master, LoginString, CurrentUser, false);
            new Common().SetGridSize(this.abGrid, prefs);

            // On postback the event handlers call FillGrid themselves, so the grid is read only
            // once per request.
            if (!this.IsPostBack)
            {
                FillGrid();
            }
            
            Trace.Write("AB: LOAD END");
        }

		/// <summary>
		/// Must run before the entries are read: it creates colsAccess, which FillGrid uses for
		/// ReadAbEntryView, and sets CurrentColSetupKey. The grid gets its column setups and column
		/// list only when a setup list exists and the session holds a non-empty key; otherwise only
		/// a status message is set and FillGrid skips reading.
		/// </summary>
		private void SetColumnSetup()
		{
			this.colsAccess = Master.CreateColumnSetupAccess(LoginString);
			ColumnSetupList lstColumnSetup = this.colsAccess.ReadAbEntryColumnSetupList();
			this.CurrentColSetupKey = ExternalSessionManagement.GetAbEntryColumnSetupKey(this);
			
			if (lstColumnSetup != null && this.CurrentColSetupKey != "")
			{
				this.abGrid.ColumnSetupList = lstColumnSetup;
				this.abGrid.CurrentColumnSetup = this.CurrentColSetupKey;
				this.abGrid.ColumnList = this.colsAccess.ReadColumnList(CurrentColSetupKey, true);
			}
			else
			{	
				this.StatusLine = ((StrResourceMgr) Session["StringResourceManager"]).GetString(-1, "MSG_NoColumnSetupsDefined");
			}
			// The column setup drop-down is hidden in both branches.
			this.abGrid.ShowColumnSetupDropDown = false;
		}

		/// <summary>
		/// Reads, sorts and binds the entries, then sets menus and the status line. Without the
		/// read right, the grid is marked access denied and no data is read. If the column setup
		/// key is empty or the read throws, tblEntries stays null and only a status message is
		/// shown.
		/// </summary>
		private void FillGrid()
		{            
			if (!CurrentUser.Rights.AbEntryRead.Value)
			{
				abGrid.AccessDenied = true;
				DisableMenus();
				return;
			}

			string strWhere = "";
			string key = this.abGrid.CurrentKey;
			
			if (null == this.abAccess)
				this.abAccess = Master.CreateAbEntryAccess(LoginString);

			DataTable tblEntries = null;
			
			this.SetColumnSetup(); 
			if (this.CurrentColSetupKey != "")
			{
				strWhere = GetSearchString();
				
				// The record limit is 500 unless the MaximumRecordsReturned preference is present.
				int record_limit = 500;
				if(prefs.GetSetting("MaximumRecordsReturned") != null)
					record_limit = int.Parse(prefs.GetSetting("MaximumRecordsReturned").StringValue.Value);
				
				// See if we're caching ab entries.
				try
				{
					bool cache_abentries = false;
					object _ocache = ConfigurationSettings.AppSettings["CacheABEntries"];
					if (_ocache != null)
						cache_abentries = Convert.ToBoolean(_ocache);

					if (CurrentUser.Rights.AbEntryRead.Value)
					{		
						// Replace lowercase 'list' with uppercase
						if (strWhere.StartsWith("List("))
							strWhere = strWhere.Replace("List(", "LIST(");

						// dynamic record limit.
						if (strWhere.StartsWith("LIST("))
						{
							string strIdList = strWhere;
							strIdList = strIdList.Replace("LIST(", "").Replace(")", "");
							int nlistcount = strIdList.Split(new char[] { ',' }).Length;
							if (nlistcount > record_limit)
								record_limit = nlistcount;
						}
                        
                        tblEntries = this.colsAccess.ReadAbEntryView(CurrentColSetupKey, strWhere, record_limit, MaxData.GetPortalCultureString(this), MaxData.GetUsersAndGroupsHashForGrids(this, this.colsAccess));

                        // The session flag is removed once it has been read, so it is taken into
                        // account on a single fill only.
                        if (Session["__RecentEntryAdded"] != null)
                        {
                            key = Session["__RecentEntryAdded"] as string;
                            Session.Remove("__RecentEntryAdded");
                        }
					}
				}
				catch (System.Exception ex)
				{
					// On failure the HTML-encoded filter is written into an HTML comment in the
					// response, and the error text becomes the status line.
					Response.Write("<!-- Search String: " + Server.HtmlEncode(strWhere) + "-->");
					StatusLine = "Exception while reading AbEntryView: " + ex.Message;
					if (ex.InnerException != null)
						StatusLine += "InnerMessage: " + ex.InnerException.Message;
				}
			}
			
			if (tblEntries != null)
			{
				this.abGrid.TypeIcons = this.TypeIcons();
				// The default sort is the third column if there are more than two, else the first;
				// with five columns, Columns[2] is used.
				if (this.SortExpression == "")
				{
					if (tblEntries.Columns.Count > 2)
						this.SortExpression = tblEntries.Columns[2].ColumnName;
					else if (tblEntries.Columns.Count > 0)
						this.SortExpression = tblEntries.Columns[0].ColumnName;
				}
				
				try
				{
					// The view sorts on the expression with every "DATA" replaced by "SORT". If
					// DataView rejects it, for example because that column does not exist, the
					// catch falls back to the default column.
					tblEntries.DefaultView.Sort = this.SortExpression.Replace("DATA", "SORT");
				}
				catch
				{
					if (tblEntries.Columns.Count > 2)
						this.SortExpression = tblEntries.Columns[2].ColumnName;
					else if (tblEntries.Columns.Count > 0)
						this.SortExpression = tblEntries.Columns[0].ColumnName;
					tblEntries.DefaultView.Sort = this.SortExpression.Replace("DATA", "SORT");
				}
				
				// remember sort expression
				this.Page.RegisterHiddenField(AddressBook.HiddenFieldForSorting, this.SortExpression);

				// The data source is set and highlighting applied before DataBind; the current row
				// is reset only after binding, using the final sort.
				this.abGrid.DataSource = tblEntries.DefaultView;
				this.HiliteEntry(tblEntries, this.abGrid, 1);
				this.abGrid.DataBind();
				this.abGrid.ResetCurrentRow(this.SortExpression);
				// Selections survive only when the grid is filtered by an explicit id list.
				if (!strWhere.StartsWith("LIST("))
				{
					this.abGrid.RemoveSelections();
				}	
				this.ResetSearchString(tblEntries);
				this.StatusLine = this.PrepareStatusLine(tblEntries);
			}
			else
			{
				// The generic "no record" text is used only if nothing, such as an exception
				// message, has already set the status line.
				if (this.StatusLine == "")
					this.StatusLine = m_StrMgr.GetString(-1, "MSG_ABOOK_NO_RECORD_FOUND");
			}

			// Runs after binding because DisableMenus checks the grid's item count.
			this.DisableMenus();
			
			// The status label and text reach the client as hidden fields.
			this.Page.RegisterHiddenField( "StatusLineLabel", m_StrMgr.GetString(-1, "GEN_HEADER_STATUS") );
			this.Page.RegisterHiddenField( "StatusLineText", StatusLine );
		}
		#region " -- Web Form Designer Generated Code-- "

		/// <summary>
		/// m_StrMgr is taken from the session first, because the menu, section title and grid label
		/// set here, and everything after, use it. Events are wired before base.OnInit.
		/// </summary>
		protected override void OnInit(System.EventArgs e)
		{	
			this.m_StrMgr = (StrResourceMgr) Session["StringResourceManager"];
			this.AddMenu(new TopMenu(this.Server.HtmlEncode(m_StrMgr.GetString(-1, "MNU_ABOOK_EDIT")), "../images/header/dd/edit_ico.gif"));						
			this.pageSectionName = m_StrMgr.GetString(-1, "GEN_SHORTCUT_TITLE_AB");			
			this.abGrid.RecPerPageLabelText = m_StrMgr.GetString(-1, "GEN_GRID_REC_PER_PAGE");
			
			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary>
		/// Connects the grid events and the page's panel, menu and personalize postbacks to the
		/// handlers in this class.
		/// </summary>
		private void InitializeComponent()
		{    
			this.abGrid.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.abGrid_PageIndexChanged);
			this.abGrid.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.abGrid_SortCommand);
			this.abGrid.ColumnSetupChange += new System.EventHandler(this.abGrid_ColumnSetupChange);
			this.abGrid.RecPerPageChange += new System.EventHandler(this.abGrid_RecPerPageChange);
			this.abGrid.RowClick += new System.EventHandler(this.abGrid_RowClick);

			this.PanelPostBack += new PanelPostBackEventHandler(this.AddressBook_PanelPostBack);
			this.MenuPostBack += new MenuPostBackEventHandler(this.AddressBook_MenuPostBack);
			this.PersonalizePostBack += new PersonalizePostBackEventHandler(this.AddressBook_PersonalizePostBack);
		}

		#endregion

		private void abGrid_ColumnSetupChange(object sender, EventArgs e)
		{
			this.FillGrid();
		}

		/// <summary>
		/// Row clicks do not refill the grid; they only pass the new current key to KeyManager.
		/// </summary>
		private void abGrid_RowClick(object sender, EventArgs e)
		{
			KeyManager.Update(KeyManager.Sender.AddressBook, this.abGrid.CurrentKey);
		}

		/// <summary>
		/// Refills with the new page size, then saves the size to preferences.
		/// </summary>
		private void abGrid_RecPerPageChange(object sender, EventArgs e)
		{
			this.FillGrid();
			new Common().SaveGridSize(this, prefs, this.abGrid.PageSize);
		}
		
		/// <summary>
		/// A panel postback returns to the first page before refilling, because the result set may
		/// shrink.
		/// </summary>
		private void AddressBook_PanelPostBack()
		{
			this.abGrid.CurrentPageIndex = 0;
			this.FillGrid();
		}
		
		/// <summary>
		/// Builds "N &lt;found text&gt; [parts]" from the rows. Column 1 holds the entry type, and
		/// "_Lead" is stripped so that leads count with their base type. Each row is offered to the
		/// items in order until one Add returns true. Non-empty texts are joined with ", ": if the
		/// Company text is empty and the others hold "3 …" and "2 …", the bracket reads "3 …, 2 …".
		/// </summary>
		private string PrepareStatusLine(DataTable tblEntries)
		{
			string strNoRecord = this.m_StrMgr.GetString(-1, "MSG_ABOOK_NO_RECORD_FOUND");
			
			
			// An empty table returns only the "no record" message.
			if (tblEntries.Rows.Count < 1) return strNoRecord;
			else
			{
				string resultStatus = "";
				StatusItem[] status = new StatusItem[3] {
															new StatusItem("Company", m_StrMgr.GetString(-1, "GEN_COMPANY_SINGULAR"), m_StrMgr.GetString(-1, "GEN_COMPANY_PLURAL")),
															new StatusItem("Individual", m_StrMgr.GetString(-1, "GEN_INDIVIDUAL_SINGULAR"), m_StrMgr.GetString(-1, "GEN_INDIVIDUAL_PLURAL")),
															new StatusItem("Contact", m_StrMgr.GetString(-1, "GEN_CONTACT_SINGULAR"), m_StrMgr.GetString(-1, "GEN_CONTACT_PLURAL")),
														};																		
				
				foreach (DataRow row in tblEntries.Rows)
				{					
					for (int statusIndex = 0; statusIndex < status.Length; statusIndex++)				
						if (status[statusIndex].Add((row[1] as string).Replace("_Lead", ""))) break;
				}

				for (int statusIndex = 0; statusIndex < status.Length; statusIndex++)
				{
					if (status[statusIndex].Text != "" && resultStatus != "")
						resultStatus += ", ";			
					resultStatus += status[statusIndex].Text;			
				}
				
				return tblEntries.Rows.Count + " " + m_StrMgr.GetString(-1, "GEN_STATUS_AB_RECORD_FOUND") + " [" + resultStatus + "]";
			}
		}
		
		/// <summary>
		/// Adds or removes grid entries in a favorite list. The mode and list key come from
		/// session; a missing key makes ToString throw, which the catch turns into "". Both keys
		/// are removed afterwards so each request is used once. SELECTED takes the grid selection,
		/// CURRENT takes the current row, ALL takes the address book keys held in session, and any
		/// other mode collects nothing.
		/// </summary>
		private void ModifyFavoriteList(bool bIsAdd)
		{
			ArrayList items = new ArrayList();
			
			// See what is supposed to be added/removed from shortcutbar 
			string strKeyMode = "";
			string strListKey = "";
			try
			{
				strKeyMode = Session["favoriteListModifyKeyMode"].ToString();
			}
			catch (Exception)
			{
				strKeyMode = "";
			}
			
			try
			{
				strListKey = Session["favoriteListModifyListKey"].ToString();
			}
			catch (Exception)
			{
				strListKey = "";
			}
			
			// Reset those session vars
			try
			{
				Session.Remove("favoriteListModifyKeyMode");
			}
			catch (Exception){}
			try
			{
				Session.Remove("favoriteListModifyListKey");
			}
			catch (Exception){}

			if (0 == strKeyMode.CompareTo("SELECTED") ) 
			{
				for ( int i = 0; i < this.abGrid.Selection.Count; i ++ )
				{
					items.Add(this.abGrid.Selection[i].ToString());
				}
			}
			else if (0 == strKeyMode.CompareTo("CURRENT"))
			{				
				if (this.abGrid.CurrentKey != "")
				{
					items.Add(this.abGrid.CurrentKey);
				}
			}
			else if (0 == strKeyMode.CompareTo("ALL"))
			{
				ArrayList keys = SessionVars.GetArrayListOfAddressBookKeys(Session);
				for ( int i = 0; i < keys.Count; i ++ )
				{
					items.Add(keys[i].ToString());
				}
			}

			// The list is changed only when at least one key was collected and a list key was
			// given.
			if ( 0 < items.Count && 0 < strListKey.Length)
			{
				FavoriteListAccess access = this.Master.CreateFavoriteListAccess(this.LoginString);
				if (bIsAdd)
				{
					access.AddEntriesToFavoriteList(strListKey, items);
				}
				else
				{
					access.RemoveEntriesFromFavoriteList(strListKey, items);
				}
			}
		}

		/// <summary>
		/// Event handler for the posting of client side menus
		/// </summary>
		private void AddressBook_MenuPostBack(string menuId)
		{
			switch(menuId)
			{				
				case "EDIT__DELETE" :
					this.DeleteEntries();
					break;

				case "ADDTO_FAVLIST":
					this.ModifyFavoriteList(true);
					break;

				case "REMFR_FAVLIST":
					this.ModifyFavoriteList(false);
					break;

				case "VIEW_FAVLIST":
					this.abGrid.CurrentPageIndex = 0;
					break;

				case "VIEW_COLUMNSETUP":
					this.abGrid.CurrentPageIndex = 0;
					break;

				case "ACTION_WRITEEMAIL" :
					writeEmail();
					break;

			}
			this.FillGrid();
		}

		/// <summary>
		/// The selection takes priority over the current row; with neither, nothing is deleted.
		/// </summary>
		private void DeleteEntries()
		{
			if (this.abGrid.Selection.Count > 0)
				for (int i = 0; i < this.abGrid.Selection.Count; i++)
					this.DeleteEntry(this.abGrid.Selection[i] as string);
			else if (this.abGrid.CurrentKey != "")
				this.DeleteEntry(this.abGrid.CurrentKey);
		}
		
		/// <summary>
		/// Creates the access object if needed and removes the key from the grid selection before
		/// deleting it. It then sets a session flag telling other code that recent entries need a
		/// refresh.
		/// </summary>
		private void DeleteEntry(string key)
		{
			if (null == this.abAccess)
				this.abAccess = Master.CreateAbEntryAccess(LoginString);
			this.abGrid.RemoveSelection(key);
			this.abAccess.Delete(key);
            Session["recentAbEntriesRefresh"] = Boolean.TrueString;
        }
		
		/// <summary>
		/// Without a current key the email is flagged as nothing selected, even if rows are
		/// selected. Otherwise any selection gives many keys and no selection gives the single
		/// current key. The client dialog is opened in every case.
		/// </summary>
		private void writeEmail()
		{
			if ( abGrid.CurrentKey == "" ) 
			{
				SetEmailParameter( EmailParameterType.NothingSelected );
			}
			else if( abGrid.Selection.Count > 0 ) 
			{
				SetEmailParameter( EmailParameterType.BunchOfKeys );
			}
			else 
			{
				SetEmailParameter( EmailParameterType.OneKey );
			}
			openWriteEmailDialog();
		}

		/// <summary>
		/// 引数に応じてセッションパラメータを加工する
		/// </summary>
		private void SetEmailParameter(Valraria.External.StaticClasses.Email.EmailParameterType param) 
		{
			Session.Add("EmailParameterType", param );

			switch( param ) 
			{
					/// none
				case Valraria.External.StaticClasses.Email.EmailParameterType.NothingSelected:
					break;
					/// 単数
				case Valraria.External.StaticClasses.Email.EmailParameterType.OneKey:
					Session.Add("EmailParameter", abGrid.CurrentKey );
					break;
					/// 複数
				case Valraria.External.StaticClasses.Email.EmailParameterType.BunchOfKeys:
					Session.Add("EmailParameter", abGrid.Selection );
					break;
			}
		}

		/// <summary>
		/// JavaScript：WriteEmailの開始
		/// </summary>
		private void openWriteEmailDialog() 
		{
			string script = "writeEmail();";

			this.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(script)));
		}

		
		private void AddressBook_PersonalizePostBack()
		{
			this.FillGrid();
		}

		/// <summary>
		/// SortExpressionManager derives the new expression from the clicked column and the current
		/// expression; the grid is then refilled with it.
		/// </summary>
		private void abGrid_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{			
			this.SortExpression = new SortExpressionManager(e, this.SortExpression).SortExpression;
			this.FillGrid();
		}

		/// <summary>
		/// Changing page clears the current key in both the grid and KeyManager, so the old row is
		/// not treated as current on the new page.
		/// </summary>
		private void abGrid_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e) 
		{
			this.abGrid.SetCurrentKey("");
			this.abGrid.CurrentPageIndex = e.NewPageIndex;			
			KeyManager.Update(KeyManager.Sender.AddressBook, "");
			FillGrid();
		}
    
		/// <summary>
		/// Maps each entry type value to its grid icon; the lead variants use the same "_Lead"
		/// suffix that PrepareStatusLine strips when counting.
		/// </summary>
		private Hashtable TypeIcons()
		{
		    Hashtable icons = new Hashtable();
		    icons.Add("Company", "../images/AbGrid/ico_company.gif" );
            icons.Add("Contact", "../images/AbGrid/ico_contact.gif");
            icons.Add("Individual", "../images/AbGrid/ico_individual.gif");                

            icons.Add("Company_Lead", "../images/AbGrid/lead_company.gif");            
            icons.Add("Contact_Lead", "../images/AbGrid/lead_contact.gif");
            icons.Add("Individual_Lead", "../images/AbGrid/lead_individual.gif");
            
            return icons; 
		}

        /// <summary>
        /// Three independent checks: an empty grid disables row-based commands, no read right
        /// disables the view menu, and no insert right disables the add commands. Delete can be
        /// disabled either by an empty grid or by the missing delete right.
        /// </summary>
        private void DisableMenus()
        {
            if (null != this.abGrid && this.abGrid.Items.Count < 1)
            {
                this.DisableMenuCommand("EDIT__DELETE");
                this.DisableMenuCommand("ddmenucmd008");
                this.DisableMenuCommand("ddmenucmd009");
                this.DisableMenuCommand("ddmenucmd010");

                this.DisableMenuCommand("EDIT_ADDCONTACT");
                this.DisableMenuCommand("EDIT_ADDCONTACTLEAD");

                this.DisableMenuCommand("ADDTO_FAVLIST");
                this.DisableMenuCommand("REMFR_FAVLIST");
                this.DisableMenuCommand("ACTION_CREATEOPP");
                this.DisableMenuCommand("ACTION_CREATECASE");
                this.DisableMenuCommand("ACTION_CREATEAPPT");
            }

            if (false == CurrentUser.Rights.AbEntryRead.Value)
            {
                this.DisableMenuCommand("ddmenucmd201");
                this.DisableMenuCommand("ddmenucmd202");
                this.DisableMenuCommand("ddmenucmd203");
                this.DisableMenuCommand("ddmenucmd204");
                this.DisableMenuCommand("ddmenucmd205");
                this.DisableMenuCommand("ddmenucmd206");
                this.DisableMenuCommand("ddmenucmd207");
                this.DisableMenuCommand("ddmenucmd208");
                this.DisableMenuCommand("ddmenucmd209");
                this.DisableMenuCommand("ddmenucmd210");
                this.DisableMenuCommand("ddmenucmd211");
                this.DisableMenuCommand("ddmenucmd212");
                this.DisableMenuCommand("ddmenucmd213");
                this.DisableMenuCommand("ddmenucmd214");
                this.DisableMenuCommand("ddmenucmd215");
            }
                    
            if (false == CurrentUser.Rights.AbEntryDelete.Value)
            {
                this.DisableMenuCommand("EDIT__DELETE");
            }
            
            if (false == CurrentUser.Rights.AbEntryInsert.Value)
            {
                this.DisableMenuCommand("EDIT_ADDCOMPANY");
                this.DisableMenuCommand("EDIT_ADDINDIVIDUAL");
                this.DisableMenuCommand("EDIT_ADDCONTACT");
                this.DisableMenuCommand("EDIT_ADDCOMPANYLEAD");
                this.DisableMenuCommand("EDIT_ADDINDIVIDUALLEAD");
                this.DisableMenuCommand("EDIT_ADDCONTACTLEAD");
            }
        }
        
        /// <summary>
        /// Created on first use by FillGrid or DeleteEntry and then reused within the request.
        /// </summary>
        private AbEntryAccess abAccess = null;
        
        /// <summary>
        /// Name of the hidden field that FillGrid writes and Page_Load reads back.
        /// </summary>
        private const string HiddenFieldForSorting = "abSortExpr";

        /// <summary>
        /// Current grid sort; empty makes FillGrid pick a default column.
        /// </summary>
        private string SortExpression;
        /// <summary>
        /// Set by SetColumnSetup; while empty, FillGrid reads no entries.
        /// </summary>
        private string CurrentColSetupKey;
        private ColumnSetupAccess colsAccess;
        private Preferences prefs;
        private RenvaZa.StrResourceMgr m_StrMgr;
	}
}
