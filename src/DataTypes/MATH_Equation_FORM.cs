using System;
using System.Windows.Forms;

namespace Valralio.DataTypes
{
    /// <summary>
    /// Edits a math channel's label and equation. Check shows what MATH_Equation_Parser makes of
    /// the equation; OK stores the label, and a changed equation only when it parses without
    /// errors (otherwise the errors are shown and the form stays open).
    /// </summary>
    public class MATH_Equation_FORM : Form
    {
        private readonly MATH_Channel channel;
        private readonly TextBox label_box = new TextBox();
        private readonly TextBox equation_box = new TextBox();
        private readonly TextBox result_box = new TextBox();
        private readonly string first_equation;
        public bool result = false;

        public MATH_Equation_FORM(MATH_Channel _channel)
        {
            channel = _channel;
            Text = "Math Channel " + channel.label;
            ClientSize = new System.Drawing.Size(480, 300);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;

            Label l1 = new Label();
            l1.Text = "Label";
            l1.SetBounds(10, 14, 70, 20);
            label_box.SetBounds(90, 10, 200, 24);
            label_box.MaxLength = 12;
            label_box.Text = channel.label;
            Label l2 = new Label();
            l2.Text = "Equation";
            l2.SetBounds(10, 46, 70, 20);
            first_equation = MATH_Equation_Parser.Build_Equation_String(channel);
            equation_box.SetBounds(90, 42, 380, 24);
            equation_box.Text = first_equation;
            result_box.SetBounds(10, 76, 460, 180);
            result_box.Multiline = true;
            result_box.ReadOnly = true;
            result_box.ScrollBars = ScrollBars.Vertical;

            Button check = new Button();
            check.Text = "Check";
            check.SetBounds(210, 264, 80, 28);
            check.Click += (s, e) => Check();
            Button ok = new Button();
            ok.Text = "OK";
            ok.SetBounds(300, 264, 80, 28);
            ok.Click += (s, e) => { if (Apply()) { result = true; Close(); } };
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.SetBounds(390, 264, 80, 28);
            cancel.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { l1, label_box, l2, equation_box, result_box, check, ok, cancel });
            CancelButton = cancel;
        }

        public string Label_Text { get { return label_box.Text; } set { label_box.Text = value; } }

        public string Equation_Text { get { return equation_box.Text; } set { equation_box.Text = value; } }

        public string Result_Text { get { return result_box.Text; } }

        /// <summary>
        /// Parses the equation and shows the operations, the units of the channels used and the
        /// errors; returns the errors ("" when none).
        /// </summary>
        public string Check()
        {
            string errors;
            string lines = MATH_Equation_Parser.Evaluate_Equation(equation_box.Text, out errors);
            result_box.Text = lines + Environment.NewLine + MATH_Equation_Parser.Get_Data_Items_Units()
                + Environment.NewLine + (errors.Length > 0 ? "Errors: " + errors : "No errors");
            return errors;
        }

        /// <summary>
        /// Stores the label, even when the equation is refused, and the parsed equation when it
        /// was changed and has no errors.
        /// </summary>
        public bool Apply()
        {
            channel.label = label_box.Text.Trim();
            if (!equation_box.Text.Equals(first_equation))
            {
                string errors = Check();
                if (errors.Length > 0)
                {
                    MessageBox.Show("The equation is not stored: " + errors, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                Array.Copy(MATH_Equation_Parser.op, channel.op, 6);
                Array.Copy(MATH_Equation_Parser.operands, channel.opsrc, 12);
            }
            return true;
        }
    }
}
