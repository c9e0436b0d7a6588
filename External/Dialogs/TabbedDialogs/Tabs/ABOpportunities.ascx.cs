/*
 * Shows, inside a tabbed address-book dialog, a grid of the opportunities that belong to both the
 * current entry and the visiting partner, and wires the dialog's add, edit and delete buttons to
 * them. OnInit takes the string resource manager from session and hooks the grid events. Page_Load
 * registers client strings, creates the opportunity access, restores the sort from a hidden form
 * field and, on first load only, calls RefreshContent. RefreshContent runs GlobalSetup once
 * (dialog lookup, mode, panels, button rights) and then DisplayInViewMode reads and binds the
 * data. Grid events and DoAction end by calling RefreshContent again.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Resources;
using RenvaZa;
using Valraria.Data;
using Valraria.Web;
using Valraria.Web.UI;
using Valraria.Web.UI.ActionsFooter;
using Valraria.External;

namespace Valraria.External.Dialogs.TabbedDialogs.Tabs
{
	/// <summary>
	/// Summary description for ABOpportunities.
	/// </summary>    
	public class ABOpportunities : MaxContentControl
	{
		protected MaxGridBase oppsGrid;
		protected System.Web.UI.WebControls.Panel panelView;
		protected System.Web.UI.WebControls.Panel panelEdit;

		private StrResourceMgr m_StrMgr;
		private User CurrentUser;
		private MxObject CurrentEntry;

		private const MaxTabbedDialogMode MyViewMode = MaxTabbedDialogMode.View;

		private const string HiddenFieldForSorting = "oppSortExpr";
		/// <summary>
		/// Current grid sort column, read from the posted hidden field on each load and written
		/// back after binding; empty means a default column is picked.
		/// </summary>
		private string SortExpression;
		private OpportunityAccess oppAccess;
		/// <summary>
		/// Lets GlobalSetup do its work only once per control instance, even though RefreshContent
		/// and DoAction both call it.
		/// </summary>
		private bool GlobalSetupIsDone = false;


		protected System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
		}

		protected ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax)Context.ApplicationInstance; }
		}

		#region Page Load
		protected void Page_Load(object sender, System.EventArgs e)
		{      
			JSStringBuilder js = new JSStringBuilder(new string[,]
				{
					{"JSS_MsgConfirmDelCases", "MSG_CONFIRM_DEL_SEL_CASE"},
					{"JSS_MsgSelCaseToDel", "MSG_SEL_CASE_TO_DEL"}
				} 
				);
			Page.ClientScript.RegisterClientScriptBlock(GetType(), "__JSSTRING_SCRIPT__",
				js.GetGeneratedString(m_StrMgr, true));

			oppAccess = TabDialog.Master.CreateOpportunityAccess(TabDialog.LoginString);
			// The value comes from the hidden field that DisplayInViewMode registers, so the sort
			// survives postbacks.
			SortExpression = (Page.Request[HiddenFieldForSorting] != "") ? 
				Convert.ToString(Page.Request[HiddenFieldForSorting]) : "";

			// On postbacks the grid is rebuilt by the event handlers or DoAction instead, each of
			// which calls RefreshContent.
			if (!IsPostBack)
				RefreshContent();

			TabDialog.ClearAddButtonOnClick();
			// The client script returns true when the dialog result is not '1'; the new
			// opportunity is tied to the current entry through masterKey.
			TabDialog.SetAddButtonOnClick(String.Format(
					"if(openDialog(\"{0}\",{1},{2})!='1') return true; ",
					"TabDialogFrame.aspx?TabDialog=Opportunity" +
					"&masterKey=" + Server.UrlEncode(TabDialog.CurrentEntryKey),
					680,
					570)
				);

			TabDialog.ClearEditButtonOnClick();
			// The key is not known on the server: the quotes close the JavaScript string so that
			// MG2_getCurrentxKey(GridID) is evaluated in the browser and concatenated into the
			// URL; a result other than '1' returns false and cancels the click.
			TabDialog.SetEditButtonOnClick(String.Format(
					"if(openDialog(\"{0}\",{1},{2})!='1') return false; ",
					"TabDialogFrame.aspx?TabDialog=Opportunity" +
					"&Key=" + "\"+MG2_getCurrentxKey ( GridID )+\"",
					680,
					570)
				);
		}
		#endregion

		private void GlobalSetup()
		{
			if (!GlobalSetupIsDone)
			{
				GlobalSetupIsDone = true;
				// The owning dialog is taken as the control's third ancestor, so the cast depends
				// on that nesting.
				TabDialog = (MaxTabbedDialog) this.Parent.Parent.Parent;
				TabDialog.HideDownloadButton();

				// After this the mode is either ViewMaster or View, so panelEdit is hidden and
				// panelView shows only in View mode.
				if (TabDialog.Mode != MaxTabbedDialogMode.ViewMaster)
					TabDialog.Mode = MaxTabbedDialogMode.View;

				CurrentEntry = ((MaxTabbedAbDialog) TabDialog).CurrentEntry;
				CurrentUser = TabDialog.CurrentUser;

				panelView.Visible = (TabDialog.Mode == MaxTabbedDialogMode.View);
				panelEdit.Visible = (TabDialog.Mode == MaxTabbedDialogMode.Edit);

				SecurityAccess();
			}
		}

		/// <summary>
		/// Enables all three buttons first, so a state left over from an earlier call is reset,
		/// then disables each one whose right is false.
		/// </summary>
		private void SecurityAccess ()
		{
			TabDialog.EnableAddButton();
			TabDialog.EnableEditButton();
			TabDialog.EnableDeleteButton();

			if (TabDialog.CurrentUser.Rights.OpportunityInsert.Value == false)
				TabDialog.DisableAddButton();

			if (TabDialog.CurrentUser.Rights.OpportunityModify.Value == false)
				TabDialog.DisableEditButton();

			if (TabDialog.CurrentUser.Rights.OpportunityDelete.Value == false)
				TabDialog.DisableDeleteButton();
		}

		public override void RefreshContent()
		{
			GlobalSetup();
			TabDialog.HideDownloadButton();
			TabDialog.DisableDownloadButton();
			DisplayInViewMode();
		}

		/// <summary>
		/// Reads the opportunity view for the saved column setup, picks a sort and binds the grid;
		/// edit and delete are disabled when reading fails or no rows come back.
		/// </summary>
		private void DisplayInViewMode()
		{
			DataTable dataTable = null;
			bool exceptionOccured = false;

			// We are to show the Opportunities tied to this partner contact ONLY.

			string searchExpression = Search.AND(Search.KEY(CurrentEntry.Key), Search.EQ("PartnerKey", Session["visitorKey"].ToString()));

			ColumnSetupAccess csa = TabDialog.Master.CreateColumnSetupAccess(TabDialog.LoginString);
			ColumnSetupList csetupList = csa.ReadOpportunityColumnSetupList();

			string currentKey = ExternalSessionManagement.GetOpportunityColumnSetupKey(Page);
			// With no saved column setup key nothing is read, dataTable stays null and the flag
			// below is set.
			if (currentKey != "") 
			{							
				try
				{
					dataTable = csa.ReadOpportunityView(currentKey, searchExpression,
						0, MaxData.GetPortalCultureString(Page), MaxData.GetUsersAndGroupsHashForGrids(Page, csa));
				} 
				catch (Exception)
				{
					exceptionOccured = true;
				}
			}

			if (csetupList != null) 
			{
				oppsGrid.ColumnSetupList = csetupList;
				try
				{
					oppsGrid.ColumnList = csa.ReadColumnList(currentKey, true);
					oppsGrid.CurrentColumnSetup = currentKey;
					Hashtable icons = new Hashtable();
					// Maps opportunity type names to grid icons; Hashtable.Add throws on a
					// repeated key, so each name appears once.
					icons.Add("Opportunity_Abandoned", "../../images/OppGrid/ico_abandoned.gif");
					icons.Add("Opportunity_InProgress", "../../images/OppGrid/ico_inProgress.gif");
					icons.Add("Opportunity_Lost", "../../images/OppGrid/ico_lost.gif");
					icons.Add("Opportunity_New", "../../images/OppGrid/ico_new.gif");
					icons.Add("Opportunity_Updated", "../../images/OppGrid/ico_update.gif");
					icons.Add("Opportunity_Suspended", "../../images/OppGrid/ico_suspended.gif");
					icons.Add("Opportunity_Won", "../../images/OppGrid/ico_won.gif");

					oppsGrid.TypeIcons = icons;
				}
				catch
				{
					exceptionOccured = true;
				}
			}
			oppsGrid.ShowColumnSetupDropDown = false;

			if (dataTable != null)
			{
				// Default sort is the third column when there are more than two, else the first;
				// for columns KEY, TYPE, DATA_Name it becomes DATA_Name.
				if (SortExpression == "")
				{
					if (dataTable.Columns.Count > 2)
						SortExpression = dataTable.Columns[2].ColumnName;
					else if (dataTable.Columns.Count > 0)
						SortExpression = dataTable.Columns[0].ColumnName;
				}
				try
				{
					// Every "DATA" in the expression becomes "SORT", so DATA_Name sorts by
					// SORT_Name; an unknown column makes Sort throw and the catch falls back to
					// the default column.
					dataTable.DefaultView.Sort = SortExpression.Replace("DATA", "SORT");
				}
				catch
				{
					if (dataTable.Columns.Count > 2)
						SortExpression = dataTable.Columns[2].ColumnName;
					else if (dataTable.Columns.Count > 0)
						SortExpression = dataTable.Columns[0].ColumnName;

					dataTable.DefaultView.Sort = SortExpression.Replace("DATA", "SORT");
				}

				// Writes the sort actually used back to the page so the next Page_Load restores
				// it.
				Page.RegisterHiddenField(HiddenFieldForSorting, SortExpression);
				oppsGrid.DataSource = dataTable.DefaultView;
				oppsGrid.DataBind();
				oppsGrid.ResetCurrentRow(SortExpression);
			}
			else
			{
				exceptionOccured = true;
			}
			// When dataTable is null the flag is already true, so the row count is never read from
			// a null table.
			if (exceptionOccured || dataTable.Rows.Count == 0)
			{
				TabDialog.DisableEditButton();
				TabDialog.DisableDeleteButton();
			}
		}

		#region Events Initialisation Code

		override protected void OnInit(EventArgs e)
		{
			// The resource manager must be in place before Page_Load builds the client strings
			// from it.
			m_StrMgr = (StrResourceMgr) Session["StringResourceManager"];

			InitializeComponent();

			// Custom event handlers
			oppsGrid.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(oppsGrid_SortCommand);
			oppsGrid.ColumnSetupChange += new EventHandler(oppsGrid_ColumnSetupChange);
			oppsGrid.RowClick += new EventHandler(oppsGrid_RowClick);

			base.OnInit(e);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary> 
		private void InitializeComponent()
		{
		}
		#endregion

		#region Events handler

		// Called by the grid when the user clicks on a sort expression
		private void oppsGrid_SortCommand(object source, DataGridSortCommandEventArgs e)
		{
			// SortExpressionManager works out the new sort from the clicked column and the
			// previous sort.
			SortExpression = new SortExpressionManager(e, SortExpression).SortExpression;
			OnContentUpdate();
			RefreshContent();
		}

		private void oppsGrid_ColumnSetupChange(object sender, EventArgs e)
		{
			OnContentUpdate();
			RefreshContent();
		}

		private void oppsGrid_RowClick(object sender, EventArgs e)
		{
			// The dialog is looked up again because this handler may run before GlobalSetup has
			// set it.
			TabDialog = (MaxTabbedDialog) Parent.Parent.Parent;
			SelectedKey = oppsGrid.CurrentKey;
			OnContentUpdate();
			RefreshContent();
		}

		public override bool DoAction(MaxActionEnum Action)
		{
			// Upload returns at once without running setup; every other action needs TabDialog and
			// the user rights.
			if (Action != MaxActionEnum.Upload)
				GlobalSetup();

			switch (Action)
			{
				case MaxActionEnum.Upload:
					return true;
				case MaxActionEnum.Save:
					// Emits client script that triggers the dialog's save postback, then shows the
					// view panel.
					InsertOpportunity();
					TabDialog.Mode = MaxTabbedDialogMode.View;
					panelView.Visible = true;
					break;
				case MaxActionEnum.Cancel:
					TabDialog.Mode = MaxTabbedDialogMode.View;
					break;
				// Edit only switches back to View; nothing is edited inline here.
				case MaxActionEnum.Edit:
					TabDialog.Mode = MaxTabbedDialogMode.View;
					break;
				case MaxActionEnum.Delete:
					DeleteOpps();
					break;
				case MaxActionEnum.Close:
					TabDialog.Mode = MaxTabbedDialogMode.View;
					panelView.Visible = true;
					break;
				default:
					break;
			}
			return true;
		}

		#endregion

		#region Button Handler

		private void DisplayOpportunity()
		{
			// Opens the opportunity dialog for the current row and runs the save postback when the
			// dialog closes; nothing happens without a current key.
			string retString = TabDialog.SaveButtonPostbackReference();
			if (oppsGrid.CurrentKey != null &&
				oppsGrid.CurrentKey != "")
				jscript.openDialogAndThen(Page, "TabDialogFrame.aspx?TabDialog=Opportunity&key=" +
					Server.UrlEncode(oppsGrid.CurrentKey), 680, 570, retString);
		}

		private void InsertOpportunity()
		{
			string retString = TabDialog.SaveButtonPostbackReference();
			jscript.Script(Page, retString);
		}

		private void DeleteOpps()
		{
			// Selected rows are deleted first; the current row is used only when nothing is
			// selected, and an alert is shown when there is no current row either.
			if (oppsGrid.Selection.Count != 0)
			{
				for (int i = 0; i < oppsGrid.Selection.Count; i++)
					DeleteOpp(oppsGrid.Selection[i] as string);
				oppsGrid.RemoveSelections();
			}
			else
			{
				if (oppsGrid.CurrentKey != "")
				{
					DeleteOpp(oppsGrid.CurrentKey);
				}
				else
					SessionVars.Alert(Page, m_StrMgr.GetString(-1, "MSG_ABOOK_SEL_OPPT_DEL"));
			}
			RefreshContent();
		}

		private void DeleteOpp(string sOppKey)
		{
			try
			{
				// Empty keys are skipped, and a key is removed from the selection only after its
				// delete succeeds; failures are swallowed so the other deletes still run.
				if (sOppKey != "")
				{
					oppAccess.Delete(sOppKey);
					oppsGrid.RemoveSelection(sOppKey);
				}
			}
			catch(Exception)
			{
				// we do a try/catch here just to be nice, no need to
				// halt the appliation for no reason.
			}
		}
		#endregion	
	}
}
