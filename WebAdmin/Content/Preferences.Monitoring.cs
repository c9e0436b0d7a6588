/*
 * Lets an administrator pick which users receive case-monitoring notices, and builds the tree of
 * system-field lookup values. Edit mode loads all users (cached in the session) into a checkbox
 * tree grouped by folder and group, and keeps the session's selected-user list in step with the
 * check marks until Save writes it back. A user without an email address is never added directly.
 * Such users become candidates that must be confirmed one at a time through the Yes/No buttons,
 * and the other monitoring controls stay disabled until every candidate is answered.
 * LoadSystemFields then builds the separate two-branch tree of system field tables.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

using Valraria.Data;
using PBCBTreeView = RenvaZa.PBCBTreeView;
using TreeView = RenvaZa.PBCBTreeView;
using RenvaZa.Comparers;
using RenvaZa.UserGrouping;
using CheckedNodeEventArgs = RenvaZa.CheckedNodeEventArgs;
using RenvaZa;

public partial class Content_Preferences : MaxAdminContentPage
{
    /// <summary>
    /// Returns a new list sorted with UserComparer that leaves out the built-in EMAILUSER and
    /// WEBUSER accounts. A list with 0 or 1 users is returned as it is, without that filter.
    /// </summary>
    private UserList SortUsersByDisplayName(UserList selUsers)
    {

        if (selUsers.Count < 2)
            return selUsers;

        // UserList is copied into an ArrayList so that ArrayList.Sort can be used with the
        // comparer.
        ArrayList tmpArr = new ArrayList();
        foreach (User u in selUsers)
        {
            tmpArr.Add(u);
        }

        tmpArr.Sort(new UserComparer());

        UserList ul = new UserList();
        foreach (User u in tmpArr)
        {
            //don't add the one of the default users: EMAILUSER, WEBUSER
            if (u.DisplayName == "EMAILUSER" || u.DisplayName == "WEBUSER")
            {

            }
            else
                ul.Add(u);
        }
        return ul;
    }
    /// <summary>
    /// Shows the tree and the edit-mode action views. CSSelectMenu stays disabled until Save or
    /// Cancel enables it again.
    /// </summary>
    protected void SwitchToEditModeButton_Click(object sender, System.EventArgs e)
    {
        // Switch to Edit mode.
        this.MonitoringTreeViewCell.Visible = true;
        this.MonitoringActionsMultiView.SetActiveView(this.MonitoringActionsEditModeView);
        this.MonitoringActionsMultiView2.SetActiveView(this.MonitoringActionsEditModeView2);
        this.CSSelectMenu.Enabled = false;

        this.DisplayGroupedUsers();
    }
    /// <summary>
    /// Rebuilds the monitoring tree from scratch. Users in folder groups are added directly at the
    /// top level, and every other group is then added as one node with its users below it. Node
    /// texts are HTML-encoded before display.
    /// </summary>
    private void DisplayGroupedUsers()
    {
        this.MonitoringTreeView.Nodes.Clear();

        UserGroups userGroups = this.GetUserGroups();
        // Marks the cached groups with the users already selected, so the check marks match the
        // current selection.
        userGroups.ApplySelectedUsers(this.GetMonitoringSelectedUsers());

        //skipping folder names and Views and Shortcuts views
        foreach (string key in userGroups.Groups.Keys)
        {
            UserUnitGroup curGroup = (UserUnitGroup)userGroups.Groups[key];
            if (curGroup.Type == UserGroupTypeEnum.Folder)
            {
                TreeNodeCollection nodes = curGroup.Node.ChildNodes;
                foreach (TreeNode node in nodes)
                {
                    // A folder's child node values are used as keys into its Users table, and the
                    // user's own node is added in place of the folder's child node.
                    UserUnit uu = (UserUnit)curGroup.Users[node.Value];
                    TreeNode curNode = uu.Node;
                    curNode.Text = Server.HtmlEncode(curNode.Text);
                    MonitoringTreeView.Nodes.Add(curNode);
                }
            }
        }
        // not standalone and not a folder
        foreach (String key in userGroups.Groups.Keys)
        {
            UserUnitGroup curGroup = (UserUnitGroup)userGroups.Groups[key];
            if (curGroup.Type != UserGroupTypeEnum.Folder)
            {
                MonitoringTreeView.Nodes.Add(curGroup.Node);
                // The node just added is the last one in the collection, so its text is encoded
                // through index Count - 1.
                MonitoringTreeView.Nodes[MonitoringTreeView.Nodes.Count - 1].Text = Server.HtmlEncode(MonitoringTreeView.Nodes[MonitoringTreeView.Nodes.Count - 1].Text);
            }
        }
    }

    /// <summary>
    /// Prepares UserUnits, UserUnitGroups and UserGroups for Case Monitoring User Tree View
    /// </summary>
    private UserGroups GetUserGroups()
    {
        // The groups are built once per session from every user, sorted by display name, and then
        // reused by later postbacks.
        UserGroups groups;

        if (Session[MonitoringAvailableUsersSessionID] == null)
        {
            //all available Users
            UserList users = this.CreateUserAccess().ReadList();
            users = this.SortUsersByDisplayName(users);
            groups = new UserGroups(users);

            Session[MonitoringAvailableUsersSessionID] = groups;
        }
        else
        {
            groups = (UserGroups)Session[MonitoringAvailableUsersSessionID];
        }

        return groups;
    }
    protected void MonitoringSaveButton_Click(object sender, System.EventArgs e)
    {
        // Update current User.
        try
        {
            // Any failure while saving is replaced by a generic exception, so the page stays in
            // edit mode and the original error details are lost.
            this.CreateUserAccess().UpdateCaseMonitoringUserList(this.GetMonitoringSelectedUsers());
        }
        catch (Exception)
        {
            throw new Exception("Cannot update Case monitoring user list!");
        }

        // Switch to View mode.
        this.MonitoringTreeViewCell.Visible = false;
        this.MonitoringActionsMultiView.SetActiveView(this.MonitoringActionsViewModeView);
        this.MonitoringActionsMultiView2.SetActiveView(this.MonitoringActionsViewModeView2);
        this.CSSelectMenu.Enabled = true;
    }

    protected void MonitoringCancelButton_Click(object sender, System.EventArgs e)
    {
        // Restore list of selected Users.
        this.PopulateMonitoringTreeView();

        // Switch to View mode.
        this.MonitoringTreeViewCell.Visible = false;
        this.MonitoringActionsMultiView.SetActiveView(this.MonitoringActionsViewModeView);
        this.MonitoringActionsMultiView2.SetActiveView(this.MonitoringActionsViewModeView2);
        this.CSSelectMenu.Enabled = true;
    }

    protected void SelectAllMonitButton_Click(object sender, System.EventArgs e)
    {
        // A fresh candidate list is used for each Select All, so candidates from an earlier run
        // are not counted again.
        this.CandidateList = new ArrayList();
        // CheckForCandidates checks every leaf whose user has an email address and collects the
        // users without one. A true result means no candidates were found.
        if (this.CheckForCandidates(this.MonitoringTreeView.Nodes))
        {
            // With no candidates, the selection is rebuilt from scratch by checking every node and
            // adding each leaf's user.
            this.GetMonitoringSelectedUsers().Clear();
            this.SelectNodes(this.MonitoringTreeView.Nodes, true);
            this.DisplayMonitoringSelectedUsers();
        }
        else
        {
            // There are candidates, keep a copy and ask about first one
            Session.Add(CandidateListSessionId, this.CandidateList);
            // A null argument makes AskAboutCandidate take the first user from the list just
            // stored in the session.
            AskAboutCandidate(null);

            // Pre select everything not existing in candidate list
            this.SelectPreselectedNodes(this.MonitoringTreeView.Nodes);
            this.DisplayMonitoringSelectedUsers();
        }
        // The tree, buttons and list box stay locked while any candidate is still unanswered.
        this.EnableCSMonitoringControls(this.CandidateList.Count == 0);
    }

    /// <summary>
    /// One flag enables or disables the tree, both select buttons and the selected-users list box
    /// together.
    /// </summary>
    private void EnableCSMonitoringControls(bool DoEnable)
    {
        this.MonitoringTreeView.Enabled = DoEnable;
        this.SelectAllMonitButton.Enabled = DoEnable;
        this.DeselectAllMonitButton.Enabled = DoEnable;
        this.MonitoringListBox.Enabled = DoEnable;
    }

    /// <summary>
    /// Checks if all users are eligible for notification, that is having an email address
    /// </summary>
    /// <param name="treeNodeCollection"></param>
    /// <returns></returns>
    private bool CheckForCandidates(TreeNodeCollection treeNodeCollection)
    {
        // The list is created here if needed, so a recursive call or a direct call never finds it
        // null.
        if (this.CandidateList == null)
        {
            this.CandidateList = new ArrayList();
        }
        foreach (TreeNode node in treeNodeCollection)
        {
            if (node.ChildNodes.Count > 0)
            {
                // Group nodes are walked recursively so that only leaf nodes, which hold user
                // keys, are looked up.
                CheckForCandidates(node.ChildNodes);
            }
            else
            {
                try
                {
                    // If the lookup fails, the error is swallowed: that leaf is neither checked
                    // nor made a candidate.
                    User checkedUser = this.CreateUserAccess().GetUser(node.Value);
                    if (checkedUser.Details.EmailAddress.Value == string.Empty)
                    {
                        this.CandidateList.Add(checkedUser);
                    }
                    else
                    {
                        node.Checked = true;
                    }
                }
                catch
                {
                }
            }
        }
        // Returns true only when no candidate has been collected in the whole walk, including
        // recursive calls, because they all add to the same list.
        return (this.CandidateList.Count==0);
    }
    protected void DeselectAllMonitButton_Click(object sender, System.EventArgs e)
    {
        this.GetMonitoringSelectedUsers().Clear();
        this.SelectNodes(this.MonitoringTreeView.Nodes, false);
        this.DisplayMonitoringSelectedUsers();
    }

    /// <summary>
    /// Sets every node below the collection to doSelect and updates the session selection to match.
    /// When selecting, each leaf not yet selected has its user loaded and added. When deselecting,
    /// a matching user is removed. Group nodes are handled recursively and are never added
    /// themselves.
    /// </summary>
    private void SelectNodes(TreeNodeCollection treeNodeCollection, Boolean doSelect)
    {
        UserAccess ua = this.CreateUserAccess();
        foreach (TreeNode node in treeNodeCollection)
        {
            node.Checked = doSelect;

            //check if it already exists in the selected user list
            UserList curSelUsers = this.GetMonitoringSelectedUsers();
            Boolean bFound = false;
            int idx = 0;

            foreach (User selectedUser in curSelUsers)
            {
                if (selectedUser.Key == node.Value)
                {
                    bFound = true;
                    if (doSelect == false)
                    {
                        // The loop breaks right after Remove, so the list is not enumerated
                        // further after it has changed.
                        curSelUsers.Remove(idx);
                    }
                    break;
                }
                idx++;
            }

            if (doSelect==true && bFound == false)
            {
                if (node.ChildNodes.Count == 0)
                {
                    User user = ua.GetUser(node.Value);
                    curSelUsers.Add(user);
                }
            }

            if (node.ChildNodes.Count > 0)
            {
                SelectNodes(node.ChildNodes, doSelect);
            }
        }
    }

    /// <summary>
    /// Works like SelectNodes, but follows each node's current check mark instead of one flag. It
    /// is used after CheckForCandidates, so users with an email end up selected and unchecked
    /// candidates are removed or left out.
    /// </summary>
    private void SelectPreselectedNodes(TreeNodeCollection treeNodeCollection)
    {
        UserAccess ua = this.CreateUserAccess();
        foreach (TreeNode node in treeNodeCollection)
        {
            //check if it already exists in the selected user list
            UserList curSelUsers = this.GetMonitoringSelectedUsers();
            Boolean bFound = false;
            int idx = 0;

            foreach (User selectedUser in curSelUsers)
            {
                if (selectedUser.Key == node.Value)
                {
                    bFound = true;
                    if (node.Checked == false)
                    {
                        curSelUsers.Remove(idx);
                    }
                    break;
                }
                idx++;
            }

            if (node.Checked == true && bFound == false)
            {
                if (node.ChildNodes.Count == 0)
                {
                    User user = ua.GetUser(node.Value);
                    curSelUsers.Add(user);
                }
            }

            if (node.ChildNodes.Count > 0)
            {
                SelectPreselectedNodes(node.ChildNodes);
            }
        }
    }

    #region MonitoringTreeView_Select

    /// <summary>
    /// Clicking a group node toggles its direct children. If any child is unchecked, all of them
    /// are checked; otherwise all are unchecked. For example, with 2 of 3 checked all become
    /// checked, and with 3 of 3 checked all become unchecked.
    /// </summary>
    public void MonitoringTreeView_Select(Object sender, System.EventArgs e)
    {
        Boolean doSelect = false;
        foreach (TreeNode node in this.MonitoringTreeView.SelectedNode.ChildNodes)
        {
            if (node.Checked == false)
            {
                doSelect = true;
                break;
            }
        }

        // Selecting through SelectNodes adds users without checking for an email address, unlike
        // the checkbox path.
        this.SelectNodes(this.MonitoringTreeView.SelectedNode.ChildNodes, doSelect);
        foreach (TreeNode node in this.MonitoringTreeView.SelectedNode.ChildNodes)
        {
            // A user can appear under several groups, so each changed child's state is copied to
            // every other node with the same value.
            this.SetCheckForAllUserInstances(node, this.MonitoringTreeView.Nodes);
        }

        this.DisplayMonitoringSelectedUsers();
    }


    /// <summary>
    /// Keeps the selection in step with a single checkbox. Unchecking removes the user. Checking
    /// adds the user only if they have an email address; otherwise the node is kept in the session
    /// and the confirmation prompt is shown.
    /// </summary>
    public void MonitoringTreeView_CheckboxClick(Object sender, CheckedNodeEventArgs e)
    {
        UserList curSelUsers = this.GetMonitoringSelectedUsers();
        Boolean bFound = false;

        int idx=0;
        foreach (User selectedUser in curSelUsers)
        {
            if (selectedUser.Key == e.Node.Value)
            {
                bFound = true;
                if (e.Node.Checked == false)
                {
                    curSelUsers.Remove(idx);
                }
                break;
            }
            idx++;
        }

        if (e.Node.Checked == true)
        {
            if (bFound == false)
            {
                User cUser = this.CreateUserAccess().GetUser(e.Node.Value);
                if (cUser.Details.EmailAddress.Value != string.Empty)
                {
                    curSelUsers.Add(cUser);
                }
                else
                {
                    // The node stays checked while the prompt is open. The Yes and No handlers
                    // read it from the session to finish or undo the choice.
                    Session["CaseMonitoringUserCandidate"] = e.Node;
                    this.AskAboutCandidate(cUser);
                }
            }
        }
        this.SetCheckForAllUserInstances(e.Node, this.MonitoringTreeView.Nodes);

        this.DisplayMonitoringSelectedUsers();
    }

    /// <summary>
    /// Shows the confirmation prompt for one user without an email and locks the other controls. A
    /// null candidate means the first entry of the session candidate list, which must then exist
    /// and not be empty.
    /// </summary>
    private void AskAboutCandidate(User candidate)
    {
        if (candidate == null)
        {
            CandidateList = (ArrayList)Session[CandidateListSessionId];
            candidate = (User)CandidateList[0];
        }
        this.CandidateConfirmMessageLabel.Text = string.Format(m_StrResMgr.GetString(-1, "MSG_PREF_ADD_USER_WITHOUT_EMAIL"), candidate.DisplayName);
        this.MonitoringActionsMultiView.SetActiveView(this.MonitoringActionsCandidateModeView);
        this.MonitoringActionsMultiView2.SetActiveView(this.MonitoringActionsCandidateModeView2);
        this.EnableCSMonitoringControls(false);
    }

    /// <summary>
    /// Finds the node in the TreeView for a given value - recursive function
    /// </summary>
    /// <param name="value"></param>
    /// <param name="treeNodeCollection"></param>
    /// <returns></returns>
    private TreeNode FindCandidateNode(string value, TreeNodeCollection treeNodeCollection)
    {
        foreach (TreeNode node in treeNodeCollection)
        {
            if (node.Value == value)
            {
                return node; // It's this one !
            }
            if (node.ChildNodes.Count > 0)
            {
                //search children
                TreeNode candidate = this.FindCandidateNode(value, node.ChildNodes);
                if (candidate != null)
                {
                    return candidate;
                }
            }
        }
        return null;
    }


    /// <summary>
    /// Confirms a candidate. The node comes from the single-click session entry, unless a candidate
    /// list is in the session and not empty, in which case the node of its first user is used.
    /// </summary>
    protected void MonitoringCandidateYesButton_Click(object sender, System.EventArgs e)
    {
        bool usingSessionCandidateList = false;
        TreeNode curNode = (TreeNode)Session["CaseMonitoringUserCandidate"];
        if (Session[CandidateListSessionId] != null)
        {
            // If this scenario then use candidate list stored in session
            this.CandidateList = (ArrayList)Session[CandidateListSessionId];
            if (this.CandidateList.Count > 0)
            {
                curNode = this.FindCandidateNode(((User)this.CandidateList[0]).Key, this.MonitoringTreeView.Nodes);
                usingSessionCandidateList = true;
            }                    
        }


        // Returns with no change when no candidate node is found.
        if (curNode == null)
        {
            // this is the case when clicking Yes several times in a row
            return;
        }

        curNode.Checked = true;

        // Added without a duplicate check; this path only runs for users the checkbox or Select
        // All path left out of the selection.
        this.GetMonitoringSelectedUsers().Add(CreateUserAccess().GetUser(curNode.Value));
        SetCheckForAllUserInstances(curNode, MonitoringTreeView.Nodes);

        this.DisplayMonitoringSelectedUsers();

        // Switch to Edit mode.
        this.MonitoringActionsMultiView.SetActiveView(this.MonitoringActionsEditModeView);
        this.MonitoringActionsMultiView2.SetActiveView(this.MonitoringActionsEditModeView2);
        this.MonitoringTreeView.Enabled = true;
        if ( usingSessionCandidateList )
        {
            // Drops the answered candidate. If more remain, the next one is asked about; otherwise
            // the controls are enabled again.
            this.CandidateList.RemoveAt(0);
            if (this.CandidateList.Count > 0)
            {
                this.AskAboutCandidate(null);
            }
            else
            {
                this.EnableCSMonitoringControls(true);
            }
        }
        else
        {
            this.EnableCSMonitoringControls(true);
        }
    }

    /// <summary>
    /// Rejects a candidate. The node is found the same way as for Yes, but it is unchecked
    /// everywhere and no user is added, since candidates were never put into the selection.
    /// </summary>
    protected void MonitoringCandidateNoButton_Click(object sender, System.EventArgs e)
    {
        bool usingSessionCandidateList = false;
        TreeNode curNode = (TreeNode)Session["CaseMonitoringUserCandidate"];
        if (Session[CandidateListSessionId] != null)
        {
            // If this scenario then use candidate list stored in session
            this.CandidateList = (ArrayList)Session[CandidateListSessionId];
            if (this.CandidateList.Count > 0)
            {
                curNode = this.FindCandidateNode(((User)this.CandidateList[0]).Key, this.MonitoringTreeView.Nodes);
                usingSessionCandidateList = true;
            }
        }

        if (curNode == null)
        {
            // this is the case when clicking Yes several times in a row
            return;
        }

        curNode.Checked = false;
        this.SetCheckForAllUserInstances(curNode, this.MonitoringTreeView.Nodes);

        // Switch to Edit mode.
        this.MonitoringActionsMultiView.SetActiveView(this.MonitoringActionsEditModeView);
        this.MonitoringActionsMultiView2.SetActiveView(this.MonitoringActionsEditModeView2);
        this.MonitoringTreeView.Enabled = true;
        if (usingSessionCandidateList)
        {
            this.CandidateList.RemoveAt(0);
            if (this.CandidateList.Count > 0)
            {
                this.AskAboutCandidate(null);
            }
            else
            {
                this.EnableCSMonitoringControls(true);
            }
        }
        else
        {
            this.EnableCSMonitoringControls(true);
        }
    }

    #endregion MonitoringTreeView_Select

    /// <summary>
    /// Walks the whole tree recursively and copies clickedNode's check state to every node with the
    /// same value. Group nodes only match if their values are equal.
    /// </summary>
    private void SetCheckForAllUserInstances(TreeNode clickedNode, TreeNodeCollection nodes)
    {
        foreach (TreeNode node in nodes)
        {
            if (node.Value == clickedNode.Value)
            {
                node.Checked = clickedNode.Checked;
            }
            if (node.ChildNodes.Count > 0)
            {
                SetCheckForAllUserInstances(clickedNode, node.ChildNodes);
            }
        }
    }
    
    /// <summary>
    /// Builds the system-field tree. Each stub pairs a reader on udfAccess with a label, an
    /// optional inactive-items flag and a branch number (0 for the first node, 1 for the second).
    /// The readers run inside this using block, before udfAccess is disposed.
    /// </summary>
    private void LoadSystemFields()
    {
        using (UdfAccess udfAccess = base.CreateUdfAccess())
        {
            this.PreferencesMultiView.SetActiveView(this.SystemFieldsView);

            // "System Fields Preferences"
            this.SectionSubTitle.Text = this.m_StrResMgr.GetString(-1, "GEN_PREF_FOR_SYS_FLD");

            this.SystemFieldsTreeView.RootNodeStyle.CssClass = "rootnode";
            this.SystemFieldsTreeView.NodeStyle.CssClass = "itemnode";
            this.SystemFieldPanel.Visible = false;

            ArrayList AB_Tree = new ArrayList();
            ArrayList CS_Tree = new ArrayList();
            ArrayList allTreeNodes = new ArrayList();

            String productText = this.m_StrResMgr.GetString(-1, "GEN_PREF_PROD_SERV");
            SystemFieldLoaderStub[] SystemFieldList =
            {
      new SystemFieldLoaderStub(new ReadSystemFieldMethod(udfAccess.ReadAbEntryDocumentCategoryUdfSetup), this.m_StrResMgr.GetString(-1, "GEN_PREF_AB_DOC_CATEGORY"), 0),
      new SystemFieldLoaderStub(new ReadSystemFieldMethod(udfAccess.ReadAbEntryNoteCategoryUdfSetup), this.m_StrResMgr.GetString(-1, "GEN_PREF_AB_NOTE_CATEGORY"), 0),
       new SystemFieldLoaderStub(new ReadSystemFieldMethod(udfAccess.ReadCampaignDocumentCategoryUdfSetup), this.m_StrResMgr.GetString(-1, "GEN_PREF_CAMP_DOC_CATEGORY"), 0),
       new SystemFieldLoaderStub(new ReadSystemFieldMethod(udfAccess.ReadCampaignNoteCategoryUdfSetup), this.m_StrResMgr.GetString(-1, "GEN_PREF_CAMP_NOTE_CATEGORY"), 0),
       new SystemFieldLoaderStub(new ReadSystemFieldMethod(udfAccess.ReadCSCaseCategoryUdfSetup), this.m_StrResMgr.GetString(-1, "GEN_PREF_CATEOGRIES"), 1),
       new SystemFieldLoaderStub(new ReadSystemFieldMethod(udfAccess.ReadCompanyLibraryDocumentCategoryUdfSetup), this.m_StrResMgr.GetString(-1, "GEN_PREF_CO_LIB_DOC_CATEGORY"), 0),
       new SystemFieldLoaderStub(new ReadSystemFieldMethod(udfAccess.ReadCSCaseDocumentCategoryUdfSetup), this.m_StrResMgr.GetString(-1, "GEN_PREF_CS_DOC_CATEGORY"), 0),
       new SystemFieldLoaderStub(new ReadSystemFieldMethod(udfAccess.ReadCSCaseNoteCategoryUdfSetup), this.m_StrResMgr.GetString(-1, "GEN_PREF_CS_NOTE_CATEGORY"), 0),
       new SystemFieldLoaderStub(new ReadSystemFieldMethod(udfAccess.ReadAbEntryDoNotSolicitByUdfSetup), this.m_StrResMgr.GetString(-1, "GEN_PREF_DONOT_SOLICIT"), true, 1),
       new SystemFieldLoaderStub(new ReadSystemFieldMethod(udfAccess.ReadAbEntryMaxExchangeDistributionUdfSetup), this.m_StrResMgr.GetString(-1, "GEN_PREF_MAXEXCHANGE"), true, 1),
       new SystemFieldLoaderStub(new ReadSystemFieldMethod(udfAccess.ReadOpportunityDocumentCategoryUdfSetup), this.m_StrResMgr.GetString(-1, "GEN_PREF_OPP_DOC_CATEGORY"), 0),
       new SystemFieldLoaderStub(new ReadSystemFieldMethod(udfAccess.ReadOpportunityNoteCategoryUdfSetup), this.m_StrResMgr.GetString(-1, "GEN_PREF_OPP_NOTE_CATEGORY"), 0),
       new SystemFieldLoaderStub(new ReadSystemFieldMethod(udfAccess.ReadCSCaseProductUdfSetup), productText, 1)
            };

            TreeNode abEntryNode = new TreeNode(this.m_StrResMgr.GetString(-1, "GEN_PREF_NOTE_DOC_CATEGORY"));
            abEntryNode.SelectAction = TreeNodeSelectAction.Expand;
            TreeNode caseNode = new TreeNode(this.m_StrResMgr.GetString(-1, "GEN_PREF_AB_OPP_CAMP_CS"));
            caseNode.SelectAction = TreeNodeSelectAction.Expand;

            foreach (SystemFieldLoaderStub curField in SystemFieldList)
            {
                try
                {
                    // The product entry is matched by its localized label, so it is skipped by
                    // text and never shown.
                    if (curField.FieldName.CompareTo(productText) == 0)
                    {
                        // skip this one. We don't support it
                        continue;
                    }
                    // A table the reader cannot find (MxFindObjectException) is skipped, so that
                    // entry is missing from both branches.
                    RootNode curNode = new RootNode((UdfSetupTable)curField.Method(), curField.AllowedInactiveItems);
                    curNode.Node.Text = curField.FieldName;
                    if (curField.Branch == 0)
                    {
                        AB_Tree.Add(curNode);
                    }
                    else
                    {
                        CS_Tree.Add(curNode);
                    }
                    // All nodes are added to allTreeNodes
                    allTreeNodes.Add(curNode);
                }
                catch (MxFindObjectException)
                {
                }
            }

            // Sort nodes in each branch in alphabetical order
            foreach (RootNode curNode in AB_Tree)
            {
                // PopulateUDFTreeBranch sorts the items inside each table; the tables themselves
                // keep the order of SystemFieldList.
                this.PopulateUDFTreeBranch(curNode);
                curNode.Node.Expanded = false;
                abEntryNode.ChildNodes.Add(curNode.Node); // add to tree
            }

            // Sort nodes in each branch in alphabetical order
            foreach (RootNode curNode in CS_Tree)
            {
                this.PopulateUDFTreeBranch(curNode);
                curNode.Node.Expanded = false;
                caseNode.ChildNodes.Add(curNode.Node); // add to tree
            }

            abEntryNode.Expanded = false;
            caseNode.Expanded = false;
            this.SystemFieldsTreeView.Nodes.Add(abEntryNode);
            this.SystemFieldsTreeView.Nodes.Add(caseNode);

            // Keep this arraylist on session for later use
            Session[SystemFieldsSessionVarID] = allTreeNodes;

            if ( !CurrentUser.Rights.AllowModifySystemTables.Value )
            {
                this.DeleteSysFieldButton.Visible = false;
            }
        }
    }

    /// <summary>
    /// Fills one table node with its items sorted by display name. For editors, an "add new" link
    /// with the table's value goes first. Each item's value joins the table value and the item key
    /// with a comma, for example "Cat" and 17 give "Cat,17".
    /// </summary>
    private void PopulateUDFTreeBranch(RootNode node)
    {
        UdfSetupTableItemList sortedItems = SortUdfSetupTableItemListByDisplayName((UdfSetupTableItemList)node.MemberList);
        if ( CurrentUser.Rights.AllowModifySystemTables.Value )
        {
            //add the "Add new ..." link to the top of the node
            TreeNode elem = new TreeNode(ADD_NEW_VALUE_LINK, node.Node.Value);
            node.Node.ChildNodes.Add(elem);
        }

        foreach (UdfSetupTableItem curItem in sortedItems)
        {
            TreeNode elem = new TreeNode();
            elem.Text = "<span><u>" + this.Server.HtmlEncode(curItem.Name.Value) + "</u></span>";
            elem.Value = node.Node.Value + "," + curItem.Key;
            // A checkbox appears only for items that are not system fields, and only when the user
            // may modify system tables.
            elem.ShowCheckBox = ( !curItem.IsSystemField.Value && CurrentUser.Rights.AllowModifySystemTables.Value );
            elem.ToolTip = this.Server.HtmlEncode( curItem.Name.Value);
            if ( ! CurrentUser.Rights.AllowModifySystemTables.Value )
            {
                // Users without modify rights get plain entries that cannot be selected.
                elem.SelectAction = TreeNodeSelectAction.None;
            }
            else
            {
                elem.SelectAction = TreeNodeSelectAction.Select;
            }

            node.Node.ChildNodes.Add(elem);

        }
    }

    /// <summary>
    /// Builds one list from the UDF definitions read with the Key of a new AbEntry, Campaign,
    /// CSCase and Opportunity, in that order, each passed through CopyUdfList.
    /// </summary>
    private UdfDefinitionList ReadFullUdfList(DetailFieldAccess oDetailFieldAccess)
    { 
        UdfDefinitionList oFullList = new UdfDefinitionList ();

        // The full list is an aggregation of the 4 major lists: Ab, C, Co, S

        oFullList = CopyUdfList ( oFullList, oDetailFieldAccess.ReadUdfDefinitionList ( new AbEntry().Key ) );
        oFullList = CopyUdfList ( oFullList, oDetailFieldAccess.ReadUdfDefinitionList ( new Campaign().Key ) );
        oFullList = CopyUdfList ( oFullList, oDetailFieldAccess.ReadUdfDefinitionList ( new CSCase().Key ) );
        oFullList = CopyUdfList ( oFullList, oDetailFieldAccess.ReadUdfDefinitionList ( new Opportunity().Key ) );

        return oFullList;
    }

    /// <summary>
    /// Linear search that returns the first definition with a matching TypeId. It throws rather
    /// than returning null, so callers get either a definition or an exception.
    /// </summary>
    private UdfDefinition ReadSystemField (int TypeID, UdfDefinitionList oFullList)
    {
        foreach (UdfDefinition field in oFullList)
        {
            if (field.TypeId == TypeID)
                return field;
        }
        
        throw new Exception ("Cannot find a UDF with TypeID=" + TypeID.ToString());
    }
}
