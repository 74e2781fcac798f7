/*
 * Turns a binary SDL log, read from a file or a memory stream, into a DataTable. The bytes are cut
 * into equal pages in RawData, and the first page selects either the legacy layout or the layout
 * marked by a leading 0xAA. The metadata gives parallel lists of parameter labels, units,
 * functions and flag definitions. Decode_Log or Decode_New_Log then builds a Date Time column, one
 * Double column per value and one byte column per flag, and stores column metadata in
 * ExtendedProperties. flashsectorsize is shared by loading and by every Get_Flash_* reader, which
 * turns a flat address into a page and an offset.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using System.Globalization;
using Valralio.DataTypes;


namespace Valralio.SDM
{
    /// <summary>
    /// Holds one decoded log at a time. The Load methods append pages to RawData without clearing
    /// it, and decoding always reads its metadata from RawData[0]. Clear_File must therefore run
    /// before another log is loaded, or the new pages follow the old ones and the old header is
    /// decoded again.
    /// </summary>
    public class LogFile
    {
        /// <summary>
        /// Base time of the log; every record time is this plus an offset read from the record.
        /// Legacy logs set it from a Unix seconds count, and new-layout logs set it from a packed
        /// date word.
        /// </summary>
        public DateTime log_start_time_date;
        public UInt32 start_addr = 0x00;
        public UInt32 end_addr = 0x00;
        /// <summary>
        /// Set only by the legacy decode, from the spacing of the first two records: 10, 20, 50 or
        /// 100 samples per second, or 20 when unrecognised. Initialise does not reset it. GenCSV
        /// uses it to choose between three and four fractional-second digits.
        /// </summary>
        public int data_rate = 1; /* variable equivalent to some firmware dependent speed*/
        /// <summary>
        /// Set once the pages are in RawData; Process_Raw_Data refuses to decode without it.
        /// </summary>
        public bool raw_data_loaded_ok = false;
        /// <summary>
        /// Both are read big-endian from the first page by Determine_File_Version. Their byte
        /// positions shift by one when the page starts with the 0xAA marker.
        /// </summary>
        public UInt16 device_type = 0x00;
        public UInt16 logfile_version = 0x00;
        byte device_major_version = 0x00;
        byte device_minor_version = 0x00;

        /* Parameter definitions */
        UInt16 parameter_variables = 0x00;
        /// <summary>
        /// Counts read from the new-layout header. parameter_variables and profile_variables size
        /// the rate and tick arrays, and flag_variables bounds the flag loops.
        /// </summary>
        UInt16 flag_variables = 0x00;
        byte datarate_variables = 0x00;
        byte datainterval_variables = 0x00;
        byte profile_variables = 0x00;

        /* Old file derived information*/
        public UInt16 device_firmware = 0;
        /// <summary>
        /// Legacy header bytes 4 to 7, read as a big-endian count of seconds since the Unix epoch.
        /// </summary>
        public UInt32 epoch = 0;
        /// <summary>
        /// Legacy geometry. flashsectorsize is also the page size for every Get_Flash_* read.
        /// record_size, varsiz and records_per_page are clamped into range by
        /// Process_Legacy_File_Metadata, and numvars = record_size / varsiz is capped at 128.
        /// </summary>
        UInt16 flashsectorsize = 256;
        UInt16 record_size = 256;
        UInt16 records_per_page = 1;
        /// <summary>
        /// Stays 256; the legacy label and flag parsers walk pages of this size in 16-byte entries,
        /// 16 entries per page.
        /// </summary>
        public UInt16 flashpagesize = 256;
        byte varsiz = 2;
        UInt16 numvars = 128;
        /// <summary>
        /// Legacy counts of parameter labels and flag definitions, both capped at numvars.
        /// log_start_page is the first page holding records, computed as numvars / 8.
        /// </summary>
        UInt16 log_names = 0;
        UInt16 log_flags = 0;
        UInt16 log_start_page = 0;

        /// <summary>
        /// Looked up by each new-layout parameter's source byte. Entries 5 to 12 are overwritten
        /// with "Input " plus an 8-byte name from the metadata, so their text depends on the last
        /// log parsed.
        /// </summary>
        public string[] data_source = { "", "Internal", "Airflow", "Mainfold", "OilTemperature", "FuelPressure", "Atmospheric", "Gauge0", "Gauge1", "Gauge2", "Gauge3", "Gauge4", "Gauge5", "Gauge6", "Gauge7", "External" };

        /* Internal variables */
        UInt32 metadata_end_addr = 0x00;

        /// <summary>
        /// Indexed by the new-layout rate code of profile 0 to fill each column's Frequency
        /// property. For example, code 4 gives "312 hz" and a tick interval of 10.
        /// </summary>
        public string[] log_frequency = { "3125 hz", "1562 hz", "625 hz", "Unknown", "312 hz", "156 hz", "62 hz", "25 hz", "12 hz", "6 hz", "3 hz", "On Change" };

        /// <summary>
        /// Parallel per-label lists with one entry per 16-byte label record. A label whose internal
        /// unit code is 100 or more is a 32-bit value that uses its own entry plus the next one.
        /// That second entry never gets a column, and every loop that maps labels to columns skips
        /// it.
        /// </summary>
        public List<string> DataLabels = new List<string>();
        public List<byte> DataInternalUnits = new List<byte>();
        public List<byte> DataDisplayUnits = new List<byte>();
        public List<byte> DataFunction = new List<byte>();
        /// <summary>
        /// Legacy only: the byte offset of each label's value within a record, two bytes per label.
        /// </summary>
        public List<int> DataByteIdx = new List<int>();
        /// <summary>
        /// New layout only: an index into data_source.
        /// </summary>
        public List<byte> DataSource = new List<byte>();

        /// <summary>
        /// Selects which row of the per-profile tick and interval arrays Decode_New_Log_Item uses.
        /// </summary>
        public int current_profile = 0;

        /// <summary>
        /// Parallel per-flag lists. FlagRefBitfieldIndex is the label index a flag tests.
        /// FlagIsEnumeration is 1 when the stored reference was 1024 or more, meaning the flag
        /// compares for equality, and 0 when it tests bits against FlagDataMask.
        /// </summary>
        public List<string> FlagLabels = new List<string>();
        public List<UInt16> FlagRefBitfieldIndex = new List<UInt16>();
        public List<UInt16> FlagDataMask = new List<UInt16>();
        public List<byte> FlagIsEnumeration = new List<byte>();
        public List<byte> FlagDisplayUnits = new List<byte>();
        /// <summary>
        /// Legacy only: the Data column of each flag's referenced value, found by matching byte
        /// offsets; 5000 when no label matches.
        /// </summary>
        public List<UInt16> FlagRefColumnIdx = new List<UInt16>();
        /// <summary>
        /// The Data column each flag reads when rows are decoded, found by counting columns. It is
        /// 5000 when the reference matches no column, which the decoders treat as out of range.
        /// </summary>
        public List<UInt16> FlagBitfieldDataColumnIdx = new List<UInt16>();

        /* Flash Info */
        public List<LogPage> RawData = new List<LogPage>();

        /* Raw File to Table Expansions*/
        public DataTable Data = new DataTable();
        /// <summary>
        /// A copy of Data cut down to chosen columns; it is rebuilt from Data on every change.
        /// </summary>
        public DataTable QuickData = new DataTable();

        /* Display format of each column */
        public List<string> DataDoubleFormat = new List<string>();

        /// <summary>
        /// New layout only. new_dataset_column_count counts the timestamp and parameter columns,
        /// and flag references at or past it read as 0. new_platform_channels counts the flag
        /// columns.
        /// </summary>
        int new_dataset_column_count = 0;
        int new_platform_channels = 0;

        /* Log Tick */
        public ushort[,] LogTicks;
        /// <summary>
        /// New layout only, indexed [profile, parameter]. LogInterval is the number of decode steps
        /// between samples of a parameter, and LogTicks counts steps since its last sample. The
        /// Timestamp arrays do the same for the record time, using the smallest interval.
        /// </summary>
        public ushort[,] LogInterval;
        public ushort[] TimestampLogTick;
        public ushort[] TimestampLogInterval;

        /* LogFile	Public Variables */
        public byte[,] DataLogRates;
        public string[] fstrings;
        public byte[] chanfunctions;
        public byte[] internunits;
        public byte[] displayunits;
        public byte[] sources;
        public byte[] logfreqs;
        public int firstflag;
        public byte[] flagtypes;

        /// <summary>
        /// Starts with empty lists and the default legacy geometry.
        /// </summary>
        public LogFile()
        {
            Initialise();
        }

        /// <summary>
        /// The only method that empties RawData; call it before loading another log.
        /// </summary>
        public void Clear_File()
        {
            RawData.Clear();
            Initialise();
        }

        /// <summary>
        /// Resets everything derived from the metadata but keeps RawData, so Determine_File_Version
        /// can reparse the same pages. It also puts flashsectorsize back to 256, so any caller that
        /// needs the loaded page size must restore it afterwards, as Determine_File_Version does
        /// from the first page.
        /// </summary>
        void Initialise()
        {
            Data.Clear();
            Data.Rows.Clear();
            Data.Columns.Clear();
            DataLabels.Clear();
            DataLabels.Clear();
            DataInternalUnits.Clear();
            DataDisplayUnits.Clear();
            DataFunction.Clear();
            DataByteIdx.Clear();
            DataSource.Clear();
            FlagLabels.Clear();
            FlagRefBitfieldIndex.Clear();
            FlagDataMask.Clear();
            FlagDisplayUnits.Clear();
            FlagRefColumnIdx.Clear();
            FlagIsEnumeration.Clear();
            FlagBitfieldDataColumnIdx.Clear();
            new_dataset_column_count = 0;
            new_platform_channels = 0;

            start_addr = 0x00;
            end_addr = 0x00;
            raw_data_loaded_ok = false;
            device_type = 0x00;
            device_major_version = 0x00;
            device_minor_version = 0x00;
            device_firmware = 0x00;
            epoch = 0x00;
            flashsectorsize = 256;
            record_size = 256;
            flashpagesize = 256;
            metadata_end_addr = 0x00;
            varsiz = 2;
            numvars = 128;
            log_names = 0;
            log_flags = 0;
            log_start_page = 0;
        }

        /// <summary>
        /// Peeks at the first 32 bytes and returns true only for a header it recognises with
        /// plausible geometry. With a leading 0xAA, the device type is in bytes 1 and 2, and the
        /// sector size in bytes 9 and 10 must be 1 to 0x200. Otherwise the type is in bytes 0 and
        /// 1, the sector size in bytes 8 and 9 must be 128 or 256, and the version in bytes 12 and
        /// 13 must be 1 to 0x80.
        /// </summary>
        public bool Check_if_Binary_SDL_File_Version_is_Old(string filepath)
        {
            bool retval = false;

            byte[] tempdat = new byte[32];

            try
            {
                using (FileStream fs = new FileStream(filepath, FileMode.Open, FileAccess.Read))
                {
                    // Bytes past the end of a file shorter than 32 bytes stay zero and are tested
                    // as such.
                    fs.Read(tempdat, 0, tempdat.Length);
                    fs.Close();
                }
            }
            catch (Exception ex) { throw ex; }

            if (tempdat[0] == 0xAA)
            {
                UInt16 llog_type = (UInt16)((tempdat[1] * 256) + tempdat[2]);
                if(llog_type == Valralio_Config.DEVICE_TYPE_SDM700 | llog_type == 702)
                {
                    // Big-endian, as are all header words here: bytes 0x01 0x00 give 256.
                    UInt16 lflashsectorsize = (UInt16)((tempdat[9] * 256) + tempdat[10]);

                    if((lflashsectorsize > 0) && (lflashsectorsize <= 0x200))
                    {
                        retval = true;
                    }
                }
            }

            else
            {
                UInt16 llog_type = (UInt16)((tempdat[0] * 256) + tempdat[1]);
                switch (llog_type)
                {
                    case Valralio_Config.DEVICE_TYPE_SDM102:
                    case Valralio_Config.DEVICE_TYPE_SDM500:
                    case Valralio_Config.DEVICE_TYPE_SDM500GPS:
                    case Valralio_Config.DEVICE_TYPE_SDM500PRO:
                    case Valralio_Config.DEVICE_TYPE_VMU900:
                        UInt16 lflashsectorsize = (UInt16)((tempdat[8] * 256) + tempdat[9]);
                        UInt16 llog_version = (UInt16)((tempdat[12] * 256) + tempdat[13]);

                        if(((lflashsectorsize == 128)||(lflashsectorsize == 256))&&((llog_version > 0)&&(llog_version <= 0x80)))
                        {
                            retval = true;
                        }
                        break;

                    default:
                        break;
                }
            }

            return retval;
        }

        /// <summary>
        /// Identifies the header by device type only, as the check above does, and sets the page
        /// size to 4096 for the 0xAA layout or 256 otherwise. It then requires the file length to
        /// be a whole number of pages; an 8192-byte 0xAA file, for example, becomes two 4096-byte
        /// pages. False means an unknown type, a partial last page or a failed decode.
        /// </summary>
        public bool Load_Binary_SDL_File(string filepath)
        {
            bool fileok = false;

            byte[] tempdat = new byte[32];

            try
            {
                using (FileStream fs = new FileStream(filepath, FileMode.Open, FileAccess.Read))
                {
                    fs.Read(tempdat, 0, tempdat.Length);
                    fs.Close();
                }
            }
            catch (Exception ex) { throw ex; }

            if (tempdat[0] == 0xAA)
            {
                UInt16 llog_type = (UInt16)((tempdat[1] * 256) + tempdat[2]);
                if(llog_type == Valralio_Config.DEVICE_TYPE_SDM700 | llog_type == 702)
                {
                    flashsectorsize = 4096;
                    fileok = true;
                }
            }

            else
            {
                UInt16 llog_type = (UInt16)((tempdat[0] * 256) + tempdat[1]);
                switch (llog_type)
                {
                    case Valralio_Config.DEVICE_TYPE_SDM102:
                    case Valralio_Config.DEVICE_TYPE_SDM500:
                    case Valralio_Config.DEVICE_TYPE_SDM500GPS:
                    case Valralio_Config.DEVICE_TYPE_SDM500PRO:
                    case Valralio_Config.DEVICE_TYPE_VMU900:
                        flashsectorsize = 256;
                        fileok = true;
                        break;

                    default:
                        break;
                }
            }

            bool proceed_to_decode = false;

            if (fileok == true)
            {
                // The file is opened a second time for the full read. A length that is not a
                // multiple of the page size is rejected before anything is added to RawData.
                var filelen = new FileInfo(filepath).Length;
                if ((filelen % flashsectorsize) == 0)
                {
                    using (var fileStream = new FileStream(filepath, FileMode.Open))
                    using (var reader = new BinaryReader(fileStream))
                    {
                        int file_offset = 0x00;

                        while (file_offset < filelen)
                        {
                            LogPage tempPage = new LogPage(flashsectorsize);

                            // ReadBytes returns a new array, which replaces the page's buffer.
                            tempPage.raw = reader.ReadBytes(flashsectorsize);

                            RawData.Add(tempPage);
                            file_offset += flashsectorsize;
                        }

                        reader.Close();

                        proceed_to_decode = true;
                        raw_data_loaded_ok = true;
                    }
                }
            }

            if (proceed_to_decode == true)
            {
                if (Process_Raw_Data() == 1)
                {
                    return (true);
                }
            }

            return (false);
        }

        /// <summary>
        /// Follows the same steps as Load_Binary_SDL_File, but on a stream. The stream is rewound
        /// before the header peek and again before the page copy, so its position on entry does not
        /// matter.
        /// </summary>
        public bool Load_Binary_SDL_from_Memory(ref MemoryStream mystream)
        {
            bool fileok = false;

            mystream.Position = 0;
            byte[] tempdat = new byte[32];

            try
            {
                mystream.Read(tempdat, 0, tempdat.Length);
            }
            catch (Exception ex) { throw ex; }

            if (tempdat[0] == 0xAA)
            {
                UInt16 llog_type = (UInt16)((tempdat[1] * 256) + tempdat[2]);
                if(llog_type == Valralio_Config.DEVICE_TYPE_SDM700 | llog_type == 702)
                {
                    flashsectorsize = 4096;
                    fileok = true;
                }
            }

            else
            {
                UInt16 llog_type = (UInt16)((tempdat[0] * 256) + tempdat[1]);
                switch (llog_type)
                {
                    case Valralio_Config.DEVICE_TYPE_SDM102:
                    case Valralio_Config.DEVICE_TYPE_SDM500:
                    case Valralio_Config.DEVICE_TYPE_SDM500GPS:
                    case Valralio_Config.DEVICE_TYPE_SDM500PRO:
                    case Valralio_Config.DEVICE_TYPE_VMU900:
                        flashsectorsize = 256;
                        fileok = true;
                        break;

                    default:
                        break;
                }
            }

            mystream.Position = 0;

            bool proceed_to_decode = false;

            if (fileok == true)
            {
                var filelen = mystream.Length;
                if ((filelen % flashsectorsize) == 0)
                {
                    int file_offset = 0x00;

                    while (file_offset < filelen)
                    {
                        LogPage tempPage = new LogPage(flashsectorsize);

                        // Reads into the page's existing buffer, so that buffer must hold at least
                        // flashsectorsize bytes.
                        mystream.Read(tempPage.raw, 0, flashsectorsize);

                        RawData.Add(tempPage);
                        file_offset += flashsectorsize;
                    }

                    proceed_to_decode = true;
                    raw_data_loaded_ok = true;
                }
            }

            if (proceed_to_decode == true)
            {
                if (Process_Raw_Data() == 1)
                {
                    return (true);
                }
            }

            return (false);
        }

        /// <summary>
        /// Returns 1 when a layout was recognised and decoded, and 0 otherwise.
        /// Determine_File_Version returns 1 for a legacy log and 2 for the 0xAA layout. Any other
        /// result returns 0 after the reset inside it has emptied Data. It can be called again on
        /// the same RawData to redecode.
        /// </summary>
        public int Process_Raw_Data()
        {
            if (raw_data_loaded_ok == true)
            {
                int res = Determine_File_Version();

                if (res == 1)
                {
                    Decode_Log();

                    return (1);
                }

                else if (res == 2)
                {
                    Decode_New_Log();

                    return (1);
                }
            }

            return (0);
        }

        /// <summary>
        /// Resets the parsed state, then reads the device type and version from the first page:
        /// bytes 1 to 4 after the 0xAA marker, bytes 0 to 3 otherwise. The page size is taken back
        /// from the first page because Initialise has just set it to 256. A legacy log is accepted
        /// only when its pages are 256 bytes, and the new layout must pass
        /// Process_New_Layout_File_Metadata. Returns 0 on failure.
        /// </summary>
        private int Determine_File_Version()
        {
            int error = 0;
            Initialise();

            if (RawData.Count > 0)
            {
                if (RawData[0].raw[0] == 0xAA)
                {
                    flashsectorsize = RawData[0].rawsize;

                    device_type = (ushort)((RawData[0].raw[1] * 256) + RawData[0].raw[2]);
                    logfile_version = (ushort)((RawData[0].raw[3] * 256) + RawData[0].raw[4]);

                    Console.WriteLine("New log format");

                    int nres = Process_New_Layout_File_Metadata(logfile_version);

                    if (nres == 1)
                    {
                        return (2);
                    }
                }

                else
                {
                    flashsectorsize = RawData[0].rawsize;

                    device_type = (ushort)((RawData[0].raw[0] * 256) + RawData[0].raw[1]);
                    logfile_version = (ushort)((RawData[0].raw[2] * 256) + RawData[0].raw[3]);

                    Console.WriteLine("Legacy log format");

                    if (flashsectorsize == 256)
                    {
                        return (Process_Legacy_File_Metadata());
                    }
                }
            }

            return (error);
        }

        /// <summary>
        /// Reads the 32-byte legacy header on page 0, clamps each geometry value into a usable
        /// range, then reads the label and flag tables. A record size of 0 or above 256 becomes
        /// 256, a varsiz of 0 or above 4 becomes 2, and records per page outside 1 to 2 becomes 1.
        /// Returns 1 when at least one label was read.
        /// </summary>
        private int Process_Legacy_File_Metadata()
        {
            int error = 0;

            // device_firmware and logfile_version both come from bytes 2 and 3.
            device_firmware = (ushort)((RawData[0].raw[2] * 256) + RawData[0].raw[3]);

            // Big-endian seconds: bytes 00 00 01 00 give 256 seconds after the Unix epoch.
            epoch = (UInt32)(RawData[0].raw[4] << 24);
            epoch += (UInt32)(RawData[0].raw[5] << 16);
            epoch += (UInt32)(RawData[0].raw[6] << 8);
            epoch += (UInt32)RawData[0].raw[7];

            log_start_time_date = Convert_Unix_Epoch_to_UTC_Time(epoch);

            record_size = (ushort)((RawData[0].raw[8] * 256) + RawData[0].raw[9]);

            if (record_size == 0)
            {
                record_size = 256;
            }
            if (record_size > 256)
            {
                record_size = 256;
            }

            varsiz = RawData[0].raw[10];

            if ((varsiz == 0) || (varsiz > 4))
            {
                varsiz = 2;
            }

            records_per_page = RawData[0].raw[11];

            if (records_per_page == 0)
            {
                records_per_page = 1;
            }
            if (records_per_page > 2)
            {
                records_per_page = 1;
            }

            // With record_size 256 and varsiz 2 this gives 128; varsiz 4 gives 64.
            numvars = (ushort)(record_size / varsiz);

            if (numvars > 128)
            {
                numvars = 128;
            }

            log_names = (ushort)((RawData[0].raw[12] * 256) + RawData[0].raw[13]);

            if (log_names > numvars)
            {
                log_names = numvars;
            }

            log_flags = (ushort)((RawData[0].raw[14] * 256) + RawData[0].raw[15]);

            if (log_flags > numvars)
            {
                log_flags = numvars;
            }

            // Page 0 holds the header in its first 0x20 bytes, so labels start at offset 0x20
            // there and 14 fit on that page. Later pages start at the offset
            // Parse_Data_Labels_Page returns, which is 0 after a full page. With 20 labels, for
            // example, 14 go on page 0 and the other 6 on page 1. RawData must hold every page the
            // labels span.
            int loggednames = 0;
            int pagei = 0;
            int parse_index = 0;

            if (RawData.Count > 0)
            {
                parse_index = Parse_Data_Labels_Page(RawData[pagei], 0x20, ref loggednames);
                pagei++;
            }

            while (loggednames < log_names)
            {
                parse_index = Parse_Data_Labels_Page(RawData[pagei], 0 + parse_index, ref loggednames);
                pagei++;
            }

            // Flag definitions start on the page after a 16-byte slot for every possible variable:
            // 128 variables * 16 bytes / 256 gives page 8. Each flag page is read from offset 0.
            int flag_page = (numvars * 16) / flashpagesize;
            int parsed_flags = 0;
            while (parsed_flags < log_flags)
            {
                Parse_Flag_Page(RawData[flag_page], 0, ref parsed_flags);
                flag_page++;
            }

            if (DataLabels.Count > 0)
            {
                error = 1;
            }

            // Records start after the label and flag areas. With numvars 128 this is 128 / 8 =
            // page 16, after 8 pages of labels and 8 of flags.
            log_start_page = (ushort)(numvars / 8);

            return (error);
        }

        /// <summary>
        /// Reads 16-byte label records from one page, starting at rawoffset, until all log_names
        /// labels are read or the page ends. Each record holds 12 bytes of text, each byte cast
        /// straight to a char, then internal units, display units and function; the 16th byte is
        /// skipped. Returns rawoffset minus the page size: 0 when the page was used up exactly,
        /// negative when the labels ended inside it.
        /// </summary>
        private int Parse_Data_Labels_Page(LogPage lpage, int rawoffset, ref int current_log_index)
        {
            if (current_log_index < log_names)
            {
                for (int idx = 0; idx < (flashpagesize / 16); idx++)
                {
                    char[] stemp = new char[12];

                    stemp[0] = (char)lpage.raw[rawoffset];
                    stemp[1] = (char)lpage.raw[rawoffset + 1];
                    stemp[2] = (char)lpage.raw[rawoffset + 2];
                    stemp[3] = (char)lpage.raw[rawoffset + 3];
                    stemp[4] = (char)lpage.raw[rawoffset + 4];
                    stemp[5] = (char)lpage.raw[rawoffset + 5];
                    stemp[6] = (char)lpage.raw[rawoffset + 6];
                    stemp[7] = (char)lpage.raw[rawoffset + 7];
                    stemp[8] = (char)lpage.raw[rawoffset + 8];
                    stemp[9] = (char)lpage.raw[rawoffset + 9];
                    stemp[10] = (char)lpage.raw[rawoffset + 10];
                    stemp[11] = (char)lpage.raw[rawoffset + 11];
                    string temp = new string(stemp);
                    DataLabels.Add(temp);
                    DataInternalUnits.Add(lpage.raw[rawoffset + 12]);
                    DataDisplayUnits.Add(lpage.raw[rawoffset + 13]);
                    DataFunction.Add(lpage.raw[rawoffset + 14]);
                    rawoffset += 16;
                    current_log_index++;

                    if ((current_log_index >= log_names) || (rawoffset >= flashpagesize))
                    {
                        break;
                    }
                }
            }

            return (rawoffset - flashpagesize);
        }

        /// <summary>
        /// Reads 16-byte flag records from one page: 12 bytes of text, a big-endian label reference
        /// and a big-endian mask. A reference of 1024 or more marks an equality test; 1027, for
        /// example, compares label 3 with the mask. Below 1024 the label's bits are tested against
        /// the mask. Always returns 0.
        /// </summary>
        private int Parse_Flag_Page(LogPage lpage, int rawoffset, ref int current_log_index)
        {
            if (current_log_index < log_flags)
            {
                for (int idx = 0; idx < (flashpagesize / 16); idx++)
                {
                    char[] stemp = new char[12];

                    stemp[0] = (char)lpage.raw[rawoffset];
                    stemp[1] = (char)lpage.raw[rawoffset + 1];
                    stemp[2] = (char)lpage.raw[rawoffset + 2];
                    stemp[3] = (char)lpage.raw[rawoffset + 3];
                    stemp[4] = (char)lpage.raw[rawoffset + 4];
                    stemp[5] = (char)lpage.raw[rawoffset + 5];
                    stemp[6] = (char)lpage.raw[rawoffset + 6];
                    stemp[7] = (char)lpage.raw[rawoffset + 7];
                    stemp[8] = (char)lpage.raw[rawoffset + 8];
                    stemp[9] = (char)lpage.raw[rawoffset + 9];
                    stemp[10] = (char)lpage.raw[rawoffset + 10];
                    stemp[11] = (char)lpage.raw[rawoffset + 11];
                    string temp = new string(stemp);
                    FlagLabels.Add(temp);

                    UInt16 temp2 = (UInt16)((lpage.raw[rawoffset + 12] * 256) + lpage.raw[rawoffset + 13]);
                    if (temp2 >= 1024)
                    {
                        FlagRefBitfieldIndex.Add((UInt16)(temp2 - 1024));
                        FlagIsEnumeration.Add(1);
                    }

                    else
                    {
                        FlagRefBitfieldIndex.Add(temp2);
                        FlagIsEnumeration.Add(0);
                    }

                    FlagDataMask.Add((UInt16)((lpage.raw[rawoffset + 14] * 256) + lpage.raw[rawoffset + 15]));

                    int datacolumnidx = FlagRefBitfieldIndex[FlagRefBitfieldIndex.Count - 1];

                    // The flag's display units come from the referenced label, so the label table
                    // must be parsed first. A reference beyond that table keeps the default.
                    byte tempunits = 0x2e; /* Default unitless value .*/

                    if((datacolumnidx >= 0) && (datacolumnidx < DataDisplayUnits.Count))
                    {
                        tempunits = DataDisplayUnits[datacolumnidx];
                    }

                    FlagDisplayUnits.Add(tempunits);

                    rawoffset += 16;
                    current_log_index++;

                    if ((current_log_index >= log_flags) || (rawoffset >= flashpagesize))
                    {
                        break;
                    }
                }
            }

            return (0);
        }

        /// <summary>
        /// Builds Data from legacy metadata and records. It settles function ownership and byte
        /// offsets, measures the sample rate, and adds a Date Time column, one Double column per
        /// value and one byte column per flag. It then decodes every record from log_start_page on
        /// and sets each column's Format and Group. Returns 0; failures surface as exceptions.
        /// </summary>
        private int Decode_Log()
        {
            int error = 0;

            /* Iterate List to determine the unique list of DataFunction Indexes*/
            for (int i = 0; i < DataFunction.Count; i++)
            {
                // Only the first label with a given non-zero function keeps it, and later
                // duplicates are set to 0. For example, functions 3, 5, 3 become 3, 5, 0.
                int function = DataFunction[i];
                if (function != 0)
                {
                    for (int j = i + 1; j < DataFunction.Count; j++)
                    {
                        if (DataFunction[j] == function)
                        {
                            /* Erase */
                            DataFunction[j] = 0;
                        }
                    }
                }
            }


            /* Calculate the byte offset into the logging data for each parameter */
            int width = 0;
            // Values sit two bytes apart from the start of a record: label 0 at 0, label 1 at 2,
            // and so on. A 32-bit value covers its own slot and the next one.
            for (int i = 0; i < DataLabels.Count; i++)
            {
                DataByteIdx.Add(width);
                width += 2;
            }

            /* Calculate column references for the flagsets always pushed to the end as a set */
            FlagRefColumnIdx.Clear();
            // Matches each flag's reference times varsiz against the byte offsets and stores the
            // matching label index plus one, to allow for the Date Time column. With varsiz 2,
            // reference 3 gives offset 6, label 3 and column 4. 5000 means no label matched.
            for (int i = 0; i < FlagLabels.Count; i++)
            {
                FlagRefColumnIdx.Add(5000);
                for (int idx = 0; idx < DataLabels.Count; idx++)
                {
                    if (DataByteIdx[idx] == (FlagRefBitfieldIndex[i] * varsiz))
                    {
                        FlagRefColumnIdx[i] = (UInt16)(idx + 1);
                        break;
                    }
                }
            }


            // With one record per page, each record's timestamp is the last four bytes of its
            // page, so the rate comes from the difference between the first two record pages.
            // Timestamps count 10 ms ticks: values 1000 and 1002 differ by 20 ms, which selects 50
            // samples per second.
            if (records_per_page == 1)
            {
                TimeSpan rate = GetLogTime(RawData[log_start_page + 1].raw, 256).Subtract(GetLogTime(RawData[log_start_page].raw, 256));

                switch ((int)rate.TotalMilliseconds)
                {
                    case 10:
                        data_rate = 100;
                        break;

                    case 20:
                        data_rate = 50;
                        break;

                    case 50:
                        data_rate = 20;
                        break;

                    case 100:
                        data_rate = 10;
                        break;

                    default:
                        data_rate = 20;
                        break;
                }

                Console.WriteLine("Datalog rate of " + data_rate.ToString() + "Hz");
            }

            else if (records_per_page == 2)
            {
                // With two 128-byte records per page, the first record's time ends at byte 128 and
                // the second's at byte 256 of the same page.
                TimeSpan rate = GetLogTime(RawData[log_start_page].raw, 256).Subtract(GetLogTime(RawData[log_start_page].raw, 128));

                switch ((int)rate.TotalMilliseconds)
                {
                    case 10:
                        data_rate = 100;
                        break;

                    case 20:
                        data_rate = 50;
                        break;

                    case 50:
                        data_rate = 20;
                        break;

                    case 100:
                        data_rate = 10;
                        break;

                    default:
                        data_rate = 20;
                        break;
                }

                Console.WriteLine("Datalog rate of " + data_rate.ToString() + "Hz");
            }

            /* Clear any prior data */
            Data.Clear();
            Data.Columns.Clear();

            /* Add a date time column */
            Data.Columns.Add(new DataColumn("Date Time", typeof(DateTime)));
            Data.Columns[0].ExtendedProperties.Add("Id", (byte)0);
            Data.Columns[0].ExtendedProperties.Add("Format", "#########0");
            Data.Columns[0].ExtendedProperties.Add("Function", "-----");
            Data.Columns[0].ExtendedProperties.Add("IUnits", (byte)2);
            Data.Columns[0].ExtendedProperties.Add("DUnits", (byte)2);
            Data.Columns[0].ExtendedProperties.Add("Group", "Time/Date");
            Data.Columns[0].ExtendedProperties.Add("Source", "Airflow");
            Data.Columns[0].ExtendedProperties.Add("Frequency", "312 hz");


            for (int i = 0; i < DataLabels.Count; i++)
            {
                /* Determine Unique Column Name */
                string tempname = DataLabels[i];

                // Builds the column name by removing trailing spaces, stripping a trailing unit
                // text and then appending the unit in brackets. TrimEnd with the unit's characters
                // removes any trailing run of those characters, not just one copy of the unit. For
                // example, label "Boost psi" with unit "psi" becomes "Boost (psi)".
                tempname = tempname.TrimEnd(new[] { ' ' });

                string unit = Data_Item.Display_Units(DataInternalUnits[i], DataDisplayUnits[i]);

                /* strip only if unit is displayed and external*/
                if (!unit.Equals("") && tempname.EndsWith(unit))
                {
                    char[] trim = unit.ToCharArray();
                    tempname = tempname.TrimEnd(trim);
                }

                tempname = tempname.TrimEnd(new[] { ' ' });

                if (!unit.Equals(""))
                {
                    tempname = tempname + " (" + unit + ")";
                }

                // A clash with an existing column appends a hyphen and the column count plus one,
                // so a second "RPM" added when 3 columns exist becomes "RPM-4". The new name is
                // not checked again.
                foreach (DataColumn element in Data.Columns)
                {
                    if (element.ColumnName.Equals(tempname))
                    {
                        tempname = tempname + "-" + (Data.Columns.Count + 1);

                        break;
                    }
                }

                DataColumn column = new DataColumn(tempname, typeof(Double));

                try
                {
                    column.ExtendedProperties.Add("Id", (byte)0);
                    column.ExtendedProperties.Add("Format", "#########0.#####");

                    int functionindex = 0;

                    // Function names are looked up only for the listed device types, and only when
                    // the code is a valid index into the name table; anything else shows "-----".
                    switch (device_type)
                    {
                        case Valralio_Config.DEVICE_TYPE_SDM100:
                        case Valralio_Config.DEVICE_TYPE_SDM102:
                        case Valralio_Config.DEVICE_TYPE_SDM300:
                        case Valralio_Config.DEVICE_TYPE_SDM301:
                        case Valralio_Config.DEVICE_TYPE_SDM500:
                        case Valralio_Config.DEVICE_TYPE_SDM500GPS:
                            functionindex = DataFunction[i];
                            if ((functionindex >= 0) && (functionindex < SDM_500GPS_Config.functionnames.Length))
                            {
                                column.ExtendedProperties.Add("Function", SDM_500GPS_Config.functionnames[functionindex]);
                            }

                            else
                            {
                                column.ExtendedProperties.Add("Function", "-----");
                            }
                            break;

                        default:
                            column.ExtendedProperties.Add("Function", "-----");
                            break;
                    }


                    column.ExtendedProperties.Add("IUnits", DataInternalUnits[i]);
                    column.ExtendedProperties.Add("DUnits", DataDisplayUnits[i]);
                    column.ExtendedProperties.Add("Group", "");
                    column.ExtendedProperties.Add("Source", "Airflow");
                    column.ExtendedProperties.Add("Frequency", (data_rate.ToString() + "Hz"));
                    Data.Columns.Add(column);
                }

                catch (Exception)
                {
                    throw;
                }

                /* A 32bit parameter occupies two entries */
                if (DataInternalUnits[i] >= 100)
                {
                    i++;
                }
            }

            // Finds the Data column of each flag's referenced label by walking the labels and
            // counting columns, skipping the second entry of each 32-bit value. Take labels 0
            // (16-bit), 1 (32-bit, so entry 2 is its second half) and 3: reference 3 gives column
            // 3. A reference to a second half never matches and stays 5000.
            for (int i = 0; i < FlagLabels.Count; i++)
            {
                FlagBitfieldDataColumnIdx.Add(5000);
                UInt16 datacolumnidx = 1;
                for (int j = 0; j < DataLabels.Count; j++)
                {
                    if (FlagRefBitfieldIndex[i] == j)
                    {
                        FlagBitfieldDataColumnIdx[FlagBitfieldDataColumnIdx.Count - 1] = datacolumnidx;
                        break;
                    }
                    if (DataInternalUnits[j] >= 100)
                    {
                        j++;
                    }
                    datacolumnidx++;
                }
            }

            /* Add to Data Columns */
            for (int i = 0; i < FlagLabels.Count; i++)
            {
                // Flag columns go after all value columns. A clashing flag name gets a hyphen and
                // the current column count, without the plus one used for value columns.
                string tempname = FlagLabels[i];

                foreach (DataColumn element in Data.Columns)
                {
                    if (element.ColumnName.Equals(tempname))
                    {
                        tempname = tempname + "-" + Data.Columns.Count;

                        break;
                    }
                }

                DataColumn column = new DataColumn(tempname, typeof(byte));

                try
                {
                    column.ExtendedProperties.Add("Id", (byte)1);
                    column.ExtendedProperties.Add("Format", "#########0");
                    column.ExtendedProperties.Add("Function", "-----");
                    column.ExtendedProperties.Add("IUnits", (byte)49);
                    column.ExtendedProperties.Add("Group", "");

                    // A flag takes the Source and Frequency of the column it tests, and that
                    // column's IUnits as its DUnits. With no valid column it gets an empty source,
                    // the log rate and 46 as DUnits.
                    int refindex = FlagBitfieldDataColumnIdx[i];

                    if((refindex >= 0) && (refindex < Data.Columns.Count))
                    {
                        column.ExtendedProperties.Add("Source", Data.Columns[refindex].ExtendedProperties["Source"]);
                        column.ExtendedProperties.Add("Frequency", Data.Columns[refindex].ExtendedProperties["Frequency"]);
                        column.ExtendedProperties.Add("DUnits", (byte)Data.Columns[refindex].ExtendedProperties["IUnits"]);
                    }

                    else
                    {
                        column.ExtendedProperties.Add("Source", "");
                        column.ExtendedProperties.Add("Frequency", (data_rate.ToString() + "Hz"));
                        column.ExtendedProperties.Add("DUnits", (byte)46);
                    }

                    Data.Columns.Add(column);
                }

                catch (Exception)
                {
                    throw;
                }
            }


            // Each page from log_start_page on yields one row, or two when the page holds two
            // 128-byte records. The same array is refilled for the second record after the first
            // has been added.
            for (int pgi = log_start_page; pgi < RawData.Count; pgi++)
            {
                if (records_per_page == 1)
                {
                    object[] record = new object[Data.Columns.Count];
                    Decode_Log_Record(ref record, RawData[pgi].raw, 256, 0, 256);
                    Data.Rows.Add(record);
                }

                else if (records_per_page == 2)
                {
                    object[] record = new object[Data.Columns.Count];
                    Decode_Log_Record(ref record, RawData[pgi].raw, 256, 0, 128);
                    Data.Rows.Add(record);
                    Decode_Log_Record(ref record, RawData[pgi].raw, 256, 128, 128);
                    Data.Rows.Add(record);
                }
            }

            /* Determine the display format of each column */
            DataDoubleFormat.Clear();
            // One format per column: index 0 is the Date Time column, then one entry per value
            // column. Second halves of 32-bit values are skipped so the list lines up with column
            // indices.
            DataDoubleFormat.Add("#########0");
            for (int i = 0; i < DataLabels.Count; i++)
            {
                /* Setup some temporary variables */
                string tempformat1 = Data_Item.Get_Real_Value_without_Units(0, DataInternalUnits[i], DataDisplayUnits[i]);
                // The number of decimals is judged from how zero is printed for the column's
                // units, counting the dot. "0.00" gives 3 and therefore "#########0", while "0.0"
                // gives 2 and "#########0.#####".
                int decimal_places = 0;

                if (!(tempformat1.IndexOf('.') < 0))
                {
                    decimal_places = tempformat1.Substring(tempformat1.IndexOf('.')).Length;
                }

                switch (decimal_places)
                {
                    case 0:
                        DataDoubleFormat.Add("#########0");
                        break;
                    case 1:
                        DataDoubleFormat.Add("#########0");
                        break;
                    case 2:
                        DataDoubleFormat.Add("#########0.#####");
                        break;
                    case 3:
                        DataDoubleFormat.Add("#########0");
                        break;
                    case 4:
                        DataDoubleFormat.Add("#########0.0000");
                        break;
                    case 5:
                        DataDoubleFormat.Add("#########0.00000");
                        break;
                    case 6:
                        DataDoubleFormat.Add("#########0.000000");
                        break;
                    case 7:
                        DataDoubleFormat.Add("#########0.0000000");
                        break;
                    case 8:
                        DataDoubleFormat.Add("#########0.00000000");
                        break;
                    case 9:
                        DataDoubleFormat.Add("#########0.000000000");
                        break;
                    default:
                        DataDoubleFormat.Add("#########0.0000");
                        break;
                }


                if (DataInternalUnits[i] >= 100)
                {
                    i++;
                }
            }

            // Flag columns lie past the end of the format list and get the integer format.
            for (int i = 0; i < Data.Columns.Count; i++)
            {
                if (i < DataDoubleFormat.Count)
                {
                    Data.Columns[i].ExtendedProperties["Format"] = DataDoubleFormat[i];
                }

                else
                {
                    Data.Columns[i].ExtendedProperties["Format"] = "#########0";
                }
            }

            // Group becomes the display-unit text built from each column's IUnits and DUnits. The
            // Date Time column keeps "Time/Date".
            for (int i = 1; i < Data.Columns.Count; i++)
            {
                Data.Columns[i].ExtendedProperties["Group"] = Data_Item.Display_Units((byte)(Data.Columns[i].ExtendedProperties["IUnits"]), (byte)(Data.Columns[i].ExtendedProperties["DUnits"]));
            }

            return (error);
        }

        /// <summary>
        /// Fills one row from the record occupying bytes offset to offset+length-1 of a page.
        /// Column 0 is the time stored in the record's last four bytes. Values follow in label
        /// order from the offsets in DataByteIdx. Flags come last and are evaluated against the
        /// values already placed in this row.
        /// </summary>
        private void Decode_Log_Record(ref object[] destination, byte[] raw, int pagesize, int offset, int length)
        {
            int destinationi = 0;

            destination[destinationi] = Get_Record_Time(raw, offset + length);
            destinationi++;

            for (int subcnt = 0; subcnt < DataLabels.Count; subcnt++)
            {
                long temp = 0x00;

                if (DataInternalUnits[subcnt] < 100)
                {
                    // 16-bit values are signed big-endian: bytes 0xFF 0xFE give -2.
                    temp = (Int16)((raw[DataByteIdx[subcnt] + offset] * 256) + raw[DataByteIdx[subcnt] + 1 + offset]);
                }

                else
                {
                    // 32-bit values store the low 16-bit word first, with each word big-endian:
                    // bytes 00 01 00 02 give 0x00020001 = 131073.
                    temp = (raw[DataByteIdx[subcnt] + 2 + offset] * 16777216) + (raw[DataByteIdx[subcnt] + 3 + offset] * 65536) + (raw[DataByteIdx[subcnt] + offset] * 256) + raw[DataByteIdx[subcnt] + 1 + offset];
                }

                if (destinationi < destination.Count())
                {
                    destination[destinationi] = Data_Item.Get_Real_Value_from_Base(temp, DataInternalUnits[subcnt], DataDisplayUnits[subcnt]);
                }

                /* A 32bit parameter occupies two entries */
                if (DataInternalUnits[subcnt] >= 100)
                {
                    subcnt++;
                }

                destinationi++;
            }

            // A bitfield flag is 1 when the tested value ANDed with the mask is non-zero, and an
            // enumeration flag is 1 when the value equals the mask; otherwise the flag is 0. A
            // flag whose column index lies outside the row, such as 5000, is stored as 2. The
            // tested value is cast from double to int first, so any fraction is truncated.
            for (int subcnt = 0; subcnt < FlagLabels.Count; subcnt++)
            {
                if (FlagBitfieldDataColumnIdx[subcnt] < destination.Count())
                {
                    if (FlagIsEnumeration[subcnt] == 0)
                    {
                        if (((int)(double)destination[FlagBitfieldDataColumnIdx[subcnt]] & FlagDataMask[subcnt]) > 0)
                        {
                            destination[destinationi] = 1;
                        }

                        else
                        {
                            destination[destinationi] = 0;
                        }
                    }

                    else
                    {
                        if ((int)(double)destination[FlagBitfieldDataColumnIdx[subcnt]] == FlagDataMask[subcnt])
                        {
                            destination[destinationi] = 1;
                        }

                        else
                        {
                            destination[destinationi] = 0;
                        }
                    }
                }

                else if (destinationi < destination.Count())
                {
                    destination[destinationi] = 2;
                }

                destinationi++;
            }
        }

        /// <summary>
        /// Reads the big-endian word ending at end as a count of 10 ms ticks and adds it to the log
        /// start. For example, 0x00000064 is 100 ticks, or 1000 ms. An end outside the range 4 to
        /// the buffer length gives the start time itself.
        /// </summary>
        private DateTime Get_Record_Time(byte[] raw, int end)
        {
            UInt32 time = 0;

            if ((end >= 4) && (end <= raw.Count()))
            {
                time = ((raw[end - 4] * 16777216u) + (raw[end - 3] * 65536u) + (raw[end - 2] * 256u) + raw[end - 1]) * 10u;
            }

            TimeSpan span = TimeSpan.FromMilliseconds((double)time);
            return (log_start_time_date.Add(span));
        }

        /// <summary>
        /// Uses the same tick conversion as Get_Record_Time but returns only the offset, for rate
        /// detection.
        /// </summary>
        private TimeSpan GetLogTime(byte[] raw, int end)
        {
            UInt32 time = 0;

            if ((end >= 4) && (end <= raw.Count()))
            {
                time = ((raw[end - 4] * 16777216u) + (raw[end - 3] * 65536u) + (raw[end - 2] * 256u) + raw[end - 1]) * 10u;
            }

            return (TimeSpan.FromMilliseconds((double)time));
        }

        /// <summary>
        /// Parses version 1 of the 0xAA header sequentially through the flat-address readers, so
        /// any field may cross a page boundary. The order is: packed start time (4 bytes), then
        /// counts of parameters (2), flags (2), profiles (1), rate codes (1) and intervals (1).
        /// Eight 8-byte source names follow, then one rate code per profile and parameter, then
        /// 16-byte parameter and flag records. Returns 1 only for version 1.
        /// </summary>
        private int Process_New_Layout_File_Metadata(UInt16 version)
        {
            int result = 0;

            if (version == 1)
            {
                Console.WriteLine("Log file version " + logfile_version.ToString());

                // Byte 0 is the marker, bytes 1 to 2 the device type and bytes 3 to 4 the version,
                // so the fields begin at 5.
                UInt32 position = 5;
                UInt32 timestamp = Get_Flash_UInt32_and_Conditionally_Step(ref position, true);
                // The start time here is packed into date fields rather than a seconds count; see
                // Convert_Epoch_to_Normal_UTC_Time.
                log_start_time_date = Convert_Epoch_to_Normal_UTC_Time(timestamp);

                parameter_variables = Get_Flash_UInt16_and_Conditionally_Step(ref position, true);
                flag_variables = Get_Flash_UInt16_and_Conditionally_Step(ref position, true);
                profile_variables = Get_Flash_UInt8_and_Conditionally_Step(ref position, true);
                datarate_variables = Get_Flash_UInt8_and_Conditionally_Step(ref position, true);
                datainterval_variables = Get_Flash_UInt8_and_Conditionally_Step(ref position, true);

                /* Names of the configurable sources */
                for (int src = 5; src <= 12; src++)
                {
                    // Overwrites data_source entries 5 to 12 for this log; the 8 bytes become 8
                    // chars, with nothing trimmed.
                    data_source[src] = "Input " + Get_Flash_UTF8_Chars_and_Conditionally_Step(ref position, 8, true);
                }

                // These arrays are sized from this header's profile and parameter counts and are
                // replaced on every parse.
                DataLogRates = new byte[profile_variables, parameter_variables];
                LogTicks = new ushort[profile_variables, parameter_variables];
                LogInterval = new ushort[profile_variables, parameter_variables];
                TimestampLogTick = new ushort[profile_variables];
                TimestampLogInterval = new ushort[profile_variables];

                for (int profile = 0; profile < profile_variables; profile++)
                {
                    for (int param = 0; param < parameter_variables; param++)
                    {
                        DataLogRates[profile, param] = Get_Flash_UInt8_and_Conditionally_Step(ref position, true);
                        LogTicks[profile, param] = 0;

                        // Rate codes become intervals counted in decode steps: 1 gives 1, 4 gives
                        // 10, 10 gives 1000 and 12 gives 65535. A code outside 1 to 12 falls back
                        // to 50.
                        switch (DataLogRates[profile, param])
                        {
                            case 1:
                                LogInterval[profile, param] = 1;
                                break;
                            case 2:
                                LogInterval[profile, param] = 2;
                                break;
                            case 3:
                                LogInterval[profile, param] = 5;
                                break;
                            case 4:
                                LogInterval[profile, param] = 10;
                                break;
                            case 5:
                                LogInterval[profile, param] = 20;
                                break;
                            case 6:
                                LogInterval[profile, param] = 50;
                                break;
                            case 7:
                                LogInterval[profile, param] = 100;
                                break;
                            case 8:
                                LogInterval[profile, param] = 200;
                                break;
                            case 9:
                                LogInterval[profile, param] = 500;
                                break;
                            case 10:
                                LogInterval[profile, param] = 1000;
                                break;
                            case 11:
                                LogInterval[profile, param] = 2000;
                                break;
                            case 12:
                                LogInterval[profile, param] = 65535;
                                break;
                            default:
                                LogInterval[profile, param] = 50;
                                break;
                        }
                    }
                }

                // Each parameter record is 16 bytes: 12 characters, then internal units, display
                // units, source and function.
                for (int i = 0; i < parameter_variables; i++)
                {
                    DataLabels.Add(Get_Flash_UTF8_Chars_and_Conditionally_Step(ref position, 12, true));
                    DataInternalUnits.Add(Get_Flash_UInt8_and_Conditionally_Step(ref position, true));
                    DataDisplayUnits.Add(Get_Flash_UInt8_and_Conditionally_Step(ref position, true));
                    DataSource.Add(Get_Flash_UInt8_and_Conditionally_Step(ref position, true));
                    DataFunction.Add(Get_Flash_UInt8_and_Conditionally_Step(ref position, true));
                    Console.WriteLine(DataLabels[DataLabels.Count - 1] + " Function " + DataFunction[DataFunction.Count - 1].ToString());
                }

                // Each flag record is 16 bytes: 12 characters, a reference and a mask. A reference
                // of 1024 or more marks an equality flag on label reference-1024, as in the legacy
                // table.
                for (int i = 0; i < flag_variables; i++)
                {
                    FlagLabels.Add(Get_Flash_UTF8_Chars_and_Conditionally_Step(ref position, 12, true));

                    UInt16 temp2 = Get_Flash_UInt16_and_Conditionally_Step(ref position, true);
                    if (temp2 >= 1024)
                    {
                        FlagRefBitfieldIndex.Add((UInt16)(temp2 - 1024));
                        FlagIsEnumeration.Add(1);
                    }

                    else
                    {
                        FlagRefBitfieldIndex.Add(temp2);
                        FlagIsEnumeration.Add(0);
                    }

                    FlagDataMask.Add(Get_Flash_UInt16_and_Conditionally_Step(ref position, true));

                    int datacolumnidx = FlagRefBitfieldIndex[FlagRefBitfieldIndex.Count - 1];

                    byte tempunits = 0x2e; /* Default unitless value .*/

                    if ((datacolumnidx >= 0) && (datacolumnidx < DataDisplayUnits.Count))
                    {
                        tempunits = DataDisplayUnits[datacolumnidx];
                    }

                    FlagDisplayUnits.Add(tempunits);
                }

                /* The timestamp is logged at the rate of the fastest parameter */
                for (int profile = 0; profile < profile_variables; profile++)
                {
                    // The timestamp interval starts at 4000 and drops to the smallest parameter
                    // interval of the profile, skipping second halves of 32-bit values; intervals
                    // 10, 5 and 50 give 5. Each tick counter is preloaded with its interval, so
                    // the first decode step reads the timestamp and each parameter. The exception
                    // is an interval of 65535, whose ushort counter wraps to 0.
                    TimestampLogTick[profile] = 4000;
                    TimestampLogInterval[profile] = 4000;

                    for (int param = 0; param < parameter_variables; param++)
                    {
                        LogTicks[profile, param] = LogInterval[profile, param];

                        if (LogInterval[profile, param] < TimestampLogInterval[profile])
                        {
                            TimestampLogInterval[profile] = LogInterval[profile, param];
                            TimestampLogTick[profile] = TimestampLogInterval[profile];
                        }

                        if (DataInternalUnits[param] >= 100)
                        {
                            param++;
                        }
                    }
                }

                // Record data starts at the next even address: a header ending at 301 puts the
                // first record at 302.
                metadata_end_addr = position;

                /* Logged data starts on an even address */
                if ((metadata_end_addr & 1) == 1)
                {
                    metadata_end_addr++;
                }

                Console.WriteLine("Parameters " + parameter_variables.ToString() + ", metadata end " + metadata_end_addr.ToString());
            }

            if (metadata_end_addr != 0)
            {
                result = 1;
            }

            return (result);
        }

        /// <summary>
        /// Performs one decode step for current_profile and returns how many cells it filled. Every
        /// step advances all tick counters, but nothing is read and 0 is returned unless the
        /// timestamp is due. When it is due, column 0 gets the time, each due parameter is read (2
        /// bytes, or 4 for units of 100 or more) and converted, the others repeat the previous
        /// row's value, and every flag is recomputed from the finished row.
        /// </summary>
        private int Decode_New_Log_Item(ref object[] destination, object[] previous, ref UInt32 position)
        {
            int destinationi = 0;

            /* Increment Ticks */
            TimestampLogTick[current_profile]++;

            for (int idx = 0; idx < parameter_variables; idx++)
            {
                LogTicks[current_profile, idx]++;
            }

            if (TimestampLogTick[current_profile] >= TimestampLogInterval[current_profile])
            {
                // The offset here is a plain millisecond count, not the 10 ms ticks of the legacy
                // layout.
                UInt32 ftemp = Get_Flash_UInt32_and_Conditionally_Step(ref position, true);
                DateTime ltemp = log_start_time_date.AddMilliseconds(ftemp);

                destination[destinationi] = ltemp;
                destinationi++;

                TimestampLogTick[current_profile] = 0;
            }

            if (destinationi > 0)
            {
                for (int subcnt = 0; subcnt < parameter_variables; subcnt++)
                {
                    Int64 temp = 0;

                    // With intervals 1 and 5, the first parameter is read on every step and the
                    // second on every fifth step; its column repeats the last value in between.
                    if (LogTicks[current_profile, subcnt] >= LogInterval[current_profile, subcnt])
                    {
                        LogTicks[current_profile, subcnt] = 0;

                        if (DataInternalUnits[subcnt] < 100)
                        {
                            temp = Get_Flash_Int16_and_Conditionally_Step(ref position, true);

                            if (destinationi < destination.Count())
                            {
                                destination[destinationi] = Data_Item.Get_Real_Value_from_Base(temp, DataInternalUnits[subcnt], DataDisplayUnits[subcnt]);
                            }

                            destinationi++;
                        }

                        else
                        {
                            temp = Get_Flash_Int32_and_Conditionally_Step(ref position, true);

                            if (destinationi < destination.Count())
                            {
                                destination[destinationi] = Data_Item.Get_Real_Value_from_Base(temp, DataInternalUnits[subcnt], DataDisplayUnits[subcnt]);
                            }

                            destinationi++;
                        }

                    }

                    else
                    {
                        // Copies the cell from the last added row; before any row exists that cell
                        // is null.
                        destination[destinationi] = previous[destinationi];
                        destinationi++;
                    }

                    /* A 32bit parameter occupies two entries */
                    if (DataInternalUnits[subcnt] >= 100)
                    {
                        subcnt++;
                    }
                }

                for (int subcnt = 0; subcnt < flag_variables; subcnt++)
                {
                    byte temp = 0x00;

                    // A flag is stored as 0 when its column lies outside the timestamp and
                    // parameter columns (5000 included) or when its tested cell is empty.
                    if (FlagBitfieldDataColumnIdx[subcnt] < new_dataset_column_count)
                    {
                        var tester = destination[FlagBitfieldDataColumnIdx[subcnt]];

                        if (FlagIsEnumeration[subcnt] == 0)
                        {
                            if (tester != null)
                            {
                                if (((int)(double)tester & FlagDataMask[subcnt]) > 0)
                                {
                                    temp = 1;
                                }

                                else
                                {
                                    temp = 0;
                                }
                            }

                            else
                            {
                                temp = 0;
                            }
                        }

                        else
                        {
                            if (tester != null)
                            {
                                if ((int)(double)tester == FlagDataMask[subcnt])
                                {
                                    temp = 1;
                                }

                                else
                                {
                                    temp = 0;
                                }
                            }

                            else
                            {
                                temp = 0;
                            }
                        }
                    }

                    destination[destinationi] = temp;
                    destinationi++;
                }
            }

            return (destinationi);
        }

        /// <summary>
        /// Builds Data for the 0xAA layout: a Date Time column, one Double column per parameter
        /// with second halves of 32-bit values skipped, and one byte column per flag. Rows are then
        /// decoded step by step from the first record address to the end of RawData, followed by
        /// per-column formats and groups. Source comes from the parameter's source byte and
        /// Frequency from its profile-0 rate code. Always returns 0.
        /// </summary>
        private int Decode_New_Log()
        {
            /* Clear any prior data */
            Data.Columns.Clear();

            new_dataset_column_count = 0;

            /* Add a date time column */
            Data.Columns.Add(new DataColumn("Date Time", typeof(DateTime)));
            Data.Columns[0].ExtendedProperties.Add("Id", (byte)0);
            Data.Columns[0].ExtendedProperties.Add("Format", "#########0.0000");
            Data.Columns[0].ExtendedProperties.Add("Function", "-----");
            Data.Columns[0].ExtendedProperties.Add("IUnits", (byte)3);
            Data.Columns[0].ExtendedProperties.Add("DUnits", (byte)3);
            Data.Columns[0].ExtendedProperties.Add("Group", "Time/Date");
            Data.Columns[0].ExtendedProperties.Add("Source", "Airflow");
            Data.Columns[0].ExtendedProperties.Add("Frequency", "1562 hz");
            new_dataset_column_count++;

            for (int i = 0; i < DataLabels.Count; i++)
            {
                /* Determine Unique Column Name */
                string tempname = DataLabels[i];

                tempname = tempname.TrimEnd(new[] { ' ' });

                string unit = Data_Item.Display_Units(DataInternalUnits[i], DataDisplayUnits[i]);

                /* strip only if unit is displayed and external*/
                if (!unit.Equals("") && tempname.EndsWith(unit))
                {
                    char[] trim = unit.ToCharArray();
                    tempname = tempname.TrimEnd(trim);
                }

                tempname = tempname.TrimEnd(new[] { ' ' });

                if (!unit.Equals(""))
                {
                    tempname = tempname + " (" + unit + ")";
                }

                foreach (DataColumn element in Data.Columns)
                {
                    if (element.ColumnName.Equals(tempname))
                    {
                        tempname = tempname + "-" + (Data.Columns.Count + 1);

                        break;
                    }
                }

                DataColumn column = new DataColumn(tempname, typeof(Double));

                try
                {
                    column.ExtendedProperties.Add("Id", (byte)0);
                    column.ExtendedProperties.Add("Format", "#########0.#####");

                    int functionindex = 0;

                    // Function names come from the SDM_700_Config table, and only for that device
                    // type with log version 1.
                    if ((device_type == Valralio_Config.DEVICE_TYPE_SDM700) && (logfile_version == 1))
                    {
                        functionindex = DataFunction[i];
                        if ((functionindex >= 0) && (functionindex < SDM_700_Config.functionnames.Length))
                        {
                            column.ExtendedProperties.Add("Function", SDM_700_Config.functionnames[functionindex]);
                        }

                        else
                        {
                            column.ExtendedProperties.Add("Function", "-----");
                        }
                    }

                    else
                    {
                        column.ExtendedProperties.Add("Function", "-----");
                    }

                    column.ExtendedProperties.Add("IUnits", DataInternalUnits[i]);
                    column.ExtendedProperties.Add("DUnits", DataDisplayUnits[i]);
                    column.ExtendedProperties.Add("Group", "");

                    if (DataSource[i] < data_source.Length)
                    {
                        column.ExtendedProperties.Add("Source", data_source[DataSource[i]]);
                    }

                    else
                    {
                        column.ExtendedProperties.Add("Source", "Airflow");
                    }

                    if (DataLogRates[0, i] < log_frequency.Length)
                    {
                        column.ExtendedProperties.Add("Frequency", log_frequency[DataLogRates[0, i]]);
                    }

                    else
                    {
                        column.ExtendedProperties.Add("Frequency", "Airflow");
                    }

                    Data.Columns.Add(column);

                    new_dataset_column_count++;
                }

                catch (Exception)
                {
                    throw;
                }

                /* A 32bit parameter occupies two entries */
                if (DataInternalUnits[i] >= 100)
                {
                    i++;
                }
            }

            // Uses the same column counting as the legacy decode, bounded by parameter_variables.
            for (int i = 0; i < flag_variables; i++)
            {
                FlagBitfieldDataColumnIdx.Add(5000);
                UInt16 datacolumnidx = 1;
                for (int j = 0; j < parameter_variables; j++)
                {
                    if (FlagRefBitfieldIndex[i] == j)
                    {
                        FlagBitfieldDataColumnIdx[FlagBitfieldDataColumnIdx.Count - 1] = datacolumnidx;
                        break;
                    }

                    if (DataInternalUnits[j] >= 100)
                    {
                        j++;
                    }

                    datacolumnidx++;
                }

            }

            /* Process the flagsets */
            for (int i = 0; i < flag_variables; i++)
            {
                string tempname = FlagLabels[i];

                foreach (DataColumn element in Data.Columns)
                {
                    if (element.ColumnName.Equals(tempname))
                    {
                        tempname = tempname + "-" + Data.Columns.Count;

                        break;
                    }
                }

                DataColumn column = new DataColumn(tempname, typeof(byte));

                try
                {
                    column.ExtendedProperties.Add("Id", (byte)1);
                    column.ExtendedProperties.Add("Format", "#########0");
                    column.ExtendedProperties.Add("Function", "-----");
                    column.ExtendedProperties.Add("IUnits", (byte)49);
                    column.ExtendedProperties.Add("Group", "");

                    int refindex = FlagBitfieldDataColumnIdx[i];

                    if((refindex >= 0) && (refindex < Data.Columns.Count))
                    {
                        column.ExtendedProperties.Add("Source", Data.Columns[refindex].ExtendedProperties["Source"]);
                        column.ExtendedProperties.Add("Frequency", Data.Columns[refindex].ExtendedProperties["Frequency"]);
                        column.ExtendedProperties.Add("DUnits", (byte)Data.Columns[refindex].ExtendedProperties["IUnits"]);
                    }

                    else
                    {
                        column.ExtendedProperties.Add("Source", "");
                        column.ExtendedProperties.Add("Frequency", "Airflow");
                        column.ExtendedProperties.Add("DUnits", (byte)46);
                    }

                    Data.Columns.Add(column);

                    new_platform_channels++;

                }

                catch (Exception)
                {
                    throw;
                }
            }

            Console.WriteLine("new_dataset_column_count " + new_dataset_column_count.ToString());
            Console.WriteLine("new_platform_channels " + new_platform_channels.ToString());
            Console.WriteLine("Data.Columns.Count " + Data.Columns.Count.ToString());

            // position is a flat byte address across all pages. datalogaddr and lastposition track
            // how many bytes the latest step consumed.
            UInt32 position = metadata_end_addr;
            UInt32 datalogaddr = metadata_end_addr;

            UInt32 lastposition = 0;

            // Steps where the timestamp is not due consume no bytes and add no row. They still
            // advance the tick counters, so a later step will read.
            while(position < (RawData.Count * flashsectorsize))
            {
                object[] row_values = new object[Data.Columns.Count];
                object[] previousdata = new object[Data.Columns.Count];

                if(Data.Rows.Count > 0)
                {
                    // The last added row is passed as previous, so parameters that are not due
                    // repeat their last value.
                    previousdata = Data.Rows[Data.Rows.Count-1].ItemArray;
                }

                if (Decode_New_Log_Item(ref row_values, previousdata, ref position) > 0)
                {
                    Data.Rows.Add(row_values);
                }

                lastposition = position - datalogaddr;
                datalogaddr = position;
            }

            // Drops the final row when the last step's bytes reached the end of the data. With
            // 4096-byte pages and 8192 bytes, a step from 8190 to 8196 leaves 8196 mod 4096 = 4,
            // which is less than the 6 bytes consumed. A last step that consumed nothing removes
            // nothing, and one row is always kept.
            if ((position % flashsectorsize) < lastposition)
            {
                if(Data.Rows.Count > 1)
                {
                    Data.Rows.RemoveAt(Data.Rows.Count-1);
                }
            }

            /* Determine how many decimal places to show */
            DataDoubleFormat.Clear();
            // The Date Time column's entry here is "#########0.0000", not the legacy integer
            // format; the other entries follow the same decimal rule.
            DataDoubleFormat.Add("#########0.0000");

            for (int i = 0; i < DataLabels.Count; i++)
            {
                /* Setup some temporary variables */
                string tempformat1 = Data_Item.Get_Real_Value_without_Units(0, DataInternalUnits[i], DataDisplayUnits[i]);
                int decimal_places = 0;

                if (!(tempformat1.IndexOf('.') < 0))
                {
                    decimal_places = tempformat1.Substring(tempformat1.IndexOf('.')).Length;
                }

                switch (decimal_places)
                {
                    case 0:
                        DataDoubleFormat.Add("#########0");
                        break;
                    case 1:
                        DataDoubleFormat.Add("#########0");
                        break;
                    case 2:
                        DataDoubleFormat.Add("#########0.#####");
                        break;
                    case 3:
                        DataDoubleFormat.Add("#########0");
                        break;
                    case 4:
                        DataDoubleFormat.Add("#########0.0000");
                        break;
                    case 5:
                        DataDoubleFormat.Add("#########0.00000");
                        break;
                    case 6:
                        DataDoubleFormat.Add("#########0.000000");
                        break;
                    case 7:
                        DataDoubleFormat.Add("#########0.0000000");
                        break;
                    case 8:
                        DataDoubleFormat.Add("#########0.00000000");
                        break;
                    case 9:
                        DataDoubleFormat.Add("#########0.000000000");
                        break;
                    default:
                        DataDoubleFormat.Add("#########0.0000");
                        break;
                }

                if (DataInternalUnits[i] >= 100)
                {
                    i++;
                }
            }

            for (int i = 0; i < Data.Columns.Count; i++)
            {
                if (i < DataDoubleFormat.Count)
                {
                    Data.Columns[i].ExtendedProperties["Format"] = DataDoubleFormat[i];
                }

                else
                {
                    Data.Columns[i].ExtendedProperties["Format"] = "#########0";
                }
            }

            for (int i = 1; i < Data.Columns.Count; i++)
            {
                Data.Columns[i].ExtendedProperties["Group"] = Data_Item.Display_Units((byte)(Data.Columns[i].ExtendedProperties["IUnits"]), (byte)(Data.Columns[i].ExtendedProperties["DUnits"]));
            }

            return (0);
        }

        /// <summary>
        /// Asks for a .csv path and writes GenCSV's text there. A failed write is reported in a
        /// message box, and a cancelled dialog writes nothing.
        /// </summary>
        public void Save_CSV(string name)
        {
            SaveFileDialog dialog = new SaveFileDialog();

            dialog.FileName = name;
            dialog.DefaultExt = ".csv";
            dialog.Filter = "CSV documents (.csv)|*.csv";
            dialog.FilterIndex = 0;
            dialog.RestoreDirectory = true;

            DialogResult result = dialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                string filename = dialog.FileName;
                try
                {
                    System.IO.File.WriteAllText(filename, GenCSV());
                }

                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Writes the raw pages back in order, reproducing the loaded bytes page by page. Returns
        /// the chosen path, or an empty string when the dialog is cancelled or the write fails.
        /// </summary>
        public string Save_Binary(string name)
        {
            SaveFileDialog dialog = new SaveFileDialog();

            dialog.FileName = name;
            dialog.DefaultExt = ".SDL";
            dialog.Filter = "SDL documents (.SDL)|*.sdl";
            dialog.FilterIndex = 0;
            dialog.RestoreDirectory = true;

            DialogResult result = dialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                try
                {
                    var filename = dialog.FileName;

                    using (var fileStream = new FileStream(filename, FileMode.Create))
                    using (var writer = new BinaryWriter(fileStream))
                    {
                        for (int i = 0; i < RawData.Count(); i++)
                        {
                            writer.Write(RawData[i].raw);
                        }

                        writer.Close();
                        return (filename);
                    }
                }

                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }

            return ("");
        }

        /// <summary>
        /// Returns the chosen .sdl path without writing anything, or null when cancelled.
        /// </summary>
        public string Select_Save_File_Location_and_Name(string filedata)
        {
            SaveFileDialog dialog = new SaveFileDialog();

            dialog.FileName = filedata;
            dialog.DefaultExt = ".SDL";
            dialog.Filter = "SDL documents (.SDL)|*.sdl";
            dialog.FilterIndex = 0;
            dialog.RestoreDirectory = true;

            DialogResult result = dialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                return (dialog.FileName);
            }

            return (null);
        }

        /// <summary>
        /// Writes a header of column names and then one line per row, comma-separated and without
        /// quoting. It replaces the current thread's culture with a copy whose decimal separator is
        /// "." and does not restore the old culture.
        /// </summary>
        private string GenCSV()
        {
            /* To override any other locale configuration that uses a comma as the delimiter */
            CultureInfo newculture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
            newculture.NumberFormat.NumberDecimalSeparator = ".";
            Thread.CurrentThread.CurrentCulture = newculture;

            StringBuilder sb = new StringBuilder();

            /* Begin by writing out the headers */
            string temp = "";
            for (int i = 0; i < Data.Columns.Count; i++)
            {
                temp += Data.Columns[i].ColumnName;
                if (i < (Data.Columns.Count - 1))
                {
                    temp += ",";
                }
            }

            sb.AppendLine(temp);

            for (int i = 0; i < Data.Rows.Count; i++)
            {
                string csvrow = "";

                for (int j = 0; j < Data.Columns.Count; j++)
                {
                    /* Export doubles, bytes and dates */
                    if (Data.Columns[j].DataType == typeof(Double))
                    {
                        if (Data.Rows[i][j] is double)
                        {
                            // Doubles use the column's DataDoubleFormat entry, which exists
                            // because that list has an entry for every value column. An empty cell
                            // holds DBNull rather than a double and writes nothing.
                            csvrow += ((double)(Data.Rows[i][j])).ToString(DataDoubleFormat[j]);
                        }
                    }

                    else if (Data.Columns[j].DataType == typeof(Byte))
                    {
                        if (Data.Rows[i][j] != null)
                        {
                            csvrow += Data.Rows[i][j].ToString();
                        }

                        else
                        {
                            csvrow += "-";
                        }
                    }

                    else if (Data.Columns[j].DataType == typeof(DateTime))
                    {
                        // Times show milliseconds while data_rate is at most 100, and four
                        // fractional digits otherwise. Only the legacy decode sets data_rate.
                        if (data_rate <= 100)
                        {
                            csvrow += ((DateTime)(Data.Rows[i][j])).ToString("yyyy/MM/dd-HH:mm:ss.fff");
                        }

                        else
                        {
                            csvrow += ((DateTime)(Data.Rows[i][j])).ToString("yyyy/MM/dd-HH:mm:ss.ffff");
                        }
                    }

                    if (j < Data.Columns.Count - 1)
                    {
                        csvrow += ",";
                    }
                }

                sb.AppendLine(csvrow);
            }

            return (sb.ToString());
        }

        public DataTable Get_SDL_File_Table()
        {
            return (Data);
        }

        /// <summary>
        /// Leaves QuickData with every row of Data but only its Date Time column.
        /// </summary>
        public void Initialise_QuickData()
        {
            /* Clear any prior data */
            QuickData.Rows.Clear();
            QuickData.Columns.Clear();

            QuickData.Clear();

            /* Add a Date Time Column */
            QuickData_Add_Column(0);
        }

        public void Show_All_QuickData()
        {
            QuickData = Data.Copy();
        }

        /// <summary>
        /// Removes every column except the first from the current QuickData, keeping its rows.
        /// </summary>
        public void Clear_QuickData()
        {
            for (int i = QuickData.Columns.Count - 1; i > 0; i--)
            {
                QuickData.Columns.RemoveAt(i);
            }
        }

        /// <summary>
        /// Records the names of QuickData's current columns in an empty clone, and adds the name of
        /// Data column 'column' when that index is valid. It then recopies all of Data and drops
        /// every column whose name was not recorded. The result keeps Data's column order and
        /// current rows, whatever order the columns were chosen in. An invalid index just refreshes
        /// QuickData from Data.
        /// </summary>
        public void QuickData_Add_Column(int column)
        {
            /* Store the list of existing column names */
            DataTable duplicate = QuickData.Clone();

            /* Add the new entry if valid */
            if ((column >= 0) && (column < Data.Columns.Count))
            {
                DataColumn duplicatecolumn = new DataColumn(Data.Columns[column].ColumnName, Data.Columns[column].DataType);

                if (!duplicate.Columns.Contains(Data.Columns[column].ColumnName))
                {
                    duplicate.Columns.Add(duplicatecolumn);
                }
            }

            /* Clear any prior data */
            QuickData = Data.Copy();

            /* Keep only the columns needed */
            for (int i = QuickData.Columns.Count - 1; i >= 0; i--)
            {
                int counter = 0;

                for (int j = 0; j < duplicate.Columns.Count; j++)
                {
                    if (QuickData.Columns[i].ColumnName.Equals(duplicate.Columns[j].ColumnName))
                    {
                        counter++;
                        break;
                    }
                }

                if (counter == 0)
                {
                    QuickData.Columns.RemoveAt(i);
                }
            }

            duplicate.Dispose();
        }

        /// <summary>
        /// Maps a QuickData column back to Data by name to find its format. Returns "" when no Data
        /// column has that name; column must be a valid QuickData index.
        /// </summary>
        public string Get_QuickData_Column_Format(int column)
        {
            for (int i = 0; i < Data.Columns.Count; i++)
            {
                if (QuickData.Columns[column].ColumnName.Equals(Data.Columns[i].ColumnName))
                {
                    return ((i < DataDoubleFormat.Count) ? DataDoubleFormat[i] : "#########0");
                }
            }

            return ("");
        }

        /// <summary>
        /// Estimates how long a memory of the given size can log, treating each rate as samples per
        /// second. Bytes per second are 2 or 4 per sample per parameter, plus a 4-byte timestamp at
        /// the highest rate, and fifty times the estimated metadata size is held back. Example:
        /// 1,048,576 bytes, ten 16-bit parameters at 100 and two flags give 2400 bytes per second,
        /// 14,100 reserved, 431 seconds and "00hrs:07m:11s".
        /// </summary>
        public static string Get_Projected_Record_Length_in_sec(uint memorysize_bytes, UInt16 parameters, UInt16 flags, ushort[] param_log_rate, ushort[] param_int_units)
        {
            Int64 recordlen = 0;

            int highest_value = 0;

            for (int i = 0; i < parameters; i++)
            {
                if (param_int_units[i] < 100)
                {
                    recordlen += (2 * param_log_rate[i]);
                }

                else
                {
                    recordlen += (4 * param_log_rate[i]);
                }

                if (param_log_rate[i] > highest_value)
                {
                    highest_value = param_log_rate[i];
                }
            }

            /* Add on a timestamp for the highest value */
            recordlen += (4 * highest_value);

            /* Logfile version &device number 4bytes, flash sector size 2 bytes, variables per page 2 bytes, size of variables 1 byte, #of log variables 2bytes, log flags 2 bytes, log flag refs 2 bytes, blank byte */
            Int64 meta = 0;

            /* 80 bytes for metdata */
            meta += 80;

            /* add on parameter units spec */
            meta += parameters;

            /* add on parameters - only specifying the name */
            meta += (parameters * 16);

            /* add on flags - again only specifying the name */
            meta += (flags * 16);

            /* Padding for a safe zone should be able to log for 50 secs */
            Int64 metasize = (meta * 50);

            // A record length of 0, from no parameters or all rates at 0, throws
            // DivideByZeroException. A reserve larger than the memory gives a negative count.
            Int64 lognbrecords = ((memorysize_bytes - metasize) / recordlen);

            TimeSpan logrecordtime = TimeSpan.FromSeconds(lognbrecords);

            // Hours are the whole total, so they can exceed 24 and use more than two digits.
            string timestring = string.Format("{0:d2}hrs:{1:d2}m:{2:d2}s", (int)logrecordtime.TotalHours, logrecordtime.Minutes, logrecordtime.Seconds);

            return (timestring);

        }

        /// <summary>
        /// Unpacks a date from bit fields, least significant first: seconds in bits 0 to 5, minutes
        /// 6 to 11, hours 12 to 16, day 17 to 21, month 22 to 25, and years since 2000 in 26 to 31.
        /// Any field out of range is logged, and the whole result falls back to the fixed date set
        /// below. Checks are per field, so day 31 in a 30-day month still reaches the DateTime
        /// constructor, which throws ArgumentOutOfRangeException.
        /// </summary>
        private DateTime Convert_Epoch_to_Normal_UTC_Time(uint epoch_time)
        {
            int second = (int)(epoch_time & 0x3F);
            int minute = (int)((epoch_time >> 6) & 0x3F);
            int hour = (int)((epoch_time >> 12) & 0x1F);
            int day = (int)((epoch_time >> 17) & 0x1F);
            int month = (int)((epoch_time >> 22) & 0xF);
            int year = (int)((epoch_time >> 26) & 0x3F) + 2000;

            int error = 0;

            if (second > 59)
            {
                Console.WriteLine("Date seconds invalid " + second.ToString());
                error++;
            }

            if (minute > 59)
            {
                Console.WriteLine("Date minutes invalid " + minute.ToString());
                error++;
            }

            if (hour > 23)
            {
                Console.WriteLine("Date hours invalid " + hour.ToString());
                error++;
            }

            if (day == 0 || day > 31)
            {
                Console.WriteLine("Date day invalid " + day.ToString());
                error++;
            }

            if (month == 0 || month > 12)
            {
                Console.WriteLine("Date month invalid " + month.ToString());
                error++;
            }

            if (year < 1970 || year > 2061)
            {
                Console.WriteLine("Date year invalid " + year.ToString());
                error++;
            }

            if (error > 0)
            {
                second = 0;
                minute = 0;
                hour = 0;
                day = 1;
                month = 1;
                year = 2017;
            }

            DateTime timeutc = new DateTime(year, month, day, hour, minute, second);

            return (timeutc);
        }

        /* Raw SDL reading of flash storage */
        private byte Get_Flash_UInt8_and_Conditionally_Step(ref UInt32 position, bool step)
        {
            // Positions are flat addresses across the pages: with 4096-byte pages, position 5000
            // is page 1, offset 904. Reading past the last page returns 0 and leaves position
            // unchanged.
            int tpage = (int)(position / flashsectorsize);
            int tpos = (int)(position % flashsectorsize);

            if ((tpage < RawData.Count) && (tpos < flashsectorsize))
            {
                if (step == true)
                {
                    position++;
                }
                return (RawData[tpage].raw[tpos]);
            }

            return (0);
        }
        /// <summary>
        /// Reads a big-endian 16-bit value and steps 2 when asked. A value starting on a page's
        /// last byte takes its low byte from the start of the next page. When there is no next
        /// page, or the position lies past the data, it returns 0 without stepping.
        /// </summary>
        private UInt16 Get_Flash_UInt16_and_Conditionally_Step(ref UInt32 position, bool step)
        {
            int tpage = (int)(position / flashsectorsize);
            int tpos = (int)(position % flashsectorsize);

            if (tpage < RawData.Count)
            {
                if (tpos < flashsectorsize - 1)
                {
                    if (step == true)
                    {
                        position+=2;
                    }

                    return ((UInt16)((RawData[tpage].raw[tpos] << 8) + RawData[tpage].raw[tpos + 1]));
                }

                else if (tpos == flashsectorsize - 1)
                {
                    if (tpage < RawData.Count - 1)
                    {
                        if (step == true)
                        {
                            position+=2;
                        }

                        return ((UInt16)((RawData[tpage].raw[tpos] << 8) + RawData[tpage + 1].raw[0]));
                    }

                    return (0);
                }

                return (0);
            }

            return (0);

        }
        /// <summary>
        /// Works like the unsigned reader, with the result reinterpreted as signed: 0xFF 0xFE gives
        /// -2.
        /// </summary>
        private Int16 Get_Flash_Int16_and_Conditionally_Step(ref UInt32 position, bool step)
        {
            int tpage = (int)(position / flashsectorsize);
            int tpos = (int)(position % flashsectorsize);

            if (tpage < RawData.Count)
            {
                if (tpos < flashsectorsize - 1)
                {
                    if (step == true)
                    {
                        position+=2;
                    }

                    return ((Int16)((RawData[tpage].raw[tpos] << 8) + RawData[tpage].raw[tpos + 1]));
                }

                else if (tpos == flashsectorsize - 1)
                {
                    if (tpage < RawData.Count - 1)
                    {
                        if (step == true)
                        {
                            position+=2;
                        }

                        return ((Int16)((RawData[tpage].raw[tpos] << 8) + RawData[tpage + 1].raw[0]));
                    }

                    return (0);
                }

                return (0);
            }

            return (0);

        }
        /// <summary>
        /// Reads a big-endian 32-bit value and steps 4 when asked. When fewer than four bytes
        /// remain on the page, the value is completed from the start of the next page, for example
        /// two bytes at the end of one page and two at the start of the next. With no next page it
        /// returns 0 without stepping.
        /// </summary>
        private UInt32 Get_Flash_UInt32_and_Conditionally_Step(ref UInt32 position, bool step)
        {
            int tpage = (int)(position / flashsectorsize);
            int tpos = (int)(position % flashsectorsize);

            if (tpage < RawData.Count)
            {
                if (tpos < flashsectorsize - 3)
                {
                    if (step == true)
                    {
                        position+=4;
                    }

                    return ((UInt32)((UInt32)RawData[tpage].raw[tpos] << 24) + ((UInt32)RawData[tpage].raw[tpos + 1] << 16) + ((UInt32)RawData[tpage].raw[tpos + 2] << 8) + (UInt32)RawData[tpage].raw[tpos + 3]);
                }

                else if (tpos == flashsectorsize - 3)
                {
                    if (tpage < RawData.Count - 1)
                    {
                        if (step == true)
                        {
                            position+=4;
                        }

                        return ((UInt32)((UInt32)RawData[tpage].raw[tpos] << 24) + ((UInt32)RawData[tpage].raw[tpos + 1] << 16) + ((UInt32)RawData[tpage].raw[tpos + 2] << 8) + (UInt32)RawData[tpage + 1].raw[0]);
                    }

                    return (0);
                }
                else if (tpos == flashsectorsize - 2)
                {
                    if (tpage < RawData.Count - 1)
                    {
                        if (step == true)
                        {
                            position+= 4;
                        }

                        return ((UInt32)((UInt32)RawData[tpage].raw[tpos] << 24) + ((UInt32)RawData[tpage].raw[tpos + 1] << 16) + ((UInt32)RawData[tpage + 1].raw[0] << 8) + (UInt32)RawData[tpage + 1].raw[1]);
                    }

                    return (0);
                }
                else if (tpos == flashsectorsize - 1)
                {
                    if (tpage < RawData.Count - 1)
                    {
                        if (step == true)
                        {
                            position+=4;
                        }

                        return ((UInt32)((UInt32)RawData[tpage].raw[tpos] << 24) + ((UInt32)RawData[tpage + 1].raw[0] << 16) + ((UInt32)RawData[tpage + 1].raw[1] << 8) + (UInt32)RawData[tpage + 1].raw[2]);
                    }

                    return (0);
                }

                return (0);
            }

            return (0);

        }
        /// <summary>
        /// Uses the same layout as the unsigned reader. Shifting the first byte into the top bits
        /// makes any value whose first byte is 0x80 or above negative.
        /// </summary>
        private Int32 Get_Flash_Int32_and_Conditionally_Step(ref UInt32 position, bool step)
        {
            int tpage = (int)(position / flashsectorsize);
            int tpos = (int)(position % flashsectorsize);

            if (tpage < RawData.Count)
            {
                if (tpos < flashsectorsize - 3)
                {
                    if (step == true)
                    {
                        position+=4;
                    }

                    return ((Int32)((Int32)RawData[tpage].raw[tpos] << 24) + ((Int32)RawData[tpage].raw[tpos + 1] << 16) + ((Int32)RawData[tpage].raw[tpos + 2] << 8) + (Int32)RawData[tpage].raw[tpos + 3]);
                }

                else if (tpos == flashsectorsize - 3)
                {
                    if (tpage < RawData.Count - 1)
                    {
                        if (step == true)
                        {
                            position+=4;
                        }

                        return ((Int32)((Int32)RawData[tpage].raw[tpos] << 24) + ((Int32)RawData[tpage].raw[tpos + 1] << 16) + ((Int32)RawData[tpage].raw[tpos + 2] << 8) + (Int32)RawData[tpage + 1].raw[0]);
                    }

                    return (0);
                }
                else if (tpos == flashsectorsize - 2)
                {
                    if (tpage < RawData.Count - 1)
                    {
                        if (step == true)
                        {
                            position+=4;
                        }

                        return ((Int32)((Int32)RawData[tpage].raw[tpos] << 24) + ((Int32)RawData[tpage].raw[tpos + 1] << 16) + ((Int32)RawData[tpage + 1].raw[0] << 8) + (Int32)RawData[tpage + 1].raw[1]);
                    }

                    return (0);
                }
                else if (tpos == flashsectorsize - 1)
                {
                    if (tpage < RawData.Count - 1)
                    {
                        if (step == true)
                        {
                            position+=4;
                        }

                        return ((Int32)((Int32)RawData[tpage].raw[tpos] << 24) + ((Int32)RawData[tpage + 1].raw[0] << 16) + ((Int32)RawData[tpage + 1].raw[1] << 8) + (Int32)RawData[tpage + 1].raw[2]);
                    }

                    return (0);
                }

                return (0);
            }

            return (0);

        }

        /// <summary>
        /// Reads length bytes as characters, continuing on the next page when the current one ends.
        /// Each byte is cast straight to a char, so multi-byte UTF-8 sequences are not combined.
        /// Characters that could not be read stay '\0', and an empty string comes back only when
        /// none was read. When stepping, position always moves by length, even past the data.
        /// </summary>
        private string Get_Flash_UTF8_Chars_and_Conditionally_Step(ref UInt32 position, int length, bool step)
        {
            string temp = "";

            char[] tempchars = new char[length];

            int tpage = (int)(position / flashsectorsize);
            int tpos = (int)(position % flashsectorsize);
            int count = 0;

            if (tpage < RawData.Count)
            {
                /* Scroll through to the end of the current page */
                while ((count < length) && tpos + count < flashsectorsize)
                {
                    tempchars[count] = (char)RawData[tpage].raw[tpos + count];
                    count++;
                }

                if ((count < length) && tpage < (RawData.Count - 1))
                {
                    int c2 = 0;
                    while ((count < length) && (c2 < flashsectorsize))
                    {
                        tempchars[count] = (char)RawData[tpage + 1].raw[c2];
                        count++;
                        c2++;
                    }
                }
            }

            if (count > 0)
            {
                temp = new string(tempchars);
            }

            if (step == true)
            {
                position += (UInt32)length;
            }

            return (temp);
        }

        /// <summary>
        /// Adds whole seconds to the Unix epoch in UTC; the legacy header stores its start time
        /// this way.
        /// </summary>
        private DateTime Convert_Unix_Epoch_to_UTC_Time(long epoch_time)
        {
            DateTime origin = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return (origin.AddSeconds((double)epoch_time));
        }
    }
}
