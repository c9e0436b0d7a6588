/*
 * A mobile page that lets a user with company library read rights search documents by one field,
 * chosen by the "mode" query string: file name, author, creation date or last modified date.
 * Page_Load checks access, loads localized strings, sets up back links and reads the search field
 * and optional folder key. On the first request only, PreparePage shows the controls for that
 * field and fills the scope choice. On OK, ConstructSearchString turns the visible input into a
 * filter; a non-empty filter and the chosen scope go to ReadCompanyLibrarySearchHash, and the
 * resulting hashtable is stored in session before the redirect. m_iSearchField is read from the
 * URL again on every request, so postbacks depend on the query string still carrying "mode".
 */
namespace Valraria.Wireless.Content.CompanyLibrary
{
   using System;
   using System.Data;
   using System.Web;
   using System.Web.UI;
   using System.Collections;
   using System.Web.UI.MobileControls;
   using System.Data.SqlClient;
   using System.Web.Security;
   using System.Web.Profile;

   using Valraria.Data;
   using RenvaZa;
   using ASP;

	/// Summary description for Search Document Page.
   public class SearchDoc : MobilePage, System.Web.SessionState.IRequiresSessionState
   {
      /// <summary>
      /// Search field codes. PreparePage and ConstructSearchString both switch on these values, so
      /// a new field needs a case in each.
      /// </summary>
      const int SEARCHFIELD_FILENAME          = 0;
      const int SEARCHFIELD_AUTHOR            = 1;
      const int SEARCHFIELD_CREATIONDATE      = 2;
      const int SEARCHFIELD_LASTMODIFIEDDATE  = 3;

      /// <summary>
      /// File name search is the default when "mode" is missing or not recognised. Page_Load sets
      /// this again on every request, postbacks included.
      /// </summary>
      private int m_iSearchField              = SEARCHFIELD_FILENAME;

      protected DeviceSpecific          iPhone;
      protected DeviceSpecific          devSpec;
      protected Panel                   SearchPanel;
      protected Command                 btnOk;
      protected Command                 btnCancel;
      protected Form                    SearchForm;

      /// <summary>
      /// Localized button captions, filled by SetInterfaceStrings before the page is data bound.
      /// </summary>
      protected string                  interfaceStringOk = "";
      protected string                  interfaceStringCancel = "";

	   private string     mode;
      /// <summary>
      /// Folder key taken from the "key" query string, or null when there is none. Null forces a
      /// whole-library search and changes both redirect targets.
      /// </summary>
      private Encodable  CurrentKey;
	   private string     LoginString;
      private AddressBookMaster abMaster;
      private OptionAccess      optAccess;
      private DocumentAccess    docAccess;
      private User			CurrentUser;
      private StrResourceMgr   m_StrMgr;

      /// <summary>
      /// Hides the base Profile with a cast to DefaultProfile; the cast throws if the context holds
      /// a profile of another type.
      /// </summary>
      protected new DefaultProfile Profile
      {
         get { return (DefaultProfile)Context.Profile; }
      }

      protected new global_asax ApplicationInstance
      {
         get
         {
            return (global_asax)Context.ApplicationInstance;
         }
      }

      private void SetInterfaceStrings()
      {
         // Session must already hold the string manager under this key, because every later
         // GetString call on this page goes through m_StrMgr.
         m_StrMgr = (StrResourceMgr)Session["StringResourceMgr"];
         
         interfaceStringOk = m_StrMgr.GetString((int)StrResourceMgr.StringTable.COMMON, "GEN_TXT_OK");
         interfaceStringCancel = m_StrMgr.GetString((int)StrResourceMgr.StringTable.COMMON, "GEN_TXT_CANCEL");
         // DataBind runs after both captions are assigned, so any binding reads the localized text
         // and not the empty defaults.
         DataBind();
      }
   
      protected void Page_Load(object    sender, 
		                           System.EventArgs  e)
      {
         // The session access check runs before anything else reads session state.
         SessionManagement.CheckAccess(this);

         SetInterfaceStrings();
        
         // Registers the search panel as this page's back-link entry and removes the entry for the
         // results page.
         BackLinkManagement.Set(this, SearchPanel, "blCLibrarySearchPage");
         BackLinkManagement.Clear(this, "blCLibrarySearchResultsPage");

         bool canViewLibrary = SessionManagement.CurrentUser(this).Rights.CompanyLibraryRead.Value;
         if (!canViewLibrary)
         {
            UrlManagement.NoRights(this, m_StrMgr.GetString((int)StrResourceMgr.StringTable.COMMON, "GEN_CLIBRARY_VIEW"));
         }
         else
         {
            LoginString = SessionManagement.LoginString(this);
            abMaster = SessionManagement.ABMaster(this);
            CurrentUser = SessionManagement.CurrentUser(this);
            // The option access feeds the author list; the document access runs the search. Both
            // are created with the session login string.
            optAccess = abMaster.CreateOptionAccess(LoginString);
            docAccess = abMaster.CreateDocumentAccess(LoginString);

            mode = "";
            // Matching is exact and case-sensitive. For example, "Author" matches no branch, so
            // the page falls back to file name search.
            if (null != Request.QueryString["mode"])
            {
               mode = Request.QueryString["mode"].ToString();
               if (mode == "filename")
               {
                  m_iSearchField = SearchDoc.SEARCHFIELD_FILENAME;
               }
               else if (mode == "author")
               {
                  m_iSearchField = SearchDoc.SEARCHFIELD_AUTHOR;
               }
               else if (mode == "creationdate")
               {
                  m_iSearchField = SearchDoc.SEARCHFIELD_CREATIONDATE;
               }
               else if (mode == "lastmodifieddate")
               {
                  m_iSearchField = SearchDoc.SEARCHFIELD_LASTMODIFIEDDATE;
               }
            }

            CurrentKey = null;
		      if (null != Request.QueryString["key"])
		      {
			      CurrentKey = new Encodable(this, "key");
		      }
            
            // Setting up controls only on the first request keeps posted-back values and stops the
            // scope items from being added a second time.
            if (!IsPostBack)
            {
               PreparePage();
            }
         }
      }

      private void PreparePage()
      {
         // Each case sets the heading and reveals its own label and input. The two date cases
         // share the start and end controls and differ only in heading text.
         switch (m_iSearchField)
         {
            case SearchDoc.SEARCHFIELD_FILENAME: 
            {
               ((Label) SearchPanel.Content.FindControl("lblDocumentSearch")).Text = m_StrMgr.GetString((int)StrResourceMgr.StringTable.COMMON, "GEN_CLIBRARY_DOC_SEARCH");
               ((Label) SearchPanel.Content.FindControl("lblFileName")).Visible = true;
               ((Label) SearchPanel.Content.FindControl("lblFileName")).Text = m_StrMgr.GetString((int)StrResourceMgr.StringTable.COMMON, "GEN_CLIBRARY_FILE_NAME");
               ((TextBox) SearchPanel.Content.FindControl("txtFileName")).Visible = true;
            }
            break;
            case SearchDoc.SEARCHFIELD_AUTHOR:
            {
               ((Label) SearchPanel.Content.FindControl("lblDocumentSearch")).Text = m_StrMgr.GetString((int)StrResourceMgr.StringTable.COMMON, "GEN_CLIBRARY_DOC_SEARCH");
               ((Label) SearchPanel.Content.FindControl("lblAuthor")).Visible = true;
               ((Label) SearchPanel.Content.FindControl("lblAuthor")).Text = m_StrMgr.GetString((int)StrResourceMgr.StringTable.COMMON, "GEN_CLIBRARY_AUTHOR");
				// SetupUserDropDown fills the author list and preselects an entry.
				SelectionList ddl = (SelectionList) SearchPanel.Content.FindControl("ddlAuthor");
               ddl.Visible = true;
               SetupUserDropDown(ref ddl);
            }
            break;
            case SearchDoc.SEARCHFIELD_CREATIONDATE:
            {
               ((Label) SearchPanel.Content.FindControl("lblDocumentSearch")).Text = m_StrMgr.GetString((int)StrResourceMgr.StringTable.COMMON, "GEN_CLIBRARY_DOC_SEARCH_BY_CREATION_DATE");
               ((Label) SearchPanel.Content.FindControl("lblStartDate")).Visible = true;
               ((Label) SearchPanel.Content.FindControl("lblStartDate")).Text = m_StrMgr.GetString((int)StrResourceMgr.StringTable.COMMON, "GEN_CLIBRARY_START_DATE");
					TextBox txtCD = (TextBox) SearchPanel.Content.FindControl("txtStartDate");
               txtCD.Visible = true;
               SetCurrentDateToString(ref txtCD);
               ((Label) SearchPanel.Content.FindControl("lblEndDate")).Visible = true;
               ((Label) SearchPanel.Content.FindControl("lblEndDate")).Text = m_StrMgr.GetString((int)StrResourceMgr.StringTable.COMMON, "GEN_CLIBRARY_END_DATE");
					TextBox txtCD2 = (TextBox) SearchPanel.Content.FindControl("txtEndDate");
               txtCD2.Visible = true;
               SetCurrentDateToString(ref txtCD2);
            }	
            break;
            case SearchDoc.SEARCHFIELD_LASTMODIFIEDDATE:
            {
               ((Label) SearchPanel.Content.FindControl("lblDocumentSearch")).Text = m_StrMgr.GetString((int)StrResourceMgr.StringTable.COMMON, "GEN_CLIBRARY_DOC_SEARCH_BY_LAST_MODIFIED_DATE");
               ((Label) SearchPanel.Content.FindControl("lblStartDate")).Visible = true;
               ((Label) SearchPanel.Content.FindControl("lblStartDate")).Text = m_StrMgr.GetString((int)StrResourceMgr.StringTable.COMMON, "GEN_CLIBRARY_START_DATE");
					TextBox txtLMD = (TextBox) SearchPanel.Content.FindControl("txtStartDate");
               txtLMD.Visible = true;
               SetCurrentDateToString(ref txtLMD);
               ((Label) SearchPanel.Content.FindControl("lblEndDate")).Visible = true;
               ((Label) SearchPanel.Content.FindControl("lblEndDate")).Text = m_StrMgr.GetString((int)StrResourceMgr.StringTable.COMMON, "GEN_CLIBRARY_END_DATE");
					TextBox txtLMD2 = (TextBox) SearchPanel.Content.FindControl("txtEndDate");
               txtLMD2.Visible = true;
               SetCurrentDateToString(ref txtLMD2);
            }
            break;
         }

         ((Label) SearchPanel.Content.FindControl("lblScope")).Text = m_StrMgr.GetString((int)StrResourceMgr.StringTable.COMMON, "GEN_CLIBRARY_SCOPE");
         // btnOk_OnClick compares the selected value against "SUB". Index 0, the entire library,
         // is selected by default.
         SelectionList rbl = (SelectionList) SearchPanel.Content.FindControl("rblScope");
         rbl.Items.Add(new MobileListItem(m_StrMgr.GetString((int)StrResourceMgr.StringTable.COMMON, "GEN_CLIBRARY_SEARCH_ENTIRE_LIBRARY"), "ALL"));
         rbl.Items.Add(new MobileListItem(m_StrMgr.GetString((int)StrResourceMgr.StringTable.COMMON, "GEN_CLIBRARY_SEARCH_CURRENT_FOLDER"), "SUB"));
         rbl.SelectedIndex = 0;
      }
       
      /// <summary>
      /// Lists the search options for the Creator field of a new AbEntry and preselects the current
      /// user's entry, or the first entry when none matches. For example, with option values A, B
      /// and C and a current user key of B, index 1 is selected.
      /// </summary>
      private void SetupUserDropDown(ref SelectionList ddl)
		{
			AbEntry e = new AbEntry();
			MxField fld = e.Creator;
			OptionList ol = optAccess.ReadSearchList(fld);
			   
			ddl.Items.Clear();
			
			// i tracks the position and j the matching index, with -1 meaning no match. If several
			// options match, the last one wins.
			int i = 0;
			int j = -1;
			foreach (Option o in ol)
			{
				ddl.Items.Add(new MobileListItem(o.DisplayValue, o.FieldValue));
				if (o.FieldValue == CurrentUser.Key)
				{
					j = i;
				}
				++i;
			}
			
			if (j > -1)
			{
				ddl.SelectedIndex = j;
			}
			else
			{ 
			   ddl.SelectedIndex = 0;
			}
		}

      /// <summary>
      /// Fills the box with the server's current date in the current culture's short format.
      /// GetDates later parses it with DateTime.Parse under that same culture.
      /// </summary>
      private void SetCurrentDateToString(ref TextBox tb)
      {
         tb.Text = System.DateTime.Now.ToShortDateString();
      }

      /// <summary>
      /// Returns an empty string when the input is blank, missing or invalid, and btnOk_OnClick
      /// then does nothing.
      /// </summary>
      private string ConstructSearchString()
      {
         string retVal = "";
         switch (m_iSearchField)
         {
            case SearchDoc.SEARCHFIELD_FILENAME: 
            {
               TextBox txtB = (TextBox) SearchPanel.Content.FindControl("txtFileName");
               // Text made up only of spaces and tabs gives no filter.
               if (0 < txtB.Text.Trim(" \t".ToCharArray()).Length)
               {
                  // "*" becomes the SQL LIKE wildcard and a trailing "%" is always added, so the
                  // search is a prefix match. For example, "rep" gives "rep%", "rep*" gives
                  // "rep%", and "*rep" gives "%rep%".
                  retVal = MxSearchString.MakeLIKE("Name", txtB.Text.Replace("*", "%").TrimEnd("%".ToCharArray())+"%");
               }
            }
            break;

            case SearchDoc.SEARCHFIELD_AUTHOR:
            {
               SelectionList ddl = (SelectionList) SearchPanel.Content.FindControl("ddlAuthor");
               // An option with an empty value gives no filter.
               if (0 < ddl.Selection.Value.Length)
               {
                  retVal = MxSearchString.MakeEQ("Creator", ddl.Selection.Value);
               }
            }
            break;

            case SearchDoc.SEARCHFIELD_CREATIONDATE:
            {
               // These defaults hold valid values only when GetDates returns true.
               DateTime dtSDOut = new DateTime();
               DateTime dtEDOut = new DateTime();
               if (GetDates(ref dtSDOut, ref dtEDOut))
               {
                  // Both ends are formatted as yyyy-MM-dd, so any time of day in the typed text is
                  // dropped.
                  retVal = MxSearchString.MakeRANGE("CreationDate", dtSDOut.ToString("yyyy-MM-dd"), dtEDOut.ToString("yyyy-MM-dd"));
               }
            }
            break;

            case SearchDoc.SEARCHFIELD_LASTMODIFIEDDATE:
            {
               DateTime dtSDOut = new DateTime();
               DateTime dtEDOut = new DateTime();
               if (GetDates(ref dtSDOut, ref dtEDOut))
               {
                  retVal = MxSearchString.MakeRANGE("LastModifyDate", dtSDOut.ToString("yyyy-MM-dd"), dtEDOut.ToString("yyyy-MM-dd"));
               }
            }
            break;
         }

         return retVal;
      }

      /// <summary>
      /// Validates the start and end boxes in this order: empty start, empty end, unparsable start,
      /// unparsable end, end before start. At the first failure it writes the matching localized
      /// message to errorLabel and returns false. On true, both ref arguments hold the parsed
      /// dates.
      /// </summary>
      private bool GetDates(ref DateTime startDate, ref DateTime endDate)
      {
         Label     lblErr = (Label) SearchPanel.Content.FindControl("errorLabel");
			TextBox   tbStartDate = (TextBox) SearchPanel.Content.FindControl("txtStartDate");
			TextBox   tbEndDate = (TextBox) SearchPanel.Content.FindControl("txtEndDate");
  
         if (String.IsNullOrEmpty(tbStartDate.Text))
         {
            lblErr.Text = m_StrMgr.GetString((int)StrResourceMgr.StringTable.COMMON, "MSG_CLIBRARY_EMPTY_START_DATE");
            return false;
         }

         if (String.IsNullOrEmpty(tbEndDate.Text))
         {
            lblErr.Text = m_StrMgr.GetString((int)StrResourceMgr.StringTable.COMMON, "MSG_CLIBRARY_EMPTY_END_DATE");
            return false;
         }


         // Both texts are non-empty at this point because of the two checks above.
         if (tbStartDate.Text.Length > 0 && tbEndDate.Text.Length > 0)
         {
            try
            {
               startDate = DateTime.Parse(tbStartDate.Text);
            }
            catch (Exception)
            {
               lblErr.Text = m_StrMgr.GetString((int)StrResourceMgr.StringTable.COMMON, "MSG_CLIBRARY_INVALID_START_DATE_FORMAT");
               return false;
            }
            
            try
            {
               endDate = DateTime.Parse(tbEndDate.Text);
            }
            catch
            {
               lblErr.Text = m_StrMgr.GetString((int)StrResourceMgr.StringTable.COMMON, "MSG_CLIBRARY_INVALID_END_DATE_FORMAT");
               return false;
            }

            // Equal start and end dates pass, which gives a range of a single day.
            if (endDate.Ticks < startDate.Ticks)
            {
               lblErr.Text = m_StrMgr.GetString((int)StrResourceMgr.StringTable.COMMON, "MSG_CLIBRARY_INVALID_START_END_DATE");
               return false;
            }
         }
			   
			return true;
      }


      protected void btnOk_OnClick(object sender, System.EventArgs e)
      {
         string searchFilter = ConstructSearchString();
         if (searchFilter != "")
         {
            bool bRecursive = true;
            try
            {
               // The search is recursive unless "SUB" is selected. If the selection is null or the
               // control is missing, the exception is caught and a whole-library search is used.
               bRecursive = 0 != ((SelectionList) SearchPanel.Content.FindControl("rblScope")).Selection.Value.CompareTo("SUB");
            }
            catch(System.Exception)
            {
               bRecursive = true;
            }
             
            // The folder key is passed only for a current-folder search that has a key; in every
            // other case an empty string is passed.
            string currentKeyValue = (bRecursive || null == CurrentKey) ? "" : CurrentKey.Value; 
            System.Collections.Hashtable searchHash = docAccess.ReadCompanyLibrarySearchHash(searchFilter, currentKeyValue);
            // The result hashtable reaches the next page through session under this exact key
            // name, so both sides must use the same spelling.
            Session["__clibrary_serach_hash"] = searchHash;
					// Without a folder key the results page is opened without one too.
					RedirectToMobilePage(null == CurrentKey ? "../CompanyLibrary/SearchResults.aspx" : UrlManagement.CLibraryListAllUrl(CurrentKey));
         }
      }

		protected void btnCancel_OnClick(object    sender, 
		                                 System.EventArgs  e)
		{
         BackLinkManagement.ClearSubst(this);
			// Clears substituted back links and returns to the folder list for CurrentKey, which
			// may be null.
			RedirectToMobilePage(UrlManagement.CLibraryListUrl(CurrentKey));
		}

		#region Web Form Designer generated code
      /// <summary>
      /// InitializeComponent runs before base.OnInit; it is empty here.
      /// </summary>
      protected override void OnInit(EventArgs e)
      {
         InitializeComponent();
         base.OnInit(e);
      }
		private void InitializeComponent()
		{
		}
		#endregion
   }
}
