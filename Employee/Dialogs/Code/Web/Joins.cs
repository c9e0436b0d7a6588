using Valraria.Data;
using Valraria.Web;
using Valraria.Web.UI;

namespace Valraria.Employee
{
	/// <summary>
	/// The session cache of UDF definition lists that the tabs and print views read (the external
	/// portal's DBRead, Valraria.Web/External/Dialogs/TabbedDialogs/Tabs/DBRead.cs).
	/// </summary>
	public class DBRead : Valraria.External.Dialogs.TabbedDialogs.Tabs.DBRead
	{
		public DBRead(MaxContentControl parentPage, AddressBookMaster master, string loginString, string SessionId)
			: base(parentPage, master, loginString, SessionId)
		{
		}

		public DBRead(Valraria.Web.MaxData parentPage, AddressBookMaster master, string loginString, string SessionId)
			: base(parentPage, master, loginString, SessionId)
		{
		}
	}
}

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
	/// <summary>
	/// The arrow buttons' image URLs (the external portal's ArrowImageUrlManager, compiled here too).
	/// </summary>
	public class ArrowImageUrlManager : Valraria.External.Dialogs.TabbedDialogs.Tabs.ArrowImageUrlManager
	{
	}

	/// <summary>
	/// Abstract base page of the Activities tab (as the external portal's, which is no more than that).
	/// </summary>
	public abstract class Activities : System.Web.UI.Page
	{
	}
}
