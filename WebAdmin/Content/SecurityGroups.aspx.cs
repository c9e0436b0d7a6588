/*
 * Shows the system's security groups in a sortable grid where rows can be checked for deletion or
 * opened on a details page. The first request loads the interface strings, stores Name/ASC as the
 * sort state in view state and calls BindGrid. BindGrid fetches, sorts and binds the groups, then
 * sets the Add and Delete buttons from the session user's rights. Sorting rebinds the grid, so
 * checked rows are saved by their hidden group key and restored afterwards. Deleting takes two
 * steps: Delete swaps the header for a confirmation panel, and Yes deletes every checked row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Diagnostics;
using RenvaZa.Comparers;

public class Content_Groups:MaxAdminContentPage, System.Web.SessionState.IRequiresSessionState
{
    protected ScriptManager ScriptManager1;
    protected Image SectionImage;
    protected Label SectionTitle;
    protected Label SectionSubTitle;
    protected HtmlGenericControl lblTeamList;
    protected Valraria.Web.UI.ImageLinkButton btnAdd;
    protected Valraria.Web.UI.ImageLinkButton btnDelete;
    protected Panel panHeader_Action;
    protected Label lblDelMsg;
    protected Valraria.Web.UI.ImageLinkButton btnDelMsgYes;
    protected Valraria.Web.UI.ImageLinkButton btnDelMsgNo;
    protected Panel panHeader_Message;
    protected GridView gdvGroups;
    protected Label lblErrMsg;
    protected UpdatePanel GroupList;

    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)Context.Profile;
        }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)Context.ApplicationInstance;
        }
    }

    /// <summary>
    /// Read from session on every Page_Load, which runs before postback event handlers, so the
    /// handlers can rely on it being set.
    /// </summary>
    RenvaZa.StrResourceMgr m_StrResMgr;

    void SetInterfaceStrings()
    {
        SectionTitle.Text = m_StrResMgr.GetString(-1, "GEN_SECUREGROUP_SG");
        btnAdd.Text = m_StrResMgr.GetString(-1, "GEN_BTN_ADD1");
        btnDelete.Text = m_StrResMgr.GetString(-1, "GEN_BTN_DEL");
        lblTeamList.InnerText = m_StrResMgr.GetString(-1, "GEN_SECUREGROUP_TEAM_LIST");
        btnDelMsgNo.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");
        btnDelMsgYes.Text = m_StrResMgr.GetString(-1, "GEN_BTN_YES");
        // A Label renders its text as markup, so the break places the Yes/No buttons below the
        // question.
        lblDelMsg.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_ITEM_CONFIRM")+"<br />";
        // Depends on the column order in the page markup, where index 1 must be the name column.
        gdvGroups.Columns[1].HeaderText = m_StrResMgr.GetString(-1, "GEN_TEAM_NAME");
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        m_StrResMgr = (RenvaZa.StrResourceMgr)Session["StringResourceManager"];
        ((LeftPanelMenu)Master).SetTitle(m_StrResMgr.GetString(-1, "GEN_SECTION_TITLE_SECGRP"));
        // On postbacks the sort state and grid rows survive in view state, so resetting them here
        // would undo the user's chosen sort.
        if (!IsPostBack)
        {
            SetInterfaceStrings();
            panHeader_Message.Visible = false;
            ViewState["SortDirection"] = "ASC";
            ViewState["SortField"] = "Name";
            this.BindGrid();
        }
    }

    #region Grid Methods

    private void BindGrid()
    {
        Valraria.Data.GroupAccess groupAccess = this.CreateGroupAccess();
        Valraria.Data.GroupList groupList = groupAccess.GetSystemGroupList();
        // Copied into an ArrayList so the list can be sorted in place with the comparer.
        System.Collections.ArrayList groupBindingList = new System.Collections.ArrayList();
        foreach (Valraria.Data.Group group in groupList)
            groupBindingList.Add(group);

        RenvaZa.Comparers.GroupComparer comparer = new RenvaZa.Comparers.GroupComparer();
        // An empty sort field falls back to Name ascending. For example, SortField "Name" with
        // SortDirection "DESC" sorts by name in descending order.
        if (ViewState["SortField"].ToString() != "")
        {
            if (ViewState["SortDirection"].ToString() == "ASC")
                comparer.Direction = SortDirection.Ascending;
            else
                comparer.Direction = SortDirection.Descending;

            comparer.SortField = ViewState["SortField"].ToString();
        }
        else
        {
            comparer.Direction = SortDirection.Ascending;
            comparer.SortField = "Name";
        }
        groupBindingList.Sort(comparer);

        // Bind the binding list to the grid, then bind the grid to its 
        // data source
        this.gdvGroups.DataSource = groupBindingList;
        this.gdvGroups.DataBind();
        // The current user's rights decide button state: UserInsert governs Add here, and
        // UserModify governs Delete in chkGroup_CheckedChanged.
        Valraria.Data.User loggedInUser = (Valraria.Data.User)Session["loggedInUser"];
        this.btnAdd.Enabled = loggedInUser.Rights.UserInsert.Value;
        // Called directly so that Delete availability is recomputed for the freshly bound rows.
        this.chkGroup_CheckedChanged(this.gdvGroups, System.EventArgs.Empty);
    }

    protected void gdvGroups_OnSorting(object sender, GridViewSortEventArgs e)
    {
        // The field names are compared case-insensitively. Clicking the current field flips the
        // direction, while a new field keeps the old direction: from Name ASC, clicking Name gives
        // DESC, and clicking a different field then stays DESC.
        if (ViewState["SortField"].ToString().ToUpper() != e.SortExpression.ToUpper())
        {
            ViewState["SortField"] = e.SortExpression;
        }
        else
        {
            if (ViewState["SortDirection"].ToString() == "ASC")
                ViewState["SortDirection"] = "DESC";
            else
                ViewState["SortDirection"] = "ASC";
        }

        // Save checked State
        System.Collections.Hashtable checkedItems = GetCheckedGroupItems();

        this.BindGrid();

        // Restore checked state
        this.SetCheckedGroupItems(checkedItems);
    }

    /// <summary>
    /// Gets a set containing the values of the hidden field fro every checked item
    /// </summary>
    private System.Collections.Hashtable GetCheckedGroupItems()
    {
        // Used as a set keyed by the hidden group key, and the true value is only a marker.
        System.Collections.Hashtable items = new System.Collections.Hashtable();
        foreach (GridViewRow gr in gdvGroups.Rows)
        {
            if (((CheckBox)gr.FindControl("chkSelect")).Checked)
                items[((System.Web.UI.WebControls.HiddenField)gr.FindControl("hdfGroupKey")).Value] = true;
        }
        return items;
    }

    /// <summary>
    /// Sets the check state based on a set containing the values from the identifying
    /// hidden field
    /// </summary>
    private void SetCheckedGroupItems(System.Collections.Hashtable checkedItems)
    {
        foreach (GridViewRow gr in gdvGroups.Rows)
        {
            // Keys missing from the set return null, so rows for groups absent before the rebind
            // stay unchecked. Rows are only ever set to checked here, never cleared.
            if (checkedItems[((HiddenField)gr.FindControl("hdfGroupKey")).Value] != null)
                ((CheckBox)gr.FindControl("chkSelect")).Checked = true;
        }
    }

    protected void lnbName_Click(object sender, System.EventArgs e)
    {
        foreach (GridViewRow gr in gdvGroups.Rows)
        {
            // Finds the row whose link raised the event by comparing object references.
            // Response.Redirect ends the response, so the loop goes no further.
            if (sender == gr.FindControl("lnbName"))
            {
                string groupKey = ((HiddenField)gr.FindControl("hdfGroupKey")).Value;
                Response.Redirect("SecurityGroupDetails.aspx?CID=secgrp&key=" + groupKey);
            }
        }
    }

    protected void btnAdd_Click(object sender, EventArgs e)
    {
        // Sends an empty key, the same parameter lnbName_Click fills with an existing group's key.
        Response.Redirect("SecurityGroupDetails.aspx?CID=secgrp&key=");
    }

    #endregion Grid Methods

    #region Delete Message

    protected void btnDelete_Click(object sender, EventArgs e)
    {
        // Nothing is deleted at this step. It only swaps the action header for the confirmation
        // panel.
        this.panHeader_Action.Visible = false;
        this.panHeader_Message.Visible = true;
    }

    protected void btnDelMsgNo_Click(object sender, EventArgs e)
    {
        this.panHeader_Action.Visible = true;
        this.panHeader_Message.Visible = false;
    }

    protected void btnDelMsgYes_Click(object sender, EventArgs e)
    {
        Valraria.Data.GroupAccess groupAccess = this.CreateGroupAccess();

        foreach (GridViewRow gr in gdvGroups.Rows)
        {
            if (((CheckBox)gr.FindControl("chkSelect")).Checked == true)
            {
                Debug.WriteLine(((HiddenField)gr.FindControl("hdfGroupKey")).Value);
                // Each checked row is deleted on its own, and a failure is caught so the remaining
                // rows are still tried. Each error overwrites lblErrMsg, so only the last
                // failure's message is shown.
                try
                {
                    groupAccess.Delete(((HiddenField)gr.FindControl("hdfGroupKey")).Value);
                }
                catch (Exception ex)
                {
                    lblErrMsg.Text = ex.Message;
                }
            }
        }

        // Rebinding shows the remaining groups and recreates the rows unchecked.
        BindGrid();

        this.panHeader_Action.Visible = true;
        this.panHeader_Message.Visible = false;
    }

    protected void chkGroup_CheckedChanged(object sender, EventArgs e)
    {
        bool isChecked = false;
        foreach (GridViewRow gr in gdvGroups.Rows)
        {
            if (((CheckBox)gr.FindControl("chkSelect")).Checked == true)
            {
                isChecked = true;
                break;
            }
        }

        Valraria.Data.User loggedInUser = (Valraria.Data.User)Session["loggedInUser"];

        // Delete is enabled only when at least one row is checked and the user has the UserModify
        // right.
        if (loggedInUser.Rights.UserModify.Value == true && isChecked == true)
            this.btnDelete.Enabled = true;
        else
            this.btnDelete.Enabled = false;
    }

    #endregion Delete Message
}
