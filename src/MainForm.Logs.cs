using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Valralio.Data;
using Valralio.SDM;

namespace Valralio
{
    /// <summary>
    /// The Log menu: opens .SDL recordings into the data model that the views read, and exports
    /// the last one opened as CSV.
    /// </summary>
    public partial class MainForm
    {
        /// <summary>
        /// The open logs (sessions), read by the analysis views.
        /// </summary>
        public readonly DataModel Data_Model = new DataModel();

        /// <summary>
        /// Raised after a log is added to Data_Model.
        /// </summary>
        public event EventHandler Log_Opened;

        private LogFile last_log = null;
        private string last_log_path = "";
        private readonly List<string> open_log_names = new List<string>();
        private readonly StatusStrip logStatusStrip = new StatusStrip();
        private readonly ToolStripStatusLabel logStatus = new ToolStripStatusLabel("No log open");

        partial void Add_Log_Menu()
        {
            Add_Menu_Item(logMenu, "Open...", Open_Log);
            Add_Menu_Item(logMenu, "Export CSV...", Export_Log_CSV);

            logStatusStrip.Items.Add(logStatus);
            Controls.Add(logStatusStrip);
        }

        private void Open_Log()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "SDL documents (.SDL)|*.sdl;*.SDL|All files|*.*";
                dialog.RestoreDirectory = true;

                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    Open_Log(dialog.FileName);
                }
            }
        }

        /// <summary>
        /// Decodes an .SDL file (either layout) and adds it to Data_Model as a new session. A file
        /// of another type or a length that is not a whole number of pages is refused with a
        /// message.
        /// </summary>
        public bool Open_Log(string path)
        {
            LogFile log = new LogFile();
            bool loaded;

            try
            {
                loaded = log.Load_Binary_SDL_File(path);
                if (!loaded)
                {
                    // A recording saved by Log > Download is encrypted.
                    MemoryStream plain = Shared.Helpers.CryptoHelp.DecryptFileInMemory(path, Analysis.DeviceLogfileDownload.encryptionkey);
                    log.Clear_File();
                    loaded = log.Load_Binary_SDL_from_Memory(ref plain);
                }
            }
            catch (Exception)
            {
                loaded = false;
            }

            if (!loaded)
            {
                MessageBox.Show(this, "\"" + Path.GetFileName(path) + "\" cannot be opened: it is not a log of a supported logger, or its length is not a whole number of log pages.",
                    "Open log", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            Data_Model.Add_Session(path, log.Data);
            last_log = log;
            last_log_path = path;

            open_log_names.Add(Path.GetFileName(path));
            if (open_log_names.Count > DataModel.Max_Sessions)
            {
                open_log_names.RemoveAt(0);
            }
            logStatus.Text = "Open logs: " + string.Join(", ", open_log_names) + " (" + log.Data.Rows.Count + " samples in the last)";

            Log_Opened?.Invoke(this, EventArgs.Empty);
            return true;
        }

        private void Export_Log_CSV()
        {
            if (last_log == null)
            {
                MessageBox.Show(this, "Open a log first.", "Export CSV", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            last_log.Save_CSV(Path.GetFileNameWithoutExtension(last_log_path));
        }
    }
}
