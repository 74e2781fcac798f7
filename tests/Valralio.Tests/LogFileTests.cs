using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using Valralio.SDM;
using Xunit;

namespace Valralio.Tests
{
    public class LogFileTests
    {
        /// <summary>
        /// Each call makes a fresh file name in the temp folder, so tests running side by side
        /// never share a file.
        /// </summary>
        static string Write_Temp(byte[] bytes)
        {
            string path = Path.Combine(Path.GetTempPath(), "valralio-" + Guid.NewGuid().ToString("N") + ".SDL");
            File.WriteAllBytes(path, bytes);
            return path;
        }

        /// <summary>
        /// The file is deleted even when the load assertion fails. The returned LogFile keeps its
        /// decoded table after the file is gone.
        /// </summary>
        static LogFile Load(byte[] bytes)
        {
            string path = Write_Temp(bytes);
            try
            {
                LogFile log = new LogFile();
                Assert.True(log.Load_Binary_SDL_File(path));
                return log;
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// Checks one row against the generator's values for sample k. Speed and TPS are stored in
        /// tenths, so a base of 123 reads as 12.3. Positions are compared after rounding to 7
        /// decimals. Columns 7 and 8 are bits 0 and 1 of the status value.
        /// </summary>
        static void Assert_Sample(DataRow row, int k, int per_lap)
        {
            double lat, lon;
            SdlFiles.Position(k, per_lap, out lat, out lon);
            Assert.Equal((double)SdlFiles.Rpm(k), (double)row[1]);
            Assert.Equal(SdlFiles.Speed_Base(k) / 10.0, (double)row[2], 6);
            Assert.Equal(Math.Round(lat, 7), (double)row[3], 9);
            Assert.Equal(Math.Round(lon, 7), (double)row[4], 9);
            Assert.Equal((double)SdlFiles.Status(k), (double)row[5]);
            Assert.Equal(SdlFiles.Tps_Base(k) / 10.0, (double)row[6], 6);
            Assert.Equal((byte)(SdlFiles.Status(k) & 1), Convert.ToByte(row[7]));
            Assert.Equal((byte)((SdlFiles.Status(k) >> 1) & 1), Convert.ToByte(row[8]));
        }

        static readonly string[] expected_columns =
        {
            "Date Time", "RPM (rpm)", "Ground Speed (km/h)", "GPS Lat (deg)", "GPS Long (deg)", "Status", "TPS (%)", "Engine On   ", "Pit Limiter "
        };

        [Fact]
        public void Legacy_layout_decodes_names_units_values_times_and_flags()
        {
            LogFile log = Load(SdlFiles.Legacy(500, 50, 40));

            Assert.Equal(expected_columns, Columns(log.Data));
            Assert.Equal(50, log.Data.Rows.Count);
            Assert.Equal(10, log.data_rate);
            Assert.Equal("km/h", log.Data.Columns[2].ExtendedProperties["Group"]);
            Assert.Equal("RPMCirc(rpmc)", log.Data.Columns[1].ExtendedProperties["Function"]);

            DateTime start = new DateTime(2023, 11, 14, 22, 13, 20);
            for (int k = 0; k < 50; k++)
            {
                // Samples are 100 ms apart, matching data_rate 10; sample 5 falls at 22:13:20.500.
                Assert.Equal(start.AddMilliseconds(100 * k), (DateTime)log.Data.Rows[k][0]);
                Assert_Sample(log.Data.Rows[k], k, 40);
            }
        }

        [Fact]
        public void New_layout_decodes_every_item_but_the_last_one_reaching_the_end()
        {
            int items;
            LogFile log = Load(SdlFiles.New_Layout(700, 200, out items));

            Assert.Equal(expected_columns, Columns(log.Data));
            // The last item reaches the end of the file and yields no row, so only items - 1 rows
            // are expected.
            Assert.Equal(items - 1, log.Data.Rows.Count);
            Assert.Equal("Input AN0     ", log.Data.Columns[1].ExtendedProperties["Source"]);

            DateTime start = new DateTime(2024, 3, 15, 10, 30, 5);
            for (int k = 0; k < items - 1; k++)
            {
                Assert.Equal(start.AddMilliseconds(100 * k), (DateTime)log.Data.Rows[k][0]);
                Assert_Sample(log.Data.Rows[k], k, 200);
            }
        }

        [Fact]
        public void A_repeated_channel_name_is_numbered_by_its_column()
        {
            byte[] legacy = SdlFiles.Legacy(500, 4, 40);
            byte[] rpm = System.Text.Encoding.ASCII.GetBytes("RPM         ");
            Array.Copy(rpm, 0, legacy, 0x30, 12);               // the second name, Ground Speed
            legacy[0x30 + 12] = 1;                              // in rpm

            // Column 2 now repeats column 1's name and unit, so column 2 is the one given a
            // number.
            Assert.Equal("RPM (rpm)-3", Load(legacy).Data.Columns[2].ColumnName);
        }

        [Fact]
        public void Files_of_a_wrong_length_or_device_are_refused()
        {
            byte[] good = SdlFiles.Legacy(102, 4, 40);

            byte[] longer = new byte[good.Length + 1];
            good.CopyTo(longer, 0);
            byte[] other_device = (byte[])good.Clone();
            other_device[1] = 200;                      // device 456
            int items;
            byte[] aa_wrong_device = SdlFiles.New_Layout(701, 200, out items);

            // Each bad file must be refused and leave RawData empty, so a failed load adds
            // nothing.
            foreach (byte[] bad in new[] { longer, other_device, aa_wrong_device })
            {
                string path = Write_Temp(bad);
                LogFile log = new LogFile();
                Assert.False(log.Load_Binary_SDL_File(path));
                Assert.Empty(log.RawData);
                File.Delete(path);
            }
        }

        [Fact]
        public void Csv_holds_the_decoded_values_in_each_column_format()
        {
            LogFile log = Load(SdlFiles.Legacy(900, 3, 40));

            // GenCSV is private and is reached by reflection. Renaming it breaks this test at run
            // time, not at compile time.
            string csv = (string)typeof(LogFile).GetMethod("GenCSV", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(log, null);
            string[] lines = csv.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

            Assert.Equal(string.Join(",", expected_columns), lines[0]);
            // The header plus one line per sample: 1 + 3.
            Assert.Equal(4, lines.Length);
            double lat, lon;
            SdlFiles.Position(1, 40, out lat, out lon);
            // lines[2] is sample 1, at the start plus 100 ms. Latitude and longitude are rounded
            // to 7 decimals and then printed with 8 in the invariant culture.
            Assert.Equal("2023/11/14-22:13:20.100,3010,0," + Math.Round(lat, 7).ToString("0.00000000", CultureInfo.InvariantCulture) + "," + Math.Round(lon, 7).ToString("0.00000000", CultureInfo.InvariantCulture) + ",1,0.7,1,0", lines[2]);
        }

        static string[] Columns(DataTable t)
        {
            string[] names = new string[t.Columns.Count];
            for (int i = 0; i < names.Length; i++)
            {
                names[i] = t.Columns[i].ColumnName;
            }
            return names;
        }
    }
}
