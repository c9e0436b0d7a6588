/*
 * Runs an admin page for the user list. On first load it reads the users table, adds one grid
 * column per licensed login-tracked module, and fills the grid and the dropdowns of the
 * subscreens; later postbacks restore the checked users and module columns from view state. A
 * multiview switches between the list and the add-by-copy, change-password and two-step delete
 * subscreens, and each of those returns to the list. Every rebind goes through LoadUserListTable
 * and then BindUsersGrid, which read search mode and text from session and sort and selection from
 * view state. The logged-in user's rights decide which rows show and which buttons are enabled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Specialized;
using System.Web.Profile;
using System.Data;
using Valraria.Data;
using Valraria.License;
using RenvaZa;

public partial class Content_Users : MaxAdminContentPage, System.Web.SessionState.IRequiresSessionState
{
  /// <summary>
  /// Session key for the grid page size, so the chosen size survives leaving and reopening the
  /// page.
  /// </summary>
  const string SessionVar_RecPerPage = "__Users_RecordsPerPage__";
  /// <summary>
  /// Keys of users whose row checkbox is ticked, possibly across several grid pages; it is carried
  /// between postbacks in view state, re-ticks boxes while binding, and is the list that the delete
  /// subscreen removes.
  /// </summary>
  private StringCollection m_CheckedUsers;
  /// <summary>
  /// Login-tracked modules; entry i names the extra grid column and the extra table column filled
  /// from license i.
  /// </summary>
  private List<LicenseDef> m_ExtraLicCols;
  /// <summary>
  /// Carries the row index of the selected user out of RowDataBound so BindUsersGrid can apply it
  /// after DataBind returns.
  /// </summary>
  private int m_SelectedIndex;
  private LicenseControl m_LicenseCtrl;
  private StrResourceMgr m_StrResMgr;

  #region Interface Declaration

  private void SetInterfaceStrings()
  {
    ((LeftPanelMenu)Master).SetTitle(m_StrResMgr.GetString(-1, "GEN_SECTION_TITLE_USER"));    // Title for the left panel
    gdvUsers.Columns[10].HeaderText = Resources.Internal.GEN_WEB_ACCESS;

    SectionTitle.Text = m_StrResMgr.GetString(-1, "GEN_USER_SECTION_TITLE");  // Title for this Web Page
    btnAdd.Text = m_StrResMgr.GetString(-1, "GEN_BTN_ADD1");
    btnDel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_DEL");
    btnPwd.Text = m_StrResMgr.GetString(-1, "GEN_BTN_PSWD");
    btnPref.Text = m_StrResMgr.GetString(-1, "GEN_BTN_PREF");

    btnPwdSave.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
    btnPwdCancel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
    lblPwdUserIdTitle.Text = m_StrResMgr.GetString(-1, "FLD_LOGIN_USERID");
    lblPwdOldPwd.Text = m_StrResMgr.GetString(-1, "GEN_USER_OLD_PSWD");
    lblPwdNewPwd.Text = m_StrResMgr.GetString(-1, "GEN_USER_NEW_PSWD");
    lblPwdConfirmPwd.Text = m_StrResMgr.GetString(-1, "GEN_USER_CONFIRM_PSWD");

    btnDelYes.Text = m_StrResMgr.GetString(-1, "GEN_BTN_YES");
    btnDelNo.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");
    btnDelCancel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");

    btnAddOK.Text = m_StrResMgr.GetString(-1, "GEN_BTN_OK");
    btnAddCancel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
    lblAddTitle.Text = m_StrResMgr.GetString(-1, "GEN_USER_COPY_PROP_FROM");
    lblAddSelProps.Text = m_StrResMgr.GetString(-1, "GEN_USER_SEL_PROP_TO_COPY");
    chkAddCopyBasicInfo.Text = m_StrResMgr.GetString(-1, "GEN_USER_BASIC_INFO");
    chkAddCopyUDFs.Text = m_StrResMgr.GetString(-1, "GEN_USER_UDF");
    chkAddCopyRights.Text = m_StrResMgr.GetString(-1, "GEN_USER_ACCESS_SETTING");
    chkAddCopyGroupTeams.Text = m_StrResMgr.GetString(-1, "GEN_USER_GRP_TEAM");
    chkAddCopyPrefs.Text = m_StrResMgr.GetString(-1, "GEN_USER_PREF");

    lblUserList.InnerText = m_StrResMgr.GetString(-1, "GEN_USER_USERLIST");
    lblCopyUserProp.InnerText = m_StrResMgr.GetString(-1, "GEN_USER_CP_PROP");
    lblChangePswd.InnerText = m_StrResMgr.GetString(-1, "GEN_USER_CHANGE_PSWD1");
    lblSearch.Text = m_StrResMgr.GetString(-1, "GEN_USER_SEARCHFOR") + ":";
    btnSearch.Text = m_StrResMgr.GetString(-1, "GEN_Search");
    btnSearchAll.Text = m_StrResMgr.GetString(-1, "GEN_USER_SEARCHALL");
    vreSearch.ErrorMessage = m_StrResMgr.GetString(-1, "MSG_USER_SearchText_Validation");
  }

  #endregion

  protected void Page_Load(object sender, EventArgs e)
  {
    // Every text lookup on the page goes through this manager taken from session.
    m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
    m_LicenseCtrl = new LicenseControl();

    SetInterfaceStrings();

    // A missing session marker is treated as an expired session.
    if (Session["maxAb"] == null) throw new RenvaZa.SessionExpiredException();
    if (!IsPostBack)
    {
      // Falls back to 10 rows per page when no size has been stored in session.
      if (Session[SessionVar_RecPerPage] != null)
      {
        gdvUsers.PageSize = Convert.ToInt32(Session[SessionVar_RecPerPage]);
      }
      else
        gdvUsers.PageSize = 10;

      // Get list of other modules that are enabled
      // The number of these modules must match the number of extra columns in tblUserView, in the same order
      m_ExtraLicCols = GetExtraModuleLoginList();
      // Kept in view state so postbacks can rebuild the table with the same extra columns; view
      // state requires LicenseDef to be serializable.
      ViewState["m_ExtraLicCols"] = m_ExtraLicCols;
      // Add the extra columns to gdvUsers
      if (Session["__UserSearchText__"] != null)
        txtSearch.Text = Session["__UserSearchText__"].ToString();
      // Each BoundField is bound to the license prefix, which is also the name of the column
      // LoadUserListTable adds to the table.
      foreach (LicenseDef lic in m_ExtraLicCols)
      {
        System.Web.UI.WebControls.BoundField bf = new System.Web.UI.WebControls.BoundField();
        bf.HeaderText = lic.ShortDescription;
        bf.DataField = lic.Prefix;
        bf.SortExpression = lic.Prefix;
        bf.HeaderStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        bf.ItemStyle.Width = 80;
        gdvUsers.Columns.Add(bf);
      }
      // One table feeds all three subscreens; InitTab_UserList must run before InitTab_DelTransfer
      // because it creates m_CheckedUsers, which the transfer lists filter on.
      DataTable tblUsers = LoadUserListTable();
      InitTab_UserList(tblUsers);

      InitTab_AddCopyProp(tblUsers);

      InitTab_DelTransfer(tblUsers);

      // Pressing Enter in the search box clicks the search button and returns false so the browser
      // does not do its own form submit.
      txtSearch.Attributes.Add("onkeydown", "if(event.which || event.keyCode){if ((event.which == 13) || (event.keyCode == 13)) {document.getElementById('" +
        btnSearch.ClientID + "').click();return false;}} else {return true}; ");
    }
    else
    {
      // Restores state before any event handler runs, because LoadUserListTable and RowDataBound
      // read these fields.
      m_CheckedUsers = (StringCollection)ViewState["CheckedUsers"];
      m_ExtraLicCols = (List<LicenseDef>)ViewState["m_ExtraLicCols"];
    }
  }

  #region Page Common

  private void SetPageTitle()
  {
    // Picks the subtitle by comparing the active view with each subscreen; the list view gets an
    // empty subtitle.
    if (mtvRoot.Views[mtvRoot.ActiveViewIndex] == vuePassword)         // Change password subscreen
      SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_USER_CHANGE_PSWD");
    else if (mtvRoot.Views[mtvRoot.ActiveViewIndex] == vueDelUser)     // Delete user subscreen
      SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_USER_DEL_USER");
    else if (mtvRoot.Views[mtvRoot.ActiveViewIndex] == vueAddUser)     // Add user subscreen
      SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_USER_ADD_USER") + m_StrResMgr.GetString(-1, "GEN_USER_COPY_PROP");
    else
      SectionSubTitle.Text = "";
  }

  /// <summary>
  /// Returns a list of license definitions for the extra modules, for which
  /// user logins are tracked, that the current user is licensed for
  /// </summary>
  private List<LicenseDef> GetExtraModuleLoginList()
  {
    // Order follows GetLicenseList, and that order fixes the order of the extra columns.
    List<LicenseDef> modList = new List<LicenseDef>();
    // Get enabled modules for which we need to track individual user logins
    // Cannot hard-code to the enabled ones because that would not reflect any possible changes to the license file
    foreach (LicenseDef lic in m_LicenseCtrl.GetLicenseList())
    {
      // Check to see if the module is enabled + ensure that the module needs individual user logins
      if (m_LicenseCtrl.GetInstalledLicenseCount(LoginString, lic.LicenseType, lic.Prefix) > 0 &&
        (lic.LicenseType == LicenseType.UserLogin || lic.LicenseType == LicenseType.CampaignLogin || lic.LicenseType == LicenseType.ReviewLogin))
      {
        // Added only when at least one license is installed and the type is one of the three login
        // types.
        modList.Add(lic);
      }
    }
    return modList;
  }

  /// <summary>
  /// Escapes a value so that it is matched literally inside a LIKE clause of a row filter
  /// </summary>
  private static string EscapeFilterLikeValue(string value)
  {
    // Wraps the LIKE wildcards * and % and the brackets in brackets, and doubles single quotes to
    // keep the filter literal intact; for example "50%o'k" becomes "50[%]o''k".
    System.Text.StringBuilder sb = new System.Text.StringBuilder(value.Length);
    foreach (char ch in value)
    {
      if (ch == '*' || ch == '%' || ch == '[' || ch == ']')
        sb.Append('[').Append(ch).Append(']');
      else if (ch == '\'')
        sb.Append("''");
      else
        sb.Append(ch);
    }
    return sb.ToString();
  }

  #endregion

  #region Tab - User List

  protected void gdvUsers_PageSizeChanged(object sender, int newPageSize)
  {
    // The new size is stored in session and the grid is rebound from a freshly loaded table.
    gdvUsers.PageSize = newPageSize;
    Session[SessionVar_RecPerPage] = gdvUsers.PageSize;

    BindUsersGrid(LoadUserListTable());
  }

  protected void gdvUsers_SelectedIndexChanged(object sender, EventArgs e)
  {
    GridViewRow row = gdvUsers.SelectedRow;
    if (row != null)
    {
      // The selected key comes from the row's hidden field rather than the row index, so it still
      // holds after sorting or paging.
      ViewState["SelectedUser"] = ((HiddenField)row.FindControl("hdfUserKey")).Value;

      User user = (User)Session["loggedInUser"];
      // Password and preference buttons are enabled for users with the modify right, or for the
      // users' own row.
      if ((user.Rights.UserModify.Value) || (user.Key == ViewState["SelectedUser"].ToString()))
        btnPwd.Enabled = btnPref.Enabled = true;
      else
        btnPwd.Enabled = btnPref.Enabled = false;
    }

  }

  protected void gdvUsers_Sorting(object sender, GridViewSortEventArgs e)
  {
    // Clicking a new column switches the field and keeps the current direction; clicking the same
    // column again (compared case-insensitively) flips ASC and DESC.
    if (ViewState["SortField"].ToString().ToUpper() != e.SortExpression.ToUpper())
      ViewState["SortField"] = e.SortExpression;
    else
    {
      if (ViewState["SortDirection"].ToString() == "ASC")
        ViewState["SortDirection"] = "DESC";
      else
        ViewState["SortDirection"] = "ASC";
    }

    BindUsersGrid(LoadUserListTable());
  }

  protected void gdvUsers_PageIndexChanging(object sender, GridViewPageEventArgs e)
  {
    // Paging rebinds from a freshly loaded table so the new page reflects current data.
    gdvUsers.PageIndex = e.NewPageIndex;

    BindUsersGrid(LoadUserListTable());
  }

  protected void gdvUsers_RowDataBound(object sender, GridViewRowEventArgs e)
  {
    if (e.Row.RowType == DataControlRowType.DataRow)
    {
      // Clicking anywhere on the row posts back the grid's Select command for that row, which
      // raises SelectedIndexChanged.
      e.Row.Attributes["onclick"] = Page.ClientScript.GetPostBackEventReference(gdvUsers, "Select$" + e.Row.RowIndex.ToString());
      e.Row.Style["cursor"] = "pointer";

      string key = ((HiddenField)e.Row.FindControl("hdfUserKey")).Value;
      ((CheckBox)e.Row.FindControl("chkUser")).Checked = m_CheckedUsers.Contains(key);
      // Records the row of the selected user so BindUsersGrid can reselect it after binding.
      if (key == ViewState["SelectedUser"].ToString())      // Set the selected index if it is the same as current record iterated
        m_SelectedIndex = e.Row.RowIndex;
    }
  }

  private void InitTab_UserList(DataTable usersTbl)
  {
    // Starting a new collection clears every tick, so searching, clearing the search or deleting
    // drops earlier selections.
    m_CheckedUsers = new StringCollection();
    ViewState["CheckedUsers"] = m_CheckedUsers;
    // A user key handed over in session by another page is used once and then cleared; a key whose
    // MxKey is not for a User object is discarded.
    if (Session["Content_Users_CurrentSelectedUser"] != null)
    {
      ViewState["SelectedUser"] = (string)Session["Content_Users_CurrentSelectedUser"];
      MxKey key = new MxKey(ViewState["SelectedUser"].ToString());
      if (!key.IsForObject("User"))
        ViewState["SelectedUser"] = "";

      Session["Content_Users_CurrentSelectedUser"] = null;
    }
    else
      ViewState["SelectedUser"] = "";
    // Sorting is reset to no field, and the direction starts at ascending.
    ViewState["SortDirection"] = "ASC";
    ViewState["SortField"] = "";

    // The CurrentKey query value is used only on a first load, to jump to the page holding that
    // user.
    if (IsPostBack || string.IsNullOrEmpty(Request.QueryString["CurrentKey"]))
      BindUsersGrid(usersTbl);
    else
      BindUsersGrid(usersTbl, Request.QueryString["CurrentKey"]);
  }

  private DataTable LoadUserListTable()
  {
    // First read the standard user view
    ColumnSetupAccess clA = CreateColumnSetupAccess();
    DataTable tblUsers = clA.ReadUserView("", "", 0, "");
    // Helper columns filled per row below: visibility, link flag and the name shown in dropdowns.
    tblUsers.Columns.Add("IsLnkButton", typeof(bool));
    tblUsers.Columns.Add("IsShow", typeof(bool));
    tblUsers.Columns.Add("DisplayName", typeof(string));

    // Then build the extended columns
    List<List<string>> lstExtraLicCols = new List<List<string>>();
    int extraColCount = 0;
    // Adds one string column per login-tracked module and fetches that module's enabled-user list
    // once, instead of once per row.
    for (extraColCount = 0; extraColCount < m_ExtraLicCols.Count; ++extraColCount)
    {
      LicenseDef lic = m_ExtraLicCols[extraColCount];
      tblUsers.Columns.Add(lic.Prefix, typeof(string));  // This is bound with the extra column added in Page_Load
      // Get the list of enabled users
      List<string> enabledUserList = m_LicenseCtrl.GetEnabledUserList(LoginString, lic.LicenseType, lic.Prefix);
      lstExtraLicCols.Add(enabledUserList);
    }

    User curr_user = (User)Session["loggedInUser"];
    foreach (DataRow row in tblUsers.Rows)
    {
      // A row is shown when the user has the read right or the row is the user's own; rows set to
      // false are removed by the filter in BindUsersGrid.
      if (curr_user.Rights.UserRead.Value || curr_user.Key == row["Key"].ToString())
        row["IsShow"] = true;
      else
        row["IsShow"] = false;

      if (curr_user.Rights.UserModify.Value)
        row["IsLnkButton"] = true;
      else
        row["IsLnkButton"] = true;

      // The display name uses DATA0002 and falls back to DATA0001 when DATA0002 is null or empty.
      if (row["DATA0002"] == DBNull.Value || row["DATA0002"].ToString() == "")
        row["DisplayName"] = row["DATA0001"].ToString();
      else
        row["DisplayName"] = row["DATA0002"].ToString();

      // Fill in the values for the extended columns
      string userId = row["DATA0001"].ToString();
      // Index i of lstExtraLicCols and m_ExtraLicCols refer to the same module, because both were
      // filled in the same loop.
      for (int i = 0; i < m_ExtraLicCols.Count; ++i)
      {
        List<string> enabledUserList = lstExtraLicCols[i];
        if (enabledUserList.Contains(userId))
        {
          row[m_ExtraLicCols[i].Prefix] = "Enabled";
        }
        else
        {
          row[m_ExtraLicCols[i].Prefix] = "Disabled";
        }
      }
    }

    return tblUsers;
  }

  private void BindUsersGrid(DataTable tblUsers)
  {
    BindUsersGrid(tblUsers, null);
  }

  private void BindUsersGrid(DataTable tblUsers, string currentUserKey)
  {
    DataView dv = new DataView(tblUsers);

    // Filtering is applied only when search mode is on in session and the trimmed search text is
    // not empty.
    if (Session["__UserSearchMode__"] != null && (bool)Session["__UserSearchMode__"] && txtSearch.Text.Trim() != "")
    {
      // Makes the LIKE match ignore case.
      tblUsers.CaseSensitive = false;
      // The *text* pattern matches the text anywhere in any of the four data columns, and only
      // among rows the user may see.
      dv.RowFilter = string.Format("IsShow=true AND (DATA0001 LIKE '*{0}*' OR DATA0002 LIKE '*{0}*' OR DATA0003 LIKE '*{0}*' OR DATA0004 LIKE '*{0}*')", EscapeFilterLikeValue(txtSearch.Text.Trim()));
    }
    else
    {
      dv.RowFilter = "IsShow=true";
    }

    // Clears the selection when the selected key is no longer in the table, such as after the user
    // was deleted; Rows.Find looks up the table's primary key.
    if (tblUsers.Rows.Find(ViewState["SelectedUser"].ToString()) == null)
      ViewState["SelectedUser"] = "";

    if (ViewState["SortField"].ToString() != "")
    {
      // Builds a sort string such as "DATA0002 DESC"; an empty field leaves the view in table
      // order.
      dv.Sort = ViewState["SortField"].ToString() + " " + ViewState["SortDirection"].ToString();
    }

    gdvUsers.DataSource = dv;

    if (string.IsNullOrEmpty(currentUserKey))
    {
      // Reset before binding; RowDataBound sets it again if the selected user is among the bound
      // rows.
      m_SelectedIndex = -1;
      gdvUsers.DataBind();
      gdvUsers.SelectedIndex = m_SelectedIndex;
    }
    else
    {
      int selRec = -1;
      for (int recctr = 0; recctr < dv.Count; recctr++)
      {
        // Column 0 of the view is compared with the requested key.
        if (dv[recctr][0].ToString() == currentUserKey)
        {
          selRec = recctr;
          break;
        }
      }
      // Page and row come from the position in the sorted, filtered view; with position 23 and
      // page size 10, this gives page 2 and selected row 3.
      gdvUsers.PageIndex = selRec / gdvUsers.PageSize;
      gdvUsers.DataBind();
      gdvUsers.SelectedIndex = (selRec) - gdvUsers.PageSize * gdvUsers.PageIndex;
      ViewState["SelectedUser"] = currentUserKey;
    }

    // Without a selection there is no user for the password or preference actions.
    if (ViewState["SelectedUser"] == null || ViewState["SelectedUser"].ToString() == "")
    {
      btnPref.Enabled = btnPwd.Enabled = false;
    }

    User user = (User)Session["loggedInUser"];
    // Toggle the enabled state of buttons as appropriate
    if ((m_CheckedUsers.Count == 0) || (!user.Rights.UserDelete.Value))
    {
      btnDel.Enabled = false;
    }
    else
    {
      btnDel.Enabled = true;  
    }
    // The remaining rights checks only disable buttons; they never re-enable one that is already
    // off.
    if (!user.Rights.UserInsert.Value)
      btnAdd.Enabled = false;
    if (!user.Rights.UserDelete.Value)
      btnDel.Enabled = false;
    if (!user.Rights.UserModify.Value)
      btnPref.Enabled = false;

    // Makes the bottom pager row visible after every bind.
    gdvUsers.BottomPagerRow.Visible = true;

  }

  protected void chkUser_CheckedChanged(object sender, EventArgs e)
  {
    // Only rows on the current page are reconciled, so ticks made on other pages stay in the
    // collection.
    foreach (GridViewRow row in gdvUsers.Rows)
    {
      string key = ((HiddenField)row.FindControl("hdfUserKey")).Value;
      if (((CheckBox)row.FindControl("chkUser")).Checked)
      {
        if (!m_CheckedUsers.Contains(key))
          m_CheckedUsers.Add(key);
      }
      else
        m_CheckedUsers.Remove(key);
    }
    User user = (User)Session["loggedInUser"];
    // Toggle the enabled state of buttons as appropriate
    if ((m_CheckedUsers.Count == 0) || (!user.Rights.UserDelete.Value))
    {
      btnDel.Enabled = false;
    }
    else
    {
      btnDel.Enabled = true;  
    }

    // Written back because the collection is only kept between postbacks through view state.
    ViewState["CheckedUsers"] = m_CheckedUsers;
  }

  protected void btnAdd_Click(object sender, EventArgs e)
  {
    // Carries the selected user, if any, into the add subscreen.
    if (ViewState["SelectedUser"] == null)
      hdfAddUserKey.Value = "";
    else
      hdfAddUserKey.Value = ViewState["SelectedUser"].ToString();

    mtvRoot.SetActiveView(vueAddUser);

    SetPageTitle();
  }

  protected void btnDel_Click(object sender, EventArgs e)
  {
    // Moves the delete subscreen to step 0 (transfer notes), then rebuilds its lists so they
    // exclude the currently ticked users.
    hdfDelUserKey.Value = ViewState["SelectedUser"].ToString();
    hdfDelStepId.Value = "0";
    InitTab_DelTransfer(LoadUserListTable());
    SetTabStage_DelTransfer();

    mtvRoot.SetActiveView(vueDelUser);

    SetPageTitle();
  }

  protected void btnPwd_Click(object sender, EventArgs e)
  {
    hdfPwdUserKey.Value = ViewState["SelectedUser"].ToString();
    InitTab_ChangePwd();

    mtvRoot.SetActiveView(vuePassword);

    SetPageTitle();
  }

  protected void btnPref_Click(object sender, EventArgs e)
  {
    // Preferences are edited on a separate page, addressed by the selected user's key.
    Response.Redirect("UserPreferences.aspx?CID=user&KEY=" + ViewState["SelectedUser"].ToString());
  }

  protected void btnSearch_Click(object sender, EventArgs e)
  {
    // Search mode and text go into session, where BindUsersGrid and a later first load read them.
    Session["__UserSearchMode__"] = true;
    Session["__UserSearchText__"] = txtSearch.Text.Trim();

    // reset paging value
    gdvUsers.PageIndex = 0;

    // Reinitialising resets ticks, sort and selection and rebinds with the filter.
    DataTable tblUsers = LoadUserListTable();
    InitTab_UserList(tblUsers);
  }

  protected void btnSearchAll_Click(object sender, EventArgs e)
  {
    Session["__UserSearchMode__"] = false;

    // reset paging value
    gdvUsers.PageIndex = 0;

    DataTable tblUsers = LoadUserListTable();
    InitTab_UserList(tblUsers);

    // Cleared after the rebind; with search mode off, the box text no longer affects the filter.
    txtSearch.Text = "";
    Session["__UserSearchText__"] = "";
  }

  #endregion

  #region Tab - Change Password

  private void InitTab_ChangePwd()
  {
    DataTable tblUsers = LoadUserListTable();
    // Fields are filled only when the key from the hidden field is found in the table.
    DataRow user = tblUsers.Rows.Find(hdfPwdUserKey.Value);
    if (user != null)
    {
      lblPwdUserId.Text = user["DATA0001"].ToString();
      txtPwdOldPwd.Text = "";
      txtPwdNewPwd.Text = txtPwdConfirmPwd.Text = "";

      // The old password field is enabled only when users change their own password; for others it
      // is disabled and greyed.
      if (CurrentUser.Key != user["KEY"].ToString())
      {
        txtPwdOldPwd.Enabled = false;
        txtPwdOldPwd.BackColor = Color.LightGray;
      }
      else
      {
        txtPwdOldPwd.Enabled = true;
        txtPwdOldPwd.BackColor = Color.Empty;
      }
    }
  }

  protected void btnPwdSave_Click(object sender, EventArgs e)
  {
    try
    {
      UserAccess uA = CreateUserAccess();
      User currUser = uA.GetUser(hdfPwdUserKey.Value);
      // Any failure, such as a wrong old password, shows the exception message and keeps the
      // password subscreen open.
      uA.ChangePassword(currUser, txtPwdOldPwd.Text, txtPwdNewPwd.Text, ref LoginString, true);

      mtvRoot.SetActiveView(vueUsers);

      SetPageTitle();
    }
    catch (Exception ex)
    {
      lblErrMsgPwd.Text = ex.Message;
    }
  }

  protected void btnPwdCancel_Click(object sender, EventArgs e)
  {
    mtvRoot.SetActiveView(vueUsers);

    SetPageTitle();
  }

  #endregion

  #region Tab - Delete User and Transfer Items

  private void InitTab_DelTransfer(DataTable usersTbl)
  {
    // Initialize transfer notes to users dropdown
    DataView dv = new DataView(usersTbl);
    // Users are listed by display-name column, and users about to be deleted are removed below.
    dv.Sort = "DATA0002 ASC";
    // We need to remove the users that are to be deleted from the list of users to transfer to
    string selectFilter = "";
    // Builds a quoted key list; for keys a and b the filter becomes "Key not in ('a', 'b')".
    foreach (string id in m_CheckedUsers)
    {
      if (selectFilter == "")
        selectFilter = "'" + id + "'";
      else
        selectFilter = selectFilter + ", '" + id + "'";
    }
    if (selectFilter != "")
      dv.RowFilter = "Key not in (" + selectFilter + ")";
    ddlDelTransferUserList.DataSource = dv;
    ddlDelTransferUserList.DataValueField = "Key";
    ddlDelTransferUserList.DataTextField = "DisplayName";
    ddlDelTransferUserList.DataBind();
    // Now add groups to the list
    GroupAccess groupAccess = CreateGroupAccess();
    GroupList grpList = groupAccess.GetSystemGroupList();
    foreach (Group grp in grpList)
    {
      ddlDelTransferUserList.Items.Add(new ListItem("[" + grp.Name.Value + "]", grp.Key));
    }

    // Initialize transfer cases to users dropdown
    OptionAccess optAccessor = CreateOptionAccess();
    Valraria.Data.CSCase ocase = new Valraria.Data.CSCase();
    // Options for the case assigned-to field; they may include user keys, which are removed below.
    OptionList opts = optAccessor.ReadList(ocase.AssignedTo);

    // OPT_CASE_ASSIGNED_TO can contain user keys if the cases are assigned to the user. Those entries need to be removed.  To do this, for each item in the checked list, see if we can remove it
    foreach (string id in m_CheckedUsers)
    {
      int deleteIndex = -1;
      // Removes only the first option whose value equals each ticked key.
      for (int ctr = 0; ctr < opts.Count; ctr++)
      {
        if (opts[ctr].FieldValue == id)
        {
          deleteIndex = ctr;
          break;
        }
      }
      if (deleteIndex != -1)
        opts.RemoveAt(deleteIndex);
    }

    ddlDelTransferCasesUserList.DataSource = opts;
    ddlDelTransferCasesUserList.DataTextField = "DisplayValue";
    ddlDelTransferCasesUserList.DataValueField = "FieldValue";
    ddlDelTransferCasesUserList.DataBind();
    // The case list stays hidden until step 1, when the notes list is swapped out for it.
    ddlDelTransferCasesUserList.Visible = false;

    ddlDelTransferUserList.Visible = true;
  }

  private void SetTabStage_DelTransfer()
  {
    // Titles change only when the notes list has a selected item.
    if (ddlDelTransferUserList.SelectedItem != null)
    {
      if (hdfDelStepId.Value == "0")
      {
        lblDelMainTitle.Text = m_StrResMgr.GetString(-1, "GEN_USER_TRANSFER_NOTE_TO_ANOTHER");
        lblDelSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_USER_TRANSFER_NOTE");
      }
      else
      {
        lblDelMainTitle.Text = m_StrResMgr.GetString(-1, "GEN_USER_TRANSFER_CASE_TO_ANOTHER");
        lblDelSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_USER_TRANSFER_CASE");
      }
    }
  }

  protected void btnDelYes_Click(object sender, EventArgs e)
  {
    // Step 0 stores the chosen notes recipient and moves to step 1; step 1 stores the cases
    // recipient and deletes.
    if (hdfDelStepId.Value == "0")
    {
      hdfDelStepId.Value = "1";
      hdfDelTransNotesTo.Value = ddlDelTransferUserList.SelectedItem.Value;
      ddlDelTransferUserList.Visible = false;
      ddlDelTransferCasesUserList.Visible = true;
      SetTabStage_DelTransfer();
    }
    else
    {
      hdfDelTransCasesTo.Value = ddlDelTransferCasesUserList.SelectedItem.Value;
      DeleteCheckedUsers(m_CheckedUsers);

      mtvRoot.SetActiveView(vueUsers);

      SetPageTitle();
    }
  }

  protected void btnDelNo_Click(object sender, EventArgs e)
  {
    if (hdfDelStepId.Value == "0")
    {
      hdfDelStepId.Value = "1";
      // "No" records an empty recipient, so the delete call is passed no transfer target for that
      // step.
      hdfDelTransNotesTo.Value = "";
      ddlDelTransferUserList.Visible = false;
      ddlDelTransferCasesUserList.Visible = true;
      SetTabStage_DelTransfer();
    }
    else
    {
      hdfDelTransCasesTo.Value = "";
      DeleteCheckedUsers(m_CheckedUsers);

      mtvRoot.SetActiveView(vueUsers);

      SetPageTitle();
    }
  }

  protected void btnDelCancel_Click(object sender, EventArgs e)
  {
    mtvRoot.SetActiveView(vueUsers);

    SetPageTitle();
  }

  private void DeleteCheckedUsers(StringCollection checkedUsers)
  {
    UserAccess uA = CreateUserAccess();

    foreach (string key in checkedUsers)
    {
      // Each ticked user is deleted with the same notes and cases recipients.
      uA.Delete(key, hdfDelTransNotesTo.Value, hdfDelTransCasesTo.Value);
    }

    DataTable tblUsers = LoadUserListTable();

    // Reloading and reinitialising the list clears ticks and drops a selection that pointed at a
    // deleted user.
    InitTab_UserList(tblUsers);
  }

  #endregion

  #region Tab - Add User and Copy Properties

  private void InitTab_AddCopyProp(DataTable usersTbl)
  {
    DataView dv = new DataView(usersTbl);

    dv.Sort = "DATA0002 ASC";

    ddlAddCopyPropUsers.DataSource = dv;
    ddlAddCopyPropUsers.DataValueField = "Key";
    ddlAddCopyPropUsers.DataTextField = "DisplayName";
    ddlAddCopyPropUsers.DataBind();

    // The "<None>" entry with an empty value comes first; selecting it disables the copy options.
    var litem = new ListItem("<None>", "");

    ddlAddCopyPropUsers.Items.Insert(0, litem);

    // Called directly so the checkboxes match the initial selection without a postback.
    ddlAddCopyPropUsers_SelectedIndexChanged(ddlAddCopyPropUsers, EventArgs.Empty);
  }

  protected void ddlAddCopyPropUsers_SelectedIndexChanged(object sender, EventArgs e)
  {
    if (ddlAddCopyPropUsers.SelectedItem == null || ddlAddCopyPropUsers.SelectedItem.Value == "")
    {
      chkAddCopyUDFs.Enabled = chkAddCopyBasicInfo.Enabled = chkAddCopyGroupTeams.Enabled =
          chkAddCopyPrefs.Enabled = chkAddCopyRights.Enabled = false;

      chkAddCopyUDFs.Checked = chkAddCopyBasicInfo.Checked = chkAddCopyGroupTeams.Checked =
           chkAddCopyPrefs.Checked = chkAddCopyRights.Checked = false;

      ViewState["PreviousSelectedCopyFromUser"] = "";
    }
    else
    {
      chkAddCopyUDFs.Enabled = chkAddCopyBasicInfo.Enabled = chkAddCopyGroupTeams.Enabled =
          chkAddCopyPrefs.Enabled = chkAddCopyRights.Enabled = true;

      // All options are ticked only when moving from no source user to one; switching between
      // users keeps the current ticks.
      if (ViewState["PreviousSelectedCopyFromUser"] == null || ViewState["PreviousSelectedCopyFromUser"].ToString() == "")
        chkAddCopyUDFs.Checked = chkAddCopyBasicInfo.Checked = chkAddCopyGroupTeams.Checked =
          chkAddCopyPrefs.Checked = chkAddCopyRights.Checked = true;

      ViewState["PreviousSelectedCopyFromUser"] = ddlAddCopyPropUsers.SelectedItem.Value;
    }
  }

  protected void btnCopyPropOK_Click(object sender, EventArgs e)
  {
    string copyFromKey = "";
    if (ddlAddCopyPropUsers.SelectedItem != null)
      copyFromKey = ddlAddCopyPropUsers.SelectedItem.Value;
    // Bit 128 marks an add; each ticked option adds a bit, so preferences and rights give 128|1|4
    // = 133.
    int flag = 128;  // Add User bit
    if (chkAddCopyPrefs.Checked)
      flag = flag | 1;
    if (chkAddCopyGroupTeams.Checked)
      flag = flag | 2;
    if (chkAddCopyRights.Checked)
      flag = flag | 4;
    if (chkAddCopyUDFs.Checked)
      flag = flag | 8;
    if (chkAddCopyBasicInfo.Checked)
      flag = flag | 16;

    // With no source user the key is empty, and the details page gets only the flag bits.
    Response.Redirect("~/Content/UserDetails.aspx?CID=user" + "&Key=" + copyFromKey + "&Flag=" + flag.ToString());
  }

  protected void btnCopyPropCancel_Click(object sender, EventArgs e)
  {
    mtvRoot.SetActiveView(vueUsers);

    SetPageTitle();
  }

  #endregion

  /// <summary>
  /// This method is called only for async postbacks that encountered an exception
  /// on the server. This allows us to be notified of session expiration during
  /// async postbacks
  /// </summary>
  /// <param name="sender"></param>
  /// <param name="e"></param>
  protected void ScriptManagerUsers_OnAsyncPostBackError(object sender, AsyncPostBackErrorEventArgs e)
  {
    // Only a missing session marker is handled here; the pending error is cleared and replaced by
    // a session-expired exception.
    if (Session["maxAb"] == null)
    {
      // At this point we should be more specific about the error; but since we know that the main reason
      // for this error is a session expiration, we can go on the assumption that the exception is a
      // session-expired exception
      Server.ClearError();
      throw new RenvaZa.SessionExpiredException();
    }
  }
}
