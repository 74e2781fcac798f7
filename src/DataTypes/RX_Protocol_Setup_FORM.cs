using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Valralio.DataTypes
{
    /// <summary>
    /// Lists the items a CAN or RS232 bus receives, on a copy of the bus: Add, Edit and Delete
    /// change the copy, OK sets result so the caller takes mycanprotocol or myrs232protocol. A
    /// bus whose protocol is fixed (not editable) is shown only.
    /// </summary>
    public class RX_Protocol_Setup_FORM : Form
    {
        public bool result = false;
        public CAN_Protocol mycanprotocol;
        public RS232_Protocol myrs232protocol;

        private readonly List<object> rows = new List<object>();
        private readonly DataGridView grid = new DataGridView();
        private readonly bool editable;

        public RX_Protocol_Setup_FORM(CAN_Protocol protocol)
        {
            // The form edits what Copy returns. The caller's bus changes only if it takes
            // mycanprotocol after OK.
            mycanprotocol = protocol.Copy();
            // rows holds the same item objects as rx_list, in grid order. Sync rebuilds rx_list
            // from rows after each change, so the two never drift apart.
            rows.AddRange(mycanprotocol.rx_list);
            // Only a value of exactly 1 enables Add, Edit and Delete. Any other value shows the
            // list read-only.
            editable = mycanprotocol.hardware.CAN_Editable == 1;
            Build("CAN " + protocol.hardware.CAN_Port + " RX  " + protocol.hardware.name);
        }

        public RX_Protocol_Setup_FORM(RS232_Protocol protocol)
        {
            // rx_list is a new list of MemberwiseCopy results. The other fields are assigned from
            // the caller's bus as they stand.
            myrs232protocol = new RS232_Protocol();
            myrs232protocol.hardware = protocol.hardware;
            myrs232protocol.rx_mode = protocol.rx_mode;
            myrs232protocol.protocol_templates = protocol.protocol_templates;
            myrs232protocol.refLogBuffer = protocol.refLogBuffer;
            myrs232protocol.rx_list = protocol.rx_list.ConvertAll(item => (RS232_Data_Item)item.MemberwiseCopy());
            rows.AddRange(myrs232protocol.rx_list);
            editable = myrs232protocol.hardware.RS232_Editable == 1;
            Build("RS232 " + protocol.hardware.RS232_Port + " RX  " + protocol.hardware.name);
        }

        private void Build(string title)
        {
            Text = title;
            Width = 640;
            Height = 480;
            StartPosition = FormStartPosition.CenterParent;

            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.MultiSelect = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.Columns.Add("SOURCE", "Source");
            grid.Columns.Add("LABEL", "Label");
            grid.Columns.Add("ID", "Id");
            grid.Columns.Add("START", "Start byte");
            grid.Columns.Add("LENGTH", "Length");
            grid.Columns.Add("UNITS", "Units");
            // A double click reaches Edit whether or not the buttons are enabled, so Edit checks
            // editable itself.
            grid.DoubleClick += (s, e) => Edit();

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            // With right-to-left flow the first button added sits rightmost: Cancel at the right,
            // Add at the left.
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Height = 36;
            Add_Button(buttons, "Cancel", () => Close());
            Add_Button(buttons, "OK", () => { result = true; Close(); });
            Add_Button(buttons, "Delete", Delete).Enabled = editable;
            Add_Button(buttons, "Edit", Edit).Enabled = editable;
            Add_Button(buttons, "Add", Add).Enabled = editable;

            Controls.Add(grid);
            Controls.Add(buttons);
            Fill_Grid();
        }

        private Button Add_Button(FlowLayoutPanel panel, string text, Action action)
        {
            Button button = new Button();
            button.Text = text;
            button.Click += (s, e) => action();
            panel.Controls.Add(button);
            return button;
        }

        private void Fill_Grid()
        {
            grid.Rows.Clear();
            // Every row is cast to Data_Item. An RS232 row leaves the Id column empty.
            foreach (Data_Item item in rows)
            {
                CAN_Data_Item can = item as CAN_Data_Item;
                RS232_Data_Item serial = item as RS232_Data_Item;
                // The CAN id shows in hex, e.g. 416 gives "0x1A0".
                grid.Rows.Add(item.SOURCE, item.label, (can != null) ? "0x" + can.id.ToString("X") : "",
                    (can != null) ? can.start_byte.ToString() : serial.start_byte.ToString(),
                    (can != null) ? can.length.ToString() : serial.length.ToString(),
                    item.internal_units + "/" + item.display_units);
            }
        }

        private void Sync()
        {
            if (mycanprotocol != null)
            {
                mycanprotocol.rx_list.Clear();
                foreach (CAN_Data_Item item in rows) mycanprotocol.rx_list.Add(item);
            }
            else
            {
                myrs232protocol.rx_list.Clear();
                foreach (RS232_Data_Item item in rows) myrs232protocol.rx_list.Add(item);
            }
            Fill_Grid();
        }

        private void Add()
        {
            Data_Item item;
            RX_Item_Setup_FORM form;
            if (mycanprotocol != null)
            {
                CAN_Data_Item can = new CAN_Data_Item();
                // Port 2 takes the CAN2 conversion; any other port number takes CAN1.
                can.type = (mycanprotocol.hardware.CAN_Port == 2) ? Conversion.CAN2_CONVERSION : Conversion.CAN1_CONVERSION;
                item = can;
                form = new RX_Item_Setup_FORM(ref can);
            }
            else
            {
                RS232_Data_Item serial = new RS232_Data_Item();
                item = serial;
                form = new RX_Item_Setup_FORM(ref serial);
            }
            form.ShowDialog();
            // Any result other than 1 drops the new item, and rows stays unchanged.
            if (form.result == 1)
            {
                rows.Add(item);
                Sync();
            }
        }

        private void Edit()
        {
            if (!editable || grid.CurrentRow == null)
                return;
            ((Data_Item)rows[grid.CurrentRow.Index]).Show_Form();
            Sync();
        }

        private void Delete()
        {
            if (grid.CurrentRow == null)
                return;
            // The grid row index equals the rows index, because Fill_Grid adds one grid row per
            // entry in order.
            rows.RemoveAt(grid.CurrentRow.Index);
            Sync();
        }
    }
}
