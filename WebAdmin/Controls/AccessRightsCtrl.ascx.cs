/*
 * Shows and edits four groups of access rights as grids of tri-state check boxes: permissions with
 * read, insert, modify and delete, plus single-flag privileges, user roles and printing options. A
 * caller passes RightList data into a public BindData overload. The Load methods copy each right
 * into one of four in-memory DataTables keyed by right code, and a private BindData binds those
 * tables to the grids and then runs SetCtrlViewState to decide which boxes are enabled. The Get
 * methods read the rendered boxes back into new RightLists. PageState, kept in ViewState under
 * "RightsPageState", decides whether the grids are editable.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using RenvaZa;
using Valraria.Data;
using Valraria.Web.UI.Webcontrols;

public partial class Controls_AccessRightsCtrl : System.Web.UI.UserControl
{
    /// <summary>
    /// The setter enables all four grids unless the state is View. The individual boxes are only
    /// refreshed through SetCtrlViewState when ViewState already holds a state, so an assignment
    /// made before any state was stored only records the value. The value is written to ViewState
    /// last, so that Page_Load can restore it on the next postback.
    /// </summary>
    public PageState PageState
    {
        get
        {
            return m_PageState;
        }
        set
        {
            m_PageState = value;
            if (m_PageState == PageState.View)
            {
                gdvPermission.Enabled = false;
                gdvPrivilege.Enabled = false;
                gdvUserRole.Enabled = false;
                gdvPrinting.Enabled = false;               
            }
            else
            {
                gdvPermission.Enabled = true;
                gdvPrivilege.Enabled = true;
                gdvUserRole.Enabled = true;
                gdvPrinting.Enabled = true;
            }
            // This test runs before the write below. That ordering is what makes the first stored
            // assignment skip the per-box refresh, while every later assignment reapplies it to
            // the rows already in the grids.
            if (this.ViewState["RightsPageState"] != null)
            {
                SetCtrlViewState();
            }
            this.ViewState["RightsPageState"] = m_PageState;
        }
    }

    /// <summary>
    /// Builds the four tables with their schemas and fills every row with Unchecked before any
    /// request data is known. This gives each grid a full default set of rows even if a Load method
    /// never touches them. A new instance is created for each request, so the tables start from
    /// these defaults every time.
    /// </summary>
    public Controls_AccessRightsCtrl()
    {
        m_PerTbl = new DataTable();
        m_PriTbl = new DataTable();
        m_RolTbl = new DataTable();
        m_PrnTbl = new DataTable();

        // Permission rows carry one tri-state column per operation. The other three tables carry a
        // single Access state each.
        m_PerTbl.Columns.Add("Id", typeof(RightCodePermissions));
        m_PerTbl.Columns.Add("Name", typeof(string));
        m_PerTbl.Columns.Add("Read", typeof(TriStateCheckBox.CheckState));
        m_PerTbl.Columns.Add("Insert", typeof(TriStateCheckBox.CheckState));
        m_PerTbl.Columns.Add("Modify", typeof(TriStateCheckBox.CheckState));
        m_PerTbl.Columns.Add("Delete", typeof(TriStateCheckBox.CheckState));
        // Making Id the primary key lets the Load methods locate a row by its enum value with
        // Rows.Find. Adding a second row with the same code throws.
        m_PerTbl.PrimaryKey = new DataColumn[] { m_PerTbl.Columns["Id"] };

        m_PriTbl.Columns.Add("Id", typeof(RightCodePrivileges));
        m_PriTbl.Columns.Add("Name", typeof(string));
        m_PriTbl.Columns.Add("Access", typeof(TriStateCheckBox.CheckState));
        m_PriTbl.PrimaryKey = new DataColumn[] { m_PriTbl.Columns["Id"] };

        m_RolTbl.Columns.Add("Id", typeof(RightCodeUserRoles));
        m_RolTbl.Columns.Add("Name", typeof(string));
        m_RolTbl.Columns.Add("Access", typeof(TriStateCheckBox.CheckState));
        m_RolTbl.PrimaryKey = new DataColumn[] { m_RolTbl.Columns["Id"] };

        m_PrnTbl.Columns.Add("Id", typeof(RightCodePrintings));
        m_PrnTbl.Columns.Add("Name", typeof(string));
        m_PrnTbl.Columns.Add("Access", typeof(TriStateCheckBox.CheckState));
        m_PrnTbl.PrimaryKey = new DataColumn[] { m_PrnTbl.Columns["Id"] };

        // The row order laid down by these Init methods is relied on by SetTblRowNames, which
        // assigns names by row index rather than by code.
        InitPermissionGrid();
        InitPrivilegeGrid();
        InitUserRoleGrid();
        InitPrintingGrid();

        // Assigned to the field rather than the property, so the setter's grid toggling and
        // ViewState write are skipped here.
        m_PageState = PageState.View;
    }

    protected override void OnInit(EventArgs e)
    {
        // Every label, name and header lookup in this control goes through this resource manager,
        // which is read from session during init. It must therefore be in session before Page_Load
        // or any BindData call runs.
        m_StrResMgr = Session["StringResourceManager"] as StrResourceMgr;
        base.OnInit(e);
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
    }

    /// <summary>
    /// On the first request this fills the four section labels and stores the current state in
    /// ViewState. On postback it restores m_PageState straight from ViewState, falling back to
    /// View, without running the setter, so the grids' Enabled flags stay as they were restored by
    /// the page. It also sets the user-mode flag when the hosting page path contains
    /// UserDetails.aspx.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            lblPermission.Text = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_PERMISSIONS");
            Label1.Text = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_PRIVILGES");
            Label2.Text = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_USER_ROLE");
            Label3.Text = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_ALLOW_PRINTING");

            // Reads through the getter, so this stores whatever state was assigned before this
            // point, which is View if nothing was set.
            this.ViewState["RightsPageState"] = this.PageState;
        }
        else
        {
            if (this.ViewState["RightsPageState"] == null)
                m_PageState = PageState.View;
            else
                m_PageState = (PageState)this.ViewState["RightsPageState"];
        }

        // The check is a plain substring match on the hosting page's app-relative path.
        string pageName = this.Page.AppRelativeVirtualPath;
        if (pageName.Contains("UserDetails.aspx"))
            m_isUserMode = true;
    }

    /// <summary>
    /// Keeps the dependent boxes of one permission row in step with its Read box. When Read is
    /// anything but Checked, Insert and Modify are copied from Read and locked, and Delete is too
    /// except for Accounting. When Read is Checked they are unlocked, keeping their current values.
    /// Example: setting Read to Undefined on the Notes row makes Insert, Modify and Delete
    /// Undefined and disabled. Setting Read back to Checked re-enables all three, but they stay
    /// Undefined until changed.
    /// </summary>
    private void OnPermRead_ValueChanged(RightCodePermissions permId, TriStateCheckBox cbRead, TriStateCheckBox cbInsert, TriStateCheckBox cbModify, TriStateCheckBox cbDelete)
    {
        // The Accounting row never touches its Delete box in either branch, because
        // SetCtrlViewState pins that box to a fixed disabled state.
        if (permId == RightCodePermissions.Accounting)
        {
            if (cbRead.Value != TriStateCheckBox.CheckState.Checked)
            {
                cbInsert.Value = cbRead.Value;
                cbModify.Value = cbRead.Value;
                cbModify.Enabled = false;
                cbInsert.Enabled = false;
            }
            else
            {
                cbModify.Enabled = true;
                cbInsert.Enabled = true;
            }
        }
        else
        {
            if (cbRead.Value != TriStateCheckBox.CheckState.Checked)
            {
                cbInsert.Value = cbRead.Value;
                cbModify.Value = cbRead.Value;
                cbDelete.Value = cbRead.Value;
                cbDelete.Enabled = false;
                cbModify.Enabled = false;
                cbInsert.Enabled = false;
            }
            else
            {
                cbInsert.Enabled = true;
                cbModify.Enabled = true;
                cbDelete.Enabled = true;
            }
        }
    }
    /// <summary>
    /// Server-side handler for a change to a Read box. It reaches the box's grid row through the
    /// naming container, reads the right code from the row's hidden field and passes the row's
    /// other three boxes to the shared chaining logic.
    /// </summary>
    protected void PerRead_CheckValueChanged(object sender, System.EventArgs e)
    {
        TriStateCheckBox checkBox = (TriStateCheckBox)sender;
        GridViewRow row = (GridViewRow)checkBox.NamingContainer;
        // int.Parse throws if the hidden Id is empty or not numeric.
        int permId = int.Parse(((HiddenField)row.FindControl("hdfPerId")).Value);
        TriStateCheckBox cbInsert = (TriStateCheckBox)row.FindControl("tchPerInsert") as TriStateCheckBox;
        TriStateCheckBox cbModify = (TriStateCheckBox)row.FindControl("tchPerModify") as TriStateCheckBox;
        TriStateCheckBox cbDelete = (TriStateCheckBox)row.FindControl("tchPerDelete") as TriStateCheckBox;
        OnPermRead_ValueChanged((RightCodePermissions)permId, checkBox, cbInsert, cbModify, cbDelete);
    }
    /// <summary>
    /// Adds the sixteen permission rows in a fixed order, with all four operations Unchecked. The
    /// Name column stays empty until SetTblRowNames fills indices 0 to 15. Inserting, removing or
    /// reordering a row here means the matching indices there must change as well.
    /// </summary>
    private void InitPermissionGrid()
    {
        DataRow row = m_PerTbl.NewRow();
        row["Id"] = RightCodePermissions.AddressBook;
        // The chained assignment gives all four operation columns the same starting state.
        row["Read"] = row["Insert"] = row["Modify"] = row["Delete"] = TriStateCheckBox.CheckState.Unchecked;
        m_PerTbl.Rows.Add(row);
        row = m_PerTbl.NewRow();
        row["Id"] = RightCodePermissions.UDFs;
        row["Read"] = row["Insert"] = row["Modify"] = row["Delete"] = TriStateCheckBox.CheckState.Unchecked;
        m_PerTbl.Rows.Add(row);
        row = m_PerTbl.NewRow();
        row["Id"] = RightCodePermissions.UdfSetup;
        row["Read"] = row["Insert"] = row["Modify"] = row["Delete"] = TriStateCheckBox.CheckState.Unchecked;
        m_PerTbl.Rows.Add(row);
        row = m_PerTbl.NewRow();
        row["Id"] = RightCodePermissions.Notes;
        row["Read"] = row["Insert"] = row["Modify"] = row["Delete"] = TriStateCheckBox.CheckState.Unchecked;
        m_PerTbl.Rows.Add(row);
        row = m_PerTbl.NewRow();
        row["Id"] = RightCodePermissions.Documents;
        row["Read"] = row["Insert"] = row["Modify"] = row["Delete"] = TriStateCheckBox.CheckState.Unchecked;
        m_PerTbl.Rows.Add(row);
        row = m_PerTbl.NewRow();
        row["Id"] = RightCodePermissions.MailingAddress;
        row["Read"] = row["Insert"] = row["Modify"] = row["Delete"] = TriStateCheckBox.CheckState.Unchecked;
        m_PerTbl.Rows.Add(row);
        row = m_PerTbl.NewRow();
        row["Id"] = RightCodePermissions.CompanyLibrary;
        row["Read"] = row["Insert"] = row["Modify"] = row["Delete"] = TriStateCheckBox.CheckState.Unchecked;
        m_PerTbl.Rows.Add(row);
        row = m_PerTbl.NewRow();
        row["Id"] = RightCodePermissions.OrderDesk;
        row["Read"] = row["Insert"] = row["Modify"] = row["Delete"] = TriStateCheckBox.CheckState.Unchecked;
        m_PerTbl.Rows.Add(row);
        row = m_PerTbl.NewRow();
        row["Id"] = RightCodePermissions.Opportunities;
        row["Read"] = row["Insert"] = row["Modify"] = row["Delete"] = TriStateCheckBox.CheckState.Unchecked;
        m_PerTbl.Rows.Add(row);
        row = m_PerTbl.NewRow();
        row["Id"] = RightCodePermissions.StrategyLibrary;
        row["Read"] = row["Insert"] = row["Modify"] = row["Delete"] = TriStateCheckBox.CheckState.Unchecked;
        m_PerTbl.Rows.Add(row);
        row = m_PerTbl.NewRow();
        row["Id"] = RightCodePermissions.Campaigns;
        row["Read"] = row["Insert"] = row["Modify"] = row["Delete"] = TriStateCheckBox.CheckState.Unchecked;
        m_PerTbl.Rows.Add(row);
        row = m_PerTbl.NewRow();
        row["Id"] = RightCodePermissions.CustomerService;
        row["Read"] = row["Insert"] = row["Modify"] = row["Delete"] = TriStateCheckBox.CheckState.Unchecked;
        m_PerTbl.Rows.Add(row);
        row = m_PerTbl.NewRow();
        row["Id"] = RightCodePermissions.KnowledgeBase;
        row["Read"] = row["Insert"] = row["Modify"] = row["Delete"] = TriStateCheckBox.CheckState.Unchecked;
        m_PerTbl.Rows.Add(row);
        row = m_PerTbl.NewRow();
        row["Id"] = RightCodePermissions.UserAndGroupSetup;
        row["Read"] = row["Insert"] = row["Modify"] = row["Delete"] = TriStateCheckBox.CheckState.Unchecked;
        m_PerTbl.Rows.Add(row);
        row = m_PerTbl.NewRow();
        row["Id"] = RightCodePermissions.Accounting;
        row["Read"] = row["Insert"] = row["Modify"] = row["Delete"] = TriStateCheckBox.CheckState.Unchecked;
        m_PerTbl.Rows.Add(row);
        row = m_PerTbl.NewRow();
        row["Id"] = RightCodePermissions.ActionPlanLibrary;
        row["Read"] = row["Insert"] = row["Modify"] = row["Delete"] = TriStateCheckBox.CheckState.Unchecked;
        m_PerTbl.Rows.Add(row);
    }
    /// <summary>
    /// Adds the thirteen privilege rows in the order SetTblRowNames expects, indices 0 to 12, each
    /// with Access Unchecked.
    /// </summary>
    private void InitPrivilegeGrid()
    {
        DataRow row = m_PriTbl.NewRow();
        row["Id"] = RightCodePrivileges.AllowGlobalEdit;
        row["Access"] = TriStateCheckBox.CheckState.Unchecked;
        m_PriTbl.Rows.Add(row);
        row = m_PriTbl.NewRow();
        row["Id"] = RightCodePrivileges.AllowPublicEntries;
        row["Access"] = TriStateCheckBox.CheckState.Unchecked;
        m_PriTbl.Rows.Add(row);
        row = m_PriTbl.NewRow();
        row["Id"] = RightCodePrivileges.AllowPrivateEntries;
        row["Access"] = TriStateCheckBox.CheckState.Unchecked;
        m_PriTbl.Rows.Add(row);
        row = m_PriTbl.NewRow();
        row["Id"] = RightCodePrivileges.AllowTransfer;
        row["Access"] = TriStateCheckBox.CheckState.Unchecked;
        m_PriTbl.Rows.Add(row);
        row = m_PriTbl.NewRow();
        row["Id"] = RightCodePrivileges.AllowImport;
        row["Access"] = TriStateCheckBox.CheckState.Unchecked;
        m_PriTbl.Rows.Add(row);
        row = m_PriTbl.NewRow();
        row["Id"] = RightCodePrivileges.AllowExport;
        row["Access"] = TriStateCheckBox.CheckState.Unchecked;
        m_PriTbl.Rows.Add(row);
        row = m_PriTbl.NewRow();
        row["Id"] = RightCodePrivileges.AllowSyncContacts;
        row["Access"] = TriStateCheckBox.CheckState.Unchecked;
        m_PriTbl.Rows.Add(row);
        row = m_PriTbl.NewRow();
        row["Id"] = RightCodePrivileges.ModifySystemTables;
        row["Access"] = TriStateCheckBox.CheckState.Unchecked;
        m_PriTbl.Rows.Add(row);
        row = m_PriTbl.NewRow();
        row["Id"] = RightCodePrivileges.ModifyDistributionField;
        row["Access"] = TriStateCheckBox.CheckState.Unchecked;
        m_PriTbl.Rows.Add(row);
        row = m_PriTbl.NewRow();
        row["Id"] = RightCodePrivileges.ModifyAndDelNotesOfOthers;
        row["Access"] = TriStateCheckBox.CheckState.Unchecked;
        m_PriTbl.Rows.Add(row);
        row = m_PriTbl.NewRow();
        row["Id"] = RightCodePrivileges.ModifyPrivateEntriesOfOthers;
        row["Access"] = TriStateCheckBox.CheckState.Unchecked;
        m_PriTbl.Rows.Add(row);
        row = m_PriTbl.NewRow();
        row["Id"] = RightCodePrivileges.ModifyGeneralInfoOfOthers;
        row["Access"] = TriStateCheckBox.CheckState.Unchecked;
        m_PriTbl.Rows.Add(row);
        row = m_PriTbl.NewRow();
        row["Id"] = RightCodePrivileges.AllowManageCurrrencies;
        row["Access"] = TriStateCheckBox.CheckState.Unchecked;
        m_PriTbl.Rows.Add(row);
    }
    /// <summary>
    /// Adds the six user role rows, indices 0 to 5, in the order SetTblRowNames names them.
    /// KnowledgeBaseApprover sits at index 3 and may later be removed by BindData(bool).
    /// </summary>
    private void InitUserRoleGrid()
    {
        DataRow row = m_RolTbl.NewRow();
        row["Id"] = RightCodeUserRoles.Administrator;
        row["Access"] = TriStateCheckBox.CheckState.Unchecked;
        m_RolTbl.Rows.Add(row);
        row = m_RolTbl.NewRow();
        row["Id"] = RightCodeUserRoles.CustomerServiceManager;
        row["Access"] = TriStateCheckBox.CheckState.Unchecked;
        m_RolTbl.Rows.Add(row);
        row = m_RolTbl.NewRow();
        row["Id"] = RightCodeUserRoles.CustomerServiceRepresentative;
        row["Access"] = TriStateCheckBox.CheckState.Unchecked;
        m_RolTbl.Rows.Add(row);
        row = m_RolTbl.NewRow();
        row["Id"] = RightCodeUserRoles.KnowledgeBaseApprover;
        row["Access"] = TriStateCheckBox.CheckState.Unchecked;
        m_RolTbl.Rows.Add(row);
        row = m_RolTbl.NewRow();
        row["Id"] = RightCodeUserRoles.SalesManager;
        row["Access"] = TriStateCheckBox.CheckState.Unchecked;
        m_RolTbl.Rows.Add(row);
        row = m_RolTbl.NewRow();
        row["Id"] = RightCodeUserRoles.SalesRepresentative;
        row["Access"] = TriStateCheckBox.CheckState.Unchecked;
        m_RolTbl.Rows.Add(row);
    }
    /// <summary>
    /// Adds the seven printing rows, indices 0 to 6, in the order SetTblRowNames names them, each
    /// with Access Unchecked.
    /// </summary>
    private void InitPrintingGrid()
    {
        DataRow row = m_PrnTbl.NewRow();
        row["Id"] = RightCodePrintings.Printer;
        row["Access"] = TriStateCheckBox.CheckState.Unchecked;
        m_PrnTbl.Rows.Add(row);
        row = m_PrnTbl.NewRow();
        row["Id"] = RightCodePrintings.FileRTF;
        row["Access"] = TriStateCheckBox.CheckState.Unchecked;
        m_PrnTbl.Rows.Add(row);
        row = m_PrnTbl.NewRow();
        row["Id"] = RightCodePrintings.FilePDF;
        row["Access"] = TriStateCheckBox.CheckState.Unchecked;
        m_PrnTbl.Rows.Add(row);
        row = m_PrnTbl.NewRow();
        row["Id"] = RightCodePrintings.Email;
        row["Access"] = TriStateCheckBox.CheckState.Unchecked;
        m_PrnTbl.Rows.Add(row);
        row = m_PrnTbl.NewRow();
        row["Id"] = RightCodePrintings.HTML;
        row["Access"] = TriStateCheckBox.CheckState.Unchecked;
        m_PrnTbl.Rows.Add(row);
        row = m_PrnTbl.NewRow();
        row["Id"] = RightCodePrintings.Preview;
        row["Access"] = TriStateCheckBox.CheckState.Unchecked;
        m_PrnTbl.Rows.Add(row);
        row = m_PrnTbl.NewRow();
        row["Id"] = RightCodePrintings.CustomReport;
        row["Access"] = TriStateCheckBox.CheckState.Unchecked;
        m_PrnTbl.Rows.Add(row);
    }
    /// <summary>
    /// Reapplies the enabled state of every box in the rendered grid rows from its grid's Enabled
    /// flag, then applies per-row rules to the permission grid. It works only on rows that already
    /// exist, created by a DataBind or restored from ViewState, so it does nothing while the grids
    /// are empty. The private BindData overloads call it after binding, and the PageState setter
    /// calls it when the edit mode changes.
    /// </summary>
    public void SetCtrlViewState()
    {

        foreach (GridViewRow row in gdvPermission.Rows)
        {

            ((TriStateCheckBox)row.FindControl("tchPerRead")).Enabled = gdvPermission.Enabled;
            ((TriStateCheckBox)row.FindControl("tchPerInsert")).Enabled = gdvPermission.Enabled;
            ((TriStateCheckBox)row.FindControl("tchPerModify")).Enabled = gdvPermission.Enabled;
            ((TriStateCheckBox)row.FindControl("tchPerDelete")).Enabled = gdvPermission.Enabled;

            // Rows whose hidden Id is empty skip both the fixed-row rules and the Read chaining
            // below.
            if (((HiddenField)row.FindControl("hdfPerId")).Value != "")
            {
                // The Id is parsed as a 16-bit value and widened to int, so it can be compared
                // with the enum codes.
                int iPerm = Convert.ToInt16(((HiddenField)row.FindControl("hdfPerId")).Value);

                // The Delete box on the Accounting row is always disabled and set to Undefined,
                // whatever the loaded data said. GetSecurityPermissionList therefore always
                // returns Deny for Accounting delete.
                if (iPerm == (int)RightCodePermissions.Accounting)
                {
                    TriStateCheckBox CB = (TriStateCheckBox)row.FindControl("tchPerDelete");
                    if (CB != null)
                    {
                        CB.Enabled = false;
                        CB.Value = TriStateCheckBox.CheckState.Undefined;
                    }
                }
                // The Read box on the AddressBook row is always disabled and set to Checked, so it
                // reads back as Grant. Because Read is Checked, the chaining below then unlocks
                // its Insert, Modify and Delete boxes whenever the grid is editable. When the grid
                // is enabled, every row is also run through OnPermRead_ValueChanged, so rows whose
                // Read is not Checked come back with their dependent boxes copied and locked.
                if (iPerm == (int)RightCodePermissions.AddressBook)
                {
                    TriStateCheckBox CB = (TriStateCheckBox)row.FindControl("tchPerRead");
                    if (CB != null)
                    {
                        CB.Enabled = false;
                        CB.Value = TriStateCheckBox.CheckState.Checked;
                    }
                }

                // Chain Enable/Disable controls

                if (gdvPermission.Enabled)
                    OnPermRead_ValueChanged((RightCodePermissions)iPerm,
                                        (TriStateCheckBox)row.FindControl("tchPerRead"),
                                        (TriStateCheckBox)row.FindControl("tchPerInsert"),
                                        (TriStateCheckBox)row.FindControl("tchPerModify"),
                                        (TriStateCheckBox)row.FindControl("tchPerDelete"));
            }
        }

        // The three single-flag grids only copy their grid's Enabled flag onto each Access box and
        // have no per-row rules.
        foreach (GridViewRow row in gdvPrivilege.Rows)
            ((TriStateCheckBox)row.FindControl("tchPriAccess")).Enabled = gdvPrivilege.Enabled;

        foreach (GridViewRow row in gdvUserRole.Rows)
            ((TriStateCheckBox)row.FindControl("tchRolAccess")).Enabled = gdvUserRole.Enabled;

        foreach (GridViewRow row in gdvPrinting.Rows)
            ((TriStateCheckBox)row.FindControl("tchPrnAccess")).Enabled = gdvPrinting.Enabled;

    }

    /// <summary>
    /// Fills the Name column by fixed row index from the resource manager. It depends on the row
    /// order set by the Init methods and on every row still being present. BindData(bool) calls it
    /// before removing any knowledge-base rows, so the indices still line up at that point.
    /// </summary>
    private void SetTblRowNames()
    {
        // for permission type
        m_PerTbl.Rows[0]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_AB");
        m_PerTbl.Rows[1]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_UDF");
        m_PerTbl.Rows[2]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_UDF_SETUP");
        m_PerTbl.Rows[3]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_NOTE");
        m_PerTbl.Rows[4]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_DOC");
        m_PerTbl.Rows[5]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_MAIL_ADDR");
        m_PerTbl.Rows[6]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_CO_LIB");
        m_PerTbl.Rows[7]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_ORDREDESK");
        m_PerTbl.Rows[8]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_OPP");
        m_PerTbl.Rows[9]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_STGY_LIB");
        m_PerTbl.Rows[10]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_CAMP");
        m_PerTbl.Rows[11]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_CS");
        m_PerTbl.Rows[12]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_KB");
        m_PerTbl.Rows[13]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_USER_GRP_SETUP");
        m_PerTbl.Rows[14]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_ACCOUNTING");
        m_PerTbl.Rows[15]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_ACTION_PLAN_LIB");

        // for Privileges type
        m_PriTbl.Rows[0]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_ALLOW_GLOBAL_EDIT");
        m_PriTbl.Rows[1]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_ALLOW_PUBLIC_ENTRY");
        m_PriTbl.Rows[2]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_ALLOW_PRIV_ENTRY");
        m_PriTbl.Rows[3]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_ALLOW_TRANSFER");
        m_PriTbl.Rows[4]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_ALLOW_IMPORT");
        m_PriTbl.Rows[5]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_ALLOW_EXPORT");
        m_PriTbl.Rows[6]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_ALLOW_SYNC");
        m_PriTbl.Rows[7]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_MODIFY_SYS_TBL");
        m_PriTbl.Rows[8]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_MODIFY_DISTRIBUTION_FLD");
        m_PriTbl.Rows[9]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_MODIFY_OTHER_NOTE");
        m_PriTbl.Rows[10]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_MODIFY_OTHER_PRIV_ENTRY");
        m_PriTbl.Rows[11]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_MODIFY_OTHER_GEN_INFO");
        m_PriTbl.Rows[12]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_ALLOW_MANAGE_CURRENCY");

        // for user role type
        m_RolTbl.Rows[0]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_ADMIN");
        m_RolTbl.Rows[1]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_CS_MANAGER");
        m_RolTbl.Rows[2]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_CS_REPRESENTATIVE");
        m_RolTbl.Rows[3]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_KB_APPROVER");
        m_RolTbl.Rows[4]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRGHT_SALES_MGR");
        m_RolTbl.Rows[5]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_SALES_REPRESENTATIVE");

        // for printing type
        m_PrnTbl.Rows[0]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_PRINTER");
        m_PrnTbl.Rows[1]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_FILE_RTF");
        m_PrnTbl.Rows[2]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_FILE_PDF");
        m_PrnTbl.Rows[3]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_EMAIL");
        m_PrnTbl.Rows[4]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_HTML");
        m_PrnTbl.Rows[5]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_PREVIEW");
        m_PrnTbl.Rows[6]["Name"] = m_StrResMgr.GetString(-1, "GEN_ACCESSRIGHT_CUSTOM_REPORT");
    }

    /// <summary>
    /// Names the rows, localizes the permission column headers, binds all four tables and then
    /// applies enabled state. SetCtrlViewState must run after the DataBind calls, because it walks
    /// the grid rows those calls create.
    /// </summary>
    private void BindData()
    {
        SetTblRowNames();

        // set gridview header text
        gdvPermission.Columns[0].HeaderText = m_StrResMgr.GetString(-1, "GEN_COL_HEADER_NAME");
        gdvPermission.Columns[1].HeaderText = m_StrResMgr.GetString(-1, "GEN_COL_HEADER_READ");
        gdvPermission.Columns[2].HeaderText = m_StrResMgr.GetString(-1, "GEN_COL_HEADER_INSERT");
        gdvPermission.Columns[3].HeaderText = m_StrResMgr.GetString(-1, "GEN_COL_HEADER_MODIFY");
        gdvPermission.Columns[4].HeaderText = m_StrResMgr.GetString(-1, "GEN_COL_HEADER_DELETE");

        gdvPermission.DataSource = m_PerTbl;
        gdvPermission.DataBind();

        gdvPrivilege.DataSource = m_PriTbl;
        gdvPrivilege.DataBind();

        gdvUserRole.DataSource = m_RolTbl;
        gdvUserRole.DataBind();

        gdvPrinting.DataSource = m_PrnTbl;
        gdvPrinting.DataBind();

        SetCtrlViewState();
    }
    /// <summary>
    /// Follows the same binding path, except that when kbAvailable is false it first removes the
    /// KnowledgeBase permission row and the KnowledgeBaseApprover role row, so those grids never
    /// show them. This overload does not set the permission column header texts.
    /// </summary>
    private void BindData(bool kbAvailable)
    {
        SetTblRowNames();

        try
        {
            // Each loop stops at its first match. The primary key ensures there is at most one row
            // per code.
            if (!kbAvailable)
            {
                for (int i = 0; i < m_PerTbl.Rows.Count; i++)
                {
                    if ((RightCodePermissions)m_PerTbl.Rows[i]["Id"] == RightCodePermissions.KnowledgeBase)
                    {
                        // These rows were added and never accepted, so Delete removes the row from
                        // the table outright. The table is then bound without it.
                        m_PerTbl.Rows[i].Delete();
                        break;
                    }
                }

                // Same removal for the role table, matching on the approver role code.
                for (int i = 0; i < m_RolTbl.Rows.Count; i++)
                {
                    if ((RightCodeUserRoles)m_RolTbl.Rows[i]["Id"] == RightCodeUserRoles.KnowledgeBaseApprover)
                    {
                        m_RolTbl.Rows[i].Delete();
                        break;
                    }
                }
            }
        }
        catch (System.Exception)
        {
        }

        gdvPermission.DataSource = m_PerTbl;
        gdvPermission.DataBind();

        gdvPrivilege.DataSource = m_PriTbl;
        gdvPrivilege.DataBind();

        gdvUserRole.DataSource = m_RolTbl;
        gdvUserRole.DataBind();


        gdvPrinting.DataSource = m_PrnTbl;
        gdvPrinting.DataBind();

        SetCtrlViewState();
    }

    /// <summary>
    /// Backing tables for the four grids. They hold the defaults built by the constructor,
    /// overwritten by whichever Load methods run before a bind.
    /// </summary>
    private DataTable m_PerTbl;
    private DataTable m_PriTbl;
    private DataTable m_RolTbl;
    private DataTable m_PrnTbl;

    /// <summary>
    /// Current edit mode. It is set by the property setter or restored from ViewState in Page_Load.
    /// </summary>
    private PageState m_PageState;
    /// <summary>
    /// Resource manager taken from session in OnInit and used for every displayed string.
    /// </summary>
    private StrResourceMgr m_StrResMgr;

    /// <summary>
    /// Set in Page_Load when the hosting page is UserDetails.aspx.
    /// </summary>
    private bool m_isUserMode;

    /// <summary>
    /// Loads each group from its own list, then binds through the parameterless overload. A null
    /// list leaves that table at its constructor defaults.
    /// </summary>
    public void BindData(RightList permissionList, RightList privilegeList, RightList userRoleList, RightList printingList)
    {
        LoadSecurityPermissions(permissionList);
        LoadSecurityPrivileges(privilegeList);
        LoadSecurityUserRoles(userRoleList);
        LoadSecurityPrintings(printingList);
        BindData();
    }

    /// <summary>
    /// Splits a mixed list into the four groups by exact runtime type. Rights of any other type,
    /// including subclasses of the four, match no branch and are dropped. It then loads and binds
    /// the same way as the four-list overload.
    /// </summary>
    public void BindData(RightList rightList)
    {
        RightList permList = new RightList();
        RightList privList = new RightList();
        RightList roleList = new RightList();
        RightList printList = new RightList();

        foreach (Right right in rightList)
        {
            // GetType equality is an exact match, not an inheritance test, so only these four
            // concrete types are routed.
            if (right.GetType() == typeof(SecurityPermissions))
                permList.Add(right as SecurityPermissions);
            else if (right.GetType() == typeof(SecurityPrivilege))
                privList.Add(right as SecurityPrivilege);
            else if (right.GetType() == typeof(SecurityRole))
                roleList.Add(right as SecurityRole);
            else if (right.GetType() == typeof(SecurityPrinting))
                printList.Add(right as SecurityPrinting);
        }

        LoadSecurityPermissions(permList);
        LoadSecurityPrivileges(privList);
        LoadSecurityUserRoles(roleList);
        LoadSecurityPrintings(printList);
        BindData();
    }
    /// <summary>
    /// Delegates with an empty modify list, so the entry-privilege adjustment in the next overload
    /// never runs on this path.
    /// </summary>
    public void BindData(RightList rightList, bool kbAvailable)
    {
        this.BindData(rightList, new RightList(), kbAvailable);
    }
    /// <summary>
    /// Splits the rights by type, optionally rewrites the two entry privileges, loads all four
    /// tables, then binds through the kbAvailable overload. The knowledge-base rows can therefore
    /// be dropped on this path.
    /// </summary>
    public void BindData(RightList rightList, RightList userRightModifyList, bool kbAvailable)
    {
        RightList permList = new RightList();
        RightList privList = new RightList();
        RightList roleList = new RightList();
        RightList printList = new RightList();

        foreach (Right right in rightList)
        {
            if (right.GetType() == typeof(SecurityPermissions))
                permList.Add(right as SecurityPermissions);
            else if (right.GetType() == typeof(SecurityPrivilege))
                privList.Add(right as SecurityPrivilege);
            else if (right.GetType() == typeof(SecurityRole))
                roleList.Add(right as SecurityRole);
            else if (right.GetType() == typeof(SecurityPrinting))
                printList.Add(right as SecurityPrinting);
        }

        // The adjustment runs only when the modify list has entries. The foreach casts every
        // element to SecurityPrivilege, so a list holding another right type throws
        // InvalidCastException.
        if (userRightModifyList.Count > 0)
        {
            // Both flags start true, and a Deny on the matching privilege in the modify list
            // clears one. The privileges being shown are rewritten only when both
            // AllowPublicEntries and AllowPrivateEntries are denied there: public becomes Default
            // and private becomes Grant. Example: the modify list denies both, and the shown list
            // has public Grant and private Deny; the grid then shows public Unchecked and private
            // Checked. If only one is denied, nothing changes.
            bool isModifyHeadquarters = true;
            bool isModifyHierarchy = true;
            foreach (SecurityPrivilege priv in userRightModifyList)
            {
                if (priv.RightCode == RightCodePrivileges.AllowPublicEntries)
                {
                    if (priv.Access == RightValues.Deny)
                    {
                        isModifyHeadquarters = false;
                    }
                }
                if (priv.RightCode == RightCodePrivileges.AllowPrivateEntries)
                {
                    if (priv.Access == RightValues.Deny)
                    {
                        isModifyHierarchy = false;
                    }
                }
            }
            if (!isModifyHeadquarters && !isModifyHierarchy)
            {
                // The rewrite edits the SecurityPrivilege objects gathered from rightList before
                // they are loaded into the table.
                foreach (SecurityPrivilege priv in privList)
                {
                    if (priv.RightCode == RightCodePrivileges.AllowPublicEntries)
                    {
                        priv.Access = RightValues.Default;
                    }
                    if (priv.RightCode == RightCodePrivileges.AllowPrivateEntries)
                    {
                        priv.Access = RightValues.Grant;
                    }
                }
            }
        }

        LoadSecurityPermissions(permList);
        LoadSecurityPrivileges(privList);
        LoadSecurityUserRoles(roleList);
        LoadSecurityPrintings(printList);
        this.BindData(kbAvailable);
    }

    /// <summary>
    /// Overwrites matching permission rows from the list, mapping each of the four operations
    /// Default to Unchecked, Deny to Undefined and Grant to Checked. Codes with no row in the table
    /// are ignored, and any other RightValues value leaves that column unchanged. When a code
    /// appears twice, the last entry wins. The foreach casts every element to SecurityPermissions,
    /// so another right type in the list throws.
    /// </summary>
    private void LoadSecurityPermissions(RightList permissionList)
    {
        if (permissionList == null)
            return;

        foreach (SecurityPermissions per in permissionList)
        {
            // Rows.Find looks up the primary key by the enum value. It returns null for a code
            // that no Init method added.
            DataRow row = m_PerTbl.Rows.Find(per.RightCode);
            if (row != null)
            {
                switch (per.Read)
                {
                    case RightValues.Default:
                        row["Read"] = TriStateCheckBox.CheckState.Unchecked;
                        break;
                    case RightValues.Deny:
                        row["Read"] = TriStateCheckBox.CheckState.Undefined;
                        break;
                    case RightValues.Grant:
                        row["Read"] = TriStateCheckBox.CheckState.Checked;
                        break;
                }
                switch (per.Insert)
                {
                    case RightValues.Default:
                        row["Insert"] = TriStateCheckBox.CheckState.Unchecked;
                        break;
                    case RightValues.Deny:
                        row["Insert"] = TriStateCheckBox.CheckState.Undefined;
                        break;
                    case RightValues.Grant:
                        row["Insert"] = TriStateCheckBox.CheckState.Checked;
                        break;
                }
                switch (per.Modify)
                {
                    case RightValues.Default:
                        row["Modify"] = TriStateCheckBox.CheckState.Unchecked;
                        break;
                    case RightValues.Deny:
                        row["Modify"] = TriStateCheckBox.CheckState.Undefined;
                        break;
                    case RightValues.Grant:
                        row["Modify"] = TriStateCheckBox.CheckState.Checked;
                        break;
                }
                switch (per.Delete)
                {
                    case RightValues.Default:
                        row["Delete"] = TriStateCheckBox.CheckState.Unchecked;
                        break;
                    case RightValues.Deny:
                        row["Delete"] = TriStateCheckBox.CheckState.Undefined;
                        break;
                    case RightValues.Grant:
                        row["Delete"] = TriStateCheckBox.CheckState.Checked;
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Uses the same lookup and mapping as the permission loader, but for the single Access column
    /// of the privilege table. Unknown codes are skipped, and a null list leaves the defaults.
    /// </summary>
    private void LoadSecurityPrivileges(RightList privilegeList)
    {
        if (privilegeList == null)
            return;

        foreach (SecurityPrivilege pri in privilegeList)
        {
            DataRow row = m_PriTbl.Rows.Find(pri.RightCode);
            if (row != null)
            {
                switch (pri.Access)
                {
                    case RightValues.Default:
                        row["Access"] = TriStateCheckBox.CheckState.Unchecked;
                        break;
                    case RightValues.Deny:
                        row["Access"] = TriStateCheckBox.CheckState.Undefined;
                        break;
                    case RightValues.Grant:
                        row["Access"] = TriStateCheckBox.CheckState.Checked;
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Uses the same lookup and mapping for the role table's Access column. The foreach cast
    /// requires every element to be a SecurityRole.
    /// </summary>
    private void LoadSecurityUserRoles(RightList userRoleList)
    {
        if (userRoleList == null)
            return;

        foreach (SecurityRole rol in userRoleList)
        {
            DataRow row = m_RolTbl.Rows.Find(rol.RightCode);
            if (row != null)
            {
                switch (rol.Access)
                {
                    case RightValues.Default:
                        row["Access"] = TriStateCheckBox.CheckState.Unchecked;
                        break;
                    case RightValues.Deny:
                        row["Access"] = TriStateCheckBox.CheckState.Undefined;
                        break;
                    case RightValues.Grant:
                        row["Access"] = TriStateCheckBox.CheckState.Checked;
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Uses the same lookup and mapping for the printing table's Access column. The foreach cast
    /// requires every element to be a SecurityPrinting.
    /// </summary>
    private void LoadSecurityPrintings(RightList printingList)
    {
        if (printingList == null)
            return;

        foreach (SecurityPrinting prn in printingList)
        {
            DataRow row = m_PrnTbl.Rows.Find(prn.RightCode);
            if (row != null)
            {
                switch (prn.Access)
                {
                    case RightValues.Default:
                        row["Access"] = TriStateCheckBox.CheckState.Unchecked;
                        break;
                    case RightValues.Deny:
                        row["Access"] = TriStateCheckBox.CheckState.Undefined;
                        break;
                    case RightValues.Grant:
                        row["Access"] = TriStateCheckBox.CheckState.Checked;
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Builds a new list from the rendered permission rows, reversing LoadSecurityPermissions:
    /// Checked becomes Grant, Unchecked becomes Default, Undefined becomes Deny, and any other
    /// state becomes Default. It reads the boxes rather than m_PerTbl, so it returns what the user
    /// posted, including the values forced by SetCtrlViewState. Rows not in the grid, such as a
    /// removed KnowledgeBase row, are absent from the result.
    /// </summary>
    public RightList GetSecurityPermissionList()
    {
        RightList m_SecurityPermissionlist = new RightList();

        foreach (GridViewRow row in gdvPermission.Rows)
        {
            SecurityPermissions permission = new SecurityPermissions();
            // Convert.ToInt16 throws on an empty or non-numeric hidden Id.
            permission.RightCode = (RightCodePermissions)Convert.ToInt16(((HiddenField)row.FindControl("hdfPerId")).Value);
            switch (((TriStateCheckBox)row.FindControl("tchPerRead")).Value)
            {
                case TriStateCheckBox.CheckState.Checked:
                    permission.Read = RightValues.Grant;
                    break;
                case TriStateCheckBox.CheckState.Unchecked:
                    permission.Read = RightValues.Default;
                    break;
                case TriStateCheckBox.CheckState.Undefined:
                    permission.Read = RightValues.Deny;
                    break;
                // Any state outside the three named values is returned as Default rather than
                // failing.
                default:
                    permission.Read = RightValues.Default;
                    break;
            }
            switch (((TriStateCheckBox)row.FindControl("tchPerInsert")).Value)
            {
                case TriStateCheckBox.CheckState.Checked:
                    permission.Insert = RightValues.Grant;
                    break;
                case TriStateCheckBox.CheckState.Unchecked:
                    permission.Insert = RightValues.Default;
                    break;
                case TriStateCheckBox.CheckState.Undefined:
                    permission.Insert = RightValues.Deny;
                    break;
                default:
                    permission.Insert = RightValues.Default;
                    break;
            }
            switch (((TriStateCheckBox)row.FindControl("tchPerModify")).Value)
            {
                case TriStateCheckBox.CheckState.Checked:
                    permission.Modify = RightValues.Grant;
                    break;
                case TriStateCheckBox.CheckState.Unchecked:
                    permission.Modify = RightValues.Default;
                    break;
                case TriStateCheckBox.CheckState.Undefined:
                    permission.Modify = RightValues.Deny;
                    break;
                default:
                    permission.Modify = RightValues.Default;
                    break;
            }
            switch (((TriStateCheckBox)row.FindControl("tchPerDelete")).Value)
            {
                case TriStateCheckBox.CheckState.Checked:
                    permission.Delete = RightValues.Grant;
                    break;
                case TriStateCheckBox.CheckState.Unchecked:
                    permission.Delete = RightValues.Default;
                    break;
                case TriStateCheckBox.CheckState.Undefined:
                    permission.Delete = RightValues.Deny;
                    break;
                default:
                    permission.Delete = RightValues.Default;
                    break;
            }
            m_SecurityPermissionlist.Add(permission);
        }
        return m_SecurityPermissionlist;
    }
    /// <summary>
    /// Reads each privilege row's hidden Id and single Access box into a new SecurityPrivilege,
    /// using the same reverse mapping as the permission reader, with Default as the fallback.
    /// </summary>
    public RightList GetSecurityPrivilegeList()
    {
        RightList m_SecurityPrivilegelist = new RightList();

        foreach (GridViewRow row in gdvPrivilege.Rows)
        {
            SecurityPrivilege privilege = new SecurityPrivilege();
            privilege.RightCode = (RightCodePrivileges)Convert.ToInt16(((HiddenField)row.FindControl("hdfPriId")).Value);

            switch (((TriStateCheckBox)row.FindControl("tchPriAccess")).Value)
            {
                case TriStateCheckBox.CheckState.Checked:
                    privilege.Access = RightValues.Grant;
                    break;
                case TriStateCheckBox.CheckState.Unchecked:
                    privilege.Access = RightValues.Default;
                    break;
                case TriStateCheckBox.CheckState.Undefined:
                    privilege.Access = RightValues.Deny;
                    break;
                default:
                    privilege.Access = RightValues.Default;
                    break;
            }
            m_SecurityPrivilegelist.Add(privilege);
        }
        return m_SecurityPrivilegelist;
    }
    /// <summary>
    /// Reads the role grid the same way. A KnowledgeBaseApprover row removed by BindData(bool) is
    /// missing from the result.
    /// </summary>
    public RightList GetSecurityUserRoleList()
    {
        RightList m_SecurityUserRolelist = new RightList();

        foreach (GridViewRow row in gdvUserRole.Rows)
        {
            SecurityRole role = new SecurityRole();
            role.RightCode = (RightCodeUserRoles)Convert.ToInt16(((HiddenField)row.FindControl("hdfRolId")).Value);

            switch (((TriStateCheckBox)row.FindControl("tchRolAccess")).Value)
            {
                case TriStateCheckBox.CheckState.Checked:
                    role.Access = RightValues.Grant;
                    break;
                case TriStateCheckBox.CheckState.Unchecked:
                    role.Access = RightValues.Default;
                    break;
                case TriStateCheckBox.CheckState.Undefined:
                    role.Access = RightValues.Deny;
                    break;
                default:
                    role.Access = RightValues.Default;
                    break;
            }
            m_SecurityUserRolelist.Add(role);
        }
        return m_SecurityUserRolelist;
    }
    /// <summary>
    /// Reads the printing grid the same way, one SecurityPrinting per rendered row, with Default as
    /// the fallback.
    /// </summary>
    public RightList GetSecurityPrintingList()
    {
        RightList m_SecurityPrintinglist = new RightList();

        foreach (GridViewRow row in gdvPrinting.Rows)
        {
            SecurityPrinting printing = new SecurityPrinting();
            printing.RightCode = (RightCodePrintings)Convert.ToInt16(((HiddenField)row.FindControl("hdfPrnId")).Value);

            switch (((TriStateCheckBox)row.FindControl("tchPrnAccess")).Value)
            {
                case TriStateCheckBox.CheckState.Checked:
                    printing.Access = RightValues.Grant;
                    break;
                case TriStateCheckBox.CheckState.Unchecked:
                    printing.Access = RightValues.Default;
                    break;
                case TriStateCheckBox.CheckState.Undefined:
                    printing.Access = RightValues.Deny;
                    break;
                default:
                    printing.Access = RightValues.Default;
                    break;
            }
            m_SecurityPrintinglist.Add(printing);
        }
        return m_SecurityPrintinglist;
    }
    /// <summary>
    /// Concatenates the four group lists in a fixed order: permissions, privileges, roles, then
    /// printing. BindData(RightList) splits a list like this back apart by type, so the result can
    /// be passed straight back to it.
    /// </summary>
    public RightList GetSecurityRightList()
    {
        RightList rightList = new RightList();

        foreach (Right right in GetSecurityPermissionList())
            rightList.Add(right);
        foreach (Right right in GetSecurityPrivilegeList())
            rightList.Add(right);
        foreach (Right right in GetSecurityUserRoleList())
            rightList.Add(right);
        foreach (Right right in GetSecurityPrintingList())
            rightList.Add(right);

        return rightList;
    }
}
