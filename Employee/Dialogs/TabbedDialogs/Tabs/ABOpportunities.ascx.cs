/*
 * Shows, in one tab of a tabbed dialog, a grid of the opportunities tied to the dialog's current
 * entry, with sorting, paging, column-setup switching, Excel export buttons and deletion. On the
 * first load, and again after each grid event or delete, RefreshContent runs GlobalSetup once per
 * request to find the host dialog and wire its Add and Edit buttons. It then calls
 * DisplayInViewMode, which reads the chosen column setup and the matching rows, sorts and binds
 * them, and stores lookup state in session. The sort column round-trips through a hidden form
 * field, read in Page_Load and written back during binding. OnInit must load the string resources
 * before Page_Load uses them.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valraria.Web;
using Valraria.Web.UI;
using Valraria.Web.UI.ActionsFooter;
using RenvaZa;
using Valraria.Data;
using Valraria.Employee;

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
    public partial class ABOpportunities : MaxContentControl
    {
        private const MaxTabbedDialogMode MyViewMode = MaxTabbedDialogMode.View;
        #region definitions
        /// <summary>
        /// Name of the hidden form field used both to read the posted sort column in Page_Load and
        /// to write it back when the grid binds, so the sort survives postbacks.
        /// </summary>
        private const string HiddenFieldForSorting = "oppSortExpr";
        #endregion definitions

        #region Protected Properties
        protected DefaultProfile Profile
        {
            get { return (DefaultProfile)this.Context.Profile; }
        }
        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }
        #endregion

        #region Private Variables
        private StrResourceMgr m_StrResMgr;
        private MaxGridToolbarButton btnExportToExcel = null;
        private MaxGridToolbarButton btnAdvExportToExcel = null;
        private User CurrentUser;
        private MxObject CurrentEntry;
        private string SortExpression;
        /// <summary>
        /// Guards GlobalSetup; a new control instance is built for each request, so setup runs at
        /// most once per request however many refreshes follow.
        /// </summary>
        private bool GlobalSetupIsDone = false;
        private OpportunityAccess oppAccess;
        #endregion Private Variables

        #region Private Voids
        private void SetInterfaceStrings()
        {
            // Precondition: the session must already hold a StrResourceMgr under this key, because
            // Page_Load and DeleteOpps call GetString on it.
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
        }
        #endregion

        #region Object Events
        protected void Page_Load(object sender, System.EventArgs e)
        {

            // Determine the sortexpression
            if (Page.Request[HiddenFieldForSorting] != "")
            {
                // A missing field yields null, which is not equal to "" and so lands here;
                // SortExpression then stays null, and the null check before the DATA-to-SORT
                // rewrite keeps that case from sorting.
                SortExpression = Convert.ToString(Page.Request[HiddenFieldForSorting]);
            }
            else
            {
                SortExpression = "";
            }

            // Pairs script variable names with resource keys so that localized confirmation texts
            // reach client script; the fixed registration key stops the block from being emitted
            // twice on one page.
            JSStringBuilder jsStrings = new JSStringBuilder(
            new string[,]
			{
				{ "JSS_MsgConfirmDelCase", "MSG_CONFIRM_DEL_CASES" },
				{ "JSS_MsgSelCaseToDel", "MSG_SEL_CASE_TO_DEL" }
			}
            );
            Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__JSSTRING_SCRIPT__", jsStrings.GetGeneratedString(m_StrResMgr, true));


            // On postbacks the grid event handlers, which run after Page_Load, call RefreshContent
            // themselves, so only the first request binds here.
            if (!IsPostBack)
            {
                RefreshContent();
            }

            #region EXPORT TO
            // The button fields start null on every request, so the toolbar buttons are rebuilt
            // and added on each load, postbacks included.
            if (btnExportToExcel == null)
            {
                btnExportToExcel = new MaxGridToolbarButton("ExportToExcel", "..\\..\\images\\Grid\\btn_exportToExcel.gif", m_StrResMgr.GetString(-1, "MNU_EXPORTTO_EXCEL"), "ExportToExcel('_Opportunities')");
                btnExportToExcel.Disabled = false;
                btnExportToExcel.DisabledImageUrl = "..\\.\\images\\Grid\\btn_exportToExcel.gif";
                oppsGrid.AddToolbarButton(btnExportToExcel);
            }
            if (btnAdvExportToExcel == null && MaxData.IsAdvancedExportEnabled())
            {
                btnAdvExportToExcel = new MaxGridToolbarButton("ExportToExcel", "..\\..\\images\\Grid\\btn_advExportToExcel.gif", m_StrResMgr.GetString(-1, "MNU_EXPORTTO_EXCEL_WITHFORMAT"), "ExportToExcel('_Opportunities', 'true')");
                btnAdvExportToExcel.Disabled = false;
                btnAdvExportToExcel.DisabledImageUrl = "..\\.\\images\\Grid\\btn_exportToExcel.gif";
                oppsGrid.AddToolbarButton(btnAdvExportToExcel);
            }
            // With advanced export on, the formatted export button above is added and this object
            // tag is written into the placeholder.
            if (MaxData.IsAdvancedExportEnabled())
            {
                ActiveXHolder.Controls.Add(new LiteralControl("<object id=\"MaThinIEActiveX\" classid=\"clsid:DD3F0167-1D1A-4898-9F3C-56D726C1D7A0\" codebase=\"..\\..\\..\\MaThinIEActiveX.ocx#Version=9,9,9,9\" width=\"1px\" height=\"1px\"></object>"));
            }
            #endregion
        }

        private void GlobalSetup()
        {
            if (GlobalSetupIsDone)
                return;
            GlobalSetupIsDone = true;

            // The host dialog sits three control levels up; the cast throws if the control is
            // placed in any other hierarchy.
            TabDialog = (MaxTabbedDialog)((Control)this).Parent.Parent.Parent;
            TabDialog.HideDownloadButton();

            if (TabDialog.Mode == MaxTabbedDialogMode.New)
                TabDialog.Mode = MaxTabbedDialogMode.View;

            CurrentEntry = ((MaxTabbedAbDialog)TabDialog).CurrentEntry;
            // Delete requests in DeleteOpp go through this access object, so any action that
            // deletes must first run GlobalSetup.
            oppAccess = ((Valraria.Web.MaxData)TabDialog).Master.CreateOpportunityAccess(((Valraria.Web.MaxData)TabDialog).LoginString);
            // Set the Javascript up on the AddButton so that the selected entry is passed to the ASP page
            // that does the processing for the Opportunity page (that has the standard headings).
            CurrentUser = ((Valraria.Web.MaxData)TabDialog).CurrentUser;

            TabDialog.Mode = MaxTabbedDialogMode.View;
            panelView.Visible = (TabDialog.Mode == MaxTabbedDialogMode.View);
            panelEdit.Visible = (TabDialog.Mode == MaxTabbedDialogMode.Edit);

            // Runs after the mode is fixed and before the button scripts are set, so the buttons'
            // enabled state follows the user's rights on every setup.
            SecurityAccess();

            TabDialog.ClearAddButtonOnClick();
            // openDialog's result is compared with '1'; any other result makes the onclick return
            // false, which cancels the button's default action.
            TabDialog.SetAddButtonOnClick(string.Format("if(openDialog(\"{0}\",{1},{2})!='1') return false; ",
                "TabDialogFrame.aspx?TabDialog=Opportunity&masterKey=" + Server.UrlEncode(TabDialog.CurrentEntryKey), 682, 570));

            TabDialog.ClearEditButtonOnClick();
            // The embedded quote-plus sequences close the JavaScript string, so the grid's current
            // key is read and joined into the URL in the browser at click time, not on the server.
            TabDialog.SetEditButtonOnClick(string.Format("if(openDialog(\"{0}\",{1},{2})!='1') return false; ",
                "TabDialogFrame.aspx?TabDialog=Opportunity&Key=\"+MG2_getCurrentxKey ( GridID )+\"", 682, 570));

        }
        private void SecurityAccess()
        {
            // Enabling all three first resets whatever state the dialog carried, so each button
            // ends up enabled exactly when the matching right is set.
            TabDialog.EnableAddButton();
            TabDialog.EnableEditButton();
            TabDialog.EnableDeleteButton();
            if (!(((Valraria.Web.MaxData)TabDialog).CurrentUser.Rights.OpportunityInsert.Value))
                TabDialog.DisableAddButton();
            if (!(((Valraria.Web.MaxData)TabDialog).CurrentUser.Rights.OpportunityModify.Value))
                TabDialog.DisableEditButton();
            if (!(((Valraria.Web.MaxData)TabDialog).CurrentUser.Rights.OpportunityDelete.Value))
                TabDialog.DisableDeleteButton();
        }
        /// <summary>
        /// Each refresh repeats the download-button hiding after setup, then rebuilds the grid from
        /// scratch.
        /// </summary>
        public override void RefreshContent()
        {
            GlobalSetup();
            TabDialog.HideDownloadButton();
            TabDialog.DisableDownloadButton();
            DisplayInViewMode();
        }
        private void DisplayInViewMode()
        {
            // Session preparation
            DataTable dt = null;
            bool serviceFailed = false;
            // The entry key is run through Search.KEY, and the result is used both for the view
            // query and for the search string kept in session.
            string accessKey = Search.KEY(CurrentEntry.Key);
            ColumnSetupAccess tempColAccess = ((Valraria.Web.MaxData)TabDialog).Master.CreateColumnSetupAccess(((Valraria.Web.MaxData)TabDialog).LoginString);

            // The column access is given the cached user list from session before it reads the
            // opportunity column setups.
            tempColAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
            ColumnSetupList oppsColSetupList = tempColAccess.ReadOpportunityColumnSetupList();

            // Grid properties
            string colSetupKey;
            ColumnSetupSelection selectedSetup = new ColumnSetupSelection(this.TabDialog);

            // get column setup key, from the user selection or hidden field stored in grid state
            colSetupKey = selectedSetup.Get(ColumnSetupSelection.Grid.Opportunity, "*Default Opporrtunities View");


            // With an empty key no rows are read, dt stays null, and the final check disables Edit
            // and Delete.
            if (colSetupKey != "")
            {
                try
                {
                    // The 0 here is the same value stored below as __currDialogMaxRecords, so
                    // later requests in this session read with matching arguments.
                    dt = tempColAccess.ReadOpportunityView(colSetupKey, accessKey, 0,
                        MaxData.GetPortalCultureString(this.Page), MaxData.GetUsersAndGroupsHashForGrids(this.Page, tempColAccess));

                    // Create the session variables for client side methods to retrieve more records
                    Session["__currDialogColsAccess"] = tempColAccess;
                    Session["__currDialogSearchStr"] = accessKey;
                    Session["__currDialogMaxRecords"] = 0;
                    Session["__currDialogColSetupKey"] = colSetupKey;
                }
                catch (Exception)
                {
                    serviceFailed = true;
                }
            }

            if (oppsColSetupList != null)
            {

                oppsGrid.ColumnSetupList = oppsColSetupList;
                // by default, an opportunity grid is empty upon entry if its column setup is not from the service
                try
                {
                    // If this read throws, CurrentColumnSetup keeps whatever value it had and the
                    // type icons are not set.
                    oppsGrid.ColumnList = (ColumnList)tempColAccess.ReadColumnList(colSetupKey, true);
                    oppsGrid.CurrentColumnSetup = colSetupKey;

                    // hash of icons for grid rows
                    Hashtable types = new Hashtable();
                    types.Add("Opportunity_Abandoned", "../../images/OppGrid/ico_abandoned.gif");
                    types.Add("Opportunity_InProgress", "../../images/OppGrid/ico_inProgress.gif");
                    types.Add("Opportunity_Lost", "../../images/OppGrid/ico_lost.gif");
                    types.Add("Opportunity_New", "../../images/OppGrid/ico_new.gif");
                    types.Add("Opportunity_Updated", "../../images/OppGrid/ico_update.gif");
                    types.Add("Opportunity_Suspended", "../../images/OppGrid/ico_suspended.gif");
                    types.Add("Opportunity_Won", "../../images/OppGrid/ico_won.gif");
                    oppsGrid.TypeIcons = types;
                }
                catch
                {
                    serviceFailed = true;
                }
                // An empty setup, as when colSetupKey was "", hides both export buttons because
                // there are no columns to export.
                if (oppsGrid.CurrentColumnSetup == "")
                {
                    // Export button
                    if (btnAdvExportToExcel != null)
                        btnAdvExportToExcel.Visible = false;
                    if (btnExportToExcel != null)
                        btnExportToExcel.Visible = false;

                }
            }

            // Grid content
            if (dt != null)
            {
                // Sorting cannot rely on the SQL query (it doesn't sort very well)
                // SortExpression is presently a column name, so we take it from the column setup
                if (SortExpression == "")
                {
                    // Default sort column: the third column when there are more than two,
                    // otherwise the first; with five columns this picks index 2, with two columns
                    // index 0, and with none it leaves "".
                    if (dt.Columns.Count > 2)
                        SortExpression = dt.Columns[2].ColumnName;
                    else if (dt.Columns.Count > 0)
                        SortExpression = dt.Columns[0].ColumnName;
                }

                // Convert SortExpression into column name
                string actualSortExpression = "";
                if (SortExpression != null && !SortExpression.Equals(""))
                {
                    // Every "DATA" in the name becomes "SORT", so a display column named XDATA1 is
                    // sorted through column XSORT1.
                    actualSortExpression = SortExpression.Replace("DATA", "SORT");
                }
                try
                {
                    //this exception is getting called due to bad import
                    dt.DefaultView.Sort = actualSortExpression;
                }
                catch
                {
                    // If the view rejects the sort string, the default column is chosen again and
                    // applied without a guard, so an error here propagates to the caller.
                    if (dt.Columns.Count > 2)
                        SortExpression = dt.Columns[2].ColumnName;
                    else if (dt.Columns.Count > 0)
                        SortExpression = dt.Columns[0].ColumnName;
                    actualSortExpression = SortExpression.Replace("DATA", "SORT");
                    dt.DefaultView.Sort = actualSortExpression;
                }

                Session["__currDialogSortExpression"] = actualSortExpression;

                // Writes the column name, not the rewritten SORT name, so the next Page_Load reads
                // back the form the rewrite expects.
                Page.RegisterHiddenField(HiddenFieldForSorting, SortExpression);


                ((BaseDataList)oppsGrid).DataSource = dt.DefaultView;

                // If a new Opp was added, set the current index of the grid to
                // the new Opp's entrykey
                string activitytoHighLight;
                // The key is removed once read, so a newly added opportunity is highlighted only
                // on the first refresh after it was added.
                if (Session["newlyAddedEntryKey"] != null)
                {
                    activitytoHighLight = Session["newlyAddedEntryKey"] as string;
                    Session.Remove("newlyAddedEntryKey");
                    oppsGrid.HiliteGridEntry(dt, activitytoHighLight);
                }
                ((Control)oppsGrid).DataBind();

                // Maintain the names of the columns for sorting on the client side
                ArrayList dispColumnNames = new ArrayList();
                SortedList listOfEntireColumnsInThisSetup = oppsGrid.ColumnList;
                // SortedList enumerates values in key order, so the stored headers follow the
                // column list's key order.
                foreach (Column col in listOfEntireColumnsInThisSetup.Values)
                {
                    dispColumnNames.Add(col.Header.ToString());
                }
                Session["__currDialogColNameList"] = dispColumnNames;

                oppsGrid.ResetCurrentRow(SortExpression);
            }
            else
            {
                serviceFailed = true;
            }

            // Disable Edit/Delete button if service failed
            if (serviceFailed || dt.Rows.Count == 0)
            {
                TabDialog.DisableEditButton();
                TabDialog.DisableDeleteButton();
            }

        }
        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            // Must run before Page_Load, which uses the resource manager for script strings and
            // button captions.
            this.SetInterfaceStrings();
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // Handlers are attached before base.OnInit so the grid's postback events reach this
            // control during the same request.
            oppsGrid.SortCommand += new DataGridSortCommandEventHandler(oppsGrid_SortCommand);
            oppsGrid.ColumnSetupChange += new EventHandler(oppsGrid_ColumnSetupChange);
            oppsGrid.RowClick += new EventHandler(oppsGrid_RowClick);
            oppsGrid.PageIndexChanged += new DataGridPageChangedEventHandler(oppsGrid_PageIndexChanged);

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
        #endregion

        #region Grid Events

        private void oppsGrid_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            // SortExpression still holds the value read from the hidden field in Page_Load, so the
            // manager receives the previous sort together with the clicked column's event data.
            SortExpressionManager manager = new SortExpressionManager(e, SortExpression);
            this.SortExpression = manager.SortExpression;
            OnContentUpdate();
            RefreshContent();
        }

        private void oppsGrid_ColumnSetupChange(object sender, EventArgs e)
        {
            // On postbacks GlobalSetup has not run before grid events fire, so the dialog is
            // resolved here directly before it is used.
            TabDialog = (MaxTabbedDialog)((Control)this).Parent.Parent.Parent;
            ColumnSetupSelection selectedSetup = new ColumnSetupSelection(this.TabDialog);
            // Stores the newly picked setup, so the Get call in DisplayInViewMode returns it
            // during the refresh that follows.
            selectedSetup.Put(ColumnSetupSelection.Grid.Opportunity, oppsGrid.CurrentColumnSetup);
            OnContentUpdate();
            RefreshContent();

        }

        private void oppsGrid_RowClick(object sender, EventArgs e)
        {
            TabDialog = (MaxTabbedDialog)((Control)this).Parent.Parent.Parent;

            // Records the clicked row's key on the base control before the tab refreshes.
            SelectedKey = oppsGrid.CurrentKey;

            OnContentUpdate();
            RefreshContent();
        }

        #endregion

        #region ITabDialogAction Interface
        public override bool DoAction(MaxActionEnum Action)
        {
            // SAVE returns at once without setup; every other action needs TabDialog and
            // oppAccess, which GlobalSetup assigns.
            if (Action != MaxActionEnum.SAVE)
            {
                GlobalSetup();
            }

            switch (Action)
            {
                case MaxActionEnum.SAVE:
                    return (true);
                case MaxActionEnum.DELETE:
                    TabDialog.Mode = MaxTabbedDialogMode.View;
                    OnContentUpdate();
                    break;
                case MaxActionEnum.EDIT:
                    TabDialog.Mode = MaxTabbedDialogMode.View;
                    break;
                case MaxActionEnum.NEW:
                    TabDialog.Mode = MaxTabbedDialogMode.View;
                    break;
                case MaxActionEnum.DELETE_SELECTED:
                    // Deletes, then refreshes the grid inside DeleteOpps; any action not listed
                    // falls through and returns true.
                    DeleteOpps();
                    break;
                case MaxActionEnum.CANCEL:
                    TabDialog.Mode = MaxTabbedDialogMode.View;
                    panelView.Visible = true;
                    break;
            }

            return (true);
        }

        private void DisplayOpportunity()
        {
            string strNextPage;

            // The save button's postback script is handed on as the step that follows the dialog.
            strNextPage = TabDialog.SaveButtonPostbackReference();

            // Nothing opens when the grid has no current row.
            if (oppsGrid.CurrentKey != null && oppsGrid.CurrentKey != "")
                jscript.openDialogAndThen(Page,
                "TabDialogFrame.aspx?TabDialog=Opportunity&key=" + Server.UrlEncode(oppsGrid.CurrentKey), 682, 570, strNextPage);
        }

        private void InsertOpportunity()
        {
            string strNextPage;

            strNextPage = TabDialog.SaveButtonPostbackReference();

            // Build the opportunity key using the current record key.
            jscript.openDialogAndThen(Page, "TabDialogFrame.aspx?TabDialog=Opportunity&masterKey=" +
                Server.UrlEncode(TabDialog.CurrentEntryKey), 682, 570, strNextPage);

        }
        #endregion

        private void DeleteOpps()
        {
            // Selected rows take priority over the current row; with neither, the user gets a
            // localized alert and nothing is deleted, but the grid is still refreshed.
            if (oppsGrid.Selection.Count != 0)
            {
                for (int i = 0; i < oppsGrid.Selection.Count; i++)
                {
                    this.DeleteOpp(oppsGrid.Selection[i] as string);
                }
                oppsGrid.RemoveSelections();
            }
            else if (oppsGrid.CurrentKey != "")
            {
                this.DeleteOpp(oppsGrid.CurrentKey);
            }
            else
            {
                SessionVars.Alert(Page, m_StrResMgr.GetString(-1, "MSG_ABOOK_SEL_OPPT_DEL"));
            }
            RefreshContent();
        }

        private void DeleteOpp(string sOppKey)
        {
            try
            {
                // Empty keys are skipped; after a delete succeeds the key is also taken out of the
                // grid's selection.
                if (sOppKey != "")
                {
                    oppAccess.Delete(sOppKey);
                    oppsGrid.RemoveSelection(sOppKey);
                }
            }
            catch (Exception)
            {
                //Is Parent not deleted, or does the sysadmin not have rights?
            }
        }

        private void oppsGrid_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // The new page index is set before RefreshContent rebinds, so the bind shows the
            // requested page.
            oppsGrid.CurrentPageIndex = e.NewPageIndex;
            OnContentUpdate();
            RefreshContent();
        }

        /// <summary>
        /// Declared here for the markup's controls; all grid wiring and binding above uses
        /// oppsGrid.
        /// </summary>
        protected MaxGridBase oppsGrid;
        protected System.Web.UI.WebControls.Panel panelView;
        protected System.Web.UI.WebControls.Panel panelEdit;
        protected System.Web.UI.WebControls.PlaceHolder ActiveXHolder;
        protected System.Web.UI.WebControls.HiddenField hidOpportunityTabSelected;
    }
}
