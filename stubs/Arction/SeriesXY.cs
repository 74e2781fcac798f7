// Stand-in for the Arction LightningChart XY series: point-line, freeform, bar, intensity grid,
// polygon and line-collection series keeping their points and styles, and bands raising
// ValuesChanged when their range moves.
using System;
using System.Collections.Generic;
using System.Drawing;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.EventMarkers;
using Arction.WinForms.Charting.Views.ViewXY;

namespace Arction.WinForms.Charting.SeriesXY
{
    /// <summary>A series' title.</summary>
    public class SeriesTitle : ChartText
    {
    }

    /// <summary>What every XY series shares: its axes, title, style and visibility.</summary>
    public abstract class SeriesBaseXY
    {
        public int AssignXAxisIndex { get; set; }
        public int AssignYAxisIndex { get; set; }
        public SeriesTitle Title { get; } = new SeriesTitle();
        public LineStyle LineStyle { get; } = new LineStyle();
        public bool Visible { get; set; } = true;
        public bool MouseInteraction { get; set; } = true;
        public bool ShowInLegendBox { get; set; } = true;
        public bool IncludeInAutoFit { get; set; } = true;

        protected SeriesBaseXY()
        {
        }

        protected SeriesBaseXY(ViewXY owner, AxisX axisX, AxisY axisY)
        {
            AssignXAxisIndex = Math.Max(0, owner.XAxes.IndexOf(axisX));
            AssignYAxisIndex = Math.Max(0, owner.YAxes.IndexOf(axisY));
        }

        /// <summary>The X (or Y) values of the series' data, for fitting and drawing.</summary>
        internal abstract IEnumerable<PointDouble2D> Data_Points();

        internal bool Get_Range(bool x, out double min, out double max)
        {
            min = double.MaxValue;
            max = double.MinValue;
            foreach (PointDouble2D p in Data_Points())
            {
                double v = x ? p.X : p.Y;
                if (!double.IsNaN(v) && !double.IsInfinity(v))
                {
                    min = Math.Min(min, v);
                    max = Math.Max(max, v);
                }
            }
            return min <= max;
        }
    }

    /// <summary>Result of solving a line series at an X value.</summary>
    public class LineSeriesValueSolveResult
    {
        public int NearestDataPointIndex;
    }

    /// <summary>Shared by the point-line series: the point style and the event markers.</summary>
    public abstract class PointLineSeriesBase : SeriesBaseXY
    {
        public PointShapeStyle PointStyle { get; } = new PointShapeStyle();
        public bool PointsVisible { get; set; }
        public bool LineVisible { get; set; } = true;
        public List<SeriesEventMarker> SeriesEventMarkers { get; } = new List<SeriesEventMarker>();

        protected PointLineSeriesBase(ViewXY owner, AxisX axisX, AxisY axisY) : base(owner, axisX, axisY)
        {
        }
    }

    /// <summary>A line series whose X values rise; it keeps its points in order.</summary>
    public class PointLineSeries : PointLineSeriesBase
    {
        readonly List<SeriesPoint> _points = new List<SeriesPoint>();

        public PointLineSeries(ViewXY owner, AxisX axisX, AxisY axisY) : base(owner, axisX, axisY)
        {
        }

        public int PointCount
        {
            get { return _points.Count; }
        }

        /// <summary>Appends the pairs (x[i], y[i]) for i below the shorter length.</summary>
        public void AddPoints(double[] x, double[] y, bool invalidate)
        {
            int n = Math.Min(x.Length, y.Length);
            for (int i = 0; i < n; i++)
            {
                _points.Add(new SeriesPoint { X = x[i], Y = y[i] });
            }
        }

        /// <summary>Replaces the points.</summary>
        public void SetValues(double[] x, double[] y)
        {
            _points.Clear();
            AddPoints(x, y, false);
        }

        public double[] GetXValues()
        {
            double[] ret = new double[_points.Count];
            for (int i = 0; i < ret.Length; i++)
            {
                ret[i] = _points[i].X;
            }
            return ret;
        }

        /// <summary>Finds the point nearest to x (index 0 for an empty series).</summary>
        public LineSeriesValueSolveResult SolveYValueAtXValue(double x)
        {
            LineSeriesValueSolveResult r = new LineSeriesValueSolveResult();
            if (_points.Count == 0)
            {
                return r;
            }
            int nearest = 0;
            for (int i = 1; i < _points.Count; i++)
            {
                if (Math.Abs(_points[i].X - x) < Math.Abs(_points[nearest].X - x))
                {
                    nearest = i;
                }
            }
            r.NearestDataPointIndex = nearest;
            return r;
        }

        internal override IEnumerable<PointDouble2D> Data_Points()
        {
            foreach (SeriesPoint p in _points)
            {
                yield return new PointDouble2D(p.X, p.Y);
            }
        }
    }

    /// <summary>The arguments of CustomLinePointColoringAndShaping: screen points and colours.</summary>
    public class CustomLinePointColoringAndShapingEventArgs : EventArgs
    {
        public PointF[] Coords { get; set; }
        /// <summary>ARGB colour of each point; the handler may change them.</summary>
        public int[] Colors { get; set; }
    }

    /// <summary>A line series through points in any order, such as a GPS track.</summary>
    public class FreeformPointLineSeries : PointLineSeriesBase
    {
        public FreeformPointLineSeries(ViewXY owner, AxisX axisX, AxisY axisY) : base(owner, axisX, axisY)
        {
        }

        public SeriesPoint[] Points { get; set; }

        /// <summary>Raised while the line is drawn, to colour its points.</summary>
        public event EventHandler<CustomLinePointColoringAndShapingEventArgs> CustomLinePointColoringAndShaping;

        internal void On_Coloring(CustomLinePointColoringAndShapingEventArgs e)
        {
            CustomLinePointColoringAndShaping?.Invoke(this, e);
        }

        internal bool Has_Coloring
        {
            get { return CustomLinePointColoringAndShaping != null; }
        }

        /// <summary>
        /// Finds the point drawn nearest to the screen position (x, y); false when the series is
        /// empty or not shown in a chart.
        /// </summary>
        public bool SolveNearestDataPointByCoord(int x, int y, out double nearestX, out double nearestY, out int nearestIndex)
        {
            nearestX = 0;
            nearestY = 0;
            nearestIndex = -1;
            if (Points == null || Points.Length == 0 || Coord_Of == null)
            {
                return false;
            }
            double best = double.MaxValue;
            for (int i = 0; i < Points.Length; i++)
            {
                PointF c = Coord_Of(Points[i]);
                double d = (c.X - x) * (c.X - x) + (c.Y - y) * (c.Y - y);
                if (d < best)
                {
                    best = d;
                    nearestIndex = i;
                }
            }
            nearestX = Points[nearestIndex].X;
            nearestY = Points[nearestIndex].Y;
            return true;
        }

        /// <summary>Maps a point to the screen; set by the chart as it lays the series out.</summary>
        internal Func<SeriesPoint, PointF> Coord_Of;

        internal override IEnumerable<PointDouble2D> Data_Points()
        {
            if (Points == null)
            {
                yield break;
            }
            foreach (SeriesPoint p in Points)
            {
                yield return new PointDouble2D(p.X, p.Y);
            }
        }
    }

    /// <summary>A bar's label style.</summary>
    public class BarLabelStyle
    {
        public BarsTitleHorizontalAlign HorizAlign { get; set; }
        public double Angle { get; set; }
        public bool Outside { get; set; }
        public Color Color { get; set; } = Color.White;
        public TextShadow Shadow { get; } = new TextShadow();
    }

    /// <summary>One bar: its place on the X axis, its value and its label.</summary>
    public struct BarSeriesValue
    {
        public double Location;
        public double Value;
        public string Text;
    }

    /// <summary>A bar series keeping its bars; a bar runs along X to Value at Location on Y.</summary>
    public class BarSeries : SeriesBaseXY
    {
        public BarSeries(ViewXY owner, AxisX axisX, AxisY axisY) : base(owner, axisX, axisY)
        {
        }

        public List<BarSeriesValue> Values { get; } = new List<BarSeriesValue>();
        public Fill Fill { get; } = new Fill();
        public BarLabelStyle LabelStyle { get; } = new BarLabelStyle();
        public int BarThickness { get; set; } = 10;

        public void AddValue(double location, double value, string text, bool invalidate)
        {
            Values.Add(new BarSeriesValue { Location = location, Value = value, Text = text });
        }

        public void Clear()
        {
            Values.Clear();
        }

        internal override IEnumerable<PointDouble2D> Data_Points()
        {
            foreach (BarSeriesValue v in Values)
            {
                yield return new PointDouble2D(v.Value, v.Location);
            }
        }
    }

    /// <summary>
    /// An intensity grid series; the views use it for its palette and the colour scale it shows
    /// in the legend box.
    /// </summary>
    public class IntensityGridSeries : SeriesBaseXY
    {
        public IntensityGridSeries(ViewXY owner, AxisX axisX, AxisY axisY) : base(owner, axisX, axisY)
        {
        }

        public ValueRangePalette ValueRangePalette { get; set; }
        public string LegendBoxUnits { get; set; } = "";
        public string LegendBoxValuesFormat { get; set; } = "0.0";

        internal override IEnumerable<PointDouble2D> Data_Points()
        {
            yield break;
        }
    }

    /// <summary>A set of separate line segments.</summary>
    public class LineCollection : SeriesBaseXY
    {
        public LineCollection(ViewXY owner, AxisX axisX, AxisY axisY) : base(owner, axisX, axisY)
        {
        }

        public SegmentLine[] Lines { get; set; } = new SegmentLine[0];

        public void Clear()
        {
            Lines = new SegmentLine[0];
        }

        internal override IEnumerable<PointDouble2D> Data_Points()
        {
            foreach (SegmentLine l in Lines ?? new SegmentLine[0])
            {
                yield return new PointDouble2D(l.AX, l.AY);
                yield return new PointDouble2D(l.BX, l.BY);
            }
        }
    }

    /// <summary>A filled polygon on the first axes.</summary>
    public class PolygonSeries : SeriesBaseXY
    {
        public PolygonSeries()
        {
        }

        public PointDouble2D[] Points { get; set; } = new PointDouble2D[0];
        public LineStyle Border { get; } = new LineStyle();
        public Fill Fill { get; } = new Fill();

        internal override IEnumerable<PointDouble2D> Data_Points()
        {
            return Points ?? new PointDouble2D[0];
        }
    }

    /// <summary>The new range of a band.</summary>
    public class ValuesChangedEventArgs : EventArgs
    {
        public double NewBeginValue { get; set; }
        public double NewEndValue { get; set; }
    }

    /// <summary>A band's title.</summary>
    public class BandTitle : ChartText
    {
        public AlignmentVertical VerticalAlign { get; set; }
        public AlignmentHorizontal HorizontalAlign { get; set; }
    }

    /// <summary>
    /// A band across the X axis from ValueBegin to ValueEnd; ValuesChanged is raised whenever the
    /// range changes, by code or by dragging it.
    /// </summary>
    public class Band
    {
        double _begin;
        double _end;

        public Fill Fill { get; } = new Fill();
        public BandTitle Title { get; } = new BandTitle();
        public AxisBinding Binding { get; set; }
        public MouseOverHighlight MouseHighlight { get; set; }
        public bool Behind { get; set; }
        public bool Visible { get; set; } = true;
        public bool MoveByMouse { get; set; } = true;
        public bool LimitYToStackSegment { get; set; }
        public int AssignXAxisIndex { get; set; }
        public int AssignYAxisIndex { get; set; }

        public event EventHandler<ValuesChangedEventArgs> ValuesChanged;

        public double ValueBegin
        {
            get { return _begin; }
            set { SetValues(value, _end); }
        }

        public double ValueEnd
        {
            get { return _end; }
            set { SetValues(_begin, value); }
        }

        public void SetValues(double begin, double end)
        {
            if (begin == _begin && end == _end)
            {
                return;
            }
            _begin = begin;
            _end = end;
            ValuesChanged?.Invoke(this, new ValuesChangedEventArgs { NewBeginValue = begin, NewEndValue = end });
        }
    }
}
