/*
 * Runs a modal search dialog for the company library. Page_Load rejects a new or logged-out
 * session, reads the search field code ("fld") and enclosing folder key ("elf") from the query
 * string, and on first load SetupDialog shows the one input panel for that field. OnInit calls
 * SetInterfaceStrings before Page_Load, and that call loads the m_StrResMgr that all later string
 * lookups use. On OK, ConstructSearchString turns the inputs into a search expression, btnOK_Click
 * runs the search and stores the resulting Hashtable in session under "companyLibrarySearchHash",
 * then closes the window with returnValue '1'.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Xml.Xsl;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Profile;

using RenvaZa;
using Valraria.Employee.StaticClasses;

namespace Valraria.Employee.Dialogs.CompanyLibrary
{
	/// <summary>
	/// Summary description for Search_Company_Library.
	/// </summary>
	public partial class SearchCompanyLibrary : System.Web.UI.Page, IRequiresSessionState
	{
		// Search parameter variable(to be passed to the backend)
		private const int SEARCHFIELD_FILENAME = 0;
		/// <summary>
		/// The four values 0 to 3 are the search modes; m_iSearchField holds one of them and both
		/// SetupDialog and ConstructSearchString switch on it.
		/// </summary>
		private const int SEARCHFIELD_AUTHOR = 1;
		private const int SEARCHFIELD_CREATIONDATE = 2;
		private const int SEARCHFIELD_LASTMODIFIEDDATE = 3;

		/// <summary>
		/// A page type that strongly types the Profile property
		/// </summary>
		protected DefaultProfile Profile { get { return (DefaultProfile)Context.Profile; } }

		protected ASP.global_asax ApplicationInstance
		{ get { return ((ASP.global_asax) Context.ApplicationInstance); } }


		/// <summary> 
		/// Sets the filter text for the text boxes, tool tips and labels on the page.
		/// </summary>
		private void SetInterfaceStrings()
		{
			// Loaded here because OnInit runs this method before Page_Load; Page_Load and
			// SetupDialog reuse m_StrResMgr without reading the session again.
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

			interfaceStringPageTitle					= m_StrResMgr.GetString(-1, "GEN_CO_LIB_PAGE_TITLE");
			interfaceStringSearchScope					= m_StrResMgr.GetString(-1, "GEN_CO_LIB_SEARCH_SCOPE");
			
			btnOK.Text									= m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			btnCancel.Text								= m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
			// Called after the strings are set, so any binding expressions that read the
			// interfaceString fields see the localized values.
			this.DataBind();
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
            // A new session or a missing login ends the request early, skipping all setup below;
            // the script sets returnValue to 'sessionexpired' so the opener can tell this case
            // apart from a finished search.
            if (Session.IsNewSession || Session["loginString"] == null)
            {
                this.Page.RegisterStartupScript("SessionExpired", "<script language=javascript>window.returnValue='sessionexpired'; window.close();</script>");
                return;
            }

            // Cancel closes the window on the client without a postback, so no search runs and
            // returnValue is not set to '1'.
            btnCancel.Attributes.Add("onclick", "window.close()");
			Images.SetPortalFolderName(Session["PortalRootName"].ToString());
			Valraria.Employee.StaticClasses.JavaScript.SetDefaultButton(this, btnOK.ID);
			
			// parameters passing to/from the dialog box
			// QueryString["fld"] = search field
			// QueryString["elf"] = enclosing folder key

			m_iSearchField = SEARCHFIELD_FILENAME;
			string sSearchPageTitle = m_StrResMgr.GetString(-1, "GEN_CO_LIB_SEARCH_DOC");

			try
			{
				// "au" selects author, "cd" creation date, "md" last-modified date, and any other
				// value selects file name. A missing "fld" makes the indexer return null and
				// ToString throw, and the catch then falls back to a file-name search with the
				// generic title.
				if (Request.QueryString["fld"].ToString().CompareTo("au") == 0)
				{
					m_iSearchField = SEARCHFIELD_AUTHOR;
					sSearchPageTitle = m_StrResMgr.GetString(-1, "GEN_CO_LIB_SEARCH_BY_AUTHOR");
				}
				else if (Request.QueryString["fld"].ToString().CompareTo("cd") == 0)
				{
					m_iSearchField = SEARCHFIELD_CREATIONDATE;
					sSearchPageTitle = m_StrResMgr.GetString(-1, "GEN_CO_LIB_SEARCH_BY_CREATION_DATE");
				}
				else if (Request.QueryString["fld"].ToString().CompareTo("md") == 0)
				{
					m_iSearchField = SEARCHFIELD_LASTMODIFIEDDATE;
					sSearchPageTitle = m_StrResMgr.GetString(-1, "GEN_CO_LIB_SEARCH_BY_LAST_MODIFY");
				}
				else
				{
					m_iSearchField = SEARCHFIELD_FILENAME;
					sSearchPageTitle = m_StrResMgr.GetString(-1, "GEN_CO_LIB_SEARCH_BY_FILE_NAME");
				}
			}
			catch (Exception)
			{
				m_iSearchField = SEARCHFIELD_FILENAME;
				sSearchPageTitle = m_StrResMgr.GetString(-1, "GEN_CO_LIB_SEARCH_DOC");
			}

			// Registered on every request, postbacks included, because the page is rendered again
			// each time.
			RegisterStartupScript("set_title", "<script>document.title = '" + sSearchPageTitle + "';</script>");

			m_sFolderKey = "";
			// A missing "elf" throws on ToString and leaves the key empty, which SetupDialog
			// treats as having no enclosing folder.
			try	{	m_sFolderKey = Request.QueryString["elf"].ToString();	}
			catch (Exception)	{	m_sFolderKey = "";	}

			
			// First load only: on postback the controls keep their items and typed values from
			// view state, and rebuilding them here would reset the user's choices before
			// btnOK_Click reads them.
			if (!IsPostBack)
			{
                SetupDialog();
			}
		}

		/// <summary> 
		/// Sets up the dialog by selecting a radio button and setting options
		/// </summary>
		/// 
		private void SetupDialog()
		{
			// Set up the radio button
			rbScope.Items.Clear();
			// btnOK_Click compares the selected value against "SUB"; "ALL" is selected by default.
			rbScope.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "MNU_CO_LIB_SEARCH_ENTIRE_LIB"),"ALL"));
			rbScope.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "MNU_CO_LIB_SEARCH_FOLDERS"),"SUB"));
			rbScope.SelectedIndex = 0;
				    
			// With no folder key, the second radio item ("SUB", client id suffix _1) is disabled
			// in the browser, so only the whole-library scope can be picked.
			if (m_sFolderKey.Length == 0)
				this.Controls.Add(new LiteralControl("<script>document.getElementById('" + rbScope.ClientID + "_1').disabled=true;</script>"));				
				    
			// Sets the text and controls visible for ONLY that case as defined above
			switch (m_iSearchField)
			{                
				default:                    
					break;

				case SEARCHFIELD_FILENAME:
					panelSimpleText.Visible = true;
					panelSimpleDropDown.Visible = false;
					panelDateRange.Visible = false;
					cellMainHeader.Text		= m_StrResMgr.GetString(-1, "GEN_CO_LIB_DOC_SEARCH");
					lblSimpleText.Text		= m_StrResMgr.GetString(-1, "GEN_CO_LIB_FILE_NAME");
					break;

				case SEARCHFIELD_AUTHOR:
					panelSimpleText.Visible = false;
					panelSimpleDropDown.Visible = true;
					panelDateRange.Visible = false;
					cellMainHeader.Text		= m_StrResMgr.GetString(-1, "GEN_CO_LIB_DOC_SEARCH");
					lblSimpleDropDown.Text	= m_StrResMgr.GetString(-1, "GEN_CO_LIB_AUTHOR");
					// The selected value of this list becomes the Creator value in
					// ConstructSearchString.
					SetupUserDropDown(ref cbSimpleDropDown);
					break;

				// Both date modes share this layout; only the column name chosen in
				// ConstructSearchString differs.
				case SEARCHFIELD_CREATIONDATE:
					panelSimpleText.Visible = false;
					panelSimpleDropDown.Visible = false;
					panelDateRange.Visible = true;
					cellMainHeader.Text		= m_StrResMgr.GetString(-1, "GEN_CO_LIB_DATE_RANGE");
					lblDate1.Text			= m_StrResMgr.GetString(-1, "FLD_CO_LIB_START_DATE");
					lblDate2.Text			= m_StrResMgr.GetString(-1, "FLD_CO_LIB_END_DATE");
					// Both boxes default to today, so an unchanged form sends equal start and end
					// dates, which pass the end >= start check.
					SetCurrentDateToString(ref txtDate1);
					SetCurrentDateToString(ref txtDate2);
					break;

				case SEARCHFIELD_LASTMODIFIEDDATE:
					panelSimpleText.Visible = false;
					panelSimpleDropDown.Visible = false;
					panelDateRange.Visible = true;
					cellMainHeader.Text		= m_StrResMgr.GetString(-1, "GEN_CO_LIB_DATE_RANGE");
					lblDate1.Text			= m_StrResMgr.GetString(-1, "FLD_CO_LIB_START_DATE");
					lblDate2.Text			= m_StrResMgr.GetString(-1, "FLD_CO_LIB_END_DATE");
					SetCurrentDateToString(ref txtDate1);
					SetCurrentDateToString(ref txtDate2);
					break;
			}
		}


		/// <summary> 
		/// Sets any textbox to the current shorttime string format of the system's current time
		/// </summary>
		/// <param name = "tb"> A TextBox</param>
		private void SetCurrentDateToString(ref TextBox tb)
		{
			// Uses the server clock and current culture's short date format, which DateTime.Parse
			// in ConstructSearchString reads back under the same culture.
			tb.Text = DateTime.Now.ToShortDateString();
		}

		#region Web Form Designer generated code
		/// <summary>
		/// SetInterfaceStrings must come first because it loads m_StrResMgr; InitializeComponent
		/// then wires the Load and Click handlers.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			SetInterfaceStrings();
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
		}
		#endregion

		

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// An empty string means missing or invalid input; the dialog then stays open and
			// nothing is written to session.
			string sSearchString = ConstructSearchString();
			
			if (sSearchString != "")
			{
				bool isRecursive;

				try
				{
					// "SUB" gives false, so the search is limited to m_sFolderKey; "ALL" gives
					// true, and an empty folder key is passed instead.
					isRecursive = !(0 == rbScope.SelectedValue.CompareTo("SUB"));
				}
				catch (Exception)
				{
					isRecursive = true; // must be "ALL" or a blank on the radio buttons
				}

				string enclosingFolderKey = (isRecursive?"":m_sFolderKey);

				// The Hashtable is kept in session so it is still available after this dialog
				// window closes.
				string loginString = Valraria.Data.UserAccess.CheckLogin(this);
				Valraria.Data.AddressBookMaster abMaster = (Valraria.Data.AddressBookMaster) Session["maxAB"];
				Valraria.Data.DocumentAccess documentAccess = abMaster.CreateDocumentAccess(loginString);
				System.Collections.Hashtable searchedFilesHash = documentAccess.ReadCompanyLibrarySearchHash(sSearchString, enclosingFolderKey);
				Session["companyLibrarySearchHash"] = searchedFilesHash;

				// close the dialog (pass success to calling window using window.returnValue)
				Page.RegisterStartupScript("", "<script language=javascript>window.returnValue='1'; window.close();</script>");
			}

		}


		private string ConstructSearchString()
		{
			string searchString = "";

			switch (m_iSearchField)
			{
				case SEARCHFIELD_FILENAME:
					if (0 < txtSimpleText.Text.Trim("* \t".ToCharArray()).Length)
					{
						// Each * becomes %, trailing % are dropped and a single % appended: "rep*"
						// gives "rep%", "*a*b" gives "%a%b%". The check above rejects input made
						// only of *, spaces or tabs.
						searchString = Valraria.Data.MxSearchString.MakeLIKE("Name", txtSimpleText.Text.Replace("*", "%").TrimEnd("%".ToCharArray()) + "%");
					}
					break;

				case SEARCHFIELD_AUTHOR:
					if (0 < cbSimpleDropDown.SelectedValue.Length)
					{
						// An empty selected value adds no condition and leaves the search string
						// empty.
						searchString = Valraria.Data.MxSearchString.MakeEQ("Creator", cbSimpleDropDown.SelectedValue);
					}
					break;

				case SEARCHFIELD_CREATIONDATE:
					if ((0 < txtDate1.Text.Length) && (0 < txtDate2.Text.Length))
					{
						try
						{
							DateTime dt1 = DateTime.Parse(txtDate1.Text);
							DateTime dt2 = DateTime.Parse(txtDate2.Text);

							// An end date before the start date, or a date that fails to parse
							// (caught below), gives an empty string so the dialog stays open;
							// equal dates pass. Dates are sent in yyyy-MM-dd form whatever format
							// they were typed in.
							if (dt2.Ticks >= dt1.Ticks)
							{
								searchString = Valraria.Data.MxSearchString.MakeRANGE("CreationDate", dt1.ToString("yyyy-MM-dd"), dt2.ToString("yyyy-MM-dd"));
							}
							else
							{
								searchString = "";
							}
						}
						catch (Exception)
						{
							searchString = "";
						}
					}
					break;

				case SEARCHFIELD_LASTMODIFIEDDATE:
					if ((0 < txtDate1.Text.Length) && (0 < txtDate2.Text.Length))
					{
						try
						{
							DateTime dt1 = DateTime.Parse(txtDate1.Text);
							DateTime dt2 = DateTime.Parse(txtDate2.Text);

							// Same checks as the creation-date case, applied to the LastModifyDate
							// column.
							if (dt2.Ticks >= dt1.Ticks)
							{
								searchString = Valraria.Data.MxSearchString.MakeRANGE("LastModifyDate", dt1.ToString("yyyy-MM-dd"), dt2.ToString("yyyy-MM-dd"));
							}
							else
							{
								searchString = "";
							}
						}
						catch (Exception)
						{
							searchString = "";
						}
					}
					break;
			}

			return searchString;
		}


		/// <summary>
		/// Set by SetInterfaceStrings during OnInit, before DataBind runs.
		/// </summary>
		protected string interfaceStringPageTitle = "";
		protected string interfaceStringSearchScope = "";

		protected System.Web.UI.WebControls.TableCell cellMainHeader;
		protected System.Web.UI.WebControls.Label lblSimpleText;
		protected System.Web.UI.WebControls.TextBox txtSimpleText;
		protected System.Web.UI.WebControls.Table Table3;
		protected System.Web.UI.WebControls.Panel panelSimpleText;
		protected System.Web.UI.WebControls.Label lblSimpleDropDown;
		protected System.Web.UI.WebControls.DropDownList cbSimpleDropDown;
		protected System.Web.UI.WebControls.Table Table4;
		protected System.Web.UI.WebControls.Panel panelSimpleDropDown;
		protected System.Web.UI.WebControls.Label lblDate1;
		protected System.Web.UI.WebControls.TextBox txtDate1;
		protected System.Web.UI.WebControls.Label lblDate2;
		protected System.Web.UI.WebControls.TextBox txtDate2;
		protected System.Web.UI.WebControls.Table Table2;
		protected System.Web.UI.WebControls.Panel panelDateRange;
		protected System.Web.UI.WebControls.RadioButtonList rbScope;
		protected System.Web.UI.WebControls.Button btnOK;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.WebControls.Panel panelDocumentSearch;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		/// <summary>
		/// Set in SetInterfaceStrings during OnInit and used by every later string lookup on the
		/// page.
		/// </summary>
		private RenvaZa.StrResourceMgr m_StrResMgr;

		/// <summary>
		/// Empty when no "elf" parameter is given; the subfolder option is then disabled and an
		/// empty key is passed to the search.
		/// </summary>
		private string m_sFolderKey = "";
		/// <summary>
		/// Recomputed from the query string on every request, postbacks included, so btnOK_Click
		/// sees the same mode the dialog was built for.
		/// </summary>
		private int m_iSearchField;
	}
}
