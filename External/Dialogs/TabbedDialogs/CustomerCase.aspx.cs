/*
 * Code-behind for a tabbed dialog that shows, creates and edits one customer service case. OnInit
 * takes the string resource manager from session and lets the base dialog initialise. It then
 * builds the toolbar and loads the tabs from DialogTabs.xml, filtered by the logged-in user's read
 * rights. Page_Load picks Edit or Add mode from the query string and sets CurrentEntry,
 * CurrentEntryKey and the new-entry mode, which the toolbar and action handlers read later.
 * Previous/next navigation walks a comma-separated key list kept in session under
 * "_cs_searchstring". Several handlers render script that opens a modal window and then posts back
 * with the argument "refresh", which Page_Load answers by rereading the entry.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using System.Data;
using System.Text;

using Valraria;
using RenvaZa;
using Valraria.Web;
using Valraria.Web.UI;
using Valraria.Web.UI.ActionsFooter;
using Valraria.Web.UI.WindowTabs;

using Valraria.External;
using Valraria.Data;
using Resources;

namespace Valraria.External.Dialogs.TabbedDialogs
{
	public class CustomerCase : Valraria.Web.UI.MaxTabbedCaseDialog, System.Web.SessionState.IRequiresSessionState
	{
		
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;

		protected System.Web.UI.WebControls.Panel panelExpiredSession;

		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		/// <summary>
		/// Taken from session in OnInit; every caption and tooltip on this page is read through it,
		/// so it must be set before SetInterfaceStrings or the toolbar setup runs.
		/// </summary>
		private StrResourceMgr m_StrResMgr;

		protected MaxToolbarButton btnUp;
		protected MaxToolbarButton btnDn;
		protected MaxToolbarButton btnMonitor;
		private MaxToolbarButton btnKnowledge;
		private MaxToolbarButton btnProps;
		private MaxWindowTab mainTab;

		/// <summary>
		/// Filled from the External resources in OnInit, before the base initialisation can fail.
		/// </summary>
		protected string interfaceStringSessionTimeout = "";
		protected string interfaceStringSessionExpired = "";
		protected string interfaceStringExpireReason = "";

		protected System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
		}

		protected ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax)Context.ApplicationInstance; }
		}
		
		/// <summary>
		/// Sets the page title and the text of every footer button, once per request from
		/// Page_Load.
		/// </summary>
		private void SetInterfaceStrings()
		{
			pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_CC_DIALOG_TITLE");
			ActionsFooter.SetAddBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_ADD") + "...");
			ActionsFooter.SetEditBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_EDIT"));
			ActionsFooter.SetDeleteBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_DEL"));
			ActionsFooter.SetCloseBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_CLOSE"));
			ActionsFooter.SetDownloadBtnText(m_StrResMgr.GetString(-1, "GEN_KB_DOWNLOAD"));
			ActionsFooter.SetSaveBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_SAVE"));
			ActionsFooter.setOKBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_OK"));
			ActionsFooter.SetCancelBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL"));
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			SetInterfaceStrings();

			// Cleared at the start of every request; handlers that open a modal window set it
			// again later in the same request, and a Cancel then passes "1" to closeDialog.
			Dirty = false;
			// A "refresh" postback comes from the script emitted by the modal-window handlers, so
			// the entry is reread and the tab content redrawn to show what the modal window
			// changed.
			if(Request["__EVENTARGUMENT"] == "refresh")
			{
				CurrentEntry = ReadEntry(CurrentEntryKey);
				Content.RefreshContent();
			}		

			if(!IsPostBack)
			{
				// bring up to data case edit dialog
				if( Request["key"] != null && Request["key"]!="")
				{
					// A non-empty key opens an existing case for editing.
					Mode = MaxTabbedDialogMode.Edit;
					CurrentEntryKey = Request["key"];
					CurrentEntry = ReadEntry(CurrentEntryKey);
					CurrentNewEntryMode = MaxTabbedCaseDialogNewEntryMode.None;
				}
				else
				{
					// Without a key the dialog creates a case: Cancel and the controls are
					// disabled, and only the monitor button is enabled again.
					Mode = MaxTabbedDialogMode.Add;
					ActionsFooter.DisableCancelButton();
					this.DisableControls();
					btnMonitor.Disabled = false;
					// bring up new entry from opp dialog
					if( Request["masterKey"] != null && Request["masterKey"] != "")
					{
						string masterkey = Request["masterKey"];
						// For type 2 the previous key becomes the master entry's ParentKey; for
						// types 1, 10, 11 and 12 it is the master key itself; any other type
						// leaves PreviousEntryKey as it was.
						int type = ObjectType.GetObjectType(masterkey);
						string contactKey = String.Empty, companyKey = String.Empty;					
                        
						//get the parent key to set the case's parent, when it's from a company or contact
						//otherwise, set the case's company
						if(type == 2)
							PreviousEntryKey = ReadEntry(masterkey).ParentKey;
						else if(type == 1 || type == 10 || type == 11 || type == 12)
						{
							PreviousEntryKey = masterkey;
						}
						                        
						// The new case is built from the current user's default case entry plus
						// the parent key chosen above.
						DefaultCSCaseEntry defaultEntry = cscaseAccess.ReadDefaultCSCaseEntry(CurrentUser.Key);
						CurrentEntry = new CSCase(PreviousEntryKey, defaultEntry);
						
						CurrentEntry.SetFieldLabels();						
						CurrentEntryKey = CurrentEntry.Key;
						CurrentNewEntryMode = MaxTabbedCaseDialogNewEntryMode.CreateNewFromOpp;
					}
					// bring up new case dialog
					else
					{
						DefaultCSCaseEntry defaultEntry = cscaseAccess.ReadDefaultCSCaseEntry(CurrentUser.Key);
						// With no master key the default entry itself, cast to CSCase, becomes the
						// new case.
						CurrentEntry = (CSCase)defaultEntry;
						CurrentEntryKey = CurrentEntry.Key;
						CurrentNewEntryMode = MaxTabbedCaseDialogNewEntryMode.CreateNew;
					}
				}
			}

			if(CurrentEntry!=null)
			{
				string nextHour = MaxData.Date2StringNextHour();
			}
			else
			{
				ActionsFooter.DisableCancelButton();
			}

			// Runs on every request so the up/down buttons follow the current key and the session
			// key list.
			EnablePrevNextButtons();

			// This runs on every request; the properties link is set only when CurrentEntry is
			// available, since the branch above may have left it null.
			if(CurrentEntry != null)
				btnProps.OnClickMethod = String.Format("openDialog('CSProperties.aspx?key={0}', 270,310);return false;", Server.UrlEncode(CurrentEntry.Key));

			// The session flag defaults to true when absent; when it is false the knowledge button
			// is hidden and disabled.
			if( !ExternalSessionManagement.GetSessionVariableBool( this,"knowledgeBaseVisible", true ) )
			{
				btnKnowledge.Visible = false;
				btnKnowledge.Disabled = true;
			}

			// The button is also hidden when the edition reports no knowledge base.
			if( !Editions.isKnowledgeBaseAvailable( Session ) )
				btnKnowledge.Visible = false;		
		}

		/// <summary>
		/// After the base enables the toolbar, the knowledge button is enabled only if the case has
		/// an article number and GetArticleKey returns a non-empty key; a lookup that throws leaves
		/// it disabled.
		/// </summary>
		public override void EnableToolbarButtons()
		{
			base.EnableToolbarButtons();
			if (CurrentEntry != null)
			{
				if (CurrentEntry.ArticleNumber.Value.Length > 0)
				{
					try
					{
						btnKnowledge.Disabled = 0 == GetArticleKey().Length;
					}
					catch(Exception)
					{
						btnKnowledge.Disabled = true;
					}
				}
				else 
				{
					btnKnowledge.Disabled = true;
				}
			}
		}
		
		/// <summary>
		/// The order matters: resource strings and the resource manager are needed by the toolbar
		/// code below, and base.OnInit must succeed before the toolbar and tabs are built.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

			interfaceStringSessionTimeout = Resources.External.MSG_SESSION_TIME_OUT;
			interfaceStringSessionExpired = Resources.External.MSG_SESSION_EXPIRED;
			interfaceStringExpireReason = Resources.External.MSG_SESSION_EXPIRED_REASON;

			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();

			try
			{
				base.OnInit(e);
			}
			catch (SessionExpireException)
			{
				// On an expired session the notice panel is shown and the rest of the setup is
				// skipped.
				panelExpiredSession.Visible = true;
				return;
			}			
			
			
			string sTabFolder = Request.ApplicationPath + "/Dialogs/TabbedDialogs/Tabs/";
			string sButtonFolder = Request.ApplicationPath + "/images/";
		
			// Literal divs split the toolbar into a left group (print, properties, knowledge) and
			// a right group (up, down).
			Toolbar.Controls.Add(new LiteralControl("<div class=toolbar_left_part>"));
			
			MaxToolbarButton btnPrintForm = new MaxToolbarButton(sButtonFolder + "TabbedDialogs/btn_toolbar_print.gif");
			btnPrintForm.Click += new EventHandler(btnPrint_Click);
			btnPrintForm.Tooltip = m_StrResMgr.GetString(-1,"GEN_CS_PRINT_DETAIL_REPORT_TOOLTIP");
			Toolbar.Controls.Add( btnPrintForm );

			btnProps = new MaxToolbarButton( sButtonFolder + "TabbedDialogs/btn_toolbar_property.gif" );
			btnProps.Tooltip = m_StrResMgr.GetString(-1, "GEN_CS_PROP_DIALOG_TITLE");
			Toolbar.Controls.Add(btnProps);

			btnKnowledge = new MaxToolbarButton(sButtonFolder + "TabbedDialogs/btn_toolbar_knowledge.gif");
			btnKnowledge.Click += new EventHandler(btnKnowledge_Click);
			btnKnowledge.Tooltip = m_StrResMgr.GetString(-1, "GEN_CS_VIEW_KB");
			Toolbar.Controls.Add(btnKnowledge);
						
			Toolbar.Controls.Add(new LiteralControl("</div>"));
			Toolbar.Controls.Add(new LiteralControl("<div class=toolbar_right_part>"));
			
			btnUp = new MaxToolbarButton();
			btnUp.ImageUrl = sButtonFolder + "TabbedDialogs/btn_toolbar_up.gif";
			btnUp.DisabledImageUrl = sButtonFolder + "TabbedDialogs/btn_toolbar_up_disabled.gif";
			btnUp.Tooltip = m_StrResMgr.GetString(-1, "GEN_CS_PREV_ENTRY");
			btnUp.Click += new EventHandler(btnUp_Click);

			btnDn = new MaxToolbarButton();
			btnDn.ImageUrl = sButtonFolder + "TabbedDialogs/btn_toolbar_down.gif";
			btnDn.DisabledImageUrl = sButtonFolder + "TabbedDialogs/btn_toolbar_down_disabled.gif";
			btnDn.Tooltip = m_StrResMgr.GetString(-1, "GEN_CS_NEXT_ENTRY");
			btnDn.Click += new EventHandler(btnDn_Click);
			
			Toolbar.Controls.Add(btnUp);
			Toolbar.Controls.Add(btnDn);
			
			Toolbar.Controls.Add(new LiteralControl("</div>"));

			User currentUser = (User)Session["loggedInUser"];
			// The "opp" and "cs" tabs are gated by the user's OpportunityRead and
			// CustomerServiceRead rights.
			MaxWindowTabAccessRight[] list = {new MaxWindowTabAccessRight("opp", currentUser.Rights.OpportunityRead.Value), new MaxWindowTabAccessRight("cs", currentUser.Rights.CustomerServiceRead.Value)};
			mainTab = WindowTabs.LoadFromXML("cs", Request.PhysicalApplicationPath + "/config/DialogTabs.xml", sTabFolder, list);

			foreach(MaxWindowTab tab in WindowTabs.Controls)
			{
				// Each tab caption is looked up by the upper-cased tab ID, e.g. ID "cs" gives the
				// key "GEN_DLG_TAB_AB_CS".
				tab.Text = m_StrResMgr.GetString(-1, "GEN_DLG_TAB_AB_" + tab.ID.ToUpper());
			}
		}

		private void InitializeComponent()
		{    
			
		}
	
		protected override void OnWindowTabClick()
		{
			base.OnWindowTabClick();
		}

		/// <summary>
		/// Cancel closes the dialog first, passing "1" when Dirty; the base still handles the
		/// action afterwards. A failed OK save disables the controls and returns false before any
		/// refresh, while OK and Resolve reread the entry after a successful save.
		/// </summary>
		protected override bool OnActionClick(MaxActionEventArgs args)
		{
			bool bSaved;
			
			if (MaxActionEnum.Cancel == args.ActionButton)
			{
				if (Dirty)
					jscript.closeDialog(this, "1");
				else
					jscript.closeDialog(this);
			}
			
			bSaved = base.OnActionClick(args);
			if (MaxActionEnum.OK == args.ActionButton)
			{
				if (!bSaved)
				{
					this.DisableControls();
					return false;
				}
				CurrentEntry = ReadEntry(CurrentEntryKey);
			}
			else if (MaxActionEnum.Resolve == args.ActionButton)
			{
				if (bSaved)
				{
					CurrentEntry = ReadEntry(CurrentEntryKey);
				}
			}
			Content.RefreshContent();
			ActionsFooter.SwitchMode();
			return bSaved;
		}

		
		private void btnPrint_Click(object sender, EventArgs e)
		{
			// Registers script that opens the print view for the current case in a modal window.
			Page.RegisterStartupScript("", "<script>window.showModalDialog(\"CSPrintView.aspx?key=" +	Server.UrlEncode(CurrentEntry.Key) + "\",window,\"dialogWidth:740px;dialogHeight:540px;\");</script>");
			Content.RefreshContent();
		}

		/// <summary>
		/// Emits script that opens the assign window and then posts back with "refresh"; the entry
		/// is reread and marked dirty at once as well.
		/// </summary>
		private void btnAssign_Click(object sender, System.EventArgs e)
		{
			this.Controls.Add(new LiteralControl(
				String.Format(
					@"<script>
					openModalWindow_Gen(""../CSCases/AssignCase.aspx?key={0}"", 
											window, 
											""edge:raised;help:no;resizable:no;status:yes;scroll:no;dialogWidth:420px;dialogHeight:480px; "");
					{1};
					</script>", 
					Server.UrlEncode( CurrentEntryKey ),
					this.Page.GetPostBackEventReference(Content, "refresh" )
					)));
						
			Dirty = true;
			CurrentEntry = ReadEntry(CurrentEntryKey);
			Content.RefreshContent();
		}

		/// <summary>
		/// Like the assign handler, but opens the escalate window, and the entry is reread only by
		/// the later "refresh" postback.
		/// </summary>
		private void btnEscalate_Click(object sender, EventArgs e)
		{
			Content.RefreshContent();
			this.Controls.Add(new LiteralControl(
				String.Format(
					@"<script>
					openModalWindow_Gen(""../CSCases/EscalateCase.aspx?key={0}"", 
											window, 
											""edge:raised;help:no;resizable:no;status:yes;scroll:no;dialogWidth:420px;dialogHeight:460px; "");
					{1};
					</script>", 
					Server.UrlEncode( CurrentEntryKey ),
					this.Page.GetPostBackEventReference(Content, "refresh" )
					)));
			Dirty = true;
		}

		/// <summary>
		/// Same pattern for the monitor window, the one button still enabled in Add mode.
		/// </summary>
		private void btnMonitor_Click(object sender, EventArgs e)
		{
			Content.RefreshContent();
			this.Controls.Add(new LiteralControl(
				String.Format(
					@"<script>
					openModalWindow_Gen(""../CSCases/monitorCase.aspx?key={0}"", 
											window, 
											""edge:raised;help:no;resizable:no;status:yes;scroll:no;dialogWidth:420px;dialogHeight:430px; "");
					{1};
					</script>", 
					Server.UrlEncode( CurrentEntryKey ),
					this.Page.GetPostBackEventReference(Content, "refresh" )
					)));
			Dirty = true;
		}

		/// <summary>
		/// Opens the article editor only when GetArticleKey finds a key.
		/// </summary>
		private void btnKnowledge_Click(object sender, EventArgs e)
		{
			Content.RefreshContent();
			String article;
			
			if ((article = GetArticleKey()) != "")
			{
				jscript.openDialog(Page, "../KBase/contentArticleInfo.aspx?mode=edit&_key=" + Server.UrlEncode(GetArticleKey()), 700, 560);
			}
		}

		/// <summary>
		/// Looks up articles whose ArticleNumber equals the case's, takes the first, and returns
		/// its key only when its Status value is 1; in every other case it returns an empty string.
		/// </summary>
		private string GetArticleKey()
		{
			if (CurrentEntry != null)
			{
				ArticleAccess accArticle = Master.CreateArticleAccess( LoginString );
				ArticleList articles = accArticle.ReadList(Search.EQ("ArticleNumber", CurrentEntry.ArticleNumber.Value), 1);
				if (articles != null && articles.Count > 0)
				{
					Article art = articles.Item(0);
					if (1 == art.Status.Value)
					{
						return art.Key;
					}
				}
			}
			return "";
		}
		
		/// <summary>
		/// Returns null when the session holds no search string; otherwise it strips the list
		/// wrapper, e.g. "LIST(a,b,c)" becomes ["a","b","c"]. Every ")" is removed, not just the
		/// last one.
		/// </summary>
		private string[] GetKeys()
		{
			string strSessionVar = "_cs_searchstring";

			string s = Session[strSessionVar] as string;
			if(s == null) return null;
			
			s = s.Replace("LIST(", "").Replace(")", "");
			
			return s.Split(',');
		}

		/// <summary>
		/// Moves to the key before the current one: with keys [a,b,c] and current b it moves to a;
		/// on a, prevKey is still "" so the key stays unchanged.
		/// </summary>
		private void btnUp_Click(object sender, EventArgs e)
		{
			string[] keys = GetKeys();
			string prevKey = "";
			int i = 0;
			foreach(string key in keys)
			{
				if(key == CurrentEntryKey)
				{
					if(prevKey != "")
						CurrentEntryKey = prevKey;
					
					break;
				}

				prevKey = key;
				i++;
			}
			
			CurrentEntry = ReadEntry(CurrentEntryKey);
			EnablePrevNextButtons();
			
			Content.RefreshContent();
		}
		
		/// <summary>
		/// Moves to the key after the current one: with keys [a,b,c] and current b (i=1) it moves
		/// to c; on c, 3 &lt; 3 fails and the key stays unchanged.
		/// </summary>
		private void btnDn_Click(object sender, EventArgs e)
		{
			string[] keys = GetKeys();
			int i = 0;
			foreach(string key in keys)
			{
				if(key == CurrentEntryKey)
				{
					if(i + 1 < keys.Length)
						CurrentEntryKey = keys[i + 1];

					break;
				}

				i++;
			}
					
			CurrentEntry = ReadEntry(CurrentEntryKey);
			EnablePrevNextButtons();
			
			Content.RefreshContent();
		}

		/// <summary>
		/// Both buttons start disabled and stay so with no key list, in Add mode, or when the
		/// current key is not in the list; otherwise Up is disabled on the first key and Down on
		/// the last, e.g. current a in [a,b,c] enables only Down.
		/// </summary>
		private void EnablePrevNextButtons()
		{
			string[] keys = GetKeys();
			
			btnUp.Disabled = btnDn.Disabled = true;
			
			if(keys == null) return;
			
			if(keys.Length > 0)
			{
				if(Mode != MaxTabbedDialogMode.Add)
				{
					foreach(string key in keys)
					{
						if(key == CurrentEntryKey)
						{
							btnUp.Disabled =  CurrentEntryKey == keys[0];
							btnDn.Disabled = CurrentEntryKey == keys[keys.Length - 1];
							return;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Opens the properties dialog for the current case from the server side; Page_Load also
		/// sets the same call as the button's client-side click script.
		/// </summary>
		private void btnProps_Click(object sender, EventArgs e)
		{
			jscript.openDialog( this, "CSProperties.aspx?key=" + Server.UrlEncode(CurrentEntry.Key), 270,310 );	
			Content.RefreshContent();
		}

		/// <summary>
		/// Same modal pattern for the resolve window, which is larger (690x580) than the others;
		/// the entry is marked dirty and reread.
		/// </summary>
		private void btnResolve_Click(object sender, EventArgs e)
		{
			this.Controls.Add(new LiteralControl(
				String.Format(
					@"<script>
					openModalWindow_Gen(""../CSCases/ResolveCase.aspx?key={0}"", 
											window, 
											""edge:raised;help:no;resizable:no;status:yes;scroll:no;dialogWidth:690px;dialogHeight:580px; "");
					{1};
					</script>", 
					Server.UrlEncode( CurrentEntryKey ),
					this.Page.GetPostBackEventReference(Content, "refresh" )
					)));
			Dirty = true;
			CurrentEntry = ReadEntry(CurrentEntryKey);
			Content.RefreshContent();
		}

		/// <summary>
		/// In Add mode returns client script that asks to confirm the save and runs the save
		/// button's postback only on confirmation; in other modes it returns an empty string.
		/// </summary>
		private string ConfirmAndSaveMethod()
		{
			
			if (Mode == MaxTabbedDialogMode.Add)
			{
				string strConfirmAndSaveMethod = @"if(confirm(""" + m_StrResMgr.GetString(-1, "MSG_CONFIRM_SAVE_CASE") + @""")){0};else return false;";
				return String.Format(strConfirmAndSaveMethod, ActionsFooter.GetSaveButtonPostbackReference());
			}
			else
				return "";
		}

		/// <summary>
		/// Both create handlers only redraw the tab content.
		/// </summary>
		private void ddCreateTask_Click(object sender, EventArgs e)
		{
			Content.RefreshContent();
		}

		private void ddCreateAppt_Click(object sender, EventArgs e)
		{
			Content.RefreshContent();
		}

		public CustomerCase()
		{
		}
	}
}
