/*
 * Click handlers for the user-defined field setup page. They move fields and table items, start
 * inserts, open a table's item list, and validate and save the alphanumeric, numeric, date and
 * table edit forms. The selected tree node arrives as a hidden value path whose text before '@' is
 * a type code and whose text after it is the key. Forms edit a setup object held in session,
 * fetched through GetCurrentUdfSetupFromSession. Each submit runs a chain of checks that return
 * true on failure and show their message in a label; only when all pass are form values copied
 * onto the setup, written, and the main panel reloaded. Session["UdfClient"] decides which
 * name-uniqueness query runs, and the two button bars (UdfButtonsMultiView and
 * UdfButtonsMultiView2) are always switched together.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valraria.Data;
using Resources;

using RenvaZa;

public partial class Content_UDFs : MaxAdminContentPage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Opens the move editor for the selected field, or shows a "no field selected" notice when the
    /// stored value path is three characters or shorter.
    /// </summary>
    protected void MoveToButton_OnClick(object sender, EventArgs e)
    {
        CheckSession();

        string strValuePath = CurrentSelectedTreeNodeValuePath.Value;

        if (3 < strValuePath.Length)
        {
            // The value path has the form code@key; only the part after the first '@' is used, as
            // the key handed to StartEdit under code "MO".
            string[] path = strValuePath.Split('@');
            string key = path[1];

            StartEdit("MO", key, false);
        }
        else
        {
            // No usable selection, so both button bars switch from their buttons to the confirm
            // view, which shows the notice and a Cancel button; ManipulateUdfCancelButton_OnClick
            // switches them back.
            ManipulateUdfConfirmLabel.Text = string.Format(m_StrResMgr.GetString(-1, "GEN_UDF_MOVE_NO_FIELD_SELECTED"));
            ManipulateUdfConfirmLabel2.Text = ManipulateUdfConfirmLabel.Text;
            ManipulateUdfCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
            ManipulateUdfCancelButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
            UdfButtonsMultiView.SetActiveView(ManipulateUdfConfirmView);
            UdfButtonsMultiView2.SetActiveView(ManipulateUdfConfirmView2);
        }
    }

    /// <summary>
    /// Moves the selected field one place up in its list and reloads the list for the current
    /// content, upper-cased as LoadUDFList expects elsewhere on this page.
    /// </summary>
    protected void MoveUpButton_OnClick(object sender, EventArgs e)
    {
        CheckSession();

        string strValuePath = CurrentSelectedTreeNodeValuePath.Value;

        if (3 < strValuePath.Length)
        {
            string[] path = strValuePath.Split('@');
            string key = path[1];

            UdfAccess access = this.CreateUdfAccess();
            try
            {
               access.UdfSetupMoveUp(key);
            }
            catch (System.ArgumentOutOfRangeException)
            {
               return;
            }
            LoadUDFList(ContentID.ToUpper());
        }
        else
        {
            ManipulateUdfConfirmLabel.Text = string.Format(m_StrResMgr.GetString(-1, "GEN_UDF_MOVE_NO_FIELD_SELECTED"));
            ManipulateUdfConfirmLabel2.Text = ManipulateUdfConfirmLabel.Text;
            ManipulateUdfCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
            ManipulateUdfCancelButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
            UdfButtonsMultiView.SetActiveView(ManipulateUdfConfirmView);
            UdfButtonsMultiView2.SetActiveView(ManipulateUdfConfirmView2);
        }
    }

    /// <summary>
    /// Same as MoveUpButton_OnClick but calls UdfSetupMoveDown; a field already at the bottom ends
    /// in the same silent return.
    /// </summary>
    protected void MoveDownButton_OnClick(object sender, EventArgs e)
    {
        CheckSession();

        string strValuePath = CurrentSelectedTreeNodeValuePath.Value;

        if (3 < strValuePath.Length)
        {
            string[] path = strValuePath.Split('@');
            string key = path[1];

            UdfAccess access = this.CreateUdfAccess();
            try
            {
               access.UdfSetupMoveDown(key);
            }
            catch (System.ArgumentOutOfRangeException)
            {
               return;
            }
            LoadUDFList(ContentID.ToUpper());
        }
        else
        {
            ManipulateUdfConfirmLabel.Text = string.Format(m_StrResMgr.GetString(-1, "GEN_UDF_MOVE_NO_FIELD_SELECTED"));
            ManipulateUdfConfirmLabel2.Text = ManipulateUdfConfirmLabel.Text;
            ManipulateUdfCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
            ManipulateUdfCancelButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
            UdfButtonsMultiView.SetActiveView(ManipulateUdfConfirmView);
            UdfButtonsMultiView2.SetActiveView(ManipulateUdfConfirmView2);
        }
    }

    /// <summary>
    /// Leaves the confirm view on both button bars, returns them to their normal button views and
    /// re-enables the field tree.
    /// </summary>
    protected void ManipulateUdfCancelButton_OnClick(object sender, EventArgs e)
    {
        CheckSession();

        UdfButtonsMultiView.SetActiveView(UdfButtonView);
        UdfButtonsMultiView2.SetActiveView(UdfButtonView2);
        EnableUdfTreeView(true);
    }

    /// <summary>
    /// Moves every checked list item up one place. Items are moved one at a time in the order the
    /// tree reports them, the top one first, so adjacent checked items keep their order.
    /// </summary>
    protected void MoveUpUdfItemButton_OnClick(object sender, EventArgs e)
    {
        CheckSession();
        // One access object serves every checked node, so each move is a separate call made in
        // loop order.
        UdfAccess access = this.CreateUdfAccess();

        string SelectedUdfTableItemKeys = "";
        foreach (TreeNode node in UdfItemTreeView.CheckedNodes)
        {
            string[] path = node.Value.Split('@');
            string key = path[1];
            access.UdfSetupTableItemMoveUp(key);
            // Builds the list of moved keys, each followed by a comma (keys 12 and 15 give
            // "12,15,"), which LoadUDFItemList receives after the reload.
            SelectedUdfTableItemKeys = SelectedUdfTableItemKeys + key + ",";
        }

        this.LoadUDFItemList(GetCurrentUdfSetupFromSession().Key, SelectedUdfTableItemKeys);
    }

    /// <summary>
    /// Mirror of MoveUpUdfItemButton_OnClick that moves each checked item down one place, the
    /// bottom one first.
    /// </summary>
    protected void MoveDownUdfItemButton_OnClick(object sender, EventArgs e)
    {
        CheckSession();
        UdfAccess access = this.CreateUdfAccess();

        string SelectedUdfTableItemKeys = "";
        // Reversed so the lowest checked item moves first. With A and B checked above C, moving A
        // first gives B,A,C and then B gives A,B,C, a net no-op; bottom first gives A,C,B and then
        // C,A,B.
        foreach (TreeNode node in UdfItemTreeView.CheckedNodes.Cast<TreeNode>().Reverse())
        {
            string[] path = node.Value.Split('@');
            string key = path[1];
            access.UdfSetupTableItemMoveDown(key);
            SelectedUdfTableItemKeys = SelectedUdfTableItemKeys + key + ",";
        }

        this.LoadUDFItemList(GetCurrentUdfSetupFromSession().Key, SelectedUdfTableItemKeys);
    }

    /// <summary>
    /// Starts an insert of a folder; EnableDisableControlsForUserRights(true) runs first so the
    /// edit controls reflect the user's rights before StartEdit shows them.
    /// </summary>
    protected void AddFolderButton_OnClick(object sender, EventArgs e)
    {
        CheckSession();
        this.EnableDisableControlsForUserRights(true);
        StartEdit("FO", "INSERT", false);
    }

    protected void AddAlphanumericButton_OnClick(object sender, EventArgs e)
    {
        CheckSession();
        this.EnableDisableControlsForUserRights(true);
        StartEdit("AL", "INSERT", false);
    }

    /// <summary>
    /// The numeric, date and table add handlers follow the same pattern with codes "NU", "DA" and
    /// "TA" and the "INSERT" key.
    /// </summary>
    protected void AddNumericButton_OnClick(object sender, EventArgs e)
    {
        this.EnableDisableControlsForUserRights(true);
        StartEdit("NU", "INSERT", false);
    }

    protected void AddDateButton_OnClick(object sender, EventArgs e)
    {
        this.EnableDisableControlsForUserRights(true);
        StartEdit("DA", "INSERT", false);
    }

    protected void AddTableButton_OnClick(object sender, EventArgs e)
    {
        this.EnableDisableControlsForUserRights(true);
        StartEdit("TA", "INSERT", false);
    }

    /// <summary>
    /// Opens the item list of the selected table field. Any non-empty value path passes the length
    /// test here, unlike the move buttons.
    /// </summary>
    protected void ItemsButton_OnClick(object sender, EventArgs e)
    {
        CheckSession();

        string strValuePath = CurrentSelectedTreeNodeValuePath.Value;

        if (0 < strValuePath.Length)
        {
            string[] valuePathStrings = strValuePath.Split('@');
            string key = valuePathStrings[1];

            // Only a node whose code is "TA" has items. Other selections fall through and change
            // nothing on the page.
            if (0 == valuePathStrings[0].CompareTo("TA"))
            {
                HideAllPanels();
                UdfItemPanel.Visible = true;
                LoadUDFItemList(key);
                this.WriteSubTitleBreadCrumb();
            }
        }
        else
        {
            ManipulateUdfConfirmLabel.Text = string.Format(m_StrResMgr.GetString(-1, "GEN_UDF_ITEM_NO_FIELD_SELECTED"));
            ManipulateUdfConfirmLabel2.Text = ManipulateUdfConfirmLabel.Text;
            ManipulateUdfCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
            ManipulateUdfCancelButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
            UdfButtonsMultiView.SetActiveView(ManipulateUdfConfirmView);
            UdfButtonsMultiView2.SetActiveView(ManipulateUdfConfirmView2);
        }
    }

    /// <summary>
    /// Emits a startup script that either opens the add-field drop-down or does nothing, depending
    /// on the logged-in user's SetupUdfInsert right. The session's "loginString" identifies the
    /// user.
    /// </summary>
    protected void AddFieldDDMenu_OnClick(object sender, EventArgs e)
    {
        CheckSession();
        string addFieldMenuCallback = "";
        UdfAccess access = this.CreateUdfAccess();
        User loggedInUser = access.GetLoggedInUser(Session["loginString"].ToString());
        if (loggedInUser.Rights.SetupUdfInsert.Value) 
        {
            addFieldMenuCallback = "openddmenu(this, 'addFieldMenu');return false;";
        }
        else
        {
            addFieldMenuCallback = "return false;";
        }
        // The script is registered under the key "openDDMenu", so a second registration with that
        // key in the same request is not added again.
        RegisterStartupScript("openDDMenu", SessionVars.ScriptEnclose(addFieldMenuCallback));
    }

    protected void AddFieldDDMenu2_OnClick(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Saves the alphanumeric form. The checks run in a fixed order and the first failing one
    /// focuses its control and stops the save.
    /// </summary>
    protected void UdfAlphanumericSubmitButton_Click(object sender, EventArgs e)
    {
        UdfSetupAlphanumeric setup = (UdfSetupAlphanumeric)this.GetCurrentUdfSetupFromSession();
        string parentFolderKey = GetParentFolderKeyOfSelection();

        // ValidateName and CheckForDuplicateUdfNameInFolder share one warning label. A name with a
        // slash fails first; otherwise the duplicate check sets or clears that label.
        if (ValidateName(UdfAlphanumericName.Text, UdfAlphanumericDuplicateNameWarning))
        {
            UdfAlphanumericName.Focus();
        }
        else if (CheckForDuplicateUdfNameInFolder(parentFolderKey, UdfAlphanumericName.Text, setup.Key, UdfAlphanumericDuplicateNameWarning))
        {
            UdfAlphanumericName.Focus();
        }
        else if (CheckForValueInRange(UdfAlphanumericMaximumCharacters.Text, setup.MaximumCharacters.MinimumValue, setup.MaximumCharacters.MaximumValue, UdfAlphanumericMaxCharsValidator))
        {
            UdfAlphanumericMaximumCharacters.Focus();
        }
        else if (CheckForBelowMaxValue(UdfAlphanumericDescription.Text, 1024, UdfAlphanumericDescriptionLengthError))
        {
            UdfAlphanumericDescription.Focus();
        }
        else if (setup.ForAbEntry && !CheckForSelectedClientType(UdfAlphanumericAddedToCompany, UdfAlphanumericAddedToIndividual, UdfAlphanumericAddedToContact, UdfAlphanumericMustSelectClientType))
        {
            UdfAlphanumericAddedToCompany.Focus();
        }
        else
        {
            setup.Name.Value = UdfAlphanumericName.Text;
            setup.RequestedBy.Value = UdfAlphanumericRequestedBy.Text;
            setup.Owner.Value = UdfAlphanumericOwner.Text;
            setup.ReadAccess.Value = UdfAlphanumericReadAccess.Text;
            setup.Mandatory.Value = UdfAlphanumericMandatory.Checked;
            // A mandatory field is never stored as inactive. Mandatory checked with Inactive
            // checked saves Inactive as false.
            setup.Inactive.Value = UdfAlphanumericInactive.Checked && !UdfAlphanumericMandatory.Checked;
            setup.Encrypted.Value = UdfAlphanumericEncrypted.Checked;
            // The range check above has already accepted this text as an integer.
            setup.MaximumCharacters.Value = int.Parse(UdfAlphanumericMaximumCharacters.Text);
            setup.ParentFolder.Value = parentFolderKey;
            if (setup.ForAbEntry)
            {
                setup.ToCompany = UdfAlphanumericAddedToCompany.Checked;
                setup.ToIndividual = UdfAlphanumericAddedToIndividual.Checked;
                setup.ToContact = UdfAlphanumericAddedToContact.Checked;
            }

            // The description is passed separately rather than set on the setup; the true argument
            // is passed by every submit handler in this file.
            this.WriteToDatabase(setup, true, UdfAlphanumericDescription.Text);
            HideAllPanels();
            MainUdfPanel.Visible = true;
            ReloadUdfListFromAnActivePanel();
        }
    }

    /// <summary>
    /// Saves a table item. It checks the name in the parent folder through
    /// CheckForDuplicateUdfNameInFolder, then checks it against the table's existing items only
    /// when the item is new.
    /// </summary>
    protected void UdfItemSubmitButton_Click(object sender, EventArgs e)
    {
        UdfSetupTableItem setup = this.GetCurrentUdfSetupItemFromSession();
        string parentFolderKey = this.GetParentFolderKeyOfSelection();

        if (CheckForDuplicateUdfNameInFolder(parentFolderKey, UdfItemName.Text, setup.Key, UdfItemDuplicateNameWarning))
        {
            UdfItemName.Focus();
        }
        else
        {
            bool isNew = false;
            try
            {
                // An item counts as new when its Creator is empty. Any exception while reading it,
                // for example a missing creator, makes it count as existing.
                isNew = 0 == this.GetCurrentUdfSetupItemFromSession().Creator.Value.Length;
            }
            catch(Exception)
            {
                isNew = false;
            }

            if (isNew)
            {
                UdfSetupTable udfSetupTableFromSession = (UdfSetupTable)this.GetCurrentUdfSetupFromSession();
                // Compares the trimmed entered name with each item of the table held in session.
                // The first match shows the item-name warning, focuses the name box and returns
                // without writing.
                foreach (UdfSetupTableItem item in udfSetupTableFromSession.Items)
                {
                    if (item.Name.Value.CompareTo(UdfItemName.Text.Trim()) == 0)
                    {
                        UdfItemDuplicateNameWarning.Visible = true;
                        UdfItemDuplicateNameWarning.Text = string.Format(Resources.RenvaZa.MSG_UDF_TABLE_ITEM_NAME_EXSITS, item.Name.Value);
                        UdfItemName.Focus();
                        return;
                    }
                }
            }

            setup.Name.Value = UdfItemName.Text;
            setup.RequestedBy.Value = UdfItemRequestedBy.Text;
            setup.IsInactive.Value = UdfItemInactive.Checked;

            // After the write, the item panel is shown again and the list is reloaded for the
            // parent table's key.
            this.WriteItemToDatabase(setup);

            HideAllPanels();
            UdfItemPanel.Visible = true;
            this.LoadUDFItemList(this.GetCurrentUdfSetupFromSession().Key);
        }
    }

    /// <summary>
    /// Discards item edits: clears validators and returns to the reloaded item list without
    /// writing.
    /// </summary>
    protected void UdfItemCancelButton_Click(object sender, EventArgs e)
    {
        this.ClearValidators();
        HideAllPanels();
        UdfItemPanel.Visible = true;
        this.LoadUDFItemList(GetCurrentUdfSetupFromSession().Key);
    }

    /// <summary>
    /// Requires at least one of company, individual or contact to be checked. Unlike the other
    /// checks it returns true on success, which is why callers negate it.
    /// </summary>
    private bool CheckForSelectedClientType(CheckBox company, CheckBox individual, CheckBox contact, Label lbl)
    {
        if (!company.Checked && !individual.Checked && !contact.Checked)
        {
            lbl.Visible = true;
            lbl.Text = string.Format(m_StrResMgr.GetString(-1, "MSG_UDF_SELECT_TYPE"));
            return false;
        }

        lbl.Visible = false;
        lbl.Text = "";
        return true;
    }

    /// <summary>
    /// Returns true when the value is out of range. Text that does not parse becomes -1, so for
    /// minimum 0 and maximum 255, "abc" fails and "0" and "255" pass.
    /// </summary>
    private bool CheckForValueInRange(string s, int minimum, int maximum, Label lbl)
    {
        int val = -1;
        bool didFail = false;
        try
        {
            val = int.Parse(s);
        }
        catch (Exception)
        {
            val = -1;
        }

        if (val < minimum || maximum < val)
        {
            lbl.Visible = true;
            // The message receives the minimum and maximum as its two format arguments.
            lbl.Text = string.Format(m_StrResMgr.GetString(-1, "MSG_UDF_VALID_LENGTH"), minimum.ToString(), maximum.ToString());
            didFail = true;
        }
        else
        {
            lbl.Visible = false;
            lbl.Text = "";
        }
        return didFail;
    }

    /// <summary>
    /// Returns true when the text is longer than maxchars. With 1024 a description of 1024
    /// characters passes and one of 1025 fails; the limit is shown in the message.
    /// </summary>
    private bool CheckForBelowMaxValue(string s, int maxchars, Label lbl)
    {
        bool didFail = false;
        if (s.Length > maxchars)
        {
            lbl.Visible = true;
            lbl.Text = string.Format(m_StrResMgr.GetString(-1, "MSG_UDF_TOO_LONG"), maxchars);
            didFail = true;
        }
        else
        {
            lbl.Visible = false;
            lbl.Text = "";
        }
        return didFail;
    }

    /// <summary>
    /// Check if mandatory property conflicts with UDFs below it in a Hierarchy 
    /// </summary>
    private bool UdfFolderContainsMandatory(UdfSetup setup)
    {
        UdfAccess access = this.CreateUdfAccess();
        UdfSetupList udfSetupList = null;

        string CurrentContentId = ContentID.ToUpper();
        switch (CurrentContentId)
        {
            case "UDFAB":
                udfSetupList = access.ReadAbEntryUdfSetupList();
                Session["UdfClient"] = "AB";
                break;
            case "UDFOPP":
                udfSetupList = access.ReadOpportunityUdfSetupList();
                Session["UdfClient"] = "OPP";
                break;
            case "UDFCS":
                udfSetupList = access.ReadCSCaseUdfSetupList();
                Session["UdfClient"] = "CS";
                break;
            case "UDFCAM":
                udfSetupList = access.ReadCampaignUdfSetupList();
                Session["UdfClient"] = "CAM";
                break;
            case "UDFUSER":
                udfSetupList = access.ReadUserUdfSetupList();
                Session["UdfClient"] = "USER";
                break;        
        }
        ArrayList allFoldersBelow = new ArrayList();
        AddFoldersBelow(allFoldersBelow, udfSetupList, setup.Key);

        return FolderContainsMandatory(allFoldersBelow, udfSetupList);
    }

    /// <summary>
    /// Returns true when the name is blank or already used in the folder, ignoring the setup whose
    /// key is ignoreKey, so an edited field does not clash with itself. A blank or whitespace name
    /// fails before any lookup.
    /// </summary>
    private bool CheckForDuplicateUdfNameInFolder(string folderKey, string name, string ignoreKey, Label lbl)
    {
        if (0 == name.Trim().Length)
        {
            lbl.Visible = true;
            lbl.Text = m_StrResMgr.GetString(-1, "MSG_UDF_NAME_REQUIRED");
            return true;
        }
        else if (lbl.Visible && 0 < lbl.Text.IndexOf("\"" + name + "\""))  // If there's an existing warning for the same udf name, leave things alone instead of validating again
        {
            // Returning false here lets the caller go on to its later checks and the save, while
            // the earlier warning stays visible.
            return false;
        }
        UdfAccess access = this.CreateUdfAccess();

        bool isDuplicate = false;

        // Requires Session["UdfClient"] to be set. One of five codes selects the matching lookup;
        // any other value leaves isDuplicate false, so the name passes.
        if (0 == Session["UdfClient"].ToString().CompareTo("AB"))
        {
            isDuplicate = access.IsAbEntryUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);
        }
        else if (0 == Session["UdfClient"].ToString().CompareTo("OPP"))
        {
            isDuplicate = access.IsOpportunityUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);
        }
        else if (0 == Session["UdfClient"].ToString().CompareTo("CS"))
        {
            isDuplicate = access.IsCSCaseUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);
        }
        else if (0 == Session["UdfClient"].ToString().CompareTo("CAM"))
        {
            isDuplicate = access.IsCampaignUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);
        }
        else if (0 == Session["UdfClient"].ToString().CompareTo("USER"))
        {
            isDuplicate = access.IsUserUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);
        }

        if (isDuplicate)
        {
            lbl.Visible = true;
            lbl.Text = string.Format(m_StrResMgr.GetString(-1, "MSG_UDF_NAME_EXSITS"), name);
        }
        else
        {
            lbl.Visible = false;
            lbl.Text = "";
        }


        return isDuplicate;
    }

    /// <summary>
    /// Returns true when the name contains a backslash or a forward slash. A valid name leaves the
    /// label untouched, because the duplicate check that follows sets it.
    /// </summary>
    private bool ValidateName(string name, Label lbl)
    {
        if (name.Contains("\\") || name.Contains("/"))
        {
            lbl.Visible = true;
            lbl.Text = m_StrResMgr.GetString(-1, "MSG_UDF_NAME_CONTAINS_INVALID_CHAR");
            return true;
        }
        return false;
    }

    /// <summary>
    /// Leaves the form without saving: clears validators, shows the main panel and rewrites the
    /// breadcrumb, without reloading the list as the submit handlers do.
    /// </summary>
    protected void UdfAlphanumericCancelButton_Click(object sender, EventArgs e)
    {
        this.ClearValidators();
        HideAllPanels();
        MainUdfPanel.Visible = true;
        WriteSubTitleBreadCrumb();
    }

    /// <summary>
    /// Numeric counterpart of UdfAlphanumericSubmitButton_Click, with the range check applied to
    /// decimal places.
    /// </summary>
    protected void UdfNumericSubmitButton_Click(object sender, EventArgs e)
    {
        UdfSetupNumeric setup = (UdfSetupNumeric)GetCurrentUdfSetupFromSession();
        string parentFolderKey = GetParentFolderKeyOfSelection();

        if (ValidateName(UdfNumericName.Text, UdfNumericDuplicateNameWarning))
        {
            UdfNumericName.Focus();
        }
        else if (CheckForDuplicateUdfNameInFolder(parentFolderKey, UdfNumericName.Text, setup.Key, UdfNumericDuplicateNameWarning))
        {
            UdfNumericName.Focus();
        }
        else if (CheckForValueInRange(UdfNumericDecimalPlaces.Text, setup.DecimalPlaces.MinimumValue, setup.DecimalPlaces.MaximumValue, UdfNumericDecPlacesValidator))
        {
            UdfNumericDecimalPlaces.Focus();
        }
        else if (CheckForBelowMaxValue(UdfNumericDescription.Text, 1024, UdfNumericDescriptionLengthError))
        {
            UdfNumericDescription.Focus();
        }
        else if (setup.ForAbEntry && !CheckForSelectedClientType(UdfNumericAddedToCompany, UdfNumericAddedToIndividual, UdfNumericAddedToContact, UdfNumericMustSelectClientType))
        {
            UdfNumericAddedToCompany.Focus();
        }
        else
        {
            setup.Name.Value = UdfNumericName.Text;
            setup.RequestedBy.Value = UdfNumericRequestedBy.Text;
            setup.Owner.Value = UdfNumericOwner.Text;
            setup.ReadAccess.Value = UdfNumericReadAccess.Text;
            setup.Mandatory.Value = UdfNumericMandatory.Checked;
            setup.Inactive.Value = UdfNumericInactive.Checked && !UdfNumericMandatory.Checked;
            setup.DecimalPlaces.Value = int.Parse(UdfNumericDecimalPlaces.Text);
            setup.ParentFolder.Value = parentFolderKey;
            if (setup.ForAbEntry)
            {
                setup.ToCompany = UdfNumericAddedToCompany.Checked;
                setup.ToIndividual = UdfNumericAddedToIndividual.Checked;
                setup.ToContact = UdfNumericAddedToContact.Checked;
            }
            
            this.WriteToDatabase(setup, true, UdfNumericDescription.Text);
            HideAllPanels();
            MainUdfPanel.Visible = true;
            ReloadUdfListFromAnActivePanel();
        }
    }

    protected void UdfNumericCancelButton_Click(object sender, EventArgs e)
    {
        this.ClearValidators();
        HideAllPanels();
        MainUdfPanel.Visible = true;
        WriteSubTitleBreadCrumb();
    }

    /// <summary>
    /// Date counterpart of the alphanumeric submit. It has no range check, and it saves the hotlist
    /// and annual recurrence options.
    /// </summary>
    protected void UdfDateSubmitButton_Click(object sender, EventArgs e)
    {
        UdfSetupDate setup = (UdfSetupDate)GetCurrentUdfSetupFromSession();
        string parentFolderKey = GetParentFolderKeyOfSelection();

        if (ValidateName(UdfDateName.Text, UdfDateDuplicateNameWarning))
        {
            UdfDateName.Focus();
        }
        else if (CheckForDuplicateUdfNameInFolder(parentFolderKey, UdfDateName.Text, setup.Key, UdfDateDuplicateNameWarning))
        {
            UdfDateName.Focus();
        }
        else if (CheckForBelowMaxValue(UdfDateDescription.Text, 1024, UdfDateDescriptionLengthError))
        {
            UdfDateDescription.Focus();
        }
        else if (setup.ForAbEntry && !CheckForSelectedClientType(UdfDateAddedToCompany, UdfDateAddedToIndividual, UdfDateAddedToContact, UdfDateMustSelectClientType))
        {
            UdfDateAddedToCompany.Focus();
        }
        else
        {
            setup.Name.Value = UdfDateName.Text;
            setup.RequestedBy.Value = UdfDateRequestedBy.Text;
            setup.Owner.Value = UdfDateOwner.Text;
            setup.ReadAccess.Value = UdfDateReadAccess.Text;
            setup.Mandatory.Value = UdfDateMandatory.Checked;
            setup.Inactive.Value = UdfDateInactive.Checked && !UdfDateMandatory.Checked;
            setup.ParentFolder.Value = parentFolderKey;

            setup.IncludeInHotlist.Value = UdfDateIncludeInHotlist.Checked;
            setup.AnnuallyRecurringEvent.Value = UdfDateAnnuallyRecurringEvent.Checked;
            // The keep-year option is saved only together with annual recurrence. Retain year
            // checked without recurrence saves false.
            setup.AnnuallyRecurringEventWithYear.Value = UdfDateAnnuallyRecurringEvent.Checked && UdfDateRetainYear.Checked;
            if (setup.ForAbEntry)
            {
                setup.ToCompany = UdfDateAddedToCompany.Checked;
                setup.ToIndividual = UdfDateAddedToIndividual.Checked;
                setup.ToContact = UdfDateAddedToContact.Checked;
            }
            
            this.WriteToDatabase(setup, true, UdfDateDescription.Text);
            HideAllPanels();
            MainUdfPanel.Visible = true;
            ReloadUdfListFromAnActivePanel();
        }
    }

    protected void UdfDateCancelButton_Click(object sender, EventArgs e)
    {
        this.ClearValidators();
        HideAllPanels();
        MainUdfPanel.Visible = true;
        WriteSubTitleBreadCrumb();
    }

    /// <summary>
    /// Table counterpart of the alphanumeric submit. It adds single selection and, where the field
    /// allows it, the creator.
    /// </summary>
    protected void UdfTableSubmitButton_Click(object sender, EventArgs e)
    {
        UdfSetupTable setup = (UdfSetupTable)GetCurrentUdfSetupFromSession();
        string parentFolderKey = GetParentFolderKeyOfSelection();

        if (ValidateName(UdfTableName.Text, UdfTableDuplicateNameWarning))
        {
            UdfTableName.Focus();
        }
        else if (CheckForDuplicateUdfNameInFolder(parentFolderKey, UdfTableName.Text, setup.Key, UdfTableDuplicateNameWarning))
        {
            UdfTableName.Focus();
        }
        else if (CheckForBelowMaxValue(UdfTableDescription.Text, 1024, UdfTableDescriptionLengthError))
        {
            UdfTableDescription.Focus();
        }
        else if (setup.ForAbEntry && !CheckForSelectedClientType(UdfTableAddedToCompany, UdfTableAddedToIndividual, UdfTableAddedToContact, UdfTableMustSelectClientType))
        {
            UdfTableAddedToCompany.Focus();
        }
        else
        {
            setup.Name.Value = UdfTableName.Text;
            // Creator is written only when the setup marks it modifiable; otherwise the stored
            // value is kept whatever the text box holds.
            if (setup.Creator.Modifiable)
            {
                setup.Creator.Value = UdfTableCreator.Text;
            }
            setup.RequestedBy.Value = UdfTableRequestedBy.Text;
            setup.Owner.Value = UdfTableOwner.Text;
            setup.ReadAccess.Value = UdfTableReadAccess.Text;
            setup.Mandatory.Value = UdfTableMandatory.Checked;
            setup.Inactive.Value = UdfTableInactive.Checked && !UdfTableMandatory.Checked;
            setup.SingleSelection.Value = UdfTableSingleSelection.Checked;
            setup.ParentFolder.Value = parentFolderKey;
            if (setup.ForAbEntry)
            {
                setup.ToCompany = UdfTableAddedToCompany.Checked;
                setup.ToIndividual = UdfTableAddedToIndividual.Checked;
                setup.ToContact = UdfTableAddedToContact.Checked;
            }
            
            this.WriteToDatabase(setup, true, UdfTableDescription.Text);
            HideAllPanels();
            MainUdfPanel.Visible = true;
            ReloadUdfListFromAnActivePanel();
        }
    }

    /// <summary>
    /// Same cancel path as the other edit forms: no write and no list reload.
    /// </summary>
    protected void UdfTableCancelButton_Click(object sender, EventArgs e)
    {
        this.ClearValidators();
        HideAllPanels();
        MainUdfPanel.Visible = true;
        WriteSubTitleBreadCrumb();
    }
}
