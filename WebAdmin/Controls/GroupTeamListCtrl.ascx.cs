/*
 * A user control that lists teams and security groups in one sortable grid with a checkbox on each
 * row. On first load it builds an empty table, keeps it in session and fills it from the Teams and
 * Groups fields, so those must be set before then; on postback it takes the table back from
 * session. Each rebind keeps the checked keys, sorts by the field and direction held in view
 * state, and rechecks them. Callers read the checked keys split into groups and teams.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Specialized;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using Valraria.Data;

public partial class Controls_GroupTeamListCtrl : System.Web.UI.UserControl
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if(!IsPostBack)
        {
            m_ListTbl = CreateListTable();
            Session["GroupTeamListTable"] = m_ListTbl;

            BindData();
        }
        else
            m_ListTbl = (DataTable)Session["GroupTeamListTable"];
    }

    public Valraria.Data.TeamList Teams;
    public Valraria.Data.GroupList Groups;

    protected void gdvGroupTeam_Sorting(object sender, GridViewSortEventArgs e)
    {
        // Clicking the current sort field again toggles the direction, compared
        // case-insensitively; a new field keeps the old direction. The view state values here are
        // set by the first BindGridView call.
        if (ViewState["SortField"].ToString().ToUpper() == e.SortExpression.ToUpper())
        {
            if (ViewState["SortDirection"].ToString().ToUpper() == "ASC")
                ViewState["SortDirection"] = "DESC";
            else
                ViewState["SortDirection"] = "ASC";
        }
        else
            ViewState["SortField"] = e.SortExpression;

        BindGridView();
    }

    private DataTable m_ListTbl;

    public void BindData()
    {
        TeamList teams = Teams;
        GroupList groups = Groups;

        // Clearing first lets BindData run again without duplicate rows; since Key is the primary
        // key, a team and a group sharing a key make Rows.Add throw.
        m_ListTbl.Rows.Clear();

        if (teams != null)
        {
            foreach (Team t in teams)
            {
                DataRow row = m_ListTbl.NewRow();
                row["Key"] = t.Key;
                row["Name"] = t.Name.Value;
                // Type 0 shows as sales and any other value as marketing, while TypeCode keeps the
                // raw number for the hidden field.
                if (t.Type == 0)
                    row["Type"] = "Team - Sales";
                else
                    row["Type"] = "Team - Marketing";
                row["TypeCode"] = t.Type.ToString();
                m_ListTbl.Rows.Add(row);
            }
        }

        if (groups != null)
        {
            foreach (Group g in groups)
            {
                DataRow row = m_ListTbl.NewRow();
                row["Key"] = g.Key;
                row["Name"] = g.Name.Value;
                row["Type"] = "Security";
                // "-1" marks a group; GetSelectedGroupsAndTeams reads it back through hdfType to
                // split the selection.
                row["TypeCode"] = "-1";
                m_ListTbl.Rows.Add(row);
            }
        }

        BindGridView();
    }

    public void GetSelectedGroupsAndTeams(out StringCollection selectedGroups, out StringCollection selectedTeams)
    {
        selectedGroups = new StringCollection();
        selectedTeams = new StringCollection();

        foreach (GridViewRow row in gdvGroupTeam.Rows)
        {
            if (((CheckBox)row.FindControl("chkGroupTeam")).Checked)
            {
                // For example, a checked row with TypeCode "0" goes to selectedTeams, and one with
                // "-1" goes to selectedGroups.
                if (((HiddenField)row.FindControl("hdfType")).Value == "-1")
                    selectedGroups.Add(((HiddenField)row.FindControl("hdfKey")).Value);
                else
                    selectedTeams.Add(((HiddenField)row.FindControl("hdfKey")).Value);
            }
        }
    }

    /// <summary>
    /// Only the rows now bound change; a later BindGridView keeps these states, since it records
    /// them before rebinding.
    /// </summary>
    public void SelectAll()
    {
        foreach (GridViewRow row in gdvGroupTeam.Rows)
            ((CheckBox)row.FindControl("chkGroupTeam")).Checked = true;
    }

    public void ClearAll()
    {
        foreach (GridViewRow row in gdvGroupTeam.Rows)
            ((CheckBox)row.FindControl("chkGroupTeam")).Checked = false;
    }

    private void BindGridView()
    {
        // The checked keys are gathered before DataBind, which rebuilds the rows and their
        // checkboxes. Keys are unique under the primary key, so Add does not meet a duplicate.
        Hashtable chkTable = new Hashtable();

        foreach (GridViewRow row in gdvGroupTeam.Rows)
        {
            if (((CheckBox)row.FindControl("chkGroupTeam")).Checked)
            {
                chkTable.Add(((HiddenField)row.FindControl("hdfKey")).Value, true);
            }
        }

        if (ViewState["SortField"] == null)
            ViewState["SortField"] = "Name";
        if (ViewState["SortDirection"] == null)
            ViewState["SortDirection"] = "ASC";

        DataView view = new DataView(m_ListTbl);

        // With the defaults this gives "Name ASC".
        view.Sort = ViewState["SortField"].ToString() + " " + ViewState["SortDirection"];

        gdvGroupTeam.DataSource = view;
        gdvGroupTeam.DataBind();

        // check the previous checked boxes
        foreach (GridViewRow row in gdvGroupTeam.Rows)
        {
            if (chkTable[((HiddenField)row.FindControl("hdfKey")).Value] != null)
                ((CheckBox)row.FindControl("chkGroupTeam")).Checked = true;
        }
    }

    private DataTable CreateListTable()
    {
        DataTable tbl = new DataTable();
        tbl.Columns.Add("Key", typeof(string));
        tbl.Columns.Add("Name", typeof(string));
        tbl.Columns.Add("Type", typeof(string));
        tbl.Columns.Add("TypeCode", typeof(string));

        tbl.PrimaryKey = new DataColumn[] { tbl.Columns["Key"] };

        return tbl;
    }
}
