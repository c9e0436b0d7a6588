/*
 * An ASP.NET page that shows grouped links as a collapsible tree and adds a help link with an
 * icon. The links come from a DataSet stored in session. OnInit reads the string resource manager
 * from session so that Page_Load can label the edit button. Page_Load builds the tree only on the
 * first request, and EditButton_Click rebuilds it on postback. In every case, ShowButton runs last
 * and sets whether the image placeholder is visible for the logged-in user.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using RenvaZa;
using Valraria.Data;

namespace Valraria.Employee
{
    public class LinksTree : System.Web.UI.Page, IRequiresSessionState
    {
        #region data elements

        protected PlaceHolder phEa;
        protected TreeView tvLinks;
        protected Button EditButton;
        protected PlaceHolder imagePH;
        protected HtmlForm linksTree;

        private String PortalRootName;
        /// <summary>
        /// Set in OnInit from session; the line that uses it in Page_Load runs before the try
        /// block, so an error there is not caught or logged.
        /// </summary>
        private RenvaZa.StrResourceMgr m_StrResMgr;

        #region wrapped properties

        protected DefaultProfile Profile
        {
            get { return (DefaultProfile) Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax) Context.ApplicationInstance; }
        }

        #endregion

        #endregion

        #region event handlers

        protected void Page_Load(Object sender, EventArgs e)
        {
            EditButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_EDIT");
            try
            {
                phEa.Visible = true;
                // The check keeps the help link from being added twice when the placeholder
                // already holds controls.
                if (phEa.Controls.Count == 0)
                {
                    LiteralControl expertAdvice =
                        new LiteralControl(
                            "<a href=\"http://www.vendor.example/help/expertadvice.html\" target=\"_blank\"><img style=\"padding-left:5px;vertical-align:top;\" src=\"images/ExpertAdvice_Small.gif\" border=0/><span style=\"padding-left:5px;font-family:Tahoma; font-size:8pt; color:Black;\"><b>Expert Advice</b></span></a>");
                    phEa.Controls.Add(expertAdvice);
                }

                // Returning here still runs the finally block, so ShowButton decides the image
                // placeholder's visibility even when no tree is built.
                if (Session["PortalRootName"] == null)
                    return;

                // The client-side onclick is wired and the tree is filled only on the first
                // request; on postbacks only EditButton_Click rebuilds the tree.
                if (IsPostBack == false)
                {
                    EditButton.Attributes["onclick"] = "return showLinksEditor()";

                    ShowTree();
                }
            }
            catch (Exception ex)
            {
                // The exception message is HTML-encoded before it is written to the response, and
                // the error is also logged.
                Response.Write("<pre>" + HttpUtility.HtmlEncode(ex.Message) + "</pre>");
                SessionVars.LogError("LinksTree page_load failed", ex);
            }
            finally
            {
                ShowButton();
            }
        }

        #endregion

        #region data operations

        private void ShowTree()
        {
            // Throws if the session entry is missing; Page_Load and EditButton_Click check it
            // first.
            PortalRootName = Session["PortalRootName"].ToString();
            // This is called before the page reads "_linksDS" from session.
            SessionVars.loadExternalLinks(Session);

            DataTable groupTable, linkTable;

            DataSet linksDS = (DataSet) Page.Session["_linksDS"];

            // Clearing first means a rebuild from EditButton_Click replaces the nodes instead of
            // appending duplicates.
            tvLinks.Nodes.Clear();

            if (linksDS != null && linksDS.Tables.Count > 0)
            {
                groupTable = linksDS.Tables["Groups"];
                linkTable = linksDS.Tables["Links"];

                if (groupTable != null && linkTable != null)
                {
                    DataRow[] childRows;
                    DataRelation relation;
                    TreeNode restNode, linkNode;
                    // Each group row with child rows under a relation becomes a top-level node; a
                    // group with children under two relations would appear twice. For example, a
                    // group whose column 1 is "Tools" with three child rows gives one "Tools" node
                    // with three link nodes.
                    foreach (DataRelation childRelation in groupTable.ChildRelations)
                    {
                        relation = childRelation;
                        foreach (DataRow row in groupTable.Rows)
                        {
                            childRows = row.GetChildRows(relation);
                            if (childRows.Length > 0)
                            {
                                // Column 1 is the node text; "as string" gives null when the value
                                // is not a string.
                                restNode = new TreeNode(row[1] as string);
                                restNode.SelectAction = TreeNodeSelectAction.Expand;
                                restNode.Expanded = false;
                                tvLinks.Nodes.Add(restNode);
                                foreach (DataRow childRow in childRows)
                                {
                                    // Column 2 is the link text and column 3 the navigate URL;
                                    // "_new" sets the target window for the link.
                                    linkNode = new TreeNode(childRow[2] as string, "", "",
                                        childRow[3] as string, "_new");
                                    restNode.ChildNodes.Add(linkNode);
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion

        private void ShowButton()
        {
            AddressBookMaster abr = Session["maxAb"] as AddressBookMaster;
            string loginString = Session["loginString"] as string;
            User user = Session["loggedInUser"] as User;
            // If any session object is missing, the placeholder keeps its current visibility.
            if (((abr == null) || (loginString == null)) || (user == null))
            {
                return;
            }
            UserAccess userAccess = abr.CreateUserAccess(loginString);
            if (userAccess != null)
            {
                GroupList adminGroup = userAccess.ReadGroupList(user);

                bool hasAdmin = false;
                foreach (Group tempGroup in adminGroup)
                {
                    // Only a group whose internal id compares equal to ".EMPADM00" makes the
                    // placeholder visible; the loop stops at the first match.
                    if (tempGroup.InternalGroupId.Value.CompareTo(".EMPADM00") == 0)
                    {
                        hasAdmin = true;
                        break;
                    }
                }
                imagePH.Visible = hasAdmin;
            }
        }

        #region initialization

        /// <summary>
        /// The resource manager is read before base.OnInit, so it is already set when Page_Load
        /// runs.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            m_StrResMgr = (StrResourceMgr) Session["StringResourceManager"];
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            EditButton.Click += new EventHandler(EditButton_Click);
        }

        private void EditButton_Click(object sender, EventArgs e)
        {
            // The same session check as in Page_Load; without it ShowTree would throw on the
            // missing entry.
            if (Session["PortalRootName"] == null)
                return;
            ShowTree();
        }

        #endregion
    }
}
