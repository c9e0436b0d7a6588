namespace Valraria.External {
	using System;
	using System.Data;
	using System.Web;
	using System.Web.Profile ;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using RenvaZa ;
	using Valraria.Data ;
	using Valraria.Web.UI ;
	using System.Collections;
	using Valraria.External.Panels;
	using System.IO;
	
	/// <summary>
	///		Summary description for Header.
	/// </summary>
	public partial class Header : MaxControl{
		protected System.Web.UI.WebControls.PlaceHolder placeholder;
		protected System.Web.UI.HtmlControls.HtmlInputHidden pageHref;
		protected System.Web.UI.HtmlControls.HtmlInputHidden pageId;
		protected System.Web.UI.HtmlControls.HtmlInputHidden pageModuleId;
		protected System.Web.UI.WebControls.ImageButton hiddenSubmit;
		private StrResourceMgr m_StrResMgr;
		private const string SH_MENUPANELSCRIPT = "mp.switchMode();";
		private bool showModuleTabs = true;

		protected DefaultProfile Profile {
			get {return (DefaultProfile)Context.Profile;}
		}

		protected ASP.global_asax ApplicationInstance {
			get {return (ASP.global_asax)Context.ApplicationInstance;}
		}

		protected void Page_Load(object sender, System.EventArgs e) {
			Trace.Write("HEADER.ASCX: LOAD START");
			// The flag is cleared when the page loads, which comes after the panels set it in
			// OnInit.
			PanelPostBackResult = false;

			//Start by giving us an ID
			this.ID = "hdr";			
		
			//The sections popup list must always be rendered, or else weird stuff happens in JS
			      this.Controls.Add(SectionSwitcher());
			Trace.Write("HEADER.ASCX: LOAD END");
		}

		#region Menu Construction HTML+Javascript

		private DivTag ConstructHelpMenu(string id, string cssclass) {
			DivTag div = new DivTag(id, cssclass);
			// The About entry is always added; only Help Contents depends on the "helpVisible"
			// setting.
			if (ExternalSessionManagement.GetSessionVariableBool(Page, "helpVisible", true))
				AddHelpMenuOption(ref div, m_StrResMgr.GetString(-1,"MNU_HELP_CONTENTS"), "XXHELP");
			AddHelpMenuOption(ref div, m_StrResMgr.GetString(-1, "MNU_HELP_ABOUT"), "XXABOUT");
			return div;
		}

		private void AddHelpMenuOption(ref DivTag divHelpMenu, string text, string url) {
			DivTag option = new DivTag("", "ddmenucommand");
			option.SetText(text);
			// The two XX names pick the built-in help script; any other url opens in a new window.
			if (0 == url.CompareTo("XXABOUT"))
				option.AddAttribute("onclick", "return HM('a');");
			else if (0 == url.CompareTo("XXHELP"))
				option.AddAttribute("onclick", "return HM('h');");
			else {
				option.AddAttribute("onclick", "window.open('" + Server.HtmlEncode(url) + "');");
			}
			divHelpMenu.InsertTag(option);
		}

		protected string asp_menuPanelBlocks() {
			ArrayList blocks = new ArrayList();
			// menu block titles
			string[] titleText = new String[] {
												  Server.HtmlEncode(m_StrResMgr.GetString(-1,"MNU_PNL_TITLE_MODULE")),
												  Server.HtmlEncode(m_StrResMgr.GetString(-1,"MNU_PNL_TITLE_QUICK_INF")),
												  Server.HtmlEncode(m_StrResMgr.GetString(-1,"MNU_PNL_TITLE_LINKS"))
											  };
			// menu block iframe sources
			string[] iframeSrc = new String[] {
												  "",
												  "QuickInfo.ascx",
												  "ExtLinks.ascx"
											  };

			// With showModuleTabs false, the section image loops and the gBar_bottom icon are
			// skipped, and the first block's caption is not a menu; only the shortcuts fill the
			// first block.
			showModuleTabs = false;


			// The quickInfoVisible property doesn't conver whether there is currently quick info text
			// to display or not, so we need to check the data
			if (ExternalSessionManagement.GetSessionVariableBool(Page, "quickInfoVisible", true)) {
				bool quickInfoVisible = false;
				// A missing "quickInfoText" entry makes ToString throw, and the catch then builds
				// the text from the address book; an empty string counts as no quick info.
				try {
					quickInfoVisible = Page.Session["quickInfoText"].ToString().Length > 0;
				}
				catch (Exception) {
					// No quick info text, try to generate it
					UdfAccess uda = 
						((AddressBookMaster)Page.Session["maxAb"]).CreateUdfAccess(Page.Session["loginString"].ToString());
					quickInfoVisible = QuickInfoList.GetQInfoString(Page, uda).Length > 0;
				}
				// The computed value overwrites the session flag, so the block loop below hides
				// the Quick Info block when there is no text even though the setting was on.
				Page.Session["quickInfoVisible"] = quickInfoVisible;
			}
		
			// noMenuBlocks equals blocks.Count, and each later block is drawn with its position in
			// that list, so hiding Quick Info shifts Links from id 2 to id 1.
			int noMenuBlocks = 0;
			for(int i = 0; i < titleText.Length; i++) {
				// Don't display quickInfo panel UNLESS it is enabled
				if ((iframeSrc[i].CompareTo("QuickInfo.ascx") != 0 ||
					(iframeSrc[i].CompareTo("QuickInfo.ascx") == 0 && ExternalSessionManagement.GetSessionVariableBool(Page, "quickInfoVisible", true)) ) 
					&&

					(iframeSrc[i].CompareTo("ExtLinks.ascx") != 0 || 
					ExternalSessionManagement.GetSessionVariableBool(Page, "linksVisible", true))
					){

					MenuBlock mb = new MenuBlock(titleText[i], GetMenuBlockVisibility(i) );
					if (i == 0 && !showModuleTabs)
						mb.CaptionIsMenu = false;
					mb.IFrameSource = iframeSrc[i];
					blocks.Add( mb );
					noMenuBlocks++;
				}
			}

			DivTag menuPanels = new DivTag("menupanels");
			
			// Construct Full menu
			DivTag menuPanelFull = new DivTag("menupanelFull");
			menuPanelFull.InsertTag(html_MenuPanelHeader(false));		
			// blocks[0] is read without a check; the first entry has an empty iframe source and
			// passes both filters, so it is always present.
			menuPanelFull.InsertTag(html_MenuBlock_Sections((MenuBlock)blocks[0], false));		//First block is always "news"
			// Only the full panel gets the Quick Info and Links blocks; the compact panel below
			// holds the first block alone.
			for (int i = 1; i < noMenuBlocks; ++i)
				menuPanelFull.InsertTag(html_MenuBlock(i, (MenuBlock)blocks[i]));

			
			// Construct Compact menu
			DivTag menuPanelCompact = new DivTag("menupanelCompact");
			menuPanelCompact.InsertTag(html_MenuPanelHeader(true));		
			menuPanelCompact.InsertTag(html_MenuBlock_Sections((MenuBlock)blocks[0], true));		//First block is always "news"
			
			// Assemble whole menu
			menuPanels.InsertTag(menuPanelFull);
			menuPanels.InsertTag(menuPanelCompact);

			return menuPanels.Code;
		}

		/// <summary>
		/// The value is read from "hidmbv" + id, as written by SetMenuBlockVisibility; with no
		/// "hidmbv" entry, only block 0 starts visible.
		/// </summary>
		protected bool GetMenuBlockVisibility(int id) {
			// Display depends on the session hidden variable names
			if (Session["hidmbv" + id] != null)
				return Convert.ToBoolean(Session["hidmbv" + id]);
			else
				return (id < 1);
		}

		protected void SetMenuBlockVisibility(int id, bool visible) {
			Session["hidmbv" + id] = visible;
		}


		private DivTag html_MenuPanelHeader(bool compactMode) {
			DivTag menupanelHeader = new DivTag("menupanelHeader" + ((compactMode)? "Compact" : ""));
			string imagePin = "../images/pin.gif";
			string imageUnpin = "../images/unpin.gif";
			
			ImageTag imagMode = new ImageTag(((!compactMode)? imagePin : imageUnpin ) );
			imagMode.AddAttribute("id", "showhidelink");
			imagMode.AddAttribute("alt", "Click to show/hide the icon bar");
			imagMode.AddAttribute("style", "cursor:hand");
			imagMode.AddAttribute("onclick",SH_MENUPANELSCRIPT);
			menupanelHeader.InsertTag(imagMode);
			return menupanelHeader;
		}

		//Section buttons
		private DivTag html_MenuBlock_Sections(MenuBlock menuBlock, bool compactMode) {
			string SUFFIX = compactMode ? "CM" : "";

			//Ctrls and images list
			string[] SectionCtrls = new string[0];
			string[] SectionImgs = new string[0]; 
		
			// This is *always* the first menu block (the one with Sections and Shortcuts)
			DivTag menuBlockDiv = menuBlock.BlockDiv(0);
			
			DivTag divSections = new DivTag("sections" + SUFFIX);
			
			if (!compactMode) {		//Full menu has buttons +shortcuts
				DivTag blockContent = new DivTag("menublockcontent" + 0);

				if (showModuleTabs)  {
					// SectionCtrls and SectionImgs are empty, so this loop, and the matching one
					// in the compact branch, adds no section buttons.
					for(int i=0; i < SectionCtrls.Length; i++) 
					{
						HtmlTag sectionAnchor = new HtmlTag("a");

						// The format string uses only {0}, so SectionCtrls[i] has no effect on the
						// href.
						sectionAnchor.AddAttribute("href", string.Format("javascript:switchmodule({0})", i, SectionCtrls[i]));
						ImageTag sectionImg = new ImageTag("../images/" + SectionImgs[i]);
						sectionImg.AddAttribute("id", "moduleimage" + i);
						sectionAnchor.InsertTag(sectionImg);
						divSections.InsertTag(sectionAnchor);
						divSections.InsertTag(new HtmlTag("br"));
					}
				
					ImageTag btmIcon = new ImageTag("../images/gBar_bottom.jpg");
					btmIcon.AddAttribute("height","36");
					btmIcon.AddAttribute("width","26");
					divSections.InsertTag(btmIcon);

					blockContent.InsertTag(divSections);
				}
				blockContent.InsertTag(html_Shortcuts(compactMode));
				menuBlockDiv.InsertTag(blockContent);
				return menuBlockDiv;
			}
			else  //Compact menu - always place the button at the beginning of the block
			{

				DivTag divmb = new DivTag("","menublock");
				DivTag divWrapper = new DivTag("","ddmenuhead_s_wrapper");
				
				//Start by creating a wrapper with correct sections


				if (showModuleTabs) {
					for(int i=0; i < SectionCtrls.Length; i++) 
					{
						ImageTag sectionImg = new ImageTag("../images/" + SectionImgs[i]); 
						sectionImg.AddAttribute("id", "moduleimageCM" + i);
	
						sectionImg.AddAttribute("style", "display:none");
						divWrapper.InsertTag(sectionImg);
					}
					divmb.InsertTag(divWrapper);
				}
					//Now put also the shortcut icons together with shortcut title text
					divmb.InsertTag(html_Shortcuts(compactMode));
		
				return divmb;
			}
		}

		//Div with misc contents.
		private DivTag html_MenuBlock(int id, MenuBlock menuBlock) {
			DivTag menublockDiv = menuBlock.BlockDiv(id);

			DivTag contentDiv = new DivTag("menublockcontent" + id);

			
			if (menuBlock.IFrameSource != "") {
				Trace.Write("HEADER.ASCX :  LOADCONTROL (" + menuBlock.IFrameSource + ")");
				//Panel Includes a control, need to write it out immediately - use LoadControl.
				Valraria.External.Panels.Panel ctrl = (Valraria.External.Panels.Panel)(LoadControl(Request.ApplicationPath + String.Format("/Panels/{0}", menuBlock.IFrameSource)));

				System.IO.StringWriter ctrlContent = new System.IO.StringWriter();
				HtmlTextWriter htmlCtrlContent = new HtmlTextWriter(ctrlContent);

				ctrl.RenderControl(htmlCtrlContent);
				contentDiv.SetText(ctrlContent.ToString());

				// The panel is briefly added to the control tree so its PanelPostBackResult can be
				// read, then removed; its markup already sits in contentDiv, so it is not rendered
				// twice.
				Controls.Add(ctrl);
				// Once any panel reports true, PanelPostBackResult stays true for this request;
				// Page_Load resets it to false later in the page cycle.
				if (!PanelPostBackResult) PanelPostBackResult |= ctrl.PanelPostBackResult;
				Trace.Warn("HEADER.ASCX :  ctrl.PanelPostBackResult =" + ctrl.PanelPostBackResult);
				Controls.Remove(ctrl);
			} 
			
			menublockDiv.InsertTag(contentDiv);


			return menublockDiv;
		}

		// url = the address to jump to, must be parameterized.
		private  HtmlTag html_Shortcuts(bool compactMode) {
			//This is the container for Shortcut<0-2>
			string SUFFIX = compactMode ? "CM" : "";
			HtmlTag spanSection = new HtmlTag("span");
			DataSet menuAndShortcutLayout = this.GetSections();
			
			// Each shortcut row lands in the section that matches its numeric module_id; a row
			// with no module_id goes into all three section divs.
			for (int sectionId = 0; sectionId < 3; ++sectionId) {		// sectionId goes highest with 2.
				DivTag divSection = new DivTag("shortcuts" + SUFFIX + sectionId, "menucontent" + SUFFIX );

				DataTable ShortcutTable = menuAndShortcutLayout.Tables["shortcuts"];
				foreach (DataRow Dr in ShortcutTable.Rows) {
					// Get section number
					int currentSectionId = -1;
					string moduleId = Dr["module_id"] as string;
					if (moduleId != null && moduleId != "") {
						// A module_id that does not parse as an integer drops the shortcut from
						// every section.
						try {
							currentSectionId = Int32.Parse(moduleId);
						}
						catch {
							// Ignore IDs that have letters in them
							continue;
						}
					}  

					// Hide repository shortcut if repository service is not available
					if (Dr["id"] as string == "rep") {
						if (Page.Session["reporterUrl"] == null) {
							continue;
						}
					}

					// Hide Key Indicators shortcut if the user does not have an associated key indicator category
					if (Dr["id"] as string == "kin") {
						// The session value is cast straight to bool, so "userIsInKeyIndicators"
						// must be set whenever the layout holds a "kin" row; a missing entry
						// throws here.
						if (!(bool)Page.Session["userIsInKeyIndicators"]) {
							continue;
						}
					}

					// Create Shortcut Div if this shortcut is to be associated with the current section
					if (!Valraria.Employee.Editions.isKnowledgeBaseAvailable(Session) &&
						Dr["id"] as string == "kb") {
						continue;
					}

					if (currentSectionId != -1 && currentSectionId != sectionId)
						continue;

					bool bVisibility = true;

					// Rows are matched by a substring of their URL, and only the first matching
					// page name in this chain decides visibility.
					if (-1 < Dr["url"].ToString().IndexOf("Main.aspx")) {
						bool bNewsVisibility = ExternalSessionManagement.GetSessionVariableBool(Page, "newsVisible", true);
						bool bEventsVisibility = ExternalSessionManagement.GetSessionVariableBool(Page, "eventsVisible", true);
						bVisibility = (bNewsVisibility || bEventsVisibility);
						// With only news or only events enabled, the title of the cached row is
						// renamed; the DataSet lives in the session, so the new title stays for
						// later requests.
						if (bNewsVisibility && !bEventsVisibility) {
							Dr["title"] = m_StrResMgr.GetString(-1, "GEN_TITLE_NEWS");
						}
						else if (!bNewsVisibility && bEventsVisibility) {
							Dr["title"] = m_StrResMgr.GetString(-1, "GEN_TITLE_EVENTS");
						}
					}
					else if (-1 < Dr["url"].ToString().IndexOf("Opportunities.aspx")) {
						bVisibility = ExternalSessionManagement.GetSessionVariableBool(Page, "oppsVisible", true);
					}
					else if (-1 < Dr["url"].ToString().IndexOf("CSCases.aspx")) {
						bVisibility = ExternalSessionManagement.GetSessionVariableBool(Page, "customerSvcVisible", true);
					}
					else if (-1 < Dr["url"].ToString().IndexOf("KBase.aspx")) {
						bVisibility = ExternalSessionManagement.GetSessionVariableBool(Page, "knowledgeBaseVisible", true);
					}
					else if (-1 < Dr["url"].ToString().IndexOf("AddressBook.aspx")) {
						bVisibility = ExternalSessionManagement.GetSessionVariableBool(Page, "leadsVisible", true);
					}
			
					if (bVisibility) {
						divSection.InsertTag(html_Shortcut(Dr, compactMode));
					}
				}
				spanSection.InsertTag(divSection);
			}
			
			return spanSection;
		}
		//Actual shortcuts, also connected to text contents.
		private DivTag html_Shortcut(DataRow Dr, bool compactMode) {

			string IMAGE = Dr["image"] as string;
			string URL = Dr["url"] as string;
			string ID = Dr["id"] as string;
			// A localised title keyed on the upper-cased id takes precedence; the layout file's
			// title is the fallback when that string is null or empty.
			string TITLE = m_StrResMgr.GetString(-1, "GEN_SHORTCUT_TITLE_" + ID.ToUpper());
			if (TITLE == "" || (TITLE == null)) 
				TITLE = Dr["title"] as string;
			// Any value other than "yes", ignoring case, makes the shortcut internal; a missing
			// "external" column value throws here.
			bool EXTERNAL = (Dr["external"] as string).ToLower() == "yes" ? true : false;

			string imgPath = String.Format("../images/shortcuts/{0}_mouseOut.gif", IMAGE);
			string imgDownPath = String.Format("../images/shortcuts/{0}_mouseClicked.gif", IMAGE);
			string imgOverPath = String.Format("../images/shortcuts/{0}_mouseOver.gif", IMAGE);	

			DivTag divShortcut = new DivTag("shdiv" + ID, "shortcut");

			divShortcut.AddAttribute("onmouseover", String.Format("sh_setbg(this, '{0}')", ID));
			divShortcut.AddAttribute("onmouseout", String.Format("sh_clearbg(this,'{0}')", ID));
			divShortcut.AddAttribute("onmousedown", "sh_down(this)");

			// External shortcuts pass the application path plus URL to the script, while internal
			// ones pass only the id, which secswitcher in SectionSwitcher maps to a URL.
			if(EXTERNAL)
				divShortcut.AddAttribute("onmouseup", 
					String.Format("sh_upex(this, '{0}')", Request.ApplicationPath + URL));
			else
				divShortcut.AddAttribute("onmouseup", String.Format("sh_up(this, '{0}')", ID));
		
			// div containing the image
			DivTag divImg = new DivTag("", "shortcutimage");
			ImageTag imgTag;
			ImageTag imgDown;
			ImageTag imgOver;
			
			string ToolTip = "";
			// The portal name stored in the session takes precedence as the tooltip of the resting
			// image.
			if(null != Session["_portalName"])
				ToolTip = Session["_portalName"] as string;
			else
				ToolTip = ExternalSessionManagement.GetPortalName(Page);

			// output the shortcut images
			imgTag = new ImageTag(imgPath);
			imgTag.AddAttribute("id", ID);
			imgTag.AddAttribute("alt", ToolTip);
			imgTag.AddAttribute("class", "visible");

			imgDown = new ImageTag(imgDownPath);
			imgDown.AddAttribute("id", ID + "_on");
			imgDown.AddAttribute("alt", TITLE);
			imgDown.AddAttribute("class", "hidden");

			imgOver = new ImageTag(imgOverPath);
			imgOver.AddAttribute("id", ID + "_over");
			imgOver.AddAttribute("alt", Server.HtmlEncode(TITLE));
			imgOver.AddAttribute("class", "hidden");

			divImg.InsertTag(imgTag);
			divImg.InsertTag(imgDown);
			divImg.InsertTag(imgOver);

			DivTag divTitle = new DivTag("", "shortcuttitle");
			divTitle.SetText(TITLE);

			divShortcut.InsertTag(divImg);
			if (!compactMode)
				divShortcut.InsertTag(divTitle);

		
			return divShortcut;

		}

		#endregion

		#region ASP.NET HTML Menu Construction
		protected string asp_topMenus() {
			DivTag divFullMenu = new DivTag("headermenu_id", "headermenu");

			// The control must sit two levels below a MaxPage; any other parent makes this cast
			// throw.
			ArrayList topMenus = ((MaxPage)this.Parent.Parent).TopMenus;
			if(topMenus == null)
				return divFullMenu.Code;

			bool toggleOn = false;
			for (int i = 0; i < topMenus.Count; i++) {
				TopMenu topMenu = (TopMenu)topMenus[i];
				if(0 == topMenu.Text.Trim().Length) continue;
				if (!topMenu.Enabled) continue;

				DivTag divTopMenu = new DivTag("", "ddmenuhead");
				// The list index i goes into the menu id even for skipped entries, so the ids
				// match positions in TopMenus and may have gaps.
				divTopMenu.AddAttribute("onclick", String.Format("openddmenu(this, 'ddmenulist{0}')", i ));
				divTopMenu.AddAttribute("onmouseover", "ddmh(this,'over')");
				divTopMenu.AddAttribute("onmouseout", "ddmh(this,'out')");
					
				ImageTag imgIcon = new ImageTag(topMenu.iconSrc);
				imgIcon.AddAttribute("align", "absmiddle");

					
				HtmlTag linkText = new HtmlTag("span");
				linkText.SetText(topMenu.Text);

				ImageTag imgArrow = new ImageTag("../images/ddm_downarrow.gif");
				imgArrow.AddAttribute("align", "absmiddle");
				imgArrow.AddAttribute("hspace", "1");
				imgArrow.AddAttribute("class", "ddmenuimg");

				divTopMenu.InsertTag(imgIcon);
				divTopMenu.InsertTag(linkText);
				divTopMenu.InsertTag(imgArrow);
				divFullMenu.InsertTag(divTopMenu);

				toggleOn = false;
			}
			return (toggleOn ? "" : divFullMenu.Code);
		}

		protected string asp_Resizer() {
			DivTag divResizer = new DivTag("resizer");
					
			ImageTag imgResizer = new ImageTag("../images/spacer.gif"); //Invisible for windows.. 
			imgResizer.AddAttribute("width", "1px");
			imgResizer.AddAttribute("alt", "Drag the line to expand/shrink the menu panel");
			imgResizer.AddAttribute("id", "resizerImage");
			divResizer.InsertTag(imgResizer);

			return divResizer.Code;
		}
		#endregion

		#region ASP.NET server-side methods

		//Load the XML (sections and shortcuts) file. to server - used in html_Shortcuts
		private	DataSet GetSections() {
			// The file is read only the first time in each session; after that the session copy is
			// used, so edits to sections.xml reach only new sessions.
			string path = Request.PhysicalApplicationPath+"/config/sections.xml";

			DataSet MenuStructureDataSet;
			if(null == Session["shortcuts_ds"]) {
				MenuStructureDataSet = new DataSet("MenuStructureDataSet");
				MenuStructureDataSet.ReadXml(path);	
				Session.Add("shortcuts_ds", MenuStructureDataSet);
			}
			else
				MenuStructureDataSet = (DataSet)Session["shortcuts_ds"];
			return MenuStructureDataSet;
		}

		//Return script containing client side JS needed for changing the sections in some cases
		//(Quote search)
		private LiteralControl SectionSwitcher() {
			// Maps a shortcut id to its URL for client script; each row adds one case, and a later
			// duplicate id never matches.
			string script = " <script>function secswitcher(i){var url='';switch(i){";
			DataSet dsX = this.GetSections();
			DataTable shortcutTable = dsX.Tables["shortcuts"];
			foreach (DataRow dr in shortcutTable.Rows) {
				if((dr["id"] != null)&&(dr["url"] != null)) {
					script += String.Format("case '{0}':url='{1}';break;", dr["id"] as string,
						dr["url"] as string);
				}
			}
			script +="}return url;}</script>";
			return new LiteralControl(script);
		}
	
		override protected void OnInit(EventArgs e) {
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// m_StrResMgr must be set before the menu markup is built below, since every asp_ and
			// html_ builder reads strings from it; it is taken from the session, so the session
			// must already hold "StringResourceManager" when this control initialises.
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

			//Main HTML - this gives the tabs etc.
			Literal menuEntries = new Literal();			
			// The header markup is built during OnInit, so every session flag that hides a block
			// or shortcut is read here rather than at render time. The top menus are written at
			// PreRender: the page adds them in its own OnInit, which runs after this one.
			menuEntries.Text = 
				"<div style='display:inline'>" 
				+ asp_Header();
			Literal topMenus = new Literal();
			PreRender += delegate { topMenus.Text = asp_topMenus(); };
			Literal menuPanel = new Literal();
			menuPanel.Text = asp_menuPanelBlocks()
				+ asp_Resizer()
			  + "</div>";
			
			placeholder.Controls.Add(menuEntries);
			placeholder.Controls.Add(topMenus);
			placeholder.Controls.Add(menuPanel);

			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {    }
		#endregion
	}
}
