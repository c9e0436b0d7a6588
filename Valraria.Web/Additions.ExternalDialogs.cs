using System;
using Valraria.Data;
using Valraria.Web.UI.ContactList;

// What the External portal's tabbed dialogs call of the shared web classes that the rest of
// Valraria.Web doesn't have.
namespace Valraria.Web.UI
{
    public partial class MaxTabbedAbDialog
    {
        /// <summary>The list of the company's contacts beside the tabs (declared by the page's markup).</summary>
        protected MaxContactList ContactList;

        /// <summary>Rereads the current entry from the address book, dropping what was not saved.</summary>
        public void UpdateCurrentEntry()
        {
            if (CurrentEntry != null && !string.IsNullOrEmpty(CurrentEntry.Key))
                CurrentEntry = ReadEntry(CurrentEntry.Key);
        }
    }

    public partial class MaxGridBase
    {
        /// <summary>
        /// Mono's BoundColumn reads its field through DataBinder.Eval, which trims the name and takes
        /// dots and brackets for a path, so a column named so (the activities' "SORT\t", "Pr.",
        /// image-headed columns) can't be read: such columns read their field by its name.
        /// </summary>
        protected override System.Collections.ArrayList CreateColumnSet(System.Web.UI.WebControls.PagedDataSource dataSource, bool useDataSource)
        {
            System.Collections.ArrayList columns = base.CreateColumnSet(dataSource, useDataSource);
            for (int i = 0; i < columns.Count; i++)
            {
                System.Web.UI.WebControls.BoundColumn bound = columns[i] as System.Web.UI.WebControls.BoundColumn;
                if (bound != null && !(bound is ExactBoundColumn) && (bound.DataField != bound.DataField.Trim() || bound.DataField.IndexOfAny(new[] { '.', '[', '(' }) >= 0))
                {
                    ExactBoundColumn exact = new ExactBoundColumn();
                    exact.DataField = bound.DataField;
                    exact.SortExpression = bound.SortExpression;
                    exact.HeaderText = bound.HeaderText;
                    exact.Visible = bound.Visible;
                    exact.HeaderStyle.CopyFrom(bound.HeaderStyle);
                    columns[i] = exact;
                }
            }
            return columns;
        }

        private class ExactBoundColumn : System.Web.UI.WebControls.BoundColumn
        {
            public override void InitializeCell(System.Web.UI.WebControls.TableCell cell, int columnIndex, System.Web.UI.WebControls.ListItemType itemType)
            {
                if (itemType != System.Web.UI.WebControls.ListItemType.Item && itemType != System.Web.UI.WebControls.ListItemType.AlternatingItem
                    && itemType != System.Web.UI.WebControls.ListItemType.SelectedItem)
                {
                    base.InitializeCell(cell, columnIndex, itemType);
                    return;
                }
                cell.DataBinding += (sender, e) =>
                {
                    System.Web.UI.WebControls.TableCell bound = (System.Web.UI.WebControls.TableCell)sender;
                    object item = ((System.Web.UI.WebControls.DataGridItem)bound.NamingContainer).DataItem;
                    System.ComponentModel.PropertyDescriptor field = System.ComponentModel.TypeDescriptor.GetProperties(item).Find(DataField, true);
                    object value = field == null ? null : field.GetValue(item);
                    bound.Text = value == null || value is DBNull ? "&nbsp;" : FormatDataValue(value);
                };
            }
        }

        /// <summary>PrepareCheckboxCodeType2 for a Completed value (1 done, else not).</summary>
        public static string PrepareCheckboxCodeType2(int completed, bool editable, string onClick)
        {
            return PrepareCheckboxCodeType2(completed == 1, editable, onClick);
        }
    }

    public partial class MaxGridToolbarButton
    {
        /// <summary>
        /// A button that shows its caption: as a text button it has no image, so the caption (its
        /// tooltip and the image's alternative text) stands in its place.
        /// </summary>
        public MaxGridToolbarButton(string id, string text, string onClickClientMethod, bool isTextButton)
            : this(id, isTextButton ? "" : text, text, onClickClientMethod)
        {
        }
    }
}
