using System.Collections.Generic;
using System.Windows.Forms;

namespace Valralio.DataTypes
{
    /// <summary>
    /// Picks one of a list of names.
    /// </summary>
    public class Pick_FORM : Form
    {
        private readonly ListBox list = new ListBox();
        public int picked = -1;

        public Pick_FORM(string title, List<string> names, int current)
        {
            Text = title;
            Width = 320;
            Height = 420;
            StartPosition = FormStartPosition.CenterParent;
            list.Dock = DockStyle.Fill;
            list.Items.AddRange(names.ToArray());
            // A current index outside the list leaves nothing selected, so OK without a click
            // gives -1.
            if (current >= 0 && current < names.Count)
                list.SelectedIndex = current;
            list.DoubleClick += (s, e) => Accept();
            Button ok = new Button();
            ok.Text = "OK";
            ok.Dock = DockStyle.Bottom;
            ok.Click += (s, e) => Accept();
            Controls.Add(list);
            Controls.Add(ok);
            AcceptButton = ok;
        }

        private void Accept()
        {
            // SelectedIndex is -1 when nothing is selected, so accepting with no selection reports
            // no pick.
            picked = list.SelectedIndex;
            Close();
        }

        /// <summary>
        /// The index picked, or -1 when the form is closed without a pick.
        /// </summary>
        public static int Pick(string title, List<string> names, int current)
        {
            // Close does not dispose a form shown with ShowDialog, so picked can still be read
            // after the dialog returns; the using block disposes it afterwards.
            using (Pick_FORM form = new Pick_FORM(title, names, current))
            {
                form.ShowDialog();
                return form.picked;
            }
        }
    }
}
