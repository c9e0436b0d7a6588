/*
 * Runs a modal document-search dialog that turns the user's choices into a search string and hands
 * it back to the window that opened it. OnInit loads localized labels from the session's string
 * resource manager. Page_Load then checks the session, reads the "ctx" query value to choose
 * between address-book entries and opportunities, and fills the lists on the first request or
 * checks the date range on postbacks. btnOK_Click skips its work if that check failed. Otherwise
 * it merges the new string with the one already in the session, stores the result under the key
 * for the current data type, and closes the window with a return value of '1'.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using System.Text;
using Valraria.Employee;
using RenvaZa;

namespace Valraria.Employee.Dialogs.AdvSearch
{
	public partial class SearchDocuments : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox txtText;
		protected System.Web.UI.WebControls.TextBox txtDocName;
		protected System.Web.UI.WebControls.DropDownList cmbDocCategory;
		protected System.Web.UI.WebControls.DropDownList cmbCreator;
		protected System.Web.UI.WebControls.DropDownList cmbOwner;
		protected System.Web.UI.WebControls.TableRow DateRangeRow;
		protected System.Web.UI.WebControls.TextBox txtFromDate;
		protected System.Web.UI.WebControls.PlaceHolder CalendarPopup1;
		protected System.Web.UI.WebControls.TextBox txtUntilDate;
		protected System.Web.UI.WebControls.PlaceHolder CalendarPopup2;
		protected System.Web.UI.WebControls.CheckBox chkSearchAllDates;
		protected System.Web.UI.WebControls.TableRow SizeRow;
		protected System.Web.UI.WebControls.TextBox txtMinSize;
		protected System.Web.UI.WebControls.CheckBoxList cklistTypes;
		protected System.Web.UI.WebControls.RadioButtonList ModifyCurrentListOptions;
		protected System.Web.UI.WebControls.Table Table5;
		protected System.Web.UI.WebControls.RadioButtonList rbLeadsOptions;
		protected System.Web.UI.WebControls.Table LeadsOptionsTable;
		protected System.Web.UI.WebControls.Button btnOK;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Table Table1;
        protected Panel panelDocumentSearch;

		// Interface strings
		protected string interfaceStringPageTitle = "";
		/// <summary>
		/// Empty until SetInterfaceStrings fills them during OnInit; DataBind then pushes them into
		/// the page's binding expressions.
		/// </summary>
		protected string interfaceStringSearchOptions = "";
		protected string interfaceStringTextInDoc = "";
		protected string interfaceStringName = "";
		protected string interfaceStringCategory = "";
		protected string interfaceStringCreator = "";
		protected string interfaceStringOwner = "";
		protected string interfaceStringDateRange = "";
		protected string interfaceStringFrom = "";
		protected string interfaceStringUntil = "";
		protected string interfaceStringAllDates = "";
		protected string interfaceStringSize = "";
		protected string interfaceStringSizeLargerThan = "";
		protected string interfaceStringSizeUnit = "";
		protected string interfaceStringFindMatching = "";
		protected string interfaceStringModifiyCurrList = "";
		protected string interfaceStringLeadOptions = "";

		/// <summary>
		/// Taken from the session in SetInterfaceStrings; Page_Load, SetModifyCurrentListOptions
		/// and PopulateCombos all rely on it being set by then.
		/// </summary>
		private RenvaZa.StrResourceMgr m_StrResMgr;
		/// <summary>
		/// Set by Page_Load when the typed date range does not parse or runs backwards; btnOK_Click
		/// checks it, and Page_Load runs before click handlers.
		/// </summary>
		private bool m_bErrorState = false;
		private const int DATATYPE_ABENTRY = 0;
		private const int DATATYPE_OPPORTUNITY = 1;
		/// <summary>
		/// Chooses the type list, the session key and the category display type; reset to
		/// address-book entries on every request before the query string is read.
		/// </summary>
		private int m_iDataType = DATATYPE_ABENTRY;
		
		private void SetInterfaceStrings()
		{
			m_StrResMgr = (RenvaZa.StrResourceMgr)Session["StringResourceManager"];
			// The -1 argument is passed unchanged to every lookup on this page.
			interfaceStringPageTitle = m_StrResMgr.GetString(-1, "MNU_SEARCH_DOC_PAGE_TITLE");
			interfaceStringSearchOptions = m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_SEARCH_OPTIONS");
			interfaceStringTextInDoc = m_StrResMgr.GetString(-1, "FLD_SEARCH_DOC_TEXT_IN_DOC");
			interfaceStringName = m_StrResMgr.GetString(-1, "FLD_SEARCH_DOC_NAME");
			interfaceStringCategory = m_StrResMgr.GetString(-1, "FLD_SEARCH_DOC_CATEGORY");
			interfaceStringCreator = m_StrResMgr.GetString(-1, "FLD_SEARCH_DOC_CREATOR");
			interfaceStringOwner = m_StrResMgr.GetString(-1, "FLD_SEARCH_DOC_OWNER");
			interfaceStringDateRange = m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_DATE_RANGE");
			interfaceStringFrom = m_StrResMgr.GetString(-1, "FLD_SEARCH_DOC_FROM");
			interfaceStringUntil = m_StrResMgr.GetString(-1, "FLD_SEARCH_DOC_UNTIL");
			interfaceStringAllDates = m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_ALL_DATES");
			interfaceStringSize = m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_SIZE");
			interfaceStringSizeLargerThan = m_StrResMgr.GetString(-1, "FLD_SEARCH_DOC_SIZE_LARGER_THAN");
			interfaceStringSizeUnit = m_StrResMgr.GetString(-1, "FLD_SEARCH_DOC_SIZE_UNIT");
			interfaceStringFindMatching = m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_FIND_MATCHING");
			interfaceStringModifiyCurrList = m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_MODIFIY_CURR_LIST");
			interfaceStringLeadOptions = m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_LEAD_OPTIONS");
			
			btnOK.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
			// DataBind must come after the strings are assigned, or the bound labels render empty.
			DataBind();
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			m_bErrorState = false;
			// validate session values
			if(this.Session.IsNewSession || this.Session["loginString"] == null)
			{
				// An expired session sends 'sessionexpired' back to the opener and returns early,
				// so no controls are set up on that request.
				this.Page.RegisterStartupScript("SessionExpired", "<script language=javascript>window.returnValue='sessionexpired'; window.close();</script>");
				return;
			}
			// These limit how much the user can type into the text, name and size boxes.
			txtText.MaxLength = 39;
			txtDocName.MaxLength = 31;
			txtMinSize.MaxLength = 6;

			btnCancel.Attributes.Add("onclick", "window.close()");
			// The client-side handler disables both date boxes and hides the two calendar buttons
			// while "all dates" is checked, and restores them when it is cleared.
			chkSearchAllDates.Attributes.Add("onclick", "txtFromDate.disabled = chkSearchAllDates.checked; txtUntilDate.disabled = chkSearchAllDates.checked; var pbtn1 = document.getElementById('dateButton1'); var pbtn2 = document.getElementById('dateButton2'); if(!chkSearchAllDates.checked){pbtn1.style.display=''; pbtn2.style.display='';}else{pbtn1.style.display='none'; pbtn2.style.display='none';}");

			// Get Portal Image folder to show correct images
			Images.SetPortalFolderName(Session["PortalRootName"].ToString());

			Valraria.Employee.StaticClasses.JavaScript.SetDefaultButton(this, btnOK.ID);

			m_iDataType = DATATYPE_ABENTRY;

			try
			{
				// A missing "ctx" value makes ToString throw, and the catch falls back to
				// address-book entries; only the exact string "1" selects opportunities.
				if (Request.QueryString["ctx"].ToString().CompareTo("1") == 0)
					m_iDataType = DATATYPE_OPPORTUNITY;
				else
					m_iDataType = DATATYPE_ABENTRY;
			}
			catch(Exception)
			{
				m_iDataType = DATATYPE_ABENTRY;
			}

			// populate the creator and owner comboboxes
			if(!IsPostBack)
			{
				// Lists are filled only on the first request, so view state keeps the user's
				// choices across postbacks.
				PopulateCombos();
				SetModifyCurrentListOptions();
			}
			else if(!chkSearchAllDates.Checked)
			{
				try
				{
					// Both dates are parsed with the current culture, the same culture
					// PopulateCombos uses to write today's date. For example, an until date one
					// day earlier than the from date throws, which shows the alert and blocks the
					// search.
					DateTime dtFrom = DateTime.Parse(txtFromDate.Text);
					DateTime dtUntil = DateTime.Parse(txtUntilDate.Text);
					if(dtUntil.Ticks < dtFrom.Ticks)
						throw new Exception();
				}
				catch(Exception )
				{
					RegisterStartupScript("DateError", "<script>alert(\"" + m_StrResMgr.GetString(-1, "MSG_SEARCH_DOC_DATE_ORDER") + "\");</script>");
					m_bErrorState = true;
				}
			}
		}

		private void SetModifyCurrentListOptions()
		{
			// Item order matters: Narrow must stay at index 1, because DisableNarrowListOption
			// targets the element ID ending "_1", and the chosen index is passed as the list
			// option in btnOK_Click.
			ModifyCurrentListOptions.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_ADD") , "Add"));
			ModifyCurrentListOptions.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_NARROW_LIST") , "Narrow"));
			ModifyCurrentListOptions.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_REPLACE_LIST") , "Replace"));

			// Narrowing needs an existing search string, so it is disabled when the session value
			// for this data type is null or empty.
			if ( Session[GetCurrentSearchStringSessionTag()]==null || Session[GetCurrentSearchStringSessionTag()] as string == string.Empty )
				DisableNarrowListOption();

			int previouslyUsedIndex = SessionVars.GetPreviouslySelectedMCLItemIndex(Session);
			// A remembered Narrow choice that is now disabled becomes Replace, so the selected
			// item is never one the user cannot pick.
			if(IsNarrowListDisabled && previouslyUsedIndex == (int) SessionVars.ModifyCurrentListItems.Narrow)
				previouslyUsedIndex = (int) SessionVars.ModifyCurrentListItems.Replace;
			
			ModifyCurrentListOptions.SelectedIndex = previouslyUsedIndex ;
		}

		/// <summary>
		/// Set only by DisableNarrowListOption, which has to run before the check in
		/// SetModifyCurrentListOptions reads this flag.
		/// </summary>
		private bool IsNarrowListDisabled = false;
		private void DisableNarrowListOption()
		{
			// The radio item is disabled by an injected script rather than on the server, so the
			// browser, not server code, keeps it unselectable.
			IsNarrowListDisabled = true;

			// disable group of radio buttons
			this.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose("document.getElementById('" + this.ModifyCurrentListOptions.ClientID + "_1').disabled=true;" + 
				"document.getElementById('" + this.ModifyCurrentListOptions.ClientID + "_1').parentElement.disabled = true;")));
		}

		private void PopulateCombos()
		{
			AbEntry abEntry = new AbEntry();
			OptionAccess access;
			string sMyUserCode = UserAccess.CheckLogin(this);
			AddressBookMaster ABinfo = (AddressBookMaster)Session["maxAB"];
			access = ABinfo.CreateOptionAccess(sMyUserCode);

			// Seeds the option access with the user list cached in the session, then writes its
			// sorted list back so later requests can reuse it.
			access.SetSortedUserList(Session["__optionAccessUserCache"]);

			Session["__optionAccessUserCache"] = access.GetSortedUserList();

			// Populate the "creator" combobox with a "creatable by" list
			OptionList options = access.ReadSearchList(abEntry.Creator);
			
			// Leave a blank line at the beginning of the combo list.
			this.cmbCreator.Items.Clear();
			// The blank first entry has an empty value and is the default selection.
			this.cmbCreator.Items.Add(new System.Web.UI.WebControls.ListItem("", ""));

			foreach(Option op in options)
				this.cmbCreator.Items.Add(new System.Web.UI.WebControls.ListItem(op.DisplayValue, op.FieldValue));

			// Populate the "owner" combobox with a "creatable by" list
			OptionList offices = access.ReadSearchList(abEntry.Owner);

			// Leave a blank line at the beginning of the combo list.
			this.cmbOwner.Items.Clear();
			// Any owner whose display text equals PUBLIC in any letter case is replaced by the
			// fixed pair "Public" and "PUBLIC", whatever its original field value.
			this.cmbOwner.Items.Add(new System.Web.UI.WebControls.ListItem("", ""));

			foreach(Option op in offices)
				// Translate the word "Public" as the user sees it
				if(op.DisplayValue.ToUpper().CompareTo("PUBLIC") == 0)
					this.cmbOwner.Items.Add(new System.Web.UI.WebControls.ListItem("Public", "PUBLIC"));
				else
					this.cmbOwner.Items.Add(new System.Web.UI.WebControls.ListItem(op.DisplayValue, op.FieldValue));

			cmbOwner.SelectedIndex = 0;
			cmbCreator.SelectedIndex = 0;

			rbLeadsOptions.Items.Clear();

			// These items are built from text only, so each item's value is its localized text;
			// the default at index 1 is the all-entries item.
			rbLeadsOptions.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_ENTRIES_NOT_LEADS")));
			rbLeadsOptions.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_ALL_ENTRIES")));
			rbLeadsOptions.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_LEADS")));
			rbLeadsOptions.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_MY_LEADS")));
			
			rbLeadsOptions.SelectedIndex = 1;

			cklistTypes.Items.Clear();

			int iDisplayType = 0;
			switch(m_iDataType)
			{
				case (DATATYPE_ABENTRY):
					cklistTypes.Items.Add(new System.Web.UI.WebControls.ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_COMPANIES"), "Company"));
					cklistTypes.Items.Add(new System.Web.UI.WebControls.ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_INDIVIDUALS"), "Individual"));
					cklistTypes.Items.Add(new System.Web.UI.WebControls.ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_CONTACTS"), "Contact"));
					
					LeadsOptionsTable.Visible = true;

					// The display type picked here is passed to the category lookup below;
					// address-book entries use 1 and opportunities use 3.
					iDisplayType = 1;
					break;
				case (DATATYPE_OPPORTUNITY):
					Opportunity ops = new Opportunity();
					OptionList opsStatus = access.ReadList(((MxField)ops.Status));
					foreach(Option opt in opsStatus)
					{
						// Labels come from resource keys made from the status text: for example,
						// "In Progress" becomes GEN_OPP_CBL_IN_PROGRESS. The status with field
						// value "1" is skipped.
						string co = m_StrResMgr.GetString(-1, "GEN_OPP_CBL_" + opt.DisplayValue.ToUpper().Replace(' ','_'));
						if(opt.FieldValue.CompareTo("1") != 0) // Lead
							cklistTypes.Items.Add(new System.Web.UI.WebControls.ListItem(co, opt.FieldValue));
					}
					
					LeadsOptionsTable.Visible = false;

					iDisplayType = 3;
					break;
				default:
					break;
			}

			foreach(ListItem item in cklistTypes.Items)
			{
				if(DATATYPE_OPPORTUNITY == m_iDataType)
				{
					// For opportunities, statuses with values 3 to 6 start unchecked and every
					// other status starts checked; address-book types all start checked.
					if(
						(item.Value.CompareTo("3") == 0) ||
						(item.Value.CompareTo("4") == 0) ||
						(item.Value.CompareTo("5") == 0) ||
						(item.Value.CompareTo("6") == 0)
					  )
						item.Selected = false;
					else
						item.Selected = true;	
				}
				else 
					item.Selected = true;	
			}

			Document document = new Document();
			OptionList documentCategories = access.ReadList(document.Category.OptionListId, document.Category.FieldName, "", iDisplayType);
			this.cmbDocCategory.Items.Clear();
			this.cmbDocCategory.Items.Add(new System.Web.UI.WebControls.ListItem("", ""));
			foreach (Option op in documentCategories)
				this.cmbDocCategory.Items.Add(new System.Web.UI.WebControls.ListItem(op.DisplayValue, op.DisplayValue));
			cmbDocCategory.SelectedIndex = 0;

			// Reset all the default values
			String sTodaysDate = DateTime.Now.ToString(System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern);
			chkSearchAllDates.Checked = false;
			txtMinSize.Text = "0";
			txtText.Text = "";
			txtDocName.Text = "";
			txtFromDate.Text = sTodaysDate;
			txtUntilDate.Text = sTodaysDate;
		}

		override protected void OnInit(EventArgs e)
		{
			// The labels are loaded before InitializeComponent and base.OnInit, so they are ready
			// when the page binds and loads.
			SetInterfaceStrings();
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
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if(m_bErrorState)
				return; // Guard against getting here if the date is out of order

			// An empty result leaves the dialog open and stores nothing.
			string sSearchString = ConstructSearchString();
			
			if (String.Empty != sSearchString)
			{
				string currentSearchString = Session[GetCurrentSearchStringSessionTag()] as string ;
				// The new clause is merged with the stored string according to the selected Add,
				// Narrow or Replace option; Session.Add overwrites any earlier value under the
				// same key.
				sSearchString  = Search.ApplyModifyCurrentListOption(this, currentSearchString, sSearchString, ModifyCurrentListOptions.SelectedIndex);
				if(m_iDataType == DATATYPE_ABENTRY)
					Session.Add("_ab_searchstring", sSearchString);
				else if(DATATYPE_OPPORTUNITY == m_iDataType)
					Session.Add("_opp_searchstring", sSearchString);

				// 1 = hide destination area
				this.Page.RegisterStartupScript("", "<script language=javascript>window.returnValue='1'; window.close();</script>");
			}
		}

		/// <summary>
		/// Returns the session key that holds the current search string
		/// </summary>
		private string GetCurrentSearchStringSessionTag() 
		{
			if(m_iDataType == DATATYPE_ABENTRY) 
				return "_ab_searchstring";
			else if(DATATYPE_OPPORTUNITY == m_iDataType) 
				return "_opp_searchstring";
			 
			// Any data type other than the two constants falls back to the address-book key.
			return "_ab_searchstring";
		}
			
			/// <summary>
		/// Generates the search string from the Document portion of the search form
		/// </summary>
		private string GenerateDocClause(string sDocText, string sStartDate, string sEndDate,
			string sDocName, string sMinimumSize, string sCreator, string sOwner, 
			bool bAllDates, string sCategory)
		{
			// When all dates are requested, or a parse fails, these fixed bounds are used instead.
			string sStartingDate = "1900-01-01"; // coincides with SQL Server minimum datetime
			string sEndingDate = "2035-12-12"; // coincides with SQL Server maximum datetime
			
			string sDateTypedStartingDate, sDateTypedEndingDate;
			
			if(!bAllDates) // Read values from the txtFromDate and txtUntilDate boxes
			{
				try
				{
					DateTime dtDateTyped = DateTime.Parse(sStartDate);
					sDateTypedStartingDate = dtDateTyped.ToString("yyyy-MM-dd");
					// The length check runs only after a successful parse, so an empty box always
					// reaches the catch and keeps the default.
					if(0 < sStartDate.Length)
						sStartingDate = sDateTypedStartingDate;
				}
				catch(Exception) {	sStartingDate = "1900-01-01"; }

				try
				{
					DateTime dtDateTyped = DateTime.Parse(sEndDate);
					sDateTypedEndingDate = dtDateTyped.ToString("yyyy-MM-dd");
					if(0 < sEndDate.Length)
						sEndingDate = sDateTypedEndingDate;
				}
				catch(Exception) {	sEndingDate = "2035-12-12"; }

				// Final checking on validity; we default to min and max dates as determined above
				try
				{
					// A backwards range keeps the parsed start and resets only the end to the
					// upper bound.
					if(0 > DateTime.Parse(sEndingDate).Ticks - DateTime.Parse(sStartingDate).Ticks)
						sEndingDate = "2035-12-12";
				}
				catch(Exception) { sEndingDate = "2035-12-12"; }
			}
			
			// The output is eight quoted fields in a fixed order: text, start date, end date,
			// name, minimum size, creator, owner and category. Double quotes become underscores so
			// a field cannot end early. In the text and name fields, * becomes %; for example,
			// ab"c* turns into ab_c%.
			string sReturn = "WDOC(\"";

			// Fills in the search string from the fields
			sReturn += sDocText.Replace("\"", "_").Replace("*", "%");
			sReturn += "\",\"";

			sReturn += sStartingDate.Replace("\"", "_");
			sReturn += "\",\"";

			sReturn += sEndingDate.Replace("\"", "_");
			sReturn += "\",\"";

			sReturn += sDocName.Replace("\"", "_").Replace("*", "%");
			sReturn += "\",\"";

			sReturn += sMinimumSize.Replace("\"", "_");
			sReturn += "\",\"";

			sReturn += sCreator.Replace("\"", "_");
			sReturn += "\",\"";

			sReturn += sOwner.Replace("\"", "_");
			sReturn += "\",\"";

			sReturn += sCategory.Replace("\"", "_");
			sReturn += "\")";
			
			return sReturn;
		}
	}
}
