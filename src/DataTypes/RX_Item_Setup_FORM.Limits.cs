/*
 * Works out, for the item being set up, its current value from the last received frame and the
 * lowest and highest values its type can hold, then shows all three on the form. Raw bytes are
 * read only for a CAN_Data_Item, put together by its byte order. The range is then picked from
 * length and signed, and the item's mask is applied to the value and to both bounds. Multiplier,
 * divisor and offset are applied to all three in that order. The results go into a raw label and
 * into a scaled label built with Data_Item.Format_Value.
 */
using System;
using System.Collections.Concurrent;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Media;
namespace Valralio.DataTypes
{
    public partial class RX_Item_Setup_FORM : Form
    {
        /// <summary>
        /// Reads the rx_item and current_rx fields and writes only lbl_raw_limits and
        /// lbl_scaled_limits, so it can be called again whenever the item or the frame changes.
        /// </summary>
        void Update_Hardware_Limit_Display ( )
        {
            // value stays 0 when the item is not a CAN_Data_Item, or when its field would not fit.
            // The bounds keep the "unsigned" names even when they hold the negative limits of
            // signed types.
            long value = 0, unsigned_upper = 0, unsigned_lower = 0;
            if ( rx_item is CAN_Data_Item )
                if ( ( (CAN_Data_Item)rx_item ).little_endian )
                    switch ( ( (CAN_Data_Item)rx_item ).length )
                    {
                        // In little-endian order the byte at start_byte is the least significant.
                        // For example, bytes 0x34, 0x12 give 0x34 + 0x12 × 256 = 4660.
                        case 1:
                            value = current_rx.data [ ( (CAN_Data_Item)rx_item ).start_byte ];
                            break;
                        case 2:
                            // The start_byte guards keep the last byte read at index 7 or below. A
                            // field that would run past that leaves value at 0.
                            if ( ( (CAN_Data_Item)rx_item ).start_byte < 7 )
                                value = current_rx.data [ ( (CAN_Data_Item)rx_item ).start_byte ] +
                                    current_rx.data [ ( (CAN_Data_Item)rx_item ).start_byte + 1 ] * 256;
                            break;
                        case 3:
                            if ( ( (CAN_Data_Item)rx_item ).start_byte < 6 )
                                value = current_rx.data [ ( (CAN_Data_Item)rx_item ).start_byte ] +
                                    current_rx.data [ ( (CAN_Data_Item)rx_item ).start_byte + 1 ] * 256 +
                                    current_rx.data [ ( (CAN_Data_Item)rx_item ).start_byte + 2 ] * 65536;
                            break;
                        // The top byte is multiplied by a long constant because 255 × 16777216
                        // overflows int.
                        case 4:
                            if ( ( (CAN_Data_Item)rx_item ).start_byte < 5 )
                                value = current_rx.data [ ( (CAN_Data_Item)rx_item ).start_byte ] +
                                    current_rx.data [ ( (CAN_Data_Item)rx_item ).start_byte + 1 ] * 256 +
                                    current_rx.data [ ( (CAN_Data_Item)rx_item ).start_byte + 2 ] * 65536 +
                                    current_rx.data [ ( (CAN_Data_Item)rx_item ).start_byte + 3 ] * 16777216L;
                            break;
                    }
                else
                    switch ( ( (CAN_Data_Item)rx_item ).length )
                    {
                        // In big-endian order the byte at start_byte is the most significant. For
                        // example, bytes 0x12, 0x34 give 0x12 × 256 + 0x34 = 4660.
                        case 1:
                            value = current_rx.data [ ( (CAN_Data_Item)rx_item ).start_byte ];
                            break;
                        case 2:
                            if ( ( (CAN_Data_Item)rx_item ).start_byte < 7 )
                                value = current_rx.data [ ( (CAN_Data_Item)rx_item ).start_byte ] * 256 +
                                    current_rx.data [ ( (CAN_Data_Item)rx_item ).start_byte + 1 ];
                            break;
                        case 3:
                            if ( ( (CAN_Data_Item)rx_item ).start_byte < 6 )
                                value = current_rx.data [ ( (CAN_Data_Item)rx_item ).start_byte ] * 65536 +
                                    current_rx.data [ ( (CAN_Data_Item)rx_item ).start_byte + 1 ] * 256 +
                                    current_rx.data [ ( (CAN_Data_Item)rx_item ).start_byte + 2 ];
                            break;
                        // The long constant on the first byte keeps the whole sum in long
                        // arithmetic.
                        case 4:
                            if ( ( (CAN_Data_Item)rx_item ).start_byte < 5 )
                                value = current_rx.data [ ( (CAN_Data_Item)rx_item ).start_byte ] * 16777216L +
                                    current_rx.data [ ( (CAN_Data_Item)rx_item ).start_byte + 1 ] * 65536 +
                                    current_rx.data [ ( (CAN_Data_Item)rx_item ).start_byte + 2 ] * 256 +
                                    current_rx.data [ ( (CAN_Data_Item)rx_item ).start_byte + 3 ];
                            break;
                    }
            // dynamic lets length, signed, mask, multiplier, divisor, offset and the precision
            // members be read from whatever type rx_item is. A member it lacks fails only at run
            // time.
            dynamic item = rx_item;
            // Each branch sets the full range of the type, then ANDs both bounds and the value
            // with the mask. For an unsigned byte with mask 0x0F, the upper bound becomes 15.
            if ( item.length == 1 && item.signed == false ) // Unsigned Byte
            {
                unsigned_lower = 0; unsigned_upper = 255;
                unsigned_lower = (byte)unsigned_lower & item.mask;
                unsigned_upper = (byte)unsigned_upper & item.mask;
                value = (byte)value & item.mask;
            }
            else if ( item.length == 1 && item.signed == true ) // Signed Byte
            {
                // Casting to sbyte sign-extends, so a mask of 0xFF becomes -1 and -128 & -1 stays
                // -128. A raw byte of 0xF0 likewise becomes -16.
                unsigned_lower = -128; unsigned_upper = 127;
                unsigned_lower = (sbyte)unsigned_lower & (sbyte)item.mask;
                unsigned_upper = (sbyte)unsigned_upper & (sbyte)item.mask;
                value = (sbyte)value & (sbyte)item.mask;
            }
            else if ( item.length == 2 && item.signed == false ) // Unsigned Short
            {
                unsigned_lower = 0; unsigned_upper = 65535;
                unsigned_lower &= item.mask;
                unsigned_upper &= item.mask;
                value &= item.mask;
            }
            else if ( item.length == 2 && item.signed == true ) // Signed Short
            {
                unsigned_lower = -32768; unsigned_upper = 32767;
                // The short casts sign-extend in the same way, so a raw 0xFFFF reads as -1.
                unsigned_lower = (short)unsigned_lower & (short)item.mask;
                unsigned_upper = (short)unsigned_upper & (short)item.mask;
                value = (short)value & (short)item.mask;
            }
            else if ( item.length == 3 && item.signed == false ) // Unsigned 24-bit
            {
                unsigned_lower = 0; unsigned_upper = 16777215;
                unsigned_lower &= item.mask;
                unsigned_upper &= item.mask;
                value &= item.mask;
            }
            else if ( item.length == 3 && item.signed == true ) // Signed 24-bit
            {
                unsigned_lower = -8388608; unsigned_upper = 8388607;
                // Shifting the 24 bits to the top and back copies bit 23 into the upper bits, as
                // the casts do for the other signed lengths.
                long mask = ( (long)item.mask << 40 ) >> 40;
                unsigned_lower &= mask;
                unsigned_upper &= mask;
                // The raw 24-bit value is sign-extended from bit 23 before masking, so 0xFFFFFF
                // becomes -1.
                value = ( ( value << 40 ) >> 40 ) & mask;
            }
            else if ( item.length == 4 && item.signed == false ) // Unsigned Int
            {
                // 4294967295 does not fit in int, so it is a long literal. The unsigned 32-bit
                // range can only be held because the bounds are long.
                unsigned_lower = 0; unsigned_upper = 4294967295;
                unsigned_lower &= item.mask;
                unsigned_upper &= item.mask;
                value &= item.mask;
            }
            else if ( item.length == 4 && item.signed == true ) // Signed Int
            {
                unsigned_lower = -2147483648; unsigned_upper = 2147483647;
                unsigned_lower = (int)unsigned_lower & (int)item.mask;
                unsigned_upper = (int)unsigned_upper & (int)item.mask;
                // The int cast turns a raw 4294967295 into -1, matching the signed bounds.
                value = (int)value & (int)item.mask;
            }

            // All three numbers get the same multiply, divide and offset steps, so the limits stay
            // comparable with the value. For example, raw 200 with multiplier 5, divisor 10 and
            // offset -40 gives 1000, then 100, then 60.
            value *= item.multiplier;
            value /= item.divisor;
            value += item.offset;
            unsigned_lower *= item.multiplier;
            unsigned_lower /= item.divisor;
            unsigned_lower += item.offset;
            unsigned_upper *= item.multiplier;
            unsigned_upper /= item.divisor;
            unsigned_upper += item.offset;

            // Only a CAN_Data_Item had its value read from the frame. Other items still show their
            // bounds, but with a dash for the value.
            if ( rx_item is CAN_Data_Item )
            {
                lbl_raw_limits.Text = "Value: " + value.ToString ( );
                lbl_raw_limits.Text += " Lower: " + unsigned_lower.ToString ( );
                lbl_raw_limits.Text += " Upper: " + unsigned_upper.ToString ( );
                // The scaled figures pass through Data_Item.Format_Value with the item's precision
                // and precision_limit.
                lbl_scaled_limits.Text = "Precised: " + Data_Item.Format_Value ( value, item.precision, item.precision_limit );
                lbl_scaled_limits.Text += " Lower: " + Data_Item.Format_Value ( unsigned_lower, item.precision, item.precision_limit );
                lbl_scaled_limits.Text += " Upper: " + Data_Item.Format_Value ( unsigned_upper, item.precision, item.precision_limit );
            }
            else
            {
                lbl_raw_limits.Text = "Value: -";
                lbl_raw_limits.Text += " Lower: " + unsigned_lower.ToString ( );
                lbl_raw_limits.Text += " Upper: " + unsigned_upper.ToString ( );
                // The scaled line leaves the value empty for items with no read value.
                lbl_scaled_limits.Text = "Precised: ";
                lbl_scaled_limits.Text += " Lower: " + Data_Item.Format_Value ( unsigned_lower, item.precision, item.precision_limit );
                lbl_scaled_limits.Text += " Upper: " + Data_Item.Format_Value ( unsigned_upper, item.precision, item.precision_limit );
            }
        }
    }
}
