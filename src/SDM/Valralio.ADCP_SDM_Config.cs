using System;
using System.Collections.Generic;
using System.Linq;

using Valralio.Objects;
using Valralio.DataTypes;

namespace Valralio.SDM
{
  public partial class Valralio_Config
    {
        /// <summary>
        /// Rebuilds LogBuffer and FlagBuffer from the current configuration, then assigns indexes,
        /// links flags, updates units and refreshes references. The order of the copy steps below
        /// sets the LogBuffer order, and so every reference_idx. Buses come first, then analog,
        /// digital and frequency inputs, aux outputs, internal channels and math channels.
        /// </summary>
        protected Int32 Compile_Configuration()
        {
            // This is shared by all four bus loops and is never reset between them. A flag item
            // takes the type of the last parent item that was actually added, even one from an
            // earlier bus. It stays 0 if no parent came before it.
            Int32 parent_type = 0;
            // clear the buffer lists
            LogBuffer.Clear();
            // Both buffers start empty on every compile. Items that are not reached below keep
            // whatever reference_idx and parentbitfieldtype they had from an earlier compile.
            FlagBuffer.Clear();
            // copy the buses to get a compiled logbufer
            if (CAN_Buses.Count > 0)
            {
                // A bus with rx_mode of 0 or less adds nothing, and its rx_list is not re-sorted.
                if (((CAN_Protocol)CAN_Buses[0]).rx_mode > 0)
                {
                    // OrderBy is a stable sort and each pass replaces rx_list. The last key
                    // applied is therefore the main one: uid first, then instance, function,
                    // source and destination as tie-breakers. The new order is stored back on the
                    // bus, so it persists after compiling.
                    CAN_Protocol bus = (CAN_Protocol)CAN_Buses[0];  // get the CAN bus one object
                    // sort the interfaces based on the sub interface
                    bus.rx_list = bus.rx_list.OrderBy(m => m.destination).ToList();
                    // sort the interfaces based on the sub interface then the function code
                    bus.rx_list = bus.rx_list.OrderBy(m => m.source).ToList();
                    // sort the interfaces based on the sub interface then the function code
                    bus.rx_list = bus.rx_list.OrderBy(m => m.function).ToList();
                    // // sort the interfaces based on the sub interface then the instance
                    bus.rx_list = bus.rx_list.OrderBy(m => m.instance).ToList();
                    // sort the complete list from CAN to make sure all the items are in the correct order despite the messages location in the list
                    bus.rx_list = bus.rx_list.OrderBy(m => m.uid).ToList();
                    // copy only the enabled messages
                    foreach (CAN_Data_Item item in bus.rx_list)
                    {
                        // internal_units below 49 go to LogBuffer and exactly 49 go to FlagBuffer.
                        // Anything above 49 is dropped. Flag items depend on list order, because
                        // they take the parent type of the item before them.
                        if (item.internal_units < 49)
                        {
                            // Once LogBuffer is full, further items are skipped without notice. A
                            // skipped parent does not update parent_type, so flags after it keep
                            // the previous parent's type.
                            if (LogBuffer.Count < DEVICE_logbuffer_size)
                            {
                                LogBuffer.Add(item);
                                // Values 46 to 48 mark an item as a parent for the flag items
                                // (units 49) that follow it.
                                if (item.internal_units >= 46 
                                    && item.internal_units <= 48)
                                {
                                    parent_type = item.internal_units;    // save the type of this flag to be usable with its sub flags
                                }
                            }
                        }
                        else if (item.internal_units == 49)
                        {
                            
                            // Flags past DEVICE_flagbuffer_size are dropped here. The register
                            // steps further down add flags without this limit.
                            if (FlagBuffer.Count < DEVICE_flagbuffer_size)
                            {
                                item.parentbitfieldtype = parent_type;
                                FlagBuffer.Add(item);
                            }
                        }
                    }
                }
                else
                {
                }
            }
            // The second CAN bus uses the same rules as the first and continues the shared
            // parent_type.
            if (CAN_Buses.Count > 1)
            {
                if (((CAN_Protocol)CAN_Buses[1]).rx_mode > 0)
                {
                    CAN_Protocol bus = (CAN_Protocol)CAN_Buses[1];  // get the CAN bus two object
                    // sort the interfaces based on the sub interface
                    bus.rx_list = bus.rx_list.OrderBy(m => m.destination).ToList();
                    // sort the interfaces based on the sub interface then the function code
                    bus.rx_list = bus.rx_list.OrderBy(m => m.source).ToList();
                    // sort the interfaces based on the sub interface then the function code
                    bus.rx_list = bus.rx_list.OrderBy(m => m.function).ToList();
                    // // sort the interfaces based on the sub interface then the instance
                    bus.rx_list = bus.rx_list.OrderBy(m => m.instance).ToList();
                    // sort the complete list from CAN to make sure all the items are in the correct order despite the messages location in the list
                    bus.rx_list = bus.rx_list.OrderBy(m => m.uid).ToList();
                    // copy only the enabled messages
                    foreach (CAN_Data_Item item in bus.rx_list)
                    {
                        if (item.internal_units < 49)
                        {
                            if (LogBuffer.Count < DEVICE_logbuffer_size)
                            {
                                LogBuffer.Add(item);
                                if (item.internal_units >= 46 
                                    && item.internal_units <= 48)
                                {
                                    parent_type = item.internal_units;    // save the type of this flag to be usable with its sub flags
                                }
                            }
                        }
                        else if (item.internal_units == 49)
                        {
                            if (FlagBuffer.Count < DEVICE_flagbuffer_size)
                            {
                                item.parentbitfieldtype = parent_type;
                                FlagBuffer.Add(item);
                            }
                        }
                    }
                }
                else
                {
                }
            }
            if (RS232_Buses.Count > 0)
            {
                if (((RS232_Protocol)RS232_Buses[0]).rx_mode > 0)
                {
                    // Here the last key applied is instance, so the final order is by instance,
                    // then function, then uid.
                    RS232_Protocol bus = (RS232_Protocol)RS232_Buses[0];  // get the RS232 bus one object
                    // sort all incomming messages
                    bus.rx_list = bus.rx_list.OrderBy(m => m.uid).ToList();
                    // then on the function code
                    bus.rx_list = bus.rx_list.OrderBy(m => m.function).ToList();
                    // then on the instance
                    bus.rx_list = bus.rx_list.OrderBy(m => m.instance).ToList();
                    // copy only the enabled messages
                    foreach (RS232_Data_Item item in bus.rx_list)
                    {
                        if (item.internal_units < 49)
                        {
                            if (LogBuffer.Count < DEVICE_logbuffer_size)
                            {
                                LogBuffer.Add(item);
                                if (item.internal_units >= 46 
                                    && item.internal_units <= 48)
                                {
                                    parent_type = item.internal_units;    // save the type of this flag to be usable with its sub flags
                                }
                            }
                        }
                        else if (item.internal_units == 49)
                        {
                            if (FlagBuffer.Count < DEVICE_flagbuffer_size)
                            {
                                item.parentbitfieldtype = parent_type;
                                FlagBuffer.Add(item);
                            }
                        }
                    }
                }
                else
                {
                }
            }
            // The LIN bus holds RS232_Data_Item entries and sorts them the same way as the RS232
            // bus.
            if (LIN_Buses.Count > 0)
            {
                if (((LIN_Protocol)LIN_Buses[0]).rx_mode > 0)
                {
                    LIN_Protocol bus = (LIN_Protocol)LIN_Buses[0];  // get the LIN bus one object
                    // sort all incomming messages
                    bus.rx_list = bus.rx_list.OrderBy(m => m.uid).ToList();
                    // then on the function code
                    bus.rx_list = bus.rx_list.OrderBy(m => m.function).ToList();
                    // then on the instance
                    bus.rx_list = bus.rx_list.OrderBy(m => m.instance).ToList();
                    // copy only the enabled messages
                    foreach (RS232_Data_Item item in bus.rx_list)
                    {
                        if (item.internal_units < 49)
                        {
                            if (LogBuffer.Count < DEVICE_logbuffer_size)
                            {
                                LogBuffer.Add(item);
                                if (item.internal_units >= 46 
                                    && item.internal_units <= 48)
                                {
                                    parent_type = item.internal_units;    // save the type of this flag to be usable with its sub flags
                                }
                            }
                        }
                        else if (item.internal_units == 49)
                        {
                            if (FlagBuffer.Count < DEVICE_flagbuffer_size)
                            {
                                item.parentbitfieldtype = parent_type;
                                FlagBuffer.Add(item);
                            }
                        }
                    }
                }
                else
                {
                }
            }
            // Inputs, outputs and channels are added only when enabled equals exactly 1, and
            // always within the LogBuffer size limit.
            foreach (ANALOG_Input item in AN_Inputs)
            {
                if (item.enabled == 1)
                {
                    if (LogBuffer.Count < DEVICE_logbuffer_size)
                    {
                        LogBuffer.Add(item);
                    }
                }
            }
            foreach (DIGITAL_Input item in DI_Inputs)
            {
                if (item.enabled == 1)
                {
                    if (LogBuffer.Count < DEVICE_logbuffer_size)
                    {
                        LogBuffer.Add(item);
                    }
                }
            }
            foreach (FREQUENCY_Input item in FREQ_Inputs)
            {
                if (item.enabled == 1)
                {
                    if (LogBuffer.Count < DEVICE_logbuffer_size)
                    {
                        LogBuffer.Add(item);
                    }
                }
            }
            if (AUX_Outputs.Count > 0)
            {
                // The type of the first element decides how the whole list is handled. A list of
                // AUX2_Output adds nothing to LogBuffer.
                if (AUX_Outputs[0] is AUX_Output)
                {
                    foreach (AUX_Output item in AUX_Outputs)
                    {
                        if (item.enabled == 1)
                        {
                            if (LogBuffer.Count < DEVICE_logbuffer_size)
                            {
                                LogBuffer.Add(item);
                            }
                        }
                    }
                }
                else if (AUX_Outputs[0] is AUX2_Output)
                {
                }
            }
            // enable the internal channels for custom alarms if any of the internal alarms are selected
            Boolean enabled = false;
            // Only the first 16 custom alarms are checked. The bound check handles shorter lists,
            // and an empty list leaves enabled false.
            for (int i = 0; i < 16; i++)
            {
                if (i < ALARMS_Custom.Count)
                {
                    if (((CUSTOM_Flag)ALARMS_Custom[i]).enabled == 1)
                    {
                        enabled = true;
                        break;
                    }
                }
            }
            if (enabled == true)
            {
                for (int i = 0; i < INT_Channels.Count; i++)
                {
                    // Only the first internal channel with a matching label is switched on.
                    if (((INTERN_Channel)INT_Channels[i]).label.Equals(Valralio.Objects.Valralio_Strings.User_Alarms))  // the channel for alarm 1-16
                    {
                        ((INTERN_Channel)INT_Channels[i]).enabled = 1;
                        break;
                    }
                }
            }
            // enable the internal channels for custom flags if any of the internal flags are selected
            if (FLAGS_Custom.Count > 0)
            {
                // Custom flags are checked in three banks of 16. Indexes 0-15 map to User_Flags_E,
                // 16-31 to User_Flags_T and 32-47 to User_Flags_C. Entries from index 48 on are
                // never checked.
                enabled = false;
                for (int i = 0; i < 16; i++)
                {
                    if (i < FLAGS_Custom.Count)
                    {
                        if (((CUSTOM_Flag)FLAGS_Custom[i]).enabled == 1)
                        {
                            enabled = true;
                            break;
                        }
                    }
                }
                if (enabled == true)
                {
                    for (int i = 0; i < INT_Channels.Count; i++)
                    {
                        if (((INTERN_Channel)INT_Channels[i]).label.Equals(Valralio.Objects.Valralio_Strings.User_Flags_E))  // the channel for flags 1-16
                        {
                            ((INTERN_Channel)INT_Channels[i]).enabled = 1;
                            break;
                        }
                    }
                }
                enabled = false;
                for (int i = 16; i < 32; i++)
                {
                    if (i < FLAGS_Custom.Count)
                    {
                        if (((CUSTOM_Flag)FLAGS_Custom[i]).enabled == 1)
                        {
                            enabled = true;
                            break;
                        }
                    }
                }
                if (enabled == true)
                {
                    for (int i = 0; i < INT_Channels.Count; i++)
                    {
                        if (((INTERN_Channel)INT_Channels[i]).label.Equals(Valralio.Objects.Valralio_Strings.User_Flags_T))  // the channel for flags 17-32
                        {
                            ((INTERN_Channel)INT_Channels[i]).enabled = 1;
                            break;
                        }
                    }
                }
                enabled = false;
                for (int i = 32; i < 48; i++)
                {
                    if (i < FLAGS_Custom.Count)
                    {
                        if (((CUSTOM_Flag)FLAGS_Custom[i]).enabled == 1)
                        {
                            enabled = true;
                            break;
                        }
                    }
                }
                if (enabled == true)
                {
                    for (int i = 0; i < INT_Channels.Count; i++)
                    {
                        if (((INTERN_Channel)INT_Channels[i]).label.Equals(Valralio.Objects.Valralio_Strings.User_Flags_C))  // the channel for flags 33-48
                        {
                            ((INTERN_Channel)INT_Channels[i]).enabled = 1;
                            break;
                        }
                    }
                }
            }
            foreach (INTERN_Channel item in INT_Channels)
            {
                if (item.enabled == 1)
                {
                    if (LogBuffer.Count < DEVICE_logbuffer_size)
                    {
                        LogBuffer.Add(item);
                    }
                }
            }
            foreach (MATH_Channel item in MATH_Channels)
            {
                if(item.enabled == 1)
                {
                    if (LogBuffer.Count < DEVICE_logbuffer_size)
                    {
                        LogBuffer.Add(item);
                    }
                }
            }
            // give the logbuffer items a reference idx in the units buffer.
            Int32 reference_idx = 0;
            // Items with internal_units at or above 100 take two slots, and all
            // others take one. For example, units (low, high, low) give reference_idx 0, 1 and 3,
            // with 5 slots in total. The UInt16 cast only holds values up to 65535.
            for(int i = 0; i < LogBuffer.Count; i ++)
            {
                if(((Data_Item)LogBuffer[i]).internal_units >= 100)
                {
                    // creates a logbuffer that holds 2 data types in 1 datatype spot
                    ((Data_Item)LogBuffer[i]).reference_idx = (UInt16)reference_idx;
                    reference_idx++;
                    reference_idx++;
                }
                else
                {
                    ((Data_Item)LogBuffer[i]).reference_idx = (UInt16)reference_idx;
                    reference_idx ++;
                }
            }
            // register the J1939 DM1 flags with their logbuffer channel
            for (int i = 0; i < LogBuffer.Count; i ++)
            {
                // INT_Flags 0-15 take the reference_idx of the CORE_1 J1939_DM1 channel with units
                // 48. If several LogBuffer entries match, the flags are added once per match and
                // keep the last match's reference.
                if (((Data_Item)LogBuffer[i]).SOURCE.Equals(Valralio.Objects.Valralio_Strings.CORE_1) && ((Data_Item)LogBuffer[i]).label.Equals(Valralio.Objects.Valralio_Strings.J1939_DM1) && ((Data_Item)LogBuffer[i]).internal_units == 48)
                {
                    for (int j = 0; j < 16; j++)
                    {
                        if (j < INT_Flags.Count)
                        {
                            ((Data_Item)INT_Flags[j]).reference_idx = ((Data_Item)LogBuffer[i]).reference_idx;
                            ((Data_Item)INT_Flags[j]).parentbitfieldtype = 48;
                            FlagBuffer.Add(INT_Flags[j]);
                        }
                    }
                }
            }
            // register the DM2 flags with their logbuffer channel
            for (int i = 0; i < LogBuffer.Count; i ++)
            {
                // Only INT_Flags 16-21 (six flags) belong to the DM2 channel. Fewer are added if
                // INT_Flags is shorter.
                if (((Data_Item)LogBuffer[i]).SOURCE.Equals(Valralio.Objects.Valralio_Strings.CORE_1) && ((Data_Item)LogBuffer[i]).label.Equals(Valralio.Objects.Valralio_Strings.J1939_DM2) && ((Data_Item)LogBuffer[i]).internal_units == 48)
                {
                    for (int j = 16; j < 22; j++)
                    {
                        if (j < INT_Flags.Count)
                        {
                            ((Data_Item)INT_Flags[j]).reference_idx = ((Data_Item)LogBuffer[i]).reference_idx;
                            ((Data_Item)INT_Flags[j]).parentbitfieldtype = 48;
                            FlagBuffer.Add(INT_Flags[j]);
                        }
                    }
                }
            }
            // register the enabled custom alarms with their logbuffer channel
            for (int i = 0; i < LogBuffer.Count; i ++)
            {
                // Only enabled alarms are linked and added. Disabled ones keep their old
                // reference_idx. The parent type 48 matches the units this channel is required to
                // have.
                if (((Data_Item)LogBuffer[i]).SOURCE.Equals(Valralio.Objects.Valralio_Strings.CORE_1) && ((Data_Item)LogBuffer[i]).label.Equals(Valralio.Objects.Valralio_Strings.User_Alarms) && ((Data_Item)LogBuffer[i]).internal_units == 48)
                {
                    for (int j = 0; j < 16; j++)
                    {
                        if (j < ALARMS_Custom.Count)
                        {
                            if (((Data_Item)ALARMS_Custom[j]).enabled == 1)
                            {
                                ((Data_Item)ALARMS_Custom[j]).reference_idx = ((Data_Item)LogBuffer[i]).reference_idx;
                                ((Data_Item)ALARMS_Custom[j]).parentbitfieldtype = 48;
                                FlagBuffer.Add(ALARMS_Custom[j]);
                            }
                        }
                    }
                }
            }
            // register the enabled custom flags 1-16 with their logbuffer channel
            for (int i = 0; i < LogBuffer.Count; i ++)
            {
                // Custom flag channels must have units 46, unlike the alarm and DM channels, which
                // use 48. That value is copied into each flag's parentbitfieldtype.
                if (((Data_Item)LogBuffer[i]).SOURCE.Equals(Valralio.Objects.Valralio_Strings.CORE_1) && ((Data_Item)LogBuffer[i]).label.Equals(Valralio.Objects.Valralio_Strings.User_Flags_E) && ((Data_Item)LogBuffer[i]).internal_units == 46)
                {
                    for (int j = 0; j < 16; j++)
                    {
                        if (j < FLAGS_Custom.Count)
                        {
                            if (((Data_Item)FLAGS_Custom[j]).enabled == 1)
                            {
                                ((Data_Item)FLAGS_Custom[j]).reference_idx = ((Data_Item)LogBuffer[i]).reference_idx;
                                ((Data_Item)FLAGS_Custom[j]).parentbitfieldtype = 46;
                                FlagBuffer.Add(FLAGS_Custom[j]);
                            }
                        }
                    }
                }
            }
            // register the enabled custom flags 17-32 with their logbuffer channel
            for (int i = 0; i < LogBuffer.Count; i ++)
            {
                if (((Data_Item)LogBuffer[i]).SOURCE.Equals(Valralio.Objects.Valralio_Strings.CORE_1) && ((Data_Item)LogBuffer[i]).label.Equals(Valralio.Objects.Valralio_Strings.User_Flags_T) && ((Data_Item)LogBuffer[i]).internal_units == 46)
                {
                    for (int j = 16; j < 32; j++)
                    {
                        if (j < FLAGS_Custom.Count)
                        {
                            if (((Data_Item)FLAGS_Custom[j]).enabled == 1)
                            {
                                ((Data_Item)FLAGS_Custom[j]).reference_idx = ((Data_Item)LogBuffer[i]).reference_idx;
                                ((Data_Item)FLAGS_Custom[j]).parentbitfieldtype = 46;
                                FlagBuffer.Add(FLAGS_Custom[j]);
                            }
                        }
                    }
                }
            }
            // register the enabled custom flags 33-48 with their logbuffer channel
            for (int i = 0; i < LogBuffer.Count; i ++)
            {
                if (((Data_Item)LogBuffer[i]).SOURCE.Equals(Valralio.Objects.Valralio_Strings.CORE_1) && ((Data_Item)LogBuffer[i]).label.Equals(Valralio.Objects.Valralio_Strings.User_Flags_C) && ((Data_Item)LogBuffer[i]).internal_units == 46)
                {
                    for (int j = 32; j < 48; j++)
                    {
                        if (j < FLAGS_Custom.Count)
                        {
                            if (((Data_Item)FLAGS_Custom[j]).enabled == 1)
                            {
                                ((Data_Item)FLAGS_Custom[j]).reference_idx = ((Data_Item)LogBuffer[i]).reference_idx;
                                ((Data_Item)FLAGS_Custom[j]).parentbitfieldtype = 46;
                                FlagBuffer.Add(FLAGS_Custom[j]);
                            }
                        }
                    }
                }
            }
            // This runs only after FlagBuffer is complete, including the flags added without a
            // size limit above.
            update_flag_buffer_references();
            update_alarm_buffer_references();
            // for each of the setting : get the items mapped to the setting
            foreach(Valralio_Device_Setting item in Settings)
            {
                // only save and send settings that are listed as avaliable in the logbuffer.
                item.Set_Setting_Units(0, 0);       // reset display and interanal units
                // Each setting takes the units of the first LogBuffer item with the same non-zero
                // function. A setting with no match keeps the 0, 0 set just before.
                for (Int32 i = 0; i < LogBuffer.Count; i ++)
                {
                    if (((Data_Item)LogBuffer[i]).function == item.FUNCTION && ((Data_Item)LogBuffer[i]).function != 0)  // the function match and is an actual unit
                    {
                        item.Set_Setting_Units(((Data_Item)LogBuffer[i]).internal_units, ((Data_Item)LogBuffer[i]).display_units);  // store the internal units in the setting item
                        break;
                    }
                }
            }
            // update the logbuffer item strings and flagbuffer items
            Data_Item.LogBuffer_Items.Clear();
            // These lists, like the one cleared just above, are static on Data_Item. They are
            // shared by every configuration, and compiling one replaces them for all.
            Data_Item.LogBuffer_Items_type.Clear();
            Data_Item.FlagBuffer_Items.Clear();
            Data_Item.FlagBuffer_Items_Reference_type.Clear();
            // A two-slot item adds a Weight entry to LogBuffer_Items, so that list's positions
            // line up with reference_idx. LogBuffer_Items_type gets one entry per item. For
            // example, items (single a, double b) give Items [a, b, Weight] and types [a, b].
            for (int i = 0; i < LogBuffer.Count; i ++)
            {
                if (((Data_Item)LogBuffer[i]).internal_units < 100)
                {
                    Data_Item.LogBuffer_Items.Add(((Data_Item)LogBuffer[i]).label);                 // one item in the list for one sample per log
                    Data_Item.LogBuffer_Items_type.Add(((Data_Item)LogBuffer[i]).SOURCE);
                }
                else
                {
                    Data_Item.LogBuffer_Items.Add(((Data_Item)LogBuffer[i]).label);                 // one item in the list for two samples per log
                    Data_Item.LogBuffer_Items_type.Add(((Data_Item)LogBuffer[i]).SOURCE);
                    Data_Item.LogBuffer_Items.Add(Valralio.Objects.Valralio_Strings.Weight);                // one item in the list for the hidden weight sample
                }
            }
            // FlagBuffer_Items follows FlagBuffer order exactly, with one label and one source per
            // flag.
            for (int i = 0; i < FlagBuffer.Count; i ++)
            {
                Data_Item.FlagBuffer_Items.Add(((Data_Item)FlagBuffer[i]).label);                   // one item in the list for one sample per log
                Data_Item.FlagBuffer_Items_Reference_type.Add(((Data_Item)FlagBuffer[i]).SOURCE);      // interface type for the flag
            }
            // count the items that do not have a previous link
            Int32 unlinked_count = 0;
            // 9999 marks an item with no previous link.
            for(int i = 0; i < LogBuffer.Count; i ++)
            {
                if (((Data_Item)LogBuffer[i]).previous_idx == 9999) // check all items for a previous value
                {
                    unlinked_count ++;                                // if 9999 count it as a object without previous link
                }
            }
            // This branch is taken when no item has a link yet, and also when LogBuffer is empty
            // (0 equals 0). Otherwise the unlinked items get new ids and the next fields are
            // rebuilt.
            if (unlinked_count == LogBuffer.Count)
            {
                update_previous_idx_in_linked_list_without_last();
            }
            else
            {
                // update the previous field
                update_previous_idx_in_linked_list();
                // update the next field
                update_next_idx_in_linked_list();
            }
            change_calc_to_last();
            change_flags_to_last();
            update_calc_of_math_channels();
            update_calc_of_inputs();
            update_calc_of_outputs();
            change_alarms_to_last();
            update_calc_of_internal_channels();
            update_calc_of_flags();
            update_calc_of_alarms();
            // This runs again after the reordering and recalculation calls above, whichever branch
            // was taken earlier.
            update_previous_idx_in_linked_list_without_last();

            // Items not in LogBuffer also get the reference, including disabled inputs and every
            // LED output. This lets them look up units in the compiled list.
            for (int i = 0; i < LogBuffer.Count; i++)
            {
                // indexq to the LOGBUFFER for sub lists (list of messages within the object) to get up to date units
                ((Data_Item)LogBuffer[i]).Set_Ref_Logbuffer(ref LogBuffer);
            }
            for (int i = 0; i < AN_Inputs.Count; i++)
            {
                // indexq to the LOGBUFFER for sub lists (list of messages within the object) to get up to date units
                ((Data_Item)AN_Inputs[i]).Set_Ref_Logbuffer(ref LogBuffer);
            }
            for (int i = 0; i < DI_Inputs.Count; i++)
            {
                // indexq to the LOGBUFFER for sub lists (list of messages within the object) to get up to date units
                ((Data_Item)DI_Inputs[i]).Set_Ref_Logbuffer(ref LogBuffer);
            }
            for (int i = 0; i < AUX_Outputs.Count; i++)
            {
                // indexq to the LOGBUFFER for sub lists (list of messages within the object) to get up to date units
                ((Data_Item)AUX_Outputs[i]).Set_Ref_Logbuffer(ref LogBuffer);
            }
            for (int i = 0; i < LED_Outputs.Count; i++)
            {
                // indexq to the LOGBUFFER for sub lists (list of messages within the object) to get up to date units
                ((Data_Item)LED_Outputs[i]).Set_Ref_Logbuffer(ref LogBuffer);
            }
            for (int i = 0; i < INT_Channels.Count; i++)
            {
                // indexq to the LOGBUFFER for sub lists (list of messages within the object) to get up to date units
                ((Data_Item)INT_Channels[i]).Set_Ref_Logbuffer(ref LogBuffer);
            }
            for (int i = 0; i < FREQ_Inputs.Count; i++)
            {
                // indexq to the LOGBUFFER for sub lists (list of messages within the object) to get up to date units
                ((Data_Item)FREQ_Inputs[i]).Set_Ref_Logbuffer(ref LogBuffer);
            }
            for (int i = 0; i < MATH_Channels.Count; i++)
            {
                // indexq to the LOGBUFFER for sub lists (list of messages within the object) to get up to date units
                ((Data_Item)MATH_Channels[i]).Set_Ref_Logbuffer(ref LogBuffer);
            }
            for (int i = 0; i < FLAGS_Custom.Count; i++)
            {
                // indexq to the LOGBUFFER for sub lists (list of messages within the object) to get up to date units
                ((Data_Item)FLAGS_Custom[i]).Set_Ref_Logbuffer(ref LogBuffer);
            }
            for (int i = 0; i < ALARMS_Custom.Count; i++)
            {
                // indexq to the LOGBUFFER for sub lists (list of messages within the object) to get up to date units
                ((Data_Item)ALARMS_Custom[i]).Set_Ref_Logbuffer(ref LogBuffer);
            }
            // The buses share the same LogBuffer instance, not a copy. Only the two CAN buses and
            // the first RS232 bus are given it.
            if (CAN_Buses.Count > 0)
            {
                CAN_Protocol device = (CAN_Protocol)CAN_Buses[0];
                device.refLogBuffer = this.LogBuffer;
            }
            if (CAN_Buses.Count > 1)
            {
                CAN_Protocol device = (CAN_Protocol)CAN_Buses[1];
                device.refLogBuffer = this.LogBuffer;
            }
            if (RS232_Buses.Count > 0)
            {
                RS232_Protocol device = (RS232_Protocol)RS232_Buses[0];
                device.refLogBuffer = this.LogBuffer;
            }
            
            // The bounds are inclusive, so this covers SDM100 through SDM102.
            if(this.device_type <= DEVICE_TYPE_SDM102 && this.device_type >= DEVICE_TYPE_SDM100)
            {
                change_transducer_power_to_supply();
            }
            // make sure things are even
            update_scaling_to_even_numbers();
            // This counts LogBuffer items, not slots. A two-slot item counts once, so the earlier
            // example returns 3 for 5 slots.
            return LogBuffer.Count;
        }
        /// <summary>
        /// Runs through the LogBuffer list and gives each item without a previous id a unique one
        /// </summary>
        private void update_previous_idx_in_linked_list()
        {
            // make sure that each of the units has a correct previous id and calcualte the last id
            for (int i = 0; i < LogBuffer.Count; i ++)
            {
                // Each unlinked item gets the current last_u_id, which is then incremented, so
                // every id handed out in a call is different. last_u_id is a field and is not
                // reset here, so numbering carries on across calls. Items that already have a link
                // keep it.
                if (((Data_Item)LogBuffer[i]).previous_idx == 9999) // check all items for a previous value
                {
                    ((Data_Item)LogBuffer[i]).previous_idx = last_u_id; // assign all empty previous items 
                    last_u_id ++;
                }
            }
        }
    }
}
