using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using RenvaZa; 
using Valraria.Data;
using Valraria.Employee;
using Valraria.Employee.Dialogs;
using Valraria.Web;
using Valraria.Web.UI;
using Valraria.Web.UI.WindowTabs;
using ActionsFooter = Valraria.Web.UI.ActionsFooter;


namespace Valraria.Employee.Dialogs.TabbedDialogs
{
	/// <summary>
	/// Summary description for OpportunityTabDlg.
	/// </summary>
	public class OpportunityTabDlg : MaxTabbedOpportunityDialog, System.Web.SessionState.IRequiresSessionState
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.WebControls.TextBox notetext;		
		protected System.Web.UI.WebControls.Panel SavedNoteTextPanel;
		protected System.Web.UI.WebControls.Panel panelExpiredSession;
		protected System.Web.UI.WebControls.Panel panelNothingSelected;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidDialogKey;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Panel ScriptHolder;		
		private StrResourceMgr m_StrResMgr;		
		protected MaxToolbarButton btnUp;
		protected MaxToolbarButton btnDn;
		private MaxWindowTab mainTab;
		private MaxToolbarProgressBar progBar;
		private MaxToolbarDropdownCommand ddCreateTask;
		private MaxToolbarDropdownCommand ddCreateAppt;
		private MaxToolbarDropdownCommand ddMakeCall;
		private MaxToolbarDropdownCommand ddReceiveCall;
		private MaxToolbarDropdownCommand ddTimeTask;
		private MaxToolbarButton btnProps;
		private MaxToolbarButton btnPrint;
		private Karamasoft.WebControls.UltimateSpell.UltimateSpell spell;
		
		protected string interfaceStringDialogTitle="";
		protected string interfaceStringSessionTimeout="";
		protected string interfaceStringSessionExpired="";
		protected string interfaceStringExpireReason="";
		protected string interfaceStringNoteNotSaved="";
        protected string interfaceStringNoteSaveHint = "";
        protected string interfaceStringUnableCreateOppt = "";
        protected string interfaceStringCreateOpptRequire = "";		
		protected string interfaceStringSelABook = "";
	
		protected new System.Web.Profile.DefaultProfile Profile
		{
			get 
			{
				return (System.Web.Profile.DefaultProfile)this.Context.Profile;
			}
		}
		protected new ASP.global_asax ApplicationInstance
		{
			get 
			{
				return (ASP.global_asax)this.Context.ApplicationInstance;
			}
	}


		private void SetInterfaceStrings()
		{
			pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_OPPT_DIALOG_TITLE" );

			interfaceStringSessionTimeout = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_TIME_OUT");
			interfaceStringSessionExpired = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED");
			interfaceStringExpireReason = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED_REASON");
			interfaceStringNoteNotSaved = m_StrResMgr.GetString(-1, "MSG_NOTE_NOT_SAVED");
			interfaceStringNoteSaveHint = m_StrResMgr.GetString(-1, "MSG_NOTE_SAVE_HINT");
            interfaceStringUnableCreateOppt = m_StrResMgr.GetString(-1, "MSG_OPPT_UNABLE_CREATE_OPPT");
            interfaceStringCreateOpptRequire = m_StrResMgr.GetString(-1, "MSG_OPPT_CREATE_REQUIRE");
			interfaceStringSelABook = m_StrResMgr.GetString(-1, "MSG_CS_SEL_ABOOK_ENTRY");
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// button captions
            this.ActionsFooter.SetAddBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_ADD") + "...");
			this.ActionsFooter.SetEditBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_EDIT"));
			this.ActionsFooter.SetDeleteBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_DEL"));
			this.ActionsFooter.SetCloseBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_CLOSE"));
            this.ActionsFooter.SetDownloadBtnText(m_StrResMgr.GetString(-1, "GEN_KB_DOWNLOAD"));
            this.ActionsFooter.SetSaveBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_SAVE"));
            this.ActionsFooter.setOKBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_OK"));
	        this.ActionsFooter.SetCancelBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL"));

			Dirty = false;
			if( !IsPostBack )
			{
				try
				{
					// The scheduled flag is dropped only on the first request, so it survives
					// postbacks within the same dialog.
					Session.Remove("isCurrentOpportunityScheduled");
				}
				catch ( Exception)
				{}
			}
			// This runs on any request carrying the "refresh" argument, including postbacks. It
			// re-reads the entry from the store before refreshing the tab content.
			if(Request["__EVENTARGUMENT"] == "refresh")
			{
				CurrentEntry = ReadEntry(CurrentEntryKey);
				Content.RefreshContent();
			}
			if( !IsPostBack)
			{
				string sKey = Request["key"];


				// A key parameter means editing an existing entry. Without one a new entry is
				// built from the master record.
				if(!MaxData.IsNullOrIsEmpty( sKey))
				{
					this.pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_OPPT_INNER_TITLE");
						
					Mode = MaxTabbedDialogMode.Editing;

					GetExistingEntry( sKey );
				}
				else
				{
					this.pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_OPPT_ADD_OPPT");

					Mode = MaxTabbedDialogMode.AddingNew;
					// Strategy state is cleared before the new entry is built, so a new entry
					// starts with none.
					Tabs.StrategySession.Clear(this);

					// while data is being fetched, disable cancel button
					ActionsFooter.DisableCancelButton();
					DisableControls();

					try
					{
						GetNewEntry( sKey );
					}
					catch(MasterKeyNotFoundException )
					{
						// With no usable master key, Page_Load stops here. Menus, navigation
						// buttons and hidDialogKey are left unset.
						this.panelNothingSelected.Visible = true;
						return;
					}
				}
			}

			if( CurrentEntry == null)
			{
				ActionsFooter.DisableCancelButton();
			}

			// The strategy is read only on the first request, and only when the entry has a
			// non-empty Strategy value.
			if( !IsPostBack && CurrentEntry != null && CurrentEntry.Strategy.Value != "" )
			{
				try
				{
					OpportunityStrategy cStrategy = oppAccess.ReadOpportunityStrategy(CurrentEntry.Key);
					Session["___strat__CurrentStrategy"] = cStrategy;

					// set schedule date
					if (oppAccess.ReadIsOpportunityScheduled(CurrentEntry.Key))
					{
						Tabs.StrategySession.set_StrategyScheduleDate(this, CurrentEntry.StartDate);
					}
				}

				catch ( MxOpportunityUsingStrategyException )
				{
					// DoNothing
				}
				catch (Exception err)
				{
					// Any other failure ends the response. The localized message is followed by
					// the exception text inside an HTML comment, so the text is in the page source
					// but not shown.
					Response.Write( 
						String.Format( 
						m_StrResMgr.GetString(-1, "MSG_EXP_CANNOT_READ_STRATEGY") + "<!--  {0} .\n\n  -->"
						, err.ToString() 
						) 
						);
					Response.End();
					return;
				}
			}

			this.SetMenus( CurrentEntry );
			this.EnablePrevNextButtons();

			// do this at the end so as not to overwrite key by accident
			if(CurrentEntry != null)
			{
				hidDialogKey.Value = CurrentEntry.Key;
			}
		}

        /// <summary>
        /// Method to set the OnClickMethod for the toolbar dropdown command. These fields need the oppkey based on the master key.
        /// This was moved from the Page_Load to here, because this method is shared in the button event handlers, i.e. when the CurrentEntry gets modified (with the call of the .Read)
        /// </summary>
        /// <param name="oEntry"></param>
        private void SetMenus(Opportunity oEntry)
        {
            // With no entry the toolbar handlers keep whatever they had.
            if (oEntry == null)
                return;

            String emailKey = String.Empty;

            // Keys are URL-encoded before being placed inside the quoted JavaScript arguments.
            ddCreateTask.OnClickMethod = String.Format("if ( !createTask('{0}') ) return false;", Server.UrlEncode(oEntry.Key));
            ddCreateAppt.OnClickMethod = String.Format("if ( !createAppt('{0}','{1}') ) return false;", Server.UrlEncode(oEntry.Key), emailKey);

            btnProps.OnClickMethod = "openDialog('OppProperties.aspx?key=" + Server.UrlEncode(oEntry.Key) + "', 270, 370);return false;";
            btnPrint.OnClickMethod = "openDialog('OppPrintView.aspx?key=" + Server.UrlEncode(oEntry.Key) + "', 740, 540); return false;";

            if ( ddMakeCall != null )
                ddMakeCall.OnClickMethod = String.Format("if ( !openPhoneMakeCallFromDialog('{0}', '{1}') ) return false;", Server.UrlEncode(CurrentEntry.Key), "oppgrid" );
            if ( ddReceiveCall != null )
                ddReceiveCall.OnClickMethod = String.Format("if ( !openPhoneTimerFromDialog('{0}', '{1}') ) return false;", Server.UrlEncode(CurrentEntry.Key), "oppgrid");

            if (ddTimeTask != null)
                ddTimeTask.OnClickMethod = String.Format("if ( !openTimerHelperDialog('{0}', '{1}') ) window.close();", "oppgrid", Server.UrlEncode(CurrentEntry.Key));

            // Handle some javascript enabling in codebehind
            progBar.Percentage = oEntry.ProbabilityClosing.Value;

            //The javascript that check access right is written at the top level, so we can access rights specific for
            //spell button in codebehind.
            SetSpellButton();
        }

        // Overriding the standard call. We need to conditionally enable the
        // 'up' and 'down' navigation buttons based on what page we are on

        public override void EnableToolbarButtons()
        {
            try
            {
                // A missing "hidden_pageId" throws on ToString and is swallowed, leaving the
                // buttons as they were. A value of "ab" turns off record navigation.
                String sPageId = Session["hidden_pageId"].ToString();
                if (sPageId == "ab")
                {
                    this.btnUp.Disabled = true;
                    this.btnDn.Disabled = true;
                }
            }
            catch (Exception)
            {
                // This could be a null currentemployee, just ignore it
            }
        }

		/// <summary>
		/// Populate dialog with data from database
		/// </summary>
		/// <param name="sKey"></param>
		private void GetExistingEntry( string sKey )
		{
			CurrentEntryKey = sKey;
			CurrentEntry = ReadEntry(CurrentEntryKey);
		}


		/// <summary>
		/// Populate dialog fields with new entry
		/// </summary>
		/// <param name="sKey"></param>
		private void GetNewEntry( string sKey )
		{
			string sMasterKey = GetMasterKeyParameter();
			if (sMasterKey == String.Empty)
			{
				throw new MasterKeyNotFoundException();
			}

			// This must run before the Opportunity is constructed, because it sets
			// PreviousEntryKey and ParentContactKey, which are used below.
			this.GetParentKey( sMasterKey );

			DefaultOpportunityEntry defaultEntry;	

			defaultEntry = oppAccess.ReadDefaultOpportunityEntry(CurrentUser.Key);

			// The new entry takes PreviousEntryKey as its parent and the user's stored defaults as
			// its field values.
			CurrentEntry = new Valraria.Data.Opportunity(PreviousEntryKey, defaultEntry);
			CurrentEntry.SetFieldLabels();

			// Default currency
			if (CurrentEntry.RevenueCurrencyKey.Value.Length == 0)
				CurrentEntry.RevenueCurrencyKey.Value = oppAccess.ReadCorporateCurrencyKey();

			// The parent's contact is copied only when the defaults supply no contact.
			if( !MaxData.IsNullOrIsEmpty(ParentContactKey) && CurrentEntry.ContactKey.Value == string.Empty)
			{
				CurrentEntry.ContactKey.Value = ParentContactKey;
			}

			CurrentEntry.Status.Value = 2;
			// Formatting today's date as a short date string and parsing it back gives a value
			// with no time of day.
			CurrentEntry.StartDate.Value = MaxData.ParseStringToMxDateTime( DateTime.Today.ToShortDateString() );
		}


		/// <summary>
		/// Read masterKey to get parent objecttype and key
		/// Populates ContactTabDlg fields but doesn't save them to database
		/// </summary>
		/// <param name="sMasterKey"></param>
		private void GetParentKey( string sMasterKey)
		{
			int nObjectType = ObjectType.GetObjectType( sMasterKey );
			Opportunity opp;
			CSCaseAccess csAccess;
			CSCaseList csList;
			switch( nObjectType )
			{
				case 3:
					// The master key is read as an opportunity. The new entry inherits that
					// opportunity's parent and contact rather than pointing at the opportunity
					// itself.
					opp = this.ReadEntry(sMasterKey);
					if( opp == null)
					{
						throw new MasterKeyNotFoundException();
					}
					PreviousEntryKey = opp.ParentKey;
					ParentContactKey = opp.ContactKey.Value;
					return;
				case 2:
					csAccess = Master.CreateCSCaseAccess(LoginString);
                    csAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));
					// Reads by key. No result, or an empty list, means the master cannot be used
					// as a parent.
					csList = csAccess.ReadList(Search.KEY(sMasterKey));
					if( csList == null || csList.Count < 1 )
					{
						throw new MasterKeyNotFoundException();
					}
					PreviousEntryKey = csList.Item(0).ParentKey;
					// An empty case contact leaves ParentContactKey unchanged.
					if(csList.Item(0).ContactKey.Value != "")
					{
						ParentContactKey = csList.Item(0).ContactKey.Value;
					}
					return;
				case 1:
				case 10:
				case 11:
				case 12:
					// For these object types the master key itself becomes the parent.
					PreviousEntryKey = sMasterKey;
					break;
				// Any other object type leaves PreviousEntryKey untouched.
				default:
					break;
			}
		}


		/// <summary>
		/// Try to retrieve the master key from 1. query string parameters or 2. the page key manager
		/// </summary>
		/// <returns></returns>
		private string GetMasterKeyParameter()
		{
			// Request[] searches query string, form, cookies and server variables, so masterKey
			// may come from any of them.
			string sMasterKey = Request["masterKey"];

            if (MaxData.IsNullOrIsEmpty(sMasterKey))
			{
                    sMasterKey = string.Empty;

                    String mkNow = string.Empty;

                    MaxPageKeyManager keyMgr = new MaxPageKeyManager(this);

                    // Falls back to slot 1 of the page key manager. If that is empty too, the
                    // empty string is returned and the caller throws MasterKeyNotFoundException.
                    if ((mkNow = keyMgr.GetKey(1)) != string.Empty)
                    {
                        return mkNow;
                    }
			}

			return sMasterKey;
		}

		/******** EVENT HANDLERS ********/

		#region Event Handlers region
       
        /// <summary>
        /// Overridden Function which determines what other processing needs to happen on the 
        /// page otherwise 'normal' handling is to occur. In our case one thing different is that
        /// we need to tell it to save Opportunity Index values...
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
		protected override bool OnActionClick(ActionsFooter.MaxActionEventArgs args)
		{
			// We need to do some extra processing on save when we are saving opportunity index values
			// here we check for the flag that somewhere else set in the session.
			if(args.ActionButton == Valraria.Web.UI.ActionsFooter.MaxActionEnum.Save && Session["UDFsHaveBeenModifiedFlag"] != null  )
			{
				Session.Remove("UDFsHaveBeenModifiedFlag");
				Session["ForceOppRead"] = true;
			}
			// End extra processing for opp indexes

			bool success = base.OnActionClick(args);

			if(Valraria.Web.UI.ActionsFooter.MaxActionEnum.Add == args.ActionButton)
			{
				// A failed add returns before SwitchMode and RefreshContent, so the footer stays
				// in its current mode.
				if(!success)
				{
					DisableControls();
					return false;
				}
                // Call SetMenus after the child entry is added, so that
                // the menu links point to the new entry instead of the parent entry.
                CurrentEntry = ReadEntry(CurrentEntryKey);
                if (CurrentEntry != null)
                {
                    this.SetMenus(CurrentEntry);
                }

			}
			else if (Valraria.Web.UI.ActionsFooter.MaxActionEnum.Edit == args.ActionButton)
			{
				// Override this to make sure the correct currency value is on the active opportunity
				CurrentEntry = ReadEntry(CurrentEntryKey);
			}
			// Runs after every action except a failed add.
			ActionsFooter.SwitchMode();
			Content.RefreshContent();

			return success;
		}

		/// <summary>
		/// Returns a string array of keys used to determine the context
		/// for the record navigation buttons
		/// </summary>
		/// <returns></returns>

		private string[] GetKeys()
		{
			string method = "_opp_searchstring";

			// A dialog-list search string takes precedence over the opportunity search string.
			// When neither is in session the method returns null.
			if (Session["__DialogListSearchString"] != null)
				method = "__DialogListSearchString";

			string NKStr = Session[method] as string;

			if (NKStr == null)
				return null;
			
			// The stored list looks like "LIST(k1,k2,k3)". Stripping "LIST(" and every ")" then
			// splitting on commas gives ["k1","k2","k3"]. A key that itself contained ")" or ","
			// would be cut apart.
			NKStr = NKStr.Replace("LIST(", "").Replace(")", "");

			return NKStr.Split(new char[] { ',' });
		}		

		/// <summary>
		///  This button allows us to move up from this opportunity to the previous one in some context
		/// </summary>

		private void btnUp_Click(object sender, System.EventArgs e)
		{
			string[] NKKeys = GetKeys();
			string lastKey = "";
            int myIndex = 0;

			// lastKey trails one step behind. If the current key is first in the list, or is
			// absent, CurrentEntryKey stays unchanged and the same entry is re-read below.
			foreach (string NKKey in NKKeys)
			{
				if (NKKey == CurrentEntryKey) 
				{
					if (lastKey != "")
					{
                        string previousKey = lastKey;
                        CurrentEntryKey = previousKey;
						break;
					}
					else
						break; // end of the list
				}

				lastKey = NKKey; // save it away - may use it in next iteration
                myIndex++;
			}

			// Strategy session state is cleared before reading the newly selected entry, so it is
			// not left over from the entry just viewed.
			Tabs.StrategySession.Clear(this);
			CurrentEntry = ReadEntry(CurrentEntryKey);
			EnablePrevNextButtons();
			if(CurrentEntry != null)
			{
				progBar.Percentage = CurrentEntry.ProbabilityClosing.Value;
			}

			Content.RefreshContent();
		}

		/// <summary>
		/// This button allows us to move down from this opportunity to the next one in some context
		/// </summary>
		private void btnDn_Click(object sender, System.EventArgs e)
		{
			string[] NKKeys = GetKeys();
			int myIndex = 0;

			foreach (string NKKey in NKKeys)
			{
				if (NKKey == CurrentEntryKey)
				{
					// Moves only while a following key exists. On the last key the current entry
					// is kept.
					if (myIndex + 1 < NKKeys.Length)
					{
                        string nextKey = NKKeys[myIndex + 1];
                        CurrentEntryKey = nextKey;
						break;
					}
					else
						break; // end of the list
				}
				myIndex++;
			}

			Tabs.StrategySession.Clear(this);
			CurrentEntry = ReadEntry(CurrentEntryKey);
			EnablePrevNextButtons();
            if (CurrentEntry != null)
			{
				progBar.Percentage = CurrentEntry.ProbabilityClosing.Value;
			}

			Content.RefreshContent();
		}

		/// <summary>
		/// Disable the spinner buttons if there are no search results
		/// </summary>
		private void EnablePrevNextButtons()
		{
			string[] NKKeys = GetKeys();

			// Both buttons start disabled, so every early return leaves navigation off. That
			// covers no search list, an empty list, adding a new entry, and a current key that is
			// not in the list.
			btnUp.Disabled = btnDn.Disabled = true;

			if (NKKeys == null)
				return;

		    if( NKKeys.Length >0 && Mode != MaxTabbedDialogMode.AddingNew )
			{
				foreach (string NKKey in NKKeys)
				{ 
					if (NKKey == CurrentEntryKey) 
			        {
						// The first entry cannot go up and the last cannot go down. A one-key list
						// disables both.
						btnUp.Disabled = CurrentEntryKey == NKKeys[0];
						btnDn.Disabled = CurrentEntryKey == NKKeys[NKKeys.Length-1];

						return;
				    }
				}
			}
		}
		#endregion

		#region Toolbar Buttons
		protected override void OnInit(System.EventArgs e)
		{
			// The string manager must be loaded before SetInterfaceStrings and every caption
			// lookup below.
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"]; 
			SetInterfaceStrings();

			InitializeComponent();
			this.Error += new System.EventHandler(this.OpportunityTabDlg_Error);

			MaxData.EnableCtrlA( this.notetext );

			try
			{
				// If the base throws SessionExpireException, the toolbar and tabs below are never
				// built.
				base.OnInit (e);
				}
			catch(SessionExpireException )
			{
				this.panelExpiredSession.Visible = true;
				foreach( string key in Request.Form.AllKeys )
				{
					// Control IDs carry naming-container prefixes, so the note field is matched by
					// suffix. Unsaved note text is restored from the first match so the user can
					// copy it.
					if( key.ToUpper().EndsWith("NOTETEXT"))
					{
						this.notetext.Text = Request[key];
						this.SavedNoteTextPanel.Visible = true;
						break;
					}
				}
				return;
			}

			// create some common vars derrived off the Request object
			// used in many places and reloaded on postback so cannot be instance vars etc.
			// local content page urls used in several places.
			string sTabPagesDir = Request.ApplicationPath + "/Dialogs/TabbedDialogs/Tabs/";
			string sRegularIconsDir = Request.ApplicationPath + @"/images/";	
		
			// now deal with the toolbar
			Toolbar.Controls.Add( new LiteralControl("<div class=toolbar_left_part>") );

			// Print button shows print window
			btnPrint = new MaxToolbarButton(sRegularIconsDir + "TabbedDialogs/btn_toolbar_print.gif");
			btnPrint.Tooltip = m_StrResMgr.GetString(-1, "GEN_OPPT_PRINT_DETAILED_REPORT");
			Toolbar.Controls.Add(btnPrint);

			// Use SpellButton Control instead

			spell = this.InitSpellButton();
			spell.SpellButton.ToolTip = m_StrResMgr.GetString(-1, "GEN_CHK_SPELLING_DESCRIPTION_FLD_TOOLTIP");
			Toolbar.Controls.Add(spell);

				OnAfterEnableToolbar += new OnAfterEnableToolbarHandler( Dialog_OnAfterEnableToolbar);

			Toolbar.Controls.Add(new MaxToolbarSeparator());

			// Show properties as pop-up menu
			btnProps = new MaxToolbarButton(sRegularIconsDir + "TabbedDialogs/btn_toolbar_property.gif");
			btnProps.Tooltip = m_StrResMgr.GetString(-1, "GEN_OPPT_PROPERTIES");
			Toolbar.Controls.Add(btnProps);

			//get some string resources for toolbar;
			MaxToolbarDropdown ddActions = new MaxToolbarDropdown();
			ddActions.Width=200;
			ddActions.ImageUrl = sRegularIconsDir + "TabbedDialogs/btn_toolbar_action.gif";
			ddActions.Text = m_StrResMgr.GetString(-1, "GEN_OPPT_ACTIONS");
			ddActions.ID = "dd_actions";
			ddActions.DownArrowImageUrl = sRegularIconsDir + "ddm_downarrow.gif";

			Toolbar.Controls.Add(ddActions);
			ddMakeCall = new MaxToolbarDropdownCommand();
			ddMakeCall.Text = m_StrResMgr.GetString(-1, "MNU_AB_MAKECALL") + "...";
			ddActions.Controls.Add(ddMakeCall);

			ddReceiveCall = new MaxToolbarDropdownCommand();
			ddReceiveCall.Text = m_StrResMgr.GetString(-1, "MNU_AB_RECVCALL") + "...";
			ddActions.Controls.Add(ddReceiveCall);

			ddTimeTask = new MaxToolbarDropdownCommand();
			ddTimeTask.Text = m_StrResMgr.GetString(-1, "MNU_TIMETASK") + "...";
			ddActions.Controls.Add(ddTimeTask);

			ddActions.Controls.Add(new MaxToolbarDropdownSeparator());
			ddCreateAppt = new MaxToolbarDropdownCommand();
			ddCreateAppt.Text = m_StrResMgr.GetString(-1, "GEN_OPPT_SCHE_MEETING");
			ddCreateAppt.Click += new EventHandler(ddCreateAppt_Click);
			ddActions.Controls.Add(ddCreateAppt);

			ddCreateTask = new MaxToolbarDropdownCommand();
			ddCreateTask.Text = m_StrResMgr.GetString(-1, "GEN_OPPT_SCHE_TODO");
			ddCreateTask.Click += new EventHandler(ddCreateTask_Click);
			ddActions.Controls.Add(ddCreateTask);

			MaxToolbarButton btnViewInAB = new MaxToolbarButton(sRegularIconsDir + "TabbedDialogs/btn_toolbar_viewInAB.gif");

			btnViewInAB.Tooltip = m_StrResMgr.GetString(-1, "GEN_OPPT_VIEW_IN_ABOOK");
			btnViewInAB.Click += new EventHandler (btnViewInAB_Click);

			Toolbar.Controls.Add(btnViewInAB);

			Toolbar.Controls.Add(new MaxToolbarSeparator());

			// View state is kept so the percentage survives postbacks without being set again.
			progBar = new MaxToolbarProgressBar(m_StrResMgr.GetString(-1, "GEN_OPPT_PROBABILITY"), "pb_ClosingProbability");
			progBar.EnableViewState = true;
			Toolbar.Controls.Add(progBar);

			Toolbar.Controls.Add( new LiteralControl("</div>") );


			Toolbar.Controls.Add( new LiteralControl("<div class=toolbar_right_part>") );

			// Previous / next buttons...
			btnUp = new MaxToolbarButton(  );
			btnUp.ImageUrl = sRegularIconsDir + "TabbedDialogs/btn_toolbar_up.gif";
			btnUp.DisabledImageUrl = sRegularIconsDir + "TabbedDialogs/btn_toolbar_up_disabled.gif";
			btnUp.Tooltip = m_StrResMgr.GetString(-1, "GEN_ABOOK_PREV_ENTRY");
			btnUp.Click += new EventHandler(btnUp_Click);

			btnDn = new MaxToolbarButton(  );
			btnDn.ImageUrl = sRegularIconsDir + "TabbedDialogs/btn_toolbar_down.gif";
			btnDn.DisabledImageUrl = sRegularIconsDir + "TabbedDialogs/btn_toolbar_down_disabled.gif";
			btnDn.Tooltip = m_StrResMgr.GetString(-1, "GEN_ABOOK_NEXT_ENTRY");

			btnDn.Click +=new EventHandler(btnDn_Click);

			// add to toolbar
			Toolbar.Controls.Add(btnUp);
			Toolbar.Controls.Add(btnDn);

			Toolbar.Controls.Add( new LiteralControl("</div>") );

	
			// Get the user from the session
			Valraria.Data.User cUser = (Valraria.Data.User)Session["loggedInUser"];

			// Create tabs bound to collections via Querystring params
			MaxWindowTabAccessRight[] aAccessRights =
				{
					new MaxWindowTabAccessRight("opp", cUser.Rights.OpportunityRead.Value ),
						new MaxWindowTabAccessRight("cs", cUser.Rights.CustomerServiceRead.Value )
				};

			mainTab = WindowTabs.LoadFromXML("opp", 	Request.PhysicalApplicationPath +  "/config/" + "DialogTabs.xml", 	sTabPagesDir, aAccessRights );
			// translate the language..?
			foreach( MaxWindowTab tab in WindowTabs.Controls )
			{
				// A tab with no "GEN_DLG_TAB_OPP_" + ID resource keeps the text from the XML.
				string sTemp = m_StrResMgr.GetString(-1, "GEN_DLG_TAB_OPP_" + tab.ID.ToUpper() );
				if( sTemp != null) tab.Text = sTemp;
			}			
			WindowTabs.TabClick +=new MaxWindowTabs.TabClickEventHandler(WindowTabs_TabClick);

			pageID = "opp";
			// Custom actions go into the dropdown created above with ID "dd_actions".
			LoadCustomActions("cc_dd_actions");
		}
		#endregion 

		private void OpportunityTabDlg_Error(object sender, EventArgs e)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		private void InitializeComponent()
		{    
		}

		#region Event handlers for Toolbar controls
		private void btnPrint_Click(object sender, EventArgs e)
		{
			// For most toolbar controls need to refresh the content manually

			Content.RefreshContent();
			Page.RegisterStartupScript("", "<script>window.showModalDialog(\"OppPrintView.aspx?key=" + Server.UrlEncode(CurrentEntry.Key) + "\",window,\"dialogWidth:740px;dialogHeight:540px;\");</script>");
 		}
		
		/// <summary>
		/// Shows the properties for this opportunity index (as a modal form)
		/// </summary>
		private void btnProps_Click(object sender, EventArgs e)
		{
			Content.RefreshContent();

			jscript.openDialog(this, "OppProperties.aspx?key=" + Server.UrlEncode(CurrentEntry.Key), 270, 370);
		}

		/// <summary>
		/// Take this opportunity record to the Address Book dlg
		/// </summary>
		private void btnViewInAB_Click(object sender, EventArgs e)
		{
			Content.RefreshContent();
            // 560 pixels by default. IE 7 or later gets 520.
            int height = 560;
            if (
                (Request.Browser.Browser == "IE") &&
                (Request.Browser.MajorVersion >= 7)
            )
            {
                height = height - 40;
            }
			// Without a contact the address book opens on the parent record.
			if(string.IsNullOrEmpty(CurrentEntry.ContactKey.ToString()))
			{
				jscript.openDialog(this.Page, "TabDialogFrame.aspx?TabDialog=AddressBook&key=" + Server.UrlEncode(CurrentEntry.ParentKey ), 740, height );
			}
			else
			{
				jscript.openDialog(this.Page, "TabDialogFrame.aspx?TabDialog=AddressBook&key=" + Server.UrlEncode(CurrentEntry.ContactKey.ToString () ), 740, height );
			}
		}

		private void ddCreateTask_Click(object sender, EventArgs e)
		{
			Content.RefreshContent();
		}

		private void ddCreateAppt_Click(object sender, EventArgs e)
		{
			Content.RefreshContent();
		}
		#endregion

        private void Dialog_OnAfterEnableToolbar(bool doEnable)
        {
            SetSpellButton();
        }

        private void SetSpellButton()
        {
            // The spell button is enabled only when the current tab's text is exactly "Notes" and
            // a new entry is being added.
            if (base.CurrentTab.Text.CompareTo("Notes") == 0 && base.Mode == MaxTabbedDialogMode.AddingNew)
                EnableSpellButton(true);
            else
                EnableSpellButton(false);

        }

        protected void EnableSpellButton(Boolean doEnable)
        {
            Boolean bEnabled = spell.Enabled;

            // Without the note-modify right the button stays disabled whatever the caller asks.
            if (!CurrentUser.Rights.NoteModify.Value)
                doEnable = false;

            spell.PostBackOnOK = false;

            spell.Enabled = doEnable;
            spell.SpellButton.Enabled = doEnable;

            // Cleared first, so each request emits exactly one script, matching the last enable
            // state.
            ScriptHolder.Controls.Clear();
            if (doEnable)
            {
                // The client-side image and click handler are swapped to match the server-side
                // enabled state.
                ScriptHolder.Controls.Add(new LiteralControl(
                    String.Format(
                        "<script defer=\"defer\" type=\"text/javascript\">\r\n" +
                        "	if ( typeof ( oldonclick ) != 'undefined')\r\n" +
                        "		document.getElementById(\"{0}\").childNodes[0].onclick = oldonclick;\r\n" +
                        "	document.getElementById(\"{0}\").childNodes[0].childNodes[0].src='{1}/images/TabbedDialogs/btn_toolbar_spelling.gif';\r\n" +
                    "	</script>", spell.ClientID, Request.ApplicationPath)));
            }
            else
            {
                ScriptHolder.Controls.Add(new LiteralControl(
                    String.Format(
                        "<script defer=\"defer\" type=\"text/javascript\">\r\n" +
                        "	var oldonlick = document.getElementById(\"{0}\").childNodes[0].onclick;\r\n" +
                        "	document.getElementById(\"{0}\").childNodes[0].onclick = \"return false\";\r\n" +
                        "	document.getElementById(\"{0}\").childNodes[0].childNodes[0].src='{1}/images/TabbedDialogs/btn_toolbar_spelling_disable.gif';\r\n" +
                    "	</script>", spell.ClientID, Request.ApplicationPath)));
            }
        }

		private void WindowTabs_TabClick(object sender,string NewContentUrl)
		{
            // The spell button state depends on the active tab, so it is re-evaluated on every tab
            // change.
            SetSpellButton();
		}
	}
}
