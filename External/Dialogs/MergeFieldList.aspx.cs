/*
 * Builds a tree of mail-merge fields for a dialog page. Page_Load needs an address book in
 * session, reads the owner type from the query string, and SetupFields fills Fields with built-in
 * merge fields and the user-defined field definitions for that owner type. The fields are sorted,
 * then basic fields go into one folder and user-defined fields, when the user has read rights,
 * into a second folder split into subfolders.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valraria.External;
using Valraria.Data;

namespace Valraria.External.Dialogs {
    public class MergeFieldList : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected PlaceHolder placeholder;
        protected HtmlForm FieldsList;
        private Valraria.Data.AddressBookMaster m_maxAb = null;
        private TreeFolder theTree;
        int OwnerType = 1;
        private String LoginString;
        MaxFields Fields;
        Valraria.Data.User oUser = null;

        protected void Page_Load(object sender, EventArgs e) {
            // The session check must come first because SetupFields uses m_maxAb and LoginString;
            // without an address book the request fails with UnauthorizedAccessException.
            if (Session["maxAb"] != null) {
                LoginString = Valraria.External.UserAccess.CheckLogin(this);
                m_maxAb = (Valraria.Data.AddressBookMaster)Session["maxAb"];
                oUser = (Valraria.Data.User)Session["loggedInUser"];
            }
            else {
                throw new UnauthorizedAccessException();
            }
            Images.SetPortalFolderName(Session["PortalRootName"]);
            SetOwnerType(); // This sets this object's owner type, and fetches the fields

            // Declares two client-side script variables holding the collapse and expand icon URLs.
            Page.RegisterClientScriptBlock("decl", "<script language=javascript>" +
                "var colBtnUrl = '" + Images.ABGrid.CollapseIcon + "'; var " +
                "expBtnUrl = '" + Images.ABGrid.ExpandIcon + "'; </script>");

            theTree = new TreeFolder(this);
            if (Fields != null) {
                // Sorting happens before the folders are filled, so items appear in comparer order
                // inside each folder.
                Fields.Sort(new UdfComparer());
                BuildBasicFieldsTree(theTree.AddFolder(new TreeFolder("Basic Fields", true)));
                // User-defined fields are added only when the user's UdfRead right is true; basic
                // fields are always shown.
                if (oUser.Rights.UdfRead.Value) {
                    BuildUDFFieldsTree(theTree.AddFolder(new TreeFolder("User-Defined Fields", false)));
                }
                placeholder.Controls.Add(theTree);
            }
            else {
                SessionVars.Alert(this, "OwnerType is unknown!");
            }
        }

        private void SetOwnerType() {
            // A missing ownertype parameter means 1 (address book entry); a non-numeric value
            // makes int.Parse throw a FormatException.
            if(Request.QueryString["ownertype"] != null)
                OwnerType = int.Parse(Request.QueryString["ownertype"].ToString());
            else 
                OwnerType = 1;
            SetupFields();
        }
        private void SetupFields () {
            Fields = new MaxFields();
            ColumnSetupAccess readAccess = m_maxAb.CreateColumnSetupAccess(LoginString);
            OptionList list = null;
            string keyField = "";
            // For an owner type outside 1 to 4, the method returns with Fields created but empty,
            // so both folders stay empty.
            switch(OwnerType) {
            case 1: // abentry
                list = Column.GetAbEntryMergeFieldList();
                keyField = new AbEntry().Key;
                break;
            case 2: // opportunity
                list = Column.GetOpportunityMergeFieldList();
                keyField = new Opportunity().Key;
                break;
            case 3: // case
                list = Column.GetCSCaseMergeFieldList();
                keyField = new CSCase().Key;
                break;
            case 4: // campaign
                list = Column.GetCampaignMergeFieldList();
                keyField = new Campaign().Key;
                break;
            default:
                return;
            }
            foreach (Valraria.Data.Option c in list) {
                // Each field's merge token is its field value in square brackets, so a field value
                // of Company becomes [Company].
                MaxField f = new MaxField(c.DisplayValue, "[" + c.FieldValue + "]");
                Fields.Add(f);
            }
            // Appends the user-defined field definitions read for the chosen owner's key.
            Fields.AddList(m_maxAb.CreateUdfAccess(LoginString).ReadUdfDefinitionList(keyField),
                            0, false);
        }

        private void BuildBasicFieldsTree(TreeFolder tf) {
            IEnumerator mfields = Fields.GetBasicFields();
            while (mfields.MoveNext())
                tf.AddItem(new TreeViewItem((MaxField)mfields.Current));
        }
        private void BuildUDFFieldsTree(TreeFolder tf) {
            IEnumerator mfields = Fields.GetUDFs();
            while (mfields.MoveNext()) {
                MaxField mf = (MaxField)mfields.Current;
                // CreateFolder is called for every field, so fields that share a Folder value are
                // grouped under one subfolder.
                TreeFolder udfFolder = tf.CreateFolder(mf.Folder);
                udfFolder.AddItem(new TreeViewItem(mf));
            }
        }

        protected DefaultProfile Profile {
            get { return (DefaultProfile)Context.Profile; }
        }
        protected ASP.global_asax ApplicationInstance {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        protected override void OnInit(EventArgs e) {
            InitializeComponent();
            base.OnInit(e);
        }
        private void InitializeComponent() {
        }
    }
}
