// Stands in for DevExpress XtraBars.Docking: a DockPanel is a Panel with a caption strip
// showing its Text.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking
{
    /// <summary>A Panel whose Text shows in a caption strip along its top.</summary>
    public class DockPanel : Panel
    {
        readonly Label caption = new Label { Dock = DockStyle.Top, Height = 20, BackColor = SystemColors.ActiveCaption, ForeColor = SystemColors.ActiveCaptionText, TextAlign = ContentAlignment.MiddleLeft };

        public DockPanel()
        {
            Controls.Add(caption);
        }

        public override string Text
        {
            get { return caption.Text; }
            set { caption.Text = value; }
        }
    }
}
