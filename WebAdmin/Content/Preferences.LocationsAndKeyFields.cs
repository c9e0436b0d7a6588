/*
 * Runs the Locations/Resources and Key Fields sections of the administrator preferences page. For
 * locations and resources, the selected tree node's comma-separated value is split into a code and
 * a key and kept in ViewState. ResourceAccess then inserts, renames or deletes the item, after
 * which both root branches of LocationsResourcesTreeView are rebuilt from fresh lists. Deletion
 * takes two steps: either delete button moves its MultiView to a confirm view and disables the
 * tree, and the Yes and No handlers return both views to step one. Key fields are shown in a grid
 * built from a sorted option list kept in Session, which the edit handler reads by row index. The
 * edit form builds a nine-branch tree of entry types showing the fields assigned to the chosen
 * list.
 */
#region Using directives


using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Valraria.Data;
using RenvaZa;
using RenvaZa.Preferences;
using RenvaZa.Comparers;
using RenvaZa.Preferences.KeyFields;

#endregion
/// <summary>
/// This is an Administrator Preferences ASP.NET code behind class
/// </summary>
public partial class Content_Preferences : MaxAdminContentPage
{
    /// <summary>
    /// Looks up the cached root node whose Node.Value equals NodeCode in the ArrayList stored under
    /// LocResSessionVarID. When NodeKey is non-empty, it also finds the first member whose Key
    /// equals it. Example: code "R" and key "12" return the resources root and the resource keyed
    /// "12". With an empty key, only oResultNode can be set.
    /// </summary>
    private void FindLocResourcePreference(string NodeCode, string NodeKey, out RootNode oResultNode, out Resource oResultResource)
    {
        // Both outputs start as null and stay null when no root matches the code.
        oResultNode = null;
        oResultResource = null;
        // The cast assumes the session entry holds an ArrayList of RootNode;
        // SubmitLocationButton_Click writes a fresh one back after each change.
        ArrayList locResList = (ArrayList)Session[LocResSessionVarID];
        foreach (RootNode rn in locResList)
        {
            if (NodeCode == rn.Node.Value)
            {
                oResultNode = rn;
                if (NodeKey != string.Empty)
                {
                    foreach (Resource r in rn.MemberList)
                    {
                        if (r.Key == NodeKey)
                        {
                            oResultResource = r;
                            break;
                        }
                    }
                }

                // Stops at the first root with the code, so later roots with the same code are
                // never searched.
                break;
            }
        }
    }

    /// <summary>
    /// Splits the selected node's value on commas: "L,12" gives code "L" and key "12", a root value
    /// "L" gives an empty key, and segments past the second are dropped. With no selection, both
    /// are empty. The pair is stored in ViewState because SubmitLocationButton_Click reads it on a
    /// later postback.
    /// </summary>
    private void GetNodeCodeAndKey(TreeView oTreeControl, out string NodeCode, out string NodeKey)
    {
        TreeNode tn = oTreeControl.SelectedNode;
        NodeCode = string.Empty;
        NodeKey = string.Empty;
        if (tn != null)
        {
            string[] sNodeValues = tn.Value.Split(new char[] { ',' });
            NodeCode = sNodeValues[0];
            if (sNodeValues.Length > 1)
            {
                NodeKey = sNodeValues[1];
            }
            
        }
        ViewState["CurrentCode"] = NodeCode;
        ViewState["CurrentKey"] = NodeKey;

        
    }
    /// <summary>
    /// Saves the text box value for the node recorded in ViewState. An empty key means a root was
    /// selected, so a new location or resource is inserted according to the code. A non-empty key
    /// renames the existing member. Both branches are then rebuilt from the database.
    /// </summary>
    protected void SubmitLocationButton_Click(object sender, EventArgs e)
    {
        string sNodeCode = ViewState["CurrentCode"] as string;
        string sNodeKey = ViewState["CurrentKey"] as string;
        RootNode rn;
        //Get root node and Resource object
        Resource r;

        ResourceAccess ra = CreateResourceAccess();
        string sValue = LocationText.Text.Trim();
        // Input that is empty after trimming, including whitespace only, aborts with an exception
        // carrying the localized message before any data call.
        if (sValue == string.Empty)
        {
            throw new Exception(m_StrResMgr.GetString(-1, "MSG_PREF_EMPTY_VAL"));
        }
        //Create
        if (sNodeKey == "")
        {
            // Only "L" and "R" insert; any other code skips the insert, but the tree is still
            // refreshed below.
            if (sNodeCode == "L")
            {
                ra.InsertLocation(sValue);
            }
            else if (sNodeCode == "R")
            {
                ra.InsertResource(sValue);
            }
            else
            {
                //Unknown!
            }
        }
        //Amend
        else
        {
            // The member is found in the session list, and its Name is changed on that cached
            // object before it is passed to Update.
            FindLocResourcePreference(sNodeCode, sNodeKey, out rn, out r);
            r.Name.Value = sValue;
            //update
            ra.Update(r);
        }

        ResourceAccess ra1 = CreateResourceAccess();
        // Both lists are read back after the write so the tree shows the inserted or renamed item.
        ResourceList locationList = ra1.GetLocationList();
        ResourceList resourceList = ra1.GetRecourseList();

        ArrayList oTopRoots = new ArrayList();

        // The codes "L" and "R" must equal the values of the root tree nodes, because the loop
        // below pairs them by Node.Value.
        oTopRoots.Add(new RootNode(m_StrResMgr.GetString(-1, "GEN_TXT_LOCATION"), "L", locationList));
        oTopRoots.Add(new RootNode(m_StrResMgr.GetString(-1, "GEN_TXT_RES"), "R", resourceList));

        // For each existing root tree node, the matching new RootNode is pointed at that live
        // node, the node's children are cleared, and PopulateTreeBranch fills it again. The root
        // nodes keep their place while their children are replaced. Roots with no matching code
        // are left untouched.
        foreach (TreeNode tnRootNode in LocationsResourcesTreeView.Nodes)
        {
            foreach (RootNode rnWork in oTopRoots)
            {
                if (tnRootNode.Value == rnWork.Node.Value)
                {
                    tnRootNode.ChildNodes.Clear();
                    rnWork.Node = tnRootNode;
                    PopulateTreeBranch(rnWork);
                    break;
                }
            }
        }


        // Replaces the cached list so that FindLocResourcePreference works against the refreshed
        // data on the next edit.
        Session[LocResSessionVarID] = oTopRoots;

        //Display original form
        MainFormPanel.Visible = true;
        LocResPanel.Visible = false;
        ClearLocResNoItemSelectedMessage(ButtonLocation.Both);
    }

    /// <summary>
    /// Discards the edit without any data call and returns to the main form.
    /// </summary>
    protected void CancelLocationButton_Click(object sender, EventArgs e)
    {
        //Restore original form
        MainFormPanel.Visible = true;
        LocResPanel.Visible = false;
        ClearLocResNoItemSelectedMessage(ButtonLocation.Both);
    }

    /// <summary>
    /// Top hides the first "no item selected" message, Bottom hides the second, and Both hides the
    /// two.
    /// </summary>
    private void ClearLocResNoItemSelectedMessage(ButtonLocation location)
    {
        if (location == ButtonLocation.Both || location == ButtonLocation.Top) DeleteLocResNoItemSelected.Visible = false;
        if (location == ButtonLocation.Both || location == ButtonLocation.Bottom) DeleteLocResNoItemSelected2.Visible = false;
    }

    /// <summary>
    /// Top delete button. The top message is shown first and hidden again only when at least one
    /// node is checked, so with nothing checked the user sees it and stays on step one. Otherwise
    /// the checked values are stored, the top view moves to the confirm step, and the tree and
    /// bottom button are disabled until Yes or No is pressed.
    /// </summary>
    protected void DeleteLocResButton_OnClick(object sender, EventArgs e)
    {
        DeleteLocResNoItemSelected.Visible = true;
        ClearLocResNoItemSelectedMessage(ButtonLocation.Bottom);
        if (LocationsResourcesTreeView.CheckedNodes.Count > 0)
        {
            StoreCheckedNodes(LocationsResourcesTreeView);
            ClearLocResNoItemSelectedMessage(ButtonLocation.Both);
            DeleteLocResMultiView.SetActiveView(DeleteLocResWizardStep2);
            LocationsResourcesTreeView.Enabled = false;
            DeleteLocResButton2.Enabled = false;
        }
    }

    /// <summary>
    /// Mirror of the top handler for the bottom button: it uses the second message and MultiView
    /// and disables the top button instead.
    /// </summary>
    protected void DeleteLocResButton2_OnClick(object sender, EventArgs e)
    {
        DeleteLocResNoItemSelected2.Visible = true;
        ClearLocResNoItemSelectedMessage(ButtonLocation.Top);

        if (LocationsResourcesTreeView.CheckedNodes.Count > 0)
        {
            StoreCheckedNodes(LocationsResourcesTreeView);
            ClearLocResNoItemSelectedMessage(ButtonLocation.Both);
            DeleteLocResMultiView2.SetActiveView(DeleteLocResWizard2Step2);
            LocationsResourcesTreeView.Enabled = false;
            DeleteLocResButton.Enabled = false;
        }
    }

    /// <summary>
    /// Cancels the deletion. Both MultiViews return to step one, whichever button started it, and
    /// the tree and both buttons are enabled again.
    /// </summary>
    protected void DeleteLocResNoButton_OnClick(object sender, EventArgs e)
    {
        DeleteLocResMultiView.SetActiveView(DeleteLocResWizardStep1);
        DeleteLocResMultiView2.SetActiveView(DeleteLocResWizard2Step1);
        LocationsResourcesTreeView.Enabled = true;
        DeleteLocResButton.Enabled = true;
        DeleteLocResButton2.Enabled = true;
    }

    /// <summary>
    /// Confirms the deletion, then resets both MultiViews and re-enables the controls, as the No
    /// handler does.
    /// </summary>
    protected void DeleteLocResYesButton_OnClick(object sender, EventArgs e)
    {
        DeleteResourceTreeItems((ArrayList)Session[LocResSessionVarID], LocationsResourcesTreeView, PopulateTreeBranch);
        DeleteLocResMultiView.SetActiveView(DeleteLocResWizardStep1);
        DeleteLocResMultiView2.SetActiveView(DeleteLocResWizard2Step1);
        LocationsResourcesTreeView.Enabled = true;
        DeleteLocResButton.Enabled = true;
        DeleteLocResButton2.Enabled = true;
    }

    /// <summary>
    /// Deletes the item for each entry in CheckedNodes and rebuilds both root branches from fresh
    /// lists. Each entry is split like a tree node value, "code,key".
    /// </summary>
    private void DeleteResourceTreeItems(ArrayList oTopRoots, TreeView oTreeViewControl, PopulateTreeBranchMethod populator)
    {
        //go through checked nodes, find out whether they correspond to Locations or Resources root nodes,
        //    and delete each item
        //After those operations repopulate tree appropriately
        ArrayList types = new ArrayList();

        ResourceAccess ra = CreateResourceAccess();
        foreach (string s in CheckedNodes)
        {
            string[] sNodeParams = s.Split(new char[] { ',' });
            string sCode = sNodeParams[0];
            string sKey = string.Empty;
            if (sNodeParams.Length > 1)
            {
                sKey = sNodeParams[1];
            }

            Resource toDelete;
            // Code "L" loads a location; every other code, including "R", is treated as a
            // resource.
            if (sCode == "L")
            {
                toDelete = ra.GetLocation(sKey);
            }
            else
            {
                toDelete = ra.GetResource(sKey);
            }
            // Items are deleted one at a time; an exception partway stops the loop after the
            // earlier deletes and before the tree is rebuilt.
            ra.Delete(toDelete);

            types.Add(sCode);
        }

        // Refresh the data and tree
        //
        ResourceList locationList = ra.GetLocationList();
        ResourceList resourceList = ra.GetRecourseList();

        // Rebuild the list of root nodes
        //
        ArrayList oTopRoots2 = new ArrayList();

        oTopRoots2.Add(new RootNode(m_StrResMgr.GetString(-1, "GEN_TXT_LOCATION"), "L", locationList));
        oTopRoots2.Add(new RootNode(m_StrResMgr.GetString(-1, "GEN_TXT_RES"), "R", resourceList));

        // Find the same nodes in the tree, clear and repopulate them
        //
        foreach (TreeNode tn in LocationsResourcesTreeView.Nodes)
        {
            foreach (RootNode rn in oTopRoots2)
            {
                if (tn.Value == rn.Node.Value)
                {
                    tn.ChildNodes.Clear();
                    rn.Node = tn;
                    PopulateTreeBranch(rn);
                    break;
                }
            }
        }
    }

    #region Sort helpers

    /// <summary>Sorts the resource list by Name</summary>
    /// <param name="oList">list to sort</param>
    /// <returns>sorted list of resources</returns>
    private ResourceList SortResourceList(ResourceList oList)
    {
        // The sort helpers share one pattern. The elements are copied into an ArrayList, sorted
        // with the named comparer, and added in order to a new list of the same type, so the
        // input's order is untouched. ArrayList.Sort is not stable, so items the comparer ranks
        // equal may change their relative order.
        ArrayList arr = new ArrayList(oList);
        arr.Sort(new ResourceComparer());

        ResourceList retVal = new ResourceList();
        foreach (Resource resourse in arr)
        {
            retVal.Add(resourse);
        }
        return retVal;
    }

    /// <summary>Sorts the <see cref="AppMemberList"/> object.</summary>
    /// <param name="oList">The list to sort.</param>
    /// <returns>The sorted list.</returns>
    private AppMemberList SortAppMemberList(AppMemberList oList)
    {
        ArrayList arr = new ArrayList(oList);
        arr.Sort(new AppMemberComparer());

        AppMemberList retVal = new AppMemberList();
        foreach (AppMember member in arr)
        {
            retVal.Add(member);
        }
        return retVal;
    }

    /// <summary>Sorts OptionList</summary>
    /// <param name="oList">list to sort</param>
    /// <returns>sorted list of options</returns>
    private OptionList SortOptionList(OptionList oList)
    {
        // LoadKeyFields uses this order for both the session list and the grid rows.
        ArrayList toSort = new ArrayList(oList);
        toSort.Sort(new OptionsComparer());

        OptionList retList = new OptionList();
        foreach(Option option in toSort)
        {
            retList.Add(option);
        }

        return retList;
    }


    /// <summary>Sorts the given list of udf setup table items.</summary>
    /// <param name="udfSetupTableItemList">The udf setup table item list.</param>
    /// <returns>The sorted list.</returns>
    private UdfSetupTableItemList SortUdfSetupTableItemList(UdfSetupTableItemList udfSetupTableItemList)
    {
        ArrayList arrayList = new ArrayList(udfSetupTableItemList);
        arrayList.Sort(new UdfSetupTableItemComparer());

        UdfSetupTableItemList retList = new UdfSetupTableItemList();
        foreach(UdfSetupTableItem item in arrayList)
        {
            retList.Add(item);
        }

        return retList;
    }


    /// <summary>Sorts the given udf setup table item list by display name.</summary>
    /// <param name="udfSetupTableItemList">The udf setup table item list to sort.</param>
    /// <returns>The sorted list.</returns>
    private UdfSetupTableItemList SortUdfSetupTableItemListByDisplayName(UdfSetupTableItemList udfSetupTableItemList)
    {
        ArrayList arrayList = new ArrayList(udfSetupTableItemList);
        arrayList.Sort(new UdfSetupTableItemDisplayNameComparer());

        UdfSetupTableItemList retlist = new UdfSetupTableItemList();
        foreach (UdfSetupTableItem item in arrayList)
        {
            retlist.Add(item);
        }

        return retlist;
    }

    private OpportunityStageList SortOpportunityStageList(OpportunityStageList OpportunityStageList)
    {
        ArrayList oSortedList = new ArrayList(OpportunityStageList);
        oSortedList.Sort(new OpportunityStageComparer());

        OpportunityStageList oRetVal = new OpportunityStageList();
        foreach (OpportunityStage item in oSortedList)
        {
            oRetVal.Add(item);
        }
        return oRetVal;
    }
    #endregion

    #region Key fields section
    /// <summary>
    /// Shows the key fields view and fills KeyFieldsGridView with one row per key field list. The
    /// sorted OptionList is stored in Session, and KeyFieldsGridView_OnRowEditing reads it by the
    /// grid's row index, so the two must stay in the same order.
    /// </summary>
    private void LoadKeyFields()
    {
        PreferencesMultiView.SetActiveView(KeyFieldsView);
        SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_KEY_FLD");
        
        OptionAccess oa = CreateOptionAccess();
        OptionList kFieldList = new OptionList();
        kFieldList = SortOptionList(oa.ReadAllKeyFieldListLists());
        Session[KeyFieldsSessionVarID] = kFieldList;
        DataTable dataTable = new DataTable();
        // The "id" column holds the option's FieldValue and is the grid's only DataKeyNames entry;
        // "sel" starts false for every row.
        DataColumn[] columns = new DataColumn[5]{
                                                    new DataColumn("sel", Type.GetType("System.Boolean")),
                                                    new DataColumn("id", Type.GetType("System.String")),
                                                    new DataColumn("Name", Type.GetType("System.String")),
                                                    new DataColumn("Requested By", Type.GetType("System.String")), 
                                                    new DataColumn("Owner", Type.GetType("System.String"))};

        dataTable.Columns.AddRange(columns);

        UdfAccess udfAccess = CreateUdfAccess();
        UserAccess userAccess = CreateUserAccess();

        foreach (Option option in kFieldList)
        {
            DataRow dataRow = dataTable.NewRow();
            // One definition list is read per option, so each row costs a data call plus one or
            // more user or group lookups.
            KeyFieldDefinitionList fieldDefinitionList = udfAccess.ReadKeyFieldDefinitionList(option.FieldValue, 9999);
            dataRow["sel"] = false;
            dataRow["id"] = option.FieldValue;
            // Name, requester and owner are HTML-encoded here before binding.
            dataRow["Name"] = Server.HtmlEncode(option.DisplayValue);
            dataRow["Requested By"] = Server.HtmlEncode(userAccess.GetUsersFriendlyNameByKey(fieldDefinitionList.RequestedBy.Value));
            // An empty owner key shows "Public". Otherwise the user's friendly name is used; if
            // that comes back empty, the key is tried as a group. Any exception from the group
            // lookup is swallowed, leaving the owner blank.
            string owner = "Public";
            if (fieldDefinitionList.Owner.Value != string.Empty)
            {
                owner = userAccess.GetUsersFriendlyNameByKey(fieldDefinitionList.Owner.Value);
                if (owner == string.Empty)
                {
                    try
                    {
                        owner = CreateGroupAccess().GetGroup(fieldDefinitionList.Owner.Value).Name.Value;
                    }
                    catch
                    {
                        // it is possible that it isn't group but we don't want to show Session expired or something else
                    }                    
                }
            }
            dataRow["Owner"] = Server.HtmlEncode(owner);
            dataTable.Rows.Add(dataRow);
        }
        // Columns are not generated, so only the columns declared on the grid appear; "id" stays
        // reachable through DataKeys.
        KeyFieldsGridView.AutoGenerateColumns = false;
        KeyFieldsGridView.DataSource = dataTable;
        KeyFieldsGridView.DataKeyNames = new string[1] { "id" };
    
        KeyFieldsGridView.DataBind();

        // The actions MultiView is shown only when there is at least one row. The delete buttons
        // also need a selected row, so with an empty table they stay disabled.
        KFActionsMultiView2.Visible = dataTable.Rows.Count > 0;
        KeyFieldsDeleteButton.Enabled = KeyFieldsGridView.SelectedIndex > -1 && dataTable.Rows.Count > 0;
        KeyFieldsDeleteButton2.Enabled = KeyFieldsGridView.SelectedIndex > -1 && dataTable.Rows.Count > 0;
    }


    /// <summary>
    /// Toggles the details rows. The new state is the opposite of DetailsRow1's current visibility
    /// and is kept in Session so it carries over when the form is opened again.
    /// </summary>
    public void KFDetailsButton_Click(object sender, EventArgs e)
    {

        Session[KFDetailsVisibleStateSessionId] = !DetailsRow1.Visible;

        SetKFDetailsVisibility();
    }


    /// <summary>
    /// Applies the stored details state to the three rows, defaulting to visible when nothing is
    /// stored yet. The button caption ends in " &lt;&lt;" when the rows are shown and " &gt;&gt;"
    /// when they are hidden.
    /// </summary>
    private void SetKFDetailsVisibility()
    {

        if (Session[KFDetailsVisibleStateSessionId] == null)
        {
            Session[KFDetailsVisibleStateSessionId] = true;
        }

        bool visible = Convert.ToBoolean(Session[KFDetailsVisibleStateSessionId]);

        DetailsRow1.Visible = visible;
        DetailsRow2.Visible = visible;
        DetailsRow3.Visible = visible;

        if (visible)
            KFDetailsButton.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DETAILS") + " <<";
        else
            KFDetailsButton.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DETAILS") + " >>";

    }



    /// <summary>
    /// Acts only when DataSource still holds the DataTable in this request. ASP.NET does not keep
    /// DataSource across postbacks, so otherwise the event changes nothing. Example: SortExpression
    /// "Name" with Descending gives the sort "Name DESC".
    /// </summary>
    protected void KeyFieldsGridView_Sorting(object sender, GridViewSortEventArgs e)
    {
        DataTable dataTable = KeyFieldsGridView.DataSource as DataTable;

        if (dataTable != null)
        {
            DataView dataView = new DataView(dataTable);
            dataView.Sort = e.SortExpression + " " + ConvertSortDirectionToSql(e.SortDirection);
            KeyFieldsGridView.DataSource = dataView;
            KeyFieldsGridView.DataBind();
        }
    }
    /// <summary>
    /// Ascending maps to "ASC" and Descending to "DESC"; any other value yields an empty string.
    /// </summary>
    private string ConvertSortDirectionToSql(SortDirection sortDirection)
    {
        string newSortDirection = string.Empty;

        switch (sortDirection)
        {
            case SortDirection.Ascending:
                newSortDirection = "ASC";
                break;
            case SortDirection.Descending:
                newSortDirection = "DESC";
                break;
        }
        return newSortDirection;
    }


    protected void KeyFieldsGridView_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Only data rows get the click handler; header, footer and pager rows are left as they
        // are.
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Assigns a client-side onclick event to each row in the GridView.
            // Clicking the GridView row causes a postback that selects the row,
            // with the event argument "Select$" followed by the row index.
            e.Row.Attributes["onclick"] = ClientScript.GetPostBackEventReference(this.KeyFieldsGridView, "Select$" + e.Row.RowIndex.ToString());

            // changes the cursor to a pointer when placed over the row in the GridView control.
            e.Row.Style["cursor"] = "pointer";
        }
    }
 
    /// <summary>
    /// Opens the add form, throwing SessionExpiredException when the list LoadKeyFields stores is
    /// missing from Session. A new, empty KeyFieldDefinitionList is stored under
    /// "__CurrentKFDefList", and its Key seeds the field tree.
    /// </summary>
    protected void KeyFieldsAddButton_Click(object sender, EventArgs e)
    {
        if (Session[KeyFieldsSessionVarID] == null)
            throw new SessionExpiredException();

        MainKeyFieldsPanel.Visible = false;
        KeyFieldsPanel.Visible = true;

        SetFocus(ListNameText);
        ScrManager.SetFocus(ListNameText);
        KeyFieldsPanel.DefaultButton = "KeyFieldsSaveButton";
        SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_KEY_FLD_ADD");
        ListNameText.Text = string.Empty;
        DescriptionText.Text = string.Empty;
        TooManyKeyFieldsAlert.Text = "";
        BindOwnerAndRequestor(OwnerDropDownList, RequestedByDownList);
        OwnerDropDownList.SelectedIndex = 0;
        // The blank item is inserted after binding so the requester starts empty, while the owner
        // defaults to the first bound entry.
        RequestedByDownList.Items.Insert(0, new ListItem("", ""));
        RequestedByDownList.SelectedIndex = 0;

        CreatorInfo.Text = CurrentUser.DisplayName;
        LastModifiedLabel.Visible = false;
        LastModifiedInfo.Visible = false;

        KeyFieldDefinitionList confList = new KeyFieldDefinitionList();
        Session["__CurrentKFDefList"] = confList;
        PrepareKeyFieldsUdfTree(confList.Key);
        KeyFieldsAssignedFieldsListBox.Items.Clear();
        KeyFieldsAssignedFieldsLabel.Text = string.Empty;

        KeyFieldsFormHeaderTextLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_ADD_KEY_FLD");
    }


    /// <summary>
    /// Opens the edit form for the row at e.NewEditIndex by reading that position in the session
    /// option list. The row's definition list is stored under "__CurrentKFDefList".
    /// </summary>
    protected void KeyFieldsGridView_OnRowEditing(object sender, GridViewEditEventArgs e)
    {
        if (Session[KeyFieldsSessionVarID] == null)
            throw new SessionExpiredException();

        if (e.NewEditIndex != -1)
        {
            MainKeyFieldsPanel.Visible = false;
            KeyFieldsPanel.Visible = true;
        }

        DisplayKeyFieldsDupeErrorMessage(false);

        SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_KEY_FLD_MODIFY");
        KeyFieldsFormHeaderTextLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_MODIFY_KEY_FLD");
        SetKFDetailsVisibility();
        TooManyKeyFieldsAlert.Text = "";
        SetFocus(ListNameText);
        ScrManager.SetFocus(ListNameText);
        KeyFieldsPanel.DefaultButton = "KeyFieldsSaveButton";
        OptionList kFieldList = (OptionList)Session[KeyFieldsSessionVarID];
        Option option = kFieldList.Item(e.NewEditIndex);
        UdfAccess udfAccess = CreateUdfAccess();
        ListNameText.Text = option.DisplayValue;
        KeyFieldDefinitionList fieldDefinitionList = udfAccess.ReadKeyFieldDefinitionList(option.FieldValue, 9999);
        Session["__CurrentKFDefList"] = fieldDefinitionList;
        BindOwnerAndRequestor(OwnerDropDownList, RequestedByDownList);
        // When the stored owner key is not among the bound items, the selection is cleared, and a
        // new item whose text and value are the raw key is added and selected, so the saved value
        // is kept. The clearing comes first because a DropDownList with two selected items throws
        // when rendered. The requester list below is handled the same way.
        if (!SelectDropDownItem(fieldDefinitionList.Owner.Value, OwnerDropDownList))
        {
            OwnerDropDownList.SelectedIndex = -1;
            ListItem item = new ListItem(fieldDefinitionList.Owner.Value);
            item.Selected = true;
            OwnerDropDownList.Items.Add(item);
        }
        if (!SelectDropDownItem(fieldDefinitionList.RequestedBy.Value, RequestedByDownList))
        {
            RequestedByDownList.SelectedIndex = -1;
            ListItem item = new ListItem(fieldDefinitionList.RequestedBy.Value);
            item.Selected = true;
            RequestedByDownList.Items.Add(item);
        }
        DescriptionText.Text = udfAccess.GetKeyFieldDefinitionListDescription(option.FieldValue);
        CreatorInfo.Text = CreateUserAccess().GetUsersFriendlyNameByKey(fieldDefinitionList.Creator.Value); 
        LastModifiedLabel.Visible = true;
        LastModifiedInfo.Visible = true;
        // Produces "name [date time]" from the last modifier's friendly name, the friendly date,
        // and the short time parsed from TimeValue's string form.
        LastModifiedInfo.Text = string.Format("{0} [{1} {2}]", CreateUserAccess().GetUsersFriendlyNameByKey(fieldDefinitionList.LastModifiedBy.Value), fieldDefinitionList.LastModifiedDate.ToFriendlyString(),
            DateTime.Parse(fieldDefinitionList.LastModifiedDate.TimeValue.ToString()).ToShortTimeString()); 
        
        // The tree is built from the edited list's key, whereas the add form uses the new empty
        // list's key.
        PrepareKeyFieldsUdfTree(option.FieldValue);
    }


    /// <summary>
    /// Each entry of selList whose TypeId is -801, -802 or -803 is replaced in place by the first
    /// masterList entry whose TypeId is -2. If masterList has no such entry, the entry stays as it
    /// was; other entries are never touched.
    /// </summary>
    private void ReplaceDynamicKeyFields(UdfDefinitionList selList, UdfDefinitionList masterList)
    {
        //Important: When saved, the dynamic (named, number) Key fields are turned into Common (userid) udfs.
        //Thereafter, when we re-select an item, the dynamic elements must be restored. This isn't done
        //at the SDK level because it isn't needed outside this interface, and because it would be of questionable
        //validity at that level.
        for (int i = 0; i < selList.Count; i++)
        {
            int typeId = selList[i].TypeId;
            if (typeId == -801 ||
                typeId == -802 ||
                typeId == -803)
            {
                foreach (UdfDefinition udfDef in masterList)
                {
                    if (udfDef.TypeId == -2)
                    {
                        selList[i] = udfDef;
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds KeyFieldsAvailableFieldsTreeView with one node per entry type and records, for each
    /// type, the fields that the list selectedKFListKey assigns. Node values "0" to "8" are the
    /// entry type numbers used by GetKeyFieldListByEntryType and cast to EntryTypeEnum. After
    /// processing, each value is replaced by the URL-encoded key of the related key field list.
    /// </summary>
    private void PrepareKeyFieldsUdfTree(string selectedKFListKey)
    {
        TreeNode[] entryTypeNodes = new TreeNode[]{
                new TreeNode(m_StrResMgr.GetString(-1,"GEN_TXT_COMPANY")+" - "+m_StrResMgr.GetString(-1,"GEN_PREF_LEAD"),"0"),
                new TreeNode(m_StrResMgr.GetString(-1,"GEN_TXT_COMPANY")+" - "+m_StrResMgr.GetString(-1,"GEN_PREF_NONLEAD"),"1"),
                new TreeNode(m_StrResMgr.GetString(-1,"GEN_TXT_IND")+" - "+m_StrResMgr.GetString(-1,"GEN_PREF_LEAD"),"2"),
                new TreeNode(m_StrResMgr.GetString(-1,"GEN_TXT_IND")+" - "+m_StrResMgr.GetString(-1,"GEN_PREF_NONLEAD"),"3"),
                new TreeNode(m_StrResMgr.GetString(-1,"GEN_TXT_CONTACT")+" - "+m_StrResMgr.GetString(-1,"GEN_PREF_LEAD"),"4"),
                new TreeNode(m_StrResMgr.GetString(-1,"GEN_TXT_CONTACT")+" - "+m_StrResMgr.GetString(-1,"GEN_PREF_NONLEAD"),"5"),
                new TreeNode(m_StrResMgr.GetString(-1,"GEN_TXT_OPP"),"6"),
                new TreeNode(m_StrResMgr.GetString(-1,"GEN_TXT_CAMP"),"7"),
                new TreeNode(m_StrResMgr.GetString(-1,"GEN_TXT_CS_CASE"),"8")};
 


        OptionAccess oa = CreateOptionAccess();
        UdfAccess ua = CreateUdfAccess();
        DetailFieldAccess dfa = CreateDetailFieldAccess();
        int firstNonZero = -1;
        int index = 0;
        KeyFieldsAvailableFieldsTreeView.Nodes.Clear();
 
        KeyFieldDefinitionList selKFList = ua.ReadKeyFieldDefinitionList(selectedKFListKey, 9999);

        // Create a list to unmarshal all of the udf's for each new entry type 
        EntryTypeUdfLists udfListsByEntryType = new EntryTypeUdfLists(Session, ua, dfa);
        // Assigned fields held in Session are cleared before the loop sets them again for each
        // entry type.
        udfListsByEntryType.ClearAssignedFields(Session);

        foreach (TreeNode entryTypeNode in entryTypeNodes)
        {
            // Read inside the loop, so the same related lists are fetched once per entry type.
            OptionList selUdfList = oa.ReadRelatedKeyFieldListList(selectedKFListKey);
            OptionList keyFieldLists = GetKeyFieldListByEntryType(Convert.ToInt32(entryTypeNode.Value));
            UdfDefinitionList udfListForFilling = new UdfDefinitionList();
            string recentUsed = entryTypeNode.Value;
            bool relationFlag = false;

            #region for existing related key field lists
            // A related list exists when a key field list for this entry type also appears among
            // the lists related to the selected one, compared by FieldValue with string.CompareTo.
            // The break leaves only the inner loop, so if several match, the last one in
            // keyFieldLists is kept.
            foreach (Option opt1 in keyFieldLists)
            {
                foreach (Option opt2 in selUdfList)
                {
                    if (opt1.FieldValue.CompareTo(opt2.FieldValue) == 0)
                    {
                        udfListForFilling = ua.ReadKeyFieldList(opt1.FieldValue);
                        EntryTypeEnum entryType = (EntryTypeEnum)Convert.ToInt32(entryTypeNode.Value);
						// Important: When saved, the dynamic (named, number) Key fields are turned into Common (userid) udfs.
						// Thereafter, when we re-select an item, the dynamic elements must be restored.
                        ReplaceDynamicKeyFields(udfListForFilling, udfListsByEntryType.GetUdfListByEntryType(entryType).UdfList);
                        recentUsed = opt1.FieldValue;
                        udfListsByEntryType.SetAssignedFields(entryType, udfListForFilling, recentUsed);
                        relationFlag = true;
                        break;
                    }

                }
            }
            #endregion
            #region needed for new related key field lists

            // With no related list yet, a new definition list is built from the selected one and
            // the parent key for this entry type. Its third argument is true for "0", "2" and "4",
            // the values for which GetKeyFieldListByEntryType sets LeadStatus to 1. Its Key is
            // recorded with an empty field list.
            if (!relationFlag)
            {
                EntryTypeEnum entryType = (EntryTypeEnum)Convert.ToInt32(entryTypeNode.Value);
                KeyFieldDefinitionList fieldDefinitionList = new KeyFieldDefinitionList(selKFList, EntryTypeUdfList.GetParentKeyByEntryType(entryType), ((entryTypeNode.Value == "0") || (entryTypeNode.Value == "2") || (entryTypeNode.Value == "4")));
                recentUsed = fieldDefinitionList.Key;
                udfListsByEntryType.SetAssignedFields(entryType, new UdfDefinitionList(), recentUsed);
            }
            #endregion 
            FillNodeWithEntryTypeUdfs(entryTypeNode, udfListsByEntryType, udfListForFilling);
            // The value is overwritten only after the entry type has been read from it, so code
            // after this point sees the list key, not the type number.
            entryTypeNode.Value = Server.UrlEncode(recentUsed);
            
            entryTypeNode.SelectAction = TreeNodeSelectAction.Select;

            KeyFieldsAvailableFieldsTreeView.Nodes.Add(entryTypeNode);

            // Remembers the first node with checked children. Only that node is selected and has
            // its fields displayed; if no node has any, nothing is selected and the display is not
            // refreshed here.
            if (firstNonZero == -1)
            {
                if (CalculateCheckedSubNodes(entryTypeNode) > 0)
                {
                    firstNonZero = index;
                }
            
            }

            index++;
        }

        if (firstNonZero != -1)
        {
            KeyFieldsAvailableFieldsTreeView.Nodes[firstNonZero].Selected = true;
            DisplayAssignedFields(KeyFieldsAvailableFieldsTreeView.Nodes[firstNonZero], udfListsByEntryType);
        }
    }

    /// <summary>
    /// Returns the key field lists for an entry type number. Values 0 and 1 query a Company, 2 and
    /// 3 an Individual, and 4 and 5 a Contact through CreateAbEntryAccess, with LeadStatus 1 for
    /// the even value and 0 for the odd one. Values 6, 7 and 8 query with a new Opportunity,
    /// Campaign or CSCase, and any other value throws with the number in the message.
    /// </summary>
    private OptionList GetKeyFieldListByEntryType(int entryType)
    {
        Valraria.Data.Company comp = new Company();
        Valraria.Data.Individual indv = new Individual();
        Valraria.Data.Contact cnt = new Contact();
        switch (entryType)
	    {
		case 0:
            comp.LeadStatus.Value = 1;
            return CreateAbEntryAccess().ReadKeyFieldListList(comp);
		case 1:
            comp.LeadStatus.Value = 0;
            return CreateAbEntryAccess().ReadKeyFieldListList(comp);
		case 2:
            indv.LeadStatus.Value = 1;
            return CreateAbEntryAccess().ReadKeyFieldListList(indv);
		case 3:
            indv.LeadStatus.Value = 0;
            return CreateAbEntryAccess().ReadKeyFieldListList(indv);
		case 4:
            cnt.LeadStatus.Value = 1;
            return CreateAbEntryAccess().ReadKeyFieldListList(cnt);
		case 5:
            cnt.LeadStatus.Value = 0;
            return CreateAbEntryAccess().ReadKeyFieldListList(cnt);
		case 6:
            return CreateOpportunityAccess().ReadKeyFieldListList(new Opportunity());
		case 7:
            return CreateCampaignAccess().ReadKeyFieldListList(new Campaign());
		case 8:
            return CreateCSCaseAccess().ReadKeyFieldListList(new CSCase());            
        default:
            throw new Exception("GetKeyFieldListByEntryType: Unknown entry type " + entryType);
	    }
    }

    #endregion

}
