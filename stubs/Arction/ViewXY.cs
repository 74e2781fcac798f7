// Stand-in for the Arction LightningChart XY view: the lists of axes, series, bands, markers and
// legend boxes the views fill, the layout and zoom options they set, and ZoomToFit.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.EventMarkers;
using Arction.WinForms.Charting.SeriesXY;

namespace Arction.WinForms.Charting.Views.ViewXY
{
    /// <summary>How the axes are laid out.</summary>
    public class AxisLayoutOptions
    {
        public bool AutoAdjustMargins { get; set; } = true;
        public bool XAxisTitleAutoPlacement { get; set; } = true;
        public bool YAxisTitleAutoPlacement { get; set; } = true;
        public YAxesLayout YAxesLayout { get; set; }
        public XAxisAutoPlacement XAxisAutoPlacement { get; set; }
        public YAxisAutoPlacement YAxisAutoPlacement { get; set; }
        public XYAxisGridStrips AxisGridStrips { get; set; }
        public bool AutoShrinkSegmentsGap { get; set; }
        public int SegmentsGap { get; set; }
        public List<YAxisSegment> Segments { get; } = new List<YAxisSegment>();
    }

    public class AspectRatioOptions
    {
        public ViewAspectRatio AspectRatio { get; set; }
    }

    /// <summary>What the mouse buttons and wheel do to the view.</summary>
    public class ZoomPanOptions
    {
        public MouseButtonAction LeftMouseButtonAction { get; set; }
        public MouseButtonAction RightMouseButtonAction { get; set; }
        public MouseWheelZooming MouseWheelZooming { get; set; }
        public AxisMouseWheelAction AxisMouseWheelAction { get; set; }
        public AspectRatioOptions AspectRatioOptions { get; } = new AspectRatioOptions();
    }

    /// <summary>Size of the colour scales shown in a legend box.</summary>
    public class IntensityScales
    {
        public int ScaleSizeDim1 { get; set; }
        public int ScaleSizeDim2 { get; set; }
    }

    /// <summary>A legend box listing the series that show in it.</summary>
    public class LegendBoxXY
    {
        public bool Visible { get; set; } = true;
        public bool ShowCheckboxes { get; set; } = true;
        public LegendBoxLayout Layout { get; set; }
        public bool AutoSize { get; set; } = true;
        public LegendBoxPositionXY Position { get; set; }
        public IntensityScales IntensityScales { get; } = new IntensityScales();
    }

    /// <summary>How bar series are placed.</summary>
    public class BarViewOptions
    {
        public BarsGrouping Grouping { get; set; }
        public BarsOrientation Orientation { get; set; }
        public BarsStacking Stacking { get; set; }
        public bool KeepBaseLevelAtAxisMinimum { get; set; } = true;
        public double IndexGroupingFitSideMargins { get; set; }
        public double IndexGroupingFitGroupDistance { get; set; }
    }

    /// <summary>A cursor line across line series.</summary>
    public class LineSeriesCursor
    {
    }

    /// <summary>
    /// The XY view. It starts with one X axis, one Y axis and one legend box, as the views expect.
    /// </summary>
    public class ViewXY
    {
        public LightningChartUltimate Chart { get; internal set; }

        internal ViewXY(LightningChartUltimate chart)
        {
            Chart = chart;
            XAxes.Add(new AxisX(this));
            YAxes.Add(new AxisY(this));
            LegendBoxes.Add(new LegendBoxXY());
        }

        public List<AxisX> XAxes { get; } = new List<AxisX>();
        public List<AxisY> YAxes { get; } = new List<AxisY>();
        public List<PointLineSeries> PointLineSeries { get; } = new List<PointLineSeries>();
        public List<FreeformPointLineSeries> FreeformPointLineSeries { get; } = new List<FreeformPointLineSeries>();
        public List<BarSeries> BarSeries { get; } = new List<BarSeries>();
        public List<IntensityGridSeries> IntensityGridSeries { get; } = new List<IntensityGridSeries>();
        public List<LineCollection> LineCollections { get; } = new List<LineCollection>();
        public List<PolygonSeries> PolygonSeries { get; } = new List<PolygonSeries>();
        public List<Band> Bands { get; } = new List<Band>();
        public List<ChartEventMarker> ChartEventMarkers { get; } = new List<ChartEventMarker>();
        public List<LegendBoxXY> LegendBoxes { get; } = new List<LegendBoxXY>();
        public List<LineSeriesCursor> LineSeriesCursors { get; } = new List<LineSeriesCursor>();
        public AxisLayoutOptions AxisLayout { get; } = new AxisLayoutOptions();
        public ZoomPanOptions ZoomPanOptions { get; } = new ZoomPanOptions();
        public BarViewOptions BarViewOptions { get; } = new BarViewOptions();
        public Padding Margins { get; set; } = new Padding(50, 20, 50, 30);

        /// <summary>Every series of the view that has data points.</summary>
        internal IEnumerable<SeriesBaseXY> All_Series()
        {
            foreach (SeriesBaseXY s in PointLineSeries) yield return s;
            foreach (SeriesBaseXY s in FreeformPointLineSeries) yield return s;
            foreach (SeriesBaseXY s in BarSeries) yield return s;
            foreach (SeriesBaseXY s in LineCollections) yield return s;
            foreach (SeriesBaseXY s in PolygonSeries) yield return s;
        }

        /// <summary>
        /// Sets each axis's range to span the data of the series drawn on it; an axis without
        /// data keeps its range.
        /// </summary>
        public void ZoomToFit()
        {
            for (int ix = 0; ix < XAxes.Count; ix++)
            {
                Fit(XAxes[ix], s => s.AssignXAxisIndex == ix, true);
            }
            for (int iy = 0; iy < YAxes.Count; iy++)
            {
                Fit(YAxes[iy], s => s.AssignYAxisIndex == iy, false);
            }
        }

        void Fit(AxisBase axis, Func<SeriesBaseXY, bool> onAxis, bool x)
        {
            double min = double.MaxValue, max = double.MinValue;
            foreach (SeriesBaseXY s in All_Series())
            {
                if (!onAxis(s) || !s.IncludeInAutoFit)
                {
                    continue;
                }
                double smin, smax;
                if (s.Get_Range(x, out smin, out smax))
                {
                    min = Math.Min(min, smin);
                    max = Math.Max(max, smax);
                }
            }
            if (min <= max)
            {
                if (min == max)
                {
                    min -= 1;
                    max += 1;
                }
                axis.SetRange(min, max);
            }
        }
    }
}
