	/*
	 * Builds the user-defined-field administration screens: a table of subsection links read from
	 * the page's content XML, a tree of field setups for one client type, and a tree of items for
	 * a single table field. LoadUDFList reads the setups for the requested type and stores a
	 * client code in Session["UdfClient"]. It then reorders the setups by alternate sort value and
	 * name and hands them to PopulateUdfTreeBranch, which nests each setup under its parent folder
	 * and renders it as inline HTML through MakeUdfTableNode and the cell helpers. LoadUDFItemList
	 * depends on that session code to choose its reader, so a LoadUDFList call has to come first
	 * in the session. Button states are first set from the logged-in user's rights and can later
	 * be overwritten by MakeSureButtonsAreDisabled or scripted on the client by
	 * CreateEnableButtonsJavascriptMethod.
	 */
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Data;
	using System.Text;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Xml;

    using Valraria.Data;
	using RenvaZa;

   /// <summary>
	///		Administration page for user-defined fields.
	/// </summary>
	public partial class Content_UDFs : MaxAdminContentPage, IRequiresSessionState
	{
        /// <summary>
        /// Adds one row to HomePageTable for each child of the "subsections" node, with an image
        /// link and a text link that both point to the same URL. The display name comes from the
        /// resource key "GEN_SHORTCUT_" plus the upper-cased id, so id "udfab" looks up
        /// "GEN_SHORTCUT_UDFAB". Every subsection node needs an id attribute, because
        /// Attributes["id"] is dereferenced directly.
        /// </summary>
        private void LoadUDFsNavigation()
        {
            // Get the content node for the page that we are looking at
            XmlNode ContentNode = General.GetContentNode(this, "UDF");

            // Get the subsection nodes
            XmlNodeList SubSectionNodes = ContentNode["subsections"].ChildNodes;

            // We need to iterate through the node list to load
            foreach (XmlNode node in SubSectionNodes)
            {
                // Clear the file image
                string fileImage = "";

                string sectionId = node.Attributes["id"].Value;

                // Get the section display name from the resource file.
                string DisplayName = m_StrResMgr.GetString(-1, "GEN_SHORTCUT_" + node.Attributes["id"].Value.ToUpper());

                // Get the image to us
                if (node["image"] != null)
                {
                    // Without an <image> child, fileImage stays empty and the image link is
                    // resolved from the empty string.
                    fileImage = node["image"].InnerText;
                }

                // Form the URL
                string url = General.FormCIDUrl(ContentNode, sectionId);

                // Create the row
                TableRow HomeTableRow = new TableRow();

                // Create the image element
                TableCell HomeTableImageCell = new TableCell();

                // Create the image
                HyperLink HomeImageLink = new HyperLink();
                HomeImageLink.ImageUrl = ResolveUrl(fileImage);
                HomeImageLink.CssClass = "homePageLinkImage";
                HomeImageLink.NavigateUrl = url;

                HomeTableImageCell.Controls.Add(HomeImageLink);

                HomeTableRow.Cells.Add(HomeTableImageCell);

                // create the text element
                TableCell HomeTableTextCell = new TableCell();

                // Create the text
                HyperLink HomeTextLink = new HyperLink();
                HomeTextLink.Text = DisplayName;
                HomeTextLink.NavigateUrl = url;
                HomeTextLink.CssClass = "homePageLinkText";

                HomeTableTextCell.Controls.Add(HomeTextLink);

                HomeTableRow.Cells.Add(HomeTableTextCell);

                this.HomePageTable.Rows.Add(HomeTableRow);
            }

            // The breadcrumb is written once, after all rows have been added.
            WriteSubTitleBreadCrumb();
        }

        /// <summary>
        /// Shows the UDF view and rebuilds UdfTreeView for one client type: it sets button rights,
        /// loads and sorts the setups, then builds the tree from a synthetic root folder.
        /// </summary>
        private void LoadUDFList(string type)
        {
            ClearValidators();
            UDFsMultiView.SetActiveView(UDFView);

            UdfTreeView.RootNodeStyle.CssClass = "rootnode";
            UdfTreeView.NodeStyle.CssClass = "itemnode";

            Valraria.Data.UdfSetupList setupList = null;

            UdfAccess udfAccess = this.CreateUdfAccess();
            // Session["loginString"] must be set, because ToString is called on it directly.
            // Rights are read again on every call, so insert, delete and modify rights gate the
            // two parallel button sets.
            User User = udfAccess.GetLoggedInUser(Session["loginString"].ToString());
            this.SaveAsButton.Enabled = User.Rights.SetupUdfInsert.Value;
            this.DeleteUdfButton.Enabled = User.Rights.SetupUdfDelete.Value;
            this.MoveToButton.Enabled = User.Rights.SetupUdfModify.Value;
            this.MoveUpButton.Enabled = User.Rights.SetupUdfModify.Value;
            this.MoveDownButton.Enabled = User.Rights.SetupUdfModify.Value;
            this.AddTableButton.Enabled = User.Rights.SetupUdfInsert.Value;
            this.AddDateButton.Enabled = User.Rights.SetupUdfInsert.Value;
            this.AddAlphanumericButton.Enabled = User.Rights.SetupUdfInsert.Value;
            this.AddNumericButton.Enabled = User.Rights.SetupUdfInsert.Value;
            this.AddFolderButton.Enabled = User.Rights.SetupUdfInsert.Value;
            this.SaveAsButton2.Enabled = User.Rights.SetupUdfInsert.Value;
            this.DeleteUdfButton2.Enabled = User.Rights.SetupUdfDelete.Value;
            this.MoveToButton2.Enabled = User.Rights.SetupUdfModify.Value;
            this.MoveUpButton2.Enabled = User.Rights.SetupUdfModify.Value;
            this.MoveDownButton2.Enabled = User.Rights.SetupUdfModify.Value;
            this.AddTableButton2.Enabled = User.Rights.SetupUdfInsert.Value;
            this.AddDateButton2.Enabled = User.Rights.SetupUdfInsert.Value;
            this.AddAlphanumericButton2.Enabled = User.Rights.SetupUdfInsert.Value;
            this.AddNumericButton2.Enabled = User.Rights.SetupUdfInsert.Value;
            this.AddFolderButton2.Enabled = User.Rights.SetupUdfInsert.Value;


            // type must be one of these five codes. Any other value leaves setupList null, and the
            // sorting loop below then throws.
            switch (type)
            {
                case "UDFAB":
                    setupList = udfAccess.ReadAbEntryUdfSetupList();
                    // This client code is what LoadUDFItemList switches on later to read a single
                    // table setup from the same source.
                    Session["UdfClient"] = "AB";
                    break;
                case "UDFOPP":
                    setupList = udfAccess.ReadOpportunityUdfSetupList();
                    Session["UdfClient"] = "OPP";
                    break;
                case "UDFCS":
                    setupList = udfAccess.ReadCSCaseUdfSetupList();
                    Session["UdfClient"] = "CS";
                    break;
                case "UDFCAM":
                    setupList = udfAccess.ReadCampaignUdfSetupList();
                    Session["UdfClient"] = "CAM";
                    break;
                case "UDFUSER":
                    setupList = udfAccess.ReadUserUdfSetupList();
                    Session["UdfClient"] = "USER";
                    break;
            }

            // Each key is the alternate sort value followed by the name, so a SortedList gives
            // that order. Keys are compared as strings, so if sort values render as digits,
            // "10Size" sorts before "2Color". Duplicates get "A" appended until the key is unique:
            // a second "2Color" becomes "2ColorA" and a third becomes "2ColorAA".
            SortedList tempSort = new SortedList();
            foreach (Valraria.Data.UdfSetup setup in setupList)
            {
                string sortKey = setup.AlternateSortValue.ToString() + setup.Name.ToString();
                while (tempSort.ContainsKey(sortKey))
                    sortKey = sortKey + "A";
                tempSort.Add(sortKey, setup);
            }
            // The list is emptied and refilled in place, so PopulateUdfTreeBranch walks the setups
            // in sorted order.
            setupList.Clear();
            foreach (Valraria.Data.UdfSetup setup in tempSort.Values)
                setupList.Add(setup);

            UdfTreeView.Nodes.Clear();
            
            // Add new JS to handle de-selection
            string jsDeselectAnything = "document.getElementById(CurrentSelectedTreeNodeValuePath).value = ''; " +
                "document.getElementById(NewlyCreatedNodeValue).value = ''";

            // The root is a synthetic folder labelled with the address book name in brackets. It
            // does not come from setupList, and the check box is hidden on it.
            TreeNode folderNode = new TreeNode(String.Format(
                "<span onclick=\"{0}\"><img border=0 src=\"../images/Content/UDFs/ICO_UDF_folder_16.gif\"/>&nbsp[" + RenvaZa.SessionVars.GetAddressBookName(Session) + "]</span>",
                jsDeselectAnything
                ));
            folderNode.Expanded = true;
            folderNode.ShowCheckBox = false;

            UserAccess ua = this.CreateUserAccess();

            // Starts the recursion with the empty parent key, so the top level holds the setups
            // whose ParentFolder equals "". The starting level is 0 and nodes are clickable.
            this.PopulateUdfTreeBranch(ua, setupList, "", folderNode, 0, true);

            UdfTreeView.Nodes.Add(folderNode);

            this.WriteSubTitleBreadCrumb();
        }      

        /// <summary>
        /// Hides and blanks every duplicate-name, move, length and client-type message, so warnings
        /// from an earlier postback are not shown again after the list reloads.
        /// </summary>
        private void ClearValidators()
        {
            this.UdfFolderDuplicateNameWarning.Visible = false;
            this.UdfFolderDuplicateNameWarning.Text = "";
            this.UdfAlphanumericDuplicateNameWarning.Visible = false;
            this.UdfAlphanumericDuplicateNameWarning.Text = "";
            this.UdfNumericDuplicateNameWarning.Visible = false;
            this.UdfNumericDuplicateNameWarning.Text = "";
            this.UdfDateDuplicateNameWarning.Visible = false;
            this.UdfDateDuplicateNameWarning.Text = "";
            this.UdfTableDuplicateNameWarning.Visible = false;
            this.UdfTableDuplicateNameWarning.Text = "";
            this.UdfItemDuplicateNameWarning.Visible = false;
            this.UdfItemDuplicateNameWarning.Text = "";
            this.UdfMoveToWarning.Visible = false;
            this.UdfMoveToWarning.Text = "";
            this.UdfNumericDecPlacesValidator.Visible = false;
            this.UdfNumericDecPlacesValidator.Text = "";
            this.UdfAlphanumericMaxCharsValidator.Visible = false;
            this.UdfAlphanumericMaxCharsValidator.Text = "";
            this.UdfAlphanumericDescriptionLengthError.Visible = false;
            this.UdfAlphanumericDescriptionLengthError.Text = "";
            this.UdfNumericDescriptionLengthError.Visible = false;
            this.UdfNumericDescriptionLengthError.Text = "";
            this.UdfDateDescriptionLengthError.Visible = false;
            this.UdfDateDescriptionLengthError.Text = "";
            this.UdfTableDescriptionLengthError.Visible = false;
            this.UdfTableDescriptionLengthError.Text = "";
            this.UdfAlphanumericMustSelectClientType.Visible = false;
            this.UdfAlphanumericMustSelectClientType.Text = "";
            this.UdfNumericMustSelectClientType.Visible = false;
            this.UdfNumericMustSelectClientType.Text = "";
            this.UdfDateMustSelectClientType.Visible = false;
            this.UdfDateMustSelectClientType.Text = "";
            this.UdfTableMustSelectClientType.Visible = false;
            this.UdfTableMustSelectClientType.Text = "";
        }

        /// <summary>
        /// Builds the client function enableButtons(doEnable), which calls enableImageLinkButton
        /// with the client id of each listed button. The string ends by calling
        /// enableButtons(false), so those buttons start disabled in the browser until script calls
        /// enableButtons(true). The block is registered under the key "enableButtonsFunc", so a
        /// second registration for the same page type in one request is ignored.
        /// </summary>
        private void CreateEnableButtonsJavascriptMethod()
        {
            string enableButtonsMethod = "function enableButtons(doEnable) {";

            ImageButtonsEnableStatus[] imageButtons = new ImageButtonsEnableStatus[] {
                    new ImageButtonsEnableStatus(this.SaveAsButton),
                    new ImageButtonsEnableStatus(this.DeleteUdfButton),
                    new ImageButtonsEnableStatus(this.MoveToButton),
                    new ImageButtonsEnableStatus(this.MoveUpButton),
                    new ImageButtonsEnableStatus(this.MoveDownButton),
                    new ImageButtonsEnableStatus(this.ItemsButton),
                    new ImageButtonsEnableStatus(this.AddTableButton),
                    new ImageButtonsEnableStatus(this.AddDateButton),
                    new ImageButtonsEnableStatus(this.AddAlphanumericButton),
                    new ImageButtonsEnableStatus(this.AddNumericButton),
                    new ImageButtonsEnableStatus(this.AddFolderButton),
                    new ImageButtonsEnableStatus(this.SaveAsButton2),
                    new ImageButtonsEnableStatus(this.DeleteUdfButton2),
                    new ImageButtonsEnableStatus(this.MoveToButton2),
                    new ImageButtonsEnableStatus(this.MoveUpButton2),
                    new ImageButtonsEnableStatus(this.MoveDownButton2),
                    new ImageButtonsEnableStatus(this.ItemsButton2),
                    new ImageButtonsEnableStatus(this.AddTableButton2),
                    new ImageButtonsEnableStatus(this.AddDateButton2),
                    new ImageButtonsEnableStatus(this.AddAlphanumericButton2),
                    new ImageButtonsEnableStatus(this.AddNumericButton2),
                    new ImageButtonsEnableStatus(this.AddFolderButton2)
                                                };

            for (int i = 0; i < imageButtons.Length; ++i)
            {
                // Only enable or disable the button if it was originally enabled.
                // If the button shouldn't be enabled ever, we don't want it to be enabled.
                if (imageButtons[i].Enabled)
                {
                    // A sample fragment is enableImageLinkButton("ctl00_SaveAsButton", doEnable);
                    // appended once for each qualifying button.
                    enableButtonsMethod += "enableImageLinkButton(\"" + imageButtons[i].ClientID + "\", doEnable);";
                }
            }

            enableButtonsMethod += "}; enableButtons(false);";

            Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "enableButtonsFunc", enableButtonsMethod, true);
        }

        /// <summary>
        /// Turns both button sets on only when the hidden selected value path is non-empty and is
        /// not a three-character value ending in "@". For example, "" or "FO@" disables them and
        /// "AL@42" enables them. This overwrites the rights-based values set in LoadUDFList, so
        /// whichever of the two runs last decides. ItemsButton is not touched here.
        /// </summary>
        private void MakeSureButtonsAreDisabled()
        {
            bool buttonsEnabled = (
                this.CurrentSelectedTreeNodeValuePath.Value.Length > 0
                && !(
                    this.CurrentSelectedTreeNodeValuePath.Value.Length == 3
                    && this.CurrentSelectedTreeNodeValuePath.Value.EndsWith("@")
                )
            );

            this.SaveAsButton.Enabled = buttonsEnabled;
            this.DeleteUdfButton.Enabled = buttonsEnabled;
            this.MoveToButton.Enabled = buttonsEnabled;
            this.MoveUpButton.Enabled = buttonsEnabled;
            this.MoveDownButton.Enabled = buttonsEnabled;
            this.AddTableButton.Enabled = buttonsEnabled;
            this.AddDateButton.Enabled = buttonsEnabled;
            this.AddAlphanumericButton.Enabled = buttonsEnabled;
            this.AddNumericButton.Enabled = buttonsEnabled;
            this.AddFolderButton.Enabled = buttonsEnabled;
            this.SaveAsButton2.Enabled = buttonsEnabled;
            this.DeleteUdfButton2.Enabled = buttonsEnabled;
            this.MoveToButton2.Enabled = buttonsEnabled;
            this.MoveUpButton2.Enabled = buttonsEnabled;
            this.MoveDownButton2.Enabled = buttonsEnabled;
            this.AddTableButton2.Enabled = buttonsEnabled;
            this.AddDateButton2.Enabled = buttonsEnabled;
            this.AddAlphanumericButton2.Enabled = buttonsEnabled;
            this.AddNumericButton2.Enabled = buttonsEnabled;
            this.AddFolderButton2.Enabled = buttonsEnabled;
        }

        /// <summary>
        /// Returns the HTML text for one setup node: an inline table whose first cell holds the
        /// icon and name, followed by a type cell and a requested-by cell. ua is not used in the
        /// body.
        /// </summary>
        private static string MakeUdfTableNode(Valraria.Data.UserAccess ua, Valraria.Data.UdfSetup setup, TreeNode treeNode, int level, bool clickable, string requestedBy)
        {
            // The name cell narrows by 25px per nesting level to offset the tree indent. Level 0
            // gives 240, level 3 gives 165, level 9 gives 15, and from level 10 on (250 or more)
            // the width is fixed at 5.
            int maxLen = 240;
            const int sizePerLevel = 25;
            if (level * sizePerLevel < maxLen) maxLen -= level * sizePerLevel;
            else maxLen = 5;

            string nodeStr = "";
            // Inactive setups are drawn in grey and active ones in black. The colour fills
            // placeholder {5}.
            string inactiveColor = (setup.Inactive.Value ? "#808080" : "black");

            string onClickStr = "";
            
            // In the clickable form, the name is underlined, the table is 55% wide, and clicks on
            // the name, type and requested-by spans climb five parentElement levels and click that
            // ancestor.
            if (clickable)
            {
                onClickStr = String.Format(" onclick='parentElement.parentElement.parentElement.parentElement.parentElement.click();'");
                // treeNode.Value is spliced in before String.Format runs, so any brace in it would
                // be read as a format item.
                nodeStr =
                    "<table width='55%' key='" + treeNode.Value + "' style='display:inline;table-layout:fixed;cursor:arrow;vertical-align:text-bottom;color:{5}' onclick='if (selectTreeViewTableNode) selectTreeViewTableNode(this,\"" + treeNode.Value + "\");'><tr><td style='width:{0}px;overflow:hidden;cursor:pointer;'><span onclick='parentElement.parentElement.parentElement.parentElement.parentElement.click();'>{1}&nbsp;<span style=\"text-decoration:underline;white-space:nowrap;\">{2}</span></span></td>{3}{4}</tr></table>"                    
                    ;
            }
            else
            {
                nodeStr =
                    "<table key='" + treeNode.Value + "' style='display:inline;table-layout:fixed;cursor:arrow;vertical-align:text-bottom;color:{5}' onclick='if (selectTreeViewTableNode) selectTreeViewTableNode(this,\"" + treeNode.Value + "\");'><tr><td style='width:{0}px;overflow:hidden;cursor:pointer;'><span style='white-space:nowrap;'>{1}&nbsp;<span>{2}</span></span></td>{3}{4}</tr></table>"                    
                    ;
            }

            // {0} is the cell width in px, {1} the icon tag, {2} the name (already HTML-encoded by
            // PopulateUdfTreeBranch), {3} the type cell, {4} the requested-by cell and {5} the
            // text colour.
            nodeStr = String.Format(nodeStr, maxLen.ToString(), GetImageTag(setup), setup.Name.Value,
                GetTypeCell(setup, onClickStr), GetRequestedByCell(requestedBy, onClickStr), inactiveColor);

            
            return nodeStr;
        }

        /// <summary>
        /// Picks the icon by exact runtime type, since GetType().Equals does not match subclasses.
        /// A mandatory field gets the "_mandatory" variant except for folders, so a mandatory date
        /// gives ICO_UDF_date_mandatory_16.gif. An unmatched type gives an empty base name.
        /// </summary>
        private static string GetImageTag(Valraria.Data.UdfSetup setup)
        {
            string imageName = "";
            if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupAlphanumeric)))
            {
                imageName = "alphanumeric";
            }
            else if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupNumeric)))
            {
                imageName = "numeric";
            }
            else if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupDate)))
            {
                imageName = "date";
            }
            else if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupTable)))
            {
                imageName = "table";
            }
            else if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupFolder)))
            {
                imageName = "folder";
            }
            
            if (setup.Mandatory.Value && !setup.GetType().Equals(typeof(Valraria.Data.UdfSetupFolder)))
            {
                imageName += "_mandatory";
            }
            return "<img border=0 src=\"../images/Content/UDFs/ICO_UDF_" + imageName + "_16.gif\" />";
        }

        private static string GetRequestedByCell(string requestedBy, string clickAttribute)
        {
            // requestedBy is inserted as is; PopulateUdfTreeBranch HTML-encodes it before passing
            // it in.
            return "<td style='width:200px;overflow:hidden;cursor:pointer;'><span style='text-decoration:underline;white-space:nowrap;'" + clickAttribute + ">"
                + requestedBy
                + "</span></td>";
        }        

        /// <summary>
        /// Gives the label for the type cell. An encrypted alphanumeric field shows
        /// "Alpha-Encrypted", and an unmatched type yields an empty span.
        /// </summary>
        private static string GetTypeCell(Valraria.Data.UdfSetup setup, string clickAttribute)
        {
            string typeName = "";
            if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupAlphanumeric)))
            {
                if (((Valraria.Data.UdfSetupAlphanumeric)setup).Encrypted.Value)
                    typeName = "Alpha-Encrypted";
                else
                    typeName = "Alphanumeric";
            }
            else if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupNumeric)))
            {
                typeName = "Numeric";
            }
            else if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupDate)))
            {
                typeName = "Date";
            }
            else if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupTable)))
            {
                typeName = "Table";
            }
            else if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupFolder)))
            {
                typeName = "Folder";
            }
            return "<td style='width:200px;overflow:hidden;cursor:pointer;'><span style='text-decoration:underline;white-space:nowrap;'" + clickAttribute + ">" + typeName + "</span></td>";
        }        

        /// <summary>
        /// Loads the item tree with no items pre-checked.
        /// </summary>
        private void LoadUDFItemList(string udfKey)
        {
            LoadUDFItemList(udfKey, "");
        }

        /// <summary>
        /// Rebuilds UdfItemTreeView with the items of one table field. Items whose key occurs in
        /// selectedKeyList start checked, and an "add new value" entry is offered to users who have
        /// insert rights and full access.
        /// </summary>
        private void LoadUDFItemList(string udfKey, string selectedKeyList)
        {
            UDFsMultiView.SetActiveView(UDFView);

            UdfAccess udfAccess = base.CreateUdfAccess();

            Valraria.Data.User User = udfAccess.GetLoggedInUser(Session["loginString"].ToString());

            this.DeleteUdfItemButton.Enabled = User.Rights.SetupUdfDelete.Value;
            this.DeleteUdfItemButton2.Enabled = User.Rights.SetupUdfDelete.Value;

            UdfItemTreeView.RootNodeStyle.CssClass = "rootnode";
            UdfItemTreeView.NodeStyle.CssClass = "itemnode";

            Valraria.Data.UdfSetupList setupList = null;

            // Session["UdfClient"] must hold one of the five codes that LoadUDFList stores.
            // Otherwise setupList stays null and the indexing below throws.
            switch (this.Session["UdfClient"].ToString())
            {
                case "AB": setupList = udfAccess.ReadAbEntryUdfSetupList(Valraria.Data.MxSearchString.MakeKEY(udfKey), true); break;
                case "OPP": setupList = udfAccess.ReadOpportunityUdfSetupList(MxSearchString.MakeKEY(udfKey), true); break;
                case "CS": setupList = udfAccess.ReadCSCaseUdfSetupList(MxSearchString.MakeKEY(udfKey), true); break;
                case "CAM": setupList = udfAccess.ReadCampaignUdfSetupList(MxSearchString.MakeKEY(udfKey), true); break;
                case "USER": setupList = udfAccess.ReadUserUdfSetupList(MxSearchString.MakeKEY(udfKey), true); break;
            }

            // Only the first setup returned is used. udfKey must name a table field, because any
            // other setup type fails this cast.
            Valraria.Data.UdfSetupTable udfSetupTable = (Valraria.Data.UdfSetupTable)setupList[0];

            PutCurrentUdfSetupInSession(udfSetupTable);

            Valraria.Data.UdfSetupTableItemList itemList = SortUdfSetupItemList(udfSetupTable.Items);

            if (!CheckFullAccess())
            {
                // The user cannot edit the list if they don't have full rights to things.
                this.MoveUpUdfItemButton.Enabled = false;
                this.MoveDownUdfItemButton.Enabled = false;
                this.DeleteUdfItemButton.Enabled = false;
                this.MoveUpUdfItemButton2.Enabled = false;
                this.MoveDownUdfItemButton2.Enabled = false;
                this.DeleteUdfItemButton2.Enabled = false;
            }

            this.UdfItemTreeView.Nodes.Clear();
            // A single RootNode, titled from the "GEN_UDF_TABLE_ITEMS" resource, holds the sorted
            // items and is stored in session under UdfItemSessionVarID.
            ArrayList rootNodeList = new ArrayList(1);
            Session[UdfItemSessionVarID] = rootNodeList;

            RootNode firstNode = new RootNode(m_StrResMgr.GetString(-1, "GEN_UDF_TABLE_ITEMS"), "", itemList);
            rootNodeList.Add(firstNode);

            if (User.Rights.SetupUdfInsert.Value && CheckFullAccess())
            {
                // Add the "Add new value" item at the top of the list for users with insertion rights
                TreeNode newValueNode = new TreeNode();
                newValueNode.Text = "<span class=NewItemLink>&lt;&lt; " + m_StrResMgr.GetString(-1, "GEN_TXT_ADD_NEW_VALUE") + "... &gt;&gt;</span>";
                newValueNode.ShowCheckBox = false;
                // "ITEM@INSERT" marks the add entry, while real items use "ITEM@" plus their key.
                newValueNode.Value = "ITEM@INSERT";
                newValueNode.ToolTip = m_StrResMgr.GetString(-1, "GEN_TXT_ADD") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_NEW_VALUE");
                newValueNode.SelectAction = TreeNodeSelectAction.Select;

                ((RootNode)rootNodeList[0]).Node.ChildNodes.Add(newValueNode);
            }
			
			foreach (RootNode rootNode in rootNodeList)
			{
                foreach (Valraria.Data.UdfSetupTableItem setup in itemList)
				{
					TreeNode newNode = new TreeNode();
                    // The name is HTML-encoded once and used for both the text and the tooltip.
                    // Inactive items are wrapped in a grey font tag.
                    string nodeText = this.Server.HtmlEncode(setup.Name.Value);
					newNode.ShowCheckBox = true;
					newNode.Value = "ITEM@" + setup.Key;
					newNode.ToolTip = nodeText;
					newNode.SelectAction = TreeNodeSelectAction.Select;

                    newNode.Text = setup.IsInactive.Value ? String.Format("<font color='#808080'>{0}</font>", nodeText) : nodeText;

                    // Contains tests for a substring of the whole list string, so a key matches
                    // wherever its text appears in it. An empty list checks nothing.
                    if (selectedKeyList.Length > 0 && selectedKeyList.Contains(setup.Key))
                    {
                        newNode.Checked = true;
                    }
					
					rootNode.Node.ChildNodes.Add(newNode);
				}		

				rootNode.Node.Expanded = true;
				UdfItemTreeView.Nodes.Add(rootNode.Node);
			}
            
            this.WriteSubTitleBreadCrumb();
        }

        /// <summary>
        /// Maps the exact setup type to a two-letter code: AL, NU, DA, TA or FO. Node values are
        /// formed as code + "@" + key, and MakeSureButtonsAreDisabled reads them. An unmatched type
        /// yields "", giving a value of "@" plus the key.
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
        /// Adds to node every setup whose ParentFolder equals myKey, then recurses into each folder
        /// with level + 1. Each call scans the whole list, so nesting follows parent keys rather
        /// than list position, and siblings keep the sorted order from LoadUDFList.
        /// </summary>
        private void PopulateUdfTreeBranch(Valraria.Data.UserAccess ua, Valraria.Data.UdfSetupList setupList, string myKey, TreeNode node, int level, bool clickable)
        {
            foreach (Valraria.Data.UdfSetup setup in setupList)
            {
                if (0 != myKey.CompareTo(setup.ParentFolder.Value)) continue;

                // The requester's friendly name is looked up and HTML-encoded for each node, for
                // use in the requested-by cell.
                string requestedBy = this.Server.HtmlEncode(ua.GetUsersFriendlyNameByKey(setup.RequestedBy.ToString()));

                TreeNode newNode = new TreeNode();
                newNode.Value = GetFieldTypePrefix(setup) + "@" + setup.Key;
                // The encoded name is written back onto the setup object, so sending the same list
                // through again would encode already-encoded text.
                setup.Name.Value = this.Server.HtmlEncode(setup.Name.Value);
                newNode.Text = MakeUdfTableNode(ua, setup, newNode, level, clickable, requestedBy);
                newNode.ShowCheckBox = false;
                newNode.ToolTip = setup.Name.Value;                
                newNode.SelectAction = TreeNodeSelectAction.Select;

                // After a postback, the node whose value matches the stored selection has its
                // parent and its ancestor folders expanded, so the selection stays visible.
                if (this.CurrentSelectedTreeNodeValuePath.Value == newNode.Value)
                {
                    node.Expand();
                    this.ExpandParentFolders(newNode);
                }               
                node.ChildNodes.Add(newNode);

                // Only folders recurse. Their children are attached before later siblings are
                // processed.
                if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupFolder)))
                {
                    int newLevel = level + 1;
                    PopulateUdfTreeBranch(ua, setupList, setup.Key, newNode, newLevel, clickable);
                }

                // A newly inserted field has its ancestor folders expanded and its value copied to
                // the NewlyCreatedNodeValue field. The session key is then set to "", so this only
                // happens on the first rebuild after the insert.
                if (Session["NewlyInsertedUDFKey"] != null
                    && setup.Key == Session["NewlyInsertedUDFKey"].ToString())
                {
                    this.ExpandParentFolders(newNode);
                    NewlyCreatedNodeValue.Value = newNode.Value;
                    Session["NewlyInsertedUDFKey"] = "";
                }
            }
        }
        
	}
