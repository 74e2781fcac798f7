using System.Drawing;
using System.Windows.Forms;

namespace Valralio.FormHelpers
{
    /// <summary>
    /// A dark, half-transparent form laid over an owner form while a dialog is open above it.
    /// </summary>
    public class FormDim : Form
    {
        private readonly Form owner;

        public FormDim(Form _owner, double _opacity)
        {
            owner = _owner;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            BackColor = Color.Black;
            Opacity = _opacity;
        }

        /// <summary>
        /// Shows the shade over the owner's bounds.
        /// </summary>
        public void Shadow()
        {
            Bounds = owner.Bounds;
            Show(owner);
        }
    }
}
