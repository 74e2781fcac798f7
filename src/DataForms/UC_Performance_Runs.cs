/*
 * Shows a data model's performance runs in a read-only grid. Assigning a non-null Data stores the
 * model, refills the grid from it and marks the control as having data. Assigning null stores null
 * but leaves the grid showing whatever it last held. A theme change only records the value.
 */
using Valralio.Data;
using System;

namespace Valralio.DataForms
{
    public partial class UC_Performance_Runs : UC_BaseData
    {
        #region "vars"

        /// <summary>
        /// Turns true after the first non-null Data assignment and is never reset to false here,
        /// even when Data is later set to null.
        /// </summary>
        private bool _data_set = false;
        private int _theme = 0;
        private int _index = 0;

        #endregion

        #region "constructors"

        public UC_Performance_Runs()
        {
            InitializeComponent();
        }

        public UC_Performance_Runs(Valralio.Shared.PublishSubscribe.PublisherSubscriber pubSub, IChildFormRequests parentinterface, ref DevExpress.XtraBars.Docking.DockPanel parentpanel, int initial_theme)
            : base(pubSub, parentinterface, ref parentpanel)
        {
            InitializeComponent();
            this._theme = initial_theme;
        }


        #endregion

        #region "propeties"
        public override DataModel Data
        {
            get
            {
                return _data;
            }
            set
            {
               // The value must be stored before Populate_Data runs, because Populate_Data reads
               // _data and not the incoming value.
               _data = value;

               if (_data != null)
               {
                   Populate_Data();
                   this._data_set = true;
               }
            }
        }

        #endregion

        #region "Functions"

        private void Populate_Data()
        {
            // The runs are loaded only when a performance runs list exists, so a data set without
            // one leaves the grid untouched.
            if (_data != null && _data.Get_Performance_Runs() != null)
            {
                // Paired with EndUpdate below so that the source swap and every option change are
                // applied in one redraw; an exception before EndUpdate would leave updates
                // suspended.
                this.DataGrid_Data.BeginUpdate();

                // Editing is turned off so rows can be viewed and selected but not changed through
                // the grid.
                View_Data.OptionsBehavior.Editable = false;

                //Load Performance Runs Data
                DataGrid_Data.DataSource = _data.Get_Performance_Runs();
                DataGrid_Data.RefreshDataSource();

                //Format Columns
                View_Data.OptionsView.ShowIndicator = false;
                // Best-fit column sizing measures at most the first 200 rows.
                View_Data.OptionsView.BestFitMaxRowCount = 200;
                View_Data.OptionsView.ShowGroupPanel = false;
                View_Data.OptionsMenu.EnableColumnMenu = false;
                View_Data.OptionsCustomization.AllowFilter = false;
                View_Data.OptionsCustomization.AllowSort = false;
                View_Data.OptionsSelection.MultiSelect = false;
                View_Data.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.RowSelect;

                
                DataGrid_Data.EndUpdate();

            }
        }



        public override void Set_Theme(int theme)
        {
            // Only stores the theme; nothing here restyles the grid.
            this._theme = theme;
        }

        #endregion
    }

}
