/*
 * Lets an admin pick which pegboard user receives events, and stores that choice as the
 * "CalendarUser" setting of task "Events" under the portal's extended context. OnInit loads the
 * interface strings from the session's string resource manager before the controls are wired. On
 * the first request only, Page_Load checks the admin login, fills the dropdown and preselects the
 * stored user. The OK handler updates the matching setting or inserts a new one, then closes the
 * window. Page_Load and the OK handler both need the session entries "maxAb" and "loginString".
 */
using System;
using System.Web;
using System.Data;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.Profile;
using Valraria;
using Valraria.Data;
using RenvaZa;

namespace Valraria.External.AdminDialogs 
{
    /// <summary>
    /// Admin dialog for choosing the calendar user that receives events
    /// </summary>
    public class EventsAdmin : System.Web.UI.Page, IRequiresSessionState
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
        protected System.Web.UI.WebControls.Table Table2;
        protected System.Web.UI.WebControls.DropDownList cbUser;
        protected System.Web.UI.WebControls.Table Table3;
        protected System.Web.UI.WebControls.Table Table4;
        protected System.Web.UI.WebControls.ImageButton btnOK;
        protected System.Web.UI.WebControls.ImageButton btnCancel;
        protected System.Web.UI.WebControls.Table Table1;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        public string PageCaption;
        public string ErrorLine;
        protected DefaultProfile Profile { get {return (DefaultProfile)Context.Profile; } }
	    protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }
 
        private StrResourceMgr m_StrResMgr;
	    protected string interfaceStringInnerTitle = "";
	    protected string interfaceStringInstruction = "";
	    protected string interfaceStringCalUser = "";

        /// <summary>
        /// Reads the resource manager from session state, so it must already be stored when OnInit
        /// runs. The title is HTML-decoded because InnerText encodes again on render, which keeps
        /// it from being encoded twice. The other three strings are kept as returned for use in the
        /// markup.
        /// </summary>
        private void SetInterfaceStrings()
        {
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

            this.pageTitle.InnerText = Server.HtmlDecode(m_StrResMgr.GetString(-1, "GEN_ADMIN_EVENT_DIALOG_TITLE"));
            this.interfaceStringInnerTitle = m_StrResMgr.GetString(-1, "GEN_ADMIN_EVENT_INNER_TITLE");
            this.interfaceStringInstruction = m_StrResMgr.GetString(-1, "MSG_ADMIN_EVENT_INSTRUCTION");
            this.interfaceStringCalUser = m_StrResMgr.GetString(-1, "GEN_ADMIN_EVENT_CAL_USER");
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The user must be logged in.

            string redirectPage = ExternalSessionManagement.CheckAdminLogin(this, "../../PopupTimeOut.aspx");
            ExternalSessionManagement.SetupDialogKeypressEvents(this, "");

            // The Cancel button also closes the window in the browser, with no server round trip
            // needed.
            this.btnCancel.Attributes.Add("onclick", "window.close();");

            // Get information for branded titles.
            this.PageCaption = ExternalSessionManagement.GetPortalName(this);

            // The list is filled only on the first request, so a postback keeps the admin's choice
            // and does not reset it from the database.
            if (!IsPostBack )
            {
                // Populate the user dropdown list
                cbUser.Items.Clear();
                Valraria.Data.UserAccess oUsrAcs = ((AddressBookMaster)Session["maxAb"]).CreateUserAccess (Session["loginString"].ToString ());
                UserList pegboardUsers = oUsrAcs.ReadPegboardUsersList(0);
                foreach (User user in pegboardUsers)
                {
                    // The user id is the item value, so the id, not the display name, is what gets
                    // stored as the setting.
                    this.cbUser.Items.Add(new ListItem(user.DisplayName, user.UserId.Value));
                }
                // "MASTER" stays selected when the loop below finds no stored CalendarUser
                // setting.
                cbUser.SelectedValue = "MASTER";

                // Match the currently configured user to the user in the dropdown list.
                ConfigSettingAccess oCSAcs = ((AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
                // The filter picks settings whose ApplicationCode equals the portal's extended
                // context, e.g. a context of "Sales" gives EQ(ApplicationCode,"Sales").
                ConfigSettingList CSList = oCSAcs.ReadList ("EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this) + "\")", 0);
                IEnumerator csiterator = CSList.GetEnumerator ();
                while (csiterator .MoveNext ()) 
                {
                    ConfigSetting cs = (ConfigSetting) csiterator.Current;
                    // CompareTo returns 0 only for equal strings. If several settings match both
                    // codes, the last one read decides the selection.
                    if (0 == cs.TaskCode.Value.CompareTo ("Events"))
                    {
                        if (0 == cs.KeyCode.Value.CompareTo ("CalendarUser"))
                        {
                            cbUser.SelectedValue = cs.StringValue.Value;
                        }
                    }
                }
            }
        }

        #region Web Form Designer generated code
        /// <summary>
        /// The strings are set before InitializeComponent and base.OnInit, so they are ready before
        /// Page_Load runs and the page renders.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {                        
            SetInterfaceStrings();
            InitializeComponent();
            base.OnInit(e);
        }
        
        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {    
            this.btnOK.Click += new System.Web.UI.ImageClickEventHandler(this.btnOK_Click);
            this.btnCancel.Click += new System.Web.UI.ImageClickEventHandler(this.btnCancel_Click);
        }
        #endregion

        private void btnOK_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
	        // Called when user clicks OK button

            try
            {

                // Stays true only if no setting with task "Events" and key "CalendarUser" exists
                // for this context, and it then decides between update and insert.
                bool notfound = true;
                ConfigSettingAccess oCSAcs = ((AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
                ConfigSettingList CSList = oCSAcs.ReadList ("EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this) + "\")", 0);
                IEnumerator csiterator = CSList.GetEnumerator ();
                while (csiterator.MoveNext()) 
                {
                    ConfigSetting cs = (ConfigSetting) csiterator.Current;
                    if (0 == cs.TaskCode.Value.CompareTo("Events"))
                    {
                        if (0 == cs.KeyCode.Value.CompareTo ("CalendarUser")) // Default calendar user has been selected
                        {
                            // Writes to the database only when the selection differs from the
                            // stored value.
                            if (0 != cbUser.SelectedValue.CompareTo(cs.StringValue.Value))
                            {
                                // Update the config setting in database
                                cs.StringValue.Value = cbUser.SelectedValue;
                                oCSAcs.Update(cs);
                            }
                            // Cleared even when nothing changed, so an unchanged setting is not
                            // inserted a second time.
                            notfound = false;
                        }
                    }
                }

                if (notfound)
                {
                    // The new setting uses the same application, task and key codes that the
                    // lookup above matches on, so the next save finds it and updates it.
                    ConfigSetting cs = new ConfigSetting();
                    cs.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
                    cs.TaskCode.Value = "Events";
                    cs.KeyCode.Value = "CalendarUser";
                    cs.SubKeyCode.Value = "Calendar User";
                    cs.StringValue.Value = cbUser.SelectedValue;
                    oCSAcs.Insert(cs);
                } 

            }
            catch (Exception ex)
            {
                // Shows the exception text in an alert and leaves the window open. Settings
                // already written before the exception are not undone here.
                SessionVars.Alert(this, ex.Message);
                return;
            }
            // Registered after a save without error, so the window closes only once the postback
            // has finished; the same "close" key is used in the Cancel handler.
            this.RegisterStartupScript ("close", "<script language=javascript>window.close();</script>");
        }

        /// <summary>
        /// Cancel writes nothing and only registers the close script, under the same "close" key
        /// the OK handler uses.
        /// </summary>
        private void btnCancel_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
	        // Called when user clicks Cancel button
            this.RegisterStartupScript ("close", "<script language=javascript>window.close();</script>");
        }
    }
}
