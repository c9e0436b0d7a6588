/*
 * A Table without cell padding or spacing that fills its container's full width and height, and
 * can optionally be pre-built as a grid.
 */
using System.Web.UI.WebControls;
using System.Web.UI;

namespace Valraria.External
{
    public class SlimTable : Table
    {
        public SlimTable()
        {
            CellPadding = 0;
            CellSpacing = 0;
            Width = Unit.Percentage(100);
            Height = Unit.Percentage(100);
        }

        public SlimTable(int r, int c)
        {
            CellPadding = 0;
            CellSpacing = 0;
            Width = Unit.Percentage(100);
            Height = Unit.Percentage(100);

            this.Arrange(r, c);
        }

        /// <summary>
        /// Clears any rows, then adds r rows of c empty cells: (2, 3) gives two rows of three
        /// cells, and zero or negative counts leave it empty.
        /// </summary>
        void Arrange(int r, int c)
        {
            Rows.Clear();

            for (int rows =0; rows < r; ++rows)
            {
                TableRow row = new TableRow();
               

                for (int cols = 0; cols < c; ++cols)
                {
                    row.Cells.Add(new TableCell());
                }

                Rows.Add(row);
            }
        }
    } // class SlimTable
} // namespace Valraria.External
