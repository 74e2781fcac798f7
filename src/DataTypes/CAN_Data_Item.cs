using System;

namespace Valralio.DataTypes
{
    /// <summary>
    /// One value received on a CAN bus, and its 32-byte device record: 0-3 id, 4 start byte,
    /// 5 length, 6 format bits (0 little endian, 1 signed), 7-8 units, 9-10 function, 11 instance,
    /// 12 source, 13 destination, 14-15 uid, 16-17 multiplier, 18-19 divider, 20-21 offset, 22 bit
    /// mask for flags (units 49), 24-31 label.
    /// </summary>
    public partial class CAN_Data_Item : Data_Item
    {
        public UInt32 id = 0;
        public byte start_byte = 0;
        /// <summary>
        /// Stored in one byte, so a length above 255 keeps only its low 8 bits on write. For
        /// example, 300 becomes 44.
        /// </summary>
        public short length = 1;
        public byte is_little_endian = 0;
        public byte is_signed = 0;
        public byte instance = 0;
        public byte source = 0;
        public byte destination = 0;
        public UInt16 uid = 0;
        public short multiplier = 1;
        public short divider = 1;
        public short offset = 0;
        public byte bit_mask = 0;
        /// <summary>
        /// This is not part of the 32-byte record. SOURCE shows any value other than
        /// CAN2_CONVERSION as CAN 1.
        /// </summary>
        public int type = Conversion.CAN1_CONVERSION;

        public CAN_Data_Item()
        {
            // Items are enabled on creation. The record holds no enable byte, so reading a record
            // leaves this value alone.
            enabled = 1;
        }

        public override string SOURCE { get { return (type == Conversion.CAN2_CONVERSION) ? "CAN 2" : "CAN 1"; } }

        public string ID_hex { get { return id.ToString("X"); } }

        public void Build_Item_From_Raw_Data(byte[] raw)
        {
            id = FourBytesToUInt(raw[0], raw[1], raw[2], raw[3]);
            start_byte = raw[4];
            length = raw[5];
            // Byte 6 packs two flags: bit 0 is little endian and bit 1 is signed. For example,
            // 0x03 is a signed little-endian value, and the other bits are dropped.
            is_little_endian = (byte)(raw[6] & 0x01);
            is_signed = (byte)((raw[6] >> 1) & 0x01);
            internal_units = raw[7];
            display_units = raw[8];
            function = TwoBytesToUShort(raw[9], raw[10]);
            instance = raw[11];
            source = raw[12];
            destination = raw[13];
            uid = TwoBytesToUShort(raw[14], raw[15]);
            multiplier = TwoBytesToShort(raw[16], raw[17]);
            divider = TwoBytesToShort(raw[18], raw[19]);
            offset = TwoBytesToShort(raw[20], raw[21]);
            bit_mask = raw[22];
            // The label takes the 8 bytes at 24-31. Byte 23 is not read.
            label = Get_String(raw, 24, 8);
        }

        public void Get_Item_In_Raw_Format(ref byte[] raw)
        {
            raw[0] = Highest(id);
            raw[1] = Higher(id);
            raw[2] = Hi(id);
            raw[3] = Lo(id);
            raw[4] = start_byte;
            raw[5] = (byte)length;
            // Only bit 0 of each flag is packed, so a flag value of 2 is written as 0.
            raw[6] = (byte)((is_little_endian & 0x01) | ((is_signed & 0x01) << 1));
            raw[7] = internal_units;
            raw[8] = display_units;
            TwoBytesFromUShort(function, out raw[9], out raw[10]);
            raw[11] = instance;
            raw[12] = source;
            raw[13] = destination;
            TwoBytesFromUShort(uid, out raw[14], out raw[15]);
            TwoBytesFromShort(multiplier, out raw[16], out raw[17]);
            TwoBytesFromShort(divider, out raw[18], out raw[19]);
            TwoBytesFromShort(offset, out raw[20], out raw[21]);
            raw[22] = bit_mask;
            Put_String(raw, 24, 8, label);
        }
    }
}
