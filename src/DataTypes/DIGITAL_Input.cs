using System;

namespace Valralio.DataTypes
{
    /// <summary>
    /// One digital input and its 16-byte device record: 0 enable, 1 input number, 2 pull-up,
    /// 3 mode, 4-5 function, 6-7 units, 8 assert level, 9-15 label.
    /// </summary>
    public partial class DIGITAL_Input : Data_Item
    {
        public byte input_number = 0;
        /// <summary>
        /// pin and pull_up_available are not in the record, so reading a record leaves them
        /// unchanged.
        /// </summary>
        public byte pin = 0;
        public byte pull_up_available = 0;
        public byte pull_up_enabled = 0;
        public byte mode = 0;
        /// <summary>
        /// 1 asserts on a high level, 0 on a low level.
        /// </summary>
        public byte assert_high = 1;

        public DIGITAL_Input()
        {
            // New digital inputs default to internal units 29 and display units 1.
            internal_units = 29;
            display_units = 1;
        }

        public override string SOURCE { get { return "DIN " + input_number; } }

        public string SENSE { get { return (pull_up_enabled == 1) ? "PULL-UP" : "--"; } }

        public string CONNECTED { get { return connector + " " + pin; } }

        /// <summary>
        /// Shows HIGH only when assert_high is exactly 1. Every other byte shows LOW.
        /// </summary>
        public string ASSERT { get { return (assert_high == 1) ? "HIGH" : "LOW"; } }

        /// <summary>
        /// raw must hold at least 16 bytes, because the label fills bytes 9-15.
        /// </summary>
        public void Build_Item_From_Raw_Data(byte[] raw)
        {
            enabled = raw[0];
            input_number = raw[1];
            pull_up_enabled = raw[2];
            mode = raw[3];
            function = TwoBytesToUShort(raw[4], raw[5]);
            internal_units = raw[6];
            display_units = raw[7];
            assert_high = raw[8];
            label = Get_String(raw, 9, 7);
        }

        public void Get_Item_In_Raw_Format(ref byte[] raw)
        {
            raw[0] = enabled;
            raw[1] = input_number;
            raw[2] = pull_up_enabled;
            raw[3] = mode;
            TwoBytesFromUShort(function, out raw[4], out raw[5]);
            raw[6] = internal_units;
            raw[7] = display_units;
            raw[8] = assert_high;
            Put_String(raw, 9, 7, label);
        }
    }
}
