/*
 * Shows a video in a docked data panel and keeps it in step with the data cursor that other panels
 * publish. A click on the player opens a file dialog and loads the chosen file paused. The
 * constructor subscribes to cursor-position messages, and Unsubscribe_All removes that same
 * handler. On each valid cursor message from another publisher, the player seeks to that time and
 * stays paused.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AxWMPLib;
using WMPLib;
using DevExpress.XtraBars.Docking;
using Valralio.Data;
using Valralio.Data.Messages;

using Arction.WinForms.Charting;
using Arction.WinForms.Charting.ChartManager;

namespace Valralio.DataForms
{
    public class UC_Video : UC_BaseData
    {

        #region Private Variables
        AxWindowsMediaPlayer axWindowsMediaPlayer1;
        ChartManager chartManager1;
        private int iTheme = 0;
        private bool is_shown = false;
        private bool bStopUpdatingCarType = false;
        private bool bReceiveKeyStrokes = false;
        private int iCarType = 2;
        private IContainer components = null;
        #endregion

        public UC_Video(Valralio.Shared.PublishSubscribe.PublisherSubscriber pubSub, IChildFormRequests parentinterface, ref DockPanel parentpanel, int initial_theme)
            : base(pubSub, parentinterface, ref parentpanel)
        {
            InitializeComponent();
            iTheme = initial_theme;
            // This subscription must be removed in Unsubscribe_All, which passes the same handler.
            this.Subscribe<DataCursorPositionChangedMessage>(OnDataCursorPositionChanged);
            is_shown = false;
        }

        private void Update_Colours()
        {
            if (_data != null)
            {
                
            }
        }

        private void Update_Flash_Shading_Types()
        {
            if (is_shown)
                {

                }
        }

        public override void Set_Theme(int theme)
        {
            iTheme = theme;
            Update_Flash_Shading_Types();
        }

        public override Data.DataModel Data
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;

                if (_data != null)
                {
                    // A newly assigned data model clears this flag.
                    bStopUpdatingCarType = false;
                    Update_Colours();
                }
            }
        }

        public override bool Receive_Keystrokes()
        {     
            return bReceiveKeyStrokes;           
        }

        private void OnDataCursorPositionChanged(DataCursorPositionChangedMessage e)
        {
            // Messages that this control published itself are ignored, so only other publishers
            // move the video.
            if (e.Publisher == this)
            {

            }
            else
            {
                if(e.position_valid)
                {                 
                    // The cast is needed because step() is on IWMPControls2, not on the base
                    // Ctlcontrols interface.
                    IWMPControls2 objWMPControls2 = (IWMPControls2)axWindowsMediaPlayer1.Ctlcontrols;

                    // currentPosition is in seconds of media time, as is cursor_position.
                    objWMPControls2.currentPosition = e.cursor_position;
                    // Pausing before step(1) keeps the player still while it advances one frame,
                    // so the paused picture shows the new position.
                    objWMPControls2.pause();
                    objWMPControls2.step(1);
                }
            }
        }

        public override void Unsubscribe_All()
        {
            // Must match the constructor's Subscribe call, or messages keep reaching a closed
            // panel.
            this.UnSubscribe<DataCursorPositionChangedMessage>(OnDataCursorPositionChanged);
        }

        private void axWindowsMediaPlayer1_Enter(object sender, EventArgs e)
        {

        }

        private void axWindowsMediaPlayer1_ClickEvent(object sender, _WMPOCXEvents_ClickEvent e)
        {
            OpenFileDialog browse = new OpenFileDialog();

            browse.Multiselect = false;

            browse.Filter = "Mp4 Files(*.mp4*)|*.mp4|All files (*.*)|*.*";
            if (browse.ShowDialog() == DialogResult.OK)
            {
                // Multiselect is off, so FileNames[0] is the single chosen file.
                axWindowsMediaPlayer1.URL = browse.FileNames[0];
                axWindowsMediaPlayer1.settings.autoStart = true;

                IWMPControls2 objWMPControls2 = (IWMPControls2)axWindowsMediaPlayer1.Ctlcontrols;
                // Pausing right after autoStart leaves the new file stopped until a cursor message
                // positions it.
                objWMPControls2.pause();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // components owns chartManager1, so this also disposes the chart manager.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UC_Video));
            axWindowsMediaPlayer1 = new AxWindowsMediaPlayer();
            chartManager1 = new ChartManager(components);
            ((ISupportInitialize)axWindowsMediaPlayer1).BeginInit();
            this.SuspendLayout();
            // 
            // axWindowsMediaPlayer1
            // 
            axWindowsMediaPlayer1.AllowDrop = true;
            axWindowsMediaPlayer1.Dock = DockStyle.Fill;
            axWindowsMediaPlayer1.Enabled = true;
            axWindowsMediaPlayer1.Location = new Point(0, 0);
            axWindowsMediaPlayer1.Margin = new Padding(2, 2, 2, 2);
            axWindowsMediaPlayer1.Name = "axWindowsMediaPlayer1";
            axWindowsMediaPlayer1.OcxState = (AxHost.State)resources.GetObject("axWindowsMediaPlayer1.OcxState");
            axWindowsMediaPlayer1.Size = new Size(380, 310);
            axWindowsMediaPlayer1.TabIndex = 0;
            axWindowsMediaPlayer1.ClickEvent += new AxWMPLib._WMPOCXEvents_ClickEventHandler(axWindowsMediaPlayer1_ClickEvent);
            axWindowsMediaPlayer1.Enter += new EventHandler(axWindowsMediaPlayer1_Enter);
            // 
            // chartManager1
            // 
            chartManager1.MemoryGarbageCollecting = false;
            chartManager1.Name = "";
            // 
            // UC_Video
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(axWindowsMediaPlayer1);
            this.Margin = new Padding(3, 3, 3, 3);
            this.Name = "UC_Video";
            this.Size = new Size(380, 310);
            ((ISupportInitialize)axWindowsMediaPlayer1).EndInit();
            this.ResumeLayout(false);
        }
            
    }
}
