using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using System.Collections.Generic;

namespace Valraria.External.Dialogs
{
	/// <summary>
	/// Summary description for quicksearchdlg.
	/// </summary>
	public class QuickSearchDlg : Page, IRequiresSessionState
	{
		protected HtmlInputHidden dlgSearchCode;
		protected Label dlgSearchBy;
		protected TextBox dlgSearchText;
		protected DropDownList dlgOwnerList;
		protected CheckBoxList FindMatching;
		protected RadioButtonList LeadConditions;
		protected Button searchButton;
		protected Button cancelButton;
		protected TableCell cellButtons;
		protected Table Table1;
		private OptionAccess opAccess;
		private bool IsSearchForOwner = false;

        protected global::System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (global::System.Web.Profile.DefaultProfile)(Context.Profile);
            }
        }
        protected global::ASP.global_asax ApplicationInstance
        {
            get
            {
                return (global::ASP.global_asax)(Context.ApplicationInstance);
            }
        }
		protected void Page_Load(object sender, System.EventArgs e)
		{
            string sessionId;
            AddressBookMaster ab;
            try
            {
                sessionId = Valraria.External.UserAccess.CheckLogin(this);
                ab = (Valraria.Data.AddressBookMaster)this.Session["maxAb"];
                Valraria.External.Images.SetPortalFolderName(Session["PortalRootName"].ToString());
            }
            catch
            {
                // Any failure in the login check or the session reads closes the dialog and
                // returns 'sessionexpired' to the opener instead of rendering.
                this.Page.RegisterStartupScript("SessionExpired", SessionVars.ScriptEnclose(@"window.returnValue='sessionexpired'; window.close();"));
                return;
            }

            string sSearchBy = Request.QueryString[ "s" ];
			// The query value is HTML-encoded before it is written to the page.
			dlgSearchBy.Text = HttpUtility.HtmlEncode( sSearchBy ) + ":";
			
			Response.Write( String.Format( "<head><title>Search by {0}</title></head>", HttpUtility.HtmlEncode( sSearchBy ) ) );
			
			//Get Search code
			dlgSearchCode.Value = Request.QueryString[ "c" ]; 
			// The owner code is matched case-insensitively, unlike the FirstName, LastName and
			// CompanyName checks below.
			IsSearchForOwner = dlgSearchCode.Value.ToLower().CompareTo("owner") == 0;
			dlgSearchText.Visible = !IsSearchForOwner;
			dlgOwnerList.Visible = IsSearchForOwner;

			if(IsSearchForOwner && !IsPostBack)
			{
                User currentUser = (User)Session["loggedInUser"];
                this.opAccess = ab.CreateOptionAccess(sessionId);
                OptionList optionList = opAccess.ReadSearchList(new AbEntry().Owner);
				dlgOwnerList.DataSource = optionList;
				dlgOwnerList.DataValueField = "FieldValue";
				dlgOwnerList.DataTextField = "DisplayValue";
				dlgOwnerList.DataBind();
			}
			
			//Cancel button
			cancelButton.Attributes.Add("onclick", "window.close()");

			// On a postback the search is rebuilt from the posted control values.
			if( !IsPostBack )
			{
				//If FirstName or LastName search remove Contact checkbox from choices and set Organisation check box
				if( dlgSearchCode.Value.CompareTo("FirstName") == 0 || 0 == dlgSearchCode.Value.CompareTo("LastName") ) 
				{
					FindMatching.Items.Remove( FindMatching.Items[0] );
				}
				else if( 0 == dlgSearchCode.Value.CompareTo("CompanyName") )
				{
					// This assumes FindMatching has at least three items; company searches start
					// with the third one unchecked.
					FindMatching.Items[2].Selected = false;
				}
			}
			else
			{
				//simulate a clicks
				searchButton_Click( null , null );
			}
		}

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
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
			this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
		}
		#endregion

		private void searchButton_Click(object sender, System.EventArgs e)
		{
			string leadStatusSearch = ConstructEntryTypeSearchString();
			string searchMatcher = ConstructFieldsSearchString();
			string searchString;

			// If both parts are empty, no returnValue is set and the dialog stays open.
			if( leadStatusSearch != "" && searchMatcher != "" )
			{
				searchString = "AND(" + leadStatusSearch + ", " + searchMatcher + ")";	
			}
			else if( searchMatcher != "" )
			{
				searchString = searchMatcher;
			}
			else if( leadStatusSearch != "" )
			{
				searchString = leadStatusSearch;
			}
			else
				return;

			//Replace single quotes with double ones.  Was done to Quote in quotes in lead status name.  If you're doing that you need to fix it in lead status dialog as well
			searchString = searchString.Replace( "'" , "\"" );
			Session.Add( "_ab_searchstring" , searchString );
			// JavaScriptStringEncode keeps quotes in the search text from ending the script string
			// literal.
			this.Page.RegisterStartupScript("QueryAddingScript", SessionVars.ScriptEnclose( "window.returnValue='" + HttpUtility.JavaScriptStringEncode( searchString ) + "'; window.close();" ));
		}

		private string ConstructEntryTypeSearchString()
		{
			int nCount = 0;
			string searchString = "";

			//Construct EntryType search string
			for(int nIndex = 0; nIndex < FindMatching.Items.Count; nIndex++)
			{
				if( FindMatching.Items[nIndex].Selected )
				{
					//Add logc connector if there is more than one status
					if( nCount > 0 )
						searchString += ", ";
					//Add set value
					searchString += "EQ(AbEntryType, '" + FindMatching.Items[ nIndex ].Value + "')";
					nCount++;
				}
			}

			// If no entry type is checked, the lead conditions are ignored and only the fixed
			// LeadStatus pattern is returned.
			if( nCount == 0 )
				return Search.LIKE( "LeadStatus" , 99999 );

			// Wrap the entry types like so, with the lead search string
			// AND( OR(X,Y,Z), OR(A,B,C) ) 
			searchString = nCount > 1 ? "OR(" + searchString + ")" : searchString;
			User user = ( (User)Session["loggedInUser"] );
			string userId = user.UserId.Value;
			string leadSearchString = Search.GetLeadsSearchString( LeadConditions, userId );
			// If one side is empty, the other is returned alone; one type X with lead string L
			// gives AND(EQ(AbEntryType, 'X'), L).
			if( searchString != "" && leadSearchString != "" )
			{
				return "AND(" + searchString + ", " + leadSearchString + ")";
			}
			else
			{
				return searchString + leadSearchString;
			}
		}

		private string ConstructFieldsSearchString()
		{
			//Contruct Search string
			string searchString = "LIKE(";
			string sql_wildcard = "%";

			if( IsSearchForOwner )
			{
				// Owner searches use an exact EQ match with no trailing wildcard.
				searchString = "EQ(";
				sql_wildcard = "";	
			}

			//Must be of format { name = 'value' } or { name like 'value' }
			searchString = searchString + dlgSearchCode.Value + ", '";
			// Phone codes put the wildcard in front instead of behind, so text "555" gives
			// LIKE(PhoneHome, '%555') rather than '555%'.
			if( dlgSearchCode.Value.StartsWith("Phone") )
			{
				sql_wildcard = "";
				searchString += "%";
			}

			if( dlgSearchText.Text.IndexOf("*") > -1 )
				dlgSearchText.Text = dlgSearchText.Text.Replace( "*" , "%" );

			//Characters that delimit the search expression are matched by the wildcard instead
			foreach( char delimiter in new char[] { '\'', '"', '(', ')' } )
				dlgSearchText.Text = dlgSearchText.Text.Replace( delimiter , '%' );

			//if searching for owner there must be a value given 
			if( IsSearchForOwner )
			{
				sql_wildcard = "";
				// An empty or missing owner selection falls back to "Public".
				if( dlgOwnerList.SelectedValue.CompareTo( string.Empty ) == 0 || dlgOwnerList.SelectedIndex == -1)
				{
					dlgSearchText.Text = "Public";	//always search for public if nothing is selected from owner list
				}
				else
				{
					dlgSearchText.Text = dlgOwnerList.SelectedValue;
				}
			}

			// Example: code "LastName" and text "Sm*" give LIKE(LastName, 'Sm%%'), because the
			// star became % and the trailing wildcard is added.
			searchString = searchString + dlgSearchText.Text + sql_wildcard + "')";

			return searchString;
		}	
	}
}
