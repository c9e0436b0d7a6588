using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Valraria.External
{
	/// <summary>
	/// The data grid the portal's pages get (Web.config maps asp:DataGrid to it): Mono's bound
	/// columns can't read a column whose name is blank (the news list keeps each story's key in one
	/// named " "), so such a generated column reads its value by its exact name instead.
	/// </summary>
	public class PortalDataGrid : DataGrid
	{
		protected override ArrayList CreateColumnSet(PagedDataSource dataSource, bool useDataSource)
		{
			ArrayList columns = base.CreateColumnSet(dataSource, useDataSource);
			for (int i = 0; i < columns.Count; i++)
			{
				BoundColumn bound = columns[i] as BoundColumn;
				if (bound != null && !string.IsNullOrEmpty(bound.DataField) && bound.DataField.Trim().Length == 0)
					columns[i] = new ExactNameColumn(bound.DataField, bound.HeaderText);
			}
			return columns;
		}

		/// <summary>
		/// A column showing the value of the data item's field of exactly that name.
		/// </summary>
		private sealed class ExactNameColumn : DataGridColumn
		{
			private readonly string field;

			public ExactNameColumn(string field, string header)
			{
				this.field = field;
				HeaderText = header;
			}

			public override void InitializeCell(TableCell cell, int columnIndex, ListItemType itemType)
			{
				base.InitializeCell(cell, columnIndex, itemType);
				if (itemType == ListItemType.Item || itemType == ListItemType.AlternatingItem || itemType == ListItemType.SelectedItem || itemType == ListItemType.EditItem)
					cell.DataBinding += delegate(object sender, EventArgs e)
					{
						TableCell c = (TableCell)sender;
						object value = DataBinder.GetPropertyValue(((DataGridItem)c.NamingContainer).DataItem, field);
						c.Text = value == null ? "" : value.ToString();
					};
			}
		}
	}
}
