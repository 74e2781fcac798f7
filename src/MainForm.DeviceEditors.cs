using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Valralio.DataTypes;

namespace Valralio
{
    /// <summary>
    /// The Device menu's editors of the open configuration: the item lists (inputs, outputs,
    /// channels, flags and alarms, log and flag buffer, single items), the functions overview,
    /// track setup, engine log parameters and review datasets. Each edits the configuration in
    /// place, so Save writes what was edited.
    /// </summary>
    public partial class MainForm
    {
        partial void Add_Device_Editors_Menu()
        {
            deviceMenu.DropDownItems.Add(new ToolStripSeparator());
            Add_Editor(deviceMenu, "Analog Inputs...", () => Configuration.AN_Inputs, () => Configuration.Show_Analog_Inputs());
            Add_Editor(deviceMenu, "Digital Inputs...", () => Configuration.DI_Inputs, () => Configuration.Show_Digital_Inputs());
            Add_Editor(deviceMenu, "Frequency Inputs...", () => Configuration.FREQ_Inputs, () => Configuration.Show_Frequency_Inputs());
            Add_Editor(deviceMenu, "Aux Outputs...", () => Configuration.AUX_Outputs, () => Configuration.Show_Aux_Outputs());
            Add_Editor(deviceMenu, "LED Outputs...", () => Configuration.LED_Outputs, () => Configuration.Show_LED_Outputs());
            Add_Editor(deviceMenu, "Internal Channels...", () => Configuration.INT_Channels, () => Configuration.Show_Intern_Channels());
            Add_Editor(deviceMenu, "Math Channels...", () => Configuration.MATH_Channels, () => Configuration.Show_Math_Channels());
            Add_Editor(deviceMenu, "Custom Flags...", () => Configuration.FLAGS_Custom, () => Configuration.Show_Custom_Flags());
            Add_Editor(deviceMenu, "Custom Alarms...", () => Configuration.ALARMS_Custom, () => Configuration.Show_Custom_Alarms());
            Add_Editor(deviceMenu, "Log Buffer...", () => Configuration.LogBuffer, () => Configuration.Show_Log_Buffer());
            Add_Editor(deviceMenu, "Flag Buffer...", () => Configuration.FlagBuffer, () => Configuration.Show_Flag_Buffer());
            Add_Editor(deviceMenu, "Single Data Item...", () => Configuration.LogBuffer, () => Pick_Item(Configuration.LogBuffer, "Data Item", Configuration.Show_Single_Data_Item));
            Add_Editor(deviceMenu, "Single Flag Item...", () => Configuration.FlagBuffer, () => Pick_Item(Configuration.FlagBuffer, "Flag Item", Configuration.Show_Single_Flag_Item));
            Add_Menu_Item(deviceMenu, "Functions Overview...", () => With_Configuration(() => Configuration.Show_Functions_Overview()));
            Add_Menu_Item(deviceMenu, "Track Setup...", () => With_Configuration(() => Configuration.Show_Track_Setup()));
            Add_Editor(deviceMenu, "Engine Log Parameters...", () => Configuration.ENG_LOG_PARAMETERS, () => Configuration.Show_Engine_Log_Parameters_Setup());
            Add_Menu_Item(deviceMenu, "Review Datasets...", () => With_Configuration(Show_Review_Datasets));
        }

        /// <summary>
        /// A menu entry that opens an editor of the open configuration's list, or says that the
        /// list is empty (the editors open nothing for an empty list).
        /// </summary>
        private void Add_Editor(ToolStripMenuItem menu, string text, Func<List<object>> list, Action show)
        {
            Add_Menu_Item(menu, text, () => With_Configuration(() =>
            {
                if (list().Count == 0)
                    MessageBox.Show("This " + Configuration.device_type_str + " configuration has no " + text.TrimEnd('.').ToLower() + " (a buffer holds only enabled items).", "Device", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    show();
            }));
        }

        /// <summary>
        /// Asks which item of a compiled buffer to edit, then opens it.
        /// </summary>
        private void Pick_Item(List<object> buffer, string what, Action<int> show)
        {
            List<string> names = new List<string>();
            foreach (object item in buffer)
                names.Add(((Data_Item)item).label);
            int picked = Pick_FORM.Pick("Pick a " + what, names, 0);
            if (picked >= 0)
                show(picked);
        }

        private void Show_Review_Datasets()
        {
            if (Configuration.DEVICE_review_datasets_number == 0)
                MessageBox.Show("The " + Configuration.device_type_str + " has no review datasets.", "Device", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                Configuration.Show_Review_Datasets();
        }
    }
}
