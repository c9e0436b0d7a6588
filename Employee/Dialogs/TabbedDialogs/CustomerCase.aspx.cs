/*
 * Runs a tabbed ASP.NET dialog that shows, creates and edits a customer service case. OnInit takes
 * the string resource manager from session and runs the base initialisation. On
 * SessionExpireException it shows the expired-session panel and keeps the posted note text;
 * otherwise it builds the toolbar, its dropdown menus and the tabs from DialogTabs.xml. Page_Load
 * picks edit mode when a key is given, or new mode built from the user's default entry or from a
 * parent key, then calls SetMenus to attach client-side click scripts and sets the prev/next
 * buttons. Prev/next walk a comma-separated key list kept in session, and several toolbar handlers
 * emit scripts that open modal pages and then post back with a "refresh" argument so Page_Load
 * rereads the entry.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using RenvaZa;
using Valraria.Data;
using Valraria.Data.Query;
using Valraria.Employee;
using Valraria.Employee.StaticClasses;
using Valraria.Web;
using Valraria.Web.UI;
using Valraria.Web.UI.ActionsFooter;
using Valraria.Web.UI.WindowTabs;
using System.Web.Profile;

using Karamasoft.WebControls.UltimateSpell;

using Valraria.Web.UI.Website;
using Valraria.Web.UI.Website.ClientScriptHelpers;


namespace Valraria.Employee.Dialogs.TabbedDialogs {
	/// <summary>
	/// Case dialog page on top of MaxTabbedCaseDialog; it implements IRequiresSessionState because
	/// almost every step reads or writes session values.
	/// </summary>
	public class CustomerCase : MaxTabbedCaseDialog, IRequiresSessionState {
		/// <summary>
		/// Popup size passed to every FavoriteLists dialog opened by the three favorites commands.
		/// </summary>
		const int favListWidth = 385;
		const int favListHeihgt = 510;

		protected HtmlGenericControl pageTitle;
		protected TextBox notetext;
		protected Panel SavedNoteTextPanel;
		protected Panel panelExpiredSession;
		protected Panel panelNothingSelected;
		protected HtmlInputHidden hidDialogKey;
		protected HtmlForm Form1;
		protected Panel ScriptHolder;
		/// <summary>
		/// Taken from session at the very start of OnInit; every label and message lookup in this
		/// class goes through it, so nothing may read strings before it is set.
		/// </summary>
		private StrResourceMgr m_StrResMgr;
		protected MaxToolbarButton btnUp;
		protected MaxToolbarButton btnDn;
		protected MaxToolbarButton btnMonitor;
		private MaxToolbarButton btnKnowledge;
		private MaxToolbarButton btnResolve;
		private MaxToolbarButton btnAssign;
		private MaxToolbarButton btnEscalate;
		private MaxWindowTab mainTab;
		private MaxToolbarDropdownCommand ddCreateTask;
		private MaxToolbarDropdownCommand ddCreateAppt;
		private MaxToolbarDropdownCommand ddCreateOpportunity;
		private MaxToolbarDropdownCommand ddMakeCall;
		private MaxToolbarDropdownCommand ddReceiveCall;
		private MaxToolbarDropdownCommand ddTimeTask;
		private MaxToolbarButton btnProps;
		private MaxToolbarButton btnPrint;
		private UltimateSpell spell;

		/// <summary>
		/// Called from OnInit before base.OnInit, so these strings exist even when base
		/// initialisation throws SessionExpireException and only the expired-session panel is
		/// shown.
		/// </summary>
		private void SetInterfaceStrings() {
			pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_CC_DIALOG_TITLE");
			interfaceStringSessionTimeout = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_TIME_OUT");
			interfaceStringSessionExpired = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED");
			interfaceStringExpireReason = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED_REASON");
			interfaceStringNoteNotSaved = m_StrResMgr.GetString(-1, "MSG_NOTE_NOT_SAVED");
			interfaceStringNoteSaveHint = m_StrResMgr.GetString(-1, "MSG_NOTE_SAVE_HINT");
			interfaceStringUnableCreateCase = m_StrResMgr.GetString(-1, "MSG_CS_UNABLE_CREATE");
			interfaceStringCreateCaseRequire = m_StrResMgr.GetString(-1, "MSG_CS_CREATE_CASE_REQUIRE");
			interfaceStringSelABook = m_StrResMgr.GetString(-1, "MSG_CS_SEL_ABOOK_ENTRY");
		}

		/// <summary>
		/// Casts the request's profile to DefaultProfile; a profile of any other type would make
		/// this getter throw InvalidCastException.
		/// </summary>
		protected DefaultProfile Profile {
			get {
				return (DefaultProfile)Context.Profile;
			}
		}

		protected ASP.global_asax ApplicationInstance {
            get { return (ASP.global_asax)base.Context.ApplicationInstance; }
        }

		protected void Page_Load(object sender, System.EventArgs e) {
			// Reset on every request; the assign, escalate, monitor and resolve handlers run after
			// Page_Load and set it back to true, and OnActionClick reads it on Edit.
			this.Dirty = false;
			// The "refresh" argument comes from the postback references placed in the assign,
			// escalate and monitor scripts, so the entry is reread from storage once the modal
			// page is done.
			if( Request["__EVENTARGUMENT"] == "refresh") {
				CurrentEntry = ReadEntry(CurrentEntryKey);
				Content.RefreshContent();
			}
			// Footer captions are set on every request, postbacks included, so they follow the
			// resource manager of the current session.
			this.ActionsFooter.SetAddBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_ADD") + "...");
			this.ActionsFooter.SetEditBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_EDIT"));
			this.ActionsFooter.SetDeleteBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_DEL"));
			this.ActionsFooter.SetCloseBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_CLOSE"));
			this.ActionsFooter.SetDownloadBtnText(m_StrResMgr.GetString(-1, "GEN_KB_DOWNLOAD"));
			this.ActionsFooter.SetSaveBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_SAVE"));
			this.ActionsFooter.setOKBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_OK"));
			this.ActionsFooter.SetCancelBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL"));
			// The mode and the entry are chosen only on the first request; later postbacks reuse
			// the base dialog's stored CurrentEntryKey, CurrentEntry and Mode.
			if(!IsPostBack) {
				// A non-empty key in the query string opens an existing case for editing; null and
				// "" both fall through to new mode.
				if(Request["key"] != null && Request["key"] != "") {
					this.Mode = MaxTabbedDialogMode.Edit;
					this.CurrentEntryKey = Request["key"];
					this.CurrentEntry = this.ReadEntry(this.CurrentEntryKey);
					this.CurrentNewEntryMode = MaxTabbedCaseDialogNewEntryMode.None;
				}
				else {
					// New mode starts with Cancel, the dialog controls and Monitor disabled until
					// a first save succeeds.
					this.Mode = MaxTabbedDialogMode.New;
					ActionsFooter.DisableCancelButton();
					DisableControls();
					btnMonitor.Disabled = true;
			
					// entryType=defaultEntry edits the current user's default case entry, used as
					// a template, instead of creating a real case.
					if (Request["entryType"] == "defaultEntry") {
						DefaultCSCaseEntry oDefCSCase = this.cscaseAccess.ReadDefaultCSCaseEntry( ((Valraria.Web.MaxData)this).CurrentUser.Key );
						this.CurrentEntry = oDefCSCase;
						this.CurrentEntryKey = this.CurrentEntry.Key;
						this.CurrentNewEntryMode = MaxTabbedCaseDialogNewEntryMode.Default;
					}
					else {
						// The parent key comes from masterKey when present; otherwise from
						// MaxPageKeyManager.GetKey(1); if both are empty the nothing-selected
						// panel is shown.
						string sParentKey = "";
						if(Request["masterKey"] == null || Request["masterKey"] == "") {
							MaxPageKeyManager keyManager = new MaxPageKeyManager(this.Page);
							string keyValue = keyManager.GetKey(1);
							if (keyValue != "") {
								sParentKey = keyValue;
							}
						}
						else {
							sParentKey = Request["masterKey"];	
						}

						if (sParentKey != "") {
							// For type code 2 the parent is read through ReadEntry as a case, and
							// its own parent and contact are carried over. For codes 10, 11, 12
							// and 1 the parent key is used as is; any other code leaves
							// PreviousEntryKey unchanged.
							int iParentType = ObjectType.GetObjectType(sParentKey);
							this.ParentContactKey = string.Empty;

							if (iParentType == 2) {
								CSCase oParentCase = ReadEntry(sParentKey);
								this.PreviousEntryKey = oParentCase.ParentKey;
								this.ParentContactKey = oParentCase.ContactKey.Value;
							}
							else if (iParentType == 10 || iParentType == 11 || iParentType == 12 || iParentType == 1) {
								this.PreviousEntryKey = sParentKey;
							}

							// The user's default entry supplies the initial field values of the
							// new case built below.
							DefaultCSCaseEntry oDefCSCase = this.cscaseAccess.ReadDefaultCSCaseEntry( ((Valraria.Web.MaxData)this).CurrentUser.Key );
							
							// A previous entry of type 11 must pass CheckIfContactsParentPublic.
							// On false the form is emptied, an alert is shown and the window is
							// closed, returning before any menus are wired.
							if (ObjectType.GetObjectType(this.PreviousEntryKey) == 11) {
								if (!CheckIfContactsParentPublic(this.PreviousEntryKey)) {
									this.Form1.Controls.Clear();
									SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_CC_CANNOT_CREATE_CASE"));
									JavaScript.CloseWindow(this);
									return;
								}	
							}


							// The new case is built from the previous entry key plus the
							// default-entry values; its key becomes CurrentEntryKey for later
							// postbacks.
							this.CurrentEntry = new CSCase(this.PreviousEntryKey, oDefCSCase);
							this.CurrentEntry.SetFieldLabels();

							// ParentContactKey was reset to empty above, so the contact is copied
							// only when the parent was itself a case.
							if (this.ParentContactKey != string.Empty) {
								this.CurrentEntry.ContactKey.Value = this.ParentContactKey;
							}
							this.CurrentEntryKey = this.CurrentEntry.Key;
							this.CurrentNewEntryMode = MaxTabbedCaseDialogNewEntryMode.FromContact;
						}
						else {
							// With no parent key at all the method returns here, skipping SetMenus
							// and the prev/next set-up.
							this.panelNothingSelected.Visible = true;
							return;
						}
					}
				}
			}
			if (CurrentEntry != null) {
				SetMenus(CurrentEntry, CurrentEntryKey);
			}
			else
				ActionsFooter.DisableCancelButton();
			// Runs for every request that reaches here, including postbacks, so the prev/next
			// state follows the current key.
			EnablePrevNextButtons();
			// Stores the contact key, or the case's parent key when the contact is empty; for
			// example contact "" and parent "P1" gives "P1".
			if (CurrentEntry != null)
				hidDialogKey.Value = CurrentEntry.ContactKey.Value.Equals(string.Empty) ? CurrentEntry.ParentKey : CurrentEntry.ContactKey.Value;
		}

		/// <summary>
		/// Builds the client-side onclick scripts for the toolbar and menus from the case key.
		/// Returns early for a null case or an empty key, leaving earlier scripts in place. Every
		/// caller passes CurrentEntry as oCase, so the CurrentEntry-based items below use the same
		/// case.
		/// </summary>
		private void SetMenus(CSCase oCase, string sCurrentEntryKey) {
			if (oCase == null || sCurrentEntryKey.Equals(string.Empty))
				return;

			string sWhatToCreate = "";

			// URL-encoded once and placed inside single-quoted JavaScript string arguments.
			string sCaseKey = Server.UrlEncode(oCase.Key);
			
			// The "if (!f()) return false;" form cancels the click's postback whenever the client
			// function returns false.
			ddCreateTask.OnClickMethod = string.Format("if (!createTask('{0}')) return false;", sCaseKey);
			ddCreateAppt.OnClickMethod = string.Format("if (!createAppt('{0}','{1}')) return false;", sCaseKey, sWhatToCreate);
			btnProps.OnClickMethod	= string.Format("openDialog('CSProperties.aspx?key={0}', 270, 310); return false;", sCaseKey);
			btnPrint.OnClickMethod = string.Format("openDialog('CSPrintView.aspx?key={0}',740,540); return false;", sCaseKey);

			// Without the OpportunityInsert right the item is disabled instead of getting a
			// script.
			if (CurrentUser.Rights.OpportunityInsert.Value)
				ddCreateOpportunity.OnClickMethod = string.Format("if (!createOpp('{0}','{1}')) return false;", sCaseKey, Server.UrlEncode(oCase.ContactKey.Value));
			else
				ddCreateOpportunity.Disabled = true;

			// The call and timer items get their real scripts here, replacing the menu-hiding
			// script given to them in OnInit.
			if (ddMakeCall != null)
				ddMakeCall.OnClickMethod = string.Format("if ( !openPhoneMakeCallFromDialog('{0}', '{1}') ) return false;", Server.UrlEncode(CurrentEntry.Key), "cases");

			if (ddReceiveCall != null)
				ddReceiveCall.OnClickMethod = string.Format("if ( !openPhoneTimerFromDialog('{0}', '{1}') ) return false;", Server.UrlEncode(CurrentEntry.Key), "cases");

			if (ddTimeTask != null)
				ddTimeTask.OnClickMethod = string.Format("if ( !openTimerHelperDialog('{0}', '{1}') ) window.close();", "cases", Server.UrlEncode(CurrentEntry.Key));

			// Uses CurrentEntryKey rather than oCase.Key; btnResolve_Click then runs only when
			// ResolveCaseDialog returns true.
			string resolveMethod = string.Format("if (!ResolveCaseDialog('{0}')) return false;", Server.UrlEncode(this.CurrentEntryKey));
			btnResolve.OnClickMethod = resolveMethod;

			// Spell-button state is recomputed because menus are rebuilt whenever the shown entry
			// changes.
			SetSpellButton();
		}

		/// <summary>
		/// Applies the toolbar rules in order: rights, then open-entry buttons, then resolved
		/// status, then new-mode overrides, and finally the address-book restriction. The later
		/// steps only disable buttons, so moving them earlier would let the rights check re-enable
		/// them.
		/// </summary>
		public override void EnableToolbarButtons() {
			if( CurrentEntry != null) {
				// The knowledge button is usable only when the case has an article number, and
				// only outside new mode.
				if(Mode != MaxTabbedDialogMode.New)
					btnKnowledge.Disabled = (CurrentEntry.ArticleNumber.Value == "");
			}
			#region Disable tool bar buttons
			// Assign, Resolve and Escalate all depend on the CustomerServiceModify right.
			btnAssign.Disabled = !CurrentUser.Rights.CustomerServiceModify.Value;
			btnResolve.Disabled = !CurrentUser.Rights.CustomerServiceModify.Value;
			btnEscalate.Disabled = !CurrentUser.Rights.CustomerServiceModify.Value;

			if(CurrentEntry != null) {
				if (Mode != MaxTabbedDialogMode.New) {
					btnPrint.Disabled = false;
					btnProps.Disabled = false;
				}
			}

			//
			// disable 'resolve' if the status is already 'Resolved'
			//
			if( CurrentEntry != null ) {
				// Resolve is disabled when the current status, as a string, equals the FieldValue
				// of any option in the resolve status list.
				OptionList lstStatus = this.cscaseAccess.ReadStatusOptionListForResolve();
				foreach( Option resolvStatus in lstStatus ) {
					if( resolvStatus.FieldValue == CurrentEntry.Status.Value.ToString() ) {
						btnResolve.Disabled = true;
						break;
					}
				}
			}



			// In new mode the case is not saved yet, so these three stay disabled whatever the
			// user's rights.
			if( Mode == MaxTabbedDialogMode.New ) {
				btnAssign.Disabled = true;
				btnResolve.Disabled = true;
				btnEscalate.Disabled = true;
			}
			#endregion

			#region hide Prev next buttons if displaying record from addressbook
			// When hidden_pageId is missing from session, ToString on null throws; the empty catch
			// swallows it and leaves prev/next as they were.
			try {
				string sHiddenPageID = Session["hidden_pageId"].ToString();
				if (sHiddenPageID == "ab") {
					btnUp.Disabled = true;
					btnDn.Disabled = true;
				}
			}
			catch (Exception) {}
			#endregion
		}

		/// <summary>
		/// The resource manager and strings come first, then base.OnInit; the toolbar and tabs are
		/// built only when the base init succeeds.
		/// </summary>
		protected override void OnInit(EventArgs e) {
			this.m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
			this.SetInterfaceStrings();
			InitializeComponent();
			// Enables select-all (Ctrl+A) handling on the note text box.
			MaxData.EnableCtrlA(this.notetext);

			// On SessionExpireException the expired-session panel is shown and the method returns
			// without building the toolbar or tabs.
			try{
				base.OnInit(e);
			}
			catch (SessionExpireException) {
				this.panelExpiredSession.Visible = true;
				// The first posted field whose name ends in NOTETEXT, in any letter case, is
				// copied back into notetext so the typed note is not lost.
				foreach(string iterKey in Request.Form.AllKeys) {
					if(iterKey.ToUpper().EndsWith("NOTETEXT")){
						this.notetext.Text = Request[iterKey];
						this.SavedNoteTextPanel.Visible = true;
						break;
					}
				}
				return;
			}
			string rscName;
			string applicationPath = Request.ApplicationPath + "/Dialogs/TabbedDialogs/Tabs/";
			string imgPath = Request.ApplicationPath + "/images/";
		
			// Init ultimate spell button
			spell = this.InitSpellButton();
            spell.SpellButton.ToolTip = m_StrResMgr.GetString(-1, "GEN_CHK_SPELLING_DESCRIPTION_FLD_TOOLTIP");
			// Keeps the spell button in step with every toolbar enable or disable done by the base
			// dialog.
			OnAfterEnableToolbar += new MaxTabbedDialog.OnAfterEnableToolbarHandler(Dialog_OnAfterEnableToolbar);
			// Opens the left toolbar block; the literal at the end of the button region closes it.
			Toolbar.Controls.Add(new LiteralControl("<div class=toolbar_left_part>"));

			#region Add button to toolbar
			this.btnPrint = new MaxToolbarButton(imgPath + "TabbedDialogs/btn_toolbar_print.gif");
            btnPrint.Tooltip = m_StrResMgr.GetString(-1, "GEN_CS_PRINT_DETAIL_REPORT");
			Toolbar.Controls.Add(this.btnPrint);
			
			Toolbar.Controls.Add(spell);

			Toolbar.Controls.Add(new MaxToolbarSeparator());
			this.btnResolve = new MaxToolbarButton(imgPath + "TabbedDialogs/btn_toolbar_resolve.gif");
			this.btnResolve.Text = m_StrResMgr.GetString(-1, "GEN_CS_RESOLVE");
			this.btnResolve.Tooltip = m_StrResMgr.GetString(-1, "GEN_CS_RESOLVE_TOOLTIP");
			this.btnResolve.Click += new System.EventHandler(this.btnResolve_Click);
			Toolbar.Controls.Add(this.btnResolve);
			
			this.btnAssign = new MaxToolbarButton(imgPath + "TabbedDialogs/btn_toolbar_assign.gif");
			this.btnAssign.Text = m_StrResMgr.GetString(-1, "GEN_CS_ASSIGN");
			this.btnAssign.Tooltip = m_StrResMgr.GetString(-1, "GEN_CS_ASSIGN_TOOLTIP");
			this.btnAssign.Click += new System.EventHandler(this.btnAssign_Click);
			Toolbar.Controls.Add(this.btnAssign);
			
			this.btnEscalate = new MaxToolbarButton(imgPath + "TabbedDialogs/btn_toolbar_escalate.gif");
			this.btnEscalate.Text = m_StrResMgr.GetString(-1, "GEN_CS_ESCALATE");
			this.btnEscalate.Click += new System.EventHandler(this.btnEscalate_Click);
			this.btnEscalate.Tooltip = m_StrResMgr.GetString(-1, "GEN_CS_ESCALATE_TOOLTIP");
			Toolbar.Controls.Add(this.btnEscalate);

			this.btnMonitor = new MaxToolbarButton(imgPath + "TabbedDialogs/btn_toolbar_Monitor.gif");
			this.btnMonitor.Text = m_StrResMgr.GetString(-1, "GEN_CS_MONITOR");
			this.btnMonitor.Tooltip = m_StrResMgr.GetString(-1, "GEN_CS_MONITOR_TOOLTIP");
			this.btnMonitor.Disabled = true;
			this.btnMonitor.Click += new System.EventHandler(this.btnMonitor_Click);
			// Each favorites command first runs HideMenu on the client, then posts back to its
			// handler, which opens FavoriteLists in view, add or remove mode.
			MaxToolbarDropdown ddFavList = new MaxToolbarDropdown();
			ddFavList.ImageUrl = imgPath + "TabbedDialogs/btn_toolbar_favorite.gif";
			ddFavList.DownArrowImageUrl = imgPath + "ddm_downarrow.gif";
			ddFavList.Text = m_StrResMgr.GetString(-1, "GEN_CS_FAV_LIST");
			ddFavList.ID = "dd_favs";
			ddFavList.Width = 200;
			// Closes the favorites menu; also given to the call and timer items as a first script,
			// which SetMenus later replaces.
			string ddFavListMehtod = "HideMenu('" + ddFavList.ID + "')";
			Toolbar.Controls.Add(ddFavList);
			MaxToolbarDropdownCommand ddFavCmd1 = new MaxToolbarDropdownCommand();
			ddFavCmd1.Text = m_StrResMgr.GetString(-1, "GEN_CS_VIEW_FAV_LIST");
			ddFavCmd1.Click += new EventHandler(ddCmd1_Click);
			ddFavCmd1.OnClickMethod = ddFavListMehtod;
			ddFavList.Controls.Add(ddFavCmd1);
			MaxToolbarDropdownCommand ddFavCmd2 = new MaxToolbarDropdownCommand();
			ddFavCmd2.Text = m_StrResMgr.GetString(-1, "GEN_CS_ADD_TO_FAV_LIST");
			ddFavCmd2.Click += new EventHandler(ddCmd2_Click);
			ddFavCmd2.OnClickMethod = ddFavListMehtod;
			ddFavList.Controls.Add(ddFavCmd2);
			MaxToolbarDropdownCommand ddFavCmd3 = new MaxToolbarDropdownCommand();
			ddFavCmd3.Text = m_StrResMgr.GetString(-1, "GEN_CS_REMOVE_FROM_FAV_LIST");
			ddFavCmd3.Click += new EventHandler(ddCmd3_Click);
			ddFavCmd3.OnClickMethod = ddFavListMehtod;
			ddFavList.Controls.Add(ddFavCmd3);

			this.btnProps = new MaxToolbarButton(imgPath + "TabbedDialogs/btn_toolbar_property.gif");
			this.btnProps.Tooltip = m_StrResMgr.GetString(-1, "GEN_CS_PROP_TOOLTIP");
			Toolbar.Controls.Add(this.btnProps);

			Toolbar.Controls.Add(new MaxToolbarSeparator());
			
			// Actions dropdown, grouped by separators: opportunity; call and timer; meeting and
			// to-do; address book entry.
			MaxToolbarDropdown ddActions = new MaxToolbarDropdown();
			ddActions.ImageUrl = imgPath + "TabbedDialogs/btn_toolbar_action.gif";
			ddActions.Text = m_StrResMgr.GetString(-1, "GEN_CS_PROP_ACTIONS");
			ddActions.ID = "dd_actions";
			ddActions.DownArrowImageUrl = imgPath + "ddm_downarrow.gif";
			Toolbar.Controls.Add(ddActions);
			this.ddCreateOpportunity = new MaxToolbarDropdownCommand();
			this.ddCreateOpportunity.Text = m_StrResMgr.GetString(-1, "GEN_CS_PROP_CREATE_OPPT");
			this.ddCreateOpportunity.Click += new EventHandler(ddCreateOpportunity_Click);
			ddActions.Controls.Add(this.ddCreateOpportunity);
			//sep
			ddActions.Controls.Add(new MaxToolbarDropdownSeparator());
			this.ddMakeCall = new MaxToolbarDropdownCommand();
			this.ddMakeCall.Text = m_StrResMgr.GetString(-1, "MNU_AB_MAKECALL") + "...";
			this.ddMakeCall.OnClickMethod = ddFavListMehtod;
			ddActions.Controls.Add(this.ddMakeCall);
			this.ddReceiveCall = new MaxToolbarDropdownCommand();
			this.ddReceiveCall.Text = m_StrResMgr.GetString(-1, "MNU_AB_RECVCALL") + "...";
			this.ddReceiveCall.OnClickMethod = ddFavListMehtod;
			ddActions.Controls.Add(this.ddReceiveCall);
			this.ddTimeTask = new MaxToolbarDropdownCommand();
			this.ddTimeTask.Text = m_StrResMgr.GetString(-1, "MNU_TIMETASK") + "...";
			this.ddTimeTask.OnClickMethod = ddFavListMehtod;
			ddActions.Controls.Add(this.ddTimeTask);
			//sep
			ddActions.Controls.Add(new MaxToolbarDropdownSeparator());
			this.ddCreateAppt = new MaxToolbarDropdownCommand();
			this.ddCreateAppt.Text = m_StrResMgr.GetString(-1, "GEN_CS_SCHE_MEETING");
			this.ddCreateAppt.Click += new EventHandler(ddCreateAppt_Click);
			ddActions.Controls.Add(this.ddCreateAppt);
			this.ddCreateTask = new MaxToolbarDropdownCommand();
			this.ddCreateTask.Text = m_StrResMgr.GetString(-1, "GEN_CS_SCHE_TODO");
			this.ddCreateTask.Click += new EventHandler(ddCreateTask_Click);
			ddActions.Controls.Add(this.ddCreateTask);
			//sep
			ddActions.Controls.Add(new MaxToolbarDropdownSeparator());
			MaxToolbarDropdownCommand ddActCmd4 = new MaxToolbarDropdownCommand();
			ddActCmd4.Text = m_StrResMgr.GetString(-1, "GEN_CS_VIEW_ABOOK_ENTRY");
			ddActCmd4.Click += new EventHandler(ddActCmd4_Click);
			ddActions.Controls.Add(ddActCmd4);

			this.btnKnowledge = new MaxToolbarButton(imgPath + "TabbedDialogs/btn_toolbar_knowledge.gif");
			this.btnKnowledge.Click += new System.EventHandler(this.btnKnowledge_Click);
			this.btnKnowledge.Tooltip = m_StrResMgr.GetString(-1, "GEN_CS_VIEW_KB");
			Toolbar.Controls.Add(this.btnKnowledge);
			// Hidden rather than disabled, so the button takes no space when the edition has no
			// knowledge base.
			if (!Editions.isKnowledgeBaseAvailable(Session)) {
                btnKnowledge.Visible = false; //omgevingen zonder kb
			}
			#endregion

			Toolbar.Controls.Add(new LiteralControl("</div>"));
			// Opens the right toolbar block, which holds only the prev and next buttons and is
			// closed just after them.
			Toolbar.Controls.Add(new LiteralControl("<div class=toolbar_right_part>"));

			#region prev-next toolbar buttons
			// Both buttons have disabled images because EnablePrevNextButtons and
			// EnableToolbarButtons disable them often.
			this.btnUp = new MaxToolbarButton();
			this.btnUp.ImageUrl = imgPath + "TabbedDialogs/btn_toolbar_up.gif";
			this.btnUp.DisabledImageUrl = imgPath + "TabbedDialogs/btn_toolbar_up_disabled.gif";
			this.btnUp.Tooltip = m_StrResMgr.GetString(-1, "GEN_CS_PREV_ENTRY");
			this.btnUp.Click += new EventHandler(btnUp_Click);
			this.btnDn = new MaxToolbarButton();
			this.btnDn.ImageUrl = imgPath + "TabbedDialogs/btn_toolbar_down.gif";
			this.btnDn.DisabledImageUrl = imgPath + "TabbedDialogs/btn_toolbar_down_disabled.gif";
			this.btnDn.Tooltip = m_StrResMgr.GetString(-1, "GEN_CS_NEXT_ENTRY");
			this.btnDn.Click += new EventHandler(btnDn_Click);
			Toolbar.Controls.Add(this.btnUp);
			Toolbar.Controls.Add(this.btnDn);
			#endregion

			Toolbar.Controls.Add(new LiteralControl("</div>"));
 
			#region Tabs
			// The tabs tagged "opp" and "cs" are shown only when the logged-in user has
			// opportunity read and customer service read rights.
			User user = (User)Session["loggedInUser"];
				
			MaxWindowTabAccessRight[] requiredAccessRights = new MaxWindowTabAccessRight[] {
				new MaxWindowTabAccessRight( "opp", user.Rights.OpportunityRead.Value ),
				new MaxWindowTabAccessRight( "cs", user.Rights.CustomerServiceRead.Value ) 
			};
		    
			this.mainTab = WindowTabs.LoadFromXML("cs", Request.PhysicalApplicationPath + "/config/DialogTabs.xml", 
                applicationPath, requiredAccessRights);
			// A tab's caption comes from GEN_DLG_TAB_CS_ plus its upper-cased ID (ID "notes" gives
			// GEN_DLG_TAB_CS_NOTES); a null lookup keeps the text from the XML.
			foreach (MaxWindowTab tab in WindowTabs.Controls) {
				rscName = "GEN_DLG_TAB_CS_" + tab.ID.ToUpper();
				string rscTabText = m_StrResMgr.GetString(-1, rscName);
				if (rscTabText != null)
					tab.Text = rscTabText;
			}
			pageID = "cs";

			// Adds the configured custom actions listed under cc_dd_actions.
			base.LoadCustomActions("cc_dd_actions");

			#endregion
		}

		private void InitializeComponent() {
		}

		protected override void OnWindowTabClick() {
			base.OnWindowTabClick();
		}

		/// <summary>
		/// Wraps the base action handling. Edit may set a session flag that forces a reread; Save
		/// first asks the tab content to save and stops if it refuses. After a successful Save, or
		/// after Cancel, the entry is reread and the menus rebuilt; a failed Save disables the
		/// controls and returns false.
		/// </summary>
		protected override bool OnActionClick(MaxActionEventArgs args) {
			if( args.ActionButton == MaxActionEnum.Edit ) {
				// IsEditable_Flag is not updated in DefaultCSCaseEntry, hence check if there are UDFs modified
				if (Dirty) {
					Session["ForcecsRead"] = true;
				} else {
					// The UDF flag is consumed only once: it is removed and replaced by the
					// forced-read flag.
					if (Session["UDFsHaveBeenModifiedFlag"] != null) {
						Session.Remove("UDFsHaveBeenModifiedFlag");
						Session["ForceCSRead"] = true;
					}
				}
			}

			// Content may be null here; in that case the save check is skipped and only the base
			// handler runs.
			if( args.ActionButton == MaxActionEnum.Save && Content != null && !Content.DoAction(MaxActionEnum.ClickSaveButton) )
				return false;
			bool bResult = base.OnActionClick(args);
			if( args.ActionButton == MaxActionEnum.Save ) {
				if( !bResult ) {
					this.DisableControls();
					return false;
				}
				this.CurrentEntry = this.ReadEntry(this.CurrentEntryKey);
				SetMenus(this.CurrentEntry, this.CurrentEntryKey);
			}
			else if( args.ActionButton == MaxActionEnum.Cancel ) {
				this.CurrentEntry = this.ReadEntry(this.CurrentEntryKey);
				SetMenus(this.CurrentEntry, this.CurrentEntryKey);
			}
			// Runs for every action except a Save that fails in the content or in the base
			// handler; those two cases return early.
			Content.RefreshContent();
			ActionsFooter.SwitchMode();
			this.EnableToolbarButtons();
			return bResult;
		}
		
		private void btnPrint_Click(object sender, System.EventArgs e) {
			Page.RegisterStartupScript("","</script>");
			Content.RefreshContent();
		}

		/// <summary>
		/// Emits a script that opens AssignCase.aspx as a modal page and then posts back with
		/// "refresh", so Page_Load rereads the changed case.
		/// </summary>
		private void btnAssign_Click(object sender, System.EventArgs e) {
			this.Controls.Add(new LiteralControl(string.Format(@"<script language=""JavaScript"">
					openModalWindow_Gen(""../CSCases/AssignCase.aspx?key={0}"", 
										window, 
										""edge:raised;help:no;resizable:no;status:yes;scroll:no;dialogWidth:430px;dialogHeight:500px; "");
					{1};
					</script>"
				, Server.UrlEncode(this.CurrentEntryKey),
				this.Page.GetPostBackEventReference(this.Content, "refresh"))));
			// Marks the dialog changed; the entry is also reread now, ahead of the refresh
			// postback.
			this.Dirty = true;
			this.CurrentEntry = this.ReadEntry(this.CurrentEntryKey);
			Content.RefreshContent();
		}

		/// <summary>
		/// Same pattern as assign, using EscalateCase.aspx and a larger window; the reread happens
		/// only on the "refresh" postback.
		/// </summary>
		private void btnEscalate_Click(object sender, System.EventArgs e) {
			Content.RefreshContent();
			this.Controls.Add(new LiteralControl(string.Format(@"<script language=""JavaScript"">
					openModalWindow_Gen(""../CSCases/EscalateCase.aspx?key={0}"", 
										window, 
										""edge:raised;help:no;resizable:no;status:yes;scroll:no;dialogWidth:590px;dialogHeight:550px; "");
					{1};
					</script>"
				, Server.UrlEncode(this.CurrentEntryKey),
				this.Page.GetPostBackEventReference(this.Content, "refresh"))));
			this.Dirty = true;
		}

		/// <summary>
		/// Same pattern with monitorCase.aspx; note that btnMonitor starts disabled in both OnInit
		/// and new mode.
		/// </summary>
		private void btnMonitor_Click(object sender, System.EventArgs e) {
			Content.RefreshContent();
			this.Controls.Add(new LiteralControl(string.Format(@"<script language=""JavaScript"">
					openModalWindow_Gen(""../CSCases/monitorCase.aspx?key={0}"", 
										window, 
										""edge:raised;help:no;resizable:no;status:yes;scroll:no;dialogWidth:420px;dialogHeight:430px; "");
					{1};
					</script>"
				, Server.UrlEncode(this.CurrentEntryKey),
				this.Page.GetPostBackEventReference(this.Content, "refresh"))));
			this.Dirty = true;
		}

		/// <summary>
		/// The article key is looked up once for the check and again for the URL; each call queries
		/// articles anew.
		/// </summary>
		private void btnKnowledge_Click(object sender, System.EventArgs e) {
			Content.RefreshContent();
			if (GetArticleKey() != "") {
				jscript.openDialog(
					this.Page
					, "../KBase/contentArticleInfo.aspx?mode=edit&_key=" + Server.UrlEncode(GetArticleKey())
					, 700, 570);
			}
		}
		/// <summary>
		/// Finds at most one article whose ArticleNumber equals the case's; returns "" when there
		/// is no entry, no number or no match.
		/// </summary>
		private string GetArticleKey() {
			if (CurrentEntry != null) {
				ArticleAccess artAccess = ((Valraria.Web.MaxData)this).Master.CreateArticleAccess(LoginString);
				if (CurrentEntry.ArticleNumber.Value != string.Empty) {
					ArticleList lstArticles = artAccess.ReadList(Search.EQ("ArticleNumber", CurrentEntry.ArticleNumber.Value), 1);
					if (lstArticles != null && lstArticles.Count > 0) {
						Article article = lstArticles.Item(0);
						return article.Key;
					}
				}
			}
			return "";
		}

		/// <summary>
		/// Turns the session value "LIST(a,b,c)" into ["a","b","c"] by removing "LIST(" and every
		/// ")" and splitting on commas; returns null when the value is absent.
		/// </summary>
		private string[] GetKeys() {
			string searchString = "_cs_searchstring";
			string sKeyString = Session[searchString] as string;
			if (sKeyString == null) {
				return null;
			}
			sKeyString = sKeyString.Replace("LIST(", "").Replace(")", "");
			return sKeyString.Split(',');
		}

		/// <summary>
		/// Moves to the key before the current one. For keys [a,b,c] with current b the result is
		/// a; with current a, or a key not in the list, the key stays the same and the entry is
		/// just reread.
		/// </summary>
		private void btnUp_Click(object sender, System.EventArgs e) {
			string[] keys = this.GetKeys();
			string lastKey = "";
			int lastIndex = 0;
			foreach (string key in keys) {
				if (key == CurrentEntryKey) {
					if (lastKey != "") {
						this.CurrentEntryKey = lastKey;
					}
					break;
				}
				lastKey = key;
				lastIndex++;
			}
			this.CurrentEntry = this.ReadEntry(this.CurrentEntryKey);
			SetMenus(this.CurrentEntry, this.CurrentEntryKey);
			EnablePrevNextButtons();
			Content.RefreshContent();
		}

		/// <summary>
		/// Moves to the key after the current one. For [a,b,c] with current b it goes to c; with
		/// current c the bounds check keeps c.
		/// </summary>
		private void btnDn_Click(object sender, System.EventArgs e) {
			string[] keys = this.GetKeys();
			int currentIndex = 0;
			foreach (string key in keys) {
				if (key == CurrentEntryKey) {
					if (currentIndex + 1 < keys.Length) {
						CurrentEntryKey = keys[currentIndex + 1];
					}
					break;
				}
				currentIndex++;
			}
			this.CurrentEntry = this.ReadEntry(this.CurrentEntryKey);
			SetMenus(this.CurrentEntry, this.CurrentEntryKey);
			EnablePrevNextButtons();
			Content.RefreshContent();
		}

		/// <summary>
		/// Starts with both buttons disabled and enables them only when the key list exists, the
		/// dialog is not new and the current key is in the list. For [a] alone both stay disabled,
		/// because a is both first and last.
		/// </summary>
		private void EnablePrevNextButtons() {
			string [] keys = this.GetKeys();
			this.btnUp.Disabled = this.btnDn.Disabled = true;
			// A null key list returns before EnableToolbarButtons, so toolbar rights are not
			// reapplied on this path.
			if (keys == null) return;
			if (keys.Length > 0 && this.Mode != MaxTabbedDialogMode.New) {
				foreach (string key in keys) {
					if (key == this.CurrentEntryKey) {
						this.btnUp.Disabled = (this.CurrentEntryKey == keys[0]);
						this.btnDn.Disabled = (this.CurrentEntryKey == keys[keys.Length - 1]);
						break;
					}
				}
			}
			// Reapplied after prev/next, and may disable both again for the address-book page.
			EnableToolbarButtons();
		}
		private void btnProps_Click(object sender, System.EventArgs e) {
			jscript.openDialog(this, "CSProperties.aspx?key=" + Server.UrlEncode(this.CurrentEntry.Key), 270, 310);
			Content.RefreshContent();
		}

		/// <summary>
		/// Runs only after the client ResolveCaseDialog call from SetMenus allowed the postback;
		/// the entry is reread to show the new status.
		/// </summary>
		private void btnResolve_Click(object sender, System.EventArgs e) {
			this.Dirty = true;
			this.CurrentEntry = this.ReadEntry(this.CurrentEntryKey);
			Content.RefreshContent();
		}

		/// <summary>
		/// In new mode returns a confirm script that triggers the footer's save postback when
		/// accepted and cancels the click otherwise; in other modes returns "".
		/// </summary>
		private string ConfirmAndSaveMethod() {
			if (this.Mode == MaxTabbedDialogMode.New) {
				string sMessage = "if(confirm('" + m_StrResMgr.GetString(-1, "MSG_CONFIRM_SAVE_CASE") + "')){0};else return false;";
				return string.Format(sMessage, ActionsFooter.GetSaveButtonPostbackReference());
			}
			return "";
		}

		/// <summary>
		/// The real work is the client createTask script set in SetMenus; the server side only
		/// refreshes the tab content.
		/// </summary>
		private void ddCreateTask_Click(object sender, System.EventArgs e) {
			Content.RefreshContent();
		}

		private void ddCreateAppt_Click(object sender, System.EventArgs e) {
			Content.RefreshContent();
		}

		/// <summary>
		/// The address book dialog opens on the case's parent key; IE 7 or later gets 40 pixels
		/// less height, 560 becomes 520.
		/// </summary>
		private void ddActCmd4_Click(object sender, System.EventArgs e) {
			Content.RefreshContent();
			int dialogHeight = 560;
            if (Request.Browser.Browser == "IE" && Request.Browser.MajorVersion >= 7)
                dialogHeight -= 40;
            jscript.openDialog(this, "TabDialogFrame.aspx?TabDialog=AddressBook&key=" + Server.UrlEncode(this.CurrentEntry.ParentKey), 740, dialogHeight);
		}

		/// <summary>
		/// View mode, no mode argument; the add and remove handlers below differ only by the mode
		/// value.
		/// </summary>
		private void ddCmd1_Click(object sender, System.EventArgs e) {
			jscript.openDialog(this, "../FavoriteLists.aspx?usgctx=1&key=" + Server.UrlEncode(CurrentEntry.Key), favListWidth, favListHeihgt);
			Content.RefreshContent();
		}

		private void ddCmd2_Click(object sender, System.EventArgs e) {
			jscript.openDialog(this, "../FavoriteLists.aspx?usgctx=1&mode=add&key=" + Server.UrlEncode(CurrentEntry.Key), favListWidth, favListHeihgt);
			Content.RefreshContent();
		}

		private void ddCmd3_Click(object sender, System.EventArgs e) {
			jscript.openDialog(this, "../FavoriteLists.aspx?usgctx=1&mode=remove&key=" + Server.UrlEncode(CurrentEntry.Key), favListWidth, favListHeihgt);
			Content.RefreshContent();
		}

		private void ddCreateOpportunity_Click(object sender, System.EventArgs e) {
			Content.RefreshContent();
		}

		/// <summary>
		/// Returns true only when the contact has a parent key and parent name and that parent can
		/// be read. Throws on an empty key or when the contact itself cannot be found; a failing or
		/// empty parent lookup returns false instead. The address book access is created lazily and
		/// then kept in abEntryAccess.
		/// </summary>
		private bool CheckIfContactsParentPublic(string sContactKey) {
			if (sContactKey == "")
				throw new Exception("CheckIfContactsParentPublic: Contact Key is empty");

			if (this.abEntryAccess == null) {
				this.abEntryAccess = ((Valraria.Web.MaxData)this).Master.CreateAbEntryAccess(this.LoginString);
			}

			AbEntryList oList;
			try {
				oList = this.abEntryAccess.ReadList(Search.KEY(sContactKey));
				// An empty result is turned into an exception so the catch below reports a single
				// "unable to find" message.
				if (oList == null || oList.Count == 0)
					throw new Exception();
			}
			catch {
				throw new Exception("CheckIfContactsParentPublic: Unable to find a contact by the given Contact key.");
			}

			Contact oContactEntry = (Contact)oList.Item(0);
			if (oContactEntry == null)
				throw new Exception("CheckIfContactsParentPublic: Unable to find a contact by the given Contact key.");

			// A contact with no parent key or no parent name counts as having no usable parent.
			if (oContactEntry.ParentKey.Value == "" || oContactEntry.Parent.Value == "")
				return false;
			
			try {
				oList = this.abEntryAccess.ReadList(Search.KEY(oContactEntry.ParentKey.Value));
			}
			catch {
				return false;
			}

			if (oList == null || oList.Count == 0)
				return false;

			return true;
		}

		private void Dialog_OnAfterEnableToolbar(bool doEnable) {
			SetSpellButton();
		}

		/// <summary>
		/// Asks for the spell button only in new mode on a tab whose text is exactly "Notes";
		/// EnableSpellButton may still refuse for lack of rights.
		/// </summary>
		private void SetSpellButton() {
			if (this.CurrentTab.Text.CompareTo("Notes") == 0 && this.Mode == MaxTabbedDialogMode.New) {
				EnableSpellButton(true);
			}
			else {
				EnableSpellButton(false);
			}
		}

		/// <summary>
		/// Without the NoteModify right the button is always disabled. ScriptHolder is cleared
		/// first so only the latest state's script reaches the page. The enable script sets the
		/// normal icon; the disable script cancels the click and sets the grey icon, wrapped in
		/// try/catch in the browser.
		/// </summary>
		protected void EnableSpellButton(bool doEnable) {
			if (!CurrentUser.Rights.NoteModify.Value)
				doEnable = false;

			spell.PostBackOnOK		= false;
			spell.Enabled			= doEnable;
			spell.SpellButton.Enabled	= doEnable;
			ScriptHolder.Controls.Clear();
			if (doEnable) {
				ScriptHolder.Controls.Add(new LiteralControl(string.Format(@"<script defer=""defer"" type=""text/javascript"">
	document.getElementById(""{0}"").childNodes[0].childNodes[0].src='{1}/images/TabbedDialogs/btn_toolbar_spelling.gif';
	</script>", spell.ClientID, Request.ApplicationPath)));
			} else {
				string script = string.Format(@"document.getElementById(""{0}"").childNodes[0].onclick = ""return false"";
                document.getElementById(""{0}"").childNodes[0].childNodes[0].src='{1}/images/TabbedDialogs/btn_toolbar_spelling_disable.gif';",
					spell.ClientID, Request.ApplicationPath);
				ScriptHolder.Controls.Add(new LiteralControl("<script defer='defer' type='text/javascript'>try{" + script + "} catch(e){}</script>"));
			}
		}

		/// <summary>
		/// Tab switches change the tab text that SetSpellButton tests, so the spell state is
		/// recomputed.
		/// </summary>
		private void WindowTabs_TabClick(object sender, string NewContentUrl) {
			SetSpellButton();
		}

        /// <summary>
        /// Interface strings start empty; SetInterfaceStrings fills them during OnInit from the
        /// session's resource manager.
        /// </summary>
        protected string interfaceStringDialogTitle = "";
        protected string interfaceStringSessionTimeout = "";
        protected string interfaceStringSessionExpired = "";
        protected string interfaceStringExpireReason = "";
        protected string interfaceStringNoteNotSaved = "";
        protected string interfaceStringNoteSaveHint = "";
        protected string interfaceStringUnableCreateCase = "";
        protected string interfaceStringCreateCaseRequire = "";
        protected string interfaceStringSelABook = "";
	}
}
