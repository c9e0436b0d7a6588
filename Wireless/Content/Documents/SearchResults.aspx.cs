using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.MobileControls;

using Valraria.Data;
using RenvaZa;


namespace Valraria.Wireless.Content.Documents
{
	/// <summary>
	/// Mobile page that runs the document search saved in the session and lists each hit as a link
	/// to its detail page.
	/// </summary>
	public class SearchResults : MobilePage
    {
        protected DeviceSpecific DeviceSpecific1;
        protected Panel bPanel;
        protected Form SearchResultForm;

        private Encodable CurrentKey;
        private StrResourceMgr m_StrMgr;

        protected void Page_Load(object sender, EventArgs e)
        {
            //page must have session to continue  
            SessionManagement.CheckAccess(this);

            //Back Link Management
            Image mainLink = (Image)SearchResultForm.Footer.FindControl("mainLink");
            Image backLink = (Image)SearchResultForm.Footer.FindControl("backLink");
            BackLinkManagement.Set(this, SearchResultForm.Footer, backLink, mainLink, "blDocSearchPage");

            //get the string manager
            m_StrMgr = (StrResourceMgr) Session["StringResourceMgr"];
    
	        //check to see that they can actually read the documents
	        if (SessionManagement.CurrentUser(this).Rights.DocumentRead.Value == false )
            {
                //if they didn't have rights just kick them out
                UrlManagement.NoRights(this, m_StrMgr.GetString(-1, "GEN_DOC_VIEW"));

                // Stop here so users without read rights never reach the search.
                return;
            }

            // The key parameter is optional, so CurrentKey stays null when it is absent.
            if (Request.QueryString["key"] != null)
                CurrentKey = new Encodable(this, "key");

            //this will do the searching
            if (Session["__doc_srchstr"] != null)
                DisplaySearchResults((string) Session["__doc_srchstr"]);	
			// Nothing is listed when no search string is stored in the session.
			return;
		}

        private void DisplaySearchResults(string SearchString)
        {   
            //VARIABLES
            //the maximum number of characters for each entry
            int maxcharsperentry = 30;

            //you should not need to change this..
            int maximumEntryLength = maxcharsperentry; 

            AddressBookMaster abMaster = SessionManagement.ABMaster(this);
            DocumentAccess da = abMaster.CreateDocumentAccess(SessionManagement.LoginString(this));
            // The search string from the session is passed on unchanged.
            DocumentList results = da.ReadList(SearchString);         

            Label label = (Label) ActiveForm.Header.FindControl("SearchResultLabel");	
            string total = "";

            // Picks the wording by count: none, exactly one, or a formatted message with the
            // number of records.
            if (results.Count == 0)
                total = m_StrMgr.GetString(-1, "MSG_STR_DOC_FOUND_NOTHING");
            else if (results.Count == 1)
                total = m_StrMgr.GetString(-1, "MSG_STR_DOC_FOUND_ONE");
            else
                total = string.Format(m_StrMgr.GetString(-1, "MSG_STR_DOC_FOUND_RECS"), results.Count);

            if (results.Count > 50 && Device.JavaScript == false)
                label.Text = total + string.Format(m_StrMgr.GetString(-1, "MSG_STR_DOC_CANT_DISPLAY") + m_StrMgr.GetString(-1, "MSG_STR_DOC_CANT_DISPLAY_HINT"), 50);
            label.Text = total;

            //if there are items in the document list
            if (results.Count > 0)
            {
                int entriesSoFar = 0;

                //reverse the order of the entries
                results = SortEntries(results);

                //now create links to the entries 
                foreach(Document doc in results)
                {
		            string description = Common.WriteDate(this, doc.DateTime.Value) + " - " + doc.Description.Value;			
			
                    //clean the string to remove linefeeds
		            description = description.Replace("\r", " ").Replace("\n", "");

                    //Don't format the string if it is short enough
                    if (description.Length > maximumEntryLength)
                        description = Common.CutOff(description, maximumEntryLength);

                    //create a link *each* Document that appears
                    Link link = new Link();
                    link.Text = description;
                    link.Wrapping = Wrapping.Wrap;
                    link.Alignment = Alignment.Left;
                    // The incoming "key=" pair is renamed to "parentkey=" so it does not clash
                    // with the document's own key parameter. The parent key is only appended when
                    // the request carries a key parameter.
                    link.NavigateUrl = "Details.aspx?key=" + Server.UrlEncode(doc.Key) + (CurrentKey != null ? "&" + CurrentKey.KeyValue.Replace("key=", "parentkey=") : "");

                    //create a panel to hold the link
                    Panel panel = new Panel();
                    panel.Controls.Add(link);

                    //increment the entriesperpage so far
                    entriesSoFar++;		

                    //add it *inside* of the panel.
                    bPanel.Controls.Add(panel);
                }
            } 
        }

        /// <summary>
        /// Returns a new list in reverse order, so A, B, C becomes C, B, A. The original list is
        /// left as it is, and an empty list gives an empty list.
        /// </summary>
        private DocumentList SortEntries(DocumentList orig)
        {
            DocumentList sorted = new DocumentList();
            for(int i=orig.Count-1; i >= 0; --i)
            {
                sorted.Add(orig.Item(i));
            }
            return sorted;
        }

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// The designer setup runs before the base initialisation.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent(){}
		#endregion
	}
}
