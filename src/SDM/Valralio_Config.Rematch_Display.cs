/*
 * Re-points the channel references stored in a device configuration after its log and flag indexes
 * change, and opens the modal list editors for its inputs, outputs and channels. Each Rematch
 * method walks one table and looks each stored value up against previous_idx in LogBuffer or
 * FlagBuffer. On a hit it writes the matching new index back; 7777 is the not-found marker
 * throughout. Values from 3000 upwards, or from Data_Item.Logbuffer_empty_position for AUX_Output,
 * address flags. Assign_Reference_Buffers numbers log items and flags, and Map_Bifield_Channels
 * and Change_Speed_Ind copy indexes onto paired entries. Each editor dialog is followed by
 * Compile_Configuration, so edits are compiled as soon as the dialog closes.
 */
using System;
using System.Windows.Forms;
using Valralio.DataTypes;

namespace Valralio.SDM
{
    /// <summary>
    /// Hardware configuration of a Plexdash device
    /// </summary>
    public partial class Valralio_Config
    {
        #region ==========  Obsolete  ==========

        /// <summary>
        /// Gives each flag whose previous_idx is still 9999 a fresh index from last_f_id. Because
        /// last_f_id is post-incremented, such flags get consecutive values in list order: with
        /// last_f_id at 12, two unindexed flags get 12 and 13 and last_f_id is left at 14. Flags
        /// with any other previous_idx keep it.
        /// </summary>
        private void Find_Reference_Indexes_For_Base_Flags()
        {
            for (int i = 0; i < this.FlagBuffer.Count; i++)
            {
                // 9999 marks a flag that has no index yet; only those flags are changed.
                if (((Data_Item)this.FlagBuffer[i]).previous_idx == 9999)
                {
                    ((Data_Item)this.FlagBuffer[i]).previous_idx = this.last_f_id++;
                }
            }
        }

        /// <summary>
        /// Asks each display page to re-point its own settings against this configuration; every
        /// entry of Display_Pages is cast to Display_Page_300_500.
        /// </summary>
        private void Rematch_Display_Settings()
        {
            int i;

            // scan through all the display pages
            for (i = 0; i < Display_Pages.Count; i++)
            {
                // A class instance cannot pass this by ref, so a local copy of the reference is
                // passed instead; if Rematch_Settings assigns to it, only the local changes.
                Valralio_Config config = this;
                ((Display_Page_300_500)this.Display_Pages[i]).Rematch_Settings(ref config);
            }
        }

        /// <summary>
        /// Re-points the AUX output sources. The type of the first entry picks the branch for the
        /// whole list, and each entry is then cast to that type. An AUX_Output slot that matches
        /// nothing is cleared and its comparison disabled, while an AUX2_Output parameter that
        /// matches nothing keeps its old value.
        /// </summary>
        private void Rematch_AUX_Channels()
        {
            int j;

            // With no outputs there is nothing to re-point, and the type test on entry 0 below
            // would throw on an empty list.
            if (AUX_Outputs.Count > 0)
            {
                int i;
                Data_Item dst;
                ushort dst_ref;

                if (this.AUX_Outputs[0] is AUX_Output)
                {
                    for (i = 0; i < this.AUX_Outputs.Count; i++)
                    {
                        // check the relevant parameters with the logs
                        AUX_Output dstaux;
                        dstaux = (AUX_Output)this.AUX_Outputs[i];
                        // Each AUX_Output is handled as four parameter slots, each with its own
                        // condition_en entry. A value that falls in neither the log range nor the
                        // flag range is left untouched.
                        for (j = 0; j < 4; j++)
                        {
                            // Reset for every slot so that a hit from the previous slot cannot
                            // carry over into this one.
                            dst_ref = 7777;
                            // Values below DEVICE_logbuffer_size are log positions: they are
                            // compared with each log item's old index and replaced by that item's
                            // reference_idx.
                            if (dstaux.parameter[j] < DEVICE_logbuffer_size)
                            {
                                // value is inside the logbuffer

                                for (int ji = 0; ji < this.LogBuffer.Count; ji++)
                                {
                                    if (dstaux.parameter[j] == ((Data_Item)this.LogBuffer[ji]).previous_idx)
                                    {
                                        dst_ref = ((Data_Item)this.LogBuffer[ji]).reference_idx;
                                        break;
                                    }
                                }

                                // On a hit the slot takes the new index. For example, a slot
                                // holding 12 whose log item, with previous_idx 12, now has
                                // reference_idx 20 becomes 20.
                                if (dst_ref != 7777)
                                {
                                    dstaux.parameter[j] = dst_ref;
                                }
                                else
                                {
                                    // No log item had this old index, so the slot is parked at 0
                                    // together with its switched-off comparison.
                                    dstaux.parameter[j] = 0;
                                    dstaux.condition_en[j] = 0;     // switch OFF the comparison
                                }
                            }
                            else if (dstaux.parameter[j] >= Data_Item.Logbuffer_empty_position && dstaux.parameter[j] < Data_Item.Logbuffer_empty_position + this.FlagBuffer.Count)
                            {
                                // check must be against flags

                                for (int ji = 0; ji < this.FlagBuffer.Count; ji++)
                                {
                                    // Flag slots hold Logbuffer_empty_position plus the old flag
                                    // index; removing the offset gives the number compared with
                                    // previous_idx.
                                    if (dstaux.parameter[j] - Data_Item.Logbuffer_empty_position == ((Data_Item)this.FlagBuffer[ji]).previous_idx)
                                    {
                                        // The new value is the flag's current list position plus
                                        // the same offset, not the flag's reference_idx.
                                        dst_ref = (ushort)(ji + Data_Item.Logbuffer_empty_position);
                                        break;
                                    }
                                }

                                if (dst_ref != 7777)
                                {
                                    dstaux.parameter[j] = dst_ref;
                                }
                                else
                                {
                                    // An unmatched flag slot is cleared and disabled in the same
                                    // way as an unmatched log slot.
                                    dstaux.parameter[j] = 0;
                                    dstaux.condition_en[j] = 0;     // switch OFF the comparison
                                }
                            }
                        }
                    }
                }
                else if (this.AUX_Outputs[0] is AUX2_Output)
                {
                    for (i = 0; i < this.AUX_Outputs.Count; i++)
                    {
                        // An AUX2_Output has a single control_parameter; src_ch stays 7777 if
                        // nothing matches.
                        ushort src_ch = 7777;
                        AUX2_Output aux2 = (AUX2_Output)this.AUX_Outputs[i];
                        // Log range: the old index is swapped for the matching item's
                        // reference_idx.
                        if (aux2.control_parameter < this.DEVICE_logbuffer_size)
                        {
                            for (int j1 = 0; j1 < this.LogBuffer.Count; j1++)
                            {
                                if (aux2.control_parameter == ((Data_Item)this.LogBuffer[j1]).previous_idx)
                                {
                                    src_ch = ((Data_Item)this.LogBuffer[j1]).reference_idx;
                                    break;
                                }
                            }

                            // Unlike AUX_Output, a value with no match is kept as it was rather
                            // than cleared.
                            if (src_ch != 7777)
                            {
                                aux2.control_parameter = src_ch;
                            }
                        }
                        else if (aux2.control_parameter >= 3000 && aux2.control_parameter - 3000 < this.FlagBuffer.Count)
                        {
                            // SOURCE is a flag
                            for (int j1 = 0; j1 < this.FlagBuffer.Count; j1++)
                            {
                                // Flags here use a fixed offset of 3000. For example, 3005 refers
                                // to the flag whose previous_idx is 5; if that flag now sits at
                                // list position 2, the value becomes 3002. Values between
                                // DEVICE_logbuffer_size and 3000, or beyond the flag count, are
                                // not touched.
                                if (aux2.control_parameter - 3000 == ((Data_Item)this.FlagBuffer[j1]).previous_idx)
                                {
                                    src_ch = (ushort)(j1 + 3000);
                                    break;
                                }
                            }

                            if (src_ch != 7777)
                            {
                                aux2.control_parameter = src_ch;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Re-points each of the eight parameter slots of every TX message on every CAN bus. Only
        /// values below DEVICE_logbuffer_size in slots that are not fixed are treated as log
        /// positions; all other slots are left as they are.
        /// </summary>
        private void Rematch_CAN_TX_Buffer()
        {
            int i, j;

            // Every CAN bus in CAN_Buses is visited and cast to CAN_Protocol, and each message in
            // its tx_list is checked.
            for (i = 0; i < this.CAN_Buses.Count; i++)
            {
                CAN_Protocol can_proto = (CAN_Protocol)CAN_Buses[i];
                for (j = 0; j < can_proto.tx_list.Count; j++)
                {
                    // Get the TX message
                    CAN_TX_Message tx_msg = can_proto.tx_list[j];
                    for (int k = 0; k < 8; k++)
                    {
                        // Reset for every slot; it stays 7777 when no log item had this old index.
                        ushort src_chn = 7777;
                        if (tx_msg.is_fixed[k] == 0 && tx_msg.parameter[k] < this.DEVICE_logbuffer_size)
                        {
                            for (int c = 0; c < this.LogBuffer.Count; c++)
                            {
                                if (tx_msg.parameter[k] == ((Data_Item)this.LogBuffer[c]).previous_idx)
                                {
                                    src_chn = ((Data_Item)this.LogBuffer[c]).reference_idx;
                                    break;
                                }
                            }

                            // A hit replaces the old log index with the new one. A miss turns the
                            // slot into a fixed zero, which later passes skip because is_fixed is
                            // no longer 0.
                            if (src_chn != 7777)
                            {
                                tx_msg.parameter[k] = src_chn;
                            }
                            else
                            {
                                // the source channel is not available so default to a constant value of 0
                                tx_msg.parameter[k] = 0;        // set to an internal channel as the parameter
                                tx_msg.is_fixed[k] = 1;         // set to fixed value
                                tx_msg.fixed_value[k] = 0;      // set to the value of zero
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Re-points the operands of each math channel. The loop reads six op codes and, for each
        /// code j, two operand sources at opsrc[j*2] and opsrc[j*2+1]. The low three bits of the op
        /// code decide which operands are channel references: 1 means both, 3 only the first and 2
        /// only the second. An op of 0 skips the step. Operands that match nothing keep their old
        /// value.
        /// </summary>
        private void Rematch_Math_Channels()
        {
            int i, j;

            for (i = 0; i < this.MATH_Channels.Count; i++)
            {
                MATH_Channel math = (MATH_Channel)this.MATH_Channels[i];
                // Maths
                for (j = 0; j < 6; j++)
                {
                    // For example, op 0x0B has low bits 3, so only opsrc[j*2] is re-pointed; op
                    // 0x09 has low bits 1, so both operands go through.
                    if (math.op[j] > 0 && ((math.op[j] & 0x07) == 1 ||
                                           (math.op[j] & 0x07) == 3))
                    {
                        // first operand is a channel not a flag
                        ushort channel_idx = 7777;

                        // Values below DEVICE_logbuffer_size take the matching log item's
                        // reference_idx. Values from 3000 up to 3000 plus the flag count are
                        // flags. Any other value is left alone.
                        if (math.opsrc[j * 2] < DEVICE_logbuffer_size)
                        {
                            for (int k = 0; k < this.LogBuffer.Count; k++)
                            {
                                if (math.opsrc[j * 2] == ((Data_Item)this.LogBuffer[k]).previous_idx)
                                {
                                    channel_idx = ((Data_Item)this.LogBuffer[k]).reference_idx;
                                    break;
                                }
                            }
                            // An unmatched operand keeps its old value; unlike AUX outputs and CAN
                            // slots, nothing is disabled.
                            if (channel_idx != 7777)
                            {
                                math.opsrc[j * 2] = channel_idx;
                            }
                        }
                        else if (math.opsrc[j * 2] >= 3000 && math.opsrc[j * 2] - 3000 < this.FlagBuffer.Count)
                        {
                            // source is a flag
                            for (int k = 0; k < this.FlagBuffer.Count; k++)
                            {
                                if (math.opsrc[j * 2] - 3000 == ((Data_Item)this.FlagBuffer[k]).previous_idx)
                                {
                                    // A flag operand becomes 3000 plus the flag's current list
                                    // position.
                                    channel_idx = (ushort)(k + 3000);
                                    break;
                                }
                            }
                            if (channel_idx != 7777)
                            {
                                math.opsrc[j * 2] = channel_idx;
                            }
                        }
                    }
                    // The second operand uses the same lookups on opsrc[j*2 + 1], for low bits 1
                    // or 2.
                    if (math.op[j] > 0 && ((math.op[j] & 0x07) == 1 ||
                                           (math.op[j] & 0x07) == 2))
                    {
                        ushort channel_idx = 7777;

                        if (math.opsrc[j * 2 + 1] < DEVICE_logbuffer_size)
                        {
                            for (int k = 0; k < this.LogBuffer.Count; k++)
                            {
                                if (math.opsrc[j * 2 + 1] == ((Data_Item)this.LogBuffer[k]).previous_idx)
                                {
                                    channel_idx = ((Data_Item)this.LogBuffer[k]).reference_idx;
                                    break;
                                }
                            }
                            if (channel_idx != 7777)
                            {
                                math.opsrc[j * 2 + 1] = channel_idx;
                            }
                        }
                        else if (math.opsrc[j * 2 + 1] >= 3000 && math.opsrc[j * 2 + 1] - 3000 < this.FlagBuffer.Count)
                        {
                            // source is a flag
                            for (int k = 0; k < this.FlagBuffer.Count; k++)
                            {
                                if (math.opsrc[j * 2 + 1] - 3000 == ((Data_Item)this.FlagBuffer[k]).previous_idx)
                                {
                                    channel_idx = (ushort)(k + 3000);
                                    break;
                                }
                            }
                            if (channel_idx != 7777)
                            {
                                math.opsrc[j * 2 + 1] = channel_idx;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Re-points the two control parameters of each LED output, with the same log lookup and
        /// 3000-offset flag lookup as the other outputs. Unmatched values and values outside both
        /// ranges stay as they were.
        /// </summary>
        private void Rematch_LED_Outputs()
        {
            if (LED_Outputs.Count > 0)
            {
                ushort channel_idx;
                LED_RGB led_out;
                for (int i = 0; i < LED_Outputs.Count; i++)
                {
                    channel_idx = 7777;
                    led_out = (LED_RGB)LED_Outputs[i];
                    for (int j = 0; j < 2; j++)
                    {
                        // Reset for each of the two parameters so that the second lookup starts
                        // clean.
                        channel_idx = 7777;
                        if (led_out.control_parameter[j] < DEVICE_logbuffer_size)
                        {
                            for (int k = 0; k < LogBuffer.Count; k++)
                            {
                                if (led_out.control_parameter[j] == ((Data_Item)LogBuffer[k]).previous_idx)
                                {
                                    channel_idx = ((Data_Item)LogBuffer[k]).reference_idx;
                                    break;
                                }
                            }
                            if (channel_idx != 7777)
                            {
                                led_out.control_parameter[j] = channel_idx;
                            }
                        }
                        else if (led_out.control_parameter[j] >= 3000 && led_out.control_parameter[j] - 3000 < FlagBuffer.Count)
                        {
                            // source is a flag
                            for (int k = 0; k < FlagBuffer.Count; k++)
                            {
                                // For example, 3004 is compared with previous_idx 4 of each flag,
                                // and on a hit becomes 3000 plus that flag's list position.
                                if (led_out.control_parameter[j] - 3000 == ((Data_Item)FlagBuffer[k]).previous_idx)
                                {
                                    channel_idx = (ushort)(k + 3000);
                                    break;
                                }
                            }
                            if (channel_idx != 7777)
                            {
                                led_out.control_parameter[j] = channel_idx;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Re-points the four source channels of each custom alarm in ALARMS_Custom, whose entries
        /// are read as CUSTOM_Flag. Log-range sources take the matching item's reference_idx, and
        /// sources from 3000 take 3000 plus the matching flag's list position. Sources that match
        /// nothing, or fall outside both ranges, are left unchanged.
        /// </summary>
        private void Rematch_AE_Custom()
        {
            int i, j;   // variable for repeated cycles

            ushort dst_ref;

            for (i = 0; i < this.ALARMS_Custom.Count; i++)
            {
                dst_ref = 7777;
                CUSTOM_Flag cf = (CUSTOM_Flag)this.ALARMS_Custom[i];

                for (j = 0; j < 4; j++)
                {
                    // Reset for each source channel, so that a previous channel's hit is never
                    // written here.
                    dst_ref = 7777;
                    if (cf.source_channel[j] < this.DEVICE_logbuffer_size)
                    {
                        for (int x = 0; x < this.LogBuffer.Count; x++)
                        {
                            if (cf.source_channel[j] == ((Data_Item)this.LogBuffer[x]).previous_idx)
                            {
                                dst_ref = ((Data_Item)this.LogBuffer[x]).reference_idx;
                                break;
                            }
                        }

                        if (dst_ref != 7777)
                        {
                            cf.source_channel[j] = dst_ref;
                        }

                    }
                    else if (cf.source_channel[j] >= 3000 && cf.source_channel[j] - 3000 < this.FlagBuffer.Count)
                    {
                        // SOURCE is a flag
                        for (int x = 0; x < this.FlagBuffer.Count; x++)
                        {
                            if (cf.source_channel[j] - 3000 == ((Data_Item)this.FlagBuffer[x]).previous_idx)
                            {
                                dst_ref = (ushort)(x + 3000);
                                break;
                            }
                        }

                        if (dst_ref != 7777)
                        {
                            cf.source_channel[j] = dst_ref;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Applies the same lookups as Rematch_AE_Custom to the FLAGS_Custom list: four source
        /// channels per entry, log values to reference_idx, and 3000-offset flag values to 3000
        /// plus list position. Misses are left unchanged.
        /// </summary>
        private void Rematch_CE_Custom()
        {
            int i, j;   // variable for repeated cycles

            ushort dst_ref;

            // now do the flags ///////////////////
            for (i = 0; i < this.FLAGS_Custom.Count; i++)
            {
                dst_ref = 7777;
                CUSTOM_Flag cf = (CUSTOM_Flag)this.FLAGS_Custom[i];

                for (j = 0; j < 4; j++)
                {
                    dst_ref = 7777;
                    if (cf.source_channel[j] < this.DEVICE_logbuffer_size)
                    {
                        for (int x = 0; x < this.LogBuffer.Count; x++)
                        {
                            if (cf.source_channel[j] == ((Data_Item)this.LogBuffer[x]).previous_idx)
                            {
                                dst_ref = ((Data_Item)this.LogBuffer[x]).reference_idx;
                                break;
                            }
                        }

                        if (dst_ref != 7777)
                        {
                            cf.source_channel[j] = dst_ref;
                        }

                    }
                    else if (cf.source_channel[j] >= 3000 && cf.source_channel[j] - 3000 < this.FlagBuffer.Count)
                    {
                        // SOURCE is a flag
                        for (int x = 0; x < this.FlagBuffer.Count; x++)
                        {
                            // For example, source 3002 matches the flag whose previous_idx is 2;
                            // if that flag is now at list position 7, the source becomes 3007.
                            if (cf.source_channel[j] - 3000 == ((Data_Item)this.FlagBuffer[x]).previous_idx)
                            {
                                dst_ref = (ushort)(x + 3000);
                                break;
                            }
                        }

                        if (dst_ref != 7777)
                        {
                            cf.source_channel[j] = dst_ref;
                        }

                    }
                }

            }
        }

        /// <summary>
        /// Re-points every cell of the two-dimensional datasets table. Each cell is looked up in
        /// LogBuffer only, with no range test and no flag branch. A cell whose value matches no log
        /// item's previous_idx is sent to DEVICE_logbuffer_empty_index.
        /// </summary>
        private void Rematch_Data_Set_Channels()
        {
            int i, j;
            ushort dst_ref;

            // GetLength(0) and GetLength(1) walk both dimensions, so the table's shape is taken
            // from the array itself.
            for (i = 0; i < this.datasets.GetLength(0); i++)
            {
                for (j = 0; j < this.datasets.GetLength(1); j++)
                {
                    dst_ref = 7777;
                    for (int k = 0; k < this.LogBuffer.Count; k++)
                    {
                        if (this.datasets[i, j] == ((Data_Item)this.LogBuffer[k]).previous_idx)
                        {
                            dst_ref = ((Data_Item)this.LogBuffer[k]).reference_idx;
                            break;
                        }
                    }

                    // For example, a cell holding 7 whose log item now has reference_idx 9 becomes
                    // 9. A cell holding 7 with no log item at old index 7 becomes the empty index.
                    if (dst_ref != 7777)
                    {
                        this.datasets[i, j] = dst_ref;
                    }
                    else
                    {
                        // assign it to the last one, which is empty
                        this.datasets[i, j] = this.DEVICE_logbuffer_empty_index;
                    }
                }
            }
        }

        /// <summary>
        /// Re-points each engine log source and counts orphans, which are sources that match
        /// nothing and are sent to DEVICE_logbuffer_empty_index. show_engine_log_warnings acts as a
        /// three-step state. At 0, no warning is shown on this call and the state becomes 1. At 1,
        /// the warning is shown when orphans exist and the state becomes 2. At 2, the warning is
        /// not shown again.
        /// </summary>
        private void Rematch_Engine_Log()
        {
            int orphan = 0;

            for (int i = 0; i < this.ENG_LOG_PARAMETERS.Count; i++)
            {
                ushort dst_ref = 7777;
                Engine_Log_Item eli = (Engine_Log_Item)this.ENG_LOG_PARAMETERS[i];
                // There is no DEVICE_logbuffer_size bound here: every value under 3000 is looked
                // up in LogBuffer, and everything from 3000 up is treated as a flag.
                if (eli.source < 3000)
                {
                    for (int j = 0; j < this.LogBuffer.Count; j++)
                    {
                        if (eli.source == ((Data_Item)this.LogBuffer[j]).previous_idx)
                        {
                            dst_ref = ((Data_Item)this.LogBuffer[j]).reference_idx;
                            break;
                        }
                    }

                    if (dst_ref != 7777)
                    {
                        eli.source = dst_ref;
                    }
                    else
                    {
                        // it's an orphan - assign it to the last one, which is empty
                        eli.source = this.DEVICE_logbuffer_empty_index;
                        orphan++;
                    }
                }
                else
                {
                    dst_ref = 7777;
                    // search in Flags buffer
                    for (int j = 0; j < this.FlagBuffer.Count; j++)
                    {
                        // Flag sources are matched on previous_idx after removing the offset, but
                        // rewritten with the flag's reference_idx rather than its list position.
                        // For example, source 3006 matches the flag with previous_idx 6; if that
                        // flag's reference_idx is 2, the source becomes 3002.
                        if ((eli.source - 3000) == ((Data_Item)this.FlagBuffer[j]).previous_idx)
                        {
                            dst_ref = ((Data_Item)this.FlagBuffer[j]).reference_idx;
                            break;
                        }
                    }

                    if (dst_ref != 7777)
                    {
                        eli.source = (ushort)(dst_ref + 3000);
                    }
                    else
                    {
                        // An unmatched flag source also goes to the log empty index, without the
                        // 3000 offset, and counts as an orphan.
                        eli.source = this.DEVICE_logbuffer_empty_index;
                        orphan++;
                    }

                }
            }

            // This is tested before the 0-to-1 step below, so a call that starts with the state at
            // 0 never shows the message, even when orphans exist.
            if (orphan > 0 && show_engine_log_warnings == 1)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(
                        "One or more channels in the Engine Log Buffer are orphans and their value will be recorded as EMPTY VALUE." +
                        "You need to remove these channels from the engine log buffer.",
                        "WARNING", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Moving to 2 makes the warning appear only once.
                this.show_engine_log_warnings = 2;
            }

            if (show_engine_log_warnings == 0)
                show_engine_log_warnings = 1;

        }

        /// <summary>
        /// Numbers the log items in list order, then sets each flag's previous_idx to its list
        /// position. A log item's reference_idx and previous_idx get the same value, so a rematch
        /// run straight after this maps each log index onto itself.
        /// </summary>
        private void Assign_Reference_Buffers()
        {
            int i, j;

            for (j = 0, i = 0; i < LogBuffer.Count; i++)
            {
                // Items with internal_units of 100 or more take two slots, others take one. For
                // example, units 5, 120 and 7 give indexes 0, 1 and 3, and the next free slot is
                // 4.
                if (((Data_Item)this.LogBuffer[i]).internal_units >= 100)
                {
                    ((Data_Item)this.LogBuffer[i]).reference_idx = (ushort)j;
                    ((Data_Item)this.LogBuffer[i]).previous_idx = (ushort)j;
                    j++;
                    j++;    // we need to store twice the amount as we record MAX and MIN value in the log
                }
                else
                {
                    ((Data_Item)this.LogBuffer[i]).reference_idx = (ushort)j;
                    ((Data_Item)this.LogBuffer[i]).previous_idx = (ushort)j;
                    j++;
                }
            }

            // Runs after the numbering loop, so any reference_idx it copies from a bifield start
            // is the freshly assigned one if that entry is one of the log items.
            Map_Bifield_Channels();

            // Link the reference indexes for the Flags
            for (i = 0; i < this.FlagBuffer.Count; i++)
            {
                ((Data_Item)this.FlagBuffer[i]).previous_idx = i;
            }

        }

        /// <summary>
        /// Links bifield halves on the first two CAN buses and the first RS232 bus; other buses are
        /// not visited. An rx entry with internal_units 46 to 48 starts a bifield. The scan walks
        /// forward from it while id, start_byte and length stay the same, though RS232 entries skip
        /// the id test. Every entry with units 49 in that run gets the starter's reference_idx. The
        /// run ends at the first entry that differs, so partners must follow their starter without
        /// a gap.
        /// </summary>
        private void Map_Bifield_Channels()
        {
            // Bifield channels map
            if (this.CAN_Buses.Count > 0)
            {
                CAN_Protocol can_prot0 = (CAN_Protocol)this.CAN_Buses[0];
                for (int j = 0; j < can_prot0.rx_list.Count; j++)
                {
                    if (can_prot0.rx_list[j].internal_units >= 46 && can_prot0.rx_list[j].internal_units <= 48)
                    {
                        // this is the start of a new bifield
                        // try to find it's other half - it must be right afterwards
                        int k = j;

                        // k starts at j itself, but the starter fails the units-49 test, so only
                        // later entries change. For example, entries with units 46, 49 and 49 that
                        // share id, start byte and length leave both 49 entries with the 46
                        // entry's reference_idx.
                        while (k < can_prot0.rx_list.Count && can_prot0.rx_list[k].id == can_prot0.rx_list[j].id &&
                            can_prot0.rx_list[k].start_byte == can_prot0.rx_list[j].start_byte && 
                            can_prot0.rx_list[k].length == can_prot0.rx_list[j].length)
                        {
                            if (can_prot0.rx_list[k].internal_units == 49)
                            {
                                can_prot0.rx_list[k].reference_idx = can_prot0.rx_list[j].reference_idx;
                            }
                            k++;
                        }
                    }
                }
            }
            // The second CAN bus gets the same treatment as the first.
            if (this.CAN_Buses.Count > 1)
            {
                CAN_Protocol can_prot1 = (CAN_Protocol)this.CAN_Buses[1];
                for (int j = 0; j < can_prot1.rx_list.Count; j++)
                {
                    if (can_prot1.rx_list[j].internal_units >= 46 && can_prot1.rx_list[j].internal_units <= 48)
                    {
                        // this is the start of a new bifield
                        // try to find it's other half - it must be right afterwards
                        int k = j;

                        while (k < can_prot1.rx_list.Count && can_prot1.rx_list[k].id == can_prot1.rx_list[j].id &&
                            can_prot1.rx_list[k].start_byte == can_prot1.rx_list[j].start_byte && can_prot1.rx_list[k].length == can_prot1.rx_list[j].length)
                        {
                            if (can_prot1.rx_list[k].internal_units == 49)
                            {
                                can_prot1.rx_list[k].reference_idx = can_prot1.rx_list[j].reference_idx;
                            }
                            k++;
                        }
                    }
                }
            }
            if (this.RS232_Buses.Count > 0)
            {
                RS232_Protocol rs232_prot = (RS232_Protocol)this.RS232_Buses[0];
                for (int j = 0; j < rs232_prot.rx_list.Count; j++)
                {
                    if (rs232_prot.rx_list[j].internal_units >= 46 && rs232_prot.rx_list[j].internal_units <= 48)
                    {
                        // this is the start of a new bifield
                        // try to find it's other half - it must be right afterwards
                        int k = j;

                        // RS232 runs are bounded by start_byte and length only.
                        while (k < rs232_prot.rx_list.Count
                            && rs232_prot.rx_list[k].start_byte == rs232_prot.rx_list[j].start_byte && rs232_prot.rx_list[k].length == rs232_prot.rx_list[j].length)
                        {
                            if (rs232_prot.rx_list[k].internal_units == 49)
                            {
                                rs232_prot.rx_list[k].reference_idx = rs232_prot.rx_list[j].reference_idx;
                            }
                            k++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Speed Max and Speed Min should be available in the Display Pages
        /// this is normally done by mapping a non existing independent parameter
        /// however inpendents are key so we use item 49 of the speed list instead
        /// </summary>
        private void Change_Speed_Ind()
        {
            // find speed in the list
            int i, j, k;
            // First pass: a log item with SOURCE "SPEED", label "VSS2" and units 48 hands its
            // reference_idx to the run of units-49 items directly after it. The run stops at the
            // first item with other units. For example, items at positions 10 (units 48), 11 (49),
            // 12 (49) and 13 (5) leave items 11 and 12 sharing item 10's index. Both string tests
            // are exact, case-sensitive matches.
            for (k = 0; k < this.LogBuffer.Count; k++)
            {
                if (((Data_Item)this.LogBuffer[k]).SOURCE.Equals("SPEED") &&
                    ((Data_Item)this.LogBuffer[k]).label.Equals("VSS2") &&
                    ((Data_Item)this.LogBuffer[k]).internal_units == 48)
                {
                    for (i = k + 1; i < this.LogBuffer.Count; i++)
                    {
                        if (((Data_Item)this.LogBuffer[i]).internal_units == 49)
                        {
                            ((Data_Item)this.LogBuffer[i]).reference_idx = ((Data_Item)this.LogBuffer[k]).reference_idx;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }

            // Second pass does the same for the item labelled "GPS Speed".
            for (k = 0; k < this.LogBuffer.Count; k++)
            {
                if (((Data_Item)this.LogBuffer[k]).SOURCE.Equals("SPEED") &&
                    ((Data_Item)this.LogBuffer[k]).label.Equals("GPS Speed") &&
                    ((Data_Item)this.LogBuffer[k]).internal_units == 48)
                {
                    for (j = k + 1; j < this.LogBuffer.Count; j++)
                    {
                        if (((Data_Item)this.LogBuffer[j]).internal_units == 49)
                        {
                            ((Data_Item)this.LogBuffer[j]).reference_idx = ((Data_Item)this.LogBuffer[k]).reference_idx;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only for SDM700, this finds the lowest log_rate in use, c0, and, when c0 is 2, 5 or 8,
        /// the next higher rate in use, c1. When c1 is exactly c0 plus 1, every item at c0 is moved
        /// down to c0 minus 1, and a warning names the three rates from Data_Item.log_rates. For
        /// example, rates 5, 6 and 10 give c0 5 and c1 6, so items at 5 become 4. Rates 5 and 7
        /// give c1 7, and nothing changes.
        /// </summary>
        private void Convert_700_Logging_Rates()
        {
            if (device_type == DEVICE_TYPE_SDM700)
            {
                // We have to inspect all the logging rates
                // if there are other rates besides the available, we have to convert and warn the user
                int c0 = 13, c1 = 13;
                bool rates_changed = false;

                // Find the fastest rate in use
                for (int i = 0; i < this.LogBuffer.Count; i++)
                {
                    if (((Data_Item)this.LogBuffer[i]).log_rate < c0)
                    {
                        c0 = ((Data_Item)this.LogBuffer[i]).log_rate;
                    }
                }

                // check the rest
                switch (c0)
                {
                    // For c0 of 2, 5 or 8, c1 becomes the smallest rate above c0 and below 13;
                    // only c1 equal to c0 plus 1 counts as a change.
                    case 2:
                        for (int k = 0; k < this.LogBuffer.Count; k++)
                        {
                            if (((Data_Item)this.LogBuffer[k]).log_rate > c0 && ((Data_Item)this.LogBuffer[k]).log_rate < c1)
                            {
                                c1 = ((Data_Item)this.LogBuffer[k]).log_rate;
                            }
                        }
                        if (c1 == 3)
                        {
                            rates_changed = true;
                        }
                        break;
                    case 5:
                        for (int k = 0; k < this.LogBuffer.Count; k++)
                        {
                            if (((Data_Item)this.LogBuffer[k]).log_rate > c0 && ((Data_Item)this.LogBuffer[k]).log_rate < c1)
                            {
                                c1 = ((Data_Item)this.LogBuffer[k]).log_rate;
                            }
                        }
                        if (c1 == 6)
                        {
                            rates_changed = true;
                        }
                        break;
                    case 8:
                        for (int k = 0; k < this.LogBuffer.Count; k++)
                        {
                            if (((Data_Item)this.LogBuffer[k]).log_rate > c0 && ((Data_Item)this.LogBuffer[k]).log_rate < c1)
                            {
                                c1 = ((Data_Item)this.LogBuffer[k]).log_rate;
                            }
                        }
                        if (c1 == 9)
                        {
                            rates_changed = true;
                        }
                        break;
                    default:
                        break;
                }

                if (rates_changed)
                {
                    string r0 = "";
                    string r1 = "";
                    string r2 = "";

                    // Each text lookup is bounds-checked against log_rates; a string stays empty
                    // when its index is out of range.
                    if (c0 >= 0 && c0 < Data_Item.log_rates.Length)
                        r0 = Data_Item.log_rates[c0];
                    if (c1 >= 0 && c1 < Data_Item.log_rates.Length)
                        r1 = Data_Item.log_rates[c1];
                    if (c0 > 0 && c0 < Data_Item.log_rates.Length)
                        r2 = Data_Item.log_rates[c0 - 1];

                    // find the lowest rate and convert it
                    for (int k = 0; k < this.LogBuffer.Count; k++)
                    {
                        if (((Data_Item)this.LogBuffer[k]).log_rate == c0)
                        {
                            // c0 can only be 2, 5 or 8 here, so the new rate is 1, 4 or 7.
                            if (c0 >= 2)
                            {
                                ((Data_Item)this.LogBuffer[k]).log_rate = (byte)(c0 - 1);
                            }
                        }
                    }
                    // inform the user
                    DevExpress.XtraEditors.XtraMessageBox.Show("There are parameters being logged faster than " + r0 +
                        ".\n" +
                        "The original rate of these parameters is assumed to be " + r1 +
                        " and they will be automatically converted to " +
                        r2 +
                        ".",
                        "WARNING", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                }

            }
        }

        #endregion

        #region ==========  Display Functions  ==========

        /// <summary>
        /// Initialise the display pages
        /// </summary>
        public void Initialise_Display_Pages()
        {
            // Each setting of each page in Pages_Selection is bound by ref to a buffer: type 0 to
            // LogBuffer, any other type to FlagBuffer.
            foreach (Display_Page_300_500 dp in Pages_Selection)
            {
                foreach (Valralio_Display_Page_Setting_300_500 dpl in dp.Settings)
                {
                    if (dpl.type == 0)
                        dpl.Set_Reference_Buffer(ref LogBuffer);
                    else
                        dpl.Set_Reference_Buffer(ref FlagBuffer);
                }
            }
        }

        /// <summary>
        /// Opens the analogue input list editor as a modal dialog over AN_Inputs and recompiles the
        /// configuration once it closes. With no inputs, nothing opens and nothing is compiled.
        /// </summary>
        public void Show_Analog_Inputs()
        {
            if (AN_Inputs.Count > 0)
            {
                // The list field is passed by ref, so the form works on this configuration's own
                // list.
                GENERIC_List_FORM ggv = new GENERIC_List_FORM(ref this.AN_Inputs);
                ggv.column_headers.Add("#");
                ggv.column_headers.Add("SOURCE");
                ggv.column_headers.Add("DEFINITION");
                // 2 lines up with DEFINITION if columns count from 0 in the order the headers are
                // added; keep the two in step if headers are reordered.
                ggv.bold_columns.Add(2);
                ggv.highlight_enabled_column_only = true;
                ggv.column_headers.Add("ENABLE");
                ggv.column_headers.Add("CONNECTED");
                ggv.column_headers.Add("TERM.");
                ggv.column_headers.Add("SCHEME");
                ggv.column_headers.Add("BUTTON");
                ggv.column_headers.Add("TYPE");
                ggv.font_size = 10;
                ggv.title = "ANALOGUE INPUTS";
                // ShowDialog blocks until the form closes, so the compile below sees the finished
                // edits.
                ggv.ShowDialog();

                Compile_Configuration();
            }
        }

        /// <summary>
        /// Uses the same pattern for DI_Inputs, with SENSE, MODE and ASSERT columns in place of the
        /// analogue ones.
        /// </summary>
        public void Show_Digital_Inputs()
        {
            if (DI_Inputs.Count > 0)
            {
                GENERIC_List_FORM ggv = new GENERIC_List_FORM(ref this.DI_Inputs);
                ggv.column_headers.Add("#");
                ggv.column_headers.Add("SOURCE");
                ggv.column_headers.Add("DEFINITION");
                ggv.bold_columns.Add(2);
                ggv.highlight_enabled_column_only = true;
                ggv.column_headers.Add("SENSE");
                ggv.column_headers.Add("ENABLE");
                ggv.column_headers.Add("CONNECTED");
                ggv.column_headers.Add("MODE");
                ggv.column_headers.Add("ASSERT");
                ggv.font_size = 10;
                ggv.title = "DIGITAL INPUTS";
                ggv.ShowDialog();

                Compile_Configuration();
            }
        }

        /// <summary>
        /// Uses the same pattern for FREQ_Inputs, with a LOGIC column.
        /// </summary>
        public void Show_Frequency_Inputs()
        {
            if (FREQ_Inputs.Count > 0)
            {
                GENERIC_List_FORM ggv = new GENERIC_List_FORM(ref this.FREQ_Inputs);
                ggv.column_headers.Add("#");
                ggv.column_headers.Add("SOURCE");
                ggv.column_headers.Add("DEFINITION");
                ggv.bold_columns.Add(2);
                ggv.highlight_enabled_column_only = true;
                ggv.column_headers.Add("ENABLE");
                ggv.column_headers.Add("CONNECTED");
                ggv.column_headers.Add("LOGIC");
                ggv.column_headers.Add("BUTTON");
                ggv.column_headers.Add("TYPE");
                ggv.font_size = 10;
                ggv.title = "FREQUENCY INPUTS";
                ggv.ShowDialog();

                Compile_Configuration();
            }
        }

        /// <summary>
        /// The header set depends on device_type: SDM700 gets port and CAN message columns, and any
        /// other device gets four operand columns.
        /// </summary>
        public void Show_Aux_Outputs()
        {
            if (AUX_Outputs.Count > 0)
            {
                GENERIC_List_FORM ggv = new GENERIC_List_FORM(ref this.AUX_Outputs);
                if (device_type == DEVICE_TYPE_SDM700)
                {
                    // SDM700
                    ggv.column_headers.Add("#");
                    ggv.column_headers.Add("SOURCE");

                    ggv.highlight_enabled_column_only = true;
                    ggv.column_headers.Add("EXT. PORT");
                    ggv.column_headers.Add("CAN MESSAGE");
                    ggv.font_size = 10;
                }
                else
                {
                    // SDM100
                    ggv.column_headers.Add("#");
                    ggv.column_headers.Add("SOURCE");
                    ggv.column_headers.Add("DEFINITION");
                    ggv.column_headers.Add("1st OP.");
                    ggv.column_headers.Add("2nd OP.");
                    ggv.column_headers.Add("3rd OP.");
                    ggv.column_headers.Add("4th OP.");
                    ggv.font_size = 10;
                }

                ggv.title = "AUXULIARY OUTPUTS";
                ggv.ShowDialog();

                Compile_Configuration();
            }
        }

        /// <summary>
        /// The header layout is chosen from the first LED's dual_function_available flag, not from
        /// device_type; the extra solid, pulsed and steady columns appear only when it is set.
        /// </summary>
        public void Show_LED_Outputs()
        {
            if (LED_Outputs.Count > 0)
            {
                GENERIC_List_FORM ggv = new GENERIC_List_FORM(ref this.LED_Outputs);
                if (LED_Outputs.Count > 0 && ((LED_RGB)LED_Outputs[0]).dual_function_available)
                {
                    // SDM700
                    ggv.column_headers.Add("LED Nbr.");
                    ggv.column_headers.Add("SOURCE");
                    ggv.highlight_enabled_column_only = true;

                    ggv.column_headers.Add("EXT. PORT");
                    ggv.column_headers.Add("FUNCT.");
                    ggv.column_headers.Add("G.1");   
                    ggv.column_headers.Add("G.2");
                    ggv.column_headers.Add("STL.H");    // All the rest SOLID
                    ggv.column_headers.Add("STL.L");    
                    ggv.column_headers.Add("PL.H");  // PULSED Low - High Functions
                    ggv.column_headers.Add("PL.L");
                    ggv.column_headers.Add("SH.H");  // STEADY

                    ggv.font_size = 10;
                }
                else
                {
                    // SDM100
                    ggv.column_headers.Add("LED Nbr.");
                    ggv.column_headers.Add("SOURCE");
                    ggv.highlight_enabled_column_only = true;

                    ggv.column_headers.Add("EXT. PORT");
                    ggv.column_headers.Add("FUNCT.");
                    ggv.column_headers.Add("G.1");
                    ggv.column_headers.Add("G.2");
                    ggv.font_size = 10;
                }
                ggv.title = "EXTERNAL LED OUTPUTS";
                ggv.ShowDialog();
                Compile_Configuration();
            }
        }

        /// <summary>
        /// Among the editors here, only this one turns off middle alignment and turns on filtering;
        /// its bold column is 1 because there is no leading # column.
        /// </summary>
        public void Show_Intern_Channels()
        {
            if (INT_Channels.Count > 0)
            {
                GENERIC_List_FORM ggv = new GENERIC_List_FORM(ref this.INT_Channels);
                ggv.column_headers.Add("SOURCE");
                ggv.column_headers.Add("DEFINITION");
                ggv.bold_columns.Add(1);

                ggv.highlight_enabled_column_only = true;
                ggv.column_headers.Add("UNITS");
                ggv.column_headers.Add("EXT. PORT");
                ggv.column_headers.Add("TYPE");
                ggv.font_size = 10;
                ggv.title = "INTERNAL CHANNELS";
                ggv.alignement_middle = false;
                ggv.filtering_enabled = true;

                ggv.ShowDialog();

                Compile_Configuration();
            }
        }

        /// <summary>
        /// Reopens the math channel editor for as long as the closed form reports
        /// parameter_changed_force_to_recompile, compiling after each pass, so each new form is
        /// built over the recompiled list.
        /// </summary>
        public void Show_Math_Channels()
        {
            if (MATH_Channels.Count > 0)
            {
                bool repeat = true;
                while (repeat)
                {
                    GENERIC_List_FORM ggv = new GENERIC_List_FORM(ref this.MATH_Channels);
                    ggv.column_headers.Add("SOURCE");
                    ggv.column_headers.Add("DEFINITION");
                    ggv.bold_columns.Add(1);

                    ggv.highlight_enabled_column_only = true;
                    ggv.column_headers.Add("SCALE");
                    ggv.column_headers.Add("EXT. PORT");
                    ggv.column_headers.Add("TYPE");
                    ggv.font_size = 10;

                    ggv.channel_can_use_other_channels_from_the_list = true;

                    ggv.title = "MATHEMATICAL CHANNELS";
                    ggv.ShowDialog();
                    // Read after ShowDialog returns; false ends the loop once the compile below
                    // has run.
                    repeat = ggv.parameter_changed_force_to_recompile;
                    // Runs on every pass, including the last one.
                    Compile_Configuration();
                }
            }
        }

        #endregion
    }
}
