// Stand-in for the DevExpress XtraGauges library (gauge control, circular gauges, arc scales,
// needles and labels): plain objects that keep the values the views give them. The gauge control
// is a plain control that writes each gauge's labels and needle values as text.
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
    /// A plain control holding gauges; it writes each circular gauge's labels and needle values.
    /// </summary>
    public class GaugeControl : Control
    {
        public GaugeCollection Gauges { get; }

        public GaugeControl()
        {
            Gauges = new GaugeCollection(this);
            DoubleBuffered = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            float y = 4;
            foreach (IGauge g in Gauges)
            {
                if (!(g is CircularGauge cg))
                {
                    continue;
                }
                foreach (LabelComponent label in cg.Labels)
                {
                    if (label.Renderable)
                    {
                        Color c = label.AppearanceText.TextBrush?.Color ?? ForeColor;
                        using (Brush b = new SolidBrush(c))
                        {
                            e.Graphics.DrawString(label.Text, label.AppearanceText.Font ?? Font, b, 4, y);
                        }
                        y += (label.AppearanceText.Font ?? Font).GetHeight(e.Graphics) + 2;
                    }
                }
                foreach (ArcScaleNeedleComponent needle in cg.Needles)
                {
                    if (needle.Renderable && needle.ArcScale != null)
                    {
                        string text = needle.Value + "  [" + needle.ArcScale.MinValue + " .. " + needle.ArcScale.MaxValue + "]";
                        using (Brush b = new SolidBrush(ForeColor))
                        {
                            e.Graphics.DrawString(text, Font, b, 4, y);
                        }
                        y += Font.GetHeight(e.Graphics) + 2;
                    }
                }
            }
        }
    }
}
