/*
 * Drives an admin page that creates a team or edits a team's name and membership, with the
 * membership held in a DataTable until Save writes it back. On first load, Page_Load decides an
 * Add, Modify or ShowOnly state, builds the member table from the user view and the team's stored
 * members, and stores the table in Session under a per-instance key kept in ViewState. Every
 * membership handler (add, remove, add/remove from teams and groups, role and right changes) edits
 * that shared table and then rebinds the available-users tree and the member grid from it.
 * btnSave_Click compares the grid with the stored member list and issues add, remove and update
 * calls. Save and Cancel then drop the Session entry and redirect.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using Valraria.Data;
using Valraria.Web.UI;

using StrResourceMgr = RenvaZa.StrResourceMgr;

public partial class Content_TeamDetails : MaxAdminContentPage
{
    //Strings
    private StrResourceMgr m_StrResMgr = null;

    private PageState m_State;          //indicate the state of the page on the first view of this page
    private string m_TeamKey;           //store the team key we are viewing
    private DataTable m_MemberTbl;      //Store Team Member data, used by Users and Members views
    /// <summary>
    /// Read from Session on every load; its UserModify right decides between Modify and ShowOnly
    /// and is checked again on Save.
    /// </summary>
    private User m_LoginUser = null;

    /// <summary>
    /// Runs on every request, postbacks included. On first load, SetGuiElementStrings runs after it
    /// and replaces several of these texts with strings from other resource keys.
    /// </summary>
    private void SetInterfaceString()
    {
        ((LeftPanelMenu)this.Master).SetTitle(m_StrResMgr.GetString(-1, "GEN_SECTION_TITLE_TEAM"));
        this.SectionTitle.Text = m_StrResMgr.GetString(-1, "GEN_TEAM_TITLE");
        this.btnViewInfoSave.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        this.btnViewInfoCancel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        this.lblName.Text = m_StrResMgr.GetString(-1, "GEN_TEAM_NAME") + ":";
        this.lblType.Text = m_StrResMgr.GetString(-1, "GEN_TEAM_TYPE");
        this.btnViewMemSave.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        this.btnViewMemCancel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        this.lblUsers.Text = m_StrResMgr.GetString(-1, "GEN_TEAM_AVAILABLE_USERS");
        this.lblMembers.Text = m_StrResMgr.GetString(-1, "GEN_TEAM_MEMBER");
        this.btnAdd.Text = m_StrResMgr.GetString(-1, "GEN_Add") + " >";
        this.btnAddAll.Text = m_StrResMgr.GetString(-1, "GEN_BTN_ADD_ALL") + " >>";
        this.btnRemove.Text = "< " + m_StrResMgr.GetString(-1, "GEN_BTN_REMOVE");
        this.btnRemoveAll.Text = "<< " + m_StrResMgr.GetString(-1, "GEN_BTN_REMOVE_ALL");
        this.btnAddFrom.Text = m_StrResMgr.GetString(-1, "GEN_BTN_ADD_FROM");
        this.btnRemoveFrom.Text = m_StrResMgr.GetString(-1, "GEN_BTN_REMOVE_FROM");
        this.btnListOK.Text = m_StrResMgr.GetString(-1, "GEN_BTN_OK");
        this.btnListCancel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        this.rfvTeamName.ErrorMessage = string.Format(m_StrResMgr.GetString(-1, "MSG_RequiredField"), m_StrResMgr.GetString(-1, "GEN_TEAM_NAME"));
        this.vcmMember.ErrorMessage = string.Format(m_StrResMgr.GetString(-1, "MSG_RequiredField"), m_StrResMgr.GetString(-1, "GEN_TEAM_NAME"));
    }

    /// <summary>
    /// Session must already hold "loggedInUser" and "StringResourceManager", because both are cast
    /// and used without null checks. The do/while(false) lets a postback break out early and skip
    /// all first-load setup while still reaching the hdfTeamKey assignment after the loop.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {

        Team team = null;   //store Team Details loaded from AdminBase.Team database table

        //Assign global variables
        m_LoginUser = (User)Session["loggedInUser"];
        m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

        this.SetInterfaceString();
        // Grid column headers are set on every request, so the index positions 1 to 3 must match
        // the column order in the markup.
        this.gdvMembers.Columns[1].HeaderText = m_StrResMgr.GetString(-1, "FLD_TEAM_Name");
        this.gdvMembers.Columns[2].HeaderText = m_StrResMgr.GetString(-1, "GEN_TEAM_Status");
        this.gdvMembers.Columns[3].HeaderText = m_StrResMgr.GetString(-1, "GEN_TEAM_Rights");
        /*************************************      Page Load Procedures       **********************************/
        /* 1. Visit through AddTeam          state = add                  Ok                   Ok               */
        /* 2. Visit through ModifyTeam       state = modify               Ok                   Ok               */
        /* 3. Visit through ModifyTeam(without local userView write right) state = showonly       No                Ok         */
        /*************************************************************************************************************/
        do
        {
            if (IsPostBack)
            {
                // On postback, the page state comes back from ViewState and the member table from
                // Session. Membership edits build up in that Session table across postbacks, and
                // nothing reaches the database until Save. The Session key is kept in ViewState,
                // so each instance of this page in one session has its own table.
                m_State = (PageState)ViewState["PageState"];
                m_MemberTbl = (DataTable)Session[(string)ViewState["MemberTblKey"]];
                // Leaves the loop, so fields such as m_TeamKey stay unset on postbacks; later
                // handlers rely only on m_State, m_MemberTbl, ViewState and hidden fields.
                break;
            }
            //first load
            SetGuiElementStrings();

            // This SalesTeam instance only supplies the name's character limit for the text box;
            // it is replaced by the GetTeam result two steps later.
            team = new SalesTeam();
            this.txtTeamName.MaxLength = team.Name.MaximumCharacters;
            m_TeamKey = Request.QueryString["Key"];

            //Data retrieve step
            TeamAccess teamAccess = CreateTeamAccess();
            GroupAccess groupAccess = CreateGroupAccess();
            team = teamAccess.GetTeam(m_TeamKey);

            // A missing key and a key with no matching team both fall into Add, so an unknown key
            // opens an empty add form.
            if (m_TeamKey == null || team == null)
                m_State = PageState.Add;
            else
            {
                // An existing team opens as Modify only when the logged-in user holds the
                // UserModify right; otherwise it is read-only.
                if (m_LoginUser.Rights.UserModify.Value)
                    m_State = PageState.Modify;
                else
                    m_State = PageState.ShowOnly;
            }
            // Saved so postbacks can restore the state without querying the team again.
            ViewState["PageState"] = m_State;

            //Page Init and data binding
            InitPageTabs();

            // InitPage_General reads m_State, so it must run after the state is decided;
            // SetPageData_General then selects the type by index, which needs the items
            // InitPage_General adds.
            InitPage_General();
            SetPageState_General(m_State);
            SetPageData_General(team);

            InitPage_Members();

            ColumnSetupAccess vAccess = CreateColumnSetupAccess();
            // Reads the full user list with no filter arguments; its rows become the rows of the
            // member table.
            DataTable userListTbl = vAccess.ReadUserView("", "", 0, "");
            UpdateEmptyDisplayNameForUserView(userListTbl);
            // For Add, an empty team key is passed, so every user starts as a non-member unless
            // the stored list for that key returns members.
            m_MemberTbl = LoadTeamMembersTable(userListTbl, team == null ? "" : team.Key);
            BindUsersTree(m_MemberTbl);
            BindMemberGrid(m_MemberTbl);

            // Loads the teams and system groups offered by the Add From / Remove From picker.
            ucGroupTeamList.Teams = teamAccess.ReadList();
            ucGroupTeamList.Groups = groupAccess.GetSystemGroupList();
            // A fresh GUID in "N" format (32 hex digits, no hyphens) gives each page instance its
            // own Session slot, so two open copies of this page do not share a member table.
            ViewState["MemberTblKey"] = "Content_TeamDetails_TeamMemberTbl_" + Guid.NewGuid().ToString("N");
            Session[(string)ViewState["MemberTblKey"]] = m_MemberTbl;



            SetSectionSubTitle();
        } while (false);
        // Runs on first load and on every postback; the hidden field holds the query-string key
        // only in Modify, so Save sees an empty key in Add and ShowOnly.
        this.hdfTeamKey.Value = (m_State == PageState.Modify) ? Request.QueryString["Key"] : "";

    }
    /// <summary>
    /// Builds the subtitle as "prefix - section". The prefix depends only on whether the state is
    /// Add. The section comes from the visible view: the general or members tab inside the team
    /// info view, or the add/remove picker.
    /// </summary>
    private void SetSectionSubTitle()
    {
        string sTitlePrefix;
        string sTitle;
        if (m_State == PageState.Add)
            sTitlePrefix = m_StrResMgr.GetString(-1, "GEN_TEAM_TITLE_AddTeam");
        else
            sTitlePrefix = m_StrResMgr.GetString(-1, "GEN_TEAM_TITLE_ModifyTeam");
        if (this.mtvRoot.ActiveViewIndex == 0)
        {
            if (this.mtvTeamInfo.ActiveViewIndex == 0)
                sTitle = m_StrResMgr.GetString(-1, "GEN_TEAM_TITLE_GeneralInfo");
            else
                sTitle = m_StrResMgr.GetString(-1, "GEN_TEAM_TITLE_TeamMembers");
        }
        else               //vueGroupTeamList
        {
            // Compares case-insensitively with the command stored by btnAddFrom_Click or
            // btnRemoveFrom_Click; any other value, empty included, shows the remove title.
            if (this.hdfOprCommand.Value.ToUpper() == ("Add").ToUpper())
                sTitle = m_StrResMgr.GetString(-1, "GEN_TEAM_TITLE_AddFrom");
            else
                sTitle = m_StrResMgr.GetString(-1, "GEN_TEAM_TITLE_RemoveFrom");
        }
        this.SectionSubTitle.Text = sTitlePrefix + " - " + sTitle;
    }

    /// <summary>
    /// Set all Web server control's interface string
    /// </summary>
    private void SetGuiElementStrings()
    {
        // Called only on first load and after SetInterfaceString, so these assignments win over
        // the texts set there. Their control values then persist through ViewState on postbacks,
        // until SetInterfaceString resets them again.
        this.btnViewInfoSave.Text = this.btnViewMemSave.Text = m_StrResMgr.GetString(-1, "GEN_Save");
        this.btnViewInfoCancel.Text = this.btnViewMemCancel.Text = m_StrResMgr.GetString(-1, "GEN_Cancel");
        this.lblName.Text = m_StrResMgr.GetString(-1, "FLD_TEAM_Name") + ":";
        this.lblType.Text = m_StrResMgr.GetString(-1, "FLD_TEAM_Type") + ":";
        this.lblUsers.Text = m_StrResMgr.GetString(-1, "GEN_TEAM_AvailableUsers") + ":";
        this.lblMembers.Text = m_StrResMgr.GetString(-1, "GEN_TEAM_Members") + ":";
        this.btnAdd.Text = m_StrResMgr.GetString(-1, "GEN_Add") + " >";
        this.btnAddAll.Text = m_StrResMgr.GetString(-1, "GEN_BTN_ADD_ALL") + " >>";
        this.btnRemove.Text = "< " + m_StrResMgr.GetString(-1, "GEN_BTN_REMOVE");
        this.btnRemoveAll.Text = "<< " + m_StrResMgr.GetString(-1, "GEN_BTN_REMOVE_ALL");
        this.btnAddFrom.Text = m_StrResMgr.GetString(-1, "GEN_BTN_AddFrom");
        this.btnRemoveFrom.Text = m_StrResMgr.GetString(-1, "GEN_BTN_RemoveFrom");
        this.SectionTitle.Text = m_StrResMgr.GetString(-1, "GEN_Teams");
    }
    /// <summary>
    /// Fills a blank display name (column DATA0002) from DATA0001 and also copies it to SORT0002,
    /// so each user gets a name to show and sort by. The table is changed in place.
    /// </summary>
    private void UpdateEmptyDisplayNameForUserView(DataTable userTbl)
    {
        foreach (DataRow userRow in userTbl.Rows)
        {
            if (string.IsNullOrEmpty(userRow["DATA0002"].ToString()))
            {
                userRow["DATA0002"] = userRow["SORT0002"] = userRow["DATA0001"];
            }
        }
    }
    /// <summary>
    /// Tab ids "General" and "Members" must match the upper-cased cases in pgtTabs_TabClicked.
    /// </summary>
    private void InitPageTabs()
    {
        this.pgtTabs.Tabs.Add("General", m_StrResMgr.GetString(-1, "GEN_TEAM_General"));
        this.pgtTabs.Tabs.Add("Members", m_StrResMgr.GetString(-1, "GEN_TEAM_Members"));
    }

    
    /// <summary>
    /// Switches only the inner team-info view; an unknown tab id leaves the view unchanged, but the
    /// subtitle is still rebuilt.
    /// </summary>
    protected void pgtTabs_TabClicked(object sender, Controls_PageTabs.Tab e)
    {
        switch (e.Id.ToUpper())
        {
            case "GENERAL":
                this.mtvTeamInfo.SetActiveView(this.vueGeneral);
                break;
            case "MEMBERS":
                this.mtvTeamInfo.SetActiveView(this.vueMembers);
                break;
            default:
                break;
        }

        this.SetSectionSubTitle();
  
    }

    /**************General View Data Access procedure *******************/
    private void InitPage_General()
    {
        // Item values "0" and "1" match the list positions, so a team's Type can be used directly
        // as SelectedIndex, and Save can map SelectedValue "0" to SalesTeam and anything else to
        // MarketingTeam.
        ListItem item = new ListItem();
        item.Text = m_StrResMgr.GetString(-1, "GEN_Sales");
        item.Value = "0";
        this.ddlTeamType.Items.Add(item);
        item = new ListItem();
        item.Text = m_StrResMgr.GetString(-1, "GEN_Marketing");
        item.Value = "1";
        this.ddlTeamType.Items.Add(item);
        // In ShowOnly the whole general panel and its Save button are disabled; other states
        // enable both.
        if (m_State == PageState.ShowOnly)
        {
            this.btnViewInfoSave.Enabled = this.panViewGeneral.Enabled = false;

        }
        else
        {
            this.btnViewInfoSave.Enabled = this.panViewGeneral.Enabled = true;
        }
    }
    /// <summary>
    /// The type can be chosen only when adding; for an existing team it is shown but locked, and
    /// the Modify save path never reads it.
    /// </summary>
    private void SetPageState_General(PageState pageState)
    {
        if (pageState == PageState.Add)
        {
            this.ddlTeamType.Enabled = true;
        }
        else
        {
            this.ddlTeamType.Enabled = false;
        }
    }

    /// <summary>
    /// Set the interface data
    /// </summary>
    /// <param name="team"></param>
    private void SetPageData_General(Team team)
    {
        if (team != null)
        {
            this.txtTeamName.Text = team.Name.Value;
            // Assumes team.Type is 0 or 1, the only two indexes the list holds.
            this.ddlTeamType.SelectedIndex = team.Type;
        }
        else
        {
            this.txtTeamName.Text = "";
            this.ddlTeamType.SelectedIndex = 0;
        }
    }
    /// <summary>
    /// Returns the type as the list index, which equals the item value under the order set in
    /// InitPage_General.
    /// </summary>
    private void GetPageData_General(out string teamName, out int teamType)
    {
        teamName = this.txtTeamName.Text;
        teamType = ddlTeamType.SelectedIndex;
    }


    /***************Members View Procedures***************************/
    private void InitPage_Members()
    {
        // ShowOnly disables the member panel, its Save button and the available-users tree
        // together.
        if (m_State == PageState.ShowOnly)
        {
            this.btnViewMemSave.Enabled = this.panViewMember.Enabled = this.utvUsers.Enabled = false;
        }
        else
            this.btnViewMemSave.Enabled = this.panViewMember.Enabled = this.utvUsers.Enabled = true;
    }
    /// <summary>
    /// UserKey is the primary key, so Rows.Find can look up a user in one step; every lookup in
    /// this page depends on that.
    /// </summary>
    private DataTable CreateTeamMembersTable()
    {
        DataTable memTbl = new DataTable();
        memTbl.Columns.Add("UserKey", typeof(string));
        memTbl.Columns.Add("DisplayName", typeof(string));
        memTbl.Columns.Add("Department", typeof(string));
        memTbl.Columns.Add("IsMember", typeof(bool));
        memTbl.Columns.Add("MemberRole", typeof(int));
        memTbl.Columns.Add("MemberRight", typeof(int));
        memTbl.Columns.Add("Checked", typeof(bool));
        memTbl.PrimaryKey = new DataColumn[] { memTbl.Columns["UserKey"] };
        return memTbl;
    }
    /// <summary>
    /// Builds one row per user from the user view, all as non-members, then marks the team's stored
    /// members. Members whose user key is not in the user view are skipped because Find returns
    /// null.
    /// </summary>
    private DataTable LoadTeamMembersTable(DataTable userListTbl, string teamKey)
    {
        DataTable memTbl = CreateTeamMembersTable();
        foreach (DataRow userRow in userListTbl.Rows)
        {
            DataRow row = memTbl.NewRow();
            row["UserKey"] = userRow["Key"];
            // Display name and department are HTML-encoded as they enter the table, so the tree
            // and grid receive encoded text.
            row["DisplayName"] = Server.HtmlEncode(userRow["DATA0002"].ToString());
            row["Department"] = Server.HtmlEncode(userRow["DATA0005"].ToString());
            row["IsMember"] = false;
            row["MemberRole"] = 0;
            row["MemberRight"] = 0;
            row["Checked"] = false;
            memTbl.Rows.Add(row);
        }

        TeamAccess tAccess = CreateTeamAccess();
        TeamMemberList tmberList = tAccess.GetTeamMemberList(teamKey);
        foreach (TeamMember tm in tmberList)
        {
            // For example, a stored member with role 1 and right 0 whose key matches a user row
            // turns that row into IsMember=true, MemberRole=1, MemberRight=0.
            DataRow row = memTbl.Rows.Find(tm.User);
            if (row != null)
            {
                row["IsMember"] = true;
                row["MemberRole"] = (int)tm.MemberRole;
                row["MemberRight"] = (int)tm.MemberRight;
            }
        }
        return memTbl;
    }



    /// <summary>
    /// The tree gets only non-members, ordered by department and then display name.
    /// </summary>
    private void BindUsersTree(DataTable memTable)
    {
        DataView dv = new DataView(memTable);
        dv.RowFilter = "IsMember=false";
        dv.Sort = "Department ASC, DisplayName";
        //bind the Available users,
        this.utvUsers.BindData(dv);
    }
    /// <summary>
    /// Only members reach the grid. The sort field and direction live in ViewState and default to
    /// DisplayName ASC on the first bind, which gdvMembers_Sorting then toggles.
    /// </summary>
    private void BindMemberGrid(DataTable memTable)
    {
        DataView dv = new DataView(memTable);
        if (this.ViewState["SortField"] == null)
            this.ViewState["SortField"] = "DisplayName";
        if (this.ViewState["SortDirection"] == null)
            this.ViewState["SortDirection"] = "ASC";
        dv.RowFilter = "IsMember=true";
        dv.Sort = this.ViewState["SortField"] + " " + this.ViewState["SortDirection"];
        this.gdvMembers.DataSource = dv;
        this.gdvMembers.DataBind();
        bool isLeaderSet = false;
        // The same view is filtered again after binding to check whether any member holds role 1;
        // the result decides which role lists stay enabled.
        dv.RowFilter = "MemberRole=1 AND IsMember=true";
        if (dv.Count > 0)
        {
            isLeaderSet = true;
        }
        SetGridMemberRoleControls(isLeaderSet);
    }
    private void SetMembersPageState(PageState pageState)
    {
    }
    /// <summary>
    /// Call this method when either one of them is changed
    /// 1. Role changed
    /// 2. User remove/add action is performed.
    /// </summary>
    private void SetGridMemberRoleControls(bool isLeaderSet)
    {
        // Uses the role list's index rather than the table value. When a role-1 member exists,
        // every row whose list is at index 0 is disabled and the rest are enabled, so only rows
        // already at another role can be changed.
        foreach (GridViewRow row in gdvMembers.Rows)
        {
            DropDownList ddlMemberRole = (DropDownList)row.FindControl("ddlMemberRole");
            if (isLeaderSet && ddlMemberRole.SelectedIndex == 0)
                ddlMemberRole.Enabled = false;
            else
                ddlMemberRole.Enabled = true;
        }
    }

    /// <summary>
    /// Rebinding the grid clears its checkboxes, so the checked user keys are collected first and
    /// checked again after the sorted rebind.
    /// </summary>
    protected void gdvMembers_Sorting(object sender, GridViewSortEventArgs e)
    {
        //test Status
        Hashtable ht = new Hashtable();
        foreach (GridViewRow row in gdvMembers.Rows)
        {
            if (((CheckBox)row.FindControl("chkMember")).Checked)
                ht.Add(((HiddenField)row.FindControl("hdfUserKey")).Value, true);
        }

        // A new column replaces the sort field and keeps the current direction; clicking the same
        // column again flips it. For example, with DisplayName ASC, clicking DisplayName gives
        // DESC, and clicking Department next gives Department DESC.
        if (this.ViewState["SortField"].ToString().ToUpper() != e.SortExpression.ToUpper())
        {
            this.ViewState["SortField"] = e.SortExpression;
        }
        else
        {
            if (this.ViewState["SortDirection"].ToString() == "ASC")
                this.ViewState["SortDirection"] = "DESC";
            else
                this.ViewState["SortDirection"] = "ASC";
        }

        BindMemberGrid(m_MemberTbl);
        foreach (GridViewRow row in gdvMembers.Rows)
        {
            if (ht[((HiddenField)row.FindControl("hdfUserKey")).Value] != null)
            {
                ((CheckBox)row.FindControl("chkMember")).Checked = true;
            }
        }
    }
    /// <summary>
    /// Runs for each row during DataBind and sets both lists from m_MemberTbl, so the table must be
    /// loaded before any bind.
    /// </summary>
    protected void gdvMembers_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            
            string sUserKey = ((HiddenField)e.Row.FindControl("hdfUserKey")).Value;
            DataRow memRow = m_MemberTbl.Rows.Find(sUserKey);
            if (memRow != null)
            {
                DropDownList ddlMemberRole = (DropDownList)e.Row.FindControl("ddlMemberRole");
                DropDownList ddlMemberRight = (DropDownList)e.Row.FindControl("ddlMemberRight");
                ddlMemberRole.SelectedIndex = (int)memRow["MemberRole"];
                // Role index 1 forces the right list to index 0 and disables it; other roles show
                // the stored right and let it be changed.
                if (ddlMemberRole.SelectedIndex == 1)
                {
                    ddlMemberRight.Enabled = false;
                    ddlMemberRight.SelectedIndex = 0;
                }
                else
                {
                    ddlMemberRight.Enabled = true;
                    ddlMemberRight.SelectedIndex = (int)memRow["MemberRight"];
                }
            }
        }
    }
    /// <summary>
    /// Writes the new role index into the member table. A row's NamingContainer is its GridViewRow,
    /// which is how the matching right list and user key are found.
    /// </summary>
    protected void ddlMemberRole_SelectedIndexChanged(object sender, EventArgs e)
    {
        DropDownList ddlMemberRole = (DropDownList)sender;
        GridViewRow memRow = (GridViewRow)ddlMemberRole.NamingContainer;
        DropDownList ddlMemberRight = (DropDownList)memRow.FindControl("ddlMemberRight");
        string userKey = ((HiddenField)memRow.FindControl("hdfUserKey")).Value;
        DataRow dbRow = m_MemberTbl.Rows.Find(userKey);
        if (dbRow != null)
        {
            dbRow["MemberRole"] = ddlMemberRole.SelectedIndex;
            if (ddlMemberRole.SelectedIndex == 1)
            {
                ddlMemberRight.SelectedIndex = 0;
                ddlMemberRight.Enabled = false;
                // Passing true disables the role list of every row still at index 0.
                SetGridMemberRoleControls(true);
            }
            else
            {
                // Leaving role 1 restores the right stored in the table and re-enables the right
                // list; passing false enables every role list in the grid.
                ddlMemberRight.SelectedIndex = (int)dbRow["MemberRight"];
                ddlMemberRight.Enabled = true;
                SetGridMemberRoleControls(false);
            }
        }
    }
    /// <summary>
    /// Stores the new right index in the member table so later rebinds and sorts keep it.
    /// </summary>
    protected void ddlMemberRight_SelectedIndexChanged(object sender, EventArgs e)
    {
        DropDownList ddlMemberRight = (DropDownList)sender;
        GridViewRow memRow = (GridViewRow)ddlMemberRight.NamingContainer;
        HiddenField memRight = (HiddenField)memRow.FindControl("hdfMemberRight");
        string userKey = ((HiddenField)memRow.FindControl("hdfUserKey")).Value;
        DataRow dbRow = m_MemberTbl.Rows.Find(userKey);
        if (dbRow != null)
        {
            dbRow["MemberRight"] = ddlMemberRight.SelectedIndex;
        }
    }
    /// <summary>
    /// Checked users become members with role 0 and right 2; keys not found in the table are
    /// skipped.
    /// </summary>
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        StringCollection selUsers = utvUsers.GetCheckedUsers();
        foreach (string userKey in selUsers)
        {
            DataRow dbRow = m_MemberTbl.Rows.Find(userKey);
            if (dbRow != null)
            {
                dbRow["IsMember"] = true;
                dbRow["MemberRole"] = 0;
                dbRow["MemberRight"] = 2;
            }
        }

        BindUsersTree(m_MemberTbl);
        BindMemberGrid(m_MemberTbl);
    }
    /// <summary>
    /// Every current non-member becomes a member with role 0 and right 2; existing members keep
    /// their role and right.
    /// </summary>
    protected void btnAddAll_Click(object sender, EventArgs e)
    {

        foreach (DataRow dbRow in m_MemberTbl.Rows)
        {
            bool isMember = (bool)dbRow["IsMember"];
            if (!isMember)
            {
                dbRow["IsMember"] = true;
                dbRow["MemberRole"] = 0;
                dbRow["MemberRight"] = 2;
            }
        }
        BindUsersTree(m_MemberTbl);
        BindMemberGrid(m_MemberTbl);
    }
    /// <summary>
    /// Reads the checkboxes of the grid rows as posted, so only members visible in the grid can be
    /// removed. Removed rows go back to role 0 and right 2.
    /// </summary>
    protected void btnRemove_Click(object sender, EventArgs e)
    {

        foreach (GridViewRow grdRow in gdvMembers.Rows)
        {
            if (((CheckBox)grdRow.FindControl("chkMember")).Checked)
            {
                string userKey = ((HiddenField)grdRow.FindControl("hdfUserKey")).Value;
                DataRow dbRow = m_MemberTbl.Rows.Find(userKey);
                if (dbRow != null)
                {
                    dbRow["IsMember"] = false;
                    dbRow["MemberRole"] = 0;
                    dbRow["MemberRight"] = 2;
                }
            }
        }
        BindUsersTree(m_MemberTbl);
        BindMemberGrid(m_MemberTbl);
    }

    /// <summary>
    /// Every member becomes a non-member with role 0 and right 2.
    /// </summary>
    protected void btnRemoveAll_Click(object sender, EventArgs e)
    {

        foreach (DataRow dbRow in m_MemberTbl.Rows)
        {
            bool isMember = (bool)dbRow["IsMember"];
            if (isMember)
            {
                dbRow["IsMember"] = false;
                dbRow["MemberRole"] = 0;
                dbRow["MemberRight"] = 2;
            }
        }
        BindUsersTree(m_MemberTbl);
        BindMemberGrid(m_MemberTbl);
    }
    /// <summary>
    /// Shows the team/group picker (root view index 1) and records "Add" in a hidden field, which
    /// btnListOK_Click and SetSectionSubTitle read on later postbacks.
    /// </summary>
    protected void btnAddFrom_Click(object sender, EventArgs e)
    {
        this.ucGroupTeamList.ClearAll();
        this.mtvRoot.ActiveViewIndex = 1;
        this.hdfOprCommand.Value = "Add";
        SetSectionSubTitle();
    }

    protected void btnRemoveFrom_Click(object sender, EventArgs e)
    {
        this.ucGroupTeamList.ClearAll();
        this.mtvRoot.ActiveViewIndex = 1;
        this.hdfOprCommand.Value = "Remove";
        SetSectionSubTitle();
    }

    /// <summary>
    /// Builds the union of the members of the selected teams and groups, keyed by user key. Writing
    /// through the indexer overwrites a key seen twice where Add would throw, so a user in several
    /// selections appears once.
    /// </summary>
    private Hashtable GetUsersFromSelectedTeamsAndGroups(StringCollection selGroups, StringCollection selTeams)
    {        
        Hashtable ht = new Hashtable();
       
        //First, retrive the users from the team        
        TeamAccess tAccess = CreateTeamAccess();
        foreach (string sKey in selTeams)
        {
            TeamMemberList tmList = tAccess.GetTeamMemberList(sKey);
            foreach (TeamMember tm in tmList)
            {
                ht[tm.User] = tm.User;
            }       
        }
      
        //Then, get the users from Group
        GroupAccess gAccess = CreateGroupAccess();
        foreach (string sKey in selGroups)
        {
            GroupMemberList gmList = gAccess.GetGroupMemberList(sKey);
            foreach (GroupMember gm in gmList)
            {
                ht[gm.User] = gm.User;
            }
        }
        return ht;
    }

    /// <summary>
    /// Applies the picker selection to the member table, returns to the team info view and
    /// refreshes the subtitle.
    /// </summary>
    protected void btnListOK_Click(object sender, EventArgs e)
    {
        this.ucGroupTeamList.GetSelectedGroupsAndTeams(out StringCollection selGroups, out StringCollection selTeams);
        Hashtable ht = GetUsersFromSelectedTeamsAndGroups(selGroups, selTeams);
        
        //Then set it's status
        foreach (string sKey in ht.Keys)
        {
            DataRow dbRow = m_MemberTbl.Rows.Find(sKey);
            if (dbRow != null)
            {
                // Adding only sets IsMember, so the role and right already in the row stay; users
                // never added before keep the 0/0 from loading, and users removed earlier in this
                // page keep the 0/2 from removal.
                if (hdfOprCommand.Value.ToUpper() == ("Add").ToUpper())
                {
                    dbRow["IsMember"] = true;
                }
                else
                {
                    // Removing resets role and right to 0 and 2, the same values the other remove
                    // handlers use.
                    dbRow["IsMember"] = false;
                    dbRow["MemberRole"] = 0;
                    dbRow["MemberRight"] = 2;
                }
            }
        }

        BindUsersTree(m_MemberTbl);
        BindMemberGrid(m_MemberTbl);
        mtvRoot.SetActiveView(this.vueTeamInfo);
        SetSectionSubTitle();
    }
    
    /// <summary>
    /// Leaves the member table untouched and returns to the team info view.
    /// </summary>
    protected void btnListCancel_Click(object sender, EventArgs e)
    {
        this.mtvRoot.SetActiveView(this.vueTeamInfo);
        SetSectionSubTitle();
    }


    /*****************Entire Page Event handler ********/
    /// <summary>
    /// Save the team
    /// <para name="NOTE">Though the team member control update the user status
    /// immediately, it is not been updated in database, yet</para>
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnSave_Click(object sender, EventArgs e)
    {
        // Rejects saving in read-only state, and also in Modify when the user no longer holds the
        // UserModify right.
        if (m_State == PageState.ShowOnly
            || (m_State == PageState.Modify && !m_LoginUser.Rights.UserModify.Value))
        {
            return;
        }

        // An empty name switches back to the General tab and marks the required-field validator
        // invalid, so its message shows on that tab.
        if (string.IsNullOrEmpty(this.txtTeamName.Text))
        {
            this.pgtTabs.SetActiveTab(0);
            this.mtvTeamInfo.SetActiveView(vueGeneral);
            this.rfvTeamName.IsValid = false;
            return;
        }
        
        
        bool isSucceeded = true;


        TeamAccess teamAccess = CreateTeamAccess();
        Team team;
        if (m_State == PageState.Add)
        {
            // SelectedValue "0" creates a SalesTeam; any other value creates a MarketingTeam.
            if (Convert.ToInt16(ddlTeamType.SelectedValue) == 0)
                team = new SalesTeam();
            else
                team = new MarketingTeam();
            team.Name.Value = txtTeamName.Text;

            try
            {
                teamAccess.Insert(team);
            }
            catch (Exception ex)
            {
                this.lblErrMsg.Text = ex.Message;
                isSucceeded = false;
            }
        }
        else
        {
            // The existing team is read again by the key in the hidden field; if it is gone, an
            // error message is shown and the member step is skipped.
            team = teamAccess.GetTeam(hdfTeamKey.Value);
            if (team != null)
            {
                team.Name.Value = txtTeamName.Text;
                try
                {
                    teamAccess.Update(team);
                }
                catch (Exception ex)
                {
                    this.lblErrMsg.Text = ex.Message;
                    isSucceeded = false;
                }
            }
            else
            {
                this.lblErrMsg.Text = m_StrResMgr.GetString(-1, "GEN_TEAM_NOT_EXIST");
                isSucceeded = false;
            }
        }

        /**********Deal with Team Members  ************/
        if (isSucceeded)
        {
            // Uses the hidden-field key, which is empty in Add state, so the stored member list is
            // read for an empty key even though a team was just inserted.
            TeamMemberList tmList = teamAccess.GetTeamMemberList(hdfTeamKey.Value);

            TeamMemberList listModify = new TeamMemberList();
            TeamMemberList listRemove = new TeamMemberList();
            TeamMemberList listInsert = new TeamMemberList();
            //remove those not included in gdvMEmbers grid view but are in em tmList,
            //then update remaining

            foreach (TeamMember tm in tmList)
            {
                // For each stored member, a grid row with the same user key means it stays; it
                // goes to listInsert only if its right or role index changed. Stored members with
                // no grid row go to listModify.
                bool noActionRequired = false;
                foreach (GridViewRow row in gdvMembers.Rows)
                {
                    if (((HiddenField)row.FindControl("hdfUserKey")).Value == tm.User)
                    {
                        //if no changes has been made, don't update, either
                        if (tm.MemberRight != (TeamMemberRights)(((DropDownList)row.FindControl("ddlMemberRight")).SelectedIndex)
                            || tm.MemberRole != (TeamMemberRoles)(((DropDownList)row.FindControl("ddlMemberRole")).SelectedIndex))
                        {
                            tm.MemberRight = (TeamMemberRights)(((DropDownList)row.FindControl("ddlMemberRight")).SelectedIndex);
                            tm.MemberRole = (TeamMemberRoles)(((DropDownList)row.FindControl("ddlMemberRole")).SelectedIndex);
                            listInsert.Add(tm);
                            System.Diagnostics.Debug.WriteLine(tm.UserName + " (" + tm.MemberRole.ToString() + ", " + tm.MemberRight.ToString() + ")");
                        }
                        noActionRequired = true;
                        break;
                    }
                }
                // For example, stored A(0,2) and B against grid rows A(0,1) and C: A goes to
                // listInsert, and B goes to listModify.
                if (!noActionRequired)
                    listModify.Add(tm);
            }

            // Grid rows whose user key is not in the stored list become new TeamMember objects for
            // this team and go to listRemove, with role, right and name read from the row; in the
            // example above, C goes here.
            foreach (GridViewRow row in gdvMembers.Rows)
            {
                bool isNewlyAdded = false;
                foreach (TeamMember tm in tmList)
                {
                    if (((HiddenField)row.FindControl("hdfUserKey")).Value == tm.User)
                    {
                        isNewlyAdded = true;
                        break;
                    }
                }
                if (!isNewlyAdded)
                {
                    TeamMember tm = new TeamMember(team.Key, ((HiddenField)row.FindControl("hdfUserKey")).Value);
                    tm.MemberRight = (TeamMemberRights)(((DropDownList)row.FindControl("ddlMemberRight")).SelectedIndex);
                    tm.MemberRole = (TeamMemberRoles)(((DropDownList)row.FindControl("ddlMemberRole")).SelectedIndex);
                    tm.UserName = ((Label)row.FindControl("lblMemberName")).Text;
                    listRemove.Add(tm);
                }
            }
            try
            {
                // listRemove entries are added, listModify entries removed and listInsert entries
                // updated, in that order. An exception stops the remaining calls, shows its
                // message, and keeps the user on the page.
                foreach (TeamMember tm in listRemove)
                {
                    teamAccess.AddTeamMember(tm);
                }
                foreach (TeamMember tm in listModify)
                {
                    teamAccess.RemoveTeamMember(tm);
                }
                foreach (TeamMember tm in listInsert)
                {
                    teamAccess.UpdateTeamMember(tm);
                }
            }
            catch (Exception ex)
            {
                this.lblErrMsg.Text = ex.Message;
                isSucceeded = false;
            }

        }

        // Only a fully successful save drops the Session member table before redirecting; on
        // failure the table stays so the edits can be retried.
        if (isSucceeded)
        {
            Session.Remove((string)ViewState["MemberTblKey"]);
            Response.Redirect("Teams.aspx?CID=team");
        }
    }

    /// <summary>
    /// Discards the pending membership edits by removing the Session table, then returns to the
    /// team list without saving.
    /// </summary>
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        Session.Remove((string)ViewState["MemberTblKey"]);
        Response.Redirect("Teams.aspx?CID=team");
    }

}
