using System;
using System.Windows.Forms;
using Valralio.SDM;

namespace Valralio
{
    /// <summary>
    /// The Device menu: a new default configuration of each device class, open and save as
    /// .lcf, export the memory dump and show the report. The open configuration is kept here;
    /// the editors change this one.
    /// </summary>
    public partial class MainForm
    {
        /// <summary>
        /// The device configuration open in the main window, or null.
        /// </summary>
        public Valralio_Config Configuration { get; private set; }

        private string configuration_name = "";

        partial void Add_Device_Menu()
        {
            ToolStripMenuItem newMenu = new ToolStripMenuItem("New Configuration");
            deviceMenu.DropDownItems.Add(newMenu);
            Add_Menu_Item(newMenu, "SDM 100", () => Set_Configuration(new SDM_100_Config(), "new"));
            Add_Menu_Item(newMenu, "SDM 101", () => Set_Configuration(new SDM_101_Config(), "new"));
            Add_Menu_Item(newMenu, "SDM 300", () => Set_Configuration(new SDM_300_Config(), "new"));
            Add_Menu_Item(newMenu, "SDM 301", () => Set_Configuration(new SDM_301_Config(), "new"));
            Add_Menu_Item(newMenu, "SDM 500 GPS", () => Set_Configuration(new SDM_500GPS_Config(), "new"));
            Add_Menu_Item(newMenu, "SDM 700", () => Set_Configuration(new SDM_700_Config(), "new"));
            Add_Menu_Item(newMenu, "RIM 200", () => Set_Configuration(new RIM_200_Config(), "new"));
            Add_Menu_Item(newMenu, "VMU 900", () => Set_Configuration(new VMU_900_Config(), "new"));
            Add_Menu_Item(deviceMenu, "Open Configuration (.lcf)...", Open_Configuration);
            Add_Menu_Item(deviceMenu, "Save Configuration (.lcf)...", () => With_Configuration(Save_Configuration));
            Add_Menu_Item(deviceMenu, "Export Memory Dump...", () => With_Configuration(() => Configuration.Export_Calibration_FRAM_Array()));
            Add_Menu_Item(deviceMenu, "Configuration Report...", () => With_Configuration(() => Configuration.Configuration_Report()));
        }

        /// <summary>
        /// A new default configuration of the class the loader's device type names, or null for a
        /// type no class here serves.
        /// </summary>
        public static Valralio_Config Create_Configuration(int device_type)
        {
            switch (device_type)
            {
                case Valralio_Config.DEVICE_TYPE_SDM100: return new SDM_100_Config();
                case Valralio_Config.DEVICE_TYPE_SDM101: return new SDM_101_Config();
                case Valralio_Config.DEVICE_TYPE_RIM200: return new RIM_200_Config();
                case Valralio_Config.DEVICE_TYPE_SDM300: return new SDM_300_Config();
                case Valralio_Config.DEVICE_TYPE_SDM301: return new SDM_301_Config();
                case Valralio_Config.DEVICE_TYPE_SDM500GPS: return new SDM_500GPS_Config();
                case Valralio_Config.DEVICE_TYPE_SDM700: return new SDM_700_Config();
                case Valralio_Config.DEVICE_TYPE_VMU900: return new VMU_900_Config();
                default: return null;
            }
        }

        /// <summary>
        /// Makes config the open configuration. It is compiled at once, so its log and flag
        /// buffers are up to date for the report and the editors.
        /// </summary>
        private void Set_Configuration(Valralio_Config config, string name)
        {
            byte[] image = new byte[config.fram_buffer_config_write.Length];
            config.Convert_Settings_To_Array(ref image);
            Configuration = config;
            configuration_name = name;
            Text = "Valralio - " + config.device_type_str + " " + configuration_name;
        }

        private void With_Configuration(Action action)
        {
            if (Configuration == null)
            {
                MessageBox.Show("No device configuration is open. Make a new one or open one first.", "Device", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            action();
        }

        private void Open_Configuration()
        {
            byte[] raw = new byte[65536];
            string name;
            int device_type = Valralio_Config.Load_Configuration_From_File(ref raw, out name);
            if (device_type == 0)
                return;
            Valralio_Config config = Create_Configuration(device_type);
            if (config == null)
            {
                MessageBox.Show("There is no configuration for unit type " + device_type + ".", "Open Configuration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Array.Copy(raw, config.fram_buffer_config_read, raw.Length);
            config.Convert_Array_To_Settings();
            Configuration = config;
            configuration_name = name;
            Text = "Valralio - " + config.device_type_str + " " + configuration_name;
        }

        private void Save_Configuration()
        {
            string name;
            Configuration.Save_Configuration_To_File(out name);
            if (name.Length > 0)
            {
                configuration_name = name;
                Text = "Valralio - " + Configuration.device_type_str + " " + configuration_name;
            }
        }
    }
}
