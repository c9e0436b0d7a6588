/*
 * Lets a user edit the attendee list of the appointment held in session under
 * "CurrentAppointment", using a tree (auL) of available users and a grid of assigned attendees.
 * Page_Load rebuilds the address-book, user and option access objects from session on every
 * request and returns at once if "maxAb" is missing. On the first non-postback load with an
 * appointment present, it binds the grid and fills the tree. The attendee list itself lives in
 * session (Users), so assign and unassign clicks edit that list and rebuild the grid each time.
 * Button enablement is recomputed after each rebuild and after every selection change in the grid
 * or tree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

using Valraria.Web.UI;
using Valraria.Data;
using RenvaZa;
using Valraria.Employee;

using Valraria.Web.UI.MultiUser;

public partial class Dialogs_TabbedDialogs_Tabs_Appointment_AppointmentUsers : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    #region Session String Fields

    /// <summary>
    /// Session key for the attendee list being edited; because it is a session entry, the list
    /// carries over between postbacks until it is replaced under the same key.
    /// </summary>
    private const string UsersSessionID = "__AppointmentUsersSession";

    private UserAccess uAccess;
    private AddressBookMaster abMaster;
    private OptionAccess OptAccess;

    private string LoginString;
    private User CurrentUser;

    private Appointment Appt;
    /// <summary>
    /// Recomputed from the appointment key's object type (19) by both RemoveEmailAndWebUsers and
    /// LoadAttendeesDataView, so it is only current after one of them has run.
    /// </summary>
    private bool IsActionPlanAppointment = false;

    /// <summary>
    /// Both MaxSync fields are filled by InitUserTypeInfo, and a null maxSyncUsers means it has not
    /// run yet in this request; GetUserImageByUserType reads them, so they must be set before icons
    /// are built.
    /// </summary>
    private bool isMaxSyncEnabled = false;
    private System.Collections.Hashtable maxSyncUsers = null;

    protected DataView ResponseDataView;

    #endregion

    #region Session String Properties

    // Manage context specific information in this property
    private AppMemberList Users
    {
        get
        {
            // On first access the session entry is seeded with Appt.Users, so Appt must already be
            // assigned by then or the getter throws.
            if (Session[UsersSessionID] == null)
            {
                Session.Add(UsersSessionID, Appt.Users);
            }
            return (AppMemberList)Session[UsersSessionID];
        }
        // HttpSessionState.Add overwrites an existing item under the same name, so assigning
        // replaces the stored list.
        set { Session.Add(UsersSessionID, value); }
    }
    #endregion

    #region Event handlers

    protected void Page_Load(object sender, EventArgs e)
    {
        // check timeout
        if (Session["maxAb"] != null)
        {
            // Every handler below depends on these fields; when "maxAb" is absent the method
            // returns before strings, grid or tree are touched.
            abMaster = (AddressBookMaster)Session["maxAb"];
            LoginString = Session["loginstring"] as string;

            CurrentUser = (User)Session["loggedInUser"];
            uAccess = abMaster.CreateUserAccess(LoginString);
            OptAccess = abMaster.CreateOptionAccess(LoginString);

            // Hands OptAccess the sorted user list cached by a previous request, then stores back
            // whatever it now holds, so later requests can reuse it.
            OptAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
            Session["__optionAccessUserCache"] = OptAccess.GetSortedUserList();
        }
        else
        {
            return;
        }

        SetInterfaceStrings();

        Appt = (Appointment)Session["CurrentAppointment"];

        // Only the first GET binds the grid and loads the tree; on postbacks they keep their view
        // state and are rebound only by the click handlers.
        if (!this.IsPostBack && Appt != null)
        {
            UpdateAttendeeGrids();

            LoadMultiUserControl();
        }
    }

    /// <summary>
    /// The null check makes this run once per page instance, even though LoadMultiUserControl and
    /// LoadAttendeesDataView both call it; GetMaxSyncUsers additionally caches its table per
    /// session.
    /// </summary>
    private void InitUserTypeInfo(System.Collections.ArrayList allUsersListCropped)
    {
        if (this.maxSyncUsers == null)
        {
            this.isMaxSyncEnabled = this.abMaster.IsMaxSyncEnabled(this.LoginString);
            this.maxSyncUsers = this.GetMaxSyncUsers(this.uAccess, allUsersListCropped);
        }
    }

    /// <summary>
    /// Values are stored in the grid's "Type" data key and compared in UpdateAssignButtonsStatus;
    /// LoadAttendeesDataView writes only CurrentUser and User.
    /// </summary>
    private enum AttendeeType
    {
        CurrentUser = 0,
        Parent = 1,
        Company = 2,
        Individual = 3,
        Contact = 4,
        User = 5
    }

    #endregion

    #region Interface strings

    private StrResourceMgr m_StrResMgr;

    /// <summary>
    /// Besides the labels, this sets m_StrResMgr, which BindAttendeeGrids later uses for column
    /// headers, so it must run before any grid binding, as Page_Load ensures.
    /// </summary>
    private void SetInterfaceStrings()
    {
        m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
        AvailableUsersLabel.Text = m_StrResMgr.GetString(-1, "GEN_ABOOK_AVAILABLE_USERS");
        AssignButton.ToolTip = m_StrResMgr.GetString(-1, "GEN_APPT_ASSIGN_TOOLTIP");
        UnassignButton.ToolTip = m_StrResMgr.GetString(-1, "GEN_APPT_UNASSIGN");
        SelectedUsersLabel.Text = m_StrResMgr.GetString(-1, "GEN_ABOOK_ASSIGNED_ATTD");
    }

    #endregion

    #region MultiUserControl Functions

    /// <summary>
    /// MUCLoaded lives in view state, so the tree is filled once per page lifetime and not again on
    /// postbacks. Groupings are added in a fixed order, one per enabled preference, then the
    /// cropped user list is grouped and loaded into auL.
    /// </summary>
    private void LoadMultiUserControl()
    {
        if (MUCLoaded)
        {
            return;
        }
        ArrayList allUsersList = this.GetAllUsers();
        ArrayList usersListCropped = this.RemoveEmailAndWebUsers(allUsersList);
        // Must come before the MultiUserControlData constructor, which takes isMaxSyncEnabled and
        // maxSyncUsers as arguments.
        this.InitUserTypeInfo(usersListCropped); // this also creates maxSyncUsers hashtable


        MultiUserControlData multiUserControlData = new MultiUserControlData(this.isMaxSyncEnabled, this.maxSyncUsers);

        MultiUserControlPreferences prefs = new MultiUserControlPreferences(Session);

        // Example: DoGrouping on with departments and teams on adds exactly two groupings;
        // DoGrouping on with every flag off adds none, while DoGrouping off adds only the
        // all-users grouping.
        if (prefs.DoGrouping.Value)
        {
            if (prefs.GroupByAllUsers.Value)
            {
                multiUserControlData.AddGrouping(new AllUsersGroupType());
            }

            if (prefs.GroupByDepartments.Value)
            {
                multiUserControlData.AddGrouping(new DepartmentUserGroupType());
            }

            if (prefs.GroupByDisabledUsers.Value)
            {
                multiUserControlData.AddGrouping(new DisabledUserGroupType());
            }

            if (prefs.GroupByDivisions.Value)
            {
                multiUserControlData.AddGrouping(new DivisionUserGroupType());
            }

            if (prefs.GroupBySecurityGroups.Value)
            {
                GroupAccess groupAccess = this.abMaster.CreateGroupAccess(this.LoginString);
                multiUserControlData.AddGrouping(new SecurityGroupsGroupType(this.Session, groupAccess));
            }

            if (prefs.GroupByTeams.Value)
            {
                TeamAccess teamAccess = this.abMaster.CreateTeamAccess(this.LoginString);
                multiUserControlData.AddGrouping(new TeamsGroupType(teamAccess, this.uAccess));
            }

        }
        else // default grouping
        {
            multiUserControlData.AddGrouping(new AllUsersGroupType());
        }

        multiUserControlData.GroupUsers(usersListCropped);
        multiUserControlData.LoadData(this.auL);
        this.MUCLoaded = true;
    }

    /// <summary>
    /// Besides filtering, this sets IsActionPlanAppointment from Appt.Key, so Appt must be set
    /// before the call. The result holds the optional placeholder first, then every user whose id
    /// is neither "EMAILUSER" nor "WEBUSER", in sorted order.
    /// </summary>
    private ArrayList RemoveEmailAndWebUsers(System.Collections.ArrayList allUsersList)
    {
        IsActionPlanAppointment = ObjectType.GetObjectType(Appt.Key) == 19;
        System.Collections.ArrayList reducedList = new ArrayList();

        // Add dummy entity if the object is an action plan
        if (IsActionPlanAppointment)
        {
            // Placeholder keyed by the generic current-user key, added before the sort loop so it
            // stays first; its other text fields are empty strings rather than null.
            OptionListUser ap = new OptionListUser();
            ap.sUserKey = ActionPlan.ComposeGenericCurrentUserKey();
            ap.sUserId = "";
            ap.sDisplayName = "";
            ap.sHotlistRead = "";
            ap.sHotlistModify = "";
            ap.sCalendarRead = "";
            ap.sCalendarModify = "";
            ap.sDepartment = "";
            ap.sDivision = "";
            reducedList.Add(ap);
        }

        // ArrayList.Sort reorders the caller's list in place, so the full list that
        // LoadAttendeesDataView later scans is sorted too.
        allUsersList.Sort();

        foreach (object obj in allUsersList)
        {
            OptionListUser user = (OptionListUser)obj;

            // Remove email and web users
            if (user.sUserId != "EMAILUSER" && user.sUserId != "WEBUSER")
            {
                reducedList.Add(user);
            }
        }
        return reducedList;
    }

    protected bool MUCLoaded
    {
        get 
        {
            object obj = ViewState["MUCLOADED"];
            // A missing view state entry reads as false, so a fresh GET always loads the tree.
            return (obj != null && Convert.ToBoolean(obj));
        }
        set
        {
            ViewState["MUCLOADED"] = value;
        }
    }

    #endregion

    protected void AssignButton_OnClick(object sender, EventArgs e)
    {
        // With several nodes selected each one is assigned in turn; otherwise the single selected
        // node is used. Each assignment rebuilds the grid.
        if (this.auL.SelectedNode != null)
        {
            TreeNodeCollection selectedNodes = this.auL.SelectedNodes;
            if (selectedNodes != null && selectedNodes.Count > 0)
            {
                foreach (TreeNode node in selectedNodes)
                {
                    this.AssignAUser(node.Value, node.Text);
                }
            }
            else
            {
                this.AssignAUser(this.auL.SelectedValue, this.auL.SelectedNode.Text);
            }
        }
    }

    /// <summary>
    /// A key already present in Users leaves the list unchanged and skips the grid rebuild, so
    /// repeated clicks never create duplicates.
    /// </summary>
    private void AssignAUser(string sUserKey, string sUserName)
    {
        foreach (AppMember apm in Users)
        {
            if (apm.Key == sUserKey)
            {
                // user with this key is already assigned to the Appointment
                return;
            }
        }
        Users.Add(new AppMember(sUserKey));
        UpdateAttendeeGrids();
    }

    private void UpdateAttendeeGrids()
    {
        if (Appt != null)
        {
            BindAttendeeGrids(LoadAttendeesDataView(Appt));
            UpdateAssignButtonsStatus();
        }
    }

    private void BindAttendeeGrids(DataView AttendeesDataView)
    {

        // Indices 3 and 4 assume the grid's declared column order; reordering the columns would
        // put these headers on the wrong ones.
        AttendeesUsersGrid.Columns[3].HeaderText = m_StrResMgr.GetString(-1, "GEN_APPT_BASIC_INFO_COL_NAME");
        AttendeesUsersGrid.Columns[4].HeaderText = m_StrResMgr.GetString(-1, "GEN_APPT_BASIC_INFO_COL_PHONE");

        BindAttendeeGrid(AttendeesUsersGrid, AttendeesDataView);
    }
    private void BindAttendeeGrid(GridView AttGrid, DataView AttView)
    {
        AttGrid.DataSource = AttView;
        // The first key feeds SelectedValue, which UnassignButton_OnClick reads, and the second
        // (Type) is read as SelectedDataKey[1] by UpdateAssignButtonsStatus.
        AttGrid.DataKeyNames = new string[2] { "Key", "Type" };
        AttGrid.DataBind();

    }

    /// <summary>
    /// Builds one row per entry in Users in two passes: first the logged-in user or the generic
    /// action-plan user (Type CurrentUser), then all others (Type User). Each row takes its name,
    /// icon and phone from the first user in the full list with the same key; without a match it
    /// keeps apm.DisplayName and leaves icon and phone empty.
    /// </summary>
    private DataView LoadAttendeesDataView(Appointment Appt)
    {

        ArrayList allUsersList = this.GetAllUsers();
        ArrayList usersListCropped = this.RemoveEmailAndWebUsers(allUsersList);
        this.InitUserTypeInfo(usersListCropped);

        string ACTIONPLANUSERKEY = ActionPlan.ComposeGenericCurrentUserKey();

        DataTable AttendeesTable = new DataTable();
        DataColumnCollection dcc = AttendeesTable.Columns;

        dcc.AddRange(new DataColumn[] { 
            new DataColumn("Key"),
            new DataColumn("Icon"),
            new DataColumn("Name"),
            new DataColumn("Response"),
            new DataColumn("Phone"),
            new DataColumn("Type",typeof(int)),
            new DataColumn("AttendeeKind", typeof(int)), 
            new DataColumn("RSVP", typeof(Boolean))
        });

        string CurUserId = CurrentUser.Key;
        IsActionPlanAppointment = ObjectType.GetObjectType(Appt.Key) == 19;
        // attendees 

        foreach (AppMember apm in Users)
        {
            if (apm.Key == CurUserId || apm.Key == ACTIONPLANUSERKEY)
            {
                DataRow attendeesRow = AttendeesTable.NewRow();
                attendeesRow["Key"] = apm.Key;
                attendeesRow["Response"] = "";

                string sAttendeeName = apm.DisplayName;

                // The full list is scanned here, not the cropped one, so attendees who are email
                // or web users still get their display name.
                foreach (object obj in allUsersList)
                {
                    OptionListUser user = (OptionListUser)obj;

                    if (user.sUserKey == apm.Key)
                    {
                        sAttendeeName = user.sDisplayName;
                        attendeesRow["Icon"] = GetUserImageByUserType(user);
                        attendeesRow["Phone"] = user.sPhone1;

                        // For action-plan or templated appointments RSVP is off and Response
                        // empty; otherwise the row shows the appointment's own Rsvp value.
                        attendeesRow["RSVP"] = IsActionPlanAppointment || Appt.IsTemplated ? false : true;
                        attendeesRow["Response"] = (IsActionPlanAppointment || Appt.IsTemplated) ? "" : Appt.Rsvp.Value.ToString();
                        break;
                    }

                }


                if (IsActionPlanAppointment || Appt.IsTemplated)
                {
                    // The generic user gets a fixed "Current User" label, the icon of a
                    // login-enabled user and an "Accepted" response.
                    if (apm.Key == ActionPlan.ComposeGenericCurrentUserKey())
                    {
                        sAttendeeName = "Current User";

                        OptionListUser user = new OptionListUser();
                        user.sUserKey = ActionPlan.ComposeGenericCurrentUserKey();
                        user.bAllowValrariaOrPortalLogin = true;
                        attendeesRow["Icon"] = GetUserImageByUserType(user);
                        attendeesRow["Response"] = "Accepted";
                        attendeesRow["Key"] = ActionPlan.ComposeGenericCurrentUserKey();
                        attendeesRow["Phone"] = string.Empty;
                        attendeesRow["RSVP"] = false;
                    }
                }

                // Names are HTML-encoded here because the grid shows them as given; sorting below
                // therefore compares the encoded text.
                attendeesRow["Name"] = Server.HtmlEncode(sAttendeeName);
                attendeesRow["Type"] = AttendeeType.CurrentUser;
                attendeesRow["AttendeeKind"] = 0;
                AttendeesTable.Rows.Add(attendeesRow);

            }
        }

        foreach (AppMember apm in Users)
        {
            if (apm.Key != CurUserId && apm.Key != ACTIONPLANUSERKEY)
            {
                DataRow attendeesRow = AttendeesTable.NewRow();
                attendeesRow["Key"] = apm.Key;
                attendeesRow["Response"] = "";
                string sAttendeeName = apm.DisplayName;

                foreach (object obj in allUsersList)
                {
                    OptionListUser user = (OptionListUser)obj;

                    if (user.sUserKey == apm.Key)
                    {
                        sAttendeeName = user.sDisplayName;
                        attendeesRow["Icon"] = GetUserImageByUserType(user);
                        attendeesRow["Phone"] = user.sPhone1;
                        if (user.sUserKey == CurUserId)
                        {
                            attendeesRow["RSVP"] = true;
                        }

                        attendeesRow["Response"] = apm.DisplayRsvp;
                        break;
                    }

                }

                if (IsActionPlanAppointment || Appt.IsTemplated)
                {
                    // Here the generic entry is matched by apm.Id "@CUSER" rather than by key, and
                    // its row key is rewritten to the generic key.
                    if (apm.Id == "@CUSER")
                    {
                        OptionListUser user = new OptionListUser();
                        user.sUserKey = ActionPlan.ComposeGenericCurrentUserKey();
                        user.bAllowValrariaOrPortalLogin = true;
                        attendeesRow["Icon"] = GetUserImageByUserType(user);
                        attendeesRow["Response"] = "Accepted";
                        attendeesRow["Key"] = ActionPlan.ComposeGenericCurrentUserKey();
                        attendeesRow["Phone"] = "";
                    }
                }

                attendeesRow["Name"] = Server.HtmlEncode(sAttendeeName);
                attendeesRow["Type"] = AttendeeType.User;
                attendeesRow["AttendeeKind"] = 0;
                AttendeesTable.Rows.Add(attendeesRow);
            }
        }
        // AttendeeKind is 0 on every row, so this sort orders by Name alone; the first-pass rows
        // are not guaranteed to stay on top.
        AttendeesTable.DefaultView.Sort = "AttendeeKind DESC, Name ASC";

        return AttendeesTable.DefaultView;
    }

    protected void UnassignButton_OnClick(object sender, EventArgs e)
    {
        // Without a grid selection the method returns without rebuilding the grid.
        if (AttendeesUsersGrid.SelectedIndex < 0)
            return;
        string Key = AttendeesUsersGrid.SelectedValue as string;
        if (Key != null)
        {
            // Users.Remove is called with an index. In this case index 0 goes first, and the loop
            // below still removes the next remaining entry with the same key, if any.
            if (Key == ActionPlan.ComposeGenericCurrentUserKey() && Users.Count > 1
                && Key == Users[0].Key)
            {
                //if user is attempting to unassign current aptUser
                //he is expect the same efect as if he would unassign him from previously
                //shown user (previous index), because he do not know about hidden user
                Users.Remove(0);
            }
            int index = 0;
            foreach (AppMember apm in Users)
            {
                if (apm.Key == Key)
                {
                    Users.Remove(index);
                    break;
                }
                ++index;
            }
        }
        UpdateAttendeeGrids();
    }

    /// <summary>
    /// Built once per session from the first list passed in; later calls return the cached table
    /// and ignore both arguments. Keys are user keys, values the matching OptionListUser.
    /// </summary>
    private Hashtable GetMaxSyncUsers(UserAccess uAccess, ArrayList allUsersListCropped)
    {
        if (Session["__AllMaxSyncUsersSession"] == null)
        {
            Hashtable maxSyncUsers = new Hashtable();
            foreach (object obj in allUsersListCropped) // all users
            {
                OptionListUser user = (OptionListUser)obj;
                if (uAccess.IsMaxSyncUser(user.sUserKey))
                {
                    maxSyncUsers.Add(user.sUserKey, user);
                }
            }
            Session.Add("__AllMaxSyncUsersSession", maxSyncUsers);
        }
        return (Hashtable)Session["__AllMaxSyncUsersSession"];
    }

    private System.Collections.ArrayList GetAllUsers()
    {
        // Each caller then passes this list to RemoveEmailAndWebUsers, which sorts it in place.
        return OptAccess.GetSortedUsersFiltered();
    }

    private void UpdateAssignButtonsStatus()
    {

        // Unassign ends up enabled only with the multi-user permission, more than one row, a
        // selected row and a selected Type other than Parent. Example: two rows with a Type 5 row
        // selected gives enabled; a single row gives disabled.
        this.UnassignButton.Enabled = true;
        if (this.AttendeesUsersGrid.Rows.Count <= 1
            || !CurrentUser.Calendar.AddModifyMultiUserAppointments.Value)
        {
            this.UnassignButton.Enabled = false;
        }

        if (this.AttendeesUsersGrid.SelectedIndex < 0
            || !CurrentUser.Calendar.AddModifyMultiUserAppointments.Value)
        {
            this.UnassignButton.Enabled = false;
        }
        else
        {
            if (this.AttendeesUsersGrid.SelectedDataKey != null)
            {
                if (Convert.ToInt32(AttendeesUsersGrid.SelectedDataKey[1]) == Convert.ToInt32(AttendeeType.Parent))
                {
                    this.UnassignButton.Enabled = false;
                }
                else if (Convert.ToInt32(AttendeesUsersGrid.SelectedDataKey[1]) == Convert.ToInt32(AttendeeType.CurrentUser))
                {
                    if (this.AttendeesUsersGrid.Rows.Count > 1)
                    {
                        this.UnassignButton.Enabled = true;
                    }
                    else
                    {
                        this.UnassignButton.Enabled = false;
                    }
                }
            }
        }

        // Assign starts disabled. With the permission and several tree nodes selected, it turns on
        // if any node is not yet in Users (nodes A assigned and B unassigned give enabled). With
        // one selected node it is on unless that value is already assigned.
        this.AssignButton.Enabled = false;

        if (this.auL.SelectedNode != null &&
            CurrentUser.Calendar.AddModifyMultiUserAppointments.Value)
        {
            TreeNodeCollection selectedNodes = this.auL.SelectedNodes;
            if (selectedNodes != null && selectedNodes.Count > 0)
            {
                this.AssignButton.Enabled = false;
                foreach (TreeNode node in selectedNodes)
                {
                    bool foundUser = false;
                    foreach (AppMember apm in Users)
                    {
                        if (apm.Key == node.Value)
                        {
                            foundUser = true;
                            break;
                        }
                    }
                    if (!foundUser)
                    {
                        AssignButton.Enabled = true;
                        break;
                    }
                }
            }
            else
            {
                AssignButton.Enabled = true;
                foreach (AppMember apm in Users)
                {
                    if (apm.Key == auL.SelectedValue)
                    {
                        AssignButton.Enabled = false;
                        break;
                    }
                }
            }
        }
    }
    protected void AttendeesUsersGrid_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        // A grid selection changes only button state, so no rebind is needed.
        this.UpdateAssignButtonsStatus();
    }

    protected void AvailableUsersList_SelectedNodeChanged(object sender, EventArgs e)
    {
        this.UpdateAssignButtonsStatus();
    }

    /// <summary>
    /// Builds a fresh MultiUserControlData from the current MaxSync fields for each call and
    /// returns an app-relative path under ~/images/; InitUserTypeInfo must have run first, as
    /// LoadAttendeesDataView ensures.
    /// </summary>
    private string GetUserImageByUserType(OptionListUser user)
    {
        MultiUserControlData multiUserControlData = new MultiUserControlData(this.isMaxSyncEnabled, this.maxSyncUsers);
        MultiUserUserTypeManager userTypeManager = new MultiUserUserTypeManager(multiUserControlData);

        return "~/images/" + userTypeManager.GetUserTypeIconUrl(user);
    }
}
