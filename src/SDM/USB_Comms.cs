using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace Valralio.SDM
{
    /// <summary>
    /// The link to the logger: identifies it, lists its recordings and memory use, downloads a
    /// recording into a LogFile's pages and erases its memory. Each call opens the link if needed.
    /// </summary>
    public static class USB_Comms
    {
        public static string communications_port = "";
        public static string device_type = "";
        public static int device_serial_number = 0;
        /// <summary>
        /// Memory used, in percent of the logger's memory.
        /// </summary>
        public static int device_memory_used = 0;
        /// <summary>
        /// The date of each recording of the last list, in list order.
        /// </summary>
        public static List<string> file_datetimes = new List<string>();
        /// <summary>
        /// What the last download recorded; "Error in downloading log file." marks a failure.
        /// </summary>
        public static List<string> file_download_status_msgs = new List<string>();

        static Logger.Logger_Device device = null;
        static List<Logger.Recording> recordings = new List<Logger.Recording>();

        static bool Open_Port()
        {
            if (device == null)
                device = Logger.Logger_Device.Open();
            return device != null;
        }

        /// <summary>
        /// Opens the link and reads the device type; 1 when a logger answers, 0 otherwise.
        /// </summary>
        public static int Identify_Device()
        {
            if (Open_Port() == false)
                return 0;
            device_type = device.Model;
            return 1;
        }

        public static int Get_Device_Serial_Number()
        {
            if (Open_Port() == false)
                throw new InvalidOperationException("No logger on " + communications_port);
            device_serial_number = device.Serial_Number;
            return device_serial_number;
        }

        public static string Get_Device_Config_Notes()
        {
            if (Open_Port() == false)
                throw new InvalidOperationException("No logger on " + communications_port);
            return device.Config_Notes;
        }

        public static void Close_Serial_Port()
        {
            device = null;
        }

        /// <summary>
        /// Fills the list with one line per recording and the dates with each one's date; 1 when
        /// the logger answered, 0 otherwise.
        /// </summary>
        public static int Get_Log_File_List_From_Device(ref List<string> file_list, ref CheckedListBox file_datetime_list)
        {
            file_datetimes.Clear();
            recordings.Clear();
            if (Open_Port() == false)
                return 0;
            try
            {
                recordings = device.Recordings();
            }
            catch (Exception)
            {
                return 0;
            }
            device_type = device.Model;
            for (int i = 0; i < recordings.Count; i++)
            {
                string date = recordings[i].Date.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
                file_datetimes.Add(date);
                file_datetime_list.Items.Add(date);
                file_list.Add("Log " + (i + 1).ToString() + ":  " + date + "  (" + Kbytes(recordings[i].Length) + " KB)");
            }
            return 1;
        }

        /// <summary>
        /// Reads the memory used and sets device_memory_used; the text holds the percentage, the
        /// kilobytes used and the number of recordings, as asked.
        /// </summary>
        public static string Get_Log_Memory_Used(bool show_percentage, bool show_kbytes, bool show_file_count)
        {
            if (Open_Port() == false)
                return "Memory not read.";
            List<Logger.Recording> list = device.Recordings();
            long used = 0;
            foreach (Logger.Recording r in list)
                used += r.Length;
            device_memory_used = (int)((used * 100 + Logger.Logger_Device.Memory_Size - 1) / Logger.Logger_Device.Memory_Size);

            List<string> parts = new List<string>();
            if (show_percentage)
                parts.Add(device_memory_used.ToString() + "% Used");
            if (show_kbytes)
                parts.Add(Kbytes(used) + " KB");
            if (show_file_count)
                parts.Add(list.Count.ToString() + (list.Count == 1 ? " Log" : " Logs"));
            return string.Join(", ", parts);
        }

        /// <summary>
        /// Erases every recording; 1 when done, 0 when no logger answers or it fails.
        /// </summary>
        public static int Erase_All_Log_Files()
        {
            if (Open_Port() == false)
                return 0;
            try
            {
                device.Erase_All();
            }
            catch (Exception)
            {
                return 0;
            }
            device_type = device.Model;
            recordings.Clear();
            file_datetimes.Clear();
            device_memory_used = 0;
            return 1;
        }

        /// <summary>
        /// Reads recording index of the last list page by page into the log file's pages,
        /// reporting progress to the worker and stopping when it is asked to cancel.
        /// </summary>
        public static void Download_Selected_File(int index, ref LogFile logfile, ref BackgroundWorker worker)
        {
            file_download_status_msgs.Clear();
            if (index < 0 || index >= recordings.Count || Open_Port() == false)
            {
                file_download_status_msgs.Add("Error in downloading log file.");
                return;
            }
            Logger.Recording recording = recordings[index];
            try
            {
                byte[] first = new byte[1];
                device.Read(recording, 0, first, 1);
                // The 0xAA layout is kept in 4096-byte pages, the legacy layout in 256-byte pages.
                int page_size = (first[0] == 0xAA) ? 4096 : 256;
                long pages = (recording.Length + page_size - 1) / page_size;
                int reported = -1;
                for (long p = 0; p < pages; p++)
                {
                    if (worker.CancellationPending)
                    {
                        file_download_status_msgs.Add("Download cancelled.");
                        file_download_status_msgs.Add("Error in downloading log file.");
                        return;
                    }
                    LogPage page = new LogPage((UInt16)page_size);
                    device.Read(recording, p * page_size, page.raw, page_size);
                    logfile.RawData.Add(page);
                    int percent = (int)((p + 1) * 100 / pages);
                    if (percent != reported)
                        worker.ReportProgress(percent);
                    reported = percent;
                }
            }
            catch (Exception)
            {
                file_download_status_msgs.Add("Error in downloading log file.");
                return;
            }
            logfile.raw_data_loaded_ok = true;
            file_download_status_msgs.Add("Log file downloaded.");
        }

        static string Kbytes(long bytes)
        {
            return ((bytes + 1023) / 1024).ToString();
        }
    }
}
