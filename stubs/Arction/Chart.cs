// Stand-in for the Arction LightningChart charting library: the chart control, its options, the
// shared styles, enums, palettes and points. A plain control that keeps what the views put in it;
// ChartRender.cs draws it plainly and turns mouse input into the chart's events.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Arction.WinForms.Charting.Titles;
using Arction.WinForms.Charting.Views;
using Arction.WinForms.Charting.Views.ViewXY;
using ChartManagerType = Arction.WinForms.Charting.ChartManager.ChartManager;

namespace Arction.WinForms.Charting
{
    public enum ColorTheme { Dark, Light, LightGray }
    public enum ActiveView { ViewXY }
    public enum Alignment { AfterLine, Top }
    public enum AlignmentHorizontal { Left, Right }
    public enum AlignmentVertical { Top, Bottom }
    public enum AxisBinding { XAxis }
    public enum AxisMouseWheelAction { None }
    public enum AxisValueType { Number, DateTime, Time, MapCoordsDegNESW }
    public enum BarsGrouping { ByIndexFitWidth }
    public enum BarsOrientation { Vertical }
    public enum BarsStacking { None }
    public enum BarsTitleHorizontalAlign { Center, Right }
    public enum ChartEventMarkerVerticalPosition { Bottom }
    public enum ChartTitleAlignment { Top, LeftTop }
    public enum GradientFill { Solid, Linear }
    public enum GradientFillPoint { None }
    public enum LegendBoxLayout { Vertical, VerticalColumnsFlow }
    public enum LegendBoxPositionXY { TopRight, TopLeft }
    public enum LinePattern { None }
    public enum MouseButtonAction { None, Pan, Zoom }
    public enum MouseOverHighlight { None, WeakenOtherItems }
    public enum MouseWheelZooming { None }
    public enum PaletteType { Uniform, Gradient }
    public enum SeriesEventMarkerHorizontalPosition { Left }
    public enum SeriesEventMarkerVerticalPosition { Middle }
    public enum Shape { Rectangle, RectangleRotated, Ellipse, Triangle, Cross }
    public enum TextShadowStyle { Off, Fast }
    public enum ViewAspectRatio { AxisRanges }
    public enum XAxisAutoPlacement { BelowPrimaryAxisStack, BelowSecondaryAxisStack }
    public enum XAxisScrollMode { None }
    public enum XAxisTitleAlignmentHorizontal { Left }
    public enum XAxisTitleAlignmentVertical { Bottom, Top }
    public enum XYAxisGridStrips { Both }
    public enum YAxesLayout { Layered, Stacked, SegmentedStacked }
    public enum YAxisAutoPlacement { OppositeToXAxis, Primary }
    public enum YAxisTitleAlignmentHorizontal { Left, Right }
    public enum YAxisTitleAlignmentVertical { Top }

    /// <summary>
    /// The chart control. It keeps its XY view (axes, series, bands, markers, legend boxes) and
    /// its title; the designer's resource-read parts keep their defaults when given null.
    /// </summary>
    public partial class LightningChartUltimate : UserControl
    {
        ViewXY _viewXY;
        ChartTitle _title = new ChartTitle();
        RenderOptionsCommon _renderOptions = new RenderOptionsCommon();
        int _updates;
        bool _painting;

        public LightningChartUltimate()
        {
            _viewXY = new ViewXY(this);
            DoubleBuffered = true;
        }

        public ColorTheme ColorTheme { get; set; }
        public ActiveView ActiveView { get; set; }
        public Fill Background { get; set; }
        public ChartManagerType ChartManager { get; set; }
        public ChartOptions Options { get; set; }
        public List<HorizontalScrollBar> HorizontalScrollBars { get; set; }
        public List<VerticalScrollBar> VerticalScrollBars { get; set; }
        public Views.View3D.View3D View3D { get; set; }
        public Views.ViewPie3D.ViewPie3D ViewPie3D { get; set; }
        public Views.ViewPolar.ViewPolar ViewPolar { get; set; }
        public Views.ViewSmith.ViewSmith ViewSmith { get; set; }

        public ViewXY ViewXY
        {
            get { return _viewXY; }
            set
            {
                if (value != null)
                {
                    _viewXY = value;
                    value.Chart = this;
                }
            }
        }

        public ChartTitle Title
        {
            get { return _title; }
            set { if (value != null) _title = value; }
        }

        public RenderOptionsCommon RenderOptions
        {
            get { return _renderOptions; }
            set { if (value != null) _renderOptions = value; }
        }

        /// <summary>Holds redrawing until the matching EndUpdate.</summary>
        public void BeginUpdate()
        {
            _updates++;
        }

        public void EndUpdate()
        {
            if (_updates > 0)
            {
                _updates--;
            }
            if (_updates == 0 && !_painting)
            {
                Invalidate();
            }
        }
    }

    /// <summary>Chart creation options.</summary>
    public class ChartOptions
    {
        public bool FallbackWpfImagePresentation { get; set; }
    }

    /// <summary>An area fill: colour, gradient colour and gradient kind.</summary>
    public class Fill
    {
        public Color Color { get; set; } = Color.Gray;
        public Color GradientColor { get; set; } = Color.Gray;
        public GradientFill GradientFill { get; set; }
    }

    public class HorizontalScrollBar
    {
    }

    public class VerticalScrollBar
    {
    }

    /// <summary>A line's colour, width and pattern.</summary>
    public class LineStyle
    {
        public Color Color { get; set; } = Color.White;
        public float Width { get; set; } = 1;
        public LinePattern Pattern { get; set; }
    }

    /// <summary>A text shadow.</summary>
    public class TextShadow
    {
        public TextShadowStyle Style { get; set; }
    }

    /// <summary>An offset in pixels.</summary>
    public class PointIntXY
    {
        public int X { get; set; }
        public int Y { get; set; }
    }

    /// <summary>The shape drawn for a point or a marker.</summary>
    public class PointShapeStyle
    {
        public Shape Shape { get; set; }
        public float Width { get; set; } = 9;
        public float Height { get; set; } = 9;
        public float Angle { get; set; }
        public Color Color1 { get; set; } = Color.Orange;
        public Color Color2 { get; set; } = Color.Orange;
        public Color Color3 { get; set; } = Color.Orange;
        public Color BorderColor { get; set; } = Color.Black;
        public float BorderWidth { get; set; } = 1;
        public GradientFillPoint GradientFill { get; set; }
        public Bitmap BitmapImage { get; set; }
        public int BitmapAlphaLevel { get; set; } = 255;
        public Color BitmapImageTintColor { get; set; } = Color.White;
    }

    /// <summary>A text item that can be clicked: titles and labels.</summary>
    public class ChartText
    {
        public string Text { get; set; } = "";
        public bool Visible { get; set; } = true;
        public Color Color { get; set; } = Color.White;
        public Font Font { get; set; } = new Font(FontFamily.GenericSansSerif, 9f);
        public TextShadow Shadow { get; } = new TextShadow();
        public MouseOverHighlight MouseHighlight { get; set; }
        public bool MouseInteraction { get; set; } = true;

        public event MouseEventHandler MouseClick;

        /// <summary>Raises MouseClick, as a click on the text does.</summary>
        public void OnMouseClick(MouseEventArgs e)
        {
            MouseClick?.Invoke(this, e);
        }
    }

    /// <summary>An item the user can drag.</summary>
    public class MouseMoveItem
    {
        public event MouseEventHandler MovedByMouse;

        /// <summary>Raises MovedByMouse, as dragging the item does.</summary>
        public void OnMovedByMouse(MouseEventArgs e)
        {
            MovedByMouse?.Invoke(this, e);
        }

        /// <summary>Ends the drag at the item's present place.</summary>
        public void ResetLocation()
        {
        }
    }

    /// <summary>A data point of a freeform series.</summary>
    public struct SeriesPoint
    {
        public double X;
        public double Y;
    }

    /// <summary>A line from (AX, AY) to (BX, BY).</summary>
    public struct SegmentLine
    {
        public double AX;
        public double AY;
        public double BX;
        public double BY;
    }

    /// <summary>A point of a polygon.</summary>
    public struct PointDouble2D
    {
        public double X;
        public double Y;

        public PointDouble2D(double x, double y)
        {
            X = x;
            Y = y;
        }
    }

    /// <summary>Palette colours for series drawn on dark and light backgrounds.</summary>
    public static class DefaultColors
    {
        public static readonly Color[] SeriesForBlackBackground =
        {
            Color.Yellow, Color.Lime, Color.Cyan, Color.Magenta, Color.Orange, Color.White
        };

        public static readonly Color[] Series =
        {
            Color.Blue, Color.Red, Color.Green, Color.Purple, Color.Brown, Color.Black
        };
    }

    public static class ChartTools
    {
        /// <summary>
        /// Reads an image from the assembly's resources by the end of its name; a missing one
        /// gives a blank 16x16 placeholder.
        /// </summary>
        public static Bitmap ImageFromResource(string name, Assembly assembly)
        {
            foreach (string res in assembly.GetManifestResourceNames())
            {
                if (res.EndsWith(name, StringComparison.OrdinalIgnoreCase))
                {
                    using (Stream s = assembly.GetManifestResourceStream(res))
                    {
                        return new Bitmap(s);
                    }
                }
            }
            return new Bitmap(16, 16);
        }
    }

    /// <summary>One colour of a value range palette, used up to MaxValue.</summary>
    public class PaletteStep : IDisposable
    {
        public ValueRangePalette Owner { get; private set; }
        public Color Color { get; set; }
        public double MaxValue { get; set; }

        public PaletteStep(ValueRangePalette owner, Color color, double maxValue)
        {
            Owner = owner;
            Color = color;
            MaxValue = maxValue;
        }

        public void Dispose()
        {
            Owner = null;
        }
    }

    /// <summary>
    /// Maps values to colours by steps: Uniform gives each step's colour up to its value,
    /// Gradient blends between neighbouring steps.
    /// </summary>
    public class ValueRangePalette
    {
        public object Owner { get; private set; }
        public List<PaletteStep> Steps { get; } = new List<PaletteStep>();
        public PaletteType Type { get; set; }
        public double MinValue { get; set; }
        public bool ShowMinValueLegendLabel { get; set; } = true;

        public ValueRangePalette(object owner)
        {
            Owner = owner;
        }

        public void GetColorByValue(double value, out Color color)
        {
            List<PaletteStep> steps = new List<PaletteStep>(Steps);
            steps.Sort((a, b) => a.MaxValue.CompareTo(b.MaxValue));
            if (steps.Count == 0)
            {
                color = Color.Transparent;
                return;
            }
            if (value <= steps[0].MaxValue)
            {
                color = steps[0].Color;
                return;
            }
            for (int i = 1; i < steps.Count; i++)
            {
                if (value <= steps[i].MaxValue)
                {
                    if (Type == PaletteType.Uniform)
                    {
                        color = steps[i].Color;
                        return;
                    }
                    double span = steps[i].MaxValue - steps[i - 1].MaxValue;
                    double f = span > 0 ? (value - steps[i - 1].MaxValue) / span : 1.0;
                    color = Blend(steps[i - 1].Color, steps[i].Color, f);
                    return;
                }
            }
            color = steps[steps.Count - 1].Color;
        }

        static Color Blend(Color a, Color b, double f)
        {
            return Color.FromArgb(
                (int)(a.A + (b.A - a.A) * f), (int)(a.R + (b.R - a.R) * f),
                (int)(a.G + (b.G - a.G) * f), (int)(a.B + (b.B - a.B) * f));
        }
    }
}

namespace Arction.WinForms.Charting.ChartManager
{
    /// <summary>Coordinates several charts; the views set no charts on it.</summary>
    public class ChartManager : Component
    {
        public ChartManager(IContainer container)
        {
            container.Add(this);
        }

        public bool MemoryGarbageCollecting { get; set; }
        public string Name { get; set; }
    }
}

namespace Arction.WinForms.Charting.Titles
{
    /// <summary>The chart's title.</summary>
    public class ChartTitle : ChartText
    {
        public ChartTitleAlignment Align { get; set; }
        public PointIntXY Offset { get; } = new PointIntXY();
    }
}

namespace Arction.WinForms.Charting.Annotations
{
    /// <summary>A text annotation placed at axis values.</summary>
    public class AnnotationXY
    {
    }
}

namespace Arction.WinForms.Charting.Views
{
    /// <summary>Rendering options.</summary>
    public class RenderOptionsCommon
    {
        public int AntiAliasLevel { get; set; }
    }
}

namespace Arction.WinForms.Charting.Views.View3D
{
    public class View3D
    {
    }
}

namespace Arction.WinForms.Charting.Views.ViewPie3D
{
    public class ViewPie3D
    {
    }
}

namespace Arction.WinForms.Charting.Views.ViewPolar
{
    public class ViewPolar
    {
    }
}

namespace Arction.WinForms.Charting.Views.ViewSmith
{
    public class ViewSmith
    {
    }
}
