// Stand-in for the Arction LightningChart event markers: chart markers at an X value (draggable,
// raising MovedByMouse) and series markers at an (X, Y) point, each with a symbol and a label.
using Arction.WinForms.Charting.SeriesXY;

namespace Arction.WinForms.Charting.EventMarkers
{
    /// <summary>A marker's label.</summary>
    public class EventMarkerTitle : ChartText
    {
        public AlignmentHorizontal HorizontalAlign { get; set; }
        public AlignmentVertical VerticalAlign { get; set; }
    }

    /// <summary>A marker across the chart at XValue; the user may drag it along the X axis.</summary>
    public class ChartEventMarker : MouseMoveItem
    {
        public double XValue { get; set; }
        public ChartEventMarkerVerticalPosition VerticalPosition { get; set; }
        public PointShapeStyle Symbol { get; } = new PointShapeStyle();
        public EventMarkerTitle Label { get; } = new EventMarkerTitle();
        public PointIntXY Offset { get; } = new PointIntXY();
        public MouseOverHighlight MouseHighlight { get; set; }
        public bool Visible { get; set; } = true;
    }

    /// <summary>A marker at the point (XValue, YValue) of a series.</summary>
    public class SeriesEventMarker : MouseMoveItem
    {
        public SeriesEventMarker(PointLineSeriesBase owner)
        {
        }

        public double XValue { get; set; }
        public double YValue { get; set; }
        public PointShapeStyle Symbol { get; } = new PointShapeStyle();
        public EventMarkerTitle Label { get; } = new EventMarkerTitle();
        public SeriesEventMarkerHorizontalPosition HorizontalPosition { get; set; }
        public SeriesEventMarkerVerticalPosition VerticalPosition { get; set; }
        public bool MouseInteraction { get; set; } = true;
        public bool Visible { get; set; } = true;
    }
}
