/*
 * Code-behind for an admin page that shows, creates, copies and edits one user account across
 * several tabs: general details, module licenses, access rights, and group and team membership. On
 * the first request Page_Load reads the requested key and flag bits from the query string, fixes
 * the page state (AddNew, Modify or View) in ViewState and fills each tab; later postbacks only
 * restore that state. btnUserSave_Click writes everything back in one pass: user record, license
 * file entries, membership changes, rights and time zone. Group and team choices live only in the
 * rendered grid rows and are rebuilt into a DataTable on each postback. A modal message view
 * routes its OK button back through hidden fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Web.UI.WebControls;
using System.Diagnostics;
using System.Xml;

using Valraria;
using Valraria.Web;
using Valraria.Data;
using RenvaZa;
using Valraria.License;

/// <summary>
/// Only m_State outlives a request, through ViewState under "PageState". m_CurrentUser, m_StrResMgr
/// and m_LicenseCtrl are read from Session or rebuilt at the start of each Page_Load, so every
/// handler relies on Page_Load having run earlier in the same request.
/// </summary>
public class Content_UserDetails : MaxAdminContentPage, System.Web.SessionState.IRequiresSessionState
{
    //Message param
    private enum ConflictCode
    {
        /// <summary>
        /// Result of CheckGroupUserPrivConflict. The name gives the user's own allowance that
        /// clashes with a group being added: PublicAllowanceConflict means the user has public
        /// entries while the group grants private ones. btnUserSave_Click turns each value into a
        /// different message and privilege reset.
        /// </summary>
        NoConflict              = 0,
        PublicAllowanceConflict = 1,
        PrivateAllowanceConflict= 2
    }

    /// <summary>
    /// Sender tags that ShowMessage stores in hdfMsgSender. btnMsgOK_Click switches on them to
    /// decide what OK does, so each tag must stay distinct and match a case there.
    /// </summary>
    private const string MSG_ON_SAVE        = "Msg_OnSave";
    private const string MSG_ON_GRPSAVE     = "Msg_OnGroupSave";
    private const string MSG_ON_ADDNEW_OK   = "Msg_OnAddNewOK";

    /// <summary>
    /// Protected control fields are wired to the markup by control id, so renaming one needs the
    /// same change in the page markup.
    /// </summary>
    protected ScriptManager ScriptManagerUsers;
    protected HtmlInputHidden hidDebugMsg;
    protected HtmlInputHidden hidTMRegionIndex;
    protected UpdatePanel uppRoot;
    protected System.Web.UI.WebControls.Image SectionImage;
    protected Label SectionTitle;
    protected Label SectionSubTitle;
    protected HiddenField hdfUserKey;
    protected HiddenField hdfUserCopyFlag;
    protected Controls_PageTabs pgtUserPropTabs;
    protected Label lblDelMainTitle;
    protected HiddenField hdfMsgSender;
    protected HiddenField hdfMsgArg;
    protected Label lblMessage;
    protected Button btnMsgOK;
    protected System.Web.UI.WebControls.View vueMessage;
    protected Label Label4;
    protected Valraria.Web.UI.ImageLinkButton btnUserGenSave;
    protected Valraria.Web.UI.ImageLinkButton btnUserGenCancel;
    protected Label lblNamePosition;
    protected Label lblUserId;
    protected Label lblMrMs;
    protected Label lblFirstName;
    protected Label lblInitial;
    protected Label lblLastName;
    protected Label lblSalution;
    protected TextBox txtUserId;
    protected RequiredFieldValidator vrfGeneralUserId;
    protected RegularExpressionValidator vreGeneralUserId;
    protected TextBox txtMrMs;
    protected TextBox txtFirstName;
    protected TextBox txtInitial;
    protected TextBox txtLastName;
    protected RequiredFieldValidator vrfGeneralLastName;
    protected TextBox txtSalution;
    protected Label lblDisplayName;
    protected Label lblPosition;
    protected Label lblReportTo;
    protected TextBox txtDisplayName;
    protected TextBox txtPosition;
    protected DropDownList ddlReportTo;
    protected Label lblCompanyAddr;
    protected Label lblCompany;
    protected TextBox txtCompany;
    protected Label lblDept;
    protected TextBox txtDept;
    protected Label lblDivision;
    protected TextBox txtDivision;
    protected Label lblAddr1;
    protected TextBox txtAddr1;
    protected Label lblAddr2;
    protected TextBox txtAddr2;
    protected Label lblCityTown;
    protected TextBox txtCity;
    protected Label lblStCoProv;
    protected TextBox txtStCoProv;
    protected Label lblZip;
    protected TextBox txtZip;
    protected Label lblCountry;
    protected TextBox txtCountry;
    protected Label lblInternet;
    protected Label lblEmail;
    protected TextBox txtEmail;
    protected Label lblWebsite;
    protected TextBox txtWebsite;
    protected Label lblPhones;
    protected Label lblPhone1;
    protected TextBox txtPhone1;
    protected TextBox txtPhoneExt1;
    protected Label lblPhone2;
    protected TextBox txtPhone2;
    protected TextBox txtPhoneExt2;
    protected Label lblPhone3;
    protected TextBox txtPhone3;
    protected TextBox txtPhoneExt3;
    protected Label lblPhone4;
    protected TextBox txtPhone4;
    protected TextBox txtPhoneExt4;
    protected Label lblSecurity;
    protected RadioButton rdbPublic;
    protected RadioButton rdbPrivate;
    protected Label lblLogin;
    protected GridView gdvLicModules;
    protected Label lblGenTimeZone;
    protected Label lblGenTMRegion;
    protected DropDownList ddlGenTMRegion;
    protected HtmlInputCheckBox ckGenTMUseDST;
    protected Label lblGenTMUseDST;
    protected Label lblGenTMOffset;
    protected TextBox txtGenTMOffsetMain;
    protected TextBox txtGenTMOffsetMinor;
    protected Panel panUserGeneralTM;
    protected ValidationSummary vsmGeneral;
    protected CustomValidator vcmGeneral;
    protected Panel panViewUserGeneral;
    protected System.Web.UI.WebControls.View vueUserGeneral;
    protected Label Label5;
    protected Valraria.Web.UI.ImageLinkButton btnUserAR1Modify;
    protected Valraria.Web.UI.ImageLinkButton btnUserAR1Save;
    protected Valraria.Web.UI.ImageLinkButton btnUserAR1Cancel;
    protected Controls_AccessRightsCtrl ucUserRightsView;
    protected Panel panViewUserRights;
    protected System.Web.UI.WebControls.View vueUserRightsView;
    protected Label Label6;
    protected Valraria.Web.UI.ImageLinkButton ImageLinkButton1;
    protected Valraria.Web.UI.ImageLinkButton ImageLinkButton3;
    protected Controls_AccessRightsCtrl ucUserRightsModify;
    protected System.Web.UI.WebControls.View vueUserRightsModify;
    protected MultiView mtvUserRights;
    protected System.Web.UI.WebControls.View vueUserAccessRights;
    protected Label Label3;
    protected Valraria.Web.UI.ImageLinkButton btnUserGTSave;
    protected Valraria.Web.UI.ImageLinkButton btnUserGTCancel;
    protected Label lblAvailable;
    protected Label lblMemberOf;
    protected GridView gdvGTAvailable;
    protected Panel panAvailable;
    protected Button btnGroupTeamAdd;
    protected Button btnGroupTeamRemove;
    protected GridView gdvGTMemberOf;
    protected Panel panMemberOf;
    protected Panel panViewUserGroupsTeams;
    protected System.Web.UI.WebControls.View vueUserGroupsAndTeams;
    protected Label Label1;
    protected Valraria.Web.UI.ImageLinkButton btnUserUdfSave;
    protected Valraria.Web.UI.ImageLinkButton btnUserUdfCancel;
    protected Panel panViewUserUdfs;
    protected System.Web.UI.WebControls.View vueUserUdfs;
    protected Label Label2;
    protected Valraria.Web.UI.ImageLinkButton btnUserWinSave;
    protected Valraria.Web.UI.ImageLinkButton btnUserWinCancel;
    protected Panel panViewUserWinAuth;
    protected System.Web.UI.WebControls.View vueUserWinAuth;
    protected Label Label7;
    protected Valraria.Web.UI.ImageLinkButton ImageLinkButton2;
    protected Valraria.Web.UI.ImageLinkButton ImageLinkButton4;
    protected Label lblUserGroupProp;
    protected HiddenField hdfUserGroupKey;
    protected Label lblUserGroupName;
    protected TextBox txtUserGroupName;
    protected Label lblUserGroupID;
    protected TextBox txtUserGroupID;
    protected Controls_AccessRightsCtrl ucUserGroupRights;
    protected Label lblErrMsgGroup;
    protected Panel panViewGroupProps;
    protected System.Web.UI.WebControls.View vueGroupProps;
    protected Label Label8;
    protected Valraria.Web.UI.ImageLinkButton btnUserDistSave;
    protected Valraria.Web.UI.ImageLinkButton btnUserDistCancel;
    protected Panel panViewUserDist;
    protected System.Web.UI.WebControls.View vueDistributions;
    protected MultiView mtvUserProperties;
    protected System.Web.UI.WebControls.View vueUserProps;
    protected Label lblUserRootMsg;
    protected HiddenField hdfMsgField;
    protected Label lblMessage1;
    protected Button btnMsgOk1;
    protected System.Web.UI.WebControls.View vueUserRootMessage;
    protected MultiView mtvUserRoot;

    /// <summary>
    /// Decides whether each tab is editable and whether a save inserts or updates. It is set on the
    /// first load and read back from ViewState on every postback.
    /// </summary>
    private PageState m_State;
    /// <summary>
    /// This is the signed-in administrator, not the user being edited. Its rights choose Modify or
    /// View and enable or disable several tabs.
    /// </summary>
    private Valraria.Data.User m_CurrentUser;
    /// <summary>
    /// A new instance is created per request; every seat count and license check below goes through
    /// it with LoginString.
    /// </summary>
    private LicenseControl m_LicenseCtrl;
    private StrResourceMgr m_StrResMgr;

    /// <summary>
    /// Sets every label and button caption from the string resource manager, always with section
    /// -1. It runs on every request, postbacks included, so captions do not depend on view state.
    /// Master is cast to LeftPanelMenu, so the page needs that master page type.
    /// </summary>
    private void SetInterfaceStrings()
    {
        ((LeftPanelMenu)Master).SetTitle(m_StrResMgr.GetString(-1,"GEN_SECTION_TITLE_USER"));
        SectionTitle.Text                            = m_StrResMgr.GetString(-1,"GEN_USER_SECTION_TITLE");

        btnUserGenSave.Text                        = m_StrResMgr.GetString(-1,"GEN_BTN_SAVE");
        btnUserGenCancel.Text                      = m_StrResMgr.GetString(-1,"GEN_BTN_CANCEL");

        lblNamePosition.Text                        = m_StrResMgr.GetString(-1,"FLD_USER_NAME_POS");
        lblUserId.Text                              = m_StrResMgr.GetString(-1,"FLD_USER_USERID");
        lblMrMs.Text                                = m_StrResMgr.GetString(-1,"FLD_USER_MRMS");
        lblFirstName.Text                           = m_StrResMgr.GetString(-1,"FLD_USER_FNAME");
        lblInitial.Text                             = m_StrResMgr.GetString(-1,"FLD_USER_INITIAL");
        lblLastName.Text                            = m_StrResMgr.GetString(-1,"FLD_USER_LNAME");
        lblSalution.Text                            = m_StrResMgr.GetString(-1,"FLD_USER_SALUTATION");

        lblDisplayName.Text                         = m_StrResMgr.GetString(-1,"FLD_USER_DISP_NAME");
        lblPosition.Text                            = m_StrResMgr.GetString(-1,"FLD_USER_POS");
        lblReportTo.Text                            = m_StrResMgr.GetString(-1,"FLD_USER_REPORT_TO");

        lblCompanyAddr.Text                         = m_StrResMgr.GetString(-1,"FLD_USER_CO_MAIN_ADDR");
        lblCompany.Text                             = m_StrResMgr.GetString(-1,"FLD_USER_CO");
        lblDept.Text                                = m_StrResMgr.GetString(-1,"FLD_USER_DEPT");
        lblDivision.Text                            = m_StrResMgr.GetString(-1,"FLD_USER_DIVISION");
        lblAddr1.Text                               = m_StrResMgr.GetString(-1,"FLD_USER_ADDR1");
        lblAddr2.Text                               = m_StrResMgr.GetString(-1,"FLD_USER_ADDR2");
        lblCityTown.Text                            = m_StrResMgr.GetString(-1,"FLD_USER_CITY_TOWN");
        lblStCoProv.Text                            = m_StrResMgr.GetString(-1,"FLD_USER_STATE_PROV");
        lblZip.Text                                 = m_StrResMgr.GetString(-1,"FLD_USER_POSTCODE");
        lblCountry.Text                             = m_StrResMgr.GetString(-1,"FLD_USER_COUNTRY");

        lblInternet.Text                            = m_StrResMgr.GetString(-1,"GEN_USER_INTERNET_INFO");
        lblEmail.Text                               = m_StrResMgr.GetString(-1,"FLD_USER_EMAIL");
        lblWebsite.Text                             = m_StrResMgr.GetString(-1,"FLD_USER_WEBSITE");

        lblPhones.Text                              = m_StrResMgr.GetString(-1,"FLD_USER_PHONE");

        lblSecurity.Text                            = m_StrResMgr.GetString(-1,"FLD_USER_SECURITY");
        rdbPublic.Text                              = m_StrResMgr.GetString(-1,"FLD_USER_PUBLIC");
        rdbPrivate.Text                             = m_StrResMgr.GetString(-1,"FLD_USER_PRIVATE");

        lblLogin.Text                               = m_StrResMgr.GetString(-1,"FLD_USER_MODULE_LOGIN");

        Label5.Text                                 = m_StrResMgr.GetString(-1,"GEN_USER_VIEW_ACCESS_SETTING");
        btnUserAR1Modify.Text                       = m_StrResMgr.GetString(-1,"GEN_USER_MODIFY_USER_ACCESS_SETTING");
        btnUserAR1Save.Text                         = m_StrResMgr.GetString(-1,"GEN_BTN_SAVE");
        btnUserAR1Cancel.Text                       = m_StrResMgr.GetString(-1,"GEN_BTN_CANCEL");

        Label6.Text                                 = m_StrResMgr.GetString(-1,"GEN_USER_MODIFY_ACCESS_SETTING");
        ImageLinkButton1.Text                       = m_StrResMgr.GetString(-1,"GEN_USER_SAVE_SETTINGS");
        ImageLinkButton3.Text                       = m_StrResMgr.GetString(-1,"GEN_BTN_CANCEL");

        Label3.Text                                 = m_StrResMgr.GetString(-1,"GEN_USER_ASSIGN_USER_TO_GRP");
        btnUserGTSave.Text                          = m_StrResMgr.GetString(-1,"GEN_BTN_SAVE");
        btnUserGTCancel.Text                        = m_StrResMgr.GetString(-1,"GEN_BTN_CANCEL");
        lblAvailable.Text                           = m_StrResMgr.GetString(-1,"GEN_USER_AVAILABLE_GRP_TEAM");
        lblMemberOf.Text                            = m_StrResMgr.GetString(-1,"GEN_USER_MEMBER_OF");

        btnUserUdfSave.Text                         = m_StrResMgr.GetString(-1,"GEN_BTN_SAVE");
        btnUserUdfCancel.Text                       = m_StrResMgr.GetString(-1,"GEN_BTN_CANCEL");

        btnUserWinSave.Text                         = m_StrResMgr.GetString(-1,"GEN_BTN_SAVE");
        btnUserWinCancel.Text                       = m_StrResMgr.GetString(-1,"GEN_BTN_CANCEL");

        Label7.Text                                 = m_StrResMgr.GetString(-1,"GEN_USER_EDIT_PROP_SECURITY_GRP");
        ImageLinkButton2.Text                       = m_StrResMgr.GetString(-1,"GEN_USER_SAVE_SETTINGS");
        ImageLinkButton4.Text                       = m_StrResMgr.GetString(-1,"GEN_BTN_CANCEL");

        lblUserGroupProp.Text                       = m_StrResMgr.GetString(-1,"GEN_USER_GRP_NAME_ID");
        lblUserGroupName.Text                       = m_StrResMgr.GetString(-1,"FLD_USER_NAME");
        lblUserGroupID.Text                         = m_StrResMgr.GetString(-1,"FLD_USER_ID");

        btnUserDistSave.Text                        = m_StrResMgr.GetString(-1,"GEN_BTN_SAVE");
        btnUserDistCancel.Text                      = m_StrResMgr.GetString(-1,"GEN_BTN_CANCEL");

        // Both message views share one OK caption through a chained assignment.
        btnMsgOK.Text                               = btnMsgOk1.Text=
                                                    m_StrResMgr.GetString(-1,"GEN_BTN_OK");

        // The arrows show the direction items move between the available grid and the member-of
        // grid.
        btnGroupTeamRemove.Text = "<< " +m_StrResMgr.GetString(-1,"GEN_BTN_REMOVE");
        btnGroupTeamAdd.Text    = m_StrResMgr.GetString(-1,"GEN_Add")+" >>";

        // Time zone captions are set even when the time zone panel is hidden by
        // InitTab_UserGeneral.
        lblGenTimeZone.Text                         = m_StrResMgr.GetString(-1, "FLD_USER_GEN_TIMEZONE");
        lblGenTMRegion.Text                         = m_StrResMgr.GetString(-1, "FLD_USER_GEN_TM_REGION");
        lblGenTMOffset.Text                         = m_StrResMgr.GetString(-1, "FLD_USER_GEN_TM_GMTOFFSET");
        lblGenTMUseDST.Text                         = m_StrResMgr.GetString(-1, "FLD_USER_GEN_TM_USE_SDT");
    }
    /// <summary>
    /// Entry point for every request. It restores service objects and captions and, on the first
    /// request only, decides the page state and loads all tabs. Postbacks only restore the state
    /// and refresh the subtitle.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        //Define service objects
        m_CurrentUser = (Valraria.Data.User)Session["loggedInUser"];
        // Both session values are cast straight to their types. The page therefore needs a
        // signed-in session holding loggedInUser and StringResourceManager before it loads.
        m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
        m_LicenseCtrl = new LicenseControl();

        SetInterfaceStrings();

        int nFlagVal = 0;
        if(!IsPostBack)
        {
            //Init role & title page view
            m_State = PageState.AddNew;
            // The defaults describe a blank new user: no source key and copy flag 0. They are kept
            // in hidden fields so that the save on a later postback sees the same values.
            hdfUserKey.Value = "";
            hdfUserCopyFlag.Value = "0";

            //Page Open Params
            if(Request.QueryString["Flag"] != null && Request.QueryString["Key"] != null)
            {
                // The key is kept only when MxKey reports it is for a User object. Any other key
                // leaves hdfUserKey empty, and that forces the add-new path whatever the flag
                // says.
                MxKey key = new MxKey(Request.QueryString["Key"]);
                if(key.IsForObject("User"))
                {
                    hdfUserKey.Value = Request.QueryString["Key"];
                }

                //Try to get the user open flag
                try
                {
                    // With bit 128 clear and a user key accepted, the existing user is opened.
                    // Otherwise the page adds a user, and the whole flag becomes the copy flag.
                    // Its bits 1, 2, 4, 8 and 16 copy preferences, groups and teams, access
                    // settings, UDF values and detail info from the keyed user. For example,
                    // Flag=133 (128+4+1) copies access settings and preferences into a new user.
                    nFlagVal = Convert.ToInt16(Request.QueryString["Flag"]);
                    if((nFlagVal & 128)==0 && hdfUserKey.Value != "")
                    {
                        //View or Modify an existing user, check if there are enough privileges
                        if( m_CurrentUser.Rights.UserModify.Value ||
                            m_CurrentUser.Rights.AllowModifyOtherUsersGeneralInfo.Value)
                            m_State=PageState.Modify;
                        else
                            m_State=PageState.View;

                        // An existing user is edited in place, so no copy bits may reach the save.
                        hdfUserCopyFlag.Value = "0";
                    }
                    else
                    {
                        //Add a new user, keep the copy flags
                        hdfUserCopyFlag.Value = nFlagVal.ToString();
                    }
                }
                catch(Exception ex)
                {
                    // Convert.ToInt16 throws on a non-numeric or out-of-range Flag. The copy flag
                    // then becomes 128, which has none of the copy bits. m_State stays AddNew, so
                    // a blank user is added even though an accepted key is still held.
                    System.Diagnostics.Debug.WriteLine(ex.Message);
                    hdfUserCopyFlag.Value ="128";
                }
            }

            // Stored before the tabs are built so that postbacks get the same state from the else
            // branch below.
            ViewState["PageState"] = m_State;

            //Init
            InitPageTabs();
            // Calls the tab handler directly to make General the active view and set the subtitle
            // before any data is bound.
            pgtUserPropTabs_TabClicked(this.pgtUserPropTabs, new Controls_PageTabs.Tab("General", "General"));
            Valraria.Data.UserAccess ua = CreateUserAccess();

            // Read back from the hidden field so this covers all three outcomes above: 0, the
            // parsed flag, or 128.
            nFlagVal = Convert.ToInt16(hdfUserCopyFlag.Value);

            //Get User info
            Valraria.Data.User user        = null;
            Valraria.Data.User userSource  = null;
            string tmZone = "";
            bool alwaysUseDST = false;

            if(m_State!=PageState.AddNew)
            {
                // An existing user is loaded together with its separately stored time zone name
                // and always-use-DST preference, which feed the region list on the General tab.
                user = ua.GetUser(hdfUserKey.Value);
                tmZone = ua.ReadUtcTimeZone(user.Key);
                alwaysUseDST = ua.ReadAlwaysUseDST(user.Key);
            }
            else
            {
                // A new user starts empty and takes only the parts chosen by copy bits 1, 4 and 16
                // from the source user. With no source key nothing is copied.
                user = new Valraria.Data.User();
                if(hdfUserKey.Value != "")
                {
                    userSource = ua.GetUser(hdfUserKey.Value);
                    if((nFlagVal & 1)!=0)
                        user.ClonePreferences(userSource);

                    if((nFlagVal & 4)!=0)
                        user.CloneAccessSettings(userSource);

                    if((nFlagVal & 16)!=0)
                        user.CloneDetailInfo(userSource);
                }
            }

            // The source user is passed only when detail info is copied. The license grid then
            // shows the source user's module settings instead of the empty new user's.
            if(m_State!=PageState.AddNew)
            {
                InitTab_UserGeneral(user, null, tmZone, alwaysUseDST);
            }
            else if((nFlagVal & 16)!=0)
            {
                InitTab_UserGeneral(user, userSource, tmZone, alwaysUseDST);
            }
            else
            {
                InitTab_UserGeneral(user, null, tmZone, alwaysUseDST);
            }

            // Only sets the UDF tab's enabled state; no UDF values are bound here.
            InitTab_Udfs(user);
            RightList userRights =  null;
            // The editable rights come from the stored user when editing, from the source user
            // when bit 4 copies access settings, and otherwise from the new user's defaults.
            if(m_State!=PageState.AddNew)
                userRights = ua.GetUserRights(user.Key);
            else if(hdfUserKey.Value!="" && (nFlagVal & 4)!=0)
                userRights = ua.GetUserRights(hdfUserKey.Value);
            else
            {
                // A blank new user starts with public entries allowed, and its compound list is
                // built from that default.
                user.Rights.AllowPublicEntries.Value = true;
                userRights = user.Rights.ToCompoundRightList();
            }
            InitTab_UserRights(user, userRights);

            // Bit 2 lists the source user's groups and teams as memberships of the new user. A
            // null key shows every group and team as available.
            if(m_State!=PageState.AddNew)
                InitTab_UserGroupsAndTeams(user.Key);
            else
            {
                if((nFlagVal & 2)!=0 && hdfUserKey.Value!="")
                    InitTab_UserGroupsAndTeams(hdfUserKey.Value);
                else
                    InitTab_UserGroupsAndTeams(null);
            }

            // InitTab_WinAuth and InitTab_Distribution only set enabled state from m_State and the
            // administrator's rights; they bind no data.
            InitTab_WinAuth(user);

            InitTab_Distribution(user);
        }
        else
        {
            // Postbacks skip all loading and rely on the controls' own view state; only the page
            // state is restored.
            m_State = (PageState)ViewState["PageState"];
        }

        // Runs on every request so the subtitle follows whichever view is active after loading or
        // after a handler switched views.
        SetPageTitle();
    }

    /// <summary>
    /// When the group property view is the active view of mtvUserRoot, the subtitle names that
    /// group, HTML-encoded. Otherwise it starts with the add caption for AddNew or the modify
    /// caption for Modify and View. It then appends " &gt; " and the caption of the active property
    /// view; a view with no match adds nothing.
    /// </summary>
    private void SetPageTitle()
    {
        if(mtvUserRoot.Views[mtvUserRoot.ActiveViewIndex] == vueGroupProps)
        {
            //Set title
            this.SectionSubTitle.Text = m_StrResMgr.GetString(-1,"GEN_USER_PROP_FOR") + Server.HtmlEncode(txtUserGroupName.Text);
        }
        else
        {
            //Set section subtitle
            String strTitle;
            if(m_State==PageState.AddNew)   //Add user
                strTitle = m_StrResMgr.GetString(-1,"GEN_USER_ADD_USER1");
            else                            //Modify user
                strTitle = m_StrResMgr.GetString(-1,"GEN_USER_MODIFY_USER");

            if(mtvUserProperties.Views[mtvUserProperties.ActiveViewIndex] == vueUserGeneral)
                strTitle += " > " + m_StrResMgr.GetString(-1,"GEN_TAB_GENERAL_INF") ;
            else if(mtvUserProperties.Views[mtvUserProperties.ActiveViewIndex] == vueUserUdfs)
                strTitle += " > " + m_StrResMgr.GetString(-1,"GEN_TAB_UDF");
            else if(mtvUserProperties.Views[mtvUserProperties.ActiveViewIndex] == vueUserAccessRights)
                strTitle += " > " + m_StrResMgr.GetString(-1,"GEN_TAB_ACCESS_RIGHT");
            else if(mtvUserProperties.Views[mtvUserProperties.ActiveViewIndex] == vueUserGroupsAndTeams)
                strTitle += " > " + m_StrResMgr.GetString(-1,"GEN_TAB_GRPTEAM");
            else if(mtvUserProperties.Views[mtvUserProperties.ActiveViewIndex] == vueDistributions)
                strTitle += " > " + m_StrResMgr.GetString(-1, "GEN_TXT_MAXEX");
            else if(mtvUserProperties.Views[mtvUserProperties.ActiveViewIndex] == vueUserWinAuth)
                strTitle += " > " + m_StrResMgr.GetString(-1,"GEN_LOGIN_WINDOW_AUTH");

            this.SectionSubTitle.Text = strTitle;
        }
    }

    /// <summary>
    /// Handle the saving of user general info.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnUserSave_Click(object sender, EventArgs e)
    {
        //Check if user is enabled both in mobile and mobile lite at the same time
        bool bUserMobileEnabled = false;
        // First pass over the license grid, before anything is written. Index 0 of a module
        // drop-down means enabled, and the save is refused when both mobile license types are
        // enabled at once.
        bool bUserMobileLiteEnabled = false;
        foreach(GridViewRow gvr in gdvLicModules.Rows)
        {
            string strLicenseType = ((HiddenField)gvr.FindControl("hdfLicModuleId")).Value;
            LicenseType licenseType = (LicenseType)Convert.ToInt32(strLicenseType);
            string prefix = ((HiddenField)gvr.FindControl("hdfLicPrefix")).Value;
            DropDownList ddlEnabled = (DropDownList)gvr.FindControl("ddlLicEnabled");

            if (licenseType == LicenseType.MaxMobileSync && ddlEnabled.SelectedIndex == 0)
            {
                bUserMobileEnabled = true;
            }

            if (licenseType == LicenseType.MaxMobileSyncLite && ddlEnabled.SelectedIndex == 0)
            {
                bUserMobileLiteEnabled = true;
            }
        }

        // Errors go through the General tab's custom validator, and the tab and view are switched
        // so the message is visible.
        if(bUserMobileEnabled && bUserMobileLiteEnabled)
        {
            this.vcmGeneral.IsValid = false;
            this.vcmGeneral.ErrorMessage = "User cannot be enabled for both Mobile and Mobile Lite at the same time.";
            this.pgtUserPropTabs.SetActiveTab("General");
            this.mtvUserProperties.SetActiveView(vueUserGeneral);
            return;
        }

        //Check if user is mobile enabled.
        if (txtUserId.Text.Trim().ToUpper() != "MASTER")
        {
            // Runs unless the trimmed id is MASTER in any case. For each enabled row, the user
            // fits if one more seat stays within the installed count for a user not yet in the
            // license file. A user already in it fits if the current count does not exceed the
            // installed count. Example with installed 5 and enabled 5: a new user fails (6 > 5)
            // and the row is reset to disabled, while an already enabled user passes (5 <= 5).
            string tooManyModuleErrorMsg = null;
            foreach (GridViewRow gvr in gdvLicModules.Rows)
            {
                string strLicenseType = ((HiddenField)gvr.FindControl("hdfLicModuleId")).Value;
                LicenseType licenseType = (LicenseType)Convert.ToInt32(strLicenseType);
                string prefix = ((HiddenField)gvr.FindControl("hdfLicPrefix")).Value;

                int installedLicenseCount = m_LicenseCtrl.GetInstalledLicenseCount(LoginString, licenseType, prefix);
                int enabledLicenseCount   = m_LicenseCtrl.GetEnabledLicenseCount(LoginString, licenseType, prefix);

                DropDownList ddlEnabled   = (DropDownList)gvr.FindControl("ddlLicEnabled");
                   bool enabledInLicIni = false;
                // A user being added has no license entry yet, so the license file is checked only
                // for existing users.
                if (m_State != PageState.AddNew)
                {
                    enabledInLicIni = m_LicenseCtrl.CheckUserLicense(LoginString, txtUserId.Text.Trim(), licenseType, prefix);// Bug# 3949 - Mobile - Mobile Lite Disabled Issue
                }
                if (ddlEnabled.SelectedIndex == 0)
                {
                    if ((enabledLicenseCount + 1 <= installedLicenseCount && !enabledInLicIni)
                        || (enabledLicenseCount <= installedLicenseCount && enabledInLicIni))
                    {
                    }
                    else
                    {
                        /// User is enabled, but there is not enough mobile licenses
                        /// for the user to be able to synchronize.
                        ddlEnabled.SelectedIndex = 1;
                        // The trailing colon that BindLicenseModules adds to each name is removed.
                        // The resource format receives the message built so far as {0}, so the
                        // names of all failing modules pile up in one string.
                        string moduleName = ((Label)gvr.FindControl("lblModuleName")).Text;
                        moduleName = moduleName.EndsWith(":") ? moduleName.Substring(0, moduleName.Length-1) : moduleName;
                        tooManyModuleErrorMsg = String.Format(m_StrResMgr.GetString(-1,"MSG_USER_TooManyEnabledUsers_1"), tooManyModuleErrorMsg, moduleName);
                    }
                }
            }
            // Shows the modal message with MSG_ON_SAVE. Its OK button reruns this handler with the
            // failing rows already switched to disabled, so that rerun passes this check for them.
            if (!String.IsNullOrEmpty(tooManyModuleErrorMsg))
            {
                // There are too many enabled modules
                ShowMessage(MSG_ON_SAVE, "", tooManyModuleErrorMsg); 
                return;
            }
        }

        Valraria.Data.User u = null;
        try
        {
            Valraria.Data.UserAccess ua = CreateUserAccess();

            //Convert into value up to the database and update
            u = null;
            // Update path: reload the stored user, overlay the General tab fields and write it
            // back. Fields the tab does not show keep their stored values.
            if(m_State!=PageState.AddNew)
            {
                u = ua.GetUser(hdfUserKey.Value);
                GetTabData_UserGeneral(u);
                ua.Update(u);
            }
            else
            {
                // Insert path. The preference and access-setting clones are repeated because the
                // User built in Page_Load is not kept between requests. Detail info is not cloned
                // again since the General fields were filled from it on the first load.
                u = new Valraria.Data.User();
                GetTabData_UserGeneral(u);

                if(hdfUserKey.Value != "")
                {
                    //Clone the user's preferences
                    Valraria.Data.User userSource = ua.GetUser(hdfUserKey.Value);

                    if((Convert.ToInt16(hdfUserCopyFlag.Value) & 1) != 0)
                        u.ClonePreferences(userSource);

                    //Clone the user's access settings. This includes the product
                    //access rights and miscellaneous settings.
                    if((Convert.ToInt16(hdfUserCopyFlag.Value) & 4) != 0)
                        u.CloneAccessSettings(userSource);
                }

                // Everything below uses u.Key, which is why it runs only after the insert.
                ua.Insert(u);

                //Copy the available UDF values
                if((Convert.ToInt16(hdfUserCopyFlag.Value) & 8) != 0)
                {
                    // Bit 8: reads the source user's UDF definitions and inserts each definition's
                    // field for the new user's key.
                    Valraria.Data.UdfAccess uda =  CreateUdfAccess();
                    Valraria.Data.UdfDefinitionList udfList = uda.ReadUdfDefinitionAndUdfList(hdfUserKey.Value, false);
                    foreach(Valraria.Data.UdfDefinition udfDefinition in udfList)
                        uda.Insert(udfDefinition.Field, u.Key);
                }
            }

            //Update LIC file
            foreach(GridViewRow gvr in gdvLicModules.Rows)
            {
                string strLicenseType = ((HiddenField)gvr.FindControl("hdfLicModuleId")).Value;
                LicenseType licenseType = (LicenseType)Convert.ToInt32(strLicenseType);
                string prefix = ((HiddenField)gvr.FindControl("hdfLicPrefix")).Value;

                // The installed count is lowered to the MAX_HOSTED_USERS setting when that setting
                // is smaller. An enabled row is written as enabled if a seat remains for a user
                // not in the file (enabled < cap), if the count is within the cap for a user
                // already in it, or always for MASTER. Every other row, including rows set to
                // disabled, is written as disabled.
                int installedLicenseCount = m_LicenseCtrl.GetInstalledLicenseCount(LoginString, licenseType, prefix);
                int enabledLicenseCount   = m_LicenseCtrl.GetEnabledLicenseCount(LoginString, licenseType, prefix);
                Valraria.Data.ConfigSettingAccess csa = ABMaster.CreateConfigSettingAccess(LoginString);
                Valraria.Data.ConfigSettingList csl = csa.ReadList(MxSearchString.MakeEQ("KeyCode", "MAX_HOSTED_USERS"), 1);
                if (csl.Count > 0)
                {
                    if (csl.Item(0).IntegerValue.Value < installedLicenseCount)
                    {
                        installedLicenseCount = csl.Item(0).IntegerValue.Value;
                    }
                }

                // For updates u.UserId comes from the stored record, because
                // GetTabData_UserGeneral sets the id only when adding.
                bool enabledInLicIni = m_LicenseCtrl.CheckUserLicense(LoginString, u.UserId.Value, licenseType, prefix);// Bug# 3949 - Mobile - Mobile Lite Disabled Issue

                DropDownList ddlEnabled = (DropDownList)gvr.FindControl("ddlLicEnabled");
                if (ddlEnabled.SelectedIndex == 0 && ((enabledLicenseCount < installedLicenseCount && !enabledInLicIni)
                    || (enabledLicenseCount <= installedLicenseCount && enabledInLicIni)
                    || string.Compare(u.UserId.Value, "MASTER", true) == 0))
                    m_LicenseCtrl.UpdateUserLicense(LoginString, u.UserId.Value, licenseType, prefix, true);
                else
                    m_LicenseCtrl.UpdateUserLicense(LoginString, u.UserId.Value, licenseType, prefix, false);
            }


            //Group/Team access
            Valraria.Data.TeamAccess ta = CreateTeamAccess();
            // teamList and groupList start as the user's current memberships read from the data
            // layer.
            Valraria.Data.GroupAccess ga = CreateGroupAccess();
            TeamList teamList = new TeamList();
            GroupList groupList = new GroupList();
            foreach(Valraria.Data.Team t in ta.ReadList())
                if(ta.IsMemberOf(t.Key, u.Key))
                    teamList.Add(t);

            foreach(Valraria.Data.Group g in ga.GetSystemGroupList())
                if(ga.IsMemberOf(g.Key, u.Key))
                    groupList.Add(g);

            // Each member-grid row found in those lists is taken out of them. A row not found is a
            // new membership: teams go to attachedList and groups (type -1) to unattachedList.
            // Whatever stays in teamList and groupList afterwards was dropped by the form.
            // Example: stored groups {A,B}, grid {B,C}; B is matched, C goes to unattachedList,
            // and A is removed below.
            ArrayList attachedList = new ArrayList();
            ArrayList unattachedList = new ArrayList();
            foreach(GridViewRow r in gdvGTMemberOf.Rows)
            {
                string  itemType = ((HiddenField)r.FindControl("hdfGTMemberItemType")).Value;
                string  itemKey = ((HiddenField)r.FindControl("hdfGTMemberItemKey")).Value;
                bool found  = false;

                //search for the team or group in the list of teams and
                //groups the user is currently a member of
                if(Convert.ToInt16(itemType) == -1)
                {
                    for(int i=0; i<groupList.Count; ++i)
                    {
                        if(groupList[i].Key == itemKey)
                        {
                            found = true;
                            groupList.RemoveAt(i);
                            break;
                        }
                    }
                }
                else
                {
                    for(int i=0; i<teamList.Count; ++i)
                    {
                        if(teamList[i].Key == itemKey)
                        {
                            found = true;
                            teamList.RemoveAt(i);
                            break;
                        }
                    }
                }

                //remember the team or group if it was added to the user
                if(!found)
                {
                    if(Convert.ToInt16(itemType) == -1)
                        unattachedList.Add(itemKey);
                    else
                        attachedList.Add(itemKey);
                }
            }

            // Dropped memberships are removed before new ones are added; both use the stored
            // u.Key.
            foreach(Valraria.Data.Team t in teamList)
                ta.RemoveTeamMember(t.Key, u.Key);

            foreach(Valraria.Data.Group g in groupList)
                ga.RemoveGroupMember(g.Key, u.Key);

            foreach(String itemKey in attachedList)
                ta.AddTeamMember(itemKey, u);

            // These flags record which kind of conflict any newly added group produced.
            bool originallyPublicEnabled = false;
            bool originallyPrivateEnabled = false;
            // Any added group marks a possible conflict, even if the check below finds none. For
            // an existing user that case ends in the redirect branch.
            bool conflictDetected = unattachedList.Count > 0;
            foreach(String itemKey in unattachedList)
            {
                ga.AddGroupMember(itemKey, u.Key);
                // The check uses the rights in ucUserRightsModify, i.e. what the form holds, not
                // the stored user. Across several groups the flags only turn on, so both can end
                // up set.
                switch(CheckGroupUserPrivConflict(itemKey))
                {
                    case ConflictCode.PublicAllowanceConflict:
                            originallyPublicEnabled = true;
                                break;
                    case ConflictCode.PrivateAllowanceConflict:
                            originallyPrivateEnabled = true;
                                break;
                }
            }

            // The form's rights are written after the group changes. A conflict reset further down
            // overwrites the two entry privileges again.
            RightList rightList = ucUserRightsModify.GetSecurityRightList();
            ua.UpdateUserRights(u.Key, rightList);

            //Update timezone tz info
            if(TimezoneHelper.CheckTimeZoneEnabled(Server.MapPath("~/Config/Timezones.xml")))
            {
                // The whole time zone step runs only when the time zone config file enables it. An
                // empty region clears the stored zone, with offset 0 and no DST.
                if(String.IsNullOrEmpty(ddlGenTMRegion.SelectedValue))
                {
                    ua.UpdateUtcOffset(u.Key, null, 0, false);
                }
                else
                {
                    Valraria.Data.ConfigSettingAccess csa = ABMaster.CreateConfigSettingAccess(LoginString);
                    Valraria.Data.ConfigSettingList csl
                        = csa.ReadList(MxSearchString.MakeAND(
                            MxSearchString.MakeEQ("ApplicationCode",""),
                            MxSearchString.MakeEQ("KeyCode","Timezone")));

                    // hidTMRegionIndex is kept in step with the drop-down by the client onChange
                    // script set up in InitTab_UserGeneral. An empty value falls back to item 0,
                    // the blank entry. The option value is divided by 100, so "-500" gives -5.0.
                    int index = String.IsNullOrEmpty(hidTMRegionIndex.Value)? 0: Convert.ToInt32(hidTMRegionIndex.Value);
                    double offset = Convert.ToDouble(ddlGenTMRegion.Items[index].Value)/100;
                    //If system time settings have "always use DST" populated,
                    //this setting should override each user's setting
                    if(csl.Count != 0 && csl[0].IntegerValue.Value == 1 && !ckGenTMUseDST.Checked)
                        offset += 1;

                    // Stores the region text, the possibly shifted offset and the DST box.
                    // Example: a region valued -500, the system Timezone setting at 1 and the box
                    // clear save -4.
                    ua.UpdateUtcOffset(u.Key, ddlGenTMRegion.Items[index].Text, offset, ckGenTMUseDST.Checked);
                }
            }

            Valraria.Data.User loggedInUser
                = (Valraria.Data.User)Session["loggedInUser"];
            //update the logged in session object if the logged in user is being updated
            if(loggedInUser.Key == u.Key)
            {
                // Keeps the session copy in step when administrators edit their own account, so
                // later reads of loggedInUser see the saved object.
                Session["loggedInUser"] = u;
            }
            if (m_State == PageState.AddNew)
            {
                // A new user always gets a message about the initial password. Its OK redirects to
                // the users list with u.Key as the current key.
                string msg = "User " + Server.HtmlEncode(txtUserId.Text.ToUpper()) +"'s password is set to 'VALRARIA'.";
                ShowMessage(MSG_ON_ADDNEW_OK, u.Key, msg);
            }
            else
            {
                //Quitting added user conflict privilege
                string msgStr = "";
                // For an existing user, a public-allowance conflict sets public entries to Default
                // and private to Grant; a private one does the reverse. Public wins when both were
                // flagged. With no flagged conflict, or no new group at all, the page returns
                // straight to the users list.
                if(conflictDetected)
                {
                    if(originallyPublicEnabled)
                    {
                        msgStr = m_StrResMgr.GetString(-1, "MSG_USER_ADDGRP_PRIVATECONFLICT");
                        UpdatePrivilegeList(ua, u.Key, RightValues.Default, RightValues.Grant);
                    }
                    else if(originallyPrivateEnabled)
                    {
                        msgStr = m_StrResMgr.GetString(-1,"MSG_USER_ADDGRP_PUBLICCONFLICT");
                        UpdatePrivilegeList(ua, u.Key, RightValues.Grant, RightValues.Default);
                    }
                    else
                        Response.Redirect("Users.aspx?CID=user&CurrentKey="+u.Key);

                    //Show message
                    ShowMessage(MSG_ON_ADDNEW_OK, u.Key, msgStr);
                }
                else
                {
                    Response.Redirect("Users.aspx?CID=user&CurrentKey="+u.Key);
                }
            }
        }
        catch(MxDupKeyInsertException ex)
        {
            // A duplicate user id is reported on the General tab with the trimmed id HTML-encoded.
            System.Diagnostics.Debug.WriteLine(ex.Message);
            this.vcmGeneral.IsValid = false;
            this.vcmGeneral.ErrorMessage = string.Format("The User {0} already exists.", Server.HtmlEncode(txtUserId.Text.Trim()));
            this.pgtUserPropTabs.SetActiveTab("General");
            this.mtvUserProperties.SetActiveView(vueUserGeneral);
        }
        catch(Exception ex)
        {
            // Any other failure also returns to the General tab, showing the exception text
            // through the validator.
            System.Diagnostics.Debug.WriteLine(ex.Message);
            this.vcmGeneral.IsValid = false;
            this.vcmGeneral.ErrorMessage = ex.Message;
            this.pgtUserPropTabs.SetActiveTab("General");
            this.mtvUserProperties.SetActiveView(vueUserGeneral);
        }
    }

    /// <summary>
    /// Takes the privilege list from the modify control and sets only the public and private entry
    /// privileges to the given values. It saves the list for userKey; all other privileges keep
    /// their form values.
    /// </summary>
    private void UpdatePrivilegeList(Valraria.Data.UserAccess ua, string userKey, RightValues publicVal, RightValues privateVal)
    {
        RightList rightList = ucUserRightsModify.GetSecurityPrivilegeList();
        foreach(SecurityPrivilege sp in rightList)
        {
            if(sp.RightCode == RightCodePrivileges.AllowPublicEntries)
                sp.Access = publicVal;

           if(sp.RightCode == RightCodePrivileges.AllowPrivateEntries)
                sp.Access = privateVal;
        }

        ua.UpdateUserRights(userKey, rightList);
    }

    /// <summary>
    /// The user's values start true and become whether the matching form privilege is Grant, so a
    /// privilege missing from the form counts as granted. The group's privileges are scanned in
    /// order and the first clash wins. If the group grants public and the user has private, the
    /// result is PrivateAllowanceConflict. If the group grants private and the user has public, it
    /// is PublicAllowanceConflict.
    /// </summary>
    private ConflictCode CheckGroupUserPrivConflict(string sGroupKey)
    {
        RightList rightList = ucUserRightsModify.GetSecurityPrivilegeList();
        bool userPublicVal = true;
        bool userPrivateVal = true;
        foreach(SecurityPrivilege sp in rightList)
        {
            if(sp.RightCode == RightCodePrivileges.AllowPublicEntries)
            {
                userPublicVal = (sp.Access == RightValues.Grant);
            }
            else if(sp.RightCode == RightCodePrivileges.AllowPrivateEntries)
            {
                userPrivateVal = (sp.Access == RightValues.Grant);
            }
        }

        GroupAccess ga = CreateGroupAccess();
        foreach(SecurityPrivilege sp in ga.GetGroupPrivilegeRights(sGroupKey))
        {
            if(sp.RightCode == RightCodePrivileges.AllowPublicEntries)
            {
                if(sp.Access == RightValues.Grant)
                {
                    if(userPrivateVal)
                        return ConflictCode.PrivateAllowanceConflict;
                }
            }

            if(sp.RightCode == RightCodePrivileges.AllowPrivateEntries)
            {
                if(sp.Access == RightValues.Grant)
                {
                    if(userPublicVal)
                        return ConflictCode.PublicAllowanceConflict;
                }
            }
        }

        return ConflictCode.NoConflict;
    }

    /// <summary>
    /// Returns to the users list. In add-new mode hdfUserKey holds the copy source's key or is
    /// empty.
    /// </summary>
    protected void btnUserCancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("Users.aspx?CID=user&CurrentKey="+hdfUserKey.Value);
    }

    #region Function - Refresh User Access Rights
    /// <summary>
    /// Rebuilds the read-only rights view from the form's own rights plus the security groups (type
    /// -1) now listed in the member grid. Unsaved membership changes therefore show at once. Teams
    /// are not part of the compound list. A null result from GetCompoundUserRightList leaves the
    /// view as it was.
    /// </summary>
    private void RefreshUserAccessRights()
    {
        GroupAccess ga = CreateGroupAccess();
        GroupList groupList = new GroupList();
        foreach(GridViewRow r in gdvGTMemberOf.Rows)
        {
            int     itemType = Convert.ToInt16(((HiddenField)r.FindControl("hdfGTMemberItemType")).Value);
            string  itemKey =  ((HiddenField)r.FindControl("hdfGTMemberItemKey")).Value;

            if(itemType == -1)
            {
                groupList.Add(ga.GetGroup(itemKey));
            }
        }

        RightList userRightList = ucUserRightsModify.GetSecurityRightList();
        RightAccess ra = CreateRightAccess();
        RightList compoundList = ra.GetCompoundUserRightList(userRightList, groupList);
        if(compoundList != null)
        {
            ucUserRightsView.BindData(compoundList, ucUserRightsModify.GetSecurityPrivilegeList(), Valraria.Employee.Editions.isKnowledgeBaseAvailable(Session));
        }
    }
    #endregion

    #region Function - Init Tabs
    /// <summary>
    /// General and Right are always added; GroupTeam needs the administrator's UserRead right. The
    /// ids must match those tested in pgtUserPropTabs_TabClicked.
    /// </summary>
    private void InitPageTabs()
    {
        pgtUserPropTabs.Tabs.Add("General", m_StrResMgr.GetString(-1, "GEN_TAB_GENERAL"));
        pgtUserPropTabs.Tabs.Add("Right", m_StrResMgr.GetString(-1, "GEN_TAB_ACCESS_RIGHT"));
        if (m_CurrentUser.Rights.UserRead.Value)
        {
            pgtUserPropTabs.Tabs.Add("GroupTeam", m_StrResMgr.GetString(-1, "GEN_TAB_GRPTEAM"));
        }
    }

    /// <summary>
    /// Maps a tab id to its view in mtvUserProperties. An id with no match leaves the view
    /// unchanged, but the subtitle is still refreshed.
    /// </summary>
    protected void pgtUserPropTabs_TabClicked(object sender, Controls_PageTabs.Tab e)
    {
        if (e.Id == "General")
        {
            this.mtvUserProperties.SetActiveView(this.vueUserGeneral);
        }
        else if(e.Id == "Udf")
        {
            this.mtvUserProperties.SetActiveView(this.vueUserUdfs);
        }
        else if(e.Id == "Right")
        {
            this.mtvUserProperties.SetActiveView(this.vueUserAccessRights);
        }
        else if(e.Id == "GroupTeam")
        {
            this.mtvUserProperties.SetActiveView(this.vueUserGroupsAndTeams);
        }
        else if(e.Id == "WinAuth")
        {
            this.mtvUserProperties.SetActiveView(this.vueUserWinAuth);
        }
        else if(e.Id == "Distribution")
        {
            this.mtvUserProperties.SetActiveView(this.vueDistributions);
        }

        SetPageTitle();
    }

    #endregion

    #region Function - Groups and teams
    /// <summary>
    /// Disables the tab in View. In Modify it is also disabled when the administrator lacks
    /// UserModify, i.e. when Modify came only from AllowModifyOtherUsersGeneralInfo. A null or
    /// empty key lists every group and team as available.
    /// </summary>
    private void InitTab_UserGroupsAndTeams(string userKey)
    {
        if(m_State == PageState.View || (m_State == PageState.Modify && !m_CurrentUser.Rights.UserModify.Value))
        {
            panViewUserGroupsTeams.Enabled = btnUserGTSave.Enabled = false;
        }
        else
        {
            panViewUserGroupsTeams.Enabled = btnUserGTSave.Enabled = true;
        }

        DataTable userMemberOfTable;
        if(userKey != null && userKey!="")
        {
            userMemberOfTable = InitUserMemberOfGroupsTeamsTable(userKey);
            BindAvailableTeamGroupGrid(userMemberOfTable);
            BindMemberOfTeamGroupGrid(userMemberOfTable);
        }
        else
        {
            userMemberOfTable = InitUserMemberOfGroupsTeamsTable(null);
            BindAvailableTeamGroupGrid(userMemberOfTable);
            BindMemberOfTeamGroupGrid(userMemberOfTable);
        }
    }

    /// <summary>
    /// Type code -1 marks security groups, and 0 and 1 mark two kinds of team. Any other code shows
    /// an empty type text.
    /// </summary>
    private string GetGroupTeamTypeString(int typeCode)
    {
        string strType;
        switch(typeCode)
        {
            case -1:
                strType = m_StrResMgr.GetString(-1,"GEN_USER_TEAM_SECURITY");
                break;
            case 0:
                strType = m_StrResMgr.GetString(-1,"GEN_USER_TEAM_SALES");
                break;
            case 1:
                strType = m_StrResMgr.GetString(-1,"GEN_USER_TEAM_MARKETING");
                break;
            default:
                strType = "";
                break;
        }

        return strType;
    }

    /// <summary>
    /// Key is the primary key so that Rows.Find can locate rows during add and remove. Team and
    /// group keys must therefore be distinct, or Rows.Add throws a constraint error. TypeCode is a
    /// string column holding the numeric code.
    /// </summary>
    private DataTable CreateUserMemberOfGroupsTeamsTable()
    {
        DataTable gtTable = new DataTable();
                          gtTable.Columns.Add("Key", typeof(string));
                          gtTable.Columns.Add("Name", typeof(string));
                          gtTable.Columns.Add("Type", typeof(string));
                          gtTable.Columns.Add("TypeCode", typeof(string));
                          gtTable.Columns.Add("IsMember", typeof(bool));
                          gtTable.PrimaryKey = new DataColumn[] {gtTable.Columns[0]};

        return gtTable;
    }

    /// <summary>
    /// Built from the data layer: every team, then every system group. IsMember comes from the
    /// stored membership for userKey, or is false when there is no key. Names are HTML-encoded
    /// before binding.
    /// </summary>
    private DataTable InitUserMemberOfGroupsTeamsTable(string userKey)
    {
        DataTable gtTable = CreateUserMemberOfGroupsTeamsTable();

        //read all the groups and teams
        TeamAccess ta = CreateTeamAccess();
        foreach(Team t in ta.ReadList())
        {
            DataRow  dr = gtTable.NewRow();
                     dr["Key"]      = t.Key;
                     dr["Name"]     = Server.HtmlEncode(t.Name.Value);
                     dr["TypeCode"] = t.Type;

            if(userKey != null && userKey!="")
                dr["IsMember"] = ta.IsMemberOf(t.Key, userKey);
            else
                dr["IsMember"] = false;

            dr["Type"] = GetGroupTeamTypeString(t.Type);

            gtTable.Rows.Add(dr);
        }

        GroupAccess ga = CreateGroupAccess();
        foreach(Group g in ga.GetSystemGroupList())
        {
            DataRow   dr = gtTable.NewRow();
                      dr["Key"]      = g.Key;
                      dr["Name"]     = Server.HtmlEncode(g.Name.Value);
                      dr["TypeCode"] = -1;

            if(userKey != null && userKey!="")
                dr["IsMember"] = ga.IsMemberOf(g.Key, userKey);
            else
                dr["IsMember"] = false;

            dr["Type"] = GetGroupTeamTypeString(-1);

            gtTable.Rows.Add(dr);
        }

        return gtTable;
    }

    /// <summary>
    /// Rebuilds the same table from the two grids' rendered rows, so sorting and moving work on the
    /// unsaved choices on the page rather than on stored data. Hidden fields in each row carry key
    /// and type, and the grid a row came from sets IsMember.
    /// </summary>
    private DataTable ReadUserMemberOfGroupsTeamsTable()
    {
        DataTable gtTable = CreateUserMemberOfGroupsTeamsTable();

        //read the available grid
        foreach(GridViewRow r in gdvGTAvailable.Rows)
        {
            DataRow dr = gtTable.NewRow();
                    dr["Key"]      = ((HiddenField)r.FindControl("hdfGTAvailItemKey")).Value;
                    dr["Name"]     = ((Label)     r.FindControl("lblGTAvailItemName"))  .Text;
                    dr["TypeCode"] = Convert.ToInt16(((HiddenField)r.FindControl("hdfGTAvailItemType")).Value);
                    dr["Type"]     = GetGroupTeamTypeString(Convert.ToInt16(dr["TypeCode"]));
                    dr["IsMember"] = false;

            gtTable.Rows.Add(dr);
        }

        //read the member of grid
        foreach(GridViewRow r in gdvGTMemberOf.Rows)
        {
            DataRow dr = gtTable.NewRow();
                    dr["Key"]      = ((HiddenField)r.FindControl("hdfGTMemberItemKey")).Value;
                    dr["Name"]     = ((Label)     r.FindControl("lblGTMemberItemName"))  .Text;
                    dr["TypeCode"] = Convert.ToInt16(((HiddenField)r.FindControl("hdfGTMemberItemType")).Value);
                    dr["Type"]     = GetGroupTeamTypeString(Convert.ToInt16(dr["TypeCode"]));
                    dr["IsMember"] = true;

            gtTable.Rows.Add(dr);
        }

        return gtTable;
    }

    /// <summary>
    /// Remembers which rows were checked, rebinds the non-members with the stored sort, then
    /// re-checks rows by key, so a rebind keeps the selection. Sort field and direction default to
    /// Name and ASC on first use; for example, field "Name" with direction "DESC" sorts by "Name
    /// DESC".
    /// </summary>
    private void BindAvailableTeamGroupGrid(DataTable gtTable)
    {
        StringCollection checkedKeys = new StringCollection();
        foreach(GridViewRow r in gdvGTAvailable.Rows)
        {
            if(((CheckBox)r.FindControl("chkGTAvailItem")).Checked)
            {
                checkedKeys.Add(((HiddenField)r.FindControl("hdfGTAvailItemKey")).Value);
            }
        }

        if(ViewState["AvailableGrid_SortField"]==null)
            ViewState["AvailableGrid_SortField"] = "Name";

        if(ViewState["AvailableGrid_SortDirection"]==null)
            ViewState["AvailableGrid_SortDirection"] = "ASC";

        string             sortEx    = ViewState["AvailableGrid_SortField"].ToString()+" "+
                                       ViewState["AvailableGrid_SortDirection"].ToString();

        DataView dv = new DataView(gtTable);
                 dv.RowFilter = "IsMember=false";
                 dv.Sort = sortEx;
        gdvGTAvailable.DataSource = dv;
        gdvGTAvailable.DataBind();

        foreach(GridViewRow r in gdvGTAvailable.Rows)
        {
            if(checkedKeys.Contains(((HiddenField)r.FindControl("hdfGTAvailItemKey")).Value))
            {
                ((CheckBox)r.FindControl("chkGTAvailItem")).Checked = true;
            }
        }
    }

    /// <summary>
    /// Same pattern for members under the MemberGrid keys. uncheckedKeys holds the keys that were
    /// checked before the rebind, and those rows are checked again afterwards.
    /// </summary>
    private void BindMemberOfTeamGroupGrid(DataTable gtTable)
    {
        StringCollection uncheckedKeys = new StringCollection();
        foreach(GridViewRow r in gdvGTMemberOf.Rows)
        {
            if(((CheckBox)r.FindControl("chkGTMemberItem")).Checked)
            {
                uncheckedKeys.Add(((HiddenField)r.FindControl("hdfGTMemberItemKey")).Value);
            }
        }

        if(ViewState["MemberGrid_SortField"]==null)
            ViewState["MemberGrid_SortField"] = "Name";

        if(ViewState["MemberGrid_SortDirection"]==null)
            ViewState["MemberGrid_SortDirection"] = "ASC";

        string             sortEx    = ViewState["MemberGrid_SortField"].ToString()+" "+
                                       ViewState["MemberGrid_SortDirection"].ToString();

        DataView dv = new DataView(gtTable);
                 dv.RowFilter = "IsMember=true";
                 dv.Sort = sortEx;
        gdvGTMemberOf.DataSource = dv;
        gdvGTMemberOf.DataBind();

        foreach(GridViewRow r in gdvGTMemberOf.Rows)
        {
            if(uncheckedKeys.Contains(((HiddenField)r.FindControl("hdfGTMemberItemKey")).Value))
            {
                ((CheckBox)r.FindControl("chkGTMemberItem")).Checked = true;
            }
        }
    }

    /// <summary>
    /// Clicking the current sort column flips ASC and DESC; a different column keeps the current
    /// direction. The table is read back from the grids first because it is not stored between
    /// requests.
    /// </summary>
    protected void gdvGTAvailable_OnSorting(object sender, GridViewSortEventArgs e)
    {
        DataTable gtTable = ReadUserMemberOfGroupsTeamsTable();

        if(ViewState["AvailableGrid_SortField"] == null)
        {
            ViewState["AvailableGrid_SortField"]     = e.SortExpression;
            ViewState["AvailableGrid_SortDirection"] = "ASC";
        }
        else
        {
            if(ViewState["AvailableGrid_SortField"].ToString()==e.SortExpression)
            {
                if(ViewState["AvailableGrid_SortDirection"]==null)
                    ViewState["AvailableGrid_SortDirection"] = "ASC";
                else
                {
                    if(ViewState["AvailableGrid_SortDirection"].ToString()=="ASC")
                        ViewState["AvailableGrid_SortDirection"] = "DESC";
                    else
                        ViewState["AvailableGrid_SortDirection"] = "ASC";
                }
            }
            else
                ViewState["AvailableGrid_SortField"] = e.SortExpression;
        }

        BindAvailableTeamGroupGrid(gtTable);
    }

    /// <summary>
    /// Same rules as the available grid, but its own ViewState keys let each grid sort
    /// independently.
    /// </summary>
    protected void gdvGTMemberOf_OnSorting(object sender, GridViewSortEventArgs e)
    {
        DataTable gtTable = ReadUserMemberOfGroupsTeamsTable();

        if(ViewState["MemberGrid_SortField"] == null)
        {
            ViewState["MemberGrid_SortField"]     = e.SortExpression;
            ViewState["MemberGrid_SortDirection"] = "ASC";
        }
        else
        {
            if(ViewState["MemberGrid_SortField"].ToString()==e.SortExpression)
            {
                if(ViewState["MemberGrid_SortDirection"]==null)
                    ViewState["MemberGrid_SortDirection"] = "ASC";
                else
                {
                    if(ViewState["MemberGrid_SortDirection"].ToString()=="ASC")
                        ViewState["MemberGrid_SortDirection"] = "DESC";
                    else
                        ViewState["MemberGrid_SortDirection"] = "ASC";
                }
            }
            else
                ViewState["MemberGrid_SortField"] = e.SortExpression;
        }

        BindMemberOfTeamGroupGrid(gtTable);
    }

    /// <summary>
    /// Moves checked available rows to the members by setting IsMember in the rebuilt table and
    /// rebinding both grids. Nothing is stored until btnUserSave_Click compares the member grid
    /// with stored memberships. The rights view is refreshed even when nothing was checked.
    /// </summary>
    protected void btnGroupTeamAdd_Click(object sender, EventArgs e)
    {
        //get the user member of and available data table
        DataTable gtTable = ReadUserMemberOfGroupsTeamsTable();

        //get the list of checked items in the available grid
        StringCollection checkedKeys = new StringCollection();
        foreach(GridViewRow r in gdvGTAvailable.Rows)
        {
            if(((CheckBox)r.FindControl("chkGTAvailItem")).Checked)
            {
                checkedKeys.Add(((HiddenField)r.FindControl("hdfGTAvailItemKey")).Value);
            }
        }

        //update the is-member columns in the table
        if(checkedKeys.Count > 0)
        {
            //update the is-member column in the table
            foreach (string k in checkedKeys)
            {
                // Rows.Find relies on Key being the primary key; a key it cannot find returns null
                // and is skipped.
                DataRow toUpdate = gtTable.Rows.Find(k);
    
                if(toUpdate != null)
                    toUpdate["IsMember"] = true;
            }

            //rebind the grids
            BindAvailableTeamGroupGrid(gtTable);
            BindMemberOfTeamGroupGrid(gtTable);
        }

        RefreshUserAccessRights();
    }

    /// <summary>
    /// Mirror of the add handler: checked member rows get IsMember false and move back to the
    /// available grid.
    /// </summary>
    protected void btnGroupTeamRemove_Click(object sender, EventArgs e)
    {
        //get the user member of and available data table
        DataTable gtTable = ReadUserMemberOfGroupsTeamsTable();

        //get the list of checked items in the member of grid
        StringCollection checkedKeys = new StringCollection();
        foreach(GridViewRow r in gdvGTMemberOf.Rows)
        {
            if(((CheckBox)r.FindControl("chkGTMemberItem")).Checked)
            {
                checkedKeys.Add(((HiddenField)r.FindControl("hdfGTMemberItemKey")).Value);
            }
        }

        //update the is-member columns in the table
        if(checkedKeys.Count > 0)
        {
            //update the is-member column in the table
            foreach (string k in checkedKeys)
            {
                DataRow toUpdate = gtTable.Rows.Find(k);
    
                if(toUpdate != null)
                    toUpdate["IsMember"] = false;
            }

            //rebind the grids
            BindAvailableTeamGroupGrid(gtTable);
            BindMemberOfTeamGroupGrid(gtTable);
        }

        RefreshUserAccessRights();
    }

    /// <summary>
    /// Finds the row whose link raised the event by comparing controls, then opens that item's
    /// properties. A sender not found in the grid does nothing.
    /// </summary>
    protected void lnbGTAvailItemName_Click(object sender, EventArgs e)
    {
        string k = null;
        foreach(GridViewRow r in gdvGTAvailable.Rows)
        {
            if(r.FindControl("lnbGTAvailItemName") == sender)
            {
                k = ((HiddenField)r.FindControl("hdfGTAvailItemKey")).Value;
                break;
            }
        }

        if(k != null)
            lnbGTGroupItem_Clicked(sender, k);
    }

    protected void lnbGTMemberItemName_Click(object sender, EventArgs e)
    {
        string k = null;
        foreach(GridViewRow r in gdvGTMemberOf.Rows)
        {
            if(r.FindControl("lnbGTMemberItemName") == sender)
            {
                k = ((HiddenField)r.FindControl("hdfGTMemberItemKey")).Value;
                break;
            }
        }

        if(k != null)
            lnbGTGroupItem_Clicked(sender, k);
    }

    /// <summary>
    /// Switches to the group property view and loads it. The key can come from either grid.
    /// </summary>
    protected void lnbGTGroupItem_Clicked(object sender, string groupKey)
    {
        Debug.WriteLine(groupKey);
        mtvUserProperties.SetActiveView(vueGroupProps);

        InitTab_UserGroupProp(groupKey);
    }

    /// <summary>
    /// Fields are filled only when GetGroup returns a group. The four right lists are bound, then
    /// the public and private entry values are stored in ViewState. btnUserGroupSave_Click compares
    /// the edited values against them.
    /// </summary>
    private void InitTab_UserGroupProp(string groupKey)
    {
        GroupAccess ga = CreateGroupAccess();
        Valraria.Data.Group g = ga.GetGroup(groupKey);
        if(g != null)
        {
            hdfUserGroupKey.Value = g.Key;
            txtUserGroupID.Text = g.Id.Value;
            txtUserGroupName.Text = g.Name.Value;

            ucUserGroupRights.BindData(ga.GetGroupPermissionRights(groupKey),
                ga.GetGroupPrivilegeRights(groupKey),
                ga.GetGroupUserRoleRights(groupKey),
                ga.GetGroupPrintingRights(groupKey));

            //Keep record of the AllowPrivate/PublicEntries value
            foreach(SecurityPrivilege sp in ucUserGroupRights.GetSecurityPrivilegeList())
            {
                if(sp.RightCode == RightCodePrivileges.AllowPrivateEntries)
                    this.ViewState["__OldAllowPrivateEntriesVal"]   = sp.Access;

                if(sp.RightCode == RightCodePrivileges.AllowPublicEntries)
                    this.ViewState["__OldAllowPublicEntriesVal"]    = sp.Access;
            }
        }

        //update the tile and tab
        SetPageTitle();
    }

    /// <summary>
    /// Saves the open group's name and rights. When a public or private entry privilege of the
    /// group was turned to Default, it also resets the edited user's entry privileges and shows a
    /// message.
    /// </summary>
    protected void btnUserGroupSave_Click(object sender, EventArgs e)
    {
        GroupAccess ga              = CreateGroupAccess();
        Valraria.Data.Group g      = null;
        bool didPrivilegeUpdated    = false;
        bool publicPrivilegeOff     = false;
        bool privatePrivilegeOff    = false;
        bool saveSuccess            = true;

        // hdfUserGroupKey was set by InitTab_UserGroupProp; a group that no longer exists stops
        // the save with an error.
        g                           = ga.GetGroup(hdfUserGroupKey.Value);

        //Read OLD/NEW privilege values
        RightValues oldAllowPrivate = default(RightValues);
        RightValues oldAllowPublic  = default(RightValues);
        RightValues newAllowPrivate = default(RightValues);
        RightValues newAllowPublic  = default(RightValues);

        // New values are read from the control before the save, and old ones from ViewState below.
        foreach(SecurityPrivilege sp in ucUserGroupRights.GetSecurityPrivilegeList())
        {
            if(sp.RightCode == RightCodePrivileges.AllowPrivateEntries)
                newAllowPrivate = sp.Access;

            if(sp.RightCode == RightCodePrivileges.AllowPublicEntries)
                newAllowPublic = sp.Access;
        }

        //save the properties tab
        if(g == null)
        {
            saveSuccess = false;
            this.lblErrMsgGroup.Text = "Internal error, the group does not exist.";
        }
        else
        {
            try
            {
                // Only the name is written back; the ID box is shown but not saved.
                g.Name.Value = txtUserGroupName.Text;
                ga.Update(g);

                //Check if we need to disable specific users' corresponding privileges
                //Say Public Setting changes from Allow==>Prohibit, all users' Public Entry(Read/Write/Delete) setting
                //equals to Private, too. We need to alert these users' Entry Security priviliges that they will
                //be changed
                if(this.ViewState["__OldAllowPublicEntriesVal"]!=null && this.ViewState["__OldAllowPrivateEntriesVal"]!=null)
                {
                    // Both old values are present only when InitTab_UserGroupProp found both
                    // privileges; otherwise no privilege action is taken.
                    oldAllowPublic = (RightValues)this.ViewState["__OldAllowPublicEntriesVal"];
                    oldAllowPrivate = (RightValues)this.ViewState["__OldAllowPrivateEntriesVal"];

                    //There is possibility for ACTION when a setting changed and is now Off (Default):
                    // oldAllowPublic==Allow, newAllowPublic==Off ==> the user's public entries go off, private on
                    // oldAllowPrivate==Allow, newAllowPrivate==Off ==> the user's private entries go off, public on
                    if((oldAllowPublic != newAllowPublic && newAllowPublic == RightValues.Default) ||
                        (oldAllowPrivate != newAllowPrivate && newAllowPrivate == RightValues.Default))
                    {
                        //Action that needs notification message
                        didPrivilegeUpdated = true;
                        // Only one direction is handled per save, and public takes precedence when
                        // both turned Default. Example: old public Grant, new Default sets
                        // publicPrivilegeOff. The edited user's public entries then go to Default
                        // and private to Grant.
                        if(newAllowPublic == RightValues.Default)
                            publicPrivilegeOff = true;
                        else if(newAllowPrivate == RightValues.Default)
                            privatePrivilegeOff = true;
                    }
                }
            }
            catch(Exception ex)
            {
                this.lblErrMsgGroup.Text = ex.Message;
                saveSuccess = false;
            }
        }

        string msg="";
        if(saveSuccess)
        {
            // Group rights are written only after the name update succeeded, so g is non-null
            // here.
            RightList rightList = ucUserGroupRights.GetSecurityRightList();
            try
            {
                ga.UpdateGroupRights(g.Key, rightList);

                //Take care of user privilege rights if there happen to be conflictions between the group setting and
                //each user's setting
                if(didPrivilegeUpdated)
                {
                    if(publicPrivilegeOff)
                    {
                        msg = m_StrResMgr.GetString(-1,"MSG_SG_ALLOWPUBLIC_OFF");
                        // Resets the privileges of the user open on this page, not of every group
                        // member. For a user being added, the overload returns without writing.
                        UpdatePrivilegeList(this.hdfUserKey.Value, RightValues.Default, RightValues.Grant);
                    }
                    else if(privatePrivilegeOff)
                    {
                        msg = m_StrResMgr.GetString(-1,"MSG_SG_ALLOWPRIVATE_OFF");
                        UpdatePrivilegeList(this.hdfUserKey.Value, RightValues.Grant, RightValues.Default);
                    }
                }
            }
            catch(Exception ex)
            {
                this.lblErrMsgGroup.Text = ex.Message;
                saveSuccess = false;
            }
        }

        if(saveSuccess)
        {
            GridViewRow r;

            // Updates the link text in both grids so the renamed group shows without a rebind.
            // Only the first matching row in each grid is changed.
            foreach(GridViewRow row in gdvGTAvailable.Rows)
            {
                r = row;
                if(((HiddenField)r.FindControl("hdfGTAvailItemKey")).Value == hdfUserGroupKey.Value)
                {
                    //update the name in the available grid
                    ((LinkButton)r.FindControl("lnbGTAvailItemName")).Text = Server.HtmlEncode(txtUserGroupName.Text);
                    break;
                }
            }

            foreach(GridViewRow row in gdvGTMemberOf.Rows)
            {
                r = row;
                if(((HiddenField)r.FindControl("hdfGTMemberItemKey")).Value == hdfUserGroupKey.Value)
                {
                    //update the name in the member of grid
                    ((LinkButton)r.FindControl("lnbGTMemberItemName")).Text = Server.HtmlEncode(txtUserGroupName.Text);
                    break;
                }
            }

            // With a message, MSG_ON_GRPSAVE makes OK return to the groups tab; otherwise the tab
            // is shown at once.
            if(didPrivilegeUpdated)
            {
                ShowMessage(MSG_ON_GRPSAVE, "", msg);           
            }
            else
               this.mtvUserProperties.SetActiveView(vueUserGroupsAndTeams);       

            SetPageTitle();
        }
    }

    /// <summary>
    /// Same privilege edit as the other overload, but it creates its own UserAccess. In AddNew it
    /// returns early because no stored user exists for the key yet.
    /// </summary>
    private void UpdatePrivilegeList(string userKey, RightValues publicVal, RightValues privateVal)
    {
        //A user being added is not stored yet: its own save checks its groups
        if(m_State == PageState.AddNew)
            return;

        UserAccess ua        = this.CreateUserAccess();
        RightList rightList = ucUserRightsModify.GetSecurityPrivilegeList();
        foreach(SecurityPrivilege sp in rightList)
        {
            if(sp.RightCode == RightCodePrivileges.AllowPublicEntries)
                sp.Access = publicVal;

           if(sp.RightCode == RightCodePrivileges.AllowPrivateEntries)
                sp.Access = privateVal;
        }

        ua.UpdateUserRights(userKey, rightList);
    }

    /// <summary>
    /// Leaves the group property view without saving; edits in it are discarded.
    /// </summary>
    protected void btnUserGroupCancel_Click(object sender, EventArgs e)
    {
        this.mtvUserProperties.SetActiveView(vueUserGroupsAndTeams);
        //Update pagetitle after back to group modification properties
        SetPageTitle();
    }
    #endregion

    #region Function - General
    /// <summary>
    /// Sets max lengths from u's field metadata, fills the report-to list, copies u's values into
    /// the form and binds the license grid. When time zones are enabled it also fills the region
    /// list. copyUser only changes whose license settings the grid shows.
    /// </summary>
    private void InitTab_UserGeneral(Valraria.Data.User u, Valraria.Data.User copyUser, string timeZone, bool alwaysUseDST)
    {
        //Set max length for small data-fields
        txtUserId.MaxLength         = u.UserId.MaximumCharacters;
        txtMrMs.MaxLength           = u.Details.MrMs.MaximumCharacters;
        txtFirstName.MaxLength      = u.Details.FirstName.MaximumCharacters;
        txtLastName.MaxLength       = u.Details.LastName.MaximumCharacters;
        txtInitial.MaxLength        = u.Details.Initial.MaximumCharacters;
        txtSalution.MaxLength       = u.Details.Salutation.MaximumCharacters;
        txtPosition.MaxLength       = u.Details.Position.MaximumCharacters;
        txtCompany.MaxLength        = u.Details.Company.MaximumCharacters;
        txtDept.MaxLength           = u.Details.Department.MaximumCharacters;
        txtDivision.MaxLength       = u.Details.Division.MaximumCharacters;
        txtAddr1.MaxLength          = u.Details.AddressLine1.MaximumCharacters;
        txtAddr2.MaxLength          = u.Details.AddressLine2.MaximumCharacters;
        txtCity.MaxLength           = u.Details.City.MaximumCharacters;
        txtStCoProv.MaxLength       = u.Details.StateProvince.MaximumCharacters;
        txtZip.MaxLength            = u.Details.ZipCode.MaximumCharacters;
        txtCountry.MaxLength        = u.Details.Country.MaximumCharacters;
        txtEmail.MaxLength          = u.Details.EmailAddress.MaximumCharacters;
        txtWebsite.MaxLength        = u.Details.WebSite.MaximumCharacters;
        txtPhone1.MaxLength         = u.Details.Phone1.MaximumCharacters;
        txtPhoneExt1.MaxLength      = u.Details.Phone1Extension.MaximumCharacters;
        txtPhone2.MaxLength         = u.Details.Phone2.MaximumCharacters;
        txtPhoneExt2.MaxLength      = u.Details.Phone2Extension.MaximumCharacters;
        txtPhone3.MaxLength         = u.Details.Phone3.MaximumCharacters;
        txtPhoneExt3.MaxLength      = u.Details.Phone3Extension.MaximumCharacters;
        txtPhone4.MaxLength         = u.Details.Phone4.MaximumCharacters;
        txtPhoneExt4.MaxLength      = u.Details.Phone4Extension.MaximumCharacters;

        //Set up quick prompt
        txtLastName.Attributes.Add("onblur","OnBlur_LastName('"+
                    txtFirstName.ClientID+"', '"+
                    txtLastName.ClientID+ "', '"+
                    txtDisplayName.ClientID+"')");

        //Set module availability
        if(m_State == PageState.View)
        {
            // In View the whole General panel and its save button are disabled; AddNew and Modify
            // keep them enabled.
            panViewUserGeneral.Enabled = btnUserGenSave.Enabled = false;
        }
        else
        {
            panViewUserGeneral.Enabled = btnUserGenSave.Enabled = true;
        }


        DataTable compTable, pageTable;
        DataRow dr;

        //Init report-to list with a "None"
        ColumnSetupAccess csa = this.CreateColumnSetupAccess();
        compTable = csa.ReadUserView("", "", 0, "");
        dr = compTable.NewRow();
        dr["KEY"] =  string.Empty;
        dr["DATA0002"] = "<none>";
        compTable.Rows.InsertAt(dr,0);

        //Show nicknames instead of IDs when nicknames exist
        foreach (DataRow r in compTable.Rows)
        {
            if (r["DATA0002"] == DBNull.Value || r["DATA0002"].ToString()== "")
                r["DATA0002"] = r["DATA0001"];
        }
        
        DataView userList = new DataView(compTable);
        ddlReportTo.DataSource = userList;
        ddlReportTo.DataTextField = "DATA0002";
        ddlReportTo.DataValueField = "Key";
        ddlReportTo.DataBind();

        //Bind secondary grid - for publishing
        BindGeneralPageReportList(compTable);

        //Load data
        if(m_State==PageState.AddNew)
        {
            // The user id can be typed only when adding; for existing users it is shown read-only
            // and never written back.
            txtUserId.Enabled = true;
            txtUserId.Text = "";
        }
        else
        {
            txtUserId.Enabled = false;            //Can not change the ID
            txtUserId.Text = u.UserId.Value;
        }

        if(m_State==PageState.AddNew || m_State==PageState.Modify || m_State == PageState.View)
        {
            txtMrMs.Text = u.Details.MrMs.Value;
            txtFirstName.Text = u.Details.FirstName.Value;
            txtInitial.Text = u.Details.Initial.Value;
            txtLastName.Text = u.Details.LastName.Value;
            txtSalution.Text  = u.Details.Salutation.Value;
            txtDisplayName.Text = u.AlternateDisplayName.Value;
            txtPosition.Text = u.Details.Position.Value;

            //Find the report-to user
            for(int i=0; i<ddlReportTo.Items.Count; ++i)
                if(ddlReportTo.Items[i].Value == u.Details.ReportTo.Value)
                {
                    this.ddlReportTo.SelectedIndex = i;
                    break;
                }

            txtCompany.Text = u.Details.Company.Value;
            txtDept.Text = u.Details.Department.Value;
            txtDivision.Text = u.Details.Division.Value;
            txtAddr1.Text = u.Details.AddressLine1.Value;
            txtAddr2.Text = u.Details.AddressLine2.Value;
            txtCity.Text = u.Details.City.Value;
            txtStCoProv.Text = u.Details.StateProvince.Value;
            txtZip.Text = u.Details.ZipCode.Value;
            txtCountry.Text = u.Details.Country.Value;
            txtPhone1.Text = u.Details.Phone1.Value;
            txtPhoneExt1.Text = u.Details.Phone1Extension.Value;
            txtPhone2.Text = u.Details.Phone2.Value;
            txtPhoneExt2.Text = u.Details.Phone2Extension.Value;
            txtPhone3.Text = u.Details.Phone3.Value;
            txtPhoneExt3.Text = u.Details.Phone3Extension.Value;
            txtPhone4.Text = u.Details.Phone4.Value;
            txtPhoneExt4.Text = u.Details.Phone4Extension.Value;

            // The radio pair reflects AllowPublicAccess, and GetTabData_UserGeneral writes
            // rdbPublic back to the same right.
            if(u.Rights.AllowPublicAccess.Value)
            {
                rdbPublic.Checked = true;
                rdbPrivate.Checked = false;
            }
            else
            {
                rdbPublic.Checked = false;
                rdbPrivate.Checked = true;
            }

            txtEmail.Text = u.Details.EmailAddress.Value;
            txtWebsite.Text = u.Details.WebSite.Value;

            // When detail info is copied, the license grid is built for the source user's id
            // instead of the new user's.
            string strUserId = u.UserId.Value;
            if (copyUser != null)
            {
                strUserId = copyUser.UserId.Value;
            }

            // Validate whether updated user enabled mobile device count is valid.
            if (!BindLicenseModules(strUserId))
            {
                // BindLicenseModules returns false when any listed module has more enabled users
                // than its capped seat count. Only an existing user gets the warning on the
                // validator.
                if ((PageState.AddNew) != m_State)
                {
                    // Not a New user - but when updating this user - the enabled
                    // user count has been exceeded.
                    this.vcmGeneral.ErrorMessage = m_StrResMgr.GetString(-1, "MSG_USER_TooManyEanbledUsers");
                    this.vcmGeneral.IsValid = false;
                }
            }
        }

        if (m_State == PageState.AddNew)
        {
            Page.SetFocus(txtUserId);
        }
        else
        {
            Page.SetFocus(txtMrMs);
        }

        // The time zone panel is shown only when the config file enables time zones; the save step
        // checks the same call.
        this.panUserGeneralTM.Visible = TimezoneHelper.CheckTimeZoneEnabled(Server.MapPath("~/Config/Timezones.xml"));
        if(TimezoneHelper.CheckTimeZoneEnabled(Server.MapPath("~/Config/Timezones.xml")))
        {
            // Each child of the config file's root is a region: its inner text is the name and its
            // offset attribute the option value.
            XmlDocument doc = new XmlDocument();
            XmlDataSource xds = new XmlDataSource();
             xds.DataFile = "~/Config/Timezones.xml";
             doc = xds.GetXmlDocument();

            // The blank first item allows no region to be chosen, which the save turns into a
            // cleared zone.
            ddlGenTMRegion.Items.Add(new ListItem("",""));
            this.ddlGenTMRegion.Attributes.Add("onChange",
                String.Format("ddlGenTMRegion_OnChange('{0}', '{1}', '{2}', '{3}', '{4}');",ddlGenTMRegion.ClientID, this.txtGenTMOffsetMain.ClientID, this.txtGenTMOffsetMinor.ClientID,
                this.ckGenTMUseDST.ClientID, this.hidTMRegionIndex.ClientID));
            foreach(XmlElement reg in doc.DocumentElement.ChildNodes)
            {
                ListItem temp = new ListItem(reg.InnerText, reg.GetAttribute("offset"));
                ddlGenTMRegion.Items.Add(temp);
                if(string.Compare(reg.InnerText, timeZone, true) == 0)
                {
                    temp.Selected = true;
                    // The offset is split into a whole part and a remainder. For -530, C#'s
                    // remainder keeps the sign (-30), so main is (-530+30)/100 = -5 and minor is
                    // 30. These show as "GMT-5" and "0.30".
                    int offset = Convert.ToInt32(temp.Value);
                    int main = (offset - offset%100)/100;
                    int minor = Math.Abs(offset%100);
                    if(offset >= 0)
                    {
                        this.txtGenTMOffsetMain.Text = "GMT+" + Math.Abs(main);
                    }
                    else
                        this.txtGenTMOffsetMain.Text = "GMT-" + Math.Abs(main);
                    this.txtGenTMOffsetMinor.Text = String.Format("{0:0.00}", minor/100.0);
                }
            }
            // The save reads this hidden field. With no region matching timeZone, the drop-down
            // reports index 0, the blank entry.
            this.hidTMRegionIndex.Value = this.ddlGenTMRegion.SelectedIndex.ToString();
            this.ckGenTMUseDST.Checked = alwaysUseDST;
            // The DST box is disabled while no region is selected.
            this.ckGenTMUseDST.Disabled = String.IsNullOrEmpty(this.ddlGenTMRegion.SelectedValue);
        }
    }

    /// <summary>
    /// Features and initializes the 'Modules' and Login Control
    /// </summary>
    private bool BindLicenseModules(string userId)
    {
        // Builds one grid row per license definition. Modules with no installed seats are skipped,
        // except the base and portal types. For an empty userId, Enabled is 1 only while seats
        // remain; otherwise it comes from the license file. Returns false when any listed module
        // already has more enabled users than its capped seat count.
        bool ret = true;
        List<LicenseDef> licenseList = m_LicenseCtrl.GetLicenseList();
        DataTable dataTable = new DataTable();
        dataTable.Columns.Add("ModuleId",typeof(int));
        dataTable.Columns.Add("ModuleName",typeof(string));
        dataTable.Columns.Add("Prefix",typeof(string));
        dataTable.Columns.Add("Enabled",typeof(int));
        dataTable.Columns.Add("Editable", typeof(int));
        string strMsg = "";
        this.hidDebugMsg.Value = "";

        foreach(LicenseDef licenseDef in licenseList)
        {
            int installedLicenseCount = m_LicenseCtrl.GetInstalledLicenseCount(LoginString, licenseDef.LicenseType, licenseDef.Prefix);
            int enabledLicenseCount   = m_LicenseCtrl.GetEnabledLicenseCount(LoginString, licenseDef.LicenseType, licenseDef.Prefix);
            Valraria.Data.ConfigSettingAccess configSettingAccess = ABMaster.CreateConfigSettingAccess(LoginString);
            // Same MAX_HOSTED_USERS cap as in the save: the installed count is lowered when the
            // setting is smaller.
            Valraria.Data.ConfigSettingList configSettingList = configSettingAccess.ReadList(MxSearchString.MakeEQ("KeyCode", "MAX_HOSTED_USERS"), 1);
            if (configSettingList.Count > 0)
            {
                if (configSettingList.Item(0).IntegerValue.Value < installedLicenseCount)
                {
                    installedLicenseCount = configSettingList.Item(0).IntegerValue.Value;
                }
            }

            // Adds "(prefix - installed : enabled)" per module to a hidden field, joined with " |
            // ". For example, prefix X with 10 seats and 4 enabled gives "(X - 10 : 4)".
            strMsg = string.Format("({0} - {1} : {2})", licenseDef.Prefix, installedLicenseCount, enabledLicenseCount);
            if (hidDebugMsg.Value == "")
                this.hidDebugMsg.Value = strMsg;
            else
                this.hidDebugMsg.Value = this.hidDebugMsg.Value + " | " + strMsg;

            if(!(installedLicenseCount <= 0 && licenseDef.LicenseType != LicenseType.Valraria
                && licenseDef.LicenseType != LicenseType.PortalModule))
            {
                DataRow dataRow = dataTable.NewRow();
                dataRow["ModuleId"] = (int)licenseDef.LicenseType;
                dataRow["Prefix"] = licenseDef.Prefix;
                dataRow["ModuleName"] = GetLicenseModuleName(licenseDef.LicenseType, licenseDef.ShortDescription) + ":";
                if (String.IsNullOrEmpty(userId))
                {
                    // The user being edited was null - as in a new user
                    dataRow["Enabled"] = (enabledLicenseCount >= installedLicenseCount) ? 0 : 1;
                }
                else
                {
                    // An existing or source user's row shows exactly what the license file holds
                    // for that id.
                    dataRow["Enabled"] = (m_LicenseCtrl.CheckUserLicense(LoginString, userId, licenseDef.LicenseType, licenseDef.Prefix)) ? 1 : 0;
                }

                // Flag as too many - when there are more enabled modules than the
                // configured machine count.
                if (enabledLicenseCount > installedLicenseCount)
                {
                    ret = false;
                }

                if (m_State != PageState.AddNew)
                {
                    // Only the MASTER id is restricted: its base and accounting rows are locked,
                    // while both mobile rows stay editable. Rows for new users are always
                    // editable.
                    dataRow["Editable"] = (userId == "MASTER" && (licenseDef.LicenseType == LicenseType.Valraria || licenseDef.LicenseType == LicenseType.MaxAccounting)) ? 0 : 1;
                    if (userId == "MASTER" && (licenseDef.LicenseType == LicenseType.MaxMobileSync || licenseDef.LicenseType == LicenseType.MaxMobileSyncLite))
                    {
                        dataRow["Editable"] = 1; // However - if MASTER MaxMobileSync - we DO want this available to be updated. 
                    }
                }
                else
                {
                    dataRow["Editable"] = 1;
                }

                dataTable.Rows.Add(dataRow);
            }
        }

        // Binding raises gdvLicModules_RowDataBound for each row, which sets the drop-downs.
        gdvLicModules.DataSource = dataTable.DefaultView;
        gdvLicModules.DataBind();

        return ret;
    }

    /// <summary>
    /// Uses a resource caption for four known types and falls back to the definition's short
    /// description when none applies. For the accounting type, the word Accounting inside the
    /// description is replaced by the caption, keeping the text around it.
    /// </summary>
    private string GetLicenseModuleName(LicenseType moduleType, string defaultName)
    {
        string ret = null;
        switch(moduleType)
        {
            case LicenseType.Valraria:
                ret = Resources.Internal.GEN_USER_VALRARIA;
                break;
            case LicenseType.PortalModule:
                ret = m_StrResMgr.GetString(-1, "FLD_USER_PORTAL");
                break;
            case LicenseType.MaxAccounting:
                ret = m_StrResMgr.GetString(-1, "FLD_USER_ACCOUNTING");
                break;
            case LicenseType.MaxMobileSync:
                ret = m_StrResMgr.GetString(-1, "FLD_USER_MaxMobileSync");
                break;
        }

        if(String.IsNullOrEmpty(ret))
            ret = defaultName;
        else if(LicenseType.MaxAccounting == moduleType)
        {
            //get the level from MaxAccounting' short description
            ret = defaultName.Replace("Accounting", ret);
        }

        return ret;
    }

    /// <summary>
    /// Index 0 means enabled. A type with no grid row counts as not allowed, so a module hidden by
    /// BindLicenseModules saves its login right as false.
    /// </summary>
    private bool GetModuleLoginValue(LicenseType moduleType)
    {
        foreach(GridViewRow gvr in gdvLicModules.Rows)
        {
            string strLicenseType = ((HiddenField)gvr.FindControl("hdfLicModuleId")).Value;
            LicenseType licenseType = (LicenseType)Convert.ToInt32(strLicenseType);
            if(moduleType == licenseType)
            {
                DropDownList ddlEnabled = (DropDownList)gvr.FindControl("ddlLicEnabled");

                //Selected index: 0 - enabled, 1 - disabled
                if(ddlEnabled.SelectedIndex == 0)
                    return true;

                return false;
            }
        }

        return false;
    }

    /// <summary>
    /// Binds ddlReportTo to a view of the given table, with DATA0002 as text and Key as value.
    /// </summary>
    private void BindGeneralPageReportList(DataTable userTable)
    {
        DataView     userList = new DataView(userTable);
        ddlReportTo.DataSource      = userList;
        ddlReportTo.DataTextField   = "DATA0002";
        ddlReportTo.DataValueField  = "Key";
        ddlReportTo.DataBind();
    }

    /// <summary>
    /// The row's hidden fields hold its enabled and editable flags. "1" selects index 0 (enabled)
    /// and anything else index 1. An editable flag of "0" locks the drop-down.
    /// </summary>
    protected void gdvLicModules_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            string licEnabled = ((HiddenField)e.Row.FindControl("hdfLicEnabled")).Value;
            DropDownList licEnabledDdl = ((DropDownList)e.Row.FindControl("ddlLicEnabled"));
            if (licEnabled == "1")
            {
                licEnabledDdl.SelectedIndex = 0;
            }
            else
            {
                licEnabledDdl.SelectedIndex = 1;
            }

            string licEditable = ((HiddenField)e.Row.FindControl("hdfLicEditable")).Value;
            if (licEditable == "0")
                licEnabledDdl.Enabled = false;
        }
    }

    /// <summary>
    /// Runs on any change of a module drop-down and recomputes the capped seat count for that row's
    /// module. When the enabled count already reaches it and the id box is not exactly "MASTER"
    /// (case-sensitive here), the choice is forced back to disabled. Example: cap 3 with 3 enabled
    /// undoes a new enable and shows the validator error on the General tab.
    /// </summary>
    protected void ddlLicEnabled_SelectedIndexChanged(object sender, EventArgs e)
    {
        DropDownList ddl = (DropDownList)sender;

        GridViewRow gvr = (GridViewRow)ddl.NamingContainer;
        string prefix = ((HiddenField)gvr.FindControl("hdfLicPrefix")).Value;
        string strLicenseType = ((HiddenField)gvr.FindControl("hdfLicModuleId")).Value;
        LicenseType licenseType = (LicenseType)Convert.ToInt32(strLicenseType);
        int enabledLicenseCount = m_LicenseCtrl.GetEnabledLicenseCount(LoginString, licenseType, prefix);
        int installedLicenseCount = m_LicenseCtrl.GetInstalledLicenseCount(LoginString, licenseType, prefix);

        Valraria.Data.ConfigSettingAccess configSettingAccess = ABMaster.CreateConfigSettingAccess(LoginString);
        Valraria.Data.ConfigSettingList configSettingList = configSettingAccess.ReadList(MxSearchString.MakeEQ("KeyCode", "MAX_HOSTED_USERS"), 1);
        if (configSettingList.Count > 0)
        {
            if (configSettingList.Item(0).IntegerValue.Value < installedLicenseCount)
            {
                installedLicenseCount = configSettingList.Item(0).IntegerValue.Value;
            }
        }

        if (enabledLicenseCount >= installedLicenseCount && this.txtUserId.Text != "MASTER")
        {
            ddl.SelectedIndex = 1;
            vcmGeneral.IsValid = false;
            vcmGeneral.ErrorMessage = "User cannot be enabled both for MaxMobile and MaxMobile Lite in the same time.";
            this.pgtUserPropTabs.SetActiveTab("General");
            this.mtvUserProperties.SetActiveView(vueUserGeneral);
        }
    }

    /// <summary>
    /// Copies form values into u, and the caller decides whether to insert or update. Login rights
    /// for the base and portal modules come from the license grid, not from any field on the tab.
    /// </summary>
    private void GetTabData_UserGeneral(Valraria.Data.User u)
    {
        //User ID can not be chanegd in Update page
        if(m_State==PageState.AddNew)
            u.UserId.Value = txtUserId.Text;

        u.Details.MrMs.Value = txtMrMs.Text;
        u.Details.FirstName.Value = txtFirstName.Text;
        u.Details.Initial.Value = txtInitial.Text;
        u.Details.LastName.Value = txtLastName.Text;
        u.Details.Salutation.Value = txtSalution.Text;
        u.AlternateDisplayName.Value = txtDisplayName.Text;
        u.Details.Position.Value = txtPosition.Text;
        u.Details.ReportTo.Value = ddlReportTo.SelectedValue;
        u.Details.Company.Value = txtCompany.Text;
        u.Details.Department.Value = txtDept.Text;
        u.Details.Division.Value = txtDivision.Text;
        u.Details.AddressLine1.Value = txtAddr1.Text;
        u.Details.AddressLine2.Value = txtAddr2.Text;
        u.Details.City.Value = txtCity.Text;
        u.Details.StateProvince.Value = txtStCoProv.Text;
        u.Details.ZipCode.Value = txtZip.Text;
        u.Details.Country.Value = txtCountry.Text;
        u.Details.Phone1.Value = txtPhone1.Text;
        u.Details.Phone1Extension.Value = txtPhoneExt1.Text;
        u.Details.Phone2.Value = txtPhone2.Text;
        u.Details.Phone2Extension.Value = txtPhoneExt2.Text;
        u.Details.Phone3.Value = txtPhone3.Text;
        u.Details.Phone3Extension.Value = txtPhoneExt3.Text;
        u.Details.Phone4.Value = txtPhone4.Text;
        u.Details.Phone4Extension.Value = txtPhoneExt4.Text;
        u.Rights.AllowPublicAccess.Value = rdbPublic.Checked;
        u.Details.EmailAddress.Value = txtEmail.Text;
        u.Details.WebSite.Value = txtWebsite.Text;

        u.Rights.AllowValrariaLogin.Value = (GetModuleLoginValue(LicenseType.Valraria));
        u.Rights.AllowPortalLogin.Value = (GetModuleLoginValue(LicenseType.PortalModule));

        // Working hours are set to these fixed values on every save, replacing whatever the record
        // held.
        u.Calendar.WorkingHoursFrom.Value = 16;
        u.Calendar.WorkingHoursTo.Value = 34;
    }
    #endregion

    #region Function - Access Rights
    /// <summary>
    /// Disabled in View, and in Modify without UserModify, matching the groups tab.
    /// </summary>
    private void InitTab_UserRights(Valraria.Data.User user, RightList userRights)
    {
        if(m_State == PageState.View || (m_State == PageState.Modify && !m_CurrentUser.Rights.UserModify.Value))
        {
            panViewUserRights.Enabled = btnUserAR1Save.Enabled = btnUserAR1Modify.Enabled = false;
        }
        else
        {
            panViewUserRights.Enabled = btnUserAR1Save.Enabled = btnUserAR1Modify.Enabled = true;
        }

        ucUserRightsView.PageState = PageState.View;
        ucUserRightsModify.PageState = PageState.Modify;

        // The read-only control shows u's own rights through ToCompoundRightList. The editable
        // control gets userRights, which may come from the copy source.
        RightList compoundRightList = user.Rights.ToCompoundRightList();
        if(compoundRightList != null)
            this.ucUserRightsView.BindData(compoundRightList, Valraria.Employee.Editions.isKnowledgeBaseAvailable(Session));
            

        if(userRights != null)
            this.ucUserRightsModify.BindData(userRights, Valraria.Employee.Editions.isKnowledgeBaseAvailable(Session));
    }

    /// <summary>
    /// Switches the rights area to the editable control; nothing is saved.
    /// </summary>
    protected void btnUserRightModify_Click(object sender, EventArgs e)
    {
        this.mtvUserRights.SetActiveView(vueUserRightsModify);
    }

    protected void btnUserRightDefMxDist_Click(object sender, EventArgs e)
    {

    }
    #endregion

    #region Function - Save Access rights
    /// <summary>
    /// Saving on this tab only refreshes the compound view from the form and returns to it. Rights
    /// reach storage in btnUserSave_Click.
    /// </summary>
    protected void btnUserRightSave_Click(object sender, EventArgs e)
    {
        //Refresh group/user compound access rights
        RefreshUserAccessRights();

        this.mtvUserRights.SetActiveView(vueUserRightsView);
    }

    /// <summary>
    /// Returns to the read-only view; the editable control keeps its changed values, and the main
    /// save will still use them.
    /// </summary>
    protected void btnUserRightCancel_Click(object sender, EventArgs e)
    {
        this.mtvUserRights.SetActiveView(vueUserRightsView);
    }

    #endregion

    #region Function - User - UDF
    /// <summary>
    /// Only sets enabled state. Unlike the other tabs, the UDF tab is disabled just in View.
    /// </summary>
    private void InitTab_Udfs(Valraria.Data.User u)
    {
        if(m_State == PageState.View)
        {
            panViewUserUdfs.Enabled = btnUserUdfSave.Enabled = false;
        }
        else
        {
            panViewUserUdfs.Enabled = btnUserUdfSave.Enabled = true;
        }
    }
    #endregion

    #region Function - User - Winauth
    /// <summary>
    /// Only sets enabled state with the same rule as the rights and groups tabs.
    /// </summary>
    private void InitTab_WinAuth(Valraria.Data.User u)
    {
        if(m_State == PageState.View || (m_State == PageState.Modify && !m_CurrentUser.Rights.UserModify.Value))
        {
            panViewUserWinAuth.Enabled = btnUserWinSave.Enabled = false;
        }
        else
        {
            panViewUserWinAuth.Enabled = btnUserWinSave.Enabled = true;
        }
    }
    #endregion

    #region Function - User - Distribution
    /// <summary>
    /// Only sets enabled state with the same rule as the rights and groups tabs.
    /// </summary>
    private void InitTab_Distribution(Valraria.Data.User u)
    {
        if(m_State == PageState.View || (m_State == PageState.Modify && !m_CurrentUser.Rights.UserModify.Value))
        {
            panViewUserDist.Enabled = btnUserDistSave.Enabled = false;
        }
        else
        {
            panViewUserDist.Enabled = btnUserDistSave.Enabled = true;
        }
    }
    #endregion

    #region Function - Modal Message Support
    /// <summary>
    /// Stores the sender tag and argument in hidden fields so they survive the OK button's
    /// postback, then switches the property view to the message view.
    /// </summary>
    protected void ShowMessage(string sender, string argument, string msg)
    {
        hdfMsgSender.Value      = sender;
        hdfMsgArg.Value         = argument;
        lblMessage.Text         = msg;

        mtvUserProperties.SetActiveView(vueMessage);
    }

    /// <summary>
    /// Clears the fields before dispatching, so a repeated post matches no case. MSG_ON_SAVE reruns
    /// the save handler with a null sender. MSG_ON_GRPSAVE returns to the groups tab.
    /// MSG_ON_ADDNEW_OK redirects with the saved user's key.
    /// </summary>
    protected void btnMsgOK_Click(object sender, EventArgs e)
    {
        string strSender = hdfMsgSender.Value;
        string strArg = hdfMsgArg.Value;
        hdfMsgSender.Value = hdfMsgArg.Value = "";

        switch (strSender)
        {
            case MSG_ON_SAVE:
                this.btnUserSave_Click(null, EventArgs.Empty);
                break;
           case MSG_ON_GRPSAVE:
                this.mtvUserProperties.SetActiveView(vueUserGroupsAndTeams);
                SetPageTitle();
                break;
            case MSG_ON_ADDNEW_OK:
                Response.Redirect("Users.aspx?CID=user&CurrentKey="+strArg);
                break;
        }
    }
    #endregion
}
