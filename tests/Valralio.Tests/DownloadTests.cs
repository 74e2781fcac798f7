using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Valralio.Analysis;
using Valralio.SDM;
using Xunit;

namespace Valralio.Tests
{
    /// <summary>
    /// Runs alone: a modal dialog in a test running beside it disables this one's form.
    /// </summary>
    [CollectionDefinition("Download", DisableParallelization = true)]
    public class Download_Collection
    {
    }

    /// <summary>
    /// Download from the logger: the stand-in logger serves a temporary folder of recordings.
    /// </summary>
    [Collection("Download")]
    public class DownloadTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets an empty folder.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "valralio-logger-" + Guid.NewGuid().ToString("N"));
        readonly string logger;
        readonly string saved;
        readonly string working_directory = Environment.CurrentDirectory;

        public DownloadTests()
        {
            // This folder's name becomes part of the saved file's name.
            logger = Path.Combine(folder, "Car 7");
            saved = Path.Combine(folder, "saved");
            Directory.CreateDirectory(logger);
            Directory.CreateDirectory(saved);
            Environment.SetEnvironmentVariable("VALRALIO_LOGGER_FOLDER", logger);
            // Each test starts and ends with the port closed, so an open port cannot carry over
            // between tests.
            USB_Comms.Close_Serial_Port();
            // Left on, creating the first control would install WindowsFormsSynchronizationContext
            // in place of context, and posted calls would skip the queue.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            SynchronizationContext.SetSynchronizationContext(context);
        }

        public void Dispose()
        {
            WindowsFormsSynchronizationContext.AutoInstall = true;
            USB_Comms.Close_Serial_Port();
            Environment.SetEnvironmentVariable("VALRALIO_LOGGER_FOLDER", null);
            // One test changes the current directory; the folder cannot be deleted while it is
            // current on some systems.
            Environment.CurrentDirectory = working_directory;
            Directory.Delete(folder, true);
        }

        string Recording(string name, byte[] bytes, DateTime date)
        {
            string path = Path.Combine(logger, name);
            File.WriteAllBytes(path, bytes);
            // The form lists recordings by this time, oldest first, and the saved name is built
            // from it.
            File.SetLastWriteTime(path, date);
            return path;
        }

        static T Find<T>(Form form, string name) where T : Control
        {
            // Single throws when the name is missing or appears twice.
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Runs what the form's worker posts back on the test's thread: Mono hands a posted call
        /// to the thread that first made a control, which need not be this one.
        /// </summary>
        class Pump_Context : SynchronizationContext
        {
            public readonly ConcurrentQueue<Action> Posted = new ConcurrentQueue<Action>();

            public override void Post(SendOrPostCallback d, object state)
            {
                Posted.Enqueue(() => d(state));
            }

            public override SynchronizationContext CreateCopy()
            {
                // Returning this makes any copy taken from the context post into the same queue.
                return this;
            }
        }

        readonly Pump_Context context = new Pump_Context();

        void Pump_Until(Func<bool> done)
        {
            // After 20 s the loop ends and the assertion below fails the test instead of hanging.
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!done() && DateTime.Now < end)
            {
                // DoEvents lets timers tick and dialogs run; the queued worker calls then run on
                // this thread.
                Application.DoEvents();
                Action posted;
                while (context.Posted.TryDequeue(out posted))
                    posted();
                Thread.Sleep(10);
            }
            Assert.True(done());
        }

        /// <summary>
        /// Presses Save in the next save dialog that opens, with its file name put in the folder
        /// given (Mono's dialog starts in the last folder any program used), or No in a question,
        /// for as many dialogs as given; after 10 s, Cancel in any other dialog, so that a test
        /// fails instead of waiting. Disposing the timer returned stops it.
        /// </summary>
        static System.Windows.Forms.Timer Accept_Save_Dialog(string folder, int dialogs = 1)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            int ticks = 0;
            timer.Tick += (s, e) =>
            {
                ticks++;
                foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                {
                    // At 100 ms a tick, ticks > 100 means Cancel is pressed only after about 10 s.
                    Button button = All_Controls(open).OfType<Button>().FirstOrDefault(c => c.Text == "Save" || c.Text == "No" || (ticks > 100 && c.Text == "Cancel"));
                    if (button != null)
                    {
                        // Every pressed dialog counts, Cancel included; the timer stops once the
                        // count reaches 0.
                        if (--dialogs == 0)
                            timer.Stop();
                        // The drop-down combo box is the file name box. Only the file name is kept
                        // and moved into folder.
                        foreach (ComboBox name in All_Controls(open).OfType<ComboBox>().Where(c => c.DropDownStyle == ComboBoxStyle.DropDown))
                            name.Text = Path.Combine(folder, Path.GetFileName(name.Text));
                        button.PerformClick();
                        // Presses at most one dialog per tick.
                        return;
                    }
                }
            };
            timer.Start();
            return timer;
        }

        static IEnumerable<Control> All_Controls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in All_Controls(c))
                    yield return d;
            }
        }

        [Fact]
        public void Download_lists_the_recordings_and_saves_the_ticked_one_encrypted_for_Log_Open()
        {
            int items;
            // items is the count New_Layout reports; the opened log has one row fewer.
            byte[] race = SdlFiles.New_Layout(702, 200, out items);
            string race_path = Recording("Race.SDL", race, new DateTime(2026, 3, 2, 14, 5, 6));
            byte[] practice = SdlFiles.Legacy(500, 30, 40);
            Recording("Practice.sdl", practice, new DateTime(2026, 3, 1, 9, 0, 0));
            long used = race.Length + practice.Length;
            Environment.CurrentDirectory = saved;
            List<string> to_open;

            using (DeviceLogfileDownload form = new DeviceLogfileDownload())
            {
                CheckedListBox list = Find<CheckedListBox>(form, "lstLogFiles");
                form.Show();
                Pump_Until(() => list.Items.Count == 2);

                Assert.StartsWith("Log 1:  2026/03/01 09:00:00", list.Items[0].ToString());
                Assert.StartsWith("Log 2:  2026/03/02 14:05:06", list.Items[1].ToString());
                // Integer division plus 1 for the percentage, and kilobytes rounded up: 10,000
                // bytes gives (10000 + 1023) / 1024 = 10 KB.
                Assert.Equal((used * 100 / Logger.Logger_Device.Memory_Size + 1) + "% Used, " + ((used + 1023) / 1024) + " KB, 2 Logs", Find<Button>(form, "OutputLabel").Text);

                list.SetItemChecked(1, true);
                Accept_Save_Dialog(saved);
                Find<Button>(form, "btnShowLog").PerformClick();
                Pump_Until(() => !form.Visible);
                to_open = form.files_to_open_after_download;
            }

            string path = to_open.Single();
            // The expected name joins the recording's time and the logger folder's name.
            Assert.Equal(Path.Combine(saved, "2026-03-02 14-05-06 - Car 7 -"), Path.ChangeExtension(path, null));
            // The saved file must not begin with the recording's plain bytes.
            Assert.NotEqual(race, File.ReadAllBytes(path).Take(race.Length));
            using (MainForm main = new MainForm())
            {
                Assert.True(main.Open_Log(race_path));
                DataTable plain = main.Data_Model.Get_Current_Session_Data();
                Assert.True(main.Open_Log(path));
                DataTable downloaded = main.Data_Model.Get_Current_Session_Data();

                Assert.NotSame(plain, downloaded);
                Assert.Equal(items - 1, downloaded.Rows.Count);
                // Walks plain's rows, so downloaded must have at least as many rows.
                for (int i = 0; i < plain.Rows.Count; i++)
                    Assert.Equal(plain.Rows[i].ItemArray, downloaded.Rows[i].ItemArray);
            }
        }

        [Fact]
        public void Save_with_nothing_ticked_says_so_and_erase_empties_the_logger()
        {
            Recording("Race.SDL", SdlFiles.Legacy(500, 20, 40), DateTime.Now);

            using (DeviceLogfileDownload form = new DeviceLogfileDownload())
            {
                CheckedListBox list = Find<CheckedListBox>(form, "lstLogFiles");
                Button status = Find<Button>(form, "OutputLabel");
                form.Show();
                Pump_Until(() => list.Items.Count == 1);

                Find<Button>(form, "btnSaveAll").PerformClick();
                Assert.Equal("No Files Selected", status.Text);

                Find<Button>(form, "btnEraseAllFiles").PerformClick();
                Assert.Equal("All Log Files Successfully Erased.", status.Text);
                Assert.Empty(Directory.GetFiles(logger));

                Find<Button>(form, "btnRefreshList").PerformClick();
                Assert.Empty(list.Items);
                Assert.Equal("0% Used, 0 KB, 0 Logs", status.Text);
            }
        }

        [Fact]
        public void Without_a_logger_the_list_and_erase_fail()
        {
            Environment.SetEnvironmentVariable("VALRALIO_LOGGER_FOLDER", Path.Combine(folder, "missing"));

            using (DeviceLogfileDownload form = new DeviceLogfileDownload())
            {
                Button status = Find<Button>(form, "OutputLabel");
                form.Show();
                // Waits until the status has left both texts it shows while the list loads.
                Pump_Until(() => status.Text != "Valralio Dive Log(s)" && status.Text != "Process List");
                Assert.Equal("Failed to process log file list.", status.Text);
                Assert.Equal(0, Find<ProgressBar>(form, "pbMemoryUsed").Value);

                // Cleared, so the next check shows that erase set the message itself.
                status.Text = "";
                Find<Button>(form, "btnEraseAllFiles").PerformClick();
                Assert.Equal("Failed to process log file list.", status.Text);
                Assert.True(Find<Button>(form, "btnRefreshList").Enabled);
            }
        }

        /// <summary>
        /// Shows the form over two recordings, starts a download of both and waits, without
        /// running what the worker posts back, until the first is read from the logger.
        /// </summary>
        DeviceLogfileDownload Download_Two_Until_The_First_Is_Read()
        {
            Recording("Race.SDL", SdlFiles.Legacy(500, 20, 40), new DateTime(2026, 3, 1, 9, 0, 0));
            Recording("Practice.SDL", SdlFiles.Legacy(500, 30, 40), new DateTime(2026, 3, 2, 9, 0, 0));
            DeviceLogfileDownload form = new DeviceLogfileDownload();
            CheckedListBox list = Find<CheckedListBox>(form, "lstLogFiles");
            form.Show();
            Pump_Until(() => list.Items.Count == 2);
            list.SetItemChecked(0, true);
            list.SetItemChecked(1, true);
            // Cleared, so the wait below sees only this download's messages.
            USB_Comms.file_download_status_msgs.Clear();
            Find<Button>(form, "btnSaveAll").PerformClick();
            // SpinUntil does not pump, so the worker's posted calls wait in the queue and no save
            // dialog has opened yet.
            Assert.True(SpinWait.SpinUntil(() => USB_Comms.file_download_status_msgs.Contains("Log file downloaded."), 20000));
            return form;
        }

        [Fact]
        public void A_logger_unplugged_after_the_first_of_two_recordings_fails_the_second_instead_of_saving_the_first_again()
        {
            using (DeviceLogfileDownload form = Download_Two_Until_The_First_Is_Read())
            {
                USB_Comms.Close_Serial_Port();
                // The logger goes away only after the first recording has been read.
                Environment.SetEnvironmentVariable("VALRALIO_LOGGER_FOLDER", Path.Combine(folder, "missing"));

                Accept_Save_Dialog(saved, 2);
                Pump_Until(() => Find<Button>(form, "btnSaveAll").Enabled);

                Assert.Equal("Error in downloading log file.", Find<Button>(form, "OutputLabel").Text);
                Assert.Single(Directory.GetFiles(saved));
            }
        }

        [Fact]
        public void A_download_closed_midway_saves_nothing_more()
        {
            DeviceLogfileDownload form = Download_Two_Until_The_First_Is_Read();

            // Closed before any queued call runs, so those calls run against a closed form.
            form.Close();
            // Disposing the timer when the block ends stops it.
            using (Accept_Save_Dialog(saved, 2))
            {
                // Gives the worker time to post its remaining calls before the queue is judged
                // empty.
                Thread.Sleep(200);
                Pump_Until(() => context.Posted.IsEmpty);
            }

            Assert.Empty(Directory.GetFiles(saved));
        }

        [Fact]
        public void A_cancelled_download_is_an_error_and_leaves_the_pages_unloaded()
        {
            Recording("Race.SDL", SdlFiles.Legacy(500, 20, 40), DateTime.Now);
            List<string> files = new List<string>();
            CheckedListBox dates = new CheckedListBox();
            // Fills the file list, so that index 0 exists for the download.
            USB_Comms.Get_Log_File_List_From_Device(ref files, ref dates);
            LogFile logfile = new LogFile();
            BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            // Cancellation is pending before the download starts. This call throws unless
            // WorkerSupportsCancellation is true.
            worker.CancelAsync();

            USB_Comms.Download_Selected_File(0, ref logfile, ref worker);

            Assert.Contains("Error in downloading log file.", USB_Comms.file_download_status_msgs);
            Assert.False(logfile.raw_data_loaded_ok);
            Assert.Empty(logfile.RawData);
        }
    }
}
