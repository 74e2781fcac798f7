using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Valralio.DataTypes
{
    /// <summary>
    /// The controls of RX_Item_Setup_FORM that its Designer does not create, the handlers its
    /// Designer wires, and the form's load and save of the item. The item page holds the fields of
    /// the item's device record; the message page the Designer's controls with the message grid
    /// and the message id; the details page the other controls of the command, data type and
    /// limits pieces.
    /// </summary>
    public partial class RX_Item_Setup_FORM
    {
        #region Controls the Designer creates
        private TableLayoutPanel tableLayoutPanel;
        private CheckBox Rx_Fliter_Using_4Byte_Mask;
        private NumericUpDown Rx_Fliter_2Byte_CODE;
        private CheckBox Rx_Fliter_Using_2Byte_Mask;
        private Label Label15;
        private ComboBox Rx_1_Filter_Byte_Length;
        private ComboBox cbIDE;
        private MaskedTextBox txtSerial;
        private Label lblINTERRUPT1;
        private Label lblINTERRUPT2;
        private Label lblTxtDataLength;
        private Label lblTxtDataMode;
        private Label lblIDType;
        private Label lblSerial;
        private Label lblIndex;
        private MaskedTextBox Serial_Number_HEX;
        private CheckButton btnAutoProtocol0;
        private CheckButton btnProtocol_Selec;
        private ComboBox cbTxtDataMode;
        private Label Label_Notice_CAN_Message;
        private NumericUpDown Rx_Detection_Period;
        private NumericUpDown Rx_Detection_Tolerance;
        private NumericUpDown Rx_Bit_Window;
        private ComboBox cbINTERRUPT2;
        private Label lblttp_info_ep_interval;
        private Label lblttp_info_ep_size;
        private Label lblttp_info_max_rate;
        private ComboBox Filter_3_CODE_Start_Byte;
        private Label Label_Info_Detect_CAN_Message;
        private Label Label_EOF_Length;
        private CheckBox Rx_EOF_CheckBox;
        private ComboBox Rx_1_Filter_Byte_Order;
        private Label Label17;
        private Label Label18;
        private Label Label16;
        private ComboBox cbTxtDataMode1;
        private ToolTip ttpFilterID;
        #endregion

        #region Controls and state of the command, data type, settings and limits pieces
        private bool in_update = false;
        private bool in_init = false;
        private Data_Item command_item;
        private Compound_Mask command_item_pcmp = new Compound_Mask();
        private ComboBox command_item_type;
        private ComboBox command_item_tA;
        private CheckBox checkbox_command_signed;
        private ComboBox combo_command_mask;
        private CheckBox checkbox_command_msb_first;
        private NumericUpDown numeric_command_offset;
        private NumericUpDown numeric_command_multiplier;
        private NumericUpDown numeric_command_divider;
        private MaskedTextBox masked_command_units;
        private ComboBox command_item_units;
        private ComboBox combo_command_display_format;
        private CheckBox checkbox_command_percent;
        private NumericUpDown numeric_command_percent_range;
        private ComboBox combo_command_graph;
        private TextBox command_id;
        private CheckBox checkbox_command_is_combo;
        private ComboBox combo_command_id;
        private CheckBox checkbox_command_top_halfbyte;

        /// <summary>
        /// Stays false until load_form_values has copied the item, so handlers that check it ignore
        /// the changes made while loading.
        /// </summary>
        private bool initialized = false;
        private Data_Item selected_data_item;
        private int changes_pending_save = 0;
        private TextBox dtName;
        private ComboBox dbDecimals;
        private CheckBox chkScaleAfterMean;
        private ComboBox cbMask;
        private CheckBox chkByteSwap;
        private NumericUpDown nudByteLength;
        private NumericUpDown nudNumerator;
        private NumericUpDown nudWordLength;
        private ComboBox cbUnits;
        private ComboBox cbReadFunction;
        private ComboBox cbChannel;
        private ComboBox cbByteOffset;
        private TextBox dbID;
        private CheckBox chkCompound;
        private ComboBox cbCompoundIDByte;
        private CheckBox chkFirst4Bits;
        private CheckBox chk_as_desired;
        private NumericUpDown nudDevisor;

        private bool f_settingscontrol_change = false;
        private Data_Item current_item;
        private TableLayoutPanel byte_layout_panel;
        private TextBox msgid_textbox;
        private ComboBox return_type_combobox;
        private ComboBox source_type_combobox;
        private CheckButton thecheckbutton;
        private CheckButton thecheckbutton2;
        private NumericUpDown bytenum_updown;
        private NumericUpDown inputbitnumupdown;
        private NumericUpDown inputbytenumupdown;
        private ComboBox cast_combobox;
        private CheckBox inputsignedcheck;
        private Label maxbytelabel;
        private ComboBox inputbitcombo;
        private Label inputbitnumlabel;
        private NumericUpDown maxbitupdown;
        private ComboBox rxmsgselectcombo;
        private CheckBox checksourceitem;
        private ComboBox sourceitemcomboandcheck;
        private Label messageidlabel;
        private Label sourcelabel;
        private Label sourceitemnamelabel;
        private Label digorbytelabel;
        private Label thelabel2;
        private TextBox thetext;
        private Label returntypelabel;
        private Label inputbytenumlabel;
        private Label filelabel;
        private Label thelabel2a;
        private CheckBox inputbitdetect;
        private ComboBox source_file_combobox;

        private Data_Item rx_item;
        private Received_Message current_rx = new Received_Message();
        private Label lbl_raw_limits;
        private Label lbl_scaled_limits;

        private TabControl pages;
        private TabPage message_page;
        private Button OK_Button;
        private Button Cancel_Button;

        /// <summary>
        /// The compound id bits of the first data byte.
        /// </summary>
        private class Compound_Mask
        {
            /// <summary>
            /// The compound id bits of the first data byte.
            /// </summary>
            public byte combo_mask = 0;
        }

        /// <summary>
        /// The latest message received for the item's id.
        /// </summary>
        private class Received_Message
        {
            /// <summary>
            /// Eight bytes, the largest CAN data field.
            /// </summary>
            public byte[] data = new byte[8];
        }
        #endregion

        /// <summary>
        /// Creates the controls the Designer does not and lays out the three pages; called after
        /// InitializeComponent.
        /// </summary>
        private void Create_Item_Controls()
        {
            // Layout is suspended while the many controls are added; ResumeLayout(false) at the
            // end skips the immediate layout pass.
            SuspendLayout();
            AutoSize = false;
            ClientSize = new Size(754, 400);

            pages = new TabControl();
            pages.Dock = DockStyle.Fill;
            TabPage item_page = new TabPage("Item");
            message_page = new TabPage("Message");
            TabPage details_page = new TabPage("Details");
            pages.TabPages.Add(item_page);
            pages.TabPages.Add(message_page);
            pages.TabPages.Add(details_page);
            // The Designer's panel is moved from the form onto the message page, so it is shown
            // and hidden with that page.
            Controls.Remove(tableLayoutPanel);
            message_page.Controls.Add(tableLayoutPanel);

            // The item page: the fields of the device record.
            TableLayoutPanel1 = new TableLayoutPanel();
            TableLayoutPanel1.Dock = DockStyle.Fill;
            TableLayoutPanel1.ColumnCount = 4;
            TableLayoutPanel1.RowCount = 10;
            // Four equal columns and ten 30-pixel rows; item_layout fills nine of them.
            for (int c = 0; c < 4; c++) TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25f));
            for (int r = 0; r < 10; r++) TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
            item_page.Controls.Add(TableLayoutPanel1);

            Label1 = Make_Label("Description");
            description_maskedTextBox = new MaskedTextBox();
            Label3 = Make_Label("Channel function");
            Channel_Function_comboBox = Make_Combo(ComboBoxStyle.DropDownList);
            Label4 = Make_Label("Start byte");
            Byte_Offset_ComboBox = Make_Combo(ComboBoxStyle.DropDownList);
            Label5 = Make_Label("Length");
            Byte_Length_ComboBox = Make_Combo(ComboBoxStyle.DropDownList);
            Label6 = Make_Label("Units");
            Internal_Units_comboBox = Make_Combo(ComboBoxStyle.DropDownList);
            Internal_Units_comboBox.SelectedIndexChanged += Internal_Units_comboBox_SelectedIndexChanged;
            Label7 = Make_Label("Display units");
            display_format_combo_box = Make_Combo(ComboBoxStyle.DropDownList);
            Label8 = Make_Label("Mask (hex) / flag bit");
            Mask_Hex_comboBox = Make_Combo(ComboBoxStyle.Simple);
            end_bit_label = Make_Label("End bit");
            // The end bit is shown only; load_form_values works it out from the start byte and
            // length.
            end_bit_numericUpDown = Make_Number(0, 63);
            end_bit_numericUpDown.ReadOnly = true;
            // CheckButton is the DevExpress toggle button.
            signed_checkButton = new CheckButton();
            signed_checkButton.Text = "Signed";
            big_endian_checkButton = new CheckButton();
            big_endian_checkButton.Text = "Big endian (MSB first)";
            big_endian_simple_checkButton = new CheckBox();
            big_endian_simple_checkButton.Text = "Big endian";
            big_endian_simple_checkButton.Visible = false;
            direction_label = Make_Label("Start byte counts from the frame start");
            direction_label.Visible = false;
            Label9 = Make_Label("Instance");
            instance_numericUpDown = Make_Number(0, 255);
            Label10 = Make_Label("Uid");
            uid_numericUpDown = Make_Number(0, 65535);
            Compound_checkBox = new CheckBox();
            Compound_checkBox.Text = "Compound id";
            Compound_ID_comboBox = Make_Combo(ComboBoxStyle.DropDownList);
            Label13 = Make_Label("Export name");
            export_variable_name_maskedTextBox = new MaskedTextBox();
            Has_csum_byte_checkBox = new CheckBox();
            Has_csum_byte_checkBox.Text = "Checksum byte";
            csum_byte_loc_label = Make_Label("Checksum at byte");
            // A checksum byte can only sit in one of the eight data bytes.
            csum_byte_loc_upDown = Make_Number(0, 7);
            data_offset_label = Make_Label("");
            Label14 = Make_Label("Multiplier, divider, offset");
            // These ranges match the short fields, so the casts in Save_Form_Values cannot
            // overflow.
            numeric_command_multiplier = Make_Number(-32768, 32767);
            numeric_command_divider = Make_Number(-32768, 32767);
            numeric_command_offset = Make_Number(-32768, 32767);
            offset_direction_label = Make_Label("Offset from the frame start");
            offset_direction_label.Visible = false;
            max_clmn_timing = Make_Label("");
            ToolTip1 = new ToolTip(components);
            ToolTip1.SetToolTip(Mask_Hex_comboBox, "Hex mask of the value; for flags (units 49) the bit");

            // A control's row and column in this array are its cell in the panel.
            Control[,] item_layout =
            {
                { Label1, description_maskedTextBox, Label3, Channel_Function_comboBox },
                { Label4, Byte_Offset_ComboBox, Label5, Byte_Length_ComboBox },
                { Label6, Internal_Units_comboBox, Label7, display_format_combo_box },
                { Label8, Mask_Hex_comboBox, end_bit_label, end_bit_numericUpDown },
                { signed_checkButton, big_endian_checkButton, big_endian_simple_checkButton, direction_label },
                { Label9, instance_numericUpDown, Label10, uid_numericUpDown },
                { Compound_checkBox, Compound_ID_comboBox, Label13, export_variable_name_maskedTextBox },
                { Has_csum_byte_checkBox, csum_byte_loc_label, csum_byte_loc_upDown, offset_direction_label },
                { Label14, numeric_command_multiplier, numeric_command_divider, numeric_command_offset },
            };
            for (int r = 0; r < item_layout.GetLength(0); r++)
            {
                for (int c = 0; c < 4; c++)
                {
                    // Null entries leave their cell empty.
                    if (item_layout[r, c] == null) continue;
                    item_layout[r, c].Dock = DockStyle.Fill;
                    TableLayoutPanel1.Controls.Add(item_layout[r, c], c, r);
                }
            }

            // The details page: the controls of the command, data type, settings and limits pieces.
            // Those pieces read members the project's items lack, so the page is shown disabled.
            byte_layout_panel = new TableLayoutPanel();
            byte_layout_panel.Dock = DockStyle.Fill;
            byte_layout_panel.AutoScroll = true;
            // Add_Detail fills the six columns in the order of the calls, so the caption and
            // control pairs wrap across rows in that order.
            byte_layout_panel.ColumnCount = 6;
            // The whole details page is disabled.
            byte_layout_panel.Enabled = false;
            details_page.Controls.Add(byte_layout_panel);
            // These two have no caption, so each takes a single cell and moves the following pairs
            // along by one.
            Add_Detail(null, data_offset_label);
            Add_Detail(null, max_clmn_timing);

            command_item_type = Add_Detail("Output type", Make_Combo(ComboBoxStyle.DropDownList));
            command_item_type.Items.AddRange(new object[] { "1 byte", "2 bytes", "3 bytes", "4 bytes" });
            command_item_tA = Add_Detail("tA", Make_Combo(ComboBoxStyle.DropDownList));
            // An empty caption still adds a blank label, keeping the control in the second cell of
            // its pair.
            checkbox_command_signed = Add_Detail("", new CheckBox());
            combo_command_mask = Add_Detail("Mask", Make_Combo(ComboBoxStyle.DropDown));
            checkbox_command_msb_first = Add_Detail("", new CheckBox());
            masked_command_units = Add_Detail("Units text", new MaskedTextBox());
            command_item_units = Add_Detail("Units", Make_Combo(ComboBoxStyle.DropDownList));
            command_item_units.Items.AddRange(Data_Item.internal_units_options);
            combo_command_display_format = Add_Detail("Display", Make_Combo(ComboBoxStyle.DropDownList));
            checkbox_command_percent = Add_Detail("", new CheckBox());
            checkbox_command_percent.Text = "Percent";
            numeric_command_percent_range = Add_Detail("Percent range", Make_Number(0, 65535));
            combo_command_graph = Add_Detail("Graph", Make_Combo(ComboBoxStyle.DropDownList));
            command_id = Add_Detail("Id (hex)", new TextBox());
            checkbox_command_is_combo = Add_Detail("", new CheckBox());
            checkbox_command_is_combo.Text = "Compound";
            combo_command_id = Add_Detail("Compound id", Make_Combo(ComboBoxStyle.DropDownList));
            checkbox_command_top_halfbyte = Add_Detail("", new CheckBox());
            checkbox_command_top_halfbyte.Text = "Id in top half byte";

            dtName = Add_Detail("Name", new TextBox());
            dbDecimals = Add_Detail("Decimals", Make_Combo(ComboBoxStyle.DropDownList));
            dbDecimals.Items.AddRange(new object[] { "0", "1", "2", "3", "4" });
            chkScaleAfterMean = Add_Detail("", new CheckBox());
            chkScaleAfterMean.Text = "Scale after mean";
            cbMask = Add_Detail("Mask", Make_Combo(ComboBoxStyle.DropDown));
            chkByteSwap = Add_Detail("", new CheckBox());
            chkByteSwap.Text = "Byte swap";
            nudByteLength = Add_Detail("Byte length", Make_Number(1, 4));
            nudNumerator = Add_Detail("Numerator", Make_Number(-32768, 32767));
            nudWordLength = Add_Detail("Word length", Make_Number(0, 32));
            cbUnits = Add_Detail("Units", Make_Combo(ComboBoxStyle.DropDownList));
            cbUnits.Items.AddRange(Data_Item.internal_units_options);
            cbReadFunction = Add_Detail("Read function", Make_Combo(ComboBoxStyle.DropDownList));
            cbChannel = Add_Detail("Channel", Make_Combo(ComboBoxStyle.DropDownList));
            cbByteOffset = Add_Detail("Start byte", Make_Combo(ComboBoxStyle.DropDownList));
            cbByteOffset.Items.AddRange(CAN_Data_Item.byte_offset_options);
            dbID = Add_Detail("Id (hex)", new TextBox());
            chkCompound = Add_Detail("", new CheckBox());
            chkCompound.Text = "Compound";
            cbCompoundIDByte = Add_Detail("Compound id", Make_Combo(ComboBoxStyle.DropDownList));
            cbCompoundIDByte.Items.AddRange(CAN_Data_Item.compound_ids);
            chkFirst4Bits = Add_Detail("", new CheckBox());
            chkFirst4Bits.Text = "Id in first 4 bits";
            chk_as_desired = Add_Detail("", new CheckBox());
            chk_as_desired.Text = "Percent of range";
            nudDevisor = Add_Detail("Range", Make_Number(0, 65535));

            messageidlabel = Add_Detail(null, Make_Label("Message id"));
            msgid_textbox = Add_Detail(null, new TextBox());
            returntypelabel = Add_Detail(null, Make_Label("Return type"));
            return_type_combobox = Add_Detail(null, Make_Combo(ComboBoxStyle.DropDownList));
            sourcelabel = Add_Detail(null, Make_Label("Source"));
            source_type_combobox = Add_Detail(null, Make_Combo(ComboBoxStyle.DropDownList));
            thecheckbutton = Add_Detail("", new CheckButton());
            thecheckbutton.Text = "Digital";
            thecheckbutton2 = Add_Detail("", new CheckButton());
            thecheckbutton2.Text = "Byte";
            digorbytelabel = Add_Detail(null, Make_Label("Byte number"));
            bytenum_updown = Add_Detail(null, Make_Number(0, 255));
            inputbitnumlabel = Add_Detail(null, Make_Label("Input bit"));
            inputbitnumupdown = Add_Detail(null, Make_Number(0, 255));
            inputbitcombo = Add_Detail(null, Make_Combo(ComboBoxStyle.DropDownList));
            inputbitcombo.Items.AddRange(CAN_Data_Item.mask_options);
            inputbytenumlabel = Add_Detail(null, Make_Label("Input byte"));
            inputbytenumupdown = Add_Detail(null, Make_Number(0, 255));
            cast_combobox = Add_Detail("Cast", Make_Combo(ComboBoxStyle.DropDownList));
            cast_combobox.Items.AddRange(Data_Item.internal_units_options);
            inputsignedcheck = Add_Detail("", new CheckBox());
            inputsignedcheck.Text = "Signed input";
            maxbytelabel = Add_Detail(null, Make_Label("Max bit"));
            inputbitdetect = Add_Detail("", new CheckBox());
            inputbitdetect.Text = "Detect bit";
            maxbitupdown = Add_Detail(null, Make_Number(0, 65535));
            rxmsgselectcombo = Add_Detail("Message", Make_Combo(ComboBoxStyle.DropDownList));
            checksourceitem = Add_Detail("", new CheckBox());
            checksourceitem.Text = "Source item";
            sourceitemnamelabel = Add_Detail(null, Make_Label("Source item"));
            sourceitemcomboandcheck = Add_Detail(null, Make_Combo(ComboBoxStyle.DropDownList));
            filelabel = Add_Detail(null, Make_Label("File"));
            source_file_combobox = Add_Detail(null, Make_Combo(ComboBoxStyle.DropDownList));
            thelabel2 = Add_Detail(null, Make_Label(""));
            thetext = Add_Detail(null, new TextBox());
            thelabel2a = Add_Detail(null, Make_Label(""));
            lbl_raw_limits = Add_Detail(null, Make_Label(""));
            lbl_scaled_limits = Add_Detail(null, Make_Label(""));

            // OK and Cancel under the pages.
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Height = 34;
            Cancel_Button = new Button();
            Cancel_Button.Text = "Cancel";
            Cancel_Button.Click += Cancel_Button_Click;
            OK_Button = new Button();
            OK_Button.Text = "OK";
            OK_Button.Click += OK_Button_Click;
            // With right-to-left flow, Cancel, which is added first, sits at the far right and OK
            // sits to its left.
            buttons.Controls.Add(Cancel_Button);
            buttons.Controls.Add(OK_Button);

            // The pages are added before the buttons, so the bottom-docked buttons are laid out
            // first and the filled pages take only the space above them.
            Controls.Add(pages);
            Controls.Add(buttons);
            ResumeLayout(false);
        }

        private static Label Make_Label(string text)
        {
            Label label = new Label();
            label.Text = text;
            label.TextAlign = ContentAlignment.MiddleLeft;
            return label;
        }

        private static ComboBox Make_Combo(ComboBoxStyle style)
        {
            ComboBox box = new ComboBox();
            box.DropDownStyle = style;
            return box;
        }

        private static NumericUpDown Make_Number(int min, int max)
        {
            NumericUpDown number = new NumericUpDown();
            number.Minimum = min;
            number.Maximum = max;
            return number;
        }

        /// <summary>
        /// Adds control to the details page, after a caption label unless caption is null.
        /// </summary>
        private T Add_Detail<T>(string caption, T control) where T : Control
        {
            // A null caption adds no label; an empty caption adds an empty one.
            if (caption != null)
            {
                byte_layout_panel.Controls.Add(Make_Label(caption));
            }
            control.Dock = DockStyle.Fill;
            byte_layout_panel.Controls.Add(control);
            return control;
        }

        /// <summary>
        /// Copies the item into the form: the item page for every item, the message id and grid
        /// for a CAN item. Runs after build_form_controls has filled the lists.
        /// </summary>
        private void load_form_values()
        {
            // All four fields refer to the same item, so a change made through any of them changes
            // parameter.
            current_item = parameter;
            rx_item = parameter;
            command_item = parameter;
            selected_data_item = parameter;

            description_maskedTextBox.Text = parameter.label;
            // initialized is still false here, so the units handler does not refill the display
            // list before the stored display units are selected.
            Select_Item(Internal_Units_comboBox, parameter.internal_units);
            check_combo_boxes();
            Select_Item(display_format_combo_box, parameter.display_units);
            Select_Item(Channel_Function_comboBox, parameter.function);

            // The members below are found at run time; an item that lacks one of them throws a
            // RuntimeBinderException.
            dynamic item = parameter;
            Select_Item(Byte_Offset_ComboBox, (int)item.start_byte);
            // The length list starts at one byte, so length 2 is index 1; Save_Form_Values adds
            // the 1 back.
            Select_Item(Byte_Length_ComboBox, item.length - 1);
            signed_checkButton.Checked = item.is_signed == 1;
            // The box means big endian, so it is the inverse of is_little_endian.
            big_endian_checkButton.Checked = item.is_little_endian == 0;
            // NumericUpDown.Value throws when given a value outside its range; these ranges match
            // the field types (byte, short, UInt16).
            instance_numericUpDown.Value = item.instance;
            numeric_command_multiplier.Value = item.multiplier;
            numeric_command_divider.Value = item.divider;
            numeric_command_offset.Value = item.offset;
            uid_numericUpDown.Value = item.uid;
            // The bit after the value's last byte, less one, is its end bit. For example, start 2
            // with length 2 gives 4 * 8 - 1 = 31; start 6 with length 4 would give 79, which is
            // capped at 63, the last bit of eight bytes.
            end_bit_numericUpDown.Value = Math.Min(63, (item.start_byte + item.length) * 8 - 1);
            // For a flag the list position is the bit number; for any other item the mask is shown
            // in hex, for example 0xFF00 as "FF00".
            if (parameter.internal_units == Data_Item.UNITS_FLAG)
            {
                Select_Item(Mask_Hex_comboBox, item.bit_mask);
            }
            else
            {
                UInt32 mask = item.maskhex;
                Mask_Hex_comboBox.Text = mask.ToString("X");
            }

            CAN_Data_Item can = parameter as CAN_Data_Item;
            if (can != null)
            {
                // The id is shown in hex with no prefix, which is the form the save parses back.
                txtSerial.Text = can.id.ToString("X");
                Compound_checkBox.Checked = can.is_compound;
                Select_Item(Compound_ID_comboBox, can.compound_idx);
                canmsggrid_editformat();
            }
            else
            {
                // Serial items have no message id or grid, so their page is removed.
                pages.TabPages.Remove(message_page);
                // The export name box is hidden for serial items; so is its label.
                Label13.Visible = export_variable_name_maskedTextBox.Visible;
            }
            // Only from here on do handlers that check initialized act on changes.
            initialized = true;
        }

        private static void Select_Item(ComboBox box, int index)
        {
            // ComboBox.SelectedIndex throws for an index past the list, so such a value clears the
            // selection instead.
            box.SelectedIndex = (index >= 0 && index < box.Items.Count) ? index : -1;
        }

        /// <summary>
        /// Writes the form to the item. A CAN item's value is kept inside its 8 data bytes (start 6
        /// with length 4 becomes start 4); an id that is not hex up to 0x1FFFFFFF keeps the old id.
        /// </summary>
        private void Save_Form_Values()
        {
            parameter.label = description_maskedTextBox.Text.Trim();
            // The units list holds codes 0 to 48, and 49 only when the item is a flag, so the
            // index is the code.
            if (Internal_Units_comboBox.SelectedIndex >= 0)
            {
                parameter.internal_units = (byte)Internal_Units_comboBox.SelectedIndex;
            }
            // With no display units chosen, 0 is stored.
            parameter.display_units = (byte)Math.Max(0, display_format_combo_box.SelectedIndex);
            // Like the units, the function's list position is its code; with no selection the old
            // function is kept.
            if (Channel_Function_comboBox.SelectedIndex >= 0)
            {
                parameter.function = (UInt16)Channel_Function_comboBox.SelectedIndex;
            }

            // With no selection the length is 1 byte and the start is byte 0.
            short length = (short)(Math.Max(0, Byte_Length_ComboBox.SelectedIndex) + 1);
            int start = Math.Max(0, Byte_Offset_ComboBox.SelectedIndex);
            short multiplier = (short)numeric_command_multiplier.Value;
            short divider = (short)numeric_command_divider.Value;
            short offset = (short)numeric_command_offset.Value;
            byte is_signed = (byte)(signed_checkButton.Checked ? 1 : 0);
            // The inverse of the big-endian box, as on load.
            byte is_little_endian = (byte)(big_endian_checkButton.Checked ? 0 : 1);
            byte bit_mask = 0;
            // A flag with no valid bit selected keeps bit_mask 0 and a mask of all bits.
            UInt32 maskhex = UInt32.MaxValue;
            if (parameter.internal_units == Data_Item.UNITS_FLAG)
            {
                if (Mask_Hex_comboBox.SelectedIndex >= 0 && Mask_Hex_comboBox.SelectedIndex < CAN_Data_Item.mask_options_uint32.Length)
                {
                    // The bit number is the list position, and the mask comes from the table at
                    // that position.
                    bit_mask = (byte)Mask_Hex_comboBox.SelectedIndex;
                    maskhex = CAN_Data_Item.mask_options_uint32[bit_mask];
                }
            }
            else if (!UInt32.TryParse(Mask_Hex_comboBox.Text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out maskhex))
            {
                maskhex = UInt32.MaxValue;
            }

            CAN_Data_Item can = parameter as CAN_Data_Item;
            RS232_Data_Item serial = parameter as RS232_Data_Item;
            if (can != null)
            {
                // Only CAN items are held within eight bytes; for example, length 3 at start 7
                // becomes start 5.
                if (start + length > 8)
                {
                    start = 8 - length;
                }
                can.start_byte = (byte)start;
                can.length = length;
                can.is_signed = is_signed;
                can.multiplier = multiplier;
                can.divider = divider;
                can.offset = offset;
                can.is_little_endian = is_little_endian;
                can.instance = (byte)instance_numericUpDown.Value;
                can.uid = (UInt16)uid_numericUpDown.Value;
                can.bit_mask = bit_mask;
                can.maskhex = maskhex;
                UInt32 id;
                // 0x1FFFFFFF is the largest 29-bit extended CAN id; empty or larger text leaves
                // can.id unchanged.
                if (UInt32.TryParse(txtSerial.Text.Trim(), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out id) && id <= 0x1FFFFFFF)
                {
                    can.id = id;
                }
                can.is_compound = Compound_checkBox.Checked;
                // With no compound id selected, the old index is kept.
                if (Compound_ID_comboBox.SelectedIndex >= 0)
                {
                    can.compound_idx = (byte)Compound_ID_comboBox.SelectedIndex;
                }
            }
            else if (serial != null)
            {
                serial.start_byte = (UInt16)start;
                serial.length = length;
                serial.is_signed = is_signed;
                serial.multiplier = multiplier;
                serial.divider = divider;
                serial.offset = offset;
                serial.is_little_endian = is_little_endian;
                serial.instance = (byte)instance_numericUpDown.Value;
                serial.uid = (UInt16)uid_numericUpDown.Value;
                serial.bit_mask = bit_mask;
                serial.maskhex = maskhex;
            }
        }

        private void Internal_Units_comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changes made while loading, and a cleared selection, leave the display list as it
            // is.
            if (!initialized || Internal_Units_comboBox.SelectedIndex < 0)
                return;
            // The display units follow the chosen units.
            Data_Item units = new Data_Item();
            // A fresh item is used only to get the comma-separated display list for the chosen
            // units.
            string[] texts = units.Display_Units_and_Format_Combined_String(Internal_Units_comboBox.SelectedIndex).Split(',');
            display_format_combo_box.Items.Clear();
            display_format_combo_box.Items.AddRange(texts);
            // Split always gives at least one entry, so index 0 exists; any earlier display choice
            // is replaced by the first.
            display_format_combo_box.SelectedIndex = 0;
        }

        private void OK_Button_Click(object sender, EventArgs e)
        {
            // result is read when the form closes: 1 writes the form to the item, 0 leaves the
            // item unchanged.
            result = 1;
            Close();
        }

        private void Cancel_Button_Click(object sender, EventArgs e)
        {
            result = 0;
            Close();
        }

        #region Handlers the Designer wires
        private void btnOK_Load(object sender, EventArgs e)
        {
            // The grid on the hidden message page is made now, so binding it does not wait for
            // the page to show (and redo its columns without the form's formats).
            IntPtr grid_handle = can_msg_grid.Handle;
            RX_Item_Setup_FORM_Load(sender, e);
        }

        private void RX_Item_Setup_FORM_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only OK writes the form to the item.
            if (result == 1)
            {
                Save_Form_Values();
            }
        }

        private void RX_Item_Setup_FORM_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Escape leaves the item as it was.
            if (e.KeyChar == 0x1B)
            {
                // Handled keeps the Escape key from being passed on after the form closes.
                e.Handled = true;
                result = 0;
                Close();
            }
        }

        private void can_msg_grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            canmsggrid_cellvalidate(sender, e);
        }

        private void can_msg_grid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            canmsggrid_datahandler(sender, e);
        }

        private void TextBox_GotFocus(object sender, EventArgs e)
        {
            ((TextBoxBase)sender).SelectAll();
        }

        /// <summary>
        /// The message id (hex) goes to the grid's id cell as it is typed; OK stores it.
        /// </summary>
        private void txt_Message_ID_Hex_Validated(object sender, EventArgs e)
        {
            UInt32 id;
            // Only the grid's item changes here; text that is not hex leaves the grid as it was.
            if (message_item != null && UInt32.TryParse(txtSerial.Text.Trim(), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out id))
            {
                message_item.emp = id;
                can_msg_grid.Refresh();
            }
        }

        private void txt_Message_ID_Hex_LostFocus(object sender, EventArgs e)
        {
            // Losing focus runs the same update, so the grid follows the id even when Validated is
            // not raised.
            txt_Message_ID_Hex_Validated(sender, e);
        }

        // The filter and detection controls of the message page have no field in the received
        // items: their handlers change nothing.
        private void cbFilter_Mask_Limit_to_2Byte_10_CheckedChanged(object sender, EventArgs e) { }
        private void cbFilter_Mask_With_Only_Using_2Byte_CheckedChanged(object sender, EventArgs e) { }
        private void Filter_4_CODE_Start_Byte_SelectedIndexChanged(object sender, EventArgs e) { }
        private void Filter_4_CODE_Start_Byte_KeyUp(object sender, EventArgs e) { }
        private void Filter_4_CODE_Start_Byte_Entered(object sender, EventArgs e) { }
        private void Filter_4_CODE_Start_Byte_Exit(object sender, EventArgs e) { }
        private void cbIDE_SelectedIndexChanged(object sender, EventArgs e) { }
        private void cbIDE_Entered(object sender, EventArgs e) { }
        private void txt_Index_Hex_Enter(object sender, EventArgs e) { }
        private void btn_Pass_0_CheckedChanged(object sender, EventArgs e) { }
        private void btn_Pass_Selec_CheckedChanged(object sender, EventArgs e) { }
        private void cbMessage_ID_Type_SelectedIndexChanged(object sender, EventArgs e) { }
        private void cbMessage_ID_Type_Entered(object sender, EventArgs e) { }
        private void txt_Label6_Object_Data_Length_TextChanged(object sender, EventArgs e) { }
        private void txt_Label6_Object_Data_Length_Entered(object sender, EventArgs e) { }
        private void txt_Label7_Object_Value_TextChanged(object sender, EventArgs e) { }
        private void txt_Label7_Object_Value_Entered(object sender, EventArgs e) { }
        private void txt_Label8_Object_Description_TextChanged(object sender, EventArgs e) { }
        private void txt_Label8_Object_Description_Entered(object sender, EventArgs e) { }
        private void cbFilter_2_CODE_Start_Byte_SelectedIndexChanged(object sender, EventArgs e) { }
        private void cbFilter_2_CODE_Start_Byte_DropDownClosed(object sender, EventArgs e) { }
        private void cbFilter_2_CODE_Start_Byte_Entered(object sender, EventArgs e) { }
        private void cbFilter_3_CODE_Start_Byte_SelectedIndexChanged(object sender, EventArgs e) { }
        private void cbFilter_3_CODE_Start_Byte_DropDownClosed(object sender, EventArgs e) { }
        private void cbFilter_3_CODE_Start_Byte_Entered(object sender, EventArgs e) { }
        private void cbXth_Keystone_Message_Exist_CheckedChanged(object sender, EventArgs e) { }
        private void cbFilter_Byte_Length_SelectedIndexChanged(object sender, EventArgs e) { }
        private void Filter_2_CODE_Start_Byte_SelectedIndexChanged(object sender, EventArgs e) { }
        #endregion

        #region Helpers the command, data type and settings pieces call
        /// <summary>
        /// The grid's colours and headers before the item's bytes are marked.
        /// </summary>
        private void setcheckbuttondefaults()
        {
            fill_grid();
        }

        private void update_units_display()
        {
            // Clearing the list also clears its selection.
            combo_command_display_format.Items.Clear();
            combo_command_display_format.Items.AddRange(command_item.Display_Units_and_Format_Combined_String(command_item.internal_units).Split(','));
        }

        private void update_units_selector()
        {
            // A units code outside the list clears the selection.
            Select_Item(command_item_units, command_item.internal_units);
        }

        /// <summary>
        /// Percent, gauge and plain are the three exclusive states of the percent, range and graph
        /// controls.
        /// </summary>
        private void show_percent_options()
        {
            checkbox_command_percent.Visible = true;
            numeric_command_percent_range.Visible = true;
            combo_command_graph.Visible = false;
        }

        private void show_gauge_options()
        {
            checkbox_command_percent.Visible = false;
            numeric_command_percent_range.Visible = false;
            combo_command_graph.Visible = true;
        }

        private void show_plain_options()
        {
            checkbox_command_percent.Visible = false;
            numeric_command_percent_range.Visible = false;
            combo_command_graph.Visible = false;
        }

        private void rebuild_compound_combo(ref ComboBox box, string[] ids)
        {
            // Clearing removes the current selection; no id is selected after the rebuild.
            box.Items.Clear();
            box.Items.AddRange(ids);
        }

        private void show_command_details()
        {
            // Only CAN items have an id and a compound id.
            command_id.Enabled = command_item is CAN_Data_Item;
            checkbox_command_is_combo.Enabled = command_item is CAN_Data_Item;
        }

        private void configure_layout_a()
        {
            setupdefaultSettingsdigital();
        }

        private void configure_layout_b()
        {
            setupdefaultSettingsbyte();
        }

        private void configure_layout_c()
        {
            setallsettingsdisabled();
        }
        #endregion
    }
}
