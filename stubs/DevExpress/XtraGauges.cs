// Stand-in for the DevExpress XtraGauges library (gauge control, circular gauges, arc scales,
// needles and labels): plain objects that keep the values the views give them. The gauge control
// is a plain control that draws each circular gauge as a dial with its needles and labels.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGauges.Base;
using DevExpress.XtraGauges.Core.Base;
using DevExpress.XtraGauges.Core.Drawing;
using DevExpress.XtraGauges.Core.Model;
using DevExpress.XtraGauges.Win.Base;

namespace DevExpress.XtraGauges.Base
{
    /// <summary>A gauge held by a gauge control.</summary>
    public interface IGauge
    {
        string Name { get; set; }
    }
}

namespace DevExpress.XtraGauges.Core.Base
{
    /// <summary>A point in gauge coordinates.</summary>
    public struct PointF2D
    {
        public float X;
        public float Y;

        public PointF2D(float x, float y)
        {
            X = x;
            Y = y;
        }
    }

    /// <summary>A pair of scale factors.</summary>
    public struct FactorF2D
    {
        public float XFactor;
        public float YFactor;

        public FactorF2D(float x, float y)
        {
            XFactor = x;
            YFactor = y;
        }
    }
}

namespace DevExpress.XtraGauges.Core.Drawing
{
    /// <summary>A solid colour brush.</summary>
    public class SolidBrushObject
    {
        public Color Color { get; set; }

        public SolidBrushObject(Color color)
        {
            Color = color;
        }

        /// <summary>Reads a "Color:Name" description.</summary>
        public SolidBrushObject(string description)
        {
            string name = description.StartsWith("Color:") ? description.Substring(6) : description;
            Color = Color.FromName(name);
        }
    }

    /// <summary>A text layout.</summary>
    public class StringFormatObject
    {
        public StringAlignment Alignment { get; set; }
        public StringAlignment LineAlignment { get; set; }
        public StringTrimming Trimming { get; set; }
        public StringFormatFlags FormatFlags { get; set; }

        public StringFormatObject(StringAlignment alignment, StringAlignment lineAlignment, StringTrimming trimming, StringFormatFlags flags)
        {
            Alignment = alignment;
            LineAlignment = lineAlignment;
            Trimming = trimming;
            FormatFlags = flags;
        }
    }

    /// <summary>Base of the colour shaders.</summary>
    public class BaseColorShader
    {
    }

    /// <summary>A shader that tints an element with two colours.</summary>
    public class StyleShader : BaseColorShader
    {
        public string Name { get; set; }
        public Color StyleColor1 { get; set; }
        public Color StyleColor2 { get; set; }

        public StyleShader(string name)
        {
            Name = name;
        }
    }
}

namespace DevExpress.XtraGauges.Core.Model
{
    public enum TickmarkShapeType
    {
        Style5,
        Style6,
        Circular_Style11_1,
        Circular_Style11_2,
        Circular_Style11_3,
        Circular_Style11_4
    }

    public enum LabelOrientation
    {
        LeftToRight,
        Perpendicular
    }

    public enum BackgroundLayerShapeType
    {
        Shape4,
        CircularFull_Style11
    }

    public enum NeedleShapeType
    {
        Style6,
        CircularFull_Style11
    }

    /// <summary>How the text of a label or a scale is shown.</summary>
    public class TextAppearance
    {
        public Font Font { get; set; }
        public SolidBrushObject TextBrush { get; set; } = new SolidBrushObject(Color.Black);
        public StringFormatObject Format { get; set; }
    }

    /// <summary>How a tickmark is filled.</summary>
    public class TickmarkAppearance
    {
        public SolidBrushObject ContentBrush { get; set; }
        public SolidBrushObject BorderBrush { get; set; }
    }

    /// <summary>How a scale's arc is drawn.</summary>
    public class ScaleAppearance
    {
        public float Width { get; set; }
    }

    /// <summary>A scale's major or minor tickmarks.</summary>
    public class Tickmark
    {
        public string FormatString { get; set; } = "{0}";
        public float ShapeOffset { get; set; }
        public FactorF2D ShapeScale { get; set; }
        public TickmarkShapeType ShapeType { get; set; }
        public float TextOffset { get; set; }
        public LabelOrientation TextOrientation { get; set; }
    }
}

namespace DevExpress.XtraGauges.Win.Base
{
    /// <summary>A gauge element the designer initialises and names.</summary>
    public class GaugeElement : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public int ZOrder { get; set; }
        public bool Renderable { get; set; } = true;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>A text label on a gauge.</summary>
    public class LabelComponent : GaugeElement
    {
        public string Text { get; set; } = "";
        public PointF2D Position { get; set; }
        public SizeF Size { get; set; }
        public TextAppearance AppearanceText { get; } = new TextAppearance();
    }
}

namespace DevExpress.XtraGauges.Win.Gauges.Circular
{
    /// <summary>An arc scale: the value range its needles point into.</summary>
    public class ArcScaleComponent : GaugeElement
    {
        public float Value { get; set; }
        public float MinValue { get; set; }
        public float MaxValue { get; set; } = 100;
        public PointF2D Center { get; set; }
        public float StartAngle { get; set; }
        public float EndAngle { get; set; }
        public float RadiusX { get; set; }
        public float RadiusY { get; set; }
        public int MajorTickCount { get; set; } = 11;
        public int MinorTickCount { get; set; }
        public Tickmark MajorTickmark { get; } = new Tickmark();
        public Tickmark MinorTickmark { get; } = new Tickmark();
        public TextAppearance AppearanceTickmarkText { get; } = new TextAppearance();
        public TickmarkAppearance AppearanceMajorTickmark { get; } = new TickmarkAppearance();
        public TickmarkAppearance AppearanceMinorTickmark { get; } = new TickmarkAppearance();
        public ScaleAppearance AppearanceScale { get; } = new ScaleAppearance();
        public BaseColorShader Shader { get; set; }
    }

    /// <summary>A needle pointing at its own value on an arc scale.</summary>
    public class ArcScaleNeedleComponent : GaugeElement
    {
        public ArcScaleComponent ArcScale { get; set; }
        public float Value { get; set; }
        public float StartOffset { get; set; }
        public float EndOffset { get; set; }
        public NeedleShapeType ShapeType { get; set; }
        public BaseColorShader Shader { get; set; }
    }

    /// <summary>The background drawn behind an arc scale.</summary>
    public class ArcScaleBackgroundLayerComponent : GaugeElement
    {
        public ArcScaleComponent ArcScale { get; set; }
        public BackgroundLayerShapeType ShapeType { get; set; }
        public BaseColorShader Shader { get; set; }
    }

    /// <summary>A round gauge: scales, needles, labels and background layers.</summary>
    public class CircularGauge : GaugeElement, IGauge
    {
        public Rectangle Bounds { get; set; }
        public List<ArcScaleComponent> Scales { get; } = new List<ArcScaleComponent>();
        public List<ArcScaleNeedleComponent> Needles { get; } = new List<ArcScaleNeedleComponent>();
        public List<LabelComponent> Labels { get; } = new List<LabelComponent>();
        public List<ArcScaleBackgroundLayerComponent> BackgroundLayers { get; } = new List<ArcScaleBackgroundLayerComponent>();

        /// <summary>Raised by EndUpdate so the control showing the gauge redraws.</summary>
        public event EventHandler Changed;

        int _updates;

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
            if (_updates == 0)
            {
                Changed?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}

namespace DevExpress.XtraGauges.Win
{
    using DevExpress.XtraGauges.Win.Gauges.Circular;

    /// <summary>The gauges a gauge control shows.</summary>
    public class GaugeCollection : List<IGauge>
    {
        readonly GaugeControl _owner;

        public GaugeCollection(GaugeControl owner)
        {
            _owner = owner;
        }

        public new void AddRange(IEnumerable<IGauge> gauges)
        {
            foreach (IGauge g in gauges)
            {
                Add(g);
                if (g is CircularGauge cg)
                {
                    cg.Changed += (s, e) => _owner.Invalidate();
                }
            }
            _owner.Invalidate();
        }
    }

    /// <summary>
    /// A plain control holding gauges. A circular gauge is drawn as a dial in a square laid out
    /// in 250 x 250 gauge units (the units of Center and Position): the background layer's
    /// first style colour, each shown needle as a line from the start to the end angle of its
    /// scale, and each shown label centred at its position.
    /// </summary>
    public class GaugeControl : Control
    {
        public GaugeCollection Gauges { get; }

        public GaugeControl()
        {
            Gauges = new GaugeCollection(this);
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            float side = Math.Min(ClientSize.Width, ClientSize.Height);
            float left = (ClientSize.Width - side) / 2, top = (ClientSize.Height - side) / 2;
            float unit = side / 250f;
            foreach (IGauge ig in Gauges)
            {
                if (!(ig is CircularGauge cg))
                {
                    continue;
                }
                foreach (ArcScaleBackgroundLayerComponent layer in cg.BackgroundLayers)
                {
                    if (layer.Shader is StyleShader sh && !sh.StyleColor1.IsEmpty)
                    {
                        using (Brush b = new SolidBrush(sh.StyleColor1))
                        {
                            g.FillEllipse(b, left, top, side, side);
                        }
                    }
                }
                Color fore = ForeColor;
                if (cg.Scales.Count > 0 && cg.Scales[0].AppearanceTickmarkText.TextBrush != null)
                {
                    fore = cg.Scales[0].AppearanceTickmarkText.TextBrush.Color;
                }
                using (Pen p = new Pen(fore, 2))
                {
                    g.DrawEllipse(p, left + 2, top + 2, side - 4, side - 4);
                }
                Color[] needleColors = { Color.Lime, Color.OrangeRed };
                for (int i = 0; i < cg.Needles.Count; i++)
                {
                    ArcScaleNeedleComponent n = cg.Needles[i];
                    ArcScaleComponent sc = n.ArcScale;
                    if (!n.Renderable || sc == null)
                    {
                        continue;
                    }
                    float span = sc.MaxValue - sc.MinValue;
                    float f = span == 0 ? 0 : Math.Max(0, Math.Min(1, (n.Value - sc.MinValue) / span));
                    double angle = (sc.StartAngle + f * (sc.EndAngle - sc.StartAngle)) * Math.PI / 180;
                    float cx = left + sc.Center.X * unit, cy = top + sc.Center.Y * unit, r = sc.RadiusX * unit;
                    using (Pen p = new Pen(needleColors[i % 2], 3))
                    {
                        g.DrawLine(p, cx, cy, cx + (float)(r * Math.Cos(angle)), cy + (float)(r * Math.Sin(angle)));
                    }
                }
                foreach (LabelComponent label in cg.Labels)
                {
                    if (!label.Renderable)
                    {
                        continue;
                    }
                    Font font = label.AppearanceText.Font ?? Font;
                    SizeF size = g.MeasureString(label.Text, font);
                    using (Brush b = new SolidBrush(label.AppearanceText.TextBrush?.Color ?? ForeColor))
                    {
                        g.DrawString(label.Text, font, b, left + label.Position.X * unit - size.Width / 2, top + label.Position.Y * unit - size.Height / 2);
                    }
                }
            }
        }
    }
}

// Named in a `using` line only; an internal marker makes the namespace exist.
namespace DevExpress.XtraGauges.Win.Gauges.Linear { internal static class Named_By_Using { } }
