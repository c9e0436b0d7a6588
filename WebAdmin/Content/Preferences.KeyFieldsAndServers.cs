/*
 * Drives the key-field list, user/group option and email-server sections of the preferences page
 * through Web Forms event handlers and view switches. Editing a key-field list keeps its state in
 * session: the current definition list, the per-entry-type assigned fields held by
 * EntryTypeUdfLists, and the grid row chosen by checkbox. Tree checkbox clicks add or remove
 * fields for the top-level entry-type node, and saving writes the name, owner, description and
 * every entry-type field list through UdfAccess. The option and email sections read and write
 * ConfigSetting rows, and each has a display copy and an editable copy of its controls that are
 * filled together.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;

using RenvaZa;
using RenvaZa.Preferences.KeyFields;
using Valraria.Data;


public partial class Content_Preferences : MaxAdminContentPage
{

    /// <summary>
    /// Fills the assigned-field list box for one entry-type root node from the session-backed
    /// lists. Every caller builds a fresh EntryTypeUdfLists just before the call, so the box always
    /// reflects the latest session state.
    /// </summary>
    void DisplayAssignedFields(TreeNode SelectedNode, EntryTypeUdfLists allLists)
    {
        // check session
        if (Session[KeyFieldsSessionVarID] == null)
        {
            // The session key-field option list is required for key-field editing, so its absence
            // is treated as an expired session before any control is changed.
            throw new SessionExpiredException();
        }

        // The box is cleared first so that entries from the previously shown node never remain,
        // even when the node is null.
        KeyFieldsAssignedFieldsListBox.Items.Clear();

        if (SelectedNode == null)
        {
            // With no node, both the label and the list box end up empty.
            KeyFieldsAssignedFieldsLabel.Text = "";
        }
        else
        {
            // Set Label
            KeyFieldsAssignedFieldsLabel.Text = SelectedNode.Text;

            // Get Assigned Fields for this Root Node

            UdfDefinitionList list = allLists.GetAssignedFields(Server.UrlDecode(SelectedNode.Value));

            // Set ListBox Properties
            foreach (UdfDefinition udf in list)
            {
                // The key is stored as the item value, which lets the up/down handlers find and
                // reselect the same field after a reorder.
                KeyFieldsAssignedFieldsListBox.Items.Add(new ListItem(udf.FieldName, udf.Key));
            }

            // Moving is only offered when there is at least one assigned field to move.
            MoveKFUp.Enabled = KeyFieldsAssignedFieldsListBox.Items.Count > 0;
            MoveKFDown.Enabled = KeyFieldsAssignedFieldsListBox.Items.Count > 0;
        }
    }

    /// <summary>
    /// Occurs when the node is Selected.  Used to display
    /// the assigned fields for this root branch in the 
    /// assigned Field List.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public void KeyFieldsAvailableFieldsTreeView_SelectedNodeChanged(object sender, EventArgs e)
    {
        // Any earlier "list is full" warning is cleared when the user picks another node.
        TooManyKeyFieldsAlert.Text = "";
        EntryTypeUdfLists allLists =
            new EntryTypeUdfLists(Session, CreateUdfAccess(), CreateDetailFieldAccess());
        DisplayAssignedFields(KeyFieldsAvailableFieldsTreeView.SelectedNode, allLists);
    }

    /// <summary>
    /// Handles the Click event of the KeyFieldsDeleteButton control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    public void KeyFieldsDeleteButton_Click(object sender, EventArgs e)
    {
        // Since entries can be selected from the list via the checkbox or by clicking on the name
        // we need to ensure that the list is actually selected.
        if (KeyFieldsGridView.SelectedValue != null)
        {
            // Passing true switches the upper action bar to its delete confirmation and disables
            // the lower delete button.
            EnableKeyFieldsMainMenu(false, true);
        }
    }

    public void KeyFieldsDeleteButton2_Click(object sender, EventArgs e)
    {
        // Since entries can be selected from the list via the checkbox or by clicking on the name
        // we need to ensure that the list is actually selected.
        if (KeyFieldsGridView.SelectedValue != null)
        {
            // Same as the upper delete button, but the confirmation appears in the lower action
            // bar and the upper delete button is disabled.
            EnableKeyFieldsMainMenu(false, false);
        }
    }

    /// <summary>
    /// Handles the Click event of the KeyFieldsDeleteConfirmButton control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    public void KeyFieldsDeleteConfirmButton_Click(object sender, EventArgs e)
    {
        // This runs only from the confirmation view, which is reached only after a delete button
        // found a selected grid row, so SelectedValue is expected to be set here.
        UdfAccess ua = CreateUdfAccess();

        ua.DeleteKeyFieldList(KeyFieldsGridView.SelectedValue.ToString());
        // The selection is reset before reloading so that no stale row index is kept for a list
        // that no longer contains the deleted entry.
        KeyFieldsGridView.SelectedIndex = -1;

        LoadKeyFields();

        // Called after the reload so the delete buttons are enabled against the new row count; if
        // the last list was deleted they stay disabled.
        EnableKeyFieldsMainMenu(true, true);
    }

    /// <summary>
    /// Handles the Click event of the KeyFieldsDeleteCancelButton control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    public void KeyFieldsDeleteCancelButton_Click(object sender, EventArgs e)
    {
        EnableKeyFieldsMainMenu(true, true);
    }

    /// <summary>
    /// Toggles both copies of the key-field action bar. DoEnable true restores the default views;
    /// false shows the confirmation view in the upper bar (UpperPart true) or the lower bar
    /// (false).
    /// </summary>
    private void EnableKeyFieldsMainMenu(Boolean DoEnable, Boolean UpperPart)
    {
        // Both add buttons follow the enable flag in either mode.
        KeyFieldsAddButton.Enabled = DoEnable;
        KeyFieldsAddButton2.Enabled = DoEnable;
        // if there are list items to delete, then enable the delete button.
        KeyFieldsDeleteButton.Enabled = DoEnable && (KeyFieldsGridView.Rows.Count > 0);
        // Delete is offered only when enabled and the grid has rows; for example, an empty grid
        // leaves both delete buttons disabled even with DoEnable true.
        KeyFieldsDeleteButton2.Enabled = DoEnable && (KeyFieldsGridView.Rows.Count > 0);

        if (DoEnable)
        {
            // Both bars go back to their default views whichever bar showed the confirmation.
            KFActionsMultiView.SetActiveView(DefaultKFActionsView);
            KFActionsMultiView2.SetActiveView(DefaultKFActionsView2);
        }
        else
        {
            // Only the bar that raised the delete request shows the confirmation; the other bar
            // keeps its current view.
            if (UpperPart)
            {
                KFActionsMultiView.SetActiveView(ConfirmDeleteKFActionsView);
                KeyFieldsDeleteButton2.Enabled = DoEnable;
            }
            else
            {
                KFActionsMultiView2.SetActiveView(ConfirmDeleteKFActionsView2);
                KeyFieldsDeleteButton.Enabled = DoEnable;
            }

        }
    }


    /// <summary>
    /// Switches the edit panel between its normal state and the duplicate-name error state, where
    /// the Cancel button is relabelled OK and Save is hidden until the error is dismissed.
    /// </summary>
    private void DisplayKeyFieldsDupeErrorMessage(Boolean DoDisplay)
    {
        if (DoDisplay)
        {
            // the keyfieldslist has a dupe, show error message.
            KeyFieldsDupeErrorMessage.Text = String.Format(m_StrResMgr.GetString(-1, "MSG_PREF_KEY_FLD_LIST_NAME_EXISTS"), Server.HtmlEncode(ListNameText.Text));
            KeyFieldsCancelButton.ImageUrl = "~/images/buttons/btnOK.gif";
            KeyFieldsCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_OK");
        }
        else
        {
            KeyFieldsCancelButton.ImageUrl = "~/images/buttons/btnCancel.gif";
            KeyFieldsCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        }

        // Save and the error message are always in opposite visibility, so a duplicate cannot be
        // saved while the message is showing.
        KeyFieldsSaveButton.Visible = !DoDisplay;
        KeyFieldsDupeErrorMessage.Visible = DoDisplay;
    }

    /// <summary>
    /// Returns true when another list in the session option list already uses the typed name. The
    /// comparison is exact and case-sensitive, and the list whose key equals sCurrentKey is
    /// excluded, so saving a list under its own existing name is not a duplicate.
    /// </summary>
    private Boolean CheckKeyFieldsDupe(string sCurrentKey)
    {
        // Reads the session list that DisplayAssignedFields also requires.
        OptionList keyFieldsList = (OptionList)Session[KeyFieldsSessionVarID];

        foreach (Option anOption in keyFieldsList)
        {
            if (anOption.DisplayValue == ListNameText.Text && anOption.FieldValue != sCurrentKey)
            {
                return true;
            }
        }

        // Reached when no other entry has the same display name, including when the list is empty.
        return false;
    }

    /// <summary>
    /// Handles the Click event of the KeyFieldsSaveButton control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    public void KeyFieldsSaveButton_Click(object sender, EventArgs e)
    {
        // Both access objects are created up front because the EntryTypeUdfLists built later needs
        // them.
        UdfAccess ua = CreateUdfAccess();
        DetailFieldAccess df = CreateDetailFieldAccess();

        // Without a definition list in session there is nothing to save, so the action bars are
        // just reset to their default views.
        if (Session["__CurrentKFDefList"] == null)
        {
            KFActionsMultiView.SetActiveView(DefaultKFActionsView);
            KFActionsMultiView2.SetActiveView(DefaultKFActionsView2);
            return;
        }

        // The session object is changed in place below and then written back through UdfAccess.
        KeyFieldDefinitionList keyFieldDef = (KeyFieldDefinitionList)Session["__CurrentKFDefList"];

        // An empty name saves nothing and leaves the edit panel open.
        if (ListNameText.Text != string.Empty)
        {
            // check name against existing names
            if (CheckKeyFieldsDupe(keyFieldDef.Key))
            {
                // duplicate
                DisplayKeyFieldsDupeErrorMessage(true);
                // Returning here leaves the name and fields unsaved; the user must dismiss the
                // error with the OK button and change the name.
                return;
            }

            // save in the KeyFieldDefinitionList
            keyFieldDef.Name.Value = ListNameText.Text;

            // Owner and requester are copied only when the drop-down reports a selected value.
            if (OwnerDropDownList.SelectedValue != null)
            {
                keyFieldDef.Owner.Value = OwnerDropDownList.SelectedValue;
            }

            if (RequestedByDownList.SelectedValue != null)
            {
                keyFieldDef.RequestedBy.Value = RequestedByDownList.SelectedValue;
            }

            // The update is tried first; when the list cannot be found it is inserted instead, so
            // the same button handles both new and existing lists.
            try
            {
                ua.UpdateKeyFieldDefinitionList(keyFieldDef);
            }
            catch (MxFindObjectException)
            {
                // Only MxFindObjectException leads to an insert; any other failure from the update
                // propagates.
                ua.InsertKeyFieldDefinitionList(keyFieldDef);
            }

            // The description is written after the update or insert, so the definition list
            // already exists when it is set.
            ua.SetKeyFieldDefinitionListDescription(keyFieldDef, DescriptionText.Text);

            // Save EntryTypeUdfLists
            EntryTypeUdfLists etuLists = new EntryTypeUdfLists(Session, ua, df);

            // The assigned fields of each entry type are written with the list type cast to its
            // integer code, one call per type.
            foreach (EntryTypeUdfList list in etuLists.Lists)
            {
                ua.ModifyKeyFieldDefinitionList(keyFieldDef, (int)list.Type, list.GetAssignedFields());
            }

            // Go back to Key Field List Management
            KeyFieldsGridView.SelectedIndex = -1;

            // After saving, the grid is reloaded with no selection and the page returns to the
            // list management panel.
            LoadKeyFields();

            MainKeyFieldsPanel.Visible = true;
            KeyFieldsPanel.Visible = false;
            // The section subtitle is set back to the key-field list title.
            this.SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_KEY_FLD");
        }
    }

    /// <summary>
    /// Handles the OnSelectedIndexChanged event of the KeyFieldsGridView control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    public void KeyFieldsGridView_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        // All row checkboxes are cleared first, so at most one checkbox ends up checked.
        foreach (GridViewRow gr in KeyFieldsGridView.Rows)
        {
            ((CheckBox)gr.FindControl("SelectKeyField")).Checked = false;
        }

        // -1 means no key field is chosen; this is also the value when the session entry is
        // missing.
        int iKF = -1;
        if (Session[KFSelectedKFIndexSessionId] != null)
        {
            // The session value is written by SelectKeyField_CheckedChanged.
            iKF = Convert.ToInt32(Session[KFSelectedKFIndexSessionId]);
        }

        // A stored index means a key field was chosen, so only the checkbox of the grid's selected
        // row is checked again.
        if (iKF != -1)
        {
            // check the checkbox
            ((CheckBox)KeyFieldsGridView.SelectedRow.FindControl("SelectKeyField")).Checked = true;
        }
        else
        {
            // With no stored index, the grid selection is cleared as well.
            KeyFieldsGridView.SelectedIndex = iKF;
        }
    }


    /// <summary>
    /// Handles the CheckedChanged event of the SelectKeyField control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void SelectKeyField_CheckedChanged(object sender, EventArgs e)
    {
        // Stays -1 if no checkbox is checked.
        int iKeyField = -1;

        // Scans rows in display order and stops at the first checked one.
        for (int iRow = 0; iRow < KeyFieldsGridView.Rows.Count; iRow++)
        {
            if (((CheckBox)KeyFieldsGridView.Rows[iRow].FindControl("SelectKeyField")).Checked)
            {
                // DataItemIndex is the row's position in the bound data, which can differ from the
                // row position when the grid is paged.
                iKeyField = KeyFieldsGridView.Rows[iRow].DataItemIndex;
                break;
            }
        }

        // Stored for KeyFieldsGridView_OnSelectedIndexChanged, which uses it to restore the
        // checkbox state.
        Session[KFSelectedKFIndexSessionId] = iKeyField;

        // Both delete buttons follow whether any row is checked.
        KeyFieldsDeleteButton.Enabled = iKeyField > -1;
        KeyFieldsDeleteButton2.Enabled = iKeyField > -1;
    }



    /// <summary>
    /// Depth-first search that returns the first selected node, checking each node before its
    /// children; returns null when none is selected.
    /// </summary>
    private TreeNode GetSelectedNode(TreeNodeCollection nodes)
    {
        foreach (TreeNode node in nodes)
        {
            if (node.Selected)
            {
                // A selected node is returned without searching its own children.
                return node;
            }
            else if (node.ChildNodes.Count > 0)
            {
                // Only nodes that have children are searched recursively.
                TreeNode childNode = GetSelectedNode(node.ChildNodes);
                if (childNode != null)
                {
                    return childNode;
                }
            }
        }

        // Reached when no node in this collection or below it is selected.
        return null;
    }

    public void MoveKFUp_Click(object sender, EventArgs e)
    {
        // true moves the selected field up; MoveKFDown passes false to move it down.
        MoveKFUpDown(true);
    }

    public void MoveKFDown_Click(object sender, EventArgs e)
    {
        MoveKFUpDown(false);
    }

    /// <summary>
    /// Reorders the selected assigned field within the currently selected root node, stores the new
    /// order in the session lists and redraws the list box.
    /// </summary>
    private void MoveKFUpDown(bool Direction)
    {

        // The tree's selected node is used as the root whose list is reordered; CheckboxClick and
        // SelectedNodeChanged are the handlers that select a root node.
        TreeNode SelectedNode = GetSelectedNode(KeyFieldsAvailableFieldsTreeView.Nodes);
        // SelectedValue is the field key stored by DisplayAssignedFields.
        string key = KeyFieldsAssignedFieldsListBox.SelectedValue;

        // Nothing happens without a selected node, a selected field, or any assigned fields.
        if (SelectedNode == null || key == null || KeyFieldsAssignedFieldsListBox.Items.Count == 0)
            return;

        // A new EntryTypeUdfLists is built over the session state on every move.
        UdfAccess ua = CreateUdfAccess();
        DetailFieldAccess df = CreateDetailFieldAccess();
        EntryTypeUdfLists allLists = new EntryTypeUdfLists(Session, ua, df);

        UdfDefinitionList list = allLists.GetAssignedFields(SelectedNode.Value);
        // UdfAccess returns the reordered list; the direction flag is passed through unchanged.
        UdfDefinitionList movedList = ua.MoveUdfDefinitionInKeyFieldsList(list, key, Direction);

        // The reordered list replaces the stored one so that later displays and the save read the
        // new order.
        allLists.SetAssignedFields(movedList, SelectedNode.Value);

        // The list box is rebuilt, which drops its selection, so the moved field is reselected by
        // key afterwards.
        DisplayAssignedFields(SelectedNode, allLists);

        // re-select the item.
        ListItem it = KeyFieldsAssignedFieldsListBox.Items.FindByValue(key);

        // If the key is no longer in the rebuilt list, nothing is reselected.
        if (it != null)
        {
            it.Selected = true;
        }
    }


    /// <summary>
    /// Adds or removes a field for the top-level entry-type node whenever a field checkbox in the
    /// tree changes, then refreshes that node's count and the assigned list.
    /// </summary>
    public void KeyFieldsAvailableFieldsTreeView_CheckboxClick(object sender, CheckedNodeEventArgs e)
    {
        TreeNode selectedNode = e.Node;
        TooManyKeyFieldsAlert.Text = "";

        // get the top parent node of the selected node
        // (candidates, contacts, groups).  All the checked items
        // will be assigned to that parent node regardless of
        // whether the Folder is "Candidates\UDF Folder1\UDF Folder2".
        TreeNode parentNode = selectedNode;
        // Walks up until depth 0; for example a field under "Candidates\Folder1\Folder2" reaches
        // the Candidates root after three steps.
        while ((parentNode.Parent != null) && (parentNode.Depth > 0))
        {
            // The loop also stops if a node has no parent, so a node that is already at the root
            // is returned unchanged.
            parentNode = parentNode.Parent;
        }

        EntryTypeUdfLists allLists =
            new EntryTypeUdfLists(Session, CreateUdfAccess(), CreateDetailFieldAccess());


        // Root node values are URL-decoded before use as the list key, matching
        // DisplayAssignedFields.
        string NodeKey = Server.UrlDecode(parentNode.Value);
        UdfDefinitionList list = allLists.GetAssignedFields(NodeKey);

        // The checkbox state after the click decides whether to add or remove the field.
        if (e.Node.Checked)
        {
            // Adding can fail when the list for this entry type has no room left.
            try
            {
                allLists.AddToAssignedFields(NodeKey, e.Node.Value);
            }
            catch (KeyFieldListIsFullException ex)
            {
                // The checkbox is unchecked again so the tree matches the unchanged list, and the
                // exception message is shown to the user.
                e.Node.Checked = false;
                TooManyKeyFieldsAlert.Text = ex.Message;
            }
        }
        else
        {
            // On uncheck the field key is removed from the root's list.
            allLists.RemoveFromAssignedFields(NodeKey, e.Node.Value);
        }

        // The root is never null here because the walk starts from the clicked node.
        if (parentNode != null)
        {
            // Recounts checked fields under the root so its label shows the new total.
            UpdateKFRootNodeText(parentNode);

            // The previous selection is cleared so that only the root node is selected afterwards.
            TreeNode node = GetSelectedNode(KeyFieldsAvailableFieldsTreeView.Nodes);

            if (node != null)
            {
                node.Selected = false;
            }

            parentNode.Selected = true;
            // Shows the updated assigned list for this root.
            DisplayAssignedFields(parentNode, allLists);
        }
    }

    /// <summary>
    /// Rebuilds the children of one root node from its entry type's UDFs: each eligible field
    /// becomes a checkbox node, checked when it is in assignedFields, and placed either directly
    /// under the root or in a folder tree built from its backslash-separated Folder path.
    /// </summary>
    private void FillNodeWithEntryTypeUdfs(TreeNode rNode,
                                           EntryTypeUdfLists lists,
                                           UdfDefinitionList assignedFields)
    {
        // Existing children are removed so repeated calls do not add duplicate nodes.
        rNode.ChildNodes.Clear();

        // Get the root type for this root node

        UdfDefinitionList theUdfList =
            lists.GetUdfListByEntryType((EntryTypeEnum)Convert.ToInt32(rNode.Value)).UdfList;

        // used to create a hierarchy of folders within nodes.
        Hashtable folders = new Hashtable();

        // Add Child Nodes with Checkboxes
        if (theUdfList != null)
        {
            // Skipped fields are left out of the tree entirely, so they can never be checked.
            foreach (UdfDefinition udfDef in theUdfList)
            {
                // don't display encrypted UDFs - they cannot be used as key fields.
                if (udfDef.Encrypted)
                    continue;

                // and also don't show anything more advanced than alphanumeric fields
                if (udfDef.TypeId >= 58000)
                    continue;
                
                // (restricted) annually recurring  UDFs cannot be used in Key Fields
                if (udfDef.AnnuallyRecurringNoYear ||
                    udfDef.AnnuallyRecurringWithYear)
                    continue;

                // Get the Image Url for this UDF Type
                string iUrl = GetImageUrl(udfDef);
                // The field name is HTML-encoded for display and the key is used as the node
                // value, which CheckboxClick passes to the lists.
                TreeNode childNode =
                    new TreeNode(Server.HtmlEncode(udfDef.FieldName),
                                    udfDef.Key,
                                    iUrl);
                // Field nodes cannot be selected by clicking; only their checkboxes act.
                childNode.SelectAction = TreeNodeSelectAction.None;
                childNode.Selected = false;
                // Each field node gets a checkbox, which raises the CheckboxClick handler.
                childNode.ShowCheckBox = true;

                // Linear search by key; the node is checked as soon as one assigned field matches.
                foreach (UdfDefinition ud in assignedFields)
                {
                    if (ud.Key == udfDef.Key)
                    {
                        childNode.Checked = true;
                        break;
                    }
                }

                // Fields with an empty Folder are added directly under the root at the end of this
                // branch.
                if (udfDef.Folder != String.Empty)
                {
                    // add it to the folder

                    string[] folderParts = { udfDef.Folder };

                    // A path without a backslash stays a single part, so "A" gives one folder
                    // named A.
                    if (udfDef.Folder.IndexOf('\\') > -1)
                    {
                        // split into parts
                        folderParts = udfDef.Folder.Split('\\');
                    }

                    // parentName holds the folder key of the previous part, and is empty while the
                    // first part is processed.
                    string parentName = String.Empty;

                    foreach (string aPart in folderParts)
                    {
                        // check to see if the folder exists.. folders is keyed by the folder
                        // path up to and including this part.
                        string folderKey = parentName + "\\" + aPart;
                        // Folder keys are cumulative; for "A\B" the keys are "\A" and then "\A\B".
                        // The table is local to this call, so folders are shared only among fields
                        // of the same root.
                        if (folders.ContainsKey(folderKey))
                        {
                            // The field is added only to the folder of its whole path.
                            if (folderKey == "\\" + udfDef.Folder)
                            {
                                // add the node
                                ((TreeNode)folders[folderKey]).ChildNodes.Add(childNode);
                            }
                        }
                        else
                        {
                            // Folder names are HTML-encoded like field names.
                            TreeNode folderNode = new TreeNode(Server.HtmlEncode(aPart));
                            folderNode.Expanded = false;
                            folderNode.ImageUrl =
                                "../images/Content/UDFs/ICO_UDF_folder_16.gif";
                            // Clicking a folder only expands it and never selects it.
                            folderNode.SelectAction = TreeNodeSelectAction.Expand;
                            folderNode.Selected = false;

                            // The field joins only the folder whose key equals its whole path; for
                            // "A\B" the field goes under "\A\B", not under "\A".
                            if (folderKey == "\\" + udfDef.Folder)
                            {
                                folderNode.ChildNodes.Add(childNode);
                            }

                            // A new folder for the first part is attached to the root; otherwise
                            // it goes under the previously processed part, and is left unattached
                            // if that parent is missing.
                            if (parentName == String.Empty)
                            {
                                // For example, with "A\B" the folder A is attached to the root,
                                // and B is attached under A on the next pass.
                                rNode.ChildNodes.Add(folderNode);
                            }
                            else
                            {
                                if (folders.ContainsKey(parentName))
                                {
                                    ((TreeNode)folders[parentName]).ChildNodes.Add(folderNode);
                                }
                            }


                            // Registered so later parts and later fields in the same folder reuse
                            // this node instead of creating another.
                            folders.Add(folderKey, folderNode);
                        }

                        // The current key becomes the parent for the next part.
                        parentName = folderKey;
                    }
                }
                else
                {
                    // Fields with no folder appear directly beneath the root.
                    rNode.ChildNodes.Add(childNode);
                }
            }
        }

        // set the root node's text
        UpdateKFRootNodeText(rNode);
    }

    /// <summary>
    /// Replaces any previous count suffix on a node's text with the current number of checked nodes
    /// below it, or removes the suffix when none are checked.
    /// </summary>
    private void UpdateKFRootNodeText(TreeNode aNode)
    {
        string nodeText = aNode.Text;
        // The suffix starts at the first " (", so a base name that itself contains " (" would be
        // cut at that point.
        int pos = nodeText.IndexOf(" (");

        if (pos > -1)
        {
            // For example "Candidates (3 ...)" becomes "Candidates" before the new count is added.
            nodeText = aNode.Text.Substring(0, pos);
        }

        // get the nubmer of checked items
        int checkedItems = CalculateCheckedSubNodes(aNode);
        if (checkedItems > 0)
        {
            // The resource string is used as a format pattern and the count is passed as its
            // argument.
            nodeText += String.Format(" (" + m_StrResMgr.GetString(-1, "GEN_PREF_ASSIGNED_FLD_PARAM") + ")", checkedItems);
        }

        aNode.Text = nodeText;
    }


    /// <summary>
    /// Counts checked nodes recursively, including aNode itself when checked, so folder nodes add
    /// nothing unless they are checked.
    /// </summary>
    private int CalculateCheckedSubNodes(TreeNode aNode)
    {
        int checkedItems = 0;
        if (aNode.ChildNodes.Count > 0)
        {
            foreach (TreeNode subNode in aNode.ChildNodes)
            {
                // Each child's count already includes that child's own descendants.
                checkedItems += CalculateCheckedSubNodes(subNode);
            }
        }

        checkedItems += aNode.Checked ? 1 : 0;
        return checkedItems;
    }

    protected void KeyFieldsCancelButton_Click(object sender, EventArgs e)
    {
        // While the duplicate error is shown, this button reads OK and only dismisses the error,
        // leaving the edit panel open.
        if (!KeyFieldsDupeErrorMessage.Visible)
        {
            MainKeyFieldsPanel.Visible = true;
            KeyFieldsPanel.Visible = false;
            this.TooManyKeyFieldsAlert.Text = "";

            this.SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_KEY_FLD");
        }
        // Always resets the error state, which restores the Cancel label and shows Save again.
        DisplayKeyFieldsDupeErrorMessage(false);
    }

    /// <summary>
    /// Builds the tree icon path from the field's data type and mandatory flag; for example
    /// DataType 2 with Mandatory true gives
    /// "../images/Content/UDFs/ICO_UDF_numeric_mandatory_16.gif".
    /// </summary>
    private static string GetImageUrl(UdfDefinition udfDef)
    {
        string iUrl = "";

        if (udfDef.DataType == 0)
            iUrl = "table";
        else if (udfDef.DataType == 2)
            iUrl = "numeric";
        else if (udfDef.DataType == 1)
            iUrl = "date";
        else
            iUrl = "alphanumeric";

        // The mandatory suffix is added to whichever type was chosen.
        if (udfDef.Mandatory)
        {
            iUrl += "_mandatory";
        }

        return "../images/Content/UDFs/ICO_UDF_" + iUrl + "_16.gif";
    }

    /// <summary>
    /// Shows the user and group options view, fills its checkboxes, and sets the DST checkboxes
    /// from the stored timezone setting.
    /// </summary>
    private void LoadUserAndSecurityGroupOptions()
    {
        CheckSessionExpiry();
        PreferencesMultiView.SetActiveView(UserGroupOptionsSettingsView);

        // Set Title
        this.SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_USER_GROUP_OPTIONS");

        PopulateUserGroupOptions();

        // timezone
        AddressBookMaster ab = (AddressBookMaster)Session["maxAb"];
        // Uses the address book and login string kept in session; CheckSessionExpiry has already
        // confirmed the address book is present.
        string loginKey = Session["loginString"].ToString();
        ConfigSettingAccess cfgAccess = ab.CreateConfigSettingAccess(loginKey);
        ConfigSettingList list = cfgAccess.ReadList(MxSearchString.MakeAND(MxSearchString.MakeEQ("ApplicationCode", ""), MxSearchString.MakeEQ("KeyCode", "TimeZone")));
        // Both DST checkboxes are checked only when a matching setting exists and its integer
        // value is 1; otherwise they are unchecked.
        ckUseDST_EV.Checked = ckUseDST.Checked = (list.Count > 0 && list[0].IntegerValue.Value == 1) ? true : false;
    }

    private void PopulateUserGroupOptions()
    {
        bool isChecked = false;
        OptionAccess access = CreateOptionAccess();
        // One stored flag drives both the display and the edit checkbox.
        isChecked = access.IsUserAndGroupUniverseRestricted();

        // set the "Check box state dependent upon admin group."
        ShowOnlyMemberUsersCheckBox.Enabled = false;

        // Both copies are set together so the display and edit views agree.
        ShowOnlyMemberUsersCheckBox.Checked = ShowOnlyMemberUsersCheckBox2.Checked = isChecked;

        // check to see if the custom timezone support is enabled
        panEditTM.Visible = panViewTM.Visible = TimezoneHelper.CheckTimeZoneEnabled(Server.MapPath("~/Config/Timezones.xml"));
    }

    /// <summary>
    /// Stores DST as on and applies the shifted offsets to users.
    /// </summary>
    protected void lnbApplyDST_Click(object sender, EventArgs e)
    {
        ApplyTimezoneOffset(true);
    }

    /// <summary>
    /// Stores DST as off and applies the standard offsets.
    /// </summary>
    protected void lnbApplySDT_Click(object sender, EventArgs e)
    {
        ApplyTimezoneOffset(false);
    }

    /// <summary>
    /// Stores the DST choice as a 1 or 0 config setting, then reads every timezone in the
    /// configuration file and updates the users of each with its offset, adding one hour when DST
    /// is on.
    /// </summary>
    private void ApplyTimezoneOffset(bool useDST)
    {
        AddressBookMaster ab = (AddressBookMaster)Session["maxAb"];
        string loginKey = Session["loginString"].ToString();
        ConfigSettingAccess cfgAccess = ab.CreateConfigSettingAccess(loginKey);

        ConfigSettingList list = cfgAccess.ReadList(MxSearchString.MakeAND(MxSearchString.MakeEQ("ApplicationCode", ""), MxSearchString.MakeEQ("KeyCode", "Timezone")));

        ConfigSetting setting;
        // With no existing row a new setting is inserted; otherwise the first match is updated.
        if (list.Count == 0)
        {
            setting = new  ConfigSetting();
            setting.KeyCode.Value = "Timezone";
            setting.IntegerValue.Value = useDST ? 1 : 0;
            cfgAccess.Insert(setting);
        }
        else
        {
            setting = list[0];
            setting.IntegerValue.Value = useDST ? 1 : 0;
            cfgAccess.Update(setting);
        }

        // Both checkboxes reflect the value just stored.
        ckUseDST.Checked = ckUseDST_EV.Checked = useDST;

        // changing offset by 1 hour for each user
        UserAccess uAccess = ab.CreateUserAccess(loginKey);

        XmlDocument timezones = new XmlDocument();
        XmlDataSource dsource = new XmlDataSource();

        dsource.DataFile = "~/Config/Timezones.xml";
        // The timezone file is loaded through XmlDataSource from the application-relative path.
        timezones = dsource.GetXmlDocument();

        // for each timezone defined in update all users
        foreach (XmlElement node in timezones.DocumentElement.ChildNodes)
        {
            // The offset attribute is divided by 100; for example "-500" gives -5.0, and with DST
            // it becomes -4.0.
            double offset = Convert.ToDouble(node.GetAttribute("offset")) / 100;
            if (useDST) offset += 1;

            try
            {
                // The element text is passed as the timezone identifier together with the computed
                // offset.
                uAccess.UpdateTimezoneOffset(node.InnerText, offset);
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Switches to the edit view and refreshes its checkbox from storage.
    /// </summary>
    protected void ModifyUserGroupOptionsButton_OnClick(object sender, EventArgs e)
    {
        CheckSessionExpiry();

        UserGroupOptionsView.SetActiveView(ModifyUserGroupOptionsView);
        PopulateUserGroupOptions();
    }


    /// <summary>
    /// Handles the OnClick event of the SubmitUserGroupOptionsButton control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void SubmitUserGroupOptionsButton_OnClick(object sender, EventArgs e)
    {
        // Saves the restriction flag from the edit checkbox, then reloads both copies before
        // returning to the display view.
        CheckSessionExpiry();
        OptionAccess access = CreateOptionAccess();
        access.SetUserAndGroupUniverseRestricted(ShowOnlyMemberUsersCheckBox2.Checked);
        PopulateUserGroupOptions();
        UserGroupOptionsView.SetActiveView(DisplayUserGroupOptionsView);
    }

    /// <summary>
    /// Returns to the display view without saving anything.
    /// </summary>
    protected void CancelUserGroupOptionsButton_OnClick(object sender, EventArgs e)
    {
        CheckSessionExpiry();
        UserGroupOptionsView.SetActiveView(DisplayUserGroupOptionsView);
    }

    /// <summary>
    /// Throws when the session address book is missing, which the option handlers treat as an
    /// expired session.
    /// </summary>
    private void CheckSessionExpiry()
    {
        if (Session["maxAb"] == null)
            throw new SessionExpiredException();
    }
    

    /// <summary>
    /// Shows the email server view and fills its display and edit controls from config settings.
    /// </summary>
    private void LoadEmailServerSettings()
    {
        PreferencesMultiView.SetActiveView(EmailServerSettingsView);

        // Set Title
        this.SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_EMAIL_SERVER");

        PopulateEmailServers();

    }

    /// <summary>
    /// Loads each email setting into both its display and edit controls, then sets the ports with
    /// defaults of 25 for SMTP and 143 for IMAP.
    /// </summary>
    private void PopulateEmailServers()
    {
        GetEmailServer("IMAP");
        GetEmailServer("SMTP");
        GetAuthenticationRequired();
        GetImapSmtpCredentialsTheSame();
        GetValidateRecipientAddresses();
        GetImapEncryption();
        GetSmtpEncryption();
        GetImapSentItemsFolder();
        GetImapDeletedItemsFolder();

        // make sure no one can set the checkboxes
        AuthenticationRequiredCheckBox.Enabled = false;
        // The display-view checkboxes are read-only; edits use the second copies.
        ImapSmtpCredentialsTheSameCheckBox.Enabled = false;
        ValidateRecipientAddressesCheckBox.Enabled = false;           
        GetServerPort(ServerPort, ServerPortTextBox, "SmtpServerPort", 25);
        GetServerPort(IMAPServerPort, IMAPServerPortTextBox, "ImapServerPort", 143);
    }

    /// <summary>
    /// Refreshes the controls from storage before showing the edit view, so earlier unsaved edits
    /// are discarded.
    /// </summary>
    protected void ModifyEmailServerButton_OnClick(object sender, EventArgs e)
    {           
        EmailServerView.SetActiveView(ModifyEmailServerView);
        PopulateEmailServers();
    }

    /// <summary>
    /// Writes each email setting from the edit controls, then checks both ports and saves them only
    /// if neither check reports a problem.
    /// </summary>
    protected void SubmitEmailServerButton_OnClick(object sender, EventArgs e)
    {
        // These settings are saved before the port checks, so they are stored even when a port
        // check stops the handler.
        SaveEmailServer("IMAP");
        SaveEmailServer("SMTP");
        SaveAuthenticationRequired();
        SaveImapSmtpCredentialsTheSame();
        SaveValidateRecipientAddresses();
        SaveImapEncryption();
        SaveSmtpEncryption();
        SaveImapSentItemsFolder();
        SaveImapDeletedItemsFolder();

        //Check the validity of the Server Port
        if (CheckForValueInRange(IMAPServerPortTextBox.Text, 0, 65535, ServerPortValidator))
        {
            // Focus goes to the IMAP port box and the view stays in edit mode; no port is saved.
            IMAPServerPortTextBox.Focus();
        }
        else if (CheckForValueInRange(ServerPortTextBox.Text, 0, 65535, ServerPortValidator))
        {
            // The SMTP port is checked only after the IMAP port passes.
            ServerPortTextBox.Focus();
        }
        else
        {
            // Both ports are saved only after both checks pass; the text boxes are converted with
            // Convert.ToInt32.
            SaveConfigSettingInteger("SmtpServerPort", Convert.ToInt32(ServerPortTextBox.Text));
            SaveConfigSettingInteger("ImapServerPort", Convert.ToInt32(IMAPServerPortTextBox.Text));

            // The controls are reloaded from storage so the display view shows the saved values.
            PopulateEmailServers();                   
            EmailServerView.SetActiveView(DisplayEmailServerView);

            //Clear the boundaries validator
            ClearEmailValidator();
        }
    }

    protected void CancelEmailServerButton_OnClick(object sender, EventArgs e)
    {
        // Returns to the display view without saving and hides the port message.
        EmailServerView.SetActiveView(DisplayEmailServerView);

        //Clear the boundaries validator
        ClearEmailValidator();
    }

    /// <summary>
    /// Clears and hides the port range message so it does not remain after leaving the edit view.
    /// </summary>
    private void ClearEmailValidator()
    {
        ServerPortValidator.Text = "";
        ServerPortValidator.Visible = false;
    }

    /// <summary>
    /// Maps the protocol to its config key and edit text box and saves the text as a string
    /// setting.
    /// </summary>
    private void SaveEmailServer(string protocol)
    {
        string configSettingKeyCode = "";
        string server = "";

        if (protocol == "IMAP")
        {
            configSettingKeyCode = "ImapServer";
            server = IMAPServerTextBox.Text;
        }
        else if (protocol == "SMTP")
        {
            configSettingKeyCode = "SmtpServer";
            server = SMTPServerTextBox.Text;
        }
        // A protocol other than IMAP or SMTP would save an empty string under an empty key.
        SaveConfigSettingString(configSettingKeyCode, server);
    }

    /// <summary>
    /// Saves the edit checkbox as 1 or 0.
    /// </summary>
    private void SaveAuthenticationRequired()
    {
        SaveConfigSettingBoolean("AuthenticationRequired", AuthenticationRequiredCheckBox2.Checked);
    }

    private void SaveImapSmtpCredentialsTheSame()
    {
        SaveConfigSettingBoolean("ImapSmtpCredentialsTheSame", ImapSmtpCredentialsTheSameCheckBox2.Checked);
    }

    private void SaveValidateRecipientAddresses()
    {
        SaveConfigSettingBoolean("ValidateRecipientAddresses", ValidateRecipientAddressesCheckBox2.Checked);
    }

    /// <summary>
    /// Stores the selected drop-down value ("NONE", "SSL" or "TLS") as a string.
    /// </summary>
    private void SaveImapEncryption()
    {
        SaveConfigSettingString("ImapEncryption", IMAPEncryption.SelectedValue);
    }

    private void SaveSmtpEncryption()
    {
        SaveConfigSettingString("SmtpEncryption", SMTPEncryption.SelectedValue);
    }

    private void SaveImapSentItemsFolder()
    {
        SaveConfigSettingString("ImapSentItemsFolder", IMAPServerSentItemsFolderTextBox.Text);
    }

    private void SaveImapDeletedItemsFolder()
    {
        SaveConfigSettingString("ImapDeletedItemsFolder", IMAPServerDeletedItemsFolderTextBox.Text);
    }

    /// <summary>
    /// Stores true as 1 and false as 0 in the integer value.
    /// </summary>
    private void SaveConfigSettingBoolean(string keyCode, bool value)
    {
        SaveConfigSettingInteger(keyCode, value == true ? 1 : 0);
    }

    /// <summary>
    /// Controlled insert or update with only an integer ConfigSetting value.
    /// </summary>
    private void SaveConfigSettingInteger(string keyCode, int value)
    {
        // The string value is written as empty on every integer save.
        SaveConfigSetting(keyCode, value, "");
    }

    /// <summary>
    /// Controlled insert or update with only a string ConfigSetting value.
    /// </summary>
    private void SaveConfigSettingString(string keyCode, string value)
    {
        // The integer value is written as 0 on every string save.
        SaveConfigSetting(keyCode, 0, value);
    }

    /// <summary>
    /// Controlled insert or update with both integer and string ConfigSetting values.
    /// </summary>
    private void SaveConfigSetting(string keyCode, int intVal, string stringVal)
    {
        // Reads settings under the fixed application code "MA_EMPLOYEE"; updates overwrite both
        // the integer and the string values.
        AddressBookMaster addressMaster =
            (AddressBookMaster)Session["maxAb"];

        ConfigSettingAccess config = addressMaster.CreateConfigSettingAccess(LoginString);

        ConfigSettingList settings =
            config.ReadList(MxSearchString.MakeAND(MxSearchString.MakeEQ("ApplicationCode", "MA_EMPLOYEE"),
                                                   MxSearchString.MakeEQ("KeyCode", keyCode)));

        // The first matching row is updated; with no match a new row is inserted under the same
        // application code and key.
        if (0 < settings.Count)
        {
            ConfigSetting setting = settings[0];
            setting.IntegerValue.Value = intVal;
            setting.StringValue.Value = stringVal;
            config.Update(setting);
        }
        else
        {
            ConfigSetting setting = new ConfigSetting();
            setting.ApplicationCode.Value = "MA_EMPLOYEE";
            setting.KeyCode.Value = keyCode;
            setting.IntegerValue.Value = intVal;
            setting.StringValue.Value = stringVal;
            config.Insert(setting);
        }
    }

    /// <summary>
    /// Reads the server name for the protocol and puts it into the label and the edit box of that
    /// protocol.
    /// </summary>
    private void GetEmailServer(string protocol)
    {
        string configSettingKeyCode = "";
        if (protocol == "IMAP")
        {
            configSettingKeyCode = "ImapServer";
        }
        else if (protocol == "SMTP")
        {
            configSettingKeyCode = "SmtpServer";
        }

        // A missing setting gives an empty server name.
        string server = GetConfigSettingString(configSettingKeyCode, "");
        if (protocol == "IMAP")
        {
            // The label text is HTML-encoded; the text box gets the raw value for editing.
            IMAPServer.Text = Server.HtmlEncode(server);
            IMAPServerTextBox.Text = server;
        }
        else if (protocol == "SMTP")
        {
            SMTPServer.Text = Server.HtmlEncode(server);
            SMTPServerTextBox.Text = server;
        }
    }

    private void GetAuthenticationRequired()
    {
        // Authentication defaults to false when no setting is stored.
        bool isAuth = GetConfigSettingBoolean("AuthenticationRequired", false);
        AuthenticationRequiredCheckBox.Checked = isAuth;
        AuthenticationRequiredCheckBox2.Checked = isAuth;
    }

    private void GetImapSmtpCredentialsTheSame()
    {
        // Defaults to true when no setting is stored.
        bool areSame = GetConfigSettingBoolean("ImapSmtpCredentialsTheSame", true);
        ImapSmtpCredentialsTheSameCheckBox.Checked = areSame;
        ImapSmtpCredentialsTheSameCheckBox2.Checked = areSame;
    }

    private void GetValidateRecipientAddresses()
    {
        // Recipient validation defaults to true when no setting is stored.
        bool isValidate = GetConfigSettingBoolean("ValidateRecipientAddresses", true);
        ValidateRecipientAddressesCheckBox.Checked = isValidate;
        ValidateRecipientAddressesCheckBox2.Checked = isValidate;
    }

    private void GetImapEncryption()
    {
        // A missing setting reads as empty and is then treated as "NONE".
        string encryption = GetConfigSettingString("ImapEncryption", "");
            // Assume nothing is "NONE".
        if (0 != encryption.CompareTo("SSL") && 0 != encryption.CompareTo("TLS"))
        {
            // The comparison is case-sensitive, so for example "ssl" also becomes "NONE".
            encryption = "NONE";
        }

        // The list is rebuilt on every load, so options never accumulate.
        IMAPEncryption.Items.Clear();
        IMAPEncryption.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_ENCRYPTION_NONE"), "NONE"));
        IMAPEncryption.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_ENCRYPTION_SSL"), "SSL"));
            // TLS is not currently supported by MX; a stored TLS is still listed, so it is shown and kept.
        if (0 == encryption.CompareTo("TLS"))
            IMAPEncryption.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_ENCRYPTION_TLS"), "TLS"));
        // The TLS item exists only when the stored value is TLS, so the chosen value always
        // matches one of the items.
        IMAPEncryption.SelectedValue = encryption;
        // The display label shows the localized text of the selected option.
        IMAPEncryptionLabel.Text = IMAPEncryption.SelectedItem.Text;
    }
}
