/*
 * Two DevExpress grid user controls show channel data from a DataModel. UC_ChannelsSetup binds the
 * model's channels table, makes most columns read-only and colours availability and curve cells. A
 * click on an availability cell can replace its text through DataModel.Select_Function, and the
 * control sizes itself once on Load to fit its columns within fixed bounds.
 * UC_ChannelsAtCursorTable shows read-only channel values at a cursor index, rebinding when the
 * publish/subscribe hub sends cursor messages, and uses a two-lap source once a lap-selection
 * message turns compare mode on. In both, assigning Data rebuilds the grid before edits or
 * messages are acted on.
 */
using Valralio;
using Valralio.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using Valralio.Shared.PublishSubscribe;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Drawing;
using Valralio.Data.Messages;
using DevExpress.XtraEditors;

namespace Valralio.DataForms
{
    //--------------------------------------------------------------------------------------------------
    public class UC_ChannelsSetup : UC_BaseData
    {
        //----------------------------------------------------------------
        private GridControl gridControl_table;
        private GridView gridView_table;

        //---------------------------------------------
        public bool changed = false;
        /// <summary>
        /// Read and written nowhere in this class.
        /// </summary>
        private string stored_file_path = "";
        /// <summary>
        /// Stays false until Data is set to a non-null model, so cell edits made while the grid is
        /// first bound do not set changed.
        /// </summary>
        private bool ready_to_listen = false;
        /// <summary>
        /// Passed to DataEvent.Get_Flag_Colors when colouring curve cells, so the colours follow
        /// the theme given at construction.
        /// </summary>
        private int theme;

        /// <summary>
        /// Reset to false by the Data setter so that Update_Channels_Table rebuilds the grid.
        /// </summary>
        private bool channels_set = false;
        /// <summary>
        /// Index passed to Get_Channel_Values_at_Index only to check that channel values exist
        /// before the channels table is bound; it is 0 throughout this class.
        /// </summary>
        private int current_session = 0;
        private int current_measurement_number = -1;
        private int current_session2 = 0;
        private int current_measurement_number_lap2 = -1;
        private int lap1_index_for_compare_mode = -1;
        private int lap2_index_for_compare_mode = -1;

        private System.ComponentModel.IContainer components = null;

        //----------------------------------------------
        public UC_ChannelsSetup(int initial_theme)
        {
            // The grid, its view and the event hooks must exist before theme or data touch them.
            InitializeComponent();

            theme = initial_theme;
        }

        //------------------------------------------------------------------------------------
        public override DataModel Data
        {
            get
            {
                return _data;
            }

            set
            {
                _data = value;
                // Clearing the flag makes the following rebuild pass its guard.
                channels_set = false;
                Update_Channels_Table();
                // Edits start counting only after the table is bound, and only for a non-null
                // model.
                if (_data != null) { ready_to_listen = true; }
            }
        }

        //---------------------------------------------------
        private void Update_Channels_Table()
        {
            if (channels_set == false)
            {
                // A null model or missing channel values leaves the grid as it was.
                if (_data != null && _data.Get_Channel_Values_at_Index(current_session) != null)
                {
                    gridView_table.OptionsBehavior.Editable = true;

                        // Every column name indexed below must exist in the returned table; a
                        // missing name gives a null column and the property access throws.
                        gridControl_table.DataSource = _data.Get_Channels_Table();
                        gridView_table.Columns["UNITS"].OptionsColumn.ReadOnly = true;
                        gridView_table.Columns["UNITS"].OptionsColumn.AllowEdit = false;
                        gridView_table.Columns["NAME"].OptionsColumn.ReadOnly = true;
                        gridView_table.Columns["NAME"].OptionsColumn.AllowEdit = false;
                        gridView_table.Columns["CHANNEL"].OptionsColumn.ReadOnly = true;
                        gridView_table.Columns["CHANNEL"].OptionsColumn.AllowEdit = false;
                        gridView_table.Columns["AVAILABLE"].OptionsColumn.ReadOnly = true;
                        gridView_table.Columns["AVAILABLE"].OptionsColumn.AllowEdit = false;
                        gridView_table.Columns["Max_for_download"].OptionsColumn.ReadOnly = true;
                        gridView_table.Columns["Max_for_download"].OptionsColumn.AllowEdit = false;
                        // Max_for_download and Threshold_Flags are hidden but stay in the data
                        // source, because RowStyle still reads Threshold_Flags for curve rows.
                        gridView_table.Columns["Max_for_download"].Visible = false;
                        gridView_table.Columns["Threshold_Flags"].OptionsColumn.ReadOnly = true;
                        gridView_table.Columns["Threshold_Flags"].OptionsColumn.AllowEdit = false;
                        gridView_table.Columns["Threshold_Flags"].Visible = false;
                        gridView_table.Columns["Min"].OptionsColumn.ReadOnly = true;
                        gridView_table.Columns["Min"].OptionsColumn.AllowEdit = false;
                        gridView_table.Columns["Hits"].OptionsColumn.ReadOnly = true;
                        gridView_table.Columns["Hits"].OptionsColumn.AllowEdit = false;
                        gridView_table.Columns["Shift_Precision"].OptionsColumn.ReadOnly = true;
                        gridView_table.Columns["Shift_Precision"].OptionsColumn.AllowEdit = false;
                        gridView_table.OptionsView.ColumnAutoWidth = false;
                        gridView_table.OptionsView.ShowIndicator = false;
                        gridView_table.OptionsView.ShowGroupPanel = true;
                        gridView_table.OptionsMenu.EnableColumnMenu = false;
                        gridView_table.OptionsCustomization.AllowFilter = true;
                        gridView_table.OptionsCustomization.AllowSort = true;
                        gridView_table.OptionsFind.AllowFindPanel = false;

                    // These settings run after the ones above, so AllowFilter ends as false:
                    // column filtering is driven by the auto-filter row and the filter panel,
                    // which is always shown.
                    gridView_table.OptionsMenu.EnableColumnMenu = false;
                    gridView_table.OptionsCustomization.AllowFilter = false;
                    gridView_table.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.ShowAlways;
                    gridView_table.OptionsView.ShowAutoFilterRow = true;

                    // Contains lets the auto-filter row match any part of the cell text in these
                    // three columns, not just its start.
                    gridView_table.Columns["Trigger_Curve_Type"].OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
                    gridView_table.Columns["Min"].OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
                    gridView_table.Columns["CHANNEL"].OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;

                    // Both fonts keep the current row font family; headers use 11 pt and rows 10
                    // pt.
                    Font heading_font = new Font(gridView_table.Appearance.Row.Font.Name, 11);
                    Font row_font = new Font(gridView_table.Appearance.Row.Font.Name, 10);
                    gridView_table.Appearance.HeaderPanel.Font = heading_font;
                    gridView_table.Appearance.Row.Font = row_font;

                    gridView_table.OptionsSelection.MultiSelect = false;
                    gridView_table.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;

                    // The grid is undocked while columns are fitted, the control's client area is
                    // set to the grid's size, and then the grid is docked back to fill it.
                    // AutoSize is turned off first so the explicit ClientSize is kept.
                    gridControl_table.Dock = DockStyle.None;
                    gridView_table.BestFitColumns();

                    this.AutoSize = false;
                    this.ClientSize = gridControl_table.Size;
                    gridControl_table.Dock = DockStyle.Fill;
                }
            }
        }

        //------------------------------------------
        private void gridView_table_RowStyle(object sender, RowCellStyleEventArgs e)
        {
            // Runs for every cell drawn; the three checks below are independent, so one cell can
            // match more than one.
            GridView View = sender as GridView;

            // Columns the user cannot edit are shown in gray italics; the first of these checks
            // uses the font already in the appearance.
            if (e.Column.FieldName == "NAME" || e.Column.FieldName == "CHANNEL" || e.Column.FieldName == "Max_for_download" || e.Column.FieldName == "Threshold_Flags" || e.Column.FieldName == "Hits" || e.Column.FieldName == "Shift_Precision")
            {
                e.Appearance.ForeColor = Color.Gray;
                e.Appearance.Font = new Font(e.Appearance.Font, System.Drawing.FontStyle.Italic);
            }

            // Only the AVAILABLE cell of the row whose NAME is "AVAILABLE" is tinted: red at alpha
            // 50 for the text "NOT AVAILABLE", green at alpha 50 for any other text.
            if (e.Column.FieldName == "AVAILABLE" && View.GetRowCellDisplayText(e.RowHandle, "NAME").Equals("AVAILABLE"))
            {
                string value = View.GetRowCellDisplayText(e.RowHandle, "AVAILABLE");

                if (value.Equals("NOT AVAILABLE"))
                {
                    e.Appearance.ForeColor = Color.Gray;
                    e.Appearance.BackColor = Color.FromArgb(50, System.Drawing.Color.Red);
                    e.Appearance.BackColor2 = Color.FromArgb(50, System.Drawing.Color.Red);
                }
                else
                {
                    e.Appearance.BackColor = Color.FromArgb(50, System.Drawing.Color.Green);
                    e.Appearance.BackColor2 = Color.FromArgb(50, System.Drawing.Color.Green);
                }
            }

            if (e.Column.FieldName == "Min")
            {
                string param_name = View.GetRowCellDisplayText(e.RowHandle, "NAME");

                // In rows named CURVE the Min cell takes its colours from the row's
                // Threshold_Flags value.
                if (param_name.Equals("CURVE"))
                {
                    string curve_type_str = View.GetRowCellDisplayText(e.RowHandle, "Threshold_Flags");
                    byte threshold_curves = 0xff;
                    // byte.TryParse writes 0 to the out value when parsing fails, so the else
                    // branch puts back 0xff; text outside 0–255 or non-numeric text therefore uses
                    // 0xff.
                    if (byte.TryParse(curve_type_str, out threshold_curves))
                    { }
                    else
                    { threshold_curves = 0xff; }

                    Color c1, c2;

                    // c1 becomes the background colour (both gradient ends) and c2 the text
                    // colour.
                    Valralio.Data.DataEvent.Get_Flag_Colors(threshold_curves, "", 0, this.theme, out c1, out c2);


                    e.Appearance.ForeColor = c2;
                    e.Appearance.BackColor = c1;
                    e.Appearance.BackColor2 = c1;
                }
            }
        }

        //---------------------------------------------------------------------
        private void component_Load(object sender, System.EventArgs e)
        {
            // Columns are fitted first so the size measured next reflects the fitted widths.
            gridView_table.BestFitColumns();

            Size current_max_size = Get_bestfitcolumns_size();

            // Minimum, current and maximum size are all set to the measured size, so the control
            // cannot be resized after Load.
            this.MinimumSize = current_max_size;
            this.Size = current_max_size;

            gridControl_table.Size = this.MinimumSize;

            // Makes the grid recompute its layout at the new size.
            gridView_table.LayoutChanged();

            this.MaximumSize = new System.Drawing.Size(current_max_size.Width, current_max_size.Height);
        }

        //-------------------------------------
        private Size Get_bestfitcolumns_size()
        {
            // Measures the width and height the grid needs, adding room for any visible scroll
            // bars, and clamps them to fixed bounds.
            GridViewInfo vi = (GridViewInfo)gridView_table.GetViewInfo();

            // The view's private scrollInfo field is read by reflection to learn whether each
            // scroll bar is visible and how large it is; GetField returns null if no such field
            // exists, and the next line then throws.
            System.Reflection.FieldInfo f = typeof(GridView).GetField("scrollInfo", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            DevExpress.XtraGrid.Scrolling.ScrollInfo info = (DevExpress.XtraGrid.Scrolling.ScrollInfo)f.GetValue(gridView_table);

            // Width starts at the row indicator width and grows by each visible column's drawn
            // width. A column whose left edge lies inside the column panel width sets LeftCoord to
            // the width summed so far.
            int maxWidth = vi.ViewRects.IndicatorWidth;
            foreach (GridColumn col in gridView_table.VisibleColumns)
            {
                if (vi.GetColumnLeftCoord(col) < vi.ViewRects.ColumnPanelWidth)
                    gridView_table.LeftCoord = maxWidth;
                maxWidth += vi.ColumnsInfo[col].Bounds.Width;
            }
            if (info.VScrollVisible)
                maxWidth += info.VScrollSize;

            // An effectively unbounded rectangle lets the view report the full height of its rows
            // rather than a clipped height.
            int maxHeight = vi.CalcRealViewHeight(new System.Drawing.Rectangle(0, 0, int.MaxValue, int.MaxValue), true);
            if (info.HScrollVisible)
                maxHeight += info.HScrollSize;

            // Width is clamped to 400–1024 and then widened by 6, so the result lies in 406–1030;
            // e.g. 350 becomes 400 and then 406, and 1200 becomes 1024 and then 1030.
            maxWidth = Math.Max(400, maxWidth);
            maxWidth = Math.Min(1024, maxWidth);

            maxWidth += 6;

            // Height is clamped to 200–800 with no extra margin.
            maxHeight = Math.Max(200, maxHeight);
            maxHeight = Math.Min(800, maxHeight);

            return new Size(maxWidth, maxHeight);
        }

        /// <summary>
        /// Sets the public changed flag for any cell value change made after data was assigned;
        /// nothing in this class clears it.
        /// </summary>
        private void gridView_table_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (ready_to_listen)
            {
                changed = true;
            }            
        }

        //-----------------------------------------------------------------
        private void gridView_table_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            // Acts only on the AVAILABLE cell of the row whose NAME is "AVAILABLE", the same cell
            // that RowStyle tints.
            if (e.Column.FieldName == "AVAILABLE" && (sender as GridView).GetRowCellDisplayText(e.RowHandle, "NAME").Equals("AVAILABLE"))
            {
                GridView View = sender as GridView;

                // The row's Trigger_Curve_Type is passed to Select_Function as a "TYPE=<value>;"
                // argument along with the current cell text; both values are turned to strings
                // with ToString.
                string trigger_curve_type = View.GetRowCellValue(e.RowHandle, View.Columns["Trigger_Curve_Type"]).ToString();
                string oldstring = View.GetRowCellValue(e.RowHandle, View.Columns["AVAILABLE"]).ToString();

                //--------------------

                string str = DataModel.Select_Function(oldstring, "TYPE=" + trigger_curve_type + ";", false, true);

                // The cell is written only when Select_Function returns different text, so
                // CellValueChanged and changed fire only on a real change.
                if (!str.Equals(oldstring))
                {
                    gridView_table.SetRowCellValue(e.RowHandle, e.Column, str);

                    // Refreshing the data source redraws the row, so RowStyle recolours the cell
                    // from its new text.
                    gridControl_table.RefreshDataSource();
                }
            }
        }

        //----------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when it is non-null; the grid itself is disposed as a
            // child control through base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid and view and hooks the click, cell-style and value-changed handlers to
        /// the view and component_Load to Load; AutoSize starts true until Update_Channels_Table
        /// turns it off.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridControl_table = new DevExpress.XtraGrid.GridControl();
            this.gridView_table = new DevExpress.XtraGrid.Views.Grid.GridView();

            ((System.ComponentModel.ISupportInitialize)(this.gridControl_table)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_table)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl_table.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl_table.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gridControl_table.Location = new System.Drawing.Point(0, 0);
            this.gridControl_table.MainView = this.gridView_table;
            this.gridControl_table.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gridControl_table.Name = "gridControl1";
            this.gridControl_table.Size = new System.Drawing.Size(659, 352);
            this.gridControl_table.TabIndex = 1;
            this.gridControl_table.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_table});
            // 
            // gridView1
            // 
            this.gridView_table.GridControl = this.gridControl_table;
            this.gridView_table.Name = "gridView1";
            this.gridView_table.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(gridView_table_RowCellClick);
            this.gridView_table.RowCellStyle += gridView_table_RowStyle;
            this.gridView_table.CellValueChanged += gridView_table_CellValueChanged;
            // 
            // UC_ChannelsSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.gridControl_table);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "UC_ChannelsSetup";
            this.Size = new System.Drawing.Size(659, 352);
            this.Load += new System.EventHandler(this.component_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_table)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_table)).EndInit();
            this.ResumeLayout(false);

        }
    }

    //--------------------------------------------------------------------------------------------------
    public class UC_ChannelsAtCursorTable : UC_BaseData
    {
        //----------------------------------------------------------------
        private GridControl gridControl_table;
        private GridView gridView_table;

        //---------------------------------------------
        private bool ready_to_listen = false;
        /// <summary>
        /// Lap-one cursor index; also used as the single index when compare mode is off.
        /// </summary>
        private int cursor_idx = 0;
        /// <summary>
        /// Set only from LapSelectionChangedMessage and cleared when Data is assigned; selects
        /// which data source the grid binds.
        /// </summary>
        private bool compare_mode = false;
        private int theme = 0;
        /// <summary>
        /// Last lap-one index shown; starts at -1 so the first cursor message is not skipped unless
        /// its index is -1.
        /// </summary>
        private int current_measurement_number = -1;

        /// <summary>
        /// Lap-two cursor index, set only in compare mode.
        /// </summary>
        private int cursor_idx2 = 0;
        private int current_measurement_number_lap2 = -1;
        /// <summary>
        /// Indexes into the run list chosen by Update_Laps, or -1 when no matching run is selected.
        /// </summary>
        private int lap1_index_for_compare_mode = -1;
        private int lap2_index_for_compare_mode = -1;
       
        private System.ComponentModel.IContainer components = null;

        //------------------------------------------------------------
        public UC_ChannelsAtCursorTable(PublisherSubscriber pubSub, IChildFormRequests parentinterface, ref DockPanel parentpanel, int initial_theme)
            : base(pubSub, parentinterface, ref parentpanel)
        {
            // Subscriptions are made here and removed by Unsubscribe_All; the handlers reject
            // messages until Data is assigned.
            InitializeComponent();
            theme = initial_theme;
            this.Subscribe<DataCursorPositionChangedMessage>(On_Cursor_Moved);
            this.Subscribe<LapSelectionChangedMessage>(Update_Laps);
        }

        //------------------------------------------------------------------------------------
        public override DataModel Data
        {
            get
            {
                return _data;
            }

            set
            {
                _data = value;
                // A new model always starts in single-index mode, even if compare mode was active
                // for the previous model.
                compare_mode = false;
                // Cursor messages are ignored while the grid is rebuilt and stay ignored if the
                // new model is null.
                ready_to_listen = false;
                Update_Channels_Table();
                if (_data != null) { ready_to_listen = true; }
            }
        }

        //---------------------------------------------------
        private void Update_Channels_Table()
        {
            if (compare_mode == false)
            {
                // A null model or no values at the current cursor leaves the grid unchanged.
                if (_data != null && _data.Get_Channel_Values_at_Index(cursor_idx) != null)
                {
                    // The grid is always read-only here; rows are whole-row selections.
                    gridView_table.OptionsBehavior.Editable = false;

                    gridControl_table.DataSource = _data.Get_Channel_Values_at_Index(cursor_idx);

                    gridView_table.OptionsView.ShowIndicator = false;
                    gridView_table.OptionsView.ShowGroupPanel = false;

                    gridView_table.OptionsSelection.MultiSelect = false;
                    gridView_table.OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;

                    // G20 shows up to 20 significant digits, and the value is right-aligned so
                    // digits line up.
                    gridView_table.Columns["NUMERIC VALUE"].DisplayFormat.FormatString = "{0:G20}";
                    gridView_table.Columns["NUMERIC VALUE"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                    gridView_table.Columns["NAME"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;


                    // An empty caption leaves the NAME column header blank.
                    gridView_table.Columns["NAME"].Caption = ""; 
                }
            }
            else
            {
                gridView_table.OptionsBehavior.Editable = false;
                // Compare mode binds values for both cursor indices and both chosen lap indices.
                gridControl_table.DataSource = _data.Get_Channel_Values_at_Index_for_Laps(cursor_idx, cursor_idx2, lap1_index_for_compare_mode, lap2_index_for_compare_mode);
                gridView_table.OptionsView.ShowIndicator = false;
                gridView_table.OptionsView.ShowGroupPanel = false;
                gridView_table.OptionsSelection.MultiSelect = false;
                gridView_table.OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;
                gridView_table.Columns["NUMERIC VALUE"].DisplayFormat.FormatString = "{0:G20}";
                gridView_table.Columns["NUMERIC VALUE"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                gridView_table.Columns["NAME"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;

                gridView_table.Columns["NAME"].Caption = "";
            }
        }
    
        //------------------------------------------------------------------------------------
        private void On_Cursor_Moved(DataCursorPositionChangedMessage Message)
        {
            // Messages this control published itself, and any arriving before Data is set, are
            // ignored.
            if (Message.Publisher == this || !ready_to_listen) { return; }

            // Only the lap-one index is compared, so in compare mode a message with the same
            // cursor_idx is skipped even if cursor_idx2 changed.
            if (Message.cursor_idx == current_measurement_number) { return; }

            if (!compare_mode)
            {
                // The cursor index is kept in cursor_idx, which Update_Channels_Table also
                // reads.
                cursor_idx = Message.cursor_idx;
                // BeginUpdate/EndUpdate keep the grid from repainting between rebinding and
                // refreshing.
                gridControl_table.BeginUpdate();
                gridControl_table.DataSource = _data.Get_Channel_Values_at_Index(cursor_idx);
                gridControl_table.RefreshDataSource();
                gridControl_table.EndUpdate();
                // Recorded after rebinding so that the next message with this index returns early.
                current_measurement_number = cursor_idx;
            }
            else
            {
                cursor_idx = Message.cursor_idx;
                cursor_idx2 = Message.cursor_idx2;

                gridControl_table.BeginUpdate();
                gridControl_table.DataSource = _data.Get_Channel_Values_at_Index_for_Laps(cursor_idx, cursor_idx2, lap1_index_for_compare_mode, lap2_index_for_compare_mode);
                gridControl_table.RefreshDataSource();
                gridControl_table.EndUpdate();
                current_measurement_number = cursor_idx;
                current_measurement_number_lap2 = cursor_idx2;
            }
        }

        //------------------------------------------------------------------------------------
        private void Update_Laps(LapSelectionChangedMessage Message)
        {
            // Acts only when compare mode flips; repeated messages with the same flag change
            // nothing.
            if (Message.compare_mode_active != compare_mode)
            {
                compare_mode = Message.compare_mode_active;

                if (compare_mode)
                {
                    // Both lap indices start at -1 so that a missing lap stays -1.
                    lap1_index_for_compare_mode = -1;
                    lap2_index_for_compare_mode = -1;

                    List<BaseRun> runs = _data.Get_Runs();
                    for (int i = 0; i < runs.Count; i++)
                    {
                        // Lap one is the first selected run coloured Color.Green and lap two the
                        // first selected run coloured Color.Red. Color equality also compares
                        // named-colour identity, so an ARGB-built green or red does not match.
                        if (runs[i].SEL && runs[i].COLOR == Color.Green)
                        {
                            lap1_index_for_compare_mode = i;
                            break;
                        }
                    }
                    for (int i = 0; i < runs.Count; i++)
                    {
                        if (runs[i].SEL && runs[i].COLOR == Color.Red)
                        {
                            lap2_index_for_compare_mode = i;
                            break;
                        }
                    }
                }
            }
        }

        //-------------------------------------------------------
        public override void Set_Theme(int theme)
        {
            // Stores the theme for this control.
            this.theme = theme;
        }

        //------------------------------------------------
        public override void Unsubscribe_All()
        {
            // Removes the two subscriptions added in the constructor.
            this.UnSubscribe<DataCursorPositionChangedMessage>(On_Cursor_Moved);
            this.UnSubscribe<LapSelectionChangedMessage>(Update_Laps);
        }

        //----------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when it is non-null; the grid is disposed as a child
            // control through base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid and view and hooks only the grid's Resize event; cursor and lap updates
        /// come from the subscriptions made in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridControl_table = new DevExpress.XtraGrid.GridControl();
            this.gridView_table = new DevExpress.XtraGrid.Views.Grid.GridView();
            
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_table)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_table)).BeginInit();
            this.SuspendLayout();

            // gridControl1
            this.gridControl_table.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl_table.Location = new System.Drawing.Point(0, 0);
            this.gridControl_table.MainView = this.gridView_table;
            this.gridControl_table.Name = "gridControl1";
            this.gridControl_table.Size = new System.Drawing.Size(615, 440);
            this.gridControl_table.TabIndex = 1;
            this.gridControl_table.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_table});
            this.gridControl_table.Resize += gridControl_table_Resize;
            // 
            // gridView1
            // 
            this.gridView_table.GridControl = this.gridControl_table;
            this.gridView_table.Name = "gridView1";
            // 
            // UC_ChannelsAtCursorTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl_table);

            this.Name = "UC_ChannelsAtCursorTable";
            this.Size = new System.Drawing.Size(615, 440);

            ((System.ComponentModel.ISupportInitialize)(this.gridControl_table)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_table)).EndInit();
            this.ResumeLayout(false);

        }

        private void gridControl_table_Resize(object sender, EventArgs e)
        {
            // Columns are refitted on every resize so they track the control's width.
            gridView_table.BestFitColumns();
        }
    }
}
