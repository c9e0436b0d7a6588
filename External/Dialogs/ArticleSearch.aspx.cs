/*
 * Runs a search dialog page that builds a search expression from the user's input, stores it in
 * session state and closes the window. OnInit loads the string resource manager from session
 * before Page_Load uses it to localise labels. Page_Load then checks the session, chooses the
 * phrase or detailed panel from srchMode, and fills the option list only on the first request. On
 * OK, btnOK_Click builds the expression for the current mode. A non-empty result is written to
 * session under "_KBaseSearchResult" and reported to the opener through window.returnValue.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using RenvaZa;
using Valraria.External.StaticClasses;

namespace Valraria.External.Dialogs
{
	/// <summary>
	/// Marks itself as needing read/write session state, because it reads the resource manager and
	/// address book from session and writes the search result back.
	/// </summary>
	public class ArticleSearch : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.WebControls.TableRow DetTitleRow;
		protected System.Web.UI.WebControls.TextBox txtArticleNumber;
		protected System.Web.UI.WebControls.DropDownList cmbFileType;
		protected System.Web.UI.WebControls.DropDownList cmbCreator;
		protected System.Web.UI.WebControls.TextBox txtLastModified;
		protected System.Web.UI.WebControls.Table tableDetails;
		protected System.Web.UI.WebControls.TableRow DescTitleRow;
		protected System.Web.UI.WebControls.TextBox txtTitle;
		protected System.Web.UI.WebControls.TextBox txtKeywords;
		protected System.Web.UI.WebControls.DropDownList cmbProduct;
		protected System.Web.UI.WebControls.DropDownList cmbCategory;
		protected System.Web.UI.WebControls.Table tableDescription;
		protected System.Web.UI.WebControls.Table Table2;
		protected System.Web.UI.WebControls.Panel panelDetailedSearch;
		protected System.Web.UI.WebControls.TextBox txtPhrase;
		protected System.Web.UI.WebControls.RadioButtonList rblSearchOptions;
		protected System.Web.UI.WebControls.CheckBox chkSearchBody;
		protected System.Web.UI.WebControls.Button btnOK;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.WebControls.Table tablePhrase;
		protected System.Web.UI.WebControls.Table tblPhraseMain;
		protected System.Web.UI.WebControls.Panel panelPhraseSearch;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Table Table1;
		/// <summary>
		/// Chooses which panel is shown and which builder btnOK_Click calls; it is set in
		/// Page_Load, which runs before the click handler on a postback.
		/// </summary>
		private string srchMode;
		private StrResourceMgr m_StrMgr;
		protected string interfaceStringPhrase = "";
		protected string interfaceStringSearchOption = "";
		protected string interfaceStringSearchOptionEnable = "";
		protected string interfaceStringSearchArtBody = "";
	
		/// <summary>
		/// Depends on m_StrMgr, which InitializeComponent assigns during OnInit, so this must not
		/// be called before OnInit.
		/// </summary>
		private void SetInterfaceStrings()
		{
			pageTitle.InnerText = m_StrMgr.GetString(-1,"GEN_KB_PAGE_TITLE");		 
			interfaceStringPhrase = m_StrMgr.GetString(-1,"FLD_KB_PHRASE");
			interfaceStringSearchOption = m_StrMgr.GetString(-1,"GEN_KB_SEARCH_OPTIONS");
			interfaceStringSearchOptionEnable = m_StrMgr.GetString(-1,"MSG_KB_SERACH_OPTION_ENABLE");
			chkSearchBody.Text = m_StrMgr.GetString(-1,"FLD_KB_SEARCH_ART_BODY");
			btnOK.Text = m_StrMgr.GetString(-1,"GEN_DIALOG_OK");
			btnCancel.Text = m_StrMgr.GetString(-1,"GEN_DIALOG_CANCEL");
		}
		/// <summary>
		/// Values "1" to "3" are the codes ConstructSearchStringPhrase parses; index 0 makes "1"
		/// the default.
		/// </summary>
		private void SetListItems()
		{
			rblSearchOptions.Items.AddRange(new ListItem[]{   new ListItem(m_StrMgr.GetString(-1,"GEN_KB_ART_SEARCH_MAX_MATCH"),"1"), new ListItem(m_StrMgr.GetString(-1,"GEN_KB_ART_SEARCH_EXACT_MATCH"),"2"),new ListItem(m_StrMgr.GetString(-1,"GEN_KB_ART_SEARCH_MIN_MATCH"),"3")}); 
			rblSearchOptions.SelectedIndex =0; 

		}
		protected void Page_Load(object sender, System.EventArgs e)
		{
			SetInterfaceStrings();
			// On postback the list items come back from view state, so adding them again would
			// duplicate the three options.
			if(!(IsPostBack))
				SetListItems();

			// A new session means the values this dialog reads from session are absent, so it
			// returns 'sessionexpired' to the opener and closes instead of continuing.
			if(Session.IsNewSession)
			{
				this.Page.RegisterStartupScript("SessionExpired","<script language=javascript>window.returnValue='sessionexpired'; window.close();</script>");
				return;
			}
			btnCancel.Attributes.Add("onclick","window.close()");	
			// Uses the portal root name kept in session.
			Images.SetPortalFolderName(Session["PortalRootName"].ToString()); 
			srchMode="phrase";
			if(srchMode.CompareTo("allFields")== 0)
			{
				panelDetailedSearch.Visible=true;
				panelPhraseSearch.Visible=false; 
				// Only the detailed panel needs the creator, product and category lists, so they
				// are loaded only on this branch.
				PopulateCombos(); 
			}
			else
			{
				panelDetailedSearch.Visible=false;
				panelPhraseSearch.Visible=true; 
			}			 
			JavaScript.SetDefaultButton(this,btnOK.ID); 
		}
		
		/// <summary>
		/// Reads users and option lists through the AddressBookMaster cached in session, each
		/// access object being created for the logged-on user.
		/// </summary>
		private void PopulateCombos() 
		{
			AddressBookMaster cAB; 
			Valraria.Data.UserAccess cAuthUser; 
			GroupAccess cAuthGroup; 
			UserList cUserList; 
			CSCase cMxField = new CSCase();
			string sLogonUser = UserAccess.CheckLogin(this); 
		  
			cAB =((AddressBookMaster)Session["maxAB"]); 
			cAuthUser = cAB.CreateUserAccess(sLogonUser);
			cAuthGroup = cAB.CreateGroupAccess(sLogonUser);
			cUserList = cAuthUser.ReadList();
			IEnumerator enUser = cUserList.GetEnumerator();
		
			cmbCreator.Items.Clear();
		
			// Adds a blank entry so no creator is chosen by default.
			cmbCreator.Items.Add("");
			cmbCreator.DataSource = cUserList;
			cmbCreator.DataValueField = "Key";
			cmbCreator.DataTextField = "DisplayName";	    	    
			cmbCreator.DataBind();
			cmbCreator.SelectedIndex = 0;
			
			OptionAccess cOptionAccess;
			OptionList cOptionList;
			cOptionAccess = cAB.CreateOptionAccess(sLogonUser);
		    
			// Product and category lists come from the same option reader, keyed by the matching
			// CSCase field.
			cOptionList = cOptionAccess.ReadList(cMxField.Product);
			IEnumerator enOption = cOptionList.GetEnumerator();
			cmbProduct.DataSource = cOptionList; 
			cmbProduct.Items.Add(""); 
			cmbProduct.DataValueField = "FieldValue";
			cmbProduct.DataTextField = "DisplayValue";	    	    
			cmbProduct.DataBind();	   
		    
			cOptionList = cOptionAccess.ReadList(cMxField.Category);
			cmbCategory.DataSource = cOptionList;
			cmbCategory.Items.Add("");
			cmbCategory.DataValueField = "FieldValue";
			cmbCategory.DataTextField = "DisplayValue";	    	    
			cmbCategory.DataBind();
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit so the resource manager and click handler
		/// are in place before Load and postback events fire.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
		}

		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			string sSearchString;
			if(srchMode.CompareTo("allFields")== 0)
			{
				sSearchString = ConstructSearchStringAllFields(); 
			}
			else
			{
				sSearchString = ConstructSearchStringPhrase(); 
			}
			// An empty expression, for example a blank phrase, stores nothing and leaves the
			// dialog open.
			if(sSearchString!="") 
			{  
				Session.Add("_KBaseSearchResult",sSearchString);
				this.Page.RegisterStartupScript("","<script language=javascript>window.returnValue='1'; window.close();</script>");
			} 
			
		}
		/// <summary>
		/// Joins the phrase part and the detailed part with AND when both are non-empty, uses
		/// whichever one is non-empty otherwise, and returns "" when both are empty.
		/// </summary>
		private String ConstructSearchStringAllFields()
		{
			string sPhraseSearchString = "";
			string sDetailedSearchString = "";
			string sAppendString = "";
			if(sPhraseSearchString != "" && sDetailedSearchString !="")
				sAppendString = Valraria.External.Search.AND(sPhraseSearchString,sDetailedSearchString); 
			else if(sDetailedSearchString != "")
				sAppendString = sDetailedSearchString; 
			else if(sPhraseSearchString != "")
				sAppendString = sPhraseSearchString; 
			else
				return "";
			return sAppendString; 
		}
		private String ConstructSearchStringPhrase()
		{
			string sAppendString = "";
			if(txtPhrase.Text.Trim().Length ==0)
			{
				return sAppendString; 
			}
			// Option 1 joins the terms with "AND", option 3 joins them with "OR", and option 2
			// searches the whole phrase as one term.
			int i = int.Parse(rblSearchOptions.SelectedValue); 
			if(i==1 || i==3)
			{
				string str = "OR";			
				if(i==1)
				{
					str="AND";	
				}
				string sSearchBody="";
				// Splits on spaces and commas and drops empty pieces, so "disk, error" gives
				// ["disk","error"].
				string[] temp = txtPhrase.Text.ToString().Split(new Char[] {' ', ','}, StringSplitOptions.RemoveEmptyEntries);
				for(int j=0;j<temp.Length ;j++)
				{
					if(temp[j].Length>0)
					{
						// Each term matches either KEYWORDS, or NAME with a leading "%", and the
						// per-term clauses are separated by commas.
						sSearchBody = sSearchBody +Valraria.External.Search.OR(Valraria.External.Search.EQ("KEYWORDS",temp[j]),Valraria.External.Search.EQ("NAME","%"+temp[j]));
						if(j<temp.Length-1)	 
							sSearchBody = sSearchBody + ",";
					}		
				}
				// With option 1, "disk, error" becomes "AND(" + clause(disk) + "," + clause(error)
				// + ")". A single term is returned without a wrapper.
				if(temp.Length >1)
					sAppendString = str + "(" + sSearchBody + ")";
				else 
					sAppendString = sSearchBody; 			
			}
			else
			{
				// Uses the untrimmed text as one term, so embedded spaces and commas stay part of
				// the value.
				sAppendString =Valraria.External.Search.OR(Valraria.External.Search.EQ("KEYWORDS",txtPhrase.Text),Valraria.External.Search.EQ("NAME","%"+txtPhrase.Text)); 
			}
			return sAppendString; 
		}
	}
}
