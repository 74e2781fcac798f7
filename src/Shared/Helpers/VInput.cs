/*
 * Shows a small fixed-size modal form with a prompt, a text box preset to default_text, and OK and
 * Cancel buttons, and returns the typed string on OK and null otherwise.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Valralio.Shared.Helpers
{
    /// <summary>
    /// A one-line text question in a small modal dialog.
    /// </summary>
    public static class VInput
    {
        /// <summary>
        /// Asks for a line of text, offering default_text; gives the text (a string) on OK and
        /// null on Cancel.
        /// </summary>
        public static object ShowInputDialog(string prompt, string title, string default_text)
        {
            using (Form dialog = new Form())
            {
                dialog.Text = title;
                dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.MinimizeBox = false;
                dialog.MaximizeBox = false;
                dialog.ShowInTaskbar = false;
                dialog.ClientSize = new Size(360, 110);

                Label label = new Label() { Text = prompt, Location = new Point(10, 10), Size = new Size(340, 20) };
                TextBox input = new TextBox() { Text = default_text, Location = new Point(10, 35), Size = new Size(340, 20) };
                // Each button's DialogResult closes the modal form with that result, so no click
                // handlers are needed.
                Button ok = new Button() { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(194, 72) };
                Button cancel = new Button() { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(275, 72) };
                dialog.Controls.AddRange(new Control[] { label, input, ok, cancel });
                // Enter presses OK and Escape presses Cancel.
                dialog.AcceptButton = ok;
                dialog.CancelButton = cancel;

                // Closing the form from the title bar also gives Cancel, so that returns null too.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // An empty box returns an empty string, which callers can tell apart from
                    // Cancel's null.
                    return input.Text;
                }
                return null;
            }
        }
    }
}
