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

        /// <summary>Keeps the caption docked first, so a filling control sits below it.</summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            caption.SendToBack();
        }

        public override string Text
        {
            get { return caption.Text; }
            set { caption.Text = value; }
        }
    }
}
