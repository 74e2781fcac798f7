using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Valralio.DataTypes;

namespace Valralio.SDM
{
    /// <summary>
    /// The members the other pieces of Valralio_Config call that none of them holds: the function
    /// lists, the built-in flags, the linking steps of Compile_Configuration and the serial and LIN
    /// protocol loaders.
    /// </summary>
    public partial class Valralio_Config
    {
        /// <summary>
        /// The folder the last configuration was opened from; shared by every open.
        /// </summary>
        public static string last_file_location = "";

        /// <summary>
        /// Label and units of the SDM500GPS internal channels, in the order it adds them.
        /// </summary>
        protected static string IDII1_ = "Internal 1", IDII1__ = "";
        protected static string IDII2_ = "Internal 2", IDII2__ = "";
        protected static string IDII3_ = "Internal 3", IDII3__ = "";
        protected static string IDII4_ = "Internal 4", IDII4__ = "";
        protected static string IDII5_ = "Internal 5", IDII5__ = "";
        protected static string IDII6_ = "Internal 6", IDII6__ = "";
        protected static string IDII7_ = "Internal 7", IDII7__ = "";
        protected static string IDII8_ = "Internal 8", IDII8__ = "";
        protected static string IDII9_ = "Internal 9", IDII9__ = "";
        protected static string IDII10_ = "Internal 10", IDII10__ = "";
        protected static string IDII11_ = "Internal 11", IDII11__ = "";
        protected static string IDII12_ = "Internal 12", IDII12__ = "";
        protected static string IDII13_ = "Internal 13", IDII13__ = "";
        protected static string IDII14_ = "Internal 14", IDII14__ = "";
        protected static string IDII15_ = "Internal 15", IDII15__ = "";
        protected static string IDII16_ = "Internal 16", IDII16__ = "";
        protected static string IDII17_ = "Internal 17", IDII17__ = "";
        protected static string IDII18_ = "Internal 18", IDII18__ = "";
        protected static string IDII19_ = "Internal 19", IDII19__ = "";
        protected static string IDII20_ = "Internal 20", IDII20__ = "";
        protected static string IDII21_ = "Internal 21", IDII21__ = "";
        protected static string IDII22_ = "Internal 22", IDII22__ = "";
        protected static string IDII23_ = "Internal 23", IDII23__ = "";
        protected static string IDII24_ = "Internal 24", IDII24__ = "";
        protected static string IDII25_ = "Internal 25", IDII25__ = "";
        protected static string IDII26_ = "Internal 26", IDII26__ = "";
        protected static string IDII27_ = "Internal 27", IDII27__ = "";
        protected static string IDII28_ = "Internal 28", IDII28__ = "";
        protected static string IDII29_ = "Internal 29", IDII29__ = "";
        protected static string IDII30_ = "Internal 30", IDII30__ = "";
        protected static string IDII31_ = "Internal 31", IDII31__ = "";
        protected static string IDII32_ = "Internal 32", IDII32__ = "";
        protected static string IDII33_ = "Internal 33", IDII33__ = "";

        /// <summary>
        /// Folder, under the program's folder, of the protocol files the serial and LIN loaders read.
        /// </summary>
        public const string PROTOCOLS_FOLDER = "Protocols";

        /// <summary>
        /// Channel functions of the SDM300 and SDM500 families: entry 0 is "no function", then the
        /// device's function names.
        /// </summary>
        protected void Add_SDM300500_Functions()
        {
            Data_Item.Channel_Functions.Clear();
            Data_Item.Channel_Functions.Add("None");
            Data_Item.Channel_Functions.AddRange(SDM_500GPS_Config.functionnames);
        }

        /// <summary>
        /// Channel functions of the SDM700: entry 0 is "no function", then the device's function names.
        /// </summary>
        protected void Add_SDM700_Functions()
        {
            Data_Item.Channel_Functions.Clear();
            Data_Item.Channel_Functions.Add("None");
            Data_Item.Channel_Functions.AddRange(SDM_700_Config.functionnames);
        }

        /// <summary>
        /// The built-in alarm flags: 16 bits of the J1939 DM1 word, then 6 of the DM2 word, in the
        /// order Compile_Configuration links them.
        /// </summary>
        protected void Add_SDM_builtin_ALARMSFLAGS(ref List<Object> flags)
        {
            flags.Clear();
            for (int i = 0; i < 16; i++)
            {
                CUSTOM_Flag flag = new CUSTOM_Flag((UInt16)(1 << i), 16);
                flag.label = Valralio.Objects.Valralio_Strings.J1939_DM1 + " " + (i + 1);
                flag.enabled = 1;
                flags.Add(flag);
            }
            for (int i = 0; i < 6; i++)
            {
                CUSTOM_Flag flag = new CUSTOM_Flag((UInt16)(1 << i), 16);
                flag.label = Valralio.Objects.Valralio_Strings.J1939_DM2 + " " + (i + 1);
                flag.enabled = 1;
                flags.Add(flag);
            }
        }

        /// <summary>
        /// Records where each item sits now: a log item's previous_idx becomes its reference_idx,
        /// a flag's its FlagBuffer position. The rematch steps of the next compile map from these.
        /// </summary>
        private void update_previous_idx_in_linked_list_without_last()
        {
            for (int i = 0; i < LogBuffer.Count; i++)
            {
                ((Data_Item)LogBuffer[i]).previous_idx = ((Data_Item)LogBuffer[i]).reference_idx;
            }
            for (int i = 0; i < FlagBuffer.Count; i++)
            {
                ((Data_Item)FlagBuffer[i]).previous_idx = i;
            }
        }

        /// <summary>
        /// Each log item's next_idx is the position it takes in this compile.
        /// </summary>
        private void update_next_idx_in_linked_list()
        {
            for (int i = 0; i < LogBuffer.Count; i++)
            {
                ((Data_Item)LogBuffer[i]).next_idx = ((Data_Item)LogBuffer[i]).reference_idx;
            }
        }

        /// <summary>
        /// Math channels left out of the log buffer lose their link, so one enabled again is taken
        /// as new rather than matched by an old position.
        /// </summary>
        private void change_calc_to_last()
        {
            Unlink_Items_Not_In(MATH_Channels, LogBuffer);
        }

        private void change_flags_to_last()
        {
            Unlink_Items_Not_In(FLAGS_Custom, FlagBuffer);
        }

        private void change_alarms_to_last()
        {
            Unlink_Items_Not_In(ALARMS_Custom, FlagBuffer);
        }

        private void Unlink_Items_Not_In(List<Object> items, List<Object> buffer)
        {
            foreach (Data_Item item in items)
            {
                if (!buffer.Contains(item))
                    item.previous_idx = 9999;
            }
        }

        /// <summary>
        /// The update_calc_ steps move every stored channel or flag position from the previous
        /// compile to this one.
        /// </summary>
        private void update_calc_of_math_channels()
        {
            Rematch_Math_Channels();
        }

        private void update_calc_of_inputs()
        {
            Rematch_Display_Settings();
            Rematch_Data_Set_Channels();
        }

        private void update_calc_of_outputs()
        {
            Rematch_AUX_Channels();
            Rematch_LED_Outputs();
            Rematch_CAN_TX_Buffer();
        }

        private void update_calc_of_internal_channels()
        {
            Change_Speed_Ind();
        }

        private void update_calc_of_flags()
        {
            Rematch_CE_Custom();
        }

        private void update_calc_of_alarms()
        {
            Rematch_AE_Custom();
        }

        /// <summary>
        /// Bus flags (units 49) take the reference of the bitfield channel they belong to.
        /// </summary>
        private void update_flag_buffer_references()
        {
            Map_Bifield_Channels();
        }

        /// <summary>
        /// Flags not linked yet get their own id.
        /// </summary>
        private void update_alarm_buffer_references()
        {
            Find_Reference_Indexes_For_Base_Flags();
        }

        /// <summary>
        /// The 100 series powers its transducers from the supply, so every analogue input reads on
        /// the 0-5 V range.
        /// </summary>
        private void change_transducer_power_to_supply()
        {
            foreach (ANALOG_Input item in AN_Inputs)
            {
                item.input_range = 0;
            }
        }

        /// <summary>
        /// Review ranges of the log items are widened to even numbers.
        /// </summary>
        private void update_scaling_to_even_numbers()
        {
            foreach (Data_Item item in LogBuffer)
            {
                if (item.review_min % 2 != 0) item.review_min--;
                if (item.review_max % 2 != 0) item.review_max++;
            }
        }

        protected int initialise_can_syvecs_S6plus_997(int can_bus_no)
        {
            int result = 0;
            if (CAN_Buses.Count > can_bus_no)
            {
                string protocol_file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, PROTOCOLS_FOLDER, "CAN_SYVECS_S6PLUS_997.txt");
                if (File.Exists(protocol_file))
                {
                    CAN_Protocol c_prot = (CAN_Protocol)CAN_Buses[can_bus_no];
                    CAN_Protocol.Load_Read_Only_Protocol_From_File(protocol_file, ref c_prot);
                    c_prot.hardware.name = "SYVECS S6+ 997";
                    c_prot.hardware.CAN_Speed = CANSPEED_1MB;
                    c_prot.hardware.CAN_Editable = 0;
                    c_prot.hardware.CAN_Details_Visible = 0;
                    result = 1;
                }
                else
                {
                    MessageBox.Show(bv.eia(47788), bv.eia(31005), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            return result;
        }

        protected int initialise_rs232_DTA_E48_P8(int rs232_bus_no)
        {
            return initialise_rs232_from_file(rs232_bus_no, "RS232_DTA_E48_P8");
        }

        protected int initialise_rs232_AEM_Series2(int rs232_bus_no)
        {
            return initialise_rs232_from_file(rs232_bus_no, "RS232_AEM_SERIES2");
        }

        protected int initialise_rs232_link_vipec(int rs232_bus_no)
        {
            return initialise_rs232_from_file(rs232_bus_no, "RS232_LINK_VIPEC");
        }

        protected int initialise_rs232_Motec_M4_M48(int rs232_bus_no)
        {
            return initialise_rs232_from_file(rs232_bus_no, "RS232_MOTEC_M4_M48");
        }

        protected int initialise_rs232_ecumaster(int rs232_bus_no)
        {
            return initialise_rs232_from_file(rs232_bus_no, "RS232_ECUMASTER");
        }

        protected int initialise_rs232_pectel_stack(int rs232_bus_no)
        {
            return initialise_rs232_from_file(rs232_bus_no, "RS232_PECTEL_STACK");
        }

        protected int initialise_rs232_race_technology(int rs232_bus_no)
        {
            return initialise_rs232_from_file(rs232_bus_no, "RS232_RACE_TECHNOLOGY");
        }

        protected int initialise_lin_flex_fuel(int lin_bus_no)
        {
            int result = 0;
            if (LIN_Buses.Count > lin_bus_no)
            {
                string protocol_file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, PROTOCOLS_FOLDER, "LIN_FLEX_FUEL.txt");
                if (File.Exists(protocol_file))
                {
                    LIN_Protocol l_prot = (LIN_Protocol)LIN_Buses[lin_bus_no];
                    RS232_Protocol.Load_Read_Only_Protocol_From_File(protocol_file, l_prot.rx_list, Conversion.LIN_CUSTOM_CONVERSION);
                    l_prot.hardware.name = "FLEX FUEL";
                    l_prot.hardware.RS232_Editable = 0;
                    l_prot.hardware.RS232_Details_Visible = 0;
                    result = 1;
                }
                else
                {
                    MessageBox.Show(bv.eia(47788), bv.eia(31005), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            return result;
        }

        /// <summary>
        /// Loads the serial protocol file named name (under PROTOCOLS_FOLDER, ".txt") onto bus
        /// rs232_bus_no and locks it. Returns 1, or 0 when the bus or the file is missing.
        /// </summary>
        private int initialise_rs232_from_file(int rs232_bus_no, string name)
        {
            int result = 0;
            if (RS232_Buses.Count > rs232_bus_no)
            {
                string protocol_file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, PROTOCOLS_FOLDER, name + ".txt");
                if (File.Exists(protocol_file))
                {
                    RS232_Protocol r_prot = (RS232_Protocol)RS232_Buses[rs232_bus_no];
                    RS232_Protocol.Load_Read_Only_Protocol_From_File(protocol_file, r_prot.rx_list, Conversion.RS232_CONVERSION);
                    r_prot.hardware.name = name.Replace("RS232_", "").Replace('_', ' ');
                    r_prot.hardware.RS232_Editable = 0;
                    r_prot.hardware.RS232_Details_Visible = 0;
                    result = 1;
                }
                else
                {
                    MessageBox.Show(bv.eia(47788), bv.eia(31005), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            return result;
        }
    }
}
