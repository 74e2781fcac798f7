using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraGauges.Win;
using Valralio.Data;
using Valralio.Data.Messages;
using Valralio.DataForms;
using Valralio.Shared.PublishSubscribe;
using Xunit;

namespace Valralio.Tests
{
    /// <summary>
    /// The views opened from the main window over two logs, and the window's cursor, theme,
    /// distance mode, keys and layouts.
    /// </summary>
    public class ViewsTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance per test, so each test gets its own folder, removed with its
        /// contents in Dispose.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "valralio-views-" + Guid.NewGuid().ToString("N"));
        readonly MainForm form = new MainForm();

        public ViewsTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // The form and its views are disposed before the folder holding the logs they opened
            // is deleted.
            form.Dispose();
            Directory.Delete(dir, true);
        }

        /// <summary>Opens two logs of 150 samples, a lap every 40 and a standing start at sample 10.</summary>
        void Open_Two_Logs()
        {
            // The finish line is set before the logs load so that each log is split into laps as
            // it opens.
            form.Data_Model.Set_Finish_Line(SdlFiles.FinishLat, SdlFiles.FinishLong);
            foreach (string name in new[] { "a.SDL", "b.SDL" })
            {
                string path = Path.Combine(dir, name);
                File.WriteAllBytes(path, SdlFiles.Legacy(501, 150, 40));
                Assert.True(form.Open_Log(path));
            }
        }

        static DataGridView Grid(Control view)
        {
            return view.Controls.OfType<DevExpress.XtraGrid.GridControl>().First().Controls.OfType<DataGridView>().First();
        }

        /// <summary>A click on a cell, as the grid raises it: the cell becomes current, then CellClick.</summary>
        static void Click(DataGridView grid, int row, string field)
        {
            int col = grid.Columns.Cast<DataGridViewColumn>().First(c => c.DataPropertyName == field).Index;
            grid.CurrentCell = grid.Rows[row].Cells[col];
            // OnCellClick is protected, so it is invoked by reflection; the current cell is set
            // first because the views' click handlers read it.
            typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(col, row) });
        }

        static object Value_Of(DataGridView grid, string name, string column)
        {
            DataTable table = (DataTable)grid.DataSource;
            // First throws if no row has that NAME, which fails the test rather than returning
            // null.
            return table.Rows.Cast<DataRow>().First(r => (string)r["NAME"] == name)[column];
        }

        [Fact]
        public void Runs_laps_lists_the_laps_and_two_ticked_laps_are_coloured_and_compared_at_the_cursor()
        {
            Open_Two_Logs();
            UC_BaseData laps = form.Open_View(typeof(UC_Runs_Laps), null, null);
            UC_BaseData values = form.Open_View(typeof(UC_ChannelsAtCursorTable), null, null);
            List<BaseRun> runs = form.Data_Model.Get_Runs();
            Assert.Equal(runs.Count, Grid(laps).Rows.Count);
            // Three laps per log across the two logs.
            Assert.Equal(6, runs.Count);
            List<int> range = new List<int>();
            form.PubSub.Subscribe<DataRangeChangedMessage>(m => range.AddRange(new[] { m.startidx, m.endidx }));

            Click(Grid(laps), 0, "_S");     // the first lap focused shows its range
            Assert.Equal(new[] { runs[0].Get_Start_Index(), runs[0].Get_Finish_Index() }, range);

            Click(Grid(laps), 0, "SEL");
            Click(Grid(laps), 3, "SEL");
            Click(Grid(laps), 1, "SEL");    // a third lap is refused
            Application.DoEvents();

            // Only two laps can be ticked at once; the first ticked is coloured green, the second
            // red.
            Assert.Equal(new[] { true, false, false, true, false, false }, runs.Select(r => r.SEL));
            Assert.Equal(Color.Green, runs[0].COLOR);
            Assert.Equal(Color.Red, runs[3].COLOR);

            form.Cursor_Track.Value = 5;
            // With two laps ticked the cursor is an offset from each lap's start: 5 reads runs[0]
            // start + 5 as the value and runs[3] start + 5 as the compare value.
            int row1 = runs[0].Get_Start_Index() + 5, row2 = runs[3].Get_Start_Index() + 5;
            Assert.Equal((double)SdlFiles.Rpm(row1), Value_Of(Grid(values), "RPM", "NUMERIC VALUE"));
            Assert.Equal((double)SdlFiles.Rpm(row2), Value_Of(Grid(values), "RPM", "COMPARE VALUE"));

            Click(Grid(laps), 3, "SEL");    // back to one lap: the cursor runs over the session again
            Application.DoEvents();
            form.Cursor_Track.Value = 7;
            Assert.Equal((double)SdlFiles.Rpm(7), Value_Of(Grid(values), "RPM", "NUMERIC VALUE"));
        }

        [Fact]
        public void Channels_at_cursor_show_the_values_where_the_cursor_control_is()
        {
            Open_Two_Logs();
            UC_BaseData values = form.Open_View(typeof(UC_ChannelsAtCursorTable), null, null);
            // 150 samples give cursor positions 0 to 149.
            Assert.Equal(149, form.Cursor_Track.Maximum);

            form.Cursor_Track.Value = 42;
            Assert.Equal((double)SdlFiles.Rpm(42), Value_Of(Grid(values), "RPM", "NUMERIC VALUE"));
            form.Cursor_Track.Value = 43;
            Assert.Equal((double)SdlFiles.Rpm(43), Value_Of(Grid(values), "RPM", "NUMERIC VALUE"));
        }

        [Fact]
        public void Clicking_an_event_publishes_its_time_and_the_cursor_moves_there()
        {
            Open_Two_Logs();
            UC_BaseData events = form.Open_View(typeof(UC_EventsList), null, null);
            List<EventPositionMessage> seen = new List<EventPositionMessage>();
            form.PubSub.Subscribe<EventPositionMessage>(seen.Add);

            Click(Grid(events), 6, "[tstamp]");

            DateTime tstamp = (DateTime)form.Data_Model.Get_Events_List().Rows[6]["[tstamp]"];
            Assert.Single(seen);
            Assert.Same(events, seen[0].Publisher);
            Assert.Equal(tstamp, seen[0].tstamp);
            // The cursor lands on the index of the event's timestamp in the time column.
            Assert.Equal(Array.IndexOf(form.Data_Model.Get_Time_Column(), tstamp), form.Cursor_Track.Value);
        }

        [Fact]
        public void Performance_runs_list_shows_the_drag_runs_the_model_found()
        {
            Open_Two_Logs();
            UC_BaseData drags = form.Open_View(typeof(UC_Performance_Runs), null, null);

            // One standing start per log gives two drag runs.
            Assert.Equal(2, form.Data_Model.Get_Performance_Runs().Count);
            Assert.Equal(2, Grid(drags).Rows.Count);
        }

        [Fact]
        public void Channels_setup_lists_the_channels_of_the_session()
        {
            Open_Two_Logs();
            UC_BaseData setup = form.Open_View(typeof(UC_ChannelsSetup), null, null);

            Assert.Equal(form.Data_Model.Get_Channels_Table().Rows.Count, Grid(setup).Rows.Count);
            int channel = Grid(setup).Columns.Cast<DataGridViewColumn>().First(c => c.DataPropertyName == "CHANNEL").Index;
            Assert.Equal("Ground Speed (km/h)", Grid(setup).Rows[1].Cells[channel].Value);
        }

        [Fact]
        public void A_function_reassigned_in_channels_setup_reaches_the_open_views_at_the_first_sample()
        {
            Open_Two_Logs();
            UC_BaseData laps = form.Open_View(typeof(UC_Runs_Laps), null, null);
            UC_BaseData gauge = form.Open_View(typeof(UC_Gauge), "chan:0,func:rpm,name:RPM,", null);
            UC_BaseData setup = form.Open_View(typeof(UC_ChannelsSetup), null, null);
            // Row index in the setup grid of the channel shown as available "gps_lat"; the pick is
            // set up before the click that asks for it.
            int lat = ((DataTable)Grid(setup).DataSource).Rows.Cast<DataRow>().ToList().FindIndex(r => (string)r["AVAILABLE"] == "gps_lat");
            form.Cursor_Track.Value = 42;

            ChartViewsTests.Pick_Channel(DataModel.Not_Available);
            Click(Grid(setup), lat, "AVAILABLE");
            // Without a latitude channel the current log cannot be split into laps and stays one
            // run beside the other log's three.
            Assert.Equal(4, form.Data_Model.Get_Runs().Count);     // the current log is one run
            Assert.Equal(4, Grid(laps).Rows.Count);
            // The gauge shows sample 0 although the cursor was at 42, so a reassignment sends the
            // views back to the first sample.
            Assert.Equal(SdlFiles.Rpm(0).ToString(), GaugeDigitalVideoTests.Dial(gauge).Labels[1].Text);

            ChartViewsTests.Pick_Channel("gps_lat");
            Click(Grid(setup), lat, "AVAILABLE");
            // Giving latitude back splits the log into laps again: six runs.
            Assert.Equal(6, Grid(laps).Rows.Count);
        }

        [Fact]
        public void A_view_opened_from_the_menu_shows_the_values_at_the_cursor()
        {
            Open_Two_Logs();
            // The cursor is moved before the view exists, so the new view must pick up the current
            // position on opening.
            form.Cursor_Track.Value = 42;
            ToolStripMenuItem views = form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().First(i => i.Text == "Views");

            Menu_Item(views, "Channels at cursor").PerformClick();

            Assert.Equal((double)SdlFiles.Rpm(42), Value_Of(Grid(form.Open_Views.Single()), "RPM", "NUMERIC VALUE"));
        }

        /// <summary>A view that records what the host does with it.</summary>
        public class Recording_View : UC_BaseData
        {
            public readonly List<string> Calls = new List<string>();
            public string Settings = "";
            public bool Wants_Keys;

            public Recording_View(PublisherSubscriber pubSub, IChildFormRequests parentinterface, ref DockPanel parentpanel, int initial_theme)
                : base(pubSub, parentinterface, ref parentpanel)
            {
                // Recorded in the constructor so the order shows the theme a view is created with
                // before any data.
                Calls.Add("theme " + initial_theme);
                // Subscribed on construction so every cursor message reaching the view is logged.
                Subscribe<DataCursorPositionChangedMessage>(m => Calls.Add("cursor " + m.cursor_idx));
            }

            public override DataModel Data
            {
                get { return _data; }
                set { _data = value; Calls.Add("data"); }
            }

            public override void Set_Theme(int theme) { Calls.Add("theme " + theme); }
            public override void Set_Distance_Mode(bool distance_mode) { Calls.Add("distance " + distance_mode); }
            public override bool Receive_Keystrokes() { return Wants_Keys; }
            public override string Get_Settings() { return Settings; }
            public override void Apply_Settings(string sets) { Calls.Add("settings " + sets); }
        }

        /// <summary>A view whose Unsubscribe_All forgets its subscription (as UC_Tuning_Map's does).</summary>
        public class Forgetful_View : Recording_View
        {
            public Forgetful_View(PublisherSubscriber pubSub, IChildFormRequests parentinterface, ref DockPanel parentpanel, int initial_theme)
                : base(pubSub, parentinterface, ref parentpanel, initial_theme)
            {
            }

            /// <summary>
            /// Keeps its subscription on Unsubscribe_All, so only the host taking the view off the
            /// bus keeps it from seeing later cursor moves.
            /// </summary>
            public override void Unsubscribe_All() { }
        }

        static ToolStripMenuItem Menu_Item(ToolStripMenuItem menu, string text)
        {
            return menu.DropDownItems.OfType<ToolStripMenuItem>().First(i => i.Text == text);
        }

        static void Press(Form form, Keys keys)
        {
            // Calls the form's key handling directly, with no focus or message loop involved.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { new KeyEventArgs(keys) });
        }

        [Fact]
        public void Theme_and_distance_mode_reach_every_open_view_and_keys_go_to_a_view_that_asks()
        {
            Open_Two_Logs();
            Recording_View first = (Recording_View)form.Open_View(typeof(Recording_View), null, null);
            Recording_View second = (Recording_View)form.Open_View(typeof(Recording_View), null, null);
            ToolStripMenuItem views = form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().First(i => i.Text == "Views");

            Menu_Item(views, "Dark theme").PerformClick();
            Menu_Item(views, "Distance mode").PerformClick();
            Recording_View third = (Recording_View)form.Open_View(typeof(Recording_View), null, null);

            foreach (Recording_View view in new[] { first, second })
            {
                // Created with theme 1 and distance off, then given data, then each menu toggle
                // reaches them: theme 0, distance on. Cursor entries are left out so only this
                // order is checked.
                Assert.Equal(new[] { "theme 1", "distance False", "data", "theme 0", "distance True" }, view.Calls.Where(c => !c.StartsWith("cursor")));
            }
            // A view opened after the toggles starts with the current theme and mode, then gets
            // data and a cursor message at 0.
            Assert.Equal(new[] { "theme 0", "distance True", "data", "cursor 0" }, third.Calls);

            Press(form, Keys.Control | Keys.Right);
            Assert.Equal(1, form.Cursor_Track.Value);
            // Ctrl+Right steps the cursor by one and the new position is published to the views.
            Assert.Equal("cursor 1", third.Calls.Last());

            second.Wants_Keys = true;
            Press(form, Keys.Control | Keys.Right);
            // Once a view asks for keys, Ctrl+Right goes to it and the cursor stays at 1.
            Assert.Equal(1, form.Cursor_Track.Value);
        }

        /// <summary>
        /// Mono leaves the window without a focused control once the Gauge's pick list closes, and
        /// a key reaches the focused control's ProcessCmdKey before the dialog keys that move the
        /// focus on an arrow.
        /// </summary>
        [Fact]
        public void Ctrl_Right_steps_the_cursor_after_a_gauge_channel_pick()
        {
            Open_Two_Logs();
            // User_Data_Folder is static, so this setting outlives this test's form.
            MainForm.User_Data_Folder = dir;
            File.WriteAllBytes(Path.Combine(dir, "Projects.db"), new byte[0]);
            // Shown so the dial can take the focus; Focus does nothing on a control that is not
            // visible.
            form.Show();
            GaugeControl dial = GaugeDigitalVideoTests.Shown(form.Open_View(typeof(UC_Gauge), null, null));
            dial.Focus();

            ChartViewsTests.Pick_Channel("RPM (rpm)");
            GaugeDigitalVideoTests.Click(dial);
            Application.DoEvents();

            Assert.True(dial.Focused);
            object[] key = { new Message(), Keys.Control | Keys.Right };
            // ProcessCmdKey returns true when the key is handled.
            Assert.True((bool)typeof(Control).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dial, key));
            Assert.Equal(1, form.Cursor_Track.Value);
        }

        [Fact]
        public void A_closed_view_is_taken_off_the_bus_and_disposed()
        {
            Open_Two_Logs();
            Recording_View view = (Recording_View)form.Open_View(typeof(Recording_View), null, null);
            Recording_View forgetful = (Recording_View)form.Open_View(typeof(Forgetful_View), null, null);
            UC_BaseData values = form.Open_View(typeof(UC_ChannelsAtCursorTable), null, null);

            form.Close_View(view);
            form.Close_View(forgetful);
            form.Close_View(values);
            form.Cursor_Track.Value = 9;

            Assert.DoesNotContain("cursor 9", view.Calls);
            Assert.DoesNotContain("cursor 9", forgetful.Calls);
            // The forgetful view missing "cursor 9" shows the host unsubscribes a closed view
            // itself.
            Assert.True(view.IsDisposed && forgetful.IsDisposed && values.IsDisposed);
            Assert.Empty(form.Open_Views);
        }

        [Fact]
        public void A_saved_layout_restored_in_a_new_window_reopens_the_views_with_their_settings_before_data()
        {
            Open_Two_Logs();
            form.Open_View(typeof(UC_Runs_Laps), null, null);
            // The bounds apply to the view's host window, hence restored.Parent.Bounds below.
            Recording_View view = (Recording_View)form.Open_View(typeof(Recording_View), null, new Rectangle(500, 40, 300, 200));
            // Set after opening: Save_Layout reads the settings at save time.
            view.Settings = "channel=RPM;scale=2";
            string path = Path.Combine(dir, "views.layout");
            form.Save_Layout(path);

            using (MainForm again = new MainForm())
            {
                again.Restore_Layout(path);

                Assert.Equal(new[] { typeof(UC_Runs_Laps), typeof(Recording_View) }, again.Open_Views.Select(v => v.GetType()));
                Recording_View restored = (Recording_View)again.Open_Views[1];
                Assert.Equal(new Rectangle(500, 40, 300, 200), restored.Parent.Bounds);
                // Theme 1 and distance off are the new window's own; the saved settings are
                // applied before the data is set.
                Assert.Equal(new[] { "theme 1", "distance False", "settings channel=RPM;scale=2", "data" }, restored.Calls);
            }
        }
    }
}
