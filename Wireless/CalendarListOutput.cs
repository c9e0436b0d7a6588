/*
 * Builds the action menu for a calendar list page. It picks a daily-view or weekly-view set of
 * items from the calendar view stored in session, then hands the chosen array to the base class
 * through SetActions. The menu is fixed when the object is built, so a later change of view in
 * session only shows on a new instance.
 */
using System.Web;
using System.Web.UI.MobileControls;
using RenvaZa;

namespace Valraria.Wireless
{
	public class CalendarListOutput : DetailsOutput.DetailsOutputAssistant
	{
		private StrResourceMgr m_StrMgr;

		public CalendarListOutput(Panel DetailsPanel, StrResourceMgr strResourceMgr)
			: base(DetailsPanel, strResourceMgr)
		{
			// Assigned before setActionsCombo runs, because that method reads every menu label
			// through m_StrMgr.
			m_StrMgr = strResourceMgr;

			setActionsCombo();
		}

		private void setActionsCombo()
		{
			// The session item must be present, since ToString is called on it directly.
			string calView = SessionManagement.GetSessionItem(detailsPanel.MobilePage, "__config_calendarview").ToString();

			// Exact, case-sensitive match. Every other value gets the weekly menu, which differs
			// only in offering ViewDaily in place of ViewWeekly.
			if (calView == "DailyView")
				//Insert actions for daily view
				actions = new DetailsOutput.ActionItem[]{
					new DetailsOutput.ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTIONS")),
					new DetailsOutput.ActionItem(),
					new DetailsOutput.ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_VIEW_WEEKLY"), "ViewWeekly"),
					new DetailsOutput.ActionItem(),
					new DetailsOutput.ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ALL_UNFINISHED_TASKS"), "ShowAllUnfinishedTasks"),
					new DetailsOutput.ActionItem(),
					new DetailsOutput.ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_NEW_APPT"), "AddAPPT"),
					new DetailsOutput.ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_NEW_TASK"), "AddTASK")
				};
			else
				//Insert actions for weekly view
				actions = new DetailsOutput.ActionItem[]{
					new DetailsOutput.ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTIONS")),
					new DetailsOutput.ActionItem(),
					new DetailsOutput.ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_VIEW_DAILY"), "ViewDaily"),
					new DetailsOutput.ActionItem(),
					new DetailsOutput.ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ALL_UNFINISHED_TASKS"), "ShowAllUnfinishedTasks"),
					new DetailsOutput.ActionItem(),
					new DetailsOutput.ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_NEW_APPT"), "AddAPPT"),
					new DetailsOutput.ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_NEW_TASK"), "AddTASK")
				};

			SetActions();
		}

	}
}
