using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Valralio.SDM;
using Xunit;

namespace Valralio.Tests
{
    /// <summary>
    /// Download from the logger: the stand-in logger serves a temporary folder of recordings.
    /// </summary>
    public class DownloadTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "valralio-logger-" + Guid.NewGuid().ToString("N"));

        public DownloadTests()
        {
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("VALRALIO_LOGGER_FOLDER", folder);
            USB_Comms.Close_Serial_Port();
        }

        public void Dispose()
        {
            USB_Comms.Close_Serial_Port();
            Environment.SetEnvironmentVariable("VALRALIO_LOGGER_FOLDER", null);
            Directory.Delete(folder, true);
        }

        string Recording(string name, int bytes, DateTime date)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllBytes(path, new byte[bytes]);
            File.SetLastWriteTime(path, date);
            return path;
        }

        [Fact]
        public void List_gives_recordings_oldest_first_with_dates_and_memory_used()
        {
            Recording("b.SDL", 300 * 1024, new DateTime(2026, 3, 2, 14, 5, 6));
            Recording("a.sdl", 100 * 1024, new DateTime(2026, 3, 1, 9, 0, 0));
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "not a recording");
            List<string> files = new List<string>();
            CheckedListBox dates = new CheckedListBox();

            Assert.Equal(1, USB_Comms.Get_Log_File_List_From_Device(ref files, ref dates));
            string used = USB_Comms.Get_Log_Memory_Used(true, true, true);

            Assert.Equal(new[] { "2026/03/01 09:00:00", "2026/03/02 14:05:06" }, USB_Comms.file_datetimes);
            Assert.Equal(2, files.Count);
            Assert.Contains("2026/03/02 14:05:06", files[1]);
            Assert.Equal(5, USB_Comms.device_memory_used);
            Assert.Equal("5% Used, 400 KB, 2 Logs", used);
        }

        [Fact]
        public void Without_a_logger_identify_list_and_erase_fail()
        {
            Environment.SetEnvironmentVariable("VALRALIO_LOGGER_FOLDER", Path.Combine(folder, "missing"));
            List<string> files = new List<string>();
            CheckedListBox dates = new CheckedListBox();

            Assert.Equal(0, USB_Comms.Identify_Device());
            Assert.Equal(0, USB_Comms.Get_Log_File_List_From_Device(ref files, ref dates));
            Assert.Equal(0, USB_Comms.Erase_All_Log_Files());
            Assert.Empty(files);
        }
    }
}
