namespace Valralio.DataTypes
{
    partial class RX_Item_Setup_FORM
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.Rx_Fliter_Using_4Byte_Mask = new System.Windows.Forms.CheckBox();
            this.Rx_Fliter_2Byte_CODE = new System.Windows.Forms.NumericUpDown();
            this.Rx_Fliter_Using_2Byte_Mask = new System.Windows.Forms.CheckBox();
            this.Label15 = new System.Windows.Forms.Label();
            this.Rx_1_Filter_Byte_Length = new System.Windows.Forms.ComboBox();
            this.cbIDE = new System.Windows.Forms.ComboBox();
            this.txtSerial = new System.Windows.Forms.MaskedTextBox();
            this.lblINTERRUPT1 = new System.Windows.Forms.Label();
            this.lblINTERRUPT2 = new System.Windows.Forms.Label();
            this.lblTxtDataLength = new System.Windows.Forms.Label();
            this.lblTxtDataMode = new System.Windows.Forms.Label();
            this.lblIDType = new System.Windows.Forms.Label();
            this.lblSerial = new System.Windows.Forms.Label();
            this.lblIndex = new System.Windows.Forms.Label();
            this.Serial_Number_HEX = new System.Windows.Forms.MaskedTextBox();
            this.btnAutoProtocol0 = new DevExpress.XtraEditors.CheckButton();
            this.btnProtocol_Selec = new DevExpress.XtraEditors.CheckButton();
            this.cbTxtDataMode = new System.Windows.Forms.ComboBox();
            this.can_msg_grid = new System.Windows.Forms.DataGridView();
            this.Label_Notice_CAN_Message = new System.Windows.Forms.Label();
            this.Rx_Detection_Period = new System.Windows.Forms.NumericUpDown();
            this.Rx_Detection_Tolerance = new System.Windows.Forms.NumericUpDown();
            this.Rx_Bit_Window = new System.Windows.Forms.NumericUpDown();
            this.Label11 = new System.Windows.Forms.Label();
            this.Label12 = new System.Windows.Forms.Label();
            this.cbINTERRUPT2 = new System.Windows.Forms.ComboBox();
            this.lblttp_info_ep_interval = new System.Windows.Forms.Label();
            this.lblttp_info_ep_size = new System.Windows.Forms.Label();
            this.lblttp_info_max_rate = new System.Windows.Forms.Label();
            this.Filter_3_CODE_Start_Byte = new System.Windows.Forms.ComboBox();
            this.Label_Info_Detect_CAN_Message = new System.Windows.Forms.Label();
            this.Label_EOF_Length = new System.Windows.Forms.Label();
            this.Rx_EOF_CheckBox = new System.Windows.Forms.CheckBox();
            this.Rx_1_Filter_Byte_Order = new System.Windows.Forms.ComboBox();
            this.Label17 = new System.Windows.Forms.Label();
            this.Label18 = new System.Windows.Forms.Label();
            this.Label16 = new System.Windows.Forms.Label();
            this.cbTxtDataMode1 = new System.Windows.Forms.ComboBox();
            this.ttpFilterID = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Rx_Fliter_2Byte_CODE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.can_msg_grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Rx_Detection_Period)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Rx_Detection_Tolerance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Rx_Bit_Window)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel_PHYSICALSETUPDialog
            // 
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel.ColumnCount = 7;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.11863F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.11863F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.11863F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.84391F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 18.82714F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.11863F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15.85443F));
            this.tableLayoutPanel.Controls.Add(this.Rx_Fliter_Using_4Byte_Mask, 5, 2);
            this.tableLayoutPanel.Controls.Add(this.Rx_Fliter_2Byte_CODE, 6, 2);
            this.tableLayoutPanel.Controls.Add(this.Rx_Fliter_Using_2Byte_Mask, 6, 4);
            this.tableLayoutPanel.Controls.Add(this.Label15, 6, 3);
            this.tableLayoutPanel.Controls.Add(this.Rx_1_Filter_Byte_Length, 5, 1);
            this.tableLayoutPanel.Controls.Add(this.cbIDE, 2, 1);
            this.tableLayoutPanel.Controls.Add(this.txtSerial, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.lblINTERRUPT1, 6, 0);
            this.tableLayoutPanel.Controls.Add(this.lblINTERRUPT2, 5, 0);
            this.tableLayoutPanel.Controls.Add(this.lblTxtDataLength, 4, 0);
            this.tableLayoutPanel.Controls.Add(this.lblTxtDataMode, 2, 0);
            this.tableLayoutPanel.Controls.Add(this.lblIDType, 3, 0);
            this.tableLayoutPanel.Controls.Add(this.lblSerial, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.lblIndex, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.Serial_Number_HEX, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.btnAutoProtocol0, 4, 1);
            this.tableLayoutPanel.Controls.Add(this.btnProtocol_Selec, 6, 1);
            this.tableLayoutPanel.Controls.Add(this.cbTxtDataMode, 3, 1);
            this.tableLayoutPanel.Controls.Add(this.can_msg_grid, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.Label_Notice_CAN_Message, 0, 5);
            this.tableLayoutPanel.Controls.Add(this.Rx_Detection_Period, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.Rx_Detection_Tolerance, 1, 4);
            this.tableLayoutPanel.Controls.Add(this.Rx_Bit_Window, 2, 4);
            this.tableLayoutPanel.Controls.Add(this.Label11, 0, 6);
            this.tableLayoutPanel.Controls.Add(this.Label12, 3, 6);
            this.tableLayoutPanel.Controls.Add(this.cbINTERRUPT2, 0, 7);
            this.tableLayoutPanel.Controls.Add(this.lblttp_info_ep_interval, 2, 3);
            this.tableLayoutPanel.Controls.Add(this.lblttp_info_ep_size, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.lblttp_info_max_rate, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.Filter_3_CODE_Start_Byte, 3, 7);
            this.tableLayoutPanel.Controls.Add(this.Label_Info_Detect_CAN_Message, 0, 8);
            this.tableLayoutPanel.Controls.Add(this.Label_EOF_Length, 3, 8);
            this.tableLayoutPanel.Controls.Add(this.Rx_EOF_CheckBox, 4, 4);
            this.tableLayoutPanel.Controls.Add(this.Rx_1_Filter_Byte_Order, 5, 4);
            this.tableLayoutPanel.Controls.Add(this.Label17, 4, 3);
            this.tableLayoutPanel.Controls.Add(this.Label18, 5, 3);
            this.tableLayoutPanel.Controls.Add(this.Label16, 6, 6);
            this.tableLayoutPanel.Controls.Add(this.cbTxtDataMode1, 6, 7);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.tableLayoutPanel.Name = "tableLayoutPanel_PHYSICALSETUPDialog";
            this.tableLayoutPanel.RowCount = 10;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.Size = new System.Drawing.Size(754, 327);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // cbFilter_Mask_Limit_to_2Byte_10
            // 
            this.Rx_Fliter_Using_4Byte_Mask.AutoSize = true;
            this.Rx_Fliter_Using_4Byte_Mask.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Rx_Fliter_Using_4Byte_Mask.Location = new System.Drawing.Point(527, 56);
            this.Rx_Fliter_Using_4Byte_Mask.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Rx_Fliter_Using_4Byte_Mask.Name = "cbFilter_Mask_Limit_to_2Byte_10";
            this.Rx_Fliter_Using_4Byte_Mask.Size = new System.Drawing.Size(102, 47);
            this.Rx_Fliter_Using_4Byte_Mask.TabIndex = 7;
            this.Rx_Fliter_Using_4Byte_Mask.TabStop = false;
            this.Rx_Fliter_Using_4Byte_Mask.Text = "4 byte mask";
            this.Rx_Fliter_Using_4Byte_Mask.UseVisualStyleBackColor = true;
            this.Rx_Fliter_Using_4Byte_Mask.CheckedChanged += new System.EventHandler(this.cbFilter_Mask_Limit_to_2Byte_10_CheckedChanged);
            // 
            // Filter_Code_0
            // 
            this.Rx_Fliter_2Byte_CODE.BackColor = System.Drawing.Color.Silver;
            this.Rx_Fliter_2Byte_CODE.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Rx_Fliter_2Byte_CODE.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Rx_Fliter_2Byte_CODE.Font = new System.Drawing.Font("Malgun Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Rx_Fliter_2Byte_CODE.ForeColor = System.Drawing.Color.Black;
            this.Rx_Fliter_2Byte_CODE.Location = new System.Drawing.Point(634, 57);
            this.Rx_Fliter_2Byte_CODE.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.Rx_Fliter_2Byte_CODE.Name = "Filter_Code_0";
            this.Rx_Fliter_2Byte_CODE.Size = new System.Drawing.Size(117, 22);
            this.Rx_Fliter_2Byte_CODE.TabIndex = 8;
            this.Rx_Fliter_2Byte_CODE.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Rx_Fliter_2Byte_CODE.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // cbFilter_Mask_With_Only_Using_2Byte
            // 
            this.Rx_Fliter_Using_2Byte_Mask.AutoSize = true;
            this.Rx_Fliter_Using_2Byte_Mask.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Rx_Fliter_Using_2Byte_Mask.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Rx_Fliter_Using_2Byte_Mask.Location = new System.Drawing.Point(633, 147);
            this.Rx_Fliter_Using_2Byte_Mask.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Rx_Fliter_Using_2Byte_Mask.Name = "cbFilter_Mask_With_Only_Using_2Byte";
            this.Rx_Fliter_Using_2Byte_Mask.Size = new System.Drawing.Size(119, 25);
            this.Rx_Fliter_Using_2Byte_Mask.TabIndex = 25;
            this.Rx_Fliter_Using_2Byte_Mask.TabStop = false;
            this.Rx_Fliter_Using_2Byte_Mask.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Rx_Fliter_Using_2Byte_Mask.UseVisualStyleBackColor = true;
            this.Rx_Fliter_Using_2Byte_Mask.CheckedChanged += new System.EventHandler(this.cbFilter_Mask_With_Only_Using_2Byte_CheckedChanged);
            // 
            // Label17
            // 
            this.Label15.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Label15.AutoSize = true;
            this.Label15.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label15.ForeColor = System.Drawing.Color.Black;
            this.Label15.Location = new System.Drawing.Point(636, 125);
            this.Label15.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Label15.Name = "Label17";
            this.Label15.Size = new System.Drawing.Size(98, 15);
            this.Label15.TabIndex = 24;
            this.Label15.Text = "2 byte CODE";
            this.Label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Filter_4_CODE_Start_Byte
            // 
            this.Rx_1_Filter_Byte_Length.BackColor = System.Drawing.SystemColors.Control;
            this.Rx_1_Filter_Byte_Length.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Rx_1_Filter_Byte_Length.ForeColor = System.Drawing.Color.Black;
            this.Rx_1_Filter_Byte_Length.FormattingEnabled = true;
            this.Rx_1_Filter_Byte_Length.Location = new System.Drawing.Point(528, 28);
            this.Rx_1_Filter_Byte_Length.Name = "Filter_4_CODE_Start_Byte";
            this.Rx_1_Filter_Byte_Length.Size = new System.Drawing.Size(100, 23);
            this.Rx_1_Filter_Byte_Length.TabIndex = 5;
            this.Rx_1_Filter_Byte_Length.SelectedIndexChanged += new System.EventHandler(this.Filter_4_CODE_Start_Byte_SelectedIndexChanged);
            this.Rx_1_Filter_Byte_Length.TextUpdate += new System.EventHandler(this.Filter_4_CODE_Start_Byte_KeyUp);
            this.Rx_1_Filter_Byte_Length.Enter += new System.EventHandler(this.Filter_4_CODE_Start_Byte_Entered);
            this.Rx_1_Filter_Byte_Length.Validated += new System.EventHandler(this.Filter_4_CODE_Start_Byte_Exit);
            // 
            // cbIDE
            // 
            this.cbIDE.BackColor = System.Drawing.SystemColors.Control;
            this.cbIDE.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbIDE.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbIDE.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbIDE.ForeColor = System.Drawing.Color.Black;
            this.cbIDE.FormattingEnabled = true;
            this.cbIDE.Location = new System.Drawing.Point(215, 28);
            this.cbIDE.Name = "cbIDE";
            this.cbIDE.Size = new System.Drawing.Size(100, 23);
            this.cbIDE.TabIndex = 2;
            this.cbIDE.SelectedIndexChanged += new System.EventHandler(this.cbIDE_SelectedIndexChanged);
            this.cbIDE.Enter += new System.EventHandler(this.cbIDE_Entered);
            // 
            // txt_Message_ID_Hex
            // 
            this.txtSerial.BackColor = System.Drawing.Color.Silver;
            this.txtSerial.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSerial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSerial.Font = new System.Drawing.Font("Malgun Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSerial.ForeColor = System.Drawing.Color.Black;
            this.txtSerial.Location = new System.Drawing.Point(109, 28);
            this.txtSerial.Mask = "AAAAAAAA";
            this.txtSerial.Name = "txt_Message_ID_Hex";
            this.txtSerial.Size = new System.Drawing.Size(100, 22);
            this.txtSerial.TabIndex = 1;
            this.txtSerial.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtSerial.Enter += new System.EventHandler(this.TextBox_GotFocus);
            this.txtSerial.Leave += new System.EventHandler(this.txt_Message_ID_Hex_LostFocus);
            this.txtSerial.Validated += new System.EventHandler(this.txt_Message_ID_Hex_Validated);
            // 
            // Label4
            // 
            this.lblINTERRUPT1.AutoSize = true;
            this.lblINTERRUPT1.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblINTERRUPT1.ForeColor = System.Drawing.Color.Black;
            this.lblINTERRUPT1.Location = new System.Drawing.Point(636, 5);
            this.lblINTERRUPT1.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.lblINTERRUPT1.Name = "Label4";
            this.lblINTERRUPT1.Size = new System.Drawing.Size(36, 15);
            this.lblINTERRUPT1.TabIndex = 8;
            this.lblINTERRUPT1.Text = "Using";
            this.lblINTERRUPT1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label10
            // 
            this.lblINTERRUPT2.AutoSize = true;
            this.lblINTERRUPT2.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblINTERRUPT2.ForeColor = System.Drawing.Color.Black;
            this.lblINTERRUPT2.Location = new System.Drawing.Point(530, 5);
            this.lblINTERRUPT2.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.lblINTERRUPT2.Name = "Label10";
            this.lblINTERRUPT2.Size = new System.Drawing.Size(64, 15);
            this.lblINTERRUPT2.TabIndex = 7;
            this.lblINTERRUPT2.Text = "Filter Byte";
            this.lblINTERRUPT2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label2
            // 
            this.lblTxtDataLength.AutoSize = true;
            this.lblTxtDataLength.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTxtDataLength.ForeColor = System.Drawing.Color.Black;
            this.lblTxtDataLength.Location = new System.Drawing.Point(389, 5);
            this.lblTxtDataLength.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.lblTxtDataLength.Name = "Label2";
            this.lblTxtDataLength.Size = new System.Drawing.Size(87, 15);
            this.lblTxtDataLength.TabIndex = 6;
            this.lblTxtDataLength.Text = "Rx TxtDataLength";
            this.lblTxtDataLength.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label8
            // 
            this.lblTxtDataMode.AutoSize = true;
            this.lblTxtDataMode.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTxtDataMode.ForeColor = System.Drawing.Color.Black;
            this.lblTxtDataMode.Location = new System.Drawing.Point(217, 5);
            this.lblTxtDataMode.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.lblTxtDataMode.Name = "Label8";
            this.lblTxtDataMode.Size = new System.Drawing.Size(78, 15);
            this.lblTxtDataMode.TabIndex = 5;
            this.lblTxtDataMode.Text = "Rx TxtDataMode";
            this.lblTxtDataMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label5
            // 
            this.lblIDType.AutoSize = true;
            this.lblIDType.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIDType.ForeColor = System.Drawing.Color.Black;
            this.lblIDType.Location = new System.Drawing.Point(323, 5);
            this.lblIDType.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.lblIDType.Name = "Label5";
            this.lblIDType.Size = new System.Drawing.Size(56, 15);
            this.lblIDType.TabIndex = 4;
            this.lblIDType.Text = "ID Type";
            this.lblIDType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label3
            // 
            this.lblSerial.AutoSize = true;
            this.lblSerial.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSerial.ForeColor = System.Drawing.Color.Black;
            this.lblSerial.Location = new System.Drawing.Point(111, 5);
            this.lblSerial.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.lblSerial.Name = "Label3";
            this.lblSerial.Size = new System.Drawing.Size(73, 15);
            this.lblSerial.TabIndex = 3;
            this.lblSerial.Text = "Serial Num.";
            this.lblSerial.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Lbl_Index
            // 
            this.lblIndex.AutoSize = true;
            this.lblIndex.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIndex.ForeColor = System.Drawing.Color.Black;
            this.lblIndex.Location = new System.Drawing.Point(5, 5);
            this.lblIndex.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.lblIndex.Name = "Lbl_Index";
            this.lblIndex.Size = new System.Drawing.Size(44, 15);
            this.lblIndex.TabIndex = 2;
            this.lblIndex.Text = "Index";
            this.lblIndex.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ttpFilterID.SetToolTip(this.lblIndex, "Index value of Message ID (0~7)");
            // 
            // txt_Index_Hex
            // 
            this.Serial_Number_HEX.BackColor = System.Drawing.Color.Silver;
            this.Serial_Number_HEX.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Serial_Number_HEX.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.Serial_Number_HEX.ForeColor = System.Drawing.Color.Black;
            this.Serial_Number_HEX.Location = new System.Drawing.Point(3, 28);
            this.Serial_Number_HEX.Mask = "#";
            this.Serial_Number_HEX.Name = "txt_Index_Hex";
            this.Serial_Number_HEX.Size = new System.Drawing.Size(100, 21);
            this.Serial_Number_HEX.TabIndex = 0;
            this.Serial_Number_HEX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Serial_Number_HEX.Enter += new System.EventHandler(this.txt_Index_Hex_Enter);
            // 
            // btn_Pass_0
            // 
            this.btnAutoProtocol0.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAutoProtocol0.Appearance.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAutoProtocol0.Appearance.Options.UseFont = true;
            this.btnAutoProtocol0.Location = new System.Drawing.Point(387, 28);
            this.btnAutoProtocol0.LookAndFeel.SkinName = "Office 2010 Blue";
            this.btnAutoProtocol0.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnAutoProtocol0.Name = "btn_Pass_0";
            this.btnAutoProtocol0.Size = new System.Drawing.Size(135, 23);
            this.btnAutoProtocol0.TabIndex = 4;
            this.btnAutoProtocol0.CheckedChanged += new System.EventHandler(this.btn_Pass_0_CheckedChanged);
            // 
            // btn_Pass_Selec
            // 
            this.btnProtocol_Selec.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnProtocol_Selec.Appearance.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnProtocol_Selec.Appearance.Options.UseFont = true;
            this.btnProtocol_Selec.Location = new System.Drawing.Point(634, 28);
            this.btnProtocol_Selec.LookAndFeel.SkinName = "Office 2010 Blue";
            this.btnProtocol_Selec.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnProtocol_Selec.Name = "btn_Pass_Selec";
            this.btnProtocol_Selec.Size = new System.Drawing.Size(117, 23);
            this.btnProtocol_Selec.TabIndex = 6;
            this.btnProtocol_Selec.CheckedChanged += new System.EventHandler(this.btn_Pass_Selec_CheckedChanged);
            // 
            // cbMessage_ID_Type
            // 
            this.cbTxtDataMode.BackColor = System.Drawing.SystemColors.Control;
            this.cbTxtDataMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbTxtDataMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTxtDataMode.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbTxtDataMode.ForeColor = System.Drawing.Color.Black;
            this.cbTxtDataMode.FormattingEnabled = true;
            this.cbTxtDataMode.Location = new System.Drawing.Point(321, 28);
            this.cbTxtDataMode.Name = "cbMessage_ID_Type";
            this.cbTxtDataMode.Size = new System.Drawing.Size(60, 23);
            this.cbTxtDataMode.TabIndex = 3;
            this.cbTxtDataMode.SelectedIndexChanged += new System.EventHandler(this.cbMessage_ID_Type_SelectedIndexChanged);
            this.cbTxtDataMode.Enter += new System.EventHandler(this.cbMessage_ID_Type_Entered);
            // 
            // can_msg_grid
            // 
            this.can_msg_grid.AllowDrop = true;
            this.can_msg_grid.AllowUserToAddRows = false;
            this.can_msg_grid.AllowUserToDeleteRows = false;
            this.can_msg_grid.AllowUserToResizeColumns = false;
            this.can_msg_grid.AllowUserToResizeRows = false;
            this.can_msg_grid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.can_msg_grid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.can_msg_grid.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.can_msg_grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.tableLayoutPanel.SetColumnSpan(this.can_msg_grid, 5);
            this.can_msg_grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.can_msg_grid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            this.can_msg_grid.Location = new System.Drawing.Point(3, 57);
            this.can_msg_grid.MultiSelect = false;
            this.can_msg_grid.Name = "can_msg_grid";
            this.can_msg_grid.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.can_msg_grid.RowHeadersVisible = false;
            this.can_msg_grid.RowTemplate.ReadOnly = true;
            this.can_msg_grid.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.can_msg_grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.can_msg_grid.ShowCellErrors = false;
            this.can_msg_grid.ShowRowErrors = false;
            this.can_msg_grid.Size = new System.Drawing.Size(519, 45);
            this.can_msg_grid.TabIndex = 16;
            this.can_msg_grid.TabStop = false;
            this.can_msg_grid.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.can_msg_grid_CellValidating);
            this.can_msg_grid.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.can_msg_grid_DataError);
            // 
            // lblTitleCONSTANTSLIMITSPXS
            // 
            this.Label_Notice_CAN_Message.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.Label_Notice_CAN_Message.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.Label_Notice_CAN_Message, 6);
            this.Label_Notice_CAN_Message.Location = new System.Drawing.Point(5, 179);
            this.Label_Notice_CAN_Message.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Label_Notice_CAN_Message.Name = "lblTitleCONSTANTSLIMITSPXS";
            this.Label_Notice_CAN_Message.Size = new System.Drawing.Size(416, 13);
            this.Label_Notice_CAN_Message.TabIndex = 15;
            this.Label_Notice_CAN_Message.Text = "If Rx_EOF Length was not checked, Forcedly will be used 4 byte for Serial number." +
                "";
            this.Label_Notice_CAN_Message.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txt_Label6_Object_Data_Length
            // 
            this.Rx_Detection_Period.BackColor = System.Drawing.Color.Silver;
            this.Rx_Detection_Period.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Rx_Detection_Period.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Rx_Detection_Period.Font = new System.Drawing.Font("Malgun Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Rx_Detection_Period.ForeColor = System.Drawing.Color.Black;
            this.Rx_Detection_Period.Location = new System.Drawing.Point(3, 148);
            this.Rx_Detection_Period.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.Rx_Detection_Period.Minimum = new decimal(new int[] {
            32768,
            0,
            0,
            -2147483648});
            this.Rx_Detection_Period.Name = "txt_Label6_Object_Data_Length";
            this.Rx_Detection_Period.Size = new System.Drawing.Size(100, 22);
            this.Rx_Detection_Period.TabIndex = 9;
            this.Rx_Detection_Period.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Rx_Detection_Period.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Rx_Detection_Period.ValueChanged += new System.EventHandler(this.txt_Label6_Object_Data_Length_TextChanged);
            this.Rx_Detection_Period.Enter += new System.EventHandler(this.txt_Label6_Object_Data_Length_Entered);
            // 
            // txt_Label7_Object_Value
            // 
            this.Rx_Detection_Tolerance.BackColor = System.Drawing.Color.Silver;
            this.Rx_Detection_Tolerance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Rx_Detection_Tolerance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Rx_Detection_Tolerance.Font = new System.Drawing.Font("Malgun Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Rx_Detection_Tolerance.ForeColor = System.Drawing.Color.Black;
            this.Rx_Detection_Tolerance.Location = new System.Drawing.Point(109, 148);
            this.Rx_Detection_Tolerance.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.Rx_Detection_Tolerance.Minimum = new decimal(new int[] {
            32768,
            0,
            0,
            -2147483648});
            this.Rx_Detection_Tolerance.Name = "txt_Label7_Object_Value";
            this.Rx_Detection_Tolerance.Size = new System.Drawing.Size(100, 22);
            this.Rx_Detection_Tolerance.TabIndex = 10;
            this.Rx_Detection_Tolerance.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Rx_Detection_Tolerance.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Rx_Detection_Tolerance.ValueChanged += new System.EventHandler(this.txt_Label7_Object_Value_TextChanged);
            this.Rx_Detection_Tolerance.Enter += new System.EventHandler(this.txt_Label7_Object_Value_Entered);
            // 
            // txt_Label8_Object_Description
            // 
            this.Rx_Bit_Window.BackColor = System.Drawing.Color.Silver;
            this.Rx_Bit_Window.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Rx_Bit_Window.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Rx_Bit_Window.Font = new System.Drawing.Font("Malgun Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Rx_Bit_Window.ForeColor = System.Drawing.Color.Black;
            this.Rx_Bit_Window.Location = new System.Drawing.Point(215, 148);
            this.Rx_Bit_Window.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.Rx_Bit_Window.Minimum = new decimal(new int[] {
            32768,
            0,
            0,
            -2147483648});
            this.Rx_Bit_Window.Name = "txt_Label8_Object_Description";
            this.Rx_Bit_Window.Size = new System.Drawing.Size(100, 22);
            this.Rx_Bit_Window.TabIndex = 11;
            this.Rx_Bit_Window.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Rx_Bit_Window.ValueChanged += new System.EventHandler(this.txt_Label8_Object_Description_TextChanged);
            this.Rx_Bit_Window.Enter += new System.EventHandler(this.txt_Label8_Object_Description_Entered);
            // 
            // lblTitleCONSTANTSLIMITSPXS_2
            // 
            this.Label11.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.Label11, 2);
            this.Label11.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label11.ForeColor = System.Drawing.Color.Black;
            this.Label11.Location = new System.Drawing.Point(5, 202);
            this.Label11.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Label11.Name = "lblTitleCONSTANTSLIMITSPXS_2";
            this.Label11.Size = new System.Drawing.Size(105, 15);
            this.Label11.TabIndex = 13;
            this.Label11.Text = "Detection Period";
            this.Label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label12
            // 
            this.Label12.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.Label12, 2);
            this.Label12.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label12.ForeColor = System.Drawing.Color.Black;
            this.Label12.Location = new System.Drawing.Point(323, 202);
            this.Label12.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Label12.Name = "Label12";
            this.Label12.Size = new System.Drawing.Size(172, 15);
            this.Label12.TabIndex = 14;
            this.Label12.Text = "2 byte CODE start byte";
            this.Label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbFilter_2_CODE_Start_Byte
            // 
            this.cbINTERRUPT2.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel.SetColumnSpan(this.cbINTERRUPT2, 3);
            this.cbINTERRUPT2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbINTERRUPT2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbINTERRUPT2.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbINTERRUPT2.ForeColor = System.Drawing.Color.Black;
            this.cbINTERRUPT2.FormattingEnabled = true;
            this.cbINTERRUPT2.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            ""});
            this.cbINTERRUPT2.Location = new System.Drawing.Point(3, 225);
            this.cbINTERRUPT2.MaxDropDownItems = 20;
            this.cbINTERRUPT2.Name = "cbFilter_2_CODE_Start_Byte";
            this.cbINTERRUPT2.Size = new System.Drawing.Size(312, 23);
            this.cbINTERRUPT2.TabIndex = 12;
            this.cbINTERRUPT2.SelectedIndexChanged += new System.EventHandler(this.cbFilter_2_CODE_Start_Byte_SelectedIndexChanged);
            this.cbINTERRUPT2.DropDownClosed += new System.EventHandler(this.cbFilter_2_CODE_Start_Byte_DropDownClosed);
            this.cbINTERRUPT2.Enter += new System.EventHandler(this.cbFilter_2_CODE_Start_Byte_Entered);
            // 
            // lblTitleCONSTANTSLIMITSPXS_3
            // 
            this.lblttp_info_ep_interval.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblttp_info_ep_interval.AutoSize = true;
            this.lblttp_info_ep_interval.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblttp_info_ep_interval.ForeColor = System.Drawing.Color.Black;
            this.lblttp_info_ep_interval.Location = new System.Drawing.Point(217, 125);
            this.lblttp_info_ep_interval.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.lblttp_info_ep_interval.Name = "lblTitleCONSTANTSLIMITSPXS_3";
            this.lblttp_info_ep_interval.Size = new System.Drawing.Size(53, 15);
            this.lblttp_info_ep_interval.TabIndex = 11;
            this.lblttp_info_ep_interval.Text = "Window";
            this.lblttp_info_ep_interval.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTitleCONSTANTSLIMITSPXS_4
            // 
            this.lblttp_info_ep_size.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblttp_info_ep_size.AutoSize = true;
            this.lblttp_info_ep_size.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblttp_info_ep_size.ForeColor = System.Drawing.Color.Black;
            this.lblttp_info_ep_size.Location = new System.Drawing.Point(111, 125);
            this.lblttp_info_ep_size.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.lblttp_info_ep_size.Name = "lblTitleCONSTANTSLIMITSPXS_4";
            this.lblttp_info_ep_size.Size = new System.Drawing.Size(55, 15);
            this.lblttp_info_ep_size.TabIndex = 10;
            this.lblttp_info_ep_size.Text = "Tolerance";
            this.lblttp_info_ep_size.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTitleCONSTANTSLIMITSPXS_5
            // 
            this.lblttp_info_max_rate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblttp_info_max_rate.AutoSize = true;
            this.lblttp_info_max_rate.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblttp_info_max_rate.ForeColor = System.Drawing.Color.Black;
            this.lblttp_info_max_rate.Location = new System.Drawing.Point(5, 125);
            this.lblttp_info_max_rate.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.lblttp_info_max_rate.Name = "lblTitleCONSTANTSLIMITSPXS_5";
            this.lblttp_info_max_rate.Size = new System.Drawing.Size(79, 15);
            this.lblttp_info_max_rate.TabIndex = 9;
            this.lblttp_info_max_rate.Text = "Period (msec)";
            this.lblttp_info_max_rate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbFilter_3_CODE_Start_Byte
            // 
            this.Filter_3_CODE_Start_Byte.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel.SetColumnSpan(this.Filter_3_CODE_Start_Byte, 3);
            this.Filter_3_CODE_Start_Byte.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Filter_3_CODE_Start_Byte.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Filter_3_CODE_Start_Byte.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Filter_3_CODE_Start_Byte.ForeColor = System.Drawing.Color.Black;
            this.Filter_3_CODE_Start_Byte.FormattingEnabled = true;
            this.Filter_3_CODE_Start_Byte.Items.AddRange(new object[] {
            "Don\'t use this."});
            this.Filter_3_CODE_Start_Byte.Location = new System.Drawing.Point(321, 225);
            this.Filter_3_CODE_Start_Byte.MaxDropDownItems = 20;
            this.Filter_3_CODE_Start_Byte.Name = "cbFilter_3_CODE_Start_Byte";
            this.Filter_3_CODE_Start_Byte.Size = new System.Drawing.Size(307, 23);
            this.Filter_3_CODE_Start_Byte.TabIndex = 13;
            this.Filter_3_CODE_Start_Byte.SelectedIndexChanged += new System.EventHandler(this.cbFilter_3_CODE_Start_Byte_SelectedIndexChanged);
            this.Filter_3_CODE_Start_Byte.DropDownClosed += new System.EventHandler(this.cbFilter_3_CODE_Start_Byte_DropDownClosed);
            this.Filter_3_CODE_Start_Byte.Enter += new System.EventHandler(this.cbFilter_3_CODE_Start_Byte_Entered);
            // 
            // lblEOFLength
            // 
            this.Label_Info_Detect_CAN_Message.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.Label_Info_Detect_CAN_Message, 3);
            this.Label_Info_Detect_CAN_Message.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Info_Detect_CAN_Message.ForeColor = System.Drawing.Color.Black;
            this.Label_Info_Detect_CAN_Message.Location = new System.Drawing.Point(5, 256);
            this.Label_Info_Detect_CAN_Message.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Label_Info_Detect_CAN_Message.Name = "lblEOFLength";
            this.Label_Info_Detect_CAN_Message.Size = new System.Drawing.Size(48, 15);
            this.Label_Info_Detect_CAN_Message.TabIndex = 17;
            this.Label_Info_Detect_CAN_Message.Text = "3 CODE";
            this.Label_Info_Detect_CAN_Message.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTitleCONSTANTSLIMITSPXS_8
            // 
            this.Label_EOF_Length.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.Label_EOF_Length, 3);
            this.Label_EOF_Length.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_EOF_Length.ForeColor = System.Drawing.Color.Black;
            this.Label_EOF_Length.Location = new System.Drawing.Point(323, 256);
            this.Label_EOF_Length.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Label_EOF_Length.Name = "lblTitleCONSTANTSLIMITSPXS_8";
            this.Label_EOF_Length.Size = new System.Drawing.Size(59, 15);
            this.Label_EOF_Length.TabIndex = 0;
            this.Label_EOF_Length.Text = "Rx EOF#";
            this.Label_EOF_Length.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbXth_Keystone_Message_Exist
            // 
            this.Rx_EOF_CheckBox.AutoSize = true;
            this.Rx_EOF_CheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Rx_EOF_CheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Rx_EOF_CheckBox.Location = new System.Drawing.Point(386, 147);
            this.Rx_EOF_CheckBox.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Rx_EOF_CheckBox.Name = "cbXth_Keystone_Message_Exist";
            this.Rx_EOF_CheckBox.Size = new System.Drawing.Size(137, 25);
            this.Rx_EOF_CheckBox.TabIndex = 18;
            this.Rx_EOF_CheckBox.TabStop = false;
            this.Rx_EOF_CheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Rx_EOF_CheckBox.UseVisualStyleBackColor = true;
            this.Rx_EOF_CheckBox.CheckedChanged += new System.EventHandler(this.cbXth_Keystone_Message_Exist_CheckedChanged);
            // 
            // cbFilter_Byte_Length
            // 
            this.Rx_1_Filter_Byte_Order.BackColor = System.Drawing.SystemColors.Control;
            this.Rx_1_Filter_Byte_Order.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Rx_1_Filter_Byte_Order.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Rx_1_Filter_Byte_Order.ForeColor = System.Drawing.Color.Black;
            this.Rx_1_Filter_Byte_Order.FormattingEnabled = true;
            this.Rx_1_Filter_Byte_Order.Location = new System.Drawing.Point(528, 148);
            this.Rx_1_Filter_Byte_Order.Name = "cbFilter_Byte_Length";
            this.Rx_1_Filter_Byte_Order.Size = new System.Drawing.Size(100, 23);
            this.Rx_1_Filter_Byte_Order.TabIndex = 19;
            this.Rx_1_Filter_Byte_Order.TabStop = false;
            this.Rx_1_Filter_Byte_Order.SelectedIndexChanged += new System.EventHandler(this.cbFilter_Byte_Length_SelectedIndexChanged);
            // 
            // Label13
            // 
            this.Label17.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Label17.AutoSize = true;
            this.Label17.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label17.ForeColor = System.Drawing.Color.Black;
            this.Label17.Location = new System.Drawing.Point(389, 110);
            this.Label17.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Label17.Name = "Label13";
            this.Label17.Size = new System.Drawing.Size(82, 30);
            this.Label17.TabIndex = 20;
            this.Label17.Text = "Using Filter";
            this.Label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label14
            // 
            this.Label18.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Label18.AutoSize = true;
            this.Label18.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label18.ForeColor = System.Drawing.Color.Black;
            this.Label18.Location = new System.Drawing.Point(530, 110);
            this.Label18.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Label18.Name = "Label14";
            this.Label18.Size = new System.Drawing.Size(82, 30);
            this.Label18.TabIndex = 21;
            this.Label18.Text = "Filter Byte Length";
            this.Label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label9
            // 
            this.Label16.AutoSize = true;
            this.Label16.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label16.ForeColor = System.Drawing.Color.Black;
            this.Label16.Location = new System.Drawing.Point(636, 202);
            this.Label16.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Label16.Name = "Label9";
            this.Label16.Size = new System.Drawing.Size(68, 15);
            this.Label16.TabIndex = 22;
            this.Label16.Text = "3 CODE";
            this.Label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Filter_2_CODE_Start_Byte
            // 
            this.cbTxtDataMode1.BackColor = System.Drawing.SystemColors.Control;
            this.cbTxtDataMode1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbTxtDataMode1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTxtDataMode1.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbTxtDataMode1.ForeColor = System.Drawing.Color.Black;
            this.cbTxtDataMode1.FormattingEnabled = true;
            this.cbTxtDataMode1.Location = new System.Drawing.Point(634, 225);
            this.cbTxtDataMode1.Name = "Filter_2_CODE_Start_Byte";
            this.cbTxtDataMode1.Size = new System.Drawing.Size(117, 23);
            this.cbTxtDataMode1.TabIndex = 14;
            this.cbTxtDataMode1.SelectedIndexChanged += new System.EventHandler(this.Filter_2_CODE_Start_Byte_SelectedIndexChanged);
            // 
            // ttpFilterID
            // 
            this.ttpFilterID.AutomaticDelay = 300;
            this.ttpFilterID.UseAnimation = false;
            this.ttpFilterID.UseFading = false;
            // 
            // RX_Item_Setup_FORM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(754, 327);
            this.Controls.Add(this.tableLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.MaximumSize = new System.Drawing.Size(770, 444);
            this.MinimumSize = new System.Drawing.Size(770, 123);
            this.Name = "RX_Item_Setup_FORM";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "RX ID Registering";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RX_Item_Setup_FORM_FormClosing);
            this.Load += new System.EventHandler(this.btnOK_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RX_Item_Setup_FORM_KeyPress);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Rx_Fliter_2Byte_CODE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.can_msg_grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Rx_Detection_Period)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Rx_Detection_Tolerance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Rx_Bit_Window)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
