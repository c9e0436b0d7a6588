	using System;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Resources;
	using System.Collections;

	using Valraria.Data;
	using RenvaZa;

	public partial class Content_UDFs : MaxAdminContentPage
	{
        /// <summary>
        /// Enable or disable certain buttons & fields based on the user's rights.
        /// </summary>
        /// <param name="bInsert">True if Edit is for inserting a new record, false if it's for modifying an existing record.</param>
        private void EnableDisableControlsForUserRights(bool bInsert)
        {
            this.CheckSession();            // Throw exception if session expired.

            // Start off with all buttons hidden.  Then the selected ones are selectively
            // enabled.

            AddAlphanumericButton.Visible             = false;
            AddNumericButton.Visible                  = false;
            AddDateButton.Visible                     = false;
            AddTableButton.Visible                    = false;
            AddAlphanumericButton2.Visible             = false;
            AddNumericButton2.Visible                  = false;
            AddDateButton2.Visible                     = false;
            AddTableButton2.Visible                    = false;

            bool    bSetupUdfRead;
            bool    bSetupUdfModify;
            bool    bSetupUdfInsert;
            bool    bSetupUdfDelete;

            // Get the logged in user first.
            User    user = base.CreateUdfAccess().GetLoggedInUser(this.Session["loginString"].ToString());
            bSetupUdfRead    = user.Rights.SetupUdfRead.Value;
            bSetupUdfInsert  = user.Rights.SetupUdfInsert.Value;
            bSetupUdfModify  = user.Rights.SetupUdfModify.Value;
            bSetupUdfDelete  = user.Rights.SetupUdfDelete.Value;

            // For editing & adding, determine whether the user has the rights

            bool    bCorrectRights = false;
            if (true == bInsert)
            {
                // Add that allows Save As
                bCorrectRights = bSetupUdfInsert;
            }
            else
            {
                // Edit
                bCorrectRights = bSetupUdfModify;
            }

            // Determine whether to enable or disable the controls.

            SaveAsButton.Enabled              = bSetupUdfInsert;
            DeleteUdfButton.Enabled           = bSetupUdfDelete;
            MoveToButton.Enabled              = bSetupUdfModify;
            MoveUpButton.Enabled              = bSetupUdfModify;
            MoveDownButton.Enabled            = bSetupUdfModify;
            AddTableButton.Enabled            = bSetupUdfInsert;
            AddDateButton.Enabled             = bSetupUdfInsert;
            AddAlphanumericButton.Enabled     = bSetupUdfInsert;
            AddNumericButton.Enabled          = bSetupUdfInsert;
            AddFolderButton.Enabled           = bSetupUdfInsert;
            AddFieldButton.Enabled            = bSetupUdfInsert;

            SaveAsButton2.Enabled              = bSetupUdfInsert;
            DeleteUdfButton2.Enabled           = bSetupUdfDelete;
            MoveToButton2.Enabled              = bSetupUdfModify;
            MoveUpButton2.Enabled              = bSetupUdfModify;
            MoveDownButton2.Enabled            = bSetupUdfModify;
            AddTableButton2.Enabled            = bSetupUdfInsert;
            AddDateButton2.Enabled             = bSetupUdfInsert;
            AddAlphanumericButton2.Enabled     = bSetupUdfInsert;
            AddNumericButton2.Enabled          = bSetupUdfInsert;
            AddFolderButton2.Enabled           = bSetupUdfInsert;
            AddFieldButton2.Enabled            = bSetupUdfInsert;


            // For the Add button drop down menu, disable the javascript itself
            string sOnClick = "";
            if (true == bSetupUdfInsert)
                sOnClick = "openddmenu(this, 'addFieldMenu');return false;";
            AddFieldDDMenu.Attributes.Add("onclick", sOnClick);
            AddFieldDDMenu2.Attributes.Add("onclick", sOnClick);

            MoveUpUdfItemButton.Enabled            = bSetupUdfModify;
            MoveDownUdfItemButton.Enabled          = bSetupUdfModify;
            MoveUpUdfItemButton2.Enabled            = bSetupUdfModify;
            MoveDownUdfItemButton2.Enabled          = bSetupUdfModify;

            UdfItemSubmitButton.Enabled            = bCorrectRights;
            UdfFolderSubmitButton.Enabled          = bCorrectRights;
            UdfAlphanumericSubmitButton.Enabled    = bCorrectRights;
            UdfNumericSubmitButton.Enabled         = bCorrectRights;
            UdfDateSubmitButton.Enabled            = bCorrectRights;
            UdfTableSubmitButton.Enabled           = bCorrectRights;
            UdfMoveToSubmitButton.Enabled          = bCorrectRights;

            // Folders
            UdfFolderInactive.Enabled              = bCorrectRights;

            // Items
            UdfItemName.ReadOnly                   = !bCorrectRights;
            UdfItemRequestedBy.Enabled             = bCorrectRights;
            UdfItemInactive.Enabled                = bCorrectRights;

            // Alphanumeric
            UdfAlphanumericName.ReadOnly           = !bCorrectRights;
            UdfAlphanumericAddedToCompany.Enabled       = bCorrectRights;
            UdfAlphanumericAddedToIndividual.Enabled    = bCorrectRights;
            UdfAlphanumericAddedToContact.Enabled       = bCorrectRights;

            UdfAlphanumericMandatory.Enabled       = bCorrectRights;
            UdfAlphanumericEncrypted.Enabled       = bCorrectRights;
            UdfAlphanumericInactive.Enabled        = bCorrectRights;
            UdfAlphanumericMaximumCharacters.ReadOnly = !bCorrectRights;
            UdfAlphanumericOwner.Enabled           = bCorrectRights;
            UdfAlphanumericReadAccess.Enabled      = bCorrectRights;
            UdfAlphanumericRequestedBy.Enabled     = bCorrectRights;
            UdfAlphanumericDescription.ReadOnly    = !bCorrectRights;

            // Numeric
            UdfNumericName.ReadOnly                = !bCorrectRights;
            UdfNumericAddedToCompany.Enabled            = bCorrectRights;
            UdfNumericAddedToIndividual.Enabled         = bCorrectRights;
            UdfNumericAddedToContact.Enabled            = bCorrectRights;

            UdfNumericMandatory.Enabled            = bCorrectRights;
            UdfNumericInactive.Enabled             = bCorrectRights;
            UdfNumericDecimalPlaces.ReadOnly       = !bCorrectRights;
            UdfNumericOwner.Enabled                = bCorrectRights;
            UdfNumericReadAccess.Enabled           = bCorrectRights;
            UdfNumericRequestedBy.Enabled          = bCorrectRights;
            UdfNumericDescription.ReadOnly         = !bCorrectRights;

            // Date
            UdfDateName.ReadOnly                   = !bCorrectRights;
            UdfDateAddedToCompany.Enabled               = bCorrectRights;
            UdfDateAddedToIndividual.Enabled            = bCorrectRights;
            UdfDateAddedToContact.Enabled               = bCorrectRights;

            UdfDateMandatory.Enabled               = bCorrectRights;
            UdfDateInactive.Enabled                = bCorrectRights;
            UdfDateIncludeInHotlist.Enabled        = bCorrectRights;
            UdfDateAnnuallyRecurringEvent.Enabled  = bCorrectRights;
            UdfDateRetainYear.Enabled              = bCorrectRights;
            UdfDateOwner.Enabled                   = bCorrectRights;
            UdfDateReadAccess.Enabled              = bCorrectRights;
            UdfDateRequestedBy.Enabled             = bCorrectRights;
            UdfDateDescription.ReadOnly            = !bCorrectRights;

            // Table
            UdfTableName.ReadOnly                  = !bCorrectRights;
            UdfTableAddedToCompany.Enabled              = bCorrectRights;
            UdfTableAddedToIndividual.Enabled           = bCorrectRights;
            UdfTableAddedToContact.Enabled              = bCorrectRights;

            UdfTableMandatory.Enabled              = bCorrectRights;
            UdfTableInactive.Enabled               = bCorrectRights;
            UdfTableSingleSelection.Enabled        = bCorrectRights;
            UdfTableOwner.Enabled                  = bCorrectRights;
            UdfTableReadAccess.Enabled             = bCorrectRights;
            UdfTableRequestedBy.Enabled            = bCorrectRights;
            UdfTableDescription.ReadOnly           = !bCorrectRights;
        }

        /// <summary>
        /// Write the UDFSetup object to the database.
        /// </summary>
        /// <param name="setup">The UDFSetup object.</param>
        private void WriteToDatabase(UdfSetup setup, bool writeDescription, string description)
        {
            bool    bSaveAs = false;
            UdfSetup    udfClone = GetCurrentCloneUdfSetupFromSession();
            string      strOldFolderKey = "";   // Folder key from which we are cloning from
            if (null != udfClone)
            {
                // Save As
                bSaveAs = true;
                if (udfClone.GetType().Equals(typeof(UdfSetupFolder)))
                {
                    // If it's Save As, and it's a folder...we'll need the key
                    // so we can copy the contents of this folder later
                    strOldFolderKey = udfClone.Key;
                }
            }

            UdfAccess udfAccess = base.CreateUdfAccess();
            if (0 == setup.Creator.Value.Length || true == bSaveAs)
            {
                // Insert for new UDF setups, and for Save As action

                udfAccess.UdfSetupInsert(setup);

                // However, after DB insertion, this UDF item we just made will be placed
                // at the last position for its parent folder.  We want to preserve the
                // position where it was actually inserted in the parent folder's treeview.
                // The solution is to move the folder up as many times until it is in its
                // appropriate position.

                // First, what was the pre-Save As folder?
                MoveUpNewUDFSetup(udfAccess, setup, GetSelectedUdfSetupFromSession());

                // Must respect check states of clone in case it is a table
                // Looking at the UDF setup that was used to clone the new UDF setup from,
                // read its list of items.  If it has none, then it's not a
                // table UDF setup, and we will skip over the following code.
                UdfSetup udfSaveAsDerivedSetup = GetCurrentCloneUdfSetupFromSession();
                if (null != udfSaveAsDerivedSetup &&
                    "UdfSetupTable" == udfSaveAsDerivedSetup.GetType().Name)
                {
                    foreach(UdfSetupTableItem udfItem in ((UdfSetupTable)udfSaveAsDerivedSetup).Items)
                    {
                        UdfSetupTableItem udfTemp = udfItem;
                        udfAccess.UdfSetupTableItemInsert(setup.Key, ref udfTemp);
                    }
                }
            }
            else
            {
                // All other cases, i.e. making changes to this UDF setup
                udfAccess.UdfSetupUpdate(setup);
            }
            if (true == writeDescription)
            {
                udfAccess.SetUdfSetupDescription(setup, description);
            }

            this.Session["NewlyInsertedUDFKey"] = setup.Key;

            if (0 < strOldFolderKey.Length)
            {
                // If this was a folder, we need to clone the old folder

                if (0 == this.Session["UdfClient"].ToString().CompareTo("AB"))
                {
                    udfAccess.UdfSetupCloneAbEntryFolderContents(setup.Key, strOldFolderKey);
                }
                else if (0 == this.Session["UdfClient"].ToString().CompareTo("OPP"))
                {
                    udfAccess.UdfSetupCloneOpportunityFolderContents(setup.Key, strOldFolderKey);
                }
                else if (0 == this.Session["UdfClient"].ToString().CompareTo("CS"))
                {
                    udfAccess.UdfSetupCloneCSCaseFolderContents(setup.Key, strOldFolderKey);
                }
                else if (0 == this.Session["UdfClient"].ToString().CompareTo("CAM"))
                {
                    udfAccess.UdfSetupCloneCampaignFolderContents(setup.Key, strOldFolderKey);
                }
                else if (0 == this.Session["UdfClient"].ToString().CompareTo("USER"))
                {
                    udfAccess.UdfSetupCloneUserFolderContents(setup.Key, strOldFolderKey);
                }
            }
        }
        
        private void MoveUpNewUDFSetup(UdfAccess udfAccess, UdfSetup newSetup, UdfSetup selectedSetup)
        {
            if(null != newSetup && "" != newSetup.AlternateSortValue.Value && null != selectedSetup && "" != selectedSetup.AlternateSortValue.Value)
            {
                long lNewSetupAlternateSortValue = Convert.ToInt64(newSetup.AlternateSortValue.Value);
                long lSelectedSetupAlternateSortValue = Convert.ToInt64(selectedSetup.AlternateSortValue.Value);
                
                if (selectedSetup.GetType().Equals(typeof(UdfSetupFolder)))
                {
                    // If we're saving into the selected folder, we'll need to move up newSetup as
                    // many times as the number of folders and setup in the parent folder, so that
                    // newSetup ends up at the top most position of the parent folder

                    int iNumFilesAndFoldersInParentFolder = udfAccess.GetNumberOfUdfSetupInTheSameFolder(newSetup);
                    for(int index = 0; index < iNumFilesAndFoldersInParentFolder; index++)
                    {
                        udfAccess.UdfSetupMoveUp(newSetup.Key);
                    }
                }
                else
                {
                    while(lNewSetupAlternateSortValue > lSelectedSetupAlternateSortValue)
                    {
                        udfAccess.UdfSetupMoveUp(newSetup.Key);

                        UdfSetup tempSetup = new UdfSetup();
                        tempSetup = this.ReadUdfSetup(newSetup.Key);
                        lNewSetupAlternateSortValue = Convert.ToInt64(tempSetup.AlternateSortValue.Value);
                    }
                    udfAccess.UdfSetupMoveDown(newSetup.Key);   // This is needed to compensate for an extra step
                }        
            }        
        }
        /// <summary>
        /// Makes sure all the parent folders are expanded, so the node will show.
        /// </summary>
        /// <param name="currentNode">The current node.</param>
        private void ExpandParentFolders(TreeNode currentNode)
        {
            TreeNode parentNode = currentNode.Parent;
            if (null != parentNode)
            {
                // Being a pointer, the parent node of the child node points to the
                // actual node in the TreeView control, and it is expanded in the
                // control.
                parentNode.Expand();

                // Recursively call this to tunnel up all the parent folders.
                ExpandParentFolders(parentNode);
            }
        }

		/// <summary>
		/// Write the UDFSetupTableItem object to the database
		/// </summary>
        /// <param name="setup">The udf table item.</param>
        private void WriteItemToDatabase(UdfSetupTableItem setup)
        {
            UdfAccess udfAccess = base.CreateUdfAccess();
            if (0 == setup.Creator.Value.Length)
            {
                udfAccess.UdfSetupTableItemInsert(GetCurrentUdfSetupFromSession().Key, ref setup);
            }
            else
            {
                udfAccess.UdfSetupTableItemUpdate(GetCurrentUdfSetupFromSession().Key, ref setup);
            }
        }    
        private string GetParentFolderKeyOfSelection()
        {
            string  parentFolderKey = "";
            string  strValuePath = this.CurrentSelectedTreeNodeValuePath.Value;
            if (0 < strValuePath.Length)
            {
                string[]    valuePathStrings = strValuePath.Split('@');
                string      strKey = valuePathStrings[1];     // First one is "FO" or "UD"
                if (0 == valuePathStrings[0].CompareTo("FO"))
                {
                    // Folder is selected, so put the new stuff into this folder
                    parentFolderKey = strKey;
                }
                else
                {
                    // An item in a folder is selected, so put new stuff into
                    // that folder's parent folder
                    try
                    {
                        UdfSetup    setupOfSelectedNode = this.ReadUdfSetup(strKey);
                        if (null == setupOfSelectedNode)
                        {
                            return null;
                        }
                        parentFolderKey = setupOfSelectedNode.ParentFolder.Value;
                    }
                    catch(ArgumentOutOfRangeException)
                    {
                        // Happens if user navigate to other page which deletes a user udf.
                        // Just go to the root folder.
                        return null;
                    }
                }
            }
            return parentFolderKey;
        }
        
        private string ReadUdfSetupDescription(string udfSetupKey)
        {
            UdfAccess   udfAccess = this.CreateUdfAccess();

            return udfAccess.GetUdfSetupDescription(udfSetupKey);
        }

		/// <summary>
		/// Read a setup by key.
		/// </summary>
		/// <param name="udfSetupKey">Key of the setup to read.</param>
		private UdfSetup ReadUdfSetup(string udfSetupKey)
		{
			UdfAccess udfAccess = this.CreateUdfAccess();
            UdfSetup  foundSetup = null;
			try
			{
                if (0 == this.Session["UdfClient"].ToString().CompareTo("AB"))
                {
                    foundSetup = udfAccess.ReadAbEntryUdfSetupList(MxSearchString.MakeKEY(udfSetupKey))[0];
                }
                else if (0 == this.Session["UdfClient"].ToString().CompareTo("OPP"))
                {
                    foundSetup = udfAccess.ReadOpportunityUdfSetupList(MxSearchString.MakeKEY(udfSetupKey))[0];
                }
                else if (0 == this.Session["UdfClient"].ToString().CompareTo("CS"))
                {
                    foundSetup = udfAccess.ReadCSCaseUdfSetupList(MxSearchString.MakeKEY(udfSetupKey))[0];
                }
                else if (0 == this.Session["UdfClient"].ToString().CompareTo("CAM"))
                {
                    foundSetup = udfAccess.ReadCampaignUdfSetupList(MxSearchString.MakeKEY(udfSetupKey))[0];
                }
                else if (0 == this.Session["UdfClient"].ToString().CompareTo("USER"))
                {
                    foundSetup = udfAccess.ReadUserUdfSetupList(MxSearchString.MakeKEY(udfSetupKey))[0];
                }
			}
			catch
			{
			}
			return foundSetup;
        }

        /// <summary>
        /// Read a setup with children by key.
        /// </summary>
        /// <param name="udfSetupKey">Key of the setup to read.</param>
        private UdfSetup ReadTableUdfSetup(string udfSetupKey)
        {
            UdfAccess udfAccess = this.CreateUdfAccess();
            UdfSetup foundSetup = null;
            try
            {
                if (0 == this.Session["UdfClient"].ToString().CompareTo("AB"))
                {
                    foundSetup = udfAccess.ReadAbEntryUdfSetupList(MxSearchString.MakeKEY(udfSetupKey), true)[0];
                }
                else if (0 == this.Session["UdfClient"].ToString().CompareTo("OPP"))
                {
                    foundSetup = udfAccess.ReadOpportunityUdfSetupList(MxSearchString.MakeKEY(udfSetupKey), true)[0];
                }
                else if (0 == this.Session["UdfClient"].ToString().CompareTo("CS"))
                {
                    foundSetup = udfAccess.ReadCSCaseUdfSetupList(MxSearchString.MakeKEY(udfSetupKey), true)[0];
                }
                else if (0 == this.Session["UdfClient"].ToString().CompareTo("CAM"))
                {
                    foundSetup = udfAccess.ReadCampaignUdfSetupList(MxSearchString.MakeKEY(udfSetupKey), true)[0];
                }
                else if (0 == this.Session["UdfClient"].ToString().CompareTo("USER"))
                {
                    foundSetup = udfAccess.ReadUserUdfSetupList(MxSearchString.MakeKEY(udfSetupKey), true)[0];
                }
            }
            catch
            {
            }
            return foundSetup;
        }

        /// <summary>
        /// When the Save As button is pressed.
        /// </summary>
        protected void SaveAsButton_OnClick(object sender, System.EventArgs e)
        {
            this.CheckSession();     // Throw exception if session is expired.
            
            string strValuePath = CurrentSelectedTreeNodeValuePath.Value;
            if (0 < strValuePath.Length)
            {
                // It is possible to click this button when no nodes are selected.

                string[]    valuePathStrings = strValuePath.Split('@');

                string      strType = valuePathStrings[0];
                // Folders are not saved as
                if (strType == "FO")
                {
                    return;
                }

                string      strKey  = string.Empty;
                if (valuePathStrings.Length > 1)
                    strKey = valuePathStrings[1];

                this.EnableDisableControlsForUserRights(true);

                // Use this as if it were an edit, except don't overwrite the Key.
                StartEdit(strType, strKey, true);
            }
        }

		/// <summary>
		/// When Delete UDF button is pressed.
		/// </summary>
		protected void DeleteUdfButton_OnClick(object sender, System.EventArgs e)
		{
			this.CheckSession();     // Throw exception if session is expired.

            string strValuePath = CurrentSelectedTreeNodeValuePath.Value;
            if (0 < strValuePath.Length)
            {
                string[]    valuePathStrings = strValuePath.Split('@');
                string      strType = valuePathStrings[0];
                string      strUdfTypeString = "";
                if (0 == this.Session["UdfClient"].ToString().CompareTo("AB"))
                {
                    strUdfTypeString = m_StrResMgr.GetString(-1, "GEN_TXT_AB");
                }
                else if (0 == this.Session["UdfClient"].ToString().CompareTo("OPP"))
                {
                    strUdfTypeString = m_StrResMgr.GetString(-1, "GEN_TXT_OPP");
                }
                else if (0 == this.Session["UdfClient"].ToString().CompareTo("CS"))
                {
                    strUdfTypeString = m_StrResMgr.GetString(-1, "GEN_TXT_CS_CASE");
                }
                else if (0 == this.Session["UdfClient"].ToString().CompareTo("CAM"))
                {
                    strUdfTypeString = m_StrResMgr.GetString(-1, "GEN_TXT_CAMP");
                }
                else if (0 == this.Session["UdfClient"].ToString().CompareTo("USER"))
                {
                    strUdfTypeString = m_StrResMgr.GetString(-1, "GEN_TXT_USER");
                }

                if (0 == strType.CompareTo("FO"))
                {
                    // If this is a folder, display the confirmation string with a different resource so as
                    // not to mention the words 'data'
                    this.DeleteUdfConfirmLabel.Text = string.Format(m_StrResMgr.GetString(-1, "MSG_UDF_DEL_ALL_CONFIRMATION"), strUdfTypeString);
                }
                else
                {
                    this.DeleteUdfConfirmLabel.Text = string.Format(m_StrResMgr.GetString(-1, "MSG_UDF_DEL_CONFIRMATION").Replace("&lt;br/&gt;", "<br />"), strUdfTypeString);
                    this.DeleteUdfYesButton.Visible = true;
                    this.DeleteUdfYesButton2.Visible = true;
                    this.DeleteUdfNoButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");
                    this.DeleteUdfNoButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");
                    this.DeleteUdfNoButton.ImageUrl = "~/images/Buttons/btnNo.gif";
                    this.DeleteUdfNoButton2.ImageUrl = "~/images/Buttons/btnNo.gif";

                    string      strKey = valuePathStrings[1];     // First one is "FO" or "UD"
                    try
                    {
                        UdfSetup    setup = this.ReadUdfSetup(strKey);
                        if (null == setup)
                        {
                            return;
                        }
                        if (false == setup.Deletable)
                        {
                            this.DeleteUdfConfirmLabel.Text = string.Format(m_StrResMgr.GetString(-1, "MSG_UDF_DEL_SYSTEM_FIELD").Replace("&lt;br/&gt;", "<br />"), strUdfTypeString);
                            this.DeleteUdfYesButton.Visible = false;
                            this.DeleteUdfYesButton2.Visible = false;
                            this.DeleteUdfNoButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
                            this.DeleteUdfNoButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
                            this.DeleteUdfNoButton.ImageUrl = "~/images/Buttons/btnCancel.gif";
                            this.DeleteUdfNoButton2.ImageUrl = "~/images/Buttons/btnCancel.gif";
                        }
                    }
                    catch(ArgumentOutOfRangeException)
                    {
                        // Happens if user navigate to other page which deletes a user udf.
                        // Just go to the root folder.
                        return;
                    }
                }
                this.DeleteUdfConfirmLabel2.Text = this.DeleteUdfConfirmLabel.Text;
                UdfButtonsMultiView.SetActiveView(DeleteUdfConfirmView);
                UdfButtonsMultiView2.SetActiveView(DeleteUdfConfirmView2);
                EnableUdfTreeView(false);
            }
            else
            {
                this.DeleteUdfConfirmLabel.Text = string.Format(m_StrResMgr.GetString(-1, "GEN_UDF_DEL_NO_FIELD_SELECTED"));
                this.DeleteUdfConfirmLabel2.Text = this.DeleteUdfConfirmLabel.Text;
                this.DeleteUdfYesButton.Visible = false;
                this.DeleteUdfYesButton2.Visible = false;
                this.DeleteUdfNoButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
                this.DeleteUdfNoButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
                this.DeleteUdfNoButton.ImageUrl = "~/images/Buttons/btnCancel.gif";
                this.DeleteUdfNoButton2.ImageUrl = "~/images/Buttons/btnCancel.gif";
                UdfButtonsMultiView.SetActiveView(DeleteUdfConfirmView);
                UdfButtonsMultiView2.SetActiveView(DeleteUdfConfirmView2);
            }
        }

        /// <summary>
        /// Enable or disable the UDF Treeview control.  This is provided as a function
        /// instead of being used inline, so that we can also store the current state in
        /// a hidden field.
        /// </summary>
        private void EnableUdfTreeView(bool bEnable)
        {
            UdfTreeView.Enabled = bEnable;
            UdfTreeViewEnabledFlag.Value = (bEnable == true ? "1" : "0");
        }

        /// <summary>
        /// When the Yes button in the Delete UDF confirmation panel is pressed.
        /// </summary>
        protected void DeleteUdfYesButton_OnClick(object sender, System.EventArgs e)
        {
            this.CheckSession();     // Throw exception if session is expired.

            // Delete the UDF, then go back to the main button view.
            UdfAccess udfAccess = this.CreateUdfAccess();

            string strValuePath = this.CurrentSelectedTreeNodeValuePath.Value;
            if (0 < strValuePath.Length)
            {
                string[] valuePathStrings = strValuePath.Split('@');
                string strKey = valuePathStrings[1];    // First one is "FO" or "UD"

                udfAccess.UdfSetupDelete(strKey);

                CurrentSelectedTreeNodeValuePath.Value = "";
            }

            UdfButtonsMultiView.SetActiveView(UdfButtonView);
            UdfButtonsMultiView2.SetActiveView(UdfButtonView2);
            EnableUdfTreeView(true);
            LoadUDFList("UDF" + this.Session["UdfClient"].ToString());

        }

        /// <summary>
        /// When the No button in the Delete UDF confirmation panel is pressed.
        /// </summary>
        protected void DeleteUdfNoButton_OnClick(object sender, System.EventArgs e)
        {
            this.CheckSession();     // Throw exception if session is expired.
            
            UdfButtonsMultiView.SetActiveView(UdfButtonView);
            UdfButtonsMultiView2.SetActiveView(UdfButtonView2);
            EnableUdfTreeView(true);
        }

        /// <summary>
        /// CheckedNodes property is used to keep track of checked nodes in the
        /// Item view of a dropdown table udf.  String format is
        /// "<Type>@<Key>|<Type>@<Key>|<Type>@<Key> ..."
        /// </summary>
        private ArrayList CheckedNodes
        {
            get
            {
                string  strValue = this.ViewState["!_CheckedNodes"] as string;
                if (null == strValue || strValue == string.Empty)
                {
                    return new ArrayList();
                }
                ArrayList   retArrayList = new ArrayList();
                string[]    nodeValuePaths = strValue.Split('|');
                foreach(string strNode in nodeValuePaths)
                {
                    retArrayList.Add(strNode);
                }
                return retArrayList;
            }
            set
            {
                string  strAll = string.Empty;
                foreach(string strNode in value)
                {
                    if (0 < strAll.Length)
                    {
                        strAll += '|'.ToString() + strNode;
                    }
                    else
                    {
                        strAll = strNode;
                    }
                }
                this.ViewState["!_CheckedNodes"] = strAll;
            }
        }

        /// <summary>
        /// Store the checked nodes in a treeview in the ViewState.
        /// </summary>
        /// <param name="treeView"></param>
        private void StoreCheckedNodes(TreeView treeView)
        {
            ArrayList   retArray = new ArrayList();
            retArray.Clear();
            if (0 < treeView.CheckedNodes.Count)
            {
                foreach(TreeNode checkedNode in treeView.CheckedNodes)
                {
                    retArray.Add(checkedNode.Value);
                }
                this.CheckedNodes = retArray;
            }
        }

        /// <summary>
		/// When the Delete UDF Item button is pressed, this simply goes to the confirmation
		/// screen.  The Confirmation is the handler for the actual SP
		/// stored procedure for deletion.
		/// </summary>
		protected void DeleteUdfItemButton_OnClick(object sender, System.EventArgs e)
		{
            this.CheckSession();     // Throw exception if session is expired.

            if (0 < UdfItemTreeView.CheckedNodes.Count)
            {
                // Store the checked nodes first...
                StoreCheckedNodes(UdfItemTreeView);

                string      strUdfTypeString = "";
                if (0 == this.Session["UdfClient"].ToString().CompareTo("AB"))
                {
                    strUdfTypeString = m_StrResMgr.GetString(-1, "GEN_TXT_AB");
                }
                else if (0 == this.Session["UdfClient"].ToString().CompareTo("OPP"))
                {
                    strUdfTypeString = m_StrResMgr.GetString(-1, "GEN_TXT_OPP");
                }
                else if (0 == this.Session["UdfClient"].ToString().CompareTo("CS"))
                {
                    strUdfTypeString = m_StrResMgr.GetString(-1, "GEN_TXT_CS_CASE");
                }
                else if (0 == this.Session["UdfClient"].ToString().CompareTo("CAM"))
                {
                    strUdfTypeString = m_StrResMgr.GetString(-1, "GEN_TXT_CAMP");
                }
                else if (0 == this.Session["UdfClient"].ToString().CompareTo("USER"))
                {
                    strUdfTypeString = m_StrResMgr.GetString(-1, "GEN_TXT_USER");
                }
                this.DeleteUdfItemConfirmLabel.Text = string.Format(m_StrResMgr.GetString(-1, "MSG_UDF_DEL_CONFIRMATION"), strUdfTypeString);
                this.DeleteUdfItemConfirmLabel2.Text = this.DeleteUdfItemConfirmLabel.Text;
                UdfItemButtonsMultiView.SetActiveView(DeleteUdfItemConfirmView);
                UdfItemButtonsMultiView2.SetActiveView(DeleteUdfItemConfirmView2);
                UdfItemTreeView.Enabled = false;
            }
        }
        private void CheckSession()
        {
            if(Session["maxAb"] == null)
            {
                throw new SessionExpiredException();
            }
        }
        /// <summary>
        /// When the cancel button in the Edit pane is clicked, this calls the buttons close the
        /// edit pane and re-open the main display
        /// </summary>
        protected void CancelUdfItemButton_OnClick(object sender, System.EventArgs e)
        {
            this.CheckSession();     // Throw exception if session is expired.

            // Clear all validators before proceeding because using the cancel button
            // will cause the validators to be in an unknown state.
            this.ClearValidators();

            HideAllPanels();
            MainUdfPanel.Visible = true;
            UdfButtonsMultiView.SetActiveView(UdfButtonView);
            UdfButtonsMultiView2.SetActiveView(UdfButtonView2);
            WriteSubTitleBreadCrumb();
        }
        /// <summary>
        /// When the Confirm Yes button in the Delete UDF Item confirmation panel is pressed.
        /// </summary>
        protected void DeleteUdfItemYesButton_OnClick(object sender, System.EventArgs e)
        {
            this.CheckSession();     // Throw exception if session is expired.

            // Delete the UDF ITEM, then go back to the main button view.

            UdfAccess udfAccess = this.CreateUdfAccess();

            // Now we will check for all the nodes in the UdfItemTreeView
            // that are checked.  First, we get an array of all the nodes
            // in the CheckedNodes's property.  Then, for each one, call
            // the stored procedure to delete it.  We don't have to care
            // about the type of the node (always an Item), and whether
            // it is a leaf or branch node.  Reason being that an Item
            // node never has any children, and the stored procedures
            // check all rules governing their individual deletion rules.
            ArrayList   checkedNodes = CheckedNodes;
            foreach(string strValuePath in checkedNodes)
            {
                string[]    valuePathStrings = strValuePath.Split('@');
                // Disregard the first part of the value path - should always
                // be "IT" (for Item) anyway.               
                string      strKey = valuePathStrings[1];

                try
                {
                    udfAccess.UdfSetupTableItemDelete(strKey);
                }
                catch
                {
                }
            }
            CheckedNodes.Clear();       // Clean this up.

            UdfItemButtonsMultiView.SetActiveView(UdfItemButtonView);
            UdfItemButtonsMultiView2.SetActiveView(UdfItemButtonView2);
            UdfItemTreeView.Enabled = true;
            this.LoadUDFItemList(this.GetCurrentUdfSetupFromSession().Key);
        }

        /// <summary>
        /// When the Confirm No button in the Delete UDF Item confirmation panel is pressed.
        /// </summary>
        protected void DeleteUdfItemNoButton_OnClick(object sender, System.EventArgs e)
        {
            this.CheckSession();     // Throw exception if session is expired.

            UdfItemButtonsMultiView.SetActiveView(UdfItemButtonView);
            UdfItemButtonsMultiView2.SetActiveView(UdfItemButtonView2);
            UdfItemTreeView.Enabled = true;
        }
	}
