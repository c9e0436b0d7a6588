/*
 * Builds and runs the preferences admin page. Page_Load picks a section loader from ContentID on
 * first load only, and the address book and opportunity loaders fill tree views from data access
 * calls. Tree node values take the form "code,key", or just "code" on the add-new link, and
 * handlers split them to tell adding from modifying and to find the item again in a RootNode list
 * kept in Session. The address book form keeps the chosen code and key in ViewState so its submit
 * handler can insert or update and then rebuild the tree. Deleting takes two clicks: the checked
 * nodes are stored first and removed when the user confirms.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI;
using System.Web;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Data;
using System.Text;
using System.Drawing.Imaging;
using System.Resources;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Web.Hosting;
using System.Security.Principal;
using Valraria;
using RenvaZa;
using Valraria.Data;

public partial class Content_Preferences : MaxAdminContentPage {
    /// <summary>
    /// Runs on every request, but the section loaders run only on the first load, so the trees and
    /// lists built then must survive postbacks through the controls' own state. The string resource
    /// manager is read from Session each time because every later step uses it.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e) {
        //initialize the strings resource object
        m_StrResMgr = (RenvaZa.StrResourceMgr) Session["StringResourceManager"];

        //make sure the selected node is what the user currently has selected (for cancel operations)
        this.ClientScript.RegisterClientScriptBlock(GetType(), "registerCurrentSelectedTreeNodeValuePath",
            "var CurrentSelectedTreeNodeValuePath=\"" + CurrentSelectedTreeNodeValuePath.ClientID + "\";", true);

        //initialize the CurrentKeyFieldList
        CurrentKeyFieldList = new HiddenField();

        //initialize the GUI stuff only on the first load of the page;
        //on a postback the current GUI stuff has been initialized already and needs to be preserved
        if(!IsPostBack) {
            //make sure we have the interface strings
            SetInterfaceStrings();

            //initialize the GUI stuff based on the ContentID
            switch(ContentID.ToUpper()) {
                // Each case code matches the upper-cased ContentID, so "ab" and "AB" both load the
                // address book categories; any unknown code, "PREF" included, falls to the
                // navigation table.
                case "AB":
                    LoadABCategories();
                    break;
                case "OPPS":
                    LoadOpportunityPreferences();
                    break;
                case "CASES":
                    LoadCSPreferences();
                    break;
                case "KEYFIELDS":
                    LoadKeyFields();
                    break;
                case "SYSTEMFIELDS":
                    LoadSystemFields();
                    break;
                case "LOCRES":
                    LoadLocationsAndResources();
                    break;
                case "EMAIL":
                    LoadEmailServerSettings();
                    break;
                case "USERGROUPOPTIONS":
                    LoadUserAndSecurityGroupOptions();
                    break;
                default:
                    // The title lookup below still runs after this default branch. It uses
                    // "GEN_PREF_TITLE" for "PREF" and "GEN_PREF_" plus the upper-cased code
                    // otherwise, so ContentID "opps" looks up "GEN_PREF_OPPS".
                    LoadPreferencesNavigation();
                    break;
            }
        }
        
        //set the title for the section
        if(ContentID.ToUpper() == "PREF")
            ((LeftPanelMenu)Master).SetTitle(m_StrResMgr.GetString(-1, "GEN_PREF_TITLE"));
        else
            ((LeftPanelMenu)Master).SetTitle(m_StrResMgr.GetString(-1, "GEN_PREF_" + ContentID.ToUpper()));
    }

    /// <summary>
    /// Event:  OnPreRender
    /// </summary>
    protected override void OnPreRender(System.EventArgs e) {
        // The section image is set only when the master page supplies a non-empty URL, so the
        // image control keeps its markup default otherwise. It is resolved here, before
        // base.OnPreRender, so that handlers that ran during the postback can still change the
        // master's value first.
        if(((LeftPanelMenu)Master).ContentImageUrl!=System.String.Empty && ((LeftPanelMenu)Master).ContentImageUrl!=null) {
            this.SectionImage.ImageUrl=ResolveUrl(((LeftPanelMenu)Master).ContentImageUrl);
        }

        base.OnPreRender(e);
    }

    /// <summary>
    /// Builds one table row per child of the "subsections" element under the PREF content node.
    /// Each row holds an image link and a text link that share the same content URL. Every child
    /// must have an "id" attribute, and the title comes from the resource key "GEN_SHORTCUT_" plus
    /// the upper-cased id.
    /// </summary>
    private void LoadPreferencesNavigation() {
        //determine navigation
        XmlNode node=General.GetContentNode(Page, "PREF");
        XmlNodeList subsectNodes=node["subsections"].ChildNodes;

        foreach(XmlNode subsectNode in subsectNodes) {
            //determine title and icon
            string subsectContentID=subsectNode.Attributes["id"].Value;
            string subsectTitle=m_StrResMgr.GetString(-1, "GEN_SHORTCUT_" + subsectNode.Attributes["id"].Value.ToUpper());
            // The image element is optional, so a subsection without one passes an empty string to
            // ResolveUrl below.
            string subsectImageUrl=string.Empty;
            if(subsectNode["image"]!=null) {
                subsectImageUrl=subsectNode["image"].InnerText;
            }

            //determine cid url
            string url=General.FormCIDUrl(node, subsectContentID);
            
            //navigation image
            TableRow navigationTableRow=new TableRow();
            TableCell navigationCellImage=new TableCell();
            HyperLink navigationLinkImage=new HyperLink();
            navigationLinkImage.ImageUrl=ResolveUrl(subsectImageUrl);
            navigationLinkImage.CssClass="homePageLinkImage";
            navigationLinkImage.NavigateUrl=url;
            navigationCellImage.Controls.Add(navigationLinkImage);
            navigationTableRow.Cells.Add(navigationCellImage);

            //navigation text
            TableCell navigationCellText=new TableCell();
            HyperLink navigationLinkText=new HyperLink();
            navigationLinkText.Text=subsectTitle;
            navigationLinkText.NavigateUrl=url;
            navigationLinkText.CssClass="homePageLinkText";
            navigationCellText.Controls.Add(navigationLinkText);
            navigationTableRow.Cells.Add(navigationCellText);

            //add the row to the table
            HomePageTable.Rows.Add(navigationTableRow);
        }
    }
    #region Address Book Categories
    /// <summary>
    /// Loads the nodes in the Address Book Categories tree
    /// and sets the visibility of anything specific
    /// to Address Book Categories
    /// </summary>
    private void LoadABCategories() {
        // Switches the multi view to the address book pane before the tree is filled, so the rest
        // of the page is left as it was.
        PreferencesMultiView.SetActiveView(AddressBookView);
        SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_AB");

        ABCategoriesTreeView.RootNodeStyle.CssClass="rootnode";
        ABCategoriesTreeView.ParentNodeStyle.CssClass="rootnode";
        ABCategoriesTreeView.NodeStyle.CssClass="itemnode";

        PopulateAbPreferencesTree();
    }

    /// <summary>
    /// Reads the category setup table and builds a single root for it, then clears the tree and
    /// rebuilds it from scratch. The root list is placed in Session under ABCategoriesSessionVarID,
    /// and the select, delete and duplicate-check handlers read it back from there. Submit and
    /// delete call this method again afterwards so the tree and the session list reflect the stored
    /// data.
    /// </summary>
    private void PopulateAbPreferencesTree() {
        UdfAccess Access = CreateUdfAccess();
        UdfSetupTable Categories;

        Categories = Access.ReadAbEntryCategoryUdfSetup();

        ArrayList RootNodes = new ArrayList();
        // The list goes into Session before the root is added, so the Clear on the next line acts
        // on a list that is still empty.
        Session[ABCategoriesSessionVarID] = RootNodes;
        RootNodes.Clear();
        RootNode Root = new RootNode(Categories);
        Root.Node.Text = m_StrResMgr.GetString(-1, "GEN_PREF_VAL_FOR_CATEGORY");
        RootNodes.Add(Root);
        
        this.ABCategoriesTreeView.Nodes.Clear();

        // Each root gets its add link and sorted items, then is expanded so the categories show
        // without an extra click.
        foreach(RootNode r in RootNodes) {
            this.ABCategoriesTreeView.Nodes.Add(r.Node);
            PopulateABCategoriesTreeBranch(r);
            r.Node.Expanded=true;
        }
    }

    /// <summary>
    /// Splits the categories by IsSystemField into a "System" root and a "User" root and appends
    /// both to the given list. Each root is built from the whole table, and its MemberList is then
    /// replaced with just its own half, so an item ends up under exactly one of the two roots.
    /// </summary>
    private static void SeparateAbCategories(UdfSetupTable oAbCategories, ArrayList oRootNodes) {
        UdfSetupTable SystemCategories = new UdfSetupTable();
        SystemCategories.Name.Value="System";
        UdfSetupTable UserCategories = new UdfSetupTable();
        UserCategories.Name.Value="User";

        foreach(UdfSetupTableItem item in oAbCategories.Items) {
            if(item.IsSystemField.Value) {
                SystemCategories.Items.Add(item);
            }
            else {
                UserCategories.Items.Add(item);
            }
        }

        RootNode SystemRoot = new RootNode(oAbCategories);
        SystemRoot.MemberList=SystemCategories.Items;
        oRootNodes.Add(SystemRoot);
        SystemRoot.Node.Text="System";
        
        RootNode UserRoot = new RootNode(oAbCategories);
        UserRoot.MemberList=UserCategories.Items;
        oRootNodes.Add(UserRoot);
        UserRoot.Node.Text="User";
    }

    /// <summary>
    /// Reads the full UDF list once and resolves each requested system field type ID against it.
    /// The result keeps the order of the IDs passed in, with one entry per ID.
    /// </summary>
    private UdfDefinitionList ReadSystemFields(int[] SysFieldTypeIDs) {
        UdfDefinitionList Fields=new UdfDefinitionList();

        DetailFieldAccess detailAccess =CreateDetailFieldAccess();
        UdfDefinitionList allUdfs=ReadFullUdfList(detailAccess);

        foreach(int sysFieldID in SysFieldTypeIDs) {
            Fields.Add(ReadSystemField(sysFieldID, allUdfs));
        }

        return Fields;
    }

    /// <summary>
    /// The first child is always the add-new link, whose value is the bare root value, so selecting
    /// it yields a key of "" and opens the form in add mode. Every other child's value is root
    /// value plus ',' plus item key; a root "A" and key "7" give "A,7".
    /// </summary>
    private void PopulateABCategoriesTreeBranch(RootNode node) {
        TreeNode AddTreeNode=new TreeNode(ADD_NEW_VALUE_LINK,node.Node.Value);
        node.Node.ChildNodes.Add(AddTreeNode);

        UdfSetupTableItemList itemList=SortUdfSetupTableItemList((UdfSetupTableItemList)node.MemberList);

        TreeNode LocTreeNode;
        foreach(UdfSetupTableItem item in itemList) {
            LocTreeNode=new TreeNode();
            // The node text below is raw markup, so the name is HTML-encoded when the markup is
            // built. The item in the session list keeps its plain name.
            LocTreeNode.Text=MakeAbCategoryTableNode(item);
            // Only user items get a checkbox, and the delete flow acts on checked nodes only, so
            // system categories cannot be deleted from this tree.
            LocTreeNode.ShowCheckBox=!item.IsSystemField.Value;
            LocTreeNode.Value=node.Node.Value+','+item.Key;
            LocTreeNode.ToolTip=Server.HtmlEncode(item.Name.Value);
            LocTreeNode.SelectAction=TreeNodeSelectAction.Select;

            node.Node.ChildNodes.Add(LocTreeNode);
        }
    }

    /// <summary>
    /// Returns the raw HTML used as a category node's text, with the name HTML-encoded. A user item
    /// is just an underlined span. A system item adds padding and an onclick that shows a confirm
    /// box; if confirmed, the click is passed to the parent element, otherwise it is cancelled. The
    /// conditional inside the else always picks the confirm text, because that branch runs only for
    /// system items, and string.Format puts the message in place of {0}.
    /// </summary>
    private static string MakeAbCategoryTableNode(UdfSetupTableItem oMember) {
        if(!oMember.IsSystemField.Value) {
            return "<span style='text-decoration:underline;'>" + HttpUtility.HtmlEncode(oMember.Name.Value) + "</span>";
        }
        else {
            return string.Format("<span style='padding-left:23px;text-decoration:underline;' onclick='"
                + (oMember.IsSystemField.Value ? "if(confirm(\"{0}\")) " : "") + "parentElement.click(); else return false;'>",
                "Valraria uses this system value for various functions including reporting and searching. Modifying the system value is allowed, however, for your reference purposes, the value should remain consistent with the original meaning.")
                + HttpUtility.HtmlEncode(oMember.Name.Value) + "</span>";
        }
    }

    /// <summary>
    /// Handles a click on the add link or on a category. The node value is split into code and key,
    /// and the list panel is swapped for the edit form. Code and key go into ViewState for the
    /// submit handler, and the form is filled from the item that matches in the session list, or
    /// left blank when adding.
    /// </summary>
    public void ABCategoriesTreeView_SelectedNodeChanged(object sender, EventArgs e) {
        // The lookup below needs the root list that the tree load put in Session; if the session
        // has been lost, this throws instead of failing on a null list.
        if(Session[ABCategoriesSessionVarID]==null) {
            throw new SessionExpiredException();
        }
        
        string[] nodeInfo = ABCategoriesTreeView.SelectedNode.Value.Split(new char[] {','});

        string NodeCode=nodeInfo[0];    //default val
        string NodeKey=string.Empty;
        if(nodeInfo.Length>1)
            NodeKey=nodeInfo[1];    //sorting key for that location

        ABCategoryPanel.DefaultButton="ABCategorySubmitButton";
        MainAddressBookPanel.Visible=false;
        // Deselecting the node lets a later click on the same node raise SelectedNodeChanged
        // again.
        ABCategoriesTreeView.SelectedNode.Selected=false;
        ABCategoryPanel.Visible=true;
        ViewState["CurrentCode"]=NodeCode;
        ViewState["CurrentKey"]=NodeKey;
        
        BindCreatorAndRequestor(ABCategoryCreator, ABCategoryRequestedBy);
        // Creator is shown but locked, so on an edit it only displays the stored creator; the
        // submit handler never reads it back.
        ABCategoryCreator.Enabled=false;

        RootNode ResultRootNode;
        UdfSetupTableItem LangCountry;
        FindABPreference(NodeCode,NodeKey, out ResultRootNode, out LangCountry);

        //Set up Label
        ABCategoryFormLabel.Text=CreateFormHeaderText(NodeKey,ResultRootNode);

        //Set up ListItems
        ABCategoryValue.Text="";
        ABCategoryHidden.Checked=false;

        if(NodeKey==string.Empty) {
            SectionSubTitle.Text=m_StrResMgr.GetString(-1, "GEN_PREF_FOR_AB_ADD_CATEGORY");
        }
        else {
            SectionSubTitle.Text=m_StrResMgr.GetString(-1, "GEN_PREF_FOR_AB_MODIFY_CATEGORY");
        }

        // LangCountry is null in add mode and when no item with that key is found; the form then
        // keeps the blank value and unchecked box set above.
        if(LangCountry!=null) {

            ABCategoryValue.Text=LangCountry.Name.Value;

            // A stored creator or requester that is not among the bound list items is appended as
            // a new item, so the stored value still appears in the list.
            if(!SelectDropDownItem(LangCountry.Creator.Value, this.ABCategoryCreator))
                ABCategoryCreator.Items.Add(new ListItem(LangCountry.Creator.Value));

            if(!SelectDropDownItem(LangCountry.RequestedBy.Value, this.ABCategoryRequestedBy))
                ABCategoryRequestedBy.Items.Add(new ListItem(LangCountry.RequestedBy.Value));

            ABCategoryHidden.Checked=LangCountry.IsInactive.Value;
        }

        ScrManager.SetFocus(ABCategoryValue);
    }

    /// <summary>
    /// Returns true after selecting the item whose Value equals sKey, and false without changing
    /// the selection when there is none.
    /// </summary>
    private static bool SelectDropDownItem(string sKey, DropDownList oDropdown) {
        ListItem listItem=oDropdown.Items.FindByValue(sKey);
        if(listItem!=null) {
            //This is because calling .Selected doesn't always work,
            //Unless you specifically set SelectedIndex=-1 first.
            oDropdown.SelectedIndex=-1;
            listItem.Selected=true;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Passes an empty item name, which makes the three-argument form return the plain add or
    /// modify header.
    /// </summary>
    private string CreateFormHeaderText(String NodeKey, RootNode oResultRootNode) {
        return CreateFormHeaderText(NodeKey, oResultRootNode, string.Empty);
    }

	/// <summary>
	/// With no item name, returns the add or modify resource string based only on whether NodeKey
	/// is empty. With a name, joins the add or modify verb and the name with a space; a key "7" and
	/// name "Vendor" give the modify text followed by " Vendor".
	/// </summary>
	private string CreateFormHeaderText(String NodeKey, RootNode oResultRootNode, string ItemName) {
        if(ItemName==string.Empty) {

            if(NodeKey==string.Empty) {
                return m_StrResMgr.GetString(-1, "GEN_PREF_ADD_ITEM");
            }

            return m_StrResMgr.GetString(-1, "GEN_PREF_MODFIY_ITEM");
        }

        return string.Format("{0} {1}",
            (NodeKey==string.Empty?m_StrResMgr.GetString(-1, "GEN_TXT_ADD"):m_StrResMgr.GetString(-1, "GEN_TXT_MODIFY")),
            ItemName);
    }

    /// <summary>
    /// Walks every root in the session list and does not stop at the first match, so if two roots
    /// share the code, the last one is returned. Within that root, the first item whose Key equals
    /// NodeKey is returned. Both outputs stay null when nothing matches, and the item stays null
    /// whenever NodeKey is empty.
    /// </summary>
    private void FindABPreference(string NodeCode, string NodeKey, out RootNode oResultRootNode, out UdfSetupTableItem oResultTableItem) {
        oResultRootNode = null;
        oResultTableItem = null;

        ArrayList RootNodes=(ArrayList)Session[ABCategoriesSessionVarID];

        foreach(RootNode r in RootNodes) {
            if(r.Node.Value==NodeCode) {
                oResultRootNode = r;
                if(NodeKey!=string.Empty) {
                    foreach(UdfSetupTableItem listItem in r.MemberList) {
                        if(listItem.Key==NodeKey) {
                            oResultTableItem = listItem;
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Hides the "no item selected" label above the tree, below it, or both, depending on which
    /// button position is passed.
    /// </summary>
    private void ClearAbNoItemSelectedMessage(ButtonLocation location) {
        if(location==ButtonLocation.Both || location==ButtonLocation.Top) {
            DeleteAbNoItemSelected.Visible=false;
        }

        if(location==ButtonLocation.Both || location==ButtonLocation.Bottom) {
            DeleteAbNoItemSelected2.Visible=false;
        }
    }

    /// <summary>
    /// Top delete button. Its own "no item selected" label is shown and the bottom one hidden; if
    /// anything is checked, both labels are hidden again and the top area switches to the confirm
    /// view. The tree and the bottom button are disabled until Yes or No is clicked, so the stored
    /// checked set cannot change in between.
    /// </summary>
    protected void DeleteAbCategoryButton_OnClick(object sender, EventArgs e) {			
        DeleteAbNoItemSelected.Visible=true;
        ClearAbNoItemSelectedMessage(ButtonLocation.Bottom);

        if(ABCategoriesTreeView.CheckedNodes.Count>0) {
            ClearAbNoItemSelectedMessage(ButtonLocation.Both);

            //set CheckedNodes in ViewState so they can be deleted on OK click
            //(We can't cache these in a contol on the page because the data is used across
            //controls.  this is what we did before)
            StoreCheckedNodes(ABCategoriesTreeView);

            DeleteABCategoryMultiView.SetActiveView(DeleteAbCategoryConfirmView);
            DeleteAbCategoryConfirmLabel.Text = m_StrResMgr.GetString(-1, "MSG_UDF_DEL_CONFIRM").Replace("&lt;br/&gt;", "<br />");
            ABCategoriesTreeView.Enabled = false;
            DeleteAbCategoryButton2.Enabled=false;
            return;
        }
    }

    /// <summary>
    /// Mirror of the top handler for the bottom button: it uses the second label, the second multi
    /// view and the second confirm label, and disables the top button.
    /// </summary>
    protected void DeleteAbCategoryButton2_OnClick(object sender, EventArgs e) {			
        DeleteAbNoItemSelected2.Visible=true;
        ClearAbNoItemSelectedMessage(ButtonLocation.Top);

        if(ABCategoriesTreeView.CheckedNodes.Count>0) {
            ClearAbNoItemSelectedMessage(ButtonLocation.Both);

            //set CheckedNodes in ViewState so they can be deleted on OK click
            //(We can't cache these in a contol on the page because the data is used across
            //controls.  this is what we did before)
            StoreCheckedNodes(ABCategoriesTreeView);

            DeleteABCategoryMultiView2.SetActiveView(DeleteAbCategoryConfirmView2);
            DeleteAbCategoryConfirmLabel2.Text = m_StrResMgr.GetString(-1, "MSG_UDF_DEL_CONFIRM").Replace("&lt;br/&gt;", "<br />");
            ABCategoriesTreeView.Enabled = false;
            DeleteAbCategoryButton.Enabled=false;
            return;
        }
    }

    /// <summary>
    /// Removes the items stored by the delete click, then reloads the tree from the data layer so
    /// the session list and the tree match what is stored. Both confirm areas go back to their
    /// normal views and the tree and both buttons are enabled again, whichever button started the
    /// delete.
    /// </summary>
    protected void DeleteAbCategoryYesButton_OnClick(object sender, EventArgs e) {
        ArrayList RootNodes=(ArrayList)Session[ABCategoriesSessionVarID];

        DeleteTreeItems(RootNodes, ABCategoriesTreeView, new PopulateTreeBranchMethod(PopulateABCategoriesTreeBranch));
        PopulateAbPreferencesTree();

        DeleteABCategoryMultiView.SetActiveView(DeleteAbCategoryView);
        DeleteABCategoryMultiView2.SetActiveView(DeleteAbCategoryView2);
        ABCategoriesTreeView.Enabled=true;
        DeleteAbCategoryButton.Enabled=true;
        DeleteAbCategoryButton2.Enabled=true;
    }

    /// <summary>
    /// Cancels the delete by restoring both normal views and enabling the tree and both buttons; no
    /// items are removed.
    /// </summary>
    protected void DeleteAbCategoryNoButton_OnClick(object sender, EventArgs e) {
        DeleteABCategoryMultiView.SetActiveView(DeleteAbCategoryView);
        DeleteABCategoryMultiView2.SetActiveView(DeleteAbCategoryView2);
        ABCategoriesTreeView.Enabled=true;
        DeleteAbCategoryButton.Enabled=true;
        DeleteAbCategoryButton2.Enabled=true;
    }

    /// <summary>
    /// Saves the edit form. A null key in ViewState means no node was selected in this page state,
    /// so nothing is done. An empty key means add and any other key means update; both end by
    /// reloading the tree and returning to the list panel.
    /// </summary>
    protected void ABCategorySubmitButton_Click(object sender, EventArgs e) {
        string CurrentKey = ViewState["CurrentKey"] as string;
        if(CurrentKey==null) {
            return;
        }
        string CurrentCode = ViewState["CurrentCode"] as string;

        RootNode ResultRootNode;
        UdfSetupTableItem LangCountry;
        FindABPreference(CurrentCode, CurrentKey, out ResultRootNode, out LangCountry);

        // A blank or whitespace-only value raises an exception, so nothing is written.
        if(ABCategoryValue.Text.Trim()==string.Empty) {
            throw new Exception(m_StrResMgr.GetString(-1, "MSG_PREF_EMPTY_VAL"));
        }

        if(CurrentKey==string.Empty) {
            // On an add, a name that matches an existing one stops the save and shows the warning,
            // unless the warning is already visible. CheckAbCatDupe compares names exactly, so the
            // match is case-sensitive and "Vendor" does not match "vendor".
            if(!AbCatDupeWarningLabel.Visible && CheckAbCatDupe(CurrentCode, ABCategoryValue.Text)) {
                ShowAbCatDupeWarning();
                return;
            }

            LangCountry = new UdfSetupTableItem();
            LangCountry.Name.Value=ABCategoryValue.Text;
            LangCountry.RequestedBy.Value=this.ABCategoryRequestedBy.SelectedValue;
            LangCountry.IsInactive.Value=ABCategoryHidden.Checked;

            // The insert takes the item by ref, so LangCountry may come back changed by the call.
            base.CreateUdfAccess().UdfSetupTableItemInsert(CurrentCode, ref LangCountry);

            // The root's member list is emptied after an insert; the PopulateAbPreferencesTree
            // call below then replaces the whole session list with data read back from storage.
            ResultRootNode.MemberList.Clear();
        }
        else { //Updating
            // Update mode changes the item found in the session list in place and then writes it,
            // so the session copy already holds the new values before the tree reload.
            LangCountry.Name.Value=ABCategoryValue.Text;
            LangCountry.RequestedBy.Value=this.ABCategoryRequestedBy.SelectedValue;
            LangCountry.IsInactive.Value=ABCategoryHidden.Checked;

            base.CreateUdfAccess().UdfSetupTableItemUpdate(CurrentCode, ref LangCountry);
        }

        PopulateAbPreferencesTree();

    	MainAddressBookPanel.Visible=true;
        ABCategoryPanel.Visible=false;
        ClearAbCatDupeWarning();

        ClearAbNoItemSelectedMessage(ButtonLocation.Both);
    }

    /// <summary>
    /// While the duplicate warning is showing, this button reads OK and only hides the warning,
    /// leaving the form open for another try. Otherwise it closes the form. Both cases restore the
    /// Save and Cancel texts, images and visibility that ShowAbCatDupeWarning changed.
    /// </summary>
    protected void ABCategoryCancelButton_Click(object sender, EventArgs e) {
        if(!AbCatDupeWarningLabel.Visible) {
            this.MainAddressBookPanel.Visible=true;
            this.ABCategoryPanel.Visible=false;
        }
        else {
            AbCatDupeWarningLabel.Visible=false;
        }

        this.ABCategorySubmitButton.Text=m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        this.ABCategorySubmitButton.Visible=true;
        this.ABCategoryCancelButton.Text=m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        this.ABCategoryCancelButton.Visible=true;
        this.ABCategorySubmitButton.ImageUrl="~/images/buttons/btnSave.gif";
        this.ABCategoryCancelButton.ImageUrl="~/images/buttons/btnCancel.gif";

        ScrManager.SetFocus(this.ABCategorySubmitButton);

        ClearAbNoItemSelectedMessage(ButtonLocation.Both);
    }

    /// <summary>
    /// Returns true as soon as any item in any root in the session list has a name exactly equal to
    /// TextToCheck and a Key different from the first argument.
    /// </summary>
    private bool CheckAbCatDupe(string CurrentKey, string TextToCheck) {
        ArrayList RootNodes=(ArrayList)Session[ABCategoriesSessionVarID];

        foreach(RootNode r in RootNodes) {
            foreach(UdfSetupTableItem udfItem in r.MemberList) {
                if(udfItem.Key!=CurrentKey) {
                    if(udfItem.Name.Value==TextToCheck) {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Switches the form into warning mode: the message is shown, Submit is hidden, and Cancel
    /// becomes an OK button with the "No" image.
    /// </summary>
    private void ShowAbCatDupeWarning() {
        AbCatDupeWarningLabel.Text=PrepareDupeWarningMessage(ABCategoryValue.Text);
        AbCatDupeWarningLabel.Visible=true;
        ABCategoryCancelButton.Text=m_StrResMgr.GetString(-1, "GEN_BTN_OK");
        ABCategorySubmitButton.Visible=false;
        ABCategorySubmitButton.CausesValidation=false;     //if not false you will trigger and empty string exception
        ABCategoryCancelButton.ImageUrl="~/images/buttons/btnNo.gif";

        ScrManager.SetFocus(ABCategoryCancelButton);
    }

    /// <summary>
    /// Undoes ShowAbCatDupeWarning and also turns validation back on for the Submit button.
    /// </summary>
    private void ClearAbCatDupeWarning() {
        AbCatDupeWarningLabel.Text="";
        AbCatDupeWarningLabel.Visible=false;
        ABCategorySubmitButton.Text=m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        ABCategoryCancelButton.Text=m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        ABCategorySubmitButton.ImageUrl="~/images/buttons/btnSave.gif";
        ABCategorySubmitButton.CausesValidation=true;
        ABCategoryCancelButton.ImageUrl="~/images/buttons/btnCancel.gif";

        ScrManager.SetFocus(ABCategorySubmitButton);
    }
    #endregion

    #region Opportunity Preferences

    /// <summary>
    /// Shows the opportunity pane and builds three roots: stages, confidence rating and completion
    /// reasons. Stages and confidence rating get their children from PopulateOpportunityTreeBranch.
    /// The reasons root, marked by the value "Reasons", is filled by
    /// PopulateOpportunityCompletionReasonsTreeBranch instead.
    /// </summary>
    private void LoadOpportunityPreferences() {
        PreferencesMultiView.SetActiveView(OpportunityView);
        SectionSubTitle.Text=m_StrResMgr.GetString(-1, "GEN_PREF_FOR_OPP");

        OppCategoriesTreeView.RootNodeStyle.CssClass="rootnode";
        OppCategoriesTreeView.NodeStyle.CssClass="itemnode";

        //Populate the Option list.
        OptionList opptableStatus = CreateOptionAccess().ReadList(new Opportunity().ProbabilityClosing);
        UdfDefinitionList systemFields = ReadSystemFields(new int[]{60045});

        OptionList additionalListItems=new OptionList();
        // The four completion categories are fixed here with field values "10", "11", "12" and
        // "16". The same list feeds both the status dropdown and the reasons root, and each value
        // is later parsed as an int to read its reasons.
        additionalListItems.Add(new Option(0, m_StrResMgr.GetString(-1, "GEN_PREF_WIN"), "10"));
        additionalListItems.Add(new Option(0, m_StrResMgr.GetString(-1, "GEN_PREF_LOSS"), "11"));
        additionalListItems.Add(new Option(0, m_StrResMgr.GetString(-1, "GEN_PREF_ABADON"), "12"));
        additionalListItems.Add(new Option(0, m_StrResMgr.GetString(-1, "GEN_PREF_SUSPEND"), "16"));

        foreach(Option op in additionalListItems) {
            OppCategoryStatusList.Items.Add(new ListItem(op.DisplayValue,op.FieldValue));
        }

        RootNode[] rootNodes = new RootNode[3];
        rootNodes[0] = new RootNode(m_StrResMgr.GetString(-1, "GEN_PREF_STAGE_AND_PROB"), "Stages",
            CreateOpportunityAccess().ReadOpportunityStageList(), "Stage");
        rootNodes[1] = new RootNode(CreateUdfAccess().ReadOpportunityConfidenceRatingUdfSetup());
        rootNodes[2] = new RootNode(m_StrResMgr.GetString(-1, "GEN_PREF_COMPLETE_REASON"), "Reasons",
            additionalListItems);     //additional list item

        rootNodes[1].Node.Text=m_StrResMgr.GetString(-1, "GEN_PREF_CONF_RATING");

        // The session list holds the three top roots plus one root per completion category
        // returned below; with the four categories above, that makes seven entries.
        ArrayList completionReasonsNodes = new ArrayList();
        completionReasonsNodes.AddRange(rootNodes);

        foreach(RootNode node in rootNodes) {
            // All three roots start collapsed; ShowStagesOverlapsWarning expands the first one
            // when it finds a problem.
            node.Node.Expanded=false;
            this.OppCategoriesTreeView.Nodes.Add(node.Node);
            if(node.Node.Value!="Reasons") {
                PopulateOpportunityTreeBranch(node);
            }
            else {
                completionReasonsNodes.AddRange(PopulateOpportunityCompletionReasonsTreeBranch(node));
            }
        }

        Session[OppPreferencesSessionVarID] = completionReasonsNodes;
    }

    /// <summary>
    /// Chooses how to fill a branch from the runtime type name of MemberList. Setup table items
    /// become underlined, checkable nodes; a stage list becomes a header row plus one row per
    /// stage. Any other list type gets only the add link.
    /// </summary>
    private void PopulateOpportunityTreeBranch(RootNode node) {
        //First, add the Add item which is a link we are using to create new items in the tree.
        TreeNode AddTreeNode=new TreeNode(ADD_NEW_VALUE_LINK,node.Node.Value);
        node.Node.ChildNodes.Add(AddTreeNode);

        // The check is on the exact type name, so a type derived from UdfSetupTableItemList would
        // not take this branch.
        if(node.MemberList.GetType().Name=="UdfSetupTableItemList") {
            UdfSetupTableItemList itemList=SortUdfSetupTableItemList((UdfSetupTableItemList)node.MemberList);

            foreach(UdfSetupTableItem item in itemList) {
                TreeNode LocTreeNode=new TreeNode();
                LocTreeNode.Text="<u>"+Server.HtmlEncode(item.Name.Value)+"</u>";    //Display value.
                LocTreeNode.ShowCheckBox=true;
                LocTreeNode.Value=node.Node.Value+','+item.Key;
                LocTreeNode.ToolTip=Server.HtmlEncode(item.Name.Value);
                LocTreeNode.SelectAction=TreeNodeSelectAction.Select;

                node.Node.ChildNodes.Add(LocTreeNode);
            }
        }
        else if(node.MemberList.GetType().Name=="OpportunityStageList") {
            OpportunityStageList stageList=SortOpportunityStageList((OpportunityStageList)node.MemberList);

            bool TableIncomplete = false;
            // The validation sets TableIncomplete through the ref argument; together with each
            // stage's IsOverlapping flag, it decides the warning shown after the loop.
            CreateOpportunityAccess().ValidateOpportunityStages(stageList, ref TableIncomplete);

            bool AreThereOverlaps = false;

            //add stage names and header features;
            //adding a space so that when the hightlighting is removed the text is in the middle of the cell (with padding)
            //(can't find another way to center text; the TreeNodeStyle.HorizontalPadding causes hightlighting bleed-thru when not empty
            TreeNode headerTreeNode=new TreeNode();
            headerTreeNode.SelectAction=TreeNodeSelectAction.None;    // the header row is no item
            // Passing null asks GetOpportunityStageNameHTML for the column header markup instead
            // of a stage row.
            headerTreeNode.Text = GetOpportunityStageNameHTML(null, headerTreeNode);
            node.Node.ChildNodes.Add(headerTreeNode);

            //add stages
            TreeNode StageTreeNode;
            foreach(OpportunityStage stage in stageList) {
                if(stage.IsOverlapping) {
                    AreThereOverlaps = true;
                }

                StageTreeNode=new TreeNode();

                // System stages get no checkbox, so they cannot be chosen for deletion.
                StageTreeNode.ShowCheckBox=!stage.IsSystemStage.Value;

                StageTreeNode.ToolTip=stage.Name.Value;
                StageTreeNode.Value=node.Node.Value+','+stage.Key;
                StageTreeNode.SelectAction=TreeNodeSelectAction.Select;

                //set node text after selectAction or else control id's get messed up;
                //this is because noncolumn items are put ahead of the columns;
                //(control id will have an underscore for every column before the unmoved item instead of a number)
                StageTreeNode.Text = GetOpportunityStageNameHTML(stage, StageTreeNode);

                //make HTML encode; use plain text or else popup titles will show encoded as well
                if(stage.IsSystemStage.Value) {
                    // System stages get an empty padded span in front, which appears to stand in
                    // for the missing checkbox so their text lines up with the checkable rows.
                    StageTreeNode.Text="<span style='padding:12px'></span>"+StageTreeNode.Text;
                    StageTreeNode.ToolTip+=" (system)";
                }
                // The tooltip is built from the plain name and suffix first and encoded once at
                // the end, so " (system)" is not encoded twice.
                StageTreeNode.ToolTip=Server.HtmlEncode(StageTreeNode.ToolTip);

                node.Node.ChildNodes.Add(StageTreeNode);
            }

            ShowStagesOverlapsWarning(AreThereOverlaps, TableIncomplete);
        }
    }

    /// <summary>
    /// Builds the stage warning as HTML: a bold heading, one list item per problem found, then a
    /// closing sentence. With both flags false the text is empty and the label is hidden. With any
    /// flag set, the first tree root, which is the stages root because it is added first, is
    /// expanded so the flagged rows are in view.
    /// </summary>
    private void ShowStagesOverlapsWarning(bool AreThereOverlaps, bool StagesTableIncomplete) {
        string Warning=string.Empty;

        if(AreThereOverlaps) {
            Warning="<li>The Stage Table has multiple entries for some values (shown in red).</li>";
        }

        if(StagesTableIncomplete) {
            Warning+="<li>The Stage Table may not be using all possible values from 0 to 100 or may have multiple entries with the same values.</li>";
        }

        if(Warning!=string.Empty) {
            Warning="<b>Warning</b>"+Warning+"<br/>If these values are left assigned to more than one Stage, some Opportunities may show an incorrect Stage.";
        }

        this.OppStagesWarningLabel.Text=Warning;
        this.OppStagesWarningLabel.Visible=(AreThereOverlaps || StagesTableIncomplete);

        if(AreThereOverlaps || StagesTableIncomplete) {
            this.OppCategoriesTreeView.Nodes[0].Expanded=true;
        }
    }

    /// <summary>
    /// Builds one category node per completion option and reads that option's reasons from the data
    /// layer. It returns a RootNode per option so the caller can add them to the session list. The
    /// array is sized to the option count and filled in the same order.
    /// </summary>
    private RootNode[] PopulateOpportunityCompletionReasonsTreeBranch(RootNode node) {
        OptionList completionReasonsList=(OptionList)node.MemberList;
        RootNode[] cnList = new RootNode[completionReasonsList.Count];
        int cnListIndex=0;

        foreach(Option option in completionReasonsList) {
            OpportunityCompletionReasonList reasons=CreateOpportunityAccess().ReadOpportunityCompletionReasonList(int.Parse(option.FieldValue));
            
            // The count in the label is reasons.Count, so it also counts reasons with an empty
            // name, which get no child node below. Three reasons, one of them unnamed, show "(3)"
            // but only two children.
            TreeNode reasonCategory = new TreeNode(option.DisplayValue+string.Format(" ({0})",reasons.Count), option.FieldValue);
            reasonCategory.Expanded=false;
            // Clicking a category name expands or collapses it instead of posting back as a
            // selection.
            reasonCategory.SelectAction=TreeNodeSelectAction.Expand;
            // The category's field value, such as "10", becomes the RootNode code, matching the
            // prefix of its child node values such as "10,5".
            cnList[cnListIndex++] = new RootNode(option.DisplayValue, option.FieldValue, reasons, option.DisplayValue);

            //First, add the Add item which is a link we are using to create new items in the tree.
            TreeNode AddTreeNode=new TreeNode(ADD_NEW_VALUE_LINK,option.FieldValue);
            reasonCategory.ChildNodes.Add(AddTreeNode);

            foreach(OpportunityCompletionReason reason in reasons) {
                if(reason.Name.Value != string.Empty)
                {
                    TreeNode childreasonCategory = new TreeNode(reason.Name.Value, 
                       reasonCategory.Value + ','+reason.Key); 
                    childreasonCategory.Text="<u>" + Server.HtmlEncode(childreasonCategory.Text) + "</u>";
                    childreasonCategory.ShowCheckBox=true;   //ONE CAN STILL DELETE IF it's a value of THE basic setuplist! 
                    reasonCategory.ChildNodes.Add(childreasonCategory);
                }
            }

            node.Node.ChildNodes.Add(reasonCategory);
        }

        return cnList;
    }
    #endregion
}
