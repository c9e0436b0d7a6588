/*
 * Code-behind for a tabbed dialog that manages setup entries for user-defined fields (fields and
 * folders) across five record types: AB, OPP, CAM, CS and USER. OnInit reads the string resource
 * manager from session, builds the toolbar, picks the first tab and loads the tabs from XML. The
 * other methods depend on that manager and on the toolbar controls it creates. SetToolbarMenu
 * writes the client-side click scripts for the current tab; it runs on first load, after content
 * loads and on every tab change, so the scripts always carry the active tab ID. The move and
 * delete handlers act on the key held in the CurrentFieldKey hidden field and then refresh the
 * content.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Valraria.Web;
using Valraria.Web.UI;
using Valraria.Web.UI.WindowTabs;
using RenvaZa;
using Valraria.Data;

namespace Valraria.Employee.Dialogs.TabbedDialogs
{
    public partial class Dialogs_SetupUdf_SetupUDF : MaxTabbedDialog
    {
        public Dialogs_SetupUdf_SetupUDF()
        {}
        
        /// <summary>
        /// Localized strings exposed to the page markup; the three session-expiry strings are
        /// filled in OnInit before the base initialization, so they are set even when the session
        /// has expired.
        /// </summary>
        protected string interfaceStringDialogTitle = "";
        protected string interfaceStringSessionTimeout = "";
        protected string interfaceStringSessionExpired = "";
        protected string interfaceStringExpireReason = "";

        /// <summary>
        /// Taken from session in OnInit; every other method that builds text reads it, so OnInit
        /// must run first.
        /// </summary>
        private StrResourceMgr m_StrResMgr;
        private MaxWindowTab mainTab;
        private MaxToolbarDropdown ddAddField;
        private MaxToolbarDropdownCommand ddAddAlphanum;
        private MaxToolbarDropdownCommand ddAddNum;
        private MaxToolbarDropdownCommand ddAddDate;
        private MaxToolbarDropdownCommand ddAddTable;
        private MaxToolbarButton btnAddFolder;
        private MaxToolbarButton btnSaveAs;
        private MaxToolbarButton btnDelete;
        private MaxToolbarButton btnMoveUp;
        private MaxToolbarButton btnMoveDown;
        private MaxToolbarButton btnItems;
        private MaxToolbarButton btnMoveTo;
        /// <summary>
        /// Read in Page_Load on every request and shown by btnDelete_Click as a browser alert when
        /// an entry cannot be deleted.
        /// </summary>
        private string cannotDeleteUDFMessage;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Stops the browser from caching the dialog, so each visit gets freshly built toolbar
            // scripts and data.
            Response.Cache.SetCacheability(HttpCacheability.NoCache);

            //Register client script block for the current field key hidden field
            Page.ClientScript.RegisterClientScriptBlock(
                this.GetType(), "registerHiddenCurrentFieldKey",
                "var CurrentFieldKey=\"" + this.CurrentFieldKey.ClientID + "\";",
                true);

            // Only on the first request; after that, SetToolbarMenu is called from
            // OnWindowTabClick, LoadContent and the TabClick handler.
            if(!IsPostBack)
            {
                SetToolbarMenu();
            }

            // Loaded on every request because btnDelete_Click runs during postbacks and needs the
            // message.
            cannotDeleteUDFMessage = this.m_StrResMgr.GetString( -1, "MSG_SETUP_UDF_DEL_UNABLE" );
        }

        ///<summary>
        /// Used in the OnInit to determine which tab is selected from the session variable.
        ///</summary>
        private string GetSelectedTab()
        {
            // Get tab from session variable for first time load.
            if( Session["hidden_pageId"] == null )
                return "AB";
            // Accepts the stored value in any letter case and upper-cases it, so "opp" becomes
            // "OPP"; any value outside the five known IDs, such as "XYZ", falls back to "AB".
            string tabID = Session["hidden_pageId"] as string;
            tabID = tabID.ToUpper();
            if ( ( tabID != "AB" ) && ( tabID != "OPP" ) && ( tabID != "CAM" ) && ( tabID != "CS" ) && ( tabID != "USER" ) )
                tabID = "AB";
            return tabID;
        }

        /// <summary>
        /// After the base class handles the tab switch, the toolbar scripts are rebuilt so they
        /// carry the new tab's ID.
        /// </summary>
        protected override void OnWindowTabClick()
        {
            base.OnWindowTabClick();
            SetToolbarMenu();
        }

        private void SetToolbarMenu()
        {
            // The tab may not be set yet; in that case no scripts are written and the toolbar
            // keeps whatever it already has.
            if( CurrentTab == null )
            {
                return;
            }

            // Alphanumeric
            ddAddAlphanum.OnClickMethod = string.Format( "HideMenu('{2}');addAlphanum('{0}','{1}');return false;", CurrentTab.ID, "", ddAddField.ID );
            // Numeric
            ddAddNum.OnClickMethod = string.Format( "HideMenu('{2}');addNum('{0}','{1}');return false;", CurrentTab.ID, "", ddAddField.ID );
            // Date
            ddAddDate.OnClickMethod = string.Format( "HideMenu('{2}');addDate('{0}','{1}');return false;", CurrentTab.ID, "", ddAddField.ID );
            ddAddTable.OnClickMethod = string.Format( "HideMenu('{2}');addTable('{0}','{1}');return false;", CurrentTab.ID, "", ddAddField.ID );

            btnAddFolder.OnClickMethod = string.Format( "addFolder('{0}');return false;", CurrentTab.ID );
            btnSaveAs.OnClickMethod = string.Format( "UdfSaveAs('{0}');return false;", CurrentTab.ID );
            btnItems.OnClickMethod = "showItems(); return false;";

            // Both confirm texts are resource templates whose {0} placeholder is filled with the
            // friendly name of the current tab's record type.
            String confirmMessage = this.m_StrResMgr.GetString( -1, "MSG_SETUP_UDF_DEL_CONFIRM" );
            String confirmSubFolderMessage = this.m_StrResMgr.GetString( -1, "MSG_SETUP_UDF_DEL_SUB_CONFIRM" );
            confirmMessage = string.Format( confirmMessage, this.GetEntryTypeFriendlyName() );
            confirmSubFolderMessage = string.Format( confirmSubFolderMessage, this.GetEntryTypeFriendlyName() );
            // Backslashes are doubled before apostrophes are escaped, so the messages can sit
            // inside single-quoted script literals. Doing it in the other order would double the
            // backslash just added for each apostrophe. For example, "it's" becomes "it\'s". If
            // confirmDelete returns false the click is cancelled; otherwise the postback reaches
            // btnDelete_Click.
            btnDelete.OnClickMethod = string.Format( "if( !confirmDelete('{0}', '{1}')) return false;", confirmMessage.Replace( "\\", "\\\\" ).Replace( "'", "\\'" ), confirmSubFolderMessage.Replace( "\\", "\\\\" ).Replace( "'", "\\'" ) );
            // Neither move script returns false, so the click goes on to post back and
            // btnMoveUp_Click or btnMoveDown_Click runs on the server.
            btnMoveUp.OnClickMethod = "copyField();";
            btnMoveDown.OnClickMethod = "copyField();";
            // The postback goes ahead only when moveToDialog returns true.
            btnMoveTo.OnClickMethod = "if (!moveToDialog()) return false;";
        }


        /// <summary>
        /// Maps user rights onto the toolbar. The insert right controls the add dropdown, its four
        /// commands, add folder and save as. The delete right controls delete, and the modify right
        /// controls the three move buttons. The items button is not affected by any right.
        /// </summary>
        public override void EnableToolbarButtons()
        {
            ddAddField.Disabled         =         !this.CurrentUser.Rights.SetupUdfInsert.Value;
            ddAddAlphanum.Disabled      =         !this.CurrentUser.Rights.SetupUdfInsert.Value;
            ddAddNum.Disabled           =         !this.CurrentUser.Rights.SetupUdfInsert.Value;
            ddAddDate.Disabled          =         !this.CurrentUser.Rights.SetupUdfInsert.Value;
            ddAddTable.Disabled         =         !this.CurrentUser.Rights.SetupUdfInsert.Value;
            btnAddFolder.DisabledAccess =         !this.CurrentUser.Rights.SetupUdfInsert.Value;
            btnSaveAs.DisabledAccess =            !this.CurrentUser.Rights.SetupUdfInsert.Value;
            btnDelete.DisabledAccess =            !this.CurrentUser.Rights.SetupUdfDelete.Value;
            btnMoveUp.DisabledAccess =            !this.CurrentUser.Rights.SetupUdfModify.Value;
            btnMoveDown.DisabledAccess =          !this.CurrentUser.Rights.SetupUdfModify.Value;
            btnMoveTo.DisabledAccess =            !this.CurrentUser.Rights.SetupUdfModify.Value;
        }

        private string GetEntryTypeFriendlyName()
        {
            // Matches the tab ID in any letter case; any other ID falls through to the empty
            // string, which then fills the {0} placeholder in the delete confirmations.
            switch (this.CurrentTab.ID.ToUpper())
            {
                case "AB":
                    return this.m_StrResMgr.GetString(-1, "GEN_SETUP_UDF_ABOOK");

                case "CS":
                    return this.m_StrResMgr.GetString(-1, "GEN_SETUP_UDF_CS_CASE");

                case "OPP":
                    return this.m_StrResMgr.GetString(-1, "GEN_SETUP_UDF_RECORD");

                case "CAM":
                    return this.m_StrResMgr.GetString(-1, "GEN_SETUP_UDF_CAMP");

                case "USER":
                    return this.m_StrResMgr.GetString(-1, "GEN_SETUP_UDF_USER");

            }

            return "";
        }

        protected override void OnInit(EventArgs e)
        {
            // The resource manager is used right away, before base.OnInit, so the expiry texts are
            // ready if the base class throws.
            this.m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
            this.interfaceStringSessionTimeout = this.m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_TIME_OUT");
            this.interfaceStringSessionExpired = this.m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED");
            this.interfaceStringExpireReason = this.m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED_REASON");
            try
            {
                base.OnInit(e);
            }
            catch (Valraria.Web.SessionExpireException)
            {
                // When the session has expired, only the expired-session panel is shown. None of
                // the toolbar controls are created, and WindowTabs is not loaded.
                this.panelExpiredSession.Visible = true;
                return;
            }

            string tabPath = Request.ApplicationPath + "/Dialogs/TabbedDialogs/Tabs/";
            string imagePath = Request.ApplicationPath + "/images/";

            // Buttons in toobar
            Toolbar.ID = "TopToolbar";
            // Toolbar items are added between these two literal controls, so they render inside
            // one div that uses the toolbar_left_part class.
            Toolbar.Controls.Add(new LiteralControl("<div class=toolbar_left_part>"));

            // The dropdown ID set below is also written into the add-field scripts by
            // SetToolbarMenu, so HideMenu can close this menu.
            ddAddField = new MaxToolbarDropdown( 150 );
            ddAddField.ImageUrl = imagePath + "UdfDialog/btn_UDF_AddField.gif";
            ddAddField.DownArrowImageUrl = imagePath + "ddm_downarrow.gif";
            ddAddField.Text = this.m_StrResMgr.GetString(-1, "GEN_SETUP_UDF_ADD_FLD");
            ddAddField.ID = "dd_add_field";
            Toolbar.Controls.Add(ddAddField);

            //ddAddField Menu
            ddAddAlphanum = new MaxToolbarDropdownCommand();
            ddAddAlphanum.Text = this.m_StrResMgr.GetString(-1, "GEN_SETUP_UDF_ALPHANUMERIC");
            ddAddAlphanum.ID = "dd_add_alphanum";
            ddAddField.Controls.Add(ddAddAlphanum);

            ddAddNum = new MaxToolbarDropdownCommand();
            ddAddNum.Text = this.m_StrResMgr.GetString(-1, "GEN_SETUP_UDF_NUMERIC");
            ddAddNum.ID = "dd_add_num";
            ddAddField.Controls.Add(ddAddNum);

            ddAddDate = new MaxToolbarDropdownCommand();
            ddAddDate.Text = this.m_StrResMgr.GetString(-1, "GEN_SETUP_UDF_DATE");
            ddAddDate.ID = "dd_add_date"; ;
            ddAddField.Controls.Add(ddAddDate);

            ddAddTable = new MaxToolbarDropdownCommand();
            ddAddTable.Text = this.m_StrResMgr.GetString(-1, "GEN_SETUP_UDF_TABLE");
            ddAddTable.ID = "dd_add_table"; ;
            ddAddField.Controls.Add( ddAddTable );

            btnAddFolder = new MaxToolbarButton();
            btnAddFolder.ImageUrl               = imagePath + "UdfDialog/btn_UDF_AddFolder.gif";
            btnAddFolder.Text                   = this.m_StrResMgr.GetString(-1, "GEN_SETUP_UDF_ADD_FOLDER");
            btnAddFolder.ID                     = "btn_add_folder"; ;
            Toolbar.Controls.Add( btnAddFolder );

            btnSaveAs = new MaxToolbarButton();
            btnSaveAs.ImageUrl                  = imagePath + "UdfDialog/btnSave.gif";
            btnSaveAs.DisabledImageUrl          = imagePath + "UdfDialog/btnSave_disable.gif";
            btnSaveAs.Text                      = this.m_StrResMgr.GetString(-1, "GEN_SETUP_UDF_SAVE_AS");
            btnSaveAs.ID                        = "btn_save_as"; ;
            Toolbar.Controls.Add( btnSaveAs );

            // Items button to display the item dialog
            btnItems = new MaxToolbarButton();
            btnItems.ImageUrl                   = imagePath + "UdfDialog/btn_UDF_Items.gif";
            btnItems.DisabledImageUrl           = imagePath + "UdfDialog/btn_UDF_Items_disable.gif";
            btnItems.Text                       = this.m_StrResMgr.GetString(-1, "GEN_SETUP_UDF_ITEMS");
            btnItems.ID                         = "btn_items"; ;
            Toolbar.Controls.Add( btnItems );

            Toolbar.Controls.Add(new MaxToolbarSeparator());
            
            btnDelete = new MaxToolbarButton();
            btnDelete.ImageUrl                  = imagePath + "UdfDialog/btnDelete.gif";
            btnDelete.DisabledImageUrl          = imagePath + "UdfDialog/btnDelete_disable.gif";
            btnDelete.Text                      = this.m_StrResMgr.GetString(-1, "GEN_SETUP_UDF_DEL");
            btnDelete.ID                        = "btn_delete"; ;
            // Only delete, move up and move down get server Click handlers; the other buttons act
            // only through the client scripts set in SetToolbarMenu.
            btnDelete.Click                     += new EventHandler(btnDelete_Click);
            Toolbar.Controls.Add( btnDelete );

            btnMoveUp = new MaxToolbarButton();
            btnMoveUp.ImageUrl                  = imagePath + "UdfDialog/btnUp.gif";
            btnMoveUp.DisabledImageUrl          = imagePath + "UdfDialog/btnUp_disable.gif";
            btnMoveUp.Text                      = this.m_StrResMgr.GetString(-1, "GEN_SETUP_UDF_MOVE_UP");
            btnMoveUp.ID                        = "btn_move_up"; ;
            btnMoveUp.Click                     += new EventHandler(btnMoveUp_Click);
            Toolbar.Controls.Add( btnMoveUp );

            btnMoveDown = new MaxToolbarButton();
            btnMoveDown.ImageUrl                = imagePath + "UdfDialog/btnDown.gif";
            btnMoveDown.DisabledImageUrl        = imagePath + "UdfDialog/btnDown_disable.gif";
            btnMoveDown.Text                    = this.m_StrResMgr.GetString(-1, "GEN_SETUP_UDF_MOVE_DOWN");
            btnMoveDown.ID                      = "btn_move_down"; ;
            btnMoveDown.Click                   += new EventHandler(btnMoveDown_Click);
            Toolbar.Controls.Add( btnMoveDown );

            btnMoveTo = new MaxToolbarButton();
            btnMoveTo.ImageUrl                  = imagePath + "UdfDialog/btn_UDF_MoveToFolder.gif";
            btnMoveTo.DisabledImageUrl          = imagePath + "UdfDialog/btn_UDF_MoveToFolder_disable.gif";
            btnMoveTo.Text                      = this.m_StrResMgr.GetString(-1, "GEN_SETUP_UDF_MOVE_TO");
            btnMoveTo.ID                        = "btn_move_to"; ;
            Toolbar.Controls.Add( btnMoveTo );

            Toolbar.Controls.Add(new LiteralControl("</div>"));
            
            //Get the tab ID from the query string ect. We need to do this before the tabs are loaded from Xml.
            string lastTabID = "";
            // The starting tab is taken from session only on the first request, and it must be set
            // before LoadFromXML builds the tabs.
            if (!IsPostBack)
            {
                lastTabID = GetSelectedTab();
                WindowTabs.SelectedTabID = lastTabID;
            }

            // Loads the "setupudf" tab set from config/DialogTabs.xml, with tab content resolved
            // under Dialogs/TabbedDialogs/Tabs/.
            mainTab = WindowTabs.LoadFromXML("setupudf", Request.PhysicalApplicationPath + "/config/DialogTabs.xml", tabPath);
            WindowTabs.TabClick += new MaxWindowTabs.TabClickEventHandler(WindowTabs_TabClick);
            Mode = MaxTabbedDialogMode.Select;

            //Dynamicaly localize the Tabs
            string localizedText;
            // Each tab's resource key is built from its upper-cased ID; for a tab "opp" the key is
            // GEN_DLG_TAB_SETUPUDF_OPP. When the lookup returns null, the tab keeps the text from
            // the XML.
            foreach (MaxWindowTab tab in WindowTabs.Controls)
            {
                localizedText = this.m_StrResMgr.GetString(-1, "GEN_DLG_TAB_SETUPUDF_" + tab.ID.ToUpper());
                if (localizedText != null)
                {
                    tab.Text = localizedText;
                }
            }
        }

        /// <summary>
        /// Does nothing when no entry is selected in the hidden field. Any exception from the move
        /// is caught and dropped, which also skips the content refresh.
        /// </summary>
        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            UdfAccess ua = Master.CreateUdfAccess(LoginString);
            if (CurrentFieldKey.Value != string.Empty)
            {
                try
                {
                    ua.UdfSetupMoveUp(CurrentFieldKey.Value);
                    // Refresh udfsetup data and content
                    Content.RefreshContent();
                }
                catch (Exception) 
                { 
                     
                }
            }

        }

        /// <summary>
        /// Same as btnMoveUp_Click, but calls UdfSetupMoveDown.
        /// </summary>
        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            UdfAccess ua = Master.CreateUdfAccess(LoginString);
            if (CurrentFieldKey.Value != string.Empty)
            {
                try
                {
                    ua.UdfSetupMoveDown(CurrentFieldKey.Value);
                    // Refresh udfsetup data and content
                    Content.RefreshContent();
                }
                catch (Exception) 
                { 
                     
                }
            }

        }

        /// <summary>
        /// Reads the selected entry first and blocks deletion with an alert when it is marked not
        /// deletable. If no record comes back (null), the delete goes ahead. As with the move
        /// handlers, an exception from the delete is discarded and the refresh is skipped.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            UdfAccess ua = Master.CreateUdfAccess(LoginString);
            if (CurrentFieldKey.Value != string.Empty)
            {
                // check if this item can actually be deleted 
                Valraria.Data.UdfSetup udfSetup = this.ReadUdfSetup( ua, CurrentFieldKey.Value );
                if( ( udfSetup != null ) && ( udfSetup.Deletable == false ) )
                {
                    // The alert is registered as a script block, so it shows when the postback
                    // response loads; the delete call is never reached.
                    Page.ClientScript.RegisterClientScriptBlock(
                        this.GetType(), "cannotdelete", string.Format( "alert(\"{0}\");", this.cannotDeleteUDFMessage ),
                        true );
                    return;
                }

                try
                {
                    ua.UdfSetupDelete(CurrentFieldKey.Value);

                    // Refresh udfsetup data and content
                    Content.RefreshContent();
                }
                catch (Exception) 
                { 
                     
                }

            }
        }

        /// <summary>
        /// Chooses the read method from Session["UdfClient"], not from the current tab. The key is
        /// turned into a search string with MakeKEY, and the first element of the returned list is
        /// taken. A client value that matches none of the five branches returns null.
        /// </summary>
        private Valraria.Data.UdfSetup ReadUdfSetup(Valraria.Data.UdfAccess ua, string udfSetupKey)
        {
            Valraria.Data.UdfSetup ret = null;
            // CompareTo returns 0 on equality, so each branch needs an exact match on the stored
            // string, for example "AB".
            if (Session["UdfClient"].ToString().CompareTo("AB") == 0)
            {
                ret = ua.ReadAbEntryUdfSetupList(Valraria.Data.MxSearchString.MakeKEY(udfSetupKey))[0];
            }
            else if (Session["UdfClient"].ToString().CompareTo("OPP") == 0)
            {
                ret = ua.ReadOpportunityUdfSetupList(Valraria.Data.MxSearchString.MakeKEY(udfSetupKey))[0];
            }
            else if (Session["UdfClient"].ToString().CompareTo("CS") == 0)
            {
                ret = ua.ReadCSCaseUdfSetupList(Valraria.Data.MxSearchString.MakeKEY(udfSetupKey))[0];
            }
            else if (Session["UdfClient"].ToString().CompareTo("CAM") == 0)
            {
                ret = ua.ReadCampaignUdfSetupList(Valraria.Data.MxSearchString.MakeKEY(udfSetupKey))[0];
            }
            else if (Session["UdfClient"].ToString().CompareTo("USER") == 0)
            {
                ret = ua.ReadUserUdfSetupList(Valraria.Data.MxSearchString.MakeKEY(udfSetupKey))[0];
            }

            return ret;
        }

        /// <summary>
        /// The toolbar scripts are rebuilt after content loads, so they match the tab whose content
        /// was just shown.
        /// </summary>
        protected override void LoadContent()
        {
            base.LoadContent();

            SetToolbarMenu();
        }

        /// <summary>
        /// Rebuilds the toolbar scripts on every tab click; the new content URL is not used here.
        /// </summary>
        private void WindowTabs_TabClick(object sender, string NewContentUrl)
        {
            SetToolbarMenu();
        }
    }
}
