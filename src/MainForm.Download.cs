using Valralio.Analysis;

namespace Valralio
{
    public partial class MainForm
    {
        partial void Add_Download_Menu()
        {
            Add_Menu_Item(logMenu, "Download...", Download_Logs);
        }

        /// <summary>
        /// Opens the logger's download form, then opens the recordings it saved to be shown.
        /// </summary>
        void Download_Logs()
        {
            using (DeviceLogfileDownload form = new DeviceLogfileDownload())
            {
                form.ShowDialog(this);
                foreach (string path in form.files_to_open_after_download)
                    Open_Log(path);
            }
        }
    }
}
