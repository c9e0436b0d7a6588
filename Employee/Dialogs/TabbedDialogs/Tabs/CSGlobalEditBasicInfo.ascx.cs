/*
 * Runs the Basic Info and UDF sub-tabs of a tabbed dialog that edits a customer service case, with
 * a MultiView switching between the two views. Page_Load gathers shared state (string resources,
 * option and address book access, the case from TabDialog, system and regular UDF lists). On the
 * first request or a window switch it hides sub-tabs by the user's rights, labels and fills the
 * drop-down lists, and wires the client-side picker dialogs. Each sub-tab click first calls
 * TabDialog.SaveContentData and then restores the other view's controls, so values survive
 * switching views. The UDF tree is drawn by GlobalEditHelper, and the private tree-building
 * methods turn UDF definitions into HTML-table node text.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Collections.ObjectModel;
using RenvaZa;
using Valraria.Data;
using Valraria.Web.UI;
using Valraria.Employee;
using ABGridResource = Valraria.Employee.Images.ABGrid;
using CSCaseGridResource = Valraria.Employee.Images.CSCaseGrid;
using OppGridResource = Valraria.Employee.Images.OppGrid;
using UIGlobalResource = Valraria.Employee.Images.Common;
using GridImages = Valraria.Employee.Images;

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
    /// <summary>
    /// Case edit tab control; the TabDialog it inherits supplies the current case, the UDF lists
    /// and the saved control values that the Restore methods read back.
    /// </summary>
    public class CSGlobalEditBasicInfo : MaxCsCaseGlobalEditContentControl
    {
        /// <summary>
        /// Value given to the "Remove" entry in drop-down lists; the restore code compares stored
        /// values to it, ignoring case, so it is never re-added as a real item.
        /// </summary>
        private const string RemoveItemKey = "___RemoveItem___";
        /// <summary>
        /// Display text and value of the blank first entry that BindDropDownList inserts.
        /// </summary>
        private const string BlankItemKey = "";
        #region controls
        protected PlaceHolder phScript;
        protected HtmlInputHidden hidPostBackCmd;
        protected Button btnSubTabBI;
        protected Button btnSubTabUDFs;
        protected Label lblContactName;
        protected HtmlInputHidden SelectedContactKey;
        protected DropDownList ddlContactName;
        protected Button btnPickupContact;
        protected Label lblCaseDesc;
        protected HtmlGenericControl divCaseDesc;
        protected Label lblProdSvs;
        protected TextBox txtProdSvs;
        protected Button btnPickupProdSvs;
        protected Label lblCategories;
        protected TextBox txtCategories;
        protected Button btnPickupCategory;
        protected Label lblSub;
        protected MaxComboBox mcbSubject;
        protected Label lblDesc;
        protected TextBox txtDesc;
        protected Label lblCaseDetails;
        protected HtmlGenericControl divCaseDetails;
        protected Label lblCaseQueue;
        protected DropDownList ddlQueue;
        protected Label lblCaseType;
        protected DropDownList ddlType;
        protected Label lblCaseReason;
        protected DropDownList ddlReason;
        protected Label lblCaseOrigin;
        protected DropDownList ddlOrigin;
        protected Label lblDeadline;
        protected HtmlInputHidden hidDeadLineValue;
        protected DropDownList ddlDeadline;
        protected Label lblStatus;
        protected DropDownList ddlStatus;
        protected Label lblOwner;
        protected DropDownList ddlOwner;
        protected Label lblAssignTo;
        protected DropDownList ddlAssignTo;
        protected Label lblPriority;
        protected DropDownList ddlPriority;
        protected Label lblSeverity;
        protected DropDownList ddlSeverity;
        protected View vueBasicInfo;
        protected TreeView tvwUdfs;
        protected TableCell cellTreeView;
        protected Table tblUdfTreeView;
        protected TableCell cellUdf;
        protected TableRow ContentRow;
        protected CheckBox chkShowHidden;
        protected Table tblUdfContent;
        protected View vueUdf;
        protected MultiView mtvCaseInfo;
        #endregion
        #region protected properties
        /// <summary>
        /// Typed view of the request's profile, cast to the site's generated DefaultProfile class.
        /// </summary>
        protected DefaultProfile Profile
        {
            get { return (DefaultProfile)Context.Profile; }
        }
        /// <summary>
        /// Typed view of the running application object, cast to the site's global_asax class.
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }
        #endregion
        //**************************************
        // member variables
        //**************************************
        private StrResourceMgr m_StrResMgr;
        /// <summary>
        /// Option list access built in Page_Load from the dialog's login string; BindDropDownList
        /// and the subject combo box read option lists through it.
        /// </summary>
        private OptionAccess m_OptAccess;
        /// <summary>
        /// Address book access, used to turn a contact key into a display name for the contact
        /// list.
        /// </summary>
        private AbEntryAccess m_AbAccess;
        private DBRead m_DbRead;
        /// <summary>
        /// The case being edited, taken from TabDialog.CurrentEntry on every Page_Load; its Key is
        /// the parent key in the UDF dialog calls.
        /// </summary>
        private CSCase m_CurrentCase;
        /// <summary>
        /// Logged-in user from session; SetUdfDefTreeNode checks its UDF rights when building tree
        /// nodes.
        /// </summary>
        private User m_CurrentUser;
        //  Make this the same for both the Global Edit and Dialog.
        private UdfDefinitionList m_UdfDefList;
        /// <summary>
        /// System UDF definitions from TabDialog.SystemUDFs; the product and category values shown
        /// in the text boxes come from this list.
        /// </summary>
        private UdfDefinitionList m_SysUdfDefList;

        //**************************************
        // Private methods
        //**************************************
        private void SetInterfaceStrings()
        {

            // Sub-tab captions come from the string resource manager stored in session by
            // Page_Load.
            btnSubTabBI.Text = m_StrResMgr.GetString(-1, "GEN_OPPT_BASIC_INFO");
            btnSubTabUDFs.Text = m_StrResMgr.GetString(-1, "GEN_OPPT_UDF_FLD");
            // Refreshes the Mandatory flags before any list is bound, because BindDropDownList
            // reads field.Mandatory to decide whether to add the Remove entry.
            TabDialog.cscaseAccess.RefreshMandatoryFieldProperty((CSCase)TabDialog.CurrentEntry);
            this.lblContactName.Text = GetLabelString(TabDialog.CurrentEntry.ContactName.FieldLabel, false);
            // Contact list is bound with hasOptList false, so it holds only the blank entry and,
            // when the field is not mandatory, the Remove entry; btnPickupContact_Click appends
            // the chosen contact later.
            this.BindDropDownList(ddlContactName, TabDialog.CurrentEntry.ContactName, true, true, false);
            this.lblProdSvs.Text = GetLabelString(TabDialog.CurrentEntry.Product.FieldLabel, true);
            this.lblCategories.Text = GetLabelString(TabDialog.CurrentEntry.Category.FieldLabel, false);
            this.lblSub.Text = GetLabelString(TabDialog.CurrentEntry.Subject.FieldLabel, true);
            // The subject combo box is filled straight from the cached option list, with no rights
            // check and no blank or Remove entries.
            MaxData.BindOptionList(mcbSubject, OptionListCache.ReadList(Page, m_OptAccess, m_CurrentCase.Subject));
            this.lblDesc.Text = GetLabelString(TabDialog.CurrentEntry.Description.FieldLabel, true);
            this.lblCaseQueue.Text = GetLabelString(TabDialog.CurrentEntry.Queue.FieldLabel, false);
            this.BindDropDownList(ddlQueue, TabDialog.CurrentEntry.Queue);
            this.lblCaseType.Text = GetLabelString(TabDialog.CurrentEntry.Type.FieldLabel, false);
            this.BindDropDownList(ddlType, TabDialog.CurrentEntry.Type);
            this.lblCaseReason.Text = GetLabelString(TabDialog.CurrentEntry.Reason.FieldLabel, false);
            this.BindDropDownList(ddlReason, TabDialog.CurrentEntry.Reason);
            this.lblCaseOrigin.Text = GetLabelString(TabDialog.CurrentEntry.Origin.FieldLabel, false);
            this.BindDropDownList(ddlOrigin, TabDialog.CurrentEntry.Origin);
            this.lblDeadline.Text = GetLabelString(TabDialog.CurrentEntry.DeadlineDate.FieldLabel, false);
            // Deadline is bound like the contact list, without options; RestoreDeadLineValue adds
            // the saved date as an item when needed.
            this.BindDropDownList(ddlDeadline, TabDialog.CurrentEntry.DeadlineDate, true, true, false);
            this.lblStatus.Text = GetLabelString(TabDialog.CurrentEntry.Status.FieldLabel, false);
            // Status, priority and severity use addRemove false, so they get a blank entry but
            // never a Remove entry.
            this.BindDropDownList(ddlStatus, TabDialog.CurrentEntry.Status, false, true);
            this.lblOwner.Text = GetLabelString(TabDialog.CurrentEntry.CaseOwner.FieldLabel, false);
            this.BindDropDownList(ddlOwner, TabDialog.CurrentEntry.CaseOwner, true, true);
            this.lblAssignTo.Text = GetLabelString(TabDialog.CurrentEntry.AssignedTo.FieldLabel, false);
            this.BindDropDownList(ddlAssignTo, TabDialog.CurrentEntry.AssignedTo, true, true);
            this.lblPriority.Text = GetLabelString(TabDialog.CurrentEntry.Priority.FieldLabel, false);
            this.BindDropDownList(ddlPriority, TabDialog.CurrentEntry.Priority, false, true);
            this.lblSeverity.Text = GetLabelString(TabDialog.CurrentEntry.Severity.FieldLabel, false);
            this.BindDropDownList(ddlSeverity, TabDialog.CurrentEntry.Severity, false, true);
            chkShowHidden.Text = m_StrResMgr.GetString(-1, "GEN_SHOW_HIDDEN_FLD");
        }

        /// <summary>
        /// Returns the field label followed by a colon, for example "Subject" gives "Subject:".
        /// </summary>
        private string GetLabelString(string labelName, bool withStar)
        {
            if (!withStar)
            {
                return string.Format("{0}{1}", labelName, ":");
            }
            return string.Format("{0}{1}", labelName, ":");
        }

        /// <summary>
        /// Binds drop down lists
        /// </summary>
        private void BindDropDownList(DropDownList ddlList, MxField field)
        {
            // Shortest overload: adds a Remove entry, no forced blank line, and reads the field's
            // option list.
            this.BindDropDownList(ddlList, field, true, false);
        }

        /// <summary>
        /// Middle overload that always reads the field's option list.
        /// </summary>
        private void BindDropDownList(DropDownList ddlList, MxField field, bool addRemove, bool addBlankLine)
        {
            this.BindDropDownList(ddlList, field, addRemove, addBlankLine, true);
        }

        /// <summary>
        /// Binds drop down lists
        /// </summary>
        ///<param name="ddlList"></param>
        ///<param name="field">The field whose options are listed in the DropDownList</param>
        ///<param name="addRemove">Indicates whether to add a "Remove" item to the DropDownList</param>
        ///<param name="addBlankLine">Indicates whether to add a blank line to the DropDownList</param>
        ///<param name="hasOptList">Indicates whether there is an OptionList for the Option in the DropDownList</param>
        private void BindDropDownList(DropDownList ddlList, MxField field, bool addRemove, bool addBlankLine, bool hasOptList)
        {
            // The option list is read only when the session user has insert or modify rights for
            // customer service; otherwise the list stays empty.
            var user = (User)Session["loggedInUser"];

            // Built up in order: sorted options, then a blank at index 0, then Remove at index 1.
            ArrayList lstGlobalOptions = new ArrayList();

            // Only get the option from AB_Option when we have the right
            if (user.Rights.CustomerServiceInsert.Value || user.Rights.CustomerServiceModify.Value)
            {
                if (hasOptList)
                {
                    // OptionListCache takes the page, so cached lists are reused across the
                    // drop-downs on this page.
                    OptionList fieldOptions = OptionListCache.ReadList(this.Page, m_OptAccess, field);
                    if (fieldOptions != null && fieldOptions.Count > 0)
                    {
                        lstGlobalOptions.AddRange(fieldOptions);
                        // Sorted before the blank and Remove entries are inserted, so those two
                        // are not moved by the sort.
                        lstGlobalOptions.Sort(new Comparers.OptionsComparer());
                    }
                }
            }

            // by default, we always add Blank line in front
            if (addBlankLine || lstGlobalOptions.Count == 0)
                lstGlobalOptions.Insert(0, new Option(0, BlankItemKey, BlankItemKey));

            // The Remove entry goes in only for optional fields; example for ddlQueue with options
            // A and B and no forced blank: [A, B] becomes [A, Remove, B].
            if (!field.Mandatory)
            {
                if (addRemove)
                {
                    lstGlobalOptions.Insert(1, new Option(0, m_StrResMgr.GetString(-1, "GEN_GLOBAL_REMOVE"), RemoveItemKey));
                }
            }

            // Bind the data
            ddlList.DataSource = lstGlobalOptions;
            // Items show each Option's DisplayValue and post back its FieldValue.
            ddlList.DataTextField = "DisplayValue";
            ddlList.DataValueField = "FieldValue";
            ddlList.DataBind();
        }

        //****************************************
        // Event Handlers
        //****************************************
        protected void Page_Load(object sender, EventArgs e)
        {
            // Inherited from base class 
            m_CurrentCase = TabDialog.CurrentEntry;
            // Page_Load runs on every request and rebuilds all member state, so event handlers
            // that run after it can use these fields.
            this.m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
            this.m_OptAccess = TabDialog.Master.CreateOptionAccess(TabDialog.LoginString);
            // Hands the sorted user list cached in session to the option access, then writes it
            // back, so the list is kept in session across requests.
            m_OptAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
            Session["__optionAccessUserCache"] = m_OptAccess.GetSortedUserList();
            this.m_AbAccess = TabDialog.Master.CreateAbEntryAccess(TabDialog.LoginString);

            // Writes the client IDs of the deadline list and the hidden fields into global script
            // variables, so client script can find these controls under their generated names.
            phScript.Controls.Add(new LiteralControl("<script language=\"JavaScript\">var ddlDeadlineCtrlID=\"" + ddlDeadline.ClientID + "\"</script>"));
            phScript.Controls.Add(new LiteralControl("<script language=\"JavaScript\">var hidDeadLineValueCtrlID=\"" + hidDeadLineValue.ClientID + "\"</script>"));
            phScript.Controls.Add(new LiteralControl("<script language=\"JavaScript\">var hidPostBackCmdCtrlID=\"" + hidPostBackCmd.ClientID + "\"</script>"));
            // Does the same for the description text box through SessionVars.
            phScript.Controls.Add(new LiteralControl(SessionVars.ClientIDDeclaration(txtDesc)));

            m_SysUdfDefList = TabDialog.SystemUDFs; 
            m_UdfDefList = TabDialog.RegularUDFs;
            m_CurrentUser = (User)Session["loggedInUser"];

            // Controls are set up only on the first request or when returning from the dialog
            // view; on other postbacks view state keeps them.
            if (!IsPostBack || TabDialog.IsWindowSwitch)
            {
                var user = (User)Session["loggedInUser"];
                // Select the appropriate selected tab view if we don't have the rights for the basic info tab
                if (!user.Rights.CustomerServiceModify.Value)
                {
                    // Without modify rights the Basic Info button is hidden and the UDF view is
                    // opened by calling its click handler with a null sender.
                    this.btnSubTabBI.Visible = false;
                    btnSubTabUDFs_Click(null, EventArgs.Empty);
                }

                // Hide UDFs button if the user doesn't have the right
                if (!user.Rights.UdfDelete.Value && !user.Rights.UdfInsert.Value && !user.Rights.UdfModify.Value)
                {
                    // The UDF button stays visible if the user has any one of the UDF delete,
                    // insert or modify rights.
                    btnSubTabUDFs.Visible = false;
                }

                SetInterfaceStrings();

                // Handle the onclick for Product/Services
                const int productsId = 60028;
                // Looks up the system UDF with id productsId; its definition key is passed to the
                // table UDF dialog, with the text box ID to show the result in.
                var producProds = UdfManager.GetMyUdfByID(m_SysUdfDefList, productsId);
                btnPickupProdSvs.Attributes.Add("onclick", string.Format("return OpenTableUDFValueDlg('{0}', '{1}', 'edit', '{2}', null, false);", 
                    Server.UrlEncode(m_CurrentCase.Key),                 // Parent key 
                    Server.UrlEncode(producProds.definition.Key),        // UDF definition key
                    txtProdSvs.ClientID
                    ));

                // Handle the onclick for Category
                const int categoryID = 60025;
                // Same wiring for the category UDF, found by categoryID.
                var uDFCat = UdfManager.GetMyUdfByID(m_SysUdfDefList, categoryID);
                btnPickupCategory.Attributes.Add("onclick", string.Format("return OpenTableUDFValueDlg('{0}', '{1}', 'edit', '{2}', null, false);",
                    Server.UrlEncode(m_CurrentCase.Key),                 // Parent key 
                    Server.UrlEncode(uDFCat.definition.Key),             // UDF definition key
                    txtCategories.ClientID
                    ));

                // pickup contact     
                btnPickupContact.Attributes.Add("onclick",
                    string.Format("return OpenContactIndividualPickerDlg('{0}', '{1}');",
                        Server.UrlEncode(m_CurrentCase.ParentKey),
                        this.SelectedContactKey.ClientID));

                // Builds the UDF tree here too, so it is filled even while the Basic Info view is
                // active.
                DisplayUdf();

                // On a window switch the controls were just rebound empty, so the saved values are
                // put back afterwards.
                if (TabDialog.IsWindowSwitch)
                {
                    // Restore the case state when we come back from the "More" dialog
                    RestorePageViewState();
                }
            }

        }
        /// <summary>
        /// Similar to "OnPreRender". Occurs when switching between dialog and global view
        /// </summary>
        private void RestorePageViewState()
        {
            // Restore Basic Info Tab view state
            RestoreTabViewState_BI();
            // Restore UDF state
            RestoreTabViewState_UDF();
        }
        //
        // Basic Info Tab Code
        //
        protected void btnSubTabBI_Click(object sender, System.EventArgs e)
        {
            // Saves the current content before the view changes; the later restore calls read
            // those saved values.
            TabDialog.SaveContentData();
            this.btnSubTabBI.CssClass = "subTabSelected";
            this.btnSubTabUDFs.CssClass = "subTab";
            this.mtvCaseInfo.SetActiveView(this.vueBasicInfo);
            // The deadline list holds no real dates after binding, so the saved date is added back
            // before the view is shown.
            RestoreDeadLineValue();

            const int productsId = 60028;
            var producProds = UdfManager.GetMyUdfByID(m_SysUdfDefList, productsId);
            // Product and category text boxes are refilled from the system UDF values each time
            // the tab is opened.
            txtProdSvs.Text = producProds.DisplayValue;

            const int categoryID = 60025;
            var uDFCat = UdfManager.GetMyUdfByID(m_SysUdfDefList, categoryID);
            txtCategories.Text = uDFCat.DisplayValue;
        }
        protected void btnSubTabUDFs_Click(object sender, System.EventArgs e)
        {
            // Saves the content first, then redraws the UDF tree from the current UDF lists.
            TabDialog.SaveContentData();
            this.btnSubTabBI.CssClass = "subTab";
            this.btnSubTabUDFs.CssClass = "subTabSelected";
            this.mtvCaseInfo.SetActiveView(this.vueUdf);
            RestoreTabViewState_UDF();

        }

        /// <summary>
        /// Handles the postback after the contact picker; SelectedContactKey holds the chosen key
        /// or an empty or "undefined" value if nothing was chosen.
        /// </summary>
        protected void btnPickupContact_Click(object sender, EventArgs e)
        {
            TabDialog.SaveContentData();
            //  Handles the pickup of an Individual as being the ContactName
            if (SelectedContactKey.Value != "" && SelectedContactKey.Value != "undefined")
            {
                string sItem;
                string keyReturn = SelectedContactKey.Value;
                // Turns the address book key into the name shown in the list.
                sItem = MaxData.getEntryName(MaxData.getEntryByKey(m_AbAccess, keyReturn));

                // We already have the "remove" item, so remove the previous selection since
                // we have a new selection.
                if (ddlContactName.Items.Count > 1 && ddlContactName.Items[1].Value == RemoveItemKey)
                {
                    if (ddlContactName.Items.Count == 3)
                    {
                        ddlContactName.Items.Remove(ddlContactName.Items[2]);
                    }
                }
                // Since no "remove" item was present, the previous selection the the 2nd item.
                else
                {
                    if (ddlContactName.Items.Count == 2)
                    {
                        ddlContactName.Items.Remove(ddlContactName.Items[1]);
                    }
                }

                // The picked contact is always the last item, and it is selected.
                ddlContactName.Items.Add(new ListItem(sItem, keyReturn));
                ddlContactName.SelectedIndex = ddlContactName.Items.Count - 1;
            }

            // Restores the deadline because this postback rebuilt the page and the deadline list
            // holds no real dates.
            RestoreDeadLineValue();
        }
        /// <summary>
        /// Restore the DeadLine value the the tab connot get its values
        /// </summary>
        private void RestoreDeadLineValue()
        {
            // Restore DeadlineDate
            if (TabDialog.MainContentDataStorage[CtrlKey(this.ddlDeadline)] != null)
            {
                // A stored Remove value or a blank one is not added as an item, since the bound
                // list already has those entries; any other text becomes an item whose text and
                // value are both the stored string.
                string deadLineStr = TabDialog.MainContentDataStorage[CtrlKey(this.ddlDeadline)].ToString();
                if (string.Compare(deadLineStr, RemoveItemKey, true) != 0 && !string.IsNullOrEmpty(deadLineStr.Trim()))
                {
                    ddlDeadline.Items.Add(new ListItem(deadLineStr, deadLineStr));
                }
                // The item is added before the base restore so that the stored value is present
                // among the list items when the selection is set.
                base.RestoreCtrlValue(this.ddlDeadline);
            }
        }

        protected void btnPickupProdSvs_Click(object sender, EventArgs e)
        {
            // Runs after the product dialog returns; the text box is refreshed from the system
            // UDF's current display value.
            const int productsId = 60028;
            var producProds = UdfManager.GetMyUdfByID(m_SysUdfDefList, productsId);
            txtProdSvs.Text = producProds.DisplayValue;

            // Sets Tag to 1 on each system UDF definition whose TypeId equals productsId.
            foreach (UdfDefinition def in m_SysUdfDefList)
                if (def.TypeId == productsId)
                    def.Tag = 1;
        }

        protected void btnPickupCategory_Click(object sender, EventArgs e)
        {
            // Same refresh and Tag marking for the category UDF.
            const int categoryID = 60025;
            var uDFCat = UdfManager.GetMyUdfByID(m_SysUdfDefList, categoryID);
            txtCategories.Text = uDFCat.DisplayValue;

            foreach (UdfDefinition def in m_SysUdfDefList)
                if (def.TypeId == categoryID)
                    def.Tag = 1;
        }
        //  Value gotten from Page_Load
        protected void RestoreTabViewState_BI()
        {
            // Restore ddlContactName 
            if (TabDialog.MainContentDataStorage[CtrlKey(this.ddlContactName)] != null)
            {
                // A saved contact key other than Remove or blank is looked up again in the address
                // book, because the bound contact list holds no contacts.
                string contactKey = TabDialog.MainContentDataStorage[CtrlKey(this.ddlContactName)].ToString();
                if (string.Compare(contactKey, RemoveItemKey, true) != 0 && !string.IsNullOrEmpty(contactKey.Trim()))
                {
                    string contactName = MaxData.getEntryName(MaxData.getEntryByKey(m_AbAccess, contactKey));
                    ddlContactName.Items.Add(new ListItem(contactName, contactKey));
                }
                base.RestoreCtrlValue(this.ddlContactName);
            }

            // Product and category are read from the system UDF list, not from saved control
            // values.
            const int productsId = 60028;
            var producProds = UdfManager.GetMyUdfByID(m_SysUdfDefList, productsId);
            txtProdSvs.Text = producProds.DisplayValue;

            const int categoryID = 60025;
            var uDFCat = UdfManager.GetMyUdfByID(m_SysUdfDefList, categoryID);
            txtCategories.Text = uDFCat.DisplayValue;

            // Restore Subject
            base.RestoreCtrlValue(this.mcbSubject);

            // Restore Description
            base.RestoreCtrlValue(this.txtDesc);

            // Restore Queue
            base.RestoreCtrlValue(this.ddlQueue);

            // Restore Type
            base.RestoreCtrlValue(this.ddlType);

            // Restore Reason
            base.RestoreCtrlValue(this.ddlReason);

            // Restore Origin
            base.RestoreCtrlValue(this.ddlOrigin);

            // Restore DeadlineDate
            RestoreDeadLineValue();

            // Restore Status
            base.RestoreCtrlValue(this.ddlStatus);

            // Restore Case Owner
            base.RestoreCtrlValue(this.ddlOwner);

            // Restore Assigned To
            base.RestoreCtrlValue(this.ddlAssignTo);

            // Restore Priority
            base.RestoreCtrlValue(this.ddlPriority);

            // Restore Severity
            base.RestoreCtrlValue(this.ddlSeverity);
        }
        //
        //  UDF Tab Code
        //
        #region UDF
        protected void DisplayUdf()
        {
            // Drawing is left to GlobalEditHelper, which takes the regular UDFs, the show-hidden
            // setting and the current entry key.
            var helper = new GlobalEditHelper(Server, Page);
            helper.DisplayUdf(tvwUdfs, TabDialog.RegularUDFs, chkShowHidden.Checked, TabDialog.CurrentEntryKey);
        }

        /// <summary>
        /// Walks the UDF definition tree depth first: folders become expandable nodes and their
        /// children are added under them by recursion, while items become leaf nodes.
        /// </summary>
        private void AddUdfTreeNodes(TreeNode parentNode, ReadOnlyCollection<UdfDefNode> udfDefNodes)
        {
            for (var i = 0; i < udfDefNodes.Count; i++)
            {
                var udfDefNode = udfDefNodes[i];
                if (udfDefNode.IsFolder)
                {
                    var udfDefFolder = (UdfDefFolder)udfDefNode;
                    var udfTreeNode = AddUdfTreeFolder(parentNode, udfDefFolder);
                    // Recurses into the folder's own nodes with the new tree node as parent.
                    AddUdfTreeNodes(udfTreeNode, udfDefFolder.Nodes);
                }
                else
                {
                    var udfDefItem = (UdfDefItem)udfDefNode;
                    // The return value is not used, so an item that AddUdfTreeItem hides simply
                    // adds nothing.
                    AddUdfTreeItem(parentNode, udfDefItem);
                }
            }
        }


        /// <summary>
        /// Creates a collapsed folder node; clicking it only expands it.
        /// </summary>
        private TreeNode AddUdfTreeFolder(TreeNode parentNode, UdfDefFolder udfDefFolder)
        {
            var treeNode = new TreeNode();
            treeNode.SelectAction = TreeNodeSelectAction.Expand;

            if (udfDefFolder.Tag != null)
            {
                // A non-null Tag is cast to int and matched against UdfBaseType to pick the
                // record-type icon; a value that matches no case leaves ImageUrl unset.
                switch ((int)udfDefFolder.Tag)
                {
                    case (int)UdfBaseType.Company: treeNode.ImageUrl = ABGridResource.Company; break;
                    case (int)UdfBaseType.Contact: treeNode.ImageUrl = ABGridResource.Contact; break;
                    case (int)UdfBaseType.Individual: treeNode.ImageUrl = ABGridResource.Individual; break;
                    case (int)UdfBaseType.CSCase: treeNode.ImageUrl = CSCaseGridResource.CSCase; break;
                    case (int)UdfBaseType.Oppt: treeNode.ImageUrl = OppGridResource.Opportunity; break;
                    case (int)UdfBaseType.Unknown: treeNode.ImageUrl = ABGridResource.Unknown; break;
                }
            }
            else
            {
                // Folders without a Tag get the plain folder icon.
                treeNode.ImageUrl = Images.UDF.Folder;
            }

            const string TREENODE_TEMPLATE = "<table cellPadding=0 cellspacing=0 width='100%' class='udfTreeNode'><tr><td align='left' width='276px'>{0}</td><td width='154px' s>&nbsp;</td><td >&nbsp;</td></tr></table>";
            // The folder name is cut to 40 characters and HTML-encoded before it is placed in the
            // fixed-width table.
            treeNode.Text = string.Format(TREENODE_TEMPLATE,
                Server.HtmlEncode(MaxData.TrimLongString(udfDefFolder.Text, 40)));
            // An empty Value marks the node as a folder; item nodes carry their object key.
            treeNode.Value = "";

            parentNode.ChildNodes.Add(treeNode);

            treeNode.Expanded = false;
            return treeNode;
        }

        private TreeNode AddUdfTreeItem(TreeNode parentNode, UdfDefItem udfDefItem)
        {
            var udfDef = udfDefItem.UdfDef;

            // Inactive items are hidden either when they have no field value or when bit 4 of
            // UserInt is set.
            bool hideWhenInactive = (udfDef.Field == null) || (udfDef.UserInt & 4) > 0;

            //  Hide all the folders and sub UDFs
            if (!chkShowHidden.Checked)
            {

                // Unless Show hidden is checked, an inactive item meeting the rule above, or any
                // item inside an inactive folder, gets no node and null is returned.
                if ((udfDef.Inactive && hideWhenInactive) || udfDef.InInactiveFolder)
                {
                    return null;
                }
            }

            var treeNode = new TreeNode();
            // Item nodes do nothing when clicked; editing goes through the onclick handlers put
            // into the node's HTML.
            treeNode.SelectAction = TreeNodeSelectAction.None;
            treeNode.ImageUrl = UdfHelper.GetUdfTypeImage(udfDef.DataType);
            SetUdfDefTreeNode(treeNode, udfDefItem);
            parentNode.ChildNodes.Add(treeNode);
            return treeNode;
        }

        private void SetUdfDefTreeNode(TreeNode node, UdfDefItem udfDefItem)
        {
            var udfDef = udfDefItem.UdfDef;
            string strName, strUdfVal, strEmptyVal;
            // Both value cells start as a spacer image, so a UDF with no field shows spacers in
            // both cells.
            strUdfVal = strEmptyVal = GridImages.Tag(GridImages.Common.SpacerImage);
            strName = Server.HtmlEncode(MaxData.TrimLongString(udfDef.FieldName, 40));
            // Mandatory UDFs get "(*)" after their name.
            if (udfDef.Mandatory)
                strName += "(*)";
            if (udfDef.Field != null)
            {
                // A normal value goes in the edit cell; a value that is an MxRemove field goes in
                // the second cell and leaves the edit cell empty.
                if (!MxRemove.IsMxRemoveField(udfDef.Field))
                {
                    strUdfVal = Server.HtmlEncode(MaxData.TrimLongString(udfDef.Field.ToFriendlyString(MaxData.GetPortalCultureString()), 25));
                    strEmptyVal = "";
                }
                else
                {
                    strUdfVal = "";
                    strEmptyVal = Server.HtmlEncode(MaxData.TrimLongString(udfDef.Field.ToFriendlyString(MaxData.GetPortalCultureString()), 25));
                }
            }

            // Non-table types and single-select tables use the simple dialog; only multi-select
            // TABLE UDFs use the table dialog. The bitwise OR gives the same result as || here.
            bool isSimpleType = (udfDef.DataType != UdfDataType.TABLE) | udfDef.SingleSelect;
            var udfDefKey = Server.UrlEncode(udfDef.Key);
            var parentKey = Server.UrlEncode(m_CurrentCase.Key);
            // The object key is the URL-encoded case key followed by the URL-encoded definition
            // key; the "ed-" and "rm-" prefixes give the two value cells their element IDs, which
            // the dialogs are told about.
            string objectKey = parentKey + udfDefKey;
            string edValID = "ed-" + objectKey;
            string rmValID = "rm-" + objectKey;

            string onclickEDLine, onclickRMLine;
            if (isSimpleType)
            {
                onclickEDLine = string.Format("onclick='{0}(\"{1}\", \"{2}\",\"{3}\",\"{4}\",\"{5}\",false);'",
                    "OpenSimpleUDFValueDlg", parentKey, udfDefKey, "edit", edValID, rmValID);
                // For a single-select table the remove click still opens in "edit" mode; other
                // simple types open in "remove" mode; the final true flag marks it as the remove
                // click.
                onclickRMLine = string.Format("onclick='{0}(\"{1}\", \"{2}\",\"{3}\",\"{4}\",\"{5}\",true);'",
                    "OpenSimpleUDFValueDlg", parentKey, udfDefKey, udfDef.DataType == UdfDataType.TABLE ? "edit" : "remove", edValID, rmValID);
            }
            else
            {
                onclickEDLine = string.Format("onclick='{0}(\"{1}\", \"{2}\",\"{3}\",\"{4}\",\"{5}\", false);'",
                    "OpenTableUDFValueDlg", parentKey, udfDefKey, "edit", edValID, rmValID);
                onclickRMLine = string.Format("onclick='{0}(\"{1}\", \"{2}\",\"{3}\",\"{4}\",\"{5}\", true);'",
                    "OpenTableUDFValueDlg", parentKey, udfDefKey, "edit", edValID, rmValID);
            }

            //  Without the right to delete, the remove action is disabled.
            if (!m_CurrentUser.Rights.UdfDelete.Value)
            {
                // Without the UDF delete right the remove cell gets no onclick handler.
                onclickRMLine = "";
            }

            if (!m_CurrentUser.Rights.UdfInsert.Value && !m_CurrentUser.Rights.UdfModify.Value)
            {
                // The edit handler is kept if the user has either the insert or the modify right.
                onclickEDLine = "";
            }


            string strSpace = "";
            const int NAME_COL_WIDTH = 260;
            const int LEVEL_INDENT = 18;
            // Name column narrows 18px per level: at Level 2 it is 260 - 36 = 224px, so the value
            // columns stay lined up across indent levels.
            var udfNameColWidth = NAME_COL_WIDTH - LEVEL_INDENT * udfDefItem.Level;
            // Placeholders: {0} name width, {1} edit onclick, {2} name, {3} spacer, {4} value, {5}
            // edit cell ID, {6} second-cell value, {7} remove cell ID, {8} remove onclick.
            const string TREENODE_TEMPLATE = "<table cellPadding=0 cellspacing=0 width='100%' class='udfTreeNode' onmouseover='selectUdfTreeNode(this)' onmouseout='deselectUdfTreeNode(this)'><tr><td align='left' width='{0}px' {1}>{2}</td><td align='center' width='8px' {1}>{3}</td><td width='1px' id='idNotTouch' ></td><td {1} id='{5}' width='150px' >{4}</td><td width='1px' id='idNotTouch' ></td><td {8} id='{7}' >{6}</td></tr></table>";
            // Predefined UDFs show name and both values in bold.
            strName = UdfHelper.IsPredefined(udfDef) ? UdfHelper.MakeBoldHTML(strName) : strName;
            strUdfVal = UdfHelper.IsPredefined(udfDef) ? UdfHelper.MakeBoldHTML(strUdfVal) : strUdfVal;
            strEmptyVal = UdfHelper.IsPredefined(udfDef) ? UdfHelper.MakeBoldHTML(strEmptyVal) : strEmptyVal;
            node.Text = string.Format(TREENODE_TEMPLATE,
                udfNameColWidth,
                onclickEDLine,
                strName,
                strSpace,
                strUdfVal,
                edValID,
                strEmptyVal,
                rmValID,
                onclickRMLine);
            // The node's Value is the object key, so it can be matched to the cell IDs built
            // above.
            node.Value = objectKey;
        }

        protected void chkShowHidden_CheckedChanged(object sender, EventArgs e)
        {
            // Redraws the tree with the new show-hidden setting, the same way as DisplayUdf.
            var helper = new GlobalEditHelper(Server, Page);
            helper.DisplayUdf(tvwUdfs, TabDialog.RegularUDFs, chkShowHidden.Checked, TabDialog.CurrentEntryKey);
        }

        /// <summary>
        /// Restore the UDF tree view
        /// </summary>
        protected void RestoreTabViewState_UDF()
        {
            // The tree is rebuilt from the current UDF lists instead of being restored from saved
            // values.
            DisplayUdf();
        }

        #endregion

        /// <summary>
        /// Adds nothing to the base class save and returns its result.
        /// </summary>
        public override bool SaveData()
        {
            return base.SaveData();
        }

    }

}
