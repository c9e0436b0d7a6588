/*
 * Lists teams in a sortable grid with per-row checkboxes, links to the detail page for adding or
 * editing, and a two-step confirmed bulk delete. Page_Load reads the logged-in user and the string
 * resource manager from session on every request, and the handlers that run later rely on both.
 * The sort field and direction live in ViewState, and BindGrid reads them on each rebind.
 * Rebinding recreates the rows and clears their checkboxes, so sorting saves the checked keys
 * first and restores them afterwards. The delete button is enabled only while some row is checked
 * and the user holds the modify right.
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
using System.Data.SqlClient;

using RenvaZa;
using RenvaZa.Comparers;
using Valraria.Data;

public partial class Content_Teams : MaxAdminContentPage
{
    public string Sales = "Sales.";

    User m_LoginUser;
    StrResourceMgr m_StrResMgr;

    /// <summary>
    /// Any value other than "0", including null or an empty string, maps to the marketing label.
    /// </summary>
    public String GetTeamTypeStr(string typeValue)
    {
        if (typeValue == "0")
            return m_StrResMgr.GetString(-1, "GEN_Sales");
        return m_StrResMgr.GetString(-1, "GEN_Marketing");
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        ((LeftPanelMenu)this.Master).SetTitle("Hello");

        // These lookups also run on postbacks, so the event handlers that fire after Page_Load can
        // use m_LoginUser and m_StrResMgr.
        m_LoginUser = (User)Session["loggedInUser"];
        m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
        ((LeftPanelMenu)this.Master).SetTitle(m_StrResMgr.GetString(-1, "GEN_SECTION_TITLE_TEAM"));

        if (!IsPostBack)
        {
            SectionTitle.Text = m_StrResMgr.GetString(-1, "GEN_TEAM_TITLE");
            lblSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_TEAM_SUBTITLE");

            btnAdd_Header.Text = m_StrResMgr.GetString(-1, "GEN_BTN_ADD1");
            btnDel_Header.Text = m_StrResMgr.GetString(-1, "GEN_BTN_DEL");

            btnDelMsgNo.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");
            btnDelMsgYes.Text = m_StrResMgr.GetString(-1, "GEN_BTN_YES");
            
            lblDelMsg.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_ITEM_CONFIRM") + "<br />";

            panHeader_Message.Visible = false;

            //Bind the Grid column Header text
            gdvTeams.Columns[1].HeaderText = m_StrResMgr.GetString(-1, "GEN_TEAM_NAME");
            gdvTeams.Columns[2].HeaderText = m_StrResMgr.GetString(-1, "FLD_TEAM_Type");
        }

        // The defaults are set only on first load; on postbacks ViewState keeps whatever
        // gdvTeams_OnSorting last stored.
        if (!IsPostBack)
        {
            // Sort the grid by name by default
            ViewState["SortDirection"] = "ASC";
            ViewState["SortField"] = "Name";

            BindGrid();
            SetGuiElementStrs();
        }
    }

    private void SetGuiElementStrs()
    {
        SectionTitle.Text = m_StrResMgr.GetString(-1, "GEN_Teams");
        lblSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_TEAM_TITLE_TeamList");
        btnAdd_Header.Text = m_StrResMgr.GetString(-1, "GEN_Add");
        btnDel_Header.Text = m_StrResMgr.GetString(-1, "GEN_Delete");
    }

    private void BindGrid()
    {
        // The teams are copied into an ArrayList so that the list can be sorted in place with the
        // comparer.
        TeamAccess Acc = CreateTeamAccess();
        TeamList list = Acc.ReadList();
        ArrayList rptSource = new ArrayList();
        foreach (Team Team in list)
        {
            rptSource.Add(Team);
        }
        

        TeamComparer comparer = new TeamComparer();
        // An empty sort field falls back to ascending by Name.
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
        rptSource.Sort(comparer);

        gdvTeams.DataSource = rptSource;
        gdvTeams.DataBind();

        // Delete starts out disabled after every bind because the rebuilt rows have no checked
        // boxes; chkTeam_CheckedChanged turns it back on.
        btnAdd_Header.Enabled = m_LoginUser.Rights.UserInsert.Value;
        btnDel_Header.Enabled = false;
    }

    protected void gdvTeams_OnSorting(object sender, GridViewSortEventArgs e)
    {
        // The checked keys must be read before BindGrid, because the rebind rebuilds the rows and
        // loses their checkbox state.
        Hashtable checkedItems = this.GetCheckedTeamItems();

        // A different column (compared case-insensitively) switches the field and keeps the
        // current direction, while the same column toggles the direction. For example, from Name
        // ASC a click on Name gives Name DESC, and a click on Type then gives Type DESC.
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
        BindGrid();

        this.SetCheckedTeamItems(checkedItems);
    }

    protected void btnAdd_Click(object sender, EventArgs e)
    {
        Response.Redirect("~/Content/TeamDetails.aspx?CID=team&Key=");
    }

    /// <summary>
    /// Only swaps the action panel for the confirmation message; the actual deletion waits for
    /// btnDelMsgYes_Click.
    /// </summary>
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        panHeader_Action.Visible = false;
        panHeader_Message.Visible = true;
    }

    protected void btnDelMsgNo_Click(object sender, EventArgs e)
    {
        panHeader_Action.Visible = true;
        panHeader_Message.Visible = false;
    }

    protected void btnDelMsgYes_Click(object sender, EventArgs e)
    {
        TeamAccess teamAcc = CreateTeamAccess();
        // Each checked row is deleted separately. A failing delete puts its message in lblErrMsg
        // and the loop goes on, so the remaining checked rows are still attempted.
        foreach (GridViewRow row in gdvTeams.Rows)
        {
            if (((CheckBox)row.FindControl("chkSelect")).Checked)
            {
                System.Diagnostics.Debug.WriteLine(((HiddenField)row.FindControl("hidTeamKey")).Value);

                try
                {
                    teamAcc.Delete(((HiddenField)row.FindControl("hidTeamKey")).Value);
                }
                catch (Exception ex)
                {
                    lblErrMsg.Text = ex.Message;
                }
            }
        }

        BindGrid();
        panHeader_Action.Visible = true;
        panHeader_Message.Visible = false;
    }

    /// <summary>
    /// The row whose link raised the event is found by reference comparison, and its hidden key
    /// becomes the Key query value.
    /// </summary>
    protected void lnbName_Click(object sender, EventArgs e)
    {
        foreach (GridViewRow row in gdvTeams.Rows)
        {
            if ((LinkButton)row.FindControl("lnbName") == sender)
            {
                Response.Redirect("~/Content/TeamDetails.aspx?CID=team&Key=" +
                 ((HiddenField)row.FindControl("hidTeamKey")).Value);
            }
        }
    }

    /// <summary>
    /// The value stored is always true; SetCheckedTeamItems tests only whether a key is present.
    /// </summary>
    private Hashtable GetCheckedTeamItems()
    {
        Hashtable checkedItems = new Hashtable();

        foreach (GridViewRow row in gdvTeams.Rows)
        {
            if (((CheckBox)row.FindControl("chkSelect")).Checked)
                checkedItems[((HiddenField)row.FindControl("hidTeamKey")).Value] = true;
        }

        return checkedItems;
    }

    private void SetCheckedTeamItems(Hashtable checkedItems)
    {
        foreach (GridViewRow row in gdvTeams.Rows)
        {
            if (checkedItems[((HiddenField)row.FindControl("hidTeamKey")).Value] != null)
            {
                ((CheckBox)row.FindControl("chkSelect")).Checked = true;
            }
        }

        // Called directly to recompute the delete button's state after the checks are restored,
        // since BindGrid had disabled it.
        chkTeam_CheckedChanged(null, EventArgs.Empty);
    }

    protected void chkTeam_CheckedChanged(object sender, EventArgs e)
    {
        bool isChecked = false;

        foreach (GridViewRow row in gdvTeams.Rows)
        {
            if (((CheckBox)row.FindControl("chkSelect")).Checked)
            {
                isChecked = true;
                break;
            }
        }

        // Delete is enabled only when at least one row is checked and the user has the modify
        // right. Either condition failing disables it.
        if (!isChecked || !m_LoginUser.Rights.UserModify.Value)
            btnDel_Header.Enabled = false;
        else
            btnDel_Header.Enabled = true;
    }
}
