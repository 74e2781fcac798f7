/*
 * Shows the data model's runs in a grid grouped by run number, with a checkbox column that allows
 * at most two ticked rows and colours them green or red. The Data setter loads the grid through
 * RefreshGrid and clears the focus. Checkbox edits pass through GV_CheckBoxValueChanging, which
 * assigns colours or cancels the tick before it is committed, and then through
 * LapListGV_CellValueChanged, which publishes the selection state. Moving the focus to a new data
 * row publishes LapCurrentView and a DataRangeChangedMessage holding that row's start and finish
 * indexes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars.Docking;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;

using Valralio.Shared.PublishSubscribe;

using Valralio.Data;
using Valralio.Data.Messages;

namespace Valralio.DataForms
{
	public class UC_Runs_Laps : UC_BaseData
	{
		private DevExpress.XtraGrid.GridControl LapListGrid;
		private DevExpress.XtraGrid.Views.Grid.GridView LapListGV;
		/// <summary>
		/// False while the grid is being reloaded, and stays false after null data is assigned.
		/// </summary>
		private bool _IsDataReady = false;

		private int _theme = 0;
		/// <summary>
		/// Row handle last published by the focus handler; -1 means none, so the next focused row
		/// is always published.
		/// </summary>
		private int _LastFocusedRow = 0;
		/// <summary>
		/// Number of ticked rows, counted after the last committed checkbox change.
		/// </summary>
		private int _LapSelect = 0;
		/// <summary>
		/// True only while GV_CheckBoxValueChanging runs; LapListGV_CellValueChanged returns early
		/// for any change raised during that window.
		/// </summary>
		private bool _RunChangedFromInside = false;
		private IContainer components = null;

		
		public UC_Runs_Laps()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();			
		}

		public UC_Runs_Laps(PublisherSubscriber pubSub, IChildFormRequests parentinterface, ref DockPanel parentpanel, int initial_theme) : base(pubSub, parentinterface, ref parentpanel)
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
			_theme = initial_theme;
		}
		
		/// <summary>
		/// Assigning data rebuilds the grid. A null assignment returns before the grid or the focus
		/// state is touched.
		/// </summary>
		public override DataModel Data
		{
			get
			{
				return _data;
			}
			
			set
			{
				_data = value;
				_IsDataReady = false;
				if(_data == null)
				{
					return;
				}			

				RefreshGrid();			

				_IsDataReady = true;
				
				// Leaves no row current after a load, so nothing is published until the user picks
				// a row.
				LapListGV.FocusedRowHandle = -1;
				_LastFocusedRow = -1;
			}
		}
		
		private void RefreshGrid()
		{
			if(_data == null)
			{
				return;
			}
			
			// The data source must expose the columns SEL, COLOR, RUN, _S and _E, because the
			// steps below look each one up by name.
			if(_data.Get_Runs() != null)
			{
				//Set the Data source
				LapListGrid.BeginUpdate();
				LapListGrid.DataSource = _data.Get_Runs();
				LapListGrid.RefreshDataSource();
				LapListGV.OptionsView.ShowIndicator = false;
				LapListGV.OptionsView.BestFitMaxRowCount = 200;
				LapListGV.OptionsView.ShowGroupPanel = false;				
				LapListGV.OptionsMenu.EnableColumnMenu = false;
				LapListGV.OptionsCustomization.AllowFilter = false;
				LapListGV.OptionsCustomization.AllowSort = false;
				LapListGV.OptionsSelection.MultiSelect = false;
				LapListGV.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.RowSelect;
				
				LapListGV.Columns["SEL"].OptionsColumn.AllowEdit = true;
				LapListGV.Columns["COLOR"].OptionsColumn.AllowEdit = false;
				LapListGV.Columns["RUN"].OptionsColumn.AllowEdit = false;
				LapListGV.Columns["_S"].OptionsColumn.AllowEdit = false;
				LapListGV.Columns["_E"].OptionsColumn.AllowEdit = false;

				LapListGV.Columns["SEL"].VisibleIndex = 0;
				LapListGV.Columns["COLOR"].VisibleIndex = 1;
				LapListGV.Columns["RUN"].VisibleIndex = 2;
				LapListGV.Columns["_S"].VisibleIndex = 3;
				LapListGV.Columns["_E"].VisibleIndex = 4;
                
				LapListGV.Columns["RUN"].Visible = false;
                // Grouping by the hidden RUN column puts each run's rows under a header formatted
                // from the group value.
                LapListGV.Columns["RUN"].GroupIndex = 0;
                LapListGV.GroupFormat = "Run {1}";
				LapListGV.ExpandAllGroups();

				// The cast expects SEL to be a boolean column, so that its default editor is a
				// check edit.
				RepositoryItemCheckEdit checkbo = (DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit)LapListGV.Columns["SEL"].RealColumnEdit;
				// Removing the handlers before adding them keeps one subscription per handler on
				// repeated refreshes.
				checkbo.EditValueChanging -= new DevExpress.XtraEditors.Controls.ChangingEventHandler(GV_CheckBoxValueChanging);				
				checkbo.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(GV_CheckBoxValueChanging);							
				checkbo.EditValueChanged -= new EventHandler(GV_CheckBoxValueChanged);				
				checkbo.EditValueChanged += new EventHandler(GV_CheckBoxValueChanged);							
			   								

				// A colour editor replaces the default COLOR editor, so the cell draws a centred
				// swatch.
				RepositoryItemColorEdit cc = new RepositoryItemColorEdit();
				LapListGrid.RepositoryItems.Add(cc);
				LapListGV.Columns["COLOR"].ColumnEdit = cc;
                cc.ColorAlignment = DevExpress.Utils.HorzAlignment.Center;
                cc.CustomDisplayText -= new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(Cc_CustomDisplayText);
                cc.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(Cc_CustomDisplayText);
                LapListGrid.EndUpdate();

				LapListGV.BestFitColumns();
			}
		}

        /// <summary>
        /// Blanking the text leaves only the swatch in COLOR cells, without a colour name.
        /// </summary>
        private void Cc_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            e.DisplayText = "";
        }

        /// <summary>
        /// Runs before the new checkbox value is committed, so the SEL values counted here are the
        /// states before the click. With none ticked, a newly ticked row turns green. With one
        /// ticked, the new row takes the other colour: the first tick is green, so the second is
        /// red. With two ticked, unticking a row clears its colour, and ticking a third is
        /// cancelled. For example, with rows 0 and 3 ticked, a click on unticked row 5 is rejected.
        /// </summary>
        private void GV_CheckBoxValueChanging(object sender, System.EventArgs e)
		{
            _RunChangedFromInside = true;


            List<BaseRun> laplist = _data.Get_Runs();
            int selected_rows_num = 0;
            int last_row = -1;
            for(int k = 0; k < laplist.Count; k++)
            {
                if(laplist[k].SEL == true)
                {
                    last_row = k;
                    selected_rows_num++;
                }
            }

            // The focused row handle is used directly as an index into the run list.
            int tb = LapListGV.FocusedRowHandle;

            if(selected_rows_num == 0)//none previously selected
            {
                if(tb >= 0 && tb < laplist.Count)
                {	
                    if(!laplist[tb].SEL)//previous state off
                    {                        
                        laplist[tb].COLOR = Color.Green;
                    }
                    
                }
            }
            if(selected_rows_num == 1) //one lap is selected
            {
                if(tb >= 0 && tb < laplist.Count && !laplist[tb].SEL)//previous state off
                {	
                    if(last_row >= 0 && last_row < laplist.Count)
                    {
                        if(laplist[last_row].COLOR == Color.Red)
                        {
                            laplist[tb].COLOR = Color.Green;
                        }
                        else
                        {
                            laplist[tb].COLOR = Color.Red;
                        }
                    }
                    else
                    {
                        laplist[tb].COLOR = Color.Red;    
                    }
                }
            }

            if(selected_rows_num >= 2)//two laps are selected - cant select more
            {
                if(tb >= 0 && tb < laplist.Count && laplist[tb].SEL)//previous state on 
                {
                    laplist[tb].COLOR = Color.Transparent;
                }
                if(tb >= 0 && tb < laplist.Count && !laplist[tb].SEL)//previous state off 
                {
                    ((CancelEventArgs)e).Cancel = true;                    
                }
            }
            
            _RunChangedFromInside = false;
		}
        /// <summary>
        /// PostEditor writes the checkbox value to the data source at once, so CellValueChanged
        /// fires on the click rather than when focus leaves the cell.
        /// </summary>
        private void GV_CheckBoxValueChanged(object sender, EventArgs e)
        {
            LapListGV.PostEditor();
        }
		
		/// <summary>
		/// Publishes the sample range of one run. An index outside the list publishes nothing.
		/// </summary>
		private void NotifyLapChange(int lap_index)
		{
			List<BaseRun> arr = this.Data.Get_Runs();
			if(lap_index >= 0 && lap_index < arr.Count)
			{
				DataRangeChangedMessage dmsg = new DataRangeChangedMessage(arr[lap_index].Get_Start_Index(),arr[lap_index].Get_Finish_Index());
                
				PublisherSubscriber.Publish<DataRangeChangedMessage>(this, dmsg);
			}
		}

        

		/// <summary>
		/// Only stores the theme number.
		/// </summary>
		public override void Set_Theme(int theme) 
		{
            _theme = theme; 
            

        }

		/// <summary>
		/// Column widths are refitted whenever the grid is resized.
		/// </summary>
		private void LapListControl_Resize(object sender, System.EventArgs e)
		{
			LapListGV.BestFitColumns();
		}
		
		private void LapListGV_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
		{
			
		}

		/// <summary>
		/// Multi-select is off, so only the first selected handle matters. Negative handles, such
		/// as group headers, are ignored.
		/// </summary>
		private void LapListGV_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			var selectedRows = LapListGV.GetSelectedRows();			
			
			if (selectedRows != null) 
			{
				if (selectedRows.Length != 0 &&	selectedRows[0] >= 0) 
				{
					// Publishes only when the row differs from the last one. The Data setter
					// resets _LastFocusedRow with the focus, so the first focus after a load
					// always publishes.
					if (selectedRows[0] != _LastFocusedRow)
					{
						LapCurrentView dmsg = new Valralio.Data.Messages.LapCurrentView(selectedRows[0]);					                
						PublisherSubscriber.Publish<Valralio.Data.Messages.LapCurrentView>(this, dmsg);

                        // LapCurrentView is published before the range message for the same row.
                        NotifyLapChange(selectedRows[0]);
                    }
					_LastFocusedRow = selectedRows[0];
				}
			}
		}

		/// <summary>
		/// Publishes true when more than one row is ticked and false otherwise, so a single tick
		/// reports false. When no row remains ticked, every row's colour is reset to transparent.
		/// </summary>
		private void LapListGV_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			if(_RunChangedFromInside == true)
            {
                return;
            }
			List<BaseRun> laplist = _data.Get_Runs();

			int selected_rows_num = 0;
			int selected_row_id = -1;
			for(int k = 0; k < laplist.Count; k++)
			{
				if(laplist[k].SEL == true)
				{
					selected_rows_num++;
					if(selected_row_id == -1)
					{
						selected_row_id = k;
					}
				}
			}

			if(selected_rows_num > 1)
			{
				Valralio.Data.Messages.LapSelectionChangedMessage dmsg = new Valralio.Data.Messages.LapSelectionChangedMessage(true);                
				PublisherSubscriber.Publish<Valralio.Data.Messages.LapSelectionChangedMessage>(this, dmsg);
			}
			else
			{
				Valralio.Data.Messages.LapSelectionChangedMessage dmsg = new Valralio.Data.Messages.LapSelectionChangedMessage(false);                
				PublisherSubscriber.Publish<Valralio.Data.Messages.LapSelectionChangedMessage>(this, dmsg);
			}

			if(selected_rows_num == 0)
			{
				for(int k = 0; k < laplist.Count; k++)
				{
					laplist[k].COLOR = Color.Transparent;
				}
			}
            _LapSelect = selected_rows_num;
		}

		private void LapListGV_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
		}

        private void LapListGrid_Load(object sender, EventArgs e)
		{
			LapListGV.BestFitColumns();
		}

		/// <summary>
		/// Disposes the designer components before the base control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-generated setup that builds the grid and its view and wires their events. Load
		/// and Resize both refit the columns.
		/// </summary>
		private void InitializeComponent()
		{
			this.LapListGrid = new DevExpress.XtraGrid.GridControl();
			this.LapListGV = new DevExpress.XtraGrid.Views.Grid.GridView();
			((System.ComponentModel.ISupportInitialize)(this.LapListGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LapListGV)).BeginInit();
			this.SuspendLayout();
			// 
			// LapListGrid
			// 
			this.LapListGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.LapListGrid.Location = new System.Drawing.Point(0, 0);
			this.LapListGrid.MainView = this.LapListGV;
			this.LapListGrid.Name = "LapListGrid";
			this.LapListGrid.Size = new System.Drawing.Size(470, 323);
			this.LapListGrid.TabIndex = 2;
			this.LapListGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.LapListGV});
			this.LapListGrid.Load += new System.EventHandler(this.LapListGrid_Load);
			this.LapListGrid.Resize += new System.EventHandler(this.LapListControl_Resize);
			// 
			// LapListGV
			// 
			this.LapListGV.GridControl = this.LapListGrid;
			this.LapListGV.Name = "LapListGV";
			this.LapListGV.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.LapListGV_RowClick);
			this.LapListGV.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.LapListGV_FocusedRowChanged);
			this.LapListGV.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.LapListGV_CellValueChanged);
			this.LapListGV.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.LapListGV_CellValueChanging);
			// 
			// UC_Runs_Laps
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.LapListGrid);
			this.Margin = new System.Windows.Forms.Padding(3);
			this.Name = "UC_Runs_Laps";
			this.Size = new System.Drawing.Size(470, 323);
			((System.ComponentModel.ISupportInitialize)(this.LapListGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LapListGV)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
