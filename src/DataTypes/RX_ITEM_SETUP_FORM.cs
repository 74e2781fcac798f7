/*
 * Edits one receive-side data item, either CAN or RS232, in a dialog that keeps a reference to the
 * caller's item. Each constructor builds the controls and stores the item in parameter. On Load,
 * build_form_controls fills the combo boxes from the option lists of the item's runtime type and
 * shows or hides the controls for that type, and load_form_values then runs on those filled
 * controls. For CAN items a one-row timing grid is bound to message_item. Load then shrinks the
 * window by the height of the table's tenth row.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using DevExpress.XtraEditors;

namespace Valralio.DataTypes
{
	public partial class RX_Item_Setup_FORM : Form
	{
        private TableLayoutPanel TableLayoutPanel1;

        private Label Label1;

        private Label Label3;

        private Label Label4;

        private Label Label5;

        private Label Label6;

        private Label Label7;

        private Label Label8;

        private Label Label9;

        private Label Label10;

        private Label Label11;

        private Label Label12;

        private Label Label14;

        private NumericUpDown end_bit_numericUpDown;

        private MaskedTextBox description_maskedTextBox;

        private CheckButton signed_checkButton;

        private CheckButton big_endian_checkButton;

        private NumericUpDown instance_numericUpDown;

        private NumericUpDown uid_numericUpDown;

        private MaskedTextBox export_variable_name_maskedTextBox;

        private ComboBox Byte_Length_ComboBox;

        private ComboBox display_format_combo_box;

        private ComboBox Internal_Units_comboBox;

        private ComboBox Mask_Hex_comboBox;

        private ComboBox Byte_Offset_ComboBox;

        private Label data_offset_label;

        private Label offset_direction_label;

        private Label direction_label;

        private ToolTip ToolTip1;

        public DataGridView can_msg_grid;

        /// <summary>
        /// The item being edited, typed as the base class. build_form_controls branches on its
        /// runtime type; an item that is neither CAN nor RS232 gets no combo boxes filled.
        /// </summary>
        private Data_Item parameter;

        /// <summary>
        /// The single row shown in the timing grid, built with nine copies of the same bv.eia
        /// value. For CAN items its emp is overwritten with the item's id.
        /// </summary>
        private Message_Item_Row message_item = new Message_Item_Row(bv.eia(24111), bv.eia(24111), bv.eia(24111), bv.eia(24111), bv.eia(24111), bv.eia(24111), bv.eia(24111), bv.eia(24111), bv.eia(24111));

        private bool Is_Data_changed = false;

        private bool Is_Grid_Data_changed = false;

        public int result = 0;

        private bool Build_Form_Controls_Done = false;

        private int Old_Byte_Order = 0;

        /// <summary>
        /// Binding list for the timing grid. Its element type is fixed to Message_Item_Row and it
        /// holds only message_item, so the grid has exactly one data row.
        /// </summary>
        private BindingSource MessageItem_BindingSource_For_timing = new BindingSource();

        private CheckBox Compound_checkBox;

        private ComboBox Compound_ID_comboBox;

        private Label Label13;

        private Label max_clmn_timing;

        /// <summary>
        /// A non-empty value replaces the window title on Load. This runs after
        /// build_form_controls, so it overrides the title that method sets.
        /// </summary>
        public string formtitle = "";

        public byte rx_item_type = 0;

        private Label end_bit_label;

        private ComboBox Channel_Function_comboBox;

        private CheckBox Has_csum_byte_checkBox;

        private Label csum_byte_loc_label;

        private NumericUpDown csum_byte_loc_upDown;

        /// <summary>
        /// When true, Load gives the end bit control the initial focus.
        /// </summary>
        public bool dbc_import = false;

        private CheckBox big_endian_simple_checkButton;

        private System.ComponentModel.IContainer components = null;

        #region "Windows Form Designer generated code"
        /// <summary>
        /// The steps must stay in this order: the controls exist before parameter is set. parameter
        /// is still null while Create_Item_Controls runs.
        /// </summary>
        public RX_Item_Setup_FORM(ref CAN_Data_Item passed_parameter)
        {

            //This call is required by the Windows Form Designer.
            InitializeComponent();
            Create_Item_Controls();

            // The form keeps the caller's object, so edits made here reach the caller.
            this.parameter = passed_parameter;

        }


        /// <summary>
        /// Uses the same steps, in the same order, as the CAN constructor.
        /// </summary>
        public RX_Item_Setup_FORM(ref RS232_Data_Item passed_parameter)
        {

            //This call is required by the Windows Form Designer.
            InitializeComponent();
            Create_Item_Controls();

            this.parameter = passed_parameter;

        }

        private void RX_Item_Setup_FORM_Load(Object eventSender, EventArgs eventArgs)
        {
            // Fills the combo boxes before load_form_values runs, so the values it loads have list
            // entries to match.
            build_form_controls();

            if (!(formtitle == ""))
            {
                Text = formtitle;
            }

            load_form_values();

            if (dbc_import)
            {
                this.ActiveControl = this.end_bit_numericUpDown;
            }

            // Index 9 requires the table to have at least ten rows. The window height is reduced
            // by the tenth row's height.
            int last_row_height = TableLayoutPanel1.GetRowHeights()[9];
            Size size = new Size(Width, Height - last_row_height);
            this.Size = size;

            this.Refresh();
        }

        /// <summary>
        /// Configures the controls per item type. The CAN branch fills the lists and binds the
        /// timing grid. The RS232 branch hides the export-name, compound, checksum and grid
        /// controls.
        /// </summary>
        private void build_form_controls()
        {

            //This is the RX version

            if (parameter is CAN_Data_Item)
            {

                Fill_ComboBox(ref Byte_Length_ComboBox, CAN_Data_Item.byte_length_options);
                Fill_ComboBox(ref Byte_Offset_ComboBox, CAN_Data_Item.byte_offset_options);
                Fill_ComboBox(ref Internal_Units_comboBox, Data_Item.internal_units_options);
                Fill_ComboBox(ref Compound_ID_comboBox, CAN_Data_Item.compound_ids);
                Fill_Channel_Comboboxes(ref Channel_Function_comboBox, Data_Item.Channel_Functions);


                //Trim the engineering units dropbox
                int temp1 = this.parameter.internal_units;

                // When the item's units differ from UNITS_FLAG, the list entry at index UNITS_FLAG
                // is removed, which relies on list index matching option index. The mask box is
                // also left as free-text Simple style. When the units equal UNITS_FLAG, the mask
                // box is filled and limited to its list by DropDownList.
                if (temp1 != Data_Item.UNITS_FLAG)//fill combobox hex/mask
                {
                    Internal_Units_comboBox.Items.RemoveAt(Data_Item.UNITS_FLAG);
                    Mask_Hex_comboBox.DropDownStyle = ComboBoxStyle.Simple;
                }
                else
                {
                    Fill_ComboBox(ref Mask_Hex_comboBox, CAN_Data_Item.mask_options);
                    Mask_Hex_comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                }

                //Were building the timing columns here

                this.MessageItem_BindingSource_For_timing.DataSource = typeof(Message_Item_Row);
                // Row 0 exists only after message_item is added and the grid is bound, so the
                // Rows[0] accesses below depend on these steps coming first.
                this.MessageItem_BindingSource_For_timing.Add(this.message_item);
                this.can_msg_grid.DataSource = MessageItem_BindingSource_For_timing;
                this.can_msg_grid.AutoGenerateColumns = true;  //This is needed if you want the columns customized
                // Cell indexes follow the generated column order; cells 1 to 8 are made editable,
                // cell 0 stays read-only. Mono keeps every cell of a read-only row locked, so the
                // row is unlocked and cell 0 locked again.
                this.can_msg_grid.Rows[0].ReadOnly = false;
                this.can_msg_grid.Rows[0].Cells[0].ReadOnly = true;
                this.can_msg_grid.Rows[0].Cells[1].ReadOnly = false;
                this.can_msg_grid.Rows[0].Cells[2].ReadOnly = false;
                this.can_msg_grid.Rows[0].Cells[3].ReadOnly = false;
                this.can_msg_grid.Rows[0].Cells[4].ReadOnly = false;
                this.can_msg_grid.Rows[0].Cells[5].ReadOnly = false;
                this.can_msg_grid.Rows[0].Cells[6].ReadOnly = false;
                this.can_msg_grid.Rows[0].Cells[7].ReadOnly = false;
                this.can_msg_grid.Rows[0].Cells[8].ReadOnly = false;



                //Format the cells for normal cell view
                this.can_msg_grid.Rows[0].Cells[0].Style.Format = bv.eia(9977);
                this.can_msg_grid.Rows[0].Cells[1].Style.Format = bv.eia(10958);
                this.can_msg_grid.Rows[0].Cells[2].Style.Format = bv.eia(10958);
                this.can_msg_grid.Rows[0].Cells[3].Style.Format = bv.eia(10958);
                this.can_msg_grid.Rows[0].Cells[4].Style.Format = bv.eia(10958);
                this.can_msg_grid.Rows[0].Cells[5].Style.Format = bv.eia(10958);
                this.can_msg_grid.Rows[0].Cells[6].Style.Format = bv.eia(10958);
                this.can_msg_grid.Rows[0].Cells[7].Style.Format = bv.eia(10958);
                this.can_msg_grid.Rows[0].Cells[8].Style.Format = bv.eia(10958);


                // Copies the CAN id into the bound row object.
                this.message_item.emp = ((CAN_Data_Item)this.parameter).id;


                // Load replaces this title when formtitle is non-empty.
                this.Text = bv.eia(10947);

            }

            else if (parameter is RS232_Data_Item)
            {

                //Fill variables in combo_boxes
                Fill_ComboBox(ref Byte_Length_ComboBox, RS232_Data_Item.byte_length_options);

                // Hides the export variable name together with its label.
                this.Label12.Visible = false;
                this.export_variable_name_maskedTextBox.Visible = false;

                Fill_ComboBox(ref Byte_Offset_ComboBox, RS232_Data_Item.byte_offset_options);
                // In the UNITS_FLAG case further down, this RS232 list is replaced by
                // CAN_Data_Item.mask_options. Otherwise it is kept and the box is made Simple
                // style.
                Fill_ComboBox(ref Mask_Hex_comboBox, RS232_Data_Item.mask_options);
                Fill_ComboBox(ref Internal_Units_comboBox, Data_Item.internal_units_options);
                this.Compound_ID_comboBox.Visible = false;
                this.Compound_checkBox.Visible = false;

                this.Has_csum_byte_checkBox.Visible = false;

                Fill_Channel_Comboboxes(ref Channel_Function_comboBox, Data_Item.Channel_Functions);
                //Trim the engineering units dropbox
                int temp1 = this.parameter.internal_units;

                if (temp1 != Data_Item.UNITS_FLAG)//fill combobox hex/mask
                {
                    Internal_Units_comboBox.Items.RemoveAt(Data_Item.UNITS_FLAG);
                    Mask_Hex_comboBox.DropDownStyle = ComboBoxStyle.Simple;
                }
                else
                {
                    Fill_ComboBox(ref Mask_Hex_comboBox, CAN_Data_Item.mask_options);
                    Mask_Hex_comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                }



                // The timing grid applies only to CAN, so it is hidden here and shown on no RS232
                // path.
                this.can_msg_grid.Visible = false;

                this.direction_label.Visible = true;
                this.offset_direction_label.Visible = true;

                this.Text = bv.eia(10935);

                // Takes 25 off the height here, before Load subtracts the last row height as well.
                this.Size = new Size(this.Size.Width, this.Size.Height - 25);

                //End of RS232 RX Specials Code Block

            }
        }

        /// <summary>
        /// Colours read-only cell 0 gray and the editable cells 1 to 8 light yellow, then sets nine
        /// column headers. This needs the CAN branch of build_form_controls to have bound the grid
        /// first; otherwise Rows[0] and those columns do not exist.
        /// </summary>
        private void fill_grid()
        {
            this.can_msg_grid.Rows[0].Cells[0].Style.BackColor = Color.LightGray;
            this.can_msg_grid.Rows[0].Cells[1].Style.BackColor = Color.LightYellow;
            this.can_msg_grid.Rows[0].Cells[2].Style.BackColor = Color.LightYellow;
            this.can_msg_grid.Rows[0].Cells[3].Style.BackColor = Color.LightYellow;
            this.can_msg_grid.Rows[0].Cells[4].Style.BackColor = Color.LightYellow;
            this.can_msg_grid.Rows[0].Cells[5].Style.BackColor = Color.LightYellow;
            this.can_msg_grid.Rows[0].Cells[6].Style.BackColor = Color.LightYellow;
            this.can_msg_grid.Rows[0].Cells[7].Style.BackColor = Color.LightYellow;
            this.can_msg_grid.Rows[0].Cells[8].Style.BackColor = Color.LightYellow;
            this.can_msg_grid.Columns[0].HeaderText = bv.eia(10909);
            this.can_msg_grid.Columns[1].HeaderText = bv.eia(10898);
            this.can_msg_grid.Columns[2].HeaderText = bv.eia(10891);
            this.can_msg_grid.Columns[3].HeaderText = bv.eia(10880);
            this.can_msg_grid.Columns[4].HeaderText = bv.eia(10873);
            this.can_msg_grid.Columns[5].HeaderText = bv.eia(10878);
            this.can_msg_grid.Columns[6].HeaderText = bv.eia(10871);
            this.can_msg_grid.Columns[7].HeaderText = bv.eia(10860);
            this.can_msg_grid.Columns[8].HeaderText = bv.eia(10853);
        }

        /// <summary>
        /// Rebuilds the display format list for the item's current internal_units. The item returns
        /// one comma-joined string, and each fragment becomes one entry, so "a,b" gives two
        /// entries. An empty string gives a single empty entry, and spaces around commas are kept.
        /// </summary>
        private void check_combo_boxes()
        {
            //Fill in the Display Units.
            this.display_format_combo_box.Items.Clear();

            string ids = this.parameter.Display_Units_and_Format_Combined_String(this.parameter.internal_units);
            string[] strfragments = ids.Split(',');

            foreach (var s in strfragments)
            {
                display_format_combo_box.Items.Add(s);
            }
        }

        /// <summary>
        /// Clears the box and adds the strings in array order, so each combo index equals the array
        /// index. RemoveAt(UNITS_FLAG) depends on that match. An empty array leaves the box empty.
        /// </summary>
        private void Fill_ComboBox(ref ComboBox ComboBoxToFill, string[] stringarray)
        {
            int x;

            ComboBoxToFill.Items.Clear();

            for (x = 0; x <= (stringarray.Length - 1); x++)
            {
                ComboBoxToFill.Items.Add(stringarray[x]);
            }
        }

        /// <summary>
        /// Each list entry holds comma-separated fields, and only the first is shown. An entry
        /// without a comma is shown whole. Combo indexes follow list positions.
        /// </summary>
        private void Fill_Channel_Comboboxes(ref ComboBox ComboBoxToFill, System.Collections.Generic.List<string> display_list)
        {
            int x;

            ComboBoxToFill.Items.Clear();
            for (x = 0; x < display_list.Count; x++)
            {
                string[] named_list = display_list[x].Split(',');
                ComboBoxToFill.Items.Add(named_list[0]);
            }
        }



        #endregion
    }
}
