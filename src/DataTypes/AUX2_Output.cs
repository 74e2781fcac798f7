using System;

namespace Valralio.DataTypes
{
    /// <summary>
    /// An auxiliary output driven by one channel or flag, and its device record of
    /// bytes_per_aux_in_fram bytes (6 by default): 0 enable and high side, 1 output number, 2-3 the
    /// control parameter (a flag is its position plus 3000), 4 mode, 5 CAN message.
    /// </summary>
    public partial class AUX2_Output : Data_Item
    {
        public int bytes_per_aux_in_fram = 6;
        public byte output_number = 0;
        public byte pin = 0;
        public bool is_high_side = false;
        public UInt16 control_parameter = 0;
        public byte mode = 0;
        public byte can_message = 0;

        public override string SOURCE { get { return "AUX " + output_number; } }

        public void Build_Item_From_Raw_Data(byte[] raw)
        {
            enabled = (byte)(raw[0] & 0x01);
            is_high_side = (raw[0] & 0x02) != 0;
            output_number = raw[1];
            control_parameter = TwoBytesToUShort(raw[2], raw[3]);
            mode = raw[4];
            can_message = raw[5];
        }

        public void Get_Item_In_Raw_Format(ref byte[] raw)
        {
            raw[0] = (byte)((enabled & 0x01) | (is_high_side ? 0x02 : 0));
            raw[1] = output_number;
            TwoBytesFromUShort(control_parameter, out raw[2], out raw[3]);
            raw[4] = mode;
            raw[5] = can_message;
        }
    }
}
