/*
 * Drives the preferences page's system-field tree and its locations and resources tree. Selecting
 * a system-field node splits its comma-separated value into a code and a key, keeps both in
 * ViewState, finds the matching root node and item in the ArrayList of RootNode objects held in
 * Session, and fills the edit panel. The submit handler reads those ViewState values back to
 * insert or update the item, save product-category links, and rebuild the branch. The delete
 * buttons store the checked nodes and show a confirmation view; confirming deletes each node
 * according to its key's object type and refreshes the affected branches.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Valraria.Data;
using Valraria.Web;
using RenvaZa;
using Contacts = Valraria.Data.Contact;

/// <summary>
/// Content page for administrator site
/// </summary>
public partial class Content_Preferences : MaxAdminContentPage, System.Web.SessionState.IRequiresSessionState
{
	#region Fields

	#endregion

	#region Page Events

	/// <summary>
	/// A node value is either a bare code (the add-new node) or "code,type,key". For example
	/// "5,I,k1" gives code "5", isUDF true and key "k1", while "5" gives code "5" and an empty key,
	/// which means add mode.
	/// </summary>
	public void SystemFieldsTreeView_SelectedNodeChanged(object sender, EventArgs e)
	{
		// FindSystemFieldPreference casts and iterates this session list, so a missing list is
		// reported as an expired session before anything else runs.
		if (Session[SystemFieldsSessionVarID] == null)
		{
			throw new SessionExpiredException();
		}

		string treeNodeIdentity = SystemFieldsTreeView.SelectedNode.Value;

		// check if the node contains a '#,type,id' are seperated format
		string[] treeNodeInfo = treeNodeIdentity.Split(',');
		string nodeCode = treeNodeInfo[0];
		string nodeKey = string.Empty;
		// Resets the duplicate-name state left by an earlier submit, which restores the Cancel
		// button and re-enables the fields it locked.
		DisplaySystemFieldDupeErrorMessage(false);
		bool isUDF = false;
		if (treeNodeInfo.Length > 1)
		{
			isUDF = (treeNodeInfo[1] == "I");
			if (treeNodeInfo.Length > 2) nodeKey = treeNodeInfo[2];
		}
		else
		{
			// Only reached when Split returned a single element, the bare branch code of the
			// "add new" node, so there is no key; any value with a comma takes the other branch.
			nodeKey = string.Empty;
		}

		// The submit postback reads these two values back; an empty key means insert, and a null
		// key makes submit do nothing.
		ViewState["CurrentCode"] = nodeCode;
		ViewState["CurrentKey"] = nodeKey;

		BindCreatorAndRequestor(SystemFieldCreator, SystemFieldRequestedBy);
		BindFullAndReadAccess(SystemFieldFullAccess, SystemFieldReadAccess);

		SystemFieldCreator.Enabled = false;

		SystemFieldHidden.Visible = false;

		// lookup description of related  
		RootNode oResultRootNode;
		UdfSetupTableItem udfItemToEdit;
		// Both outputs come back null when no root has this code, and the item is null for an
		// empty or unmatched key. The header line below reads the root's node text.
		FindSystemFieldPreference(nodeCode, nodeKey, out oResultRootNode, out udfItemToEdit);

		SystemFieldFormLabel.Text = CreateFormHeaderText(nodeKey, oResultRootNode) + " " +
			m_StrResMgr.GetString(-1, "GEN_TXT_FOR") + " " + oResultRootNode.Node.Text;


		if (nodeKey == string.Empty)
		{
			SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_SYS_ADD_ITEM");
		}
		else
		{
			SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_SYS_MODIFY_ITEM");
		}

		SystemFieldValue.Text = string.Empty;
		SystemFieldPanel.DefaultButton = "SystemFieldSubmitButton";
		ScrManager.SetFocus(SystemFieldValue);

		// set up controls state in case they've been disabled
		// in a previous interaction.
		SystemFieldSubmitButton.Enabled = true;
		SystemFieldValue.Enabled = true;
		SystemFieldRequestedBy.Enabled = true;
		SystemFieldHidden.Enabled = true;
		SystemFieldHidden.Checked = false;
		// Only nodes whose second segment is "I" show the hidden checkbox.
		SystemFieldHidden.Visible = isUDF;
		SystemFieldValue.MaxLength = 19;

		// A null item means add mode, so the form keeps the blank value and the default
		// selections.
		if (udfItemToEdit != null)
		{
			// Certain fields shouldn't be editable in the case that
			// the user is working with system-defined entities. Even
			// an inactive one.
			SystemFieldSubmitButton.Enabled = !udfItemToEdit.IsSystemField.Value;
			SystemFieldValue.Enabled = !udfItemToEdit.IsSystemField.Value;
			SystemFieldRequestedBy.Enabled = !udfItemToEdit.IsSystemField.Value;
			SystemFieldHidden.Enabled = !udfItemToEdit.IsSystemField.Value;
			SystemFieldHidden.Checked = udfItemToEdit.IsInactive.Value;

			SystemFieldValue.Text = udfItemToEdit.Name.Value;

			// SelectDropDownItem returns false when the stored value is not in the bound list. The
			// value is then appended as a new item so it still appears in the list.
			if (!SelectDropDownItem(udfItemToEdit.Creator.Value, SystemFieldCreator))
			{
				SystemFieldCreator.Items.Add(new ListItem(udfItemToEdit.Creator.Value));
			}

			if (!SelectDropDownItem(udfItemToEdit.RequestedBy.Value, SystemFieldRequestedBy))
			{
				SystemFieldRequestedBy.Items.Add(new ListItem(udfItemToEdit.RequestedBy.Value));
			}

			if (!SelectDropDownItem(udfItemToEdit.Owner.Value, SystemFieldFullAccess))
			{
				ListItem ownerItem = new ListItem(udfItemToEdit.Owner.Value);
				// This user is no longer in the system.
				// However, the component still is expecting the item to belong to this owner (full access)
				// We should at least indicate that this user with name == udfItemToEdit.Owner.Value no longer exists
				UserAccess access = CreateUserAccess();
				// When the owner is found, the added item shows the user's display name and uses
				// the user's key as its value. The stored owner value is then selected.
				User user = access.GetUser(udfItemToEdit.Owner.Value);

				if (user != null)
				{
					ownerItem.Text = user.DisplayName;
					ownerItem.Value = user.Key;
				}

				SystemFieldFullAccess.Items.Add(ownerItem);
				SystemFieldFullAccess.SelectedValue = udfItemToEdit.Owner.Value;
			}
			if (!SelectDropDownItem(udfItemToEdit.ReadAccess.Value, SystemFieldReadAccess))
			{
				SystemFieldReadAccess.Items.Add(new ListItem(udfItemToEdit.ReadAccess.Value));
			}
		}
		// The products-and-services panel is shown only when the node code equals the key of the
		// product UDF setup.
		UdfSetup setup = CreateUdfAccess().ReadCSCaseProductUdfSetup();
		bool isProducts = (setup.Key == nodeCode);
		// Check if we're dealing with product UDF setup
		SystemFieldProductsServicesPanel.Visible = isProducts;
		if (isProducts)
		{
			UdfAccess udfAccess = CreateUdfAccess();
			UdfSetupTable categories = udfAccess.ReadCSCaseCategoryUdfSetup();
			UdfSetupTableItemList categorySortedItems = SortUdfSetupTableItemListByDisplayName(categories.Items);

			// Artificat or category scenario? (Artifact has no product/srv id).
			ArrayList dependencies = PrepareDependencies(udfAccess, setup, udfItemToEdit, categories.Key);

			// Fill with product categories
			FillProductCategories(dependencies, categorySortedItems);

			// Product/serv categories are per full access,
			// thus these are not used now.
			SystemFieldReadAccess.Visible = false;
			SystemFieldReadAccessLabel.Visible = false;
			// With read access hidden, the full-access label takes the Owner field's name.
			SystemFieldFullAccessLabel.Text = new Valraria.Data.UdfSetup().Owner.FieldName + ":";
		}


		// Swaps from the tree panel to the edit panel. SystemFieldSubmitButton_Click and
		// SystemFieldCancelButton_Click swap back.
		MainSystemFieldsPanel.Visible = false;
		SystemFieldPanel.Visible = true;
		// Set focus on the second (SystemFieldValue) field
		// Otherwise the node stays selected
		SystemFieldsTreeView.SelectedNode.Selected = false;
	}

	/// <summary>
	/// GetDependencies returns a Hashtable keyed by product item key whose values are ArrayLists of
	/// category keys. The result is empty when there is no product item or the product has no
	/// entry.
	/// </summary>
	private ArrayList PrepareDependencies(UdfAccess udfAccess, UdfSetup productSetup,
		UdfSetupTableItem productItem, string categoriesKey)
	{
		// Get all product/category dependencies (grouped by products).
		Hashtable dependencies = udfAccess.GetDependencies(productSetup.Key, categoriesKey);
		ArrayList result = new ArrayList();
		if (productItem != null)
		{
			// Check if the item is a category
			if (dependencies.ContainsKey(productItem.Key))
			{
				// Get dependent categories for this product.
				result = (ArrayList)dependencies[productItem.Key];
			}
		}
		return result;
	}

	/// <summary>
	/// Renders one raw HTML checkbox row per sorted category, checked when its key is in depCats.
	/// Checked categories also go into ProductCategoryList and into the hidden key list as
	/// "k1,k2,". For example, categories a and b with depCats {"b"} check only b and give "b,".
	/// </summary>
	private void FillProductCategories(ArrayList depCats, UdfSetupTableItemList SortedCategories)
	{
		StringBuilder checkedCategoryKeys = new StringBuilder();
		foreach (UdfSetupTableItem item in SortedCategories)
		{
			// The name is HTML-encoded because it is placed straight into the markup, both as
			// attribute text and as the visible label.
			string name = this.Server.HtmlEncode(item.Name.Value);
			string key = item.Key;
			bool selected = false;
			foreach (string catKey in depCats)
			{
				if (catKey == item.Key)
				{
					selected = true;
					break;
				}
			}
			TableRow row = new TableRow();

			TableCell rowCell = new TableCell();
			// Each checkbox calls the client function updateCheckedList, and the table attributes
			// added below give that script the client IDs of the selection list and the hidden key
			// field.
			rowCell.Text = string.Format("<INPUT height=\"20px\" onclick=\"updateCheckedList(this)\"type=CheckBox Text=\"{0}\" value=\"{1}\" {2}>{0}",
				name, key, selected ? "CHECKED" : "");
			row.Cells.Add(rowCell);
			ProductCategoryTable.Rows.Add(row);
			if (selected)
			{
				ProductCategoryList.Items.Add(new ListItem(name, key));
				checkedCategoryKeys.AppendFormat("{0},", key);
			}
		}
		ProductCategoryTable.Attributes.Add("selectionListId", ProductCategoryList.ClientID);
		ProductCategoryTable.Attributes.Add("keyListId", ProductCategoryKeyList.ClientID);
		// The trailing comma is harmless because readers split this value with RemoveEmptyEntries.
		ProductCategoryKeyList.Value = checkedCategoryKeys.ToString();
	}

	/// <summary>
	/// Owner binds with an empty string as the last argument, while read access passes the current
	/// user's key.
	/// </summary>
	private void BindFullAndReadAccess(DropDownList oOwnerDropdown, DropDownList oReadAccessDropdown)
	{
		BindDropDown(oOwnerDropdown, GrabCachedList("cl_OwnerList", new UdfSetupTableItem().Owner), "");
		BindDropDown(oReadAccessDropdown, GrabCachedList("cl_ReadAccessList", new UdfSetupTableItem().ReadAccess), CurrentUser.Key);
	}

	private void BindCreatorAndRequestor(DropDownList oCreatorDropdown, DropDownList oRequestorDropdown)
	{
		BindDropDown(oCreatorDropdown, GrabCachedList("cl_CreatorList", new UdfSetupTableItem().Creator), CurrentUser.Key);
		BindDropDown(oRequestorDropdown, GrabCachedList("cl_RequestorList", new UdfSetupTableItem().RequestedBy), CurrentUser.Key);
	}

	private void BindOwnerAndRequestor(DropDownList oOwnerDropdown, DropDownList oRequestorDropdown)
	{
		BindDropDown(oOwnerDropdown, GrabCachedList("cl_OwnerList", new Article().Owner), CurrentUser.Key);
		BindDropDown(oRequestorDropdown, GrabCachedList("cl_RequestorList", new KeyFieldDefinitionList().RequestedBy), CurrentUser.Key);
	}


	/// <summary>
	/// Linear scan of the session roots by the first segment of each root's node value. It stops at
	/// the first matching root, and a non-empty key is then looked up in that root's MemberList,
	/// which is cast to UdfSetupTableItemList.
	/// </summary>
	private void FindSystemFieldPreference(string NodeCode, string NodeKey, out RootNode oResultRootNode, out UdfSetupTableItem oResultTableItem)
	{
		ArrayList SystemFields = (ArrayList)Session[SystemFieldsSessionVarID];
		oResultRootNode = null;
		oResultTableItem = null;

		foreach (RootNode oRootNode in SystemFields)
		{
			string[] treeNodeInfo = oRootNode.Node.Value.Split(',');

			if (treeNodeInfo[0] == NodeCode)
			{
				oResultRootNode = oRootNode;

				if (NodeKey != string.Empty)
				{
					foreach (UdfSetupTableItem itemIterator in (UdfSetupTableItemList)oRootNode.MemberList)
					{
						if (itemIterator.Key == NodeKey)
						{
							oResultTableItem = itemIterator;
							break;
						}
					}
				}

				break;
			}
		}
	}

	/// <summary>
	/// Top, Bottom and Both pick which of the two "no item selected" labels to hide.
	/// </summary>
	private void ClearSysNoItemSelectedMessage(ButtonLocation location)
	{
		if (location == ButtonLocation.Both || location == ButtonLocation.Top)
		{
			DeleteSysFieldNoItemSelected.Visible = false;
		}
		if (location == ButtonLocation.Both || location == ButtonLocation.Bottom)
		{
			DeleteSysFieldNoItemSelected2.Visible = false;
		}
	}

	/// <summary>
	/// Shows the top "no item selected" label first. If any node is checked, the label is hidden
	/// again, the checked nodes are stored for DeleteTreeItems, and the tree and bottom button are
	/// disabled while the confirmation shows. So the label stays visible only when nothing is
	/// checked.
	/// </summary>
	protected void DeleteSysFieldButton_OnClick(object sender, EventArgs e)
	{
		DeleteSysFieldNoItemSelected.Visible = true;
		ClearSysNoItemSelectedMessage(ButtonLocation.Bottom);
		if (SystemFieldsTreeView.CheckedNodes.Count > 0)
		{
			StoreCheckedNodes(SystemFieldsTreeView);
			DeleteSysFieldButton2.Enabled = false;
			DeleteSysFieldMultiView.SetActiveView(DeleteSysFieldConfirmView);
			SystemFieldsTreeView.Enabled = false;
			ClearSysNoItemSelectedMessage(ButtonLocation.Both);
		}
	}

	/// <summary>
	/// Mirror of the top delete button for the bottom pair of controls.
	/// </summary>
	protected void DeleteSysFieldButton2_OnClick(object sender, EventArgs e)
	{
		DeleteSysFieldNoItemSelected2.Visible = true;
		ClearSysNoItemSelectedMessage(ButtonLocation.Top);
		if (SystemFieldsTreeView.CheckedNodes.Count > 0)
		{
			StoreCheckedNodes(SystemFieldsTreeView);
			DeleteSysFieldButton.Enabled = false;
			DeleteSysFieldMultiView2.SetActiveView(DeleteSysFieldConfirmView2);
			SystemFieldsTreeView.Enabled = false;
			ClearSysNoItemSelectedMessage(ButtonLocation.Both);
		}
	}

	/// <summary>
	/// Deletes the nodes stored by either delete button, then returns both multiviews, both buttons
	/// and the tree to their normal state.
	/// </summary>
	protected void DeleteSysFieldYesButton_OnClick(object sender, EventArgs e)
	{
		ArrayList rootNodes = (ArrayList)Session[SystemFieldsSessionVarID];
		DeleteTreeItems(rootNodes, SystemFieldsTreeView, PopulateUDFTreeBranch);
		DeleteSysFieldMultiView.SetActiveView(DeleteSysFieldView);
		DeleteSysFieldMultiView2.SetActiveView(DeleteSysFieldView2);
		DeleteSysFieldButton.Enabled = true;
		DeleteSysFieldButton2.Enabled = true;
		SystemFieldsTreeView.Enabled = true;
		ClearSysNoItemSelectedMessage(ButtonLocation.Both);
	}

	protected void DeleteSysFieldNoButton_OnClick(object sender, EventArgs e)
	{
		DeleteSysFieldMultiView.SetActiveView(DeleteSysFieldView);
		DeleteSysFieldMultiView2.SetActiveView(DeleteSysFieldView2);
		SystemFieldsTreeView.Enabled = true;
		DeleteSysFieldButton.Enabled = true;
		DeleteSysFieldButton2.Enabled = true;
		ClearSysNoItemSelectedMessage(ButtonLocation.Both);
	}

	protected void SystemFieldSubmitButton_Click(object sender, EventArgs e)
	{
		// A null key means no node was selected in this view state, so there is nothing to save.
		string strItemKey = ViewState["CurrentKey"] as string;
		if (strItemKey == null)
			return;

		string strNodeCode = ViewState["CurrentCode"] as string;

		RootNode oResultRootNode;
		UdfSetupTableItem udfItemToEdit;
		FindSystemFieldPreference(strNodeCode, strItemKey, out oResultRootNode, out udfItemToEdit);

		// An empty or whitespace-only value aborts the postback with a localized exception rather
		// than a field message.
		if (SystemFieldValue.Text.Trim() == string.Empty)
		{
			throw new Exception(m_StrResMgr.GetString(-1, "MSG_PREF_EMPTY_VAL"));
		}
		
		bool isProductServices = (strNodeCode == CreateUdfAccess().ReadCSCaseProductUdfSetup().Key);

		// Duplicate names are only checked for product and service items. On a match the panel
		// stays open with the fields locked and Cancel relabeled OK.
		if (isProductServices && CheckSystemFieldDuplicate(strNodeCode, strItemKey, SystemFieldValue.Text))
		{
			DisplaySystemFieldDupeErrorMessage(true);
		}
		else
		{
			if (strItemKey == string.Empty) // Add
			{
				udfItemToEdit = new UdfSetupTableItem();
				udfItemToEdit.Name.Value = SystemFieldValue.Text;
				udfItemToEdit.RequestedBy.Value = SystemFieldRequestedBy.SelectedValue;
				udfItemToEdit.Owner.Value = SystemFieldFullAccess.SelectedValue;
				udfItemToEdit.ReadAccess.Value = SystemFieldReadAccess.SelectedValue;
				udfItemToEdit.IsInactive.Value = SystemFieldHidden.Checked;

				CreateUdfAccess().UdfSetupTableItemInsert(strNodeCode, ref udfItemToEdit);

				// Clear the list so that newly inserted item will show up on reload (otherwise we will have an extra non-saved item in the list)
				oResultRootNode.MemberList.Clear();
				// The insert call fills in the new item's key through the ref parameter. That key
				// is needed to save dependencies below.
				strItemKey = udfItemToEdit.Key;
			}
			else // Update
			{
				// user might've changed the value of the item. Also, we shouldn't
				// save changes for the ones that are system level

				udfItemToEdit.Name.Value = SystemFieldValue.Text;
				udfItemToEdit.RequestedBy.Value = SystemFieldRequestedBy.SelectedValue;
				udfItemToEdit.Owner.Value = SystemFieldFullAccess.SelectedValue;
				udfItemToEdit.ReadAccess.Value = SystemFieldReadAccess.SelectedValue;
				udfItemToEdit.IsInactive.Value = SystemFieldHidden.Checked;

				CreateUdfAccess().UdfSetupTableItemUpdate(strNodeCode, ref udfItemToEdit);
			}

			// Import product dependencies if we're working with products.
			if (isProductServices)
			{
				// For example, a hidden value of "a,b," yields {"a","b"}. An empty value saves an
				// empty dependency list.
				string[] dependentCats = ProductCategoryKeyList.Value.Split(",".ToCharArray(),
					StringSplitOptions.RemoveEmptyEntries);
				ArrayList cats = new ArrayList();
				cats.AddRange(dependentCats);
				CreateUdfAccess().SaveDependencies(strItemKey, cats);
			}

			// reload item and refresh it
			UdfSetupList reloadedList = ReadUdfSetupList(strNodeCode);
			// check agains <Demographics>
			UdfSetup libraryDocumentCategory = null;
			if (reloadedList.Count == 0)
			{
				// Okay, it's not part of Contact table. 
				// Maybe it belongs to Article (aka Library Document) ~ Library Category
				libraryDocumentCategory = CreateUdfAccess().ReadCompanyLibraryDocumentCategoryUdfSetup();
			}
			if (reloadedList.Count > 0 || libraryDocumentCategory != null)
			{
				UdfSetupTable udfSetupItem = reloadedList.Count > 0 ? (UdfSetupTable)reloadedList[0] : (UdfSetupTable)libraryDocumentCategory;

				// Find <Demographics>
				for (int i = 0; i < SystemFieldsTreeView.Nodes.Count; i++)
				{
					if (RefreshUpdatedNode(oResultRootNode, udfSetupItem,
						SystemFieldsTreeView.Nodes[i].ChildNodes))
					{
						break;
					}
				}
			}
			MainSystemFieldsPanel.Visible = true;
			SystemFieldPanel.Visible = false;

			SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_SYS_FLD");
			ClearSysNoItemSelectedMessage(ButtonLocation.Both);
		}
	}

	/// <summary>
	/// Matches by node value, then replaces the children, points the RootNode at the live tree node
	/// and fresh items, and repopulates. It returns false when no node in NodeList matches.
	/// </summary>
	private bool RefreshUpdatedNode(RootNode oResultRootNode, UdfSetupTable FreshUdfSetup, TreeNodeCollection NodeList)
	{
		foreach (TreeNode ten in NodeList)
		{
			if (ten.Value == oResultRootNode.Node.Value)
			{
				// remove child nodes of the current node
				ten.ChildNodes.Clear();
				// reassign the references to the node and member list
				oResultRootNode.Node = ten;
				oResultRootNode.MemberList = FreshUdfSetup.Items;

				// finally, refresh the node
				PopulateUDFTreeBranch(oResultRootNode);

				return true;
			}

		}

		return false;
	}

	/// <summary>
	/// Names are compared case-insensitively through ToUpper, and an item with the same key is
	/// skipped. For example, with "Widget" stored under k1, adding "widget" is a duplicate, but
	/// renaming k1 to "WIDGET" is not. Only the first root with the code is checked, against the
	/// items cached in the session.
	/// </summary>
	private bool CheckSystemFieldDuplicate(string NodeCode, string NodeKey, string itemNameToCheck)
	{
		ArrayList SystemFields = (ArrayList)Session[SystemFieldsSessionVarID];
		itemNameToCheck = itemNameToCheck.ToUpper();
		foreach (RootNode oRootNode in SystemFields)
		{
			string[] treeNodeInfo = oRootNode.Node.Value.Split(',');

			if (treeNodeInfo[0] == NodeCode)
			{
				foreach (UdfSetupTableItem itemIterator in (UdfSetupTableItemList)oRootNode.MemberList)
				{
					if (itemIterator.Name.Value.ToUpper().CompareTo(itemNameToCheck) == 0 && itemIterator.Key != NodeKey)
					{
						return true;
					}
				}
				break;
			}
		}
		return false;
	}

	protected void SystemFieldCancelButton_Click(object sender, EventArgs e)
	{
		// When the duplicate message is showing, the button reads OK and the panel stays open, so
		// it is not closed.
		if (!SystemFieldDupeErrorMessage.Visible)
		{
			MainSystemFieldsPanel.Visible = true;
			SystemFieldPanel.Visible = false;
			SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_SYS_FLD");
		}
		else
		{
			// Duplicated product/serv. category name.
			// Undo checkings, restoring dependencies.
			UdfSetupTable categories = CreateUdfAccess().ReadCSCaseCategoryUdfSetup();
			UdfSetupTableItemList categorySortedItems = SortUdfSetupTableItemListByDisplayName(categories.Items);
			string[] dependentCats = ProductCategoryKeyList.Value.Split(",".ToCharArray(),
				StringSplitOptions.RemoveEmptyEntries);
			ArrayList cats = new ArrayList();
			cats.AddRange(dependentCats);
			FillProductCategories(cats, categorySortedItems);
		}
		// Always leaves the fields re-enabled and the submit button visible.
		DisplaySystemFieldDupeErrorMessage(false);
		ClearSysNoItemSelectedMessage(ButtonLocation.Both);
	}

	#endregion

	#region Private


	/// <summary>
	/// Appends every element of oList to oResultList and returns that same list instance.
	/// </summary>
	private static UdfDefinitionList CopyUdfList(UdfDefinitionList oResultList, UdfDefinitionList oList)
	{
		foreach (UdfDefinition uf in oList)
		{
			oResultList.Add(uf);
		}

		return oResultList;
	}

	/// <summary>
	/// Same pattern as CopyUdfList for option lists.
	/// </summary>
	private static OptionList CopyOptionList(OptionList oResultList, OptionList oList)
	{
		foreach (Option op in oList)
		{
			oResultList.Add(op);
		}

		return oResultList;
	}

	/// <summary>
	/// Reads the checked values saved by StoreCheckedNodes. The key is the third segment when there
	/// is one and the second otherwise, so "5,I,k1" gives k1 and "Stages,k2" gives k2. The MxKey
	/// object type then selects which delete runs.
	/// </summary>
	private void DeleteTreeItems(
		ArrayList oTopRoots,
		TreeView oTreeViewControl,
		PopulateTreeBranchMethod populator)
	{
		ArrayList nodeCodeList = new ArrayList();
		ArrayList checkedNodes = this.CheckedNodes;

		foreach (string idx in checkedNodes)
		{
			string[] treeNodeInfo = idx.Split(',');
			string nodeCode = treeNodeInfo[0];
			string nodeKey = string.Empty;
			if (treeNodeInfo.Length > 2)
			{
				nodeKey = treeNodeInfo[2];
			}
			else if (treeNodeInfo.Length > 1) // case when action
			{
				nodeKey = treeNodeInfo[1];
			}

			MxKey key = new MxKey(nodeKey);
			if (key.IsForObject("UdfSetupTableItem"))
			{
				// Status availability settings for the item are removed before the item itself is
				// deleted.
				CreateCSCaseAccess().RemoveStatusAvbailability(nodeKey); // Removes status avaibaility settings if any
				CreateUdfAccess().UdfSetupTableItemDelete(nodeKey);
			}
			else if (key.IsForObject("OpportunityStage"))
			{
				OpportunityStageList stages = CreateOpportunityAccess().ReadOpportunityStageList();
				foreach (OpportunityStage stage in stages)
				{
					if (stage.Key == nodeKey)
					{
						CreateOpportunityAccess().DeleteOpportunityStage(stage);
						break;
					}
				}
			}
			else if (key.IsForObject("OpportunityCompletionReason"))
			{
				// The node code is parsed as an int here, so completion-reason nodes must carry a
				// numeric code.
				OpportunityCompletionReasonList reasons =
					CreateOpportunityAccess().ReadOpportunityCompletionReasonList(int.Parse(nodeCode));
				foreach (OpportunityCompletionReason reason in reasons)
				{
					if (reason.Key == nodeKey)
					{
						CreateOpportunityAccess().DeleteOpportunityCompletionReason(reason);
						break;
					}
				}
			}
			// Every checked node's code is queued, even when no delete branch matched, and the
			// same code can be queued more than once.
			nodeCodeList.Add(nodeCode);
		}

		foreach (string idx in nodeCodeList)
		{
			string nodeCode = idx;

			foreach (RootNode oRootNode in oTopRoots)
			{
				string[] treeNodeInfo = oRootNode.Node.Value.Split(',');

				if (treeNodeInfo[0] == nodeCode)
				{
					// Opportunity status codes and stages have their own refresh routines; every
					// other code rebuilds its UDF branch in the tree.
					if (nodeCode == "10" || nodeCode == "11" || nodeCode == "12" || nodeCode == "16")
					{
						RefreshOppStatusBranches(nodeCode);
					}
					else if (nodeCode == "Stages")
					{
						RefreshOppStages();
					}
					else
					{
						// update the tree node.
						RefreshTreeNode(oTreeViewControl, populator, nodeCode, oRootNode);
					}
				}
			}
		}
	}

	/// <summary>
	/// true shows the HTML-encoded duplicate message, turns Cancel into OK, locks the value,
	/// requestor and full-access fields, and hides submit; false reverses all of these.
	/// </summary>
	private void DisplaySystemFieldDupeErrorMessage(bool DoDisplay)
	{
		if (DoDisplay)
		{
			SystemFieldDupeErrorMessage.Text = String.Format("An item with the name \"{0}\" already exists.", Server.HtmlEncode(SystemFieldValue.Text));

			SystemFieldCancelButton.ImageUrl = "~/images/buttons/btnOK.gif";
			SystemFieldCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_OK");
		}
		else
		{
			SystemFieldCancelButton.ImageUrl = "~/images/buttons/btnCancel.gif";
			SystemFieldCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
		}


		SystemFieldValue.Enabled = !DoDisplay;
		SystemFieldRequestedBy.Enabled = !DoDisplay;
		SystemFieldFullAccess.Enabled = !DoDisplay;
		SystemFieldSubmitButton.Visible = !DoDisplay;
		SystemFieldDupeErrorMessage.Visible = DoDisplay;
	}

	private void RefreshTreeNode(
		TreeView oTreeViewControl,
		PopulateTreeBranchMethod populator,
		string NodeCode,
		RootNode oNode)
	{
		// Does nothing when none of the four readers finds the code; unlike submit, there is no
		// library-category fallback here.
		UdfSetupList UList = ReadUdfSetupList(NodeCode);

		if (UList.Count > 0)
		{
			UdfSetupTable FreshUdfSetup = (UdfSetupTable)UList[0];
			RefreshTreeNodeLoop(
				oTreeViewControl.Nodes,
				populator,
				NodeCode,
				oNode,
				FreshUdfSetup);
		}
	}

	/// <summary>
	/// Depth-first search by node value through every level. On a match it clears the node's
	/// children, rebinds the RootNode to the live node and fresh items, and calls the populator.
	/// The true result stops the outer recursion.
	/// </summary>
	private bool RefreshTreeNodeLoop(
		TreeNodeCollection NodeList,
		PopulateTreeBranchMethod populator,
		string NodeCode,
		RootNode oNode,
		UdfSetupTable FreshUdfSetup)
	{
		foreach (TreeNode ten in NodeList)
		{
			if (ten.Value == oNode.Node.Value)
			{
				// remove child nodes of the current node
				ten.ChildNodes.Clear();
				// reassign the references to the node and member list
				oNode.Node = ten;
				oNode.MemberList = FreshUdfSetup.Items;

				// finally, refresh the node
				populator(oNode);

				return true;
			}
			else if (ten.ChildNodes.Count > 0)
			{
				if (RefreshTreeNodeLoop(
						ten.ChildNodes,
						populator,
						NodeCode,
						oNode,
						FreshUdfSetup))
				{
					return true;
				}
			}

		}

		return false;
	}

	private UdfSetupList ReadUdfSetupList(string NodeCode)
	{
		UdfAccess access = CreateUdfAccess();
		// The order matters: the first reader that returns a non-empty list wins.
		ReadSomeUdfSetupList[] delegates =
			new ReadSomeUdfSetupList[] { 
						new ReadSomeUdfSetupList(access.ReadAbEntryUdfSetupList), 
						new ReadSomeUdfSetupList(access.ReadCSCaseUdfSetupList), 
						new ReadSomeUdfSetupList(access.ReadOpportunityUdfSetupList),
						new ReadSomeUdfSetupList(access.ReadCampaignUdfSetupList)};

		UdfSetupList ResultList = null;
		int idx = 0;
		// The do-while always makes at least one call. If every reader returns empty, the last
		// empty list is returned. For example, a code found by the CSCase reader stops the loop
		// after two calls.
		do
		{
			ResultList = delegates[idx]("KEY(\"" + NodeCode + "\")", true);
            idx = idx + 1;
        } while (idx < delegates.Length && ResultList.Count == 0);
		return ResultList;
	}

	/// <summary>
	/// Builds "L" and "R" root nodes for locations and resources, populates and collapses them, and
	/// keeps the roots in Session under LocResSessionVarID.
	/// LocationsResourcesTreeView_SelectedNodeChanged needs that session entry.
	/// </summary>
	private void LoadLocationsAndResources()
	{
		PreferencesMultiView.SetActiveView(LocationsResourcesView);

		SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_LOCATION_RES");

		LocationsResourcesTreeView.RootNodeStyle.CssClass = "rootnode";
		LocationsResourcesTreeView.NodeStyle.CssClass = "itemnode";

		// Retrieve the necessary entities
		ResourceAccess access = CreateResourceAccess();
		ResourceList LocationList = access.GetLocationList();
		ResourceList ResourceList = access.GetRecourseList();
		ArrayList locResRootNodes = new ArrayList();
		locResRootNodes.Add(
			new RootNode(m_StrResMgr.GetString(-1, "GEN_TXT_LOCATION"), "L", LocationList));
		locResRootNodes.Add(
			new RootNode(m_StrResMgr.GetString(-1, "GEN_TXT_RES"), "R", ResourceList));

		// Populate the nodes for each entity.
		foreach (RootNode oRootNode in locResRootNodes)
		{
			PopulateTreeBranch(oRootNode);
			oRootNode.Node.Expanded = false;
			LocationsResourcesTreeView.Nodes.Add(oRootNode.Node);
		}

		Session[LocResSessionVarID] = locResRootNodes;
	}

	private void PopulateTreeBranch(RootNode node)
	{
		// The add-new child reuses the root's bare value, so it parses to an empty key.
		TreeNode add_new_Node = new TreeNode(ADD_NEW_VALUE_LINK, node.Node.Value);
		node.Node.ChildNodes.Add(add_new_Node);

		ResourceList oResourceList = SortResourceList((ResourceList)node.MemberList);
		foreach (Resource oResource in oResourceList)
		{
			TreeNode SubNode = new TreeNode();
			SubNode.Text = "<u>" + Server.HtmlEncode(oResource.Name.Value) + "</u>";
			// Child values are "root,key", for example "L,k7", which GetNodeCodeAndKey later
			// splits.
			SubNode.Value = node.Node.Value + "," + oResource.Key;
			SubNode.ShowCheckBox = true;
			SubNode.ToolTip = Server.HtmlEncode(oResource.Name.Value);
			SubNode.SelectAction = TreeNodeSelectAction.Select;
			node.Node.ChildNodes.Add(SubNode);
		}
	}

	public void LocationsResourcesTreeView_SelectedNodeChanged(object sender, System.EventArgs e)
	{
		if (Session[LocResSessionVarID] == null)
		{
			throw new SessionExpiredException();
		}

		string nodeCode, nodeKey;
		GetNodeCodeAndKey(LocationsResourcesTreeView, out nodeCode, out nodeKey);

		RootNode oResultRootNode;
		Resource oResultLocation;
		FindLocResourcePreference(nodeCode, nodeKey, out oResultRootNode, out oResultLocation);
		// Drops the last character of ItemName, so "Locations" becomes "Location" plus the
		// localized item word. ItemName must not be empty.
		string strItemString =
			oResultRootNode.ItemName.Substring(0, oResultRootNode.ItemName.Length - 1) +
			" " + m_StrResMgr.GetString(-1, "GEN_TXT_ITEM");
		ItemLabel.Text = CreateFormHeaderText(nodeKey, oResultRootNode, strItemString);

		LocResLabel.Text = strItemString + ":";

		LocationText.Text = "";
		// An empty key means add mode with a blank text box; otherwise the selected resource's
		// name is shown for editing.
		if (nodeKey != string.Empty)
		{
			LocationText.Text = oResultLocation.Name.Value;
			SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_LCATION_RES_MODIFY_ITEM");
		}
		else
		{
			SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_LOCATION_RES_ADD_ITEM");
		}

		MainFormPanel.Visible = false;
		LocResPanel.Visible = true;
		// Set focus on the second (LocationText) field
		// Otherwise the node stays selected
		LocationsResourcesTreeView.SelectedNode.Selected = false;
	}

	#endregion
}
