using System;
using System.Globalization;
using System.Windows.Forms;

namespace Valralio.DataTypes
{
    /// <summary>
    /// Edits a value kept as a short in internal units, shown and typed in display units with a
    /// '.' decimal point. OK takes a number whose internal value fits a short; anything else is
    /// refused with a message and the form stays open. result holds the new value, or the old one
    /// when the form is cancelled.
    /// </summary>
    public class NumericDataEdit : Form
    {
        private readonly byte internal_units;
        private readonly byte display_units;
        private readonly TextBox value_box = new TextBox();
        public short result;

        public NumericDataEdit(short value, byte _internal_units, byte _display_units)
        {
            result = value;
            internal_units = _internal_units;
            display_units = _display_units;
            Text = "Value";
            ClientSize = new System.Drawing.Size(300, 84);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;

            value_box.SetBounds(10, 12, 200, 24);
            value_box.Text = Data_Item.Get_Real_Value_without_Units(value, internal_units, display_units);
            Label unit_label = new Label();
            unit_label.SetBounds(220, 15, 70, 20);
            unit_label.Text = Data_Item.Display_Units(internal_units, display_units);
            Button ok = new Button();
            ok.Text = "OK";
            ok.SetBounds(120, 48, 80, 26);
            ok.Click += (s, e) => { if (Apply()) Close(); };
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.SetBounds(210, 48, 80, 26);
            cancel.Click += (s, e) => Close();
            Controls.Add(value_box);
            Controls.Add(unit_label);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public string Value_Text { get { return value_box.Text; } set { value_box.Text = value; } }

        /// <summary>
        /// The internal value of text in display units, or null when it is no number or does not
        /// fit a short. Display values are linear in the internal value, so two points give the
        /// conversion back.
        /// </summary>
        public static short? To_Internal(string text, byte internal_units, byte display_units)
        {
            double real;
            if (!double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out real))
                return null;
            double offset = Data_Item.Get_Real_Value_from_Base(0, internal_units, display_units);
            double step = Data_Item.Get_Real_Value_from_Base(1, internal_units, display_units) - offset;
            double internal_value = Math.Round((real - offset) / step);
            if (internal_value < short.MinValue || internal_value > short.MaxValue)
                return null;
            return (short)internal_value;
        }

        /// <summary>
        /// Takes the typed value into result; false, with a message, when it is refused.
        /// </summary>
        public bool Apply()
        {
            short? value = To_Internal(value_box.Text, internal_units, display_units);
            if (value == null)
            {
                string low = Data_Item.Get_Real_Value_without_Units(short.MinValue, internal_units, display_units);
                string high = Data_Item.Get_Real_Value_without_Units(short.MaxValue, internal_units, display_units);
                MessageBox.Show("'" + value_box.Text + "' is not a value from " + low + " to " + high + ".", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            result = value.Value;
            return true;
        }
    }
}
