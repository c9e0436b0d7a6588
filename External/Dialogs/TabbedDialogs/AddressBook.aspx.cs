/*
 * Runs the address-book entry dialog: it builds a toolbar and window tabs, opens an existing entry
 * or prepares a new one from query-string values, and keeps a contact list, footer buttons and tab
 * content in step with the entry currently shown. OnInit must run first, since it loads the string
 * resource manager from session and creates the toolbar buttons that Page_Load, Bind and the click
 * handlers later use. On the first request Page_Load chooses edit or new mode and calls Bind;
 * postbacks go through OnActionClick, the Up/Down buttons and the list change event. These reload
 * CurrentEntry, then call Bind and Content.RefreshContent so the list, the navigation buttons and
 * the content match the entry again.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Valraria.Data;
using RenvaZa;
using Valraria.External;
using Valraria.Web;
using Valraria.Web.UI;
using Valraria.Web.UI.ActionsFooter;
using Valraria.Web.UI.WindowTabs;

using Resources; // AddressBook localization

namespace Valraria.External.Dialogs.TabbedDialogs
{
	/// <summary>
	/// Address-book dialog page; it needs session state because keys, the logged-in user, the
	/// string manager and the search list are all read from Session.
	/// </summary>
	public class Dialog : MaxTabbedAbDialog, IRequiresSessionState
	{
		#region Dialog Constants

		/// <summary>
		/// Width and height passed to jscript.openDialog by the favourite-list handlers below.
		/// </summary>
		private const int favListWidth = 385;
		private const int favListHeight = 510;

		#endregion

		protected HtmlGenericControl pageTitle;
		protected System.Web.UI.WebControls.Panel panelExpiredSession;
		protected HtmlForm Form1;
		MaxWindowTab mainTab;
		protected DefaultProfile Profile { get { return (DefaultProfile)Context.Profile; } }
		protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)this.Context.ApplicationInstance; } }

		protected MaxToolbarButton btnUp;
		protected MaxToolbarButton btnDn;
		protected MaxToolbarButton btnProps;

		/// <summary>
		/// Taken from Session in OnInit; every localized label on the page is looked up through it,
		/// so no method using it may run before OnInit.
		/// </summary>
		RenvaZa.StrResourceMgr m_StrResMgr;

		/// <summary>
		/// Filled in OnInit from the External resource class.
		/// </summary>
		protected string interfaceStringSessionTimeout = "";
		protected string interfaceStringSessionExpired = "";
		protected string interfaceStringExpireReason = "";

		private void SetInterfaceStrings()
		{
			// Labels the contact list and footer buttons from the LIBRARY_EXTERNAL strings; the
			// Add label gets "..." appended.
			this.ContactList.SetAddContactBtnText(m_StrResMgr.GetString((int)StrResourceMgr.Library.LIBRARY_EXTERNAL, "GEN_DIALOG_ADDCONTACT"));
			this.ActionsFooter.SetAddBtnText(this.m_StrResMgr.GetString((int)StrResourceMgr.Library.LIBRARY_EXTERNAL, "GEN_DIALOG_ADD") + "...");
			this.ActionsFooter.SetEditBtnText(this.m_StrResMgr.GetString((int)StrResourceMgr.Library.LIBRARY_EXTERNAL, "GEN_DIALOG_EDIT"));
			this.ActionsFooter.SetDeleteBtnText(this.m_StrResMgr.GetString((int)StrResourceMgr.Library.LIBRARY_EXTERNAL, "GEN_DIALOG_DEL"));
			this.ActionsFooter.SetCloseBtnText(this.m_StrResMgr.GetString((int)StrResourceMgr.Library.LIBRARY_EXTERNAL, "GEN_DIALOG_CLOSE"));
			this.ActionsFooter.SetDownloadBtnText(this.m_StrResMgr.GetString((int)StrResourceMgr.Library.LIBRARY_EXTERNAL, "GEN_KB_DOWNLOAD"));
			this.ActionsFooter.SetSaveBtnText(this.m_StrResMgr.GetString((int)StrResourceMgr.Library.LIBRARY_EXTERNAL, "GEN_DIALOG_SAVE"));
			this.ActionsFooter.setOKBtnText(this.m_StrResMgr.GetString((int)StrResourceMgr.Library.LIBRARY_EXTERNAL, "GEN_DIALOG_OK"));
			this.ActionsFooter.SetCancelBtnText(this.m_StrResMgr.GetString((int)StrResourceMgr.Library.LIBRARY_EXTERNAL, "GEN_DIALOG_CANCEL"));
		}
		protected void Page_Load(object sender, System.EventArgs e)
		{		
			// Relies on m_StrResMgr, which OnInit has already set, and runs on every request,
			// postbacks included.
			SetInterfaceStrings();

			// Trace nesting: the session counter gives the number of leading spaces, then is
			// raised by one; a counter of 2 writes "  AddressBook::Page_Load" and stores 3.
			int trace_indent = Convert.ToInt32(Session["trace_indent"]);
			Session["trace_indent"] = trace_indent + 1;
			String indentation = "".PadRight(trace_indent, ' ');
			Trace.Write(indentation + "AddressBook::Page_Load");

			// Partner keys are read from Session on every request, before any entry is loaded.
			PartnerKey = Session["visitorKey"].ToString();
			PartnerParentKey = Session["visitorParentKey"].ToString();

			Dirty = false;
			if (IsPostBack == false)
			{
				// Determine if opening an existing entry or a new one,				
				if (Request["key"] != null && Request["key"]!="") {  // Existing Entry
					// A non-empty key parameter means edit mode; an empty or absent key falls
					// through to new-entry setup.
					Mode = MaxTabbedDialogMode.Edit;
					String sKey = Request["key"];
					try {
						CurrentEntry = ReadEntry(sKey);
					} catch (Exception ex) {
						// If the entry cannot be read, the error is logged and the method returns
						// at once, so Bind, the Properties script and DisableCancelButton are all
						// skipped for that request.
						LogError("Unable to read AbEntry (key=" + sKey + ")", ex);
						return;
					}
					
					// Only contacts get a parent company key; for other entry types
					// ContactParentKey keeps whatever value it already had.
					if (ObjectType.GetObjectType(CurrentEntry.Key) == ObjectType.Contact)
					{
						// "Contact" means an aecontact with a company parent
						// find out whether we have a contact and if so what is his parent company
						ContactParentKey = MaxData.findParentKeyOfContact(abEntryAccess, (Contact) CurrentEntry);
					}

					// keep track of latest viewed entries
					this.abEntryAccess.AddToRecentEntryList(CurrentEntry.Key);
					// Tells other views, through the session, that the recent-entries list
					// changed.
					Page.Session["recentAbEntriesRefresh"] = Boolean.TrueString;
																	
					this.SetParentEntry();
				}
				else {								// New Entry												
					// The entryType parameter picks the kind of new entry; a missing or unknown
					// value gives NewContact.
					MaxTabbedAbDialogNewEntryMode mode = GetEntryTypeParameter();						
									
					SetupNewEntry(mode, Request["masterkey"]);
					// The optional isLead parameter must parse as an integer, or Convert.ToInt32
					// throws.
					if (Request["isLead"]!=null) CurrentEntry.LeadStatus.Value = Convert.ToInt32(Request["isLead"]);
				}
				// Bind runs only on the first request here; postback handlers call it themselves
				// once they have changed the entry.
				Bind();

				// assign any js for the abprop button
				this.btnProps.OnClickMethod = string.Format("openDialog('ABProperties.aspx?key={0}', 270, 390);return false;",Server.UrlEncode(CurrentEntry.Key));
			}

			// Runs on every request, so the Cancel button stays hidden on postbacks too for the
			// same entryType.
			DisableCancelButton();
		}
		private MaxTabbedAbDialogNewEntryMode GetEntryTypeParameter()
		{
			// Matches exact strings only; for example "Valraria.Data.Company" gives NewCompany,
			// while "company" gives NewContact.
			string sType = Request["entryType"];
			if (sType != null) {
				switch (sType) {
				case "Valraria.Data.Company":
					return MaxTabbedAbDialogNewEntryMode.NewCompany;
				case "Valraria.Data.Individual":
					return MaxTabbedAbDialogNewEntryMode.NewIndividual;
				case "defaultEntry":
					return MaxTabbedAbDialogNewEntryMode.NewDefaultEntry;
				}
			}
			return MaxTabbedAbDialogNewEntryMode.NewContact;
		}

		/// <summary>
		/// Re-reads entryType rather than the mode stored at load time, so in edit mode with no
		/// entryType the result is NewContact and Cancel stays enabled.
		/// </summary>
		private void DisableCancelButton()
		{
			//hide cancel button in these modes
			switch (GetEntryTypeParameter()) {
				case MaxTabbedAbDialogNewEntryMode.NewCompany: 
				case MaxTabbedAbDialogNewEntryMode.NewIndividual: 
				case MaxTabbedAbDialogNewEntryMode.NewDefaultEntry:
					ActionsFooter.DisableCancelButton();
					break;
			}
		}

		private void SetupNewEntry (MaxTabbedAbDialogNewEntryMode mode, String parentKey)
		{
			// DisableControls runs before the parent entry is read and PrepareNewAbEntry is
			// called.
			Mode = Valraria.Web.UI.MaxTabbedDialogMode.New;
			DisableControls();	
			
			switch (mode) {
				case MaxTabbedAbDialogNewEntryMode.NewCompany: 
				case MaxTabbedAbDialogNewEntryMode.NewIndividual: 
				case MaxTabbedAbDialogNewEntryMode.NewDefaultEntry:				
					break;
				// Contact modes: with a masterkey the parent is read into CurrentEntry first, so
				// PrepareNewAbEntry starts from it and the parent key is kept in PreviousEntryKey.
				default:
					if (parentKey != null)	{					
						CurrentEntry = ReadEntry(parentKey);
						SetParentEntry();
						// PreviousEntryKey is where OnActionClick goes back to when a new contact
						// is deleted.
						PreviousEntryKey = ParentEntry.Key;				
						ContactParentKey = parentKey;
					}
					break;
			}
						
			PrepareNewAbEntry(mode);			
		}
				
		#region Web Form Designer generated code

		protected override void OnInit(EventArgs e)
		{
			// Resets the trace counter to 0 at the start of each request, so indentation begins
			// fresh on each page.
			Session.Add("trace_indent", 0);
			m_StrResMgr = (RenvaZa.StrResourceMgr)Session["StringResourceManager"];

			interfaceStringSessionTimeout	= Resources.External.MSG_SESSION_TIME_OUT;
			interfaceStringSessionExpired	= Resources.External.MSG_SESSION_EXPIRED;
			interfaceStringExpireReason		= Resources.External.MSG_SESSION_EXPIRED_REASON;

			int trace_indent = Convert.ToInt32(Session["trace_indent"]);
			Session["trace_indent"] = trace_indent + 1;
			String indentation = "".PadRight(trace_indent, ' ');
			Trace.Write(indentation + "AddressBook::OnInit");
		
			InitializeComponent();
			try {
				// When the base class reports an expired session, only the expiry panel is shown
				// and the toolbar, contact list and tabs are never built.
				base.OnInit(e);
			} 
			catch (SessionExpireException) {
				this.panelExpiredSession.Visible = true;
				return;
			}
			

			// Tab content pages and toolbar images are addressed from the application root.
			string sTabRoot = Request.ApplicationPath + "/Dialogs/TabbedDialogs/Tabs/";
			String sImageRoot = Request.ApplicationPath + "/images/";

			// Add toolbar buttons
			Toolbar.Controls.Add(new LiteralControl("<div class=toolbar_left_part>"));

			// Button "Print" 
			MaxToolbarButton btn1 = new MaxToolbarButton();
			btn1.ImageUrl = sImageRoot + "TabbedDialogs/btn_toolbar_print.gif";
			btn1.Tooltip = m_StrResMgr.GetString((int)StrResourceMgr.Library.LIBRARY_EXTERNAL, "GEN_ABOOK_PRINT_TOOLTIP");
			// Only the Print and Copy buttons, the dropdown command and Up/Down get server click
			// handlers here; the Properties button gets its client script in Page_Load.
			btn1.Click +=new EventHandler(btn1_Click);										
			Toolbar.Controls.Add(btn1);
							
			// Button "Copy" 
			MaxToolbarButton btn2 = new MaxToolbarButton();
			btn2.ImageUrl = sImageRoot + "TabbedDialogs/btn_toolbar_copy.gif";
			btn2.Text = m_StrResMgr.GetString((int)StrResourceMgr.Library.LIBRARY_EXTERNAL, "GEN_ABOOK_COPY");
			btn2.Tooltip = m_StrResMgr.GetString((int)StrResourceMgr.Library.LIBRARY_EXTERNAL, "GEN_ABOOK_COPY_NAME_ADDR");
			btn2.Click +=new EventHandler(btn2_Click);
			Toolbar.Controls.Add(btn2);
			
			// Separator
			Toolbar.Controls.Add(new MaxToolbarSeparator());

			// Button "Properties" 
			this.btnProps = new MaxToolbarButton();
			this.btnProps.ImageUrl = sImageRoot + "TabbedDialogs/btn_toolbar_property.gif";
			this.btnProps.Tooltip = m_StrResMgr.GetString((int)StrResourceMgr.Library.LIBRARY_EXTERNAL, "GEN_ABOOK_PROP_TOOLTIP");
			Toolbar.Controls.Add(this.btnProps);
							
			//
			// Button "Create" 
			if (ExternalSessionManagement.GetSessionVariableBool(this, "oppsVisible", true)) {
				Toolbar.Controls.Add(new MaxToolbarSeparator());

				MaxToolbarDropdown dd = new MaxToolbarDropdown();
				dd.ImageUrl = sImageRoot + "TabbedDialogs/btn_toolbar_action.gif";
				dd.Text = m_StrResMgr.GetString((int)StrResourceMgr.Library.LIBRARY_EXTERNAL, "MNU_ABOOK_ACTIONS");
				dd.ID = "dd_actions";
				MaxToolbarDropdownCommand ddCmd = new MaxToolbarDropdownCommand();
				ddCmd.Text = m_StrResMgr.GetString((int)StrResourceMgr.Library.LIBRARY_EXTERNAL, "MNU_ABOOK_CREATE_OPPT") + "...";
				ddCmd.Click +=new EventHandler(ddCreateOpp_Click);
				ddCmd.Disabled = !CurrentUser.Rights.OpportunityInsert.Value;
				dd.Controls.Add(ddCmd);
				dd.DownArrowImageUrl = sImageRoot + "ddm_downarrow.gif";
				Toolbar.Controls.Add(dd);
			}
			Toolbar.Controls.Add(new LiteralControl("</div>"));


			// Now add right part, the next buttons will be floating right
			Toolbar.Controls.Add(new LiteralControl("<div class=toolbar_right_part>"));
			// Button "Up" & "Down" 
			btnUp = new MaxToolbarButton();
			btnUp.ImageUrl = sImageRoot + "TabbedDialogs/btn_toolbar_up.gif";
			btnUp.DisabledImageUrl = sImageRoot + "TabbedDialogs/btn_toolbar_up_disabled.gif";
			btnUp.Tooltip = m_StrResMgr.GetString((int)StrResourceMgr.Library.LIBRARY_EXTERNAL, "GEN_ABOOK_PREV_ENTRY");
			btnUp.Click +=new EventHandler(btnUp_Click);

			btnDn = new MaxToolbarButton();
			btnDn.ImageUrl = sImageRoot + "TabbedDialogs/btn_toolbar_down.gif";
			btnDn.DisabledImageUrl = sImageRoot + "TabbedDialogs/btn_toolbar_down_disabled.gif";
			btnDn.Tooltip = m_StrResMgr.GetString((int)StrResourceMgr.Library.LIBRARY_EXTERNAL, "GEN_ABOOK_NEXT_ENTRY");
			btnDn.Click +=new EventHandler(btnDn_Click);
				
			Toolbar.Controls.Add(btnUp);
			Toolbar.Controls.Add(btnDn);
			Toolbar.Controls.Add(new LiteralControl("</div>"));

			// The contact list shares the dialog's data access object and gets an icon per entry
			// type, with separate icons for leads.
			ContactList.abEntryAccess=this.abEntryAccess;
			ContactList.TabImageCompany = sImageRoot + "AbGrid/ico_company.gif";
			ContactList.TabTextCompany = m_StrResMgr.GetString((int)StrResourceMgr.Library.LIBRARY_EXTERNAL, "GEN_AB_COMPANY");
			ContactList.TabImageContact = sImageRoot + "AbGrid/ico_contact.gif";
			ContactList.TabTextContact = m_StrResMgr.GetString((int)StrResourceMgr.Library.LIBRARY_EXTERNAL, "GEN_AB_CONTACT");
			ContactList.TabImageIndividual = sImageRoot + "AbGrid/ico_individual.gif";
			ContactList.TabTextIndividual = m_StrResMgr.GetString((int)StrResourceMgr.Library.LIBRARY_EXTERNAL, "GEN_AB_INDIVIDUAL");
			ContactList.EntryImageCompany = sImageRoot + "AbGrid/ico_company.gif";
			ContactList.EntryImageContact = sImageRoot + "AbGrid/ico_contact.gif";
			ContactList.EntryImageIndividual = sImageRoot + "AbGrid/ico_individual.gif";			
			
			ContactList.EntryImageCompanyLead = sImageRoot + "AbGrid/lead_company.gif";
			ContactList.EntryImageContactLead = sImageRoot + "AbGrid/lead_contact.gif";
			ContactList.EntryImageIndividualLead = sImageRoot + "AbGrid/lead_individual.gif";

			ContactList.NewEntry += new EventHandler(this.ContactList_NewEntry);
			ContactList.EntryChange += new Valraria.Web.UI.ContactList.MaxContactList.MaxContactListEventHandler(ContactList_EntryChange);

			// Add tabs:
			WindowTabs.ClassString = "mwintbs_short";
			
			User user = (User)Session["loggedInUser"];
			// Tab ids "opp" and "cs" are paired with the user's read rights, which LoadFromXML
			// receives along with the tab config file.
			MaxWindowTabAccessRight[] accessRights = new MaxWindowTabAccessRight[]
			{
				new MaxWindowTabAccessRight("opp", user.Rights.OpportunityRead.Value)
				, new MaxWindowTabAccessRight("cs", user.Rights.CustomerServiceRead.Value)
			};

			mainTab = WindowTabs.LoadFromXML("ab", Request.PhysicalApplicationPath + "/config/DialogTabs.xml", sTabRoot, accessRights);

			// Removal compares the tab text from the XML, so it must run before the loop below
			// replaces the text with translations; the break is needed because the collection is
			// changed inside the foreach.
			if (!ExternalSessionManagement.GetSessionVariableBool(this, "oppsVisible", true)) 
				foreach (MaxWindowTab tab in WindowTabs.Controls) 
					if (tab.Text == "Opportunities") {
						WindowTabs.Controls.Remove(tab);
						break;
					}

			//change the tabs' name by translated ones.
			foreach (MaxWindowTab tab in WindowTabs.Controls) tab.Text = m_StrResMgr.GetString((int)StrResourceMgr.Library.LIBRARY_EXTERNAL, "GEN_DLG_TAB_AB_" + tab.ID.ToUpper());	
			            
			WindowTabs.TabClick +=new Valraria.Web.UI.WindowTabs.MaxWindowTabs.TabClickEventHandler(WindowTabs_TabClick);
		}

		private void InitializeComponent()
		{	
		}
		#endregion
		
		/// <summary>
		/// Pushes the current entry, its parent and the partner keys into the contact list, reloads
		/// it, sets the navigation buttons and switches the footer mode; every handler that changes
		/// the entry calls it.
		/// </summary>
		private void Bind()
		{
			int trace_indent = Convert.ToInt32(Session["trace_indent"]);
			Session["trace_indent"] = trace_indent + 1;
			String indentation = "".PadRight(trace_indent, ' ');
			Trace.Write(indentation + "AddressBook::Bind");
	
			ContactList.CurrentEntry = this.CurrentEntry;			
			// The parent is re-derived from the current entry before the list receives it.
			SetParentEntry();
			ContactList.ParentEntry = ParentEntry;
			ContactList.PartnerKey = this.PartnerKey;
			ContactList.PartnerParentKey = this.PartnerParentKey;
			ContactList.LoadList();

			// Up/Down buttons
			// Used to get from Session		
			String[] ListOfKeys = GetKeys();
			// Both buttons start disabled; they are enabled only outside New mode and only when
			// the current key is in the session list.
			this.btnUp.Disabled = this.btnDn.Disabled = true;
			if (ListOfKeys != null && ListOfKeys.Length > 0) {
				if (Mode != MaxTabbedDialogMode.New) {
					foreach (String sKey in ListOfKeys) {
						// For keys [a, b, c]: current a disables Up only, b enables both, c
						// disables Down only, and a key not in the list leaves both disabled.
						if (sKey == CurrentEntryKey) {
							// Disable BtnUp if first is selected
							this.btnUp.Disabled = CurrentEntryKey == ListOfKeys[0];
							// Disable BtnDn if last is selected
							this.btnDn.Disabled = CurrentEntryKey == ListOfKeys[ListOfKeys.Length-1];
							break;
						}
					}
				}
			}
		
			AssignEmailCommand();
			ActionsFooter.SwitchMode();

			// Restores the counter raised at the start of Bind, so callers keep their own nesting
			// level.
			Session["trace_indent"] = trace_indent;
		}

		private void AssignEmailCommand() {
		}
					
			
		private void ContactList_NewEntry(object sender, System.EventArgs e)
		{
		}		
		
		private void stub_Click (object sender, System.EventArgs e)
		{
			Bind();
		}	

		/// <summary>
		/// Handles footer actions: CLOSE closes the dialog but still passes through the base
		/// handler, and SAVE and DELETE adjust the entry afterward.
		/// </summary>
		protected override bool OnActionClick(Valraria.Web.UI.ActionsFooter.MaxActionEventArgs args)
		{
			int trace_indent = Convert.ToInt32(Session["trace_indent"]);
			Session["trace_indent"] = trace_indent + 1;
			String indentation = "".PadRight(trace_indent, ' ');
			Trace.Write(indentation + "AddressBook::OnActionClick");
			
			if (args.ActionButton == MaxActionEnum.CLOSE)
				this.Close();

			bool result = base.OnActionClick (args);

			if (MaxActionEnum.SAVE == args.ActionButton)
			{
				// When the base returns false after a save, the dialog either prepares a new entry
				// again or updates the current one, then reloads the list and footer and returns
				// early, skipping RefreshContent and Bind.
				if (!result) 
				{
					this.DisableControls();

					if (this.CurrentNewEntryMode != MaxTabbedAbDialogNewEntryMode.NotNew) 
					{
						this.PrepareNewAbEntry();

						// Cancel stays available only for a new child contact.
						if (this.CurrentNewEntryMode != MaxTabbedAbDialogNewEntryMode.NewChildContact)
							ActionsFooter.DisableCancelButton();
					}
					else this.UpdateCurrentEntry();

					ContactList.CurrentEntry = this.CurrentEntry;
					ContactList.ParentEntry = ParentEntry;
					ContactList.PartnerKey = this.PartnerKey;
					ContactList.PartnerParentKey = this.PartnerParentKey;
					ContactList.LoadList();

					ActionsFooter.SwitchMode();

					return false;
				}
				else
				{
					// When the base returns true, the entry is read back from the store under its
					// current key.
					CurrentEntry = ReadEntry(CurrentEntryKey);
				}
			}
			else if (args.ActionButton == MaxActionEnum.DELETE)
			{
				// Deleting while a new contact is being created moves the dialog back to the entry
				// it was opened from.
				if (this.CurrentNewEntryMode == MaxTabbedAbDialogNewEntryMode.NewContact ||
					this.CurrentNewEntryMode == MaxTabbedAbDialogNewEntryMode.NewChildContact)
				{
					this.CurrentEntryKey = this.PreviousEntryKey;
					this.CurrentEntry = ReadEntry(this.CurrentEntryKey);
				}
			}


			Content.RefreshContent();

			// Bind is skipped for NEW and CANCEL_NEW, presumably because the base handler has
			// already set up those states.
			if (MaxActionEnum.NEW != args.ActionButton && MaxActionEnum.CANCEL_NEW != args.ActionButton) {
				Bind();
			}

			return result;

		}

		protected override void OnWindowTabClick()
		{
			base.OnWindowTabClick ();			
			// The new tab may have set the dialog's mode (the opportunities tab views): the footer follows it.
			ActionsFooter.SwitchMode();
		}
		 
		/// <summary>
		/// Runs when the contact list changes the selection; it works on CurrentEntry as it stands
		/// when the event fires.
		/// </summary>
		private void ContactList_EntryChange(object sender, Valraria.Web.UI.ContactList.MaxContactListEventArgs args)
		{	
			// Determine the newParentKey param for a contact:
			if (ObjectType.GetObjectType(CurrentEntry.Key) == ObjectType.Contact)
			{
				// "Contact" means an aecontact with a company parent
				// find out whether we have a contact and if so what is his parent company
				ContactParentKey = MaxData.findParentKeyOfContact(abEntryAccess, (Contact) CurrentEntry);				
			}
			else {
				// Cleared for non-contacts so a previous contact's parent company is not carried
				// over.
				ContactParentKey = null;
			}

			// keep track of latest viewed entries
			this.abEntryAccess.AddToRecentEntryList(CurrentEntry.Key);
			AssignEmailCommand();		
			Page.Session["recentAbEntriesRefresh"] = Boolean.TrueString;
			ActionsFooter.SwitchMode();
		}

		private void btn1_Click(object sender, System.EventArgs e)
		{
			// Opens the print view as a modal window when the page loads, passing the URL-encoded
			// key; the list and content are then rebound.
			Page.RegisterStartupScript("","<script>window.showModalDialog(\"ABPrintView.aspx?key=" + Server.UrlEncode(CurrentEntry.Key) + "\",window,\"help:no;dialogWidth:740px;dialogHeight:540px;\");</script>");
			Bind(); 
			Content.RefreshContent(); 
		}

		private void btn2_Click(object sender, System.EventArgs e)
		{
			// Client script that puts the text into the first form's copyArea field, selects it
			// and copies it; the template has no other braces, so String.Format fills only {0}.
			String sJscCopyToClipboard = @"
				<script language=javascript>
				<!--
 					theForm = document.forms[0];
 					theForm.copyArea.value = ""{0}"";
 					r = theForm.copyArea.createTextRange();
 					r.select();
 					r.execCommand('copy');
				//-->
				</script>";
		
			// The script is added as a page control, so it runs when the response loads.
			Controls.Add(new LiteralControl(String.Format(sJscCopyToClipboard, NameAndAddress_View())));
			Bind(); 
			Content.RefreshContent(); 
		}

		/// <summary>
		/// Builds the text for the copy script: name lines that depend on the entry type, then the
		/// current address.
		/// </summary>
		private String NameAndAddress_View()
		{
			// Name(and Parent) and address in the TextArea
			
			// Remarks: \r\n are used as delimeter in textarea to make these easier to seperate:)
			String sNameAndAddr = "";
			// Each part goes through JsText because it is placed inside a double-quoted JavaScript
			// string literal.
			if (MaxData.IsCompany(CurrentEntry)) {
				Company eC = (Company)CurrentEntry;
				// "\\r\\n" is a backslash escape in the C# text, which the JavaScript literal
				// turns into a line break.
				sNameAndAddr = new Valraria.External.Common().StringWithEnd(JsText(eC.FullName.Value), "\\r\\n");
			}	else if (MaxData.IsIndividual(CurrentEntry)) {				
				Individual eI = (Individual)CurrentEntry;
				sNameAndAddr = new Valraria.External.Common().StringWithEnd(JsText(eI.FullName.Value), "\\r\\n");
				sNameAndAddr += new Valraria.External.Common().StringWithEnd(JsText(eI.Position.Value), "\\r\\n");
				sNameAndAddr += new Valraria.External.Common().StringWithEnd(JsText(eI.CompanyName.Value), "\\r\\n");
			} else if (MaxData.IsContact(CurrentEntry)) {
				Contact eC = (Contact)CurrentEntry;
				sNameAndAddr = new Valraria.External.Common().StringWithEnd(JsText(eC.FullName.Value), "\\r\\n");
				sNameAndAddr += new Valraria.External.Common().StringWithEnd(JsText(eC.Position.Value), "\\r\\n");
				sNameAndAddr += new Valraria.External.Common().StringWithEnd(JsText(eC.Parent.Value), "\\r\\n");
			}
			// The address part is added for every entry type; an entry that is none of the three
			// types gets only these address lines.
			sNameAndAddr += new Valraria.External.Common().StringWithEnd(JsText(CurrentEntry.CurrentAddress.AddressLine1.Value), "\\r\\n");
			sNameAndAddr += new Valraria.External.Common().StringWithEnd(JsText(CurrentEntry.CurrentAddress.AddressLine2.Value), "\\r\\n");
			// City, state and zip are joined with spaces onto one line, ended by the zip code's
			// line break.
			sNameAndAddr += new Valraria.External.Common().StringWithEnd(JsText(CurrentEntry.CurrentAddress.City.Value), " ");
			sNameAndAddr += new Valraria.External.Common().StringWithEnd(JsText(CurrentEntry.CurrentAddress.StateProvince.Value), " ");
			sNameAndAddr += new Valraria.External.Common().StringWithEnd(JsText(CurrentEntry.CurrentAddress.ZipCode.Value), "\\r\\n");
			sNameAndAddr += new Valraria.External.Common().StringWithEnd(JsText(CurrentEntry.CurrentAddress.Country.Value), "\\r\\n");
			
			return sNameAndAddr;
		}

		private static String JsText(String value)
		{
			// Returns null unchanged and otherwise escapes the value for use inside a JavaScript
			// string.
			return value == null ? null : HttpUtility.JavaScriptStringEncode(value);
		}

		/// <summary>
		/// Reads the navigation list from the "_ab_searchstring" session value; for example
		/// "LIST(a,b,c)" gives [a, b, c], and no session value gives null.
		/// </summary>
		string[] GetKeys() {
			String session_key = "_ab_searchstring";
			String ss = Session[session_key] as String;
			if (ss == null) return null;
			// Every ")" is removed, not only the closing one, before the split on commas.
			ss = ss.Replace("LIST(", "").Replace(")", "");
			return ss.Split(',');
		}

		private void btnUp_Click(object sender, System.EventArgs e)
		{
			String[] ListOfKeys = GetKeys();
			if (ListOfKeys == null) return;

			// Tracks the key seen just before the current one; when the current key is first, it
			// stays empty and the entry does not change.
			String sPrevKey = "";
			
			foreach (String sKey in ListOfKeys) {
				if (sKey == CurrentEntryKey) {
					// if prevkey is there. if the first key is selected, prevkey is empty
					if (sPrevKey != "") CurrentEntryKey = sPrevKey;
					break;
				}
				sPrevKey = sKey;
			}

			// The entry is re-read even if the key did not move, or if it was not in the list.
			CurrentEntry = ReadEntry(CurrentEntryKey);

			// keep track of latest viewed entries
			this.abEntryAccess.AddToRecentEntryList(CurrentEntry.Key);
			Page.Session["recentAbEntriesRefresh"] = Boolean.TrueString;

			SetParentEntry();
			Bind();
			Content.RefreshContent();
		}

		private void btnDn_Click(object sender, System.EventArgs e)
		{
			String[] ListOfKeys = GetKeys();
			if (ListOfKeys == null) return;
			
			int index = 0;
			foreach (String sKey in ListOfKeys) {
				if (sKey == CurrentEntryKey) {
					// Check boundaries and exit
					if (index + 1 < ListOfKeys.Length) CurrentEntryKey = ListOfKeys[index+1];
					break;
				}
				index++;
			}
			
			CurrentEntry = ReadEntry(CurrentEntryKey);

			// keep track of latest viewed entries
			this.abEntryAccess.AddToRecentEntryList(CurrentEntry.Key);
			Page.Session["recentAbEntriesRefresh"] = Boolean.TrueString;

			SetParentEntry();
			Bind();
			Content.RefreshContent();
		}

		private void btnProps_Click(object sender, System.EventArgs e)
		{
			// Opens the properties dialog for the current entry with a URL-encoded key.
			jscript.openDialog(this, "ABProperties.aspx?key="+Server.UrlEncode(CurrentEntry.Key),270,390);
			Bind();
			Content.RefreshContent();
		}

		// This is invoked when a tab passes an event further to us to handle
		private void WindowTabs_TabClick(object sender, string NewContentUrl) {
		} 
						
		private void ddCmd1_Click(object sender, System.EventArgs e) // edit
		{
			// Each favourite-list handler opens the same page with the same dialog size; the mode
			// parameter (none, add, remove) selects the view.
			jscript.openDialog(this, "../AddressBook/FavoriteList/ViewLists.aspx?key="+Server.UrlEncode(CurrentEntry.Key),favListWidth,favListHeight);
			Bind();
			Content.RefreshContent();
		}
		private void ddCmd2_Click(object sender, System.EventArgs e) // add
		{
			jscript.openDialog(this, "../AddressBook/FavoriteList/ViewLists.aspx?mode=add&key="+Server.UrlEncode(CurrentEntry.Key),favListWidth,favListHeight);
			Bind();
			Content.RefreshContent();
		}
		private void ddCmd3_Click(object sender, System.EventArgs e) // remove
		{
			jscript.openDialog(this, "../AddressBook/FavoriteList/ViewLists.aspx?mode=remove&key="+Server.UrlEncode(CurrentEntry.Key),favListWidth,favListHeight);
			Bind();
			Content.RefreshContent();
		}

		private void ddCreateOpp_Click(object sender, System.EventArgs e) 
		{			
			// Opens a new opportunity dialog with the current entry passed as masterKey.
			jscript.openDialog(this, "TabDialogFrame.aspx?TabDialog=Opportunity&masterKey=" + Server.UrlEncode(CurrentEntry.Key),680,570);
			Bind();
			Content.RefreshContent();
		}		
		private void ddCreateCase_Click(object sender, System.EventArgs e) 
		{
			jscript.openDialog(this, "TabDialogFrame.aspx?TabDialog=CustomerCase&masterKey=" + Server.UrlEncode(CurrentEntry.Key),680,560);
			Bind();
			Content.RefreshContent();
		}		
		private void ddCreateTask_Click(object sender, System.EventArgs e) 
		{
			// Only rebinds and refreshes the content; no dialog is opened.
			Bind();
			Content.RefreshContent();
		}		
		private void ddCreateAppt_Click(object sender, System.EventArgs e) 
		{
			Bind();
			Content.RefreshContent();
		}		
		private void ddWriteEmail_Click(object sender, System.EventArgs e) 
		{
			Bind();
			Content.RefreshContent();
		}		

	}	
}
