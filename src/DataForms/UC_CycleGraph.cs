/*
 * Shows four channels of per-cycle data from the shared data model as colored line series over a
 * degree axis, and redraws them when another control publishes a data cursor move.
 * Make_Graph_Object rebuilds the whole chart layout with one X axis, four Y axes and four empty
 * series. The constructor, the Data setter and Set_Theme all call it, so each of them clears any
 * curves already shown. OnCursorsMoved passes the cursor index to cycle_graph_gauge, which pulls
 * the four channel arrays for that index and loads them into the series.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Valralio.Shared.PublishSubscribe;
using Valralio.Data;
using Valralio.Data.Messages;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.Views.ViewXY;
using Arction.WinForms.Charting.SeriesXY;
using Arction.WinForms.Charting.Views;
using Arction.WinForms.Charting.Views.ViewPie;
using System.Drawing;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGauges.Win;
using DevExpress.XtraGauges.Win.Gauges;
using DevExpress.XtraGauges.Win.Gauges.Linear;
using DevExpress.XtraGauges.Core.Base;
using DevExpress.XtraGauges.Core.Model;
using DevExpress.Utils;
using Arction.WinForms.Charting.MouseEventsInternal;
using DevExpress.XtraGauges.Core.Drawing;
using Arction.WinForms.Charting.Views.View3D;
using Arction.WinForms.Charting.Series3D;
using Arction.WinForms.Charting.LookAndFeel;
using Arction.WinForms.Charting.ColorSchemes;
using Valralio.Functions;
using DevExpress.Utils.Menu;

namespace Valralio.DataForms
{
    #region cycle graph control

    public class UC_CycleGraph : UC_BaseData
    {
        /// <summary>
        /// Theme selector read only when the layout is rebuilt: 0 picks the dark chart theme and
        /// any other value the light one.
        /// </summary>
        int _theme = 0;
        /// <summary>
        /// Returned by Receive_Keystrokes; it starts false and nothing in this class assigns it.
        /// </summary>
        bool View_Cursors_On = false;
        /// <summary>
        /// Set true at the end of Make_Graph_Object; OnCursorsMoved drops messages while it is
        /// false, because the series it writes to by index would not exist yet.
        /// </summary>
        bool form_loaded = false;
        bool _update = false;
        private float PointSize = 2f;

        public override Valralio.Data.DataModel Data
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
                // Assigning a model only rebuilds the empty layout, which clears the previous
                // curves; nothing is plotted until the next cursor message arrives.
                Make_Graph_Object(0, 0);
            }
        }

        System.ComponentModel.IContainer components = null;

        public UC_CycleGraph(Valralio.Shared.PublishSubscribe.PublisherSubscriber pubSub,
                            IChildFormRequests parentinterface, ref DockPanel parentpanel, int initial_theme)
            : base(pubSub, parentinterface, ref parentpanel)
        {
            InitializeComponent();

            _theme = initial_theme;

            // The cycle that is drawn follows cursor moves published by other controls;
            // Unsubscribe_All removes this handler.
            this.Subscribe<DataCursorPositionChangedMessage>(OnCursorsMoved);

            Make_Graph_Object(0, 0);
        }

        /// <summary>
        /// Rebuilds the chart inside one BeginUpdate/EndUpdate pair, so the changes cost only one
        /// redraw. Series k (0 to 3) is created here, and cycle_graph_gauge later fills it by index
        /// with channel k, so the two methods must agree on the count of four.
        /// </summary>
        private void Make_Graph_Object(double emax, double kmax)
        {

            // Plotting to WinForms chart component.
            lightningChart.BeginUpdate();

            if (_theme == 0)
                lightningChart.ColorTheme = ColorTheme.Dark;
            else
                lightningChart.ColorTheme = ColorTheme.Light;

            // BASIC CHART LAYOUT OBJECTS: DEFINE LEFT, RIGHT AND BOTTOM AND TOP MARGINS
            ViewXY view = lightningChart.ViewXY;

            // Automatic margins and title placement are turned off so that the fixed padding below
            // sets the plot area: 50 px left, 5 px top, 0 right and 25 px bottom.
            view.AxisLayout.AutoAdjustMargins = false;
            view.AxisLayout.XAxisTitleAutoPlacement = false;
            view.AxisLayout.YAxisTitleAutoPlacement = false;

            // Define graph objects

            Padding customMarginWithoutTopTitle = new Padding(50, 5, 0, 25);

            view.Margins = customMarginWithoutTopTitle;

            // define X ANGLE axis 
            {
                lightningChart.ViewXY.XAxes.Clear();

                AxisX axisX = new AxisX();
                axisX.Units.MouseHighlight = MouseOverHighlight.None;
                axisX.ValueType = AxisValueType.Number;
                axisX.Units.Text = Constants.DEGREES_STRING;
                axisX.AutoFormatLabels = true;
                axisX.ScrollMode = XAxisScrollMode.None;
                axisX.Title.Visible = false;

                // Axes customizations
                axisX.LabelTicksGap = 0;
                axisX.LabelsPosition = Alignment.Top;
                Font font = new Font("Calibri", 8.0f, FontStyle.Regular);
                axisX.LabelsFont = font;
                axisX.Units.Visible = true;
                axisX.Units.VerticalAlign = XAxisTitleAlignmentVertical.Bottom;
                axisX.Units.DistanceToAxis = 5;  // distance in pixels
                lightningChart.ViewXY.XAxes.Add(axisX);

                // set the layout of the Y axes
                view.AxisLayout.YAxesLayout = YAxesLayout.Layered;
                view.AxisLayout.AxisGridStrips = XYAxisGridStrips.Both;

                // remove all axes
                view.YAxes.Clear();

                // remove all existing series
                view.PointLineSeries.Clear();

                // create Y axes

                for (int i = 0; i < 4; ++i)
                {
                    AxisY axisY = new AxisY(view);
                    Color color;
                    if (lightningChart.ColorTheme == ColorTheme.Dark)
                    {
                        // The modulo keeps the palette index in range if the palette has fewer
                        // than four entries; with three colors, for example, series 3 would reuse
                        // color 0.
                        color = DefaultColors.SeriesForBlackBackground[i % DefaultColors.SeriesForBlackBackground.Length];
                        axisY.MajorDivTickStyle.Color = Color.White;
                        axisY.MinorDivTickStyle.Color = Color.Gray;
                    }
                    else
                    {
                        color = DefaultColors.Series[i % DefaultColors.SeriesForBlackBackground.Length];
                        axisY.MajorDivTickStyle.Color = Color.Black;
                        axisY.MinorDivTickStyle.Color = Color.DarkGray;
                    }

                    axisY.Title.Visible = false;
                    axisY.Title.Text = i.ToString();
                    axisY.AxisColor = color;
                    axisY.Title.Color = color;
                    axisY.AutoDivSeparationPercent = 10;
                    axisY.ZoomingEnabled = true;
                    axisY.PanningEnabled = true;
                    axisY.LabelsFont = font;
                    axisY.LabelTicksGap = 0;
                    axisY.Units.Visible = true;
                    axisY.Units.HorizontalAlign = YAxisTitleAlignmentHorizontal.Left;
                    axisY.Units.DistanceToAxis = 8;
                    axisY.Units.Color = color;
                    axisY.SegmentIndex = i;
                    axisY.AllowAutoYFit = true;

                    // add the Y axis into ViewXY
                    view.YAxes.Add(axisY);

                    // The series created next is bound to YAxes[0] rather than to this axis, so
                    // all four channels plot against the first axis and its 0..200 range, while
                    // this axis only carries color and tick styling.
                    axisY.LabelsColor = color;

                    // create a line series with X&Y axes
                    PointLineSeries series = new PointLineSeries(view, axisX, lightningChart.ViewXY.YAxes[0]);
                    series.LineStyle.Color = color;
                    series.LineStyle.Width = 1.5f;
                    series.MouseInteraction = false;
                    series.PointStyle.Shape = Shape.Rectangle;
                    series.PointStyle.Height = series.PointStyle.Width = PointSize;
                    series.PointStyle.BorderColor = Color.White;
                    series.PointStyle.BorderWidth = 0.0f;
                    series.PointStyle.GradientFill = GradientFillPoint.None;
                    series.PointStyle.Color1 = series.LineStyle.Color;
                    series.PointStyle.Color2 = series.LineStyle.Color;
                    series.PointStyle.Color3 = series.LineStyle.Color;

                    // add the series into ViewXY
                    view.PointLineSeries.Add(series);
                }

                // hide the axis except the first one
                for (int i = 1; i < lightningChart.ViewXY.YAxes.Count; ++i)
                {
                    lightningChart.ViewXY.YAxes[i].Visible = false;
                }

                view.LegendBoxes[0].Visible = false;

                view.LineSeriesCursors.Clear();

                // Starting ranges are -180..180 degrees across and 0..200 up; X scrolling is off,
                // but each Y axis keeps zoom and pan enabled so the user can rescale.
                lightningChart.ViewXY.XAxes[0].SetRange(-180, 180);
                lightningChart.ViewXY.YAxes[0].SetRange(0, 200);


                lightningChart.Title.Visible = false;

                lightningChart.Title.Align = ChartTitleAlignment.Top;
                lightningChart.Title.Offset.Y = 15;

                lightningChart.Title.Color = Color.Yellow;
                Font font2 = new Font("Calibri", 10.0f, FontStyle.Regular);
                lightningChart.Title.Font = font2;
                lightningChart.Title.Visible = false;
            }

            form_loaded = true;

            // End update to batch multiple changes into one redraw.
            lightningChart.EndUpdate();

        }

        /// <summary>
        /// Reads channels 0 to 3 of Get_Cycle_Data for event_index into series 0 to 3. Each element
        /// must be a boxed double or the unboxing cast throws. The loop runs over the first
        /// channel's length, so the other three channels must be at least that long, and no channel
        /// may be longer than 720.
        /// </summary>
        private void cycle_graph_gauge(int fileid, int event_index)
        {
            if (_data == null) return;

            // Plotting to WinForms chart component.
            lightningChart.BeginUpdate();

            object[] cycle_PWR = _data.Get_Cycle_Data(event_index, 0);
            object[] cycle_RF = _data.Get_Cycle_Data(event_index, 1);
            object[] cycle_REFL = _data.Get_Cycle_Data(event_index, 2);
            object[] cycle_MATCH = _data.Get_Cycle_Data(event_index, 3);


            // The 720 slots cover angles -360 through 359 in one-degree steps; SetValues gets all
            // 720 entries, so slots past the channel length stay at 0.
            double[] cycle_ang = new double[720];
            double[] point_PWR = new double[720];
            double[] point_RF = new double[720];
            double[] point_REFL = new double[720];
            double[] point_MATCH = new double[720];

            for (int i = 0; i < cycle_PWR.Length; ++i)
            {
                // The angle is the index minus 360: i = 0 gives -360, i = 360 gives 0 and i = 719
                // gives 359, so only i = 180..540 falls inside the starting -180..180 X range.
                cycle_ang[i] = (i - 360.0);
                point_PWR[i] = (double)cycle_PWR[i];
                point_RF[i] = (double)cycle_RF[i];
                point_REFL[i] = (double)cycle_REFL[i];
                point_MATCH[i] = (double)cycle_MATCH[i];
            }

            // Plotting to WinForms chart component.
            lightningChart.ViewXY.PointLineSeries[0].SetValues(cycle_ang, point_PWR);
            lightningChart.ViewXY.PointLineSeries[1].SetValues(cycle_ang, point_RF);
            lightningChart.ViewXY.PointLineSeries[2].SetValues(cycle_ang, point_REFL);
            lightningChart.ViewXY.PointLineSeries[3].SetValues(cycle_ang, point_MATCH);


            // End update to batch multiple changes into one redraw.
            lightningChart.EndUpdate();

        }

        /// <summary>
        /// Rebuilding the layout to apply new colors throws away the plotted values, so the curves
        /// return only with the next cursor message from another control.
        /// </summary>
        public override void Set_Theme(int theme)
        {
            form_loaded = false;
            _theme = theme;
            Make_Graph_Object(0, 0);
            if (_data != null)
            {
                form_loaded = true;
            }
        }

        public override bool Receive_Keystrokes()
        {
            return View_Cursors_On;
        }

        #region cursor / subscriptions

        private void OnCursorsMoved(DataCursorPositionChangedMessage message)
        {
            // Ignoring its own messages stops a publish from this control from looping back, and
            // messages that arrive before the layout exists are dropped.
            if (message.Publisher == this || form_loaded == false) return;

            _update = true;

            if (form_loaded == true)
            {
                cycle_graph_gauge(0, message.cursor_idx);
            }

            _update = false;
        }

        #endregion

        #region unsubscriptions

        public override void Unsubscribe_All()
        {
            UnSubscribe<DataCursorPositionChangedMessage>(OnCursorsMoved);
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_CycleGraph));
            Arction.WinForms.Charting.ChartOptions chartOptions1 = new Arction.WinForms.Charting.ChartOptions();
            this.lightningChart = new Arction.WinForms.Charting.LightningChartUltimate();
            this.SuspendLayout();
            // 
            // lightningChart
            // 
            this.lightningChart.BackColor = System.Drawing.Color.Gray;
            this.lightningChart.Background = ((Arction.WinForms.Charting.Fill)(resources.GetObject("lightningChart.Background")));

            this.lightningChart.ChartManager = null;
            this.lightningChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lightningChart.HorizontalScrollBars = ((System.Collections.Generic.List<Arction.WinForms.Charting.HorizontalScrollBar>)(resources.GetObject("lightningChart.HorizontalScrollBars")));
            this.lightningChart.Location = new System.Drawing.Point(0, 0);
            this.lightningChart.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.lightningChart.MinimumSize = new System.Drawing.Size(110, 90);
            this.lightningChart.Name = "lightningChart";
            chartOptions1.FallbackWpfImagePresentation = false;
            this.lightningChart.Options = chartOptions1;
            this.lightningChart.RenderOptions = ((Arction.WinForms.Charting.Views.RenderOptionsCommon)(resources.GetObject("lightningChart.RenderOptions")));
            this.lightningChart.Size = new System.Drawing.Size(496, 275);
            this.lightningChart.TabIndex = 1;
            this.lightningChart.Title = ((Arction.WinForms.Charting.Titles.ChartTitle)(resources.GetObject("lightningChart.Title")));
            this.lightningChart.VerticalScrollBars = ((System.Collections.Generic.List<Arction.WinForms.Charting.VerticalScrollBar>)(resources.GetObject("lightningChart.VerticalScrollBars")));
            this.lightningChart.View3D = ((Arction.WinForms.Charting.Views.View3D.View3D)(resources.GetObject("lightningChart.View3D")));
            this.lightningChart.ViewPie3D = ((Arction.WinForms.Charting.Views.ViewPie3D.ViewPie3D)(resources.GetObject("lightningChart.ViewPie3D")));
            this.lightningChart.ViewPolar = ((Arction.WinForms.Charting.Views.ViewPolar.ViewPolar)(resources.GetObject("lightningChart.ViewPolar")));
            this.lightningChart.ViewSmith = ((Arction.WinForms.Charting.Views.ViewSmith.ViewSmith)(resources.GetObject("lightningChart.ViewSmith")));
            this.lightningChart.ViewXY = ((Arction.WinForms.Charting.Views.ViewXY.ViewXY)(resources.GetObject("lightningChart.ViewXY")));
            // 
            // UC_AntennaLEDGauges
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lightningChart);
            this.Name = "UC_AntennaLEDGauges";
            this.Size = new System.Drawing.Size(496, 275);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Created in InitializeComponent, so it exists before the constructor's first call to
        /// Make_Graph_Object; every layout and plotting method writes to it.
        /// </summary>
        private LightningChartUltimate lightningChart;

        #endregion
    }

    #endregion
}
