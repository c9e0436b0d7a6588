using System;
using System.Data;
using System.IO;
using System.Text;
using System.Web.SessionState;
using Valraria.Data;

namespace Valraria.Employee
{
	/// <summary>
	/// The session helpers of the shared RenvaZa.SessionVars, with what the Employee pages add.
	/// </summary>
	public class SessionVars : RenvaZa.SessionVars
	{
		private const string LinksDS = "_linksDS";

		/// <summary>
		/// Puts the employees' external links in the session ("_linksDS"): the DataSet (tables
		/// Groups and Links, related by GroupID) stored as XML in the ConfigSetting rows
		/// ApplicationCode "MA_EMPLOYEE", KeyCode "ExternalLinks", in the order of their SubKeyCode.
		/// On failure null is stored.
		/// </summary>
		public static void loadExternalLinks(HttpSessionState Session)
		{
			DataSet ds = null;
			try
			{
				AddressBookMaster ab = (AddressBookMaster)Session["maxAb"];
				ConfigSettingAccess cfgAccess = ab.CreateConfigSettingAccess(Session["loginString"].ToString());
				ConfigSettingList rows = cfgAccess.ReadList(Search.AND(Search.EQ("KeyCode", "ExternalLinks"), Search.EQ("ApplicationCode", "MA_EMPLOYEE")));
				System.Collections.Generic.SortedDictionary<int, string> parts = new System.Collections.Generic.SortedDictionary<int, string>();
				foreach (ConfigSetting row in rows)
				{
					int index;
					int.TryParse(row.SubKeyCode.Value, out index);
					parts[index] = row.StringValue.Value;
				}
				StringBuilder xml = new StringBuilder();
				foreach (string part in parts.Values)
					xml.Append(part);
				ds = new DataSet("ExternalLinks");
				if (xml.Length > 0)
				{
					ds.ReadXml(new StringReader(xml.ToString()));
					DataTable groups = ds.Tables["Groups"];
					DataTable links = ds.Tables["Links"];
					if (groups != null && links != null && groups.Columns["GroupID"] != null && links.Columns["GroupID"] != null)
						ds.Relations.Add(new DataRelation("LinksGroups", groups.Columns["GroupID"], links.Columns["GroupID"]));
				}
			}
			catch (Exception ex)
			{
				LogError("loadExternalLinks failed", ex);
				ds = null;
			}
			Session.Add(LinksDS, ds);
		}
	}
}
