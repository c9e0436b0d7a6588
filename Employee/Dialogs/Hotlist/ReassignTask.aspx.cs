/*
 * ASP.NET dialog page that lets the logged-in user pick another user, from a grouped multi-user
 * tree, to receive a hotlist entry. Page_Load checks the login and builds access objects from the
 * session's address book master; if that fails, the dialog closes with returnValue '2'. On the
 * first request the tree is filled, and choosing a node enables OK and attaches a confirm prompt
 * naming that user. OK stores the chosen key in Session["ReassignToUser"] and closes with
 * returnValue '1'. For task entries it first alerts if the chosen user is already a member.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using RenvaZa;
using Valraria.Data;
using Valraria.Web.UI.MultiUser;
using Valraria.Employee.StaticClasses;
using Valraria.Employee.Management;

namespace Valraria.Employee.Dialogs.Hotlist
{
    public class ReassignTask : System.Web.UI.Page
    {
        #region Interface Strings
        protected string interfaceStringPageTitle = "";
        protected string interfaceStringReassignTo = "";
        private string interfaceStringConfirmMessage = "";
        #endregion
        private StrResourceMgr m_StrResMgr;
        private string LoginString;
        private string CurrentUser;
        private UserAccess uAccess;
        private AddressBookMaster abMaster;
        private string sEntryKey;

        protected Valraria.Web.UI.MultiUser.MultiUserControl userList;
        protected System.Web.UI.WebControls.Button btnOk;
        protected new DefaultProfile Profile
        {
            get { return (DefaultProfile)base.Context.Profile; }
        }
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }
        protected Button btnCancel;
        protected HtmlForm Form1;

        private void SetInterfaceStrings()
        {
            // Runs from OnInit, before Page_Load's try/catch, so a missing "StringResourceManager"
            // session entry fails here and is not turned into the returnValue '2' close.
            m_StrResMgr = ((StrResourceMgr)(Session["StringResourceManager"]));

            interfaceStringPageTitle = m_StrResMgr.GetString(-1, "GEN_HOTLIST_REASSIGN_PAGE_TITLE");
            interfaceStringReassignTo = m_StrResMgr.GetString(-1, "GEN_HOTLIST_REASSIGN_TO");
            interfaceStringConfirmMessage = m_StrResMgr.GetString(-1, "MSG_HOTLIST_REASSIGN_WARNING");

            btnOk.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

            // Evaluates the page's data-binding expressions, which can read the protected
            // interface strings set above.
            this.DataBind();
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            try
            {
                LoginString = UserAccess.CheckLogin((Page)this);
                // A user key, not a display name; DisplayListOfUsers uses it to leave the current
                // user out of the list.
                CurrentUser = this.Server.UrlDecode(this.Request.QueryString["currentUser"]);

                abMaster = (AddressBookMaster)Session["maxAb"];
                this.uAccess = abMaster.CreateUserAccess(LoginString);
            }
            catch
            {
                // '2' tells the opening window that the dialog closed because the login or session
                // check failed. The return skips all later setup.
                string sRedirectScript = @"
					<script language=javascript>
						window.returnValue = '2';
						window.close();
					</script>";

                this.Page.RegisterStartupScript("", sRedirectScript);
                return;
            }

            // The tree is built and the OK state set only on the first request. Postbacks such as
            // node selection do not rebuild the list.
            if (!IsPostBack)
            {
                DisplayListOfUsers();
                EnableOKButton();
            }

            // sEntryKey is an instance field, so it is re-read from the query string on every
            // request. btnOk_Click runs after Page_Load and relies on it being set by then.
            if (Request.QueryString["key"] != null)
            {
                sEntryKey = Request.QueryString["key"];
            }

            //add close button script to cancel button
            btnCancel.Attributes.Add("onclick", " window.close(); ");
            JavaScript.SetDefaultButton(this, btnOk.ID);
        }

        private void DisplayListOfUsers()
        {
            TaskAccess taskAccess = abMaster.CreateTaskAccess(LoginString);
            OptionAccess optAccess = abMaster.CreateOptionAccess(LoginString);
            // Seeds the option access with any cached sorted user list from the session, then
            // writes its list back so later requests can reuse it.
            optAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
            Session["__optionAccessUserCache"] = optAccess.GetSortedUserList();

            OptionList opUsers = MaxData.GetUsersLoggedInUserCanSeeOrModifyHotlistOf(Session, true, optAccess);
            ArrayList users = ConvertOptionListToUserList(optAccess, opUsers);
            ArrayList sortedusers = new ArrayList();

            // Passed to the control data together with maxSyncUsers, so those users can be marked
            // in the tree.
            Boolean bHighlight = abMaster.IsMaxSyncEnabled(LoginString);			

            users.Sort();
            foreach (OptionListUser oUser in users)
            {
                // Drops the two built-in accounts and the user the entry currently belongs to.
                if (oUser.sUserId != "EMAILUSER" && oUser.sUserId != "WEBUSER" && oUser.sUserKey != CurrentUser)
                {
                    sortedusers.Add(oUser);
                }
            }

            Hashtable maxSyncUsers = new Hashtable();
            foreach (OptionListUser op in sortedusers)
            {
                if (uAccess.IsMaxSyncUser(op.sUserKey))
                    maxSyncUsers.Add(op.sUserKey, op);
            }
            GroupAccess groupAccess = abMaster.CreateGroupAccess(LoginString);
           MultiUserControlData data = new MultiUserControlData(bHighlight, maxSyncUsers);
            MultiUserControlPreferences preferences = new MultiUserControlPreferences(Session);

			// With grouping off, users appear under one all-users group. With grouping on, each
			// enabled preference adds its own group type, and if none is enabled no grouping is
			// added.
			if (preferences.DoGrouping.Value){
				if (preferences.GroupByAllUsers.Value)
				{
					data.AddGrouping(new AllUsersGroupType());
				}
				if (preferences.GroupByDepartments.Value)
				{
					data.AddGrouping(new DepartmentUserGroupType());
				}
				if (preferences.GroupByDisabledUsers.Value)
				{
					data.AddGrouping(new DisabledUserGroupType());
				}
				if (preferences.GroupByDivisions.Value)
				{
					data.AddGrouping(new DivisionUserGroupType());
				}
				if (preferences.GroupBySecurityGroups.Value)
				{					
					data.AddGrouping(new SecurityGroupsGroupType(Session, groupAccess));
				}
				if (preferences.GroupByTeams.Value)
				{
					TeamAccess teamAccess = abMaster.CreateTeamAccess(LoginString);

					data.AddGrouping(new TeamsGroupType(teamAccess, uAccess));
				}
			}
			else
			{
				data.AddGrouping(new AllUsersGroupType());
			}

			data.GroupUsers(sortedusers);
			data.LoadData(this.userList);
		}

        private void EnableOKButton()
        {
            // OK stays disabled until a node is selected. This runs on the first load and again on
            // each selection change.
            if (userList.SelectedNode == null)
            {
                btnOk.Enabled = false;
            }
            else
            {
                btnOk.Enabled = true;
                User user = MaxData.GetUserByKey(uAccess, userList.SelectedValue);

                // The name is JavaScript-encoded because it ends up inside the double-quoted
                // confirm(...) literal below. The resource message is expected to hold a {0}
                // placeholder for it.
                string confirmMessage = String.Format(interfaceStringConfirmMessage, HttpUtility.JavaScriptStringEncode(user.Details.FirstName.Value + " " + user.Details.LastName.Value));
                btnOk.Attributes.Add("onclick", String.Format("return confirm(\"{0}\");", confirmMessage));
            }
        }

        private ArrayList ConvertOptionListToUserList(OptionAccess optAccess, OptionList opList)
        {
            // Output follows opList order. Each option's FieldValue is matched against sUserKey in
            // the cached list, so options with no matching user are dropped.
            ArrayList users = optAccess.GetSortedUserList();
            ArrayList sortedList = new ArrayList();

            foreach (Option op in opList)
            {
                string sKey = op.FieldValue;

                ///find user with this key
                foreach (OptionListUser oUser in users)
                {
                    if (oUser.sUserKey == sKey)
                    {
                        sortedList.Add(oUser);
                    }
                }
            }

            return sortedList;
        }

        protected void userList_SelectedNodeChanged(object sender, System.EventArgs e)
        {
            EnableOKButton();
        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            // Server-side guard in case the click arrives with nothing selected.
            if (userList.SelectedNode == null) { return; }

            if (!string.IsNullOrEmpty(sEntryKey))
            {
                // Only task keys get the duplicate-member check. Other entry types go straight to
                // storing the selection.
                if (ObjectType.GetObjectType(sEntryKey).Equals(MaxObjectType.T_TASK))
                {
                    AppointmentAccess apptAccess = abMaster.CreateAppointmentAccess(LoginString);
                    AppointmentList apptResult = apptAccess.ReadListSpecial(sEntryKey,
                        "", "", "", "", false, 1);

                    if (apptResult.Count > 0)
                    {
                        foreach (AppMember user in apptResult[0].Users)
                        {
                            if (user.Key == userList.SelectedValue)
                            {
                                string strDate = MaxData.ParseMxDateToLongDate(apptResult[0].DateTime);
                                // The resource text is used as a format string with {0} member
                                // name, {1} long date and {2} time. After the alert is registered,
                                // the method still stores the selection and closes the dialog.
                                this.Page.ClientScript.RegisterClientScriptBlock(
                                    this.GetType(), "__duplicate", string.Format("alert('" + m_StrResMgr.GetString(-1, "MSG_HOTLIST_REASSIGN_DUP_USER") + "');",
                                    HttpUtility.JavaScriptStringEncode(user.DisplayName), HttpUtility.JavaScriptStringEncode(strDate), HttpUtility.JavaScriptStringEncode(Convert.ToDateTime(apptResult[0].DateTime.Value).ToLongTimeString())), true);
                                break;
                            }
                        }
                    }
                }

            }
            // The opener reads this session value once it sees returnValue '1'.
            Session.Add("ReassignToUser", userList.SelectedValue);
            RegisterStartupScript("", SessionVars.ScriptEnclose("window.returnValue='1'; window.close(); "));
        }

        /// <summary>
        /// Strings and button texts are set before the Click handler is wired. base.OnInit runs
        /// last.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            SetInterfaceStrings();
            InitializeComponent();
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    

		}
	}
}
