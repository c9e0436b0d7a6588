/*
 * Describes a thirteen-column grid row and fills a DataRow by fixed column index. Most setters
 * write one value into a SORT-prefixed column and into its display partner, while DateTime takes
 * separate sort and display strings.
 */
namespace Valraria.External.Dialogs.TabbedDialogs.Tabs
{
	using System;
	using System.Data;

	public class DataDisseminator
	{
		/// <summary>
		/// Must be set, through the constructor or directly, before any setter is called.
		/// </summary>
		public DataRow Row;
		public DataDisseminator()
		{
		}
		public DataDisseminator(DataRow newRow)
		{
			this.Row = newRow;
		}

		/// <summary>
		/// Row must have these columns in this order, because the setters index by position.
		/// </summary>
		public DataColumn[] ColumnSet()
		{
			DataColumn [] cColumns = new DataColumn[13];
			cColumns[0] = new DataColumn("Key");
			cColumns[1] = new DataColumn("SORT	");
			cColumns[2] = new DataColumn("	");
			cColumns[3] = new DataColumn("SORTTasks and Appointments");
			cColumns[4] = new DataColumn("Tasks and Appointments");
			cColumns[5] = new DataColumn("SORTDate/Time");
			cColumns[6] = new DataColumn("Date/Time");
			cColumns[7] = new DataColumn("SORTUser");
			cColumns[8] = new DataColumn("User");
			cColumns[9] = new DataColumn("SORTPr.");
			cColumns[10] = new DataColumn("Pr.");
			cColumns[11] = new DataColumn("SORT<img src='../../../images/calendar/complete.gif' border=0>");
			cColumns[12] = new DataColumn("<img src='../../../images/calendar/complete.gif' border=0>");
			return cColumns;
		}

		public void Key(string Value)
		{
			this.Row[0] = Value;
		}

		/// <summary>
		/// Value is ignored; columns 1 and 2 are both set to an empty string.
		/// </summary>
		public void Type(int Value)
		{
			this.Row[1] = (this.Row[2] = "");
		}

		public void Text(string Value)
		{
			this.Row[3] = (this.Row[4] = Value);
		}

		public void DateTime(string SortValue, string Value)
		{
			this.Row[5] = SortValue;
			this.Row[6] = Value;
		}

		public void User(string Value)
		{
			this.Row[7] = (this.Row[8] = Value);
		}

		public void Priority(string Value)
		{
			this.Row[9] = (this.Row[10] = Value);
		}

		public void Complete(string Value)
		{
			this.Row[11] = (this.Row[12] = Value);
		}
	}
}
