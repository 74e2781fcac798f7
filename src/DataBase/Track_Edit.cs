/*
 * Lays out a track editing panel in two groups: venue, country, latitude, longitude, type,
 * comments and beacon, then separate start and finish coordinates. It holds no logic of its own.
 * Callers fill and read the public editor fields directly, while the labels and the type combo
 * stay private.
 */
using DevExpress.XtraEditors;
using Valralio.Shared.Helpers;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Valralio.DataBase
{
    public class Track_Edit : UserControl
    {
		DevExpress.XtraEditors.GroupControl groupTrackInformation;

        private DevExpress.XtraEditors.LabelControl labelControl8;

        /// <summary>
        /// Fixed choices "Option 1", "Option 2" and "Option 3"; being private, its selection cannot
        /// be read from outside.
        /// </summary>
        private ComboBoxEdit cb_option;

        private LabelControl labelControl11;

        private DevExpress.XtraEditors.LabelControl labelControl7;

        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl3;

        /// <summary>
        /// The public editors are the control's whole interface: nothing here loads or saves their
        /// values.
        /// </summary>
        public TextEdit tx_name;

        public ComboBoxEdit cb_country;

        /// <summary>
        /// Every coordinate spin editor, latitudes included, starts at 0 and is limited to -180
        /// through 180 by InitializeComponent.
        /// </summary>
        public SpinEdit nm_lat;

        public SpinEdit nm_long;

        public TextEdit tx_comments;

        /// <summary>
        /// Created with no items, so a caller must fill its list before a beacon can be chosen.
        /// </summary>
        public ComboBoxEdit cb_beacon;

        public SpinEdit nm_start_lat;

        public SpinEdit nm_start_long;

        public SpinEdit nm_finish_long;

        public SpinEdit nm_finish_lat;
        private GroupControl groupStartLocation;
        private LabelControl labelControl1;
        private LabelControl labelControl10;
        private LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl9;
		public
			Track_Edit()
		{
			this.InitializeComponent();
		}

        #region Microsoft Visual C# Generated Code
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
            this.groupTrackInformation = new DevExpress.XtraEditors.GroupControl();
            this.cb_beacon = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.cb_option = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.nm_long = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.tx_comments = new DevExpress.XtraEditors.TextEdit();
            this.nm_lat = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.cb_country = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.tx_name = new DevExpress.XtraEditors.TextEdit();
            this.groupStartLocation = new DevExpress.XtraEditors.GroupControl();
            this.nm_finish_long = new DevExpress.XtraEditors.SpinEdit();
            this.nm_finish_lat = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.nm_start_long = new DevExpress.XtraEditors.SpinEdit();
            this.nm_start_lat = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupTrackInformation)).BeginInit();
            this.groupTrackInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_beacon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_option.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nm_long.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_comments.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nm_lat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_country.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_name.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupStartLocation)).BeginInit();
            this.groupStartLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nm_finish_long.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nm_finish_lat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nm_start_long.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nm_start_lat.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupTrackInformation
            // 
            this.groupTrackInformation.AppearanceCaption.Font = new System.Drawing.Font("Verdana", 10F);
            this.groupTrackInformation.AppearanceCaption.Options.UseFont = true;
            this.groupTrackInformation.Controls.Add(this.cb_beacon);
            this.groupTrackInformation.Controls.Add(this.labelControl8);
            this.groupTrackInformation.Controls.Add(this.cb_option);
            this.groupTrackInformation.Controls.Add(this.labelControl11);
            this.groupTrackInformation.Controls.Add(this.nm_long);
            this.groupTrackInformation.Controls.Add(this.labelControl7);
            this.groupTrackInformation.Controls.Add(this.tx_comments);
            this.groupTrackInformation.Controls.Add(this.nm_lat);
            this.groupTrackInformation.Controls.Add(this.labelControl4);
            this.groupTrackInformation.Controls.Add(this.labelControl5);
            this.groupTrackInformation.Controls.Add(this.labelControl6);
            this.groupTrackInformation.Controls.Add(this.cb_country);
            this.groupTrackInformation.Controls.Add(this.labelControl3);
            this.groupTrackInformation.Controls.Add(this.tx_name);
            this.groupTrackInformation.Location = new System.Drawing.Point(3, 3);
            this.groupTrackInformation.Name = "groupTrackInformation";
            this.groupTrackInformation.Size = new System.Drawing.Size(337, 204);
            this.groupTrackInformation.TabIndex = 2;
            this.groupTrackInformation.Text = "Location";
            // 
            // cb_beacon
            // 
            this.cb_beacon.Location = new System.Drawing.Point(5, 178);
            this.cb_beacon.Name = "cb_beacon";
            this.cb_beacon.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_beacon.Size = new System.Drawing.Size(100, 20);
            this.cb_beacon.TabIndex = 13;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(5, 159);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(35, 13);
            this.labelControl8.TabIndex = 12;
            this.labelControl8.Text = "Beacon";
            // 
            // cb_option
            // 
            this.cb_option.Location = new System.Drawing.Point(228, 88);
            this.cb_option.Name = "cb_option";
            this.cb_option.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_option.Properties.Items.AddRange(new object[] {
            "Option 1",
            "Option 2",
            "Option 3"});
            this.cb_option.Size = new System.Drawing.Size(100, 20);
            this.cb_option.TabIndex = 11;
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(228, 69);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(24, 13);
            this.labelControl11.TabIndex = 10;
            this.labelControl11.Text = "Type";
            // 
            // nm_long
            // 
            this.nm_long.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nm_long.Location = new System.Drawing.Point(122, 88);
            this.nm_long.Name = "nm_long";
            this.nm_long.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.nm_long.Properties.MaxValue = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.nm_long.Properties.MinValue = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.nm_long.Size = new System.Drawing.Size(100, 20);
            this.nm_long.TabIndex = 9;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(5, 114);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(50, 13);
            this.labelControl7.TabIndex = 8;
            this.labelControl7.Text = "Comments";
            // 
            // tx_comments
            // 
            this.tx_comments.Location = new System.Drawing.Point(5, 133);
            this.tx_comments.Name = "tx_comments";
            this.tx_comments.Size = new System.Drawing.Size(322, 20);
            this.tx_comments.TabIndex = 7;
            // 
            // nm_lat
            // 
            this.nm_lat.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nm_lat.Location = new System.Drawing.Point(5, 88);
            this.nm_lat.Name = "nm_lat";
            this.nm_lat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.nm_lat.Properties.MaxValue = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.nm_lat.Properties.MinValue = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.nm_lat.Size = new System.Drawing.Size(100, 20);
            this.nm_lat.TabIndex = 6;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(122, 69);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(47, 13);
            this.labelControl4.TabIndex = 5;
            this.labelControl4.Text = "Longitude";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(5, 69);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(39, 13);
            this.labelControl5.TabIndex = 4;
            this.labelControl5.Text = "Latitude";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(227, 24);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(39, 13);
            this.labelControl6.TabIndex = 3;
            this.labelControl6.Text = "Country";
            // 
            // cb_country
            // 
            this.cb_country.Location = new System.Drawing.Point(227, 43);
            this.cb_country.Name = "cb_country";
            this.cb_country.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_country.Size = new System.Drawing.Size(100, 20);
            this.cb_country.TabIndex = 2;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(5, 24);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(27, 13);
            this.labelControl3.TabIndex = 1;
            this.labelControl3.Text = "Venue";
            // 
            // tx_name
            // 
            this.tx_name.Location = new System.Drawing.Point(5, 43);
            this.tx_name.Name = "tx_name";
            this.tx_name.Size = new System.Drawing.Size(216, 20);
            this.tx_name.TabIndex = 0;
            // 
            // groupStartLocation
            // 
            this.groupStartLocation.AppearanceCaption.Font = new System.Drawing.Font("Verdana", 10F);
            this.groupStartLocation.AppearanceCaption.Options.UseFont = true;
            this.groupStartLocation.Controls.Add(this.nm_finish_long);
            this.groupStartLocation.Controls.Add(this.nm_finish_lat);
            this.groupStartLocation.Controls.Add(this.labelControl1);
            this.groupStartLocation.Controls.Add(this.labelControl10);
            this.groupStartLocation.Controls.Add(this.nm_start_long);
            this.groupStartLocation.Controls.Add(this.nm_start_lat);
            this.groupStartLocation.Controls.Add(this.labelControl2);
            this.groupStartLocation.Controls.Add(this.labelControl9);
            this.groupStartLocation.Location = new System.Drawing.Point(346, 3);
            this.groupStartLocation.Name = "groupStartLocation";
            this.groupStartLocation.Size = new System.Drawing.Size(337, 231);
            this.groupStartLocation.TabIndex = 4;
            this.groupStartLocation.Text = "Start/Finish Location";
            // 
            // nm_finish_long
            // 
            this.nm_finish_long.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nm_finish_long.Location = new System.Drawing.Point(111, 89);
            this.nm_finish_long.Name = "nm_finish_long";
            this.nm_finish_long.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.nm_finish_long.Properties.MaxValue = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.nm_finish_long.Properties.MinValue = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.nm_finish_long.Size = new System.Drawing.Size(100, 20);
            this.nm_finish_long.TabIndex = 13;
            // 
            // nm_finish_lat
            // 
            this.nm_finish_lat.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nm_finish_lat.Location = new System.Drawing.Point(5, 89);
            this.nm_finish_lat.Name = "nm_finish_lat";
            this.nm_finish_lat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.nm_finish_lat.Properties.MaxValue = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.nm_finish_lat.Properties.MinValue = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.nm_finish_lat.Size = new System.Drawing.Size(100, 20);
            this.nm_finish_lat.TabIndex = 12;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(111, 70);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(77, 13);
            this.labelControl1.TabIndex = 11;
            this.labelControl1.Text = "Finish Longitude";
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(10, 70);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(69, 13);
            this.labelControl10.TabIndex = 10;
            this.labelControl10.Text = "Finish Latitude";
            // 
            // nm_start_long
            // 
            this.nm_start_long.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nm_start_long.Location = new System.Drawing.Point(111, 44);
            this.nm_start_long.Name = "nm_start_long";
            this.nm_start_long.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.nm_start_long.Properties.MaxValue = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.nm_start_long.Properties.MinValue = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.nm_start_long.Size = new System.Drawing.Size(100, 20);
            this.nm_start_long.TabIndex = 9;
            // 
            // nm_start_lat
            // 
            this.nm_start_lat.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nm_start_lat.Location = new System.Drawing.Point(5, 44);
            this.nm_start_lat.Name = "nm_start_lat";
            this.nm_start_lat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.nm_start_lat.Properties.MaxValue = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.nm_start_lat.Properties.MinValue = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.nm_start_lat.Size = new System.Drawing.Size(100, 20);
            this.nm_start_lat.TabIndex = 6;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(111, 25);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(74, 13);
            this.labelControl2.TabIndex = 5;
            this.labelControl2.Text = "Start Longitude";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(10, 25);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(66, 13);
            this.labelControl9.TabIndex = 4;
            this.labelControl9.Text = "Start Latitude";
            // 
            // Track_Edit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupStartLocation);
            this.Controls.Add(this.groupTrackInformation);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "Track_Edit";
            this.Size = new System.Drawing.Size(690, 241);
            ((System.ComponentModel.ISupportInitialize)(this.groupTrackInformation)).EndInit();
            this.groupTrackInformation.ResumeLayout(false);
            this.groupTrackInformation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_beacon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_option.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nm_long.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_comments.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nm_lat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_country.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_name.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupStartLocation)).EndInit();
            this.groupStartLocation.ResumeLayout(false);
            this.groupStartLocation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nm_finish_long.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nm_finish_lat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nm_start_long.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nm_start_lat.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Stays null because InitializeComponent never creates it, so Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion
    }
}
