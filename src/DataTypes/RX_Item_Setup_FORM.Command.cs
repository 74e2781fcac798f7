/*
 * Copies the currently selected command item into the command editor controls of this form. It
 * reads command_item through dynamic member access, applies a few fixes to the item itself for
 * unit codes 46 and 47, and then fills the controls one after another: output type, tA index,
 * sign, mask, byte order, scaling, units, display format, the display-type option panel and the
 * graph. For CAN items it also fills the id and the compound-id controls. in_update stays true
 * from the first control write to the end, and in_init is set as the last step but one.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.SeriesXY;
using Arction.WinForms.Charting.Views.ViewXY;
using DevExpress.XtraEditors;
using LiteDB;
using System.IO.Compression;

namespace Valralio.DataTypes
{
    public partial class RX_Item_Setup_FORM : Form
    {
        /// <summary>
        /// The only result is control state, except that unit codes 46 and 47 also change msb_first
        /// and command_output_type on the item itself. When an index stored on the item is out of
        /// range, most controls keep their earlier selection or are cleared, so leftover state from
        /// a previous item can remain.
        /// </summary>
        void open_selected_command()
        {
            in_update = true;
            dynamic ci_generic = command_item;
            // Unit codes 46 and 47 force LSB-first order and cap the output type at 2. For
            // example, an item with type 3 becomes type 2, so type_idx below becomes 1.
            if (ci_generic.internal_units >= 46 && ci_generic.internal_units < 48)
            {
                ci_generic.msb_first = false;
                if (ci_generic.command_output_type > 2)
                {
                    ci_generic.command_output_type = 2;
                }
            }
            // Output types are 1-based. Types 1 to 4 map to list indices 0 to 3, and any other
            // value leaves the current selection unchanged.
            int type_idx = ci_generic.command_output_type - 1;
            if (type_idx >= 0 && type_idx < 4)
            {
                command_item_type.SelectedIndex = type_idx;
            }
            int ta_idx = ci_generic.command_tA;
            if (ta_idx >= 0 && ta_idx < command_item_tA.Items.Count)
            {
                command_item_tA.SelectedIndex = ta_idx;
            }
            if (ci_generic.is_signed == true)
            {
                checkbox_command_signed.Checked = true;
                checkbox_command_signed.Text = "Signed";
            }else
            {
                checkbox_command_signed.Checked = false;
                checkbox_command_signed.Text = "Unsigned";
            }
            // For non-flag units the mask is shown as lowercase hex, padded to the width of the
            // output type. For example, 0x3F shows as "3f" for type 1, as "003f" for type 2, and
            // unpadded for other types. The selection is cleared first so the text is not tied to
            // a list entry.
            uint mask = ci_generic.data_mask;
            if (ci_generic.internal_units != Data_Item.UNITS_FLAG)
            {
                combo_command_mask.SelectedIndex = -1;
                if (ci_generic.command_output_type == 1)
                {
                    combo_command_mask.Text = mask.ToString("x2");
                }else if (ci_generic.command_output_type == 2)
                {
                    combo_command_mask.Text = mask.ToString("x4");
                }else
                {
                    combo_command_mask.Text = mask.ToString("x");
                }
            }
            else
            {
                // For flag units, a single-bit mask picks the mask_options entry at that bit
                // position. For example, 8 is bit 3 and gives mask_options[3]. Zero, a mask with
                // several bits set, or any higher bit shows "custom".
                switch (mask)
                {
                    case 1: combo_command_mask.Text = CAN_Data_Item.mask_options[0]; break;
                    case 2: combo_command_mask.Text = CAN_Data_Item.mask_options[1]; break;
                    case 4: combo_command_mask.Text = CAN_Data_Item.mask_options[2]; break;
                    case 8: combo_command_mask.Text = CAN_Data_Item.mask_options[3]; break;
                    case 16: combo_command_mask.Text = CAN_Data_Item.mask_options[4]; break;
                    case 32: combo_command_mask.Text = CAN_Data_Item.mask_options[5]; break;
                    case 64: combo_command_mask.Text = CAN_Data_Item.mask_options[6]; break;
                    case 128: combo_command_mask.Text = CAN_Data_Item.mask_options[7]; break;
                    case 256: combo_command_mask.Text = CAN_Data_Item.mask_options[8]; break;
                    case 512: combo_command_mask.Text = CAN_Data_Item.mask_options[9]; break;
                    case 1024: combo_command_mask.Text = CAN_Data_Item.mask_options[10]; break;
                    case 2048: combo_command_mask.Text = CAN_Data_Item.mask_options[11]; break;
                    case 4096: combo_command_mask.Text = CAN_Data_Item.mask_options[12]; break;
                    case 8192: combo_command_mask.Text = CAN_Data_Item.mask_options[13]; break;
                    case 16384: combo_command_mask.Text = CAN_Data_Item.mask_options[14]; break;
                    case 32768: combo_command_mask.Text = CAN_Data_Item.mask_options[15]; break;
                    default: combo_command_mask.Text = "custom"; break;
                }
            }
            if (ci_generic.msb_first == true)
            {
                checkbox_command_msb_first.Checked = true;
                checkbox_command_msb_first.Text = "MSB first";
            }else
            {
                checkbox_command_msb_first.Checked = false;
                checkbox_command_msb_first.Text = "LSB first";
            }
            numeric_command_offset.Value = ci_generic.offset;
            numeric_command_multiplier.Value = ci_generic.multiplier;
            numeric_command_divider.Value = ci_generic.divider;
            masked_command_units.Text = ci_generic.units_text;
            // An out-of-range unit code falls back to the first entry. update_units_display runs
            // after the selection is set, so it sees the new unit.
            if (ci_generic.internal_units >= 0 && ci_generic.internal_units < command_item_units.Items.Count)
            {
                command_item_units.SelectedIndex = ci_generic.internal_units;
            }else
            {
                command_item_units.SelectedIndex = 0;
            }
            update_units_display();
            if (ci_generic.display_format >= 0 && ci_generic.display_format < combo_command_display_format.Items.Count)
            {
                combo_command_display_format.SelectedIndex = ci_generic.display_format;
            }else
            {
                combo_command_display_format.SelectedIndex = -1;
            }
            // display_type is matched by substring, and "percent" is tested first, so a type
            // naming both percent and gauge gets the percent panel. The percent box is ticked only
            // when the multiplier just loaded is exactly 100. In that case data_mask is reused as
            // the percent range, and any value above 65535 falls back to 1.
            if (ci_generic.display_type.Contains("percent"))
            {
                show_percent_options();
                if (numeric_command_multiplier.Value == 100)
                {
                    checkbox_command_percent.Checked = true;
                    if (ci_generic.data_mask <= 65535 && ci_generic.data_mask >= 0)
                    {
                        numeric_command_percent_range.Value = (decimal)ci_generic.data_mask;
                    }else
                    {
                        numeric_command_percent_range.Value = 1;
                    }
                }else
                {
                    checkbox_command_percent.Checked = false;
                    numeric_command_percent_range.Value = 1;
                }
            }else
            {
                if (ci_generic.display_type.Contains("gauge") || ci_generic.display_type.Contains("bar") || ci_generic.display_type.Contains("dial"))
                {
                    show_gauge_options();
                }else
                {
                    show_plain_options();
                }
            }
            // Only the upper bound is checked here. A graph_index at or past the item count clears
            // the selection.
            if (ci_generic.graph_index < combo_command_graph.Items.Count)
            {
                combo_command_graph.SelectedIndex = ci_generic.graph_index;
            }else
            {
                combo_command_graph.SelectedIndex = -1;
            }
            if(command_item is CAN_Data_Item)
            {
                CAN_Data_Item cmd = (CAN_Data_Item)command_item;
                // The CAN id is shown as unpadded lowercase hex.
                command_id.Text = cmd.id.ToString("x");
                if (cmd.is_compound)
                {
                    checkbox_command_is_combo.Checked = true;
                    // For flag units, the compound controls are not
                    // enabled here and keep their earlier state.
                    if (cmd.internal_units != Data_Item.UNITS_FLAG)
                    {
                        combo_command_id.Enabled = true;
                        checkbox_command_top_halfbyte.Enabled = true;
                    }
                    in_update = true;
                    // The top-halfbyte flag chooses which id list the compound combo is rebuilt
                    // from. The rebuild happens before the stored index is applied, so that index
                    // is checked against the new item count.
                    if(!cmd.compound_id_top_halfbyte)
                    {
                        rebuild_compound_combo(ref combo_command_id, CAN_Data_Item.compound_ids);
                        checkbox_command_top_halfbyte.Checked = false;
                    }else
                    {
                        rebuild_compound_combo(ref combo_command_id, CAN_Data_Item.compound_ids_top_byte);
                        checkbox_command_top_halfbyte.Checked = true;
                    }
                    // The compound index becomes combo_mask: it is shifted into the upper nibble
                    // in top-halfbyte mode and used as is otherwise. For example, index 3 gives
                    // 0x30 in top-halfbyte mode and 0x03 otherwise.
                    if (cmd.compound_idx < combo_command_id.Items.Count)
                    {
                        combo_command_id.SelectedIndex = (int)cmd.compound_idx;
                        if (cmd.compound_id_top_halfbyte)
                        {
                            this.command_item_pcmp.combo_mask = (byte)(combo_command_id.SelectedIndex << 4);
                        }else
                        {
                            this.command_item_pcmp.combo_mask = (byte)(combo_command_id.SelectedIndex);
                        }
                    }else
                    {
                        combo_command_id.SelectedIndex = -1;
                    }
                }
                else
                {
                    // A non-compound item clears and disables both compound controls and resets
                    // combo_mask to 0, so no compound filter is carried over from the previous
                    // item.
                    checkbox_command_is_combo.Checked = false;
                    combo_command_id.SelectedIndex = -1;
                    combo_command_id.Enabled = false;
                    checkbox_command_top_halfbyte.Enabled = false;
                    this.command_item_pcmp.combo_mask = 0;
                }
                // The units selector is refreshed only for CAN items, after the compound state has
                // been decided.
                update_units_selector();
            }
            else if (command_item is RS232_Data_Item)
            {

            }
            // The details view is shown only once every control holds the item's values. in_update
            // is cleared last, so it still covers show_command_details.
            show_command_details();
            in_init = true;
            in_update = false;
        }
    }
}
