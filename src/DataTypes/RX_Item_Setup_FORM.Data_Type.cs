/*
 * Copies the values shown in the data item setup form back into the selected data item, adding to
 * changes_pending_save for each edit to the name, mask or CAN ID. Fields shared by all items are
 * set through dynamic access. CAN and RS232 items then get their own start byte handling, and CAN
 * items also get an ID, compound settings and, in some cases, a fixed mask. Finally the item's
 * data_type string picks one of three layout routines. Nothing happens until initialized is set.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Valralio.DataTypes
{
    public partial class RX_Item_Setup_FORM : Form
    {
        /// <summary>
        /// Reads controls into the item; the only control it writes back to is nudNumerator,
        /// further down.
        /// </summary>
        void window_refresh()
        {
            if (initialized)
            {
                // Move data from form entries into the dataitem structure
                Data_Item di = selected_data_item;
                // The name is compared after trimming, so adding spaces around it does not count
                // as a change.
                string old_name = ((dynamic)di).name;
                ((dynamic)di).name = dtName.Text.Trim();
                if (old_name.Equals(((dynamic)di).name) == false)
                {
                    changes_pending_save++;
                }
                ((dynamic)di).decimals = Convert.ToByte(dbDecimals.SelectedItem);
                if (chkScaleAfterMean.Checked)
                {
                    ((dynamic)di).apply_scale_factor_after_averaging = true;
                }
                else
                {
                    ((dynamic)di).apply_scale_factor_after_averaging = false;
                }

                // How the mask is read depends on the units already stored on the item, which are
                // the value from before cbUnits is copied further down.
                UInt32 old_mask = ((dynamic)di).maskhex;
                if (((dynamic)di).internal_units != Data_Item.UNITS_FLAG)
                {
                    // Convert to hex value
                    string str = cbMask.Text;
                    uint val = UInt32.MaxValue;
                    // HexNumber accepts bare hex digits, so "FF" gives 255. Text that fails to
                    // parse, including an empty box, sets every bit.
                    if (UInt32.TryParse(str, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.CurrentCulture, out val))
                    {
                        ((dynamic)di).maskhex = val;
                    }
                    else
                    {
                        ((dynamic)di).maskhex = UInt32.MaxValue;
                    }
                }
                else
                {
                    // With flag units the combo index picks from the fixed option table. A missing
                    // or out-of-range selection falls back to mask 1.
                    if ((cbMask.SelectedIndex >= 0) &&
                        (cbMask.SelectedIndex < CAN_Data_Item.mask_options_uint32.Count()))
                    {
                        ((dynamic)di).maskhex = CAN_Data_Item.mask_options_uint32[cbMask.SelectedIndex];
                    }
                    else
                    {
                        ((dynamic)di).maskhex = 1;
                    }
                }

                if (old_mask != ((dynamic)di).maskhex)
                {
                    changes_pending_save++;
                }

                if (chkByteSwap.Checked)
                {
                    ((dynamic)di).byte_swap = true;
                }
                else
                {
                    ((dynamic)di).byte_swap = false;
                }

                ((dynamic)di).length = (short)nudByteLength.Value;
                ((dynamic)di).numerator = (short)nudNumerator.Value;
                // A zero numerator is replaced by 1, so the stored scale is never zero.
                if (((dynamic)di).numerator == 0)
                {
                    ((dynamic)di).numerator = 1;
                }
                ((dynamic)di).word_length = (short)nudWordLength.Value;
                // Indices above 255 would not fit the byte field, so such selections keep the old
                // value.
                if ((cbUnits.SelectedIndex >= 0) && (cbUnits.SelectedIndex < 256))
                {
                    ((dynamic)di).internal_units = (byte)cbUnits.SelectedIndex;
                }
                if ((cbReadFunction.SelectedIndex >= 0) && (cbReadFunction.SelectedIndex < 256))
                {
                    ((dynamic)di).read_function = (byte)cbReadFunction.SelectedIndex;
                }
                // Unlike units and read function, an invalid channel selection resets the channel
                // to 0 instead of keeping the old one.
                if ((cbChannel.SelectedIndex >= 0) && (cbChannel.SelectedIndex < Data_Item.Channel_Functions.Count))
                {
                    // sets channel index
                    ((dynamic)di).channel = (byte)cbChannel.SelectedIndex;
                }
                else
                {
                    // defaults to index 0
                    ((dynamic)di).channel = 0;
                }

                if (di is CAN_Data_Item)
                {
                    // CAN DATA ITEM
                    CAN_Data_Item cdi = (CAN_Data_Item)di;
                    if ((cbByteOffset.SelectedIndex>=0) && (cbByteOffset.SelectedIndex < 8))
                    {
                        // sets datum start position
                        cdi.start_byte = CAN_Data_Item.byte_offset_values[cbByteOffset.SelectedIndex];
                    }
                    // Keeps the datum inside the 8-byte CAN frame. For example, start 6 with
                    // length 4 reaches 10, so the start moves to 4.
                    if ((cdi.start_byte + cdi.length) > 8)
                    {
                        // TRUNCATES START POSITION AT 8 based on length of datum
                        cdi.start_byte = (byte)(8 - cdi.length);
                    }
                try
                {
                    UInt32 old_id = cdi.id;
                    // The ID box is read as hex, so "1A0" gives 416.
                    cdi.id = Convert.ToUInt32(dbID.Text, 16);
                    if (old_id != cdi.id)
                    {
                        changes_pending_save++;
                    }
                }
                catch (Exception)
                {
                    // An unreadable ID is stored as 0 and is not counted as a pending change.
                    cdi.id = 0;
                }
                if (chkCompound.Checked)
                {
                    cdi.is_compound = true;
                    // If no ID byte is selected, the previous compound_idx is kept.
                    if (cbCompoundIDByte.SelectedIndex >= 0)
                    {
                        cdi.compound_idx = (byte)cbCompoundIDByte.SelectedIndex;
                    }
                }
                else
                {
                    cdi.is_compound = false;
                }

                if (chkFirst4Bits.Checked)
                {
                    cdi.compound_id_top_halfbyte = true;
                }
                else
                {
                    cdi.compound_id_top_halfbyte = false;
                }

                // limit the mask to the bits below the compound ID half byte
                if (
                    (cdi.internal_units != Data_Item.UNITS_FLAG) &&
                    (cdi.is_compound) &&
                    (cdi.compound_id_top_halfbyte) &&
                    (cdi.length == 1) &&
                    (cdi.start_byte == 0))
                {
                    // This overrides the mask chosen above. One byte at offset 0 with the ID in
                    // its top four bits leaves only the low four bits, 0xF, for the value.
                    cdi.maskhex = 0xFu;
                }

                if (
                    (cdi.internal_units != Data_Item.UNITS_FLAG) &&
                    (cdi.is_compound) &&
                    (cdi.compound_id_top_halfbyte) &&
                    (cdi.length == 2) &&
                    (cdi.start_byte == 0))
                {
                    // Two bytes give 16 bits. Taking away the top four leaves 12, so the mask is
                    // 0xFFF.
                    cdi.maskhex = 0xFFFu;
                }

            }
            else if (di is RS232_Data_Item)
            {
                // RS232 DATA ITEM
                if (cbByteOffset.SelectedIndex >= 0)
                {
                    // sets datum start position
                    ((dynamic)di).start_byte = ((byte)(cbByteOffset.SelectedIndex));
                }
                else
                {
                        // defaults to zero
                        ((dynamic)di).start_byte = 0;
                }
            }

                // These overrides run after the mask comparison, so they do not add to
                // changes_pending_save.
                if (chk_as_desired.Checked)
                {
                    // Only the control changes here, because di.numerator was already copied
                    // above, so 100 reaches the item on a later refresh. The divisor control's
                    // value is stored in maskhex.
                    nudNumerator.Value = 100;
                    ((dynamic)di).maskhex = (UInt32)nudDevisor.Value;
                }
                else
                {
                    // Flag units reset the numerator control to 1, and the item also picks this up
                    // on a later refresh.
                    if (((dynamic)di).internal_units == Data_Item.UNITS_FLAG)
                    {
                        nudNumerator.Value = 1;
                    }
                }

            // select the follow-up layout for the data type
            if (((dynamic)di).data_type.Equals("type_a"))
            {
                // data_type is compared exactly, so any other spelling or case falls through to
                // layout c.
                configure_layout_a();
            }
            else if (((dynamic)di).data_type.Equals("type_b") ||
                     ((dynamic)di).data_type.Equals("type_c") ||
                     ((dynamic)di).data_type.Equals("type_d"))
            {
                configure_layout_b();
            }
            else
            {
                configure_layout_c();
            }

            }
        }
    }
}
