namespace Valraria.External
{
	/// <summary>
	/// The rest of the portal's header: its top line.
	/// </summary>
	public partial class Header
	{
		/// <summary>
		/// The top line of the header: the help menu, the section's title, the logout and help
		/// buttons, the status line and who is logged in (the visitor and the portal's name for them).
		/// </summary>
		protected string asp_Header()
		{
			DivTag head = new DivTag("header");
			DivTag headButtons = new DivTag("headerbuttons");
			DivTag headGreeting1 = new DivTag("", "headergreeting1");
			DivTag headGreeting2 = new DivTag("", "headergreeting2");
			DivTag headMiddleSection = new DivTag("", "headermiddlesection");
			DivTag headTitle = new DivTag("sectiontitle", "headertitle");
			DivTag statusLine = new DivTag("statusline", "statusline");

			headGreeting1.SetText(ExternalSessionManagement.GetUserIdLine(Page));
			headTitle.SetText(Server.HtmlEncode(ExternalSessionManagement.GetPortalName(Page)));
			statusLine.SetText("");

			// Logging out leaves for the portal's login page.
			ImageTag logout = new ImageTag("../images/header/btnLogout.gif", "HM('o','../Default.aspx')");
			logout.AddAttribute("alt", Server.HtmlEncode(m_StrResMgr.GetString(-1, "GEN_HEADER_LOGOUT")));
			headGreeting2.InsertTag(logout);
			DivTag buttonmenuhead = new DivTag("h", "buttonmenuhead2");
			buttonmenuhead.AddAttribute("onclick", "openddmenu(this, 'helpmenu0');return false;");
			ImageTag help = new ImageTag("../images/header/btnHelp.gif");
			help.AddAttribute("alt", Server.HtmlEncode(m_StrResMgr.GetString(-1, "GEN_HEADER_HELP")));
			buttonmenuhead.InsertTag(help);
			headGreeting2.InsertTag(buttonmenuhead);

			headButtons.InsertTag(headTitle);
			headButtons.InsertTag(headGreeting2);
			headMiddleSection.InsertTag(statusLine);
			headMiddleSection.InsertTag(headGreeting1);

			head.InsertTag(ConstructHelpMenu("helpmenu0", "ddmenulist"));
			head.InsertTag(headButtons);
			head.InsertTag(headMiddleSection);
			return head.Code;
		}
	}
}
