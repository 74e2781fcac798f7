/*
 * Shows the data model's event list in a read-only, sortable and filterable grid, and turns a row
 * click into a published timestamp so that other views can move to that event. Assigning Data
 * builds the grid through Make_Data_Events_List and sets form_loaded only when a model is present.
 * The cell style handler colors the event name and note cells from two hidden columns, description
 * and Flag, using the current theme. Column widths are refitted whenever the grid resizes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Valralio.Shared.PublishSubscribe;
using Valralio.Data;
using Valralio.Data.Messages;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Menu;
using System.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Tab;



namespace Valralio.DataForms
{
    #region Event List control

    public class UC_EventsList : UC_BaseData
    {
        #region declarations 

        /// <summary>
        /// True only while a non-null model is bound to the grid; OnCursorMoved returns at once
        /// while it is false.
        /// </summary>
        bool form_loaded = false;
        /// <summary>
        /// Passed to the flag color lookup each time a cell is styled; Set_Theme only stores it, so
        /// the new colors show as cells repaint.
        /// </summary>
        int _theme = 0;
        private int row_clicked_ = 0;

        System.ComponentModel.IContainer components = null;

        public override Valralio.Data.DataModel Data
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
                // Cleared first so that assigning null leaves the control marked unloaded, while
                // the grid keeps whatever source it last had.
                form_loaded = false;
                if (_data != null)
                {
                    Make_Data_Events_List();
                    form_loaded = true;
                }
            }
        }
        #endregion

        #region events list grid

        #region grid layout / creation 

        /// <summary>
        /// Binds the list and configures the view between BeginUpdate and EndUpdate so the grid
        /// redraws once. The list must have [description], [Flag] and [tstamp] columns, because
        /// they are looked up by name right after binding.
        /// </summary>
        private void Make_Data_Events_List()
        {
            if (_data != null && _data.Get_Events_List() != null)
            {
                // suspend while we modify the grid     
                events_grid.BeginUpdate();
                // make read only
                events_view.OptionsBehavior.Editable = false;
                // make new grid
                events_grid.DataSource = _data.Get_Events_List();
                events_grid.RefreshDataSource();
                // set invisible columns
                events_view.Columns["[description]"].Visible = false;
                // The columns are hidden but stay in the source, because Data_Event_Cell_Format
                // reads both of them for each styled row.
                events_view.Columns["[Flag]"].Visible = false;
                // grid view optionsView
                events_view.OptionsView.ShowIndicator = false;
                // Best-fit widths are measured from at most 200 rows, which limits the cost of the
                // resize handler on long lists.
                events_view.OptionsView.BestFitMaxRowCount = 200;
                events_view.OptionsView.ShowGroupPanel = true;
                // suppress col menu
                events_view.OptionsMenu.EnableColumnMenu = false;
                // allow filtering
                events_view.OptionsCustomization.AllowFilter = true;
                // allow sorting
                events_view.OptionsCustomization.AllowSort = true;
                // make single select mode
                events_view.OptionsSelection.MultiSelect = false;
                events_view.OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;
                events_view.Columns["[tstamp]"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                // Shows month/day and the time to hundredths of a second, without the year.
                events_view.Columns["[tstamp]"].DisplayFormat.FormatString = "MM/dd HH:mm:ss.ff";

                // end grid update
                events_grid.EndUpdate();
            }
        }

        #endregion

        #region grid graphics / cell formatting    

        // scroll to data point corresponding to clicked row tstamp
        private void events_view_RowClick(object sender, RowClickEventArgs e)
        {
            // Reads the selection instead of the click's row handle; because single-row selection
            // is set, only the first entry is used.
            int[] row = events_view.GetSelectedRows();
            if (row != null)
            {
                // A negative handle, such as a group row, has no timestamp to publish, so it is
                // skipped.
                if (row.Length > 0 && row[0] >= 0)
                {
                    // The cell must hold a DateTime; a null or any other type makes this cast
                    // throw.
                    DateTime tstamp = (DateTime)events_view.GetRowCellValue(row[0], "[tstamp]");
                    Set_Cursor_On_Data_Point(tstamp);
                    row_clicked_ = row[0];
                }
            }
        }

        // color event cells by their flag

        private void Data_Event_Cell_Format(object sender, RowCellStyleEventArgs e)
        {
            GridView View = sender as GridView;

            // Only the event name and note cells are colored; the other columns keep the default
            // look.
            if (e.Column.FieldName == "event_names" || e.Column.FieldName == "[note]")
            {
                string str = View.GetRowCellDisplayText(e.RowHandle, "[description]");
                // The hidden Flag value must be boxed as a byte, or this unboxing cast throws.
                byte flag = (byte)View.GetRowCellValue(e.RowHandle, "[Flag]");

                Color back, fore;
                DataEvent.Get_Flag_Colors(-1, str, flag, _theme, out back, out fore);
                e.Appearance.BackColor = back;
                // Setting BackColor2 equal to BackColor makes any gradient fill render as a single
                // solid color.
                e.Appearance.BackColor2 = back;
                e.Appearance.ForeColor = fore;
            }
        }

        private void gridControl1_Resize(object sender, EventArgs e)
        {
            events_view.BestFitColumns();
        }
        #endregion

        #endregion

        /// <summary>
        /// Constructor with no publisher, used for designer support; it makes no cursor
        /// subscription.
        /// </summary>
        public UC_EventsList()
        {
            InitializeComponent();
        }

        public UC_EventsList(Valralio.Shared.PublishSubscribe.PublisherSubscriber pubSub,IChildFormRequests parentinterface, ref DockPanel parentpanel, int initial_theme)
            : base(pubSub, parentinterface, ref parentpanel)
        {
            InitializeComponent();

            // Set color theme
            _theme = initial_theme;

            // Subscriptions
            this.Subscribe<DataCursorPositionChangedMessage>(OnCursorMoved);

        }

        #region handle settings and external commands      

        private void Set_Cursor_On_Data_Point(DateTime tstamp)
        {
            // publish tstamp
            EventPositionMessage tstamp_cursor_update = new EventPositionMessage(EventPositionMessage.infotype.tstamp, 0, 0, tstamp);
            // Subscribers receive the clicked event's timestamp, and the two numeric fields are
            // sent as 0 for this info type.
            PublisherSubscriber.Publish<EventPositionMessage>(this, tstamp_cursor_update);
        }

        public override void Set_Theme(int theme)
        {
            _theme = theme;
        }

        #endregion

        #region cursor / subscriptions     
        private void OnCursorMoved(DataCursorPositionChangedMessage message)
        {
            if (message.Publisher == this || form_loaded == false) return;

        }
        #endregion

        #region unsubscriptions

        public override void Unsubscribe_All()
        {
            UnSubscribe<DataCursorPositionChangedMessage>(OnCursorMoved);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.events_grid = new DevExpress.XtraGrid.GridControl();
            this.events_view = new DevExpress.XtraGrid.Views.Grid.GridView(); 
            ((System.ComponentModel.ISupportInitialize)(this.events_grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.events_view)).BeginInit();
            this.SuspendLayout();
            // 
            // events_grid
            // 
            this.events_grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.events_grid.Location = new System.Drawing.Point(0, 0);
            this.events_grid.MainView = this.events_view;
            this.events_grid.Name = "defect_grid";
            this.events_grid.Size = new System.Drawing.Size(590, 307);
            this.events_grid.TabIndex = 0;
            this.events_grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.events_view});
            this.events_grid.Resize += new System.EventHandler(this.gridControl1_Resize);
            // 
            // gridViewEvents
            // 
            this.events_view.GridControl = this.events_grid;
            this.events_view.Name = "gridViewEvents";
            this.events_view.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.events_view_RowClick);
            this.events_view.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.Data_Event_Cell_Format);
            // 
            // EventsListWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.events_grid);
            this.Name = "EventsListWindow";
            this.Size = new System.Drawing.Size(590, 307);
            ((System.ComponentModel.ISupportInitialize)(this.events_grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.events_view)).EndInit();
            this.ResumeLayout(false);

        }

        private GridControl events_grid;
        private GridView events_view;

        #endregion
    }
    #endregion
}
