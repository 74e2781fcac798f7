/*
 * Unpacks a configuration byte image, fram_buffer_config_read, into the in-memory model, and can
 * dump the outgoing image, fram_buffer_config_write, as a hex text file. Convert_Array_To_Settings
 * walks the image one region at a time. Each region starts at an ADDR_ constant and holds
 * fixed-size records. Each record is either decoded in place or copied into a fresh buffer and
 * handed to that object's Build_Item_From_Raw_Data. Assign_SDM300_VARS then copies the decoded
 * limit, chart-label, graph-factor and log-rate tables onto every LogBuffer item, so it must run
 * after all of those tables are filled. Export_Calibration_FRAM_Array first hands the write buffer
 * to Convert_Settings_To_Array, then prints it 16 bytes per row.
 */
using System;
using System.IO.Ports;
using System.Windows;
using System.Windows.Forms;
using System.IO;
using System.Linq;

using Valralio.DataTypes;
using Valralio.SDM.Properties;

namespace Valralio.SDM
{
    public partial class Valralio_Config
    {
        public void Convert_Array_To_Settings()
        {
            int offset;
            // Both fields are set to 2000 at the start of every conversion, before any item is
            // rebuilt.
            last_u_id = 2000;
            last_f_id = 2000;

            for (int p = 0; p < DEVICE_settings_number; p++)
            {                
                // Each settings record is 8 bytes holding four 16-bit values; for example, p = 3
                // reads bytes ADDR_SETTINGS+24 to ADDR_SETTINGS+31.
                offset = ADDR_SETTINGS + p * 8;

                settings[p, 0] = Valralio.DataTypes.Data_Item.TwoBytesToShort(fram_buffer_config_read[offset + 0], fram_buffer_config_read[offset + 1]);
                settings[p, 1] = Valralio.DataTypes.Data_Item.TwoBytesToShort(fram_buffer_config_read[offset + 2], fram_buffer_config_read[offset + 3]);
                settings[p, 2] = Valralio.DataTypes.Data_Item.TwoBytesToShort(fram_buffer_config_read[offset + 4], fram_buffer_config_read[offset + 5]);
                settings[p, 3] = Valralio.DataTypes.Data_Item.TwoBytesToShort(fram_buffer_config_read[offset + 6], fram_buffer_config_read[offset + 7]);
            }

            for (int p = 0; p < Settings.Count; p++)
            {
                // Settings entries beyond the rows of the settings array are left untouched, and
                // rows beyond Settings.Count are decoded but never applied.
                if (p < settings.GetLength(0))
                {
                    ((Valralio_Device_Setting)Settings[p]).Set_Values(settings[p, 0], settings[p, 1], settings[p, 2], settings[p, 3]);
                    ((Valralio_Device_Setting)Settings[p]).Verify_Setting();
                }
            }

            for (int g = 0; g < DEVICE_display_parameters_limits; g++)
            {
                // Each limit record is 4 bytes, a low and a high value. Assign_SDM300_VARS later
                // uses it as limit_low and limit_high, indexed by a log item's reference_idx.
                offset = ADDR_PARAMETER_LIMITS + g * 4;
                ecu_limits[g, 0] = Data_Item.TwoBytesToShort(fram_buffer_config_read[offset + 0], fram_buffer_config_read[offset + 1]);
                ecu_limits[g, 1] = Data_Item.TwoBytesToShort(fram_buffer_config_read[offset + 2], fram_buffer_config_read[offset + 3]);
            }

            for (int g = 0; g < DEVICE_display_parameter_chart_labels; g++)
            {
                // Chart-label records are 8 bytes with four values. Only the first three are
                // copied to gauge_low, gauge_mid and gauge_high in Assign_SDM300_VARS.
                offset = ADDR_CHART_LABELS + g * 8;
                ecu_chart_labels[g, 0] = Data_Item.TwoBytesToShort(fram_buffer_config_read[offset + 0], fram_buffer_config_read[offset + 1]);
                ecu_chart_labels[g, 1] = Data_Item.TwoBytesToShort(fram_buffer_config_read[offset + 2], fram_buffer_config_read[offset + 3]);
                ecu_chart_labels[g, 2] = Data_Item.TwoBytesToShort(fram_buffer_config_read[offset + 4], fram_buffer_config_read[offset + 5]);
                ecu_chart_labels[g, 3] = Data_Item.TwoBytesToShort(fram_buffer_config_read[offset + 6], fram_buffer_config_read[offset + 7]);
            }

            // The page list is rebuilt from scratch, so pages configured before this call are
            // discarded.
            this.Display_Pages.Clear();
            pages_total = fram_buffer_config_read[ADDR_PAGES_TOTAL];

            // The stored page count is clamped so that a corrupt count byte cannot make the list
            // loop read past the page-list region.
            if(pages_total > DEVICE_max_pages_number)
            {
                pages_total = (byte)DEVICE_max_pages_number;
            }

            for(int u = 0;u < pages_total;u++)
            {
                offset = ADDR_PAGES_LIST + u;
                
                // Each page-list byte is a reference index. It is matched against the REF_IDX of
                // every template in Pages_Selection, and each match adds a new page built from
                // that template. An index with no matching template adds nothing, so Display_Pages
                // can end up shorter than pages_total. Every later per-page region is then matched
                // to pages by list position, not by slot number.
                int ref_page_num = (int)fram_buffer_config_read[offset];

                for(int w = 0;w < Pages_Selection.Count;w++)
                {
                    if(ref_page_num == ((Display_Page_300_500)Pages_Selection[w]).REF_IDX)
                    {
                        Display_Page_300_500 new_display_page = new Display_Page_300_500((Display_Page_300_500)Pages_Selection[w]);

                        this.Display_Pages.Add(new_display_page);
                    }
                }
            }

           
            
            // Every page slot owns DEVICE_bytes_per_page_configuration bytes, and h steps through
            // them one setting width at a time. Slots with no matching entry in Display_Pages are
            // skipped.
            for (int g = 0; g < DEVICE_max_pages_number; g++)
            {
                for (int h = 0; h < DEVICE_bytes_per_page_configuration; h+=DEVICE_bytes_per_page_setting)
                {
                    offset = ADDR_PAGES_CONFIG + g * DEVICE_bytes_per_page_configuration + h;
                 
                    if(g < this.Display_Pages.Count)
                    {
                        // With 1-byte settings, byte h becomes setting h. With 2-byte settings,
                        // bytes h and h+1 form setting h/2 with the high byte first; for example,
                        // h = 4 with bytes 0x01, 0x2C gives setting 2 = 300. Any other width loads
                        // nothing.
                        if(DEVICE_bytes_per_page_setting == 1)
                        {
                            if(h < ((Display_Page_300_500)this.Display_Pages[g]).Settings.Count)
                                ((Display_Page_300_500)this.Display_Pages[g]).Set_Setting(h, fram_buffer_config_read[offset]);
                        }
                        else if(DEVICE_bytes_per_page_setting == 2)
                        {
                            if(h / 2 < ((Display_Page_300_500)this.Display_Pages[g]).Settings.Count)
                                ((Display_Page_300_500)this.Display_Pages[g]).Set_Setting(h / 2,(short)((fram_buffer_config_read[offset] << 8) + fram_buffer_config_read[offset + 1]));
                        }
                    }
                    
                }

            }


           

            for(int g = 0;g < DEVICE_max_pages_number;g++)
            {
                // Page names sit in 13-byte slots, of which only the first 12 bytes are read.
                // Every byte becomes one char, so zero or padding bytes stay inside the string.
                offset = ADDR_PAGE_NAMES + g * 13;
                char[] new_label = new char[12];
                new_label[0] = (char)(fram_buffer_config_read[offset + 0]);
                new_label[1] = (char)(fram_buffer_config_read[offset + 1]);
                new_label[2] = (char)(fram_buffer_config_read[offset + 2]);
                new_label[3] = (char)(fram_buffer_config_read[offset + 3]);
                new_label[4] = (char)(fram_buffer_config_read[offset + 4]);
                new_label[5] = (char)(fram_buffer_config_read[offset + 5]);
                new_label[6] = (char)(fram_buffer_config_read[offset + 6]);
                new_label[7] = (char)(fram_buffer_config_read[offset + 7]);
                new_label[8] = (char)(fram_buffer_config_read[offset + 8]);
                new_label[9] = (char)(fram_buffer_config_read[offset + 9]);
                new_label[10] = (char)(fram_buffer_config_read[offset + 10]);
                new_label[11] = (char)(fram_buffer_config_read[offset + 11]);
                
                // page_names is filled for every slot up to DEVICE_max_pages_number, but only
                // slots that have a page receive a label.
                page_names[g] =  new string(new_label);

                if(g < this.Display_Pages.Count)
                    ((Display_Page_300_500)this.Display_Pages[g]).Set_Label(page_names[g]);
            }

            // Calibration names are loaded only for these device types, and only into the first
            // page whose REF_IDX is 211; the break stops the search there.
            if ((device_type >= DEVICE_TYPE_SDM300 && device_type <= DEVICE_TYPE_SDM500GPS) || device_type == DEVICE_TYPE_SDM700)
            {
                for (int f = 0; f < this.Display_Pages.Count; f++)
                {
                    if (((Display_Page_300_500)this.Display_Pages[f]).REF_IDX == 211)
                    {
                        // Setting 0 of that page keeps its label. Setting t takes 15 chars from
                        // the 16-byte slot t-1, so setting 1 reads ADDR_ECU_CAL_NAMES to
                        // ADDR_ECU_CAL_NAMES+14.
                        for (int t = 1; t < ((Display_Page_300_500)this.Display_Pages[f]).Settings.Count; t++)
                        {
                            offset = ADDR_ECU_CAL_NAMES + (t - 1) * 16;
                            char[] name_chars = new char[15];

                            for (int e = 0; e < 15; e++)
                            {
                                name_chars[e] = (char)(fram_buffer_config_read[offset + e]);
                            }

                            string cal_name = new string(name_chars);

                            ((Display_Page_300_500)this.Display_Pages[f]).Settings[t].label = cal_name;
                           
                        }




                        break;
                    }
                }
               
            }

            
            // The two note arrays are filled byte-per-char for their own lengths, and the second
            // starts 0x40 bytes after the first.
            offset = ADDR_NOTES;
            for (int g = 0; g < notes1.Length; g++)
            {
                notes1[g] = (char)(fram_buffer_config_read[offset + g]);
            }
            offset = ADDR_NOTES + 0x40;
            for (int g = 0; g < notes2.Length; g++)
            {
                notes2[g] = (char)(fram_buffer_config_read[offset + g]);
            }

            for (int g = 0; g < DEVICE_review_datasets_number; g++)
            {
                // Dataset records are 12 bytes holding six unsigned 16-bit values.
                offset = ADDR_REVIEW_DATASETS + g * 12;
                datasets[g, 0] = Data_Item.TwoBytesToUShort(fram_buffer_config_read[offset + 0], fram_buffer_config_read[offset + 1]);
                datasets[g, 1] = Data_Item.TwoBytesToUShort(fram_buffer_config_read[offset + 2], fram_buffer_config_read[offset + 3]);
                datasets[g, 2] = Data_Item.TwoBytesToUShort(fram_buffer_config_read[offset + 4], fram_buffer_config_read[offset + 5]);
                datasets[g, 3] = Data_Item.TwoBytesToUShort(fram_buffer_config_read[offset + 6], fram_buffer_config_read[offset + 7]);
                datasets[g, 4] = Data_Item.TwoBytesToUShort(fram_buffer_config_read[offset + 8], fram_buffer_config_read[offset + 9]);
                datasets[g, 5] = Data_Item.TwoBytesToUShort(fram_buffer_config_read[offset + 10], fram_buffer_config_read[offset + 11]);
            }

            for (int g = 0; g < DEVICE_log_graph_factors; g++)
            {
                // Each graph-factor record holds two values, copied later to review_min and
                // review_max.
                offset = ADDR_REVIEW_GRAPH_FACTORS + g * 4;
                log_graph_fact[g, 0] = Data_Item.TwoBytesToShort(fram_buffer_config_read[offset + 0], fram_buffer_config_read[offset + 1]);
                log_graph_fact[g, 1] = Data_Item.TwoBytesToShort(fram_buffer_config_read[offset + 2], fram_buffer_config_read[offset + 3]);
            }            

            // Analog records are 144 bytes each and are packed back to back. The n-th entry in
            // AN_Inputs therefore always takes the n-th record, so the list order must match the
            // stored order.
            offset = ADDR_ANALOGS;
            foreach (ANALOG_Input item in AN_Inputs)
            {
                byte[] work = new byte[144];

                Array.Copy(fram_buffer_config_read, offset, work, 0, 144);
                item.Build_Item_From_Raw_Data(work);
                offset += 144;
            }


            offset = ADDR_DIGITALS;
            foreach (DIGITAL_Input item in DI_Inputs)
            {
                byte[] work = new byte[16];
                Array.Copy(fram_buffer_config_read, offset, work, 0, 16);
                item.Build_Item_From_Raw_Data(work);
                offset += 16;
            }

            offset = ADDR_FREQUENCY;
            foreach (FREQUENCY_Input item in FREQ_Inputs)
            {
                byte[] work = new byte[32];
                Array.Copy(fram_buffer_config_read, offset, work, 0, 32);
                item.Build_Item_From_Raw_Data(work);
                offset += 32;
            }
            

            offset = ADDR_AUX;
            // The type of the first entry decides which cast the loop uses. Each item's own size
            // sets how far the offset advances, so records can differ in size.
            if (AUX_Outputs.Count > 0)
            {              
                if (AUX_Outputs[0] is AUX_Output)
                {
                    foreach (AUX_Output item in AUX_Outputs)
                    {
                        byte[] work = new byte[item.bytes_per_aux_in_fram];
                        Array.Copy(fram_buffer_config_read, offset, work, 0, item.bytes_per_aux_in_fram);
                        item.Build_Item_From_Raw_Data(work);
                        offset += item.bytes_per_aux_in_fram;
                    }
                }
                else if (AUX_Outputs[0] is AUX2_Output)
                {
                    foreach (AUX2_Output item in AUX_Outputs)
                    {
                        byte[] work = new byte[item.bytes_per_aux_in_fram];
                        Array.Copy(fram_buffer_config_read, offset, work, 0, item.bytes_per_aux_in_fram);
                        item.Build_Item_From_Raw_Data(work);
                        offset += item.bytes_per_aux_in_fram;
                    }
                }
            }


            offset = ADDR_LEDS;
            if (LED_Outputs.Count > 0)
            {
                foreach (LED_RGB item in LED_Outputs)
                {
                    byte[] work = new byte[item.bytes_per_led_rgb_in_fram];
                    Array.Copy(fram_buffer_config_read, offset, work, 0, item.bytes_per_led_rgb_in_fram);
                    item.Build_Item_From_Raw_Data(work);
                    offset += item.bytes_per_led_rgb_in_fram;
                }
            }
            

            // The bus hardware blocks must be loaded before the RX and TX sections below. Those
            // loops take their item counts from CAN_RX_Items and CAN_TX_Messages in the hardware
            // just decoded.
            offset = ADDR_CAN_SETUP;
            foreach (CAN_Protocol item in CAN_Buses)
            {
                byte[] work = new byte[32];
                Array.Copy(fram_buffer_config_read, offset, work, 0, 32);
                item.hardware.Build_Item_From_Raw_Data(work);
                offset += 32;
            }

            // RX items of all CAN buses share one packed region, so the second bus's items start
            // right after the last item of the first. If a count runs the copy past the end of the
            // buffer, Array.Copy throws. The empty catch then ends the whole CAN RX section,
            // leaving the lists as far as they were filled, and loading continues with TX.
            try
            {
                offset = ADDR_CAN_RX;
                foreach (CAN_Protocol item in CAN_Buses)
                {
                    item.rx_list.Clear();

                    for (int u = 0; u < item.hardware.CAN_RX_Items; u++)
                    {
                        CAN_Data_Item new_rx = new CAN_Data_Item();
                        byte[] work = new byte[32];
                        Array.Copy(fram_buffer_config_read, offset, work, 0, 32);
                        new_rx.Build_Item_From_Raw_Data(work);

                        // Items on ports 1 and 2 get the matching CAN conversion. Items on any
                        // other port keep the type set by the constructor or by
                        // Build_Item_From_Raw_Data.
                        if (item.hardware.CAN_Port == 1)
                            new_rx.type = Conversion.CAN1_CONVERSION;
                        else if (item.hardware.CAN_Port == 2)
                            new_rx.type = Conversion.CAN2_CONVERSION;

                        item.rx_list.Add(new_rx);
                        offset += 32;

                    }
                }
            }
            catch (Exception)
            {
            }

            try
            {
                offset = ADDR_CAN_TX;
                foreach (CAN_Protocol item in CAN_Buses)
                {
                    item.tx_list.Clear();

                    for (int u = 0; u < item.hardware.CAN_TX_Messages; u++)
                    {
                        // TX messages are 48-byte records, and each new message is constructed
                        // with a reference to LogBuffer.
                        CAN_TX_Message new_tx = new CAN_TX_Message(ref LogBuffer);
                        byte[] work = new byte[48];
                        Array.Copy(fram_buffer_config_read, offset, work, 0, 48);
                        new_tx.Build_Item_From_Raw_Data(work);
                        item.tx_list.Add(new_tx);
                        offset += 48;
                    }
                }
            }
            catch (Exception)
            {
            }

            // Each RS232 bus reads a 32-byte hardware block. Its RS232_RX_Items count then sizes
            // the RS232 RX loop below.
            offset = ADDR_RS232_SETUP;
            foreach (RS232_Protocol item in RS232_Buses)
            {
                byte[] work = new byte[32];
                Array.Copy(fram_buffer_config_read, offset, work, 0, 32);
                item.hardware.Build_Item_From_Raw_Data(work);
                offset += 32;
            }

            // RS232 RX items are 32 bytes, packed across all RS232 buses like the CAN RX items.
            // Any exception ends only this section.
            try
            {
                offset = ADDR_CUSTOM_RS232;
                foreach (RS232_Protocol item in RS232_Buses)
                {
                    item.rx_list.Clear();

                    for (int u = 0; u < item.hardware.RS232_RX_Items; u++)
                    {
                        RS232_Data_Item new_rx = new RS232_Data_Item();
                        byte[] work = new byte[32];
                        Array.Copy(fram_buffer_config_read, offset, work, 0, 32);
                        new_rx.Build_Item_From_Raw_Data(work);
                        new_rx.type = Conversion.RS232_CONVERSION;

                        item.rx_list.Add(new_rx);
                        offset += 32;

                    }
                }
            }
            catch (Exception)
            {
            }

            // LIN hardware blocks are read from the 32 bytes that follow the first RS232 setup
            // block.
            offset = ADDR_RS232_SETUP + 32;
            foreach (LIN_Protocol item in LIN_Buses)
            {
                byte[] work = new byte[32];
                Array.Copy(fram_buffer_config_read, offset, work, 0, 32);
                item.hardware.Build_Item_From_Raw_Data(work);
                offset += 32;
            }

            try
            {
                offset = ADDR_CUSTOM_LIN;
                foreach (LIN_Protocol item in LIN_Buses)
                {
                    item.rx_list.Clear();

                    // The LIN RX count is read from the RS232_RX_Items field of the LIN bus
                    // hardware. Every item is tagged LIN_CUSTOM_CONVERSION.
                    for (int u = 0; u < item.hardware.RS232_RX_Items; u++)
                    {
                        RS232_Data_Item new_rx = new RS232_Data_Item();
                        byte[] work = new byte[32];
                        Array.Copy(fram_buffer_config_read, offset, work, 0, 32);
                        new_rx.Build_Item_From_Raw_Data(work);
                        new_rx.type = Conversion.LIN_CUSTOM_CONVERSION;

                        item.rx_list.Add(new_rx);
                        offset += 32;

                    }
                }
            }
            catch (Exception)
            {
            }

            // Custom flags and custom alarms are both read as CUSTOM_Flag records, each from its
            // own region, and each item's size decides its step.
            offset = ADDR_FLAGS_CUSTOM;
            if (FLAGS_Custom.Count > 0)
            {
                foreach (CUSTOM_Flag item in FLAGS_Custom)
                {
                    byte[] work = new byte[item.bytes_per_flag_in_fram];
                    Array.Copy(fram_buffer_config_read, offset, work, 0, item.bytes_per_flag_in_fram);
                    item.Build_Item_From_Raw_Data(work);
                    offset += item.bytes_per_flag_in_fram;
                }
            }

            offset = ADDR_ALARMS_CUSTOM;
            if (ALARMS_Custom.Count > 0)
            {
                foreach (CUSTOM_Flag item in ALARMS_Custom)
                {
                    byte[] work = new byte[item.bytes_per_flag_in_fram];
                    Array.Copy(fram_buffer_config_read, offset, work, 0, item.bytes_per_flag_in_fram);
                    item.Build_Item_From_Raw_Data(work);
                    offset += item.bytes_per_flag_in_fram;
                }
            }

            offset = ADDR_INTERNS;
            foreach (INTERN_Channel item in INT_Channels)
            {
                byte[] work = new byte[16];
                Array.Copy(fram_buffer_config_read, offset, work, 0, 16);
                item.Build_Item_From_Raw_Data(work);
                offset += 16;
            }


            // The mode bytes are positional: offsets 0 to 3 go to up to four CAN buses, offset 4
            // to the first RS232 bus and offset 8 to the first LIN bus. Offsets 5 to 7 are not
            // read here.
            offset = ADDR_CAN_RS232_MODES;

            if (CAN_Buses.Count > 0)
                ((CAN_Protocol)CAN_Buses[0]).rx_mode = fram_buffer_config_read[offset + 0];

            if (CAN_Buses.Count > 1)
                ((CAN_Protocol)CAN_Buses[1]).rx_mode = fram_buffer_config_read[offset + 1];

            if (CAN_Buses.Count > 2)
                ((CAN_Protocol)CAN_Buses[2]).rx_mode = fram_buffer_config_read[offset + 2];

            if (CAN_Buses.Count > 3)
                ((CAN_Protocol)CAN_Buses[3]).rx_mode = fram_buffer_config_read[offset + 3];

            if (RS232_Buses.Count > 0)
                ((RS232_Protocol)RS232_Buses[0]).rx_mode = fram_buffer_config_read[offset + 4];

            if (LIN_Buses.Count > 0)
                ((LIN_Protocol)LIN_Buses[0]).rx_mode = fram_buffer_config_read[offset + 8];

            offset = ADDR_MATH_CHANNELS;
            foreach (MATH_Channel item in MATH_Channels)
            {
                byte[] work = new byte[48];
                Array.Copy(fram_buffer_config_read, offset, work, 0, 48);
                item.Build_Item_From_Raw_Data(work);
                offset += 48;
            }

            
            // The record size is a static member of Engine_Log_Item, so every parameter uses the
            // same stride.
            offset = ADDR_ENG_LOG_PARAMETERS;           
            foreach (Engine_Log_Item item in ENG_LOG_PARAMETERS)
            {
                byte[] work = new byte[Engine_Log_Item.bytes_in_fram];
                Array.Copy(fram_buffer_config_read, offset, work, 0, Engine_Log_Item.bytes_in_fram);
                item.Build_Item_From_Raw_Data(work);
                offset += Engine_Log_Item.bytes_in_fram;
            }


            // Log rates are loaded only for devices with variable logging. Byte u is later matched
            // by position to LogBuffer[u], not by reference_idx.
            if(DEVICE_variable_logging)
            {
                offset = ADDR_LOG_RATES_SETUP;

                for(int u = 0;u < DEVICE_logbuffer_size;u++)
                {
                    data_log_rates[u] = fram_buffer_config_read[offset + u];

                    // Check value and force default if needed
                    if (data_log_rates[u] < DEVICE_max_log_rate || data_log_rates[u] >= Data_Item.log_rates.Count())
                        data_log_rates[u] = 6;
                }
            }

            // The track definition is one fixed 400-byte block.
            offset = ADDR_TRACK_DATA;
            byte[] work_track;
            work_track = new byte[400];
            Array.Copy(fram_buffer_config_read, offset, work_track, 0, 400);
            racetrack.Build_Item_From_Raw_Data(work_track);

            // This runs last because it reads the tables decoded above.
            Assign_SDM300_VARS();
        }

        /// <summary>
        /// Calls Compile_Configuration, then pushes the decoded tables onto each LogBuffer item. A
        /// table is applied only when the item's reference_idx is below that table's row count, so
        /// an out-of-range index leaves the item's existing values in place.
        /// </summary>
        private void Assign_SDM300_VARS()
        {
            Compile_Configuration();

            for (int u = 0; u < LogBuffer.Count; u++)
            {
                Data_Item item = (Data_Item)LogBuffer[u];

                if (item.reference_idx < this.ecu_limits.GetLength(0))
                {
                    item.limit_low = this.ecu_limits[item.reference_idx, 0];
                    item.limit_high = this.ecu_limits[item.reference_idx, 1];
                }

                if (item.reference_idx < this.ecu_chart_labels.GetLength(0))
                {
                    item.gauge_low = this.ecu_chart_labels[item.reference_idx, 0];
                    item.gauge_mid = this.ecu_chart_labels[item.reference_idx, 1];
                    item.gauge_high = this.ecu_chart_labels[item.reference_idx, 2];
                }

                if (item.reference_idx < this.log_graph_fact.GetLength(0))
                {
                    item.review_min = this.log_graph_fact[item.reference_idx, 0];
                    item.review_max = this.log_graph_fact[item.reference_idx, 1];
                }

                if (DEVICE_variable_logging)
                {
                    // The rate is taken by buffer position u, so data_log_rates must be in
                    // LogBuffer order.
                    item.log_rate = data_log_rates[u];
                }
            }
        }

        /// <summary>
        /// Writes the outgoing buffer as a text dump chosen through a save dialog. Cancelling the
        /// dialog writes nothing, although Convert_Settings_To_Array has already been run on the
        /// write buffer.
        /// </summary>
        public void Export_Calibration_FRAM_Array()
        {
            string filedata;
            string samp_data = "";
            Convert_Settings_To_Array(ref fram_buffer_config_write);

            SaveFileDialog sfdlog = new SaveFileDialog();
            sfdlog.DefaultExt = ".txt";
            sfdlog.Filter = Resources.cstr_txt_files;
            sfdlog.RestoreDirectory = true;

            if (sfdlog.ShowDialog() == DialogResult.OK)
            {
                filedata = sfdlog.FileName;

                StreamWriter writer = new StreamWriter(filedata, false);

                // The dump covers 2048 rows of 16 bytes, which is 32768 bytes of
                // fram_buffer_config_write.
                for (int y = 0; y < 2048; y++)
                {
                    int x = y * 16;
                    // A section heading is printed only when a row's start address exactly equals
                    // a region address. A region that does not start on a 16-byte boundary
                    // therefore gets no heading. When two regions share an address, only the first
                    // matching test in this chain prints.
                    if (x == ADDR_ANALOGS) writer.WriteLine(Resources.cstr_analogs);
                    else if (x == ADDR_AUX) writer.WriteLine(Resources.cstr_aux);
                    else if (x == ADDR_CAN_RX) writer.WriteLine(Resources.cstr_can_input);
                    else if (x == ADDR_CAN_SETUP) writer.WriteLine(Resources.cstr_can_setup);
                    else if (x == ADDR_CAN_TX) writer.WriteLine(Resources.cstr_can_output);
                    else if (x == ADDR_CHART_LABELS) writer.WriteLine(Resources.cstr_chart_labels);
                    else if (x == ADDR_ALARMS_CUSTOM) writer.WriteLine(Resources.cstr_custom_alarms);
                    else if (x == ADDR_REVIEW_DATASETS) writer.WriteLine(Resources.cstr_data_sets);
                    else if (x == ADDR_DIGITALS) writer.WriteLine(Resources.cstr_digitals);
                    else if (x == ADDR_FREQUENCY) writer.WriteLine(Resources.cstr_frequency);
                    else if (x == ADDR_INTERNS) writer.WriteLine(Resources.cstr_internal);
                    else if (x == ADDR_PARAMETER_LIMITS) writer.WriteLine(Resources.cstr_limits);
                    else if (x == ADDR_REVIEW_GRAPH_FACTORS) writer.WriteLine(Resources.cstr_review_factors);
                    else if (x == ADDR_MATH_CHANNELS) writer.WriteLine(Resources.cstr_math);
                    else if (x == ADDR_PAGES_CONFIG) writer.WriteLine(Resources.cstr_pages_config);
                    else if (x == ADDR_PAGES_TOTAL) writer.WriteLine(Resources.cstr_pages_total);
                    else if (x == ADDR_PAGES_LIST) writer.WriteLine(Resources.cstr_pages_list);
                    else if (x == ADDR_PAGE_NAMES) writer.WriteLine(Resources.cstr_page_names);
                    else if (x == ADDR_SETTINGS) writer.WriteLine(Resources.cstr_settings);
                    else if (x == ADDR_CAN_RS232_MODES) writer.WriteLine(Resources.cstr_rs232_can_lin_modes);
                    else if (x == ADDR_CUSTOM_RS232) writer.WriteLine(Resources.cstr_rs232_input);
                    else if (x == ADDR_RS232_SETUP) writer.WriteLine(Resources.cstr_rs232_setup);
                    samp_data = "";
                   

                    // Each row is a four-digit hex address, then a colon, then 16 two-digit hex
                    // bytes each followed by a space; for example, row 3 begins with 0030.
                    samp_data += (y*16).ToString("X4");
                    samp_data += Resources.cstr_colon;

                    for (int f = 0; f < 16; f++)
                    {
                        samp_data += fram_buffer_config_write[(y * 16) + f].ToString("X2");
                        samp_data += Resources.cstr_space;
                    }

                    writer.WriteLine(samp_data);
                }

                writer.Close();

            }
        }
    }
}
