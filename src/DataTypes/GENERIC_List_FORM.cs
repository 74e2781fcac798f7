/*
 * Shows a list of arbitrary objects in a read-only DataGridView whose columns are bound by
 * property name from column_headers, and lets the user open an editor for a row, toggle its
 * enabled flag or filter rows by typing. The constructor copies the caller's list into sublist,
 * which is the grid's data source, while reflist keeps the full set that filtering rebuilds
 * sublist from. On Load the columns are built, cell styles are layered by apply_highlighting_rules
 * and the window is fitted to the grid by size_up_form, and each edit, toggle or filter pass
 * repeats the styling and sizing. Row actions reach the objects through dynamic calls (Show_Form,
 * Toggle_EnableFlag, set_Current_Edit_Column_EMUREQUIRED), so those members are resolved only at
 * run time. The public fields are read in load_form, so they must be set before the form is shown.
 */
using Valralio.FormHelpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Reflection;
#pragma warning disable CS8602
namespace Valralio.DataTypes
{
    /// <summary>
    /// Dialog whose behaviour is set through its public fields. After an edit closes the dialog, it
    /// sets parameter_changed_force_to_recompile to true.
    /// </summary>
    public class GENERIC_List_FORM : Form
    {
        //this class expects a list of DataTypes or any type of list here / List<DataType>
        //the DataType selected will call the DataType fuction, call the Datatype form to edit 
       private List<object> reflist;
       /// <summary>
       /// Rows currently bound to the grid. Grid row N is sublist[N], which Edit_Record,
       /// Toggle_Enable and the click handler rely on when they index it with CurrentCell.RowIndex.
       /// </summary>
       private List<object> sublist;
       public DataGridView generic_grid;
       public bool line_highlighting = true;
       public bool dim_disabled_items = true;
       /// <summary>
       /// When true, each cell click passes the clicked column's property name to that row's
       /// object.
       /// </summary>
       public bool single_click_editing = false;
       /// <summary>
       /// When true, load_form inserts an extra first column and re_number_rows writes 1-based
       /// numbers into cell 0 of every row. This shifts every other column index by one, including
       /// those in bold_columns.
       /// </summary>
       public bool row_header_indexes_visible = false;
       public bool alignement_middle = true;
       /// <summary>
       /// Chooses whether size_up_form keeps the window centred on its previous centre or moves its
       /// top-left corner to the mouse cursor.
       /// </summary>
       public bool start_at_center_screen = true;
       public bool wrap_column_header_text = false;
       public bool wrap_data_cells = false;
       public bool highlight_enabled_items = true;
       /// <summary>
       /// Only used when highlight_enabled_items is on. It colours just the ENABLED cell instead of
       /// the whole row.
       /// </summary>
       public bool highlight_enabled_column_only = false;
       public bool mark_undefined_items = false;
       /// <summary>
       /// When true, a completed edit sets parameter_changed_force_to_recompile and closes this
       /// form.
       /// </summary>
       public bool channel_can_use_other_channels_from_the_list = false;
       public bool parameter_changed_force_to_recompile = false;
       /// <summary>
       /// When true, the selected row gets a red frame in RowPostPaint, and each cell's selection
       /// colours are set equal to its normal colours so highlight colours stay visible under the
       /// selection.
       /// </summary>
       public bool selection_rectangle = true;

       public bool draw_bargraphs = false;

        public string title = "";
        public int font_size = 9;
        public List<string> column_headers = new List<string>();
        public List<int> bold_columns = new List<int>();
        /// <summary>
        /// Row lists hold grid row indexes, which after filtering are positions in sublist rather
        /// than in reflist. Indexes at or beyond the row count are simply never matched.
        /// </summary>
        public List<int> attention_red_rows = new List<int>();
        public List<int> attention_yellow_rows = new List<int>();
        public List<int> attention_green_rows = new List<int>();
        public List<int> group_header_blue_rows = new List<int>();

        /// <summary>
        /// Each entry is {row index, percent}. In RowPostPaint a percent below 100 scales the line
        /// length, 100 or more draws the full width, and 0 or less draws nothing.
        /// </summary>
        public List<int[]> bargraph_over_row = new List<int[]>();

        /// <summary>
        /// Base title saved on load when filtering is enabled; the title bar text is rebuilt from
        /// it while typing.
        /// </summary>
        private string prev_title = "";

        public bool filtering_enabled = false;

        /// <summary>
        /// Used two ways. It is compared with column header text, in which underscores were turned
        /// into spaces. It is also used as a property name looked up by reflection on items that
        /// are not Data_Item.
        /// </summary>
        public string filter_column_header = "LABEL";

        /// <summary>
        /// Characters typed so far. KeyPress appends to it and Backspace removes the last one.
        /// </summary>
        private string filter_text = "";
        private int filter_column_number = -1;

        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// sublist receives the same object references as reflist, so an edit made through a grid
        /// row changes the caller's object.
        /// </summary>
        public GENERIC_List_FORM( ref List<object> reflist)
       {
            InitializeComponent();
            this.reflist = reflist;
            sublist = new List<object>();

            for (int i = 0; i < this.reflist.Count; i++)
            {
                sublist.Add(reflist[i]);
            }
        }
       private void load_form(object sender, EventArgs e)
       {
            // Only the columns built below appear; properties not named in column_headers stay
            // hidden.
            generic_grid.AutoGenerateColumns = false;

            if (row_header_indexes_visible==true)
            {
                //  Configure the details of the columns and DataGridView.
                DataGridViewTextBoxColumn headercolumn = new DataGridViewTextBoxColumn();
                // re_number_rows fills this column's cells after binding.
                headercolumn.DataPropertyName = "ROW";
                headercolumn.HeaderText = " ";
                headercolumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                generic_grid.Columns.Add(headercolumn);
            }

            foreach (var item in column_headers)
            {
                DataGridViewTextBoxColumn staticcolumn = new DataGridViewTextBoxColumn();
                staticcolumn.DataPropertyName = item;

                // Only the visible header changes; for example "DATA_TYPE" is shown as "DATA TYPE"
                // while the binding still uses "DATA_TYPE".
                string new_item = item.Replace("_", " ");

                staticcolumn.HeaderText = new_item;
                staticcolumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                generic_grid.Columns.Add(staticcolumn);
            }

            DataGridViewCellStyle headerCellStyle = new DataGridViewCellStyle();
            headerCellStyle.Font = new Font("Courier", font_size, FontStyle.Regular);
            headerCellStyle.BackColor = Color.DimGray;
            headerCellStyle.ForeColor = Color.White;
            headerCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            if (wrap_column_header_text) headerCellStyle.WrapMode = DataGridViewTriState.True;
            else headerCellStyle.WrapMode = DataGridViewTriState.False;
            generic_grid.ColumnHeadersDefaultCellStyle = headerCellStyle;

            // Auto-sizing is off and headers are hidden while binding and styling. They are
            // restored below, so column widths are computed once, after all cell fonts are set.
            this.generic_grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            this.generic_grid.ColumnHeadersVisible = false;
            generic_grid.DataSource = sublist;
           
            re_number_rows();
            apply_highlighting_rules();

            // Binding makes the first cell current; clearing it means no row starts selected.
            generic_grid.CurrentCell = null;
            generic_grid.ColumnHeadersVisible = true;
            this.generic_grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

            // Runs after AllCells sizing so the window is fitted to the final column widths.
            size_up_form();

            Text = title;
            if (filtering_enabled)
            {
                // Stored only here, and filter_the_data_set builds the title from it. Without
                // filtering enabled it stays empty.
                prev_title = Text;
                Text = prev_title + "  ( filtering is enabled ) " ;
            }

            this.generic_grid.Focus();
            this.ActiveControl = this.generic_grid;
        }
        /// <summary>
        /// Styles are layered in a fixed order: striping, then red, green, yellow and blue row
        /// lists, then ENABLED highlighting, bold columns and selection colours. Later steps
        /// overwrite earlier ones; for example, a row in both the red and green lists ends up
        /// green. When a whole-row ENABLED pass runs, every row is reset to green or to its stripe
        /// colour, replacing the row-list colours.
        /// </summary>
        private void apply_highlighting_rules()
        {
            // Even rows take DefaultCellStyle and odd rows take the alternating style; the ENABLED
            // pass below reuses both to restore striping.
            if (line_highlighting == true)
            {
                DataGridViewCellStyle line_cellStyle1 = new DataGridViewCellStyle();
                line_cellStyle1.Font = new Font("Courier", font_size, FontStyle.Regular);
                line_cellStyle1.BackColor = Color.WhiteSmoke;
                line_cellStyle1.ForeColor = Color.Black;
                if (alignement_middle) line_cellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter; else line_cellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;

                DataGridViewCellStyle line_cellStyle2 = new DataGridViewCellStyle();
                line_cellStyle2.Font = new Font("Courier", font_size, FontStyle.Regular);
                line_cellStyle2.BackColor = Color.LightGray;
                line_cellStyle2.ForeColor = Color.Black;
                if (alignement_middle) line_cellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter; else line_cellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;

                generic_grid.DefaultCellStyle = line_cellStyle1;
                generic_grid.AlternatingRowsDefaultCellStyle = line_cellStyle2;
            }

            if (attention_red_rows.Count > 0)
            {
               DataGridViewCellStyle redcellStyle = new DataGridViewCellStyle();
                redcellStyle.Font = new Font("Courier", font_size, FontStyle.Regular);
                redcellStyle.BackColor = Color.LightSalmon;
                redcellStyle.ForeColor = Color.Black;
                if (alignement_middle) redcellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter; else redcellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

                // For each grid row the whole index list is scanned, so the cost is rows times
                // list length; every column of a matching row gets the style.
                for (int refreshrow = 0; refreshrow < generic_grid.Rows.Count; refreshrow++)
                {
                    for (int checkrow = 0; checkrow < attention_red_rows.Count; checkrow++)
                    {
                        if (refreshrow == attention_red_rows[checkrow])
                        {
                            for (int f_colloop = 0; f_colloop < generic_grid.Columns.Count; f_colloop++)
                            {
                                {
                                    if (generic_grid.Rows[refreshrow].Cells[f_colloop].Style != redcellStyle)
                                    {
                                        generic_grid.Rows[refreshrow].Cells[f_colloop].Style = redcellStyle;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (attention_green_rows.Count > 0)
            {
                DataGridViewCellStyle greencellStyle = new DataGridViewCellStyle();
                greencellStyle.Font = new Font("Courier", font_size, FontStyle.Regular);
                greencellStyle.BackColor = Color.LightGreen;
                greencellStyle.ForeColor = Color.Black;
                if (alignement_middle) greencellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter; else greencellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

                for (int refreshrow = 0; refreshrow < generic_grid.Rows.Count; refreshrow++)
                {
                    for (int checkrow = 0; checkrow < attention_green_rows.Count; checkrow++)
                    {
                        if (refreshrow == attention_green_rows[checkrow])
                        {
                            for (int f_colloop = 0; f_colloop < generic_grid.Columns.Count; f_colloop++)
                            {
                                {
                                    if (generic_grid.Rows[refreshrow].Cells[f_colloop].Style != greencellStyle)
                                    {
                                        generic_grid.Rows[refreshrow].Cells[f_colloop].Style = greencellStyle;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (attention_yellow_rows.Count > 0)
            {
                DataGridViewCellStyle yellowcellStyle = new DataGridViewCellStyle();
                yellowcellStyle.Font = new Font("Courier", font_size, FontStyle.Regular);
                yellowcellStyle.BackColor = Color.LightYellow;
                yellowcellStyle.ForeColor = Color.Black;
                if (alignement_middle) yellowcellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter; else yellowcellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

                for (int refreshrow = 0; refreshrow < generic_grid.Rows.Count; refreshrow++)
                {
                    for (int checkrow = 0; checkrow < attention_yellow_rows.Count; checkrow++)
                    {
                        if (refreshrow == attention_yellow_rows[checkrow])
                        {
                            for (int f_colloop = 0; f_colloop < generic_grid.Columns.Count; f_colloop++)
                            {
                                {
                                    if (generic_grid.Rows[refreshrow].Cells[f_colloop].Style != yellowcellStyle)
                                    {
                                        generic_grid.Rows[refreshrow].Cells[f_colloop].Style = yellowcellStyle;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (group_header_blue_rows.Count > 0)
            {
                DataGridViewCellStyle bluecellStyle = new DataGridViewCellStyle();
                // Bold font here also makes the bold_columns step skip these cells, because that
                // step tests InheritedStyle.Font.Bold.
                bluecellStyle.Font = new Font("Courier", font_size, FontStyle.Bold);
                bluecellStyle.BackColor = Color.LightBlue;
                bluecellStyle.ForeColor = Color.Black;
                if (alignement_middle) bluecellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter; else bluecellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;


                for (int refreshrow = 0; refreshrow < generic_grid.Rows.Count; refreshrow++)
                {
                    for (int checkrow = 0; checkrow < group_header_blue_rows.Count; checkrow++)
                    {
                        if (refreshrow == group_header_blue_rows[checkrow])
                        {
                            for (int f_colloop = 0; f_colloop < generic_grid.Columns.Count; f_colloop++)
                            {
                                {
                                    if (generic_grid.Rows[refreshrow].Cells[f_colloop].Style != bluecellStyle)
                                    {
                                        generic_grid.Rows[refreshrow].Cells[f_colloop].Style = bluecellStyle;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (highlight_enabled_items)
            {
                DataGridViewCellStyle cellStyle_HI = new DataGridViewCellStyle();
                cellStyle_HI.Font = new Font("Courier", font_size, FontStyle.Regular);
                cellStyle_HI.BackColor = Color.LightGreen;
                cellStyle_HI.ForeColor = Color.Black;
                if (alignement_middle) cellStyle_HI.Alignment = DataGridViewContentAlignment.MiddleCenter; else cellStyle_HI.Alignment = DataGridViewContentAlignment.MiddleLeft;

                // 100 marks "no ENABLED column found". Only a column whose bound property name is
                // exactly "ENABLED" and whose index is below 100 turns this step on.
                int enabled_column_index = 100;
                for (int i = 0; i < generic_grid.Columns.Count; i++)
                {
                    if (generic_grid.Columns[i].DataPropertyName.Equals("ENABLED") == true)
                    {
                        enabled_column_index = i;
                        break;
                    }
                }

                if (enabled_column_index < 100)
                {
                    for (int refreshrow = 0; refreshrow < generic_grid.Rows.Count; refreshrow++)
                    {
                        {
                            // The cell value must not be null, since ToString is called on it.
                            // Only the exact, case-sensitive text "YES" counts as enabled.
                            if (generic_grid.Rows[refreshrow].Cells[enabled_column_index].Value.ToString().Equals("YES") == true)
                            {
                                if (highlight_enabled_column_only == true)
                                {
                                    generic_grid.Rows[refreshrow].Cells[enabled_column_index].Style = cellStyle_HI;
                                }
                                else
                                {
                                    for (int other_column1 = 0; other_column1 < generic_grid.Columns.Count; other_column1++)
                                    {
                                        if (generic_grid.Rows[refreshrow].Cells[other_column1].Style.Equals(cellStyle_HI) == false)
                                        {
                                            generic_grid.Rows[refreshrow].Cells[other_column1].Style = cellStyle_HI;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (highlight_enabled_column_only == true)
                                {
                                    // Restores the stripe colour of a row that is not enabled. For
                                    // example, row 4 gets DefaultCellStyle and row 3 gets
                                    // AlternatingRowsDefaultCellStyle, matching what the striping
                                    // step set.
                                    if (refreshrow % 2 == 0)
                                    {
                                        if (generic_grid.Rows[refreshrow].Cells[enabled_column_index].Style.Equals(generic_grid.DefaultCellStyle) == false)
                                        {
                                            generic_grid.Rows[refreshrow].Cells[enabled_column_index].Style = generic_grid.DefaultCellStyle;
                                        }
                                    }
                                    else
                                    {
                                        if (generic_grid.Rows[refreshrow].Cells[enabled_column_index].Style.Equals(generic_grid.AlternatingRowsDefaultCellStyle) == false)
                                        {
                                            generic_grid.Rows[refreshrow].Cells[enabled_column_index].Style = generic_grid.AlternatingRowsDefaultCellStyle;
                                        }
                                    }
                                }
                                else
                                {
                                    if (refreshrow % 2 == 0)
                                    {
                                        for (int other_column2 = 0; other_column2 < generic_grid.Columns.Count; other_column2++)
                                        {
                                            if (generic_grid.Rows[refreshrow].Cells[other_column2].Style.Equals(generic_grid.DefaultCellStyle) == false)
                                            {
                                                generic_grid.Rows[refreshrow].Cells[other_column2].Style = generic_grid.DefaultCellStyle;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        for (int other_column3 = 0; other_column3 < generic_grid.Columns.Count; other_column3++)
                                        {
                                            if (generic_grid.Rows[refreshrow].Cells[other_column3].Style.Equals(generic_grid.AlternatingRowsDefaultCellStyle) == false)
                                            {
                                                generic_grid.Rows[refreshrow].Cells[other_column3].Style = generic_grid.AlternatingRowsDefaultCellStyle;
                                            }
                                        }
                                    }
                                }       
                            }
                        }
                    }
                }  
            }

            if (bold_columns.Count > 0)
            {
                DataGridViewCellStyle yellowcellStyle = new DataGridViewCellStyle();
                yellowcellStyle.Font = new Font("Courier", font_size, FontStyle.Bold);
                yellowcellStyle.BackColor = Color.LemonChiffon;
                // Both branches choose MiddleLeft, so bold columns are left-aligned whatever
                // alignement_middle says.
                if (alignement_middle) yellowcellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft; else yellowcellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

                // Each entry must be a valid grid column index, or Cells[acolumn] throws.
                foreach (int acolumn in bold_columns)
                {
                    for (int refreshrow = 0; refreshrow < generic_grid.Rows.Count; refreshrow++)
                    {
                        {
                            // Cells that are already bold, such as blue group-header rows or cells
                            // styled on an earlier call, keep their current style.
                            if (generic_grid.Rows[refreshrow].Cells[acolumn].InheritedStyle.Font.Bold == false)
                            {
                                generic_grid.Rows[refreshrow].Cells[acolumn].Style = yellowcellStyle;
                            }
                        }
                    }
                }
            }

            if (selection_rectangle)
            {
                for (int refreshrow = 0; refreshrow < generic_grid.Rows.Count; refreshrow++)
                {
                    for (int f_colloop = 0; f_colloop < generic_grid.Columns.Count; f_colloop++)
                    {
                        // An Empty BackColor means the cell has no colour of its own. In that case
                        // the colour the cell inherits from the row, the stripe or the grid is
                        // copied instead, so selecting never changes the visible colour.
                        if (generic_grid.Rows[refreshrow].Cells[f_colloop].Style.BackColor != Color.Empty)
                        {
                            generic_grid.Rows[refreshrow].Cells[f_colloop].Style.SelectionBackColor = generic_grid.Rows[refreshrow].Cells[f_colloop].Style.BackColor;
                        }
                        else
                        {
                            generic_grid.Rows[refreshrow].Cells[f_colloop].Style.SelectionBackColor = generic_grid.Rows[refreshrow].Cells[f_colloop].InheritedStyle.BackColor;
                        }
                        // All selected text uses the grid's default fore colour, whichever
                        // highlight the cell has.
                        generic_grid.Rows[refreshrow].Cells[f_colloop].Style.SelectionForeColor = generic_grid.DefaultCellStyle.ForeColor;
                    }
                }
       
            }
        }
        

            /// <summary>
            /// Writes positions 1, 2, 3 and so on into cell 0. It is only meaningful when the
            /// number column exists at index 0, and it runs again after each edit and toggle.
            /// </summary>
            private void re_number_rows()
        {
            if (row_header_indexes_visible==true)
            {
                for (int f_rowloop = 0; f_rowloop < generic_grid.Rows.Count; f_rowloop++)
                {
                    generic_grid.Rows[f_rowloop].Cells[0].Value = (f_rowloop+1).ToString();
                }
            }
        }
        private void generic_grid_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        { }
        private void generic_grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
       {
            // Negative indexes come from header clicks, which are ignored; the editor opens for
            // the current cell's row.
            if ((e.RowIndex >= 0) && (e.ColumnIndex >= 0))
            {
                if ((generic_grid.CurrentCell.RowIndex >= 0) && (generic_grid.CurrentCell.RowIndex < sublist.Count) && (sublist.Count > 0))
                {
                    int row = generic_grid.CurrentCell.RowIndex;
                    Edit_Record(row);
                }
            }
        }
        /// <summary>
        /// The object is looked up by reflection on its run-time type. Items without a public
        /// Show_Form method are ignored, so a double-click or Return does nothing for them.
        /// </summary>
        private void Edit_Record(int cur_selection)
        {
            if ((cur_selection >= 0) && (cur_selection < sublist.Count) && (sublist.Count > 0))
            {
                dynamic current_selected_object = sublist[cur_selection];

                if (current_selected_object.GetType().GetMethod("Show_Form") != null)
                {
                    // The list form is dimmed while the object's own form is open. It is undimmed
                    // only after the grid has been refreshed, resized and restyled.
                    var dim = new FormDim(this, 0.6);
                    dim.Shadow();

                    current_selected_object.Show_Form();

                    // Edited values can change cell text and the ENABLED state, so the grid is
                    // repainted, widths are recomputed and numbers and colours are reapplied
                    // before the form comes forward again.
                    generic_grid.Refresh();
                    generic_grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                    size_up_form();

                    re_number_rows();
                    apply_highlighting_rules();
                    BringToFront();

                    dim.Close();
                    this.generic_grid.Focus();

                    // When the list's items can depend on each other, an edit ends the dialog so
                    // the caller can act on parameter_changed_force_to_recompile.
                    if (channel_can_use_other_channels_from_the_list == true)
                    {
                        parameter_changed_force_to_recompile = true;
                        this.Close();
                    }


                }
            }
        }
        /// <summary>
        /// CurrentCell must be set, because the bounds check runs outside the try. Any failure
        /// inside the try is swallowed, including a RuntimeBinderException for an object without
        /// Toggle_EnableFlag, and the row is left as it was.
        /// </summary>
        private void Toggle_Enable()
        {
            if ((generic_grid.CurrentCell.RowIndex >= 0) && (generic_grid.CurrentCell.RowIndex < sublist.Count) && (sublist.Count > 0))
            {
                try
                {
                    // Column auto-sizing is switched off and headers are hidden during restyling,
                    // then restored, matching the order used in load_form.
                    this.generic_grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                    this.generic_grid.ColumnHeadersVisible = false;

                    dynamic current_selected_object = sublist[generic_grid.CurrentCell.RowIndex];

                    current_selected_object.Toggle_EnableFlag();
                    re_number_rows();
                    apply_highlighting_rules();

                    this.generic_grid.ColumnHeadersVisible = true;
                    this.generic_grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

                    generic_grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                   
                    size_up_form();
                }
                catch (Exception)
                {
                    //nothing to do , the array size could be affected by another thread
                }  
            }
        }

        /// <summary>
        /// Measures the grid's content. The width is the sum of all column widths, plus the row
        /// header width when row headers are visible, plus 3. The height is the sum of all row
        /// heights plus 3 plus the header height. For example, three 80-pixel columns give a width
        /// of 243. Past 600 pixels of height, a scrollbar's width is added.
        /// </summary>
        protected Size GetDataGridViewContentsSize()
        {
            DockStyle beforeDock = this.generic_grid.Dock;
            // Docking is lifted while measuring and restored before returning.
            this.generic_grid.Dock = DockStyle.None;
            this.generic_grid.AutoSize = false;

            Size size = this.generic_grid.Size;
            size.Height = 0;
            size.Width = 0;

            size.Width += this.generic_grid.Columns.Cast<DataGridViewColumn>().Sum(column => column.Width);
            size.Width += this.generic_grid.RowHeadersVisible ? this.generic_grid.RowHeadersWidth : 0;
            size.Width += 3;

            for (int i = 0; i < this.generic_grid.RowCount; i++) size.Height += this.generic_grid.Rows[i].Height;
            size.Height += 3;
            size.Height += this.generic_grid.ColumnHeadersVisible ? this.generic_grid.ColumnHeadersHeight : 0;

            if (size.Height > 600)
            {
                size.Width += SystemInformation.VerticalScrollBarWidth;
            }

            this.generic_grid.Dock = beforeDock;
            return size;
        }
        /// <summary>
        /// Refits the window to the grid. It only acts when the needed width differs from the
        /// current client width, so a change that affects only the height, such as filtering rows
        /// whose widths stay the same, leaves the size unchanged.
        /// </summary>
        private void size_up_form()
        {
            int mid_x;
            int mid_y;
            // The centre is taken before resizing so the window can be kept centred on it. For
            // example, a 400x300 window at (100,100) has its centre at (300,250). Resized to
            // 600x200, it moves to (0,150).
            mid_x = this.Location.X + this.Width / 2;
            mid_y = this.Location.Y + this.Height / 2;

            Size grid_size = DataGrid_Functions.GetDataGridViewContentsSize(this.generic_grid);
            // The height is capped at 600 pixels, and the form's MaximumSize limits it further.
            if (grid_size.Height > 600) grid_size.Height = 600;
            if (this.ClientSize.Width != grid_size.Width)
            {
                this.ClientSize = grid_size;
                Rectangle bound = Screen.FromControl(this).Bounds;
                // A window as tall as the screen is cut to half the screen height and given a
                // vertical scrollbar.
                if (this.Height >= bound.Height)
                {
                    {
                        this.Height = bound.Height / 2;
                        this.generic_grid.ScrollBars = ScrollBars.Vertical;
                    }

                }
                if (start_at_center_screen)
                {
                    Point tp = new Point(mid_x - this.Width / 2, mid_y - this.Height / 2);
                    // Negative coordinates are clamped to 0 so the title bar stays reachable.
                    if (tp.X < 0) tp.X = 0;
                    if (tp.Y < 0) tp.Y = 0;
                    this.Location = tp;
                }
                else
                {
                    Point tp = new Point(Cursor.Position.X, Cursor.Position.Y);
                    this.Location = tp;
                }
            }
        }
        /// <summary>
        /// A right-click selects the clicked cell first, so Toggle_Enable acts on the row under the
        /// mouse rather than the previous selection.
        /// </summary>
        private void generic_grid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (generic_grid.Rows.Count > 0)
                {
                    if (e.RowIndex >= 0 && e.RowIndex < generic_grid.Rows.Count)
                    {
                        if (e.ColumnIndex < generic_grid.Columns.Count)
                        {
                            this.generic_grid.CurrentCell = this.generic_grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
                            Toggle_Enable();
                        }
                    }
                }
            }
        }
        private void generic_grid_KeyPress(object sender, KeyPressEventArgs e)
        {

        }
        /// <summary>
        /// The current cell is already the clicked one here. Its column's property name is passed
        /// to the row object, and exceptions from that dynamic call are swallowed.
        /// </summary>
        private void generic_grid_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (single_click_editing == true)
            {
                if ((generic_grid.CurrentCell.RowIndex >= 0) && (generic_grid.CurrentCell.RowIndex < sublist.Count) && (sublist.Count > 0))
                {
                    try
                    {
                        dynamic current_selected_object = sublist[generic_grid.CurrentCell.RowIndex];

                        current_selected_object.set_Current_Edit_Column_EMUREQUIRED(generic_grid.CurrentCell.OwningColumn.DataPropertyName);

                        generic_grid.Refresh();

                        generic_grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                     
                        size_up_form();
                    }
                    catch (Exception)
                    {
                        //nothing to do , the array size could be affected by another thread
                    }
                }
            }


        }
        /// <summary>
        /// Backspace only shortens filter_text; with filtering disabled, filter_the_data_set then
        /// does nothing.
        /// </summary>
        private void generic_grid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Back)
            {
                if (filter_text.Length > 0)
                {
                    filter_text = filter_text.Remove(filter_text.Length - 1, 1);
                    filter_the_data_set();
                }
            }
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }       
            else if (e.KeyCode == Keys.Return)
            {
                if (generic_grid.CurrentCell != null)
                {
                    if (generic_grid.CurrentCell.RowIndex >= 0 && generic_grid.CurrentCell.ColumnIndex >= 0)
                    {
                        // Marking the key handled keeps the grid from moving to the next row
                        // before the editor opens.
                        e.Handled = true;
                        Edit_Record(generic_grid.CurrentCell.RowIndex);
                    }
                }
            }
            else if (e.KeyCode == Keys.Space)
            {
                try
                {
                    Toggle_Enable();
                }
                catch (Exception)
                {
                    //nothing to do , the array size could be affected by another thread
                }
            }
        }

        /// <summary>
        /// Only printable ASCII characters from space to '~' extend the filter; each one triggers a
        /// full filter pass.
        /// </summary>
        private void generic_grid_KeyPress0(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar >= ' ' && e.KeyChar <= '~')
            {
                filter_text = filter_text + e.KeyChar;
                filter_the_data_set();
            }
        }
        /// <summary>
        /// Rebuilds sublist from reflist using a case-insensitive substring match, so "te" matches
        /// both "Temp" and "RATE", and an empty filter matches every item. Data_Item objects are
        /// matched on LABEL. Other objects are matched on the property named by
        /// filter_column_header, which must hold a non-null string or the cast or IndexOf throws.
        /// </summary>
        private void filter_the_data_set()
        {
            if (filtering_enabled == true)
            {
                if (filter_text.Length == 0)
                {
                    Text = prev_title + "  ( filtering is enabled ) " ;
                }
                else
                {
                    Text = prev_title + '"' + filter_text + '"';
                }

                int i;
                string cn;

                if (filter_column_number == -1)
                {
                    for (i=0; i<generic_grid.Columns.Count; i++)
                    {
                        cn = generic_grid.Columns[i].HeaderText;

                        if (cn.Equals(filter_column_header)) 
                        {
                            filter_column_number = i;
                            break;
                        }
                    }
                }

                // The grid is detached before sublist is cleared. List<object> sends no change
                // notifications, so rebinding below is what makes the grid show the new rows.
                this.generic_grid.CurrentCell = null;
                this.generic_grid.DataSource = null;

                sublist.Clear();

                for (i = 0; i < reflist.Count; i++)
                {
                    if (reflist[i] is Data_Item)
                    {
                        Data_Item current_object1 = (Data_Item)reflist[i];  // for array indexes

                        if (current_object1.LABEL.IndexOf(filter_text, StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            sublist.Add(reflist[i]);
                        }
                    }
                    else
                    {
                        Type t1 = reflist[i].GetType();

                        if (t1.GetProperty(filter_column_header) != null)
                        {
                            string data_string = (string)reflist[i].GetType().GetProperty(filter_column_header).GetValue(reflist[i]);

                            if (data_string.IndexOf(filter_text, StringComparison.OrdinalIgnoreCase) >= 0)
                            {
                                sublist.Add(reflist[i]);
                            }
                        }


                    }
                }

                // Same bind-and-style order as load_form: auto-sizing is off and headers are
                // hidden while styling, then both are restored before sizing.
                generic_grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                generic_grid.ColumnHeadersVisible = false;
                generic_grid.DataSource = sublist;
                apply_highlighting_rules();

                generic_grid.CurrentCell = null;
                generic_grid.ColumnHeadersVisible = true;
                generic_grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                size_up_form();
                // The first remaining row is made current so keys keep acting on a row; with no
                // matches nothing is selected.
                if (generic_grid.Rows.Count > 0)
                {
                    this.generic_grid.CurrentCell = this.generic_grid.Rows[0].Cells[0];
                }
            }
        }

        /// <summary>
        /// Every key is marked as an input key, so keys like the arrow keys and Tab are passed on
        /// to the key handlers rather than used only for focus movement.
        /// </summary>
        private void form_preview_key_down(object sender, PreviewKeyDownEventArgs e)
        {
            e.IsInputKey = true;
        }
        private void generic_grid_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {

            if (selection_rectangle == true)
            {

                if (generic_grid.Rows[e.RowIndex].Selected)
                {
                    using (Pen p = new Pen(Color.Red))
                    {
                        int styleWidth = 2;
                        p.Width = styleWidth;

                        // The 2-pixel pen is inset by half its width so the whole frame lies
                        // inside the row bounds.
                        int xx = e.RowBounds.Left + styleWidth / 2;
                        int yy = e.RowBounds.Top + styleWidth / 2;
                        int ww = e.RowBounds.Width - styleWidth;
                        int hh = e.RowBounds.Height - styleWidth;

                        e.Graphics.DrawRectangle(p, xx, yy, ww, hh);
                    }
                }
            }

            if (draw_bargraphs == true)
            {
                for (int i = 0; i < bargraph_over_row.Count; i++)
                {
                    int[] curent_bar1 = bargraph_over_row[i];
                    if (e.RowIndex == curent_bar1[0])
                    {
                        using (Pen p = new Pen(Color.Yellow))
                        {
                            int styleWidth = 4;
                            p.Width = styleWidth; 

                            int xx = e.RowBounds.Left + styleWidth / 2;
                            int yy = e.RowBounds.Top + styleWidth / 2;
                            int ww = e.RowBounds.Width - styleWidth;
                            int hh = e.RowBounds.Height - styleWidth;

                            // The length scales with the percent. For example, a 204-pixel row
                            // gives ww = 200, and a percent of 25 draws a 50-pixel yellow line
                            // along the row's bottom edge.
                            if (curent_bar1[1] < 100) ww = curent_bar1[1] * ww / 100;

                            if (curent_bar1[1] > 0)
                            {
                                Point[] points1 = new Point[2];
                                points1[0] = new Point(xx, yy + hh);
                                points1[1] = new Point(xx + ww, yy + hh);
                                e.Graphics.DrawLines(p, points1);
                            }
                        }
                    }
                }


            }

        }

        /// <summary>
        /// Releases the designer container if one exists, then the form's own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a read-only grid that allows only programmatic edits, single full-row selection
        /// and no user-added rows. The grid's KeyPress goes to the filter handler, and KeyPreview
        /// lets the form see keys first. The header and cell styles set here are replaced in
        /// load_form and apply_highlighting_rules, and MaximumSize bounds what size_up_form can
        /// reach.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle headerCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            this.generic_grid = new DataGridView();
            ((ISupportInitialize)(this.generic_grid)).BeginInit();
            this.SuspendLayout();
            // 
            // generic_grid
            // 
            this.generic_grid.AllowUserToAddRows = false;
            this.generic_grid.AllowUserToDeleteRows = false;
            this.generic_grid.AllowUserToOrderColumns = true;
            this.generic_grid.AllowUserToResizeColumns = false;
            this.generic_grid.AllowUserToResizeRows = false;
            this.generic_grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.generic_grid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.generic_grid.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            this.generic_grid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            headerCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerCellStyle.BackColor = SystemColors.Control;
            headerCellStyle.Font = new Font("Courier", 7.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(161)));
            headerCellStyle.ForeColor = SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = SystemColors.HighlightText;
            headerCellStyle.WrapMode = DataGridViewTriState.True;
            this.generic_grid.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.generic_grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            defaultCellStyle.BackColor = SystemColors.Window;
            defaultCellStyle.Font = new Font("Courier", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(161)));
            defaultCellStyle.ForeColor = SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = Color.FromArgb(255, 255, 192);
            defaultCellStyle.SelectionForeColor = Color.Black;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            this.generic_grid.DefaultCellStyle = defaultCellStyle;
            this.generic_grid.Dock = DockStyle.Fill;
            this.generic_grid.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.generic_grid.EnableHeadersVisualStyles = false;
            this.generic_grid.Location = new Point(0, 0);
            this.generic_grid.MultiSelect = false;
            this.generic_grid.Name = "generic_grid";
            this.generic_grid.ReadOnly = true;
            this.generic_grid.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.generic_grid.RowHeadersVisible = false;
            this.generic_grid.RowHeadersWidth = 25;
            this.generic_grid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.generic_grid.RowTemplate.ReadOnly = true;
            this.generic_grid.ScrollBars = ScrollBars.Vertical;
            this.generic_grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.generic_grid.ShowCellErrors = false;
            this.generic_grid.ShowCellToolTips = false;
            this.generic_grid.ShowEditingIcon = false;
            this.generic_grid.ShowRowErrors = false;
            this.generic_grid.Size = new Size(693, 220);
            this.generic_grid.TabIndex = 15;
            this.generic_grid.TabStop = false;
            this.generic_grid.CellContentDoubleClick += new DataGridViewCellEventHandler(this.generic_grid_CellContentDoubleClick);
            this.generic_grid.CellDoubleClick += new DataGridViewCellEventHandler(this.generic_grid_CellDoubleClick);
            this.generic_grid.CellMouseClick += new DataGridViewCellMouseEventHandler(this.generic_grid_CellMouseClick);
            this.generic_grid.CellMouseDown += new DataGridViewCellMouseEventHandler(this.generic_grid_CellMouseDown);
            this.generic_grid.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.generic_grid_RowPostPaint);
            this.generic_grid.KeyDown += new KeyEventHandler(this.generic_grid_KeyDown);
            this.generic_grid.KeyPress += new KeyPressEventHandler(this.generic_grid_KeyPress0);
            // 
            // GENERIC_List_FORM
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(693, 220);
            this.Controls.Add(this.generic_grid);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.Margin = new Padding(2, 2, 2, 2);
            this.MaximumSize = new Size(1022, 629);
            this.Name = "GENERIC_List_FORM";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "GENERIC_List_FORM";
            this.Load += new EventHandler(this.load_form);
            this.KeyPress += new KeyPressEventHandler(this.generic_grid_KeyPress);
            this.PreviewKeyDown += new PreviewKeyDownEventHandler(this.form_preview_key_down);
            ((ISupportInitialize)(this.generic_grid)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
