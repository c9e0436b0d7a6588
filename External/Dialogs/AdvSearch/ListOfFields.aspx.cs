/*
 * Builds the page that lists the fields a user can pick for advanced search, shown as a
 * collapsible tree. Page_Load rejects requests with no address book in session, then SetOwnerType
 * chooses the field set (address book entries or cases) from the query string. That field set is
 * sorted and fed to two builders: a "Basic Fields" folder, and a "User-Defined Fields" folder that
 * is added only when the user may read those fields. The finished tree goes into the placeholder
 * control.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valraria.External;

namespace Valraria.External.Dialogs.AdvSearch
{
    public class ListOfFields : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected System.Web.UI.WebControls.PlaceHolder placeholder;
        protected System.Web.UI.HtmlControls.HtmlForm FieldsList;
        private TreeFolder theTree;
        private Valraria.Data.AddressBookMaster m_maxAb = null;
        private string OwnerType = "ABENTRY";
        private Valraria.External.MaxFields Fields;
        private Valraria.Data.User oUser = null;
        private string LoginString;
        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // With no address book in session the request fails with an exception; otherwise the
            // login string and user are loaded, and SetOwnerType needs both.
            if (Session["maxAb"] != null)
            {
                LoginString = UserAccess.CheckLogin(this);
                m_maxAb = (Valraria.Data.AddressBookMaster)Session["maxAb"];
                oUser = (Valraria.Data.User)Session["loggedInUser"];
            }
            else
            {
                throw new UnauthorizedAccessException();
            }

            Images.SetPortalFolderName(Session["PortalRootName"]);

            SetOwnerType();

            // Exposes the collapse and expand icon URLs to client script as global variables.
            Page.RegisterClientScriptBlock("decl", "<script language=javascript>var colBtnUrl = '" + Images.ABGrid.CollapseIcon + "'; var expBtnUrl = '" + Images.ABGrid.ExpandIcon + "'; </script>");

            theTree = new TreeFolder(this);

            // Fields stays null when the ownertype parameter is neither ABENTRY nor CSCASE, for
            // example "contact"; an alert is then shown and no tree is added.
            if (this.Fields != null)
            {
                // Sorting happens before either enumeration, so both folders receive their items
                // in UdfComparer order.
                this.Fields.Sort(new UdfComparer());

                BuildBasicFieldsTree(theTree.AddFolder(new TreeFolder("Basic Fields", false)));

                if (oUser.Rights.UdfRead.Value)
                {
                    BuildUDFFieldsTree(theTree.AddFolder(new TreeFolder("User-Defined Fields", true)));
                }
                placeholder.Controls.Add(theTree);
            }
            else
            {
                SessionVars.Alert(this, "OwnerType is unknown!");
            }
        }

        private void SetOwnerType()
        {
            if (Request.QueryString["ownertype"] != null)
            {
                // Upper-casing lets "csCase" match the CSCASE case below.
                OwnerType = Request.QueryString["ownertype"].ToString().ToUpper();
            }
            else
            {
                OwnerType = "ABENTRY";
            }

            // Any other value matches no case and leaves Fields at its default null.
            switch (OwnerType)
            {
                case "ABENTRY":
                    this.Fields = new AbEntryFields(m_maxAb, LoginString, oUser.Rights.UdfRead.Value);
                    break;
                case "CSCASE":
                    this.Fields = new CSCaseFields(m_maxAb, LoginString, oUser.Rights.UdfRead.Value);
                    break;
            }
        }

        private void BuildBasicFieldsTree(TreeFolder tf)
        {
            IEnumerator ie = this.Fields.GetBasicFields();
            while (ie.MoveNext())
            {
                tf.AddItem(new TreeViewItem((MaxField)ie.Current));
            }
        }

        private void BuildUDFFieldsTree(TreeFolder tf)
        {
            TreeFolder current;
            IEnumerator ie = this.Fields.GetUDFs();
            while (ie.MoveNext())
            {
                MaxField f = (MaxField)ie.Current;

                // Encrypted fields and annually recurring ones, with or without year, are left out
                // of the tree.
                if (!f.Definition.Encrypted)
                {
                    if (f.Definition.AnnuallyRecurringNoYear ||
                        f.Definition.AnnuallyRecurringWithYear)
                    {
                        continue;
                    }

                    // Each remaining field goes under a subfolder named by its Folder value.
                    current = tf.CreateFolder(f.Folder);
                    current.AddItem(new TreeViewItem(f));
                }
            }
        }

        override protected void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }
    }
}
