using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Valralio.DataTypes
{
    /// <summary>
    /// The plainest editor: one row per public field of an object (numbers, text, flags and
    /// their arrays), written back when OK is pressed. A value that does not convert to its
    /// field's type is refused with a message and the form stays open.
    /// </summary>
    public class Field_Edit_FORM : Form
    {
        private readonly object target;
        private readonly DataGridView grid = new DataGridView();
        public bool result = false;

        public Field_Edit_FORM(object _target, string title)
        {
            target = _target;
            Text = title;
            Width = 460;
            Height = 560;
            StartPosition = FormStartPosition.CenterParent;

            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.Columns.Add("FIELD", "Field");
            grid.Columns.Add("VALUE", "Value");
            grid.Columns[0].ReadOnly = true;

            // Fields of the base classes first, so the common ones (label, enable, units) lead.
            foreach (FieldInfo field in target.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).OrderBy(f => Depth(f.DeclaringType)))
            {
                // Readonly fields are skipped, as are fields whose type is not primitive or
                // string, such as enums, decimals, structs and objects.
                if (field.IsInitOnly || !Is_Editable(field.FieldType))
                    continue;
                object value = field.GetValue(target);
                if (field.FieldType.IsArray)
                {
                    Array values = (Array)value;
                    // A null array adds no rows, so its elements cannot be edited.
                    for (int i = 0; values != null && i < values.Length; i++)
                        grid.Rows.Add(field.Name + "[" + i + "]", Convert.ToString(values.GetValue(i)));
                }
                else
                {
                    grid.Rows.Add(field.Name, Convert.ToString(value));
                }
            }

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Height = 36;
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.Click += (s, e) => Close();
            Button ok = new Button();
            ok.Text = "OK";
            ok.Click += (s, e) => { if (Apply()) { result = true; Close(); } };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);

            Controls.Add(grid);
            Controls.Add(buttons);
        }

        /// <summary>
        /// Counts the base types above the given type. Object gives 0, and a class derived directly
        /// from it gives 1. OrderBy is stable, so fields within one class keep the order reflection
        /// returns.
        /// </summary>
        private static int Depth(Type type)
        {
            int depth = 0;
            for (Type t = type.BaseType; t != null; t = t.BaseType) depth++;
            return depth;
        }

        private static bool Is_Editable(Type type)
        {
            Type element = type.IsArray ? type.GetElementType() : type;
            return element.IsPrimitive || element == typeof(string);
        }

        /// <summary>
        /// Converts every row, then writes them all back; false, with a message and nothing
        /// written, at the first value that does not convert.
        /// </summary>
        public bool Apply()
        {
            List<Action> writes = new List<Action>();
            foreach (DataGridViewRow row in grid.Rows)
            {
                // A row name is either a field name or name[i], as built in the constructor.
                string name = (string)row.Cells[0].Value;
                string text = Convert.ToString(row.Cells[1].Value);
                int index = -1;
                if (name.EndsWith("]"))
                {
                    // For example, cal_value[3] gives index 3 and field cal_value.
                    index = int.Parse(name.Substring(name.IndexOf('[') + 1).TrimEnd(']'));
                    name = name.Substring(0, name.IndexOf('['));
                }
                FieldInfo field = target.GetType().GetField(name);
                Type type = (index >= 0) ? field.FieldType.GetElementType() : field.FieldType;
                object value;
                try
                {
                    // InvariantCulture expects a decimal point, as in 1.5. An empty cell fails for
                    // number types.
                    value = Convert.ChangeType(text, type, System.Globalization.CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    MessageBox.Show("'" + text + "' is not a valid value for " + row.Cells[0].Value + ".", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                if (index >= 0)
                    writes.Add(() => ((Array)field.GetValue(target)).SetValue(value, index));
                else
                    writes.Add(() => field.SetValue(target, value));
            }
            // The writes run only after every row has converted, so a refused value leaves the
            // target unchanged.
            writes.ForEach(write => write());
            return true;
        }
    }
}
