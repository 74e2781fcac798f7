using System;

namespace Valralio.DataTypes
{
    /// <summary>
    /// An auxiliary output switched by up to four comparisons, and its device record of
    /// bytes_per_aux_in_fram bytes (24 by default): 0 enable, 1 output number, 2 logic, 3 high side,
    /// 4-11 the four parameters, 12-15 the four conditions (bit 0 enable, bits 1-2 compare type),
    /// 16-23 the four compare values.
    /// A parameter below the log buffer size is a log position; from Logbuffer_empty_position on it
    /// is a flag.
    /// </summary>
    public partial class AUX_Output : Data_Item
    {
        public int bytes_per_aux_in_fram = 24;
        public byte output_number = 0;
        public byte pin = 0;
        public bool is_high_side = false;
        /// <summary>
        /// 0 ANDs the enabled conditions, 1 ORs them.
        /// </summary>
        public byte logic = 0;
        public UInt16[] parameter = new UInt16[4];
        public byte[] condition_en = new byte[4];
        public short[] compare_value = new short[4];

        public AUX_Output()
        {
            internal_units = 29;
            display_units = 1;
        }

        public override string SOURCE { get { return "AUX " + output_number; } }

        public void Build_Item_From_Raw_Data(byte[] raw)
        {
            enabled = raw[0];
            output_number = raw[1];
            logic = raw[2];
            is_high_side = raw[3] == 1;
            for (int c = 0; c < 4; c++)
            {
                parameter[c] = TwoBytesToUShort(raw[4 + c * 2], raw[5 + c * 2]);
                condition_en[c] = (byte)(raw[12 + c] & 0x01);
                compare_type[c] = (byte)((raw[12 + c] >> 1) & 0x03);
                compare_value[c] = TwoBytesToShort(raw[16 + c * 2], raw[17 + c * 2]);
            }
        }

        public void Get_Item_In_Raw_Format(ref byte[] raw)
        {
            raw[0] = enabled;
            raw[1] = output_number;
            raw[2] = logic;
            raw[3] = (byte)(is_high_side ? 1 : 0);
            for (int c = 0; c < 4; c++)
            {
                TwoBytesFromUShort(parameter[c], out raw[4 + c * 2], out raw[5 + c * 2]);
                raw[12 + c] = (byte)((condition_en[c] & 0x01) | ((compare_type[c] & 0x03) << 1));
                TwoBytesFromShort(compare_value[c], out raw[16 + c * 2], out raw[17 + c * 2]);
            }
        }
    }
}
