namespace Valralio.DataTypes
{
    partial class Data_Input_Window_dropbox
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lb_title;
        public System.Windows.Forms.MaskedTextBox mtb_data;
        private DevExpress.XtraEditors.ComboBoxEdit combobox_input;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_main;
        private DevExpress.XtraEditors.LabelControl label10;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_input;
        private DevExpress.XtraEditors.LabelControl title_bar;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mtb_data = new System.Windows.Forms.MaskedTextBox();
            this.combobox_input = new DevExpress.XtraEditors.ComboBoxEdit();
            this.tableLayoutPanel_main = new System.Windows.Forms.TableLayoutPanel();
            this.title_bar = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel_input = new System.Windows.Forms.TableLayoutPanel();
            this.label10 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.combobox_input.Properties)).BeginInit();
            this.tableLayoutPanel_main.SuspendLayout();
            this.tableLayoutPanel_input.SuspendLayout();
            this.SuspendLayout();
            // 
            // mtb_data
            // 
            this.mtb_data.AsciiOnly = true;
            this.mtb_data.BackColor = System.Drawing.SystemColors.Control;
            this.mtb_data.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mtb_data.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.mtb_data.ForeColor = System.Drawing.Color.Black;
            this.mtb_data.Location = new System.Drawing.Point(0, 22);
            this.mtb_data.Margin = new System.Windows.Forms.Padding(0);
            this.mtb_data.Name = "mtb_data";
            this.mtb_data.Size = new System.Drawing.Size(250, 26);
            this.mtb_data.TabIndex = 1;
            this.mtb_data.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.mtb_data.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mtb_data_KeyDown);
            // 
            // combobox_input
            // 
            this.combobox_input.Dock = System.Windows.Forms.DockStyle.Fill;
            this.combobox_input.Location = new System.Drawing.Point(0, 0);
            this.combobox_input.Margin = new System.Windows.Forms.Padding(0);
            this.combobox_input.Name = "combobox_input";
            this.combobox_input.Properties.Appearance.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 10F);
            this.combobox_input.Properties.Appearance.Options.UseFont = true;
            this.combobox_input.Properties.AppearanceDropDown.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 10F);
            this.combobox_input.Properties.AppearanceDropDown.Options.UseFont = true;
            this.combobox_input.Properties.AutoComplete = false;
            this.combobox_input.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.combobox_input.Properties.DropDownRows = 25;
            this.combobox_input.Properties.HideSelection = false;
            this.combobox_input.Properties.PopupResizeMode = DevExpress.XtraEditors.Controls.ResizeMode.FrameResize;
            this.combobox_input.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.combobox_input.Properties.SelectedIndexChanged += new System.EventHandler(this.combobox_input_SelectedIndexChanged);
            this.combobox_input.Properties.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.combobox_input_CloseUp);
            this.combobox_input.Properties.Popup += new System.EventHandler(this.combobox_input_Popup);
            this.combobox_input.Size = new System.Drawing.Size(250, 22);
            this.combobox_input.TabIndex = 2;
            // 
            // tableLayoutPanel_main
            // 
            this.tableLayoutPanel_main.AutoSize = true;
            this.tableLayoutPanel_main.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel_main.ColumnCount = 1;
            this.tableLayoutPanel_main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_main.Controls.Add(this.title_bar, 0, 0);
            this.tableLayoutPanel_main.Controls.Add(this.tableLayoutPanel_input, 0, 2);
            this.tableLayoutPanel_main.Controls.Add(this.label10, 0, 1);
            this.tableLayoutPanel_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_main.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_main.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_main.Name = "tableLayoutPanel_main";
            this.tableLayoutPanel_main.RowCount = 3;
            this.tableLayoutPanel_main.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_main.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_main.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_main.Size = new System.Drawing.Size(243, 69);
            this.tableLayoutPanel_main.TabIndex = 3;
            // 
            // title_bar
            // 
            this.title_bar.Appearance.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 11F);
            this.title_bar.Appearance.Options.UseFont = true;
            this.title_bar.Appearance.Options.UseTextOptions = true;
            this.title_bar.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.title_bar.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.title_bar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.title_bar.Location = new System.Drawing.Point(3, 3);
            this.title_bar.Name = "title_bar";
            this.title_bar.Size = new System.Drawing.Size(244, 22);
            this.title_bar.TabIndex = 4;
            // 
            // tableLayoutPanel_input
            // 
            this.tableLayoutPanel_input.AutoSize = true;
            this.tableLayoutPanel_input.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel_input.ColumnCount = 1;
            this.tableLayoutPanel_input.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_input.Controls.Add(this.combobox_input, 0, 0);
            this.tableLayoutPanel_input.Controls.Add(this.mtb_data, 0, 1);
            this.tableLayoutPanel_input.Location = new System.Drawing.Point(0, 52);
            this.tableLayoutPanel_input.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_input.Name = "tableLayoutPanel_input";
            this.tableLayoutPanel_input.RowCount = 2;
            this.tableLayoutPanel_input.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_input.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_input.Size = new System.Drawing.Size(250, 48);
            this.tableLayoutPanel_input.TabIndex = 3;
            // 
            // label10
            // 
            this.label10.Appearance.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 11F);
            this.label10.Appearance.Options.UseFont = true;
            this.label10.Appearance.Options.UseTextOptions = true;
            this.label10.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.label10.Location = new System.Drawing.Point(3, 31);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(88, 18);
            this.label10.TabIndex = 3;
            // 
            // Data_Input_Window_dropbox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(243, 69);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel_main);
            this.DoubleBuffered = true;
            this.FormBorderEffect = DevExpress.XtraEditors.FormBorderEffect.Default;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(80, 0);
            this.Name = "Data_Input_Window_dropbox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Deactivate += new System.EventHandler(this.Data_Input_Window_dropbox_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Data_Input_Window_Closed);
            this.Load += new System.EventHandler(this.Data_Input_Window_Load);
            this.Shown += new System.EventHandler(this.Data_Input_Window_dropbox_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Data_Input_Window_dropbox_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Data_Input_Window_dropbox_KeyPress);
            this.Leave += new System.EventHandler(this.Data_Input_Window_dropbox_Leave);
            ((System.ComponentModel.ISupportInitialize)(this.combobox_input.Properties)).EndInit();
            this.tableLayoutPanel_main.ResumeLayout(false);
            this.tableLayoutPanel_main.PerformLayout();
            this.tableLayoutPanel_input.ResumeLayout(false);
            this.tableLayoutPanel_input.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
