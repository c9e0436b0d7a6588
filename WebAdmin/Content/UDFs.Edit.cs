/*
 * Drives the edit panels of a UDF admin page. The tree-view selection handlers split a node value
 * on '@' into a type code and a key, then call StartEdit or StartItemEdit. Those load a stored
 * setup or table item, or create a new one, and keep it in session. They fill the matching form
 * panel and show only that panel. CheckFullAccess reads the current setup from session, so it must
 * run after the setup has been stored there. The dropdown binders add any stored user or group
 * value that the option list lacks, so saved owners, creators and requesters can still be
 * displayed and selected.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;
using RenvaZa;
using System.Collections;

public partial class Content_UDFs : MaxAdminContentPage, IRequiresSessionState
{
	/// <summary>
	/// Type codes are FO, AL, NU, DA, TA and MO. An empty nodeKey or "INSERT" builds a new setup of
	/// that type; any other key loads the stored setup, and clone turns it into a renamed copy.
	/// </summary>
	private void StartEdit(string type, string nodeKey, bool clone)
	{
		// Checked before any session writes, so an expired session leaves the stored setups
		// untouched.
		if (Session["maxAb"] == null)
		{
			throw new SessionExpiredException();
		}
		// Clears the clone source up front; only the clone branch below sets it again, so an
		// earlier clone is not carried into this edit.
		PutCurrentCloneUdfSetupInSession(null);

		bool defaultAccess = false;
		UdfSetupFor setupFor = UdfSetupFor.AbEntry;

		// Maps the session client code to the UDF target; an unmatched code leaves the AbEntry
		// default.
		if (0 == Session["UdfClient"].ToString().CompareTo("AB"))
		{
			setupFor = UdfSetupFor.AbEntry;
		}
		else if (0 == Session["UdfClient"].ToString().CompareTo("OPP"))
		{
			setupFor = UdfSetupFor.Opportunity;
		}
		else if (0 == Session["UdfClient"].ToString().CompareTo("CS"))
		{
			setupFor = UdfSetupFor.CSCase;
		}
		else if (0 == Session["UdfClient"].ToString().CompareTo("CAM"))
		{
			setupFor = UdfSetupFor.Campaign;
		}
		else if (0 == Session["UdfClient"].ToString().CompareTo("USER"))
		{
			setupFor = UdfSetupFor.User;
		}

		string currentPath = CurrentSelectedTreeNodeValuePath.Value;
		// The path has the form "FO@key", so only a path longer than "FO@" carries a key; for
		// example "FO@12" yields key "12" and that setup becomes the selected one.
		if (currentPath.Length > 3)
		{
			string[] values = currentPath.Split('@');
			string key = values[1];
			UdfSetup setup = null;
			UdfAccess access = CreateUdfAccess();

			try
			{
				setup = ReadUdfSetup(key);
				PutSelectedUdfSetupInSession(setup);
			}
			catch (ArgumentOutOfRangeException ae)
			{
				//Ignore error.  User has attempted to access
				//a folder that does not exist.  Most likely
				//because another user session has deleted it.
				//Alternatively someone had the page open for
				//an extended period of time then clicked a
				//folder item.
				return;
			}
		}

		// Insert path: builds an empty setup of the requested type inside the selected folder.
		if ((nodeKey == string.Empty) || (0 == nodeKey.CompareTo("INSERT")))
		{
			PutCurrentCloneUdfSetupInSession(null);

			string parentFolder = "\\";
			// A null key abandons the insert, while an empty key keeps the root path "\\" as the
			// parent.
			string parentKey = GetParentFolderKeyOfSelection();

			if (parentKey == null)
			{
				return;
			}

			bool isAnyParentInactive = false;
			if (0 < parentKey.Length)
			{
				// Passes false because parentKey is the folder that will hold the new entry; the
				// edit branch passes true with the entry's own key.
				parentFolder = ReadUdfSetupParentFolder(parentKey, false, ref isAnyParentInactive);
			}

			if (0 == type.CompareTo("FO"))
			{
				UdfFolderFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_TXT_ADD") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_FOLDER1");
				UdfSetupFolder folderSetup = new UdfSetupFolder(setupFor);
				LoadUpdateFolderPanelFields(folderSetup, parentFolder);
				PutCurrentUdfSetupInSession(folderSetup);
			}
			else if (0 == type.CompareTo("AL"))
			{
				UdfAlphanumericFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_TXT_ADD") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_ALPHA_FLD");
				UdfSetupAlphanumeric alphaSetup = new UdfSetupAlphanumeric(setupFor);
				LoadUpdateAlphanumericPanelFields(alphaSetup, "", parentFolder, isAnyParentInactive);
				PutCurrentUdfSetupInSession(alphaSetup);
			}
			else if (0 == type.CompareTo("NU"))
			{
				UdfNumericFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_TXT_ADD") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_NUMERIC_FLD");
				UdfSetupNumeric numericSetup = new UdfSetupNumeric(setupFor);
				LoadUpdateNumericPanelFields(numericSetup, "", parentFolder, isAnyParentInactive);
				PutCurrentUdfSetupInSession(numericSetup);
			}
			else if (0 == type.CompareTo("DA"))
			{
				UdfDateFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_TXT_ADD") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_DATE_FLD");
				UdfSetupDate dateSetup = new UdfSetupDate(setupFor);
				LoadUpdateDatePanelFields(dateSetup, "", parentFolder, isAnyParentInactive);
				PutCurrentUdfSetupInSession(dateSetup);
			}
			else if (0 == type.CompareTo("TA"))
			{
				UdfTableFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_TXT_ADD") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_TABLE_FLD");
				UdfSetupTable tableSetup = new UdfSetupTable(setupFor);
				LoadUpdateTablePanelFields(tableSetup, "", parentFolder, isAnyParentInactive);
				PutCurrentUdfSetupInSession(tableSetup);
			}
			else
			{
				// An unknown type, including MO, which has no insert form, leaves every panel as
				// it is.
				defaultAccess = true;
			}
		}
		else
		{
			UdfSetup setup = null;
			try
			{
				// Table setups are read through their own reader.
				if (0 == type.CompareTo("TA"))
					setup = (UdfSetupTable) ReadTableUdfSetup(nodeKey);
				else
					setup = ReadUdfSetup(nodeKey);
			}
			catch (ArgumentOutOfRangeException ae)
			{
				// Ignore error.  User has attempted to access
				// a folder that does not exist.  Most likely
				// because another user session has deleted it.
				// Alternatively someone had the page open for
				// an extended period of time then clicked a
				// folder item.
				return;
			}

			// Points the selected path at the entry's parent folder, so later reads of the path
			// see the folder rather than the entry.
			CurrentSelectedTreeNodeValuePath.Value = "FO@" + setup.ParentFolder.Value;
			string description = ReadUdfSetupDescription(nodeKey);
			bool isAnyParentInactive = false;
			string parentFolder = ReadUdfSetupParentFolder(nodeKey, true, ref isAnyParentInactive);

			if (null != setup)
			{
				if (clone)
				{
					PutCurrentCloneUdfSetupInSession(setup);
					// Example: with MaximumCharacters 20, "Quarterly revenue" gives "Copy of
					// Quarterly revenue" (25 characters). That is cut to the first 17 characters,
					// "Copy of Quarterly", plus "...", which is exactly 20.
					string copyof = "Copy of " + setup.Name.Value.Trim();
					if (setup.Name.MaximumCharacters < copyof.Length)
					{
						copyof = copyof.Substring(0, setup.Name.MaximumCharacters - 3).TrimEnd() + "...";
					}
					setup.Name.Value = copyof;
				}
				else
				{
					PutCurrentCloneUdfSetupInSession(null);
				}
                // Must come before CheckFullAccess, which reads the setup back from session.
                PutCurrentUdfSetupInSession(setup);

                // Without full access the form is still shown, but no submit button can post a
                // change.
                if (!CheckFullAccess())
                {
                    UdfItemSubmitButton.Enabled = false;
                    UdfFolderSubmitButton.Enabled = false;
                    UdfAlphanumericSubmitButton.Enabled = false;
                    UdfNumericSubmitButton.Enabled = false;
                    UdfDateSubmitButton.Enabled = false;
                    UdfTableSubmitButton.Enabled = false;
                    UdfMoveToSubmitButton.Enabled = false;
                }

				if (0 == type.CompareTo("FO"))
				{
					// A clone is saved as a new entry, so its form shows "Add" instead of
					// "Modify".
					if (clone)
						UdfFolderFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_TXT_ADD") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_FOLDER1");
					else
						UdfFolderFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_TXT_MODIFY") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_FOLDER1");
                    LoadUpdateFolderPanelFields((UdfSetupFolder) setup, parentFolder);
				}
				else if (0 == type.CompareTo("AL"))
				{
					if (clone)
						UdfAlphanumericFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_TXT_ADD") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_ALPHA_FLD");
					else
						UdfAlphanumericFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_TXT_MODIFY") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_ALPHA_FLD");
                    LoadUpdateAlphanumericPanelFields((UdfSetupAlphanumeric) setup, description, parentFolder, isAnyParentInactive);
				}
				else if (0 == type.CompareTo("NU"))
				{
					if (clone)
						UdfNumericFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_TXT_ADD") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_NUMERIC_FLD");
					else
						UdfNumericFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_TXT_MODIFY") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_NUMERIC_FLD");
                    LoadUpdateNumericPanelFields((UdfSetupNumeric) setup, description, parentFolder, isAnyParentInactive);
				}
				else if (0 == type.CompareTo("DA"))
				{
					if (clone)
						UdfDateFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_TXT_ADD") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_DATE_FLD");
					else
						UdfDateFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_TXT_MODIFY") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_DATE_FLD");
                    LoadUpdateDatePanelFields((UdfSetupDate) setup, description, parentFolder, isAnyParentInactive);
				}
				else if (0 == type.CompareTo("TA"))
				{
					if (clone)
						UdfTableFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_TXT_ADD") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_TABLE_FLD");
					else
						UdfTableFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_TXT_MODIFY") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_TABLE_FLD");
                    LoadUpdateTablePanelFields((UdfSetupTable) setup, description, parentFolder, isAnyParentInactive);
				}
				else if (0 == type.CompareTo("MO"))
				{
					UdfMoveToFormLabel.Text = "Move To";
					LoadUpdateMoveToPanelFields(setup);
				}
				else
				{
					defaultAccess = true;
				}
			}
		}
		// Shows only the panel whose code matches type and hides the tree and item panels.
		if (!defaultAccess)
		{
			MainUdfPanel.Visible = false;
			UdfItemPanel.Visible = false;
			UdfItemUpdatePanel.Visible = false;
			UdfFolderPanel.Visible = (0 == type.CompareTo("FO"));
			UdfAlphanumericPanel.Visible = (0 == type.CompareTo("AL"));
			UdfNumericPanel.Visible = (0 == type.CompareTo("NU"));
			UdfDatePanel.Visible = (0 == type.CompareTo("DA"));
			UdfTablePanel.Visible = (0 == type.CompareTo("TA"));
			UdfMoveToPanel.Visible = (0 == type.CompareTo("MO"));
			// A TreeView raises SelectedNodeChanged only when the selection changes, so clearing
			// it lets the same node be clicked again.
			if (null != UdfTreeView.SelectedNode)
			{
				//Clear the selected node
				UdfTreeView.SelectedNode.Selected = false;
			}
			WriteSubTitleBreadCrumb();
		}
	}

	/// <summary>
	/// Returns false only when the user lacks the right to modify others' private entries and the
	/// setup has a non-empty owner. That owner must also be neither the user's key nor one of the
	/// user's group keys. Example: owner "G5" with the user in group G5 gives true. No setup in
	/// session, or an empty owner, also gives true.
	/// </summary>
	private bool CheckFullAccess()
	{
		UserAccess userAccess = CreateUserAccess();
		// Collects the user's own key plus every group key the user belongs to, so ownership by
		// either counts.
		ArrayList userGroups = new ArrayList();
		userGroups.Add(CurrentUser.Key);
		GroupList groups = userAccess.ReadGroupList(CurrentUser);
		foreach (Group group in groups)
		{
			userGroups.Add(group.Key);
		}

		UdfSetup setup = GetCurrentUdfSetupFromSession();
		if (setup != null)
		{
			if (!CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value &&
				!userGroups.Contains(setup.Owner.Value) &&
				!(setup.Owner.Value == ""))
			{
				return false;
			}
			else
			{
				return true;
			}
		}
		else
		{
			return true;
		}
	}

	/// <summary>
	/// Returns "\\" when the key reads no setup; otherwise the data layer builds the path and sets
	/// isAnyParentInactive.
	/// </summary>
	private string ReadUdfSetupParentFolder(string udfSetupKey, bool getParent, ref bool isAnyParentInactive)
	{
		UdfAccess access = CreateUdfAccess();
		UdfSetup setup = ReadUdfSetup(udfSetupKey);
		string parentFolderPath = "\\";
		if (null != setup)
		{
			parentFolderPath = access.ReadUdfSetupParentFolderPath(setup, getParent, ref isAnyParentInactive);
		}
		return parentFolderPath;
	}

	/// <summary>
	/// Builds or finds a table item in the session tree of root nodes, then shows only the item
	/// update panel.
	/// </summary>
	private void StartItemEdit(string nodeKey)
	{
		if (Session[UdfItemSessionVarID] == null)
		{
			throw new SessionExpiredException();
		}

		ArrayList tree = (ArrayList) Session[UdfItemSessionVarID];
		foreach (RootNode node in tree)
		{
			if ((nodeKey == string.Empty) || (0 == nodeKey.CompareTo("INSERT")))
			{
				// For an insert, the table that will own the item is the setup already held in
				// session by StartEdit.
				UdfSetupTable setup = (UdfSetupTable) GetCurrentUdfSetupFromSession();
				string description = setup.Name.Value;
				// If the node key is empty, it means we are inserting a new UDF
				UdfItemFormLabel.Text = string.Format(m_StrResMgr.GetString(-1, "GEN_TXT_ADD") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_TABLE_ITEM") + " " + m_StrResMgr.GetString(-1, "GEN_TXT_FOR") + " " + description.Replace("{", "{{").Replace("}", "}}"), node.Node.Text);
				UdfSetupTableItem item = new UdfSetupTableItem();
				LoadUpdateItemPanelFields(item);
				PutCurrentUdfSetupItemInSession(item);
			}
			else
			{
				// Matches the item by key; the break ends only the search inside the current root
				// node.
				foreach (UdfSetupTableItem item in node.MemberList)
				{
					if (item.Key == nodeKey)
					{
						UdfSetupTable setup = (UdfSetupTable) GetCurrentUdfSetupFromSession();
						// Access is judged on the owning table in session, not on the item.
						if (!CheckFullAccess())
						{
							UdfItemSubmitButton.Enabled = false;
						}

						string description = setup.Name.Value;
						UdfItemFormLabel.Text = string.Format(m_StrResMgr.GetString(-1, "GEN_TXT_MODIFY") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_TABLE_ITEM") + " " + m_StrResMgr.GetString(-1, "GEN_TXT_FOR") + " " + description.Replace("{", "{{").Replace("}", "}}"), node.Node.Text);
						PutCurrentUdfSetupItemInSession(item);
						LoadUpdateItemPanelFields(item);
						break;
					}
				}// end UdfSetupTableItem
			}
		}//End node

		// Hides every panel first, so only the item update panel remains visible.
		HideAllPanels();
		UdfItemUpdatePanel.Visible = true;

		if (null != UdfItemTreeView.SelectedNode)
		{
			//Clear the selected node
			UdfItemTreeView.SelectedNode.Selected = false;
		}
		WriteSubTitleBreadCrumb();
	}

	public void UdfItemTreeView_SelectedNodeChanged(object sender, EventArgs e)
	{
        // A value such as "TA@123" gives type "TA" and key "123"; a value without '@' leaves the
        // key empty, which StartItemEdit treats as an insert.
        string nodeValue = UdfItemTreeView.SelectedNode.Value;
        string[] values = nodeValue.Split('@');
        string nodeType = values[0];
        string nodeKey = string.Empty;
        if (values.Length > 1) nodeKey = values[1];

        EnableDisableControlsForUserRights(false);
        StartItemEdit(nodeKey);
	}

	public void UdfTreeView_SelectedNodeChanged(object sender, EventArgs e)
	{
        // Same split as the item tree; an empty key makes StartEdit build a new setup of nodeType.
        string nodeValue = UdfTreeView.SelectedNode.Value;
        string[] values = nodeValue.Split('@');
        string nodeType = values[0];
        string nodeKey = string.Empty;
        if (values.Length > 1) nodeKey = values[1];

        EnableDisableControlsForUserRights(false);

		StartEdit(nodeType, nodeKey, false);
	}

	/// <summary>
	/// Fills the list from the option source for userField. A stored creator or requester that the
	/// list lacks is added under its display name. If the stored value still cannot be selected,
	/// SelectedValue throws and the blank value is chosen instead.
	/// </summary>
	private void BindDropDownToUserField(DropDownList ddl, MxString userField, bool includeEmptyItem, UdfSetupTableItem setup)
	{
		ddl.Items.Clear();
		if (includeEmptyItem)
		{
			ddl.Items.Add(new ListItem("",""));
		}
		OptionAccess oa = CreateOptionAccess();
		OptionList oList = oa.ReadList(userField);
		foreach (Option anOption in oList)
		{
			ddl.Items.Add(new ListItem(anOption.DisplayValue, anOption.FieldValue));
		}

		if (userField.FieldName.ToUpper().Equals("CREATOR") && setup.Creator.Value != "" && ddl.Items.FindByValue(setup.Creator.Value) == null)
		{
			ddl.Items.Add(new ListItem(GetDisplayValue(setup.Creator.Value), setup.Creator.Value));
		}

		if (userField.FieldName.ToUpper().Equals("REQUESTEDBY") && setup.RequestedBy.Value != "" && ddl.Items.FindByValue(setup.RequestedBy.Value) == null)
		{
			ddl.Items.Add(new ListItem(GetDisplayValue(setup.RequestedBy.Value), setup.RequestedBy.Value));
		}

		try
		{
			ddl.SelectedValue = userField.Value;
		}
		catch (Exception)
		{
			ddl.SelectedValue = "";
		}
	} // end BindDropDownToUserField

	/// <summary>
	/// Same binding as the item overload, reading the creator and requester from a UdfSetup.
	/// </summary>
	private void BindDropDownToUserField(DropDownList ddl, MxString userField, bool includeEmptyItem, UdfSetup setup)
	{
		ddl.Items.Clear();
		if (includeEmptyItem)
		{
			ddl.Items.Add(new ListItem("",""));
		}
		OptionAccess oa = CreateOptionAccess();
		OptionList oList = oa.ReadList(userField);
		foreach (Option anOption in oList)
		{
			ddl.Items.Add(new ListItem(anOption.DisplayValue, anOption.FieldValue));
		}
		if (userField.FieldName.ToUpper().Equals("CREATOR") && setup.Creator.Value != "" && ddl.Items.FindByValue(setup.Creator.Value) == null)
		{
			ddl.Items.Add(new ListItem(GetDisplayValue(setup.Creator.Value), setup.Creator.Value));
		}

		if (userField.FieldName.ToUpper().Equals("REQUESTEDBY") && setup.RequestedBy.Value != "" && ddl.Items.FindByValue(setup.RequestedBy.Value) == null)
		{
			ddl.Items.Add(new ListItem(GetDisplayValue(setup.RequestedBy.Value), setup.RequestedBy.Value));
		}

		try
		{
			ddl.SelectedValue = userField.Value;

		}
		catch (Exception)
		{
			ddl.SelectedValue = "";
		}
	} // end BindDropDownToUserField

	/// <summary>
	/// Resolves a stored key to display text. A user key gives the friendly name. A group key gives
	/// the group name in brackets, for example "[Sales]", or a deleted-entry name when the group no
	/// longer exists. Any other key gives "".
	/// </summary>
	private string GetDisplayValue(string key)
	{
		string displayValue = "";

		MxKey theKey = new MxKey(key);
		if (theKey.IsForObject(typeof(User).Name))
		{
			// It's a user.
			UserAccess access = CreateUserAccess();
			displayValue = access.GetUsersFriendlyNameByKey(key);
		}
		else if (theKey.IsForObject(typeof(Group).Name))
		{
			// It's a group.
			GroupAccess access = CreateGroupAccess();
			Group group = access.GetGroup(key);
			if (group != null)
			{
				displayValue = "[" + group.Name.Value + "]";
			}
			else
			{
				// The group is deleted. Use the key to compose a display name.
				displayValue = Valraria.Data.User.ComposeDeletedUserDisplayName(key);
			}
		}

		return displayValue;
	}

	/// <summary>
	/// Lists all users and groups, and adds a stored owner or read access that is missing from the
	/// list.
	/// </summary>
	private void BindDropDownToOwnerTypeField(DropDownList ddl, MxString userField, bool includeEmptyItem, UdfSetup setup)
	{
		ddl.Items.Clear();
		if (includeEmptyItem)
		{
			ddl.Items.Add(new ListItem("", ""));
		}
		OptionAccess oa = CreateOptionAccess();
		OptionList oList = oa.ReadAllUsersAndGroups(userField, true);
		foreach (Option anOption in oList)
		{
			ddl.Items.Add(new ListItem(anOption.DisplayValue, anOption.FieldValue));
		}

		if (userField.FieldName.ToUpper().Equals("OWNER") && setup.Owner.Value != "" && ddl.Items.FindByValue(setup.Owner.Value) == null)
		{
			ddl.Items.Add(new ListItem(GetDisplayValue(setup.Owner.Value), setup.Owner.Value));
		}

		if (userField.FieldName.ToUpper().Equals("READACCESS") && setup.ReadAccess.Value != "" && ddl.Items.FindByValue(setup.ReadAccess.Value) == null)
		{
			ddl.Items.Add(new ListItem(GetDisplayValue(setup.ReadAccess.Value), setup.ReadAccess.Value));
		}

		// Keeps the stored value when the setup has a creator and is not named like a copy, when
		// the user may create public entries, or when the field already has a value. Otherwise
		// (for example a new setup, for a user without public rights and with an empty owner) the
		// current user is preselected instead of the blank entry.
		if (!(setup.Creator.Value.Length == 0 ||
			  setup.Name.Value.ToUpper().Contains("COPY OF")) ||
			CurrentUser.Rights.AllowPublicEntries.Value ||
            userField.Value != "")
		{
			// If already owned, just select the value.
			try
			{
				ddl.SelectedValue = userField.Value;
			}
			catch
			{
				// If the stored value is not in the list, a "Public" item with value "" is put
				// first and the selection is retried.
				ddl.Items.Insert(0, new ListItem("Public", ""));
				ddl.SelectedValue = userField.Value;
			}
		}
		else
		{
			ddl.SelectedValue = CurrentUser.Key;
		}
	} // end BindDropDownToOwnerTypeField

	/// <summary>
	/// Attaches the owner script and also writes it into the page so it runs once on load.
	/// </summary>
	private void SetupAccessRightsEnableEvents(DropDownList ddlOwner, DropDownList ddlReadAccess, string controlScript)
	{
		ddlOwner.Attributes.Add("onchange", controlScript);
		this.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(controlScript)));
		// With the first owner item selected, read access is reset to its first item and locked.
		if (0 == ddlOwner.SelectedIndex)
		{
			ddlReadAccess.SelectedIndex = 0;
			ddlReadAccess.Enabled = false;
		}
	}

	/// <summary>
	/// The annual box gets a client-side toggle. While it is unchecked, retain is forced on and
	/// disabled by an HTML attribute; once it is checked, the attribute is removed.
	/// </summary>
	private void SetupRetainYearEvents(CheckBox ckAnnual, CheckBox ckRetain)
	{
		string retainScript = "controlRetainYear('" + ckAnnual.ClientID.ToString() + "','" + ckRetain.ClientID.ToString() + "');";
		ckAnnual.Attributes.Add("onclick", retainScript);
		UdfDatePanel.Controls.Add(new LiteralControl("<script>" + retainScript + "</script>"));
		if (!ckAnnual.Checked)
		{
			ckRetain.Checked = true;
			ckRetain.Attributes.Add("disabled","disabled");
		}
		else
		{
			ckRetain.Attributes.Remove("disabled");
		}
	}

	/// <summary>
	/// Makes the item panel's submit button the default, focuses the name and caps its length at
	/// the setup's limit.
	/// </summary>
	private void LoadUpdateItemPanelFields(UdfSetupTableItem setup)
	{
		UdfItemUpdatePanel.DefaultButton = "UdfItemSubmitButton";
		ScrManager.SetFocus(UdfItemName);

		// Update the Udf fields info fields.
		UdfItemName.Text = setup.Name.Value;
		UdfItemName.MaxLength = setup.Name.MaximumCharacters;
		BindDropDownToUserField(UdfItemCreator, setup.Creator, true, setup);
		// While a clone source is in session, the creator shows the current user; the dropdown is
		// disabled, so it can't be changed here.
		if (GetCurrentCloneUdfSetupFromSession() != null)
			UdfItemCreator.SelectedValue = CurrentUser.Key;
		UdfItemCreator.Enabled = false;
		BindDropDownToUserField(UdfItemRequestedBy, setup.RequestedBy, true, setup);
		// An empty creator marks a new item, so both creator and requester default to the current
		// user.
		if (0 == setup.Creator.Value.Length)
		{
			UdfItemCreator.SelectedValue = CurrentUser.Key;
			UdfItemRequestedBy.SelectedValue = CurrentUser.Key;
		}
		UdfItemInactive.Checked = setup.IsInactive.Value;
	} // end LoadUpdateItemPanelFields

	/// <summary>
	/// Fills the folder form and wires the inactive checkbox's onclick to a client function,
	/// passing the client ids of the error label and the hidden flag.
	/// </summary>
	private void LoadUpdateFolderPanelFields(UdfSetupFolder setup, string parentFolder)
	{
		UdfFolderPanel.DefaultButton = "UdfFolderSubmitButton";
		UdfFolderName.Focus();

		// Update the UDF Folder's info fields.
		UdfFolderName.Text = setup.Name.Value;
		UdfFolderName.MaxLength = setup.Name.MaximumCharacters;
		UdfFolderParentFolder.Text = parentFolder;
		UdfFolderInactive.Checked = setup.Inactive.Value;
		UdfFolderInactive.Attributes["onclick"] = "FolderCheckMandatoryContents('" + UdfFolderInactive.ClientID + "','" + UdfFolderContainsMandatoryError.ClientID + "','" + UdfFolderContainsMandatoryFlag.ClientID + "')";

		// The flag carries "1" or "0" to the page, according to whether the folder contains
		// mandatory entries; the error label starts visible but empty.
		UdfFolderContainsMandatoryFlag.Value = UdfFolderContainsMandatory(setup) ? "1" : "0";
		UdfFolderContainsMandatoryError.Visible = true;
		UdfFolderContainsMandatoryError.Text = "";
	}
}
