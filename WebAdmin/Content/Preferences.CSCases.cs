    /*
     * Manages the customer service case preferences of an admin page, along with two helpers for
     * the opportunity stage tree and category form. LoadCSPreferences reads seven case lookup
     * tables, shows them as root nodes of CSFieldsTreeView, and stores those RootNode objects as
     * an ArrayList in Session[CSPreferencesSessionVarID]. The tree selection, save, duplicate
     * check and delete handlers all read that session list, so LoadCSPreferences must run before
     * them. Selecting a node puts its code and key into ViewState, where SubmitCSFieldButton_Click
     * reads them back on the next postback to insert or update an item. The Options and Monitoring
     * views fill their own forms from the database, and the monitoring user list is cached in
     * session.
     */
    using RenvaZa;
    using System.Text;
    using Valraria.Data;
    using System.Collections;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System;
    using System.Web.UI.HtmlControls;

    public partial class Content_Preferences : MaxAdminContentPage, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// Builds one row of markup for the stage tree: a null stage gives a grey header row with
        /// bold Name/From/To labels, and a real stage gives its underlined, clickable name with its
        /// From and To values. Overlapping stages are drawn in red, all others in black.
        /// </summary>
        private string GetOpportunityStageNameHTML(OpportunityStage oStage, TreeNode oStageNode)
        {
            string textcolor = (((oStage != null) && oStage.IsOverlapping) ? "red" : "black");
            string style = "display:inline;table-layout:fixed;cursor:arrow;vertical-align:text-bottom;background-color:#eee;color:" + textcolor;
            string clickAttribute = String.Empty;
            string underline = "none";
            if (oStage != null)
            {
                // The span's onclick passes the click to the element five parentElement levels
                // above it, so clicking the name acts like clicking that ancestor.
                clickAttribute = "style='cursor:pointer' onclick='parentElement.parentElement.parentElement.parentElement.parentElement.click()'";
                underline = "underline";
                style = "display:inline;table-layout:fixed;cursor:arrow;vertical-align:text-bottom;color:" + textcolor;
            }
            string output;
            // Clicking the table calls selectTreeViewTableNode with the node's ValuePath, but only
            // if that script function is defined on the page.
            output = "<table width='30%' style='" + style + "' onclick='if (selectTreeViewTableNode) selectTreeViewTableNode(this,\"" + oStageNode.ValuePath + "\");'>";
            
            output += "<tr>";
            output += string.Format("<td style='width:200px;overflow:hidden;text-decoration:{0};color:{1}'>", underline, textcolor);
            output += string.Format("<span {0}>", clickAttribute);
            // Stage values go through Server.HtmlEncode before they enter the markup; the header
            // labels are fixed literals.
            output += (oStage == null) ? StageTableHeader("Name") : Server.HtmlEncode(oStage.Name.Value);
            output += "</span>";
            output += "</td>";
            output += "<td style='width:80px;color:" + textcolor + "'>";
            output += (oStage == null) ? StageTableHeader("From") : Server.HtmlEncode(oStage.From.Value.ToString());
            output += "</td>";
            output += "<td style='width:80px;color:" + textcolor + "'>";
            output += (oStage == null) ? StageTableHeader("To") : Server.HtmlEncode(oStage.To.Value.ToString());
            output += "</td>";
            output += "</tr>";
            output += "</table>";
            return output;
        }
        /// <summary>
        /// Wraps the text in a bold span without encoding it; the only callers here pass fixed
        /// words.
        /// </summary>
        private string StageTableHeader(string text)
        {
            return string.Format("<span style='font-weight:bold;text-decoration:none !important;text-align:center !important;padding-left:18px;'>{0}</span>", text);
        }
        /// <summary>
        /// Handles Cancel on the opportunity category form by restoring the default button and
        /// focus and enabling the stage inputs again.
        /// </summary>
        protected void OppCategoryCancelButton_Click(object sender, EventArgs e)
        {
            OppCategoryPanel.DefaultButton = "OppCategorySubmitButton";
            ScrManager.SetFocus(OppCategoryValue);
            EnableStageFormElements(true);
            // The label is checked before ClearOppDupeWarningMessage hides it. If the duplicate
            // prompt was showing, Cancel acts as "No" and leaves the form open; otherwise the main
            // opportunity panel returns.
            if (!OppDupeWarningLabel.Visible)
            {
                MainOpportunityPanel.Visible = true;
                OppCategoryPanel.Visible = false;
            }
            ClearOppDupeWarningMessage();
            SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_OPP");
            ClearOppNoItemSelectedMessage(ButtonLocation.Both);
        }
        /// <summary>
        /// Puts the submit and cancel buttons back to their Save/Cancel text and images, hides the
        /// duplicate label, and turns validation back on for submit.
        /// </summary>
        private void ClearOppDupeWarningMessage()
        {
            this.OppCategorySubmitButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
            this.OppCategorySubmitButton.Visible = true;
            this.OppCategoryCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
            this.OppCategoryCancelButton.Visible = true;
            this.OppCategorySubmitButton.ImageUrl = "~/images/buttons/btnSave.gif";
            this.OppCategoryCancelButton.ImageUrl = "~/images/buttons/btnCancel.gif";
            OppDupeWarningLabel.Visible = false;
            OppCategorySubmitButton.CausesValidation = true;
        }
        /// <summary>
        /// Enables or disables the category value and both stage range inputs together.
        /// </summary>
        private void EnableStageFormElements(bool doEnable)
        {
            this.OppCategoryValue.Enabled = doEnable;
            this.StageRangeFromText.Enabled = doEnable;
            this.StageRangeToText.Enabled = doEnable;
        }
        #region Page Mode Methods: LoadLS, LoadOpportunities, LoadUdfOverview, LoadCSPreferences, LoadContacts

        /// <summary>
        /// Entry point for the customer service view. It must run before any handler below, because
        /// they cast Session[CSPreferencesSessionVarID] and depend on the RootNode list it stores
        /// there.
        /// </summary>
        private void LoadCSPreferences() {
            // Display editing panels for Customer Service preferences
            this.PreferencesMultiView.SetActiveView(CustomerServiceView);

            // Display the content panel's subtitle
            this.SectionSubTitle.Text = General.GetContentNode(this, ContentID)["title"].InnerText;
            this.SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_CS_FLD");

            this.CSFieldsTreeView.RootNodeStyle.CssClass = "rootnode";
            this.CSFieldsTreeView.NodeStyle.CssClass = "itemnode";

            // Populate treeview object named "CSFieldTreeView" in Preferences.aspx
            UdfAccess resultUdfAccess = this.CreateUdfAccess();

            // Reads one setup table per case lookup field. The order of these reads sets the order
            // of the nodes array, and indices 0 to 6 below depend on it.
            UdfSetupTable resultUdfFeeType = resultUdfAccess.ReadCSCaseBillingTypeUdfSetup();
            UdfSetupTable resultUdfSubject = resultUdfAccess.ReadCSCaseSubjectUdfSetup();
            UdfSetupTable resultUdfOrigin = resultUdfAccess.ReadCSCaseOriginUdfSetup();
            UdfSetupTable resultUdfQueue = resultUdfAccess.ReadCSCaseQueueUdfSetup();
            UdfSetupTable resultUdfReason = resultUdfAccess.ReadCSCaseReasonUdfSetup();
            UdfSetupTable resultUdfStatus = resultUdfAccess.ReadCSCaseStatusUdfSetup();
            UdfSetupTable resultUdfCaseType = resultUdfAccess.ReadCSCaseTypeUdfSetup();

            // The array order decides the order of the roots in the tree and the index each one's
            // label is assigned from.
            RootNode[] nodes =
            {
                new RootNode(resultUdfFeeType),
                new RootNode(resultUdfSubject), 
                new RootNode(resultUdfOrigin),
                new RootNode(resultUdfQueue), 
                new RootNode(resultUdfReason), 
                new RootNode(resultUdfStatus),
                new RootNode(resultUdfCaseType), 
            };

            // A blank CSCase is created only so SetFieldLabels can supply the field labels that
            // become the root node texts, for example nodes[5] showing the Status label.
            Valraria.Data.CSCase oAnyCase = new Valraria.Data.CSCase();
            oAnyCase.SetFieldLabels();
            nodes[0].Node.Text = oAnyCase.FeeType.FieldLabel;
            nodes[1].Node.Text = oAnyCase.Subject.FieldLabel;
            nodes[2].Node.Text = oAnyCase.Origin.FieldLabel;
            nodes[3].Node.Text = oAnyCase.Queue.FieldLabel;
            nodes[4].Node.Text = oAnyCase.Reason.FieldLabel;
            nodes[5].Node.Text = oAnyCase.Status.FieldLabel;
            nodes[6].Node.Text = oAnyCase.Type.FieldLabel;
            
            // The ArrayList holds the same RootNode objects as the array. Changes made later to a
            // node's Node or MemberList are therefore seen through the session copy too.
            System.Collections.ArrayList oArrayList = new System.Collections.ArrayList();
            oArrayList.AddRange(nodes);

            foreach (RootNode treeRootNode in nodes)
            {
                PopulateCSFieldsTreeBranch(treeRootNode);
                // Roots start collapsed, so only the seven field labels show at first.
                treeRootNode.Node.Expanded = false;
                this.CSFieldsTreeView.Nodes.Add(treeRootNode.Node);
            }

            // Save this ArrayList in a session variable to be used when user selects
            // a node and this event triggers
            Session[CSPreferencesSessionVarID] = oArrayList; 
            

            // The status table's key is saved so later handlers can tell the status branch apart
            // by comparing a node code with this value.
            Session[CSPreferencesStatusNodeCode] = resultUdfStatus.Key;
            // Cancel skips validation, so the form can be left while the value box is empty.
            this.CancelCSFieldButton.CausesValidation = false;
        }
        
        /// <summary>
        /// Rebuilds a root's children from its MemberList, leaving them untouched when MemberList
        /// is null. The first child is the add-new link, whose Value is the root's value with no
        /// comma, so selecting it gives an empty key and add mode. One child follows for each item
        /// with a non-empty name, in the order SortUdfSetupTableItemList returns.
        /// </summary>
        private void PopulateCSFieldsTreeBranch(RootNode node)
        {
            // Hides the top "no item selected" message each time a branch is rebuilt.
            DeleteCSNoItemSelected.Visible = false;
            if (node.MemberList != null)
            {
                UdfSetupTableItemList oItemList = SortUdfSetupTableItemList((UdfSetupTableItemList)node.MemberList);
                node.Node.ChildNodes.Clear();

                TreeNode TreeNewNode = new TreeNode(ADD_NEW_VALUE_LINK, node.Node.Value);
                node.Node.ChildNodes.Add(TreeNewNode);

                foreach (UdfSetupTableItem item in oItemList)
                {
                    if (item.Name.Value != string.Empty)
                    {
                        TreeNode treeNode = new TreeNode();
                        // The name is HTML-encoded for both the text and the tooltip. It is
                        // wrapped in <u> so it looks like a link.
                        treeNode.Text = "<u>" + Server.HtmlEncode(item.Name.Value) + "</u>";
                        // System items get no checkbox, so they never appear in CheckedNodes and
                        // cannot be chosen for deletion.
                        treeNode.ShowCheckBox = !item.IsSystemField.Value;
                        // The child value is "code,key". For example, root value "STAT" and item
                        // key "12" give "STAT,12", which CSFieldsTreeView_SelectedNodeChanged
                        // splits back into code and key.
                        treeNode.Value = node.Node.Value + ',' + item.Key;
                        treeNode.ToolTip = Server.HtmlEncode(item.Name.Value);
                        treeNode.SelectAction = TreeNodeSelectAction.Select;
                        node.Node.ChildNodes.Add(treeNode);
                    }
                }
            }
        }
        #endregion

        
        #region UI Actions
        /// <summary>
        /// Switches between the three customer service subviews. Options and Monitoring refill
        /// their content on every switch, and unknown menu values do nothing.
        /// </summary>
        protected void CSSelectMenu_MenuItemClick(object sender, MenuEventArgs e)
        {
            switch (e.Item.Value)
            {
                case "Fields":
                    this.CSMultiView.SetActiveView(FieldsView);
                    this.SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_CS_FLD");
                    DeleteCSNoItemSelected.Visible = false;
                    break;
                case "Options":
                    PopulateCSOptionsForm();
                    this.CSMultiView.SetActiveView(OptionsView);
                    break;
                case "Monitoring":
                    PopulateMonitoringTreeView();
                    this.CSMultiView.SetActiveView(MonitoringView);
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region Customer Service UI Actions
        /// <summary>
        /// Opens the add/edit form for the clicked node. It throws SessionExpiredException when the
        /// session list is gone, because FindCSPreference cannot work without it.
        /// </summary>
        public void CSFieldsTreeView_SelectedNodeChanged(object sender, EventArgs e)
        {
            if (Session[CSPreferencesSessionVarID] == null)
            {
                throw new SessionExpiredException();
            }

            // Splits the node value on commas. "STAT,12" gives code "STAT" and key "12", while the
            // add-new node's plain "STAT" leaves the key empty.
            string nodeValue = CSFieldsTreeView.SelectedNode.Value;
            string[] treeNodeValues = nodeValue.Split(',');
            string nodeCode = treeNodeValues[0];

            string nodeKey = string.Empty;

            if (treeNodeValues.Length > 1)
            {
                nodeKey = treeNodeValues[1];
            }

            // Code and key are kept in ViewState so SubmitCSFieldButton_Click can find the same
            // item on the next postback.
            ViewState["CurrentCode"] = nodeCode;
            ViewState["CurrentKey"] = nodeKey;

            CSFieldFormPanel.DefaultButton = "SubmitCSFieldButton";
            DeleteCSNoItemSelected.Visible = false;

            // If the status key is missing from session, the `as string` cast gives null, the
            // comparison is false, and the status row stays hidden.
            bool isCSStatusNodeSelected = (nodeCode == Session[CSPreferencesStatusNodeCode] as string);
            TableRowStatus.Visible = isCSStatusNodeSelected;

            this.BindCreatorAndRequestor(CSFieldCreator, CSFieldRequestedBy);
            // The creator list is bound and shown but disabled, so the user cannot change it from
            // this form.
            CSFieldCreator.Enabled = false;


            RootNode resultRootNode;
            UdfSetupTableItem resultTableItem;
            // In add mode, or when the key is not found, resultTableItem comes back null and only
            // the root is set.
            this.FindCSPreference(nodeCode, nodeKey, out resultRootNode, out resultTableItem);

            // Defaults are set first: the first two checkboxes on, the third off. A new status
            // item keeps these defaults, and an existing one has them overwritten below.
            SetDefaultStatusAvailabilityCheckboxes();

            if (isCSStatusNodeSelected)
            {
                CSCaseAccess resultCaseAccess = this.CreateCSCaseAccess();

                if (resultTableItem != null)
                {
                    // Checkbox indices 0, 1 and 2 pair with the assign, escalate and resolve
                    // status option lists.
                    DisplayStatusAvailability(resultTableItem, resultCaseAccess.ReadStatusOptionListForAssign(), 0);
                    DisplayStatusAvailability(resultTableItem, resultCaseAccess.ReadStatusOptionListForEscalate(), 1);
                    DisplayStatusAvailability(resultTableItem, resultCaseAccess.ReadStatusOptionListForResolve(), 2);
                }
            }

            // The header joins CreateFormHeaderText's result, the "for" text and the root node's
            // field label.
            CSFieldFormLabel.Text = CreateFormHeaderText(nodeKey, resultRootNode) + " " + m_StrResMgr.GetString(-1, "GEN_TXT_FOR") + " " + resultRootNode.Node.Text;

            if (nodeKey == string.Empty)
            {
                SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_CS_ADD_FLD");
            }
            else
            {
                SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_CS_MODIFY_FLD");
            }

            CSFieldValue.Text = string.Empty;
            // A fresh item's Name limit serves as MaxLength in add mode; an existing item replaces
            // it with its own limit below.
            CSFieldValue.MaxLength = new UdfSetupTableItem().Name.MaximumCharacters;

            if (resultTableItem != null)
            {
                CSFieldValue.Text = resultTableItem.Name.Value;
                CSFieldValue.MaxLength = resultTableItem.Name.MaximumCharacters;
                SelectDropDownItem(resultTableItem.Creator.Value, this.CSFieldCreator);
                SelectDropDownItem(resultTableItem.RequestedBy.Value, this.CSFieldRequestedBy);
            }

            // The selection is cleared so that clicking the same node again raises
            // SelectedNodeChanged. The menu stays disabled until the form is saved or cancelled.
            MainCSFieldsPanel.Visible = false;
            CSFieldFormPanel.Visible = true;
            CSFieldsTreeView.SelectedNode.Selected = false;
            CSSelectMenu.Enabled = false;
        }

        /// <summary>
        /// Applies the default availability for a status item: the first two options checked and
        /// the third unchecked.
        /// </summary>
        private void SetDefaultStatusAvailabilityCheckboxes()
        {
            CSFieldStatusAvailability.Items[0].Selected = true;
            CSFieldStatusAvailability.Items[1].Selected = true;
            CSFieldStatusAvailability.Items[2].Selected = false;
        }

        /// <summary>
        /// Clears checkbox i, then checks it if any option's FieldValue matches the item's key as
        /// converted by UdfSetupTableItemKeyToInt. For example, a key that converts to 7 matches an
        /// option whose FieldValue is "7". An empty option list leaves the box unchecked.
        /// </summary>
        private void DisplayStatusAvailability(UdfSetupTableItem oResultTableItem, OptionList StatiiFor, int i)
        {
            OptionAccess resultOptionAccess = this.CreateOptionAccess();
            // Initially set the statis (there should atleast be One) to false
            this.CSFieldStatusAvailability.Items[i].Selected = false;

            // Read the status-options that match the passed-in statusKey and, if
            // found, check the appropriate options in the CSFieldStatusAvailability
            // list.
            foreach (Option oValue in StatiiFor)
            {
                if (oValue.FieldValue == resultOptionAccess.UdfSetupTableItemKeyToInt(oResultTableItem.Key).ToString())
                {
                    this.CSFieldStatusAvailability.Items[i].Selected = true;
                }
            }
        }

        /// <summary>
        /// Searches the session list in order for the first root whose Node.Value equals NodeCode.
        /// When NodeKey is not empty, it then looks in that root's MemberList for the first item
        /// with an equal Key. If no root matches, both outputs stay null, and if the session entry
        /// is missing, the foreach throws a NullReferenceException.
        /// </summary>
        private void FindCSPreference(string NodeCode, string NodeKey,
            out RootNode oResultRootNode, out UdfSetupTableItem oResultTableItem)
        {

            ArrayList oArrayList = (ArrayList)Session[CSPreferencesSessionVarID];
            oResultRootNode = null;
            oResultTableItem = null;

            foreach (RootNode oNode in oArrayList)
            {
                if (oNode.Node.Value == NodeCode)
                {
                    oResultRootNode = oNode;

                    if (NodeKey != string.Empty)
                    {
                        UdfSetupTableItemList oUdfList = (UdfSetupTableItemList)oNode.MemberList;

                        foreach (UdfSetupTableItem oItem in oUdfList)
                        {
                            if (oItem.Key == NodeKey)
                            {
                                oResultTableItem = oItem;
                                break;
                            }
                        }
                    }

                    // The search stops at the first matching root even when no item under it
                    // matched the key.
                    break;
                }
            }
        }

        /// <summary>
        /// Binds the list without preselecting any item.
        /// </summary>
        private static void BindDropDown(DropDownList oDropdownList, OptionList oOptionList)
        {
            BindDropDown(oDropdownList, oOptionList, null);
        }

        /// <summary>
        /// Clears and rebinds the list with DisplayValue as the shown text and FieldValue as the
        /// item value, then selects sPreselectedValue when one is given.
        /// </summary>
        private static void BindDropDown(DropDownList oDropdownList, OptionList oOptionList, string sPreselectedValue)
        {
            oDropdownList.Items.Clear();
            oDropdownList.DataSource = oOptionList;
            oDropdownList.DataTextField = "DisplayValue";
            oDropdownList.DataValueField = "FieldValue";
            oDropdownList.DataBind();
            if (sPreselectedValue != null)
            {
                SelectDropDownItem(sPreselectedValue, oDropdownList);
            }
        }

        /// <summary>
        /// Returns the list cached under the session name if there is one; otherwise it reads the
        /// list with ReadSearchList and caches it. The first call in a session therefore fixes what
        /// later calls get.
        /// </summary>
        private OptionList GrabCachedList(string sSessionVariableName, MxField mxField, bool bUseSearchList)
        {
            OptionAccess oUDFAccess = this.CreateOptionAccess();
            OptionList oResultList = null;

            if (Session[sSessionVariableName] != null)
            {
                oResultList = (OptionList)Session[sSessionVariableName];

            }
            else
            {
                oResultList = oUDFAccess.ReadSearchList(mxField);
                Session[sSessionVariableName] = oResultList;
            }
            return oResultList;
        }

        private OptionList GrabCachedList(string sSessionVariableName, MxField mxField)
        {
            return GrabCachedList(sSessionVariableName, mxField, false);
        }

        /// <summary>
        /// Keeps checked node values in ViewState as one '|'-joined string. For example, "STAT,12"
        /// and "STAT,15" are stored as "STAT,12|STAT,15" and read back as two entries. A missing or
        /// empty string reads as an empty list.
        /// </summary>
        private ArrayList CheckedNodes
        {
            get
            {
                string CheckedNodes = ViewState["!_CheckedNodes"] as string;
                if (CheckedNodes == null || CheckedNodes == string.Empty)
                {
                    return new ArrayList();
                }

                ArrayList Vals = new ArrayList();

                foreach (string Code in CheckedNodes.Split('|'))
                {
                    Vals.Add(Code);
                }

                return Vals;
            }
            set
            {
                // An empty list is stored as an empty string, which the getter turns back into an
                // empty list.
                string Codes = string.Empty;

                foreach (string Code in value)
                {
                    if (Codes.Length > 0)
                    {
                        Codes += '|' + Code;
                    }
                    else
                    {
                        Codes = Code;
                    }
                }

                ViewState["!_CheckedNodes"] = Codes;
            }
        }

        /// <summary>
        /// Hides the "no item selected" message above the tree, below it, or both, depending on
        /// location.
        /// </summary>
        private void ClearCSNoItemSelectedMessage(ButtonLocation location)
        {
            if (location == ButtonLocation.Both || location == ButtonLocation.Top)
            {
                DeleteCSNoItemSelected.Visible = false;
            }
            if (location == ButtonLocation.Both || location == ButtonLocation.Bottom)
            {
                DeleteCSNoItemSelected2.Visible = false;
            }
        }
        #endregion
        #region OnClick Actions

        /// <summary>
        /// The upper and lower delete buttons share one routine, and the flag tells it which side
        /// to put the confirmation on.
        /// </summary>
        protected void DeleteCSFieldButton_OnClick(object sender, EventArgs e)
        {
            ConfirmDeleteCSFieldOperation(true);
        }

        protected void DeleteCSFieldButton2_OnClick(object sender, EventArgs e)
        {
            ConfirmDeleteCSFieldOperation(false);
        }

        /// <summary>
        /// On Yes, DeleteTreeItems works on the session list and tree and is given
        /// PopulateCSFieldsTreeBranch to rebuild branches. The confirmation views are then reset.
        /// </summary>
        protected void DeleteCSFieldYesButton_OnClick(object sender, EventArgs e)
        {
            ArrayList resultList = (ArrayList)Session[CSPreferencesSessionVarID];
            DeleteTreeItems(resultList, CSFieldsTreeView,
                new PopulateTreeBranchMethod(this.PopulateCSFieldsTreeBranch));
            FinishDeleteCSFieldOperation();
        }

        /// <summary>
        /// On No, the page returns to normal without deleting anything.
        /// </summary>
        protected void DeleteCSFieldNoButton_OnClick(object sender, EventArgs e)
        {
            FinishDeleteCSFieldOperation();
        }

        /// <summary>
        /// First shows the "no item selected" message next to the clicked button. If any node is
        /// checked, it hides that message, saves the checked values, and switches that side to its
        /// confirmation view. The other delete button, the menu and the tree are then disabled so
        /// the selection cannot change before Yes or No.
        /// </summary>
        private void ConfirmDeleteCSFieldOperation(bool UpperButtonClicked)
        {
            ClearCSNoItemSelectedMessage(ButtonLocation.Both);

            if (UpperButtonClicked)
                DeleteCSNoItemSelected.Visible = true;
            else
                DeleteCSNoItemSelected2.Visible = true;
            if (CSFieldsTreeView.CheckedNodes.Count > 0)
            {
                ClearCSNoItemSelectedMessage(ButtonLocation.Both);

                StoreCheckedNodes(CSFieldsTreeView);

                if (UpperButtonClicked)
                {
                    this.DeleteCSFieldMultiView.SetActiveView(DeleteCSFieldConfirmView);
                    this.DeleteCSFieldButton2.Enabled = false;
                }
                else
                {
                    this.DeleteCSFieldMultiView2.SetActiveView(DeleteCSFieldConfirmView2);
                    this.DeleteCSFieldButton.Enabled = false;
                }

                this.CSSelectMenu.Enabled = false;
                this.CSFieldsTreeView.Enabled = false;
                DeleteCSNoItemSelected.Visible = false;
                DeleteCSNoItemSelected2.Visible = false;
            }
        }

        /// <summary>
        /// Writes to CheckedNodes only when something is checked; otherwise the previously stored
        /// list stays as it was.
        /// </summary>
        private void StoreCheckedNodes(TreeView treeView)
        {
            ArrayList arrChecked = new ArrayList();
            arrChecked.Clear();
            if (treeView.CheckedNodes.Count > 0)
            {
                foreach (TreeNode node in treeView.CheckedNodes)
                {
                    arrChecked.Add(node.Value);
                }
                this.CheckedNodes = arrChecked;
            }
        }

        /// <summary>
        /// Puts both delete areas back to their normal views and enables the tree, menu and both
        /// delete buttons again.
        /// </summary>
        private void FinishDeleteCSFieldOperation()
        {
            this.DeleteCSFieldMultiView.SetActiveView(DeleteCSFieldView);
            this.DeleteCSFieldMultiView2.SetActiveView(DeleteCSFieldView2);
            this.CSFieldsTreeView.Enabled = true;
            this.CSSelectMenu.Enabled = true;
            this.DeleteCSFieldButton.Enabled = true;
            this.DeleteCSFieldButton2.Enabled = true;
        }

        /// <summary>
        /// Saves the form: an empty CurrentKey means insert and a non-empty key means update.
        /// Without a ViewState key, meaning no node was selected, the method returns and does
        /// nothing.
        /// </summary>
        protected void SubmitCSFieldButton_Click(object sender, EventArgs e)
        {
            string NodeKey = this.ViewState["CurrentKey"] as string;
            if (NodeKey == null)
            {
                return;
            }

            string NodeCode = this.ViewState["CurrentCode"] as string;

            // Get RootNode and/or the UdfSetupTableItem this key belongs to
            RootNode resultRootNode;
            UdfSetupTableItem resultTableItem;
            this.FindCSPreference(NodeCode, NodeKey, out resultRootNode, out resultTableItem);


            // Perform basic check in edit fields
            if (CSFieldValue.Text == string.Empty)
            {
                // An empty value raises an exception with the text from MSG_PREF_EMPTY_VAL instead
                // of showing an inline message.
                throw new Exception(m_StrResMgr.GetString(-1, "MSG_PREF_EMPTY_VAL"));
            }

            // Create a new item
            if (NodeKey == string.Empty)
            {
                // Check if new item will conflict with existing values
                if (!CSDupeWarningLabel.Visible && CheckCSDupe(NodeCode, CSFieldValue.Text))
                {
                    ShowCSDupeWarningMessage();
                    return;
                }

                // Grab values from ListBox and store in a new Mx Object
                resultTableItem = new UdfSetupTableItem();
                resultTableItem.Name.Value = CSFieldValue.Text;
                resultTableItem.RequestedBy.Value = CSFieldRequestedBy.SelectedValue;

                this.CreateUdfAccess().UdfSetupTableItemInsert(NodeCode, ref resultTableItem);

                // Clear Sort Order Member List, so it will reflect the changes in the
                // PopulateCSFieldsTreeBranch() method.
                resultRootNode.MemberList.Clear();
            }
            else
            // Modify existing item
            {
                // Grab values from ListBox and store in an existing Mx Object
                resultTableItem.Name.Value = CSFieldValue.Text;
                // An update changes the same item object that is held in the session list, so the
                // cached copy matches before the list is read again.
                resultTableItem.RequestedBy.Value = CSFieldRequestedBy.SelectedValue;

                this.CreateUdfAccess().UdfSetupTableItemUpdate(NodeCode, ref resultTableItem);
            }

            // Status availability is saved for inserts and updates alike, whenever the edited
            // field is the status branch.
            if (NodeCode == Session[CSPreferencesStatusNodeCode] as string)
            {
                this.CreateCSCaseAccess().SaveStatusAvbailability(resultTableItem,
                    this.CSFieldStatusAvailability.Items[0].Selected,
                    this.CSFieldStatusAvailability.Items[1].Selected,
                    this.CSFieldStatusAvailability.Items[2].Selected);
            }

            // Refetch the list of UdfSetupTableItems of this field from the database
            UdfSetupList resultList = this.CreateUdfAccess().ReadCSCaseUdfSetupList("KEY(\"" + NodeCode + "\")", true);
            // When a row comes back, the tree root with the same value has its children cleared
            // and rebuilt from the fresh items. Because the session RootNode is also updated,
            // later lookups see the new list. An empty result leaves the tree as it is.
            if (resultList.Count > 0)
            {
                UdfSetupTable resultUdfSetupTable = (UdfSetupTable)resultList[0];

                foreach (TreeNode treeNode in this.CSFieldsTreeView.Nodes)
                {
                    if (treeNode.Value == resultRootNode.Node.Value)
                    {
                        treeNode.ChildNodes.Clear();
                        // Ties the session RootNode to the node object now in the tree, so the
                        // rebuild changes the displayed branch.
                        resultRootNode.Node = treeNode;
                        resultRootNode.MemberList = resultUdfSetupTable.Items;
                        PopulateCSFieldsTreeBranch(resultRootNode);
                        break;
                    }
                }
            }

            // Returns to the tree, restores the Save/Cancel buttons and hides every warning.
            MainCSFieldsPanel.Visible = true;
            CSFieldFormPanel.Visible = false;
            CSSelectMenu.Enabled = true;
            ClearCSDupeWarning();
            ClearCSNoItemSelectedMessage(ButtonLocation.Both);
        }

        /// <summary>
        /// When the duplicate prompt is showing, Cancel acts as "No": the form stays open and only
        /// the warning is cleared. Otherwise the page returns to the tree.
        /// </summary>
        protected void CancelCSFieldButton_Click(object sender, EventArgs e)
        {
            if (!CSDupeWarningLabel.Visible)
            {
                MainCSFieldsPanel.Visible = true;
                CSFieldFormPanel.Visible = false;
                CSSelectMenu.Enabled = true;
            }
            ClearCSDupeWarning();
            ClearCSNoItemSelectedMessage(ButtonLocation.Both);
        }

        /// <summary>
        /// Turns Submit/Cancel into Yes/No. Submit stops validating and Cancel becomes the default
        /// button, so pressing Enter answers No.
        /// </summary>
        private void ShowCSDupeWarningMessage()
        {
            CSDupeWarningLabel.Text = PrepareCSDupeWarningMessage(CSFieldValue.Text);
            CSDupeWarningLabel.Visible = true;
            SubmitCSFieldButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_YES");
            SubmitCSFieldButton.ImageUrl = "~/images/buttons/btnok.gif";
            SubmitCSFieldButton.CausesValidation = false;
            CancelCSFieldButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");
            CancelCSFieldButton.ImageUrl = "~/images/buttons/btnNo.gif";
            CSFieldFormPanel.DefaultButton = "CancelCSFieldButton";
            ScrManager.SetFocus(CSFieldValue);
        }

        /// <summary>
        /// Looks through the items of every root in the session list, across all fields and not
        /// only the current one. It returns true at the first item whose Name equals the text
        /// exactly (case-sensitive) and whose Key differs from CurrentKey.
        /// </summary>
        private bool CheckCSDupe(string CurrentKey, string TextToCheck)
        {
            ArrayList oArrayList = (ArrayList)Session[CSPreferencesSessionVarID];

            foreach (RootNode oNode in oArrayList)
            {
                foreach (UdfSetupTableItem oItem in oNode.MemberList)
                {
                    if (oItem.Key != CurrentKey)
                    {
                        if (oItem.Name.Value == TextToCheck)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Undoes ShowCSDupeWarningMessage and moves focus to the submit button.
        /// </summary>
        private void ClearCSDupeWarning()
        {
            CSDupeWarningLabel.Text = "";
            CSDupeWarningLabel.Visible = false;
            SubmitCSFieldButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
            CancelCSFieldButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
            SubmitCSFieldButton.ImageUrl = "~/images/buttons/btnSave.gif";
            SubmitCSFieldButton.CausesValidation = true;
            CancelCSFieldButton.ImageUrl = "~/images/buttons/btnCancel.gif";
            ScrManager.SetFocus(SubmitCSFieldButton);
        }

        private string PrepareCSDupeWarningMessage(string name)
        {
            // The resource text holds an encoded "&lt;br/&gt;", which becomes a real line break.
            // The user's name is HTML-encoded before it fills the {0} placeholder.
            return string.Format(m_StrResMgr.GetString(-1, "MSG_PREF_NAME_CREATE_DUPLICATE").Replace("&lt;br/&gt;", "<br />"), Server.HtmlEncode(name));
        }
        #endregion

        #region
        /* Customer Service Options Functions */
        private void PopulateCSOptionsForm()
        {
            this.SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_CS_OPTIONS");

            string selectedText = "";
            
            // Read the case Response Time Default State
            OptionList oResultList = new OptionList();
            oResultList.Add(new Option(0, m_StrResMgr.GetString(-1, "GEN_PREF_WEEKS"), "W"));
            oResultList.Add(new Option(0, m_StrResMgr.GetString(-1, "GEN_PREF_DAYS"), "D"));
            oResultList.Add(new Option(0, m_StrResMgr.GetString(-1, "GEN_PREF_HOURS"), "H"));
            oResultList.Add(new Option(0, m_StrResMgr.GetString(-1, "GEN_PREF_MINS"), "I"));

            CSCaseAccess caseAccess = this.CreateCSCaseAccess();

            // Returns the stored number and, by ref, the unit value used to preselect the unit
            // dropdown.
            int responseTime = caseAccess.GetCSCaseDefaultResponseTime(ref selectedText);
            this.CaseResponseTimeText.Text = responseTime.ToString();
            BindDropDown(this.CaseResponseTimeDropDownList, oResultList, selectedText);

            // Populate Case Status dropdown
            OptionList oCaseStatusList = this.CreateOptionAccess().ReadList(new Valraria.Data.CSCase().Status);
            // The default status number is turned into a string so it can match a FieldValue in
            // the status dropdown.
            BindDropDown(this.CaseStatusDropDownList, oCaseStatusList, 
                caseAccess.GetCSCaseDefaultStatus().ToString());

            // Read the case action options
            this.CaseActionsOptionsList.Items[0].Selected = !caseAccess.GetCSCaseStatusModifiable();
            this.CaseActionsOptionsList.Items[1].Selected = !caseAccess.GetCSCaseAssignedToModifiable();
        }

        /// <summary>
        /// Puts the options form into edit mode.
        /// </summary>
        protected void EditCSOptionsButton_Click(object sender, EventArgs e)
        {
            EnableCSOptionsFormElements(true);
        }

        /// <summary>
        /// Saves the options. A response time that is not a number, or is outside 0 to 400, makes
        /// the method return silently: nothing is saved and the form stays in edit mode. For
        /// example, "401" is rejected and "400" is saved.
        /// </summary>
        protected void SubmitCSOptionsButton_Click(object sender, EventArgs e)
        {
            // Submit the options back to the database
            CSCaseAccess caseAccess = this.CreateCSCaseAccess();

            int defaultResponseTime = 0;
            try
            {
                defaultResponseTime = int.Parse(this.CaseResponseTimeText.Text);
                if (defaultResponseTime < 0 || defaultResponseTime > 400)
                {
                    return;
                }
            }
            catch (System.Exception)
            {
                return;
            }
            
            caseAccess.SetCSCaseDefaultResponseTime(defaultResponseTime, this.CaseResponseTimeDropDownList.SelectedValue);
            // These apply the same inversion to the checkbox states as when the form is filled.
            caseAccess.SetCSCaseStatusModifiable(!this.CaseActionsOptionsList.Items[0].Selected);
            caseAccess.SetCSCaseAssignedModifiable(!this.CaseActionsOptionsList.Items[1].Selected);
            // The status dropdown's value is parsed back into the integer form that
            // GetCSCaseDefaultStatus returned.
            caseAccess.SetCSCaseDefaultStatus(int.Parse(this.CaseStatusDropDownList.SelectedValue));

            // Returns the form to read-only mode once all four settings are saved.
            EnableCSOptionsFormElements(false);
            ClearCSNoItemSelectedMessage(ButtonLocation.Both);
        }

        /// <summary>
        /// Reloads the saved settings from the database, discarding any unsaved edits, and returns
        /// to read-only mode.
        /// </summary>
        protected void CancelCSOptionsButton_Click(object sender, EventArgs e)
        {
            PopulateCSOptionsForm();
            EnableCSOptionsFormElements(false);
            ClearCSNoItemSelectedMessage(ButtonLocation.Both);
        }

        /// <summary>
        /// true gives edit mode, with Submit/Cancel shown, Edit hidden, inputs enabled and the menu
        /// disabled. false reverses every one of these.
        /// </summary>
        private void EnableCSOptionsFormElements(bool bMode)
        {
            if (bMode)
            {
                SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_CS_MODIFY_OPTIONS");
            }
            else
            {
                SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_CS_OPTIONS");
            }

            this.SubmitCSOptionsButton.Visible = bMode;
            this.CancelCSOptionsButton.Visible = bMode;
            this.EditCSOptionsButton.Visible = (!bMode);
            this.CaseResponseTimeText.Enabled = bMode;
            this.CaseResponseTimeDropDownList.Enabled = bMode;
            this.CaseStatusDropDownList.Enabled = bMode;
            this.CaseActionsOptionsList.Enabled = bMode;
            this.CSSelectMenu.Enabled = !bMode; ;
        }
        #endregion

        #region Monitoring functions

        private void PopulateMonitoringTreeView()
        {
            // Reset session variable to signal that selected users should be re-read
            this.SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_CS_MONITOR");
            // Removing the cached list makes GetMonitoringSelectedUsers read the users from the
            // database again.
            Session.Remove(MonitoringSelectedUsersSessionID);
            DisplayMonitoringSelectedUsers();
        }

        /// <summary>
        /// Binds the monitoring users sorted by display name, with each user's Key as the item
        /// value.
        /// </summary>
        private void DisplayMonitoringSelectedUsers()
        {
            // Populate the users in the monitoring section
            UserList oResultUserList = GetMonitoringSelectedUsers();
            oResultUserList = SortUsersByDisplayName(oResultUserList);

            MonitoringListBox.DataSource = oResultUserList;
            MonitoringListBox.DataValueField = "Key";
            MonitoringListBox.DataTextField = "DisplayName";
            MonitoringListBox.DataBind();
        }

        /// <summary>
        /// Reads the case monitoring users once and keeps them in session; later calls return the
        /// cached list until PopulateMonitoringTreeView removes it.
        /// </summary>
        private UserList GetMonitoringSelectedUsers()
        {
            UserList resultUserList;

            if (Session[MonitoringSelectedUsersSessionID] == null)
            {
                UserAccess oCMUserAccess = this.CreateUserAccess();
                resultUserList = oCMUserAccess.ReadCaseMonitoringUserList();

                Session[MonitoringSelectedUsersSessionID] = resultUserList;
            }
            else
            {
                resultUserList = (UserList)Session[MonitoringSelectedUsersSessionID];
            }
            return resultUserList;
        }
        #endregion
    }
