using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Valralio.DataTypes
{
    /// <summary>
    /// Base of every item a device configuration holds: inputs, outputs, bus items, channels and
    /// flags. It carries what the log buffer compile needs (units, function, reference and previous
    /// index, limits, gauge and review ranges, log rate) and the byte helpers the device records
    /// are written with. Multi-byte values are stored high byte first.
    /// </summary>
    public class Data_Item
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
    }
}
