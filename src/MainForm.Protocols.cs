using System;
using System.Reflection;
using System.Windows.Forms;
using Valralio.SDM;

namespace Valralio
{
    /// <summary>
    /// The Device menu's bus entries: the receive lists of CAN1, CAN2 and RS232, the transmit
    /// lists of CAN1 and CAN2, and the protocol mode of each bus, which runs that bus's loader.
    /// </summary>
    public partial class MainForm
    {
        partial void Add_Protocols_Menu()
        {
            ToolStripMenuItem busMenu = new ToolStripMenuItem("Buses");
            deviceMenu.DropDownItems.Add(busMenu);
            Add_Menu_Item(busMenu, "CAN1 RX...", () => With_Configuration(() => Configuration.Show_CAN1RX()));
            Add_Menu_Item(busMenu, "CAN2 RX...", () => With_Configuration(() => Configuration.Show_CAN2RX()));
            Add_Menu_Item(busMenu, "CAN1 TX...", () => With_Configuration(() => Configuration.Show_CAN1TX()));
            Add_Menu_Item(busMenu, "CAN2 TX...", () => With_Configuration(() => Configuration.Show_CAN2TX()));
            Add_Menu_Item(busMenu, "RS232 RX...", () => With_Configuration(() => Configuration.Show_RS232_1_RX()));
            ToolStripMenuItem modeMenu = new ToolStripMenuItem("Protocol Mode");
            deviceMenu.DropDownItems.Add(modeMenu);
            Add_Menu_Item(modeMenu, "CAN1...", () => With_Configuration(() => Choose_Protocol_Mode("CAN1")));
            Add_Menu_Item(modeMenu, "CAN2...", () => With_Configuration(() => Choose_Protocol_Mode("CAN2")));
            Add_Menu_Item(modeMenu, "RS232...", () => With_Configuration(() => Choose_Protocol_Mode("RS232")));
            Add_Menu_Item(modeMenu, "LIN...", () => With_Configuration(() => Choose_Protocol_Mode("LIN")));
        }

        /// <summary>
        /// Fills box with the protocol modes the open configuration offers on bus ("CAN1", "CAN2",
        /// "RS232" or "LIN"), the current one selected; the box is disabled when the device has
        /// no such bus.
        /// </summary>
        public void Populate_Protocol_Modes(string bus, ComboBox box)
        {
            switch (bus)
            {
                case "CAN1": Configuration.Populate_Combo_Box_With_Can_Options(ref box, 0); break;
                case "CAN2": Configuration.Populate_Combo_Box_With_Can_Options(ref box, 1); break;
                case "RS232": Configuration.Populate_Combo_Box_With_RS232_Options(ref box, 0); break;
                case "LIN": Configuration.Populate_Combo_Box_With_Lin_Options(ref box, 0); break;
            }
        }

        /// <summary>
        /// Sets the mode at index of bus's list and runs the device's loader for that bus. The
        /// loader's result (1 loaded, 0 nothing loaded), or -1 when the device has no loader for
        /// the bus.
        /// </summary>
        public int Set_Protocol_Mode(string bus, int index)
        {
            string loader;
            switch (bus)
            {
                case "CAN1": Configuration.Set_Can_Mode(0, index); loader = "initialise_can1_template"; break;
                case "CAN2": Configuration.Set_Can_Mode(1, index); loader = "initialise_can2_template"; break;
                case "RS232": Configuration.Set_RS232_Mode(0, index); loader = "initialise_rs232_template"; break;
                default: Configuration.Set_LIN_Mode(0, index); loader = "initialise_lin_template"; break;
            }
            // Each device class has the loaders of its own buses.
            MethodInfo method = Configuration.GetType().GetMethod(loader, Type.EmptyTypes);
            if (method == null)
            {
                return -1;
            }
            return (int)method.Invoke(Configuration, null);
        }

        private void Choose_Protocol_Mode(string bus)
        {
            using (Form dialog = new Form())
            {
                dialog.Text = bus + " Protocol Mode";
                dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.ClientSize = new System.Drawing.Size(360, 80);
                ComboBox box = new ComboBox();
                box.DropDownStyle = ComboBoxStyle.DropDownList;
                box.SetBounds(10, 10, 340, 24);
                Button ok = new Button();
                ok.Text = "OK";
                ok.DialogResult = DialogResult.OK;
                ok.SetBounds(190, 44, 75, 26);
                Button cancel = new Button();
                cancel.Text = "Cancel";
                cancel.DialogResult = DialogResult.Cancel;
                cancel.SetBounds(275, 44, 75, 26);
                dialog.Controls.AddRange(new Control[] { box, ok, cancel });
                dialog.AcceptButton = ok;
                dialog.CancelButton = cancel;
                Populate_Protocol_Modes(bus, box);
                if (!box.Enabled)
                {
                    MessageBox.Show("This device has no " + bus + " bus.", "Protocol Mode", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (dialog.ShowDialog(this) == DialogResult.OK && box.SelectedIndex >= 0)
                {
                    int result = Set_Protocol_Mode(bus, box.SelectedIndex);
                    if (result < 0)
                    {
                        MessageBox.Show("This device loads no protocol for " + bus + ".", "Protocol Mode", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }
    }
}
