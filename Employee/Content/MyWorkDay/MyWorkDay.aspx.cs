/*
 * Builds the server side of a work-day page from session state. OnInit takes a string resource
 * manager from session, adds three top menus and sets the section title. Page_Load then localizes
 * the menu captions and registers hidden status-line fields. It also emits inline script blocks
 * that fill the date field, show or hide the tasks, announcements and dashboard cells, and delete
 * tabs. MakeFrameVisible turns each boolean session flag into a show or hide script and reports
 * the result. OnInit must run before Page_Load, because every localized string comes from the
 * field that OnInit assigns.
 */
namespace Valraria.Employee.Content.MyWorkDay
{
    using System;
    using System.Web.SessionState;

    public class MyWorkDay : Valraria.Web.UI.MaxPage, IRequiresSessionState
    {
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidTimerStarted;

        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd001;

        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd002;

        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd003;

        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd004;

        protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_TIMETASK;

        /// <summary>
        /// Assigned only in OnInit from the "StringResourceManager" session entry; every GetString
        /// call in this class depends on it.
        /// </summary>
        private RenvaZa.StrResourceMgr m_StrResMgr;
        
        protected void Page_Load(object sender, EventArgs e)
        {
            
            ddmenucmd001.InnerText = m_StrResMgr.GetString(-1, "MNU_TXT_TASKS");
            ddmenucmd002.InnerText = m_StrResMgr.GetString(-1, "MNU_TXT_APPTS");
            ddmenucmd003.InnerText = m_StrResMgr.GetString(-1, "MNU_TXT_ACT");
            ddmenucmd004.InnerText = m_StrResMgr.GetString(-1, "MNU_TXT_CO_ANNOUNCE");
            ACTION_TIMETASK.InnerText = m_StrResMgr.GetString(-1, "MNU_TIMETASK")+"...";


            RegisterHiddenField("StatusLineLabel", m_StrResMgr.GetString(-1, "MSG_MY_WORK_DAY_DATE") + " ");

            string nonFormatDate = "";
            string formatDate = "";

            // A stored "lastMyWorkDay" DateTime wins over today. The long form feeds the
            // StatusLineText hidden field, and the short form is written into the client "curDate"
            // element by script.
            if (Session["lastMyWorkDay"] == null)
            {
                nonFormatDate = DateTime.Today.ToLongDateString();
                formatDate = DateTime.Today.ToShortDateString();
            }
            else
            {
                nonFormatDate = ((DateTime)Session["lastMyWorkDay"]).ToLongDateString();
                formatDate = ((DateTime)Session["lastMyWorkDay"]).ToShortDateString();
            }

            RegisterHiddenField("StatusLineText", nonFormatDate);
            Controls.Add(new System.Web.UI.LiteralControl(
                SessionVars.ScriptEnclose(string.Format("GBI(\"curDate\").value = \"{0}\";", formatDate))));

            // Index passed to the later dashboard deleteTab call. If both cells are hidden, tab 0
            // is deleted first and the counter drops to 0, so the dashboard deletion targets index
            // 0 instead of 1.
            int tabDelCounter = 1;
            bool bForm_displaytasksNappts = MakeFrameVisible("MWDShowTasksAndAppointments", "tasksCell");
            bool bForm_displayCoAnnounce = MakeFrameVisible("MWDShowAnnouncements", "announcementsCell");
            // With both cells showing, each is given half the width.
            if (bForm_displaytasksNappts && bForm_displayCoAnnounce)
            {
                Controls.Add(new System.Web.UI.LiteralControl(
                    SessionVars.ScriptEnclose(string.Format("GBI(\"{0}\").style.width=\"50%\";", "tasksCell"))));

                Controls.Add(new System.Web.UI.LiteralControl(
                    SessionVars.ScriptEnclose(string.Format("GBI(\"{0}\").style.width=\"50%\";", "announcementsCell"))));
            }
            if (!bForm_displaytasksNappts && !bForm_displayCoAnnounce)
            {
                Controls.Add(new System.Web.UI.LiteralControl(SessionVars.ScriptDeferredEnclose(string.Format("deleteTab(0);"))));
                tabDelCounter = 0;

            }


            // A missing "userIsInKeyIndicators" entry counts as false. When a workspace name is in
            // session, GlobalAccess must also report the dashboard enabled; without one, the
            // session flag alone decides.
            bool showDashboard = false;
            if (Session["userIsInKeyIndicators"] != null)
            {
                showDashboard = (bool)Session["userIsInKeyIndicators"];
            }

            Valraria.Data.GlobalAccess ga = new Valraria.Data.GlobalAccess();

            string workspaceName = Session["WorkspaceName"] as string;

            if (workspaceName != null)
            {
                if (showDashboard)
                {
                    showDashboard = ga.IsDashboardEnabled(workspaceName);
                }
            }

            // Because of short-circuit evaluation, MakeFrameVisible for "dashbds" only runs when
            // showDashboard is true. When showDashboard is false, no display script is emitted for
            // that cell and only the tab is deleted.
            if (!showDashboard || !MakeFrameVisible("MWDShowDashboards", "dashbds"))
            {
                Controls.Add(new System.Web.UI.LiteralControl(
                    SessionVars.ScriptDeferredEnclose(string.Format("deleteTab({0});", tabDelCounter.ToString()))));
            }


            // A session title override is used in place of the section name set in OnInit.
            string sOverTitle = "";
            if (Session["OverwriteMyWorkDayTitle"] != null)
            {
                sOverTitle = Session["OverwriteMyWorkDayTitle"] as string;
            }
            else
            {
                sOverTitle = this.pageSectionName;
            }


            // The page title goes through ProcessString so it can sit inside a JavaScript
            // double-quoted literal. The dashboard title is only HTML-decoded, not escaped.
            Page.RegisterClientScriptBlock("__JSStrings__",
                string.Format("<script>var JSS_TAB_MWD=\"{0}\"; var JSS_TAB_DASHBOARD=\"{1}\";</script>"
                , ProcessString(sOverTitle),
                Server.HtmlDecode(m_StrResMgr.GetString(-1, "GEN_SHORTCUT_TITLE_MWD_DASHBOARD")))
                );

            // Copies the session timer marker into the hidden input so the client can read it.
            if(Session["__timerStarted"] != null)
            {
                hidTimerStarted.Value = Session["__timerStarted"] as string;
            }

        }


        /// <summary>
        /// Escapes double quotes and backslashes; for example, a"b\c becomes a\"b\\c. Null input
        /// yields an empty string.
        /// </summary>
        private string ProcessString(string sInput)
        {
            string sOut = "";

            if ( sInput != null)
            {
                foreach ( char c in sInput)
                {
                    switch (c)
                    {
                        case '"': sOut += "\\\""; break;
                        case '\\': sOut += "\\\\";break;
                        default: sOut += c ; break;
                    }
                }
            }
            return sOut;
        }


		/// <summary>
		/// Emits script that clears or sets "none" on the cell's display style and returns whether
		/// it was shown. The flag is read with Convert.ToBoolean, so a string value must parse as a
		/// boolean or a FormatException is thrown.
		/// </summary>
		private bool MakeFrameVisible(string SessionVarName, string CellName)
		{
			if( Session[SessionVarName] != null && 
				Convert.ToBoolean(Session[SessionVarName]))
			{
				Controls.Add(new System.Web.UI.LiteralControl(
					SessionVars.ScriptEnclose(String.Format("GBI(\"{0}\").style.display=\"\";", CellName))));

				return true;
			}

			Controls.Add(new System.Web.UI.LiteralControl(
				SessionVars.ScriptEnclose(String.Format("GBI(\"{0}\").style.display=\"none\";", CellName))));

            // Hiding announcements also disables the matching ddmenucmd004 menu command on the
            // client.
            if ("MWDShowAnnouncements" == SessionVarName)
            {
                Controls.Add(new System.Web.UI.LiteralControl(
                    SessionVars.ScriptEnclose("enableMenuCommand ( \"ddmenucmd004\", false);")));
            }
			return false;
		}

		protected override void OnInit(EventArgs e)
		{

			// Must come first, since the menus and pageSectionName below both read strings from
			// it.
			m_StrResMgr = (RenvaZa.StrResourceMgr) Session["StringResourceManager"];
			
			//Build top menus
			AddMenu(new Valraria.Web.UI.TopMenu(m_StrResMgr.GetString(-1, "MNU_MY_WORK_DAY_PRINT"), "../images/header/dd/print_ico.gif"));
			AddMenu(new Valraria.Web.UI.TopMenu(m_StrResMgr.GetString(-1, "MNU_MY_WORK_DAY_CAL"), "../images/header/dd/calendar_ico.gif"));
			AddMenu(new Valraria.Web.UI.TopMenu(m_StrResMgr.GetString(-1, "MNU_ABOOK_ACTIONS"), "../images/header/dd/actions_ico.gif"));

			pageSectionName = m_StrResMgr.GetString(-1, "GEN_SHORTCUT_TITLE_MWD");
			InitializeComponent();

			base.OnInit(e);
		}
		#region Web Form Designer generated code
		private void InitializeComponent()
		{    
        }
    #endregion
    }
}
