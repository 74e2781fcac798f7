// Stand-in for the Arction LightningChart drawing and mouse handling, kept plain: the XY view's
// series, bands, markers, axes and titles are drawn with GDI+, and mouse input raises the events
// the views handle (title and units clicks, axis double clicks, band moves and resizes, chart
// marker drags).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.EventMarkers;
using Arction.WinForms.Charting.SeriesXY;
using Arction.WinForms.Charting.Views.ViewXY;

namespace Arction.WinForms.Charting
{
    public partial class LightningChartUltimate
    {
        /// <summary>Clickable texts and axis areas found by the last paint.</summary>
        readonly List<KeyValuePair<Rectangle, ChartText>> _texts = new List<KeyValuePair<Rectangle, ChartText>>();
        readonly List<KeyValuePair<Rectangle, AxisBase>> _axes = new List<KeyValuePair<Rectangle, AxisBase>>();

        Band _dragBand;
        int _dragEdge; // -1 begin, 1 end, 0 whole band
        double _dragOffset;
        ChartEventMarker _dragMarker;

        Color Back_Color
        {
            get { return ColorTheme == ColorTheme.Dark ? Color.Black : ColorTheme == ColorTheme.LightGray ? Color.LightGray : Color.White; }
        }

        Color Fore_Color
        {
            get { return ColorTheme == ColorTheme.Dark ? Color.White : Color.Black; }
        }

        Color Readable(Color c)
        {
            return c.ToArgb() == Back_Color.ToArgb() || c.A == 0 ? Fore_Color : c;
        }

        /// <summary>The area inside the view's margins where the data is drawn.</summary>
        Rectangle Graph_Area()
        {
            Padding m = ViewXY.Margins;
            return new Rectangle(m.Left, m.Top, Math.Max(1, Width - m.Horizontal), Math.Max(1, Height - m.Vertical));
        }

        /// <summary>The part of the graph height an axis's values span (its stack or segment).</summary>
        Rectangle Y_Slice(int index, Rectangle graph)
        {
            if (index < 0 || index >= ViewXY.YAxes.Count)
            {
                return graph;
            }
            AxisY axis = ViewXY.YAxes[index];
            AxisLayoutOptions layout = ViewXY.AxisLayout;
            int slot = 0, count = 1;
            if (layout.YAxesLayout == YAxesLayout.SegmentedStacked && layout.Segments.Count > 0)
            {
                count = layout.Segments.Count;
                slot = Math.Max(0, Math.Min(count - 1, axis.SegmentIndex));
            }
            else if (layout.YAxesLayout == YAxesLayout.Stacked && axis.Visible)
            {
                List<AxisY> shown = ViewXY.YAxes.Where(a => a.Visible).ToList();
                count = shown.Count;
                slot = shown.IndexOf(axis);
            }
            int h = graph.Height / Math.Max(1, count);
            return new Rectangle(graph.Left, graph.Top + slot * h, graph.Width, Math.Max(1, h));
        }

        static float To_X(AxisBase axis, double v, Rectangle r)
        {
            double span = axis.Maximum - axis.Minimum;
            return (float)(r.Left + (span == 0 ? 0 : (v - axis.Minimum) / span * r.Width));
        }

        static float To_Y(AxisBase axis, double v, Rectangle r)
        {
            double span = axis.Maximum - axis.Minimum;
            return (float)(r.Bottom - (span == 0 ? 0 : (v - axis.Minimum) / span * r.Height));
        }

        static double From_X(AxisBase axis, int x, Rectangle r)
        {
            return axis.Minimum + (double)(x - r.Left) / r.Width * (axis.Maximum - axis.Minimum);
        }

        AxisX X_Axis(int index)
        {
            return ViewXY.XAxes.Count == 0 ? null : ViewXY.XAxes[Math.Max(0, Math.Min(ViewXY.XAxes.Count - 1, index))];
        }

        AxisY Y_Axis(int index)
        {
            return ViewXY.YAxes.Count == 0 ? null : ViewXY.YAxes[Math.Max(0, Math.Min(ViewXY.YAxes.Count - 1, index))];
        }

        /// <summary>Maps a data point of a series to the screen.</summary>
        Func<SeriesPoint, PointF> Mapper(SeriesBaseXY s, Rectangle graph)
        {
            AxisX ax = X_Axis(s.AssignXAxisIndex);
            AxisY ay = Y_Axis(s.AssignYAxisIndex);
            Rectangle slice = Y_Slice(Math.Min(s.AssignYAxisIndex, ViewXY.YAxes.Count - 1), graph);
            return p => new PointF(To_X(ax, p.X, graph), To_Y(ay, p.Y, slice));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            _painting = true;
            try
            {
                Paint_View(e.Graphics);
            }
            finally
            {
                _painting = false;
            }
        }

        void Paint_View(Graphics g)
        {
            g.Clear(Back_Color);
            _texts.Clear();
            _axes.Clear();
            if (ViewXY.XAxes.Count == 0 || ViewXY.YAxes.Count == 0)
            {
                return;
            }
            Rectangle graph = Graph_Area();
            foreach (Band b in ViewXY.Bands.Where(b => b.Visible && b.Behind))
            {
                Draw_Band(g, b, graph);
            }
            Draw_Series(g, graph);
            foreach (Band b in ViewXY.Bands.Where(b => b.Visible && !b.Behind))
            {
                Draw_Band(g, b, graph);
            }
            Draw_Markers(g, graph);
            Draw_Axes(g, graph);
            Draw_Legend(g, graph);
            if (Title.Visible && Title.Text != "")
            {
                Add_Text(g, Title, new PointF(graph.Left, 2 + Title.Offset.Y / 4f));
            }
        }

        void Add_Text(Graphics g, ChartText t, PointF at)
        {
            SizeF size = g.MeasureString(t.Text, t.Font);
            using (Brush b = new SolidBrush(Readable(t.Color)))
            {
                g.DrawString(t.Text, t.Font, b, at);
            }
            _texts.Add(new KeyValuePair<Rectangle, ChartText>(new Rectangle((int)at.X, (int)at.Y, (int)size.Width + 1, (int)size.Height + 1), t));
        }

        void Draw_Band(Graphics g, Band b, Rectangle graph)
        {
            AxisX ax = X_Axis(b.AssignXAxisIndex);
            Rectangle slice = b.LimitYToStackSegment ? Y_Slice(b.AssignYAxisIndex, graph) : graph;
            float x1 = To_X(ax, Math.Min(b.ValueBegin, b.ValueEnd), graph);
            float x2 = To_X(ax, Math.Max(b.ValueBegin, b.ValueEnd), graph);
            using (Brush br = new SolidBrush(b.Fill.Color))
            {
                g.FillRectangle(br, x1, slice.Top, Math.Max(1, x2 - x1), slice.Height);
            }
            if (b.Title.Visible)
            {
                Add_Text(g, b.Title, new PointF(x1 + 2, slice.Top + 2));
            }
        }

        void Draw_Series(Graphics g, Rectangle graph)
        {
            g.SetClip(graph);
            foreach (PolygonSeries p in ViewXY.PolygonSeries.Where(s => s.Visible && s.Points != null && s.Points.Length > 2))
            {
                Func<SeriesPoint, PointF> map = Mapper(p, graph);
                PointF[] pts = p.Points.Select(q => map(new SeriesPoint { X = q.X, Y = q.Y })).ToArray();
                using (Brush br = new SolidBrush(p.Fill.Color))
                {
                    g.FillPolygon(br, pts);
                }
                if (p.Title.Visible && p.Title.Text != "")
                {
                    using (Brush br = new SolidBrush(p.Title.Color))
                    {
                        g.DrawString(p.Title.Text, p.Title.Font, br, pts[0].X + 2, pts.Min(q => q.Y) + 2);
                    }
                }
            }
            foreach (LineCollection lc in ViewXY.LineCollections.Where(s => s.Visible && s.Lines != null))
            {
                Func<SeriesPoint, PointF> map = Mapper(lc, graph);
                using (Pen pen = new Pen(lc.LineStyle.Color, lc.LineStyle.Width))
                {
                    foreach (SegmentLine l in lc.Lines)
                    {
                        g.DrawLine(pen, map(new SeriesPoint { X = l.AX, Y = l.AY }), map(new SeriesPoint { X = l.BX, Y = l.BY }));
                    }
                }
            }
            foreach (BarSeries bs in ViewXY.BarSeries.Where(s => s.Visible))
            {
                Draw_Bars(g, bs, graph);
            }
            foreach (PointLineSeries s in ViewXY.PointLineSeries.Where(s => s.Visible && s.LineVisible))
            {
                Func<SeriesPoint, PointF> map = Mapper(s, graph);
                List<PointF> pts = new List<PointF>();
                int step = Math.Max(1, s.PointCount / Math.Max(1, graph.Width * 2));
                int i = 0;
                foreach (PointDouble2D p in s.Data_Points())
                {
                    if (i++ % step == 0)
                    {
                        pts.Add(map(new SeriesPoint { X = p.X, Y = p.Y }));
                    }
                }
                Draw_Line(g, s.LineStyle, pts);
            }
            foreach (FreeformPointLineSeries s in ViewXY.FreeformPointLineSeries.Where(s => s.Visible))
            {
                Draw_Freeform(g, s, graph);
            }
            g.ResetClip();
        }

        static void Draw_Line(Graphics g, LineStyle style, List<PointF> pts)
        {
            if (pts.Count > 1)
            {
                using (Pen pen = new Pen(style.Color, style.Width))
                {
                    g.DrawLines(pen, pts.ToArray());
                }
            }
        }

        /// <summary>Bars lie along the X axis from its minimum to Value, centred on Location on Y.</summary>
        void Draw_Bars(Graphics g, BarSeries bs, Rectangle graph)
        {
            AxisX ax = X_Axis(bs.AssignXAxisIndex);
            AxisY ay = Y_Axis(bs.AssignYAxisIndex);
            using (Brush br = new SolidBrush(bs.Fill.Color))
            using (Brush tb = new SolidBrush(Readable(bs.LabelStyle.Color)))
            {
                foreach (BarSeriesValue v in bs.Values)
                {
                    float y = To_Y(ay, v.Location, graph);
                    float x0 = To_X(ax, ax.Minimum, graph);
                    float x1 = To_X(ax, v.Value, graph);
                    g.FillRectangle(br, Math.Min(x0, x1), y - bs.BarThickness / 2f, Math.Abs(x1 - x0), bs.BarThickness);
                    g.DrawString(v.Text, Font, tb, Math.Max(x0, x1) + 2, y - Font.Height / 2f);
                }
            }
        }

        /// <summary>
        /// Draws a freeform line; with a colouring handler, up to 400 of its screen points are
        /// handed to it and each piece takes its point's colour.
        /// </summary>
        void Draw_Freeform(Graphics g, FreeformPointLineSeries s, Rectangle graph)
        {
            Func<SeriesPoint, PointF> map = Mapper(s, graph);
            s.Coord_Of = map;
            if (s.Points != null && s.Points.Length > 1)
            {
                int step = Math.Max(1, s.Points.Length / 400);
                List<PointF> pts = new List<PointF>();
                for (int i = 0; i < s.Points.Length; i += step)
                {
                    pts.Add(map(s.Points[i]));
                }
                if (s.Has_Coloring)
                {
                    CustomLinePointColoringAndShapingEventArgs e = new CustomLinePointColoringAndShapingEventArgs
                    {
                        Coords = pts.ToArray(),
                        Colors = Enumerable.Repeat(s.LineStyle.Color.ToArgb(), pts.Count).ToArray()
                    };
                    s.On_Coloring(e);
                    for (int i = 1; i < e.Coords.Length; i++)
                    {
                        using (Pen pen = new Pen(Color.FromArgb(e.Colors[i]), s.LineStyle.Width))
                        {
                            g.DrawLine(pen, e.Coords[i - 1], e.Coords[i]);
                        }
                    }
                }
                else
                {
                    Draw_Line(g, s.LineStyle, pts);
                }
            }
            foreach (SeriesEventMarker m in s.SeriesEventMarkers.Where(m => m.Visible))
            {
                PointF c = map(new SeriesPoint { X = m.XValue, Y = m.YValue });
                using (Pen pen = new Pen(m.Symbol.BorderColor, Math.Max(1, m.Symbol.BorderWidth)))
                {
                    g.DrawEllipse(pen, c.X - m.Symbol.Width / 2, c.Y - m.Symbol.Height / 2, m.Symbol.Width, m.Symbol.Height);
                }
                if (m.Label.Visible && m.Label.Text != "")
                {
                    using (Brush br = new SolidBrush(Readable(m.Label.Color)))
                    {
                        g.DrawString(m.Label.Text, m.Label.Font, br, c.X + m.Symbol.Width / 2, c.Y);
                    }
                }
            }
        }

        void Draw_Markers(Graphics g, Rectangle graph)
        {
            AxisX ax = X_Axis(0);
            foreach (ChartEventMarker m in ViewXY.ChartEventMarkers.Where(m => m.Visible))
            {
                float x = To_X(ax, m.XValue, graph);
                using (Pen pen = new Pen(Readable(m.Label.Color), 1))
                {
                    g.DrawLine(pen, x, graph.Top, x, graph.Bottom);
                    g.FillRectangle(Brushes.LightGreen, x - m.Symbol.Width / 2, graph.Bottom - m.Symbol.Height, m.Symbol.Width, m.Symbol.Height);
                }
                if (m.Label.Visible && m.Label.Text != "")
                {
                    Add_Text(g, m.Label, new PointF(x + 3, graph.Bottom - m.Symbol.Height - m.Label.Font.Height));
                }
            }
        }

        string Axis_Label(AxisBase axis, double v)
        {
            if (axis is AxisX x && x.ValueType == AxisValueType.DateTime)
            {
                return x.AxisValueToDateTime(v).ToString("HH:mm:ss");
            }
            return v.ToString("0.###");
        }

        void Draw_Axes(Graphics g, Rectangle graph)
        {
            using (Brush fb = new SolidBrush(Fore_Color))
            using (Pen fp = new Pen(Fore_Color))
            {
                int row = 0;
                foreach (AxisX ax in ViewXY.XAxes.Where(a => a.Visible))
                {
                    int y = graph.Bottom + row * (Font.Height + 2);
                    Rectangle area = new Rectangle(graph.Left, y, graph.Width, Font.Height + 2);
                    _axes.Add(new KeyValuePair<Rectangle, AxisBase>(area, ax));
                    if (ax.LabelsVisible)
                    {
                        // This stub labels only each axis's minimum and maximum, whereas
                        // LightningChart labels every major tick along the axis.
                        g.DrawLine(fp, graph.Left, y, graph.Right, y);
                        g.DrawString(Axis_Label(ax, ax.Minimum), ax.LabelsFont, fb, graph.Left, y);
                        string max = Axis_Label(ax, ax.Maximum);
                        g.DrawString(max, ax.LabelsFont, fb, graph.Right - g.MeasureString(max, ax.LabelsFont).Width, y);
                    }
                    float tx = graph.Left + graph.Width / 3f;
                    if (ax.Units.Visible && ax.Units.Text != "")
                    {
                        Add_Text(g, ax.Units, new PointF(tx, y));
                        tx += g.MeasureString(ax.Units.Text, ax.Units.Font).Width + 8;
                    }
                    if (ax.Title.Visible && ax.Title.Text != "")
                    {
                        Add_Text(g, ax.Title, new PointF(tx, y));
                    }
                    row++;
                }
                for (int i = 0; i < ViewXY.YAxes.Count; i++)
                {
                    AxisY ay = ViewXY.YAxes[i];
                    if (!ay.Visible)
                    {
                        continue;
                    }
                    Rectangle slice = Y_Slice(i, graph);
                    bool right = ay.Position >= 50;
                    int x = right ? graph.Right : graph.Left;
                    Rectangle area = right ? new Rectangle(graph.Right, slice.Top, ViewXY.Margins.Right, slice.Height)
                                           : new Rectangle(0, slice.Top, graph.Left, slice.Height);
                    _axes.Add(new KeyValuePair<Rectangle, AxisBase>(area, ay));
                    using (Pen ap = new Pen(Readable(ay.AxisColor)))
                    using (Brush lb = new SolidBrush(Readable(ay.LabelsColor)))
                    {
                        g.DrawLine(ap, x, slice.Top, x, slice.Bottom);
                        if (ay.LabelsVisible)
                        {
                            float lx = right ? x + 2 : 2;
                            g.DrawString(Axis_Label(ay, ay.Maximum), ay.LabelsFont, lb, lx, slice.Top);
                            g.DrawString(Axis_Label(ay, ay.Minimum), ay.LabelsFont, lb, lx, slice.Bottom - ay.LabelsFont.Height);
                        }
                    }
                    float ty = slice.Top + slice.Height / 3f;
                    if (ay.Units.Visible && ay.Units.Text != "")
                    {
                        Add_Text(g, ay.Units, new PointF(right ? x + 2 : 2, ty));
                        ty += ay.Units.Font.Height + 2;
                    }
                    if (ay.Title.Visible && ay.Title.Text != "")
                    {
                        Add_Text(g, ay.Title, new PointF(right ? x + 2 : 2, ty));
                    }
                }
            }
        }

        /// <summary>Shows the palette of each intensity grid listed in a visible legend box.</summary>
        void Draw_Legend(Graphics g, Rectangle graph)
        {
            if (ViewXY.LegendBoxes.Count == 0 || !ViewXY.LegendBoxes[0].Visible)
            {
                return;
            }
            float y = graph.Top + 2;
            foreach (IntensityGridSeries s in ViewXY.IntensityGridSeries.Where(s => s.ShowInLegendBox && s.ValueRangePalette != null))
            {
                foreach (PaletteStep step in s.ValueRangePalette.Steps.OrderByDescending(p => p.MaxValue))
                {
                    using (Brush br = new SolidBrush(step.Color))
                    using (Brush tb = new SolidBrush(Fore_Color))
                    {
                        g.FillRectangle(br, graph.Right - 60, y, 12, 12);
                        g.DrawString(step.MaxValue.ToString(s.LegendBoxValuesFormat) + " " + s.LegendBoxUnits, Font, tb, graph.Right - 46, y);
                    }
                    y += 14;
                }
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            foreach (KeyValuePair<Rectangle, ChartText> t in _texts.ToList())
            {
                if (t.Key.Contains(e.Location) && t.Value.MouseInteraction)
                {
                    t.Value.OnMouseClick(e);
                    return;
                }
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            foreach (KeyValuePair<Rectangle, AxisBase> a in _axes.ToList())
            {
                if (a.Key.Contains(e.Location))
                {
                    a.Value.OnMouseDoubleClick(e);
                    return;
                }
            }
        }

        /// <summary>
        /// Starts dragging a chart marker, a band edge (resize) or a band (move) under the mouse.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            Rectangle graph = Graph_Area();
            if (e.Button != MouseButtons.Left || !graph.Contains(e.Location) || ViewXY.XAxes.Count == 0)
            {
                return;
            }
            foreach (ChartEventMarker m in ViewXY.ChartEventMarkers.Where(m => m.Visible))
            {
                if (Math.Abs(To_X(X_Axis(0), m.XValue, graph) - e.X) <= 4)
                {
                    _dragMarker = m;
                    return;
                }
            }
            foreach (Band b in ViewXY.Bands.Where(b => b.Visible && b.MoveByMouse))
            {
                AxisX ax = X_Axis(b.AssignXAxisIndex);
                float x1 = To_X(ax, b.ValueBegin, graph), x2 = To_X(ax, b.ValueEnd, graph);
                if (Math.Abs(x1 - e.X) <= 4 || Math.Abs(x2 - e.X) <= 4)
                {
                    _dragBand = b;
                    _dragEdge = Math.Abs(x1 - e.X) <= Math.Abs(x2 - e.X) ? -1 : 1;
                    return;
                }
                if (e.X > Math.Min(x1, x2) && e.X < Math.Max(x1, x2))
                {
                    _dragBand = b;
                    _dragEdge = 0;
                    _dragOffset = From_X(ax, e.X, graph) - b.ValueBegin;
                    return;
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Rectangle graph = Graph_Area();
            if (_dragMarker != null)
            {
                _dragMarker.XValue = From_X(X_Axis(0), e.X, graph);
                _dragMarker.OnMovedByMouse(e);
                Invalidate();
            }
            else if (_dragBand != null)
            {
                double v = From_X(X_Axis(_dragBand.AssignXAxisIndex), e.X, graph);
                if (_dragEdge < 0)
                {
                    _dragBand.ValueBegin = v;
                }
                else if (_dragEdge > 0)
                {
                    _dragBand.ValueEnd = v;
                }
                else
                {
                    double width = _dragBand.ValueEnd - _dragBand.ValueBegin;
                    _dragBand.SetValues(v - _dragOffset, v - _dragOffset + width);
                }
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _dragMarker = null;
            _dragBand = null;
        }
    }
}
