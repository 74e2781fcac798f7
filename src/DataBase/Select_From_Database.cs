/*
 * Shows rows in a DevExpress grid and lets the user pick one or delete a project. A double-click
 * stores the focused row and its handle in public fields and closes the hosting dialog with OK, so
 * the caller reads the choice once the dialog returns. Pressing Delete on a Project row asks for
 * confirmation. It then recycles the project's track file, removes the grid row and deletes the
 * record from the LiteDB "projects" collection.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using LiteDB;
using Valralio.Shared.Helpers;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace Valralio.DataBase
{
    public class Select_From_Database : UserControl
    {

        /// <summary>
        /// Row picked by double-click, null until then; pressing Delete also overwrites it with the
        /// focused row.
        /// </summary>
        public object selected_object = null;
        /// <summary>
        /// Grid row handle of the pick; -1 means nothing was chosen.
        /// </summary>
        public int selected_item_index = -1;
        /// <summary>
        /// Null after the parameterless constructor, which leaves the Delete key doing nothing.
        /// </summary>
        private LiteDatabase index_db;

        private string userdatafolder = "";
        public
        Select_From_Database()
        {
            InitializeComponent();
            this.gridView1.OptionsView.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
        }

        /// <summary>
        /// The database and folder given here are what the Delete handler uses to find and remove a
        /// project and its track file.
        /// </summary>
        public Select_From_Database(LiteDatabase _db, string _userdatafolder)
        {
            InitializeComponent();
            userdatafolder = _userdatafolder;
            index_db = _db;
            this.gridView1.OptionsView.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
            
        }

        void gridView1_DoubleClick(object sender, EventArgs e)
        {
            selected_item_index = this.gridView1.FocusedRowHandle;
            selected_object = this.gridView1.GetFocusedRow();

            // The control must sit directly on an XtraDialogForm; any other parent makes this cast
            // throw InvalidCastException.
            XtraDialogForm s = (XtraDialogForm)this.Parent;
            s.DialogResult = DialogResult.OK;
            s.Close();
        }

        #region Microsoft Visual C# Generated Code
        void gridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {



                selected_object = this.gridView1.GetFocusedRow();

                // Only rows whose exact type is Project can be deleted, so subclasses are passed
                // over.
                if (index_db != null && selected_object != null && selected_object.GetType() == typeof(Project))
                {
                    DialogResult dialogResult = MBox.ShowMessage("Are you sure you want to delete this project?", "Delete Project",true, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBeepSound.Exclamation);
                    if (dialogResult == DialogResult.Yes)
                    {
                        Int32 id = ((Project)selected_object).Id;

                        // The Id is zero-padded to five digits, so Id 42 gives tracks_00042.db.
                        string path = "tracks_" + id.ToString("D5") + ".db";
                        path = System.IO.Path.Combine(userdatafolder, path);
                        if (System.IO.File.Exists(path))
                        {
                            // The file goes to the Recycle Bin rather than being erased, and only
                            // error dialogs are shown.
                            Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(path, Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs, Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin);
                        }

                        this.gridView1.DeleteRow(gridView1.FocusedRowHandle);

                        // The id was captured before the row was removed, so this query does not
                        // depend on the grid.
                        this.index_db.GetCollection<Project>("projects").DeleteMany(x => x.Id == id);


                    }

                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(662, 270);
            this.gridControl1.TabIndex = 1;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridView1_KeyDown);
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            // 
            // Select_From_Database
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl1);
            this.Name = "Select_From_Database";
            this.Size = new System.Drawing.Size(662, 270);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Stays null because InitializeComponent never creates it, so Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public DevExpress.XtraGrid.GridControl gridControl1;
        public DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        #endregion
    }
}
