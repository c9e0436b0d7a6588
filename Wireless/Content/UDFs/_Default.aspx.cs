using System;
using Valraria.Data;
using Valraria.Wireless.Comparers;

namespace Valraria.Wireless.Content.UDFs
{
    /// <summary>
    /// _Default ; This class displays UDFs for the user to edit.
    /// </summary>
    public partial class _Default : System.Web.UI.MobileControls.MobilePage
    {
        #region Constants and Variables - PRIVATE

        // The current udf parent key. 
        private string CurrentKey;

        // The value for toggleing the sbl fields visiblity 
        protected System.Web.UI.MobileControls.DeviceSpecific devSpec;

        // The UdfAccess object.
        private UdfAccess udfAccess;

        // The AddressBookMaster.
        private AddressBookMaster abMaster;

        // The login string
        private string LoginString;

        // The udf definition list
        private UdfDefinitionList udfDefList;

        // The panel we need to have.
        protected System.Web.UI.MobileControls.Panel udfsPanel;

        // The string manager.
        private RenvaZa.StrResourceMgr m_StrMgr;

        protected System.Web.UI.MobileControls.Form Form1;
        #endregion

        #region Properties - OVERRIDES, PROTECTED, PUBLIC

        /// <summary>
        /// gets and sets the Current SBF status showing text
        /// </summary>
        protected string CurrentSBFStatus
        {
            get
            {
                // This is kept in session so the toggle state survives postbacks and return visits
                // to the page in the same session.
                return Session["__CurrentSBFStatus"] as String;
            }
            set
            {
                Session["__CurrentSBFStatus"] = value;
            }

        }


        #endregion

        #region Events/Handlers - OVERRIDES, PROTECTED, PRIVATE

        /// <summary>
        /// Inherited function for page loasd. It gathers required information and checks  
        /// user credentials.
        /// </summary>
        /// <param name="sender">The sending object.</param>
        /// <param name="e">The arguments.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The access check must come before anything reads session objects such as the string
            // manager.
            SessionManagement.CheckAccess(this);

            // We grab the back and main page links.
            System.Web.UI.MobileControls.Image mainLink = (System.Web.UI.MobileControls.Image)ActiveForm.Footer.FindControl("mainLink");
            System.Web.UI.MobileControls.Image backLink = (System.Web.UI.MobileControls.Image)ActiveForm.Footer.FindControl("backLink");

            // We clear all the back links.
            BackLinkManagement.Clear(this, "blUDFsDetailsPage");

            // Register this page for the back links.
            BackLinkManagement.Set(this, ActiveForm.Footer, backLink, mainLink, "blUDFsDefaultPage");

            // Get the string resource manager and current user.
            m_StrMgr = (RenvaZa.StrResourceMgr)Session["StringResourceMgr"];

            System.Web.UI.MobileControls.Label pageTitle = (System.Web.UI.MobileControls.Label)ActiveForm.Header.FindControl("pageTitle");
            System.Web.UI.MobileControls.Command showblankudfs = (System.Web.UI.MobileControls.Command)ActiveForm.Header.FindControl("ShowBlankUDFs");



            pageTitle.Text = m_StrMgr.GetString(-1, "GEN_USER_DEFINED_FLD_LST");

            // Get the current user's rights to view list.
            bool permission = SessionManagement.CurrentUser(this).Rights.UdfRead.Value;

            // Users without read rights are passed to the no-rights handler and the list is never
            // built.
            if (!permission)
            {
                UrlManagement.NoRights(this, m_StrMgr.GetString(-1, "GEN_UDF_VIEW"));
            }
            else
            {
                // default
                if (CurrentSBFStatus == null)
                {
                    CurrentSBFStatus = m_StrMgr.GetString(-1, "GEN_SHOW_BLANK_FIELDS");
                }
                //this is how I check wether a control was acutally pressed or not...
                //<<Control_ID>>.UniqueID always takes the value from itself or its ancestors
                //to uniquely recognize itself...
                if (IsPostBack)
                {

                    // A Command that was pressed posts its UniqueID as a form key, so a non-null
                    // entry means this postback came from the toggle rather than from some other
                    // control.
                    if (Request.Form[showblankudfs.UniqueID] != null) 
                    {
                        // The session holds the text the command shows next, not the current
                        // state. Pressing it flips the text between the show and hide strings, so
                        // the button always offers the opposite of what is on screen.
                        if (CurrentSBFStatus == m_StrMgr.GetString(-1, "GEN_SHOW_BLANK_FIELDS"))
                        {
                            CurrentSBFStatus = m_StrMgr.GetString(-1, "GEN_HIDE_BLANK_FIELDS");
                        }
                        else
                        {
                            CurrentSBFStatus = m_StrMgr.GetString(-1, "GEN_SHOW_BLANK_FIELDS");
                        }
                        
                    }
                }
                DisplayUDFs();
            }

            
        }
        #endregion

        #region Methods - OVERRIDES, PROTECTED, PRIVATE
        /// <summary>
        /// This function gets UDFs and shows appropriate information.
        /// </summary>
        private void DisplayUDFs()
        {
            // Show the current toggle text on the command.
            System.Web.UI.MobileControls.Command showblankudfs = (System.Web.UI.MobileControls.Command)ActiveForm.Header.FindControl("ShowBlankUDFs");
            showblankudfs.Text = CurrentSBFStatus;

            // Get the current key and abmaster.
            CurrentKey = Session["__udf_parent_key"] as string;
            abMaster = SessionManagement.ABMaster(this);
            LoginString = SessionManagement.LoginString(this);

            // Create the udfaccess object based on the current user.
            udfAccess = abMaster.CreateUdfAccess(LoginString);

            // THIS IS WHERE WE USE THE BOOLEAN!!!!!!! (THE LAST ARG. in ReadUdfDefinitionAndUdfList)
            udfDefList = udfAccess.ReadUdfDefinitionAndUdfList(CurrentKey, (CurrentSBFStatus != m_StrMgr.GetString(-1,"GEN_SHOW_BLANK_FIELDS")));

            udfDefList = SortUDFs(udfDefList);

            foreach (UdfDefinition udfDef in udfDefList)
            {
                
                // Create the new panel.
                System.Web.UI.MobileControls.Panel newPanel = new System.Web.UI.MobileControls.Panel();

                if (IsDisplayableInUdfSection(udfDef.TypeId))
                {
                    // An entry gets its name and value only when it has a value or blank fields
                    // are being shown. While the command reads the "show" text, blanks are hidden,
                    // so empty entries are skipped here.
                    if (!IsUDFEmpty(udfDef) || CurrentSBFStatus != m_StrMgr.GetString(-1,"GEN_SHOW_BLANK_FIELDS"))
                    {
                        // An empty field is shown as plain text when the user cannot insert a
                        // value, since the edit page would have nothing to offer them.
                        if (IsUDFEmpty(udfDef) && !SessionManagement.CurrentUser(this).Rights.UdfInsert.Value)
                        {
                            System.Web.UI.MobileControls.Label nameLabel = new System.Web.UI.MobileControls.Label();
                            nameLabel.Text = udfDef.FieldName;
                            // If there is a folder, prefix the item name with the folder name.
                            if (!string.IsNullOrEmpty(udfDef.Folder))
                            {
                                nameLabel.Text = udfDef.Folder + @"\" + nameLabel.Text;
                            }
                            nameLabel.BreakAfter = true;
                            newPanel.Controls.Add(nameLabel);
                        }
                        else if (!IsUDFEmpty(udfDef)
                        && !SessionManagement.CurrentUser(this).Rights.UdfModify.Value
                        && !SessionManagement.CurrentUser(this).Rights.UdfDelete.Value)
                        {
                            System.Web.UI.MobileControls.Label nameLabel = new System.Web.UI.MobileControls.Label();
                            nameLabel.Text = udfDef.FieldName;
                            // If there is a folder, prefix the item name with the folder name.
                            if (!string.IsNullOrEmpty(udfDef.Folder))
                            {
                                nameLabel.Text = udfDef.Folder + @"\" + nameLabel.Text;
                            }
                            nameLabel.BreakAfter = true;
                            newPanel.Controls.Add(nameLabel);
                        }
                        else
                        {
                            // Every other case links to the edit page: an empty field for a user
                            // with insert rights, or a filled field for a user with modify or
                            // delete rights.
                            System.Web.UI.MobileControls.Link udfLink = new System.Web.UI.MobileControls.Link();
                            udfLink.NavigateUrl = ConstructUDFUrl(udfDef);
                            udfLink.Text = udfDef.FieldName;
                            // If there is a folder, prefix the item name with the folder name.
                            if (!string.IsNullOrEmpty(udfDef.Folder))
                            {
                                udfLink.Text = udfDef.Folder + @"\" + udfLink.Text;
                            }
                            udfLink.BreakAfter = true;
                            newPanel.Controls.Add(udfLink);
                        }
                        DisplayUDFValue(newPanel, udfDef);
                    }
                }

                // Every definition adds a panel, even one that is filtered out, so hidden entries
                // still leave an empty panel with this marker in the list.
                newPanel.Controls.Add(new System.Web.UI.LiteralControl("<div></div>"));

                // Add the panel to the parent panel.
                this.udfsPanel.Controls.Add(newPanel);
            }
        }

        /// <summary>
        /// Displays a given udf's value, if any. 
        /// </summary>
        /// <param name="aPanel">The parent panel.</param>
        /// <param name="udfDef">The udf definition.</param>
        private void DisplayUDFValue(System.Web.UI.MobileControls.Panel aPanel, UdfDefinition udfDef)
        {
            if (IsUDFEmpty(udfDef))
            {
                // The four non-breaking spaces indent the value under its name, since mobile
                // markup cannot be relied on for CSS padding.
                aPanel.Controls.Add(new System.Web.UI.LiteralControl("&nbsp;&nbsp;&nbsp;&nbsp;"));

                System.Web.UI.MobileControls.Label emptyLabel = new System.Web.UI.MobileControls.Label();
                emptyLabel.Text = m_StrMgr.GetString(-1,"FLD_UDF_EMPTY");
                emptyLabel.BreakAfter = true;
                aPanel.Controls.Add(emptyLabel);
            }
            else
            {
                // A data type of 0 is handled as a table, and each item's display value is shown
                // on its own indented line.
                if (udfDef.DataType == 0)
                {
                    MxTable Table = (MxTable)udfDef.Field;
                    for (int Index = 0; Index < Table.Items.Count; Index++)
                    {
                        aPanel.Controls.Add(new System.Web.UI.LiteralControl("&nbsp;&nbsp;&nbsp;&nbsp;"));

                        System.Web.UI.MobileControls.Label Label = new System.Web.UI.MobileControls.Label();
                        Label.Text = Table.Items[Index].DisplayValue;
                        Label.BreakAfter = true;
                        aPanel.Controls.Add(Label);

                    }
                }
                else
                {
                    aPanel.Controls.Add(new System.Web.UI.LiteralControl("&nbsp;&nbsp;&nbsp;&nbsp;"));

                    System.Web.UI.MobileControls.Label valueLabel = new System.Web.UI.MobileControls.Label();
                    // Other values are formatted using the portal's culture string, so dates and
                    // numbers follow that culture rather than the server's.
                    valueLabel.Text = udfDef.Field.ToFriendlyString(MaxData.GetPortalCultureString(this));
                    valueLabel.BreakAfter = true;
                    aPanel.Controls.Add(valueLabel);
                }
            }
        }




        /// <summary>
        /// To sort the udf definition list.
        /// </summary>
        /// <param name="udfDefList">the UDF definition list to be sorted</param>
        /// <returns>the sorted list</returns>
        private Valraria.Data.UdfDefinitionList SortUDFs(Valraria.Data.UdfDefinitionList udfDefList)
        {
            // Lists of zero or one entries are returned unchanged, and so is the same instance.
            if (udfDefList.Count < 2)
            {
                return udfDefList;
            }

            // The entries are copied into an ArrayList so they can be sorted with the name
            // comparer, then placed in a new list. The caller's list is left in its original
            // order.
            System.Collections.ArrayList udfDefCol = new System.Collections.ArrayList(udfDefList);
            udfDefCol.Sort(new UDFDefinitionNameComparer());

            Valraria.Data.UdfDefinitionList rtnUdfDefList = new Valraria.Data.UdfDefinitionList();
            foreach (Valraria.Data.UdfDefinition udfDef in udfDefCol)
            {
                rtnUdfDefList.Add(udfDef);
            }

            return rtnUdfDefList;
        }

        /// <summary>
        /// Method that takes a UDF and returns a URL that can be used for 
        /// redirection or navigation.
        /// </summary>
        /// <param name="udfDef">The udf.</param>
        /// <returns></returns>
        private string ConstructUDFUrl(UdfDefinition udfDef)
        {
            // Both keys are URL-encoded so that characters such as & or = inside a key cannot
            // split the query string.
            return string.Format("ModifyUDF.aspx?key={0}&parentKey={1}", Server.UrlEncode(udfDef.Key), Server.UrlEncode(CurrentKey));
        }

        /// <summary>
        /// Checks to see if a given UDF is empty. 
        /// </summary>
        /// <param name="udfDef">The udf.</param>
        /// <returns>A true or false value boolean.</returns>
        private bool IsUDFEmpty(UdfDefinition udfDef)
        {
            // Only a null Field counts as empty. A field holding an empty value is still treated
            // as filled.
            return udfDef.Field == null;
        }

        /// <summary>
        /// Checks to see if a given UDF can be displayed.
        /// </summary>
        /// <param name="iTypeId">The udf definition id</param>
        /// <returns>A true or false value boolean.</returns>
        private bool IsDisplayableInUdfSection(int iTypeId)
        {
            bool bCanBeDisplayed = true;
            // Type ids above 59999 are never shown here, and neither are the six ids listed below.
            // Every other id is displayable.
            if (!
                (iTypeId <= 59999 &&
                 iTypeId != 58850 &&
                 iTypeId != 58851 &&
                 iTypeId != 58852 &&
                 iTypeId != 58853 &&
                 iTypeId != 59900 &&
                 iTypeId != 59950
                ))
            {
                bCanBeDisplayed = false;
            }
            return bCanBeDisplayed;
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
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
        #endregion
    }
}
