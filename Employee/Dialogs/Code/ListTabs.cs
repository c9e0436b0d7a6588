using System;
using System.Collections;
using System.Data;

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
	/// <summary>
	/// The filter of the action plans the activities tab offers (Session["ActionPlan!_Filter"]): those started
	/// between two dates (none given: any), of the modules chosen and of the users chosen (none: any user's).
	/// </summary>
	[Serializable]
	public class ActionPlanFilter
	{
		public DateTime FromDate;
		public DateTime UntilDate;
		public bool ABModule = true;
		public bool CSCaseModule = true;
		public bool OpportunityModule = true;
		public ArrayList Users = new ArrayList();
	}

	/// <summary>
	/// The rows of the activities tab (the external portal's DataDisseminator), with the headers of the
	/// string tables.
	/// </summary>
	public class DataDisseminator : Valraria.External.Dialogs.TabbedDialogs.Tabs.DataDisseminator
	{
		public DataDisseminator()
		{
		}

		public DataDisseminator(DataRow newRow) : base(newRow)
		{
		}

		/// <summary>The columns in the same order, each visible one with its "SORT" twin, headed from the string tables.</summary>
		public DataColumn[] ColumnSet(RenvaZa.StrResourceMgr strResMgr)
		{
			DataColumn[] columns = ColumnSet();
			string[] keys = { null, null, "GEN_HOTLIST_COL_TASK", "GEN_HOTLIST_COL_DATE_TIME", "GEN_TXT_USER", "GEN_HOTLIST_COL_PRIORITY", "GEN_HOTLIST_COL_COMPL" };
			for (int i = 0; i < keys.Length; i++)
			{
				string header = keys[i] == null ? null : strResMgr.GetString(-1, keys[i]);
				if (header == null)
					continue;
				columns[2 * i - 1].ColumnName = "SORT" + header;
				columns[2 * i].ColumnName = header;
			}
			return columns;
		}
	}

	/// <summary>
	/// The activities tab's grid: the last column of its rows (DataDisseminator's complete column) holds the check
	/// box markup the tab makes for each activity, shown as a check box; the user column holds the attendees' names
	/// in the markup the tab makes for an appointment (GenerateUsersList), shown as such.
	/// </summary>
	public class ActivitiesGridBase : Valraria.Web.UI.MaxGridBase
	{
		protected override void OnDataBinding(EventArgs e)
		{
			DataView view = DataSource as DataView;
			if (view != null)
			{
				SetColumnNoEncode(view.Table.Columns.Count - 1);
				SetColumnNoEncode(8);
			}
			base.OnDataBinding(e);
		}
	}
}
