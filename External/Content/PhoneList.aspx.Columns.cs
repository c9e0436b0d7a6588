using System.Data;

namespace Valraria.External.Content
{
	/// <summary>
	/// The rest of the phone list page: a user's row of the list.
	/// </summary>
	public partial class PhoneList
	{
		/// <summary>
		/// The user's values in the order of the list's columns (Config/PhoneList.xml): each column is
		/// named for a field of the user's details; a phone column whose caption mentions an extension
		/// gets the extension after the number.
		/// </summary>
		private object[] ArrangeColumns(Valraria.Data.User user)
		{
			DataTable table = DS.Tables[0];
			object[] values = new object[table.Columns.Count];
			for (int i = 0; i < table.Columns.Count; i++)
			{
				DataColumn col = table.Columns[i];
				string value = user.Details.GetFieldValue(col.ColumnName) ?? "";
				if (col.ColumnName.StartsWith("Phone") && IncludeExtension(plStructureDataset.Tables[sListType], col))
				{
					string ext = user.Details.GetFieldValue(col.ColumnName + "Extension") ?? "";
					if (ext.Length > 0)
						value += " x" + ext;
				}
				values[i] = value;
			}
			return values;
		}
	}
}
