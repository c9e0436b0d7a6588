/*
 * An ASP.NET dialog page that lets the user choose how a case is monitored: not at all, by a
 * default list, or by a custom list of users. OnInit fills labels and buttons from the session
 * string manager before Page_Load runs. Page_Load resolves the login and address book from session
 * and, on the first request, builds the three choices and the user list. The user panel is shown
 * only for the custom choice, and that flag is kept in view state across postbacks.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Valraria.Data;
using System.Resources;
using RenvaZa;
using Valraria.Employee.Dialogs.TabbedDialogs;

namespace Valraria.Employee.Dialogs.CSCases 
{
	/// <summary>
	/// Page for showing the selection of users for Monitored cases
	/// </summary>
	public partial class MonitorCase : System.Web.UI.Page
	{

    #region Controls
    protected System.Web.UI.WebControls.Label	labelTitle;
    protected System.Web.UI.WebControls.RadioButtonList rbListChoice;
    protected System.Web.UI.WebControls.Label	labelListTitle;
	protected System.Web.UI.WebControls.ListBox selectedUsers;
	protected System.Web.UI.WebControls.Button	btnAdd;
	protected System.Web.UI.WebControls.Button	btnDelete;
    protected System.Web.UI.WebControls.Panel panelUsers;

		protected System.Web.UI.WebControls.Button btnOK;
		protected System.Web.UI.WebControls.Button btnCancel;
    #endregion

    //Other variables
    private StrResourceMgr m_StrResMgr = null;

	#region Variable declarations
	private string LoginString;

    private Valraria.Data.AddressBookMaster abMaster;
    private Valraria.Data.UserAccess uAccess;
	#endregion

    #region Private Methods
    /// <summary>
    /// Method to initialise the interface strings for *all* controls
    /// </summary>
    private void SetInterfaceStrings()
    {
        // This runs from OnInit, so the session must already hold the manager; if the entry is
        // absent the cast yields null and the first GetString call throws.
        m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
        interfaceStringPageTitle    = m_StrResMgr.GetString(-1 ,"GEN_CS_MONITOR_PAGE_TITLE");
        interfaceStringSelListUsers   = m_StrResMgr.GetString(-1 ,"GEN_CS_MONITOR_SEL_LIST_USERS");
        interfaceStringSelUsers  = m_StrResMgr.GetString(-1 ,"FLD_CS_MONITOR_SEL_USERS");
        btnAdd.Text					= m_StrResMgr.GetString(-1 ,"GEN_CS_ADD");
        btnDelete.Text              = m_StrResMgr.GetString(-1, "GEN_CS_DEL");

		// OK and Cancel button
		this.btnOK.Text				= m_StrResMgr.GetString(-1 ,"GEN_DIALOG_OK");
		this.btnCancel.Text			= m_StrResMgr.GetString(-1 ,"GEN_DIALOG_CANCEL");

        // DataBind runs after the strings are assigned so that any binding expressions on the page
        // see the filled values.
        this.DataBind();

    }


    #endregion

    #region Protected Methods

    /// <summary>
    /// Page Load Method.  - check the login and populate the page.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, System.EventArgs e)
    {
        // Any failure resolving the login, the address book or the user access is treated as an
        // expired session: a startup script returns 'sessionexpired' and closes the window, and
        // the rest of the load is skipped.
        try
        {
            LoginString = Valraria.Data.UserAccess.CheckLogin(this);
            abMaster = (Valraria.Data.AddressBookMaster)Session["maxAb"];
            uAccess = abMaster.CreateUserAccess(LoginString);
        }
        catch
        {
            Page.RegisterStartupScript("SessionExpired", SessionVars.ScriptEnclose("window.returnValue='sessionexpired'; window.close();"));
            return;
        }

        // On postbacks the radio items and list box are not rebuilt; they come back from view
        // state.
        if (!IsPostBack)
        {
            SetListItems();
            // The panel starts hidden to match the "0" choice that SetListItems selects.
            bShowList = false;
            LoadList();
        }
    }

    /// <summary>
    /// The values "0", "1" and "2" matter, because the change handler compares against "2" to
    /// decide whether the custom list is shown.
    /// </summary>
    private void SetListItems()
    {
        System.Web.UI.WebControls.ListItemCollection lic = rbListChoice.Items;
        lic.AddRange(new System.Web.UI.WebControls.ListItem[]{
                    new System.Web.UI.WebControls.ListItem(
                    m_StrResMgr.GetString(-1 ,"GEN_CS_MONITOR_DONOT"),"0"),
                    new System.Web.UI.WebControls.ListItem(
                    m_StrResMgr.GetString(-1 ,"GEN_CS_MONITOR_DEFAULT_LIST"),"1"),
                    new System.Web.UI.WebControls.ListItem(
                    m_StrResMgr.GetString(-1 ,"GEN_CS_MONITOR_CUSTOM_LIST"),"2")});

        // Set the default to the first item
        rbListChoice.Items[0].Selected = true;
    }

    private void LoadList()
    {
        // Visibility is set before the early return, so it still applies when there are no users.
        panelUsers.Visible = bShowList;
        selectedUsers.Items.Clear();
        // A non-string session value fails the "as string" test and is not treated as empty, so it
        // goes on to ToString.
        if (Session["caseMonitoringUsers"] == null || (Session["caseMonitoringUsers"] as string) == "")
        {
            return;
        }

        char[] sep = { '|' };
        // For example, "a|b" gives two items whose values are "a" and "b". Split keeps empty
        // entries, so "a||b" adds an item with an empty key.
        string[] users = Session["caseMonitoringUsers"].ToString().Split(sep);
        foreach (string user in users)
        {
            selectedUsers.Items.Add(new System.Web.UI.WebControls.ListItem(MaxData.GetUserDisplayNameByKey(this, uAccess, user), user));
        }
    }
    #endregion

		#region Web Form Designer generated code
		/// <summary>
		/// The interface strings are set before the handlers are attached and before base.OnInit.
		/// </summary>
		override protected void OnInit(System.EventArgs e)
		{
            //Initialise from resource strings
            SetInterfaceStrings();

			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();

            rbListChoice.SelectedIndexChanged += rbListChoice_SelectedIndexChanged;

			btnOK.Click += new System.EventHandler(btnOK_Click);
			btnCancel.Click += new System.EventHandler(btnCancel_Click);

			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
    private void InitializeComponent()
    {
    }
		#endregion
        #region Member Variables
        protected string interfaceStringPageTitle = "";
        protected string interfaceStringSelListUsers = "";
        protected string interfaceStringSelUsers = "";
        #endregion
        private void rbListChoice_SelectedIndexChanged(Object sender, EventArgs e)
        {
            bShowList = rbListChoice.SelectedValue == "2";
            LoadList();
        }
        private bool bShowList
        {
            // An unset entry converts from null to false, so the panel stays hidden until a choice
            // sets it.
            get { return Convert.ToBoolean(ViewState["__showList"]); }
            set { ViewState["__showList"] = value; }
        }

        /// <summary>
        /// OK and Cancel both end the dialog through jscript.closeDialog.
        /// </summary>
        private void btnOK_Click(Object sender, EventArgs e)
        {
            jscript.closeDialog(this);
        }

        private void btnCancel_Click(Object sender, EventArgs e)
        {
            jscript.closeDialog(this);
        }
    }
}
