using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using RenvaZa;
using Valraria.Data;
using Valraria.Web.UI;

namespace Valraria.Employee
{
	/// <summary>
	/// What the grid pages share: the page size they keep in the user's preferences
	/// ("DefaultRecordsPerPage_&lt;PAGE&gt;"), the status line of a read, and making the selected
	/// records the current list.
	/// </summary>
	public class Common
	{
		private const string GridSizePrefix = "DefaultRecordsPerPage_";

		/// <summary>
		/// Gives the grid the page size kept for the page (20 when none is).
		/// </summary>
		public void SetGridSize(string pageId, MaxGridBase grid, Preferences prefs)
		{
			ConfigSetting setting = prefs.GetSetting(GridSizePrefix + pageId.ToUpperInvariant());
			int size;
			if (setting == null || !int.TryParse(setting.StringValue.Value, out size) || size <= 0)
				size = 20;
			grid.PageSize = size;
		}

		/// <summary>
		/// Keeps the page size for the page in the user's preferences.
		/// </summary>
		public void SaveGridSize(MaxPage page, Preferences prefs, int pageSize)
		{
			prefs.SetSetting(GridSizePrefix + page.PageID.ToUpperInvariant(), pageSize.ToString());
			prefs.Save((AddressBookMaster)page.Session["maxAb"], page.Session["loginString"].ToString());
		}

		/// <summary>
		/// The status line of a read: how many records were found.
		/// </summary>
		public string RecordsFoundStatusLine(int count, StrResourceMgr strResMgr)
		{
			if (count == 0)
				return strResMgr.GetString(-1, "MSG_ABOOK_NO_RECORD_FOUND");
			return string.Format("{0} {1}", count, count == 1 ? "record found" : "records found");
		}

		/// <summary>
		/// Makes the records selected in the page's grid (its id gridId) the page's list: the
		/// search (session sessionId) becomes LIST(their keys); nothing happens when none is
		/// selected, else the menu command menuId is checked and the page reads the list again.
		/// </summary>
		public static void MakeSelectedListCurrent(Page page, string gridId, string sessionId, Panel scriptHolder, string menuId)
		{
			MaxGridBase grid = page.FindControl(gridId) as MaxGridBase;
			if (grid == null || grid.Selection.Count == 0)
				return;
			string[] keys = new string[grid.Selection.Count];
			for (int i = 0; i < keys.Length; i++)
				keys[i] = grid.Selection[i].ToString();
			page.Session[sessionId] = MxSearchString.MakeLIST(keys);
			grid.RemoveSelections();
			scriptHolder.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose("ddmenucheck('" + menuId + "', true);")));
		}
	}

	/// <summary>
	/// Which column setup each grid shows, kept in the user's preferences
	/// ("ColumnSetup_&lt;grid&gt;"): by default the setup of that name, else the grid's first.
	/// </summary>
	public class ColumnSetupSelection
	{
		public enum Grid { AddressBook, Hotlist, Cases, Opportunity }

		private readonly Page page;

		public ColumnSetupSelection(Page page)
		{
			this.page = page;
		}

		/// <summary>
		/// The key of the grid's column setup; empty when the address book has none for it.
		/// </summary>
		public string Get(Grid grid, string defaultName)
		{
			Preferences prefs = new Preferences(page);
			AddressBookMaster master = (AddressBookMaster)page.Session["maxAb"];
			string loginString = page.Session["loginString"].ToString();
			prefs.Load(master, loginString, (User)page.Session["loggedInUser"], false);
			ColumnSetupList setups = ReadSetups(master.CreateColumnSetupAccess(loginString), grid);
			ConfigSetting chosen = prefs.GetSetting("ColumnSetup_" + grid);
			if (chosen != null)
				foreach (ColumnSetup setup in setups)
					if (setup.Key == chosen.StringValue.Value)
						return setup.Key;
			foreach (ColumnSetup setup in setups)
				if (setup.Name.Value == defaultName)
					return setup.Key;
			if (setups.Count > 0)
				return setups[0].Key;
			return "";
		}

		/// <summary>
		/// Keeps the grid's column setup in the user's preferences.
		/// </summary>
		public void Put(Grid grid, string columnSetupKey)
		{
			Preferences prefs = new Preferences(page);
			AddressBookMaster master = (AddressBookMaster)page.Session["maxAb"];
			string loginString = page.Session["loginString"].ToString();
			prefs.Load(master, loginString, (User)page.Session["loggedInUser"], false);
			prefs.SetSetting("ColumnSetup_" + grid, columnSetupKey ?? "");
			prefs.Save(master, loginString);
		}

		private static ColumnSetupList ReadSetups(ColumnSetupAccess access, Grid grid)
		{
			switch (grid)
			{
				case Grid.Hotlist: return access.ReadTaskColumnSetupList();
				case Grid.Cases: return access.ReadCSCaseColumnSetupList();
				case Grid.Opportunity: return access.ReadOpportunityColumnSetupList();
				default: return access.ReadAbEntryColumnSetupList();
			}
		}
	}

	/// <summary>The states of an opportunity (its Status).</summary>
	public enum OpportunityStatus
	{
		New = 0,
		Updated = 1,
		InProgress = 2,
		Won = 3,
		Lost = 4,
		Abandoned = 5,
		Suspended = 6
	}

	/// <summary>
	/// The names of the address book entries that the hotlist's tasks and appointments are for,
	/// read once for all of them.
	/// </summary>
	public class ParentListManager
	{
		private readonly AbEntryAccess access;
		private readonly Hashtable names = new Hashtable();

		public ParentListManager(AddressBookMaster master, string loginString, User user)
		{
			access = master.CreateAbEntryAccess(loginString);
		}

		/// <summary>Reads the entries of the tasks (their contact, else their parent).</summary>
		public void Prepare(TaskList tasks)
		{
			ArrayList keys = new ArrayList();
			foreach (Task task in tasks)
				keys.Add(task.ParentContactKey.Value.Length > 0 ? task.ParentContactKey.Value : task.ParentKey.Value);
			Read(keys);
		}

		/// <summary>Reads the entries of the appointments.</summary>
		public void PrepareAppointments(AppointmentList appointments)
		{
			ArrayList keys = new ArrayList();
			foreach (Appointment appointment in appointments)
				if (appointment.AbEntryKeys != null)
					keys.AddRange(appointment.AbEntryKeys);
			Read(keys);
		}

		/// <summary>
		/// The entry's name in name; false when the entry wasn't read.
		/// </summary>
		public bool GetParentKey(string entryKey, ref string name)
		{
			if (entryKey == null || !names.ContainsKey(entryKey))
				return false;
			name = (string)names[entryKey];
			return true;
		}

		private void Read(ArrayList keys)
		{
			ArrayList missing = new ArrayList();
			foreach (object key in keys)
				if (key != null && key.ToString().Length > 0 && !names.ContainsKey(key.ToString()) && !missing.Contains(key.ToString()))
					missing.Add(key.ToString());
			if (missing.Count == 0)
				return;
			foreach (AbEntry entry in access.ReadList(MxSearchString.MakeLIST((string[])missing.ToArray(typeof(string))), 0))
				names[entry.Key] = entry.FullName.Value;
		}
	}
}
