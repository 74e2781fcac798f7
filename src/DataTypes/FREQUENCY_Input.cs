/*
 * Maps one frequency input to and from its device record. Build_Item_From_Raw_Data and
 * Get_Item_In_Raw_Format use the same byte positions, with two-byte values high byte first through
 * the Data_Item helpers.
 */
using System;

namespace Valralio.DataTypes
{
    /// <summary>
    /// One frequency input and its 32-byte device record: 0 enable, 1 input number, 2 pull-up,
    /// 3 logic, 4-5 function, 6-7 units, 10-11 pulses per revolution, 12-27 label.
    /// </summary>
    public partial class FREQUENCY_Input : Data_Item
    {
        public byte input_number = 0;
        public byte pin = 0;
        public byte pull_up_available = 0;
        public byte pull_up_enabled = 0;
        public byte logic = 0;
        /// <summary>
        /// The resolution the device measures with, as shown to the user.
        /// </summary>
        public string internal_device_freq_resolution = "";
        public UInt16 pulses_per_rev = 1;

        public override string SOURCE { get { return "FREQ " + input_number; } }

        /// <summary>
        /// Neither record method sets pin, so it keeps whatever value it was given elsewhere.
        /// </summary>
        public string CONNECTED { get { return connector + " " + pin; } }

        /// <summary>
        /// Only logic 1 reads as FALLING; every other value shows RISING.
        /// </summary>
        public string LOGIC { get { return (logic == 1) ? "FALLING" : "RISING"; } }

        public void Build_Item_From_Raw_Data(byte[] raw)
        {
            enabled = raw[0];
            input_number = raw[1];
            pull_up_enabled = raw[2];
            logic = raw[3];
            function = TwoBytesToUShort(raw[4], raw[5]);
            internal_units = raw[6];
            display_units = raw[7];
            // Bytes 8-9 are skipped here, and the write below leaves whatever raw already held
            // there.
            pulses_per_rev = TwoBytesToUShort(raw[10], raw[11]);
            // Reading stops at the first zero byte or after 16 bytes.
            label = Get_String(raw, 12, 16);
        }

        public void Get_Item_In_Raw_Format(ref byte[] raw)
        {
            raw[0] = enabled;
            raw[1] = input_number;
            raw[2] = pull_up_enabled;
            raw[3] = logic;
            TwoBytesFromUShort(function, out raw[4], out raw[5]);
            raw[6] = internal_units;
            raw[7] = display_units;
            TwoBytesFromUShort(pulses_per_rev, out raw[10], out raw[11]);
            // A label longer than 16 characters is cut, and a shorter one is padded with zeros.
            Put_String(raw, 12, 16, label);
        }
    }
}
