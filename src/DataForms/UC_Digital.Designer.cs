namespace Valralio.DataForms
{
    partial class UC_Digital
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gaugeControl1 = new DevExpress.XtraGauges.Win.GaugeControl();
            this.gaugeControl2 = new DevExpress.XtraGauges.Win.GaugeControl();
            this.circularGauge1 = new DevExpress.XtraGauges.Win.Gauges.Circular.CircularGauge();
            this.arcScaleTachometer = new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleComponent();
            this.arcScaleInner = new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleComponent();
            this.arcScaleBackgroundLayerComponent1 = new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleBackgroundLayerComponent();
            this.arcScaleNeedleTach = new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleNeedleComponent();
            this.gaugeControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.circularGauge1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleTachometer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleInner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleBackgroundLayerComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleNeedleTach)).BeginInit();
            this.SuspendLayout();
            // 
            // gaugeControl1
            // 
            this.gaugeControl1.Controls.Add(this.gaugeControl2);
            this.gaugeControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gaugeControl1.Location = new System.Drawing.Point(0, 0);
            this.gaugeControl1.Name = "gaugeControl1";
            this.gaugeControl1.Size = new System.Drawing.Size(476, 437);
            this.gaugeControl1.TabIndex = 0;
            // 
            // gaugeControl2
            // 
            this.gaugeControl2.Gauges.AddRange(new DevExpress.XtraGauges.Base.IGauge[] {
            this.circularGauge1});
            this.gaugeControl2.Location = new System.Drawing.Point(122, 69);
            this.gaugeControl2.Name = "gaugeControl2";
            this.gaugeControl2.Size = new System.Drawing.Size(260, 260);
            this.gaugeControl2.TabIndex = 0;
            // 
            // circularGauge1
            // 
            this.circularGauge1.BackgroundLayers.AddRange(new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleBackgroundLayerComponent[] {
            this.arcScaleBackgroundLayerComponent1});
            this.circularGauge1.Bounds = new System.Drawing.Rectangle(6, 6, 248, 248);
            this.circularGauge1.Name = "circularGauge1";
            this.circularGauge1.Needles.AddRange(new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleNeedleComponent[] {
            this.arcScaleNeedleTach,
            new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleNeedleComponent { ArcScale = this.arcScaleTachometer }});
            this.circularGauge1.Labels.AddRange(new DevExpress.XtraGauges.Win.Base.LabelComponent[] {
            new DevExpress.XtraGauges.Win.Base.LabelComponent(), new DevExpress.XtraGauges.Win.Base.LabelComponent(), new DevExpress.XtraGauges.Win.Base.LabelComponent()});
            this.circularGauge1.Scales.AddRange(new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleComponent[] {
            this.arcScaleTachometer,
            this.arcScaleInner});
            // 
            // arcScaleTachometer
            // 
            this.arcScaleTachometer.AppearanceTickmarkText.Font = new System.Drawing.Font("Tahoma", 12F);
            this.arcScaleTachometer.AppearanceTickmarkText.TextBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:White");
            this.arcScaleTachometer.Center = new DevExpress.XtraGauges.Core.Base.PointF2D(125F, 125F);
            this.arcScaleTachometer.EndAngle = 60F;
            this.arcScaleTachometer.MajorTickmark.FormatString = "{0}";
            this.arcScaleTachometer.MajorTickmark.ShapeOffset = -5F;
            this.arcScaleTachometer.MajorTickmark.ShapeScale = new DevExpress.XtraGauges.Core.Base.FactorF2D(0.6F, 0.8F);
            this.arcScaleTachometer.MajorTickmark.ShapeType = DevExpress.XtraGauges.Core.Model.TickmarkShapeType.Circular_Style11_4;
            this.arcScaleTachometer.MajorTickmark.TextOffset = -17F;
            this.arcScaleTachometer.MajorTickmark.TextOrientation = DevExpress.XtraGauges.Core.Model.LabelOrientation.LeftToRight;
            this.arcScaleTachometer.MaxValue = 100F;
            this.arcScaleTachometer.MinorTickCount = 4;
            this.arcScaleTachometer.MinorTickmark.ShapeOffset = -2.5F;
            this.arcScaleTachometer.MinorTickmark.ShapeScale = new DevExpress.XtraGauges.Core.Base.FactorF2D(0.6F, 1F);
            this.arcScaleTachometer.MinorTickmark.ShapeType = DevExpress.XtraGauges.Core.Model.TickmarkShapeType.Circular_Style11_3;
            this.arcScaleTachometer.Name = "arcScaleTachometer";
            this.arcScaleTachometer.RadiusX = 107F;
            this.arcScaleTachometer.RadiusY = 107F;
            this.arcScaleTachometer.StartAngle = -240F;
            // 
            // arcScaleInner
            // 
            this.arcScaleInner.AppearanceTickmarkText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold);
            this.arcScaleInner.AppearanceTickmarkText.TextBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:White");
            this.arcScaleInner.Center = new DevExpress.XtraGauges.Core.Base.PointF2D(125F, 125F);
            this.arcScaleInner.EndAngle = -30F;
            this.arcScaleInner.MajorTickCount = 8;
            this.arcScaleInner.MajorTickmark.FormatString = "{0}";
            this.arcScaleInner.MajorTickmark.ShapeType = DevExpress.XtraGauges.Core.Model.TickmarkShapeType.Circular_Style11_2;
            this.arcScaleInner.MajorTickmark.TextOffset = -15F;
            this.arcScaleInner.MajorTickmark.TextOrientation = DevExpress.XtraGauges.Core.Model.LabelOrientation.LeftToRight;
            this.arcScaleInner.MaxValue = 700F;
            this.arcScaleInner.MinorTickCount = 4;
            this.arcScaleInner.MinorTickmark.ShapeType = DevExpress.XtraGauges.Core.Model.TickmarkShapeType.Circular_Style11_1;
            this.arcScaleInner.Name = "arcScaleInner";
            this.arcScaleInner.RadiusX = 70F;
            this.arcScaleInner.RadiusY = 70F;
            this.arcScaleInner.StartAngle = -240F;
            this.arcScaleInner.ZOrder = -1;
            // 
            // arcScaleBackgroundLayerComponent1
            // 
            this.arcScaleBackgroundLayerComponent1.ArcScale = this.arcScaleTachometer;
            this.arcScaleBackgroundLayerComponent1.Name = "arcScaleBackgroundLayerComponent1";
            this.arcScaleBackgroundLayerComponent1.ShapeType = DevExpress.XtraGauges.Core.Model.BackgroundLayerShapeType.CircularFull_Style11;
            this.arcScaleBackgroundLayerComponent1.ZOrder = 1000;
            // 
            // arcScaleNeedleTach
            // 
            this.arcScaleNeedleTach.ArcScale = this.arcScaleTachometer;
            this.arcScaleNeedleTach.EndOffset = 5F;
            this.arcScaleNeedleTach.Name = "arcScaleNeedleTach";
            this.arcScaleNeedleTach.ShapeType = DevExpress.XtraGauges.Core.Model.NeedleShapeType.CircularFull_Style11;
            this.arcScaleNeedleTach.StartOffset = -9.5F;
            this.arcScaleNeedleTach.ZOrder = -50;
            // 
            // UC_Digital
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gaugeControl1);
            this.Margin = new System.Windows.Forms.Padding(3);
            this.Name = "UC_Digital";
            this.Size = new System.Drawing.Size(476, 437);
            this.gaugeControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.circularGauge1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleTachometer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleInner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleBackgroundLayerComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleNeedleTach)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraGauges.Win.GaugeControl gaugeControl1;
        private DevExpress.XtraGauges.Win.GaugeControl gaugeControl2;
        private DevExpress.XtraGauges.Win.Gauges.Circular.CircularGauge circularGauge1;
        private DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleBackgroundLayerComponent arcScaleBackgroundLayerComponent1;
        private DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleComponent arcScaleTachometer;
        private DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleNeedleComponent arcScaleNeedleTach;
        private DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleComponent arcScaleInner;
    }
}
