/*
 * Serializes the in-memory device configuration into one flat byte image.
 * Convert_Settings_To_Array first refreshes per-parameter limits from LogBuffer through
 * Update_Calibration_Values, clears the target, and then writes each section at the offset held in
 * its ADDR_ field. Those sections are settings, limits, chart labels, pages, names, notes,
 * datasets, inputs, outputs, bus items and setups, flags, alarms, interns, math channels, engine
 * log, log rates and racetrack. The DEVICE_ fields set how many rows or items most sections write.
 * The section offsets used here all start at 32768 and the UInt16 counts at zero, so they need
 * device-specific values before conversion for sections to land apart. The collections hold Object
 * and are cast back per section, so a wrongly typed entry makes the conversion throw.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using Valralio.DataTypes;

namespace Valralio.SDM
{
    public partial class Valralio_Config
    {
        /// <summary>
        /// Parameter names separated by pipes, with a pipe also at the very start and end of the
        /// string.
        /// </summary>
        protected string OBD_PARAMS = "|ENGINE_SPEED|MAINS_VOLTAGE_1|MAINS_VOLTAGE_2|MAINS_VOLTAGE_3|RPM|VEHICLE_SPEED|COOLANT_TEMP|INTAKE_TEMP|THROTTLE_POSITION|MAF_RATE|MAP_KPA|FUEL_PRESSURE|FUEL_STATUS_SHORT|FUEL_STATUS_LONG|FUEL_RAIL_PRESSURE|BARO_PRESSURE|AMBIENT_TEMP|ENGINE_OIL_TEMP|ENGINE_FUEL_RATE|ECU_VOLTAGE|RUNNING_TIME|";

        /// <summary>
        /// Device type codes compared against device_type; in the conversion they only decide
        /// whether ECU calibration names are written (codes 300 to 501 and 700).
        /// </summary>
        public const int DEVICE_TYPE_SDM100 = 100;
        public const int DEVICE_TYPE_SDM101 = 101;

        public const int DEVICE_TYPE_SDM102 = 102;

        public const int DEVICE_TYPE_RIM200 = 200;

        public const int DEVICE_TYPE_SDM300 = 300;
        public const int DEVICE_TYPE_SDM301 = 301;

        public const int DEVICE_TYPE_SDM500 = 500;
        public const int DEVICE_TYPE_SDM500GPS = 501;
        public const int DEVICE_TYPE_SDM500PRO = 502;

        public const int DEVICE_TYPE_SDM700 = 700;

        public const int DEVICE_TYPE_VMU900 = 900;


        /// <summary>
        /// Starts at 0, which matches none of the DEVICE_TYPE_ codes, so the ECU-name section is
        /// skipped until a type is assigned.
        /// </summary>
        public int device_type = 0;
        public string device_type_str = "SDM900";

        public int last_u_id = 0;
        public int last_f_id = 0;

        public int show_engine_log_warnings = 0;

        public UInt16 version = 1;      //version 
        public UInt16 device_firmware = 0;


        public Byte[] device_serial = new Byte[12];


        /// <summary>
        /// CAN speed codes: 0 means undefined, and 1 to 5 are the increasing bit rates named.
        /// </summary>
        public const int CANSPEED_UNDEF = 0;
        public const int CANSPEED_125KB = 1;
        public const int CANSPEED_250KB = 2;
        public const int CANSPEED_500KB = 3;
        public const int CANSPEED_1MB = 4;
        public const int CANSPEED_1MB333 = 5;

        /// <summary>
        /// RS232 speed codes: 0 means undefined, and 1 to 7 are the baud rates named.
        /// </summary>
        public const int RS232SPEED_UNDEF = 0;
        public const int RS232SPEED_9600 = 1;
        public const int RS232SPEED_19200 = 2;
        public const int RS232SPEED_38400 = 3;
        public const int RS232SPEED_57600 = 4;
        public const int RS232SPEED_115200 = 5;
        public const int RS232SPEED_128000 = 6;
        public const int RS232SPEED_256000 = 7;


        public int settings_used;


        /// <summary>
        /// Buffers of 65536 bytes cover every 16-bit offset; the default section offsets of 32768
        /// sit at their midpoint.
        /// </summary>
        public byte[] fram_buffer_config_read = new byte[65536];
        public byte[] fram_buffer_config_write = new byte[65536];

        /// <summary>
        /// Sixty-four characters each; conversion writes them as two back-to-back 64-byte blocks at
        /// ADDR_NOTES, keeping each char's low byte.
        /// </summary>
        public char[] notes1 = new char[64];
        public char[] notes2 = new char[64];

        /// <summary>
        /// Typed as Object, so the conversion casts entries back (for example CAN_Buses to
        /// CAN_Protocol, AN_Inputs to ANALOG_Input), and an entry of another type throws there.
        /// </summary>
        public List<Object> CAN_Buses = new List<Object>();
        public List<Object> RS232_Buses = new List<Object>();
        public List<Object> LIN_Buses = new List<Object>();
        public List<Object> AN_Inputs = new List<Object>();
        public List<Object> DI_Inputs = new List<Object>();
        public List<Object> FREQ_Inputs = new List<Object>();
        public List<Object> AUX_Outputs = new List<Object>();
        public List<Object> LED_Outputs = new List<Object>();
        public List<Object> INT_Channels = new List<Object>();
        public List<Object> INT_Flags = new List<Object>();
        public List<Object> ALARMS_Custom = new List<Object>();
        public List<Object> FLAGS_Custom = new List<Object>();
        public List<Object> MATH_Channels = new List<Object>();
        public List<Object> MATH_1D_Tables = new List<Object>();
        public List<Object> MATH_2D_Tables = new List<Object>();
        public List<Object> ENG_LOG_PARAMETERS = new List<Object>();
        public List<Object> Pages_Selection = new List<Object>();
        /// <summary>
        /// A BindingList, unlike the neighbouring List fields, raises change notifications for
        /// bound views; conversion casts its entries to Display_Page_300_500.
        /// </summary>
        public BindingList<Object> Display_Pages = new BindingList<Object>();
        public List<Object> Settings = new List<Object>();

        /// <summary>
        /// LogBuffer entries are Data_Item instances; their reference_idx picks the row in
        /// ecu_limits, ecu_chart_labels and log_graph_fact, and their order sets the order of the
        /// log-rate bytes.
        /// </summary>
        public List<Object> LogBuffer = new List<Object>();
        public List<Object> FlagBuffer = new List<Object>();


        /// <summary>
        /// Rows are settings; columns are value, minimum, maximum and step. Only the first 250
        /// Settings entries fit, and conversion serializes DEVICE_settings_number rows, so that
        /// count must stay within 250.
        /// </summary>
        public short[,] settings = new short[250, 4];
        public string[] settings_labels = new string[250];

        /// <summary>
        /// Indexed by a Data_Item reference_idx (0 to 511); column 0 is the low limit and column 1
        /// the high limit.
        /// </summary>
        public short[,] ecu_limits = new short[512, 2];
        /// <summary>
        /// Columns 0 to 2 receive gauge low, mid and high in Update_Calibration_Values; all four
        /// columns are serialized.
        /// </summary>
        public short[,] ecu_chart_labels = new short[512, 4];
        protected byte[] data_log_rates = new byte[512];

        public byte pages_total = 0;
        /// <summary>
        /// Refreshed from the page labels during conversion, one entry for each existing display
        /// page.
        /// </summary>
        public string[] page_names = new string[48];
        /// <summary>
        /// Twenty review datasets of six 16-bit values each, serialized as 12-byte records.
        /// </summary>
        public UInt16[,] datasets = new ushort[20, 6];

        public RaceTrack racetrack = new RaceTrack();


        /// <summary>
        /// Review minimum and maximum per reference_idx, serialized as 4-byte records.
        /// </summary>
        public short[,] log_graph_fact = new short[512, 2];

        /// <summary>
        /// Every section offset starts at 32768, so until device-specific offsets are assigned, all
        /// sections would be written over one another at the same place.
        /// </summary>
        public int ADDR_SETTINGS = 32768;
        public int ADDR_PARAMETER_LIMITS = 32768;
        public int ADDR_CHART_LABELS = 32768;
        public int ADDR_PAGES_LIST = 32768;
        public int ADDR_PAGES_CONFIG = 32768;
        public int ADDR_PAGES_TOTAL = 32768;
        public int ADDR_PAGES_CUSTOM_CONFIG = 32768;
        public int ADDR_REVIEW_DATASETS = 32768;
        public int ADDR_REVIEW_GRAPH_FACTORS = 32768;
        public int ADDR_ANALOGS = 32768;
        public int ADDR_DIGITALS = 32768;
        public int ADDR_FREQUENCY = 32768;
        public int ADDR_AUX = 32768;
        public int ADDR_LEDS = 32768;
        public int ADDR_PAGE_NAMES = 32768;
        public int ADDR_CAN_RX = 32768;
        public int ADDR_CAN_SETUP = 32768;
        public int ADDR_CAN_TX = 32768;
        public int ADDR_INTERNS = 32768;
        public int ADDR_CUSTOM_RS232 = 32768;
        public int ADDR_CUSTOM_LIN = 32768;
        public int ADDR_RS232_SETUP = 32768;
        public int ADDR_ECU_CAL_NAMES = 32768;
        public int ADDR_NOTES = 32768;
        public int ADDR_CAN_RS232_MODES = 32768;
        public int ADDR_MATH_CHANNELS = 32768;
        public int ADDR_MATH_1D_TABLES = 32768;
        public int ADDR_MATH_2D_TABLES = 32768;
        public int ADDR_FLAGS_CUSTOM = 32768;
        public int ADDR_ALARMS_CUSTOM = 32768;
        public int ADDR_ACCEL_OFFSET_LONG = 32768;
        public int ADDR_ACCEL_OFFSET_LAT = 32768;
        public int ADDR_ACCEL_OFFSET_VERT = 32768;
        public int ADDR_TRACK_DATA = 32768;
        public int ADDR_ENG_LOG_PARAMETERS = 32768;
        public int ADDR_LOG_RATES_SETUP = 32768;

        public int ADDR_SETTINGS_RANGE_START = 0;
        public int ADDR_SETTINGS_RANGE_END = 0;

        public int ADDR_FILE_DIRECTORY = 32768;

        public int ADDR_PERFORMANCE = 32768;
        public int ADDR_ENGINE_LOG = 32768;
        public int ADDR_OPTIONS = 32768;
        public int ADDR_INPUTS_CAL_DATA = 32768;

        public UInt16 ADDR_ENGINE_LOG_OFFSET_ODO = 0;
        public UInt16 ADDR_ENGINE_LOG_OFFSET_TRIP1 = 0;
        public UInt16 ADDR_ENGINE_LOG_OFFSET_TRIP2 = 0;
        public UInt16 ADDR_ENGINE_LOG_OFFSET_TRIP3 = 0;
        public UInt16 ADDR_ENGINE_LOG_OFFSET_TRIP4 = 0;
        public UInt16 ADDR_ENGINE_LOG_OFFSET_ENGHOUR = 0;
        public UInt16 ADDR_ENGINE_LOG_OFFSET_DATETIME = 0;
        public UInt16 ADDR_ENGINE_LOG_OFFSET_ALARMS_LOG = 0;
        public UInt16 ADDR_ENGINE_LOG_OFFSET_ALARMS_LOG_IDX = 0;
        public UInt16 ADDR_ENGINE_LOG_OFFSET_ALARMS_ACCU = 0;
        public UInt16 ADDR_ENGINE_LOG_OFFSET_MAXMIN = 0;
        public UInt16 ADDR_ENGINE_LOG_OFFSET_ACCU = 0;

        /// <summary>
        /// Device capacities and counts; each UInt16 starts at zero, which makes any loop that is
        /// bounded by one of them write nothing.
        /// </summary>
        public UInt16 DEVICE_alarms_log_cnt = 0;
        public UInt16 DEVICE_alarms_log_accu = 0;
        public UInt16 DEVICE_settings_number = 0;
        public UInt16 DEVICE_logbuffer_size = 0;
        public UInt16 DEVICE_logbuffer_empty_index = 0;
        public UInt16 DEVICE_flagbuffer_size = 0;
        public UInt16 DEVICE_display_parameters_limits = 0;
        public UInt16 DEVICE_display_parameter_chart_labels = 0;
        public UInt16 DEVICE_log_graph_factors = 0;
        /// <summary>
        /// Bytes reserved per display page record; with DEVICE_bytes_per_page_setting 1, each byte
        /// holds one setting, and with 2, each byte pair holds one 16-bit setting.
        /// </summary>
        public UInt16 DEVICE_bytes_per_page_configuration = 0;
        public Byte DEVICE_bytes_per_page_setting = 1;
        public UInt16 DEVICE_max_pages_number = 0;
        public UInt16 DEVICE_max_custom_pages_number = 0;
        public UInt16 DEVICE_review_datasets_number = 0;
        public UInt16 DEVICE_max_can_rx_items = 0;
        public UInt16 DEVICE_max_can_tx_messages = 0;
        public UInt16 DEVICE_max_rs232_rx_items = 0;
        public UInt16 DEVICE_max_lin_rx_items = 0;
        public UInt16 DEVICE_display_type = 0;
        public Byte DEVICE_max_log_rate = 12;
        public Boolean DEVICE_variable_logging = false;


        /// <summary>
        /// Constructor
        /// </summary>
        public Valralio_Config()
        {


        }


        /// <summary>
        /// Builds the whole configuration image in target. As side effects it updates the RX/TX
        /// counts on the bus hardware and the port on each CAN TX message. target must reach the
        /// highest offset written; otherwise an index or Array.Copy throws.
        /// </summary>
        public void Convert_Settings_To_Array(ref Byte[] target)
        {

            // Must run first: it refreshes ecu_limits, ecu_chart_labels and log_graph_fact from
            // LogBuffer, and the limit, label and graph-factor sections below serialize those
            // arrays.
            Update_Calibration_Values();

            int i = 0;
            int m = 0;
            int p = 0;
            int s = 0;
            int x = 0;
            byte[] fram_data;

            // Clear output buffer
            for (int row = 0; row < target.Length; row++)
            {
                // Clearing leaves every byte that no section writes at 0, such as the thirteenth
                // byte of each page-name record and bytes 5 to 7 of the mode table.
                target[row] = 0;
            }

            // Copy values from Settings into settings array uint16 value of settings
            for (int row = 0; (row < this.Settings.Count); row++)
            {
                // Settings beyond row 249 are dropped because the array has 250 rows.
                if (row < this.settings.GetLength(0))
                {
                    settings[row, 0] = ((Valralio_Device_Setting)Settings[row]).Get_num_Value();
                    settings[row, 1] = ((Valralio_Device_Setting)Settings[row]).Get_num_Min();
                    settings[row, 2] = ((Valralio_Device_Setting)Settings[row]).Get_num_Max();
                    settings[row, 3] = ((Valralio_Device_Setting)Settings[row]).Get_num_Step();
                }
            }


            for (int row = 0; (row < DEVICE_settings_number); row++)
            {
                // Eight bytes per setting (value, min, max, step), so setting 3 starts at
                // ADDR_SETTINGS + 24.
                i = ADDR_SETTINGS + (row * 8);

                Valralio.DataTypes.Data_Item.TwoBytesFromShort(settings[row, 0], out target[i + 0], out target[i + 1]);
                Valralio.DataTypes.Data_Item.TwoBytesFromShort(settings[row, 1], out target[i + 2], out target[i + 3]);
                Valralio.DataTypes.Data_Item.TwoBytesFromShort(settings[row, 2], out target[i + 4], out target[i + 5]);
                Valralio.DataTypes.Data_Item.TwoBytesFromShort(settings[row, 3], out target[i + 6], out target[i + 7]);
            }

            //   From ECU product frame write :
            for (int row = 0; (row < DEVICE_display_parameters_limits); row++)
            {
                // Four bytes per parameter: the low limit, then the high limit.
                i = ADDR_PARAMETER_LIMITS + (row * 4);
                Valralio.DataTypes.Data_Item.TwoBytesFromShort(ecu_limits[row, 0], out target[i + 0], out target[i + 1]);
                Valralio.DataTypes.Data_Item.TwoBytesFromShort(ecu_limits[row, 1], out target[i + 2], out target[i + 3]);
            }

            for (int row = 0; (row < DEVICE_display_parameter_chart_labels); row++)
            {
                // Eight bytes per row, one short for each of the four label columns.
                i = ADDR_CHART_LABELS + (row * 8);
                Valralio.DataTypes.Data_Item.TwoBytesFromShort(ecu_chart_labels[row, 0], out target[i + 0], out target[i + 1]); ;
                Valralio.DataTypes.Data_Item.TwoBytesFromShort(ecu_chart_labels[row, 1], out target[i + 2], out target[i + 3]); ;
                Valralio.DataTypes.Data_Item.TwoBytesFromShort(ecu_chart_labels[row, 2], out target[i + 4], out target[i + 5]); ;
                Valralio.DataTypes.Data_Item.TwoBytesFromShort(ecu_chart_labels[row, 3], out target[i + 6], out target[i + 7]); ;
            }

            // The page count is stored in a single byte, so counts above 255 wrap.
            target[ADDR_PAGES_TOTAL] = (byte)this.Display_Pages.Count;

            for (int row = 0; (row < this.Display_Pages.Count); row++)
            {
                // One byte per page holding its REF_IDX, in Display_Pages order.
                i = ADDR_PAGES_LIST + row;
                target[i] = (byte)(((Display_Page_300_500)this.Display_Pages[row]).REF_IDX);
            }

            for (int row = 0; (row < this.Display_Pages.Count); row++)
            {
                // Steps through the page record by the setting width. With width 1, byte n takes
                // raw setting n. With width 2, an 8-byte record gives offsets 0, 2, 4 and 6 and
                // raw settings 0 to 3, each stored high byte first. Other widths write nothing.
                for (int bytes = 0; bytes < DEVICE_bytes_per_page_configuration; bytes += DEVICE_bytes_per_page_setting)
                {
                    i = ADDR_PAGES_CONFIG + (row * DEVICE_bytes_per_page_configuration) + bytes;
                    if (DEVICE_bytes_per_page_setting == 1)
                    {
                        target[i] = (byte)(((Display_Page_300_500)this.Display_Pages[row]).Get_Raw_Setting_Value(bytes));
                    }
                    else if (DEVICE_bytes_per_page_setting == 2)
                    {
                        target[i + 0] = (Byte)(((Display_Page_300_500)this.Display_Pages[row]).Get_Raw_Setting_Value(bytes / 2) >> 8);
                        target[i + 1] = (Byte)(((Display_Page_300_500)this.Display_Pages[row]).Get_Raw_Setting_Value(bytes / 2) & 0xFF);
                    }
                }
            }

            for (int page_num = 0; page_num < DEVICE_max_pages_number; page_num++)
            {
                i = ADDR_PAGE_NAMES + (page_num * 13);

                try
                {
                    if (page_num < this.Display_Pages.Count)
                    {
                        page_names[page_num] = (this.Display_Pages[page_num] as Display_Page_300_500).label;
                        // ASCII encoding turns non-ASCII characters into '?', and a null label
                        // makes GetBytes throw, which lands in the catch below.
                        Byte[] chars_data_raw = System.Text.Encoding.ASCII.GetBytes(page_names[page_num]);
                        for (int ch = 0; ch < 12; ch++)
                        {
                            if (ch < chars_data_raw.Length) target[i++] = chars_data_raw[ch];
                            else

                                target[i++] = 0x20;
                        }
                    }
                    else
                        for (int ch = 0; ch < 12; ch++) { target[i++] = 0x20; }
                }
                catch (Exception)
                {
                    // On an exception, space bytes are written and the exception is rethrown, so
                    // conversion stops and the caller receives it.
                    target[i++] = 0x20;
                    target[i++] = 0x20;
                    target[i++] = 0x20;
                    target[i++] = 0x20;
                    target[i++] = 0x20;
                    target[i++] = 0x20;
                    target[i++] = 0x20;
                    target[i++] = 0x20;
                    target[i++] = 0x20;
                    target[i++] = 0x20;
                    target[i++] = 0x20;
                    target[i++] = 0x20;
                    throw;
                }
            }

            // ECU calibration names are written only for codes 300 through 501 and for 700, so
            // code 502 and all other types skip this section.
            if ((device_type >= DEVICE_TYPE_SDM300 && device_type <= DEVICE_TYPE_SDM500GPS) || device_type == DEVICE_TYPE_SDM700)           // convert ECU names
            {
                for (int row = 0; (row < this.Display_Pages.Count); row++)
                {
                    // Only the first page with REF_IDX 211 is used; the break below ends the
                    // search after it.
                    if (((Display_Page_300_500)this.Display_Pages[row]).REF_IDX == 211)
                    {
                        // Settings from index 1 onward become names, and setting n goes to 16-byte
                        // slot n-1.
                        for (int row2 = 1; (row2 < ((Display_Page_300_500)this.Display_Pages[row]).Settings.Count); row2++)
                        {
                            i = ADDR_ECU_CAL_NAMES + ((row2 - 1) * 16);
                            string final_name = ((Display_Page_300_500)this.Display_Pages[row]).Settings[row2].VALUE;
                            final_name = final_name.Trim();
                            Char[] chars_data_raw = final_name.ToCharArray();
                            // Each slot is cleared, then at most 15 characters are copied and byte
                            // 15 is set to 0, so every name ends in a zero. For example, "  Boost
                            // " trims to five bytes followed by eleven zeros. Casting char to byte
                            // keeps only the low 8 bits.
                            for (int ch = 0; ch < 16; ch++) target[i + ch] = 0;

                            for (int ch = 0; ch < chars_data_raw.Length; ch++)
                            {
                                char hh = chars_data_raw[ch];
                                if (ch < 15) target[i + ch] = (Byte)(hh);
                            }
                            target[i + 15] = (byte)0;
                        }
                        break;
                    }
                }
            }


            // Two 64-byte note blocks back to back, one byte per char.
            i = ADDR_NOTES;
            for (int j1 = 0; j1 < notes1.Length; j1++)
            {
                char hh = notes1[j1];
                target[i + j1] = (Byte)(hh);
            }

            i = ADDR_NOTES + 64;
            for (int j1 = 0; j1 < notes2.Length; j1++)
            {
                char hh = notes2[j1];
                target[i + j1] = (Byte)(hh);
            }

            // LOGGING PARAMETERS ******************************
            for (int row = 0; (row < DEVICE_review_datasets_number); row++)
            {
                // Twelve bytes per dataset: its six 16-bit values in column order.
                i = ADDR_REVIEW_DATASETS + (row * 12);
                Valralio.DataTypes.Data_Item.TwoBytesFromUShort(datasets[row, 0], out target[i + 0], out target[i + 1]);
                Valralio.DataTypes.Data_Item.TwoBytesFromUShort(datasets[row, 1], out target[i + 2], out target[i + 3]);
                Valralio.DataTypes.Data_Item.TwoBytesFromUShort(datasets[row, 2], out target[i + 4], out target[i + 5]);
                Valralio.DataTypes.Data_Item.TwoBytesFromUShort(datasets[row, 3], out target[i + 6], out target[i + 7]);
                Valralio.DataTypes.Data_Item.TwoBytesFromUShort(datasets[row, 4], out target[i + 8], out target[i + 9]);
                Valralio.DataTypes.Data_Item.TwoBytesFromUShort(datasets[row, 5], out target[i + 10], out target[i + 11]);
            }

            for (int row = 0; (row < DEVICE_log_graph_factors); row++)
            {
                i = ADDR_REVIEW_GRAPH_FACTORS + (row * 4);
                Valralio.DataTypes.Data_Item.TwoBytesFromShort(log_graph_fact[row, 0], out target[i + 0], out target[i + 1]);
                Valralio.DataTypes.Data_Item.TwoBytesFromShort(log_graph_fact[row, 1], out target[i + 2], out target[i + 3]);
            }

            // ANALOGS **************************

            i = ADDR_ANALOGS;
            // Fixed-size records copied in list order: 144 bytes per analog input, 16 per digital
            // input and 32 per frequency input.
            foreach (ANALOG_Input item in this.AN_Inputs)
            {
                Byte[] fram_data_part = new Byte[144];
                item.Get_Item_In_Raw_Format(ref fram_data_part);
                System.Array.Copy(fram_data_part, 0, target, i, 144);
                i += 144;
            }

            // DIGITAL **************************
            i = ADDR_DIGITALS;
            foreach (DIGITAL_Input item in this.DI_Inputs)
            {
                Byte[] fram_data_part = new Byte[16];
                item.Get_Item_In_Raw_Format(ref fram_data_part);
                System.Array.Copy(fram_data_part, 0, target, i, 16);
                i += 16;
            }

            // FREQUENCY ************************
            i = ADDR_FREQUENCY;
            foreach (FREQUENCY_Input item in this.FREQ_Inputs)
            {
                Byte[] fram_data_part = new Byte[32];
                item.Get_Item_In_Raw_Format(ref fram_data_part);
                System.Array.Copy(fram_data_part, 0, target, i, 32);
                i += 32;
            }

            // AUX 2 ****************************
            i = ADDR_AUX;
            // The first entry decides whether the list is read as AUX_Output or AUX2_Output, and
            // every entry must then be that type or the foreach cast throws. Each item's
            // bytes_per_aux_in_fram sets its record size.
            if (AUX_Outputs.Count > 0)
            {
                if(AUX_Outputs[0] is AUX_Output)
                {
                    foreach (AUX_Output aux in this.AUX_Outputs)
                    {
                        Byte[] fram_data_part = new Byte[aux.bytes_per_aux_in_fram];
                        aux.Get_Item_In_Raw_Format(ref fram_data_part);
                        System.Array.Copy(fram_data_part, 0, target, i, aux.bytes_per_aux_in_fram);
                        i += aux.bytes_per_aux_in_fram;
                    }
                }
                else if(AUX_Outputs[0] is AUX2_Output)
                {
                    foreach (AUX2_Output aux in this.AUX_Outputs)
                    {
                        Byte[] fram_data_part = new Byte[aux.bytes_per_aux_in_fram];
                        aux.Get_Item_In_Raw_Format(ref fram_data_part);
                        System.Array.Copy(fram_data_part, 0, target, i, aux.bytes_per_aux_in_fram);
                        i += aux.bytes_per_aux_in_fram;
                    }
                }

            }

            // LEDS *****************************
            i = ADDR_LEDS;
            // The LED record size comes from each item's bytes_per_led_rgb_in_fram.
            if (LED_Outputs.Count > 0)
            {
                foreach (LED_RGB led in this.LED_Outputs)
                {
                    Byte[] fram_data_part = new Byte[led.bytes_per_led_rgb_in_fram];
                    led.Get_Item_In_Raw_Format(ref fram_data_part);
                    System.Array.Copy(fram_data_part, 0, target, i, led.bytes_per_led_rgb_in_fram);
                    i += led.bytes_per_led_rgb_in_fram;
                }
            }
            // CAN RX ***************************
            i = ADDR_CAN_RX;
            // m counts across all CAN buses, so DEVICE_max_can_rx_items is one cap shared by every
            // bus; items past it are skipped.
            m = 0;
            foreach (CAN_Protocol bus in this.CAN_Buses)
            {
                foreach (CAN_Data_Item item in bus.rx_list)
                {
                    if (m < DEVICE_max_can_rx_items)
                    {
                        Byte[] fram_data_part = new Byte[32];
                        item.Get_Item_In_Raw_Format(ref fram_data_part);
                        System.Array.Copy(fram_data_part, 0, target, i, 32);
                        i += 32;
                        m++;
                    }
                }
                // The hardware count is taken from the bus's whole rx_list, cast to a byte, not
                // from the number of items written.
                bus.hardware.CAN_RX_Items = (byte)(bus.rx_list.Count);
            }
            // CAN TX ***************************
            i = ADDR_CAN_TX;
            p = 0;
            foreach (CAN_Protocol bus in this.CAN_Buses)
            {
                foreach (CAN_TX_Message item in bus.tx_list)
                {
                    if (p < DEVICE_max_can_tx_messages)
                    {
                        Byte[] fram_data_part = new Byte[48];
                        // Each message gets its bus's CAN_Port before serialization, so its
                        // 48-byte record carries that port.
                        item.port = bus.hardware.CAN_Port;
                        item.Get_Item_In_Raw_Format(ref fram_data_part);
                        System.Array.Copy(fram_data_part, 0, target, i, 48);
                        i += 48;
                        p++;
                    }
                }
                // As with RX, the count comes from the whole tx_list, while
                // DEVICE_max_can_tx_messages caps the records written across all buses.
                bus.hardware.CAN_TX_Messages = (byte)(bus.tx_list.Count);
            }
            // CAN Setup *************************
            i = ADDR_CAN_SETUP;
            // One 32-byte hardware setup record per CAN bus, in list order.
            foreach (CAN_Protocol bus in this.CAN_Buses)
            {
                Byte[] fram_data_part = new Byte[32];
                bus.hardware.Get_Item_In_Raw_Format(ref fram_data_part);
                System.Array.Copy(fram_data_part, 0, target, i, 32);
                i += 32;
            }
            // Custom RS232 Data
            i = ADDR_CUSTOM_RS232;
            // RS232 receive items share the cap DEVICE_max_rs232_rx_items across all buses, at 32
            // bytes per item.
            s = 0;
            foreach (RS232_Protocol bus in this.RS232_Buses)
            {
                foreach (RS232_Data_Item item in bus.rx_list)
                {
                    if (s < DEVICE_max_rs232_rx_items)
                    {
                        Byte[] fram_data_part = new Byte[32];
                        item.Get_Item_In_Raw_Format(ref fram_data_part);
                        System.Array.Copy(fram_data_part, 0, target, i, 32);
                        i += 32;
                        s++;
                    }
                }
                bus.hardware.RS232_RX_Items = (byte)(bus.rx_list.Count);
            }
            i = ADDR_RS232_SETUP;
            foreach (RS232_Protocol bus in this.RS232_Buses)
            {
                Byte[] fram_data_part = new Byte[32];
                bus.hardware.Get_Item_In_Raw_Format(ref fram_data_part);
                System.Array.Copy(fram_data_part, 0, target, i, 32);
                i += 32;
            }

            // Custom LIN Data
            i = ADDR_CUSTOM_LIN;
            x = 0;
            // LIN buses hold RS232_Data_Item entries and fill RS232_RX_Items on their hardware;
            // DEVICE_max_lin_rx_items is their shared cap.
            foreach (LIN_Protocol bus in this.LIN_Buses)
            {
                foreach (RS232_Data_Item item in bus.rx_list)
                {
                    if (x < DEVICE_max_lin_rx_items)
                    {
                        Byte[] fram_data_part = new Byte[32];
                        item.Get_Item_In_Raw_Format(ref fram_data_part);
                        System.Array.Copy(fram_data_part, 0, target, i, 32);
                        i += 32;
                        x++;
                    }
                }
                bus.hardware.RS232_RX_Items = (byte)(bus.rx_list.Count);
            }
            // LIN setup records start one 32-byte slot after ADDR_RS232_SETUP, directly after the
            // first RS232 setup record.
            i = ADDR_RS232_SETUP + 32;
            foreach (LIN_Protocol bus in this.LIN_Buses)
            {
                Byte[] fram_data_part = new Byte[32];
                bus.hardware.Get_Item_In_Raw_Format(ref fram_data_part);
                System.Array.Copy(fram_data_part, 0, target, i, 32);
                i += 32;
            }

            // CUSTOM FLAGS START
            i = ADDR_FLAGS_CUSTOM;
            if (FLAGS_Custom.Count > 0)
            {
                // Flags and alarms both use CUSTOM_Flag records, each sized by its own
                // bytes_per_flag_in_fram.
                foreach (CUSTOM_Flag flag in this.FLAGS_Custom)
                {
                    Byte[] fram_data_part = new Byte[flag.bytes_per_flag_in_fram];
                    flag.Get_Item_In_Raw_Format(ref fram_data_part);
                    System.Array.Copy(fram_data_part, 0, target, i, flag.bytes_per_flag_in_fram);
                    i += flag.bytes_per_flag_in_fram;
                }
            }
            // CUSTOM FLAGS END
            // CUSTOM ALARMS START
            i = ADDR_ALARMS_CUSTOM;
            if (ALARMS_Custom.Count > 0)
            {
                foreach (CUSTOM_Flag flag in this.ALARMS_Custom)
                {
                    Byte[] fram_data_part = new Byte[flag.bytes_per_flag_in_fram];
                    flag.Get_Item_In_Raw_Format(ref fram_data_part);
                    System.Array.Copy(fram_data_part, 0, target, i, flag.bytes_per_flag_in_fram);
                    i += flag.bytes_per_flag_in_fram;
                }
            }
            // CUSTOM ALARMS END

            // Interns
            i = ADDR_INTERNS;
            // Sixteen bytes per internal channel.
            foreach (INTERN_Channel item in this.INT_Channels)
            {
                Byte[] fram_data_part = new Byte[16];
                item.Get_Item_In_Raw_Format(ref fram_data_part);
                System.Array.Copy(fram_data_part, 0, target, i, 16);
                i += 16;
            }

            // CAN & RS232 & LIN Configuration
            i = ADDR_CAN_RS232_MODES;

            // Mode table: bytes 0 to 3 hold the rx_mode of up to four CAN buses, byte 4 the first
            // RS232 bus and byte 8 the first LIN bus. An absent bus gives 0.
            if (this.CAN_Buses.Count > 0) target[i] = (byte)((this.CAN_Buses[0] as CAN_Protocol).rx_mode);
            else                          target[i] = (byte)0;

            if (this.CAN_Buses.Count > 1) target[i + 1] = (byte)((this.CAN_Buses[1] as CAN_Protocol).rx_mode);
            else                          target[i + 1] = (byte)0;

            if (this.CAN_Buses.Count > 2) target[i + 2] = (byte)((this.CAN_Buses[2] as CAN_Protocol).rx_mode);
            else                          target[i + 2] = (byte)0;


            if (this.CAN_Buses.Count > 3) target[i + 3] = (byte)((this.CAN_Buses[3] as CAN_Protocol).rx_mode);
            else                          target[i + 3] = (byte)0;

            if (this.RS232_Buses.Count > 0) target[i + 4] = (byte)((this.RS232_Buses[0] as RS232_Protocol).rx_mode);
            else                            target[i + 4] = (byte)0;

            if (this.LIN_Buses.Count > 0) target[i + 8] = (byte)((this.LIN_Buses[0] as LIN_Protocol).rx_mode);
            else                            target[i + 8] = (byte)0;



            // MATH Channels
            i = ADDR_MATH_CHANNELS;
            // Forty-eight bytes per math channel.
            foreach (MATH_Channel item in this.MATH_Channels)
            {
                Byte[] fram_data_part = new Byte[48];
                item.Get_Item_In_Raw_Format(ref fram_data_part);
                System.Array.Copy(fram_data_part, 0, target, i, 48);
                i += 48;
            }

            // ENGINE LOG PARAMETERS *************************
            i = ADDR_ENG_LOG_PARAMETERS;
            // Every record uses the type-wide size Engine_Log_Item.bytes_in_fram.
            foreach (Engine_Log_Item item in this.ENG_LOG_PARAMETERS)
            {
                Byte[] fram_data_part = new Byte[Engine_Log_Item.bytes_in_fram];
                item.Get_Item_In_Raw_Format(ref fram_data_part);
                System.Array.Copy(fram_data_part, 0, target, i, Engine_Log_Item.bytes_in_fram);
                i += Engine_Log_Item.bytes_in_fram;
            }

            // Written only when DEVICE_variable_logging is set: one rate byte per LogBuffer entry,
            // in list order from ADDR_LOG_RATES_SETUP.
            if (DEVICE_variable_logging)
            {
                i = ADDR_LOG_RATES_SETUP;
                for (int row = 0; (row < LogBuffer.Count); row++)
                {
                    target[i + row] = ((Valralio.DataTypes.Data_Item)LogBuffer[row]).log_rate;
                }


            }

            // RACETRACK *************************************

            i = ADDR_TRACK_DATA;
            // The racetrack fills a fixed 400-byte block at ADDR_TRACK_DATA.
            fram_data = new byte[400];
            racetrack.Get_Item_In_Raw_Format(ref fram_data);
            System.Array.Copy(fram_data, 0, target, i, 400);
        }



        /// <summary>
        /// Runs Compile_Configuration, then copies each LogBuffer item's limits, gauge points and
        /// review range into the rows named by its reference_idx. A reference_idx outside 0 to 511
        /// throws IndexOutOfRangeException, and when two items share an index the later one wins.
        /// </summary>
        private void Update_Calibration_Values()
        {
            Compile_Configuration();

            int i = 0;
            //Update calibration values of limits


            while (i < this.LogBuffer.Count)
            {
                Valralio.DataTypes.Data_Item item = (Valralio.DataTypes.Data_Item)LogBuffer[i];
                this.ecu_limits[item.reference_idx, 0] = item.limit_low;
                this.ecu_limits[item.reference_idx, 1] = item.limit_high;
                this.ecu_chart_labels[item.reference_idx, 0] = item.gauge_low;
                this.ecu_chart_labels[item.reference_idx, 1] = item.gauge_mid;
                this.ecu_chart_labels[item.reference_idx, 2] = item.gauge_high;
                this.log_graph_fact[item.reference_idx, 0] = item.review_min;
                this.log_graph_fact[item.reference_idx, 1] = item.review_max;
                i++;
            }
        }



    }
}
