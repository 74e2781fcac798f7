using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace Valralio.DataTypes
{
    /// <summary>
    /// Base of every item a device configuration holds: inputs, outputs, bus items, channels and
    /// flags. It carries what the log buffer compile needs (units, function, reference and previous
    /// index, limits, gauge and review ranges, log rate) and the byte helpers the device records
    /// are written with. Multi-byte values are stored high byte first.
    /// </summary>
    public partial class Data_Item
    {
        /// <summary>
        /// Function names a channel can be given; entry 0 is "no function".
        /// </summary>
        public static List<string> Channel_Functions = new List<string>();
        public static List<string> LogBuffer_Items = new List<string>();
        public static List<string> LogBuffer_Items_type = new List<string>();
        public static List<string> FlagBuffer_Items = new List<string>();
        public static List<string> FlagBuffer_Items_Reference_type = new List<string>();

        /// <summary>
        /// Offset added to a flag's position where an output stores a flag as its source.
        /// </summary>
        public static UInt16 Logbuffer_empty_position = 3000;

        /// <summary>
        /// Log rate names, indexed by log_rate.
        /// </summary>
        public static string[] log_rates = { "500 Hz", "200 Hz", "100 Hz", "50 Hz", "25 Hz", "20 Hz", "10 Hz", "5 Hz", "2 Hz", "1 Hz", "0.5 Hz", "0.2 Hz", "0.1 Hz" };
        public static byte max_log_rate = 0;

        public string label = "";
        public string units = "";
        public string connector = "";
        public byte enabled = 0;
        public UInt16 function = 0;
        public byte internal_units = 0;
        public byte display_units = 0;
        public UInt16 reference_idx = 0;
        /// <summary>
        /// 9999 marks an item that has not been linked yet.
        /// </summary>
        public int previous_idx = 9999;
        public int next_idx = 9999;
        public int parentbitfieldtype = 0;
        public short limit_low = 0;
        public short limit_high = 0;
        public short gauge_low = 0;
        public short gauge_mid = 0;
        public short gauge_high = 0;
        public short review_min = 0;
        public short review_max = 0;
        public byte log_rate = 6;

        protected List<object> refLogBuffer;

        /// <summary>
        /// The name of what the item comes from, shown in the SOURCE column.
        /// </summary>
        public virtual string SOURCE { get { return ""; } }

        public string LABEL { get { return label; } }

        public string FUNCTION { get { return (function < Channel_Functions.Count) ? Channel_Functions[function] : function.ToString(); } }

        public string ENABLE { get { return (enabled == 1) ? "YES" : "NO"; } }

        public object MemberwiseCopy()
        {
            return MemberwiseClone();
        }

        public virtual void Set_Ref_Logbuffer(ref List<object> logbuffer)
        {
            refLogBuffer = logbuffer;
        }

        public virtual void Build_Item_From_Raw_Data(byte[] raw)
        {
        }

        public virtual void Get_Item_In_Raw_Format(ref byte[] raw)
        {
        }

        /// <summary>
        /// Opens the plainest editor: one row per field of the item.
        /// </summary>
        public virtual void Show_Form()
        {
            Field_Edit_FORM form = new Field_Edit_FORM(this, SOURCE + " " + label);
            form.ShowDialog();
        }

        public virtual void Toggle_EnableFlag()
        {
            enabled = (byte)((enabled == 1) ? 0 : 1);
        }

        public virtual void set_Current_Edit_Column_EMUREQUIRED(string column)
        {
        }

        /// <summary>
        /// Writes the label into raw at start, cut or padded with zeros to length bytes.
        /// </summary>
        protected static void Put_String(byte[] raw, int start, int length, string text)
        {
            for (int ch = 0; ch < length; ch++)
            {
                raw[start + ch] = (text != null && ch < text.Length) ? (byte)text[ch] : (byte)0;
            }
        }

        /// <summary>
        /// Reads a zero-terminated string of at most length bytes from raw at start.
        /// </summary>
        protected static string Get_String(byte[] raw, int start, int length)
        {
            string text = "";
            for (int ch = 0; ch < length && raw[start + ch] != 0; ch++)
            {
                text += (char)raw[start + ch];
            }
            return text;
        }

        public static byte Highest(UInt32 value) { return (byte)(value >> 24); }
        public static byte Higher(UInt32 value) { return (byte)(value >> 16); }
        public static byte Hi(UInt32 value) { return (byte)(value >> 8); }
        public static byte Lo(UInt32 value) { return (byte)(value & 0xFF); }

        public static void TwoBytesFromShort(Int16 value, out byte hi, out byte lo)
        {
            hi = (byte)((value >> 8) & 0xFF);
            lo = (byte)(value & 0xFF);
        }

        public static void TwoBytesFromUShort(UInt16 value, out byte hi, out byte lo)
        {
            hi = (byte)(value >> 8);
            lo = (byte)(value & 0xFF);
        }

        public static Int16 TwoBytesToShort(byte hi, byte lo)
        {
            return (Int16)((hi << 8) | lo);
        }

        public static UInt16 TwoBytesToUShort(byte hi, byte lo)
        {
            return (UInt16)((hi << 8) | lo);
        }

        public static UInt32 FourBytesToUInt(byte b3, byte b2, byte b1, byte b0)
        {
            return ((UInt32)b3 << 24) | ((UInt32)b2 << 16) | ((UInt32)b1 << 8) | b0;
        }

        #region Units of logged values
        /// <summary>
        /// Per internal unit code (a code of 100 or more is the 32-bit form of code - 100): the
        /// display unit choices, each as text, factor and offset from the base value, and the
        /// decimals the base value carries. Codes not listed are plain numbers.
        /// </summary>
        private class Log_Unit
        {
            public string[] texts;
            public double[] factors;
            public double[] offsets;
            public int decimals;

            public Log_Unit(int _decimals, string[] _texts, double[] _factors, double[] _offsets)
            {
                decimals = _decimals;
                texts = _texts;
                factors = _factors;
                offsets = _offsets;
            }
        }

        private static readonly Log_Unit plain_unit = new Log_Unit(0, new[] { "" }, new[] { 1.0 }, new[] { 0.0 });

        private static readonly Log_Unit[] log_units =
        {
            plain_unit,                                                                                     // 0 number
            new Log_Unit(0, new[] { "rpm" }, new[] { 1.0 }, new[] { 0.0 }),                                 // 1 engine speed
            new Log_Unit(3, new[] { "s" }, new[] { 1.0 }, new[] { 0.0 }),                                   // 2 time
            new Log_Unit(0, new[] { "ms" }, new[] { 1.0 }, new[] { 0.0 }),                                  // 3 time
            new Log_Unit(1, new[] { "km/h", "mph" }, new[] { 1.0, 0.621371 }, new[] { 0.0, 0.0 }),          // 4 speed
            new Log_Unit(1, new[] { "°C", "°F" }, new[] { 1.0, 1.8 }, new[] { 0.0, 32.0 }),                 // 5 temperature
            new Log_Unit(0, new[] { "kPa", "bar", "psi" }, new[] { 1.0, 0.01, 0.145038 }, new[] { 0.0, 0.0, 0.0 }), // 6 pressure
            new Log_Unit(1, new[] { "%" }, new[] { 1.0 }, new[] { 0.0 }),                                   // 7 ratio
            new Log_Unit(3, new[] { "V" }, new[] { 1.0 }, new[] { 0.0 }),                                   // 8 voltage
            new Log_Unit(3, new[] { "λ", "AFR" }, new[] { 1.0, 14.7 }, new[] { 0.0, 0.0 }),                 // 9 lambda
            new Log_Unit(1, new[] { "°" }, new[] { 1.0 }, new[] { 0.0 }),                                   // 10 angle
            new Log_Unit(3, new[] { "g" }, new[] { 1.0 }, new[] { 0.0 }),                                   // 11 acceleration
            new Log_Unit(1, new[] { "m", "ft" }, new[] { 1.0, 3.28084 }, new[] { 0.0, 0.0 }),               // 12 distance
            new Log_Unit(7, new[] { "deg" }, new[] { 1.0 }, new[] { 0.0 }),                                 // 13 GPS position
            new Log_Unit(1, new[] { "A" }, new[] { 1.0 }, new[] { 0.0 }),                                   // 14 current
            new Log_Unit(1, new[] { "l/h" }, new[] { 1.0 }, new[] { 0.0 }),                                 // 15 flow
        };

        private static Log_Unit Get_Log_Unit(byte internal_units)
        {
            int code = internal_units;

            if (code >= 100)
            {
                code -= 100;
            }

            if (code < log_units.Length)
            {
                return log_units[code];
            }

            return plain_unit;
        }

        private static int Get_Display_Choice(Log_Unit unit, byte display_units)
        {
            return (display_units < unit.texts.Length) ? display_units : 0;
        }

        /// <summary>
        /// The unit text shown for a value of these internal and display units; "" when unitless.
        /// </summary>
        public static string Display_Units(byte internal_units, byte display_units)
        {
            Log_Unit unit = Get_Log_Unit(internal_units);
            return unit.texts[Get_Display_Choice(unit, display_units)];
        }

        /// <summary>
        /// Turns a logged base value (a fixed-point count of the unit's decimals) into the value in
        /// its display units; for example base 1234 in km/h (one decimal) gives 123.4.
        /// </summary>
        public static double Get_Real_Value_from_Base(long basevalue, byte internal_units, byte display_units)
        {
            Log_Unit unit = Get_Log_Unit(internal_units);
            int choice = Get_Display_Choice(unit, display_units);
            double value = basevalue / Math.Pow(10, unit.decimals);

            return (value * unit.factors[choice]) + unit.offsets[choice];
        }

        /// <summary>
        /// The display value of a base value as text with the unit's decimals and no unit; base 0
        /// in km/h gives "0.0".
        /// </summary>
        public static string Get_Real_Value_without_Units(long basevalue, byte internal_units, byte display_units)
        {
            Log_Unit unit = Get_Log_Unit(internal_units);
            double value = Get_Real_Value_from_Base(basevalue, internal_units, display_units);

            return value.ToString("F" + unit.decimals.ToString(), CultureInfo.InvariantCulture);
        }
        #endregion
    }
}
