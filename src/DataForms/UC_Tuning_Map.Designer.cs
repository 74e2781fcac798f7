namespace Valralio.DataForms
{
    partial class UC_Tuning_Map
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_Tuning_Map));
            Arction.WinForms.Charting.ChartOptions chartOptions1 = new Arction.WinForms.Charting.ChartOptions();
            this.lc = new Arction.WinForms.Charting.LightningChartUltimate();
            this.SuspendLayout();
            // 
            // lc
            // 
            this.lc.BackColor = System.Drawing.Color.Gray;
            this.lc.Background = ((Arction.WinForms.Charting.Fill)(resources.GetObject(Valralio.Objects.ExtensionMethods.eia(12969))));
            this.lc.ChartManager = null;
            this.lc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lc.HorizontalScrollBars = ((System.Collections.Generic.List<Arction.WinForms.Charting.HorizontalScrollBar>)(resources.GetObject(Valralio.Objects.ExtensionMethods.eia(12955))));
            this.lc.Location = new System.Drawing.Point(0, 0);
            this.lc.Margin = new System.Windows.Forms.Padding(5);
            this.lc.MinimumSize = new System.Drawing.Size(147, 111);
            this.lc.Name = Valralio.Objects.ExtensionMethods.eia(12935);
            chartOptions1.FallbackWpfImagePresentation = false;
            this.lc.Options = chartOptions1;
            this.lc.RenderOptions = ((Arction.WinForms.Charting.Views.RenderOptionsCommon)(resources.GetObject(Valralio.Objects.ExtensionMethods.eia(12924))));
            this.lc.Size = new System.Drawing.Size(150, 150);
            this.lc.TabIndex = 1;
            this.lc.Title = ((Arction.WinForms.Charting.Titles.ChartTitle)(resources.GetObject(Valralio.Objects.ExtensionMethods.eia(12899))));
            this.lc.VerticalScrollBars = ((System.Collections.Generic.List<Arction.WinForms.Charting.VerticalScrollBar>)(resources.GetObject(Valralio.Objects.ExtensionMethods.eia(12894))));
            this.lc.View3D = ((Arction.WinForms.Charting.Views.View3D.View3D)(resources.GetObject(Valralio.Objects.ExtensionMethods.eia(12856))));
            this.lc.ViewPie3D = ((Arction.WinForms.Charting.Views.ViewPie3D.ViewPie3D)(resources.GetObject(Valralio.Objects.ExtensionMethods.eia(12854))));
            this.lc.ViewPolar = ((Arction.WinForms.Charting.Views.ViewPolar.ViewPolar)(resources.GetObject(Valralio.Objects.ExtensionMethods.eia(12825))));
            this.lc.ViewSmith = ((Arction.WinForms.Charting.Views.ViewSmith.ViewSmith)(resources.GetObject(Valralio.Objects.ExtensionMethods.eia(12808))));
            this.lc.ViewXY = ((Arction.WinForms.Charting.Views.ViewXY.ViewXY)(resources.GetObject(Valralio.Objects.ExtensionMethods.eia(13307))));
            this.lc.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UC_Tuning_Map_KeyDown);
            // 
            // UC_Tuning_Map
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lc);
            this.Name = Valralio.Objects.ExtensionMethods.eia(13289);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
