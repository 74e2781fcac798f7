using System;

namespace Valralio.DataTypes
{
    /// <summary>
    /// An external RGB LED and its device record of bytes_per_led_rgb_in_fram bytes (8 by
    /// default): 0 enable, 1 function, 2-5 the two control parameters (a flag is its position plus
    /// 3000), 6 the colour for group 1, 7 the colour for group 2.
    /// </summary>
    public partial class LED_RGB : Data_Item
    {
        public int bytes_per_led_rgb_in_fram = 8;
        public byte led_number = 0;
        public bool dual_function_available = false;
        public byte led_function = 0;
        public UInt16[] control_parameter = new UInt16[2];
        public byte[] colour = new byte[2];

        public override string SOURCE { get { return "LED " + led_number; } }

        public void Build_Item_From_Raw_Data(byte[] raw)
        {
            enabled = raw[0];
            led_function = raw[1];
            control_parameter[0] = TwoBytesToUShort(raw[2], raw[3]);
            control_parameter[1] = TwoBytesToUShort(raw[4], raw[5]);
            colour[0] = raw[6];
            colour[1] = raw[7];
        }

        public void Get_Item_In_Raw_Format(ref byte[] raw)
        {
            raw[0] = enabled;
            raw[1] = led_function;
            TwoBytesFromUShort(control_parameter[0], out raw[2], out raw[3]);
            TwoBytesFromUShort(control_parameter[1], out raw[4], out raw[5]);
            raw[6] = colour[0];
            raw[7] = colour[1];
        }
    }
}
