using System;

namespace Valralio.DataTypes
{
    /// <summary>
    /// A user flag or alarm: one bit of a 16-bit channel, raised by up to four comparisons. Its
    /// device record of bytes_per_flag_in_fram bytes (32 by default): 0 enable, 1-2 bit mask,
    /// 3 logic, 4-11 the four source channels (a flag is its position plus 3000), 12-15 the four
    /// conditions, 16-23 the four compare values, 24-31 label.
    /// </summary>
    public partial class CUSTOM_Flag : Data_Item
    {
        public int bytes_per_flag_in_fram = 32;
        public UInt16 bit_mask = 0;
        public byte bits = 0;
        public byte logic = 0;
        public UInt16[] source_channel = new UInt16[4];
        public byte[] condition = new byte[4];
        public short[] compare_value = new short[4];

        public CUSTOM_Flag(UInt16 _bit_mask, byte _bits)
        {
            bit_mask = _bit_mask;
            bits = _bits;
            internal_units = UNITS_FLAG;
        }

        public override string SOURCE { get { return "CUSTOM"; } }

        public void Build_Item_From_Raw_Data(byte[] raw)
        {
            enabled = raw[0];
            bit_mask = TwoBytesToUShort(raw[1], raw[2]);
            logic = raw[3];
            for (int c = 0; c < 4; c++)
            {
                source_channel[c] = TwoBytesToUShort(raw[4 + c * 2], raw[5 + c * 2]);
                condition[c] = raw[12 + c];
                compare_value[c] = TwoBytesToShort(raw[16 + c * 2], raw[17 + c * 2]);
            }
            label = Get_String(raw, 24, 8);
        }

        public void Get_Item_In_Raw_Format(ref byte[] raw)
        {
            raw[0] = enabled;
            TwoBytesFromUShort(bit_mask, out raw[1], out raw[2]);
            raw[3] = logic;
            for (int c = 0; c < 4; c++)
            {
                TwoBytesFromUShort(source_channel[c], out raw[4 + c * 2], out raw[5 + c * 2]);
                raw[12 + c] = condition[c];
                TwoBytesFromShort(compare_value[c], out raw[16 + c * 2], out raw[17 + c * 2]);
            }
            Put_String(raw, 24, 8, label);
        }
    }
}
