using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using Valralio.Data;
using Valralio.Data.Messages;
using Valralio.DataForms;
using Valralio.Shared.PublishSubscribe;

namespace Valralio
{
    /// <summary>
    /// The Views menu: opens the analysis views, each in a dock panel fed the data model, and
    /// keeps a cursor over the open session whose moves the views follow. Sets the theme and
    /// distance mode of every open view and hands keys to a view that asks for them.
    /// </summary>
    public partial class MainForm : IChildFormRequests
    {
        /// <summary>
        /// The views the Views menu opens, in menu order: menu text and view type. A view type
        /// has the constructor (bus, host, ref dock panel, theme), or else one taking the theme.
        /// </summary>
        public static readonly List<Tuple<string, Type>> View_Types = new List<Tuple<string, Type>>
        {
            Tuple.Create("Runs / laps", typeof(UC_Runs_Laps)),
            Tuple.Create("Events list", typeof(UC_EventsList)),
            Tuple.Create("Channels at cursor", typeof(UC_ChannelsAtCursorTable)),
            Tuple.Create("Channels setup", typeof(UC_ChannelsSetup)),
            Tuple.Create("Performance runs", typeof(UC_Performance_Runs)),
            Tuple.Create("Gauge", typeof(UC_Gauge)),
            Tuple.Create("Digital", typeof(UC_Digital)),
            Tuple.Create("Video", typeof(UC_Video)),
            Tuple.Create("Navigation chart", typeof(UC_Navigationchart)),
            Tuple.Create("Histogram", typeof(UC_Histogram)),
            Tuple.Create("Track map", typeof(UC_Track_Map)),
            Tuple.Create("Cycle graph", typeof(UC_CycleGraph)),
            Tuple.Create("Tuning map", typeof(UC_Tuning_Map)),
        };

        /// <summary>
        /// Size of the slots new view panels are placed in.
        /// </summary>
        private static readonly Size View_Slot = new Size(480, 320);

        private readonly Panel views_area = new Panel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = SystemColors.AppWorkspace };
        private readonly Panel cursor_bar = new Panel { Dock = DockStyle.Bottom, Height = 45 };
        private readonly Label cursor_label = new Label { Dock = DockStyle.Left, Width = 260, TextAlign = ContentAlignment.MiddleLeft, Text = "Cursor: no log open" };
        public readonly TrackBar Cursor_Track = new TrackBar { Dock = DockStyle.Fill, TickStyle = TickStyle.None, Minimum = 0, Maximum = 0 };

        /// <summary>
        /// The open views, in the order they were opened.
        /// </summary>
        public readonly List<UC_BaseData> Open_Views = new List<UC_BaseData>();

        /// <summary>
        /// 0 is the dark theme, 1 the light one.
        /// </summary>
        private int view_theme = 1;
        private bool distance_mode = false;

        /// <summary>
        /// While two laps are compared the cursor runs over the first (green) lap, and the second
        /// (red) follows at the same offset; -1 when none.
        /// </summary>
        private int cursor_lap1 = -1;
        private int cursor_lap2 = -1;

        partial void Add_Views_Menu()
        {
            foreach (Tuple<string, Type> kind in View_Types)
            {
                Type type = kind.Item2;
                Add_Menu_Item(viewsMenu, kind.Item1, () => Open_View(type, null, null));
            }
            viewsMenu.DropDownItems.Add(new ToolStripSeparator());
            ToolStripMenuItem dark = Add_Menu_Item(viewsMenu, "Dark theme", () => { });
            dark.CheckOnClick = true;
            dark.CheckedChanged += (s, e) => Set_Views_Theme(dark.Checked ? 0 : 1);
            ToolStripMenuItem distance = Add_Menu_Item(viewsMenu, "Distance mode", () => { });
            distance.CheckOnClick = true;
            distance.CheckedChanged += (s, e) => Set_Views_Distance_Mode(distance.Checked);
            Add_Menu_Item(viewsMenu, "Close all views", Close_All_Views);

            cursor_bar.Controls.Add(Cursor_Track);
            cursor_bar.Controls.Add(cursor_label);
            Controls.Add(cursor_bar);
            Controls.Add(views_area);
            views_area.BringToFront();
            Load += (s, e) => views_area.BringToFront();

            Cursor_Track.ValueChanged += (s, e) => Publish_Cursor();
            Log_Opened += (s, e) => Data_Changed();
            Data_Model.Functions_Changed += (s, e) => Data_Changed();
            PubSub.Subscribe<LapSelectionChangedMessage>(On_Lap_Selection);
            PubSub.Subscribe<EventPositionMessage>(On_Event_Position);

            KeyPreview = true;
            KeyDown += Views_KeyDown;
            // Mono's X11 driver leaves no control with the keyboard focus once a modal dialog
            // closes: the window gives it back to its active control when it is enabled again.
            EnabledChanged += (s, e) => { if (Enabled) BeginInvoke((Action)(() => ActiveControl?.Focus())); };
        }

        /// <summary>
        /// Opens a view of the given type in a new dock panel (at bounds, or the first free
        /// slot), hands it its settings when there are any, then sets its Data and publishes the
        /// cursor, so that it shows the values there.
        /// </summary>
        public UC_BaseData Open_View(Type type, string settings, Rectangle? bounds)
        {
            Tuple<string, Type> kind = View_Types.FirstOrDefault(k => k.Item2 == type);
            DockPanel panel = new DockPanel { Text = (kind != null) ? kind.Item1 : type.Name, BorderStyle = BorderStyle.FixedSingle };
            panel.Bounds = bounds.HasValue ? new Rectangle(bounds.Value.Location + (Size)views_area.AutoScrollPosition, bounds.Value.Size) : Free_Slot();

            UC_BaseData view = Create_View(type, panel);
            view.Dock = DockStyle.Fill;
            panel.Controls.Add(view);

            Label close = new Label { Text = "X", TextAlign = ContentAlignment.MiddleCenter, BackColor = SystemColors.Control, Size = new Size(18, 16), Anchor = AnchorStyles.Top | AnchorStyles.Right, Cursor = Cursors.Hand };
            close.Location = new Point(panel.ClientSize.Width - close.Width - 2, 2);
            close.Click += (s, e) => Close_View(view);
            panel.Controls.Add(close);
            close.BringToFront();

            views_area.Controls.Add(panel);
            Open_Views.Add(view);

            view.Set_Distance_Mode(distance_mode);
            if (settings != null)
            {
                view.Apply_Settings(settings);
            }
            view.Data = Data_Model;
            Publish_Cursor();
            return view;
        }

        private UC_BaseData Create_View(Type type, DockPanel panel)
        {
            ConstructorInfo withBus = type.GetConstructor(new[] { typeof(PublisherSubscriber), typeof(IChildFormRequests), typeof(DockPanel).MakeByRefType(), typeof(int) });
            if (withBus != null)
            {
                return (UC_BaseData)withBus.Invoke(new object[] { PubSub, this, panel, view_theme });
            }
            return (UC_BaseData)Activator.CreateInstance(type, view_theme);
        }

        /// <summary>
        /// The first view slot, row by row across the views area, that no open panel overlaps.
        /// </summary>
        private Rectangle Free_Slot()
        {
            int columns = Math.Max(1, views_area.ClientSize.Width / View_Slot.Width);
            for (int i = 0; ; i++)
            {
                Rectangle slot = new Rectangle(new Point((i % columns) * View_Slot.Width, (i / columns) * View_Slot.Height) + (Size)views_area.AutoScrollPosition, View_Slot);
                if (!Open_Views.Any(v => v.Parent.Bounds.IntersectsWith(slot)))
                {
                    return slot;
                }
            }
        }

        /// <summary>
        /// Takes the view off the bus, then disposes of it and its panel.
        /// </summary>
        public void Close_View(UC_BaseData view)
        {
            Control panel = view.Parent;
            Open_Views.Remove(view);
            view.Unsubscribe_All();
            views_area.Controls.Remove(panel);
            view.Dispose();
            panel.Dispose();
        }

        public void Close_All_Views()
        {
            foreach (UC_BaseData view in Open_Views.ToArray())
            {
                Close_View(view);
            }
        }

        private void Set_Views_Theme(int theme)
        {
            view_theme = theme;
            views_area.BackColor = (theme == 0) ? Color.FromArgb(45, 45, 48) : SystemColors.AppWorkspace;
            foreach (UC_BaseData view in Open_Views)
            {
                view.Set_Theme(theme);
                view.Invalidate(true);
            }
        }

        private void Set_Views_Distance_Mode(bool mode)
        {
            distance_mode = mode;
            foreach (UC_BaseData view in Open_Views)
            {
                view.Set_Distance_Mode(mode);
            }
        }

        /// <summary>
        /// A log or project was opened, or a channel's function changed: every view is fed the data
        /// model again, then the cursor starts over on the current session.
        /// </summary>
        private void Data_Changed()
        {
            cursor_lap1 = -1;
            cursor_lap2 = -1;
            foreach (UC_BaseData view in Open_Views)
            {
                view.Data = Data_Model;
            }
            Set_Cursor_Range(Data_Model.Get_Data_Rows_Count());
        }

        /// <summary>
        /// The cursor runs over that many samples and starts again at the first.
        /// </summary>
        private void Set_Cursor_Range(int samples)
        {
            bool at_start = Cursor_Track.Value == 0;
            Cursor_Track.Value = 0;
            Cursor_Track.Maximum = Math.Max(0, samples - 1);
            Cursor_Track.LargeChange = Math.Max(1, samples / 20);
            if (at_start)
            {
                Publish_Cursor();
            }
        }

        /// <summary>
        /// Publishes the cursor: the sample index in the current session and its time in seconds
        /// from the session start; while laps are compared, the offsets into both laps and their
        /// times from each lap's start.
        /// </summary>
        private void Publish_Cursor()
        {
            int idx = Cursor_Track.Value;
            DataCursorPositionChangedMessage msg;

            if (cursor_lap1 < 0)
            {
                DateTime[] time = Data_Model.Get_Time_Column();
                if (idx >= time.Length)
                {
                    cursor_label.Text = "Cursor: no log open";
                    return;
                }
                double seconds = (time[idx] - time[0]).TotalSeconds;
                msg = new DataCursorPositionChangedMessage(seconds, idx, true, true);
                cursor_label.Text = "Cursor: sample " + idx + ", " + seconds.ToString("0.00") + " s";
            }
            else
            {
                BaseRun lap1 = Data_Model.Get_Runs()[cursor_lap1];
                BaseRun lap2 = (cursor_lap2 >= 0) ? Data_Model.Get_Runs()[cursor_lap2] : null;
                int idx2 = (lap2 != null) ? Math.Min(idx, lap2.Get_Finish_Index() - lap2.Get_Start_Index()) : -1;
                double seconds1 = Lap_Seconds(cursor_lap1, idx);
                double seconds2 = (lap2 != null) ? Lap_Seconds(cursor_lap2, idx2) : 0;
                msg = new DataCursorPositionChangedMessage(seconds1, seconds2, idx, idx2, true, true);
                cursor_label.Text = "Cursor: lap sample " + idx + ", " + seconds1.ToString("0.00") + " s";
            }
            PubSub.Publish(this, msg);
        }

        /// <summary>
        /// Seconds from a lap's start to the sample idx into it.
        /// </summary>
        private double Lap_Seconds(int lap, int idx)
        {
            DateTime[] time = Data_Model.Get_Time_Column_for_Session(lap);
            int start = Data_Model.Get_Runs()[lap].Get_Start_Index();
            return (start + idx < time.Length) ? (time[start + idx] - time[start]).TotalSeconds : 0;
        }

        /// <summary>
        /// Two ticked laps: the cursor runs over the green lap, the red one following; fewer: back
        /// over the current session. The cursor is published once every view has taken the change.
        /// </summary>
        private void On_Lap_Selection(LapSelectionChangedMessage msg)
        {
            if (IsHandleCreated)
            {
                BeginInvoke(new Action(() => Follow_Lap_Selection(msg)));
            }
            else
            {
                Follow_Lap_Selection(msg);
            }
        }

        private void Follow_Lap_Selection(LapSelectionChangedMessage msg)
        {
            List<BaseRun> runs = Data_Model.Get_Runs();
            cursor_lap1 = -1;
            cursor_lap2 = -1;
            if (msg.compare_mode_active)
            {
                cursor_lap1 = runs.FindIndex(r => r.SEL && r.COLOR == Color.Green);
                cursor_lap2 = runs.FindIndex(r => r.SEL && r.COLOR == Color.Red);
            }
            if (cursor_lap1 >= 0)
            {
                Set_Cursor_Range(runs[cursor_lap1].Get_Finish_Index() - runs[cursor_lap1].Get_Start_Index() + 1);
            }
            else
            {
                Set_Cursor_Range(Data_Model.Get_Data_Rows_Count());
            }
        }

        /// <summary>
        /// An event picked in a view (by time) moves the cursor to the first sample at or after
        /// that time in the current session.
        /// </summary>
        private void On_Event_Position(EventPositionMessage msg)
        {
            if (msg.msgtype != EventPositionMessage.infotype.tstamp || cursor_lap1 >= 0)
            {
                return;
            }
            DateTime[] time = Data_Model.Get_Time_Column();
            int idx = Array.FindIndex(time, t => t >= msg.tstamp);
            if (idx >= 0)
            {
                Cursor_Track.Value = idx;
            }
        }

        /// <summary>
        /// Ctrl+Left and Ctrl+Right go to Views_KeyDown before Mono's ContainerControl takes them
        /// as a focus move (.NET leaves arrows with Ctrl to the control).
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            KeyEventArgs e = new KeyEventArgs(keyData);
            if (keyData == (Keys.Control | Keys.Left) || keyData == (Keys.Control | Keys.Right))
            {
                Views_KeyDown(this, e);
            }
            return e.Handled || base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Keys go to the first open view that asks for them (it gets the focus); otherwise
        /// Ctrl+Left and Ctrl+Right step the cursor.
        /// </summary>
        private void Views_KeyDown(object sender, KeyEventArgs e)
        {
            UC_BaseData asking = Open_Views.FirstOrDefault(v => v.Receive_Keystrokes());
            if (asking != null)
            {
                if (!asking.ContainsFocus)
                {
                    asking.Select();
                }
                return;
            }
            if (e.Control && (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right))
            {
                int step = (e.KeyCode == Keys.Left) ? -1 : 1;
                Cursor_Track.Value = Math.Max(Cursor_Track.Minimum, Math.Min(Cursor_Track.Maximum, Cursor_Track.Value + step));
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }
    }
}
