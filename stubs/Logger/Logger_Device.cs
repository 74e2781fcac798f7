// Stands in for the data logger reached over its FTDI USB link. A plain logger whose memory holds
// the .SDL recordings found in the folder named by the VALRALIO_LOGGER_FOLDER environment variable;
// each recording's date is its file's last write time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Logger
{
    /// <summary>
    /// One recording in the logger's memory.
    /// </summary>
    public class Recording
    {
        public string Path;
        public DateTime Date;
        public long Length;
    }

    /// <summary>
    /// The logger on the link: its identity, its recordings, reading them and erasing them.
    /// </summary>
    public class Logger_Device
    {
        public const string Folder_Setting = "VALRALIO_LOGGER_FOLDER";
        public const long Memory_Size = 8 * 1024 * 1024;

        public readonly string Folder;
        public readonly string Model = "SDL Logger";
        public readonly int Serial_Number = 1;

        Logger_Device(string folder)
        {
            Folder = folder;
        }

        /// <summary>
        /// The logger attached to the link, or null when no folder is set or it does not exist.
        /// </summary>
        public static Logger_Device Open()
        {
            string folder = Environment.GetEnvironmentVariable(Folder_Setting);
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                return null;
            return new Logger_Device(folder);
        }

        /// <summary>
        /// The configuration notes the logger keeps: the name of its folder.
        /// </summary>
        public string Config_Notes
        {
            get { return Path.GetFileName(Folder.TrimEnd(Path.DirectorySeparatorChar)); }
        }

        /// <summary>
        /// The recordings in memory, oldest first.
        /// </summary>
        public List<Recording> Recordings()
        {
            return Directory.GetFiles(Folder)
                .Where(f => Path.GetExtension(f).Equals(".sdl", StringComparison.OrdinalIgnoreCase))
                .Select(f => new Recording { Path = f, Date = File.GetLastWriteTime(f), Length = new FileInfo(f).Length })
                .OrderBy(r => r.Date).ThenBy(r => r.Path)
                .ToList();
        }

        /// <summary>
        /// Reads up to count bytes of a recording from offset into buffer; returns the bytes read.
        /// </summary>
        public int Read(Recording recording, long offset, byte[] buffer, int count)
        {
            using (FileStream fs = new FileStream(recording.Path, FileMode.Open, FileAccess.Read))
            {
                fs.Position = offset;
                return fs.Read(buffer, 0, count);
            }
        }

        public void Erase_All()
        {
            foreach (Recording r in Recordings())
                File.Delete(r.Path);
        }
    }
}
