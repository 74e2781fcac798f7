using System;
using System.Windows.Forms;

namespace Valralio.SDM
{
    /// <summary>
    /// Asks where to open a configuration from. result: 0 cancelled, 1 Desktop, 2 Documents,
    /// 3 sample configurations, 4 useful configurations, 5 the last folder used.
    /// </summary>
    public class Select_Config_Open_Location : Form
    {
        public int result = 0;

        public Select_Config_Open_Location()
        {
            Text = "Open Configuration From";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            Width = 280;
            Height = 290;

            string[] choices = { "Desktop", "Documents", "Sample Configurations", "Useful Configurations", "Last Folder Used", "Cancel" };
            for (int i = 0; i < choices.Length; i++)
            {
                Button button = new Button();
                button.Text = choices[i];
                button.Width = 230;
                button.Height = 32;
                button.Left = 15;
                // 38 px per row: 32 px of button plus a 6 px gap.
                button.Top = 10 + i * 38;
                // Buttons 0 to 4 give results 1 to 5, and Cancel (i = 5) wraps to 0, which is what
                // closing the window also leaves.
                int choice = (i + 1) % 6;
                // choice is a fresh local each pass, so each handler keeps its own value rather
                // than the final one.
                button.Click += (s, e) => { result = choice; Close(); };
                Controls.Add(button);
            }
        }
    }
}
