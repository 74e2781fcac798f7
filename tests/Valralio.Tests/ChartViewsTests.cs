/*
 * Drives the main window's chart views as a user would and checks what each chart then holds. Each
 * test gets a new MainForm that has opened a generated log written to its own temp folder. Views
 * are opened through the Views menu, and each is read back through the one chart control it
 * contains. Modal dialogs that the views raise are answered from a WinForms timer. The timer must
 * be armed before the click that opens the dialog, because the click returns only once the dialog
 * closes. Inputs are band moves, cursor moves and published lap-selection messages; the checks
 * read series points, bars, bands, markers and published range messages.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.SeriesXY;
using Valralio.Data;
using Valralio.Data.Messages;
using Valralio.DataForms;
using Xunit;

namespace Valralio.Tests
{
    /// <summary>
    /// The chart views opened from the Views menu over a log of 400 samples at 10 Hz, lapping a
    /// circle every 100 samples (laps: rows 50 to 150, 150 to 250, 250 to 350). Its dialogs are
    /// answered by type; it runs apart from the tests that answer any dialog.
    /// </summary>
    [Collection("Download")]
    public class ChartViewsTests : IDisposable
    {
        /// <summary>
        /// Row count of the generated log. At 10 Hz, 100 rows span 10 s, which is the band title
        /// checked after the band is moved over rows 100 to 200.
        /// </summary>
        const int Rows = 400;
        /// <summary>
        /// Each test instance gets a folder of its own for the logs it writes, and Dispose deletes
        /// it with everything in it.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "valralio-charts-" + Guid.NewGuid().ToString("N"));
        readonly MainForm form = new MainForm();
        readonly DataModel model;

        public ChartViewsTests()
        {
            Directory.CreateDirectory(dir);
            model = form.Data_Model;
            model.Set_Finish_Line(SdlFiles.FinishLat, SdlFiles.FinishLong);
            string path = Path.Combine(dir, "race.SDL");
            File.WriteAllBytes(path, SdlFiles.Legacy(500, Rows, 100));
            // Open_Log reports success as a bool, so asserting it here stops every test at once if
            // the log cannot be read.
            Assert.True(form.Open_Log(path));
        }

        public void Dispose()
        {
            form.Dispose();
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Opens a view from the Views menu.
        /// </summary>
        T Open<T>() where T : UC_BaseData
        {
            // Each View_Types entry pairs a menu caption (Item1) with a view type (Item2). The
            // caption for T is clicked, and the view it adds is taken as the last entry of
            // Open_Views. First throws if T has no entry.
            Menu_Item(MainForm.View_Types.First(v => v.Item2 == typeof(T)).Item1).PerformClick();
            return (T)form.Open_Views.Last();
        }

        ToolStripMenuItem Menu_Item(string text)
        {
            // First throws if there is no "Views" item or no entry with the given text, so a
            // renamed menu entry fails the test at once.
            ToolStripMenuItem views = form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().First(i => i.Text == "Views");
            return views.DropDownItems.OfType<ToolStripMenuItem>().First(i => i.Text == text);
        }

        static LightningChartUltimate Chart(Control view)
        {
            // Single throws unless the view holds exactly one chart control among its direct
            // children.
            return view.Controls.OfType<LightningChartUltimate>().Single();
        }

        /// <summary>
        /// The Y values a line series holds (the chart keeps its points to itself).
        /// </summary>
        static double[] Y_Values(PointLineSeries s)
        {
            // Reads the series' private point list through reflection, so this depends on the
            // chart library keeping that field's name and type.
            var points = (List<SeriesPoint>)typeof(PointLineSeries).GetField("_points", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(s);
            return points.Select(p => p.Y).ToArray();
        }

        static MouseEventArgs Click()
        {
            // A single left click at (0,0), passed to OnMouseClick and OnMouseDoubleClick of chart
            // parts to raise the handlers a real click would.
            return new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
        }

        /// <summary>
        /// Runs answer on the next modal dialog the view opens, once it is shown.
        /// </summary>
        internal static void Answer_Next_Dialog(Func<Form, bool> match, Action<Form> answer)
        {
            // A WinForms timer ticks on the UI thread, so it still fires while a modal dialog runs
            // its own message loop inside the click that opened it.
            Timer timer = new Timer { Interval = 50 };
            Form seen = null;
            timer.Tick += (s, e) =>
            {
                // Takes the newest open form that is modal, visible and accepted by match, which
                // skips the main window and earlier forms.
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && match(f));
                // The answer runs only when the same dialog is found on two ticks in a row, about
                // 50 ms apart, so it is already shown and its controls exist. A first sighting
                // only records it in seen.
                if (dialog != null && dialog == seen)
                {
                    // The timer stops before answering, so neither a dialog that stays open nor
                    // the next one is answered again.
                    timer.Stop();
                    answer(dialog);
                }
                seen = dialog;
            };
            timer.Start();
        }

        internal static IEnumerable<Control> All_Controls(Control c)
        {
            // Depth first, each control before its children, so controls nested in panels or group
            // boxes are found too.
            return c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(All_Controls(k)));
        }

        /// <summary>
        /// Picks the named channel in the channel list the view opens next.
        /// </summary>
        internal static void Pick_Channel(string name)
        {
            Answer_Next_Dialog(f => f is Valralio.DataTypes.Data_Input_Window_dropbox, f =>
            {
                // The dialog must hold exactly one combo box. If name is not among its items,
                // IndexOf returns -1 and the list is left with nothing selected.
                ComboBox list = All_Controls(f).OfType<ComboBox>().Single();
                list.SelectedIndex = list.Items.IndexOf(name);
            });
        }

        /// <summary>
        /// Types the text into the input dialog the view opens next and presses OK.
        /// </summary>
        static void Type_Answer(string text)
        {
            // Matches forms of the exact Form type only, not subclasses, so the channel-list
            // dialog and the main window are never taken for the input box.
            Answer_Next_Dialog(f => f.GetType() == typeof(Form), f =>
            {
                All_Controls(f).OfType<TextBox>().Single().Text = text;
                // The box must have exactly one text box and an AcceptButton; clicking that button
                // closes it as OK.
                f.AcceptButton.PerformClick();
            });
        }

        /// <summary>
        /// Moves the navigation chart's band over rows first to last, as dragging it does.
        /// </summary>
        void Move_Band(UC_Navigationchart nav, int first, int last)
        {
            var x = Chart(nav).ViewXY.XAxes[0];
            DateTime[] time = model.Get_Time_Column();
            // Row times are converted to axis values with the chart's own x axis, so the band ends
            // fall exactly on rows first and last, as the published 100 and 200 show.
            Chart(nav).ViewXY.Bands[0].SetValues(x.DateTimeToAxisValue(time[first]), x.DateTimeToAxisValue(time[last]));
        }

        [Fact]
        public void Navigation_chart_plots_rpm_and_speed_over_time_and_distance_and_publishes_its_band()
        {
            UC_Navigationchart nav = Open<UC_Navigationchart>();
            List<DataRangeChangedMessage> ranges = new List<DataRangeChangedMessage>();
            // Collects every range message from here on; the next assertion shows that none arrive
            // until the band is moved.
            form.PubSub.Subscribe<DataRangeChangedMessage>(ranges.Add);

            var view = Chart(nav).ViewXY;
            // The expected x values are the log's times passed through the chart's own axis
            // conversion, so they can be compared with series 0 exactly.
            double[] time = model.Get_Time_Column().Select(d => view.XAxes[0].DateTimeToAxisValue(d)).ToArray();
            Assert.Equal(time, view.PointLineSeries[0].GetXValues());
            Assert.Equal(Enumerable.Range(0, Rows).Select(k => (double)SdlFiles.Rpm(k)), Y_Values(view.PointLineSeries[0]));
            Assert.Equal(model.Get_Column_by_Index(2), Y_Values(view.PointLineSeries[1]));
            Assert.Equal(new[] { "RPM:", "Ground Speed" }, view.YAxes.Select(a => a.Units.Text));
            Assert.Empty(ranges);

            Move_Band(nav, 100, 200);
            // One band move yields exactly one message, carrying the rows the band ends fall on.
            Assert.Equal(new[] { 100, 200 }, new[] { ranges.Single().startidx, ranges.Single().endidx });
            Assert.Same(nav, ranges.Single().Publisher);
            // 100 rows at 10 Hz is 10 s, shown as 00:10:000.
            Assert.Equal("00:10:000", view.Bands[0].Title.Text);

            Menu_Item("Distance mode").PerformClick();
            view = Chart(nav).ViewXY;
            // In distance mode the ground speed series, series 1, is plotted against the distance
            // column.
            Assert.Equal(model.Get_Distance_Column(), view.PointLineSeries[1].GetXValues());

            // A restored layout keeps the distance mode the chart was saved in.
            string saved = nav.Get_Settings();
            // Switching back before restoring shows that the restored view takes its mode from the
            // saved settings, not from the menu's current state.
            Menu_Item("Distance mode").PerformClick();
            UC_BaseData restored = form.Open_View(typeof(UC_Navigationchart), saved, null);
            Assert.Equal(model.Get_Distance_Column(), Chart(restored).ViewXY.PointLineSeries[0].GetXValues());
        }

        [Fact]
        public void Histogram_shows_the_picked_channel_over_the_navigation_range()
        {
            UC_Navigationchart nav = Open<UC_Navigationchart>();
            UC_Histogram hist = Open<UC_Histogram>();

            // Armed before the click below, which opens the channel list and returns only once it
            // has been answered.
            Pick_Channel("RPM (rpm)");
            Chart(hist).ViewXY.XAxes[0].Units.OnMouseClick(Click());
            var bars = Chart(hist).ViewXY.BarSeries[0].Values;
            Assert.Equal("RPM (rpm)", Chart(hist).ViewXY.XAxes[0].Units.Text);
            // RPM runs 3000 to 6990 in steps of 10: bins of 200 from 3000 to 7000.
            Assert.Equal(Enumerable.Range(0, 20).Select(i => 3100.0 + 200 * i), bars.Select(b => b.Location));
            // The bar values add up to 100 within six decimals, so each bar is a percentage of the
            // rows in range. Each of the 20 bins holds 20 of the 400 rows, 5 each.
            Assert.Equal(100.0, bars.Sum(b => b.Value), 6);

            // Rows 100 to 199 read 4000 to 4990; 4000 belongs to the bin that ends there.
            Move_Band(nav, 100, 200);
            bars = Chart(hist).ViewXY.BarSeries[0].Values;
            Assert.Equal(new[] { 3900.0, 4100, 4300, 4500, 4700, 4900 }, bars.Where(b => b.Value > 0).Select(b => b.Location));
            // With 100 rows in range, each row is 1. The 4000 row alone falls in the bin at 3900,
            // each of the next four bins gets 20 rows, and the bin at 4900 gets 4810 to 4990,
            // which is 19 rows.
            Assert.Equal(new[] { 1.0, 20, 20, 20, 20, 19 }, bars.Where(b => b.Value > 0).Select(b => Math.Round(b.Value, 6)));

            // A restored layout keeps the picked channel.
            UC_BaseData restored = form.Open_View(typeof(UC_Histogram), hist.Get_Settings(), null);
            // The histogram shows its channel's name in the x axis units text.
            Assert.Equal("RPM (rpm)", Chart(restored).ViewXY.XAxes[0].Units.Text);
        }

        [Fact]
        public void Histogram_without_values_to_bin_draws_no_bars()
        {
            // A log of three channels has no column 4, the histogram's first channel.
            DataTable three = model.Get_Current_Session_Data().Copy();
            while (three.Columns.Count > 4) three.Columns.RemoveAt(4);
            model.Add_Session("three.SDL", three);
            UC_Histogram hist = Open<UC_Histogram>();
            Assert.Empty(Chart(hist).ViewXY.BarSeries[0].Values);

            // In compare mode a red lap alone has no green lap to take the bins from.
            model.Get_Runs()[1].SEL = true;
            model.Get_Runs()[1].COLOR = Color.Red;
            form.PubSub.Publish(this, new LapSelectionChangedMessage(true));
            // SelectMany checks every bar series, not only the first.
            Assert.Empty(Chart(hist).ViewXY.BarSeries.SelectMany(b => b.Values));
        }

        [Fact]
        public void Track_map_splits_the_gps_track_at_the_range_and_follows_the_cursor()
        {
            UC_Navigationchart nav = Open<UC_Navigationchart>();
            UC_Track_Map map = Open<UC_Track_Map>();
            double[] lat = model.Get_Column_by_Index(3), lon = model.Get_Column_by_Index(4);

            Move_Band(nav, 100, 300);
            var track = Chart(map).ViewXY.FreeformPointLineSeries;
            // Series 2 holds the band's rows 100 to 299, and series 1 holds the 100 rows from 300
            // on. The band's end row starts the part after the band.
            Assert.Equal(new[] { 100, 100, 200 }, track.Select(t => t.Points.Length));
            Assert.Equal(new[] { lon[100], lat[299], lon[300] }, new[] { track[2].Points[0].X, track[2].Points[199].Y, track[1].Points[0].X });

            // Setting the cursor row moves marker 2 of series 2 to that row's position.
            form.Cursor_Track.Value = 120;
            var cursor = track[2].SeriesEventMarkers[2];
            Assert.True(cursor.Visible);
            Assert.Equal(new[] { lon[120], lat[120] }, new[] { cursor.XValue, cursor.YValue });
            // The label is that row's speed base divided by 10, shown with two decimals.
            Assert.Equal((SdlFiles.Speed_Base(120) / 10.0).ToString("0.00"), cursor.Label.Text);
            // Marker 5 stands on the finish line set in the constructor; on the map X is longitude
            // and Y is latitude.
            Assert.Equal(new[] { SdlFiles.FinishLong, SdlFiles.FinishLat }, new[] { track[2].SeriesEventMarkers[5].XValue, track[2].SeriesEventMarkers[5].YValue });
        }

        [Fact]
        public void Views_opened_before_any_log_draw_nothing_until_one_is_opened()
        {
            using (MainForm fresh = new MainForm())
            {
                // Null settings open the views with defaults while no log is loaded.
                fresh.Open_View(typeof(UC_Histogram), null, null);
                fresh.Open_View(typeof(UC_Track_Map), null, null);
                fresh.Open_Views.ForEach(v => v.Set_Theme(0));
                Assert.All(fresh.Open_Views, v => Assert.Empty(Chart(v).ViewXY.BarSeries.SelectMany(b => b.Values)));

                string path = Path.Combine(dir, "later.SDL");
                File.WriteAllBytes(path, SdlFiles.Legacy(500, Rows, 100));
                // Opening a log redraws the views that are already open, without reopening them.
                Assert.True(fresh.Open_Log(path));
                Assert.Equal(100.0, Chart(fresh.Open_Views[0]).ViewXY.BarSeries[0].Values.Sum(b => b.Value), 6);
                // Over the whole log the track in series 2 holds Rows - 1 points, one fewer than
                // the row count.
                Assert.Equal(Rows - 1, Chart(fresh.Open_Views[1]).ViewXY.FreeformPointLineSeries[2].Points.Length);
            }
        }

        [Fact]
        public void Track_map_of_a_log_without_a_speed_channel_draws_the_track_with_zero_values()
        {
            // Row 1 of the channel table is marked as not available; the test name takes it as the
            // speed channel.
            model.Get_Channels_Table().Rows[1]["AVAILABLE"] = DataModel.Not_Available;
            UC_Track_Map map = Open<UC_Track_Map>();

            var track = Chart(map).ViewXY.FreeformPointLineSeries;
            // The track is still drawn from the longitude column, again one point short of the row
            // count.
            Assert.Equal(model.Get_Column_by_Index(4).Take(Rows - 1), track[2].Points.Select(p => p.X));
            form.Cursor_Track.Value = 150;
            Assert.Equal("0.00", track[2].SeriesEventMarkers[2].Label.Text);
        }

        [Fact]
        public void Cycle_graph_plots_the_four_cycle_channels_around_the_cursor()
        {
            UC_CycleGraph cycle = Open<UC_CycleGraph>();
            // Every series holds 720 points even before the cursor moves.
            Assert.All(Chart(cycle).ViewXY.PointLineSeries, s => Assert.Equal(720, s.PointCount));

            form.Cursor_Track.Value = 200;
            var series = Chart(cycle).ViewXY.PointLineSeries;
            // X runs from -360 to 359, one point per sample.
            Assert.Equal(Enumerable.Range(-360, 720).Select(a => (double)a), series[0].GetXValues());
            for (int ch = 0; ch < 4; ch++)
            {
                // Sample 360 is the cursor's row: rows 0 to 399 are samples 160 to 559.
                double[] y = Y_Values(series[ch]);
                // 360 - 200 = 160, so row 0 lands on sample 160.
                Assert.Equal(model.Get_Column_by_Index(ch + 1), y.Skip(160).Take(Rows));
                // Samples before row 0 and after row 399 hold 0.
                Assert.All(y.Take(160).Concat(y.Skip(160 + Rows)), v => Assert.Equal(0.0, v));
            }
        }

        [Fact]
        public void Tuning_map_fills_its_cells_with_the_mean_of_z_over_x_and_y()
        {
            UC_Tuning_Map tuning = Open<UC_Tuning_Map>();
            var lc = Chart(tuning);

            // X starts on RPM (its function); Y and Z are picked from the channel list.
            Pick_Channel("TPS (%)");
            // The title click opens the channel list that the Pick_Channel call above answers. The
            // chart title click below sets Z in the same way.
            lc.ViewXY.YAxes[0].Title.OnMouseClick(Click());
            Pick_Channel("Ground Speed (km/h)");
            lc.Title.OnMouseClick(Click());
            // A range is typed as start-end/step and must be armed before the double-click that
            // opens the input box.
            Type_Answer("3000-7000/1000");
            lc.ViewXY.XAxes[0].OnMouseDoubleClick(Click());
            Type_Answer("0-90/10");
            lc.ViewXY.YAxes[0].OnMouseDoubleClick(Click());

            Assert.Equal(new[] { "RPM (rpm)", "TPS (%)" }, new[] { lc.ViewXY.XAxes[0].Title.Text, lc.ViewXY.YAxes[0].Title.Text });
            var cells = lc.ViewXY.PolygonSeries;
            // 3000 to 7000 by 1000 gives 5 X steps, and 0 to 90 by 10 gives 10 Y steps.
            Assert.Equal(5 * 10, cells.Count);
            double[] rpm = model.Get_Column_by_Index(1), speed = model.Get_Column_by_Index(2), tps = model.Get_Column_by_Index(6);
            for (int i = 0; i < 5; i++)
            {
                for (int j = 0; j < 10; j++)
                {
                    double x = 3000 + 1000 * i, y = 10 * j;
                    // A row falls in a cell when it is within 400 of the cell's X centre and
                    // within 4 of its Y centre, which is 0.4 of each step on either side.
                    double[] z = Enumerable.Range(0, Rows).Where(k => Math.Abs(rpm[k] - x) <= 400 && Math.Abs(tps[k] - y) <= 4).Select(k => speed[k]).ToArray();
                    // Cells run X-major, so cell (i, j) is at index i * 10 + j.
                    var cell = cells[i * 10 + j];
                    Assert.Equal(new[] { x - 400, y - 4 }, new[] { cell.Points[0].X, cell.Points[0].Y });
                    // The title is the mean speed in the speed column's own format, or empty when
                    // no row falls in the cell.
                    Assert.Equal(z.Length > 0 ? z.Average().ToString(model.Get_Column_Format(2)) : "", cell.Title.Text);
                    Assert.Equal(z.Length > 0, cell.Fill.Color != Color.Transparent);
                }
            }
            // At least one cell must hold rows, so the loop cannot pass on empty cells alone.
            Assert.Contains(cells, c => c.Title.Text != "");

            // A range whose end is below its start changes nothing.
            Type_Answer("7000-3000/1000");
            lc.ViewXY.XAxes[0].OnMouseDoubleClick(Click());
            Type_Answer("90-0/10");
            lc.ViewXY.YAxes[0].OnMouseDoubleClick(Click());
            // After both reversed ranges there are still 50 cells.
            Assert.Equal(5 * 10, lc.ViewXY.PolygonSeries.Count);
        }

        [Fact]
        public void With_two_laps_ticked_each_view_shows_both()
        {
            UC_Navigationchart nav = Open<UC_Navigationchart>();
            UC_Histogram hist = Open<UC_Histogram>();
            UC_Track_Map map = Open<UC_Track_Map>();
            List<BaseRun> runs = model.Get_Runs();
            // Each lap's finish row is also the next lap's start row.
            Assert.Equal(new[] { 50, 150, 150, 250, 250, 350 }, runs.SelectMany(r => new[] { r.Get_Start_Index(), r.Get_Finish_Index() }));
            runs[0].SEL = true;
            runs[0].COLOR = Color.Green;
            runs[1].SEL = true;
            runs[1].COLOR = Color.Red;

            // This one message redraws all three views for the ticked laps.
            form.PubSub.Publish(this, new LapSelectionChangedMessage(true));

            var view = Chart(nav).ViewXY;
            DateTime[] time = model.Get_Time_Column();
            // Band 0 covers the first ticked lap and band 1 the second.
            Assert.Equal(new[] { 50, 150, 150, 250 }.Select(r => view.XAxes[0].DateTimeToAxisValue(time[r])),
                new[] { view.Bands[0].ValueBegin, view.Bands[0].ValueEnd, view.Bands[1].ValueBegin, view.Bands[1].ValueEnd });

            var bars = Chart(hist).ViewXY.BarSeries;
            Assert.Equal(100.0, bars[0].Values.Sum(b => b.Value), 6);
            // Each lap's histogram adds up to 100 on its own.
            Assert.Equal(100.0, bars[1].Values.Sum(b => b.Value), 6);

            var track = Chart(map).ViewXY.FreeformPointLineSeries;
            double[] lon = model.Get_Column_by_Index(4);
            // Each lap's track series holds finish - start + 1 = 101 points, both ends included.
            Assert.Equal(lon.Skip(50).Take(101), track[1].Points.Select(p => p.X));
            Assert.Equal(lon.Skip(150).Take(101), track[2].Points.Select(p => p.X));
            form.Cursor_Track.Value = 10;
            // Cursor value 10 counts from each lap's start: row 60 in the first lap on marker 2,
            // and row 160 in the second on marker 3.
            Assert.Equal(new[] { lon[60], lon[160] }, new[] { track[2].SeriesEventMarkers[2].XValue, track[2].SeriesEventMarkers[3].XValue });
        }
    }
}
