/*
 * Shows an external visitor's opportunities in a sortable, filterable, paged grid and lets them
 * delete entries. OnInit takes the string resource manager from session and wires the grid and
 * menu events. Page_Load labels the menu, restores the sort expression from a hidden field, builds
 * the status filter and applies stored grid-size preferences, and fills the grid itself only on
 * the first request. On postbacks each grid or menu handler runs after Page_Load and calls
 * FillGrid itself. FillGrid limits rows to the visitor key held in session, applies the status
 * filter, sorts and binds, and hands the row count to the client through hidden fields.
 */
namespace Valraria.External.Content
{
    using System;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Valraria.Data;
    using System.Configuration;
    using System.Web;
    using Valraria.Web.UI;

    /// <summary>
    /// All grid, filter and menu events end in a call to FillGrid, which rebuilds the data source
    /// from scratch each time it runs.
    /// </summary>
    public class Opportunities : MaxPageExternal, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Name of the hidden field that carries the sort expression between requests: FillGrid
        /// registers it, and Page_Load reads it back on the next request.
        /// </summary>
        private const string HiddenFieldForSorting = "oppSortExpr";
        /// <summary>
        /// Grid that shows the rows; its events are wired in InitializeComponent and it is rebound
        /// on every FillGrid call.
        /// </summary>
        protected Valraria.Web.UI.MaxGridBase barabu;
        protected HtmlGenericControl EDIT__ADDNEW;
        protected HtmlGenericControl EDIT__DELETE;
        protected HtmlGenericControl ddmenucmd008;
        protected HtmlGenericControl ddmenucmd009;
        protected HtmlGenericControl ddmenucmd010;
        /// <summary>
        /// Current sort column name, restored in Page_Load, changed by grid_SortCommand and
        /// defaulted by FillGrid when empty.
        /// </summary>
        private string SortExpression;
        /// <summary>
        /// Set in Page_Load and reused by barabu_RecPerPageChange to save a new page size.
        /// </summary>
        private Preferences prefs;
        /// <summary>
        /// Created by FillGrid, or lazily by DeleteEntry when a delete runs before FillGrid in the
        /// same request.
        /// </summary>
        private OpportunityAccess oppAccess;
        private Valraria.Web.UI.MaxGridFilter StatusFilter;
        /// <summary>
        /// Taken from session in OnInit; every caption and message lookup on the page depends on
        /// it.
        /// </summary>
        private RenvaZa.StrResourceMgr m_StrMgr;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Menu captions are set again on every request, postbacks included.
            this.EDIT__ADDNEW.InnerText = this.m_StrMgr.GetString(-1, "MNU_ADD_APPT");
            this.EDIT__DELETE.InnerText = this.m_StrMgr.GetString(-1, "MNU_DEL_SEL_ENTRIES");
            this.ddmenucmd008.InnerText = this.m_StrMgr.GetString(-1, "MNU_SEL_ALL");
            this.ddmenucmd009.InnerText = this.m_StrMgr.GetString(-1, "MNU_DISSELECT_ALL");
            this.ddmenucmd010.InnerText = this.m_StrMgr.GetString(-1, "MNU_INV_SEL");
            if (this.Page.Request[HiddenFieldForSorting] != "")
            {
                this.SortExpression = Convert.ToString(this.Page.Request[HiddenFieldForSorting]);
            }
            else
            {
                this.SortExpression = "";
            }
            // Must run before FillGrid, which reads StatusFilter.Value to build the search.
            this.SetFilters();

            this.prefs = new Preferences(this);
            this.prefs.Load(this.Master, this.LoginString, this.CurrentUser, false);
            // Page size comes from the loaded preferences, so prefs must be loaded first.
            new Common().SetGridSize(this.barabu, this.prefs);

            // On postbacks the grid is left to the event handlers, each of which calls FillGrid.
            if (!this.IsPostBack)
                this.FillGrid();
        }

        private void FillGrid()
        {
            // Without read rights no data is read: the grid shows access denied and the menus are
            // disabled.
            if (!CurrentUser.Rights.OpportunityRead.Value)
            {
                barabu.AccessDenied = true;
                DisableMenus();
            }
            else
            {
                this.oppAccess = this.Master.CreateOpportunityAccess(this.LoginString);

                string searchString = Session[SearchStringSessionID] as string;

                if (searchString == null)
                {
                    searchString = "";
                }
                else
                {
                    // A LIST( search is used once: the session entry is cleared so later requests
                    // do not see it again.
                    if (searchString.StartsWith("LIST("))
                    {
                        this.Session[this.SearchStringSessionID] = "";
                        searchString = Search.FakeListKeyword(searchString);
                    }
                }
				
                ColumnSetupAccess csAccess = this.Master.CreateColumnSetupAccess(this.LoginString);
                ColumnSetupList csList = csAccess.ReadOpportunityColumnSetupList();
                string columnSetupKey = ExternalSessionManagement.GetOpportunityColumnSetupKey(this);
                System.Data.DataTable dataTable = null;

                // Rows are restricted to the partner key stored in session as visitorKey,
                // replacing the search string built above; a visitor key K gives
                // EQ(PartnerKey,"K").
                searchString = "EQ(PartnerKey,\"" + this.Session["visitorKey"] + "\")";
				
                // The selected status option is combined into the search through FilterString,
                // using the conditions registered in SetFilters.
                if (this.StatusFilter.Value != "")
                {
                    searchString = this.StatusFilter.FilterString(searchString);
                }
								
                this.Response.Write("<!-- SearchString: " + searchString + " -->");

                // With no column setup key no view is read and dataTable stays null, so sorting,
                // binding and the row-count status line are skipped.
                if (columnSetupKey != "")
                {
                    try
                    {
                        bool fieldDataViaColumnSetup = false;
                        if (ConfigurationSettings.AppSettings["CacheABEntries"] != null)
                            fieldDataViaColumnSetup = Convert.ToBoolean(ConfigurationSettings.AppSettings["CacheABEntries"]);

                        dataTable = csAccess.ReadOpportunityView(
                            columnSetupKey,
                            searchString,
                            0,
                            MaxData.GetPortalCultureString(this),
                            MaxData.GetUsersAndGroupsHashForGrids(this, csAccess)
                            );
                    }
                    catch (Exception ex)
                    {
                        // Read failures go to the status line rather than being thrown; dataTable
                        // then stays null and the grid is not rebound.
                        this.StatusLine = "Exception while reading OpportunityView: " + ex.Message;
                        if (ex.InnerException != null)
                            this.StatusLine += "InnerMessage: " + ex.InnerException.Message;
                    }
                }

                // Upon first use of grid, we must fill the Column setup dropdown
                if (csList != null)
                {
                    this.barabu.ColumnSetupList = csList;
                    try
                    {
                        this.barabu.ColumnList = csAccess.ReadColumnList(columnSetupKey, true);
                        this.barabu.CurrentColumnSetup = columnSetupKey;
                        // Maps each opportunity state name to the icon the grid shows for rows of
                        // that type.
                        System.Collections.Hashtable icons = new System.Collections.Hashtable();
                        icons.Add("Opportunity_Abandoned", "../images/OppGrid/ico_abandoned.gif");
                        icons.Add("Opportunity_InProgress", "../images/OppGrid/ico_inProgress.gif");
                        icons.Add("Opportunity_Lost", "../images/OppGrid/ico_lost.gif");
                        icons.Add("Opportunity_New", "../images/OppGrid/ico_new.gif");
                        icons.Add("Opportunity_Updated", "../images/OppGrid/ico_update.gif");
                        icons.Add("Opportunity_Suspended", "../images/OppGrid/ico_suspended.gif");
                        icons.Add("Opportunity_Won", "../images/OppGrid/ico_won.gif");
                        this.barabu.TypeIcons = icons;
                    }
                    catch
                    {
                        // This fixed message is checked by the default status line below so that
                        // it is not overwritten.
                        this.StatusLine = this.m_StrMgr.GetString(-1, "MSG_NoColumnSetupsDefined");
                    }
                    this.barabu.ShowColumnSetupDropDown = false;
                }

                if (dataTable != null)
                {
                    if (this.SortExpression == "")
                    {
                        // The default sort is the third column when there are more than two,
                        // otherwise the first; with columns A, B, C, D it sorts on C, with A, B on
                        // A.
                        if (dataTable.Columns.Count > 2)
                            this.SortExpression = dataTable.Columns[2].ColumnName;
                        else if (dataTable.Columns.Count>0)
                            this.SortExpression = dataTable.Columns[0].ColumnName;
                    }
					
                    try
                    {
                        // Sorting uses the companion column whose name has DATA replaced by SORT,
                        // so DATA_Name sorts on SORT_Name; if the view rejects the expression,
                        // such as a column missing from the current setup, the catch falls back to
                        // the default column.
                        dataTable.DefaultView.Sort = this.SortExpression.Replace("DATA", "SORT");
                    }
                    catch
                    {
                        if (dataTable.Columns.Count > 2)
                            this.SortExpression = dataTable.Columns[2].ColumnName;
                        else if (dataTable.Columns.Count > 0)
                            this.SortExpression = dataTable.Columns[0].ColumnName;		
                        dataTable.DefaultView.Sort = this.SortExpression.Replace("DATA", "SORT");
                    }
                    // Written back so the next request restores the same sort.
                    Page.RegisterHiddenField(HiddenFieldForSorting, this.SortExpression);

                    this.barabu.DataSource = dataTable.DefaultView;
                    // Existing selections are cleared unless the search string begins with LIST(.
                    if (!searchString.StartsWith("LIST("))
                        this.barabu.RemoveSelections();
                    this.HiliteEntry(dataTable, this.barabu, 3);

                    this.barabu.DataBind();
                    // Called after DataBind so the current row is placed within the freshly bound,
                    // sorted view.
                    this.barabu.ResetCurrentRow(this.SortExpression);
                }

                // Default status line
                if (0 != this.StatusLine.CompareTo(this.m_StrMgr.GetString(-1, "MSG_NoColumnSetupsDefined")) && dataTable != null)
                {
                    // The count picks the message: 0 and 1 have their own strings, any other count
                    // such as 5 is formatted into the plural message.
                    int numberOfOpportunity = dataTable.Rows.Count;

                    if (0 == numberOfOpportunity)
                    {
                        this.StatusLine = this.m_StrMgr.GetString(-1, "MSG_SearchSummaryOpportunity0");
                    }
                    else if (1 == numberOfOpportunity)
                    {
                        this.StatusLine = this.m_StrMgr.GetString(-1, "MSG_SearchSummaryOpportunity1");
                    }
                    else
                    {
                        this.StatusLine = String.Format(this.m_StrMgr.GetString(-1, "MSG_SearchSummaryOpportunityX"), numberOfOpportunity.ToString());
                    }
                }
                this.ResetSearchString(dataTable);
                if (KeyManager.GetKey(KeyManager.Sender.AddressBook) == "")
                    this.DisableMenuCommand("EDIT__ADDNEW");

                // The status label and text reach the client as hidden fields rather than rendered
                // text.
                Page.RegisterHiddenField("StatusLineLabel", this.m_StrMgr.GetString(-1, "GEN_HEADER_STATUS"));
                Page.RegisterHiddenField("StatusLineText", this.StatusLine);
            }

        }

        private void SetFilters()
        {
            // A page object lives for one request, so the filter is built whenever Page_Load calls
            // this method.
            if (this.StatusFilter == null)
            {
                OptionAccess optAccess = this.Master.CreateOptionAccess(this.LoginString);
                OptionList optList = optAccess.ReadSearchList((MxField)new Opportunity().Status);

                this.StatusFilter = new Valraria.Web.UI.MaxGridFilter("StatusFilter");
                this.StatusFilter.LabelTitle = "Filter:";

                // With no stored value the filter starts on option "1".
                string val = this.ViewState["CurrentOpportunityFilter"] as string;
                if (val == null)
                    val = "1";

                this.StatusFilter.Value = val;
                this.StatusFilter.FilterFormatString = Search.EQ("Status", "{0}");
                this.StatusFilter.AllOption = false;
                this.StatusFilter.AddOption(new Valraria.Data.Option(0, this.m_StrMgr.GetString(-1, "MNU_OPP_ALL_OPP"), "0"));
                // Each option value is mapped to its own condition: "0" adds none, "1" matches
                // status 0 or 2, and "2" matches status 1.
                this.StatusFilter.SpecialCaseForValue("0", "");
                this.StatusFilter.AddOption(new Valraria.Data.Option(0, this.m_StrMgr.GetString(-1, "MNU_OPP_CURR_OPP"), "1"));
                this.StatusFilter.SpecialCaseForValue("1", string.Format("OR(EQ(Status,{0}),EQ(Status, {1}))", 0, 2));
                this.StatusFilter.AddOption(new Valraria.Data.Option(0, this.m_StrMgr.GetString(-1, "MNU_OPP_TEAM_UPDATED_OPP"), "2"));
                this.StatusFilter.SpecialCaseForValue("2", string.Format("EQ(Status,{0})", 1));

                this.barabu.AddFilter(this.StatusFilter);
            }
            // A choice saved in session by barabu_FilterChange overrides the default, so the
            // filter survives across requests.
            if (this.Session["CurrentStatusFilter"] != null)
                this.StatusFilter.Value = this.Session["CurrentStatusFilter"].ToString();
        }

        protected override void OnInit(EventArgs e)
        {
            // Must come first, since the menu, grid label and section name below all look up
            // strings through it.
            this.m_StrMgr = (RenvaZa.StrResourceMgr)Session["StringResourceManager"];

            this.AddMenu(new Valraria.Web.UI.TopMenu(Server.HtmlEncode(m_StrMgr.GetString(-1, "MNU_OPP_EDIT")), "../images/header/dd/edit_ico.gif"));
            this.barabu.RecPerPageLabelText = this.m_StrMgr.GetString(-1, "GEN_GRID_REC_PER_PAGE");
            this.pageSectionName = this.m_StrMgr.GetString(-1, "GEN_SHORTCUT_TITLE_OPP");

            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.PersonalizePostBack += new Valraria.Web.UI.MaxPage.PersonalizePostBackEventHandler(this.Opportunities_PersonalizePostBack);
            this.barabu.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.grid_PageIndexChanged);
            this.barabu.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.grid_SortCommand);
            this.barabu.ColumnSetupChange += new System.EventHandler(this.barabu_ColumnSetupChange);
            this.barabu.RecPerPageChange += new System.EventHandler(this.barabu_RecPerPageChange);
            this.barabu.FilterChange += new Valraria.Web.UI.MaxGridBase.FilterChangeEventHandler(this.barabu_FilterChange);
            this.barabu.ToolbarButtonClick += new Valraria.Web.UI.MaxGridBase.ToolbarButtonClickEventHandler(this.barabu_ToolbarButtonClick);
            this.MenuPostBack += new Valraria.Web.UI.MaxPage.MenuPostBackEventHandler(this.Opportunities_MenuPostBack);
        }

        #region Grid Handlers
        private void grid_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            // The new page index is set before refilling so the bind shows that page.
            this.barabu.DataGrid.CurrentPageIndex = e.NewPageIndex;
            KeyManager.Update(3, "");
            this.FillGrid();
        }

        private void grid_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
        {
            // The previous expression is passed in so the manager can work out the new sort from
            // it and the clicked column.
            SortExpressionManager sm = new SortExpressionManager(e, this.SortExpression);
            this.SortExpression = sm.SortExpression;
            this.FillGrid();
        }

        private void barabu_ColumnSetupChange(object sender, EventArgs e)
        {
            // The chosen setup is kept in session before the refill.
            this.Session["filterSelectionOpportunityColumnSetup"] = this.barabu.CurrentColumnSetup;
            this.FillGrid();
        }

        private void barabu_RecPerPageChange(object sender, EventArgs e)
        {
            // The grid is refilled before the new page size is saved to preferences.
            this.FillGrid();
            new Common().SaveGridSize(this, this.prefs, this.barabu.DataGrid.PageSize);
        }
        private void Opportunities_PersonalizePostBack()
        {
            this.FillGrid();
        }

        private void barabu_FilterChange(object sender, string filterID)
        {
            // Stored in session so SetFilters restores this choice on later requests.
            this.Session["CurrentStatusFilter"] = this.StatusFilter.Value;
            this.FillGrid();
        }

        private void barabu_ToolbarButtonClick(object sender, string buttonID)
        {
            this.FillGrid();
        }
        #endregion

        private void DisableMenus()
        {
            // With no rows in the grid, the selection, delete, create and add commands are all
            // disabled.
            if ((barabu != null) && (barabu.DataGrid.Items.Count == 0))
            {
                this.DisableMenuCommand("EDIT__DELETE");
                this.DisableMenuCommand("ddmenucmd008");
                this.DisableMenuCommand("ddmenucmd009");
                this.DisableMenuCommand("ddmenucmd010");
                this.DisableMenuCommand("ACTION_CREATEAPPT");
                this.DisableMenuCommand("ACTION_CREATETASK");
                this.DisableMenuCommand("EDIT__ADDNEW");
            }
            // The rights checks below disable commands individually, regardless of the row count.
            if (!this.CurrentUser.Rights.OpportunityInsert.Value)
            {
                this.DisableMenuCommand("EDIT__ADDNEW");
            }
            if (!this.CurrentUser.Rights.OpportunityDelete.Value)
            {
                this.DisableMenuCommand("EDIT__DELETE");
            }
            if (!this.CurrentUser.Rights.OpportunityRead.Value)
            {
                this.DisableMenuCommand("EDIT__ADDNEW");
                this.DisableMenuCommand("EDIT__DELETE");
                this.DisableMenuCommand("ddmenucmd008");
                this.DisableMenuCommand("ddmenucmd009");
                this.DisableMenuCommand("ddmenucmd010");
                this.DisableMenuCommand("VIEW_COLUMNSETUP");
            }
        }

        private void Opportunities_MenuPostBack(string menuId)
        {
            switch (menuId)
            {
                case "EDIT__DELETE":
                    this.DeleteEntries();
                    break;
                default:
                    break;
            }
            // Every menu postback, handled above or not, refreshes the grid; after a delete it
            // shows the remaining rows.
            this.FillGrid();
        }

        private void DeleteEntries()
        {
            // Selected rows take priority; only with no selection is the current row deleted, and
            // with neither nothing is deleted.
            if (this.barabu.Selection.Count > 0)
            {
                for (int i = 0; i < this.barabu.Selection.Count; i++)
                    this.DeleteEntry(this.barabu.Selection[i] as string);
            }
            else if (this.barabu.CurrentKey != "")
            {
                this.DeleteEntry(this.barabu.CurrentKey);
            }
        }

        private void DeleteEntry(string key)
        {
            // Created here when FillGrid has not yet run in this request, as with a menu postback.
            if (this.oppAccess == null)
                this.oppAccess = this.Master.CreateOpportunityAccess(this.LoginString);
            // The key is dropped from the grid selection before the record itself is deleted.
            this.barabu.RemoveSelection(key);
            this.oppAccess.Delete(key);
            //Remove AB entries cache
            this.Session["recentAbEntriesRefresh"] = bool.TrueString;
        }
    }
}
