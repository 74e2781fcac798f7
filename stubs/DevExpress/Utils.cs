// Stands in for the DevExpress Utils, LookAndFeel and Skins namespaces: appearance holders,
// alignment and format settings that the project's designer code sets on controls.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, False }

    public enum HorzAlignment { Default, Near, Center, Far }

    public enum FormatType { None, DateTime }

    /// <summary>Format of a displayed value: FormatString is a composite ("{0:G20}") or plain ("MM/dd").</summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = "";

        /// <summary>The value as text in this format.</summary>
        public string Format(object value)
        {
            if (value == null || value == DBNull.Value) return "";
            if (string.IsNullOrEmpty(FormatString)) return value.ToString();
            if (FormatString.Contains("{")) return string.Format(FormatString, value);
            IFormattable f = value as IFormattable;
            return f != null ? f.ToString(FormatString, null) : value.ToString();
        }
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
    }

    /// <summary>Colours and font of a control or a grid part; applied to the owner control when set.</summary>
    public class AppearanceObject
    {
        readonly Control owner;
        Font font;
        Color foreColor, backColor;

        public AppearanceObject() { }
        public AppearanceObject(Control owner) { this.owner = owner; }

        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
        public Color BackColor2 { get; set; }

        public Font Font
        {
            get { return font ?? owner?.Font ?? Control.DefaultFont; }
            set { font = value; if (owner != null && value != null) owner.Font = value; }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; if (owner != null && !value.IsEmpty) owner.ForeColor = value; }
        }

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; if (owner != null && !value.IsEmpty) owner.BackColor = value; }
        }
    }
}

namespace DevExpress.LookAndFeel
{
    /// <summary>Skin choice of a control; kept, not drawn.</summary>
    public class UserLookAndFeel
    {
        public string SkinName { get; set; } = "";
        public bool UseDefaultLookAndFeel { get; set; } = true;
    }
}
