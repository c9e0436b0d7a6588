/*
 * Builds a two-branch tree of merge fields for the owner type named in the query string. The first
 * branch holds basic fields and starts expanded. The second holds user-defined fields grouped into
 * folders, starts collapsed, and appears only when the logged-in user may read them. Page_Load
 * needs the address-book object in session, then SetOwnerType reads ownertype and abentrykey and
 * calls SetupFields, which fills Fields from a sorted master option list plus the UDF definitions
 * for that owner's object key. The two tree builders read Fields back and filter by abEntryKey and
 * currency support, giving each leaf a javascript: URL that calls the client displayField
 * function.
 */
namespace Valraria.Employee.Dialogs
{
    using System;
    using System.Collections;
    using System.Web;
    using System.Web.UI.WebControls;
    using Comparers;
    using Data;

    /// <summary>
    /// IRequiresSessionState gives the page Session, from which it takes the address-book object,
    /// the logged-in user, the string resource manager and the portal folder name.
    /// </summary>
    public class MergeFieldList : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        // The page language
        protected string interfaceStringDialogTitle = "";
        protected string interfaceStringLoading = "";

        protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblWait;
        protected System.Web.UI.WebControls.Panel LoadingPanel;
        protected System.Web.UI.WebControls.TreeView TreeViewControl;
        protected System.Web.UI.WebControls.Panel TreeViewPanel;
        protected System.Web.UI.HtmlControls.HtmlForm FieldsList;

        /// <summary>
        /// Typed view of Context.Profile; the cast throws if the profile object is not a
        /// DefaultProfile.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)Context.Profile;
            }
        }

        /// <summary>
        /// Typed view of the application instance; the cast throws if it is not the page's
        /// global_asax class.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }

        /// <summary>
        /// Set in OnInit through SetInterfaceStrings and reused by Page_Load for the branch
        /// captions and the unknown-owner alert.
        /// </summary>
        private RenvaZa.StrResourceMgr m_StrResMgr;
        /// <summary>
        /// Taken from Session["maxAb"]; every access object below is created from it with
        /// LoginString.
        /// </summary>
        private Valraria.Data.AddressBookMaster m_maxAb;
        /// <summary>
        /// Set in Page_Load and read by BuildUDFFieldsTree; SetupFields declares a local of the
        /// same name that hides it.
        /// </summary>
        private Valraria.Data.UdfAccess udfAccess;
        private Valraria.Data.User oUser;
        private string LoginString;
        /// <summary>
        /// SetupFields assigns a new MaxFields before the owner-type switch, so for an ownertype
        /// outside 1 to 5 it is empty rather than null.
        /// </summary>
        private MaxFields Fields;
        /// <summary>
        /// Values 1 to 5 pick the master field list in SetupFields; 1 is also used when the query
        /// string has no ownertype.
        /// </summary>
        private int OwnerType = 1;    // default to Ab Entry
        /// <summary>
        /// A non-empty value hides a set of system basic fields and adds a "Name and Address" node;
        /// unless it is "SendEmail" it also limits the UDF branch to fields read for that key.
        /// </summary>
        private string abEntryKey = "";  // added for EM only

        // Set the language of the page
        private void SetInterfaceStrings()
        {
            // Runs from OnInit, so the manager is in place before Page_Load asks it for captions.
            m_StrResMgr = (RenvaZa.StrResourceMgr)Session["StringResourceManager"];
            this.interfaceStringDialogTitle = m_StrResMgr.GetString(-1, "GEN_MERGE_FLD_LIST_DIALOG_TITLE"); // Merge Field List
            this.lblWait.InnerText = m_StrResMgr.GetString(-1, "GEN_LOADING_WAIT"); // Loading... Please wait.
        }

        // Get the nodes and populate the tree
        // This method populate the tree dynamically
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Without the address-book object in session the request ends with
            // UnauthorizedAccessException before any tree work.
            if (Session["maxAb"] != null)
            {
                LoginString = UserAccess.CheckLogin(this);
                m_maxAb = (Valraria.Data.AddressBookMaster)Session["maxAb"];
                oUser = (Valraria.Data.User)Session["loggedInUser"];
                udfAccess = m_maxAb.CreateUdfAccess(LoginString);
            }
            else
            {
                throw new System.UnauthorizedAccessException();
            }

            // Runs before the Images URLs are read for the script block and the node icons below.
            Images.SetPortalFolderName(Session["PortalRootName"]);

            // Setting the styles. Font, size
            TreeViewControl.NodeStyle.HorizontalPadding = System.Web.UI.WebControls.Unit.Pixel(5);
            TreeViewControl.NodeStyle.Font.Name = "Arial";
            TreeViewControl.NodeStyle.Font.Size = System.Web.UI.WebControls.FontUnit.Point(8);
            // Copying the normal colour makes a selected node look the same as the others.
            TreeViewControl.SelectedNodeStyle.ForeColor = TreeViewControl.NodeStyle.ForeColor;
            TreeViewControl.RootNodeStyle.Font.Bold = true;

            // Fills OwnerType, abEntryKey and Fields, all of which the tree code below depends on.
            SetOwnerType();

            // Declares client variables colBtnUrl and expBtnUrl holding the collapse and expand
            // icon URLs; the "decl" key registers the block once per page.
            this.Page.RegisterClientScriptBlock("decl", "<script language=javascript>var colBtnUrl = '" + Images.ABGrid.CollapseIcon + "'; var expBtnUrl = '" + Images.ABGrid.ExpandIcon + "'; </script>");

            if (Fields != null)
            {
                // The tree is rebuilt on every load, postbacks included, so old nodes are cleared
                // first.
                TreeViewControl.Nodes.Clear();
                TreeNode rootNode;

                rootNode = new TreeNode(m_StrResMgr.GetString(-1, "GEN_MERGE_FLD_LIST_BASIC"));
                rootNode.Expanded = true;
                // With Expand as the select action, clicking the branch caption only toggles it
                // and never selects it.
                rootNode.SelectAction = TreeNodeSelectAction.Expand;

                BuildBasicFieldsTree(rootNode);
                TreeViewControl.Nodes.Add(rootNode);

                // The UDF branch is added only when the user's UdfRead right is true.
                if (oUser.Rights.UdfRead.Value)
                {
                    TreeNode udfRootNode;
                    udfRootNode = new TreeNode(m_StrResMgr.GetString(-1, "GEN_MERGE_FLD_LIST_UDF"));
                    udfRootNode.Expanded = false;
                    udfRootNode.SelectAction = TreeNodeSelectAction.Expand;

                    BuildUDFFieldsTree(udfRootNode);

                    TreeViewControl.Nodes.Add(udfRootNode);
                }
            }
            else
            {
                // Shown only when Fields is null.
                SessionVars.Alert(this, m_StrResMgr.GetString(-1, "GEN_MERGE_FLD_LIST_OWNER_TYPE_UNKNOWN"));
            }
        }

        // Retrieves the Owner type from the query string if present, or assumes it to be an AbEntry
        private void SetOwnerType()
        {
            // Int32.Parse throws FormatException for a non-numeric ownertype, which fails the
            // request.
            if (Request.QueryString["ownertype"] != null)
            {
                OwnerType = System.Int32.Parse(Request.QueryString["ownertype"].ToString());
            }
            else
            {
                OwnerType = 1;
            }
            // SetupFields reads OwnerType set above; abEntryKey is read later by the tree
            // builders.
            SetABEntryKey();
            SetupFields();
        }

        private void SetABEntryKey()
        {
            if (Request.QueryString["abentrykey"] != null)
            {
                abEntryKey = Request.QueryString["abentrykey"].ToString();
            }
            else
            {
                abEntryKey = "";	//Default to "" indicating, contact/company in not present , this we will use to exclude
                //few IDs in UDFs list.
            }
        }

        /// <summary>
        /// Picks the master option list for OwnerType, sorts and filters it, turns each usable
        /// option into a MaxField, then appends the UDF definitions for the owner's object key.
        /// </summary>
        private void SetupFields()
        {
            Fields = new MaxFields();

            ColumnSetupAccess m_accColumnSetup = m_maxAb.CreateColumnSetupAccess(LoginString);

            OptionList masterFieldList = null;
            string objectKey = "";

            switch (OwnerType)
            {
                // The extra option for owner type 1 carries AlternateSortValue "4", which the
                // parse loop below turns into type id 4, so it is kept as a basic field.
                case 1:
                    masterFieldList = Column.GetAbEntryMergeFieldList();
                    ColumnSetupProperties.CorrectFieldNames(this, ref masterFieldList);
                    Option entryTypeIcon = new Option(-2, "Entry Type Icon", "Y.888888", "4");
                    masterFieldList.Add(entryTypeIcon);
                    AbEntry entry = new AbEntry();
                    // The key of a new object of the owner's type is used only to read that type's
                    // UDF definitions.
                    objectKey = entry.Key;
                    break;
                case 2:
                    masterFieldList = new OptionList();
                    OptionList opportunityFieldList = Column.GetOpportunityMergeFieldList();
                    // Without multi-currency support, the three currency and corporate revenue
                    // options are dropped by exact field value; with it every opportunity option
                    // is kept.
                    bool currencySupportEnabled = MaxData.IsMultiCurrencySupportEnabled(m_accColumnSetup);
                    foreach (Option opt in opportunityFieldList)
                    {
                        if (currencySupportEnabled
                                || ((opt.FieldValue.CompareTo("O.RevenueCurrencyKey") != 0)
                                    && (opt.FieldValue.CompareTo("O.RevenueCurrencyCode") != 0)
                                    && (opt.FieldValue.CompareTo("O.CorporateActualRevenue") != 0)))
                        {
                            masterFieldList.Add(opt);
                        }
                    }
                    Opportunity opportunity = new Opportunity();
                    objectKey = opportunity.Key;
                    break;
                case 3:
                    masterFieldList = Column.GetCSCaseMergeFieldList();
                    CSCase csCase = new CSCase();
                    objectKey = csCase.Key;
                    break;
                case 4:
                    masterFieldList = Column.GetCampaignMergeFieldList();
                    Campaign campaign = new Campaign();
                    objectKey = campaign.Key;
                    break;
                case 5:
                    masterFieldList = Column.GetTaskMergeFieldList();
                    Task task = new Task();
                    objectKey = task.Key;
                    break;
                // Returns with Fields still empty, so both branches get no field nodes.
                default:
                    return;
            }

            // The options are copied into an ArrayList so OptionsComparer can sort them, then
            // masterFieldList is cleared and refilled in that sorted order.
            ArrayList sortableFields = new ArrayList(masterFieldList.Count);

            foreach (Option opt in masterFieldList)
            {
                sortableFields.Add(opt);
            }

            sortableFields.Sort(new OptionsComparer());

            masterFieldList.Clear();

            // Set when any Company UDF definition has TypeId 59900; if none does, options whose
            // FieldValue contains "U.59900" are left out.
            bool has59900Field = false;
            {
                DetailFieldAccess m_accDetail = m_maxAb.CreateDetailFieldAccess(LoginString);
                m_accDetail.SetObjectCulture(MaxData.GetPortalCultureString(this));
                UdfDefinitionList companies = m_accDetail.ReadUdfDefinitionList(new Valraria.Data.Company().Key);
                foreach (UdfDefinition u in companies)
                {
                    if (u.TypeId == 59900)
                    {
                        has59900Field = true;
                        break;
                    }
                }

                foreach (Option opt in sortableFields)
                {
                    if (has59900Field || opt.FieldValue.IndexOf("U.59900") == -1)
                    {
                        masterFieldList.Add(opt);
                    }
                }

                // Each kept option becomes a MaxField with its field value in brackets, so a value
                // "X.Y" becomes "[X.Y]".
                foreach (Option opt in masterFieldList)
                {
                    int typeId = 0;

                    // An option whose AlternateSortValue is not an integer, or parses to 0, is
                    // skipped; throwing on zero sends it to the same catch.
                    try
                    {
                        typeId = int.Parse(opt.AlternateSortValue);
                        if (typeId == 0)                                                    // Added    : Performance Impact
                            throw (new Exception());                                        // Reason   : UDF's and Basic Fields
                    }                                                                       //              may share same name
                    catch (Exception)                                                       // NOTE     : the culture may be important in
                    {                                                                       //               the future, there's no way to 
                        continue;                                                           //               check specific properties of any
                    }                                                                       //               given culture, I.E. SI.EmailAddrX

                    MaxField mField = new MaxField(opt.DisplayValue, "[" + opt.FieldValue + "]", typeId);
                    // Territory and Territory Status are added only when the edition offers
                    // territory management; other labels are always added.
                    if (mField.Label.Equals("Territory") || mField.Label.Equals("Territory Status"))
                    {
                        if (Editions.isTerritoryManagementAvailable(Session))
                        {
                            Fields.Add(mField);
                        }
                    }
                    else
                    {
                        Fields.Add(mField);
                    }
                }

                // The owner's UDF definitions are read in the portal culture, sorted with
                // UDFComparer and copied in that order into a UdfDefinitionList for Fields.
                UdfDefinitionList fieldList = new UdfDefinitionList();
                UdfAccess udfAccess = m_maxAb.CreateUdfAccess(LoginString);
                udfAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));
                ArrayList currentUdf = new ArrayList(udfAccess.ReadUdfDefinitionList(objectKey));
                currentUdf.Sort(new UDFComparer());

                for (int count = 0; count < currentUdf.Count; count++)
                {
                    fieldList.Add((UdfDefinition)currentUdf[count]);
                }

                Fields.AddList(fieldList, 0, false);
            }
        }

        /// <summary>
        /// Adds one child under rootFolder for each basic field that passes the currency and
        /// abEntryKey filters, plus the extra "Name and Address" node.
        /// </summary>
        private void BuildBasicFieldsTree(TreeNode rootFolder)
        {
            //Build the elements on the first folder in memory
            System.Collections.IEnumerator enumClient = Fields.GetBasicFields(true);

            // Here currency support means a non-empty corporate currency key; without one, a field
            // labelled "Currency" in any case is hidden.
            bool currencySupportEnabled = 0 < m_maxAb.CreateAbEntryAccess(LoginString).ReadCorporateCurrencyKey().Length;

            while (enumClient.MoveNext())
            {
                MaxField mxField = (MaxField)enumClient.Current;

                if (currencySupportEnabled || mxField.Label.ToUpper().CompareTo("CURRENCY") != 0)
                {
                    // With an empty abEntryKey every field passes; otherwise eleven system labels,
                    // compared upper-cased, are hidden.
                    if (abEntryKey == ""
                            || ((mxField.Label.ToUpper().CompareTo("ACCOUNTING LINK TYPE") != 0)
                              && (mxField.Label.ToUpper().CompareTo("CLIENT NAME") != 0)
                              && (mxField.Label.ToUpper().CompareTo("CREATION DATE") != 0)
                              && (mxField.Label.ToUpper().CompareTo("CREATOR") != 0)
                              && (mxField.Label.ToUpper().CompareTo("ENTRY TYPE") != 0)
                              && (mxField.Label.ToUpper().CompareTo("ENTRY TYPE ICON") != 0)
                              && (mxField.Label.ToUpper().CompareTo("LAST MODIFIED DATE") != 0)
                              && (mxField.Label.ToUpper().CompareTo("MODIFIED BY") != 0)
                              && (mxField.Label.ToUpper().CompareTo("RECEIVES MAIL") != 0)
                              && (mxField.Label.ToUpper().CompareTo("RELATIONSHIP TYPE") != 0)
                              && (mxField.Label.ToUpper().CompareTo("SECURITY") != 0)))
					{
                        // The node value is "_" plus the field ID, so ID 12 gives "_12", and the
                        // same string is passed to displayField.
                        string fieldId = "_" + mxField.ID.ToString();
                        string fieldName = mxField.Label;
                        string fieldImage = GetImageURL(mxField);
                        // For a field with a UDF definition, the definition's field name replaces
                        // the label as caption and script argument.
                        if (mxField.Definition != null)
                        {
                            UdfDefinition fieldDefinition = mxField.Definition;
                            fieldName = fieldDefinition.FieldName;
                        }
                        // The caption is HTML-encoded for the tree, while the script argument is
                        // escaped separately by JsStringArgument.
                        TreeNode folderNode = new TreeNode(Server.HtmlEncode(fieldName), fieldId, fieldImage);
                        folderNode.SelectAction = TreeNodeSelectAction.Select;
                        folderNode.NavigateUrl = string.Format("javascript:displayField(\"{0}\",\"{1}\");", fieldId, JsStringArgument(fieldName));
                        rootFolder.ChildNodes.Add(folderNode);
                        // When abEntryKey is set, a "Name and Address" node with value "_" follows
                        // the node named exactly "Name".
                        if ((abEntryKey != "") && (fieldName == "Name"))
                        {
                            fieldId = "_";
                            fieldName = "Name and Address";
                            fieldImage = Images.UDF.AlphaNumeric;
                            folderNode = new TreeNode(fieldName, fieldId, fieldImage);
                            folderNode.SelectAction = TreeNodeSelectAction.Select;
                            folderNode.NavigateUrl = string.Format("javascript:displayField(\"{0}\",\"{1}\");", fieldId, fieldName);
                            rootFolder.ChildNodes.Add(folderNode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Places each shown UDF under nodes built from its backslash-separated folder path, or
        /// directly under rootFolder when it has no folder.
        /// </summary>
        private void BuildUDFFieldsTree(TreeNode rootFolder)
        {
            bool found;
            //Build the elements on the first folder in memory
            System.Collections.ArrayList fieldList = Fields.GetUDFs();

            Hashtable folderTable = new Hashtable();

            UdfDefinitionList udfDefinitionList = null;

            // For an entry key other than "SendEmail", only fields matching one of the entry's
            // definitions by folder and field name are shown; with no list every field counts as
            // found.
            if (abEntryKey != "" && !abEntryKey.Equals("SendEmail"))
            {
                udfDefinitionList = udfAccess.ReadUdfDefinitionAndUdfList(abEntryKey, true);
            }

            foreach (MaxField mxField in fieldList)
            {
                UdfDefinition udfDef = mxField.Definition;

                if (udfDefinitionList != null)
                {
                    found = false;
                    foreach (UdfDefinition udf in udfDefinitionList)
                    {
                        if (udf.Folder == udfDef.Folder
                                && udf.FieldName == udfDef.FieldName)
                        {
                            found = true;
                            break;
                        }
                    }
                }
                else
                {
                    found = true;
                }

                // Fields with type ids 58850 to 58853 or 59900 are never shown in this branch.
                if (found
                        && (58850 != mxField.UdfTypeId)
                        && (58851 != mxField.UdfTypeId)
                        && (58852 != mxField.UdfTypeId)
                        && (58853 != mxField.UdfTypeId)
                        && (59900 != mxField.UdfTypeId))
                {
                    string fieldId = "_" + mxField.ID.ToString();
                    string fieldName = mxField.Label;

                    // The script argument is the folder path joined to the label, so folder
                    // "Sales" and label "Region" give "Sales\Region"; with no folder it is the
                    // label alone.
                    string fieldFolder = udfDef.Folder;
                    
                    if (!string.IsNullOrEmpty(fieldFolder))
                        fieldFolder += @"\";
                    
                    fieldFolder += fieldName;
                    string fieldImage = GetImageURL(mxField);
                    // The caption, unlike the script argument, uses the definition's field name
                    // and adds " (*)" for mandatory fields.
                    fieldName = udfDef.FieldName + (udfDef.Mandatory ? " (*)" : "");

                    TreeNode folderNode = new TreeNode(Server.HtmlEncode(fieldName), fieldId, fieldImage);
                    folderNode.SelectAction = TreeNodeSelectAction.Select;
                 	folderNode.NavigateUrl = string.Format("javascript:displayField(\"{0}\",\"{1}\");", fieldId, JsStringArgument(fieldFolder));

                    // A path such as "Sales\East" creates "Sales" under rootFolder and "East"
                    // under "Sales", with the leaf under "East"; a later field in "Sales\East"
                    // finds both in folderTable and adds its leaf to the existing "East" node.
                    if (udfDef.Folder != string.Empty)//no folder -> should be directed into the udf folder
                    {
                        string[] folders = new string[] { udfDef.Folder };

                        if (udfDef.Folder.IndexOf('\\') > -1)
                        {
                            folders = udfDef.Folder.Split(new char[] { '\\' });
                        }

                        string parentFolder = "";

                        foreach (string folderName in folders)
                        {
                            //if this folder is already created
                            if (folderTable.ContainsKey(folderName))
                            {
                                //and this is the last folder in the udf folder -> add the udf leaf node
                                if (folderName == folders[folders.Length - 1])
                                {
                                    ((TreeNode)folderTable[folderName]).ChildNodes.Add(folderNode);
                                }
                            }
                            else
                            {
                                // Create the current one
                                TreeNode currentNode = new TreeNode(Server.HtmlEncode(folderName));
                                // Folder nodes start collapsed, only expand on click, show the
                                // folder icon and are never selected.
                                currentNode.Expanded = false;
                                currentNode.ImageUrl = Images.UDF.Folder;
                                currentNode.SelectAction = TreeNodeSelectAction.Expand;
                                currentNode.Selected = false;

                                // and this is the last folder in the udf folder -> add the udf leaf node
                                if (folderName == folders[folders.Length - 1])
                                {
                                    currentNode.ChildNodes.Add(folderNode);
                                }

                                if (folderName == folders[0])
                                {	// if this is the first folder -> attach it to the root folder
                                    rootFolder.ChildNodes.Add(currentNode);
                                }
                                else
                                {
                                    //attach it to its parent
                                    if (folderTable.ContainsKey(parentFolder))
                                    {
                                        ((TreeNode)folderTable[parentFolder]).ChildNodes.Add(currentNode);
                                    }
                                }

                                // Folder nodes are keyed by their own segment name, which is how
                                // later fields find them.
                                folderTable.Add(folderName, currentNode);
                            }
                            // The previous segment becomes the parent for the next new folder
                            // node.
                            parentFolder = folderName;
                        }
                    }
                    else
                    {
                        // An empty Folder sends the leaf straight to the UDF branch.
                        rootFolder.ChildNodes.Add(folderNode);	//attach directly to the root folder
                    }
                }
            }
        }

        // Encodes a value for use inside a double-quoted string literal of a javascript: URL
        private static string JsStringArgument(string value)
        {
            return HttpUtility.JavaScriptStringEncode(value).Replace("%", "\\u0025");
        }

        /// <summary>
        /// Fields with a UDF definition get the icon for its data type; for other fields
        /// AssociatedIcon 1 to 4 gives alphanumeric, numeric, date and table, and any other value
        /// alphanumeric.
        /// </summary>
        private string GetImageURL(MaxField mxField)
        {
            if (mxField.Definition != null)
            {
                return GetUDFImageURL(mxField.Definition);
            }
            else
            {
                string imageUrlReturned = "";

                switch (mxField.AssociatedIcon)
                {
                    case 1:
                        imageUrlReturned = Images.UDF.AlphaNumeric;
                        break;
                    case 2:
                        imageUrlReturned = Images.UDF.Numeric;
                        break;
                    case 3:
                        imageUrlReturned = Images.UDF.Date;
                        break;
                    case 4:
                        imageUrlReturned = Images.UDF.Table;
                        break;
                    default:
                        imageUrlReturned = Images.UDF.AlphaNumeric;
                        break;
                }

                return imageUrlReturned;
            }
        }

        private string GetUDFImageURL(UdfDefinition udfDef)
        {
            // Data types other than table, date and numeric get the alphanumeric icon.
            switch ((UdfDefinition.UdfDataType)udfDef.DataType)
            {
                case UdfDefinition.UdfDataType.UDT_TABLE:
                    return Images.UDF.Table;
                case UdfDefinition.UdfDataType.UDT_DATE:
                    return Images.UDF.Date;
                case UdfDefinition.UdfDataType.UDT_NUMERIC:
                    return Images.UDF.Numeric;
                default:
                    return Images.UDF.AlphaNumeric;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            // Runs before base.OnInit, so the title and waiting text are set early and m_StrResMgr
            // is ready for Page_Load.
            SetInterfaceStrings();

            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
    }
}
