using System.Drawing;
using System.Windows.Forms;

namespace Valralio.FormHelpers
{
    /// <summary>
    /// Helpers for sizing forms around their grids.
    /// </summary>
    public static class DataGrid_Functions
    {
        /// <summary>
        /// The size the grid needs to show all its columns and rows without scrolling.
        /// </summary>
        public static Size GetDataGridViewContentsSize(DataGridView grid)
        {
            int width = grid.RowHeadersVisible ? grid.RowHeadersWidth : 0;
            foreach (DataGridViewColumn column in grid.Columns)
            {
                if (column.Visible) width += column.Width;
            }
            int height = grid.ColumnHeadersVisible ? grid.ColumnHeadersHeight : 0;
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.Visible) height += row.Height;
            }
            return new Size(width + 3, height + 3);
        }
    }
}
