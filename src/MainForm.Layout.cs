using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Valralio.Data;
using Valralio.DataForms;

namespace Valralio
{
    /// <summary>
    /// The Layout menu: saves the open views (type, panel bounds and settings) to a file and
    /// restores them from one.
    /// </summary>
    public partial class MainForm
    {
        private const string Layout_Filter = "Layouts (.layout)|*.layout|All files|*.*";

        partial void Add_Layout_Menu()
        {
            Add_Menu_Item(layoutMenu, "Save layout...", () =>
            {
                using (SaveFileDialog dialog = new SaveFileDialog { Filter = Layout_Filter, DefaultExt = "layout" })
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        Save_Layout(dialog.FileName);
                    }
                }
            });
            Add_Menu_Item(layoutMenu, "Restore layout...", () =>
            {
                using (OpenFileDialog dialog = new OpenFileDialog { Filter = Layout_Filter })
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        Restore_Layout(dialog.FileName);
                    }
                }
            });
        }

        /// <summary>
        /// The open views as a layout: each view's type, its panel's bounds (unscrolled) and, in
        /// Text, its Get_Settings string.
        /// </summary>
        public LayoutModel Get_Layout()
        {
            LayoutModel layout = new LayoutModel { ContainerSize = views_area.ClientSize, Forms = new HashSet<LayoutFormModel>() };
            foreach (UC_BaseData view in Open_Views)
            {
                Rectangle bounds = view.Parent.Bounds;
                bounds.Offset(-views_area.AutoScrollPosition.X, -views_area.AutoScrollPosition.Y);
                layout.Forms.Add(new LayoutFormModel { FormType = view.GetType(), Text = view.Get_Settings(), Location = bounds.Location, Bounds = bounds });
            }
            return layout;
        }

        public void Save_Layout(string path)
        {
            using (FileStream file = File.Create(path))
            {
                new BinaryFormatter().Serialize(file, Get_Layout());
            }
        }

        /// <summary>
        /// Closes the open views and opens those of the layout, each handed its settings before
        /// its Data is set. A file that holds no layout is refused with a message.
        /// </summary>
        public void Restore_Layout(string path)
        {
            LayoutModel layout;
            try
            {
                using (FileStream file = File.OpenRead(path))
                {
                    layout = (LayoutModel)new BinaryFormatter().Deserialize(file);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "\"" + Path.GetFileName(path) + "\" holds no layout: " + ex.Message, "Restore layout", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Close_All_Views();
            foreach (LayoutFormModel form in layout.Forms)
            {
                if (form.FormType != null && typeof(UC_BaseData).IsAssignableFrom(form.FormType))
                {
                    Open_View(form.FormType, form.Text, form.Bounds);
                }
            }
        }
    }
}
