using System;
using System.Text;
using System.Windows.Forms;
using Valralio.DataTypes;

namespace Valralio.SDM
{
    /// <summary>
    /// Shows a text report of a configuration: the unit, its buses, the enabled inputs and
    /// outputs, the compiled log and flag buffers and the track. proceed is true when the user
    /// chose Print.
    /// </summary>
    public class Valralio_Config_Report : Form
    {
        public bool proceed = false;
        public readonly TextBox report = new TextBox();

        public Valralio_Config_Report(Valralio_Config config)
        {
            Text = "Configuration Report";
            Width = 720;
            Height = 640;
            StartPosition = FormStartPosition.CenterScreen;

            report.Multiline = true;
            report.ReadOnly = true;
            report.ScrollBars = ScrollBars.Both;
            report.WordWrap = false;
            report.Dock = DockStyle.Fill;
            // A fixed-width font keeps the padded columns of the report lined up.
            report.Font = new System.Drawing.Font("Courier New", 9);
            report.Text = Build_Report(config);
            // Clears the selection the text box gets on first focus, so the report does not open
            // all highlighted.
            Shown += (s, e) => report.Select(0, 0);

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Height = 36;
            Button close = new Button();
            close.Text = "Close";
            close.Click += (s, e) => Close();
            Button print = new Button();
            print.Text = "Print";
            print.Click += (s, e) => { proceed = true; Close(); };
            // With right-to-left flow, Close sits rightmost and Print to its left.
            buttons.Controls.Add(close);
            buttons.Controls.Add(print);

            Controls.Add(report);
            Controls.Add(buttons);
        }

        /// <summary>
        /// The report text, one section per part of the configuration.
        /// </summary>
        public static string Build_Report(Valralio_Config config)
        {
            StringBuilder text = new StringBuilder();
            text.AppendLine("UNIT            " + config.device_type_str + " (" + config.device_type + ")");
            // The version is padded to three digits, e.g. 7 gives "007".
            text.AppendLine("VERSION         " + config.version.ToString("000"));
            // The notes are char arrays padded with '\0'. Trimming keeps the trailing nulls out of
            // the text.
            text.AppendLine("NOTES           " + new string(config.notes1).TrimEnd('\0') + " " + new string(config.notes2).TrimEnd('\0'));
            text.AppendLine();
            for (int i = 0; i < config.CAN_Buses.Count; i++)
            {
                CAN_Protocol bus = (CAN_Protocol)config.CAN_Buses[i];
                text.AppendLine("CAN " + bus.hardware.CAN_Port + "           mode " + bus.rx_mode + "  " + bus.hardware.name + "  rx " + bus.rx_list.Count + "  tx " + bus.tx_list.Count);
            }
            for (int i = 0; i < config.RS232_Buses.Count; i++)
            {
                RS232_Protocol bus = (RS232_Protocol)config.RS232_Buses[i];
                text.AppendLine("RS232 " + bus.hardware.RS232_Port + "         mode " + bus.rx_mode + "  " + bus.hardware.name + "  rx " + bus.rx_list.Count);
            }
            for (int i = 0; i < config.LIN_Buses.Count; i++)
            {
                LIN_Protocol bus = (LIN_Protocol)config.LIN_Buses[i];
                text.AppendLine("LIN " + bus.hardware.RS232_Port + "           mode " + bus.rx_mode + "  " + bus.hardware.name + "  rx " + bus.rx_list.Count);
            }
            text.AppendLine();
            Append_Items(text, "ANALOGUE INPUTS", config.AN_Inputs);
            Append_Items(text, "DIGITAL INPUTS", config.DI_Inputs);
            Append_Items(text, "FREQUENCY INPUTS", config.FREQ_Inputs);
            Append_Items(text, "AUX OUTPUTS", config.AUX_Outputs);
            Append_Items(text, "LED OUTPUTS", config.LED_Outputs);
            Append_Items(text, "INTERNAL CHANNELS", config.INT_Channels);
            Append_Items(text, "MATH CHANNELS", config.MATH_Channels);
            Append_Items(text, "CUSTOM FLAGS", config.FLAGS_Custom);
            Append_Items(text, "CUSTOM ALARMS", config.ALARMS_Custom);

            text.AppendLine("LOG BUFFER (" + config.LogBuffer.Count + " items)");
            foreach (Data_Item item in config.LogBuffer)
            {
                // {0,4} right-aligns the index in four places, and {1,-10} left-aligns the source
                // in ten. For example, index 12 from "CAN 1" gives "    12  CAN 1     ".
                text.AppendLine(string.Format("  {0,4}  {1,-10} {2,-24} units {3}/{4}  rate {5}", item.reference_idx, item.SOURCE, item.label, item.internal_units, item.display_units, item.log_rate));
            }
            text.AppendLine("FLAG BUFFER (" + config.FlagBuffer.Count + " items)");
            foreach (Data_Item item in config.FlagBuffer)
            {
                text.AppendLine(string.Format("  {0,4}  {1,-10} {2}", item.reference_idx, item.SOURCE, item.label));
            }
            text.AppendLine();
            text.AppendLine("TRACK           " + config.racetrack.NAME + "  " + config.racetrack.COUNTRY);
            text.AppendLine("DISPLAY PAGES   " + config.Display_Pages.Count);
            text.AppendLine("SETTINGS        " + config.Settings.Count);
            return text.ToString();
        }

        /// <summary>
        /// One line per enabled item of a list, after the list's name and its count.
        /// </summary>
        private static void Append_Items(StringBuilder text, string title, System.Collections.Generic.List<object> items)
        {
            // An empty list prints nothing, not even its heading. A list with none enabled still
            // prints "(0 of N enabled)".
            if (items.Count == 0)
                return;
            int enabled = 0;
            // Every entry is cast to Data_Item; an entry of another type throws
            // InvalidCastException.
            foreach (Data_Item item in items)
            {
                // Only enabled == 1 counts as enabled; any other value is skipped in both passes.
                if (item.enabled == 1) enabled++;
            }
            text.AppendLine(title + " (" + enabled + " of " + items.Count + " enabled)");
            foreach (Data_Item item in items)
            {
                if (item.enabled == 1)
                    text.AppendLine(string.Format("  {0,-10} {1}", item.SOURCE, item.label));
            }
        }
    }
}
