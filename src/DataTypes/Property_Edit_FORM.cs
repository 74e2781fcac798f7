using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Valralio.DataTypes
{
    /// <summary>
    /// The plainest editor for an object whose values are properties: a property grid of its
    /// settable properties that writes each change straight into the object.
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
            grid.SelectedObject = new Settable_Properties(target);
            Button close = new Button();
            close.Text = "Close";
            close.Dock = DockStyle.Bottom;
            close.Click += (s, e) => Close();
            Controls.Add(grid);
            Controls.Add(close);
            CancelButton = close;
        }

        /// <summary>
        /// Shows only the settable properties of the target (not its read-only ones or the list
        /// columns named after them).
        /// </summary>
        private class Settable_Properties : CustomTypeDescriptor
        {
            private readonly object target;

            public Settable_Properties(object _target)
            {
                target = _target;
            }

            public override PropertyDescriptorCollection GetProperties()
            {
                return GetProperties(null);
            }

            public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
            {
                List<PropertyDescriptor> list = new List<PropertyDescriptor>();
                foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(target))
                {
                    if (!pd.IsReadOnly)
                        list.Add(pd);
                }
                return new PropertyDescriptorCollection(list.ToArray());
            }

            public override object GetPropertyOwner(PropertyDescriptor pd)
            {
                return target;
            }
        }
    }
}
