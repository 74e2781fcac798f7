using System;

namespace Valralio.DataTypes
{
    /// <summary>
    /// One value received on a serial (RS232 or LIN) bus, and its 32-byte device record: 0-1 start
    /// byte, 2 length, 3 format bits (0 little endian, 1 signed), 4-5 units, 6-7 function,
    /// 8 instance, 9-10 uid, 11-12 multiplier, 13-14 divider, 15-16 offset, 17 bit mask for flags,
    /// 18-31 label.
    /// </summary>
    public partial class RS232_Data_Item : Data_Item
    {
        public UInt16 start_byte = 0;
        public short length = 1;
        public byte is_little_endian = 0;
        public byte is_signed = 0;
        public byte instance = 0;
        public UInt16 uid = 0;
        public short multiplier = 1;
        public short divider = 1;
        public short offset = 0;
        public byte bit_mask = 0;
        public int type = Conversion.RS232_CONVERSION;

        public RS232_Data_Item()
        {
            // New serial items start enabled.
            enabled = 1;
        }

        /// <summary>
        /// Only the LIN conversion type reports LIN; every other type reports RS232.
        /// </summary>
        public override string SOURCE { get { return (type == Conversion.LIN_CUSTOM_CONVERSION) ? "LIN" : "RS232"; } }

        /// <summary>
        /// raw must hold the full 32-byte record, because the label reads bytes 18 to 31. Byte 3
        /// keeps only bit 0 (little endian) and bit 1 (signed), so a value of 0x03 gives a signed,
        /// little-endian item and any higher bits are dropped.
        /// </summary>
        public void Build_Item_From_Raw_Data(byte[] raw)
        {
            start_byte = TwoBytesToUShort(raw[0], raw[1]);
            // The length is a single byte, so only 0 to 255 can come from a record.
            length = raw[2];
            is_little_endian = (byte)(raw[3] & 0x01);
            is_signed = (byte)((raw[3] >> 1) & 0x01);
            internal_units = raw[4];
            display_units = raw[5];
            function = TwoBytesToUShort(raw[6], raw[7]);
            instance = raw[8];
            uid = TwoBytesToUShort(raw[9], raw[10]);
            multiplier = TwoBytesToShort(raw[11], raw[12]);
            divider = TwoBytesToShort(raw[13], raw[14]);
            offset = TwoBytesToShort(raw[15], raw[16]);
            bit_mask = raw[17];
            label = Get_String(raw, 18, 14);
        }

        /// <summary>
        /// raw must already be at least 32 bytes; it is filled in place and never replaced.
        /// </summary>
        public void Get_Item_In_Raw_Format(ref byte[] raw)
        {
            TwoBytesFromUShort(start_byte, out raw[0], out raw[1]);
            raw[2] = (byte)length;
            // Only the low bit of each flag is written, so is_little_endian 1 with is_signed 1
            // gives 0x03; any other bits of byte 3 are cleared.
            raw[3] = (byte)((is_little_endian & 0x01) | ((is_signed & 0x01) << 1));
            raw[4] = internal_units;
            raw[5] = display_units;
            TwoBytesFromUShort(function, out raw[6], out raw[7]);
            raw[8] = instance;
            TwoBytesFromUShort(uid, out raw[9], out raw[10]);
            TwoBytesFromShort(multiplier, out raw[11], out raw[12]);
            TwoBytesFromShort(divider, out raw[13], out raw[14]);
            TwoBytesFromShort(offset, out raw[15], out raw[16]);
            raw[17] = bit_mask;
            Put_String(raw, 18, 14, label);
        }
    }
}
