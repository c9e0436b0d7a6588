/*
 * Shows, as one tab of a tabbed dialog, a grid of campaigns for the dialog's current entry. On a
 * first load, Page_Load calls RefreshContent, which runs GlobalSetup once to find the dialog, fix
 * its mode, read the entry and user, and set the Add, Edit and Delete buttons from the user's
 * rights. In view mode the grid is then filled from the chosen column setup and sorted. The sort
 * expression goes to the browser in a hidden field and comes back on postbacks. Grid events change
 * the sort, store the column setup in session, or switch the dialog to edit mode.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Valraria;
using Valraria.Data;
using Valraria.Web;
using Valraria.Web.UI;

namespace Valraria.External.Dialogs.TabbedDialogs.Tabs
{
	/// <summary>
	///		Summary description for ABCampaigns.
	/// </summary>
	public class ABCampaigns : MaxContentControl
	{
		const  MaxTabbedDialogMode MyViewMode = MaxTabbedDialogMode.View;
		/// <summary>
		/// Name of the hidden field that DisplayInViewMode registers and Page_Load reads back, so
		/// the sort survives postbacks.
		/// </summary>
		const string HiddenFieldForSorting = "campSortExpr";
		protected MaxGridBase campaignsGrid;
		new protected System.Web.Profile.DefaultProfile Profile
		{
            get{return (System.Web.Profile.DefaultProfile) this.Context.Profile;}
		}

        new protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax) this.Context.ApplicationInstance; }
        }

		Valraria.Data.User CurrentUser;
		
		Valraria.Data.MxObject CurrentEntry;
		protected System.Web.UI.WebControls.Panel panelView ;
		protected System.Web.UI.WebControls.Panel panelEdit ;
		private string SortExpression;
		/// <summary>
		/// Stops GlobalSetup from running more than once on the same control instance.
		/// </summary>
		private bool GlobalSetupIsDone = false;
	
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Takes back the sort expression posted in the hidden field; only a first load
			// refreshes the grid here, while postbacks refresh through the grid event handlers.
			if(Page.Request[HiddenFieldForSorting] != "")
				SortExpression = Convert.ToString(Page.Request[HiddenFieldForSorting]);
			else SortExpression = "";
			if (!IsPostBack)
				RefreshContent();
		}
		
		
		private void GlobalSetup()
		{
			if(GlobalSetupIsDone) return;
			GlobalSetupIsDone = true;
			// The cast needs this control to sit exactly three levels below the tabbed dialog in
			// the control tree.
			TabDialog = (MaxTabbedDialog) Parent.Parent.Parent;
            TabDialog.HideDownloadButton();
           // An Add request is switched to View, so this tab opens on the list.
           if (TabDialog.Mode ==MaxTabbedDialogMode.Add) TabDialog.Mode = MaxTabbedDialogMode.View;
			CurrentEntry = ((MaxTabbedAbDialog) TabDialog).CurrentEntry;
			CurrentUser = ((Valraria.Web.MaxData)TabDialog).CurrentUser;
			panelView.Visible = TabDialog.Mode == MaxTabbedDialogMode.View ;
			panelEdit.Visible = TabDialog.Mode == MaxTabbedDialogMode.Edit;
			SecurityAccess();
		}

		void SecurityAccess()
		{
			// All three buttons are enabled first, so only the missing rights decide which end up
			// disabled.
			TabDialog.EnableAddButton(); 
			TabDialog.EnableEditButton(); 
			TabDialog.EnableDeleteButton(); 
			if(!((Valraria.Web.MaxData)TabDialog).CurrentUser.Rights.CampaignInsert.Value)
				TabDialog.DisableAddButton();
			if(!((Valraria.Web.MaxData)TabDialog).CurrentUser.Rights.CampaignModify.Value)
				TabDialog.DisableEditButton();
			if(!((Valraria.Web.MaxData)TabDialog).CurrentUser.Rights.CampaignDelete.Value)
				TabDialog.DisableDeleteButton();
		}

		public override void RefreshContent()
		{
			GlobalSetup();
			TabDialog.HideDownloadButton();
			TabDialog.DisableDownloadButton();
			if(TabDialog.Mode ==MaxTabbedDialogMode.View  )
			{
				DisplayInViewMode();
			}
			else  DisplayInEditMode();
		}

		void DisplayInViewMode()
		{
			// A null key becomes an empty string.
			string AllMyCampaignsKey = Search.KEY(CurrentEntry.Key);
			if(AllMyCampaignsKey == null)
				AllMyCampaignsKey = "";
			ColumnSetupAccess columnSetupAccess = ((Valraria.Web.MaxData)TabDialog).Master.CreateColumnSetupAccess((((Valraria.Web.MaxData)TabDialog).LoginString));
			ColumnSetupList columnSetupList = columnSetupAccess.ReadCampaignColumnSetupList();
			// The chosen setup comes from the grid, the setup list, a default view name and the
			// session value saved by campaignsGrid_ColumnSetupChange.
			string currentColumnSetup =  (new Common()).GetColumnSetupKey(campaignsGrid, columnSetupList, "*Default Campaings View",Session["filterSelectionCampaignColumnSetup"] as string);
			
			DataTable dt = null;
			bool ThrowExceptionAccessDenied = false;
			// With no setup key, dt stays null and the access-denied path below is taken.
			if(currentColumnSetup!="")
			{
				try
				{
					dt = columnSetupAccess.ReadCampaignView(currentColumnSetup, CurrentEntry.Key, 0,MaxData.GetPortalCultureString(this.Page),MaxData.GetUsersAndGroupsHashForGrids(this.Page,columnSetupAccess));
				}
				catch(System.Exception)
				{
					// Any failure while reading the view counts as access denied, which disables
					// Edit and Delete at the end.
					ThrowExceptionAccessDenied = true;
				}
			}
			if(columnSetupList != null)
			{
				campaignsGrid.ColumnSetupList = columnSetupList;
				try
				{
					campaignsGrid.ColumnList = columnSetupAccess.ReadColumnList(currentColumnSetup,true);
					campaignsGrid.CurrentColumnSetup = currentColumnSetup;
					Hashtable DefaultIcons = new Hashtable();
					DefaultIcons.Add("Campaign_Abandoned","../../images/CampaignGrid/status_abandoned.gif");
					DefaultIcons.Add("Campaign_Completed","../../images/CampaignGrid/status_complete.gif");
					DefaultIcons.Add("Campaign_Fail","../../images/CampaignGrid/status_fail.gif");
					DefaultIcons.Add("Campaign_New","../../images/CampaignGrid/status_new.gif");
					DefaultIcons.Add("Campaign_InProgress","../../images/CampaignGrid/status_progress.gif");
					DefaultIcons.Add("Campaign_Suspended","../../images/CampaignGrid/status_suspend.gif");
					DefaultIcons.Add("Campaign_Updated","../../images/CampaignGrid/status_updated.gif");
					campaignsGrid.TypeIcons = DefaultIcons;
				}
				catch
				{
					ThrowExceptionAccessDenied = true;
				}
			}
			if(dt != null)
			{
				
				// The default sort is the third column if there are at least three, else the
				// first; for columns Key, Type and Name it is Name.
				if(SortExpression=="")
				{
					if (dt.Columns.Count > 2) 
						SortExpression = dt.Columns[2].ColumnName;
					else if (dt.Columns.Count > 0) SortExpression = dt.Columns[0].ColumnName;
				}
				try
				{
					// Sorting uses the SORT form of the column name; "DATA_Name", for example,
					// becomes "SORT_Name".
					dt.DefaultView.Sort = SortExpression.Replace("DATA","SORT");
				}
				catch
				{
					// If the saved expression cannot be applied, for example after a change of
					// column setup, it falls back to the default column.
					if (dt.Columns.Count > 2) 
						SortExpression = dt.Columns[2].ColumnName;
					else if (dt.Columns.Count > 0) SortExpression = dt.Columns[0].ColumnName;
					dt.DefaultView.Sort = SortExpression.Replace("DATA","SORT");
				}
				Page.RegisterHiddenField(HiddenFieldForSorting, SortExpression);
				campaignsGrid.DataSource = dt.DefaultView;
				campaignsGrid.DataBind();
				campaignsGrid.ResetCurrentRow(SortExpression);
			}
			else
			{
				ThrowExceptionAccessDenied = true;
			}

			// Edit and Delete are disabled when loading failed or no campaign rows came back.
			if(ThrowExceptionAccessDenied || dt.Rows.Count == 0)
			{
				TabDialog.DisableEditButton();
				TabDialog.DisableDeleteButton();
			}
		}

		void DisplayInEditMode()
		{
		}
		
		#region Web Form Designer generated code
		/// <summary>
		/// Raises the Init event.
		/// </summary>
		/// <param name="e">An <see cref="System.EventArgs"/> that contains the event data.</param>
		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			// Handlers are attached before base.OnInit, so they are in place before the grid
			// raises any events.
			campaignsGrid.SortCommand+=new DataGridSortCommandEventHandler(campaignsGrid_SortCommand);
			campaignsGrid.ColumnSetupChange +=new System.EventHandler(campaignsGrid_ColumnSetupChange);
			campaignsGrid.RowClick +=new System.EventHandler(campaignsGrid_RowClick);
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    

		}
		#endregion
		private void campaignsGrid_SortCommand(object source,
			System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			// Works out the new sort from the clicked column and the current expression.
			SortExpressionManager em  = new SortExpressionManager (e,SortExpression);
			SortExpression = em.SortExpression;
			OnContentUpdate();
		}


		private void campaignsGrid_ColumnSetupChange(object sender, System.EventArgs e)
		{
            // Keeps the chosen setup in session so the next DisplayInViewMode selects it.
            Session["filterSelectionCampaignColumnSetup"] = campaignsGrid.CurrentColumnSetup;
			OnContentUpdate();
		}

		private void campaignsGrid_RowClick(object sender, System.EventArgs e)
		{
            // The dialog is found again because on a postback GlobalSetup may not yet have run.
            TabDialog = (MaxTabbedDialog)Parent.Parent.Parent;
            SelectedKey = campaignsGrid.CurrentKey;
            // After switching to Edit, RefreshContent takes its edit branch and GlobalSetup shows
            // panelEdit if it runs now.
            TabDialog.Mode = MaxTabbedDialogMode.Edit;
            OnContentUpdate();
			RefreshContent();
		}
	}
}
