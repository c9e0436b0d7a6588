/*
 * Keeps a two-level tree of department nodes over user nodes, where each node value carries a "D|"
 * or "U|" prefix that is stripped before keys reach callers. BindData rebuilds the whole tree from
 * a DataView and uses SaveTreeViewState to carry the checked users and collapsed departments
 * across the rebuild. AddUser, RemoveUser and SetUserCheckedState edit the tree in place.
 * Selecting a user node raises UserNodeClicked, and the checked-user helpers read and write check
 * boxes on the second level only.
 */
using System.Collections.Specialized;
using System.Web.UI.WebControls;
using System.Data;

public class Controls_UserTreeCtrl : System.Web.UI.UserControl
{
    protected System.Web.UI.WebControls.TreeView tvwUsers;

    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }

    public event TreeNodeEventHandler UserNodeClicked;
    /// <summary>
    /// Forwards straight to the TreeView, so disabling the control disables the selection and the
    /// check boxes together.
    /// </summary>
    public bool Enabled
    {
        get { return tvwUsers.Enabled; }
        set { tvwUsers.Enabled = value; }
    }

    protected void Page_Load(object sender, System.EventArgs e)
    {

    }

    /// <summary>
    /// The prefix is the first character and Substring(2) drops the prefix and the bar, so a
    /// selected "U|42" is raised with the value "42". Department nodes are deselected but raise
    /// nothing.
    /// </summary>
    public void tvwUsers_SelectedNodeChanged(object sender, System.EventArgs e)
    {
        if (tvwUsers.SelectedNode != null)
        {
            // prepare content for event
            string prefix = tvwUsers.SelectedNode.Value.Substring(0, 1);
            // A detached copy is sent so handlers get the bare key without touching the live node.
            TreeNode node = new System.Web.UI.WebControls.TreeNode(
                tvwUsers.SelectedNode.Text,
                tvwUsers.SelectedNode.Value.Substring(2)
                );
            // Clearing the selection lets a later click on the same node count as a change and
            // fire this handler again.
            tvwUsers.SelectedNode.Selected = false;

            // if the node is a user (not a dept) & someone hooked UserNodeClicked
            if (prefix.ToUpper() != "D" && UserNodeClicked != null)
            {
                UserNodeClicked(this, new TreeNodeEventArgs(node));
            }
        }
    }

    /// <summary>
    /// Walks only the children of top-level nodes and returns their keys without the "U|" prefix,
    /// in tree order. It returns an empty collection when nothing is checked.
    /// </summary>
    public System.Collections.Specialized.StringCollection GetCheckedUsers()
    {
        System.Collections.Specialized.StringCollection users = new System.Collections.Specialized.StringCollection();

        foreach (TreeNode nodeOuter in tvwUsers.Nodes)
        {
            foreach (TreeNode nodeInner in nodeOuter.ChildNodes)
            {
                if (nodeInner.Checked == true)
                {
                    users.Add(nodeInner.Value.Substring(2));
                }
            }
        }

        return users;
    }

    public void SelectAll()
    {
        foreach (TreeNode nodeOuter in tvwUsers.Nodes)
        {
            foreach (TreeNode nodeInner in nodeOuter.ChildNodes)
            {
                nodeInner.Checked = true;
            }
        }
    }

    public void ClearAll()
    {
        foreach (TreeNode nodeOuter in tvwUsers.Nodes)
        {
            foreach (TreeNode nodeInner in nodeOuter.ChildNodes)
            {
                nodeInner.Checked = false;
            }
        }
    }

    /// <summary>
    /// The department lookup is case-insensitive, so "sales" joins an existing "Sales" node. A new
    /// department node goes at the end, expanded.
    /// </summary>
    public void AddUser(string deptName, string userKey, string userName)
    {
        TreeNode deptNode = null;

        foreach (TreeNode node in tvwUsers.Nodes)
        {
            if (("D|" + deptName).ToUpper() == node.Value.ToUpper())
            {
                deptNode = node;
                break;
            }
        }

        if (deptNode == null)
        {
            // add a new dept node
            deptNode = new System.Web.UI.WebControls.TreeNode();
            deptNode.Text = deptName;
            deptNode.Value = "D|" + deptName;
            deptNode.ShowCheckBox = false;
            deptNode.Expanded = true;
            tvwUsers.Nodes.Add(deptNode);
        }

        // add a new user node
        TreeNode userNode = new System.Web.UI.WebControls.TreeNode(userName, "U|" + userKey);
        userNode.ShowCheckBox = true;
        deptNode.ChildNodes.Add(userNode);
    }

    /// <summary>
    /// Both loops run backwards so that a removal does not shift nodes not yet visited. Every node
    /// matching the key is removed, and any department then left empty is dropped too.
    /// </summary>
    public void RemoveUser(string userKey)
    {
        for (int i = tvwUsers.Nodes.Count - 1; i >= 0; i--)
        {
            TreeNode deptNode = tvwUsers.Nodes[i];
            for (int j = deptNode.ChildNodes.Count - 1; j >= 0; j--)
            {
                TreeNode userNode = deptNode.ChildNodes[j];
                // if user node found
                if ("U|" + userKey == userNode.Value)
                    deptNode.ChildNodes.Remove(userNode);
            }
            // if no user left in the dept node
            if (deptNode.ChildNodes.Count == 0)
                tvwUsers.Nodes.Remove(deptNode);
        }
    }

    /// <summary>
    /// Expects rows grouped by department, because a new department node is started only when the
    /// value differs from the previous row's. The comparison ignores case, so consecutive "Sales"
    /// and "SALES" rows share one node.
    /// </summary>
    public void BindData(DataView usersView)
    {
        NameValueCollection checkedNodes;
        NameValueCollection collapsedNodes;

        SaveTreeViewState(out checkedNodes, out collapsedNodes);
        // State must be captured before Clear, because Clear discards it. A null view leaves the
        // tree empty.
        tvwUsers.Nodes.Clear();

        if (usersView == null)
            return;

        string deptName = string.Empty;
        TreeNode deptNode = null;
        bool hasOthersDept = false;

        for (int i = 0; i < usersView.Count; i++)
        {
            // if no parent is added before, add a parent, then add a child
            // if dept is changed, add a parent, then add a child
            if (deptNode == null || deptName.ToUpper() != usersView[i]["Department"].ToString().ToUpper())
            {
                deptName = usersView[i]["Department"].ToString();
                // Rows with an empty department are filed under a single "Others" node.
                if (deptName != string.Empty)
                {
                    deptNode = new System.Web.UI.WebControls.TreeNode();
                    deptNode.Text = deptName;
                    deptNode.Value = "D|" + deptName;
                    deptNode.ShowCheckBox = false;
                    tvwUsers.Nodes.Add(deptNode);
                }
                else
                {
                    if (hasOthersDept == false)
                    {
                        deptName = "Others";
                        deptNode = new System.Web.UI.WebControls.TreeNode();
                        deptNode.Text = deptName;
                        deptNode.Value = "D|" + deptName;
                        deptNode.ShowCheckBox = false;
                        hasOthersDept = true;
                        tvwUsers.Nodes.Add(deptNode);
                    }
                }
                // Lookups go by ValuePath. For a department that path is just its value, such as
                // "D|Sales". For a user it is "D|Sales/U|42", so a user who moves to another
                // department comes back unchecked.
                if (collapsedNodes[deptNode.ValuePath] == deptNode.Value)
                    deptNode.Expanded = false;
                else
                    deptNode.Expanded = true;
            }

            // add user node
            TreeNode userNode = new System.Web.UI.WebControls.TreeNode(
                usersView[i]["DisplayName"].ToString(),
                "U|" + usersView[i]["UserKey"].ToString()
                );
            userNode.ShowCheckBox = true;
            deptNode.ChildNodes.Add(userNode);
            if (checkedNodes[userNode.ValuePath] == userNode.Value)
                userNode.Checked = true;
            else
                userNode.Checked = false;
        }
    }

    /// <summary>
    /// Records only collapsed departments and checked users, each keyed by ValuePath and storing
    /// its own value. BindData therefore treats every node it does not find as expanded or
    /// unchecked.
    /// </summary>
    private void SaveTreeViewState(out NameValueCollection checkedNodes, out NameValueCollection collapsedNodes)
    {
        checkedNodes = new NameValueCollection();
        collapsedNodes = new NameValueCollection();

        foreach (TreeNode deptNode in tvwUsers.Nodes)
        {
            if (deptNode.Expanded == false)
                collapsedNodes.Add(deptNode.ValuePath, deptNode.Value);
            foreach (TreeNode userNode in deptNode.ChildNodes)
            {
                if (userNode.Checked == true)
                    checkedNodes.Add(userNode.ValuePath, userNode.Value);
            }
        }
    }

    /// <summary>
    /// Recurses through every depth, unlike the two-level helpers, and sets each node whose value
    /// matches the key.
    /// </summary>
    private void UpdateUserCheckState(TreeNodeCollection nodes, string userKey, bool checkState)
    {
        foreach (TreeNode node in nodes)
        {
            if (node.Value == "U|" + userKey)
            {
                node.Checked = checkState;
            }

            UpdateUserCheckState(node.ChildNodes, userKey, checkState);
        }
    }

    public void SetUserCheckedState(string userKey, bool checkedState)
    {
        UpdateUserCheckState(tvwUsers.Nodes, userKey, checkedState);
    }
}
