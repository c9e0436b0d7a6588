/*
 * Shows a mobile page listing Company Library documents whose keys appear in a hashtable of search
 * hits held in session, and lets the user start another search or email the chosen documents.
 * Page_Load checks session access and the library read right, reads the "key" query value, then
 * calls DisplayTombstone. DisplayTombstone builds the document access object and the output
 * helper, and asks ManageActions whether the request's action has already been handled by a
 * redirect. If not, the selection list is cleared and rebuilt by a depth-first walk of the folder
 * tree from the root, adding each matching document with its folder path. For the email action,
 * the selected document keys are stored in session before redirecting.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Web.UI.MobileControls;

using Valraria.Data;

namespace Valraria.Wireless.Content.CompanyLibrary
{
    public class SearchResults : MobilePage, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Copied into the output helper before it draws actions, so the helper can hide rows that
        /// have no value.
        /// </summary>
        public const bool DoNotShowEmptyRows = true;

        protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
        protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific2;
        protected System.Web.UI.MobileControls.Panel SearchResultsPanel;
        protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;
        protected System.Web.UI.MobileControls.Panel DocPanel;
        protected System.Web.UI.MobileControls.Image backLink;
        protected System.Web.UI.MobileControls.Image mainLink;
        protected System.Web.UI.MobileControls.Label lblABSpace;
        protected System.Web.UI.MobileControls.Image mainABLink;
        protected System.Web.UI.MobileControls.Label lblOppSpace;
        protected System.Web.UI.MobileControls.Image mainOppLink;
        protected System.Web.UI.MobileControls.Label lblCSCasesSpace;
        protected System.Web.UI.MobileControls.Image mainCSCasesLink;
        protected System.Web.UI.MobileControls.Image mainCalendarLink;
        protected System.Web.UI.MobileControls.Label lblCLibrarySpace;
        protected System.Web.UI.MobileControls.Image mainCLibraryLink;
        protected System.Web.UI.MobileControls.Label lblDashBoardsSpace;
        protected System.Web.UI.MobileControls.Image mainDashboardsLink;
        protected System.Web.UI.MobileControls.Form Form1;

        private string LoginString;
        private AddressBookMaster abMaster;
        private DocumentAccess docAccess;

        /// <summary>
        /// "-none-" is the sentinel ManageActions compares against to mean no action was chosen.
        /// </summary>
        private string CurrentAction = "-none-";  // the action requested by the user, e.g. 'Call'
        private string Title;  // the title of the details page

        /// <summary>
        /// Folder key taken from the "key" query value, or "" when absent; it is passed back to the
        /// search and email pages in their URLs.
        /// </summary>
        private string selectedFolderKey;
        private Wireless.DetailsOutput.CompanyLibrary.CompanyLibraryDetailsOutputAssistant clDet;
        private RenvaZa.StrResourceMgr m_StrMgr;

        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }
        private void SetInterfaceStrings()
        {
            m_StrMgr = ((RenvaZa.StrResourceMgr)(Session["StringResourceMgr"]));
            DataBind();

        }
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The session access check runs before any other work on the page.
            SessionManagement.CheckAccess(this);
            SetInterfaceStrings();
            // Marks this page as the back-link target and drops the search page's stored back
            // link.
            BackLinkManagement.Set(this, "blCLibrarySearchResultsPage");
            BackLinkManagement.Clear(this, "blCLibrarySearchPage");

            //Localize
            m_StrMgr = ((RenvaZa.StrResourceMgr)(this.Session["StringResourceMgr"]));

            //check rights
            bool access;
            // Without the read right, NoRights is given a localized message and no documents are
            // listed.
            access = SessionManagement.CurrentUser(this).Rights.CompanyLibraryRead.Value;
            if (access != true)
            {
                UrlManagement.NoRights(this, m_StrMgr.GetString(-1, "GEN_CLIBRARY_VIEW"));
            }
            else
            {
                selectedFolderKey = "";
                if (Request.QueryString["key"] != null)
                {
                    selectedFolderKey = Request.QueryString["key"].ToString();
                }
                DisplayTombstone();
            }
        }

        private void DisplayTombstone()
        {
            //start inialize
            abMaster = SessionManagement.ABMaster(this);
            LoginString = SessionManagement.LoginString(this);

            // docAccess and clDet are built on every request before ManageActions, because both
            // the actions and the listing use them.
            docAccess = abMaster.CreateDocumentAccess(LoginString);

            clDet = new Wireless.DetailsOutput.CompanyLibrary.CompanyLibraryDetailsOutputAssistant( SearchResultsPanel,m_StrMgr );

            //determine the action to take
            if (!ManageActions())
            {
                // Reached only when ManageActions returns false: no action was chosen, or email
                // was requested with nothing selected.
                clDet.DoNotShowEmptyRows = DoNotShowEmptyRows;

                clDet.DisplayActions();

                ((SelectionList)DocPanel.Content.FindControl("docList")).Items.Clear();

                // The list items were cleared just above, so results are rebuilt from scratch on
                // each rendering pass.
                DisplaySearchResults();
            }
        }

        /// <summary>
        /// Returns true when the request is finished, false when the page should render the result
        /// list. Each search case clears the search page's back link and redirects with the folder
        /// key and a field name such as "author". Any action not matched by a case leaves the
        /// switch and returns true, so the list is not rebuilt.
        /// </summary>
        private bool ManageActions()
        {
            //get the action requested by the user
            CurrentAction = clDet.GetAction(this);

            //no action has been selected, exit
            if (CurrentAction == "-none-")
            {
                return false;
            }
            else switch (CurrentAction)
                {
                    case "SearchFileName":
                        BackLinkManagement.Clear(this, "blCLibrarySearchPage");
                        RedirectToMobilePage(UrlManagement.CLibrarySearchUrl(new Encodable(this, "key", true, selectedFolderKey), "filename"));
                        //End current action
                        return true;

                    case "SearchAuthor":
                        BackLinkManagement.Clear(this, "blCLibrarySearchPage");
                        RedirectToMobilePage(UrlManagement.CLibrarySearchUrl(new Encodable(this, "key", true, selectedFolderKey), "author"));
                        //End current action
                        return true;

                    case "SearchCreationDate":
                        BackLinkManagement.Clear(this, "blCLibrarySearchPage");
                        RedirectToMobilePage(UrlManagement.CLibrarySearchUrl(new Encodable(this, "key", true, selectedFolderKey), "creationdate"));
                        //End current action
                        return true;

                    case "SearchLastModifiedDate":
                        BackLinkManagement.Clear(this, "blCLibrarySearchPage");
                        RedirectToMobilePage(UrlManagement.CLibrarySearchUrl(new Encodable(this, "key", true, selectedFolderKey), "lastmodifieddate"));
                        //End current action
                        return true;

                    case "EmailDocuments":
                        // The selected items are read here from the posted list, before
                        // DisplayTombstone clears it. When nothing is selected, false lets the
                        // list be redrawn with the error label that GetSelectedDocKeys set.
                        if (GetSelectedDocKeys())
                        {
                            BackLinkManagement.Clear(this, "blCLibraryEmailPage");
                            RedirectToMobilePage(UrlManagement.CLibraryWriteEmailFromSearchResults(new Encodable(this, "folderkey", true, selectedFolderKey)));
                            //End current action
                            return true;
                        }
                        return false;

                    default:
                        break;
                }

            //end IF

            return true;
        }

        private void DisplaySearchResults()
        {
            Title = "";
            clDet.DisplayTitle(Title);

            ((System.Web.UI.MobileControls.Label)DocPanel.Content.FindControl("lblSearchResult")).Text = m_StrMgr.GetString(-1, "GEN_CLIBRARY_DOC_SEARCH_RESULT");

            // Only Contains is called on this table, so only its keys matter, and they are
            // compared with document keys.
            Hashtable searchHash = ((Hashtable)Session["__clibrary_serach_hash"]);
            // An empty folder key starts the walk at the top level.
            DisplayMatchingDocuments("", searchHash);
            clDet.DisplayEnd();
        }

        /// <summary>
        /// For each subfolder of folderKey in sorted order, this adds its matching documents, then
        /// recurses into that subfolder. A folder's documents therefore come before those of its
        /// children. For top folders A and B, with C under A, the order is A's documents, C's
        /// documents, then B's. Documents filed directly under the starting key are not looked up.
        /// </summary>
        private void DisplayMatchingDocuments(string folderKey, Hashtable searchHash)
        {
            OptionList subFolderList = docAccess.GetSubFolderList(folderKey);

            ArrayList folderList = SortOptionList(subFolderList);

            foreach (Option folder in folderList)
            {
                // A folder whose display name is "Dashboards" is skipped, together with everything
                // below it, for users that IsDashboardUser rejects. The group lookup runs each
                // time such a folder is met.
                if (folder.DisplayValue.Equals("Dashboards") && !this.IsDashboardUser(SessionManagement.CurrentUser(this)))
                {
                    continue;
                }
                OptionList docList = docAccess.GetDocumentList(folder.Key);
                ArrayList sortedDocList = SortDocumentList(docList);

                foreach (Option doc in sortedDocList)
                {
                    if (searchHash.Contains(doc.Key))
                    {
                        OptionList parentFolderList = new OptionList();
                        // The parent chain of the containing folder supplies the path shown before
                        // the document name.
                        parentFolderList = docAccess.GetParentFolderList(folder.Key);
                        DisplayDocument(doc.DisplayValue, doc.Key, parentFolderList);
                    }
                }
                DisplayMatchingDocuments(folder.Key, searchHash);
            }
        }


        /// <summary>
        /// Reads the user's groups through a new UserAccess. It returns true as soon as any group's
        /// internal id equals the literal, and false when there are no groups or none match.
        /// </summary>
        private bool IsDashboardUser(User user)
        {
            UserAccess userAccess = abMaster.CreateUserAccess(LoginString);
            GroupList userGroupList = userAccess.ReadGroupList(user);

            foreach (Group group in userGroupList)
            {
                if (group.InternalGroupId.Value == ".KEYIND00")
                {
                    return true;
                }
            }
            return false;
        }

        private void DisplayDocument(string docName, string docKey, OptionList parentFolderList)
        {
            string path = "";
            // Walks the list from its last entry to its first, each part followed by " / ". With
            // the list [Sub, Top], the path is "Top / Sub / ".
            for (int i = parentFolderList.Count - 1; i >= 0; i--)
            {
                path = path + parentFolderList[i].DisplayValue + " / ";
            }

            SelectionList docList = (SelectionList)DocPanel.Content.FindControl("docList");
            // The item text is the path plus the document name, and its value is the document key,
            // which GetSelectedDocKeys later collects.
            docList.Items.Add((new MobileListItem((path + docName), docKey)));
        }

        private ArrayList SortOptionList(OptionList list)
        {
            ArrayList sortedList = new ArrayList(list);
            // Folders and documents are ordered by two different comparers. Each copies the
            // OptionList into an ArrayList, so the source list is not reordered.
            sortedList.Sort(new Wireless.Comparers.OptionsComparer());
            return sortedList;
        }

        private ArrayList SortDocumentList(OptionList list)
        {
            ArrayList sortedList = new ArrayList(list);
            sortedList.Sort(new Wireless.Comparers.OptionsComparerByDisplayValueDesc());
            return sortedList;
        }

        /// <summary>
        /// Collects the Value of every selected list item. If there is at least one, the ArrayList
        /// is stored in session for the email page and the method returns true. Otherwise it makes
        /// the error label visible with a localized message and returns false.
        /// </summary>
        private bool GetSelectedDocKeys()
        {
            ArrayList docKeysArray = new ArrayList();
            SelectionList docList = (SelectionList)DocPanel.Content.FindControl("docList");
            foreach (MobileListItem option in docList.Items)
            {
                if (option.Selected)
                {
                    docKeysArray.Add(option.Value);
                }
            }

            if (docKeysArray.Count > 0)
            {
                Session["__clibrary_selected_doc_keys"] = docKeysArray;
                return true;
            }
            else
            {
                System.Web.UI.MobileControls.Label errorLabel = (System.Web.UI.MobileControls.Label)DocPanel.Content.FindControl("errorLabel");
                errorLabel.Visible = true;
                errorLabel.Text = m_StrMgr.GetString(-1, "MSG_NO_DOC_SELECTED");
                return false;
            }
        }

        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent runs before base.OnInit so any designer wiring exists before the
        /// base initialization runs.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {

        }
        #endregion

    }
}
