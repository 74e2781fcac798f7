/*
 * Holds the setup of one periodically sent CAN frame: its id, port, enabled flag, rate and length,
 * plus eight data slots that each carry either a fixed byte or a reference to a logged data item
 * with mask, shift, offset, endianness and width. Build_Item_From_Raw_Data unpacks a raw block
 * (indices 0 to 43, index 10 untouched) into these fields, and Get_Item_In_Raw_Format packs them
 * back in the same layout. The string properties format fields for display and resolve slot
 * references through the shared logBuffer. logBuffer must be assigned before the DATA properties
 * or packing are used. Copy gives an editable duplicate, while Edit opens a setup form on the
 * instance itself.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;

namespace Valralio.DataTypes
{
    public class CAN_TX_Message
    {
        public byte port = 0;
        /// <summary>
        /// Parallel to ticks_5ms_values: the index of a tick count there picks its label here, so
        /// 20 sits at index 3 and shows as "5Hz". Both arrays must keep the same length and order.
        /// </summary>
        public static string[] frequency_options = { "50 Hz", "20Hz", "10 Hz", "5Hz", "2Hz", "1Hz" };
        public static byte[] ticks_5ms_values = { 2, 4, 10, 20, 100, 200 };
        public byte enabled = 1;
        public UInt32 id = 0;
        /// <summary>
        /// Holds a tick count looked up in ticks_5ms_values. The default 10 is at index 2 and shows
        /// as "10 Hz". get_frequency also falls back to it.
        /// </summary>
        public byte frequency_10ms = 10;
        public byte dlc = 8;
        public static string[] dlc_options = { "1 Byte", "2 Bytes", "3 Bytes", "4 Bytes", "5 Bytes", "6 Bytes", "7 Bytes", "8 Bytes" };
        /// <summary>
        /// Every slot starts fixed, so a new message shows the zero bytes of fixed_value until a
        /// slot is switched to a data parameter.
        /// </summary>
        public byte[] is_fixed = { 1, 1, 1, 1, 1, 1, 1, 1 };
        public byte[] fixed_value = new byte[8];
        public UInt16[] parameter = new UInt16[8];
        public UInt16[] mask = { 0xffff, 0xffff, 0xffff, 0xffff, 0xffff, 0xffff, 0xffff, 0xffff };
        /// <summary>
        /// Packed into the low 5 bits of the slot's fourth raw byte, so only 0 to 31 survive a
        /// round trip.
        /// </summary>
        public int[] shift = new int[8];
        /// <summary>
        /// Packed into the top 3 bits of the same byte as shift, so the range is 0 to 7. This
        /// matches the eight entries of offset_options.
        /// </summary>
        public byte[] offset = { 0, 1, 2, 3, 4, 5, 6, 7 };
        public static string[] offset_options = { "--", "+1", "+2", "+3", "+4", "+5", "+6", "+7" };
        public byte[] is_little_endian = new byte[8];
        public byte[] is_32bit = new byte[8];

        /// <summary>
        /// Every entry is cast to Data_Item. get_data matches entries by reference_idx, but
        /// Get_Item_In_Raw_Format indexes them by list position.
        /// </summary>
        public List<object> logBuffer;

        /// <summary>
        /// Lower-case hex with no prefix, so id 0x123 shows as "123".
        /// </summary>
        public string ID_hex { get { return id.ToString("x"); } }

        public string DLC { get { return dlc.ToString(); } }

        public string FREQUENCY { get { return get_frequency(); } }

        /// <summary>
        /// DATA1 to DATA8 map to slots 0 to 7 through get_data.
        /// </summary>
        public string DATA1 { get { return get_data(0); } }

        public string DATA2 { get { return get_data(1); } }

        public string DATA3 { get { return get_data(2); } }

        public string DATA4 { get { return get_data(3); } }

        public string DATA5 { get { return get_data(4); } }

        public string DATA6 { get { return get_data(5); } }

        public string DATA7 { get { return get_data(6); } }

        public string DATA8 { get { return get_data(7); } }

        /// <summary>
        /// A fixed slot gives "0x" plus two upper-case hex digits, so 10 becomes "0x0A". Any other
        /// slot gets the label of the first logBuffer entry whose reference_idx equals the slot's
        /// parameter, or a placeholder when none matches.
        /// </summary>
        private string get_data(int ctr)
        {
            if (is_fixed[ctr] > 0)
            {
                return "0x" + fixed_value[ctr].ToString("X2");
            }
            else
            {
                for (int ctr1 = 0; ctr1 < logBuffer.Count; ctr1++)
                {
                    var log = (Data_Item)logBuffer[ctr1];
                    if (log.reference_idx == parameter[ctr])
                    {
                        return log.label;
                    }
                }
                return "[invalid data source]";
            }
        }

        /// <summary>
        /// The bounds check passes whenever IndexOf finds a match, because both arrays have six
        /// entries.
        /// </summary>
        private string get_frequency()
        {
            int idx = Array.IndexOf(ticks_5ms_values, frequency_10ms);
            if ((idx >= 0) && (idx < frequency_options.Count()))
            {
                return frequency_options[idx];
            }
            else
            {
                // Reading FREQUENCY has a side effect: an unknown tick count is overwritten with
                // 10, so the field is corrected and "10 Hz" is returned.
                frequency_10ms = 10;
                return frequency_options[Array.IndexOf(ticks_5ms_values, frequency_10ms)];
            }
        }

        /// <summary>
        /// Leaves logBuffer null, so the DATA properties and packing need it assigned first.
        /// </summary>
        public CAN_TX_Message() //null constructor
        {
        }

        public CAN_TX_Message(ref List<object> _logBuffer)
        {
            // Keeps the caller's list object, so items added to it later are visible to this
            // message.
            this.logBuffer = _logBuffer;
        }

        /// <summary>
        /// A copy with its own slot arrays, so editing it leaves this message as it was.
        /// </summary>
        public CAN_TX_Message Copy()
        {
            // MemberwiseClone copies array references, so each slot array is cloned below.
            // logBuffer stays shared between the two.
            CAN_TX_Message copy = (CAN_TX_Message)MemberwiseClone();
            copy.is_fixed = (byte[])is_fixed.Clone();
            copy.fixed_value = (byte[])fixed_value.Clone();
            copy.parameter = (UInt16[])parameter.Clone();
            copy.mask = (UInt16[])mask.Clone();
            copy.shift = (int[])shift.Clone();
            copy.offset = (byte[])offset.Clone();
            copy.is_little_endian = (byte[])is_little_endian.Clone();
            copy.is_32bit = (byte[])is_32bit.Clone();
            return copy;
        }

        public void Build_Item_From_Raw_Data(byte[] raw)
        {
            // The id is read big-endian from bytes 0 to 3, so 00 00 01 23 gives 0x123.
            id = (UInt32)raw[0] * 0x01000000 +
                (UInt32)raw[1] * 0x00010000 +
                (UInt32)raw[2] * 0x00000100 +
                (UInt32)raw[3];

            // Bit 0 is the enabled flag and bits 1 to 7 are the port. For example, 0x05 gives
            // enabled 1 and port 2.
            enabled = (byte)(raw[4] & (byte)0x01);
            port = (byte)(raw[4] >> 1);

            frequency_10ms = raw[5];

            dlc = raw[6];

            // Bit n of raw[7] becomes the fixed flag of slot n.
            is_fixed[0] = (byte)(raw[7] & (byte)0x01);
            is_fixed[1] = (byte)((raw[7] & (byte)0x02) >> 1);
            is_fixed[2] = (byte)((raw[7] & (byte)0x04) >> 2);
            is_fixed[3] = (byte)((raw[7] & (byte)0x08) >> 3);
            is_fixed[4] = (byte)((raw[7] & (byte)0x10) >> 4);
            is_fixed[5] = (byte)((raw[7] & (byte)0x20) >> 5);
            is_fixed[6] = (byte)((raw[7] & (byte)0x40) >> 6);
            is_fixed[7] = (byte)((raw[7] & (byte)0x80) >> 7);

            is_little_endian[0] = (byte)(raw[8] & (byte)0x01);
            is_little_endian[1] = (byte)((raw[8] & (byte)0x02) >> 1);
            is_little_endian[2] = (byte)((raw[8] & (byte)0x04) >> 2);
            is_little_endian[3] = (byte)((raw[8] & (byte)0x08) >> 3);
            is_little_endian[4] = (byte)((raw[8] & (byte)0x10) >> 4);
            is_little_endian[5] = (byte)((raw[8] & (byte)0x20) >> 5);
            is_little_endian[6] = (byte)((raw[8] & (byte)0x40) >> 6);
            is_little_endian[7] = (byte)((raw[8] & (byte)0x80) >> 7);

            for (int ctr = 0; ctr < 8; ctr++)
            {
                if (is_fixed[ctr] == 0)
                {
                    // Bit n of raw[9] is the 32-bit flag, read only for parameter slots. Fixed
                    // slots are forced to 0.
                    is_32bit[ctr] = (byte)(((byte)(raw[9] >> ctr)) & 0x01);
                }
                else
                {
                    is_32bit[ctr] = 0;
                }
            }

            // Each slot n uses four bytes starting at 12+4n: a fixed value or the low parameter
            // byte, mask high, mask low, and offset/shift. The field not selected keeps its
            // previous value.
            if (is_fixed[0] == 1)
            {
                fixed_value[0] = raw[12];
            }
            else
            {
                // Parameters are 9 bits wide. Bit 8 comes from bit n of raw[11], so bit 0 set with
                // raw[12]=0x05 gives 261.
                parameter[0] = (UInt16)(((short)(raw[11] & (byte)0x01) * 256) + raw[12]);
            }
            // Mask is big-endian, so 0x00 0xFF gives 0x00FF.
            mask[0] = (UInt16)(raw[13] * 256 + raw[14]);
            // 0x43 splits into shift 3 (low 5 bits) and offset 2 (top 3 bits).
            shift[0] = (raw[15] & (byte)0x1F);
            offset[0] = (byte)(raw[15] >> 5);

            if (is_fixed[1] == 1)
            {
                fixed_value[1] = raw[16];
            }
            else
            {
                // Bit 1 of raw[11] is worth 2, and multiplying by 128 turns it into 256. The later
                // slots scale their bits the same way.
                parameter[1] = (UInt16)(((short)(raw[11] & 0x02) * 128) + raw[16]);
            }
            mask[1] = (UInt16)(raw[17] * 256 + raw[18]);
            shift[1] = (raw[19] & (byte)0x1F);
            offset[1] = (byte)(raw[19] >> 5);

            if (is_fixed[2] == 1)
            {
                fixed_value[2] = raw[20];
            }
            else
            {
                parameter[2] = (UInt16)(((short)(raw[11] & 0x04) * 64) + raw[20]);
            }
            mask[2] = (UInt16)(raw[21] * 256 + raw[22]);
            shift[2] = (raw[23] & (byte)0x1F);
            offset[2] = (byte)(raw[23] >> 5);

            if (is_fixed[3] == 1)
            {
                fixed_value[3] = raw[24];
            }
            else
            {
                parameter[3] = (UInt16)(((short)(raw[11] & 0x08) * 32) + raw[24]);
            }
            mask[3] = (UInt16)(raw[25] * 256 + raw[26]);
            shift[3] = (raw[27] & (byte)0x1F);
            offset[3] = (byte)(raw[27] >> 5);

            if (is_fixed[4] == 1)
            {
                fixed_value[4] = raw[28];
            }
            else
            {
                parameter[4] = (UInt16)(((short)(raw[11] & 0x10) * 16) + raw[28]);
            }
            mask[4] = (UInt16)(raw[29] * 256 + raw[30]);
            shift[4] = (raw[31] & (byte)0x1F);
            offset[4] = (byte)(raw[31] >> 5);

            if (is_fixed[5] == 1)
            {
                fixed_value[5] = raw[32];
            }
            else
            {
                parameter[5] = (UInt16)(((short)(raw[11] & 0x20) * 8) + raw[32]);
            }
            mask[5] = (UInt16)(raw[33] * 256 + raw[34]);
            shift[5] = (raw[35] & (byte)0x1F);
            offset[5] = (byte)(raw[35] >> 5);

            if (is_fixed[6] == 1)
            {
                fixed_value[6] = raw[36];
            }
            else
            {
                parameter[6] = (UInt16)(((short)(raw[11] & 0x40) * 4) + raw[36]);
            }
            mask[6] = (UInt16)(raw[37] * 256 + raw[38]);
            shift[6] = (raw[39] & (byte)0x1F);
            offset[6] = (byte)(raw[39] >> 5);

            if (is_fixed[7] == 1)
            {
                fixed_value[7] = raw[40];
            }
            else
            {
                parameter[7] = (UInt16)(((short)(raw[11] & 0x80) * 2) + raw[40]);
            }
            mask[7] = (UInt16)(raw[41] * 256 + raw[42]);
            shift[7] = (raw[43] & (byte)0x1F);
            offset[7] = (byte)(raw[43] >> 5);

            Verify_Settings();
        }

        /// <summary>
        /// Fills the caller's array in place, so it must hold at least 44 bytes.
        /// </summary>
        public void Get_Item_In_Raw_Format(ref byte[] raw)
        {
            raw[0] = Data_Item.Highest(this.id);
            raw[1] = Data_Item.Higher(this.id);
            raw[2] = Data_Item.Hi(this.id);
            raw[3] = Data_Item.Lo(this.id);

            // Port 2 with enabled 1 gives 5. Port must fit in 7 bits and enabled must be 0 or 1,
            // or the two overlap.
            raw[4] = (byte)((port << 1) + enabled);

            raw[5] = frequency_10ms;

            raw[6] = dlc;

            // Each flag must be 0 or 1. A larger value would carry into the next slot's bit.
            raw[7] = (byte)(is_fixed[0] + (is_fixed[1] << 1) + (is_fixed[2] << 2) + (is_fixed[3] << 3) + (is_fixed[4] << 4) + (is_fixed[5] << 5) + (is_fixed[6] << 6) + (is_fixed[7] << 7));

            raw[8] = (byte)(is_little_endian[0] + (is_little_endian[1] << 1) + (is_little_endian[2] << 2) + (is_little_endian[3] << 3) + (is_little_endian[4] << 4) + (is_little_endian[5] << 5) + (is_little_endian[6] << 6) + (is_little_endian[7] << 7));

            // raw[9] is rebuilt rather than copied from is_32bit. Bit n is set when slot n is a
            // parameter that indexes a logBuffer position whose internal_units is at least 100.
            // Out-of-range parameters leave the bit clear.
            raw[9] = 0;
            for (int ctr = 0; ctr < 8; ctr++)
            {
                if ((is_fixed[ctr] == 0) && (parameter[ctr] < logBuffer.Count))
                {
                    if (((Data_Item)logBuffer[(int)parameter[ctr]]).internal_units >= 100)
                    {
                        raw[9] |= (byte)(1 << ctr);
                    }
                }
            }

            // Bit 8 of each parameter lands in bit n of raw[11]. For example, parameter[3]=0x105
            // contributes 0x100>>5 = 0x08. Fixed slots contribute from whatever their parameter
            // still holds.
            raw[11] = 0;
            raw[11] |= (byte)((parameter[0] & 0x0100) >> 8);
            raw[11] |= (byte)((parameter[1] & 0x0100) >> 7);
            raw[11] |= (byte)((parameter[2] & 0x0100) >> 6);
            raw[11] |= (byte)((parameter[3] & 0x0100) >> 5);
            raw[11] |= (byte)((parameter[4] & 0x0100) >> 4);
            raw[11] |= (byte)((parameter[5] & 0x0100) >> 3);
            raw[11] |= (byte)((parameter[6] & 0x0100) >> 2);
            raw[11] |= (byte)((parameter[7] & 0x0100) >> 1);

            if (is_fixed[0] == 1)
            {
                raw[12] = fixed_value[0];
            }
            else
            {
                // Only the low 8 bits go here, because bit 8 was already stored in raw[11].
                raw[12] = (byte)(parameter[0] & 0x00FF);
            }
            raw[13] = Data_Item.Hi(mask[0]);
            raw[14] = Data_Item.Lo(mask[0]);
            // Offset 2 and shift 3 pack to 0x43, the inverse of the unpacking.
            raw[15] = (byte)((offset[0] << 5) + shift[0]);

            if (is_fixed[1] == 1)
            {
                raw[16] = fixed_value[1];
            }
            else
            {
                raw[16] = (byte)(parameter[1] & 0x00FF);
            }
            raw[17] = Data_Item.Hi(mask[1]);
            raw[18] = Data_Item.Lo(mask[1]);
            raw[19] = (byte)((offset[1] << 5) + shift[1]);

            if (is_fixed[2] == 1)
            {
                raw[20] = fixed_value[2];
            }
            else
            {
                raw[20] = (byte)(parameter[2] & 0x00FF);
            }
            raw[21] = Data_Item.Hi(mask[2]);
            raw[22] = Data_Item.Lo(mask[2]);
            raw[23] = (byte)((offset[2] << 5) + shift[2]);

            if (is_fixed[3] == 1)
            {
                raw[24] = fixed_value[3];
            }
            else
            {
                raw[24] = (byte)(parameter[3] & 0x00FF);
            }
            raw[25] = Data_Item.Hi(mask[3]);
            raw[26] = Data_Item.Lo(mask[3]);
            raw[27] = (byte)((offset[3] << 5) + shift[3]);

            if (is_fixed[4] == 1)
            {
                raw[28] = fixed_value[4];
            }
            else
            {
                raw[28] = (byte)(parameter[4] & 0x00FF);
            }
            raw[29] = Data_Item.Hi(mask[4]);
            raw[30] = Data_Item.Lo(mask[4]);
            raw[31] = (byte)((offset[4] << 5) + shift[4]);

            if (is_fixed[5] == 1)
            {
                raw[32] = fixed_value[5];
            }
            else
            {
                raw[32] = (byte)(parameter[5] & 0x00FF);
            }
            raw[33] = Data_Item.Hi(mask[5]);
            raw[34] = Data_Item.Lo(mask[5]);
            raw[35] = (byte)((offset[5] << 5) + shift[5]);

            if (is_fixed[6] == 1)
            {
                raw[36] = fixed_value[6];
            }
            else
            {
                raw[36] = (byte)(parameter[6] & 0x00FF);
            }
            raw[37] = Data_Item.Hi(mask[6]);
            raw[38] = Data_Item.Lo(mask[6]);
            raw[39] = (byte)((offset[6] << 5) + shift[6]);

            if (is_fixed[7] == 1)
            {
                raw[40] = fixed_value[7];
            }
            else
            {
                raw[40] = (byte)(parameter[7] & 0x00FF);
            }
            raw[41] = Data_Item.Hi(mask[7]);
            raw[42] = Data_Item.Lo(mask[7]);
            raw[43] = (byte)((offset[7] << 5) + shift[7]);

            Verify_Settings();
        }

        public void Verify_Settings()
        {
        }

        public void Edit()
        {
            // The form gets this instance itself, not a Copy. ShowDialog is modal, so Edit returns
            // only after the form closes.
            CAN_TX_Message updateTx = this;
            CAN_TX_Message_Setup_FORM txm = new CAN_TX_Message_Setup_FORM(ref updateTx);
            txm.ShowDialog();
        }
    }
}
