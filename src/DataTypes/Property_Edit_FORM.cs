using System.Windows.Forms;

namespace Valralio.DataTypes
{
    /// <summary>
    /// The plainest editor for an object whose values are properties: a property grid that
    /// writes each change straight into the object.
    /// </summary>
    public class Property_Edit_FORM : Form
    {
        public Property_Edit_FORM(object target, string title)
        {
            Text = title;
            Width = 360;
            Height = 300;
            StartPosition = FormStartPosition.CenterParent;
            PropertyGrid grid = new PropertyGrid();
            grid.Dock = DockStyle.Fill;
            grid.ToolbarVisible = false;
            grid.SelectedObject = target;
            Button close = new Button();
            close.Text = "Close";
            close.Dock = DockStyle.Bottom;
            close.Click += (s, e) => Close();
            Controls.Add(grid);
            Controls.Add(close);
            CancelButton = close;
        }
    }
}
