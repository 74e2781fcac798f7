using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AxWMPLib;
using DevExpress.XtraGauges.Win;
using DevExpress.XtraGauges.Win.Gauges.Circular;
using Valralio.Data;
using Valralio.Data.Messages;
using Valralio.DataForms;
using Valralio.DataTypes;
using Xunit;

namespace Valralio.Tests
{
    /// <summary>
    /// The gauge, digital and video views opened from the main window over two logs, following
    /// its cursor; compare mode as the runs/laps view starts it (two laps ticked green and red).
    /// </summary>
    public class GaugeDigitalVideoTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "valralio-gauges-" + Guid.NewGuid().ToString("N"));
        readonly MainForm form = new MainForm();

        public GaugeDigitalVideoTests()
        {
            Directory.CreateDirectory(dir);
            form.Data_Model.Set_Finish_Line(SdlFiles.FinishLat, SdlFiles.FinishLong);
            foreach (string name in new[] { "a.SDL", "b.SDL" })
            {
                string path = Path.Combine(dir, name);
                File.WriteAllBytes(path, SdlFiles.Legacy(500, 130, 40));
                Assert.True(form.Open_Log(path));
            }
        }

        public void Dispose()
        {
            form.Dispose();
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Ticks the first two laps (samples 20-60 and 60-100 of the first log) green and red.
        /// </summary>
        void Compare_First_Two_Laps()
        {
            List<BaseRun> runs = form.Data_Model.Get_Runs();
            runs[0].SEL = true;
            runs[0].COLOR = Color.Green;
            runs[1].SEL = true;
            runs[1].COLOR = Color.Red;
            form.PubSub.Publish(form, new LapSelectionChangedMessage(true));
        }

        internal static GaugeControl Shown(Control view)
        {
            return view.Controls[0].Controls.OfType<GaugeControl>().First();
        }

        internal static CircularGauge Dial(Control view)
        {
            return (CircularGauge)Shown(view).Gauges[0];
        }

        /// <summary>A click on the dial, as the control raises it: the gauge opens its channel list.</summary>
        internal static void Click(GaugeControl shown)
        {
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(shown, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0) });
        }

        /// <summary>Ground speed at sample k, in km/h.</summary>
        static float Speed(int k)
        {
            return SdlFiles.Speed_Base(k) / 10f;
        }

        [Fact]
        public void Gauge_shows_the_channel_at_the_cursor_and_both_laps_when_compared()
        {
            CircularGauge dial = Dial(form.Open_View(typeof(UC_Gauge), null, null));
            Assert.Equal("Ground Speed:km/h", dial.Labels[0].Text);

            form.Cursor_Track.Value = 60;
            Assert.Equal(Speed(60), dial.Needles[0].Value);
            Assert.Equal("100", dial.Labels[1].Text);
            Assert.False(dial.Needles[1].Renderable);

            Compare_First_Two_Laps();
            form.Cursor_Track.Value = 25;
            Assert.True(dial.Needles[1].Renderable && dial.Labels[2].Renderable);
            Assert.Equal(new[] { Speed(45), Speed(85) }, new[] { dial.Needles[0].Value, dial.Needles[1].Value });
            Assert.Equal(new[] { "70", "150" }, new[] { dial.Labels[1].Text, dial.Labels[2].Text });
        }

        /// <summary>
        /// Settings in the form Get_Settings writes them, handed back when a layout is restored:
        /// the channel they name is shown, and the same settings come out again.
        /// </summary>
        [Fact]
        public void Gauge_settings_bring_back_the_channel()
        {
            const string sets = "comparemode:False,groupbytype:False,min:0,max:100,ticks:11,chan:1,func:rpm,name:RPM,";
            UC_BaseData gauge = form.Open_View(typeof(UC_Gauge), sets, null);
            Assert.Equal("RPM:rpm", Dial(gauge).Labels[0].Text);
            Assert.Equal(sets, gauge.Get_Settings());
        }

        /// <summary>
        /// A drop-down that closes without a pick, as a window manager's activation closes it,
        /// leaves the pick list open for the channel picked then.
        /// </summary>
        [Fact]
        public void Gauge_pick_list_stays_open_when_its_drop_down_closes_without_a_pick()
        {
            // A gauge clicked before it has data opens no list.
            DevExpress.XtraBars.Docking.DockPanel panel = new DevExpress.XtraBars.Docking.DockPanel();
            Click(Shown(new UC_Gauge(form.PubSub, form, ref panel, 0)));
            UC_BaseData gauge = form.Open_View(typeof(UC_Gauge), null, null);
            ChartViewsTests.Answer_Next_Dialog(f => f is Data_Input_Window_dropbox, f =>
            {
                ChartViewsTests.All_Controls(f).OfType<ComboBox>().Single().DroppedDown = false;
                ChartViewsTests.Pick_Channel("TPS (%)");
            });

            Click(Shown(gauge));

            Assert.Equal("TPS:%", Dial(gauge).Labels[0].Text);
        }

        /// <summary>
        /// A typed letter only filters the list, though a later match begins with it ("t" keeps
        /// GPS Lat, Status and TPS); Return then picks the filter's first match.
        /// </summary>
        [Fact]
        public void Gauge_pick_list_filters_on_typed_letters_and_picks_by_Return()
        {
            UC_BaseData gauge = form.Open_View(typeof(UC_Gauge), null, null);
            ChartViewsTests.Answer_Next_Dialog(f => f is Data_Input_Window_dropbox, f =>
            {
                ComboBox list = ChartViewsTests.All_Controls(f).OfType<ComboBox>().Single();
                MethodInfo window = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
                foreach (int[] key in new[] { new[] { 0x0102, 't' }, new[] { 0x0100, (int)Keys.Return } })
                    window.Invoke(list, new object[] { Message.Create(list.Handle, key[0], (IntPtr)key[1], IntPtr.Zero) });
            });

            Click(Shown(gauge));

            Assert.Equal("GPS Lat:deg", Dial(gauge).Labels[0].Text);
        }

        [Fact]
        public void Digital_needles_follow_the_cursor_for_both_laps()
        {
            CircularGauge dial = Dial(form.Open_View(typeof(UC_Digital), null, null));

            form.Cursor_Track.Value = 60;
            Assert.Equal(Speed(60), dial.Needles[0].Value);
            Assert.False(dial.Needles[1].Renderable);

            Compare_First_Two_Laps();
            form.Cursor_Track.Value = 25;
            Assert.True(dial.Needles[1].Renderable);
            Assert.Equal(new[] { Speed(45), Speed(85) }, new[] { dial.Needles[0].Value, dial.Needles[1].Value });
            Assert.Equal(new[] { Speed(20), Speed(100) }, new[] { dial.Scales[0].MinValue, dial.Scales[0].MaxValue });
        }

        /// <summary>
        /// The player moves to the cursor's time (samples are 0.1 s apart), then holds one frame on.
        /// </summary>
        [Fact]
        public void Video_moves_to_the_cursor_time()
        {
            UC_BaseData video = form.Open_View(typeof(UC_Video), null, null);
            AxWindowsMediaPlayer player = video.Controls.OfType<AxWindowsMediaPlayer>().Single();
            player.URL = Path.Combine(dir, "lap.mp4");

            form.Cursor_Track.Value = 30;
            Assert.Equal(3.0 + AxWindowsMediaPlayer.Frame_Seconds, player.Ctlcontrols.currentPosition, 6);
        }
    }
}
