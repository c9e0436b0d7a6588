/*
 * Runs the ASP.NET admin page that creates, views or edits a security group: its name and ID, its
 * access rights, its member list, and the rights of single members. On first load Page_Load picks
 * Create, Modify or View from the Key query value and the logged-in user's UserModify right. It
 * reads all users into a DataTable cached in Session and fills both tabs; on postbacks it restores
 * the mode from ViewState and the table from Session. Membership edits reach the database only on
 * save. Until then each Add/Remove handler rebuilds a fresh member table from the cached users,
 * marks IsMember from grid keys, and rebinds the member grid (IsMember=true) and the
 * available-user tree (IsMember=false). btnGroupSave_Click then writes the group, its rights and
 * the difference between grid members and stored members, and resets members' public/private entry
 * privileges where they conflict with the group.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using RenvaZa;
using Valraria.Data;
using Valraria.Web.UI;

/// <summary>
/// Needs session state because the logged-in user, the string resource manager and the cached user
/// table are all read from Session.
/// </summary>
public class Content_SecurityGroupDetails : MaxAdminContentPage, System.Web.SessionState.IRequiresSessionState
{
    protected ScriptManager ScriptManager1;
    protected System.Web.UI.WebControls.Image SectionImage;
    protected Label SectionTitle;
    protected Label SectionSubTitle;
    protected Controls_PageTabs pgtGroupTabs;
    protected Label Label2;
    protected ImageLinkButton btnGrpInfoSave;
    protected ImageLinkButton btnGrpInfoCancel;
    protected Label lblTitleGroupAndId;
    protected HiddenField hdfGroupKey;
    protected Label lblName;
    protected TextBox txtName;
    protected RequiredFieldValidator rfvName;
    protected Label lblID;
    protected TextBox txtID;
    protected RequiredFieldValidator rfvID;
    protected RegularExpressionValidator revID;
    protected Label lblTitleRights;
    protected Controls_AccessRightsCtrl ucGroupRights;
    protected ValidationSummary vdsGroupMsg;
    protected CustomValidator vcmGeneral;
    protected Panel panViewGroupInfo;
    protected View vueGroupInfo;
    protected Label Label1;
    protected ImageLinkButton btnGrpMemSave;
    protected ImageLinkButton btnGrpMemCancel;
    protected Label lblAvailableUsers;
    protected Label lblMembers;
    protected Controls_UserTreeCtrl ucUserTree;
    protected Panel panUserTree;
    protected Button btnMemAdd;
    protected Button btnMemAddAll;
    protected Button btnMemRemove;
    protected Button btnMemRemoveAll;
    protected Button btnMemAddFrom;
    protected Button btnMemRemoveFrom;
    protected GridView gdvGroupMembers;
    protected Panel panMembers;
    protected Panel panViewGroupMember;
    protected View vueGroupMember;
    protected MultiView mtvGroup;
    protected View vueGroup;
    protected Label Label4;
    protected ImageLinkButton btnUserRightModifySave;
    protected ImageLinkButton btnUserRightCancel;
    protected Label lblTitleRightUser;
    protected Label lblUserNameOfRights;
    protected HiddenField hdfUserKeyOfRights;
    protected Controls_AccessRightsCtrl ucUserRights;
    protected ValidationSummary vsmUserRights;
    protected CustomValidator vcmUserRights;
    protected View vueUsrRights;
    protected Label Label3;
    protected ImageLinkButton btnListOK;
    protected ImageLinkButton btnListCancel;
    protected HiddenField hdfOprCommand;
    protected Controls_GroupTeamListCtrl ucGroupTeamList;
    protected Panel panGroupTeamList;
    protected View vueTeamAndGroupList;
    protected Label lblDelMainTitle;
    protected Label lblMessage;
    protected Button btnMsgOK;
    protected View vueMessage;
    protected MultiView mtvRoot;
    protected UpdatePanel GroupList;

    /// <summary>
    /// Page mode set on first load and carried through ViewState["PageState"]; InitTab_General,
    /// InitTab_Member, SetSectionSubTitle and btnGroupSave_Click all branch on it.
    /// </summary>
    private PageState m_State;

    /// <summary>
    /// All user rows read on first load; kept in Session, not ViewState, and reloaded on each
    /// postback, so every membership rebuild starts from this same list.
    /// </summary>
    private DataTable m_UsersTbl;

    /// <summary>
    /// Result of CheckGroupUserPrivConflict; btnGroupSave_Click maps each non-zero value to a
    /// message and a fixed pair of public/private privilege values for the new member.
    /// </summary>
    private enum ConflictCode
    {
        NoConflict = 0,
        PublicAllowanceConflict,
        PrivateAllowanceConflict
    }

    /// <summary>
    /// Both are read from Session at the start of every Page_Load, before any event handler runs,
    /// and every handler relies on them.
    /// </summary>
    private User m_LoginUser;
    private StrResourceMgr m_StrResMgr;

    /// <summary>
    /// Called only on first load, so the texts set here rely on control view state across
    /// postbacks; btnUserRightModifySave's text is later switched between Modify and Save by
    /// SetPageState_UserRights.
    /// </summary>
    private void SetInterfaceStrings()
    {
        SectionTitle.Text = m_StrResMgr.GetString(-1, "GEN_SECUREGROUP_SG");
        btnGrpInfoSave.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        btnGrpInfoCancel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        lblTitleGroupAndId.Text = m_StrResMgr.GetString(-1, "GEN_SECUREGROUP_GRP_NAME_ID");
        lblName.Text = m_StrResMgr.GetString(-1, "GEN_SECUREGROUP_NAME");
        lblID.Text = m_StrResMgr.GetString(-1, "GEN_SECUREGROUP_ID");
        lblTitleRights.Text = m_StrResMgr.GetString(-1, "GEN_SECUREGROUP_ACCESS_SETTINGS");
        btnGrpMemSave.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        btnGrpMemCancel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        lblAvailableUsers.Text = m_StrResMgr.GetString(-1, "GEN_SECUREGROUP_AVAILABLE_USER");
        lblMembers.Text = m_StrResMgr.GetString(-1, "GEN_SECUREGROUP_MEMBER");
        btnMemAdd.Text = m_StrResMgr.GetString(-1, "GEN_Add") + " >";
        btnMemAddAll.Text = m_StrResMgr.GetString(-1, "GEN_BTN_ADD_ALL") + " >>";
        btnMemRemove.Text = "< " + m_StrResMgr.GetString(-1, "GEN_BTN_REMOVE");
        btnMemRemoveAll.Text = "<< " + m_StrResMgr.GetString(-1, "GEN_BTN_REMOVE_ALL");
        btnMemAddFrom.Text = m_StrResMgr.GetString(-1, "GEN_BTN_ADD_FROM");
        btnMemRemoveFrom.Text = m_StrResMgr.GetString(-1, "GEN_BTN_REMOVE_FROM");
        btnUserRightModifySave.Text = m_StrResMgr.GetString(-1, "GEN_BTN_MODIFY");
        btnUserRightCancel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        lblTitleRightUser.Text = m_StrResMgr.GetString(-1, "GEN_SECUREGROUP_ACCESS_SETTING_FOR");
        // The chained assignment gives the message OK button and the list OK button the same text.
        btnMsgOK.Text = btnListOK.Text = m_StrResMgr.GetString(-1, "GEN_BTN_OK");
        btnListCancel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Loaded before the postback branch so event handlers, which run after Page_Load, always
        // find them set.
        m_LoginUser = (User)Session["loggedInUser"];
        m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

        ((LeftPanelMenu)Master).SetTitle(m_StrResMgr.GetString(-1, "GEN_SECTION_TITLE_SECGRP"));

        // Full setup runs once per visit; later postbacks only restore m_State and m_UsersTbl and
        // leave control contents to view state.
        if (!IsPostBack)
        {
            SetInterfaceStrings();

            // set the max length for the text boxes
            Group groupTemp = new Group();
            // A blank Group is made only to read the length limits of the name and ID fields.
            txtName.MaxLength = groupTemp.Name.MaximumCharacters;
            txtID.MaxLength = groupTemp.Id.MaximumCharacters;

            // init the tabs
            InitPageTabs();

            GroupAccess groupAccess = CreateGroupAccess();
            Group viewingGroup = null;
            // The Key decides the mode. A key for a Group object that resolves to a stored group
            // gives Modify or View. Anything else (no key, a key for another object type, or no
            // such group) gives Create with an empty hidden key.
            String sGroupKey = Request.QueryString["Key"];
            MxKey key = new MxKey(sGroupKey);
            if (key.IsForObject("Group"))
            {
                viewingGroup = groupAccess.GetGroup(sGroupKey);
                if (viewingGroup != null)
                {
                    hdfGroupKey.Value = sGroupKey;
                    // Modify versus View depends only on the logged-in user's general UserModify
                    // right, not on any right tied to this group.
                    if (m_LoginUser.Rights.UserModify.Value)
                        m_State = PageState.Modify;
                    else
                        m_State = PageState.View;
                }
                else
                {
                    m_State = PageState.Create;
                    hdfGroupKey.Value = "";
                }
            }
            else
            {
                hdfGroupKey.Value = "";
                m_State = PageState.Create;
            }

            ColumnSetupAccess ColumnSetup = CreateColumnSetupAccess();
            // Read once per page visit and cached under a page-specific Session name; all
            // membership handlers rebuild from this copy, so users added elsewhere during the
            // visit do not show.
            m_UsersTbl = ColumnSetup.ReadUserView("", "", 0, "");
            // Runs before caching, so the cached rows already carry a filled display name for the
            // tree and grid.
            UpdateEmptyDisplayNameForUserView(m_UsersTbl);

            Session["Content_SecurityGroupDetails_UserListTable"] = m_UsersTbl;
            ViewState["PageState"] = m_State;

            // Both tab init methods read m_State, so they must run after it has been chosen above.
            InitTab_General();
            InitTab_Member();

            if (viewingGroup != null)
            {
                RightList group_permission_rights = groupAccess.GetGroupPermissionRights(hdfGroupKey.Value);
                RightList group_privilege_rights = groupAccess.GetGroupPrivilegeRights(hdfGroupKey.Value);
                RightList user_role_rights = groupAccess.GetGroupUserRoleRights(hdfGroupKey.Value);
                RightList printing_rights = groupAccess.GetGroupPrintingRights(hdfGroupKey.Value);

                SetPageData_General(viewingGroup, group_permission_rights, group_privilege_rights, user_role_rights, printing_rights);
                // save the old values
                foreach (SecurityPrivilege priv in group_privilege_rights)
                {
                    if (priv.RightCode == RightCodePrivileges.AllowPrivateEntries)
                        ViewState["__OldAllowPrivateEntriesVal"] = priv.Access;
                    if (priv.RightCode == RightCodePrivileges.AllowPublicEntries)
                        ViewState["__OldAllowPublicEntriesVal"] = priv.Access;
                }
            }
            else
                SetPageData_General(viewingGroup, null, null, null, null);

            // init the group members tab
            DataTable grpMemberTbl = InitGroupMembersTable(m_UsersTbl);
            GroupMemberList memberList = groupAccess.GetGroupMemberList(hdfGroupKey.Value);
            // SetGroupMembers ignores a null list, which leaves every user unmarked, as when no
            // group is loaded.
            SetGroupMembers(grpMemberTbl, memberList);
            // Tree and grid are bound from the same table with opposite IsMember filters, so each
            // user appears in exactly one of them.
            BindUsersTree(grpMemberTbl);
            BindMemberGrid(grpMemberTbl);

            // Preloads the team and group choices used by the Add From and Remove From list view.
            InitGroupAndTeamList();

            SetSectionSubTitle();
        }
        else
        {
            // The ViewState key is always written on first load, so this cast finds a value on
            // every postback.
            m_State = (PageState)ViewState["PageState"];
            m_UsersTbl = (DataTable)Session["Content_SecurityGroupDetails_UserListTable"];
        }
    }

    /// <summary>
    /// Builds the "mode - view" subtitle; every mode other than Create shows the modify caption.
    /// Root index 0 is the group tabs (inner index 0 general info, any other the members), 1 the
    /// user rights, 2 the team/group list, and any other index gives an empty view name.
    /// </summary>
    private void SetSectionSubTitle()
    {
        String sPageState;
        String sViewName;

        if (m_State == PageState.Create)
        {
            sPageState = m_StrResMgr.GetString(-1, "GEN_SECUREGROUP_ADD_GRP");
        }
        else
        {
            sPageState = m_StrResMgr.GetString(-1, "GEN_SECUREGROUP_MODIFY_GRP");
        }

        if (mtvRoot.ActiveViewIndex == 0)
        {
            if (mtvGroup.ActiveViewIndex == 0)
                sViewName = m_StrResMgr.GetString(-1, "GEN_SECUREGROUP_GENERAL_INFO");
            else
                sViewName = m_StrResMgr.GetString(-1, "GEN_SECUREGROUP_GRP_MEMBER");
        }
        else if (mtvRoot.ActiveViewIndex == 1)
        {
            sViewName = m_StrResMgr.GetString(-1, "GEN_SECUREGROUP_USER_ACCESS_SETTINGS");
        }
        else if (mtvRoot.ActiveViewIndex == 2)
        {
            // Compared in upper case, so the "Add" written by btnMemAddFrom_Click matches; any
            // other value, including "Remove", takes the remove caption.
            if (hdfOprCommand.Value.ToUpper() == "ADD")
                sViewName = m_StrResMgr.GetString(-1, "GEN_SECUREGROUP_ADD_MEMBER_FROM");
            else
                sViewName = m_StrResMgr.GetString(-1, "GEN_SECUREGROUP_REMOVE_MEMBER_FROM");
        }
        else
        {
            sViewName = "";
        }

        SectionSubTitle.Text = sPageState + " - " + sViewName;
    }

    /// <summary>
    /// Example: a row whose DATA0002 is empty and whose DATA0001 holds a value gets that value
    /// copied into both DATA0002 and SORT0002; rows with a value in DATA0002 are untouched.
    /// </summary>
    private void UpdateEmptyDisplayNameForUserView(DataTable userTbl)
    {
        foreach (DataRow row in userTbl.Rows)
        {
            if (string.IsNullOrEmpty(row["DATA0002"].ToString()))
            {
                row["DATA0002"] = row["SORT0002"] = row["DATA0001"];
            }
        }
    }

    private void InitPageTabs()
    {
        // These tab Ids are matched case-insensitively in pgtGroupTabs_TabClicked, and "General"
        // is reused by SetActiveTab when a save fails.
        pgtGroupTabs.Tabs.Add("General", m_StrResMgr.GetString(-1, "GEN_TAB_GENERAL"));
        pgtGroupTabs.Tabs.Add("Members", m_StrResMgr.GetString(-1, "GEN_TEAM_Members"));
    }

    protected void pgtGroupTabs_TabClicked(object sender, Controls_PageTabs.Tab e)
    {
        // An Id matching neither case leaves the active view unchanged, but the subtitle is still
        // refreshed.
        switch (e.Id.ToUpper())
        {
            case "GENERAL":
                mtvGroup.SetActiveView(vueGroupInfo);
                break;
            case "MEMBERS":
                mtvGroup.SetActiveView(vueGroupMember);
                break;
        }

        SetSectionSubTitle();
    }

    #region Group Properties Page

    /// <summary>
    /// View mode disables the info panel, the save button and the rights control. Create and Modify
    /// enable them, and the ID box is editable only in Create because a Modify save writes only the
    /// name.
    /// </summary>
    private void InitTab_General()
    {
        if (this.m_State == PageState.View)
        {
            this.panViewGroupInfo.Enabled = this.btnGrpInfoSave.Enabled = false;
            this.ucGroupRights.PageState = PageState.View;
        }
        else
        {
            this.panViewGroupInfo.Enabled = this.btnGrpInfoSave.Enabled = true;
            if (this.m_State == PageState.Create) this.txtID.Enabled = true;
            else this.txtID.Enabled = false;
        }
    }

    /// <summary>
    /// Sets the hidden group key from the group, or clears it when group is null; in the null case
    /// the rights control is bound with the null lists it was given.
    /// </summary>
    private void SetPageData_General(Group group, RightList permissionList, RightList privilegeList,
                                     RightList userRoleList, RightList printingList)
    {
        if (group != null)
        {
            this.hdfGroupKey.Value = group.Key;
            this.txtName.Text = group.Name.Value;
            this.txtID.Text = group.Id.Value;

            this.ucGroupRights.BindData(permissionList, privilegeList, userRoleList, printingList);
        }
        else
        {
            this.hdfGroupKey.Value = "";
            this.txtName.Text = "";
            this.txtID.Text = "";

            this.ucGroupRights.BindData(permissionList, privilegeList, userRoleList, printingList);
        }
    }
    #endregion

    #region Group Member Management Page

    /// <summary>
    /// Same rule as the general tab: View mode disables the members panel, its save button and the
    /// user tree together.
    /// </summary>
    private void InitTab_Member()
    {
        if (this.m_State == PageState.View)
        {
            this.panViewGroupMember.Enabled = this.btnGrpMemSave.Enabled = this.ucUserTree.Enabled = false;
        }
        else
        {
            this.panViewGroupMember.Enabled = this.btnGrpMemSave.Enabled = this.ucUserTree.Enabled = true;
        }
    }

    protected void lnbMemberName_Click(object sender, EventArgs e)
    {
        String strSelMemberUserKey = null;
        String strMemberName = null;
        // Finds which grid row raised the click by comparing that row's link control reference
        // with sender; if no row matches, both values stay null.
        foreach (GridViewRow row in gdvGroupMembers.Rows)
        {
            if (row.FindControl("lnbMemberName") == sender)
            {
                strSelMemberUserKey = ((HiddenField)row.FindControl("hdfMemberUserKey")).Value;
                strMemberName = ((LinkButton)sender).Text;
                break;
            }
        }

        InitUserRightPage(strSelMemberUserKey, strMemberName);
        mtvRoot.SetActiveView(vueUsrRights);

        SetSectionSubTitle();
    }

    protected void ucUserTree_UserNodeClicked(object sender, TreeNodeEventArgs e)
    {
        // The tree node's Value carries the user key and its Text the name shown on the rights
        // screen.
        InitUserRightPage(e.Node.Value, e.Node.Text);
        mtvRoot.SetActiveView(vueUsrRights);

        SetSectionSubTitle();
    }

    /// <summary>
    /// Rebuilds membership from scratch: all current grid keys plus the users checked in the tree
    /// become members. Checked grid boxes are captured first and restored last because DataBind
    /// recreates the grid rows.
    /// </summary>
    protected void btnMemAdd_Click(object sender, EventArgs e)
    {
        StringCollection strlUserKeys = ucUserTree.GetCheckedUsers();
        StringCollection griditems;
        StringCollection checkedGridItems;
        GetMemberGridItems(out griditems, out checkedGridItems);
        DataTable grpMemberTbl = InitGroupMembersTable(m_UsersTbl);
        SetGroupMembers(grpMemberTbl, griditems);
        SetGroupMembers(grpMemberTbl, strlUserKeys);
        BindMemberGrid(grpMemberTbl);
        BindUsersTree(grpMemberTbl);
        RestoreMemberGridCheckedItems(checkedGridItems);
    }

    /// <summary>
    /// Marks every cached user a member; only the checked grid keys from the old grid are used, to
    /// restore those ticks.
    /// </summary>
    protected void btnMemAddAll_Click(object sender, EventArgs e)
    {
        StringCollection gridItems;
        StringCollection checkedGridItems;
        GetMemberGridItems(out gridItems, out checkedGridItems);

        DataTable grpMemberTbl = InitGroupMembersTable(m_UsersTbl);
        SetGroupMembers(grpMemberTbl, false);
        BindMemberGrid(grpMemberTbl);
        BindUsersTree(grpMemberTbl);

        RestoreMemberGridCheckedItems(checkedGridItems);
    }

    protected void btnMemRemove_Click(object sender, EventArgs e)
    {
        StringCollection gridItems;
        StringCollection checkedGridItems;
        GetMemberGridItems(out gridItems, out checkedGridItems);

        // Drops the checked keys from the full grid list, so the rebuilt table keeps only
        // unchecked members; no ticks are restored since those rows are gone.
        foreach (String key in checkedGridItems)
        {
            gridItems.Remove(key);
        }

        DataTable grpMemberTbl = InitGroupMembersTable(m_UsersTbl);
        SetGroupMembers(grpMemberTbl, gridItems);
        BindMemberGrid(grpMemberTbl);
        BindUsersTree(grpMemberTbl);
    }

    /// <summary>
    /// Needs no grid state: every cached user becomes a non-member and moves back to the tree.
    /// </summary>
    protected void btnMemRemoveAll_Click(object sender, EventArgs e)
    {
        DataTable grpMemberTbl = InitGroupMembersTable(m_UsersTbl);
        SetGroupMembers(grpMemberTbl, true);
        BindMemberGrid(grpMemberTbl);
        BindUsersTree(grpMemberTbl);
    }

    /// <summary>
    /// Switches to the team/group picker and stores the operation in a hidden field, which both
    /// btnListOK_Click and the subtitle read.
    /// </summary>
    protected void btnMemAddFrom_Click(object sender, EventArgs e)
    {
        ucGroupTeamList.ClearAll();
        mtvRoot.SetActiveView(vueTeamAndGroupList);
        hdfOprCommand.Value = "Add";
        SetSectionSubTitle();
    }

    protected void btnMemRemoveFrom_Click(object sender, EventArgs e)
    {
        ucGroupTeamList.ClearAll();
        mtvRoot.SetActiveView(vueTeamAndGroupList);
        hdfOprCommand.Value = "Remove";
        SetSectionSubTitle();
    }

    protected void gdvGroupMembers_OnSorting(object sender, GridViewSortEventArgs e)
    {
        StringCollection gridItems;
        StringCollection checkedGridItems;
        // The out values are taken in swapped order here: checkedGridItems receives every grid key
        // and gridItems receives only the ticked ones. Membership is therefore rebuilt from all
        // keys and ticks are restored from the ticked set.
        GetMemberGridItems(out checkedGridItems, out gridItems);

        DataTable grpMemberTbl = InitGroupMembersTable(m_UsersTbl);
        SetGroupMembers(grpMemberTbl, checkedGridItems);

        // Relies on BindMemberGrid having stored both keys on first load. A new column keeps the
        // current direction; the same column toggles it. Example: DisplayName ASC, click
        // DisplayName gives DESC, then click Department gives Department DESC.
        if (this.ViewState["SortField"].ToString() != e.SortExpression)
            this.ViewState["SortField"] = e.SortExpression;
        else
        {
            if (this.ViewState["SortDirection"].ToString() == "ASC")
                this.ViewState["SortDirection"] = "DESC";
            else
                this.ViewState["SortDirection"] = "ASC";
        }

        BindMemberGrid(grpMemberTbl);
        RestoreMemberGridCheckedItems(gridItems);
    }

    /// <summary>
    /// UserKey is the primary key, which is what lets Rows.Find in the SetGroupMembers overloads
    /// look users up by key.
    /// </summary>
    private DataTable CreateGroupMembersTable()
    {
        DataTable memberTbl = new DataTable();
        memberTbl.Columns.Add("UserKey", typeof(String));
        memberTbl.Columns.Add("DisplayName", typeof(String));
        memberTbl.Columns.Add("Department", typeof(String));
        memberTbl.Columns.Add("IsMember", typeof(Boolean));
        memberTbl.PrimaryKey = new DataColumn[] { memberTbl.Columns["UserKey"] };

        return memberTbl;
    }

    /// <summary>
    /// Makes one row per cached user, all starting as non-members; display name and department are
    /// HTML-encoded here, before either control binds them.
    /// </summary>
    private DataTable InitGroupMembersTable(DataTable usersTbl)
    {
        DataTable grpMemberTbl = CreateGroupMembersTable();

        foreach (DataRow row in usersTbl.Rows)
        {
            DataRow newRow = grpMemberTbl.NewRow();
            newRow["UserKey"] = row["Key"];
            newRow["DisplayName"] = Server.HtmlEncode(row["DATA0002"].ToString());
            newRow["Department"] = Server.HtmlEncode(row["DATA0005"].ToString());
            newRow["IsMember"] = false;
            grpMemberTbl.Rows.Add(newRow);
        }

        return grpMemberTbl;
    }

    /// <summary>
    /// Stored members whose key is not among the cached users are skipped without error.
    /// </summary>
    private void SetGroupMembers(DataTable grpMemberTbl, GroupMemberList memberList)
    {
        if (memberList == null) return;
        foreach (GroupMember groupMem in memberList)
        {
            DataRow foundRow = grpMemberTbl.Rows.Find(groupMem.User);
            if (foundRow != null)
            {
                foundRow["IsMember"] = true;
            }
        }
    }

    private void SetGroupMembers(DataTable grpMemberTbl, StringCollection memberUserKeys)
    {
        SetGroupMembers(grpMemberTbl, memberUserKeys, false);
    }

    /// <summary>
    /// remove=true writes IsMember false, otherwise true; unknown keys are ignored, and a duplicate
    /// key just writes the same value again.
    /// </summary>
    private void SetGroupMembers(DataTable grpMemberTbl, StringCollection memberUserKeys, bool remove)
    {
        foreach (String key in memberUserKeys)
        {
            DataRow foundRow = grpMemberTbl.Rows.Find(key);
            if (foundRow != null)
            {
                if (remove)
                    foundRow["IsMember"] = false;
                else
                    foundRow["IsMember"] = true;
            }
        }
    }

    /// <summary>
    /// removeAll=true clears IsMember on every row; false marks every row a member.
    /// </summary>
    private void SetGroupMembers(DataTable grpMemberTbl, bool removeAll)
    {
        foreach (DataRow row in grpMemberTbl.Rows)
        {
            if (removeAll)
                row["IsMember"] = false;
            else
                row["IsMember"] = true;
        }
    }

    /// <summary>
    /// Only non-members go to the tree, sorted by Department ascending, then DisplayName.
    /// </summary>
    private void BindUsersTree(DataTable grpMemberTbl)
    {
        DataView userView = new DataView(grpMemberTbl);
        userView.RowFilter = "IsMember=false";
        userView.Sort = "Department ASC, DisplayName";

        ucUserTree.BindData(userView);
    }

    /// <summary>
    /// Defaults the sort to DisplayName ASC the first time; after that it uses the ViewState values
    /// that gdvGroupMembers_OnSorting changes. Example: SortField Department and SortDirection DESC
    /// give Sort "Department DESC".
    /// </summary>
    private void BindMemberGrid(DataTable grpMemberTbl)
    {
        DataView memberView = new DataView(grpMemberTbl);

        if (this.ViewState["SortField"] == null)
            this.ViewState["SortField"] = "DisplayName";

        if (this.ViewState["SortDirection"] == null)
            this.ViewState["SortDirection"] = "ASC";

        memberView.RowFilter = "IsMember=true";
        memberView.Sort = this.ViewState["SortField"] + " " + this.ViewState["SortDirection"];

        gdvGroupMembers.DataSource = memberView;
        gdvGroupMembers.DataBind();
    }

    /// <summary>
    /// Reads the posted grid rows: userKeys gets every row's hidden user key, and checkedKeys only
    /// the keys of rows whose chkGrpMember box is ticked, so both reflect the last bound member
    /// list.
    /// </summary>
    private void GetMemberGridItems(out StringCollection userKeys, out StringCollection checkedKeys)
    {
        checkedKeys = new StringCollection();
        userKeys = new StringCollection();

        foreach (GridViewRow row in gdvGroupMembers.Rows)
        {
            if (((CheckBox)row.FindControl("chkGrpMember")).Checked)
                checkedKeys.Add(((HiddenField)row.FindControl("hdfMemberUserKey")).Value);

            userKeys.Add(((HiddenField)row.FindControl("hdfMemberUserKey")).Value);
        }
    }

    /// <summary>
    /// Re-ticks each row whose key is in the list; keys that no longer have a row are ignored.
    /// </summary>
    private void RestoreMemberGridCheckedItems(StringCollection checkedUserKeys)
    {
        foreach (GridViewRow row in gdvGroupMembers.Rows)
        {
            String strRowUserKey = ((HiddenField)row.FindControl("hdfMemberUserKey")).Value;
            foreach (String checkedUserKey in checkedUserKeys)
            {
                if (strRowUserKey == checkedUserKey)
                {
                    ((CheckBox)row.FindControl("chkGrpMember")).Checked = true;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Starts from the current grid members, gathers the distinct user keys of every selected group
    /// and team, then adds or removes them all according to hdfOprCommand before returning to the
    /// group view.
    /// </summary>
    protected void btnListOK_Click(object sender, EventArgs e)
    {
        StringCollection grpMemUserKeys, checkedKeys;
        GetMemberGridItems(out grpMemUserKeys, out checkedKeys);
        DataTable grpMemberTbl = InitGroupMembersTable(m_UsersTbl);
        SetGroupMembers(grpMemberTbl, grpMemUserKeys);

        // get the selected groups and teams from selection page
        StringCollection selectedGroupKeys = null;
        StringCollection selectedTeamKeys = null;
        ucGroupTeamList.GetSelectedGroupsAndTeams(out selectedGroupKeys, out selectedTeamKeys);

        // The Contains check keeps each user once, even when they belong to several selected
        // groups or teams.
        StringCollection strlTmpUserKeys = new StringCollection();
        GroupAccess ga = CreateGroupAccess();
        foreach (String siKey in selectedGroupKeys)
        {
            IEnumerator groupMemberEnum = ga.GetGroupMemberList(siKey).GetEnumerator();
            while (groupMemberEnum.MoveNext())
            {
                GroupMember member = (GroupMember)groupMemberEnum.Current;
                if (!(strlTmpUserKeys.Contains(member.User)))
                    strlTmpUserKeys.Add(member.User);
            }
        }

        TeamAccess ta = CreateTeamAccess();
        foreach (String siKey in selectedTeamKeys)
        {
            IEnumerator teamMemberEnum = ta.GetTeamMemberList(siKey).GetEnumerator();
            while (teamMemberEnum.MoveNext())
            {
                TeamMember member = (TeamMember)teamMemberEnum.Current;
                if (!(strlTmpUserKeys.Contains(member.User)))
                    strlTmpUserKeys.Add(member.User);
            }
        }

        // Compared case-insensitively; any value other than "Add" removes the collected users.
        if (hdfOprCommand.Value.ToUpper() == "Add".ToUpper())
        {
            SetGroupMembers(grpMemberTbl, strlTmpUserKeys);
        }
        else
        {
            SetGroupMembers(grpMemberTbl, strlTmpUserKeys, true);
        }

        BindUsersTree(grpMemberTbl);
        BindMemberGrid(grpMemberTbl);
        mtvRoot.SetActiveView(vueGroup);
        SetSectionSubTitle();
    }

    protected void btnListCancel_Click(object sender, EventArgs e)
    {
        // Leaves membership exactly as the grid had it before the picker opened.
        mtvRoot.SetActiveView(vueGroup);
        SetSectionSubTitle();
    }

    private void InitGroupAndTeamList()
    {
        // Teams come from the full team list; groups come from GetSystemGroupList.
        TeamAccess teamAccess = CreateTeamAccess();
        GroupAccess groupAccess = CreateGroupAccess();
        ucGroupTeamList.Teams = teamAccess.ReadList();
        ucGroupTeamList.Groups = groupAccess.GetSystemGroupList();
    }

    #endregion
    #region User Rights Modification Page

    /// <summary>
    /// One button toggles. In View it switches the rights control to Modify, rebinds it with the
    /// user's four right lists and relabels itself Save. In Modify it saves the control's rights
    /// and returns to View.
    /// </summary>
    protected void btnUserRightModifySave_Click(object sender, EventArgs e)
    {
        if (ucUserRights.PageState == PageState.View)
        {
            SetPageState_UserRights(PageState.Modify);
            UserAccess userAccess = CreateUserAccess();
            RightList permissionList = userAccess.GetUserPermissionRights(hdfUserKeyOfRights.Value);
            RightList privilegeList = userAccess.GetUserPrivilegeRights(hdfUserKeyOfRights.Value);
            RightList userRoleList = userAccess.GetUserUserRoleRights(hdfUserKeyOfRights.Value);
            RightList printingList = userAccess.GetUserPrintingRights(hdfUserKeyOfRights.Value);

            ucUserRights.BindData(permissionList, privilegeList, userRoleList, printingList);
            SetSectionSubTitle();
        }
        else
        {
            // The control returns to View before the update, so if the update throws it stays in
            // View while the validator shows the message.
            SetPageState_UserRights(PageState.View);
            UserAccess userAccess = CreateUserAccess();
            RightList securityRightList = ucUserRights.GetSecurityRightList();

            try
            {
                userAccess.UpdateUserRights(hdfUserKeyOfRights.Value, securityRightList);
                // get the updated user object
                User user = userAccess.GetUser(hdfUserKeyOfRights.Value);
                if (user != null)
                {
                    RightList user_rights = user.Rights.ToCompoundRightList();
                    ucUserRights.BindData(user_rights);
                }

                // check and see if the user rights are logged in user's right
                // if yes, update the session
                if (user.Key == ((User)Session["loggedInUser"]).Key)
                    Session["loggedInUser"] = user;

                // Refreshes the subtitle only after a successful save; the catch below skips it.
                SetSectionSubTitle();
            }
            catch (Exception ex)
            {
                // Failures show through the custom validator, which marks the page invalid with
                // the exception text.
                vcmUserRights.IsValid = false;
                vcmUserRights.ErrorMessage = ex.Message;
            }
        }
    }

    /// <summary>
    /// In Modify mode Cancel drops edits by rebinding the stored rights and going back to View,
    /// staying on the rights screen; in View mode it returns to the group tabs.
    /// </summary>
    protected void btnUserRightCancel_Click(object sender, EventArgs e)
    {
        if (ucUserRights.PageState != PageState.View)
        {
            // need to restore the original rights in user rights control
            UserAccess userAccess = CreateUserAccess();
            User user = userAccess.GetUser(hdfUserKeyOfRights.Value);
            if (user != null)
            {
                RightList user_rights = user.Rights.ToCompoundRightList();
                ucUserRights.BindData(user_rights);
            }
            SetPageState_UserRights(PageState.View);
        }
        else
            mtvRoot.SetActiveView(vueGroup);
        
        SetSectionSubTitle();
    }

    /// <summary>
    /// Always opens in View mode. The hidden field keeps the key that the modify, save and cancel
    /// handlers reload from. If GetUser returns null, the rights control keeps whatever it last
    /// showed.
    /// </summary>
    private void InitUserRightPage(String userKey, String userName)
    {
        SetPageState_UserRights(PageState.View);
        hdfUserKeyOfRights.Value = userKey;
        lblUserNameOfRights.Text = userName;
        UserAccess userAccess = CreateUserAccess();
        User user = userAccess.GetUser(hdfUserKeyOfRights.Value);
        if (user != null)
        {
            RightList user_rights = user.Rights.ToCompoundRightList();
            ucUserRights.BindData(user_rights);
        }
    }

    /// <summary>
    /// Keeps the control's mode and the toggle button's caption in step: View shows Modify, any
    /// other mode shows Save.
    /// </summary>
    private void SetPageState_UserRights(PageState state)
    {
        ucUserRights.PageState = state;
        if (state == PageState.View)
        {
            btnUserRightModifySave.Text = m_StrResMgr.GetString(-1, "GEN_BTN_MODIFY");
        }
        else
        {
            btnUserRightModifySave.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        }
    }

    #endregion

    #region Save Button Handler

    /// <summary>
    /// Runs three stages in order, each only if all earlier ones succeeded: save the group record,
    /// save its rights, then sync members. bException starts true and is set false with a message
    /// on the first failure; later stages are then skipped and the error is shown on the General
    /// tab.
    /// </summary>
    protected void btnGroupSave_Click(object sender, EventArgs e)
    {
        GroupAccess groupAccess = CreateGroupAccess();
        Group group = null;
        String strException = "";
        bool bException = true;

        // update group Information
        if (m_State == PageState.Create)
        {
            // Create takes both the ID and the name from the text boxes; the later stages use
            // group.Key from this same object.
            group = new Group();
            group.Id.Value = txtID.Text;
            group.Name.Value = txtName.Text;

            try
            {
                groupAccess.Insert(group);
            }
            catch (Exception exp)
            {
                strException = exp.Message;
                bException = false;
            }
        }
        else
        {
            // Modify reloads the stored group and changes only its name; the ID box is disabled in
            // this mode.
            group = groupAccess.GetGroup(hdfGroupKey.Value);
            if (group == null)
            {
                bException = false;
                strException = m_StrResMgr.GetString(-1, "GEN_SECUREGROUP_INTERNAL_ERR");
            }
            else
            {
                group.Name.Value = txtName.Text;
                try
                {
                    groupAccess.Update(group);
                }
                catch (Exception exp)
                {
                    strException = exp.Message;
                    bException = false;
                }
            }
        }

        // a member whose privileges were adjusted, or a change of the group's
        // allow public / private entries setting, leads to the message view
        bool bUserPrivilegesFixed = false;
        bool bAllowEntriesChanged = false;

        bool bAllowPublicEntriesOff = false;
        bool bAllowPrivateEntriesOff = false;

        // update group rights if the previous group  updates are successful
        if (bException)
        {
            RightList securityRightList = ucGroupRights.GetSecurityRightList();
            // Both values stay 0 unless the rights control's privilege list holds the matching
            // allow-entries privilege.
            RightValues allowPrivateEntriesRightSet = 0;
            RightValues allowPublicEntriesRightSet = 0;
            foreach (SecurityPrivilege priv in ucGroupRights.GetSecurityPrivilegeList())
            {
                if (priv.RightCode == RightCodePrivileges.AllowPublicEntries)
                    allowPublicEntriesRightSet = priv.Access;
                if (priv.RightCode == RightCodePrivileges.AllowPrivateEntries)
                    allowPrivateEntriesRightSet = priv.Access;
            }

            try
            {
                if (m_State == PageState.Create)
                    groupAccess.CreateGroupRights(group.Key, securityRightList);
                else
                {
                    groupAccess.UpdateGroupRights(group.Key, securityRightList);
                    // check for ((rightIsModified == true) and (new value is off))
                    if (ViewState["__OldAllowPublicEntriesVal"] != null && ViewState["__OldAllowPrivateEntriesVal"] != null)
                    {
                        RightValues oldAllowPublicEntries_val = (RightValues)(ViewState["__OldAllowPublicEntriesVal"]);
                        RightValues oldAllowPrivateEntries_val = (RightValues)(ViewState["__OldAllowPrivateEntriesVal"]);

                        // && binds tighter than ||, so this reads as (public changed and now
                        // Default) or (private changed and now Default).
                        if (!(oldAllowPublicEntries_val == allowPublicEntriesRightSet) && (allowPublicEntriesRightSet == RightValues.Default) ||
                            !(oldAllowPrivateEntries_val == allowPrivateEntriesRightSet) && (allowPrivateEntriesRightSet == RightValues.Default))
                        {
                            bAllowEntriesChanged = true;
                            // When both settings were switched off in one save, only the public
                            // branch is recorded, so existing members get public Off and private
                            // On.
                            if (allowPublicEntriesRightSet == RightValues.Default)
                                bAllowPublicEntriesOff = true;
                            else if (allowPrivateEntriesRightSet == RightValues.Default)
                                bAllowPrivateEntriesOff = true;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                strException = exp.Message;
                bException = false;
            }
        }

        // update group members
        if (bException)
        {
            // Members are synced by difference: each grid key found in the stored list is removed
            // from that list and counts as existing, and keys not found are new. Whatever is left
            // in dbGroupMemberList afterwards was dropped from the grid and gets deleted below.
            GroupMemberList dbGroupMemberList = groupAccess.GetGroupMemberList(group.Key);
            if (dbGroupMemberList == null)
            {
                bException = false;
                strException = "Internal error.";
            }
            else
            {
                GroupMemberList gridGroupMemberList = new GroupMemberList();

                bool bAddedOrModified = false;
                foreach (GridViewRow row in gdvGroupMembers.Rows)
                {
                    String strUserKey = ((HiddenField)row.FindControl("hdfMemberUserKey")).Value;
                    // bInDBList ends true when the key was not found in the stored list, that is,
                    // when the user is a new member.
                    bool bInDBList = true;

                    // Remove(i) is followed at once by break, so the loop never reads an index
                    // shifted by the removal.
                    for (int i = 0; i < dbGroupMemberList.Count; i++)
                    {
                        GroupMember dbGrpMem = dbGroupMemberList[i];
                        if (dbGrpMem.User == strUserKey)
                        {
                            bInDBList = false;
                            dbGroupMemberList.Remove(i);
                            break;
                        }
                    }

                    if (bInDBList)
                    {
                        GroupMember newGrpMember = new GroupMember(group.Key, strUserKey);
                        gridGroupMemberList.Add(newGrpMember);
                        // check if the new member's privileges conflict with the group's privileges

                        ConflictCode code = CheckGroupUserPrivConflict(group.Key, strUserKey);
                        // A public conflict gives the new member public Grant and private Default;
                        // a private conflict gives the reverse.
                        if (code == ConflictCode.PublicAllowanceConflict)
                        {
                            bUserPrivilegesFixed = true;
                            lblMessage.Text = m_StrResMgr.GetString(-1, "MSG_SG_ADDUSER_PUBLICCONFLICT");
                            // Auto modify user privilege to modify the conflict
                            UpdatePrivilegeList(strUserKey, RightValues.Grant, RightValues.Default);
                        }
                        else if (code == ConflictCode.PrivateAllowanceConflict)
                        {
                            bUserPrivilegesFixed = true;
                            lblMessage.Text = m_StrResMgr.GetString(-1, "MSG_SG_ADDUSER_PRIVATECONFLICT");
                            // Auto modify user privilege to modify the conflict
                            UpdatePrivilegeList(strUserKey, RightValues.Default, RightValues.Grant);
                        }
                    }
                    // for existing members, adjust their privileges when the group's
                    // allow public / private entries setting has been switched off
                    else
                    {
                        // Existing members are changed only when this save moved an allow-entries
                        // setting to Default; public off gives them public Default and private
                        // Grant, private off gives public Grant and private Default.
                        if (bAllowEntriesChanged)
                        {
                            if (bAllowPublicEntriesOff)
                            {
                                lblMessage.Text = m_StrResMgr.GetString(-1, "MSG_SG_ALLOWPUBLIC_OFF");
                                // Auto modify user privilege to modify the conflict
                                UpdatePrivilegeList(strUserKey, RightValues.Default, RightValues.Grant);
                            }
                            else if (bAllowPrivateEntriesOff)
                            {
                                lblMessage.Text = m_StrResMgr.GetString(-1, "MSG_SG_ALLOWPRIVATE_OFF");
                                // Auto modify user privilege to modify the conflict
                                UpdatePrivilegeList(strUserKey, RightValues.Grant, RightValues.Default);
                            }
                        }
                    }

                    // added to check if the logged in user's rights are changed
                    // in that case session state must be changed
                    if (strUserKey == ((User)Session["loggedInUser"]).Key)
                        bAddedOrModified = true;
                }

                try
                {
                    // Deletions run before additions, and both run after the privilege updates
                    // above; an exception stops the loops partway and its message is reported.
                    foreach (GroupMember delMem in dbGroupMemberList)
                    {
                        groupAccess.RemoveGroupMember(delMem.Group, delMem.User);

                        // added to check if the logged in user's rights are changed
                        // in that case session state must be changed
                        if (delMem.User == ((User)Session["loggedInUser"]).Key)
                            bAddedOrModified = true;
                    }

                    foreach (GroupMember addMem in gridGroupMemberList)
                    {
                        groupAccess.AddGroupMember(addMem.Group, addMem.User);
                    }

                    // if the login user is added or modified then update the user session object
                    if (bAddedOrModified)
                    {
                        UserAccess userAccess = CreateUserAccess();
                        // Reloads the session user from LoginString so the logged-in user's rights
                        // match the new membership.
                        Session["loggedInUser"] = userAccess.GetLoggedInUser(LoginString);
                    }
                }
                catch (Exception exp)
                {
                    strException = exp.Message;
                    bException = false;
                }
            }
        }

        if (bException)
        {
            // The message view appears when a new member's privileges were reset, or when the
            // allow-entries change met a non-empty grid; otherwise the browser goes back to the
            // group list.
            if ((gdvGroupMembers.Rows.Count > 0 && bAllowEntriesChanged) || bUserPrivilegesFixed)
                mtvRoot.SetActiveView(vueMessage);
            else
                Response.Redirect("SecurityGroups.aspx?CID=secgrp");
        }
        else
        {
            // Errors from any of the three stages surface through vcmGeneral, and the page
            // switches to the General tab.
            vcmGeneral.ErrorMessage = strException;
            vcmGeneral.IsValid = false;

            pgtGroupTabs.SetActiveTab("General");
            mtvGroup.SetActiveView(vueGroupInfo);
        }
    }

    /// <summary>
    /// Reads the user's privilege list, overwrites only the allow public and allow private entries
    /// values, and writes the whole list back with the other privileges unchanged.
    /// </summary>
    private void UpdatePrivilegeList(String userKey, RightValues publicVal, RightValues privateVal)
    {
        UserAccess user_access = CreateUserAccess();
        RightList privilegeList = user_access.GetUserPrivilegeRights(userKey);
        foreach (SecurityPrivilege priv in privilegeList)
        {
            if (priv.RightCode == RightCodePrivileges.AllowPublicEntries)
                priv.Access = publicVal;
            if (priv.RightCode == RightCodePrivileges.AllowPrivateEntries)
                priv.Access = privateVal;
        }

        user_access.UpdateUserRights(userKey, privilegeList);
    }

    /// <summary>
    /// Compares a user's current allow-entries flags with the group's privileges, with crossed
    /// pairs. A user without public entries in a group whose private entries are Default is a
    /// public conflict. A user without private entries in a group whose public entries are Default
    /// is a private conflict. Example: user public false, group private Default gives
    /// PublicAllowanceConflict.
    /// </summary>
    private ConflictCode CheckGroupUserPrivConflict(String groupKey, String userKey)
    {
        User user = CreateUserAccess().GetUser(userKey);
        GroupAccess group_access = CreateGroupAccess();

        bool bUserAllowPublicEntries = user.Rights.AllowPublicEntries.Value;
        bool bUserAllowPrivateEntries = user.Rights.AllowPrivateEntries.Value;
        bool bGrpPublicEntriesOff = false;
        bool bGrpPrivateEntriesOff = false;

        // The loop stops at the first allow-entries privilege it finds at Default, so at most one
        // of the two group flags is set.
        foreach (SecurityPrivilege priv in group_access.GetGroupPrivilegeRights(groupKey))
        {
            if (priv.RightCode == RightCodePrivileges.AllowPublicEntries)
            {
                if (priv.Access == RightValues.Default)
                {
                    bGrpPublicEntriesOff = true;
                    break;
                }
            }

            if (priv.RightCode == RightCodePrivileges.AllowPrivateEntries)
            {
                if (priv.Access == RightValues.Default)
                {
                    bGrpPrivateEntriesOff = true;
                    break;
                }
            }
        }

        // The public check comes first, so it wins when both conflicts hold.
        if (!bUserAllowPublicEntries)
            if (bGrpPrivateEntriesOff)
                return ConflictCode.PublicAllowanceConflict;
        if (!bUserAllowPrivateEntries)
            if (bGrpPublicEntriesOff)
                return ConflictCode.PrivateAllowanceConflict;
        return ConflictCode.NoConflict;
    }

    #endregion
    #region Cancel Button Handler

    protected void btnGroupCancel_Click(object sender, EventArgs e)
    {
        // Leaves without saving; membership edits held only in the grid are discarded.
        Response.Redirect("SecurityGroups.aspx?CID=secgrp");
    }

    #endregion
}
