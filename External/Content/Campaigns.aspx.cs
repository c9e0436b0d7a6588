/*
 * Shows the signed-in user's campaigns in a grid, with sorting, paging, selectable column setups
 * and deletion of selected rows. OnInit takes the string resource manager from session, adds the
 * Edit and View menus and wires the grid and menu events. Page_Load then sets the menu labels,
 * restores the sort expression from a hidden form field, loads preferences and sizes the grid. The
 * grid is filled by Page_Load on the first request and by each event handler on postbacks.
 * FillGrid writes the sort expression back into that hidden field so that the next request can
 * restore it.
 */
using System;
using System.Data;
using System.Web;
using System.Collections;
using System.Web.UI;
using System.Configuration;

using RenvaZa;
using Valraria.Data;
using Valraria.Web.UI;

namespace Valraria.External.Content
{
	/// <summary>
	/// Summary description for Campaigns.
	/// </summary>
	public class Campaigns : Valraria.Web.UI.MaxPageExternal , System.Web.SessionState.IRequiresSessionState
	{
		/// <summary>
		/// Name of the hidden form field that carries the sort expression between requests.
		/// FillGrid writes it and Page_Load reads it back.
		/// </summary>
		private const string HiddenFieldForSorting = "campSortExpr";
		protected Valraria.Web.UI.MaxGridBase campaigns;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddDeleteCamp;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd005;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd006;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd007;
		protected System.Web.UI.HtmlControls.HtmlGenericControl VIEW_COLUMNSETUP;

		/// <summary>
		/// An empty value makes FillGrid choose a default sort column.
		/// </summary>
		private string SortExpression;
		/// <summary>
		/// Created on first use by FillGrid or DeleteEntry.
		/// </summary>
		private Valraria.Data.CampaignAccess campAccess;
		private Preferences prefs;

		/// <summary>
		/// Assigned from session in OnInit, which runs before SetInterfaceStrings reads it in
		/// Page_Load.
		/// </summary>
		private RenvaZa.StrResourceMgr m_StrResMgr;

		protected new System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				return (System.Web.Profile.DefaultProfile) base.Context.Profile;
			}
		}
		protected new global::ASP.global_asax ApplicationInstance
		{
			get
			{
				return (global::ASP.global_asax) base.Context.ApplicationInstance;
			}
		}
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
			SetInterfaceStrings();

			if (Page.Request[HiddenFieldForSorting] != "")
				SortExpression = Convert.ToString(Page.Request[HiddenFieldForSorting]);
			else
				SortExpression = "";

			// Preferences are loaded before SetGridSize reads them. campaigns_RecPerPageChange
			// uses them later to save the page size.
			prefs = new Preferences(this);
			prefs.Load(Master, LoginString, CurrentUser, false);

			Common commonUtils = new Common();

			commonUtils.SetGridSize(campaigns, prefs);

			// On postbacks the event handlers call FillGrid themselves, so the grid is bound after
			// their paging, sorting or setup change has been applied.
			if(Page.IsPostBack == false)
			{
				FillGrid();
			}
		}				

		private void SetInterfaceStrings()
		{
			ddDeleteCamp.InnerText	= m_StrResMgr.GetString(-1,"MNU_DEL_SEL_ENTRIES");

			ddmenucmd005.InnerText	= m_StrResMgr.GetString(-1,"MNU_SEL_ALL");
			ddmenucmd006.InnerText	= m_StrResMgr.GetString(-1,"MNU_DISSELECT_ALL");
			ddmenucmd007.InnerText	= m_StrResMgr.GetString(-1,"MNU_INV_SEL");
			VIEW_COLUMNSETUP.InnerText	= m_StrResMgr.GetString(-1,"MNU_CAMP_VIEW_COL_SETUP");

		}

		private void FillGrid()
		{
			// Without the read right the grid is marked denied and no data is read.
			if( CurrentUser.Rights.CampaignRead.Value == false)
			{
				campaigns.AccessDenied=true;
				DisableMenus();
				return;
			}

			if(campAccess == null)
				campAccess = Master.CreateCampaignAccess(LoginString);

			// A null filter becomes empty. A filter starting with "LIST(" clears the session
			// search string and is rewritten by Search.FakeListKeyword.
			string FilterSQL = GetSearchString();
			if (FilterSQL == null)
				FilterSQL = "";
			else
				if (FilterSQL.StartsWith("LIST("))
				{
					// Because actual filter is out of filter collection, we just reset SearchString and check for FilterSQL != ""
					Session[SearchStringSessionID] = "";
					FilterSQL = Search.FakeListKeyword(FilterSQL);
				}

			ColumnSetupAccess csAccess = Master.CreateColumnSetupAccess(LoginString);
			ColumnSetupList csList = csAccess.ReadCampaignColumnSetupList();

			// The session value used here is the one stored by campaigns_ColumnSetupChange.
			string ColSetupID = new Common().GetColumnSetupKey(campaigns, csList, "*Default Campaings View", Session["filterSelectionCampaignColumnSetup"] as string);

			DataTable campTable = null;

			// An empty key skips the read and leaves campTable null, which leads to the "No
			// records found." branch.
			if (ColSetupID != "")
			{
				try
				{
					bool cache = false;

					// is cacheing turned on in the webconfig?
					if (System.Configuration.ConfigurationSettings.AppSettings["CacheABEntries"] != null)
						cache = System.Convert.ToBoolean(System.Configuration.ConfigurationSettings.AppSettings["CacheABEntries"]);

					campTable = csAccess.ReadCampaignView(ColSetupID, FilterSQL, 0,MaxData.GetPortalCultureString (this),
						MaxData.GetUsersAndGroupsHashForGrids(this, csAccess));
				}
				catch(Exception ex)
				{
					// A read failure is reported through StatusLine rather than thrown. Because
					// StatusLine is then not empty, the null-table branch keeps this message.
					StatusLine = "Exception while reading CampaignView: " + ex.Message;

					if( ex.InnerException != null)
						StatusLine = StatusLine + "InnerMessage: " + ex.InnerException.Message;
				}
			}

			if (csList != null)
			{
				// The setup list, column list and icons are assigned even when no table was read.
				campaigns.ColumnSetupList = csList;

				try
				{
					campaigns.ColumnList = csAccess.ReadColumnList(ColSetupID,true);
					campaigns.CurrentColumnSetup = ColSetupID;

					Hashtable typeIconsTable = new Hashtable();

					// Each key maps a campaign status to its icon. Hashtable.Add throws on a
					// duplicate key, and the empty catch below would then leave TypeIcons
					// unassigned.
					typeIconsTable.Add("Campaign_Abandoned","../images/CampaignGrid/status_abandoned.gif");
					typeIconsTable.Add("Campaign_Completed","../images/CampaignGrid/status_complete.gif");
					typeIconsTable.Add("Campaign_Fail","../images/CampaignGrid/status_fail.gif");
					typeIconsTable.Add("Campaign_New","../images/CampaignGrid/status_new.gif");
					typeIconsTable.Add("Campaign_InProgress","../images/CampaignGrid/status_progress.gif");
					typeIconsTable.Add("Campaign_Suspended","../images/CampaignGrid/status_suspend.gif");
					typeIconsTable.Add("Campaign_Updated","../images/CampaignGrid/status_updated.gif");
				
					campaigns.TypeIcons = typeIconsTable; 
				}
				catch
				{
				}
			}

			if(campTable != null)
			{
				// The default sort is the third column when there are at least three, and
				// otherwise the first. For example, with two columns the first one is used.
				if(SortExpression == "")//FIRST TIME
				{
					if(campTable.Columns.Count > 2)
						SortExpression = campTable.Columns[2].ColumnName;
					else if(campTable.Columns.Count > 0)
						SortExpression = campTable.Columns[0].ColumnName;
				}

				try
				{
					// Every "DATA" in the expression becomes "SORT". DataView.Sort throws when the
					// named column doesn't exist, and the catch then falls back to the default
					// column.
					campTable.DefaultView.Sort = SortExpression.Replace("DATA", "SORT");
				}
				catch
				{
					if(campTable.Columns.Count > 2)
						SortExpression = campTable.Columns[2].ColumnName;
					else if(campTable.Columns.Count > 0)
						SortExpression = campTable.Columns[0].ColumnName;

					campTable.DefaultView.Sort = SortExpression.Replace("DATA", "SORT");
				}

				// The stored expression keeps its "DATA" form, and Page_Load restores it as it is
				// on the next request.
				Page.RegisterHiddenField(HiddenFieldForSorting, SortExpression);

				campaigns.DataSource = campTable.DefaultView;
				campaigns.DataBind();
				campaigns.ResetCurrentRow(SortExpression);
				ResetSearchString(campTable);

				// The count covers every row of the table, not only the current page.
				StatusLine = campTable.Rows.Count + " records found.";
			}
			else
			{
				if(StatusLine == "")
					StatusLine = "No records found.";
			}
			Page.RegisterHiddenField("StatusLineText", StatusLine);
			// Called after binding because DisableMenus checks how many items the grid holds.
			DisableMenus();
		}
		/// <summary>
		/// Returns "No records found." for an empty table. Otherwise each row's second column is
		/// offered to the three StatusItems in turn until one accepts it. Their texts are joined
		/// with commas, and empty ones are skipped: texts "A", "" and "C" give "A,C".
		/// </summary>
		private string PrepareStatusLine(DataTable tblEntries)
		{
			string statusStr = "No records found.";
			string typesStr = "";

			if (tblEntries.Rows.Count < 1)
				return statusStr;

			StatusItem [] itemsArr=new StatusItem[3];
			itemsArr[0] = new StatusItem("Valraria.Data.Company", "Company", "Companies");
			itemsArr[1] = new StatusItem("Valraria.Data.Individual", "Individual", "Individuals");
			itemsArr[2] = new StatusItem("Valraria.Data.Contact", "Contact", "Contacts");

			foreach(DataRow dr in tblEntries.Rows)
			{
				for(int i=0; i<itemsArr.Length; i++)
				{
					if (itemsArr[i].Add(dr[1] as string))
						break;
				}
			}

			for(int i=0; i<itemsArr.Length; i++)
			{
				if (itemsArr[i].Text != "" && typesStr != "")
					typesStr += ",";

				typesStr += itemsArr[i].Text;
			}
			return tblEntries.Rows.Count + " found [" + typesStr + "]";
		}
		#region Web Form Designer generated code
		override protected void OnInit(System.EventArgs e)
		{
			// The string manager must be assigned before Page_Load calls SetInterfaceStrings.
			m_StrResMgr =  (StrResourceMgr)Session["StringResourceManager"];

			AddMenu(new Valraria.Web.UI.TopMenu("Edit",	"../images/header/dd/edit_ico.gif"));
			AddMenu(new Valraria.Web.UI.TopMenu("View",	"../images/header/dd/view_ico.gif"));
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
			this.campaigns.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.campaigns_SortCommand);
			this.campaigns.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.campaigns_PageIndexChanged);
			this.campaigns.RecPerPageChange += new System.EventHandler(this.campaigns_RecPerPageChange);
			this.campaigns.ColumnSetupChange += new System.EventHandler(this.campaigns_ColumnSetupChange);
			this.MenuPostBack += new Valraria.Web.UI.MaxPage.MenuPostBackEventHandler(this.Campaigns_MenuPostBack);
			this.PersonalizePostBack += new Valraria.Web.UI.MaxPage.PersonalizePostBackEventHandler(this.Campaigns_PersonalizePostBack);
		}
		#endregion
		// end Web Form Designer

		private void campaigns_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			// SortExpressionManager derives the new expression from the clicked column and the
			// previous expression.
			SortExpression = (new SortExpressionManager(e, SortExpression)).SortExpression;
			FillGrid();
		}

		private void campaigns_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// The page index is set first so that the rebinding shows the new page.
			campaigns.CurrentPageIndex = e.NewPageIndex;
			FillGrid();
		}

		private void campaigns_RecPerPageChange(object sender, System.EventArgs e)
		{
			FillGrid();
			// Saves the grid's PageSize into the preferences after the grid has been refilled.
			new Common().SaveGridSize((MaxPage)this, prefs, campaigns.PageSize);
		}

		private void campaigns_ColumnSetupChange(object sender, System.EventArgs e)
		{
			// Stored in session so that GetColumnSetupKey selects this setup in this and later
			// requests.
			Session["filterSelectionCampaignColumnSetup"] = campaigns.CurrentColumnSetup;
			FillGrid();
		}
		private	void Campaigns_PersonalizePostBack()
		{
			FillGrid();
		}

		#region Toolbar functions
		//-----------------------------------------------------------------
		private void DisableMenus()
		{
			// With no rows, the delete and selection commands are disabled. The delete command is
			// also disabled when the user lacks the delete right.
			if( campaigns.Items.Count == 0 )
			{
				DisableMenuCommand("ddDeleteCamp");

				DisableMenuCommand("ddmenucmd005");
				DisableMenuCommand("ddmenucmd006");
				DisableMenuCommand("ddmenucmd007");
			}

			if(CurrentUser.Rights.CampaignDelete.Value == false)
			{
				DisableMenuCommand("ddDeleteCamp");
			}
		}

		/// <summary>
		/// Every menu postback refills the grid, so deleted rows disappear at once.
		/// </summary>
		private void Campaigns_MenuPostBack(string menuId)
		{
			switch(menuId)
			{
				case "ddDeleteCamp":
					DeleteEntries();
					break;

				default:
					break;
			}
			FillGrid();
		}
		#endregion Toolbar functions
		private void DeleteEntries()
		{
			// The right is checked here too, so deleting depends on the right and not only on the
			// state of the menu.
			if(CurrentUser.Rights.CampaignDelete.Value == false)
				return;

			try
			{
				// Selected keys take precedence over the current row. An exception stops the loop,
				// leaves the remaining keys undeleted and sets no status message.
				if(campaigns.Selection.Count > 0)
				{
					for(int n=0; n < campaigns.Selection.Count ; n++) 
					{
						DeleteEntry(campaigns.Selection[n] as string);
					}
				}
				else if(campaigns.CurrentKey != "")
				{
					DeleteEntry(campaigns.CurrentKey);
				}
			}
			catch(System.Exception)
			{
			}
		}

		private void DeleteEntry(string key)
		{
			if(campAccess == null)
				campAccess = Master.CreateCampaignAccess(LoginString);

			try
			{
				// The key is removed from the grid selection before the delete call. Any exception
				// propagates to DeleteEntries.
				campaigns.RemoveSelection(key);
				campAccess.Delete(key);
			}
			catch(System.Exception e)
			{
				throw e;
			}
		}
	}
}
