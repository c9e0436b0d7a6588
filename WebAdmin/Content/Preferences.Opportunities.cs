using System;
using System.Collections;
using System.Data;
using System.Text;

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valraria.Data;
using Valraria.Web;

public partial class Content_Preferences : MaxAdminContentPage
{
    
    /// <summary>
    /// event handler for SelectedNodeChanged event
    /// </summary>
    public void OppCategoriesTreeView_SelectedNodeChanged(object sender, EventArgs e)
    {
        // Check if session has expired
        if (Session[OppPreferencesSessionVarID] == null) throw new RenvaZa.SessionExpiredException();

        // can't find the correct key names(value-pair) of the code, so we determine the 
        // information in order to split it by comma.
        HTMLString = OppCategoriesTreeView.SelectedNode.Value;

        // Tree node values are "<Code>" for category nodes and "<Code>,<Key>" for item nodes, so
        // index 0 is always the category code and index 1, when present, is the item key.
        string[] arrNodeNameKey = HTMLString.Split(',');
        string NodeCode = arrNodeNameKey[0];
        string NodeKey = string.Empty;

        // since the status items do not contain any keys, just split it into 1 (<Code> only)
        // while the trivial information contains 2 (<Code>,<Key> )
        if (arrNodeNameKey.Length > 1)
        {
            // An empty NodeKey means the selected node is a category or an "add new" link, and
            // FindOppPreference then hands back a fresh object to be created instead of an
            // existing item.
            NodeKey = arrNodeNameKey[1];
        }
        
        OppCategoryPanel.DefaultButton = "OppCategorySubmitButton";
        SetFocus(OppCategoryValue);
        EnableStageFormElements(true);

        // Codes "10", "11", "12" and "16" are the status categories that hold completion reasons;
        // the same four values are checked in FindOppPreference, so a new status code must be
        // added in both places.
        bool IsStatus = (NodeCode == "10" || NodeCode == "11" || NodeCode == "12" ||  NodeCode == "16");
        bool IsStage = false;
        bool IsTrivial = false;

        // The code and key are kept in ViewState because UpdateOppPreferences runs on a later
        // postback and looks the item up again from these two values.
        ViewState["CurrentCode"] = NodeCode;
        ViewState["CurrentKey"]  = NodeKey;
        BindCreatorAndRequestor(OppCategoryCreator, OppCategoryRequestedBy);
        OppCategoryCreator.Enabled = false;
        OppCategoryValue.Text = "";

        RootNode CurNode = null;
        object oCurrentObject = null;

        // CurNode stays null when no root node has the given code, and oCurrentObject stays null
        // when the key is not found among that node's members.
        FindOppPreference(NodeCode, NodeKey, out CurNode, out oCurrentObject);

        OppCategoryFormLabel.Text = CreateFormHeaderText(NodeKey, CurNode);

        ClearOppDupeWarningMessage();

        // there's an undelying key, either to modify. or to add (new items will be created)
        if (oCurrentObject != null)
        {
            String sub = String.Empty;
            String mod = m_StrResMgr.GetString(-1, "GEN_TXT_MODIFY");

            if (NodeKey == string.Empty)
                mod = m_StrResMgr.GetString(-1, "GEN_TXT_ADD");
                
            // The branches compare runtime type names as strings, so renaming or subclassing these
            // entity types stops the matching form branch from running.
            if (oCurrentObject.GetType().Name == "OpportunityStage")
            {
                IsStage = true;
                OpportunityStage os = (OpportunityStage)oCurrentObject;
                OppCategoryFormLabel.Text = CreateFormHeaderText(NodeKey, CurNode,  m_StrResMgr.GetString(-1, "GEN_TXT_STAGE"));
                OppCategoryValueLabel.Text = m_StrResMgr.GetString(-1, "GEN_TXT_STAGE") + ": ";
                OppCategoryRequired.ErrorMessage = String.Format(m_StrResMgr.GetString(-1, "MSG_PREF_NAME_REQUIRED"), m_StrResMgr.GetString(-1, "GEN_TXT_STAGE"));
                OppCategoryValue.Text = os.Name.Value;
                OppCategoryValue.MaxLength = os.Name.MaximumCharacters;
                StageRangeFromText.Text = os.From.Value.ToString();
                StageRangeToText.Text = os.To.Value.ToString();
                // A system stage keeps its lower bound fixed, so the From box is disabled for it
                // while To and the name can still be changed.
                StageRangeFromText.Enabled = !(os.IsSystemStage.Value);
                sub = m_StrResMgr.GetString(-1, "GEN_TXT_STAGE");
            }
            else if (oCurrentObject.GetType().Name == "UdfSetupTableItem") 
            {
                IsTrivial = true;
                OppCategoryValue.Text = ((UdfSetupTableItem)oCurrentObject).Name.Value;
                OppCategoryValueLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_ITEM") + " ";
                OppCategoryRequired.ErrorMessage = String.Format(m_StrResMgr.GetString(-1, "MSG_PREF_NAME_REQUIRED"), m_StrResMgr.GetString(-1, "GEN_PREF_CONF_RATING"));
                OppCategoryValue.MaxLength = ((UdfSetupTableItem)oCurrentObject).Name.MaximumCharacters;
                SelectDropDownItem(((UdfSetupTableItem)oCurrentObject).Creator.Value, OppCategoryCreator);
                SelectDropDownItem(((UdfSetupTableItem)oCurrentObject).RequestedBy.Value, OppCategoryRequestedBy);
                sub = m_StrResMgr.GetString(-1, "GEN_PREF_CONF_RATING");
            }
            else if (oCurrentObject.GetType().Name == "OpportunityCompletionReason")
            {
                IsStatus = true;
                OppCategoryValue.Text = ((OpportunityCompletionReason)oCurrentObject).Name.Value;
                OppCategoryValue.MaxLength = ((OpportunityCompletionReason)oCurrentObject).Name.MaximumCharacters;
                OppCategoryFormLabel.Text = CreateFormHeaderText(NodeKey, CurNode, m_StrResMgr.GetString(-1, "GEN_PREF_COMP_REASON"));
                OppCategoryValueLabel.Text = m_StrResMgr.GetString(-1, "GEN_TXT_REASON") + ": ";
                OppCategoryRequired.ErrorMessage = String.Format(m_StrResMgr.GetString(-1, "MSG_PREF_NAME_REQUIRED"), m_StrResMgr.GetString(-1, "GEN_TXT_REASON"));
                // The status list is matched on the reason's own StatusId rather than on NodeCode,
                // so an existing reason always shows the status it is stored under.
                ListItem li = OppCategoryStatusList.Items.FindByValue(((OpportunityCompletionReason)oCurrentObject).StatusId.Value.ToString());
                if (li != null)
                {
                    // Clearing SelectedIndex first keeps the DropDownList from ending up with two
                    // selected items, which throws when it renders.
                    OppCategoryStatusList.SelectedIndex = -1;
                    li.Selected = true;
                }                
                // when it's in use, cannot change status
                OppCategoryStatusList.Enabled = !CreateOpportunityAccess().IsCompletionReasonActive(((OpportunityCompletionReason)oCurrentObject).Key);
                sub = m_StrResMgr.GetString(-1, "GEN_PREF_COMP_REASON");
            }
            SectionSubTitle.Text = String.Format(m_StrResMgr.GetString(-1, "GEN_PREF_SUBTITLE"), sub, mod);
        }
        else // to Create
        {
            // The else branch is entered only when oCurrentObject is null, so a new item of the
            // selected category is looked up and the form is set up to create it.
            FindOppPreference(NodeCode, string.Empty, out CurNode, out oCurrentObject);
            ViewState["CurrentKey"] = string.Empty;
            if (oCurrentObject is OpportunityStage) // modifying a stage means that it's a newly added item.
            {
                OppCategoryValue.MaxLength = ((OpportunityStage)oCurrentObject).Name.MaximumCharacters;
                OppCategoryFormLabel.Text = CreateFormHeaderText(NodeKey, CurNode, m_StrResMgr.GetString(-1, "GEN_TXT_STAGE"));
                OppCategoryRequired.ErrorMessage = String.Format(m_StrResMgr.GetString(-1, "MSG_PREF_NAME_REQUIRED"), m_StrResMgr.GetString(-1, "GEN_TXT_STAGE"));
                OppCategoryValueLabel.Text = m_StrResMgr.GetString(-1, "GEN_TXT_STAGE") + ": ";
                SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_OPP_ADD_STAGE");
            }
            else if (oCurrentObject is UdfSetupTableItem) 
            {
                OppCategoryValue.MaxLength = ((UdfSetupTableItem)oCurrentObject).Name.MaximumCharacters;
                OppCategoryRequired.ErrorMessage = String.Format(m_StrResMgr.GetString(-1, "MSG_PREF_NAME_REQUIRED"), m_StrResMgr.GetString(-1, "GEN_PREF_RATING"));
                OppCategoryValueLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_ITEM") + " ";
                SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_OPP_ADD_CONF_RATING");
            }
            else if (oCurrentObject is OpportunityCompletionReason)
            {
                OppCategoryValue.MaxLength = ((OpportunityCompletionReason)oCurrentObject).Name.MaximumCharacters;
                OppCategoryFormLabel.Text = CreateFormHeaderText(NodeKey, CurNode, m_StrResMgr.GetString(-1, "GEN_PREF_COMP_REASON"));
                OppCategoryValueLabel.Text = m_StrResMgr.GetString(-1, "GEN_TXT_REASON") + ": ";
                OppCategoryRequired.ErrorMessage = String.Format(m_StrResMgr.GetString(-1, "MSG_PREF_NAME_REQUIRED"), m_StrResMgr.GetString(-1, "GEN_TXT_REASON"));
                // For a new reason the status preselected in the list is the category the user
                // clicked, taken from NodeCode.
                ListItem li = OppCategoryStatusList.Items.FindByValue(NodeCode);
                if (li != null)
                {
                    OppCategoryStatusList.SelectedIndex = -1;
                    li.Selected = true;
                }
                SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_OPP_ADD_COMP_REASON");
            }
        }

        // Only the rows that match the found object type are shown; when no object is found all
        // four rows stay hidden and only the name field remains.
        TableRowRequestedBy .Visible = IsTrivial;
        TableRowCreator     .Visible = IsTrivial;
        TableRowStatuses    .Visible = IsStatus;
        TableRowStageRanges .Visible = IsStage;
        TableRowStageRanges2.Visible = IsStage;

        MainOpportunityPanel.Visible = false;
        OppCategoryPanel.Visible = true;
        
        // clear "Selected" property
        OppCategoriesTreeView.SelectedNode.Selected = false;        
        
    }
    
    /// <summary>
    /// find the node and the node key/code, looping through the session data to find if the
    /// NodeKey and Code are existing. All the data that are read from the read preferences stored procedures
    /// are stored in a session data for faster access. The data is in a tree format stored in arraylist
    /// </summary>
    private void FindOppPreference(string NodeCode, string NodeKey, out RootNode oResultNode, out object oResultObject)
    {
        // Session data is a list of RootNode entries whose MemberList holds one of three list
        // types; the caller checks first that this session value is not null.
        ArrayList Data = (ArrayList)Session[OppPreferencesSessionVarID];

        oResultNode = null;
        oResultObject = null;
        foreach (RootNode n in Data)
        {
            if (n.Node.Value == NodeCode) // found, (parent nodes)
            {
                oResultNode = n;
                
                // For an existing item only the members of the matched category are searched, and
                // a key that is not found leaves oResultObject null.
                if (NodeKey != string.Empty)
                {
                    if (n.MemberList.GetType().Name == "UdfSetupTableItemList")
                    {
                        // child nodes, get the key of this name.
                        foreach (UdfSetupTableItem st in (UdfSetupTableItemList)n.MemberList)
                        {
                            if (st.Key == NodeKey)
                            {
                                oResultObject = st;
                                break;
                            }
                        }
                    }
                    else if (n.MemberList.GetType().Name == "OpportunityCompletionReasonList")
                    {
                        // child nodes, get the key of this name.
                        foreach (OpportunityCompletionReason st in (OpportunityCompletionReasonList)n.MemberList)
                        {
                            if (st.Key == NodeKey)
                            {
                                oResultObject = st;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // child nodes, get the key of this name.
                        foreach (OpportunityStage st in (OpportunityStageList)n.MemberList)
                        {
                            if (st.Key == NodeKey)
                            {
                                oResultObject = st;
                                break;
                            }
                        }
                    }
                }                
                else
                {
                    // no underlying key means that an item is like to be added
                    if (NodeCode == "Stages")
                    {
                        oResultObject = new OpportunityStage();
                    }
                    else if (NodeCode == "10"  || NodeCode == "11" || NodeCode == "12" || NodeCode == "16")
                    {
                        // A new reason starts with its status set from the clicked category code,
                        // and int.Parse is safe here because the code is one of the four numeric
                        // values just checked.
                        oResultObject = new OpportunityCompletionReason();
                        ((OpportunityCompletionReason)oResultObject).StatusId.Value = int.Parse(NodeCode);
                    }
                    else
                    {
                        // default (trivial information by default)
                        oResultObject = new UdfSetupTableItem();
                    }
                }
                // Only the first root node with a matching code is used.
                break;
            }
        }

    }
    
    /// <summary>
    /// helper functions for message management
    /// </summary>
    private void ClearOppNoItemSelectedMessage(ButtonLocation location)
    {
        if (location == ButtonLocation.Both || location == ButtonLocation.Top)
        {
            DeleteOppNoItemSelected.Visible = false;
        }
        if (location == ButtonLocation.Both || location == ButtonLocation.Bottom)
        {
            DeleteOppNoItemSelected2.Visible = false;
        }
    }

    /// <summary>
    /// Handles the delete button click event while it opens the delete confirmation dialog.
    /// </summary>
    protected void DeleteOppCategoryButton_OnClick(object sender, EventArgs e)
    {
        
        // select the current selected item before proceeding.
        SelectTreeView(OppCategoriesTreeView);
        ClearOppNoItemSelectedMessage(ButtonLocation.Both);
        
        // proceed by display the confirmation dialog,
        if (OppCategoriesTreeView.CheckedNodes.Count > 0)
        {

            // The checked nodes are stored before the checks run, so the Yes handler can delete
            // the same set of nodes on a later postback.
            StoreCheckedNodes(OppCategoriesTreeView);
            // check if the checked categories are active
            bool activeReason = false; // for reasons
            bool systemStage = false;  // for stages
            int  arCount = 0;          // active reasons count
            int  ssCount = 0;          // system stages count

            // Checked "add new" links and category nodes have no matching item key, so they add
            // nothing to either count.
            VerifyCheckedOppCategoriesPriorDelete(out activeReason, out systemStage, out arCount, out ssCount);

            DisplayDeleteOppConfirmation(activeReason, systemStage, arCount, ssCount, true);
        }
        else
        {
            DeleteOppNoItemSelected.Visible = true;
        }
        
       
    }
    
    /// <summary>
    /// handler for the bottom delete button
    /// </summary>
    protected void DeleteOppCategoryButton2_OnClick(object sender, EventArgs e)
    {
        SelectTreeView(OppCategoriesTreeView);
        ClearOppNoItemSelectedMessage(ButtonLocation.Both);

        if (OppCategoriesTreeView.CheckedNodes.Count > 0)
        {
            StoreCheckedNodes(OppCategoriesTreeView);

            // check if the checked categories are active
            bool activeReason = false; // for reasons
            bool systemStage = false;  // for stages
            int  arCount = 0;          // active reasons count
            int  ssCount = 0;          // system stages count

            VerifyCheckedOppCategoriesPriorDelete(out activeReason, out systemStage, out arCount, out ssCount);

            DisplayDeleteOppConfirmation(activeReason, systemStage, arCount, ssCount, false);
        }
        else
        {
            DeleteOppNoItemSelected2.Visible = true;
        }
    }


    /// <summary>
    /// Verifies opportunity stages prior opening delete confirmation
    /// </summary>
    private void VerifyCheckedOppCategoriesPriorDelete(out bool bActiveReason, out bool bSystemStage, out int arCount, out int ssCount)
    {
        OpportunityAccess access = CreateOpportunityAccess();
        ArrayList Data = (ArrayList)Session[OppPreferencesSessionVarID];

        bActiveReason = false;
        bSystemStage = false;
        arCount = ssCount = 0;
        TreeNode nodeItem;
        
        foreach (RootNode n in Data)
        {
            // these these lists are categories that cannot be deleted.
            if (n.MemberList.GetType().Name == "OpportunityStageList")
            {
                foreach (TreeNode node in OppCategoriesTreeView.CheckedNodes)
                {
                    nodeItem = node;
                    foreach (OpportunityStage item in (OpportunityStageList)n.MemberList)
                    {
                        // The node value "<Code>,<Key>" must equal the item's full value exactly.
                        if (nodeItem.Value == n.Node.Value + "," + item.Key)
                        {
                            if (item.IsSystemStage.Value == true)
                            {
                                ssCount = ssCount + 1;
                                // The break leaves only the inner item loop, so each checked node
                                // adds at most one to ssCount.
                                bSystemStage = true; break;
                            }
                        }
                    }                
                }
            }            
            if (n.MemberList.GetType().Name == "OpportunityCompletionReasonList")
            {
                foreach (TreeNode node in OppCategoriesTreeView.CheckedNodes)
                {
                    nodeItem = node;
                    foreach (OpportunityCompletionReason item in (OpportunityCompletionReasonList)n.MemberList)
                    {
                        if (nodeItem.Value == n.Node.Value + "," + item.Key)
                        {
                            // check if it's active
                            if (access.IsCompletionReasonActive(item.Key) == true)
                            {
                                bActiveReason = true;
                                arCount = arCount + 1;
                                break;
                            }
                        }
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Displays the opportunity delete confirmation box
    /// </summary>
    private void DisplayDeleteOppConfirmation(bool bActiveReason, bool bSystemStage, int arCount, int ssCount, bool isUpperPart)
    {
        if (isUpperPart)
        {
            DeleteOppCategoryWarningLabel.Visible = bActiveReason;
            DeleteOppCategorySystemStageWarningLabel.Visible = bSystemStage;
            // The delete button in the other half of the page is disabled until Yes or No restores
            // both halves.
            DeleteOppCategoryButton2.Enabled = false;
        }
        else
        {
            DeleteOppCategoryWarningLabel2.Visible = bActiveReason;
            DeleteOppCategorySystemStageWarningLabel2.Visible = bSystemStage;
            DeleteOppCategoryButton.Enabled = false;
        }
        
        // Confirmation is offered only when at least one checked node is neither a system stage
        // nor an active reason. For example, 3 checked nodes with 1 active reason and 2 system
        // stages gives 3 == 3, so only an OK button is shown, while 4 checked nodes would give the
        // Yes/No choice.
        if ((arCount + ssCount) != OppCategoriesTreeView.CheckedNodes.Count)
        {
            // The tree is locked while the confirmation is open so that the checked set cannot
            // change before Yes is clicked.
            OppCategoriesTreeView.Enabled = false;
            
            if (isUpperPart)
            {
                DeleteOppCategoryMultiView.SetActiveView(DeleteOppCategoryConfirmView);
                DeleteOppNoItemSelected.Visible = false;
                DeleteOppCategoryConfirmLabel.Visible = true;
                DeleteOppCategoryYesButton.Visible = true;
                DeleteOppCategoryNoButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");
                DeleteOppCategoryNoButton.ImageUrl = "~/images/buttons/btnNo.gif";
            }
            else
            {
                DeleteOppCategoryMultiView2.SetActiveView(DeleteOppCategoryConfirmView2);
                DeleteOppNoItemSelected2.Visible = false;
                DeleteOppCategoryConfirmLabel2.Visible = true;
                DeleteOppCategoryYesButton2.Visible = true;
                DeleteOppCategoryNoButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");
                DeleteOppCategoryNoButton2.ImageUrl = "~/images/buttons/btnNo.gif";
            }
        }
        else
        {
            if (isUpperPart)
            {
                DeleteOppCategoryMultiView.SetActiveView(DeleteOppCategoryConfirmView);
                DeleteOppCategoryConfirmLabel.Visible = false;
                DeleteOppCategoryYesButton.Visible = false;
                DeleteOppCategoryNoButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_OK");
                DeleteOppCategoryNoButton.ImageUrl = "~/images/buttons/btnOK.gif";
            }
            else
            {
                DeleteOppCategoryMultiView2.SetActiveView(DeleteOppCategoryConfirmView2);
                DeleteOppCategoryConfirmLabel2.Visible = false;
                DeleteOppCategoryYesButton2.Visible = false;
                DeleteOppCategoryNoButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_OK");
                DeleteOppCategoryNoButton2.ImageUrl = "~/images/buttons/btnOK.gif";
            }


        }
    }
    
    /// <summary>
    /// Selects the tree view item stored in the current selected value path, to keep the selection
    /// consistent when an item has been selected/checked before going to the Category Edit/New page.
    /// </summary>
    private void SelectTreeView(TreeView tView)
    {
        // The value path is kept in a client-side field, so the selection can be restored after a
        // postback; a path that is not found leaves the selection unchanged.
        TreeNode node = tView.FindNode(CurrentSelectedTreeNodeValuePath.Value);
        if (node != null)
        {
            node.Selected = true;
            return;
        }
    }
    
    /// <summary>
    /// Handles the Yes delete button clicking event
    /// </summary>
    protected void DeleteOppCategoryYesButton_OnClick(object sender, EventArgs e)
    {
        
        ArrayList Data = (ArrayList)Session[OppPreferencesSessionVarID];

        // Both the session data and the tree branches are updated, with
        // PopulateOpportunityTreeBranch used to rebuild the affected branches.
        DeleteTreeItems(Data, OppCategoriesTreeView, PopulateOpportunityTreeBranch);
        
        // revert back to original view, this time we must switch from the bottom and 
        // to the top as well.
        DeleteOppCategoryMultiView.SetActiveView(DeleteOppCategoryView);
        // The top and bottom confirmation areas are both reset, because either one could have
        // opened the confirmation.
        DeleteOppCategoryMultiView2.SetActiveView(DeleteOppCategoryView2);
        DeleteOppCategoryButton.Enabled = true;
        DeleteOppCategoryButton2.Enabled = true;
        OppCategoriesTreeView.Enabled = true;
    }

    /// <summary>
    /// Handles the No delete button clicking event
    /// </summary>
    protected void DeleteOppCategoryNoButton_OnClick(object sender, EventArgs e)
    {
        // revert back the confirmation into normal
        DeleteOppCategoryMultiView.SetActiveView(DeleteOppCategoryView);
        DeleteOppCategoryMultiView2.SetActiveView(DeleteOppCategoryView2);
        DeleteOppCategoryButton.Enabled = true;
        DeleteOppCategoryButton2.Enabled = true;
        OppCategoriesTreeView.Enabled = true;
    }
    
    /// <summary>
    /// Handles the form submit button event after saving(form validation terminated)
    /// </summary>
    protected void OppCategorySubmitButton_Click(object sender,EventArgs e)
    {
        UpdateOppPreferences();
    }
    
    /// <summary>
    /// Updates the preferences as per user request (especially when the [OK] button was clicked on
    /// plus other necessary controls for stage
    /// </summary>
    private void UpdateOppPreferences()
    {
        // ViewState "CurrentKey" is null only if no node was ever selected, and an empty string
        // means an item is being created.
        string NodeKey = ViewState["CurrentKey"] as string;
        // nothing to update without a stored key
        if (NodeKey == null)
        { 
            return; 
        }

        // select the current selected item before proceeding this is to maintain the selected item
        // when the form has been submitted (to maintain consistency)
        SelectTreeView(OppCategoriesTreeView);
        // get the current node code e.g. 1,2,3,4 or (Stages)
        string NodeCode = ViewState["CurrentCode"] as string;

        // prepare other module use. properties
        RootNode rn;
        object oCurrentObject = null;
        // oCurrentObject is assumed not to be null from here on, since each type check below calls
        // GetType on it.
        FindOppPreference(NodeCode, NodeKey, out rn, out oCurrentObject);

        // check boxes are empty
        if (OppCategoryValue.Text.Trim() == string.Empty) return;

        if (oCurrentObject.GetType().Name == "UdfSetupTableItem") // conf. rating
        {
            UdfSetupTableItem thisObj = (UdfSetupTableItem)oCurrentObject;

            if (NodeKey == string.Empty) // new conf rating
            {
                // check if duplicate occured, if then return.
                if (!OppDupeWarningLabel.Visible && CheckOppDuplicate(OppCategoryValue.Text, OpportuntyPreferenceKind.Rating))
                {
                    ShowDupeWarningMessage(); return;
                }

                // proceed
                thisObj = new UdfSetupTableItem();
                thisObj.Name.Value = OppCategoryValue.Text;
                thisObj.RequestedBy.Value = OppCategoryRequestedBy.SelectedValue;
                CreateUdfAccess().UdfSetupTableItemInsert(NodeCode, ref thisObj);
                // The cached members are dropped here because the ratings list is fetched again
                // below and reassigned to the node.
                rn.MemberList.Clear();
            }
            else
            {
                thisObj.Name.Value = OppCategoryValue.Text;
                thisObj.RequestedBy.Value = OppCategoryRequestedBy.SelectedValue;
                CreateUdfAccess().UdfSetupTableItemUpdate(NodeCode, ref thisObj);
            }

            // refetch and display to the interface for immediate update without full page refresh
            UdfSetupList usl = CreateUdfAccess().ReadOpportunityUdfSetupList(String.Format("KEY(\"{0}\")", NodeCode), true);
            if (usl.Count > 0)
            {
                // update the treeview and the session data.
                UdfSetupTable ust = (UdfSetupTable)usl[0];
                // Only the top-level tree nodes are searched, so ratings categories must sit at
                // the root of the tree.
                foreach (TreeNode node in OppCategoriesTreeView.Nodes)
                {
                    if (node.Value == rn.Node.Value)
                    {
                        node.ChildNodes.Clear();
                        rn.Node = node;
                        rn.MemberList = ust.Items;
                        PopulateOpportunityTreeBranch(rn);
                        break;
                    }
                }
            }
        }
        else if (oCurrentObject.GetType().Name == "OpportunityCompletionReason") // statuses
        {
            OpportunityCompletionReason thisObj = (OpportunityCompletionReason)oCurrentObject;
            if (NodeKey == string.Empty) // new reason
            {
                // check if duplicate occured, if then return.
                if (!OppDupeWarningLabel.Visible && CheckOppDuplicate(OppCategoryValue.Text, OpportuntyPreferenceKind.Reason))
                {
                    ShowDupeWarningMessage(); return;
                }

                // The status comes from the dropdown, so a new reason can be filed under a
                // different status than the category that was clicked.
                int newStatusId = int.Parse(OppCategoryStatusList.SelectedValue);
                // proceed with new reason
                if (thisObj == null)
                {
                    thisObj = new OpportunityCompletionReason(int.Parse(OppCategoryStatusList.SelectedValue));
                }
                else
                {
                    thisObj.StatusId.Value = newStatusId;
                }
                thisObj.Name.Value = OppCategoryValue.Text;
                CreateOpportunityAccess().InsertOpportunityCompletionReason(thisObj);                

                // refresh dependent nodes
                if (newStatusId.ToString() != NodeCode)
                {
                    RefreshOppStatusBranches(newStatusId.ToString());
                }
            }
            else
            {
                int newStatusId = int.Parse(OppCategoryStatusList.SelectedValue);
                thisObj.Name.Value = OppCategoryValue.Text;
                thisObj.StatusId.Value = newStatusId;
                CreateOpportunityAccess().UpdateOpportunityCompletionReason(thisObj);

                // refresh dependent nodes
                if (newStatusId.ToString() != NodeCode)
                {
                    RefreshOppStatusBranches(newStatusId.ToString());
                }
            }
            // refresh dependent nodes
            RefreshOppStatusBranches(NodeCode);
        }
        else if (oCurrentObject.GetType().Name == "OpportunityStage")
        {
            OpportunityStage thisObj = (OpportunityStage)oCurrentObject;
            int NewFrom = 0, NewTo = 0;
            try
            {
                NewFrom = int.Parse(StageRangeFromText.Text);
                // Values outside 0 to 100 or text that is not a number end the method silently
                // through the catch, and the form stays open.
                if (NewFrom < 0 || NewFrom > 100) throw new Exception(); // catch block equal to return;
                NewTo   = int.Parse(StageRangeToText.Text);
                if (NewTo < 0 || NewTo > 100) throw new Exception(); // catch block equal to return;
            }
            catch
            {
                return;
            }

            // and validate if from > to
            if (NewFrom > NewTo){ return;}

            if (NodeKey == string.Empty) // new stage
            {
                // check if duplicate occured, if then return.
                if (CheckOppDuplicate(OppCategoryValue.Text, OpportuntyPreferenceKind.Stage))
                {
                    ShowDupeErrorMessage(); return;
                }

                // Stages are always created from a new object and do not reuse the placeholder
                // returned by FindOppPreference.
                thisObj = new OpportunityStage();
                thisObj.Name.Value = OppCategoryValue.Text;
                thisObj.From.Value = NewFrom;
                thisObj.To.Value   = NewTo;
                CreateOpportunityAccess().InsertOpportunityStage(thisObj);
                
            }
            else
            {
                thisObj.Name.Value = OppCategoryValue.Text;
                thisObj.From.Value = NewFrom;
                thisObj.To.Value = NewTo;
                CreateOpportunityAccess().UpdateOpportunityStage(thisObj);
            }
            // update
            RefreshOppStages();
        }

        // The edit form closes only when a save path finishes; every early return above leaves it
        // open.
        MainOpportunityPanel.Visible = true;
        OppCategoryPanel.Visible = false;
        SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_OPP");
        ClearOppNoItemSelectedMessage(ButtonLocation.Both);
        
        
    }
    
    private void ShowDupeErrorMessage()
    {
        OppDupeWarningLabel.Text = PrepareOppDupeErrorMessage(OppCategoryValue.Text);
        OppDupeWarningLabel.Visible = true;
        OppCategoryCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_OK");
        OppCategoryCancelButton.ImageUrl = "~/images/buttons/btnok.gif";
        // Cancel skips validation here so that the user can leave the disabled form even while the
        // name field fails validation.
        OppCategoryCancelButton.CausesValidation = false;
        OppCategorySubmitButton.Visible = false; // can't post back this time.
        OppCategoryPanel.DefaultButton = "OppCategoryCancelButton";
        EnableStageFormElements(false);
    }

    private void ShowDupeWarningMessage()
    {
        OppDupeWarningLabel.Text = PrepareDupeWarningMessage(OppCategoryValue.Text);
        OppDupeWarningLabel.Visible = true;
        OppCategorySubmitButton.Visible = false; // post back is not allowed on next form submission
        OppCategoryCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_OK");
        OppCategoryCancelButton.ImageUrl = "~/images/buttons/btnNo.gif";
        OppCategoryPanel.DefaultButton = "OppCategoryCancelButton";
        ScrManager.SetFocus(OppCategoryValue);
    }
    
    private string PrepareOppDupeErrorMessage(string name)
    {
        return String.Format(m_StrResMgr.GetString(-1, "MSG_PREF_NAME_EXISTS"), Server.HtmlEncode(name));
    }

    private string PrepareDupeWarningMessage(string name)
    {
        return String.Format(m_StrResMgr.GetString(-1, "MSG_PREF_NAME_EXISTS"), Server.HtmlEncode(name));
    }

    private bool CheckOppDuplicate(string name, OpportuntyPreferenceKind opk)
    {
        ArrayList Data = (ArrayList)Session[OppPreferencesSessionVarID];
        foreach (RootNode n in Data)
        {
            if (n.MemberList.GetType().Name == "OpportunityStageList" && opk == OpportuntyPreferenceKind.Stage)
            {
                foreach (OpportunityStage item in (OpportunityStageList)n.MemberList)
                {
                    // Only the typed name is trimmed, so a stored name with leading or trailing
                    // spaces never matches. The comparison ignores case in the invariant culture,
                    // so "Won" and "won " count as duplicates.
                    if (item.Name.Value.ToUpperInvariant() == name.ToUpperInvariant().Trim())
                    {
                        return true;
                    }
                }
            }
            if (n.MemberList.GetType().Name == "UdfSetupTableItemList" && opk == OpportuntyPreferenceKind.Rating)
            {
                foreach (UdfSetupTableItem item in (UdfSetupTableItemList)n.MemberList)
                {
                    if (item.Name.Value.ToUpperInvariant() == name.ToUpperInvariant().Trim() )
                    {
                        return true;
                    }
                }
            }
            if (n.MemberList.GetType().Name == "OpportunityCompletionReasonList" && opk == OpportuntyPreferenceKind.Reason)
            {
                foreach (OpportunityCompletionReason item in (OpportunityCompletionReasonList)n.MemberList)
                {
                    if (item.Name.Value.ToUpperInvariant() == name.ToUpperInvariant().Trim() )
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }
    
    /// <summary>
    /// Refreshes the node as per deemed necessary. following the principle of reloading
    /// and rebinding the entire data where it's not overly heavy with data retrieval.
    /// </summary>
    private void RefreshOppStatusBranches(string NodeCode)
    {
        // find in the list of arrays and refresh its contained item.
        ArrayList Data = (ArrayList)Session[OppPreferencesSessionVarID];
        foreach (RootNode n in Data)
        {
            if (n.Node.Value == NodeCode) // found, (parent nodes)
            {
                // clear the items and its kids
                foreach (TreeNode node in OppCategoriesTreeView.Nodes[2].ChildNodes)
                {
                    if (node.Value == NodeCode)
                    {
                        node.ChildNodes.Clear();
                        // The branch is expanded so that the rebuilt reasons show at once.
                        node.Expand();

                        // make a new fetch
                        OpportunityCompletionReasonList ocrl = CreateOpportunityAccess().ReadOpportunityCompletionReasonList(int.Parse(NodeCode));
                        n.MemberList = ocrl;
                        // rename node text ( display count)
                        node.Text =  Server.HtmlEncode(n.ItemName) + String.Format(" ({0})", ocrl.Count);
                        
                        // next redisplay the stage list
                        TreeNode addNewNode = new TreeNode(ADD_NEW_VALUE_LINK, node.Value);
                        node.ChildNodes.Add(addNewNode);

                        // prepare rebind
                        foreach(OpportunityCompletionReason ocr in ocrl)
                        {
                            if (ocr.Name.Value != string.Empty) // don't add nodes with empty names
                            {
                                TreeNode child = new TreeNode("<u>" + Server.HtmlEncode(ocr.Name.Value) + "</u>", 
                                    NodeCode + "," + ocr.Key);
                                child.ShowCheckBox = true;
                                node.ChildNodes.Add(child);
                            }
                        }

                        break;
                    }
                }

                break;
            }
        }
    }

    private void RefreshOppStages()
    {
        // find in the list of arrays and refresh its contained item.
        ArrayList Data = (ArrayList)Session[OppPreferencesSessionVarID];
        
        OpportunityAccess oAccess = CreateOpportunityAccess();
        bool bStageCollision = false;

        foreach (RootNode n in Data)
        {
            if (n.Node.Value == "Stages") // found, (parent nodes)
            {
                // The stages branch is assumed to be the first root node, Nodes[0].
                TreeNode parentNode = OppCategoriesTreeView.Nodes[0];
                parentNode.ChildNodes.Clear();
                
                OpportunityStageList stageList = oAccess.ReadOpportunityStageList();

                // sort stages
                stageList = SortOpportunityStageList(stageList);

                bool bOverlapping = false;
                // ValidateOpportunityStages reports a general overlap through bOverlapping, while
                // each stage's own IsOverlapping flag is gathered in the loop below.
                oAccess.ValidateOpportunityStages(stageList, ref bOverlapping);
                
                // make a new fetch
                n.MemberList = stageList;

                // next redisplay the stage list
                TreeNode addNewNode = new TreeNode(ADD_NEW_VALUE_LINK, parentNode.Value);
                parentNode.ChildNodes.Add(addNewNode);
                
                // item count
                TreeNode itemCountNode = new TreeNode();
                itemCountNode.SelectAction = TreeNodeSelectAction.None;    // the header row is no item
                itemCountNode.Text = GetOpportunityStageNameHTML(null, itemCountNode);
                parentNode.ChildNodes.Add(itemCountNode);
                              

                foreach (OpportunityStage ocs in stageList)
                {
                    // Once a collision is found it stays set; stages with empty names still count
                    // toward it even though they are not shown.
                    if (!bStageCollision) bStageCollision = ocs.IsOverlapping;

                    if (ocs.Name.Value != string.Empty) // don't add nodes with empty names
                    {
                        TreeNode child = new TreeNode();
                        
                        // add
                        parentNode.ChildNodes.Add(child);
                        
                        // settings
                        child.ShowCheckBox  = !ocs.IsSystemStage.Value;
                        child.ToolTip = ocs.Name.Value;
                        child.Value       = n.Node.Value + "," + ocs.Key;
                        child.SelectAction = TreeNodeSelectAction.Select;
                        
                        // asthetics
                        child.Text = GetOpportunityStageNameHTML(ocs, child);

                        if (ocs.IsSystemStage.Value)
                        {
                            // The padding span stands in for the missing checkbox so that system
                            // stage names line up with the other stages.
                            child.Text = "<span style='padding:12px'></span>" + child.Text;
                            child.ToolTip += " (system)";
                        }
                    }
                }

                ShowStagesOverlapsWarning(bStageCollision, bOverlapping);

                break;
            }
        }
    }


}
