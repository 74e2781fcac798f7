// Stands in for DevExpress XtraGrid's GridView (Views.Grid and Views.Grid.ViewInfo): the view
// that fills a GridControl's DataGridView from DataSource and raises the grid events the
// project handles.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Scrolling;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridMultiSelectMode { RowSelect, CellSelect }

    public class GridOptionsView
    {
        public bool ShowIndicator { get; set; } = true;
        /// <summary>
        /// This is only stored and no group panel is ever drawn, unlike DevExpress, which shows one
        /// above the headers by default.
        /// </summary>
        public bool ShowGroupPanel { get; set; } = true;
        public bool ColumnAutoWidth { get; set; } = true;
        public int BestFitMaxRowCount { get; set; } = -1;
        public bool ShowAutoFilterRow { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
    }

    public class GridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
    }

    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
    }

    public class GridOptionsCustomization
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowSort { get; set; } = true;
    }

    public class GridOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public GridMultiSelectMode MultiSelectMode { get; set; }
    }

    public class GridOptionsFind
    {
        public bool AllowFindPanel { get; set; } = true;
    }

    public class GridViewAppearances
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
    }

    /// <summary>A cell about to be drawn; a handler may change its Appearance.</summary>
    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Column = column;
            Appearance = appearance;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
        public AppearanceObject Appearance { get; }
    }

    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public class RowCellClickEventArgs : EventArgs
    {
        public RowCellClickEventArgs(int rowHandle, GridColumn column)
        {
            RowHandle = rowHandle;
            Column = column;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
    }

    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);

    public class RowClickEventArgs : EventArgs
    {
    }

    public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);

    /// <summary>
    /// The view of a GridControl. Binding makes one column per field of DataSource's rows
    /// (kept across later DataSource changes); a bool field shows as a check box that toggles
    /// on click through the column editor's EditValueChanging/EditValueChanged.
    /// </summary>
    public class GridView : BaseView
    {
        InnerGrid grid;
        ScrollInfo scrollInfo;
        IList rows = new object[0];
        int lastFocused = -1;
        bool refreshing;

        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsFind OptionsFind { get; } = new GridOptionsFind();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public string GroupFormat { get; set; }

        public event RowCellStyleEventHandler RowCellStyle;
        public event RowCellClickEventHandler RowCellClick;
        public event RowClickEventHandler RowClick;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event KeyEventHandler KeyDown;
        public event EventHandler DoubleClick;

        internal override void Attach(GridControl control)
        {
            grid = control.Grid;
            scrollInfo = new ScrollInfo(grid);
            grid.CellFormatting += Grid_CellFormatting;
            grid.CellClick += Grid_CellClick;
            grid.CellBeginEdit += (s, e) => e.Cancel = !Can_Edit(Columns.FirstOrDefault(c => c.Shown == grid.Columns[e.ColumnIndex]));
            grid.CellValueChanged += (s, e) => { if (e.RowIndex >= 0) CellValueChanged?.Invoke(this, new CellValueChangedEventArgs()); };
            grid.CurrentCellChanged += (s, e) => { if (!refreshing) Check_Focus(); };
            grid.KeyDown += (s, e) => KeyDown?.Invoke(this, e);
            grid.DoubleClick += (s, e) => DoubleClick?.Invoke(this, e);
            grid.DataError += (s, e) => e.ThrowException = false;
            grid.DataBindingComplete += (s, e) => Show_Groups();
            grid.RowPrePaint += (s, e) => { if (Starts_Group(Group_Column(), e.RowIndex)) e.Graphics.TranslateTransform(0, Group_Height / 2); };
            grid.RowPostPaint += Grid_RowPostPaint;
            // ShowIndicator set after the last LayoutChanged shows from the next drawing on.
            grid.Paint += (s, e) => { if (grid.RowHeadersVisible != OptionsView.ShowIndicator) grid.RowHeadersVisible = OptionsView.ShowIndicator; };
        }

        /// <summary>Binds the grid to the GridControl's DataSource, adding a column for each new field; a column whose field is gone is hidden until it comes back.</summary>
        internal void Bind()
        {
            object source = GridControl.DataSource;
            rows = source == null ? new object[0] : ListBindingHelper.GetList(source) as IList ?? new object[0];
            PropertyDescriptorCollection fields = source == null ? PropertyDescriptorCollection.Empty : ListBindingHelper.GetListItemProperties(source);
            foreach (GridColumn gone in Columns.Where(c => c.Property != null && fields.Find(c.FieldName, false) == null))
            {
                gone.Property = null;
                gone.Shown.Visible = false;
            }
            foreach (PropertyDescriptor p in fields)
            {
                GridColumn column = Columns[p.Name];
                if (column == null)
                {
                    column = new GridColumn { FieldName = p.Name };
                    bool isBool = p.PropertyType == typeof(bool);
                    column.Shown = isBool ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                    column.Shown.DataPropertyName = p.Name;
                    column.Shown.HeaderText = p.DisplayName;
                    column.Shown.ReadOnly = isBool;
                    grid.Columns.Add(column.Shown);
                    Columns.Add(column);
                }
                else if (column.Property == null)
                {
                    column.Shown.Visible = true;
                }
                column.Property = p;
            }
            grid.DataSource = source;
            LayoutChanged();
        }

        public int FocusedRowHandle
        {
            // This gives -1 when nothing is focused; DevExpress gives GridControl.InvalidRowHandle
            // there and uses negative handles for group rows, which this stub never makes.
            get { return grid?.CurrentCell == null ? -1 : grid.CurrentCell.RowIndex; }
            set
            {
                if (value < 0 || value >= grid.Rows.Count)
                {
                    grid.CurrentCell = null;
                    grid.ClearSelection();
                }
                else
                {
                    DataGridViewColumn first = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).FirstOrDefault();
                    if (first != null) grid.CurrentCell = grid.Rows[value].Cells[first.Index];
                }
                Check_Focus();
            }
        }

        public IEnumerable<GridColumn> VisibleColumns
        {
            get { return Columns.Where(c => c.Shown.Visible).OrderBy(c => c.Shown.DisplayIndex); }
        }

        /// <summary>Horizontal scroll position in pixels.</summary>
        public int LeftCoord
        {
            get { return grid.HorizontalScrollingOffset; }
            set { grid.HorizontalScrollingOffset = Math.Max(0, value); }
        }

        object GetRow(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < rows.Count ? rows[rowHandle] : null;
        }

        public object GetFocusedRow()
        {
            return GetRow(FocusedRowHandle);
        }

        public int[] GetSelectedRows()
        {
            int[] selected = grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToArray();
            if (selected.Length == 0 && FocusedRowHandle >= 0) return new[] { FocusedRowHandle };
            return selected;
        }

        public void DeleteRow(int rowHandle)
        {
            if (rowHandle >= 0 && rowHandle < rows.Count)
            {
                rows.RemoveAt(rowHandle);
                GridControl.RefreshDataSource();
            }
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            return Get_Value(rowHandle, Columns[fieldName]);
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            return Get_Value(rowHandle, column);
        }

        /// <summary>Writes the value into the row's field and raises CellValueChanged.</summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            object row = GetRow(rowHandle);
            if (row == null || column?.Property == null) return;
            column.Property.SetValue(row, value);
            grid.InvalidateRow(rowHandle);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs());
        }

        /// <summary>The cell's text as shown: DisplayFormat, then the column editor's CustomDisplayText.</summary>
        public string GetRowCellDisplayText(int rowHandle, string fieldName)
        {
            GridColumn column = Columns[fieldName];
            if (column == null) return "";
            object value = Get_Value(rowHandle, column);
            return column.RealColumnEdit.Get_Display_Text(column.DisplayFormat.Format(value));
        }

        /// <summary>Edits are written at once, so there is nothing pending to post.</summary>
        public void PostEditor()
        {
        }

        /// <summary>Groups are not shown, so all rows are always visible.</summary>
        public void ExpandAllGroups()
        {
        }

        public void BestFitColumns()
        {
            if (grid == null) return;
            LayoutChanged();
            if (!OptionsView.ColumnAutoWidth) grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
        }

        /// <summary>Applies the options to the grid and redraws it.</summary>
        public void LayoutChanged()
        {
            if (grid == null) return;
            grid.RowHeadersVisible = OptionsView.ShowIndicator;
            grid.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            grid.MultiSelect = OptionsSelection.MultiSelect;
            grid.SelectionMode = OptionsSelection.MultiSelectMode == GridMultiSelectMode.CellSelect ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;
            grid.DefaultCellStyle.Font = Appearance.Row.Font;
            grid.ColumnHeadersDefaultCellStyle.Font = Appearance.HeaderPanel.Font;
            foreach (DataGridViewColumn c in grid.Columns)
            {
                c.SortMode = OptionsCustomization.AllowSort && !(c is DataGridViewCheckBoxColumn) ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
            }
            Show_Groups();
            grid.Invalidate();
        }

        const int Group_Height = 20;

        /// <summary>The first grouped column (lowest GroupIndex), or null.</summary>
        GridColumn Group_Column()
        {
            return Columns.Where(c => c.GroupIndex >= 0).OrderBy(c => c.GroupIndex).FirstOrDefault();
        }

        bool Starts_Group(GridColumn by, int row)
        {
            // Rows are not sorted by the group column, so a value that returns after another
            // starts a second group; DevExpress gathers all equal values under one group row.
            return by != null && (row == 0 || !Equals(Get_Value(row, by), Get_Value(row - 1, by)));
        }

        /// <summary>Makes room above the first row of each group for its caption (its cells are drawn lower).</summary>
        void Show_Groups()
        {
            GridColumn by = Group_Column();
            foreach (DataGridViewRow row in grid.Rows)
            {
                bool starts = Starts_Group(by, row.Index);
                row.Height = grid.RowTemplate.Height + (starts ? Group_Height : 0);
            }
        }

        /// <summary>Draws the group caption, GroupFormat with {0} the column caption and {1} the value.</summary>
        void Grid_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            GridColumn by = Group_Column();
            if (!Starts_Group(by, e.RowIndex)) return;
            e.Graphics.ResetTransform();
            Rectangle band = new Rectangle(e.RowBounds.X, e.RowBounds.Y, e.RowBounds.Width, Group_Height);
            string text = string.Format(GroupFormat ?? "{0}: {1}", by.Caption, GetRowCellDisplayText(e.RowIndex, by.FieldName));
            e.Graphics.FillRectangle(SystemBrushes.Control, band);
            TextRenderer.DrawText(e.Graphics, text, grid.Font, band, SystemColors.ControlText, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
        }

        public GridViewInfo GetViewInfo()
        {
            return new GridViewInfo(this, grid);
        }

        /// <summary>Re-reads the list's rows, keeping the focused row.</summary>
        internal void Refresh_Rows()
        {
            if (grid.DataSource == null || grid.BindingContext == null) return;
            int focused = lastFocused;
            refreshing = true;
            ((CurrencyManager)grid.BindingContext[grid.DataSource]).Refresh();
            refreshing = false;
            FocusedRowHandle = Math.Min(focused, grid.Rows.Count - 1);
        }

        internal GridColumn Column_At(int index)
        {
            return index < 0 ? null : Columns.FirstOrDefault(c => c.Shown == grid.Columns[index]);
        }

        object Get_Value(int rowHandle, GridColumn column)
        {
            object row = GetRow(rowHandle);
            return row == null || column?.Property == null ? null : column.Property.GetValue(row);
        }

        bool Can_Edit(GridColumn column)
        {
            return OptionsBehavior.Editable && column != null && column.OptionsColumn.AllowEdit && !column.OptionsColumn.ReadOnly;
        }

        void Check_Focus()
        {
            int now = FocusedRowHandle;
            if (now == lastFocused) return;
            lastFocused = now;
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs());
        }

        void Grid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            GridColumn column = Column_At(e.ColumnIndex);
            RowClick?.Invoke(this, new RowClickEventArgs());
            if (column == null) return;
            RowCellClick?.Invoke(this, new RowCellClickEventArgs(e.RowIndex, column));
            RepositoryItem edit = column.RealColumnEdit;
            if (edit is RepositoryItemCheckEdit && Can_Edit(column))
            {
                object old = Get_Value(e.RowIndex, column);
                object now = !(old is bool && (bool)old);
                // CellValueChanging is raised only here, for check box clicks; DevExpress raises
                // it as the editor value of any cell changes.
                CellValueChanging?.Invoke(this, new CellValueChangedEventArgs());
                if (edit.Raise_EditValueChanging())
                {
                    SetRowCellValue(e.RowIndex, column, now);
                    edit.Raise_EditValueChanged();
                }
            }
        }

        void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            GridColumn column = Column_At(e.ColumnIndex);
            if (column == null || e.RowIndex < 0 || e.RowIndex >= rows.Count) return;
            RepositoryItem edit = column.RealColumnEdit;
            if (column.AppearanceCell.TextOptions.HAlignment != HorzAlignment.Default)
            {
                e.CellStyle.Alignment = column.AppearanceCell.TextOptions.HAlignment == HorzAlignment.Far ? DataGridViewContentAlignment.MiddleRight
                    : column.AppearanceCell.TextOptions.HAlignment == HorzAlignment.Center ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleLeft;
            }
            if (!(edit is RepositoryItemCheckEdit))
            {
                e.Value = GetRowCellDisplayText(e.RowIndex, column.FieldName);
                e.FormattingApplied = true;
            }
            if (edit is RepositoryItemColorEdit && e.Value is string && Get_Value(e.RowIndex, column) is Color)
            {
                Color color = (Color)Get_Value(e.RowIndex, column);
                if (color.A > 0) e.CellStyle.BackColor = e.CellStyle.SelectionBackColor = color;
            }
            if (RowCellStyle == null) return;
            AppearanceObject look = new AppearanceObject { Font = e.CellStyle.Font ?? grid.Font, ForeColor = e.CellStyle.ForeColor, BackColor = e.CellStyle.BackColor };
            RowCellStyle(this, new RowCellStyleEventArgs(e.RowIndex, column, look));
            e.CellStyle.Font = look.Font;
            e.CellStyle.ForeColor = look.ForeColor;
            e.CellStyle.BackColor = look.BackColor;
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridViewRects
    {
        public int IndicatorWidth { get; set; }
        public int ColumnPanelWidth { get; set; }
    }

    public class GridColumnInfoArgs
    {
        public Rectangle Bounds { get; set; }
    }

    /// <summary>Sizes of a grid as laid out now.</summary>
    public class GridViewInfo
    {
        readonly GridView view;
        readonly DataGridView grid;

        internal GridViewInfo(GridView view, DataGridView grid)
        {
            this.view = view;
            this.grid = grid;
            ViewRects.IndicatorWidth = grid.RowHeadersVisible ? grid.RowHeadersWidth : 0;
            ViewRects.ColumnPanelWidth = grid.ClientSize.Width - ViewRects.IndicatorWidth;
        }

        public GridViewRects ViewRects { get; } = new GridViewRects();

        public Dictionary<GridColumn, GridColumnInfoArgs> ColumnsInfo
        {
            get { return view.Columns.ToDictionary(c => c, c => new GridColumnInfoArgs { Bounds = new Rectangle(GetColumnLeftCoord(c), 0, c.Visible ? c.Shown.Width : 0, grid.ColumnHeadersHeight) }); }
        }

        public int GetColumnLeftCoord(GridColumn column)
        {
            return ViewRects.IndicatorWidth + view.VisibleColumns.TakeWhile(c => c != column).Sum(c => c.Shown.Width);
        }

        /// <summary>Height of the headers and all rows, at most bounds' height.</summary>
        public int CalcRealViewHeight(Rectangle bounds, bool calcRealHeight)
        {
            int h = (grid.ColumnHeadersVisible ? grid.ColumnHeadersHeight : 0) + grid.Rows.Cast<DataGridViewRow>().Sum(r => r.Height);
            return Math.Min(h, bounds.Height);
        }
    }
}
