/*
 * Code-behind for a tab that lists the user-defined fields (UDFs) of one record kind as a folder
 * tree and prepares them for editing. The current tab's ID picks the kind: AB, OPP, CS, CAM or
 * USER. That choice is stored in Session["UdfClient"], and the read, write, clone and name-check
 * helpers later branch on it. LoadUDFList sorts the setups and rebuilds the tree, with
 * PopulateUdfTreeBranch recursing through folders. MakeUdfTableNode renders each node as inline
 * HTML that calls client-side script. The setup being edited and its clone source travel between
 * postbacks in session slots.
 */
using System;
using Valraria.Web.UI;

/// <summary>
/// User control for the UDF setup tab. Page_Load must run before the other members because it loads
/// m_StrResMgr from session, and the range and message helpers use it.
/// </summary>
public class Dialogs_TabbedDialogs_Tabs_SetupUdfTab : Valraria.Web.UI.MaxContentControl {
    private const string UdfItemSessionVarID = "UdfItemStorage";

#region Page Variables

    protected global::System.Web.UI.HtmlControls.HtmlInputHidden CurrentSelectedTreeNodeValuePath;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidNewlyCreatedNode;

    protected global::System.Web.UI.WebControls.Label lblName;

    protected global::System.Web.UI.WebControls.Label lblType;

    protected global::System.Web.UI.WebControls.Label lblReqBy;

    protected global::System.Web.UI.WebControls.Table Table2;

    protected global::System.Web.UI.WebControls.TreeView UdfTreeView;

    protected global::System.Web.UI.WebControls.Button HiddenPostbackButton;

    protected global::System.Web.UI.WebControls.Panel MainUdfPanel;

    /// <summary>
    /// String resource manager taken from Session["StringResourceManager"] on every Page_Load and
    /// used for label captions and validation messages.
    /// </summary>
    private RenvaZa.StrResourceMgr m_StrResMgr;

    /// <summary>
    /// Value path of the node that was selected before a refresh, in the "XX@key" form.
    /// PopulateUdfTreeBranch uses it to re-expand that node's folders, then clears it so this
    /// happens only once.
    /// </summary>
    private string LastSelectedKey;

#endregion

    /// <summary>
    /// Rebuilds the tree while keeping the previous selection visible.
    /// </summary>
    public override void RefreshContent() {
        base.RefreshContent();

        //on refressh re-create the tree
        LastSelectedKey = CurrentSelectedTreeNodeValuePath.Value;
        // Resets the client-side selection to a folder-type path once the old value has been saved
        // in LastSelectedKey.
        CurrentSelectedTreeNodeValuePath.Value = "FO@";
        //build tree for current tab
        LoadUDFList(((System.Web.UI.Control)(TabDialog.CurrentTab)).ID.ToUpper());
    }
    
    /// <summary>
    /// Handler for the button whose client ID is published to script, so client code can force a
    /// server-side tree rebuild by clicking it.
    /// </summary>
    protected void HiddenPostbackButton_Click(object sender, System.EventArgs e) {
        //on refresh re-create the tree
        LoadUDFList(((System.Web.UI.Control)(TabDialog.CurrentTab)).ID.ToUpper());
    }
    
    /// <summary>
    /// LastSelectedKey is reset on every request, so only RefreshContent can carry a previous
    /// selection into the tree build.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e) {
        LastSelectedKey = string.Empty;

        // The cast assumes the session already holds the resource manager. Every later GetString
        // call depends on it.
        m_StrResMgr = (RenvaZa.StrResourceMgr)this.Session["StringResourceManager"];

        lblName.Text = m_StrResMgr.GetString(-1, "FLD_UDF_NAME");
        lblType.Text = m_StrResMgr.GetString(-1, "FLD_UDF_TYPE");
        lblReqBy.Text = m_StrResMgr.GetString(-1, "FLD_UDF_REQ_BY");

        //the client-side script needs to know what the current tab is
        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "registerCurrentSelectedTreeNodeValuePath", "var CurrentSelectedTreeNodeValuePath=\"" + CurrentSelectedTreeNodeValuePath.ClientID + "\";", true);
        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "registerHiddenPostbackButton", "var HiddenPostbackButton=\"" + HiddenPostbackButton.ClientID + "\";", true);

        // Only double quotes are escaped, so the localized text stays inside the JavaScript string
        // literal.
        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "registerUnableDeleteMessage", "var UnableDeleteMessage = \"" + m_StrResMgr.GetString(-1, "MSG_SETUP_UDF_DEL_UNABLE").Replace("\"", "\\\"") + "\";", true);

        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "registerHiddenNewlyCreatedItemValue", "var hidNewlyCreatedNode=\"" + hidNewlyCreatedNode.ClientID + "\";", true);

        EnableDisableControlsForUserRights(false);

        // On postbacks the TreeView restores itself from view state. The tree is rebuilt only on
        // first load, a refresh, or the hidden button.
        if (!IsPostBack) {
            //initial fill to build tree for first Tab
            LoadUDFList(((System.Web.UI.Control)(TabDialog.CurrentTab)).ID.ToUpper());
            MainUdfPanel.Visible = true;
        }
    }

    /// <summary>
    /// Reads the UDF setups for the record kind in type, sorts them and rebuilds UdfTreeView under
    /// a single root node. It also records the kind in Session["UdfClient"] for the other helpers.
    /// </summary>
    private void LoadUDFList(string type)
    {
        //Note: this may look a bit like a 'hack', but there is no other way to using colours to
        //distinguish a table of extra fields, attach an onclick event and be clickable!
        UdfTreeView.RootNodeStyle.CssClass = "toolbar_text_bold";
        UdfTreeView.NodeStyle.CssClass = "toolbar_text";
        UdfTreeView.HoverNodeStyle.Font.Underline = true;
        //initial fill to build tree for first Tab
        Valraria.Data.UdfSetupList udfList = null;
        Valraria.Data.UdfAccess udfAccess = TabDialog.Master.CreateUdfAccess(TabDialog.LoginString);
        Valraria.Data.User user = udfAccess.GetLoggedInUser(Session["loginString"].ToString());

        // Only the five listed tab IDs are handled. For any other ID udfList stays null and
        // Session["UdfClient"] keeps its previous value.
        switch (type)
        {
            case "AB":
                udfList = udfAccess.ReadAbEntryUdfSetupList();
                Session["UdfClient"] = "AB";
                break;
            case "OPP":
                udfList = udfAccess.ReadOpportunityUdfSetupList();
                Session["UdfClient"] = "OPP";
                break;
            case "CS":
                udfList = udfAccess.ReadCSCaseUdfSetupList();
                Session["UdfClient"] = "CS";
                break;
            case "CAM":
                udfList = udfAccess.ReadCampaignUdfSetupList();
                Session["UdfClient"] = "CAM";
                break;
            case "USER":
                udfList = udfAccess.ReadUserUdfSetupList();
                Session["UdfClient"] = "USER";
                break;
        }

        //Lets sort the List for the tree
        System.Collections.SortedList sortList = new System.Collections.SortedList();
        foreach (Valraria.Data.UdfSetup udf in udfList)
        {
            string udfSortKey = udf.AlternateSortValue.ToString() + udf.Name.ToString();
            // Appends "A" until the key is unique. For example, two setups with sort value 2 named
            // "Age" get the keys "2Age" and "2AgeA". This keeps SortedList.Add from throwing on a
            // duplicate key.
            while (sortList.ContainsKey(udfSortKey))
                udfSortKey += "A";
            sortList.Add(udfSortKey, udf);
        }

        // The same list object is cleared and refilled in sorted order, so the tree builder sees
        // the sorted sequence.
        udfList.Clear();

        foreach (Valraria.Data.UdfSetup udf in sortList.Values)
            udfList.Add(udf);


        UdfTreeView.Nodes.Clear();
        {
            // Clicking the root clears both hidden fields through the script variables registered
            // in Page_Load, which drops any client-side selection.
            string clientSideAttribute = "document.getElementById(CurrentSelectedTreeNodeValuePath).value = ''; document.getElementById(hidNewlyCreatedNode).value = '';";
            // The node text is raw HTML showing a folder icon and the session's database display
            // name.
            System.Web.UI.WebControls.TreeNode rootNode = new System.Web.UI.WebControls.TreeNode(string.Format("<span onclick=\"{0}\"><img border=0 src=\"../../images/Content/UDFs/ICO_UDF_folder_16.gif\"/>&nbsp[" + Session["DBDisplayName"] + "]</span>", clientSideAttribute));
            rootNode.Expanded = true;
            rootNode.ShowCheckBox = false;
            Valraria.Data.UserAccess userAccess = TabDialog.Master.CreateUserAccess(TabDialog.LoginString);
            // An empty folder key with level 0 starts the recursion at items that have no parent
            // folder. The root itself has no value and is added to the tree only after its
            // children are built.
            PopulateUdfTreeBranch(userAccess, udfList, "", rootNode, 0, true);
            UdfTreeView.Nodes.Add(rootNode);
        }
    }
    
    /// <summary>
    /// Builds the HTML shown as a node's text: an inline table with name, type and requested-by
    /// cells. The table's key and deletable attributes are read by the client-side
    /// selectTreeViewTableNode.
    /// </summary>
    private static string MakeUdfTableNode(System.Web.HttpServerUtility Server, Valraria.Data.UserAccess ua, Valraria.Data.UdfSetup setup, System.Web.UI.WebControls.TreeNode treeNode, int level, bool clickable)
    {
        const int maxLengthPixels = 240;
        const int maxIndent = 20;
        int adjustedLengthPixels = maxLengthPixels;
        // The name cell shrinks by 20 px per nesting level so the columns stay aligned. At level 3
        // it is 240 − 60 = 180 px. From level 12 up, 12 × 20 = 240 is no longer below 240, so it
        // drops to 5 px.
        if ((level*maxIndent) < maxLengthPixels)
            adjustedLengthPixels -= (level*maxIndent);
        else
            adjustedLengthPixels = 5;

        bool localDeletable = setup.Deletable;

        string deleteAttribute = localDeletable.ToString().ToLower();
        // The script first checks that selectTreeViewTableNode exists, so the markup still works
        // on pages without that function.
        string clickAttribute = string.Format("if (selectTreeViewTableNode) selectTreeViewTableNode(this,'{0}', {1});", treeNode.Value, deleteAttribute);

        string tableURL = "AspNet-TreeView";

        // Selected is read before the node is added to the tree, so this reflects only a selection
        // already set on the new node.
        if (treeNode.Selected)
        {
            tableURL += " AspNet-TreeView-Selected";
        }

        string onClick = "";
        // Non-clickable rows still get the table-level select handler but no editUdf call.
        if (clickable)
        {
            onClick = string.Format(" onclick=\"{0};return editUdf('{1}');\"", clickAttribute, setup.Key);
        }

        string grayItem = string.Empty;
        // Inactive is read through .Value, so it is assumed to be non-null. Inactive items get an
        // extra grayItem CSS class.
        if (setup.Inactive.Value)
        {
            grayItem = " grayItem";
        }

        System.Text.StringBuilder tableOutput = new System.Text.StringBuilder();
        tableOutput.AppendFormat("<table key=\"{3}\" deletable=\"{4}\" class=\"{0}{1}\" style=\"display:inline;table-layout:fixed;cursor:arrow;vertical-align:text-bottom;\" onclick=\"{2}\">", tableURL, grayItem, clickAttribute, treeNode.Value, deleteAttribute);
        tableOutput.AppendFormat("<tr><td style='width:{0}px;overflow:hidden;cursor:pointer;' onmouseover='this.style.textDecoration=\"underline\";' onmouseout='this.style.textDecoration=\"\";'>", adjustedLengthPixels);
        // The UDF name is HTML-encoded, while the image and handler strings are inserted as built.
        tableOutput.AppendFormat("<span{0}>{1}<span style=\"white-space:nowrap;\">{2}</span></span>", onClick, GetImageTag(setup), Server.HtmlEncode(setup.Name.Value));
        tableOutput.AppendFormat("</td>{0}{1}</tr></table>", GetTypeCell(setup, onClick), GetRequestedByCell(ua, setup, onClick));
        return tableOutput.ToString();
    }

    /// <summary>
    /// Picks the icon by exact runtime type, not by inheritance. A subclass of any listed type gets
    /// an empty base name.
    /// </summary>
    static private string GetImageTag(Valraria.Data.UdfSetup setup)
    {
        string imageFilename = "";
        if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupAlphanumeric)))
        {
            imageFilename = "alphanumeric";
        }
        else if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupNumeric)))
        {
            imageFilename = "numeric";
        }
        else if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupDate)))
        {
            imageFilename = "date";
        }
        else if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupTable)))
        {
            imageFilename = "table";
        }
        else if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupFolder)))
        {
            imageFilename = "folder";
        }
        // Mandatory items get the "_mandatory" icon variant. Folders never do, even when marked
        // mandatory.
        if ((setup.Mandatory.Value) && (!setup.GetType().Equals(typeof(Valraria.Data.UdfSetupFolder))))
        {
            imageFilename += "_mandatory";
        }
        return @"<img style=""margin-right:5px;"" border=""0"" align=""absmiddle"" src=""../../images/Content/UDFs/ICO_UDF_" + imageFilename + @"_16.gif"" />";
    }

    /// <summary>
    /// The clickAttribute parameter here receives the onclick fragment from MakeUdfTableNode, so
    /// the cell's span opens the same editor.
    /// </summary>
    static private string GetRequestedByCell(Valraria.Data.UserAccess ua, Valraria.Data.UdfSetup setup, string clickAttribute)
    {
        // RequestedBy is resolved to a display name through UserAccess and HTML-encoded.
        return "<td style='width:200px;overflow:hidden;cursor:pointer;' onmouseover='this.style.textDecoration=\"underline\";' onmouseout='this.style.textDecoration=\"\";'><span style=\"white-space:nowrap;\"" + clickAttribute + ">" + System.Web.HttpContext.Current.Server.HtmlEncode(ua.GetUsersFriendlyNameByKey(setup.RequestedBy.ToString())) + "</span></td>";
    }

    /// <summary>
    /// Returns the type column cell. Alphanumeric fields are split by their Encrypted flag. An
    /// unknown type gives an empty label.
    /// </summary>
    static private string GetTypeCell(Valraria.Data.UdfSetup setup, string clickAttribute)
    {
        string valueTypeName = "";
        if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupAlphanumeric)))
        {
            if (((Valraria.Data.UdfSetupAlphanumeric)(setup)).Encrypted.Value)
            {
                valueTypeName = "Alpha-Encrypted";
            }
            else
            {
                valueTypeName = "Alphanumeric";
            }
        }
        else if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupNumeric)))
        {
            valueTypeName = "Numeric";
        }
        else if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupDate)))
        {
            valueTypeName = "Date";
        }
        else if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupTable)))
        {
            valueTypeName = "Table";
        }
        else if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupFolder)))
        {
            valueTypeName = "Folder";
        }
        return "<td style='width:145px;overflow:hidden;cursor:pointer;' onmouseover='this.style.textDecoration=\"underline\";' onmouseout='this.style.textDecoration=\"\";'><span style=\"white-space:nowrap;\"" + clickAttribute + ">" + valueTypeName + "</span></td>";
    }

    /// <summary>
    /// Returns the two-letter code that prefixes a node value: AL, NU, DA, TA or FO. StartEdit
    /// receives the same code back to create a new setup of that type. Unlisted types give "".
    /// </summary>
    private string GetFieldTypePrefix(Valraria.Data.UdfSetup setup)
    {
        string prefix = "";
        if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupAlphanumeric)))
        {
            prefix = "AL";
        }
        if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupNumeric)))
        {
            prefix = "NU";
        }
        if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupDate)))
        {
            prefix = "DA";
        }
        if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupTable)))
        {
            prefix = "TA";
        }
        if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupFolder)))
        {
            prefix = "FO";
        }
        return prefix;
    }

    /// <summary>
    /// Adds every setup whose ParentFolder equals folderKey under node and recurses into each
    /// folder. Each call scans the whole list, so depth and order come from the already sorted
    /// list.
    /// </summary>
    private void PopulateUdfTreeBranch(Valraria.Data.UserAccess ua, Valraria.Data.UdfSetupList setupList, string folderKey, System.Web.UI.WebControls.TreeNode node, int level, bool clickable)
    {
        bool setDefaultCheck = true;

        foreach (Valraria.Data.UdfSetup setup in setupList)
        {
            if (folderKey.CompareTo(setup.ParentFolder.Value) == 0)
            {
                System.Web.UI.WebControls.TreeNode n = new System.Web.UI.WebControls.TreeNode();
                // Node values have the form "PREFIX@key", for example "AL@" followed by the setup
                // key. UdfTreeView_SelectedNodeChanged and the LastSelectedKey check split this
                // format back apart.
                n.Value = GetFieldTypePrefix(setup) + "@" + setup.Key;
                n.ShowCheckBox = false;
                n.ToolTip = setup.Name.Value;
                n.SelectAction = System.Web.UI.WebControls.TreeNodeSelectAction.Select;

                // On first load only, the first top-level item is written to the hidden field as
                // the default selection. setDefaultCheck is local to this call, so deeper calls
                // never set it.
                if (!IsPostBack && level == 0)
                {
                    if (setDefaultCheck)
                    {
                        CurrentSelectedTreeNodeValuePath.Value = n.ValuePath;
                        setDefaultCheck = false;
                    }
                }

                // The HTML is built before n is attached to its parent.
                n.Text = MakeUdfTableNode(Server, ua, setup, n, level, clickable);
                n.Expanded = false;
                node.ChildNodes.Add(n);
                // Only folders recurse, one level deeper, which also narrows their name column.
                if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupFolder)))
                {
                    int lcllevel = level + 1;
                    PopulateUdfTreeBranch(ua, setupList, setup.Key, n, lcllevel, clickable);            
                }

                //user has just select 'save as' and a new entry has been inserted
                if (Session["NewlyInsertedUDFKey"] != null && setup.Key == Session["NewlyInsertedUDFKey"].ToString())
                {
                    ExpandParentFolders(n);
                    Session["NewlyInsertedUDFKey"] = "";
                    hidNewlyCreatedNode.Value = n.Value;
                }

                // Substring(3) removes the two-letter prefix and the '@'. For example "NU@" plus a
                // key leaves just the key.
                if (LastSelectedKey.Length > 3 && LastSelectedKey.Substring(3) == setup.Key)
                {
                    ExpandParentFolders(n);
                    LastSelectedKey = string.Empty;
                }
            }
        }
    }

    /// <summary>
    /// Expands every ancestor up to the root, so the node is visible without being selected.
    /// </summary>
    private void ExpandParentFolders(System.Web.UI.WebControls.TreeNode currentNode)
    {
        //keep going upwards!
        System.Web.UI.WebControls.TreeNode parentNode = currentNode.Parent;
        if (parentNode != null)
        {
            parentNode.Expand();
            ExpandParentFolders(parentNode);
        }
    }

    /// <summary>
    /// Puts the setup to edit in Session["UdfSetupEdit"] and hides the tree panel. An empty key or
    /// "INSERT" creates a new setup of the given type code. Any other key loads that setup, and
    /// with clone set it also becomes the clone source under a "Copy of" name.
    /// </summary>
    private void StartEdit(string type, string nodeKey, bool clone) {
        // Clears the clone slot first, so a save after a plain edit or insert never counts as a
        // clone.
        PutCurrentCloneUdfSetupInSession(null);
        // AbEntry is the default when the session kind matches none of the five codes.
        Valraria.Data.UdfSetupFor ufor = Valraria.Data.UdfSetupFor.AbEntry;
        if (Session["UdfClient"].ToString().CompareTo("AB") == 0) {
            ufor = Valraria.Data.UdfSetupFor.AbEntry;
        } else if (Session["UdfClient"].ToString().CompareTo("OPP") == 0) {
            ufor = Valraria.Data.UdfSetupFor.Opportunity;
        } else if (Session["UdfClient"].ToString().CompareTo("CS") == 0) {
            ufor = Valraria.Data.UdfSetupFor.CSCase;
        } else if (Session["UdfClient"].ToString().CompareTo("CAM") == 0) {
            ufor = Valraria.Data.UdfSetupFor.Campaign;
        } else if (Session["UdfClient"].ToString().CompareTo("USER") == 0) {
            ufor = Valraria.Data.UdfSetupFor.User;
        }

        // An unknown type code on the insert path leaves the edit slot unchanged.
        if ((nodeKey == string.Empty) || (nodeKey.CompareTo("INSERT") == 0)) {
            PutCurrentCloneUdfSetupInSession(null);
            string parentfFolder = GetParentFolderKeyOfSelection();
            if (0 < parentfFolder.Length) {
                ReadUdfSetupParentFolder(parentfFolder, false);
            }
            if (type.CompareTo("FO") == 0) {
                Valraria.Data.UdfSetupFolder setup = new Valraria.Data.UdfSetupFolder(ufor);
                PutCurrentUdfSetupInSession(setup);
            } else if (type.CompareTo("AL") == 0) {
                Valraria.Data.UdfSetupAlphanumeric setup = new Valraria.Data.UdfSetupAlphanumeric(ufor);
                PutCurrentUdfSetupInSession(setup);
            } else if (type.CompareTo("NU") == 0) {
                Valraria.Data.UdfSetupNumeric setup = new Valraria.Data.UdfSetupNumeric(ufor);
                PutCurrentUdfSetupInSession(setup);
            } else if (type.CompareTo("DA") == 0) {
                Valraria.Data.UdfSetupDate setup = new Valraria.Data.UdfSetupDate(ufor);
                PutCurrentUdfSetupInSession(setup);
            } else if (type.CompareTo("TA") == 0) {
                Valraria.Data.UdfSetupTable setup = new Valraria.Data.UdfSetupTable(ufor);
                PutCurrentUdfSetupInSession(setup);
            }
        } else {
            Valraria.Data.UdfSetup setup = ReadUdfSetup(nodeKey);
            ReadUdfSetupDescription(nodeKey);
            ReadUdfSetupParentFolder(nodeKey, true);
            if (setup != null) {
                // The untouched loaded object is stored as the clone source. Name.Value is then
                // changed on that same reference before it is stored as the edit setup as well.
                if (clone) {
                    PutCurrentCloneUdfSetupInSession(setup);
                    string newName = "Copy of " + setup.Name.Value.Trim();
                    // Shortens the name to the field's limit with an ellipsis. For a limit of 20,
                    // "Copy of Customer reference no" is 29 chars. It is cut to 17, trimmed to
                    // "Copy of Customer" and becomes "Copy of Customer..." at 19 chars.
                    if (setup.Name.MaximumCharacters < newName.Length) {
                        newName = newName.Substring(0, setup.Name.MaximumCharacters - 3).TrimEnd() + "...";
                    }
                    setup.Name.Value = newName;
                } else {
                    PutCurrentCloneUdfSetupInSession(null);
                }
                PutCurrentUdfSetupInSession(setup);
            }
        }

        // Hiding the panel and clearing the selection means a later click on the same node fires
        // SelectedNodeChanged again.
        MainUdfPanel.Visible = false;
        if (UdfTreeView.SelectedNode != null)
        {
            UdfTreeView.SelectedNode.Selected = false;
        }
    }

    /// <summary>
    /// Loads the setup by key and asks UdfAccess for its folder path. getParent is passed through
    /// unchanged.
    /// </summary>
    private string ReadUdfSetupParentFolder(string udfSetupKey, bool getParent) {
        Valraria.Data.UdfAccess udfAccess = TabDialog.Master.CreateUdfAccess(TabDialog.LoginString);
        Valraria.Data.UdfSetup Setup = ReadUdfSetup(udfSetupKey);
        string parent = "";
        parent = udfAccess.ReadUdfSetupParentFolderPath(Setup, getParent);
        return parent;
    }


    /// <summary>
    /// Splits the "PREFIX@key" value. A value without '@' (for example a bare type code) leaves
    /// nodeKey empty, which StartEdit treats as an insert.
    /// </summary>
    public void UdfTreeView_SelectedNodeChanged(object sender, System.EventArgs e) {
        string nodeType = UdfTreeView.SelectedNode.Value;
        string[] cmdParts = nodeType.Split('@');
        string type = cmdParts[0];
        string nodeKey = string.Empty;
        if (cmdParts.Length > 1) {
            nodeKey = cmdParts[1];
        }
        EnableDisableControlsForUserRights(false);
        StartEdit(type, nodeKey, false);
    }

    /// <summary>
    /// Fills ddl with the options for userField and selects its current value. The sorted user list
    /// is cached in session and round-tripped through OptionAccess, so later binds reuse it.
    /// </summary>
    private void BindDropDownToUserField(System.Web.UI.WebControls.DropDownList ddl, Valraria.Data.MxString userField, bool includeEmptyItem)
    {
        ddl.Items.Clear();
        if (includeEmptyItem)
        {
            ddl.Items.Add(new System.Web.UI.WebControls.ListItem("", ""));
        }
        Valraria.Data.OptionAccess optionAccess = TabDialog.Master.CreateOptionAccess(TabDialog.LoginString);

        optionAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
        Session["__optionAccessUserCache"] = optionAccess.GetSortedUserList();

        Valraria.Data.OptionList optionList = optionAccess.ReadList(userField);
        foreach (Valraria.Data.Option option in optionList)
        {
            ddl.Items.Add(new System.Web.UI.WebControls.ListItem(option.DisplayValue, option.FieldValue));
        }
        try
        {
            // Setting SelectedValue to a value that is not in the list throws, so the catch falls
            // back to the empty choice.
            ddl.SelectedValue = userField.Value;
        }
        catch (Exception)
        {
            ddl.SelectedValue = "";
        }
    }

    /// <summary>
    /// Same as BindDropDownToUserField, but the options come from ReadAllUsersAndGroups, so groups
    /// are listed as well as users.
    /// </summary>
    private void BindDropDownToOwnerTypeField(System.Web.UI.WebControls.DropDownList ddl, Valraria.Data.MxString userField, bool includeEmptyItem)
    {
        ddl.Items.Clear();
        if (includeEmptyItem)
        {
            ddl.Items.Add(new System.Web.UI.WebControls.ListItem("", ""));
        }
        Valraria.Data.OptionAccess optionAccess = TabDialog.Master.CreateOptionAccess(TabDialog.LoginString);

        optionAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
        Session["__optionAccessUserCache"] = optionAccess.GetSortedUserList();

        Valraria.Data.OptionList optionList = optionAccess.ReadAllUsersAndGroups(userField, false);
        foreach (Valraria.Data.Option option in optionList)
        {
            ddl.Items.Add(new System.Web.UI.WebControls.ListItem(option.DisplayValue, option.FieldValue));
        }
        try
        {
            ddl.SelectedValue = userField.Value;
        }
        catch (Exception)
        {
            ddl.SelectedValue = "";
        }
    }

    /// <summary>
    /// Wires controlScript to the owner dropdown's change event and also writes it to the page, so
    /// it runs once on load. With the first owner entry selected, read access is reset to its first
    /// entry and disabled on the server side too.
    /// </summary>
    private void SetupAccessRightsEnableEvents(System.Web.UI.WebControls.DropDownList ddlOwner, System.Web.UI.WebControls.DropDownList ddlReadAccess, string controlScript)
    {
        ddlOwner.Attributes.Add("onchange", controlScript);
 
        Controls.Add(new System.Web.UI.LiteralControl(Valraria.Employee.SessionVars.ScriptEnclose(controlScript)));

        if (ddlOwner.SelectedIndex == 0)
        {
            ddlReadAccess.SelectedIndex = 0;
            ddlReadAccess.Enabled = false;
        }
    }
    
    /// <summary>
    /// The client script and the server state follow the same rule: while the annual box is
    /// unchecked, retain is forced on and disabled.
    /// </summary>
    private void SetupRetainYearEvents(System.Web.UI.WebControls.CheckBox ckAnnual, System.Web.UI.WebControls.CheckBox ckRetain)
    {
        string controlScript = "controlRetainYear('" + ckAnnual.ClientID.ToString() + "','" + ckRetain.ClientID.ToString() + "');";
        ckAnnual.Attributes.Add("onclick", controlScript);
        if (!ckAnnual.Checked)
        {
            ckRetain.Checked = true;
            ckRetain.Attributes.Add("disabled", "disabled");
        }
        else
        {
            ckRetain.Attributes.Remove("disabled");
        }
    }
    
    /// <summary>
    /// Collects key and the keys of all folders nested below it, at any depth, into foldersToOmit.
    /// This gives a folder together with its whole subtree.
    /// </summary>
    private void AddFoldersBelow(System.Collections.ArrayList foldersToOmit, Valraria.Data.UdfSetupList list, string key) {
        foldersToOmit.Add(key);
        foreach (Valraria.Data.UdfSetup setup in list) {
            if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupFolder)) && setup.ParentFolder.Value.CompareTo(key) == 0) {
                AddFoldersBelow(foldersToOmit, list, setup.Key);
            }
        }
    }
    
    /// <summary>
    /// Adds every folder under rootKey that is not in skipKeys to sortedList, keyed by a backslash
    /// path such as "\A\B" and mapped to the folder key. The recursion builds the path from parent
    /// names.
    /// </summary>
    private void AddFoldersToSortedList(Valraria.Data.UdfSetupList setupList, string rootKey, string rootPath, System.Collections.ArrayList skipKeys, System.Collections.SortedList sortedList) {
        string path;
        // recurse through folders
        foreach (Valraria.Data.UdfSetup setup in setupList) {
            if ((setup.GetType().Equals(typeof(Valraria.Data.UdfSetupFolder))
                && (rootKey.CompareTo(setup.ParentFolder.Value) == 0)
                    && !skipKeys.Contains(setup.Key))) {
                path = rootPath + "\\" + setup.Name.Value;
                // SortedList.Add throws on a duplicate key, so two same-named folders under one
                // parent would fail here.
                sortedList.Add(path, setup.Key);
                AddFoldersToSortedList(setupList, setup.Key, path, skipKeys, sortedList);
            }
        }
    }

    /// <summary>
    /// Session slot that holds the setup currently being edited. StartEdit fills it, and
    /// WriteItemToDatabase reads its key.
    /// </summary>
    private void PutCurrentUdfSetupInSession(Valraria.Data.UdfSetup setup) {
        Session["UdfSetupEdit"] = setup;
    }

    private Valraria.Data.UdfSetup GetCurrentUdfSetupFromSession() {
        return ((Valraria.Data.UdfSetup)Session["UdfSetupEdit"]);
    }

    /// <summary>
    /// Session slot that holds the clone source. When it is non-null, WriteToDatabase inserts
    /// instead of updating.
    /// </summary>
    private void PutCurrentCloneUdfSetupInSession(Valraria.Data.UdfSetup setup) {
        Session["UdfSetupCloneEdit"] = setup;
    }

    private Valraria.Data.UdfSetup GetCurrentCloneUdfSetupFromSession() {
        return ((Valraria.Data.UdfSetup)Session["UdfSetupCloneEdit"]);
    }

    /// <summary>
    /// Session slot for the table item being edited.
    /// </summary>
    private void PutCurrentUdfSetupItemInSession(Valraria.Data.UdfSetupTableItem setup) {
        Session["UdfSetupItemEdit"] = setup;
    }

    private Valraria.Data.UdfSetupTableItem GetCurrentUdfSetupItemFromSession() {
        return ((Valraria.Data.UdfSetupTableItem)Session["UdfSetupItemEdit"]);
    }
    
    /// <summary>
    /// Reads the logged-in user's four UDF setup rights through a fresh UdfAccess.
    /// </summary>
    private void EnableDisableControlsForUserRights(bool bInsert) {
        Valraria.Data.User user =
            TabDialog.Master.CreateUdfAccess(TabDialog.LoginString).GetLoggedInUser(Session["loginString"].ToString());

        bool allowRead = user.Rights.SetupUdfRead.Value;
        bool allowInsert = user.Rights.SetupUdfInsert.Value;
        bool allowModify = user.Rights.SetupUdfModify.Value;
        bool allowDelete = user.Rights.SetupUdfDelete.Value;

        if (bInsert)
        {
        }
    }

    /// <summary>
    /// Saves setup: it is inserted when it has no creator yet or a clone is pending, and updated
    /// otherwise. When a folder was cloned, that folder's contents are then copied into the saved
    /// folder.
    /// </summary>
    private void WriteToDatabase(Valraria.Data.UdfSetup setup, bool writeDescription, string description) {
        bool cloning = false;
        Valraria.Data.UdfSetup clone = GetCurrentCloneUdfSetupFromSession();
        string cloneFolderKey = "";
        if (clone != null) {
            cloning = true;
            // Only folder clones need their contents copied. Other cloned types are saved by the
            // single insert.
            if (clone.GetType().Equals(typeof(Valraria.Data.UdfSetupFolder))) {
                cloneFolderKey = clone.Key;
            }
        }
        Valraria.Data.UdfAccess udfAccess = TabDialog.Master.CreateUdfAccess(TabDialog.LoginString);
        if (setup.Creator.Value.Length == 0 || cloning) {
            udfAccess.UdfSetupInsert(setup);
        } else {
            udfAccess.UdfSetupUpdate(setup);
        }
        if (writeDescription) {
            udfAccess.SetUdfSetupDescription(setup, description);
        }
        // setup.Key is read after the insert, and the copy runs only for the five known kinds.
        if (0 < cloneFolderKey.Length) {
            if (Session["UdfClient"].ToString().CompareTo("AB") == 0) {
                udfAccess.UdfSetupCloneAbEntryFolderContents(setup.Key, cloneFolderKey);
            } else if (Session["UdfClient"].ToString().CompareTo("OPP") == 0) {
                udfAccess.UdfSetupCloneOpportunityFolderContents(setup.Key, cloneFolderKey);
            } else if (Session["UdfClient"].ToString().CompareTo("CS") == 0) {
                udfAccess.UdfSetupCloneCSCaseFolderContents(setup.Key, cloneFolderKey);
            } else if (Session["UdfClient"].ToString().CompareTo("CAM") == 0) {
                udfAccess.UdfSetupCloneCampaignFolderContents(setup.Key, cloneFolderKey);
            } else if (Session["UdfClient"].ToString().CompareTo("USER") == 0) {
                udfAccess.UdfSetupCloneUserFolderContents(setup.Key, cloneFolderKey);
            }
        }
    }

    /// <summary>
    /// Saves a table item under the key of the setup in Session["UdfSetupEdit"]. An empty Creator
    /// marks a new item. The item is passed by ref, so the data layer can replace it.
    /// </summary>
    private void WriteItemToDatabase(Valraria.Data.UdfSetupTableItem setup) {
        Valraria.Data.UdfAccess udfAccess = TabDialog.Master.CreateUdfAccess(TabDialog.LoginString);
        if (setup.Creator.Value.Length == 0) {
            udfAccess.UdfSetupTableItemInsert(GetCurrentUdfSetupFromSession().Key, ref setup);
        } else {
            udfAccess.UdfSetupTableItemUpdate(GetCurrentUdfSetupFromSession().Key, ref setup);
        }
    }

    private string GetParentFolderKeyOfSelection() {
        string parentKey = "";
        return parentKey;
    }

    /// <summary>
    /// Returns the stored description text for the setup key.
    /// </summary>
    private string ReadUdfSetupDescription(string udfSetupKey) {
        Valraria.Data.UdfAccess udfAccess = TabDialog.Master.CreateUdfAccess(TabDialog.LoginString);
        return udfAccess.GetUdfSetupDescription(udfSetupKey);
    }

    /// <summary>
    /// Looks up one setup by key in the list of the current kind and takes element [0]. Null is
    /// returned only when the session kind matches none of the five codes.
    /// </summary>
    private Valraria.Data.UdfSetup ReadUdfSetup(string udfSetupKey) {
        Valraria.Data.UdfAccess udfAccess = TabDialog.Master.CreateUdfAccess(TabDialog.LoginString);
        Valraria.Data.UdfSetup udf = null;
        
        if (Session["UdfClient"].ToString().CompareTo("AB") == 0) {
            udf = udfAccess.ReadAbEntryUdfSetupList(Valraria.Data.MxSearchString.MakeKEY(udfSetupKey))[0];
        } else if (Session["UdfClient"].ToString().CompareTo("OPP") == 0) {
            udf = udfAccess.ReadOpportunityUdfSetupList(Valraria.Data.MxSearchString.MakeKEY(udfSetupKey))[0];
        } else if (Session["UdfClient"].ToString().CompareTo("CS") == 0) {
            udf = udfAccess.ReadCSCaseUdfSetupList(Valraria.Data.MxSearchString.MakeKEY(udfSetupKey))[0];
        } else if (Session["UdfClient"].ToString().CompareTo("CAM") == 0) {
            udf = udfAccess.ReadCampaignUdfSetupList(Valraria.Data.MxSearchString.MakeKEY(udfSetupKey))[0];
        } else if (Session["UdfClient"].ToString().CompareTo("USER") == 0) {
            udf = udfAccess.ReadUserUdfSetupList(Valraria.Data.MxSearchString.MakeKEY(udfSetupKey))[0];
        }

        return udf;
    }

    /// <summary>
    /// Returns true when the check fails. Text that is not a number is read as -1, so with a
    /// minimum of 0 "abc" fails. The label shows the range message or is hidden and emptied.
    /// </summary>
    private bool CheckForValueInRange(string s, int minimum, int maximum, System.Web.UI.WebControls.Label lbl) {
        int integerValue = -1;
        bool failedCheck = false;
        try
        {
            integerValue = int.Parse(s);
        }
        catch (System.Exception)
        {
            integerValue = -1;
        }
        if (integerValue < minimum || integerValue > maximum)
        {
            lbl.Visible = true;
            lbl.Text = string.Format(m_StrResMgr.GetString(-1, "MSG_UDF_VAL_RANGE"), minimum.ToString(), maximum.ToString());
            failedCheck = true;
        }
        else
        {
            lbl.Visible = false;
            lbl.Text = "";
        }
        return failedCheck;
    }

    /// <summary>
    /// Returns true when s is longer than maxchars, and then shows the limit in lbl. Otherwise it
    /// hides and empties the label.
    /// </summary>
    private bool CheckForBelowMaxValue(string s, int maxchars, System.Web.UI.WebControls.Label lbl) {
        bool failedCheck = false;
        if (s.Length > maxchars) {
            lbl.Visible = true;
            lbl.Text = string.Format(m_StrResMgr.GetString(-1, "MSG_UDF_TOO_MANY_CHARS"), maxchars);
            failedCheck = true;
        } else {
            lbl.Visible = false;
            lbl.Text = "";
        }
        return failedCheck;
    }

    /// <summary>
    /// Returns true for a blank name or a name already used in folderKey, ignoring ignoreKey, and
    /// shows the reason in lbl.
    /// </summary>
    private bool CheckForDuplicateUdfNameInFolder(string folderKey, string name, string ignoreKey, System.Web.UI.WebControls.Label lbl) {

        if (name.Trim().Length == 0) {
            lbl.Visible = true;
            lbl.Text = m_StrResMgr.GetString(-1, "MSG_UDF_NAME_MANDATORY");
            return true;
        }

        // If the label is already showing a message with this exact quoted name, the name is
        // accepted without another lookup. Submitting the same name again after the warning
        // therefore passes.
        if (lbl.Visible == true && lbl.Text.IndexOf("\"" + name + "\"") > 0)
        {
            return false;
        }

        Valraria.Data.UdfAccess udfAccess = TabDialog.Master.CreateUdfAccess(TabDialog.LoginString);

        // taken stays false when the session kind matches none of the five codes.
        bool taken = false;
        if (Session["UdfClient"].ToString().CompareTo("AB") == 0) {
            taken = udfAccess.IsAbEntryUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);
        } else if (Session["UdfClient"].ToString().CompareTo("OPP") == 0) {
            taken = udfAccess.IsOpportunityUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);
        } else if (Session["UdfClient"].ToString().CompareTo("CS") == 0) {
            taken = udfAccess.IsCSCaseUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);
        } else if (Session["UdfClient"].ToString().CompareTo("CAM") == 0) {
            taken = udfAccess.IsCampaignUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);
        } else if (Session["UdfClient"].ToString().CompareTo("USER") == 0) {
            taken = udfAccess.IsUserUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);
        }

        if (taken) {
            lbl.Visible = true;
            lbl.Text = string.Format(m_StrResMgr.GetString(-1, "MSG_UDF_NAME_EXISTS"), name);
        } else {
            lbl.Visible = false;
            lbl.Text = "";
        }
        return taken;
    }
    
    #region Sorting
    
    /// <summary>
    /// Copies oList into an ArrayList, sorts it with OptionsComparer and returns a new list. The
    /// input list is left in its original order.
    /// </summary>
    private Valraria.Data.OptionList SortOptionList(Valraria.Data.OptionList oList) {
        System.Collections.ArrayList list = new System.Collections.ArrayList(oList);
        list.Sort(new Valraria.Employee.Comparers.OptionsComparer());
        Valraria.Data.OptionList sortedList = new Valraria.Data.OptionList();
        foreach (Valraria.Data.Option o in list) {
            sortedList.Add(o);        
        }
        return sortedList;
    }
    
    /// <summary>
    /// Same pattern as SortOptionList, using UdfSetupComparer for UDF setups.
    /// </summary>
    private Valraria.Data.UdfSetupList SortUdfSetupList(Valraria.Data.UdfSetupList oList) {
        System.Collections.ArrayList list = new System.Collections.ArrayList(oList);
        list.Sort(new Valraria.Employee.Comparers.UdfSetupComparer());
        Valraria.Data.UdfSetupList sortedList = new Valraria.Data.UdfSetupList();
        foreach (Valraria.Data.UdfSetup o in list) {
            sortedList.Add(o);        
        }
        return sortedList;
    }
    
    #endregion

    // Helper class to hold Tree nodes and collections together
    private class RootNode
    {
        /// <summary>
        /// Tree node built or wrapped by this holder.
        /// </summary>
        public System.Web.UI.WebControls.TreeNode Node;
        /// <summary>
        /// Collection of members kept together with the node.
        /// </summary>
        public System.Collections.CollectionBase MemberList;
        public string ItemName;

        public RootNode(string NodeText, string NodeValue, System.Collections.CollectionBase Members)
        {
            Node = new System.Web.UI.WebControls.TreeNode(NodeText,NodeValue);
            // Overwrite default mode of NavigateUrl
            Node.SelectAction = System.Web.UI.WebControls.TreeNodeSelectAction.Expand;
            MemberList = Members;
            ItemName = NodeText;
        }

        /// <summary>
        /// The node shows NodeText, while ItemName holds the separate display name.
        /// </summary>
        public RootNode(string NodeText, string NodeValue, System.Collections.CollectionBase Members, string ItemDisplayName)
        {
            Node = new System.Web.UI.WebControls.TreeNode(NodeText,NodeValue);
            // Overwrite default mode of NavigateUrl
            Node.SelectAction = System.Web.UI.WebControls.TreeNodeSelectAction.Expand;
            MemberList = Members;
            ItemName = ItemDisplayName;
        }

        /// <summary>
        /// Wraps an existing node. ItemName is left null.
        /// </summary>
        public RootNode(System.Web.UI.WebControls.TreeNode ExistingNode, System.Collections.CollectionBase Members)
        {
            Node = ExistingNode;
            MemberList = Members;
        }

        /// <summary>
        /// Creates an empty holder. Node and MemberList start null.
        /// </summary>
        public RootNode()
        {
            Node = null;
            MemberList = null;
        }
    }
}
