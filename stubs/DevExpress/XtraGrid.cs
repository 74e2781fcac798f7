// Stands in for DevExpress XtraGrid: a GridControl hosting a DataGridView bound to DataSource,
// and a GridView whose columns (one per public property or table column) and members drive it.
// Row handles are indexes into the bound list.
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
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>Holds the settings of the grid's record navigator (not shown).</summary>
    public class ControlNavigator
    {
        public Padding Margin { get; set; }
    }

    public class ViewCollection : List<BaseView>
    {
    }

    /// <summary>The DataGridView inside a GridControl, with its scroll bars in reach.</summary>
    internal class InnerGrid : DataGridView
    {
        public ScrollBar Vertical { get { return VerticalScrollBar; } }
        public ScrollBar Horizontal { get { return HorizontalScrollBar; } }
    }

    /// <summary>A UserControl filled by a DataGridView that its MainView drives.</summary>
    public class GridControl : UserControl, ISupportInitialize
    {
        internal readonly InnerGrid Grid = new InnerGrid
        {
            Dock = DockStyle.Fill,
            AutoGenerateColumns = false,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            MultiSelect = false,
            RowHeadersVisible = false,
            BackgroundColor = SystemColors.Window,
        };
        object dataSource;
        BaseView mainView;

        public GridControl()
        {
            Controls.Add(Grid);
        }

        public ViewCollection ViewCollection { get; } = new ViewCollection();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public ControlNavigator EmbeddedNavigator { get; } = new ControlNavigator();

        public BaseView MainView
        {
            get { return mainView; }
            set { mainView = value; if (value != null && value.GridControl != this) value.GridControl = this; }
        }

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; (mainView as GridView)?.Bind(); }
        }

        public void BeginInit() { }
        public void EndInit() { }

        public void BeginUpdate()
        {
            Grid.SuspendLayout();
        }

        public void EndUpdate()
        {
            Grid.ResumeLayout();
            (mainView as GridView)?.LayoutChanged();
        }

        /// <summary>Makes the grid show the list's current rows and values.</summary>
        public void RefreshDataSource()
        {
            (mainView as GridView)?.Refresh_Rows();
            (mainView as GridView)?.LayoutChanged();
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public enum AutoFilterCondition { Default, Contains }

    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    public class OptionsColumnFilter
    {
        public AutoFilterCondition AutoFilterCondition { get; set; }
    }

    /// <summary>A grid column bound to the field FieldName; settings show on its DataGridView column.</summary>
    public class GridColumn
    {
        internal DataGridViewColumn Shown;
        /// <summary>The field in the bound rows; null while DataSource has no such field.</summary>
        internal PropertyDescriptor Property;
        RepositoryItem defaultEdit;

        public string FieldName { get; set; } = "";
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public RepositoryItem ColumnEdit { get; set; }

        /// <summary>Rows are not reordered: each run of equal values gets the group caption above its first row.</summary>
        public int GroupIndex { get; set; } = -1;

        /// <summary>ColumnEdit, or the editor the field's type gets (a check box for bool).</summary>
        public RepositoryItem RealColumnEdit
        {
            get
            {
                if (ColumnEdit != null) return ColumnEdit;
                if (defaultEdit == null)
                {
                    bool isBool = Property != null && Property.PropertyType == typeof(bool);
                    defaultEdit = isBool ? (RepositoryItem)new RepositoryItemCheckEdit() : new RepositoryItemTextEdit();
                }
                return defaultEdit;
            }
        }

        public string Caption
        {
            get { return Shown.HeaderText; }
            set { Shown.HeaderText = value; }
        }

        public bool Visible
        {
            get { return Shown.Visible; }
            set { Shown.Visible = value; }
        }

        public int VisibleIndex
        {
            get { return Shown.Visible ? Shown.DisplayIndex : -1; }
            set
            {
                Shown.Visible = value >= 0;
                if (value >= 0) Shown.DisplayIndex = Math.Min(value, Shown.DataGridView.Columns.Count - 1);
            }
        }
    }

    public class GridColumnCollection : List<GridColumn>
    {
        /// <summary>The column of that field, or null.</summary>
        public GridColumn this[string fieldName]
        {
            get { return this.FirstOrDefault(c => c.FieldName == fieldName); }
        }
    }
}

namespace DevExpress.XtraGrid.Scrolling
{
    /// <summary>The scroll bars of a grid as they are now.</summary>
    public class ScrollInfo
    {
        readonly InnerGrid grid;

        internal ScrollInfo(InnerGrid grid) { this.grid = grid; }

        public bool VScrollVisible { get { return grid.Vertical.Visible; } }
        public bool HScrollVisible { get { return grid.Horizontal.Visible; } }
        public int VScrollSize { get { return SystemInformation.VerticalScrollBarWidth; } }
        public int HScrollSize { get { return SystemInformation.HorizontalScrollBarHeight; } }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowFilterPanelMode { Default, ShowAlways }

    public enum ShowButtonModeEnum { Default, ShowAlways }

    /// <summary>A view of a GridControl.</summary>
    public class BaseView : Component, ISupportInitialize
    {
        GridControl gridControl;

        public string Name { get; set; }

        public GridControl GridControl
        {
            get { return gridControl; }
            set
            {
                if (gridControl == value) return;
                gridControl = value;
                if (value.MainView == null) value.MainView = this;
                Attach(value);
            }
        }

        internal virtual void Attach(GridControl control) { }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class CellValueChangedEventArgs : EventArgs
    {
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
}
