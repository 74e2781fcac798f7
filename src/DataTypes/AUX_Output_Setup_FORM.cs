/*
 * Shows a modal editor for one AUX_Output, held in output. Form_Load fills the drop-down lists,
 * and ShowOutput then copies the output's fields into the controls. ReadOutput copies the controls
 * back into the same object. ReadOutput runs on OK and also after every user-committed parameter
 * or compare selection, so the output changes while the dialog is still open. result only tells
 * the caller whether OK (true) or Escape (false) closed it. Each of the four condition rows ties a
 * checkbox, a parameter list, a compare list and a value button to index 0–3 of the output's
 * per-condition arrays.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Microsoft.VisualBasic;
using DevExpress.XtraEditors;


namespace Valralio.DataTypes
{
    /// <summary>
    /// Modal dialog that edits the enabled flag, label and four conditions of an AUX_Output; the
    /// caller reads result after the dialog closes.
    /// </summary>
    public class AUX_Output_Setup_FORM : Form
    {
        private TableLayoutPanel layoutTable;
        private Label labelHeader;
        private Label pinHeader;
        private MaskedTextBox labelTextBox;
        private Label pinLabel;
        private Label enabledHeader;
        private ComboBox enabledComboBox;
        private Label conditionHeader;
        private Label parameterHeader;
        private SimpleButton okButton;
        private Label noteLabel;
        private Label compareHeader;
        private Label valueHeader;
        /// <summary>
        /// The four rows of condition controls below are numbered 1–4, and row n reads and writes
        /// array index n-1 of condition_en, parameter, compare_type and compare_value.
        /// </summary>
        private CheckBox condition1CheckBox;
        private ComboBox parameter1ComboBox;
        private ComboBox compare1ComboBox;
        private ComboBox parameter2ComboBox;
        private ComboBox compare2ComboBox;
        private ComboBox parameter3ComboBox;
        private ComboBox compare3ComboBox;
        private ComboBox parameter4ComboBox;
        private ComboBox compare4ComboBox;
        private CheckBox condition2CheckBox;
        private CheckBox condition3CheckBox;
        private CheckBox condition4CheckBox;
        private Button value1Button;
        private Button value2Button;
        private Button value3Button;
        private Button value4Button;

        /// <summary>
        /// Set to true only by Accept and to false by Cancel; closing the window any other way
        /// leaves the value it already had.
        /// </summary>
        public bool result = false;

        /// <summary>
        /// Every read and write in this form goes through this field, including the live updates
        /// made by the selection and value-button handlers.
        /// </summary>
        private AUX_Output output;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent runs first. The form then works on referenceoutput.
        /// </summary>
        public AUX_Output_Setup_FORM(ref AUX_Output referenceoutput)
        {
            InitializeComponent();
            // Only the reference is stored here; the controls are filled from it later, in
            // Form_Load.
            output = referenceoutput;
        }

        /// <summary>
        /// The lists must be filled before ShowOutput runs, because ShowOutput selects entries by
        /// index and its Items.Count guards would skip every selection on an empty list.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            FillItems(ref this.enabledComboBox, Data_Item.enabled_text);
            // The PIN is display-only; ReadOutput never writes it back.
            this.pinLabel.Text = this.output.PIN;

            FillParameterItems(ref this.parameter1ComboBox);
            FillParameterItems(ref this.parameter2ComboBox);
            FillParameterItems(ref this.parameter3ComboBox);
            FillParameterItems(ref this.parameter4ComboBox);

            // FillItems clears first, so the three items the designer put in each compare list are
            // replaced by AUX_Output.compare_text.
            FillItems(ref this.compare1ComboBox, AUX_Output.compare_text);
            FillItems(ref this.compare2ComboBox, AUX_Output.compare_text);
            FillItems(ref this.compare3ComboBox, AUX_Output.compare_text);
            FillItems(ref this.compare4ComboBox, AUX_Output.compare_text);

            this.ShowOutput();
        }
        /// <summary>
        /// Log-buffer items come first and flag-buffer items follow; the index translation in
        /// ShowOutput and IndexToParameter depends on this order.
        /// </summary>
        private void FillParameterItems(ref ComboBox comboBox)
        {
            comboBox.Items.Clear();
            for (int index = 0; index < Data_Item.LogBuffer_Items.Count; index++)
            {
                comboBox.Items.Add(Data_Item.LogBuffer_Items[index]);
            }
            for (int index = 0; index < Data_Item.FlagBuffer_Items.Count; index++)
            {
                comboBox.Items.Add(Data_Item.FlagBuffer_Items[index]);
            }
        }
        private void FillItems(ref ComboBox comboBox, string[] items)
        {
            comboBox.Items.Clear();
            for (int index = 0; index < items.Length; index++)
            {
                comboBox.Items.Add(items[index]);
            }
        }
        private void ShowOutput()
        {
            // Only the stored value 1 selects the second entry, and any other value selects the
            // first, so a stored 2 comes back as 0 once ReadOutput saves.
            if (this.output.enabled == 1)
            {
                this.enabledComboBox.SelectedIndex = 1;
            }
            else
            {
                this.enabledComboBox.SelectedIndex = 0;
            }

            this.labelTextBox.Text = this.output.label;

            if (this.output.condition_en[0] == 1)
            {
                this.condition1CheckBox.Checked = true;
            }
            else
            {
                this.condition1CheckBox.Checked = false;
            }

            if (this.output.condition_en[1] == 1)
            {
                this.condition2CheckBox.Checked = true;
            }
            else
            {
                this.condition2CheckBox.Checked = false;
            }

            if (this.output.condition_en[2] == 1)
            {
                this.condition3CheckBox.Checked = true;
            }
            else
            {
                this.condition3CheckBox.Checked = false;
            }

            if (this.output.condition_en[3] == 1)
            {
                this.condition4CheckBox.Checked = true;
            }
            else
            {
                this.condition4CheckBox.Checked = false;
            }

            // Translates each stored parameter code to a list position, with L =
            // LogBuffer_Items.Count and E = Logbuffer_empty_position. For example, with L = 10, E
            // = 100 and five flag items, code 7 gives position 7, code 102 gives 102 - 100 + 10 =
            // 12, and code 50 gives -1.
            int index = 0;

            if (this.output.parameter[0] < Data_Item.LogBuffer_Items.Count)
            {
                index = this.output.parameter[0];
            }
            else if ((this.output.parameter[0] >= Data_Item.Logbuffer_empty_position) && (this.output.parameter[0] < (Data_Item.Logbuffer_empty_position + Data_Item.FlagBuffer_Items.Count)))
            {
                index = this.output.parameter[0] - Data_Item.Logbuffer_empty_position + Data_Item.LogBuffer_Items.Count;
            }
            else
            {
                // A code outside both ranges becomes -1, which passes the guard below and clears
                // the selection.
                index = -1;
            }
            // SelectedIndex throws ArgumentOutOfRangeException at or beyond Items.Count, so this
            // guard skips the assignment and leaves the box as it was.
            if (index < this.parameter1ComboBox.Items.Count)
            {
                this.parameter1ComboBox.SelectedIndex = index;
            }


            if (this.output.parameter[1] < Data_Item.LogBuffer_Items.Count)
            {
                index = this.output.parameter[1];
            }
            else if ((this.output.parameter[1] >= Data_Item.Logbuffer_empty_position) && (this.output.parameter[1] < (Data_Item.Logbuffer_empty_position + Data_Item.FlagBuffer_Items.Count)))
            {
                index = this.output.parameter[1] - Data_Item.Logbuffer_empty_position + Data_Item.LogBuffer_Items.Count;
            }
            else
            {
                index = -1;
            }
            if (index < this.parameter2ComboBox.Items.Count)
            {
                this.parameter2ComboBox.SelectedIndex = index;
            }

            if (this.output.parameter[2] < Data_Item.LogBuffer_Items.Count)
            {
                index = this.output.parameter[2];
            }
            else if ((this.output.parameter[2] >= Data_Item.Logbuffer_empty_position) && (this.output.parameter[2] < (Data_Item.Logbuffer_empty_position + Data_Item.FlagBuffer_Items.Count)))
            {
                index = this.output.parameter[2] - Data_Item.Logbuffer_empty_position + Data_Item.LogBuffer_Items.Count;
            }
            else
            {
                index = -1;
            }
            if (index < this.parameter3ComboBox.Items.Count)
            {
                this.parameter3ComboBox.SelectedIndex = index;
            }

            if (this.output.parameter[3] < Data_Item.LogBuffer_Items.Count)
            {
                index = this.output.parameter[3];
            }
            else if ((this.output.parameter[3] >= Data_Item.Logbuffer_empty_position) && (this.output.parameter[3] < (Data_Item.Logbuffer_empty_position + Data_Item.FlagBuffer_Items.Count)))
            {
                index = this.output.parameter[3] - Data_Item.Logbuffer_empty_position + Data_Item.LogBuffer_Items.Count;
            }
            else
            {
                index = -1;
            }
            if (index < this.parameter4ComboBox.Items.Count)
            {
                this.parameter4ComboBox.SelectedIndex = index;
            }

            // A compare_type that is not a valid list position leaves the compare box unselected
            // instead of throwing.
            if (this.output.compare_type[0] < this.compare1ComboBox.Items.Count)
            {
                this.compare1ComboBox.SelectedIndex = (int)this.output.compare_type[0];
            }
            if (this.output.compare_type[1] < this.compare2ComboBox.Items.Count)
            {
                this.compare2ComboBox.SelectedIndex = (int)this.output.compare_type[1];
            }
            if (this.output.compare_type[2] < this.compare3ComboBox.Items.Count)
            {
                this.compare3ComboBox.SelectedIndex = (int)this.output.compare_type[2];
            }
            if (this.output.compare_type[3] < this.compare4ComboBox.Items.Count)
            {
                this.compare4ComboBox.SelectedIndex = (int)this.output.compare_type[3];
            }

            this.ShowCompareValues();
        }
        /// <summary>
        /// The button texts are computed by the output from its current state, so call this after
        /// the output's fields have been updated.
        /// </summary>
        private void ShowCompareValues()
        {
            this.value1Button.Text = this.output.CompareValue_in_Real_Units(0);
            this.value2Button.Text = this.output.CompareValue_in_Real_Units(1);
            this.value3Button.Text = this.output.CompareValue_in_Real_Units(2);
            this.value4Button.Text = this.output.CompareValue_in_Real_Units(3);
        }

        /// <summary>
        /// Copies every control into output. The parameter handlers call this as soon as a
        /// parameter is committed, before OK, so the output is already current when
        /// ShowCompareValues runs.
        /// </summary>
        private void ReadOutput()
        {
            if (this.enabledComboBox.SelectedIndex == 1)
            {
                this.output.enabled = 1;
            }
            else
            {
                this.output.enabled = 0;
            }

            // The label is stored trimmed, so leading and trailing spaces allowed by the text box
            // are never saved.
            this.output.label = this.labelTextBox.Text.Trim();

            if (this.condition1CheckBox.Checked == true)
            {
                this.output.condition_en[0] = 1;
            }
            else
            {
                this.output.condition_en[0] = 0;
            }

            if (this.condition2CheckBox.Checked == true)
            {
                this.output.condition_en[1] = 1;
            }
            else
            {
                this.output.condition_en[1] = 0;
            }

            if (this.condition3CheckBox.Checked == true)
            {
                this.output.condition_en[2] = 1;
            }
            else
            {
                this.output.condition_en[2] = 0;
            }

            if (this.condition4CheckBox.Checked == true)
            {
                this.output.condition_en[3] = 1;
            }
            else
            {
                this.output.condition_en[3] = 0;
            }

            // An unselected list gives -1, and IndexToParameter turns that into 0, the same code
            // as the first log-buffer item.
            int index = this.parameter1ComboBox.SelectedIndex;
            this.output.parameter[0] = this.IndexToParameter(index);

            index = this.parameter2ComboBox.SelectedIndex;
            this.output.parameter[1] = this.IndexToParameter(index);

            index = this.parameter3ComboBox.SelectedIndex;
            this.output.parameter[2] = this.IndexToParameter(index);

            index = this.parameter4ComboBox.SelectedIndex;
            this.output.parameter[3] = this.IndexToParameter(index);

            // A flag-buffer parameter (code at or above Logbuffer_empty_position) forces
            // comparison 2. The combo box is changed as well as the output, because the block
            // below reads compare_type back from the combo and would otherwise overwrite the
            // forced value.
            if (!(this.output.parameter[0] < Data_Item.Logbuffer_empty_position))
            {
                this.compare1ComboBox.SelectedIndex = 2;
                this.output.compare_type[0] = 2;
            }

            if (!(this.output.parameter[1] < Data_Item.Logbuffer_empty_position))
            {
                this.compare2ComboBox.SelectedIndex = 2;
                this.output.compare_type[1] = 2;
            }

            if (!(this.output.parameter[2] < Data_Item.Logbuffer_empty_position))
            {
                this.compare3ComboBox.SelectedIndex = 2;
                this.output.compare_type[2] = 2;
            }

            if (!(this.output.parameter[3] < Data_Item.Logbuffer_empty_position))
            {
                this.compare4ComboBox.SelectedIndex = 2;
                this.output.compare_type[3] = 2;
            }

            // No compare selection (-1) is stored as 0; otherwise the list position is stored as a
            // byte.
            if (!(this.compare1ComboBox.SelectedIndex < 0))
            {
                this.output.compare_type[0] = (byte)this.compare1ComboBox.SelectedIndex;
            }
            else
            {
                this.output.compare_type[0] = (byte)0;
            }

            if (!(this.compare2ComboBox.SelectedIndex < 0))
            {
                this.output.compare_type[1] = (byte)this.compare2ComboBox.SelectedIndex;
            }
            else
            {
                this.output.compare_type[1] = (byte)0;
            }

            if (!(this.compare3ComboBox.SelectedIndex < 0))
            {
                this.output.compare_type[2] = (byte)this.compare3ComboBox.SelectedIndex;
            }
            else
            {
                this.output.compare_type[2] = (byte)0;
            }

            if (!(this.compare4ComboBox.SelectedIndex < 0))
            {
                this.output.compare_type[3] = (byte)this.compare4ComboBox.SelectedIndex;
            }
            else
            {
                this.output.compare_type[3] = (byte)0;
            }
        }
        /// <summary>
        /// Reverse of the translation in ShowOutput. With L = 10, E = 100 and five flag items,
        /// position 3 returns 3 and position 12 returns 12 - 10 + 100 = 102. Position -1, or 15 and
        /// above, returns 0.
        /// </summary>
        private ushort IndexToParameter(int index)
        {
            if ((index < Data_Item.LogBuffer_Items.Count) && (!(index < 0)))
            {
                return (ushort)index;
            }
            else if ((index >= Data_Item.LogBuffer_Items.Count) && (index < (Data_Item.LogBuffer_Items.Count + Data_Item.FlagBuffer_Items.Count)))
            {
                return (ushort)(index - Data_Item.LogBuffer_Items.Count + Data_Item.Logbuffer_empty_position);
            }
            else
            {
                return 0;
            }
        }


        private void okButton_Click(object sender, EventArgs e)
        {
            this.Accept();
        }
        /// <summary>
        /// ReadOutput runs before result is set and the form closes, so the output holds the final
        /// control values when the caller checks result.
        /// </summary>
        private void Accept()
        {
            this.ReadOutput();
            this.result = true;
            this.Close();
        }
        /// <summary>
        /// Sets result to false but does not restore output, so changes already pushed by the
        /// selection and value-button handlers stay in the object.
        /// </summary>
        private void Cancel()
        {
            this.result = false;
            this.Close();
        }

        /// <summary>
        /// Character 27 is Escape. KeyPreview, set in InitializeComponent, lets the form see it
        /// even while a child control has focus.
        /// </summary>
        private void Form_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)27)
            {
                this.Cancel();
            }
        }

        /// <summary>
        /// Opens a numeric editor seeded with the current compare value and the unit codes for
        /// condition 0, as bytes. Whatever temp.result holds after the dialog closes is written
        /// straight into the output, and all button texts are then redrawn.
        /// </summary>
        private void value1Button_Click(object sender, EventArgs e)
        {
            NumericDataEdit temp;
            temp = new NumericDataEdit(this.output.compare_value[0], (byte)this.output.Compare_Param_Internal_Units(0), 
                (byte)this.output.Compare_Param_Display_Units(0));
            temp.ShowDialog();
            this.output.compare_value[0] = temp.result;
            this.ShowCompareValues();
        }
        /// <summary>
        /// Same as value1Button_Click, for condition index 1.
        /// </summary>
        private void value2Button_Click(object sender, EventArgs e)
        {
            NumericDataEdit temp;
            temp = new NumericDataEdit(this.output.compare_value[1], (byte)this.output.Compare_Param_Internal_Units(1), 
                (byte)this.output.Compare_Param_Display_Units(1));
            temp.ShowDialog();
            this.output.compare_value[1] = temp.result;
            this.ShowCompareValues();
        }
        /// <summary>
        /// Same as value1Button_Click, for condition index 2.
        /// </summary>
        private void value3Button_Click(object sender, EventArgs e)
        {
            NumericDataEdit temp;
            temp = new NumericDataEdit(this.output.compare_value[2], (byte)this.output.Compare_Param_Internal_Units(2), 
                (byte)this.output.Compare_Param_Display_Units(2));
            temp.ShowDialog();
            this.output.compare_value[2] = temp.result;
            this.ShowCompareValues();
        }
        /// <summary>
        /// Same as value1Button_Click, for condition index 3.
        /// </summary>
        private void value4Button_Click(object sender, EventArgs e)
        {
            NumericDataEdit temp;
            temp = new NumericDataEdit(this.output.compare_value[3], (byte)this.output.Compare_Param_Internal_Units(3), 
                (byte)this.output.Compare_Param_Display_Units(3));
            temp.ShowDialog();
            this.output.compare_value[3] = temp.result;
            this.ShowCompareValues();
        }

        /// <summary>
        /// SelectionChangeCommitted fires only on a user choice, not when ShowOutput sets
        /// SelectedIndex, so loading the form does not trigger ReadOutput. The button texts are
        /// redrawn after ReadOutput so they use the newly saved parameter.
        /// </summary>
        private void parameter1ComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            this.ReadOutput();
            this.ShowCompareValues();
        }
        private void parameter2ComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            this.ReadOutput();
            this.ShowCompareValues();
        }
        private void parameter3ComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            this.ReadOutput();
            this.ShowCompareValues();
        }
        private void parameter4ComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            this.ReadOutput();
            this.ShowCompareValues();
        }

        /// <summary>
        /// A compare change only saves the controls; the value button texts are not redrawn here.
        /// </summary>
        private void compare3ComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            this.ReadOutput();
        }
        private void compare1ComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            this.ReadOutput();
        }
        private void compare2ComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            this.ReadOutput();
        }
        private void compare4ComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            this.ReadOutput();
        }

        /// <summary>
        /// Releases the component container, if one exists, before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a 5-column, 8-row table. Rows 0–1 hold the enabled, PIN and label headers with
        /// their controls. Row 2 holds the condition column headers, rows 3–6 hold the four
        /// condition rows, and row 7 holds the note and the OK button. It also wires the Load,
        /// KeyPress, click and SelectionChangeCommitted handlers used above.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutTable = new TableLayoutPanel();
            this.labelHeader = new Label();
            this.pinHeader = new Label();
            this.labelTextBox = new MaskedTextBox();
            this.pinLabel = new Label();
            this.enabledHeader = new Label();
            this.enabledComboBox = new ComboBox();
            this.conditionHeader = new Label();
            this.parameterHeader = new Label();
            this.compareHeader = new Label();
            this.valueHeader = new Label();
            this.condition1CheckBox = new CheckBox();
            this.parameter1ComboBox = new ComboBox();
            this.noteLabel = new Label();
            this.compare1ComboBox = new ComboBox();
            this.parameter2ComboBox = new ComboBox();
            this.compare2ComboBox = new ComboBox();
            this.parameter3ComboBox = new ComboBox();
            this.compare3ComboBox = new ComboBox();
            this.parameter4ComboBox = new ComboBox();
            this.compare4ComboBox = new ComboBox();
            this.condition2CheckBox = new CheckBox();
            this.condition3CheckBox = new CheckBox();
            this.condition4CheckBox = new CheckBox();
            this.okButton = new SimpleButton();
            this.value1Button = new Button();
            this.value2Button = new Button();
            this.value3Button = new Button();
            this.value4Button = new Button();
            this.layoutTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // layoutTable
            // 
            this.layoutTable.AutoSize = true;
            this.layoutTable.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.layoutTable.ColumnCount = 5;
            this.layoutTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 19.23077F));
            this.layoutTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 19.23077F));
            this.layoutTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 19.23077F));
            this.layoutTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 19.23077F));
            this.layoutTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 11.53846F));
            this.layoutTable.Controls.Add(this.labelHeader, 2, 0);
            this.layoutTable.Controls.Add(this.pinHeader, 1, 0);
            this.layoutTable.Controls.Add(this.labelTextBox, 2, 1);
            this.layoutTable.Controls.Add(this.pinLabel, 1, 1);
            this.layoutTable.Controls.Add(this.enabledHeader, 0, 0);
            this.layoutTable.Controls.Add(this.enabledComboBox, 0, 1);
            this.layoutTable.Controls.Add(this.conditionHeader, 0, 2);
            this.layoutTable.Controls.Add(this.parameterHeader, 1, 2);
            this.layoutTable.Controls.Add(this.compareHeader, 2, 2);
            this.layoutTable.Controls.Add(this.valueHeader, 3, 2);
            this.layoutTable.Controls.Add(this.condition1CheckBox, 0, 3);
            this.layoutTable.Controls.Add(this.parameter1ComboBox, 1, 3);
            this.layoutTable.Controls.Add(this.noteLabel, 0, 7);
            this.layoutTable.Controls.Add(this.compare1ComboBox, 2, 3);
            this.layoutTable.Controls.Add(this.parameter2ComboBox, 1, 4);
            this.layoutTable.Controls.Add(this.compare2ComboBox, 2, 4);
            this.layoutTable.Controls.Add(this.parameter3ComboBox, 1, 5);
            this.layoutTable.Controls.Add(this.compare3ComboBox, 2, 5);
            this.layoutTable.Controls.Add(this.parameter4ComboBox, 1, 6);
            this.layoutTable.Controls.Add(this.compare4ComboBox, 2, 6);
            this.layoutTable.Controls.Add(this.condition2CheckBox, 0, 4);
            this.layoutTable.Controls.Add(this.condition3CheckBox, 0, 5);
            this.layoutTable.Controls.Add(this.condition4CheckBox, 0, 6);
            this.layoutTable.Controls.Add(this.okButton, 4, 7);
            this.layoutTable.Controls.Add(this.value1Button, 3, 3);
            this.layoutTable.Controls.Add(this.value2Button, 3, 4);
            this.layoutTable.Controls.Add(this.value3Button, 3, 5);
            this.layoutTable.Controls.Add(this.value4Button, 3, 6);
            this.layoutTable.Dock = DockStyle.Fill;
            this.layoutTable.Location = new Point(0, 0);
            this.layoutTable.Margin = new Padding(5);
            this.layoutTable.Name = bv.eia(32272);
            this.layoutTable.RowCount = 8;
            this.layoutTable.RowStyles.Add(new RowStyle(SizeType.Percent, 11.11111F));
            this.layoutTable.RowStyles.Add(new RowStyle(SizeType.Percent, 11.11111F));
            this.layoutTable.RowStyles.Add(new RowStyle(SizeType.Percent, 11.11111F));
            this.layoutTable.RowStyles.Add(new RowStyle(SizeType.Percent, 11.11111F));
            this.layoutTable.RowStyles.Add(new RowStyle(SizeType.Percent, 11.11111F));
            this.layoutTable.RowStyles.Add(new RowStyle(SizeType.Percent, 11.11111F));
            this.layoutTable.RowStyles.Add(new RowStyle(SizeType.Percent, 11.11111F));
            this.layoutTable.RowStyles.Add(new RowStyle(SizeType.Percent, 11.11111F));
            this.layoutTable.Size = new Size(556, 222);
            this.layoutTable.TabIndex = 2;
            // 
            // labelHeader
            // 
            this.labelHeader.AutoSize = true;
            this.labelHeader.Dock = DockStyle.Fill;
            this.labelHeader.Font = new Font(bv.eia(22836), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelHeader.ForeColor = Color.Black;
            this.labelHeader.Location = new Point(245, 5);
            this.labelHeader.Margin = new Padding(5);
            this.labelHeader.Name = bv.eia(14804);
            this.labelHeader.Size = new Size(110, 17);
            this.labelHeader.TabIndex = 2;
            this.labelHeader.Text = bv.eia(12666);
            this.labelHeader.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pinHeader
            // 
            this.pinHeader.AutoSize = true;
            this.pinHeader.Dock = DockStyle.Fill;
            this.pinHeader.Font = new Font(bv.eia(22836), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.pinHeader.ForeColor = Color.Black;
            this.pinHeader.Location = new Point(125, 5);
            this.pinHeader.Margin = new Padding(5);
            this.pinHeader.Name = bv.eia(14763);
            this.pinHeader.Size = new Size(110, 17);
            this.pinHeader.TabIndex = 18;
            this.pinHeader.Text = bv.eia(14752);
            this.pinHeader.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelTextBox
            // 
            this.labelTextBox.BackColor = Color.Silver;
            this.labelTextBox.BorderStyle = BorderStyle.FixedSingle;
            this.labelTextBox.Dock = DockStyle.Fill;
            this.labelTextBox.Font = new Font(bv.eia(22836), 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelTextBox.ForeColor = Color.Black;
            this.labelTextBox.Location = new Point(243, 30);
            this.labelTextBox.Mask = bv.eia(14719);
            this.labelTextBox.Name = bv.eia(14698);
            this.labelTextBox.Size = new Size(114, 22);
            this.labelTextBox.TabIndex = 1;
            this.labelTextBox.TextAlign = HorizontalAlignment.Center;
            // 
            // pinLabel
            // 
            this.pinLabel.AutoSize = true;
            this.pinLabel.Dock = DockStyle.Fill;
            this.pinLabel.Font = new Font(bv.eia(22836), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.pinLabel.ForeColor = Color.Black;
            this.pinLabel.Location = new Point(125, 32);
            this.pinLabel.Margin = new Padding(5);
            this.pinLabel.Name = bv.eia(14693);
            this.pinLabel.Size = new Size(110, 17);
            this.pinLabel.TabIndex = 19;
            this.pinLabel.Text = bv.eia(8630);
            this.pinLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // enabledHeader
            // 
            this.enabledHeader.AutoSize = true;
            this.enabledHeader.Dock = DockStyle.Fill;
            this.enabledHeader.Font = new Font(bv.eia(22836), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.enabledHeader.ForeColor = Color.Black;
            this.enabledHeader.Location = new Point(5, 5);
            this.enabledHeader.Margin = new Padding(5);
            this.enabledHeader.Name = bv.eia(14675);
            this.enabledHeader.Size = new Size(110, 17);
            this.enabledHeader.TabIndex = 24;
            this.enabledHeader.Text = bv.eia(14664);
            this.enabledHeader.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // enabledComboBox
            // 
            this.enabledComboBox.BackColor = SystemColors.Control;
            this.enabledComboBox.Dock = DockStyle.Fill;
            this.enabledComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.enabledComboBox.Font = new Font(bv.eia(22836), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.enabledComboBox.ForeColor = Color.Black;
            this.enabledComboBox.FormattingEnabled = true;
            this.enabledComboBox.Location = new Point(3, 30);
            this.enabledComboBox.Name = bv.eia(14656);
            this.enabledComboBox.Size = new Size(114, 23);
            this.enabledComboBox.TabIndex = 0;
            // 
            // conditionHeader
            // 
            this.conditionHeader.AutoSize = true;
            this.conditionHeader.Font = new Font(bv.eia(22836), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.conditionHeader.ForeColor = Color.Black;
            this.conditionHeader.Location = new Point(5, 59);
            this.conditionHeader.Margin = new Padding(5);
            this.conditionHeader.Name = bv.eia(16255);
            this.conditionHeader.Size = new Size(73, 15);
            this.conditionHeader.TabIndex = 26;
            this.conditionHeader.Text = bv.eia(16244);
            this.conditionHeader.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // parameterHeader
            // 
            this.parameterHeader.AutoSize = true;
            this.parameterHeader.Font = new Font(bv.eia(22836), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.parameterHeader.ForeColor = Color.Black;
            this.parameterHeader.Location = new Point(125, 59);
            this.parameterHeader.Margin = new Padding(5);
            this.parameterHeader.Name = bv.eia(16238);
            this.parameterHeader.Size = new Size(81, 15);
            this.parameterHeader.TabIndex = 27;
            this.parameterHeader.Text = bv.eia(16231);
            this.parameterHeader.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // compareHeader
            // 
            this.compareHeader.AutoSize = true;
            this.compareHeader.Font = new Font(bv.eia(22836), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.compareHeader.ForeColor = Color.Black;
            this.compareHeader.Location = new Point(245, 59);
            this.compareHeader.Margin = new Padding(5);
            this.compareHeader.Name = bv.eia(14815);
            this.compareHeader.Size = new Size(67, 15);
            this.compareHeader.TabIndex = 31;
            this.compareHeader.Text = bv.eia(16209);
            this.compareHeader.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // valueHeader
            // 
            this.valueHeader.AutoSize = true;
            this.valueHeader.Font = new Font(bv.eia(22836), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.valueHeader.ForeColor = Color.Black;
            this.valueHeader.Location = new Point(365, 59);
            this.valueHeader.Margin = new Padding(5);
            this.valueHeader.Name = bv.eia(16201);
            this.valueHeader.Size = new Size(45, 15);
            this.valueHeader.TabIndex = 32;
            this.valueHeader.Text = bv.eia(18763);
            this.valueHeader.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // condition1CheckBox
            // 
            this.condition1CheckBox.AutoSize = true;
            this.condition1CheckBox.Dock = DockStyle.Fill;
            this.condition1CheckBox.Location = new Point(2, 83);
            this.condition1CheckBox.Margin = new Padding(2);
            this.condition1CheckBox.Name = bv.eia(16206);
            this.condition1CheckBox.RightToLeft = RightToLeft.Yes;
            this.condition1CheckBox.Size = new Size(116, 23);
            this.condition1CheckBox.TabIndex = 2;
            this.condition1CheckBox.Text = bv.eia(18655);
            this.condition1CheckBox.TextAlign = ContentAlignment.MiddleCenter;
            this.condition1CheckBox.UseVisualStyleBackColor = true;
            // 
            // parameter1ComboBox
            // 
            this.parameter1ComboBox.BackColor = SystemColors.Control;
            this.parameter1ComboBox.Dock = DockStyle.Fill;
            this.parameter1ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.parameter1ComboBox.Font = new Font(bv.eia(22836), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.parameter1ComboBox.ForeColor = Color.Black;
            this.parameter1ComboBox.FormattingEnabled = true;
            this.parameter1ComboBox.IntegralHeight = false;
            this.parameter1ComboBox.Location = new Point(123, 84);
            this.parameter1ComboBox.MaxDropDownItems = 15;
            this.parameter1ComboBox.Name = bv.eia(8611);
            this.parameter1ComboBox.Size = new Size(114, 23);
            this.parameter1ComboBox.TabIndex = 3;
            this.parameter1ComboBox.SelectionChangeCommitted += new EventHandler(this.parameter1ComboBox_SelectionChangeCommitted);
            // 
            // noteLabel
            // 
            this.noteLabel.Anchor = AnchorStyles.Left;
            this.noteLabel.AutoSize = true;
            this.layoutTable.SetColumnSpan(this.noteLabel, 4);
            this.noteLabel.Location = new Point(5, 199);
            this.noteLabel.Margin = new Padding(5);
            this.noteLabel.Name = bv.eia(8593);
            this.noteLabel.Size = new Size(360, 13);
            this.noteLabel.TabIndex = 28;
            this.noteLabel.Text = bv.eia(8585);
            this.noteLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // compare1ComboBox
            // 
            this.compare1ComboBox.BackColor = SystemColors.Control;
            this.compare1ComboBox.Dock = DockStyle.Fill;
            this.compare1ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.compare1ComboBox.Font = new Font(bv.eia(22836), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.compare1ComboBox.ForeColor = Color.Black;
            this.compare1ComboBox.FormattingEnabled = true;
            this.compare1ComboBox.Items.AddRange(new object[] {
            bv.eia(15897),
            bv.eia(15899),
            bv.eia(15900)});
            this.compare1ComboBox.Location = new Point(243, 84);
            this.compare1ComboBox.Name = bv.eia(16185);
            this.compare1ComboBox.Size = new Size(114, 23);
            this.compare1ComboBox.TabIndex = 4;
            this.compare1ComboBox.SelectionChangeCommitted += new EventHandler(this.compare1ComboBox_SelectionChangeCommitted);
            // 
            // parameter2ComboBox
            // 
            this.parameter2ComboBox.BackColor = SystemColors.Control;
            this.parameter2ComboBox.Dock = DockStyle.Fill;
            this.parameter2ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.parameter2ComboBox.Font = new Font(bv.eia(22836), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.parameter2ComboBox.ForeColor = Color.Black;
            this.parameter2ComboBox.FormattingEnabled = true;
            this.parameter2ComboBox.IntegralHeight = false;
            this.parameter2ComboBox.Location = new Point(123, 111);
            this.parameter2ComboBox.MaxDropDownItems = 15;
            this.parameter2ComboBox.Name = bv.eia(8531);
            this.parameter2ComboBox.Size = new Size(114, 23);
            this.parameter2ComboBox.TabIndex = 7;
            this.parameter2ComboBox.SelectionChangeCommitted += new EventHandler(this.parameter2ComboBox_SelectionChangeCommitted);
            // 
            // compare2ComboBox
            // 
            this.compare2ComboBox.BackColor = SystemColors.Control;
            this.compare2ComboBox.Dock = DockStyle.Fill;
            this.compare2ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.compare2ComboBox.Font = new Font(bv.eia(22836), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.compare2ComboBox.ForeColor = Color.Black;
            this.compare2ComboBox.FormattingEnabled = true;
            this.compare2ComboBox.Items.AddRange(new object[] {
            bv.eia(15897),
            bv.eia(15899),
            bv.eia(15900)});
            this.compare2ComboBox.Location = new Point(243, 111);
            this.compare2ComboBox.Name = bv.eia(16181);
            this.compare2ComboBox.Size = new Size(114, 23);
            this.compare2ComboBox.TabIndex = 8;
            this.compare2ComboBox.SelectionChangeCommitted += new EventHandler(this.compare2ComboBox_SelectionChangeCommitted);
            // 
            // parameter3ComboBox
            // 
            this.parameter3ComboBox.BackColor = SystemColors.Control;
            this.parameter3ComboBox.Dock = DockStyle.Fill;
            this.parameter3ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.parameter3ComboBox.Font = new Font(bv.eia(22836), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.parameter3ComboBox.ForeColor = Color.Black;
            this.parameter3ComboBox.FormattingEnabled = true;
            this.parameter3ComboBox.IntegralHeight = false;
            this.parameter3ComboBox.Location = new Point(123, 138);
            this.parameter3ComboBox.MaxDropDownItems = 15;
            this.parameter3ComboBox.Name = bv.eia(8513);
            this.parameter3ComboBox.Size = new Size(114, 23);
            this.parameter3ComboBox.TabIndex = 11;
            this.parameter3ComboBox.SelectionChangeCommitted += new EventHandler(this.parameter3ComboBox_SelectionChangeCommitted);
            // 
            // compare3ComboBox
            // 
            this.compare3ComboBox.BackColor = SystemColors.Control;
            this.compare3ComboBox.Dock = DockStyle.Fill;
            this.compare3ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.compare3ComboBox.Font = new Font(bv.eia(22836), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.compare3ComboBox.ForeColor = Color.Black;
            this.compare3ComboBox.FormattingEnabled = true;
            this.compare3ComboBox.Items.AddRange(new object[] {
            bv.eia(15897),
            bv.eia(15899),
            bv.eia(15900)});
            this.compare3ComboBox.Location = new Point(243, 138);
            this.compare3ComboBox.Name = bv.eia(16161);
            this.compare3ComboBox.Size = new Size(114, 23);
            this.compare3ComboBox.TabIndex = 12;
            this.compare3ComboBox.SelectionChangeCommitted += new EventHandler(this.compare3ComboBox_SelectionChangeCommitted);
            // 
            // parameter4ComboBox
            // 
            this.parameter4ComboBox.BackColor = SystemColors.Control;
            this.parameter4ComboBox.Dock = DockStyle.Fill;
            this.parameter4ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.parameter4ComboBox.Font = new Font(bv.eia(22836), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.parameter4ComboBox.ForeColor = Color.Black;
            this.parameter4ComboBox.FormattingEnabled = true;
            this.parameter4ComboBox.IntegralHeight = false;
            this.parameter4ComboBox.Location = new Point(123, 165);
            this.parameter4ComboBox.MaxDropDownItems = 15;
            this.parameter4ComboBox.Name = bv.eia(8511);
            this.parameter4ComboBox.Size = new Size(114, 23);
            this.parameter4ComboBox.TabIndex = 15;
            this.parameter4ComboBox.SelectionChangeCommitted += new EventHandler(this.parameter4ComboBox_SelectionChangeCommitted);
            // 
            // compare4ComboBox
            // 
            this.compare4ComboBox.BackColor = SystemColors.Control;
            this.compare4ComboBox.Dock = DockStyle.Fill;
            this.compare4ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.compare4ComboBox.Font = new Font(bv.eia(22836), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.compare4ComboBox.ForeColor = Color.Black;
            this.compare4ComboBox.FormattingEnabled = true;
            this.compare4ComboBox.Items.AddRange(new object[] {
            bv.eia(15897),
            bv.eia(15899),
            bv.eia(15900)});
            this.compare4ComboBox.Location = new Point(243, 165);
            this.compare4ComboBox.Name = bv.eia(16157);
            this.compare4ComboBox.Size = new Size(114, 23);
            this.compare4ComboBox.TabIndex = 16;
            this.compare4ComboBox.SelectionChangeCommitted += new EventHandler(this.compare4ComboBox_SelectionChangeCommitted);
            // 
            // condition2CheckBox
            // 
            this.condition2CheckBox.AutoSize = true;
            this.condition2CheckBox.Dock = DockStyle.Fill;
            this.condition2CheckBox.Location = new Point(2, 110);
            this.condition2CheckBox.Margin = new Padding(2);
            this.condition2CheckBox.Name = bv.eia(16137);
            this.condition2CheckBox.RightToLeft = RightToLeft.Yes;
            this.condition2CheckBox.Size = new Size(116, 23);
            this.condition2CheckBox.TabIndex = 6;
            this.condition2CheckBox.Text = bv.eia(14962);
            this.condition2CheckBox.TextAlign = ContentAlignment.MiddleCenter;
            this.condition2CheckBox.UseVisualStyleBackColor = true;
            // 
            // condition3CheckBox
            // 
            this.condition3CheckBox.AutoSize = true;
            this.condition3CheckBox.Dock = DockStyle.Fill;
            this.condition3CheckBox.Location = new Point(2, 137);
            this.condition3CheckBox.Margin = new Padding(2);
            this.condition3CheckBox.Name = bv.eia(16128);
            this.condition3CheckBox.RightToLeft = RightToLeft.Yes;
            this.condition3CheckBox.Size = new Size(116, 23);
            this.condition3CheckBox.TabIndex = 10;
            this.condition3CheckBox.Text = bv.eia(14964);
            this.condition3CheckBox.TextAlign = ContentAlignment.MiddleCenter;
            this.condition3CheckBox.UseVisualStyleBackColor = true;
            // 
            // condition4CheckBox
            // 
            this.condition4CheckBox.AutoSize = true;
            this.condition4CheckBox.Dock = DockStyle.Fill;
            this.condition4CheckBox.Location = new Point(2, 164);
            this.condition4CheckBox.Margin = new Padding(2);
            this.condition4CheckBox.Name = bv.eia(15611);
            this.condition4CheckBox.RightToLeft = RightToLeft.Yes;
            this.condition4CheckBox.Size = new Size(116, 23);
            this.condition4CheckBox.TabIndex = 14;
            this.condition4CheckBox.Text = bv.eia(14966);
            this.condition4CheckBox.TextAlign = ContentAlignment.MiddleCenter;
            this.condition4CheckBox.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Dock = DockStyle.Fill;
            this.okButton.Location = new Point(483, 192);
            this.okButton.LookAndFeel.SkinName = bv.eia(14431);
            this.okButton.LookAndFeel.UseDefaultLookAndFeel = false;
            this.okButton.Name = bv.eia(8493);
            this.okButton.Size = new Size(70, 27);
            this.okButton.TabIndex = 18;
            this.okButton.Text = bv.eia(8485);
            this.okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // value1Button
            // 
            this.value1Button.Dock = DockStyle.Fill;
            this.value1Button.Location = new Point(361, 82);
            this.value1Button.Margin = new Padding(1);
            this.value1Button.Name = bv.eia(15602);
            this.value1Button.Size = new Size(118, 25);
            this.value1Button.TabIndex = 33;
            this.value1Button.Text = bv.eia(24111);
            this.value1Button.UseVisualStyleBackColor = true;
            this.value1Button.Click += new EventHandler(this.value1Button_Click);
            // 
            // value2Button
            // 
            this.value2Button.Dock = DockStyle.Fill;
            this.value2Button.Location = new Point(361, 109);
            this.value2Button.Margin = new Padding(1);
            this.value2Button.Name = bv.eia(15589);
            this.value2Button.Size = new Size(118, 25);
            this.value2Button.TabIndex = 34;
            this.value2Button.Text = bv.eia(24111);
            this.value2Button.UseVisualStyleBackColor = true;
            this.value2Button.Click += new EventHandler(this.value2Button_Click);
            // 
            // value3Button
            // 
            this.value3Button.Dock = DockStyle.Fill;
            this.value3Button.Location = new Point(361, 136);
            this.value3Button.Margin = new Padding(1);
            this.value3Button.Name = bv.eia(15572);
            this.value3Button.Size = new Size(118, 25);
            this.value3Button.TabIndex = 35;
            this.value3Button.Text = bv.eia(24111);
            this.value3Button.UseVisualStyleBackColor = true;
            this.value3Button.Click += new EventHandler(this.value3Button_Click);
            // 
            // value4Button
            // 
            this.value4Button.Dock = DockStyle.Fill;
            this.value4Button.Location = new Point(361, 163);
            this.value4Button.Margin = new Padding(1);
            this.value4Button.Name = bv.eia(15559);
            this.value4Button.Size = new Size(118, 25);
            this.value4Button.TabIndex = 36;
            this.value4Button.Text = bv.eia(24111);
            this.value4Button.UseVisualStyleBackColor = true;
            this.value4Button.Click += new EventHandler(this.value4Button_Click);
            // 
            // AUX_Output_Setup_FORM
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(556, 222);
            this.Controls.Add(this.layoutTable);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.Margin = new Padding(2);
            this.Name = bv.eia(8475);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = bv.eia(8475);
            this.Load += new EventHandler(this.Form_Load);
            this.KeyPress += new KeyPressEventHandler(this.Form_KeyPress);
            this.layoutTable.ResumeLayout(false);
            this.layoutTable.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
