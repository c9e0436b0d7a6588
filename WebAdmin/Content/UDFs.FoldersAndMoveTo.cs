/*
 * Runs the folder-edit and move-to panels of the user-defined-field admin page, and sorts its
 * lists. Each submit handler takes the setup item held in session, validates the entered name or
 * target folder, writes the item to the database, then hides the panels and reloads the list. Each
 * cancel handler clears the validators and shows the main panel again. A move is checked in a
 * fixed order: hidden-folder and mandatory rules, then folder depth for folders, then duplicate
 * names. The sort helpers copy a list into an ArrayList, sort it with a comparer and return a new
 * list of the same type.
 */
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections;
using System;
using System.Data;
using Valraria.Data;
using RenvaZa;
using Valraria.Web.UI;
using System.Text;

public partial class Content_UDFs : MaxAdminContentPage, IRequiresSessionState
{
    /// <summary>
    /// Records a button's client ID and enabled state as they are when the object is built.
    /// </summary>
    private class ImageButtonsEnableStatus
    {
        public string ClientID;
        public bool Enabled;
        public ImageButtonsEnableStatus(ImageLinkButton button)
        {
            ClientID = button.ClientID;
            Enabled = button.Enabled;
        }
    }

    /// <summary>
    /// Pairs a tree node with its member list and the name used for the item.
    /// </summary>
    private class RootNode
    {
        public TreeNode Node;
        public IList MemberList;
        public string ItemName;

        /// <summary>
        /// Clicking the node expands it instead of selecting it. ItemName is the node text.
        /// </summary>
        public RootNode(string NodeText, string NodeValue, IList Members)
        {
            Node = new TreeNode(NodeText, NodeValue);
            Node.SelectAction = TreeNodeSelectAction.Expand;
            MemberList = Members;
            ItemName = NodeText;
        }

        /// <summary>
        /// Same as the constructor above, but ItemName is given separately from the node text.
        /// </summary>
        public RootNode(string NodeText, string NodeValue, IList Members, string ItemDisplayName)
        {
            Node = new TreeNode(NodeText, NodeValue);
            Node.SelectAction = TreeNodeSelectAction.Expand;
            MemberList = Members;
            ItemName = ItemDisplayName;
        }

        /// <summary>
        /// Keeps the node's current SelectAction, and ItemName stays null.
        /// </summary>
        public RootNode(TreeNode ExistingNode, IList Members)
        {
            Node = ExistingNode;
            MemberList = Members;
        }

        public RootNode()
        {
            Node = null;
            MemberList = null;
        }
    }

    /// <summary>
    /// Saves the folder only if its name passes ValidateName and is not already used in the parent
    /// folder. The item's own key is passed to the duplicate check.
    /// </summary>
    protected void UdfFolderSubmitButton_Click(object sender, System.EventArgs e)
    {
        UdfSetup parentUdfSetup = GetCurrentUdfSetupFromSession();

        string ParentFolderKey = GetParentFolderKeyOfSelection();

        // A true result means the name is rejected: focus goes back to the textbox and nothing is
        // saved.
        bool invalid = ValidateName(UdfFolderName.Text, UdfFolderDuplicateNameWarning);
        if (invalid)
        {
            UdfFolderName.Focus();
            return;
        }

        invalid = CheckForDuplicateUdfNameInFolder(ParentFolderKey, UdfFolderName.Text, parentUdfSetup.Key, UdfFolderDuplicateNameWarning);
        if (invalid)
        {
            UdfFolderName.Focus();
            return;
        }
        parentUdfSetup.Name.Value = UdfFolderName.Text;
        parentUdfSetup.Inactive.Value = UdfFolderInactive.Checked;
        // For address-book entries, the folder is marked for companies, individuals and contacts.
        if (parentUdfSetup.ForAbEntry)
        {
            parentUdfSetup.ToCompany = true;
            parentUdfSetup.ToIndividual = true;
            parentUdfSetup.ToContact = true;
        }
        // The parent folder is set only when Creator is empty; otherwise the stored parent is
        // kept.
        if (parentUdfSetup.Creator.Value.Length == 0)
            parentUdfSetup.ParentFolder.Value = ParentFolderKey;

        WriteToDatabase(parentUdfSetup, false, "");
        HideAllPanels();
        MainUdfPanel.Visible = true;
        ReloadUdfListFromAnActivePanel();
    }

    /// <summary>
    /// Drops the panel's edits without saving and writes the breadcrumb again.
    /// </summary>
    protected void UdfFolderCancelButton_Click(object sender, System.EventArgs e)
    {
        ClearValidators();
        HideAllPanels();
        MainUdfPanel.Visible = true;
        WriteSubTitleBreadCrumb();
    }

    protected void UdfMoveToSubmitButton_Click(object sender, System.EventArgs e)
    {
        UdfSetup parentUdfSetup = GetCurrentUdfSetupFromSession();
        string selectedKey = UdfMoveToFolder.SelectedValue;
        string isModification = UdfMoveToMandatory.Value;
        bool isHiddenFolder = false;
        // Returns the path of the selected folder and reports through the ref argument whether
        // that folder is hidden.
        string folderPath = ReadUdfSetupParentFolder(selectedKey, false, ref isHiddenFolder);

        // The hidden-folder checks run only when a target is chosen and the hidden field says
        // "field" or "folder"; that value picks the message.
        if (!string.IsNullOrEmpty(selectedKey) && !string.IsNullOrEmpty(isModification))
        {
            if (isModification == "field" && isHiddenFolder)
            {
                UdfMoveToWarning.Visible = true;
                UdfMoveToWarning.Text = "A mandatory user-defined field cannot be moved into a hidden folder, in order to move this user-defined field into the hidden folder you must uncheck the 'Mandatory' option for this user-defined field.";
                UdfMoveToFolder.Focus();
                return;
            }

            if (isModification == "folder" && isHiddenFolder)
            {
                UdfMoveToWarning.Visible = true;
                UdfMoveToWarning.Text = "This folder contains one or more mandatory fields, in order to move it into a hidden folder you must uncheck the 'Mandatory' option for any user-defined fields it contains.";
                UdfMoveToFolder.Focus();
                return;
            }
        }

        // IsFolderLevelOverLimit runs first, so it sets or clears the warning for every move. The
        // limit blocks only items whose exact type is UdfSetupFolder, not subclasses.
        if (IsFolderLevelOverLimit(folderPath) && parentUdfSetup.GetType().Equals(typeof(UdfSetupFolder)))
        {  
            return;
        }

        // Rejects the move if the item's name already exists in the target folder.
        if (CheckForDuplicateUdfNameInFolder(selectedKey, parentUdfSetup.Name.ToString(), parentUdfSetup.Key, UdfMoveToWarning))
        {
            UdfMoveToFolder.Focus();
            return;
        }

        parentUdfSetup.ParentFolder.Value = selectedKey;
        parentUdfSetup.AlternateSortValue.Value = "999999999999";
        WriteToDatabase(parentUdfSetup, false, "");
        HideAllPanels();
        MainUdfPanel.Visible = true;
        ReloadUdfListFromAnActivePanel();
    }

    /// <summary>
    /// Splits on backslashes, and more than three parts counts as over the limit. For example,
    /// "A\B\C" gives 3 parts and passes, while "A\B\C\D" gives 4 and fails. A path within the limit
    /// also hides any earlier warning.
    /// </summary>
    private bool IsFolderLevelOverLimit(string sPath) 
    {
        bool isOverLimit = false;
        String strPath = sPath;
        string[] pathArr = strPath.Split(new string[] {"\\"}, StringSplitOptions.None);

        if (pathArr.Length > 3)
        {
            UdfMoveToWarning.Visible = true;
            UdfMoveToWarning.Text = m_StrResMgr.GetString(-1, "MSG_UDF_FOLDERLEVEL_OVERLIMIT");
            isOverLimit = true;
        }
        else
        {
            UdfMoveToWarning.Visible = false;
            UdfMoveToWarning.Text = "";
            isOverLimit = false;
        }

        return isOverLimit;
    }


   
    protected void UdfMoveToCancelButton_Click(object sender, System.EventArgs e)
    {
        ClearValidators();
        HideAllPanels();
        MainUdfPanel.Visible = true;
        WriteSubTitleBreadCrumb();
    }

    /// <summary>
    /// Sorts a copy, so the input list's order is unchanged, and returns a new OptionList.
    /// </summary>
    private Valraria.Data.OptionList SortOptionList(Valraria.Data.OptionList oList)
    {
    ArrayList oArray = new ArrayList(oList);
	    oArray.Sort(new RenvaZa.Comparers.OptionsComparer());
    Valraria.Data.OptionList returnList = new Valraria.Data.OptionList();
	    foreach (Valraria.Data.Option opt in oArray)
      {
		    returnList.Add(opt);
      }
        return returnList;
    }

    /// <summary>
    /// Same copy-sort-rebuild pattern, using the UdfSetup comparer.
    /// </summary>
    private Valraria.Data.UdfSetupList SortUdfSetupList(Valraria.Data.UdfSetupList oList)
    {
    ArrayList oArray = new ArrayList(oList);
	    oArray.Sort(new RenvaZa.Comparers.UdfSetupComparer());
    Valraria.Data.UdfSetupList returnList = new Valraria.Data.UdfSetupList();
	    foreach (Valraria.Data.UdfSetup opt in oArray)
      {
		    returnList.Add(opt);
      }
        return returnList;
    }

    /// <summary>
    /// Same pattern again, for table items.
    /// </summary>
    private Valraria.Data.UdfSetupTableItemList SortUdfSetupItemList(Valraria.Data.UdfSetupTableItemList oList)
    {
    ArrayList oArray = new ArrayList(oList);
	    oArray.Sort(new RenvaZa.Comparers.UdfSetupTableItemComparer());
    Valraria.Data.UdfSetupTableItemList returnList = new Valraria.Data.UdfSetupTableItemList();
	    foreach (Valraria.Data.UdfSetupTableItem item in oArray)
      {
		    returnList.Add(item);
      }
        return returnList;
    }
}
