using System;

namespace Valralio.DataTypes
{
    /// <summary>
    /// One analogue input and its 144-byte device record: 0 enable, 1 input number, 2 range,
    /// 3 pull-up, 4-5 function, 6-7 units, 8 sensor type, 9 filter, 10-25 label, 32-95 a 16-point
    /// calibration table of voltage (mV) and value pairs.
    /// </summary>
    public partial class ANALOG_Input : Data_Item
    {
        public byte input_number = 0;
        public byte pin = 0;
        public byte pull_up_available = 0;
        public byte pull_up_enabled = 0;
        /// <summary>
        /// 0 is the 0-5 V range.
        /// </summary>
        public byte input_range = 0;
        public byte sensor_type = 0;
        public byte filter = 0;
        public UInt16[] cal_voltage = new UInt16[16];
        public short[] cal_value = new short[16];

        public ANALOG_Input()
        {
            // New analogue inputs start with a log rate of 6.
            log_rate = 6;
        }

        public override string SOURCE { get { return "AN " + input_number; } }

        public string CONNECTED { get { return connector + " " + pin; } }

        /// <summary>
        /// Shows PULL-UP only when pull_up_enabled is exactly 1. Any other byte shows as --.
        /// </summary>
        public string TERM { get { return (pull_up_enabled == 1) ? "PULL-UP" : "--"; } }

        /// <summary>
        /// raw must hold at least 96 bytes, because the last calibration pair ends at byte 95.
        /// Bytes 26-31 are not read.
        /// </summary>
        public void Build_Item_From_Raw_Data(byte[] raw)
        {
            enabled = raw[0];
            input_number = raw[1];
            input_range = raw[2];
            pull_up_enabled = raw[3];
            function = TwoBytesToUShort(raw[4], raw[5]);
            internal_units = raw[6];
            display_units = raw[7];
            sensor_type = raw[8];
            filter = raw[9];
            label = Get_String(raw, 10, 16);
            for (int p = 0; p < 16; p++)
            {
                // Each calibration point takes 4 bytes. For example, point 2 has its voltage at
                // 40-41 and its value at 42-43.
                cal_voltage[p] = TwoBytesToUShort(raw[32 + p * 4], raw[33 + p * 4]);
                cal_value[p] = TwoBytesToShort(raw[34 + p * 4], raw[35 + p * 4]);
            }
        }

        /// <summary>
        /// Uses the same offsets as Build_Item_From_Raw_Data, so change both together.
        /// </summary>
        public void Get_Item_In_Raw_Format(ref byte[] raw)
        {
            raw[0] = enabled;
            raw[1] = input_number;
            raw[2] = input_range;
            raw[3] = pull_up_enabled;
            TwoBytesFromUShort(function, out raw[4], out raw[5]);
            raw[6] = internal_units;
            raw[7] = display_units;
            raw[8] = sensor_type;
            raw[9] = filter;
            Put_String(raw, 10, 16, label);
            for (int p = 0; p < 16; p++)
            {
                TwoBytesFromUShort(cal_voltage[p], out raw[32 + p * 4], out raw[33 + p * 4]);
                TwoBytesFromShort(cal_value[p], out raw[34 + p * 4], out raw[35 + p * 4]);
            }
        }
    }
}
