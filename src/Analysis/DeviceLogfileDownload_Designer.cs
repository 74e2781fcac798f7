/*
 * Lays out the dialog as a two-column table: the status label, action buttons and naming options
 * sit on the left, and the progress bar sits above the checked log list on the right. Most
 * controls start hidden and several start disabled until the code-behind changes them.
 */
namespace Valralio.Analysis
{
    partial class DeviceLogfileDownload
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; the base call disposes the child
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceLogfileDownload));
            this.lstLogFiles = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.btnRefreshList = new DevExpress.XtraEditors.SimpleButton();
            this.btnSaveAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnEraseAllFiles = new DevExpress.XtraEditors.SimpleButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnShowLog = new DevExpress.XtraEditors.SimpleButton();
            this.OutputLabel = new DevExpress.XtraEditors.SimpleButton();
            this.pbMemoryUsed = new DevExpress.XtraEditors.ProgressBarControl();
            this.btnSelectAllOrNone = new DevExpress.XtraEditors.SimpleButton();
            this.chkUseDateForNames = new DevExpress.XtraEditors.CheckEdit();
            this.txtLogFileIdentity = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.txtNameIfTimeNotAdded = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.lstLogFiles)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbMemoryUsed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseDateForNames.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLogFileIdentity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNameIfTimeNotAdded.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lstLogFiles
            // 
            this.lstLogFiles.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstLogFiles.Appearance.Options.UseFont = true;
            this.lstLogFiles.Cursor = System.Windows.Forms.Cursors.Default;
            this.lstLogFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstLogFiles.Location = new System.Drawing.Point(246, 45);
            this.lstLogFiles.Name = "lstLogFiles";
            this.tableLayoutPanel1.SetRowSpan(this.lstLogFiles, 8);
            this.lstLogFiles.Size = new System.Drawing.Size(464, 509);
            this.lstLogFiles.TabIndex = 2;
            this.lstLogFiles.Visible = false;
            this.lstLogFiles.Click += new System.EventHandler(this.lstLogFiles_Click);
            // 
            // btnRefreshList
            // 
            this.btnRefreshList.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRefreshList.Appearance.Options.UseFont = true;
            this.btnRefreshList.Image = ((System.Drawing.Image)(resources.GetObject("btnRefreshList.Image")));
            this.btnRefreshList.Location = new System.Drawing.Point(6, 48);
            this.btnRefreshList.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.btnRefreshList.Name = "btnRefreshList";
            this.btnRefreshList.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btnRefreshList.Size = new System.Drawing.Size(234, 33);
            this.btnRefreshList.TabIndex = 0;
            this.btnRefreshList.Text = "Refresh List";
            this.btnRefreshList.Visible = false;
            this.btnRefreshList.Click += new System.EventHandler(this.btnRefreshList_Click);
            // 
            // btnSaveAll
            // 
            this.btnSaveAll.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSaveAll.Appearance.Options.UseFont = true;
            this.btnSaveAll.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveAll.Image")));
            this.btnSaveAll.Location = new System.Drawing.Point(6, 93);
            this.btnSaveAll.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.btnSaveAll.Name = "btnSaveAll";
            this.btnSaveAll.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btnSaveAll.Size = new System.Drawing.Size(234, 33);
            this.btnSaveAll.TabIndex = 1;
            this.btnSaveAll.Text = "Save Log(s)";
            this.btnSaveAll.Visible = false;
            this.btnSaveAll.Click += new System.EventHandler(this.btnSaveAll_Click);
            // 
            // btnEraseAllFiles
            // 
            this.btnEraseAllFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEraseAllFiles.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEraseAllFiles.Appearance.Options.UseFont = true;
            this.btnEraseAllFiles.Enabled = false;
            this.btnEraseAllFiles.Image = ((System.Drawing.Image)(resources.GetObject("btnEraseAllFiles.Image")));
            this.btnEraseAllFiles.Location = new System.Drawing.Point(6, 518);
            this.btnEraseAllFiles.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.btnEraseAllFiles.Name = "btnEraseAllFiles";
            this.btnEraseAllFiles.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btnEraseAllFiles.Size = new System.Drawing.Size(234, 33);
            this.btnEraseAllFiles.TabIndex = 3;
            this.btnEraseAllFiles.TabStop = false;
            this.btnEraseAllFiles.Text = "Erase ALL Files";
            this.btnEraseAllFiles.Visible = false;
            this.btnEraseAllFiles.Click += new System.EventHandler(this.btnEraseAllFiles_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.btnShowLog, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnRefreshList, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.OutputLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lstLogFiles, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnSaveAll, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.pbMemoryUsed, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnSelectAllOrNone, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.chkUseDateForNames, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtLogFileIdentity, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.btnEraseAllFiles, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.groupControl1, 0, 7);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(3);
            this.tableLayoutPanel1.RowCount = 9;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(716, 560);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // btnShowLog
            // 
            this.btnShowLog.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnShowLog.Appearance.Options.UseFont = true;
            this.btnShowLog.Enabled = false;
            this.btnShowLog.Image = ((System.Drawing.Image)(resources.GetObject("btnShowLog.Image")));
            this.btnShowLog.Location = new System.Drawing.Point(6, 138);
            this.btnShowLog.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.btnShowLog.Name = "btnShowLog";
            this.btnShowLog.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btnShowLog.Size = new System.Drawing.Size(234, 33);
            this.btnShowLog.TabIndex = 8;
            this.btnShowLog.Text = "Show Dive Log(s)";
            this.btnShowLog.Visible = false;
            this.btnShowLog.Click += new System.EventHandler(this.btnShowLog_Click);
            // 
            // OutputLabel
            // 
            this.OutputLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OutputLabel.Appearance.Options.UseFont = true;
            this.OutputLabel.Enabled = false;
            this.OutputLabel.Location = new System.Drawing.Point(6, 6);
            this.OutputLabel.Name = "OutputLabel";
            this.OutputLabel.Size = new System.Drawing.Size(234, 33);
            this.OutputLabel.TabIndex = 5;
            this.OutputLabel.TabStop = false;
            this.OutputLabel.Text = "Valralio Dive Log(s)";
            this.OutputLabel.Visible = false;
            // 
            // pbMemoryUsed
            // 
            this.pbMemoryUsed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbMemoryUsed.Enabled = false;
            this.pbMemoryUsed.Location = new System.Drawing.Point(246, 6);
            this.pbMemoryUsed.Name = "pbMemoryUsed";
            this.pbMemoryUsed.Size = new System.Drawing.Size(464, 33);
            this.pbMemoryUsed.TabIndex = 6;
            this.pbMemoryUsed.Visible = false;
            // 
            // btnSelectAllOrNone
            // 
            this.btnSelectAllOrNone.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSelectAllOrNone.Appearance.Options.UseFont = true;
            this.btnSelectAllOrNone.Enabled = false;
            this.btnSelectAllOrNone.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectAllOrNone.Image")));
            this.btnSelectAllOrNone.Location = new System.Drawing.Point(6, 183);
            this.btnSelectAllOrNone.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.btnSelectAllOrNone.Name = "btnSelectAllOrNone";
            this.btnSelectAllOrNone.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btnSelectAllOrNone.Size = new System.Drawing.Size(234, 27);
            this.btnSelectAllOrNone.TabIndex = 7;
            this.btnSelectAllOrNone.Text = "Select All/None";
            this.btnSelectAllOrNone.Visible = false;
            this.btnSelectAllOrNone.Click += new System.EventHandler(this.btnSelectAllOrNone_Click);
            // 
            // chkUseDateForNames
            // 
            this.chkUseDateForNames.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkUseDateForNames.EditValue = true;
            this.chkUseDateForNames.Location = new System.Drawing.Point(6, 224);
            this.chkUseDateForNames.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
            this.chkUseDateForNames.Name = "chkUseDateForNames";
            this.chkUseDateForNames.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkUseDateForNames.Properties.Appearance.Options.UseFont = true;
            this.chkUseDateForNames.Properties.Caption = "Incl Date/Time In Name";
            this.chkUseDateForNames.Size = new System.Drawing.Size(234, 20);
            this.chkUseDateForNames.TabIndex = 9;
            this.chkUseDateForNames.Visible = false;
            // 
            // txtLogFileIdentity
            // 
            this.txtLogFileIdentity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLogFileIdentity.EditValue = true;
            this.txtLogFileIdentity.Location = new System.Drawing.Point(6, 260);
            this.txtLogFileIdentity.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
            this.txtLogFileIdentity.Name = "txtLogFileIdentity";
            this.txtLogFileIdentity.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLogFileIdentity.Properties.Appearance.Options.UseFont = true;
            this.txtLogFileIdentity.Properties.Caption = "Incl Device SN In Name";
            this.txtLogFileIdentity.Size = new System.Drawing.Size(234, 20);
            this.txtLogFileIdentity.TabIndex = 10;
            this.txtLogFileIdentity.Visible = false;
            // 
            // groupControl1
            // 
            this.groupControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupControl1.Appearance.Options.UseFont = true;
            this.groupControl1.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupControl1.AppearanceCaption.Options.UseFont = true;
            this.groupControl1.Controls.Add(this.txtNameIfTimeNotAdded);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(6, 296);
            this.groupControl1.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Padding = new System.Windows.Forms.Padding(3);
            this.groupControl1.Size = new System.Drawing.Size(234, 50);
            this.groupControl1.TabIndex = 11;
            this.groupControl1.Text = "Log Name";
            // 
            // txtNameIfTimeNotAdded
            // 
            this.txtNameIfTimeNotAdded.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNameIfTimeNotAdded.Location = new System.Drawing.Point(5, 24);
            this.txtNameIfTimeNotAdded.Name = "txtNameIfTimeNotAdded";
            this.txtNameIfTimeNotAdded.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNameIfTimeNotAdded.Properties.Appearance.Options.UseFont = true;
            this.txtNameIfTimeNotAdded.Size = new System.Drawing.Size(224, 22);
            this.txtNameIfTimeNotAdded.TabIndex = 1;
            // 
            // DeviceLogfileDownload
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(716, 560);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeviceLogfileDownload";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SpectraView/Valralio Device Memory";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DeviceForm_FormClosing);
            this.Shown += new System.EventHandler(this.DeviceLogfileDownload_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DeviceForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.lstLogFiles)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbMemoryUsed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseDateForNames.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLogFileIdentity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtNameIfTimeNotAdded.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Its Click event is handled by lstLogFiles_Click, which toggles the clicked row's check.
        /// </summary>
        private DevExpress.XtraEditors.CheckedListBoxControl lstLogFiles;
        private DevExpress.XtraEditors.SimpleButton btnRefreshList;
        private DevExpress.XtraEditors.SimpleButton btnSaveAll;
        private DevExpress.XtraEditors.SimpleButton btnEraseAllFiles;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// A SimpleButton used as the status line; its text and colour report each operation.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton OutputLabel;
        private DevExpress.XtraEditors.ProgressBarControl pbMemoryUsed;
        private DevExpress.XtraEditors.SimpleButton btnSelectAllOrNone;
        private DevExpress.XtraEditors.SimpleButton btnShowLog;
        private DevExpress.XtraEditors.CheckEdit chkUseDateForNames;
        /// <summary>
        /// A check box despite its name; when checked, device_configuration_notes are added to
        /// saved file names.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit txtLogFileIdentity;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        /// <summary>
        /// Its trimmed text is always appended last to every saved file name.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit txtNameIfTimeNotAdded;
    }
}
