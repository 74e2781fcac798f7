using System;
using System.Globalization;
using System.Windows.Forms;

namespace Valralio.DataTypes
{
    /// <summary>
    /// Edits one CAN transmit message in place: id (hex), enable, length, rate, and for each of
    /// the eight data slots whether it is fixed, its fixed value or source parameter, mask, shift
    /// and offset. OK writes the values to the message; a value out of its range is refused.
    /// </summary>
    public class CAN_TX_Message_Setup_FORM : Form
    {
        private readonly CAN_TX_Message message;
        private readonly TextBox id_box = new TextBox();
        private readonly CheckBox enabled_box = new CheckBox();
        private readonly ComboBox dlc_box = new ComboBox();
        private readonly ComboBox rate_box = new ComboBox();
        private readonly DataGridView slots = new DataGridView();
        /// <summary>
        /// Set to true only when OK passes Apply. Cancel, or closing the window, leaves it false.
        /// </summary>
        public bool result = false;

        /// <summary>
        /// The form keeps the message passed in and edits it directly. Nothing is written until
        /// Apply succeeds.
        /// </summary>
        public CAN_TX_Message_Setup_FORM(ref CAN_TX_Message _message)
        {
            message = _message;
            Text = "CAN TX Message";
            Width = 640;
            Height = 420;
            StartPosition = FormStartPosition.CenterParent;

            Label id_label = new Label();
            id_label.Text = "ID (hex)";
            id_label.SetBounds(10, 14, 60, 20);
            id_box.SetBounds(75, 10, 90, 24);
            id_box.Text = message.id.ToString("X");
            enabled_box.Text = "Enabled";
            enabled_box.SetBounds(180, 10, 80, 24);
            enabled_box.Checked = message.enabled == 1;
            dlc_box.DropDownStyle = ComboBoxStyle.DropDownList;
            dlc_box.Items.AddRange(CAN_TX_Message.dlc_options);
            dlc_box.SetBounds(270, 10, 100, 24);
            // A dlc of 1-8 maps to list index 0-7, and values outside that range are clamped. For
            // example, 0 shows as index 0 and 12 as index 7, so OK would then store 1 or 8.
            dlc_box.SelectedIndex = Math.Max(0, Math.Min(7, message.dlc - 1));
            rate_box.DropDownStyle = ComboBoxStyle.DropDownList;
            rate_box.Items.AddRange(CAN_TX_Message.frequency_options);
            rate_box.SetBounds(380, 10, 100, 24);
            // A rate not found in ticks_5ms_values gives -1 from IndexOf, which falls back to the
            // first option.
            rate_box.SelectedIndex = Math.Max(0, Array.IndexOf(CAN_TX_Message.ticks_5ms_values, message.frequency_10ms));
            Controls.Add(id_label);
            Controls.Add(id_box);
            Controls.Add(enabled_box);
            Controls.Add(dlc_box);
            Controls.Add(rate_box);

            slots.SetBounds(10, 44, 600, 290);
            slots.AllowUserToAddRows = false;
            slots.AllowUserToDeleteRows = false;
            slots.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            slots.Columns.Add(new DataGridViewCheckBoxColumn() { Name = "FIXED", HeaderText = "Fixed" });
            slots.Columns.Add("VALUE", "Fixed value");
            slots.Columns.Add("PARAMETER", "Parameter");
            slots.Columns.Add("MASK", "Mask (hex)");
            slots.Columns.Add("SHIFT", "Shift");
            slots.Columns.Add("OFFSET", "Offset");
            for (int i = 0; i < 8; i++)
            {
                // The mask is shown as four hex digits, for example 255 as 00FF, and Apply reads
                // it back as hex.
                slots.Rows.Add(message.is_fixed[i] == 1, message.fixed_value[i].ToString(), message.parameter[i].ToString(),
                    message.mask[i].ToString("X4"), message.shift[i].ToString(), message.offset[i].ToString());
                slots.Rows[i].HeaderCell.Value = "DATA" + (i + 1);
            }
            Controls.Add(slots);

            Button ok = new Button();
            ok.Text = "OK";
            ok.SetBounds(440, 342, 80, 28);
            // The form closes on OK only when Apply accepts every value.
            ok.Click += (s, e) => { if (Apply()) { result = true; Close(); } };
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.SetBounds(530, 342, 80, 28);
            cancel.Click += (s, e) => Close();
            Controls.Add(ok);
            Controls.Add(cancel);
        }

        /// <summary>
        /// Writes the form to the message; false, with a message, when a value is out of range:
        /// id above 0x1FFFFFFF, a parameter above 511, a shift above 31, an offset above 7.
        /// </summary>
        public bool Apply()
        {
            UInt32 id;
            // HexNumber does not accept a 0x prefix. Ids up to 0x1FFFFFFF, the 29-bit extended CAN
            // range, are allowed.
            if (!UInt32.TryParse(id_box.Text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out id) || id > 0x1FFFFFFF)
                return Refuse("ID " + id_box.Text);
            // Every slot is parsed into local arrays first, so a refused value leaves the message
            // untouched.
            byte[] fixed_value = new byte[8];
            UInt16[] parameter = new UInt16[8];
            UInt16[] mask = new UInt16[8];
            int[] shift = new int[8];
            byte[] offset = new byte[8];
            for (int i = 0; i < 8; i++)
            {
                DataGridViewCellCollection cells = slots.Rows[i].Cells;
                // The fixed value must fit in a byte (0-255). Blank or negative text is refused.
                if (!byte.TryParse(Convert.ToString(cells[1].Value), out fixed_value[i])) return Refuse("DATA" + (i + 1) + " value");
                if (!UInt16.TryParse(Convert.ToString(cells[2].Value), out parameter[i]) || parameter[i] > 511) return Refuse("DATA" + (i + 1) + " parameter");
                if (!UInt16.TryParse(Convert.ToString(cells[3].Value), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out mask[i])) return Refuse("DATA" + (i + 1) + " mask");
                if (!int.TryParse(Convert.ToString(cells[4].Value), out shift[i]) || shift[i] < 0 || shift[i] > 31) return Refuse("DATA" + (i + 1) + " shift");
                if (!byte.TryParse(Convert.ToString(cells[5].Value), out offset[i]) || offset[i] > 7) return Refuse("DATA" + (i + 1) + " offset");
            }
            message.id = id;
            message.enabled = (byte)(enabled_box.Checked ? 1 : 0);
            // List index 0-7 becomes dlc 1-8.
            message.dlc = (byte)(dlc_box.SelectedIndex + 1);
            message.frequency_10ms = CAN_TX_Message.ticks_5ms_values[rate_box.SelectedIndex];
            for (int i = 0; i < 8; i++)
            {
                // Cell 0 belongs to the check box column and is seeded with a bool for every row,
                // so this cast holds.
                message.is_fixed[i] = (byte)((bool)slots.Rows[i].Cells[0].Value ? 1 : 0);
                message.fixed_value[i] = fixed_value[i];
                message.parameter[i] = parameter[i];
                message.mask[i] = mask[i];
                message.shift[i] = shift[i];
                message.offset[i] = offset[i];
            }
            return true;
        }

        private bool Refuse(string what)
        {
            MessageBox.Show(what + " is out of range.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }
    }
}
