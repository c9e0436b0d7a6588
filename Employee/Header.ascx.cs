/*
 * Builds the employee page header as HTML during control initialization: a greeting with logout
 * and help buttons, an optional system message bar read from config XML, the top dropdown menus, a
 * side menu panel of shortcuts, module tabs and loaded sub-panels, and a resizer. OnInit first
 * takes the string resource manager from session and then concatenates asp_Header, asp_topMenus,
 * asp_menuPanelBlocks and asp_Resizer into one literal inside the placeholder. That order matters
 * because asp_Header sets CurrentUser, whose rights asp_menuPanelBlocks reads. Shortcut and
 * module-tab definitions come from sections.xml, which GetSections caches in session. Page_Load
 * later starts a one-time background prefetch of group data and appends a client script that maps
 * shortcut ids to URLs.
 */
namespace Valraria.Employee
{
	using System;
	using System.Collections;
    using System.Data;
    using System.IO;
    using System.Text;
    using System.Threading;
    using System.Web;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
	using RenvaZa;
	using Valraria.Data;
	using Valraria.Employee.Panels;
    using Valraria.Web.UI;

	/// <summary>
	/// User control that writes most of its markup as strings built from DivTag, ImageTag and
	/// HtmlTag trees instead of server controls; the generated HTML ends up in the placeholder
	/// field.
	/// </summary>
	public class Header : MaxControl
	{
        /// <summary>
        /// Client script run by the pin image in the menu panel header to switch the panel between
        /// its full and compact layouts.
        /// </summary>
        private const String SH_MENUPANELSCRIPT = "mp.switchMode();";

        /// <summary>
        /// Session flag for the group-data prefetch: null means it has not started, false means the
        /// thread is running, and true means it has finished.
        /// </summary>
        private const string CachingIsDoneSessionVar = "EMPP_!CachingIsDone";

        /// <summary>
        /// Receives the header literal built in OnInit, plus the shortcut dropdown list and its
        /// FIRSTENABLEDMODULE script.
        /// </summary>
        protected PlaceHolder placeholder;

        protected HtmlInputHidden pageHref;

        protected HtmlInputHidden pageId;

        protected HtmlInputHidden pageModuleId;

        protected ImageButton hiddenSubmit;

        /// <summary>
        /// Set in asp_Header from session "loggedInUser"; asp_menuPanelBlocks reads its rights, so
        /// asp_Header must run first.
        /// </summary>
        User CurrentUser;

        /// <summary>
        /// Taken from session in OnInit before any markup is built; every resource lookup here uses
        /// it with the argument -1.
        /// </summary>
        StrResourceMgr m_StrResMgr = null;
        
        /// <summary>
        /// Exposes the request's profile as the typed profile class; the cast fails if the profile
        /// is of another type.
        /// </summary>
        protected new DefaultProfile Profile
        {
            get { return (DefaultProfile) this.Context.Profile; }
        }

        /// <summary>
        /// Typed view of the running application instance, obtained by the same kind of cast.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax) this.Context.ApplicationInstance; }
        }


        /// <summary>
        /// Runs after OnInit has already built the header markup, so the work here is only the
        /// cache kick-off and the extra section-switcher script.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
		{
            Trace.Write("HEADER.ASCX: LOAD START");

            // Starts the background prefetch only when no earlier request in this session has set
            // the flag.
            CacheStuff();

            // Resets the flag that html_MenuBlock accumulated from sub-panels during OnInit.
            PanelPostBackResult = false;

            ID = "hdr";
            // Adds the secswitcher script after the placeholder content, at the end of this
            // control's children.
            Controls.Add(SectionSwitcher());

            Trace.Write("HEADER.ASCX: LOAD END");
        }

        /// <summary>
        /// The session flag is the only guard. It turns non-null only once the new thread runs its
        /// first line, so later requests in the same session skip the prefetch.
        /// </summary>
        private void CacheStuff()
        {
            if (Session[CachingIsDoneSessionVar] == null)
            {
                StartCachingThread(new ThreadStart(DoCachingThread));
            }
        }

        /// <summary>
        /// The thread is marked as background so it cannot keep the process alive. It is never
        /// joined, so the request continues at once without waiting for the prefetch.
        /// </summary>
        private void StartCachingThread(ThreadStart CachingThreadStart)
        {
            Thread t;

            t = new Thread(CachingThreadStart);
            t.IsBackground = true;
            t.Start();
        }

        /// <summary>
        /// Marks the prefetch as running, loads all groups with their members through the session,
        /// and then marks it done. If the load throws, the flag stays false and later requests do
        /// not retry, because only a null flag starts a thread.
        /// </summary>
        private void DoCachingThread()
        {
            Session[CachingIsDoneSessionVar] = false;
            MaxData.GetAllGroupsWithMembers(Session);
            Session[CachingIsDoneSessionVar] = true;
        }

        /// <summary>
        /// Returns the markup for the top header. The container holds, in order, the optional
        /// system message, the hidden help menu, the title and button area, and the status and
        /// greeting area.
        /// </summary>
        protected string asp_Header()
        {
            // The logged-in user must be present in session and castable to both User and
            // AppMember; the display name is HTML-encoded before it is shown.
            string userName = ((AppMember)(User)Session["loggedInUser"]).DisplayName;
            string titleText = "";
            CurrentUser = (User) ((MaxControl) this).Session["loggedInUser"];
            DivTag head = new DivTag("header");
            DivTag headButtons = new DivTag("headerbuttons");
            DivTag headGreeting1 = new DivTag("", "headergreeting1");
            DivTag headGreeting2 = new DivTag("", "headergreeting2");
            DivTag headMiddleSection = new DivTag("", "headermiddlesection");
            DivTag headTitle = new DivTag("sectiontitle", "headertitle");
            DivTag statusLine = new DivTag("statusline", "statusline");

            // The greeting label comes from the resource manager and the user name is encoded, so
            // the name cannot add markup to the header.
            headGreeting1.SetText(string.Format("<font color=#004b8c>{0}</font> <b>{1}</b>",
                                                m_StrResMgr.GetString(-1, "GEN_GREETING_CURR_USER"),
                                                Server.HtmlEncode(userName)));
            headTitle.SetText(titleText);
            statusLine.SetText("");

            headGreeting2.AddAttribute("style", "cursor:hand");
            // Logout goes to the parent folder by default. With a preset "ab" value in session it
            // goes to the application root instead; for example, application path "/app" and
            // preset "7" give "/app/?ab=7".
            string logoutURL = ".." + "";
            if (Session["presetAbQueryString"] != null)
            {
                logoutURL = Request.ApplicationPath + "/?ab=" + Session["presetAbQueryString"];
            }
            // The URL is JavaScript-string-encoded because it is placed inside a single-quoted
            // argument of the client HM('o', ...) call.
            headGreeting2.InsertTag(new ImageTag("../images/header/btnLogout.gif",
                                               (string.Format("HM('o','{0}')", HttpUtility.JavaScriptStringEncode(logoutURL)))));

            // Opens the list with id "helpmenu0", which is the id ConstructHelpMenu gives the help
            // menu inserted into the header below.
            DivTag buttonmenuhead = new DivTag("h", "buttonmenuhead2");
            buttonmenuhead.AddAttribute("onclick", "openddmenu(this, 'helpmenu0');return false;");


            buttonmenuhead.InsertTag(new ImageTag("../images/header/btnHelp.gif"));
            headGreeting2.InsertTag(buttonmenuhead);

            headButtons.InsertTag(headTitle);
            headButtons.InsertTag(headGreeting2);

            headMiddleSection.InsertTag(statusLine);
            headMiddleSection.InsertTag(headGreeting1);

            // Custom message bar:
            AddSystemMessageWhenConfigured(head);

            // Insertion order is render order: the system message (if any) comes first, then the
            // help menu list, the buttons and the middle section.
            head.InsertTag(ConstructHelpMenu("helpmenu0", "ddmenulist"));
            head.InsertTag(headButtons);
            head.InsertTag(headMiddleSection);
            return head.Code;
        }

        /// <Summary>
        /// Custom System Message:
        /// Attempts to do several things depending on the success of the read/parse operations:<br />
        /// 1. first step is to look in the \\config folder within the MaxWeb application root for the
        /// SystemMessages.xml file<br />
        /// 2. if found, attempts to read the xml content<br />
        /// 3. if field 'Enabled' is 'NO', 'FALSE', empty or not set, will not do anything, leaving the page header to draw as normal<br />
        /// 4. otherwise attempts reading the contents of the file and continues as follows<br />
        /// 5. every node/field must be read corrected or the entire block is skipped and not displayed (this
        /// is a meta-rule of sorts, given that the system message is user created and I'm taking the time to
        /// validate the content)<br />
        /// 6. given contents were valid, then starts evaluation of what to display in the actual header; if no text
        /// was given for either the header paragraph or the message lines, don't display it at all, and therefore
        /// any mention of it in the space between the page title and message area (or 'System Message Area' per the
        /// specs), and don't display hyperlink section either<br />
        /// 7. Background color choices are: <br />
        ///    a. given contents within both background color fields, uses their values are uses them for the gradient color set<br />
        ///    b. given contents in only one color field, uses this one for the back
        ///       ground field of the system message block in a solid color<br />
        ///    c. given no contents within both the color fields, uses Valraria default yellow shades for gradient
        ///       color set<br />
        /// 8. populates the system message block with the valid content readied in step 6 and 7<br />
        /// 9. leaves the title field unmodified<br />
        /// </Summary>
        /// <param name="div">the title area div to add the system message div to</param>
        private void AddSystemMessageWhenConfigured(DivTag div)
        {
            // Any failure inside is swallowed by the outer catch and the header renders without a
            // message. Failures include a missing file, a file with no SystemMessage table, or a
            // date the parser rejects.
            try
            {
                string strXmlPath = Request.PhysicalApplicationPath + @"/config/SystemMessages.xml";
                DataSet dstSys = new DataSet("SystemMessages");
                dstSys.ReadXml(strXmlPath);
                // Only the first row is ever examined, because it either renders and breaks out or
                // returns from the method.
                foreach (DataRow dr in dstSys.Tables["SystemMessage"].Rows)
                {
                    // parse fields:
                    string strLine1 = "";
                    string strText1 = "";
                    string strLine2 = "";
                    string strHyperlinkText = "";
                    string strHyperlinkUrl = "";
                    string strBackgroundColor1 = "";
                    string strBackgroundColor2 = "";
                    string strStartDate = "";
                    string strExpiryDate = "";
                    string strEnabled = "";

                    // Each column is read separately, so a column missing from the XML throws and
                    // becomes an empty string instead of stopping the whole message.
                    try
                    {
                        strLine1 = dr["HeaderLine1"].ToString();
                    }
                    catch (System.Exception excp)
                    {
                        strLine1 = "";
                    }

                    try
                    {
                        strText1 = dr["TextLine1"].ToString();
                    }
                    catch(System.Exception excp)
                    {
                        strText1 = "";
                    }

                    try
                    {
                        strLine2 = dr["TextLine2"].ToString();
                    }
                    catch(System.Exception excp)
                    {
                        strLine2 = "";
                    }

                    try
                    {
                        strHyperlinkUrl = dr["HyperlinkUrl"].ToString();
                    }
                    catch (System.Exception excp)
                    {
                        strHyperlinkUrl = "";
                    }

                    try
                    {
                        strHyperlinkText = dr["HyperlinkText"].ToString();
                    }
                    catch (System.Exception excp)
                    {
                        strHyperlinkText = "";
                    }

                    try
                    {
                        strBackgroundColor1 = dr["BackgroundColor1"].ToString();
                    }
                    catch (System.Exception excp)
                    {
                        strBackgroundColor1 = "";
                    }

                    try
                    {
                        strBackgroundColor2 = dr["BackgroundColor2"].ToString();
                    }
                    catch (System.Exception excp)
                    {
                        strBackgroundColor2 = "";
                    }

                    try
                    {
                        strStartDate = dr["StartDate"].ToString();
                    }
                    catch (System.Exception excp)
                    {
                        strStartDate = "";
                    }

                    try
                    {
                        strExpiryDate = dr["ExpiryDate"].ToString();
                    }
                    catch (System.Exception excp)
                    {
                        strExpiryDate = "";
                    }

                    try
                    {
                        // Upper-casing makes the check case-insensitive. A missing Enabled column
                        // falls back to "NO", which hides the message.
                        strEnabled = dr["Enabled"].ToString().ToUpper();
                    }
                    catch (System.Exception excp)
                    {
                        strEnabled = "NO";
                    }

                    // don't draw anything if have nothing to show:
                    if(strEnabled.Length == 0 ||
                       strEnabled.CompareTo("NO") == 0 ||
                       strEnabled.CompareTo("FALSE") == 0 ||
                       (strText1.Length <= 0 && strLine2.Length <= 0 && strLine1.Length <= 0 && strHyperlinkText.Length <= 0))
                    {
                        return;
                    }

                    // don't draw is date is after specified one:
                    if(strExpiryDate.Length > 0)
                    {
                        // Dates are parsed with the server's current culture. A date without a
                        // time means midnight at the start of that day, so the message is hidden
                        // from the first moment of the expiry day.
                        if(DateTime.Now.Ticks > DateTime.Parse(strExpiryDate).Ticks)
                        {
                            return;
                        }
                    }

                    if(strStartDate.Length > 0)
                    {
                        // Before the start instant the message is hidden; an empty start date
                        // means no lower bound.
                        if(DateTime.Now.Ticks < DateTime.Parse(strStartDate).Ticks)
                        {
                            return;
                        }
                    }

                    #region background color and gradient setting
                    // Both colors empty gives the built-in two-color default. When only one color
                    // is set it is copied to the other, so the equal-colors check below produces a
                    // solid background.
                    if(strBackgroundColor1.Length == 0 && strBackgroundColor2.Length == 0)
                    {
                        strBackgroundColor1 = "#FDF3C2";
                        strBackgroundColor2 = "#F3D541";
                    }else if (strBackgroundColor1.Length == 0)
                    {
                        strBackgroundColor1 = strBackgroundColor2;
                    }else if (strBackgroundColor2.Length == 0)
                    {
                        strBackgroundColor2 = strBackgroundColor1;
                    }

                    // set style values:
                    string strRowBgColor = "background-color:" + strBackgroundColor1 + ";";
                    // used solid background if colors are equal
                    if(strBackgroundColor1.CompareTo(strBackgroundColor2) != 0)
                    {
                        strRowBgColor = "filter:" +
                                         "progid:DXImageTransform.Microsoft.Gradient(GradientType=0,StartColorStr='" + strBackgroundColor1 +
                                         "',EndColorStr='" + strBackgroundColor2 +
                                         "');";
                    }
                    #endregion


                    string strHyperlink = "";

                    // A link is rendered only when both its URL and its text are set, and it opens
                    // in a new window.
                    if (strHyperlinkUrl.Length > 0 && strHyperlinkText.Length > 0)
                    {
                        strHyperlink =  "<a href=\"" + strHyperlinkUrl + "\" target=\"_blank\">" +
                                        strHyperlinkText +
                                        "</a>";
                    }

                    // The first line is the bold header followed by the text, joined by a
                    // non-breaking space; for example, "Notice" and "Down tonight" become
                    // "<b>Notice</b>&nbsp;Down tonight".
                    string strParagraph = "";
                    if (strLine1.Length > 0)
                    {
                        strParagraph = "<b>" +
                                        strLine1 +
                                        "</b>";
                    }
                    if (strText1.Length > 0)
                    {
                        if(strLine1.Length > 0)
                        {
                            strParagraph += "&nbsp;";
                        }

                        strParagraph += strText1;
                    }

                    // The second line is TextLine2 followed by the link, joined by a non-breaking
                    // space only when both are present.
                    string strLine = "";
                    if (strLine2.Length > 0)
                    {
                        strLine = strLine2;
                    }
                    if (strHyperlink.Length > 0)
                    {
                        if (strLine2.Length > 0)
                        {
                            strLine += "&nbsp;";
                        }
                        strLine += strHyperlink;
                    }

                    // A line break separates the two lines only when both are non-empty, so a
                    // single line never gets a stray break.
                    string strSysMessage = strParagraph;
                    if (strParagraph.Length > 0 && strLine.Length > 0)
                    {
                        strSysMessage += "<br />";
                    }
                    strSysMessage += strLine;

                    // build up final formatted string:
                    string strCell1 = "<img border=\"0\" src=\"../images/header/icoSystemMessage.gif\" />";
                    // Field values are placed into the markup unencoded, so HTML markup in the XML
                    // fields renders as markup. The icon goes in the left cell, aligned to the
                    // top.
                    string strFinalString =
                        "<table cellspacing=\"0\" cellpadding=\"2\" border=\"0\"><tr>" +
                        "<td valign=\"top\">" + strCell1 + "</td><td>" + strSysMessage +
                        "</td>" +
                        "</tr></table>";

                    // The message is wrapped in a full-width table with a grey bottom border and
                    // the computed background style, and is inserted at the head of the header
                    // div.
                    DivTag statusline = new DivTag("", "headergreeting2");
                    statusline.SetText("<table width=\"100%\" style=\"border-bottom: solid 1px #808080;" + strRowBgColor + "\">" +
                                        "<tr>" +
                                        "<td align=\"center\">" +
                                        strFinalString +
                                        "</td>" +
                                        "</tr>" +
                                    "</table>");
                    div.InsertTag(statusline);
                    
                    break;


                }

            }
            catch (Exception excp)
            {
                // The exception is formatted and discarded, and nothing is logged.
                excp.ToString();
            }

        }

        /// <summary>
        /// Builds the hidden help dropdown with three entries: help content, the user guide PDF,
        /// and About. About uses the sentinel URL "XXABOUT".
        /// </summary>
        private DivTag ConstructHelpMenu(string id, string cssclass)
        {
            DivTag helpmenu = new DivTag(id, cssclass);

            AddHelpMenuOption(ref helpmenu, m_StrResMgr.GetString(-1, "GEN_HELPMENU_CONTENT"), @"../Help/MaWebAmgr.htm");
            AddHelpMenuOption(ref helpmenu, m_StrResMgr.GetString(-1, "GEN_HELPMENU_USER_GUIDE"),@"../Help/PDF/MaxUser.pdf");
            AddHelpMenuOption(ref helpmenu, m_StrResMgr.GetString(-1, "GEN_HELPMENU_ABOUT"), "XXABOUT");

            return helpmenu;
        }

        private void AddHelpMenuOption(ref DivTag divHelpMenu, string text, string url)
        {
            DivTag helpopt1 = new DivTag("", "ddmenucommand");
            helpopt1.SetText(text);
            // The sentinel routes to the client HM('a') handler. Real URLs are HTML-encoded and
            // opened in a new window.
            if (url.CompareTo("XXABOUT") == 0)
            {
                helpopt1.AddAttribute("onclick", "return HM('a');");
            }
            else
            {
                helpopt1.AddAttribute("onclick", "window.open('" + Server.HtmlEncode(url) + "');");
            }

            divHelpMenu.InsertTag(helpopt1);
        }

        /// <summary>
        /// Returns the menu panel markup in two layouts. The full layout has the header, the
        /// shortcuts block and one block per sub-panel; the compact layout has only the header and
        /// shortcuts. Titles and urls are parallel arrays, and index 0 is always the shortcuts
        /// block with no control file.
        /// </summary>
        protected string asp_menuPanelBlocks()
        {
            ArrayList blocks = new ArrayList();

            string[] titles;
            string[] urls;

            // give access to the admin panel only to users with administrator, udf setup or import rights
            if(!CurrentUser.Rights.Administrator.Value && !CurrentUser.Rights.SetupUdfRead.Value && !CurrentUser.Rights.AllowImport.Value) // default settings
            {
                titles = new string[]
                {
                    "Shortcuts",
                    m_StrResMgr.GetString(-1, "GEN_PANEL_TITLE_OPTION"),
                    m_StrResMgr.GetString(-1, "GEN_PANEL_TITLE_QSEARCH"),
                    m_StrResMgr.GetString(-1, "GEN_PANEL_TITLE_RECENT_ENTRIES"),
                    m_StrResMgr.GetString(-1, "GEN_PANEL_TITLE_PHONE_LIST"),
                    m_StrResMgr.GetString(-1, "GEN_PANEL_TITLE_LINK"),
                };
                urls = new string[]
                {
                    "",
                    "OptionsPanel.ascx",
                    "QuickSearch.ascx",
                    "RecentEntries.ascx",
                    "PhoneList.ascx",
                    "ExtLinks.ascx",
                };
            }
            else
            {
                titles = new string[]
                {
                    "Shortcuts",
                    m_StrResMgr.GetString(-1, "GEN_PANEL_TITLE_ADMIN"),
                    m_StrResMgr.GetString(-1, "GEN_PANEL_TITLE_OPTION"),
                    m_StrResMgr.GetString(-1, "GEN_PANEL_TITLE_QSEARCH"),
                    m_StrResMgr.GetString(-1, "GEN_PANEL_TITLE_RECENT_ENTRIES"),
                    m_StrResMgr.GetString(-1, "GEN_PANEL_TITLE_PHONE_LIST"),
                    m_StrResMgr.GetString(-1, "GEN_PANEL_TITLE_LINK"),
                };
                urls = new string[]
                {
                    "",
                    "AdminPanel.ascx",
                    "OptionsPanel.ascx",
                    "QuickSearch.ascx",
                    "RecentEntries.ascx",
                    "PhoneList.ascx",
                    "ExtLinks.ascx",
                };
            }

            // Determines if we have to show the module tabs:
            Preferences HeaderPreferences = new Preferences(this.Page);
            // showModuleTabs must be set here, before html_MenuBlock_Sections reads it. It is true
            // when HIDE_ICONBAR_COMPONENT_TABS is absent or has integer value 1, and false for any
            // other value.
            HeaderPreferences.Load(null, null, null, false);
            ConfigSetting keyHideIconbarComponentTabs = HeaderPreferences.GetSetting("HIDE_ICONBAR_COMPONENT_TABS");
            showModuleTabs = (keyHideIconbarComponentTabs == null || keyHideIconbarComponentTabs.IntegerValue.Value == 1);

            // Each block's open or closed state comes from session, and its IFrameSource names the
            // panel control that html_MenuBlock loads.
            for (int i = 0; i < titles.Length; i++)
            {
                MenuBlock newMenuBlock = new MenuBlock(titles[i], GetMenuBlockVisibility(i));
                newMenuBlock.IFrameSource = urls[i];
                blocks.Add(newMenuBlock);
            }

            DivTag blocksDiv = new DivTag("menupanels");

            // Full Size mode

            DivTag fullmode = new DivTag("menupanelFull");

            fullmode.InsertTag(html_MenuPanelHeader(false));

            // html_MenuBlock_Sections runs once for each layout, so its side effects on the
            // placeholder also happen twice.
            fullmode.InsertTag(html_MenuBlock_Sections((MenuBlock) blocks[0], false));

            // Loading the sub-panel controls starts at 1 because index 0 is the shortcuts block,
            // rendered separately.
            for (int i = 1; i < titles.Length; i++) //The shortcuts are at index 0
            {
                fullmode.InsertTag(html_MenuBlock(i, (MenuBlock) blocks[i]));
            }

            // Compact Mode

            DivTag compactmode = new DivTag("menupanelCompact");

            compactmode.InsertTag(html_MenuPanelHeader(true));

            compactmode.InsertTag(html_MenuBlock_Sections((MenuBlock) blocks[0], true));

            // Finish up

            blocksDiv.InsertTag(fullmode);
            blocksDiv.InsertTag(compactmode);

            return blocksDiv.Code;
        }


        /// <summary>
        /// Returns the stored visibility for a block, or a default of id &lt; 1 when none is
        /// stored. So block 0 (shortcuts) starts open and, for example, block 3 starts closed.
        /// </summary>
        protected bool GetMenuBlockVisibility(int id)
        {
            string key = "hidmbv" + id;

            // The value is read from "hidmbv"+id, as SetMenuBlockVisibility writes it.
            if (Session[key] != null)
            {
                return Convert.ToBoolean(Session[key]);
            }

            return id < 1;
        }

        /// <summary>
        /// Stores a block's visibility under the same "hidmbv"+id key that GetMenuBlockVisibility
        /// reads, for the rest of the session.
        /// </summary>
        protected void SetMenuBlockVisibility(int id, bool visible)
        {
            string key = "hidmbv" + id;

            Session[key] = visible;
        }

        ///<Summary>
        ///Constructs the menu panel header, using the compactMode arguments to select a compact header
        ///or not.
        ///<Parameter name="compactMode"> Set true if we want the compact ( X-wide header version)
        ///<Returns>The constructed header div</Returns>
        private DivTag html_MenuPanelHeader(bool compactMode)
        {
            // The id becomes "menupanelHeaderCompact" in compact mode. Compact mode shows the
            // unpin image and full mode shows the pin image; both run the same switch script.
            DivTag head = new DivTag("menupanelHeader" + (compactMode ? "Compact" : ""));

            string pinSrc = "../images/pin.gif";
            string unpinSrc = "../images/unpin.gif";

            bool imgUnpin = compactMode;

            ImageTag minmaxToggleImg = new ImageTag(imgUnpin ? unpinSrc : pinSrc);
            minmaxToggleImg.AddAttribute("id", "showhidelink");
            minmaxToggleImg.AddAttribute("alt", m_StrResMgr.GetString(-1, "GEN_HEADER_SHOW_HIDE_ICON_BAR"));
            minmaxToggleImg.AddAttribute("style", "cursor:hand");
            minmaxToggleImg.AddAttribute("onclick", SH_MENUPANELSCRIPT);
            head.InsertTag(minmaxToggleImg);

            return head;
        }

        /// <summary>
        /// Encodes one character at a time as GB2312 and returns true at the first character that
        /// takes two bytes. ASCII text such as "Sales" returns false, and characters GB2312 cannot
        /// map become a single replacement byte, so they also return false.
        /// </summary>
        public bool HasChineseChars(string aString)
        {
            for (int i = 0; i < aString.Length; i++)
            {
                string temp = aString.Substring(i , 1);
                
                byte[] sarr = System.Text.Encoding.GetEncoding("gb2312").GetBytes(temp);
                
                if (sarr.Length==2) 
                {
                    return true;
                }
            }

            return false;
       }


        ///<Summary>
        ///Constructs the html for the all menu sections. Session should be valid as this function
        ///depends on it for getting the current user info and displaying the appropriate options.
        ///<Returns>The HTML Code for the menu</Returns>
        private DivTag html_MenuBlock_Sections(MenuBlock menuBlock, bool compactMode)
        {
            // The module order is fixed: Sales is 0, Marketing is 1 and Service is 2. Client calls
            // like switchmodule(i), the FIRSTENABLEDMODULE value, and the shortcut section ids and
            // module_id values in html_Shortcuts all depend on these indexes.
            User user = (User) Session["loggedInUser"];

            // Each tab is enabled initially from the user's rights. Service is enabled when either
            // customer service or knowledge base read is granted.
            ModuleTab[] modules = new ModuleTab[]
            {
                new ModuleTab(m_StrResMgr.GetString(-1, "GEN_TAB_TITLE_SALES"),     "salesTab_off.gif",     "salesTab_off.gif",     user.Rights.OpportunityRead.Value),
                new ModuleTab(m_StrResMgr.GetString(-1, "GEN_TAB_TITLE_MARKETING"), "marketingTab_off.gif", "marketingTab_off.gif", user.Rights.CampaignRead.Value),
                new ModuleTab(m_StrResMgr.GetString(-1, "GEN_TAB_TITLE_SERVICE"),   "serviceTab_off.gif",   "serviceTab_off.gif",   user.Rights.CustomerServiceRead.Value || user.Rights.KnowledgeBaseRead.Value)
            };

            // Read the XML Configs
            DataSet xmlValues = GetSections();
            // The XML can only turn off a tab that the rights allowed; it never enables one. Any
            // enabled value other than YES, in any case, turns the tab off.
            DataTable moduleTabs = xmlValues.Tables["ModuleTabs"];

            // Finetune what to show within the Sales, Marketing and Service modules...
            foreach (DataRow row in moduleTabs.Rows)
            {
                if (row["id"] != null && row["enabled"] != null)
                {
                    switch (row["id"].ToString().ToUpper())
                    {
                        case "SALES":
                            if (modules[0].Enabled)
                                modules[0].Enabled = (row["enabled"].ToString().ToUpper() == "YES");
                            break;

                        case "MARKETING":
                            if (modules[1].Enabled)
                                modules[1].Enabled = (row["enabled"].ToString().ToUpper() == "YES");
                            break;

                        case "SERVICE":
                            if (modules[2].Enabled)
                                modules[2].Enabled = (row["enabled"].ToString().ToUpper() == "YES");
                            break;
                    }
                }
            }

            // CaptionIsMenu is changed only when at least one module is enabled; with none enabled
            // it keeps the MenuBlock's own value.
            if (modules[0].Enabled || modules[1].Enabled || modules[2].Enabled)
            {
                menuBlock.CaptionIsMenu = !showModuleTabs;
            }

            string fileSuffix = (compactMode) ? "CM" : "";

            int FirstEnabledModuleId = 0;
            // bHideDropdown is true when no module is enabled, and FirstEnabledModuleId is then 0.
            bool bHideDropdown = AreAllTabsDisabled(modules, ref FirstEnabledModuleId);

            // Adds the dropdown list and its script to the placeholder each time this method runs,
            // once for the full layout and once for the compact layout.
            CreateShortcutDropdownMenu(modules, bHideDropdown, FirstEnabledModuleId);
            //Outter Most Div that will have our "sections" - everything within the menublock
            DivTag divSections = menuBlock.BlockDiv(0, !bHideDropdown); // divSection

            // Compact mode builds and returns its own "menublock" div, made of the dropdown
            // opener, optional vertical module buttons and image-only shortcuts.
            if (compactMode) // We used a completly different code structure in this case
            {
                DivTag div = new DivTag("", "menublock");

                DivTag ddmenuheaddiv = new DivTag("", "ddmenuhead_s_wrapper");

                DivTag divCompactMode = new DivTag("", "ddmenuhead_s");
                // Opens "ddmenulist_s0", the id of the list CreateShortcutDropdownMenu puts in the
                // placeholder.
                divCompactMode.AddAttribute("onclick", String.Format("openddmenu(this, 'ddmenulist_s{0}')", 0));
                divCompactMode.AddAttribute("onmouseover", "ddmh(this,'over')");
                divCompactMode.AddAttribute("onmouseout", "ddmh(this,'out')");

                ImageTag arrowDwnImg = new ImageTag("../images/ddm_downarrow.gif");
                arrowDwnImg.AddAttribute("align", "absmiddle");
                arrowDwnImg.AddAttribute("hspace", "1px");
                arrowDwnImg.AddAttribute("class", "ddmenuimg");

                DivTag spanCompactMode = new DivTag("", "ddmenuhead_sms");
                // The ">>" label is encoded to "&gt;&gt;" so it shows as text.
                spanCompactMode.SetText(Server.HtmlEncode(">>"));

                divCompactMode.InsertTag(spanCompactMode);
                divCompactMode.InsertTag(arrowDwnImg);
                if (!bHideDropdown)
                {
                    ddmenuheaddiv.InsertTag(divCompactMode);
                }

                DivTag divButtonPanel = new DivTag("", "ddmenuhead_s_wrapper");

                div.InsertTag(ddmenuheaddiv);

                // Compact buttons carry only ids of the form "shortcutTriTabCompact"+index and no
                // click handler. Only enabled modules are added, and the inset border is dropped
                // for names with two-byte GB2312 characters.
                if(showModuleTabs)
                {
                    // Draw the modules buttons...
                    for (int iMod = 0; iMod < modules.Length; iMod++)
                    {
                        HtmlTag button = new HtmlTag("button");
                        button.AddAttribute("id", "shortcutTriTabCompact" + iMod);
                        button.SetText(modules[iMod].Name.ToUpper());
                        button.AddAttribute("style",
                                "cursor:hand;" +
                                "width:26px;" +
                                "background-color:#E8E3DD;" +
                                "writing-mode:tb-rl;" +
                                "filter:" +
                                    "flipV flipH " +
                                    "progid:DXImageTransform.Microsoft.Gradient(GradientType=0,StartColorStr='#EEEBE2',EndColorStr='#D4D0CD');" +
                                "font-size:14px; " +
                                "font-family:arial;" +
                                "font-weight:bold;" +
                                "border-width:1px;" + (HasChineseChars(modules[iMod].Name)?"":"border-style:inset;"));
                        
                        if (modules[iMod].Enabled)
                        {
                            divButtonPanel.InsertTag(button);
                        }
                    }
                    div.InsertTag(divButtonPanel);
                }
                div.InsertTag(this.html_Shortcuts(true));

                return div;
            }
            else // Not compact mode
            {
                // The full layout lays out the vertical module buttons in "sections" (with the
                // "CM" suffix empty here), followed by the shortcut sections inside
                // "menublockcontent0".
                DivTag divSectionsCompact = new DivTag("sections" + fileSuffix);
                DivTag divContent = new DivTag("menublockcontent" + 0);
                if (showModuleTabs)
                {
                    // Draw the modules buttons along the left edge:
                    int top = 115; // magic number

                    // Drawing each module button:
                    if (!bHideDropdown)
                    {
                        for (int iMod = 0; iMod < modules.Length; iMod++)
                        {
                            if (modules[iMod].Enabled)
                            {
                                HtmlTag button = new HtmlTag("button");
                                // Each button passes its module index to the client switchmodule
                                // function, so the index must match the order of the modules
                                // array.
                                button.AddAttribute("onclick", String.Format("javascript:switchmodule({0})", iMod)); // javascript switchmodule function is located at /javascript/switchmodule.js.
                                button.AddAttribute("id", "shortcutTriTab" + iMod);
                                button.SetText(modules[iMod].Name.ToUpper());
                                button.AddAttribute("style",
                                        "cursor:hand;" +
                                        "background:url('../images/gBar_bottom.jpg') no-repeat;" +
                                        "width:26px;" +
                                        "writing-mode:tb-rl;" +
                                        "font-size:14px; " +
                                        "font-family:arial;" +
                                        "font-weight:bold;" +
                                        "border-width:1px;" + (HasChineseChars(modules[iMod].Name) ? "" : "border-style:inset;"));
                                divSectionsCompact.InsertTag(button);
                                // Add break after each button but compensate for height increase:
                                divSectionsCompact.InsertTag(new HtmlTag("br"));

                                if (modules[iMod].Name.Length < 4)
                                    top += 45;
                            }
                            else
                                top += 100; // no button..more compensation

                        }
                        // Filler image in the same background as the buttons, stretched to the
                        // computed height so the tab column reaches down the panel.
                        ImageTag sideMenuBg = new ImageTag("../images/gBar_bottom.jpg");
                        sideMenuBg.AddAttribute("height", top + "px");
                        sideMenuBg.AddAttribute("width", "26px");

                        divSectionsCompact.InsertTag(sideMenuBg);
                    }
                    divContent.InsertTag(divSectionsCompact);
                }

                // Shortcuts are added whether or not module tabs are shown.
                divContent.InsertTag(this.html_Shortcuts(false));
                divSections.InsertTag(divContent);
                return divSections;
            }
        }

        /// <summary>
        /// Writes the module dropdown list and a global FIRSTENABLEDMODULE script into the
        /// placeholder. When no module is enabled it writes neither.
        /// </summary>
        private void CreateShortcutDropdownMenu(ModuleTab[] modTabs, bool bHideDropdown, int FirstModuleId)
        {
            if (bHideDropdown)
            {
                return;
            }

            DivTag ddmenulist_s0 = new DivTag("ddmenulist_s0", "ddmenulist");

            // Ids count up for every module, disabled ones included, so each id stays tied to its
            // module's position. For example, with Marketing disabled, Sales is "ddmenucmd_s001"
            // and Service is "ddmenucmd_s003".
            int m = 1;
            foreach (ModuleTab mod in modTabs)
            {
                DivTag ddmenucommand_s00 = new DivTag("ddmenucmd_s00" + (m++), mod.Enabled ? "ddmenucommand_s" : "ddmenucommand_s_disabled");
                ddmenucommand_s00.SetText(mod.Name);
                if (mod.Enabled)
                {
                    // Only enabled modules are inserted into the list.
                    ddmenulist_s0.InsertTag(ddmenucommand_s00);
                }
            }

            this.placeholder.Controls.Add(ddmenulist_s0.Control);

            // Exposes the index of the first enabled module to client script as
            // FIRSTENABLEDMODULE.
            LiteralControl lcInitialize = new LiteralControl(
                String.Format("<script type=\"text/javascript\">var FIRSTENABLEDMODULE = {0};</script>", 
                              FirstModuleId));
            this.placeholder.Controls.Add(lcInitialize);
        }

        /// <summary>
        /// Scans the tabs in order and stops at the first enabled one. For example, [off, on, on]
        /// returns false with index 1, and all off returns true with index 0.
        /// </summary>
        private static bool AreAllTabsDisabled(ModuleTab[] modTabs, ref int EnabledModuleId)
        {
            bool bAllDisabled = true;
            EnabledModuleId = 0;
            for (int iMod = 0; iMod < modTabs.Length; iMod++)
            {
                if (modTabs[iMod].Enabled)
                {
                    bAllDisabled = false;
                    EnabledModuleId = iMod;
                    break;
                }
            }
            return bAllDisabled;
        }

        ///<Summary>
        ///Constructs one menu block according to its menu block definition.
        ///<Parameter>Id is the block number (0 is shortcuts)</Parameter>
        ///<Returns>The div to render the block</Returns>
        private DivTag html_MenuBlock(int id, MenuBlock menuBlock)
        {
            //Outter Most Div that will have our "sections" - everything within the menublock
            DivTag div = menuBlock.BlockDiv(id, true); // divBlock

            //Finally the actual content, previously "menuportal"
            DivTag blockContent = new DivTag("menublockcontent" + id);


            if (menuBlock.IFrameSource != "")
            {
                Trace.Write("HEADER.ASCX :  LOADCONTROL (" + menuBlock.IFrameSource + ")");

                // need new cast now:
                Panels.Panel ctrl = (Panels.Panel)LoadControl(Request.ApplicationPath + string.Format("/Panels/{0}", menuBlock.IFrameSource));
                // Adding the panel to the control tree lets it run its own lifecycle before its
                // PanelPostBackResult is read.
                this.Controls.Add(ctrl);

                // The flag works as an OR across panels: once any panel reports true, later panels
                // cannot set it back to false.
                if (!this.PanelPostBackResult)
                {
                    this.PanelPostBackResult = ctrl.PanelPostBackResult;
                }

                Trace.Warn("HEADER.ASCX :  ctrl.PanelPostBackResult =" + ctrl.PanelPostBackResult);
                // Removed before rendering, so the panel appears only through the captured HTML
                // and is not rendered a second time by the page.
                this.Controls.Remove(ctrl);

                System.IO.StringWriter sw = new System.IO.StringWriter();
                System.Web.UI.HtmlTextWriter tw = new System.Web.UI.HtmlTextWriter(sw);
                ctrl.RenderControl(tw);

                blockContent.SetText(sw.ToString());
            }

            div.InsertTag(blockContent);

            return div;
        }

        ///<Summary>
        ///Constructs the Shortcuts block. Checks for the user rights so it may eliminate
        ///those shortcuts to which the user does not have access.
        ///<Returns>The tag holding the shortcut blocks</Returns>
        private HtmlTag html_Shortcuts(bool compactMode)
        {
            User user = (User)Session["loggedInUser"];
            string fileSuffix = (compactMode) ? "CM" : "";

            HtmlTag shortcuts = new HtmlTag("span");

            DataSet values = GetSections();

            for (int id = 0; id < 3; id++)
            {
                DivTag divShortcuts = new DivTag("shortcuts" + fileSuffix + id, "menucontent" + fileSuffix);

                DataTable shortcutOptions = values.Tables["shortcuts"];
                foreach (DataRow row in shortcutOptions.Rows)
                {
                    // A row with no module_id goes into all three sections, and a numeric one goes
                    // only into the matching section; for example, "1" places it in the Marketing
                    // section only. A non-numeric module_id skips the row entirely.
                    int module_id = -1;
                    string strModuleId = row["module_id"] as String;
                    if (strModuleId != null && strModuleId != "")
                    {
                        try
                        {
                            module_id = Int32.Parse(strModuleId);
                        }
                        catch
                        {
                            continue;
                        }
                    }

                    // The "rep" shortcut needs a reporter URL in session and the reporter edition
                    // to be available.
                    if( !((row["id"] as string == "rep") && (Session["reporterUrl"] == null || !Editions.isReporterAvailable(Session))) )
                    {
                        // The "kin" shortcut needs the session flag userIsInKeyIndicators to be
                        // true and the dashboard to be enabled for the session's workspace.
                        if (row["id"] as string == "kin")
                        {
                            if (!((bool)Session["userIsInKeyIndicators"]))
                                continue;
                            else
                            {
                                GlobalAccess ga = new GlobalAccess();
                                if (!ga.IsDashboardEnabled(Session["WORKSPACENAME"] as string))
                                    continue;
                            }
                        }
                        // Rights gates: "opp" needs opportunity read, "cs" needs customer service
                        // read, "kb" needs knowledge base read and the knowledge base edition, and
                        // "cam" needs campaign read. All other ids pass.
                        if (!((row["id"] as string == "opp") && !user.Rights.OpportunityRead.Value) &&
                            !((row["id"] as string == "cs") && !user.Rights.CustomerServiceRead.Value) &&
                            !((row["id"] as string == "kb") && (!user.Rights.KnowledgeBaseRead.Value || !Editions.isKnowledgeBaseAvailable(Session))) &&
                            !((row["id"] as string == "cam") && !user.Rights.CampaignRead.Value))
                        {
                            if (module_id == id || module_id == -1)
                            {
                                DivTag curItem = html_Shortcut(row, compactMode);
                                divShortcuts.InsertTag(curItem);
                            }
                        }
                    }
                }
                shortcuts.InsertTag(divShortcuts);
            }

            return shortcuts;
        }

        /// <summary>
        /// Builds one shortcut entry: three stacked images whose visibility the client handlers
        /// swap, plus a title that is shown only in full mode.
        /// </summary>
        private DivTag html_Shortcut(DataRow Dr, bool compactMode)
        {
            string image = Dr["image"] as string;
            string url = Dr["url"] as string;
            string id = Dr["id"] as string;
            // Looks up the resource key built from the upper-cased id, for example "opp" gives
            // GEN_SHORTCUT_TITLE_OPP. The XML title is used when that lookup returns empty or
            // null.
            string title = m_StrResMgr.GetString(-1, "GEN_SHORTCUT_TITLE_" + id.ToUpper());
            if (title == "" || title == null)
            {
                title = Dr["title"] as string;
            }
            // The external column must be present, because it is lower-cased before comparing with
            // "yes".
            bool isExternal = ((Dr["external"] as string).ToLower() == "yes");
            string imagePath = String.Format("../images/shortcuts/{0}_mouseOut.gif", image);
            string imagePathOn = String.Format("../images/shortcuts/{0}_mouseClicked.gif", image);
            string imagePathOver = String.Format("../images/shortcuts/{0}_mouseOver.gif", image);
            string altText = Server.HtmlEncode(title);
            // The "mwd" shortcut's title and alt text can be replaced from session; the
            // replacement is HTML-encoded here.
            if (id == "mwd" && Session["OverwriteMyWorkDayTitle"] != null)
            {
                title = Session["OverwriteMyWorkDayTitle"] as string;
                title = Server.HtmlEncode(title);
                altText = Server.HtmlEncode(title);
            }

            if (title != null)
            {
                // Titles longer than 52 characters are cut to 50 characters plus "...". A
                // 60-character title becomes 53 characters, while 51 and 52-character titles are
                // kept as they are.
                if (title.Length > 52)
                {
                    title = title.Substring(0, 50) + "...";
                }
            }


            DivTag shortcut = new DivTag("shdiv" + id, "shortcut");
            shortcut.AddAttribute("onmouseover", String.Format("sh_setbg(this, '{0}')", id)); // js in /javascript/shortcuts.js
            shortcut.AddAttribute("onmouseout", String.Format("sh_clearbg(this,'{0}')", id));
            shortcut.AddAttribute("onmousedown", "sh_down(this)");
            if (isExternal)
            {
                // External shortcuts pass the application path joined with the row's URL to the
                // client. Internal ones pass only the shortcut id.
                shortcut.AddAttribute("onmouseup", String.Format("sh_upex(this, '{0}')", Request.ApplicationPath + url));
            }
            else
            {
                shortcut.AddAttribute("onmouseup", String.Format("sh_up(this, '{0}')", id));
            }


            DivTag shImg = new DivTag("", "shortcutimage");

            // Only the mouse-out image starts with the "visible" class; the clicked and hover
            // images start hidden. Their ids are the shortcut id plus "_on" and "_over".
            ImageTag shImgOff = new ImageTag(imagePath);
            shImgOff.AddAttribute("id", id);
            shImgOff.AddAttribute("alt", Server.HtmlEncode(
                Server.HtmlEncode(Session["DBDisplayName"] as string)));
            shImgOff.AddAttribute("class", "visible");

            ImageTag shImgClicked = new ImageTag(imagePathOn);
            shImgClicked.AddAttribute("id", id + "_on");
            shImgClicked.AddAttribute("alt", title);
            shImgClicked.AddAttribute("class", "hidden");

            ImageTag shImgOver = new ImageTag(imagePathOver);
            shImgOver.AddAttribute("id", id + "_over");
            shImgOver.AddAttribute("alt", altText);
            shImgOver.AddAttribute("class", "hidden");

            shImg.InsertTag(shImgOff);
            shImg.InsertTag(shImgClicked);
            shImg.InsertTag(shImgOver);

            DivTag shLink = new DivTag("", "shortcuttitle");
            shLink.SetText(title);

            shortcut.InsertTag(shImg);
            // Compact mode shows only the image, so the title div is left out.
            if (!compactMode)
            {
                shortcut.InsertTag(shLink);
            }

            return shortcut;
        }

        /// <summary>
        /// Builds the top dropdown menu bar from the TopMenus list of the page two levels up. A
        /// null list gives an empty bar.
        /// </summary>
        protected string asp_topMenus()
        {
            DivTag topbar = new DivTag("headermenu_id", "headermenu");
            ArrayList theMenus = ((MaxPage)Parent.Parent).TopMenus;
            if (theMenus == null)
            {
                return topbar.Code;
            }

            bool allMenuIsHidden = false;
            for (int i = 0; i < theMenus.Count; i++)
            {
                TopMenu curMenu = (TopMenu)theMenus[i];

                if (curMenu.Enabled)
                {
                    DivTag div = new DivTag("", "ddmenuhead");
                    // Uses the menu's position in the full list, so disabled menus leave gaps in
                    // the "ddmenulist" numbering rather than renumbering later menus.
                    div.AddAttribute("onclick", String.Format("openddmenu(this, 'ddmenulist{0}')", i));
                    div.AddAttribute("onmouseover", "ddmh(this,'over')");
                    div.AddAttribute("onmouseout", "ddmh(this,'out')");

                    ImageTag icon = new ImageTag(curMenu.iconSrc);
                    icon.AddAttribute("align", "absmiddle");

                    HtmlTag iconText = new HtmlTag("span");
                    iconText.SetText(curMenu.Text);

                    ImageTag arrowDwnImg = new ImageTag("../images/ddm_downarrow.gif");
                    arrowDwnImg.AddAttribute("align", "absmiddle");
                    arrowDwnImg.AddAttribute("hspace", "1px");
                    arrowDwnImg.AddAttribute("class", "ddmenuimg");

                    div.InsertTag(icon);
                    div.InsertTag(iconText);
                    div.InsertTag(arrowDwnImg);

                    topbar.InsertTag(div);

                    allMenuIsHidden = false;
                }

            }
            if (allMenuIsHidden)
            {
                return "";
            }

            return topbar.Code;
        }

        /// <summary>
        /// Returns a one-pixel-wide spacer image inside the "resizer" div; its alt text is the
        /// localized expand-menu-panel hint.
        /// </summary>
        protected string asp_Resizer()
        {
            DivTag resizer = new DivTag("resizer");

            ImageTag resImg = new ImageTag("../images/spacer.gif");
            resImg.AddAttribute("width", "1px");
            resImg.AddAttribute("alt", m_StrResMgr.GetString(-1, "GEN_HEADER_EXPAND_MENU_PANEL"));
            resImg.AddAttribute("id", "resizerImage");

            resizer.InsertTag(resImg);

            return resizer.Code;
        }

        /// <summary>
        /// Reads sections.xml once per session and keeps the DataSet in session. Later edits to the
        /// file are not seen until a new session starts, and every caller shares and sees the same
        /// instance.
        /// </summary>
        private DataSet GetSections()
        {
            string XmlPath = Request.PhysicalApplicationPath + @"/config/sections.xml";
            DataSet values;

            if (Session["shortcuts_ds"] == null)
            {
                values = new DataSet("MenuStructureDataSet");
                values.ReadXml(XmlPath);
                Session.Add("shortcuts_ds", values);
            }
            else
            {
                values = (DataSet)Session["shortcuts_ds"];
            }

            return values;
        }

        /// <summary>
        /// Emits a client function secswitcher(i) that returns the URL of the shortcut whose id
        /// equals i, or an empty string for an unknown id. For example, a row with id "abc" and url
        /// "x.aspx" becomes case "abc":url="x.aspx";break;.
        /// </summary>
        LiteralControl SectionSwitcher()
        {
            StringBuilder URLS_CODE = new StringBuilder("\n<script language=\"javascript\">function secswitcher(i){var url=\"\";switch(i){");

            DataSet values = GetSections();
            DataTable section = values.Tables["shortcuts"];

            foreach (DataRow row in section.Rows)
            {
                if (row["id"] != null && row["url"] != null)
                {
                    string id = row["id"] as string;
                    string url = row["url"] as string;

                    // Ids and URLs are HTML-encoded before being placed inside the double-quoted
                    // script strings.
                    URLS_CODE.Append(String.Format("case \"{0}\":url=\"{1}\";break;", Server.HtmlEncode(id), Server.HtmlEncode(url)));
                }
            }

            URLS_CODE.Append("}return url;}</script>");

            return new LiteralControl(URLS_CODE.ToString());
        }

        /// <summary>
        /// All header markup is generated here, before base.OnInit, so the resource manager must
        /// already be in session. The asp_ calls run left to right, and asp_Header comes before
        /// asp_menuPanelBlocks because it sets CurrentUser.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            m_StrResMgr = (StrResourceMgr)this.Session["StringResourceManager"];

            Trace.Write("HEADER's OnInit Begin");
            this.InitializeComponent();
            Literal lt = new Literal();
            lt.Text = "<div style='display:inline'>" +
                asp_Header() + asp_topMenus() + asp_menuPanelBlocks() + asp_Resizer() +
                "</div>";

            placeholder.Controls.Add(lt);
            base.OnInit(e);
            Trace.Write("HEADER's OnInit End");


            // Here we add a new inline script definition, injecting STRING STUFF in the form of JSnn variables.  
            // This is specific to the client side, and should never be propagated down.
            //NB> put your variable declarations in a two-dimensional array here
            String[,] vardecls = new String[,]  {   
                                                    {"tabSalesName",            "GEN_TAB_TITLE_SALES" },
                                                    {"tabMarketingName",        "GEN_TAB_TITLE_MARKETING" },
                                                    {"tabServiceName",          "GEN_TAB_TITLE_SERVICE" }
                                                };

            // you should not need to modify anything else in order to support addition of new string resources.
            JSStringBuilder sb = new JSStringBuilder(vardecls);
            // Registered with a fixed type and key, so the page emits this block at most once even
            // if registration is repeated.
            Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__JSSTRING_SCRIPT__", sb.GetGeneratedString(m_StrResMgr, true));
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }

        /// <summary>
        /// Defaults to showing module tabs; asp_menuPanelBlocks overwrites it from preferences
        /// before the sections are built.
        /// </summary>
        private bool showModuleTabs = true;
	}
}
