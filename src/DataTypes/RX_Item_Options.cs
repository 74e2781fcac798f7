using System;
using System.Globalization;

namespace Valralio.DataTypes
{
    /// <summary>
    /// The choices RX_Item_Setup_FORM offers for a received item: units, lengths, start bytes,
    /// flag bits and compound ids, and the display texts of a unit.
    /// </summary>
    public partial class Data_Item
    {
        /// <summary>
        /// The number of internal unit codes the RX form offers; code 49 is a flag (one bit).
        /// </summary>
        public const int UNITS_FLAG = 49;

        /// <summary>
        /// One entry per internal unit code 0 to 49, listed by code.
        /// </summary>
        public static string[] internal_units_options
        {
            get
            {
                string[] options = new string[UNITS_FLAG + 1];
                for (int code = 0; code < options.Length; code++)
                {
                    Log_Unit unit = Get_Log_Unit((byte)code);
                    options[code] = (code == UNITS_FLAG) ? "Flag (bit)" : (unit == plain_unit) ? "Number " + code : string.Join(" / ", unit.texts);
                }
                return options;
            }
        }

        /// <summary>
        /// The display unit choices of a unit code, comma separated in display_units order.
        /// </summary>
        public string Display_Units_and_Format_Combined_String(int units)
        {
            return string.Join(",", Get_Log_Unit((byte)units).texts);
        }

        /// <summary>
        /// value as text with precision decimals, the value being a count of 10^-precision; a
        /// precision above precision_limit is cut to it.
        /// </summary>
        public static string Format_Value(long value, int precision, int precision_limit)
        {
            int decimals = Math.Max(0, Math.Min(precision, precision_limit));
            return (value / Math.Pow(10, decimals)).ToString("F" + decimals, CultureInfo.InvariantCulture);
        }
    }

    public partial class CAN_Data_Item
    {
        public static string[] byte_length_options = { "1 Byte", "2 Bytes", "3 Bytes", "4 Bytes" };
        public static string[] byte_offset_options = { "Byte 0", "Byte 1", "Byte 2", "Byte 3", "Byte 4", "Byte 5", "Byte 6", "Byte 7" };
        public static byte[] byte_offset_values = { 0, 1, 2, 3, 4, 5, 6, 7 };
        public static string[] mask_options = Bit_Options();
        public static UInt32[] mask_options_uint32 = Bit_Values();

        /// <summary>
        /// Compound ids in the low half byte of the first data byte, and in its top half byte.
        /// </summary>
        public static string[] compound_ids = Compound_Options(0);
        public static string[] compound_ids_top_byte = Compound_Options(4);

        /// <summary>
        /// Mask of the received value (units other than 49); not part of the device record.
        /// </summary>
        public UInt32 maskhex = UInt32.MaxValue;

        /// <summary>
        /// A compound message carries several items under one id, told apart by an index in the
        /// first data byte (its low or top half byte); not part of the device record.
        /// </summary>
        public bool is_compound = false;
        public byte compound_idx = 0;
        public bool compound_id_top_halfbyte = false;

        public bool little_endian
        {
            get { return is_little_endian == 1; }
            set { is_little_endian = (byte)(value ? 1 : 0); }
        }

        /// <summary>
        /// Opens the RX item form on this item.
        /// </summary>
        public override void Show_Form()
        {
            CAN_Data_Item item = this;
            RX_Item_Setup_FORM form = new RX_Item_Setup_FORM(ref item);
            form.ShowDialog();
        }

        internal static string[] Bit_Options()
        {
            string[] options = new string[16];
            for (int bit = 0; bit < options.Length; bit++) options[bit] = "Bit " + bit + " (0x" + (1u << bit).ToString("X") + ")";
            return options;
        }

        private static UInt32[] Bit_Values()
        {
            UInt32[] values = new UInt32[16];
            for (int bit = 0; bit < values.Length; bit++) values[bit] = 1u << bit;
            return values;
        }

        private static string[] Compound_Options(int shift)
        {
            string[] options = new string[16];
            for (int idx = 0; idx < options.Length; idx++) options[idx] = "0x" + (idx << shift).ToString("X2");
            return options;
        }
    }

    public partial class RS232_Data_Item
    {
        public static string[] byte_length_options = CAN_Data_Item.byte_length_options;
        public static string[] byte_offset_options = Offset_Options();
        public static string[] mask_options = CAN_Data_Item.Bit_Options();

        /// <summary>
        /// Mask of the received value (units other than 49); not part of the device record.
        /// </summary>
        public UInt32 maskhex = UInt32.MaxValue;

        /// <summary>
        /// Opens the RX item form on this item.
        /// </summary>
        public override void Show_Form()
        {
            RS232_Data_Item item = this;
            RX_Item_Setup_FORM form = new RX_Item_Setup_FORM(ref item);
            form.ShowDialog();
        }

        private static string[] Offset_Options()
        {
            string[] options = new string[64];
            for (int idx = 0; idx < options.Length; idx++) options[idx] = "Byte " + idx;
            return options;
        }
    }
}
