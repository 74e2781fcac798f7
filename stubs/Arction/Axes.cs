// Stand-in for the Arction LightningChart axes: X and Y axes with their ranges, value types,
// date origin, titles and units, and the Y axis segments of a stacked layout.
using System;
using System.Drawing;
using System.Windows.Forms;
using Arction.WinForms.Charting.Views.ViewXY;

namespace Arction.WinForms.Charting.Axes
{
    /// <summary>An axis title or units text beside an X axis.</summary>
    public class AxisXTitle : ChartText
    {
        public XAxisTitleAlignmentHorizontal HorizontalAlign { get; set; }
        public XAxisTitleAlignmentVertical VerticalAlign { get; set; }
        public int DistanceToAxis { get; set; }
        public bool MoveByMouse { get; set; } = true;
    }

    /// <summary>An axis title or units text beside a Y axis.</summary>
    public class AxisYTitle : ChartText
    {
        public YAxisTitleAlignmentHorizontal HorizontalAlign { get; set; }
        public YAxisTitleAlignmentVertical VerticalAlign { get; set; }
        public int DistanceToAxis { get; set; }
    }

    /// <summary>Colour of an axis's ticks or grid lines.</summary>
    public class AxisLineStyle
    {
        public Color Color { get; set; } = Color.Gray;
    }

    /// <summary>What X and Y axes share: range, look and mouse settings.</summary>
    public abstract class AxisBase
    {
        public double Minimum { get; set; }
        public double Maximum { get; set; } = 10;
        public bool Visible { get; set; } = true;
        public AxisValueType ValueType { get; set; }
        public bool AutoFormatLabels { get; set; }
        public float LabelTicksGap { get; set; }
        public Font LabelsFont { get; set; } = new Font(FontFamily.GenericSansSerif, 8f);
        public Color LabelsColor { get; set; } = Color.White;
        public bool LabelsVisible { get; set; } = true;
        public Color AxisColor { get; set; } = Color.White;
        public AxisLineStyle MajorDivTickStyle { get; } = new AxisLineStyle();
        public AxisLineStyle MinorDivTickStyle { get; } = new AxisLineStyle();
        public AxisLineStyle MajorGrid { get; } = new AxisLineStyle();
        public int MajorDivCount { get; set; } = 5;
        public bool ZoomingEnabled { get; set; } = true;
        public bool PanningEnabled { get; set; } = true;
        public bool MouseScrolling { get; set; } = true;
        /// <summary>Place across the graph, 0 to 100.</summary>
        public double Position { get; set; }

        public event MouseEventHandler MouseDoubleClick;

        protected AxisBase()
        {
        }

        public void SetRange(double minimum, double maximum)
        {
            Minimum = minimum;
            Maximum = maximum;
        }

        /// <summary>Raises MouseDoubleClick, as a double click on the axis does.</summary>
        public void OnMouseDoubleClick(MouseEventArgs e)
        {
            MouseDoubleClick?.Invoke(this, e);
        }
    }

    /// <summary>
    /// An X axis. DateTime values are seconds from the date origin (DateOriginYear, -Month, -Day).
    /// </summary>
    public class AxisX : AxisBase
    {
        public AxisXTitle Title { get; } = new AxisXTitle();
        public AxisXTitle Units { get; } = new AxisXTitle();
        public XAxisScrollMode ScrollMode { get; set; }
        public Alignment LabelsPosition { get; set; }
        public int DateOriginYear { get; set; } = 2000;
        public int DateOriginMonth { get; set; } = 1;
        public int DateOriginDay { get; set; } = 1;

        public AxisX()
        {
        }

        public AxisX(ViewXY owner)
        {
        }

        DateTime Origin
        {
            get { return new DateTime(DateOriginYear, DateOriginMonth, DateOriginDay); }
        }

        public double DateTimeToAxisValue(DateTime dateTime)
        {
            return (dateTime - Origin).TotalSeconds;
        }

        public DateTime AxisValueToDateTime(double value)
        {
            return Origin.AddSeconds(value);
        }

        public DateTime MinimumDateTime
        {
            get { return AxisValueToDateTime(Minimum); }
        }

        public DateTime MaximumDateTime
        {
            get { return AxisValueToDateTime(Maximum); }
        }
    }

    /// <summary>A Y axis; SegmentIndex picks its segment in a segmented layout.</summary>
    public class AxisY : AxisBase
    {
        public AxisYTitle Title { get; } = new AxisYTitle();
        public AxisYTitle Units { get; } = new AxisYTitle();
        public AlignmentHorizontal Alignment { get; set; }
        public double AutoDivSeparationPercent { get; set; }
        public bool AutoDivSpacing { get; set; } = true;
        public bool AllowAutoYFit { get; set; }
        public int SegmentIndex { get; set; }

        public AxisY()
        {
        }

        public AxisY(ViewXY owner)
        {
        }
    }

    /// <summary>A segment of the stacked Y axis layout; Height is relative.</summary>
    public class YAxisSegment
    {
        public double Height { get; set; } = 1;
    }
}
