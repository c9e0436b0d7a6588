/*
 * Shows the cases linked to the address-book entry open in a tabbed dialog, as a sortable,
 * filterable grid, and opens a separate dialog to view or add a single case. Page_Load registers
 * client strings, restores the sort column from a posted hidden field and builds the status
 * filter. It then fills the grid only on the first load; after that, grid events and footer
 * actions do the refresh. Every refresh runs GlobalSetup first, which fills the dialog, user,
 * entry and case-access fields once per instance and sets the footer buttons from the user's
 * rights.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using Valraria.Web.UI;
using Valraria.Data;
using RenvaZa;
using ActionsFooter = Valraria.Web.UI.ActionsFooter;

namespace Valraria.External.Dialogs.TabbedDialogs.Tabs
{
    public partial class ABCases : MaxContentControl
    {
        /// <summary>
        /// Returns the request's profile cast to the typed default profile class.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)Context.Profile;
            }
        }

        /// <summary>
        /// Returns the running application instance cast to the site's global application class.
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }

        private const MaxTabbedDialogMode MyViewMode = MaxTabbedDialogMode.View;

        /// <summary>
        /// The grid's sort, column-setup, row-click, filter and paging events are all wired in
        /// OnInit.
        /// </summary>
        protected MaxGridBase casesGrid;

        /// <summary>
        /// Lets GlobalSetup run only once per control instance, even though many handlers refresh
        /// the content.
        /// </summary>
        private bool GlobalSetupIsDone = false;

        protected Panel panelView;

        protected Panel panelEdit;

        private User CurrentUser;

        private StrResourceMgr m_StrMgr;

        private MxObject CurrentEntry;

        /// <summary>
        /// Holds the grid's sort column; it is restored from the posted hidden field on each load
        /// and written back after binding.
        /// </summary>
        private string SortExpression;

        private const string CUSTOM_SEARCH_DD_ID = "CUSTOM_SEARCH_DD_ID";

        private const string MYCASES_FILTER_VALUE = "MYCASES";
        private const string HiddenFieldForSorting = "cscSortExpr";

        private const string DateRangeFilterID = "DateRangeFilter";
        private const string CSQueueFilterID = "CSQueueFilter";
        private const string StatusFilterID = "StatusFilter";
        /// <summary>
        /// Created once per instance by SetFilters; an empty Value means no status is selected in
        /// the filter.
        /// </summary>
        private MaxGridFilter StatusFilter;
       
        private const string CSCustomRangeSessionID = "CSCustomRangeIsOn";

        protected void Page_Load(object sender, EventArgs e)
        {
            // Each pair maps a client-side script variable to a string resource key, so that
            // confirmation texts can be shown in the user's language.
            string[,] resourceStrings = new string[2, 2] { { "JSS_MsgConfirmDelCases", "MSG_CONFIRM_DEL_SEL_CASE" }, { "JSS_MsgSelCaseToDel", "MSG_SEL_CASE_TO_DEL" } };
            JSStringBuilder jsStringBuilderClass = new JSStringBuilder(resourceStrings);
            Page.ClientScript.RegisterClientScriptBlock(GetType(), "__JSSTRING_SCRIPT__", jsStringBuilderClass.GetGeneratedString(m_StrMgr, true));

            // Reads back the sort column that DisplayInViewMode stored in the hidden field on the
            // previous response.
            if (!string.IsNullOrEmpty(Page.Request[HiddenFieldForSorting]))
                SortExpression = Convert.ToString(Page.Request[HiddenFieldForSorting]);
            else
                SortExpression = "";

            // Registers the status filter before any refresh, because DisplayInViewMode reads
            // StatusFilter.Value.
            SetFilters();

            // On postbacks the grid event handlers and DoAction call RefreshContent instead, so
            // the grid is bound only once per request.
            if (!IsPostBack)
                RefreshContent();
        }

        private void GlobalSetup()
        {
            if (GlobalSetupIsDone)
                return;
            GlobalSetupIsDone = true;
            // This control must sit exactly three levels below the tabbed dialog, or the cast
            // throws.
            TabDialog = (MaxTabbedDialog)Parent.Parent.Parent;
            TabDialog.HideDownloadButton();
            // Insert mode is turned into View, because cases are added in a separate dialog and
            // not inline.
            if (TabDialog.Mode == MaxTabbedDialogMode.Insert)
                TabDialog.Mode = MaxTabbedDialogMode.View;

            // The cast assumes the hosting dialog is an address-book dialog; CurrentEntry supplies
            // the key that limits the grid to this entry's cases.
            CurrentEntry = ((MaxTabbedAbDialog)TabDialog).CurrentEntry;
            CurrentUser = TabDialog.CurrentUser;


            panelView.Visible = (TabDialog.Mode == MaxTabbedDialogMode.View);
            panelEdit.Visible = (TabDialog.Mode == MaxTabbedDialogMode.Edit);

            // DisplayInViewMode later uses caseAccess to read each row's full case record, so
            // GlobalSetup must run before it.
            caseAccess = TabDialog.Master.CreateCSCaseAccess(TabDialog.LoginString);
            caseAccess.SetObjectCulture(MaxData.GetPortalCultureString(Page));

            SecurityAccess();
        }

        private void SecurityAccess()
        {
            // All three buttons are enabled first, then each is turned off separately when the
            // user lacks the matching customer-service right.
            TabDialog.EnableAddButton();
            TabDialog.EnableEditButton();
            TabDialog.EnableDeleteButton();
   

            if (!TabDialog.CurrentUser.Rights.CustomerServiceInsert.Value)
            {
                TabDialog.DisableAddButton();
            }
            if (!TabDialog.CurrentUser.Rights.CustomerServiceModify.Value)
            {
                TabDialog.DisableEditButton();
            }
            if (!TabDialog.CurrentUser.Rights.CustomerServiceDelete.Value)
            {
                TabDialog.DisableDeleteButton();
            }

        }

        /// <summary>
        /// Every refresh rebuilds the grid from the database; GlobalSetup only does its work on the
        /// first call.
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
            string search;
            DataTable cases = null;
            // Search strings are built with the Search helpers and passed to the data access layer
            // as text.
            Storage profileStorage = new Storage(Page);

            ColumnSetupAccess columnSetupAccess = TabDialog.Master.CreateColumnSetupAccess(TabDialog.LoginString);
            ColumnSetupList columnSetupList = columnSetupAccess.ReadCSCaseColumnSetupList();

            string currentColumnSetup = ExternalSessionManagement.GetCSCaseColumnSetupKey(Page);
            

            // Sets up the date-range control on the deadline field with the current culture's
            // short date pattern.
            DateRange.page = Page;
            DateRange.fieldName = "DeadlineDate";
            DateRange.IsForTasks = false;
            DateRange.DateFormat = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;

            // Every query starts from the current entry's key, so only its cases are listed.
            search = String.Format("KEY({0})", CurrentEntry.Key);

            bool makeEmptyGrid = false;
            // A selected status is applied through the filter's format string. With none selected,
            // the two status values 57994 and 57993 are excluded instead.
            if (StatusFilter.Value != "")
            {
                search = StatusFilter.FilterString(search);
            }
            else
            {
                if (search == "")
                        search = Search.AND (Search.NEQ(new Valraria.Data.CSCase().Status.FieldName, "57994"),Search.NEQ(new Valraria.Data.CSCase().Status.FieldName, "57993")); //don't display cancelled or closed cases by default
                else
                    search = Search.AND(search, Search.AND(Search.NEQ(new Valraria.Data.CSCase().Status.FieldName, "57994"), Search.NEQ(new Valraria.Data.CSCase().Status.FieldName, "57993")));
            }

            // No view is read when there is no column setup key; cases stays null and the grid is
            // emptied below.
            if (currentColumnSetup != "")
            {
                try
                {
                    // A failed read is not reported: it only marks the grid as empty, and the edit
                    // and delete buttons are disabled.
                    cases = columnSetupAccess.ReadCSCaseView(currentColumnSetup, search, 0, MaxData.GetPortalCultureString(Page),
                                                             MaxData.GetUsersAndGroupsHashForGrids(Page, columnSetupAccess));
                }
                catch (Exception)
                {
                    makeEmptyGrid = true;
                }
            }

            if (columnSetupList != null)
            {
                // Column definitions come from the column setup key; if reading them fails, the
                // grid keeps its current columns.
                casesGrid.ColumnSetupList = columnSetupList;
                try
                {
                    casesGrid.ColumnList = columnSetupAccess.ReadColumnList(currentColumnSetup, true);
                    casesGrid.CurrentColumnSetup = currentColumnSetup;
                }
                catch { }                
            }

            casesGrid.ShowColumnSetupDropDown = false;

            if (cases != null)
            {
                // With no stored sort, the third column is used if there are at least three,
                // otherwise the first; with no columns at all the sort stays empty.
                if (SortExpression == "")
                {
                    if (cases.Columns.Count > 2)
                        SortExpression = cases.Columns[2].ColumnName;
                    else
                        if (cases.Columns.Count > 0)
                            SortExpression = cases.Columns[0].ColumnName;
                }
                try
                {
                    // Sorting uses a companion column: a sort of "NAMEDATA" becomes "NAMESORT". If
                    // that column does not exist, the fallback below picks the default column
                    // again.
                    cases.DefaultView.Sort = SortExpression.Replace("DATA", "SORT");
                }
                catch
                {
                    if (cases.Columns.Count > 2)
                        SortExpression = cases.Columns[2].ColumnName;
                    else
                        if (cases.Columns.Count > 0)
                            SortExpression = cases.Columns[0].ColumnName;
                    cases.DefaultView.Sort = SortExpression.Replace("DATA", "SORT");
                }
                // Saves the sort in a hidden field so that the next postback's Page_Load can
                // restore it.
                Page.RegisterHiddenField(HiddenFieldForSorting, SortExpression);
                casesGrid.DataSource = cases.DefaultView;
                casesGrid.DataBind();

                Valraria.Data.CSCaseList caseList;
                Valraria.Data.CSCase caseRecord;

                DateTime deadlineDate;
                // For each grid row, the full case is read again by the key in the first cell,
                // which costs one query per row, to get its deadline and status.
                foreach (DataGridItem currentDataGridItem in casesGrid.Items)
                {
                    caseList = caseAccess.ReadList(Valraria.External.Search.KEY(currentDataGridItem.Cells[0].Text));
                    if (caseList != null && caseList.Count > 0)
                    {
                        caseRecord = caseList.Item(0);
                        if (caseRecord != null && caseRecord.DeadlineDate.Value != "")
                        {
                            try
                            {
                                deadlineDate = DateTime.Parse(caseRecord.DeadlineDate.Value);

                                // A row turns red when its deadline has passed and its status is
                                // neither 5 nor 6; dates that fail to parse leave the row
                                // uncoloured.
                                if (deadlineDate < DateTime.Now && caseRecord.Status.Value != 5 && caseRecord.Status.Value != 6)
                                    Valraria.Web.UI.MaxGridBase.ColorRow(currentDataGridItem, System.Drawing.Color.Red);

                            }
                            catch { }
                        }
                    }
                }


                casesGrid.ResetCurrentRow(SortExpression);
            }
            else
                makeEmptyGrid = true;

            // When cases is null, makeEmptyGrid is already true, so the short-circuit stops the
            // Rows access from throwing.
            if (makeEmptyGrid || cases.Rows.Count == 0)
            {
                    TabDialog.DisableEditButton();  
                    TabDialog.DisableDeleteButton();  
            }
        }

        /// <summary>
        /// Opens the case dialog for the selected grid row. When it returns a result of '1', the
        /// host dialog's save postback runs, which refreshes this tab.
        /// </summary>
        private void DisplayCase()
        {

            string refreshString = "if (dlgResult == '1') " + TabDialog.SaveButtonPostbackReference();

            // Nothing opens when no row is current.
            if (casesGrid.CurrentKey != null && casesGrid.CurrentKey != "")
                jscript.openDialogAndThen(Page, "TabDialogFrame.aspx?TabDialog=CustomerCase&key=" + Server.UrlEncode(casesGrid.CurrentKey), 680, 560,
                                          refreshString);

        }

        /// <summary>
        /// Opens the same case dialog in add mode, passing this entry's key as masterKey so that
        /// the new case is linked to it.
        /// </summary>
        private void InsertCase()
        {
            string refreshString = "if (dlgResult == '1') " + TabDialog.SaveButtonPostbackReference();

            jscript.openDialogAndThen(Page, "TabDialogFrame.aspx?TabDialog=CustomerCase&masterKey=" + Server.UrlEncode(TabDialog.CurrentEntryKey), 680, 560,
                                      refreshString);
        }

        protected override void OnInit(EventArgs e)
        {
            // The string manager must be taken from the session here, before Page_Load uses it to
            // build the client strings.
            m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
            InitializeComponent();
            casesGrid.SortCommand += new DataGridSortCommandEventHandler(casesGrid_SortCommand);
            casesGrid.ColumnSetupChange += new EventHandler(casesGrid_ColumnSetupChange);
            casesGrid.RowClick += new EventHandler(casesGrid_RowClick);
            casesGrid.FilterChange += new MaxGridBase.FilterChangeEventHandler(casesGrid_FilterChange);
            casesGrid.PageIndexChanged += new DataGridPageChangedEventHandler(casesGrid_PageIndexChanged);
            
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }

        /// <summary>
        /// Limits a search to cases the current user owns or is assigned to, excludes the status
        /// values 57994 and 57993, and ANDs any non-empty original search onto the result.
        /// </summary>
        private string MyCasesFilterString(string originalSearchString)
        {
            Valraria.Data.CSCase record = new Valraria.Data.CSCase();

            string myCasesString = Valraria.External.Search.AND(Valraria.External.Search.OR(
                                                                       Valraria.External.Search.EQ(
                                                                           record.CaseOwner.FieldName,
                                                                           CurrentUser.Key),
                                                                       Valraria.External.Search.EQ(
                                                                           record.AssignedTo.FieldName,
                                                                           CurrentUser.Key)),
                                                                Valraria.External.Search.AND(
                                                                    Valraria.External.Search.NEQ(
                                                                        record.Status.FieldName, "57994"),
                                                                    Valraria.External.Search.NEQ(
                                                                        record.Status.FieldName, "57993"))
                                                                );
            if (originalSearchString == "")
                return myCasesString;
            else
                return Valraria.External.Search.AND(myCasesString, originalSearchString);
        }

        /// <summary>
        /// Works out the new sort from the clicked column and the previous sort, then rebuilds the
        /// grid with it.
        /// </summary>
        private void casesGrid_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            SortExpression = new SortExpressionManager(e, SortExpression).SortExpression;
            OnContentUpdate();
            RefreshContent();
        }

        private void casesGrid_ColumnSetupChange(object sender, EventArgs e)
        {
            // Stores the chosen column setup in the session before the grid is rebuilt.
            Session["filterSelectionCSCaseColumnSetup"] = casesGrid.CurrentColumnSetup;
            OnContentUpdate();
            RefreshContent();
        }

        private void casesGrid_RowClick(object sender, EventArgs e)
        {
            // The dialog is looked up again, because this handler can run before GlobalSetup has
            // set TabDialog in this request.
            TabDialog = (MaxTabbedDialog)Parent.Parent.Parent;
            SelectedKey = casesGrid.CurrentKey;
            

            DisplayCase();
            OnContentUpdate();
            RefreshContent();
        }

        /// <summary>
        /// Builds the status filter from the case status options only once per instance. Its format
        /// string puts the chosen value into the {0} placeholder of an equality search, and an
        /// "All" option clears the filter.
        /// </summary>
        private void SetFilters()
        {
            if (StatusFilter == null)
            {
                TabDialog = (MaxTabbedDialog)Parent.Parent.Parent;
                OptionAccess optionAccess = TabDialog.Master.CreateOptionAccess(TabDialog.LoginString);
                OptionList list = optionAccess.ReadList(new Valraria.Data.CSCase().Status);

                StatusFilter = new MaxGridFilter(StatusFilterID, "Filter:", list, "");
                StatusFilter.FilterFormatString = Search.EQ(new Valraria.Data.CSCase().Status.FieldName, "{0}");
                StatusFilter.AllOption = true;
                StatusFilter.AllOptionText = "All";
                casesGrid.AddFilter(StatusFilter);
            }
        }

        private CSCaseAccess caseAccess;

        public override bool DoAction(ActionsFooter.MaxActionEnum Action)
        {
            // Close skips GlobalSetup, so closing needs neither the dialog fields nor the rights
            // check.
            if (Action != ActionsFooter.MaxActionEnum.Close) GlobalSetup();
            // Every branch returns true. Add only opens the dialog, because the refresh happens
            // through the save postback when the dialog returns; Delete does nothing further here.
            switch (Action)
            {
                    case ActionsFooter.MaxActionEnum.Close:
                        return true;
                    case ActionsFooter.MaxActionEnum.Add:
                        {
                            InsertCase();
                            TabDialog.Mode = MaxTabbedDialogMode.View;
                            OnContentUpdate();
                        }
                        break;
                    case ActionsFooter.MaxActionEnum.Edit:
                        TabDialog.Mode = MaxTabbedDialogMode.View;
                        OnContentUpdate();
                        RefreshContent();
                        break;
                    case ActionsFooter.MaxActionEnum.Reset:
                        {
                            TabDialog.Mode = MaxTabbedDialogMode.View;                            
                        }
                        break;
                    case ActionsFooter.MaxActionEnum.Delete:
                        
                        break;
                    // Save makes the view panel visible again before the grid is rebuilt.
                    case ActionsFooter.MaxActionEnum.Save:
                        TabDialog.Mode = MaxTabbedDialogMode.View;
                        panelView.Visible = true;
                        OnContentUpdate();
                        RefreshContent();
                        break;
            }

            return true;
        }

        /// <summary>
        /// Runs SetFilters again, but it only builds the filter while StatusFilter is null; the new
        /// selection is read from the filter's value during the refresh.
        /// </summary>
        private void casesGrid_FilterChange(object sender, string filterID)
        {
            SetFilters();
            OnContentUpdate();
            RefreshContent();
        }

        private void casesGrid_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // Stores the new page index before rebinding, so that the refresh shows the requested
            // page.
            casesGrid.CurrentPageIndex = e.NewPageIndex;
            OnContentUpdate();
            RefreshContent();
        }
    }
}
