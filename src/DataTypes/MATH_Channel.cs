using System;

namespace Valralio.DataTypes
{
    /// <summary>
    /// A channel computed from up to six operations of two operands each, and its 48-byte device
    /// record: 0 enable, 1-2 function, 3-4 units, 5-10 the six operations, 12-35 the twelve
    /// operand sources, 36-47 label. The low three bits of an operation say which operands are
    /// channels (1 both, 3 the first, 2 the second); a flag operand is its position plus 3000.
    /// </summary>
    public partial class MATH_Channel : Data_Item
    {
        public byte[] op = new byte[6];
        public UInt16[] opsrc = new UInt16[12];

        public override string SOURCE { get { return "MATH"; } }

        public void Build_Item_From_Raw_Data(byte[] raw)
        {
            enabled = raw[0];
            function = TwoBytesToUShort(raw[1], raw[2]);
            internal_units = raw[3];
            display_units = raw[4];
            for (int j = 0; j < 6; j++) op[j] = raw[5 + j];
            for (int j = 0; j < 12; j++) opsrc[j] = TwoBytesToUShort(raw[12 + j * 2], raw[13 + j * 2]);
            label = Get_String(raw, 36, 12);
        }

        public void Get_Item_In_Raw_Format(ref byte[] raw)
        {
            raw[0] = enabled;
            TwoBytesFromUShort(function, out raw[1], out raw[2]);
            raw[3] = internal_units;
            raw[4] = display_units;
            for (int j = 0; j < 6; j++) raw[5 + j] = op[j];
            for (int j = 0; j < 12; j++) TwoBytesFromUShort(opsrc[j], out raw[12 + j * 2], out raw[13 + j * 2]);
            Put_String(raw, 36, 12, label);
        }
    }
}
