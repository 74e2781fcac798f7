/*
 * Edits a working copy of a CAN transmit protocol's message list in a dialog. Messages can be
 * added up to a limit, edited, deleted one at a time or all at once, and exported to or imported
 * from XML. Every list change goes through tx_list, which is kept sorted by id and then rebound to
 * the grid, so grid row indices match list indices. LIST_CHANGED_FLAG counts changes, and
 * PROMPT_FLAG decides whether closing asks before dropping them. Save and Escape clear PROMPT_FLAG
 * and call Save_and_Exit, while Discard leaves it set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;

using Valralio.XMLHelpers;

using System.IO;


using System.Xml.Serialization;



using Valralio;


using Valralio.FormHelpers;

using Valralio.DataTypes;

using System.Data;
using System.Drawing;

using System.Security.Cryptography;





namespace Valralio.DataTypes
{
    public class CAN_TX_Protocol_Setup_FORM : PARAMETER_List_Setup_FORM
    {
        /// <summary>
        /// Result of refprot.Copy(); every list operation in this form acts on this object rather
        /// than on refprot.
        /// </summary>
        public CAN_Protocol txprotocol;

        /// <summary>
        /// Log buffer handed by reference to each message created in ADD_ITEM.
        /// </summary>
        List<Object> refLogBuffer;
        /// <summary>
        /// Upper bound on tx_list.Count for ADD_ITEM; with 0, nothing can be added.
        /// </summary>
        int MAX_TX_ITEMS = 0;

        /// <summary>
        /// When true, FormClosing may ask before closing; Save and Escape set it false first.
        /// </summary>
        bool PROMPT_FLAG = true;

        /// <summary>
        /// Counts change actions, not net changes; any value above 0 makes a prompted close ask for
        /// confirmation.
        /// </summary>
        int LIST_CHANGED_FLAG = 0;

        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.SimpleButton PROTOCOL_INFO;
        private DevExpress.XtraEditors.SimpleButton EDIT_BUTTON;
        private DevExpress.XtraEditors.SimpleButton EXPORT_BUTTON;
        private DevExpress.XtraEditors.SimpleButton IMPORT_BUTTON;
        private DevExpress.XtraEditors.SimpleButton DISCARD_BUTTON;
        private DevExpress.XtraEditors.SimpleButton CONTINUE_BUT;
        private DevExpress.XtraEditors.SimpleButton ACTION_BUTTON;
        private DevExpress.XtraEditors.SimpleButton ADD_BUT;
        public DataGridView can_params_grid;
        private DevExpress.XtraEditors.SimpleButton DELETE_BUT;
        private Label FW_VERSION_LABEL;

        public CAN_TX_Protocol_Setup_FORM(CAN_Protocol refprot, ref List<Object> _logBuffer, int _max_tx_items)
        {
            InitializeComponent();

            txprotocol = refprot.Copy();
            refLogBuffer = _logBuffer;
            MAX_TX_ITEMS = _max_tx_items;
        }

        private void CAN_TX_Protocol_Setup_FORM_Load(object sender, EventArgs e)
        {
            // Set The Parameter Data Grid //

            DataGridViewCellStyle columnHeaderStyle = new DataGridViewCellStyle();
            columnHeaderStyle.Font = new Font("Segoe UI", 9f, FontStyle.Regular);
            columnHeaderStyle.BackColor = Color.DimGray;
            columnHeaderStyle.ForeColor = Color.White;
            columnHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            can_params_grid.ColumnHeadersDefaultCellStyle = columnHeaderStyle;

            // An empty list leaves DataSource null, so the grid has no columns and the loop below
            // has nothing to set.
            if (txprotocol.tx_list.Count() > 0) can_params_grid.DataSource = txprotocol.tx_list;

            // Sorting is off because EDIT_ITEM and DELETE_ITEM use the grid row index directly as
            // an index into tx_list; a grid sorted by the user would point at the wrong message.
            for (int p = 0; p < can_params_grid.Columns.Count; p++)
            {
                can_params_grid.Columns[p].SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            this.Text = "Load / Create CAN Tx Protocol for Port " + txprotocol.hardware.CAN_Port.ToString();
            FW_VERSION_LABEL.Text = txprotocol.hardware.INFO;

        }

        void ADD_ITEM()
        {
            // At the limit the call returns silently, with no dialog and no change to the flag.
            if(txprotocol.tx_list.Count < MAX_TX_ITEMS)
            {
                CAN_TX_Message message = new CAN_TX_Message(ref refLogBuffer);

                CAN_TX_Message_Setup_FORM message_form = new CAN_TX_Message_Setup_FORM(ref message);
                FormDim dim = new FormDim(this, 0.6);
                dim.Shadow();
                // Modal: message_form fills message in place, and its result tells whether to keep
                // the message.
                message_form.ShowDialog();

                // If the dialog result exits with OK add the CAN message to the setup list //
                if (message_form.result == true)
                {
                    txprotocol.tx_list.Add(message);
                    SORT_CAN_TX_ITEMS();
                }

                // Rebinding from null is needed because SORT_CAN_TX_ITEMS replaces tx_list with a
                // new list and a List<T> raises no change events, so the grid would otherwise keep
                // showing the old list.
                can_params_grid.DataSource = null;
                if (txprotocol.tx_list.Count() > 0) can_params_grid.DataSource = txprotocol.tx_list;
                this.BringToFront();
                dim.Close();

                // Counted even when the dialog was cancelled.
                LIST_CHANGED_FLAG++;

                // Auto size the columns //

                can_params_grid.AutoResizeColumns();
            }
        }

        void EDIT_ITEM()
        {
            if (txprotocol.tx_list.Count > 0)
            {
                if (can_params_grid.CurrentCell.RowIndex >= 0 && can_params_grid.CurrentCell.RowIndex < txprotocol.tx_list.Count)
                {
                    // message is the list element itself, not a new message, and only an OK result
                    // resorts the list.
                    CAN_TX_Message message = txprotocol.tx_list[can_params_grid.CurrentCell.RowIndex];
                    CAN_TX_Message_Setup_FORM message_form = new CAN_TX_Message_Setup_FORM(ref message);
                    FormDim dim = new FormDim(this, 0.6);
                    dim.Shadow();
                    message_form.ShowDialog();

                    if (message_form.result == true)
                    {
                        SORT_CAN_TX_ITEMS();
                    }

                    can_params_grid.DataSource = null;
                    if (txprotocol.tx_list.Count() > 0) can_params_grid.DataSource = txprotocol.tx_list;
                    this.BringToFront();
                    dim.Close();

                    can_params_grid.Focus();
                }

                // Counted whether or not the edit dialog returned OK.
                LIST_CHANGED_FLAG++;

                // Auto size the columns //
                can_params_grid.AutoResizeColumns();
            }
        }

        void DELETE_ITEM()
        {
            if (can_params_grid.CurrentCell != null)
            {
                // The bounds check keeps a stale grid selection from reaching RemoveAt.
                if (can_params_grid.CurrentCell.RowIndex >= 0 && can_params_grid.CurrentCell.RowIndex < txprotocol.tx_list.Count && txprotocol.tx_list.Count > 0)
                {
                    txprotocol.tx_list.RemoveAt(can_params_grid.CurrentCell.RowIndex);
                    SORT_CAN_TX_ITEMS();
                }
            }

            can_params_grid.DataSource = null;
            if (txprotocol.tx_list.Count() > 0) can_params_grid.DataSource = txprotocol.tx_list;

            LIST_CHANGED_FLAG++;
        }

        void SORT_CAN_TX_ITEMS()
        {
            // OrderBy is stable, so equal ids keep their current order; for example ids 0x300,
            // 0x100, 0x300 become 0x100, 0x300, 0x300. The result is a new list object, so each
            // caller rebinds the grid afterwards.
            txprotocol.tx_list = txprotocol.tx_list.OrderBy(e => e.id).ToList<CAN_TX_Message>();
        }

        private void ADD_BUT_Click(object sender, EventArgs e)
        {
            ADD_ITEM();
        }

        private void DELETE_BUT_Click(object sender, EventArgs e)
        {
            // Clears the list in place without touching LIST_CHANGED_FLAG, so this action alone
            // does not make closing prompt.
            txprotocol.tx_list.Clear();
            can_params_grid.DataSource = null;
            if (txprotocol.tx_list.Count() > 0) can_params_grid.DataSource = txprotocol.tx_list;
        }

        private void ACTION_BUTTON_Click(object sender, EventArgs e)
        {
            // This button is labelled Delete and removes only the selected row.
            DELETE_ITEM();
        }

        private void EDIT_BUTTON_Click(object sender, EventArgs e)
        {
            EDIT_ITEM();
        }

        private void CONTINUE_BUT_Click(object sender, EventArgs e)
        {
            PROMPT_FLAG = false;
            Save_and_Exit();
        }

        private void DISCARD_BUTTON_Click(object sender, EventArgs e)
        {
            PROMPT_FLAG = true;
            Close();
        }

        private void can_params_grid_DoubleClick(object sender, EventArgs e)
        {
            EDIT_ITEM();
        }

        private void CAN_TX_Protocol_Setup_FORM_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 0x1B is Escape; KeyPreview lets the form see it before the focused control, and
            // Escape saves rather than discards.
            if (e.KeyChar == 0x1B)
            {
                PROMPT_FLAG = false;
                e.Handled = true;
                Save_and_Exit();
            }
        }

        private void EXPORT_BUTTON_Click(object sender, EventArgs e)
        {
            // temporarily NULL the log buffer pointer in order to make the file smaller //
            List<Object> temp_buf = txprotocol.refLogBuffer;
            // Nulled so the serialized XML holds only the message settings; the buffers are
            // restored below after writing.
            txprotocol.refLogBuffer = null;

            for (int p = 0; p < txprotocol.tx_list.Count; p++) txprotocol.tx_list[p].logBuffer = null;

            // Only tx_list is serialized, not the whole protocol, so an import fills just the
            // message list.
            string protocol_string = txprotocol.tx_list.ToXml();

            SaveFileDialog sfd = new SaveFileDialog();
            sfd.DefaultExt = "*.tx_can";
            sfd.Filter = "CAN Tx Protocol Files|*.xml";

            if (sfd.ShowDialog() == DialogResult.OK)
            {
                StreamWriter writer = new StreamWriter(sfd.FileName);
                writer.Write(protocol_string);

                writer.Close();
                writer.Dispose();
            }

            txprotocol.refLogBuffer = temp_buf;

            // Every message gets the protocol's buffer back, the same one that Import assigns.
            for (int p = 0; p < txprotocol.tx_list.Count; p++) txprotocol.tx_list[p].logBuffer = temp_buf;
        }

        private void IMPORT_BUTTON_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.DefaultExt = "*.tx_can";
            ofd.Filter = "CAN Tx Protocol Files|*.xml";

            // Set the directory to the XML directory ofr faster access //
            if (Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + "data\\"))
            {
                // Prefers a data folder beside the executable, otherwise the user's Documents
                // folder.
                ofd.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + "data\\";
            }
            else
            {
                ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                CAN_Protocol protocol = new CAN_Protocol();

                string tx_protocol_string;

                StreamReader sr = new StreamReader(ofd.FileName);
                tx_protocol_string = sr.ReadToEnd();

                protocol.tx_list = tx_protocol_string.FromXml<List<CAN_TX_Message>>();

                // Cleared in place, so the tx_list object stays the same one the protocol holds.
                // Imported messages are re-linked to the protocol's log buffer because exported
                // files carry none.
                txprotocol.tx_list.Clear();
                foreach (CAN_TX_Message message in protocol.tx_list)
                {
                    message.logBuffer = txprotocol.refLogBuffer;
                    txprotocol.tx_list.Add(message);

                    // One count per imported message; an empty file clears the list without
                    // raising the count.
                    LIST_CHANGED_FLAG++;
                }

                if (txprotocol.tx_list.Count() > 0)
                {
                    can_params_grid.DataSource = null;
                    can_params_grid.DataSource = txprotocol.tx_list;
                    can_params_grid.AutoResizeColumns();
                }
                else
                {
                    can_params_grid.DataSource = null;
                }

                sr.Close();
                sr.Dispose();

            }
        }

        private void CAN_TX_Protocol_Setup_FORM_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (PROMPT_FLAG == true)
            {
                // Reached only through Discard or other closes, because Save and Escape have
                // already cleared PROMPT_FLAG.
                if (LIST_CHANGED_FLAG > 0)
                {
                    DialogResult answer = MessageBox.Show("Changes were made to the CAN Tx Setup.\nAre you sure you wish to quit without saving the changes?", "WARNING", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                    if (answer == DialogResult.Yes)
                    {
                        // Yes lets the close proceed with result false; No cancels the close and
                        // keeps the form open.
                        result = false;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        private void PROTOCOL_INFO_Click(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is read-only with single full-row selection, so CurrentCell.RowIndex names
        /// exactly one message. The header style set here is replaced by the one built in the Load
        /// handler.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.DELETE_BUT = new DevExpress.XtraEditors.SimpleButton();
            this.PROTOCOL_INFO = new DevExpress.XtraEditors.SimpleButton();
            this.EDIT_BUTTON = new DevExpress.XtraEditors.SimpleButton();
            this.EXPORT_BUTTON = new DevExpress.XtraEditors.SimpleButton();
            this.IMPORT_BUTTON = new DevExpress.XtraEditors.SimpleButton();
            this.DISCARD_BUTTON = new DevExpress.XtraEditors.SimpleButton();
            this.CONTINUE_BUT = new DevExpress.XtraEditors.SimpleButton();
            this.FW_VERSION_LABEL = new Label();
            this.ACTION_BUTTON = new DevExpress.XtraEditors.SimpleButton();
            this.ADD_BUT = new DevExpress.XtraEditors.SimpleButton();
            this.can_params_grid = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.can_params_grid)).BeginInit();
            this.SuspendLayout();
            //
            // DELETE_BUT
            //
            this.DELETE_BUT.Location = new Point(673, 74);
            this.DELETE_BUT.LookAndFeel.SkinName = "";
            this.DELETE_BUT.LookAndFeel.UseDefaultLookAndFeel = false;
            this.DELETE_BUT.Name = "DELETE_BUT";
            this.DELETE_BUT.Size = new Size(72, 24);
            this.DELETE_BUT.TabIndex = 69;
            this.DELETE_BUT.TabStop = false;
            this.DELETE_BUT.Text = "Delete All";
            this.DELETE_BUT.Click += new EventHandler(this.DELETE_BUT_Click);
            //
            // PROTOCOL_INFO
            //
            this.PROTOCOL_INFO.Enabled = false;
            this.PROTOCOL_INFO.Location = new Point(302, 6);
            this.PROTOCOL_INFO.LookAndFeel.SkinName = "";
            this.PROTOCOL_INFO.LookAndFeel.UseDefaultLookAndFeel = false;
            this.PROTOCOL_INFO.Name = "PROTOCOL_INFO";
            this.PROTOCOL_INFO.Size = new Size(72, 24);
            this.PROTOCOL_INFO.TabIndex = 68;
            this.PROTOCOL_INFO.TabStop = false;
            this.PROTOCOL_INFO.Text = "Info";
            this.PROTOCOL_INFO.Click += new EventHandler(this.PROTOCOL_INFO_Click);
            //
            // EDIT_BUTTON
            //
            this.EDIT_BUTTON.Location = new Point(224, 74);
            this.EDIT_BUTTON.LookAndFeel.SkinName = "";
            this.EDIT_BUTTON.LookAndFeel.UseDefaultLookAndFeel = false;
            this.EDIT_BUTTON.Name = "EDIT_BUTTON";
            this.EDIT_BUTTON.Size = new Size(72, 24);
            this.EDIT_BUTTON.TabIndex = 54;
            this.EDIT_BUTTON.TabStop = false;
            this.EDIT_BUTTON.Text = "Edit";
            this.EDIT_BUTTON.Click += new EventHandler(this.EDIT_BUTTON_Click);
            //
            // EXPORT_BUTTON
            //
            this.EXPORT_BUTTON.Location = new Point(380, 6);
            this.EXPORT_BUTTON.LookAndFeel.SkinName = "";
            this.EXPORT_BUTTON.LookAndFeel.UseDefaultLookAndFeel = false;
            this.EXPORT_BUTTON.Name = "EXPORT_BUTTON";
            this.EXPORT_BUTTON.Size = new Size(72, 24);
            this.EXPORT_BUTTON.TabIndex = 67;
            this.EXPORT_BUTTON.TabStop = false;
            this.EXPORT_BUTTON.Text = "Export XML";
            this.EXPORT_BUTTON.Click += new EventHandler(this.EXPORT_BUTTON_Click);
            //
            // IMPORT_BUTTON
            //
            this.IMPORT_BUTTON.Location = new Point(224, 6);
            this.IMPORT_BUTTON.LookAndFeel.SkinName = "";
            this.IMPORT_BUTTON.LookAndFeel.UseDefaultLookAndFeel = false;
            this.IMPORT_BUTTON.Name = "IMPORT_BUTTON";
            this.IMPORT_BUTTON.Size = new Size(72, 24);
            this.IMPORT_BUTTON.TabIndex = 66;
            this.IMPORT_BUTTON.TabStop = false;
            this.IMPORT_BUTTON.Text = "Import XML";
            this.IMPORT_BUTTON.Click += new EventHandler(this.IMPORT_BUTTON_Click);
            //
            // DISCARD_BUTTON
            //
            this.DISCARD_BUTTON.Location = new Point(673, 6);
            this.DISCARD_BUTTON.LookAndFeel.SkinName = "";
            this.DISCARD_BUTTON.LookAndFeel.UseDefaultLookAndFeel = false;
            this.DISCARD_BUTTON.Name = "DISCARD_BUTTON";
            this.DISCARD_BUTTON.Size = new Size(72, 24);
            this.DISCARD_BUTTON.TabIndex = 65;
            this.DISCARD_BUTTON.TabStop = false;
            this.DISCARD_BUTTON.Text = "Discard";
            this.DISCARD_BUTTON.Click += new EventHandler(this.DISCARD_BUTTON_Click);
            //
            // CONTINUE_BUT
            //
            this.CONTINUE_BUT.Location = new Point(595, 6);
            this.CONTINUE_BUT.LookAndFeel.SkinName = "";
            this.CONTINUE_BUT.LookAndFeel.UseDefaultLookAndFeel = false;
            this.CONTINUE_BUT.Name = "CONTINUE_BUT";
            this.CONTINUE_BUT.Size = new Size(72, 24);
            this.CONTINUE_BUT.TabIndex = 64;
            this.CONTINUE_BUT.TabStop = false;
            this.CONTINUE_BUT.Text = "Save";
            this.CONTINUE_BUT.Click += new EventHandler(this.CONTINUE_BUT_Click);
            //
            // FW_VERSION_LABEL
            //
            this.FW_VERSION_LABEL.AutoSize = true;
            this.FW_VERSION_LABEL.Font = new Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(161)));
            this.FW_VERSION_LABEL.ForeColor = Color.Black;
            this.FW_VERSION_LABEL.Location = new Point(5, 42);
            this.FW_VERSION_LABEL.Margin = new Padding(5);
            this.FW_VERSION_LABEL.Name = "FW_VERSION_LABEL";
            this.FW_VERSION_LABEL.Size = new Size(101, 16);
            this.FW_VERSION_LABEL.TabIndex = 63;
            this.FW_VERSION_LABEL.Text = "";
            this.FW_VERSION_LABEL.TextAlign = ContentAlignment.MiddleLeft;
            //
            // ACTION_BUTTON
            //
            this.ACTION_BUTTON.Location = new Point(595, 74);
            this.ACTION_BUTTON.LookAndFeel.SkinName = "";
            this.ACTION_BUTTON.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ACTION_BUTTON.Name = "ACTION_BUTTON";
            this.ACTION_BUTTON.Size = new Size(72, 24);
            this.ACTION_BUTTON.TabIndex = 53;
            this.ACTION_BUTTON.TabStop = false;
            this.ACTION_BUTTON.Text = "Delete";
            this.ACTION_BUTTON.Click += new EventHandler(this.ACTION_BUTTON_Click);
            //
            // ADD_BUT
            //
            this.ADD_BUT.Location = new Point(8, 74);
            this.ADD_BUT.LookAndFeel.SkinName = "";
            this.ADD_BUT.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ADD_BUT.Name = "ADD_BUT";
            this.ADD_BUT.Size = new Size(93, 24);
            this.ADD_BUT.TabIndex = 52;
            this.ADD_BUT.TabStop = false;
            this.ADD_BUT.Text = "Add";
            this.ADD_BUT.Click += new EventHandler(this.ADD_BUT_Click);
            //
            // can_params_grid
            //
            this.can_params_grid.AllowUserToAddRows = false;
            this.can_params_grid.AllowUserToDeleteRows = false;
            this.can_params_grid.AllowUserToResizeColumns = false;
            this.can_params_grid.AllowUserToResizeRows = false;
            this.can_params_grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.can_params_grid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.can_params_grid.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Segoe UI", 7.8f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(161)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.can_params_grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.can_params_grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Segoe UI", 7.8f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(161)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(255, 255, 192);
            dataGridViewCellStyle2.SelectionForeColor = Color.Black;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.can_params_grid.DefaultCellStyle = dataGridViewCellStyle2;
            this.can_params_grid.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.can_params_grid.EnableHeadersVisualStyles = false;
            this.can_params_grid.Location = new Point(8, 105);
            this.can_params_grid.MultiSelect = false;
            this.can_params_grid.Name = "can_params_grid";
            this.can_params_grid.ReadOnly = true;
            this.can_params_grid.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.can_params_grid.RowHeadersVisible = false;
            this.can_params_grid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.can_params_grid.RowTemplate.ReadOnly = true;
            this.can_params_grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.can_params_grid.ShowCellErrors = false;
            this.can_params_grid.ShowCellToolTips = false;
            this.can_params_grid.ShowEditingIcon = false;
            this.can_params_grid.ShowRowErrors = false;
            this.can_params_grid.Size = new Size(736, 383);
            this.can_params_grid.TabIndex = 55;
            this.can_params_grid.TabStop = false;
            this.can_params_grid.DoubleClick += new EventHandler(this.can_params_grid_DoubleClick);
            //
            // CAN_TX_Protocol_Setup_FORM
            //
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ClientSize = new Size(754, 498);
            this.Controls.Add(this.DELETE_BUT);
            this.Controls.Add(this.PROTOCOL_INFO);
            this.Controls.Add(this.EDIT_BUTTON);
            this.Controls.Add(this.EXPORT_BUTTON);
            this.Controls.Add(this.IMPORT_BUTTON);
            this.Controls.Add(this.DISCARD_BUTTON);
            this.Controls.Add(this.CONTINUE_BUT);
            this.Controls.Add(this.FW_VERSION_LABEL);
            this.Controls.Add(this.ACTION_BUTTON);
            this.Controls.Add(this.ADD_BUT);
            this.Controls.Add(this.can_params_grid);
            this.KeyPreview = true;
            this.Margin = new Padding(3);
            this.Name = "CAN_TX_Protocol_Setup_FORM";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "";
            this.FormClosing += new FormClosingEventHandler(this.CAN_TX_Protocol_Setup_FORM_FormClosing);
            this.Load += new EventHandler(this.CAN_TX_Protocol_Setup_FORM_Load);
            this.KeyPress += new KeyPressEventHandler(this.CAN_TX_Protocol_Setup_FORM_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.can_params_grid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
