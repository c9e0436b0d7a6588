/*
 * Builds the action menu for a task details page from two facts: whether the task can be modified
 * and whether it has a parent entry, which gives four possible menus. Every menu starts with the
 * header and an argument-less item and offers AddTASK. A parent adds ViewABENTRY before it, and a
 * modifiable task adds MODIFY last.
 */
using System.Web.UI.MobileControls;
using Valraria.Data;
using RenvaZa;

namespace Valraria.Wireless
{
	public class TaskDetailsOutput : DetailsOutput.DetailsOutputAssistant
	{
		private Task currentTask;
		private EntryCounts counts;

		private StrResourceMgr m_StrMgr;

		public TaskDetailsOutput(Panel DetailsPanel, Task CurrentTask, EntryCounts Counts, StrResourceMgr strResourceMgr)
			: base(DetailsPanel, strResourceMgr)
		{
			currentTask = CurrentTask;
			// The counts supply the parent type name, which both picks the menu and labels the
			// view item.
			counts = Counts;

			m_StrMgr = strResourceMgr;

			// Runs after all fields are set, since it reads currentTask, counts and m_StrMgr.
			setActionsCombo();


		}

		private void setActionsCombo()
		{
		
			if (currentTask.IsModifiable)
			{
				// ParentTypeName must not be null, as its Length is read, and an empty name means
				// no parent item. The label is the resource text joined directly to the name, with
				// no separator added here.
				if (counts.ParentTypeName.Length > 0)
				{
					// Insert actions for a task with a parent entry
					actions = new DetailsOutput.ActionItem[] {
						new DetailsOutput.ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTIONS")),
						new DetailsOutput.ActionItem(),
						new DetailsOutput.ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_VIEW_WITH_SPACE") + counts.ParentTypeName, "ViewABENTRY"),
						new DetailsOutput.ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_NEW_TASK"), "AddTASK"),
						new DetailsOutput.ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_MODIFY"), "MODIFY")
					};
				}
				else
				{
					// Insert actions for a task without a parent entry
					actions = new DetailsOutput.ActionItem[] {
						new DetailsOutput.ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTIONS")),
						new DetailsOutput.ActionItem(),
						new DetailsOutput.ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_NEW_TASK"), "AddTASK"),
						new DetailsOutput.ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_MODIFY"), "MODIFY")
					};
				}
			}
			else
			{
				if (counts.ParentTypeName.Length > 0)
				{
					// Insert actions for a task with a parent entry
					actions = new DetailsOutput.ActionItem[] {
						new DetailsOutput.ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTIONS")),
						new DetailsOutput.ActionItem(),
						new DetailsOutput.ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_VIEW_WITH_SPACE") + counts.ParentTypeName, "ViewABENTRY"),
						new DetailsOutput.ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_NEW_TASK"), "AddTASK"),
					};
				}
				else
				{
					// Insert actions for a task without a parent entry
					actions = new DetailsOutput.ActionItem[] {
						new DetailsOutput.ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTIONS")),
						new DetailsOutput.ActionItem(),
						new DetailsOutput.ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_NEW_TASK"), "AddTASK"),
					};
				}
			}
			SetActions();
		}

	}
}
