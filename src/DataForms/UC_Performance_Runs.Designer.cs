using Valralio.Data;

namespace Valralio.DataForms
{
    partial class UC_Performance_Runs
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            this.DataGrid_Data = new DevExpress.XtraGrid.GridControl();
            this.View_Data = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.DataGrid_Data)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.View_Data)).BeginInit();
            this.SuspendLayout();
            // 
            // DataGrid_Data
            // 
            this.DataGrid_Data.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataGrid_Data.Location = new System.Drawing.Point(0, 0);
            this.DataGrid_Data.MainView = this.View_Data;
            this.DataGrid_Data.Name = "DataGrid_Data";
            this.DataGrid_Data.Size = new System.Drawing.Size(564, 331);
            this.DataGrid_Data.TabIndex = 2;
            this.DataGrid_Data.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.View_Data});
            // 
            // View_Data
            // 
            this.View_Data.GridControl = this.DataGrid_Data;
            this.View_Data.Name = "View_Data";
            // 
            // UC_Performance_Runs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.DataGrid_Data);
            this.Name = "UC_Performance_Runs";
            this.Size = new System.Drawing.Size(564, 331);
            ((System.ComponentModel.ISupportInitialize)(this.DataGrid_Data)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.View_Data)).EndInit();
            this.ResumeLayout(false);
      
        }

        #endregion
        
        #region "vars"

        DevExpress.XtraGrid.GridControl DataGrid_Data;
        DevExpress.XtraGrid.Views.Grid.GridView View_Data;

        

        #endregion
    }
}
