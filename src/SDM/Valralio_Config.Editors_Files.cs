/*
 * Provides the interactive editors and the file input and output for a unit configuration that
 * lives in shared lists such as LogBuffer, FlagBuffer, the CAN, RS232 and LIN bus lists and the
 * datasets table. Most editors hand one of those lists to a generic list dialog and wait for it to
 * close. They then call Compile_Configuration so derived data matches the edits, and the buffer
 * editors also need that call to return a positive value before they open. Bus combo boxes are
 * filled in protocol-template order, so a combo index maps straight to a template, and both
 * Retrieve_*_Mode and Set_*_Mode rely on this. Saving first serializes the settings into
 * fram_buffer_config_write, then writes a short header plus rows of 16 bytes in hex, and the
 * static loader parses that same layout back into a byte array supplied by the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Valralio.DataTypes;

namespace Valralio.SDM
{
    /// <summary>
    /// this class contains the complete configuration of the unit. All the FreeRunning channels, the alarms the track setup etc. 
    /// It is used to load or save settings to files, load or save them to the unit, or to create it from the scratch with manual entries.
    /// </summary>
    public partial class Valralio_Config
    {
        /// <summary>
        /// opens the custom flags list for editing
        /// </summary>
        public void Show_Custom_Flags()
        {
            // Nothing opens when there are no custom flags. The dialog is rebuilt and shown again
            // for as long as it reports parameter_changed_force_to_recompile, and the
            // configuration is recompiled after every pass so each reopened form starts from
            // recompiled data.
            if (FLAGS_Custom.Count > 0)
            {
                bool repeat = true;
                while (repeat)
                {
                    // FLAGS_Custom is passed by reference, which requires it to be a field rather
                    // than a property, so the form receives the configuration's own list variable.
                    GENERIC_List_FORM custom_flags_form = new GENERIC_List_FORM(ref FLAGS_Custom);
                    custom_flags_form.column_headers.Add("Flag #");
                    custom_flags_form.column_headers.Add("Function");
                    custom_flags_form.bold_columns.Add(2);
                    custom_flags_form.highlight_enabled_column_only = true;
                    custom_flags_form.column_headers.Add("Started @");
                    custom_flags_form.column_headers.Add("Started G");
                    custom_flags_form.column_headers.Add("Running @");
                    custom_flags_form.column_headers.Add("Running G");
                    custom_flags_form.column_headers.Add("Ended @");
                    custom_flags_form.column_headers.Add("Ended G");
                    custom_flags_form.column_headers.Add("Duration");
                    custom_flags_form.font_size = 10;
                    custom_flags_form.channel_can_use_other_channels_from_the_list = true;
                    custom_flags_form.title = "Custom Flags";
                    custom_flags_form.row_header_indexes_visible = true;
                    // ShowDialog blocks until the user closes the form, so the flag read below
                    // covers that whole editing session.
                    custom_flags_form.ShowDialog();
                    // When the form does not ask for a recompile, the loop ends after the compile
                    // below, so the configuration is still recompiled once after the last close.
                    repeat = custom_flags_form.parameter_changed_force_to_recompile;
                    Compile_Configuration();
                }
            }
        }

        /// <summary>
        /// opens the custom alarms list for editing
        /// </summary>
        public void Show_Custom_Alarms()
        {
            // Same reopen-and-recompile loop as the custom flags editor, applied to ALARMS_Custom;
            // nothing happens when that list is empty.
            if (ALARMS_Custom.Count > 0)
            {
                bool repeat = true;
                while (repeat)
                {
                    // ALARMS_Custom is handed over by reference in the same way as FLAGS_Custom.
                    GENERIC_List_FORM custom_alarms_form = new GENERIC_List_FORM(ref ALARMS_Custom);
                    custom_alarms_form.column_headers.Add("Alarm #");
                    custom_alarms_form.column_headers.Add("Function");
                    custom_alarms_form.bold_columns.Add(2);
                    custom_alarms_form.highlight_enabled_column_only = true;
                    custom_alarms_form.column_headers.Add("Started @");
                    custom_alarms_form.column_headers.Add("Started G");
                    custom_alarms_form.column_headers.Add("Running @");
                    custom_alarms_form.column_headers.Add("Running G");
                    custom_alarms_form.column_headers.Add("Ended @");
                    custom_alarms_form.column_headers.Add("Ended G");
                    custom_alarms_form.column_headers.Add("Duration");
                    custom_alarms_form.font_size = 10;
                    custom_alarms_form.channel_can_use_other_channels_from_the_list = true;
                    custom_alarms_form.title = "Custom Alarms";
                    custom_alarms_form.row_header_indexes_visible = true;
                    custom_alarms_form.ShowDialog();
                    // The alarm form's flag alone decides whether the editor opens again.
                    repeat = custom_alarms_form.parameter_changed_force_to_recompile;
                    Compile_Configuration();
                }
            }
        }

        /// <summary>
        /// opens the editor for the CAN1 RX Items
        /// </summary>
        public void Show_CAN1RX()
        {
            // CAN1 is the first entry of CAN_Buses, so at least one bus must exist, and that entry
            // must hold a CAN_Protocol or the cast throws.
            if (CAN_Buses.Count > 0)
            {
                RX_Protocol_Setup_FORM canrx_form = new RX_Protocol_Setup_FORM((CAN_Protocol)CAN_Buses[0]);
                canrx_form.ShowDialog();
                // The edited protocol replaces the list entry only when the form reports a
                // positive result; on cancel the old entry stays, but the configuration is still
                // recompiled.
                if (canrx_form.result)
                {
                    CAN_Buses[0] = canrx_form.mycanprotocol;
                }
                Compile_Configuration();
            }
        }

        /// <summary>
        /// opens the editor for the CAN2 RX Items
        /// </summary>
        public void Show_CAN2RX()
        {
            // CAN2 lives at index 1, so this editor needs at least two buses.
            if (CAN_Buses.Count > 1)
            {
                RX_Protocol_Setup_FORM canrx_form = new RX_Protocol_Setup_FORM((CAN_Protocol)CAN_Buses[1]);
                canrx_form.ShowDialog();
                if (canrx_form.result)
                {
                    // Only a confirmed edit replaces slot 1.
                    CAN_Buses[1] = canrx_form.mycanprotocol;
                }
                Compile_Configuration();
            }
        }

        /// <summary>
        /// opens the editor for the CAN1 TX Items
        /// </summary>
        public void Show_CAN1TX()
        {
            // Same pattern as the RX editor, but for transmit messages; the form also receives the
            // log buffer by reference and the device's maximum number of CAN transmit messages.
            if (CAN_Buses.Count > 0)
            {
                CAN_Protocol current_can_prot = (CAN_Protocol)CAN_Buses[0];
                CAN_TX_Protocol_Setup_FORM cantx_form = new CAN_TX_Protocol_Setup_FORM(current_can_prot, ref LogBuffer, DEVICE_max_can_tx_messages);
                cantx_form.ShowDialog();
                if (cantx_form.result)
                {
                    // Only a confirmed edit writes the form's txprotocol back into slot 0.
                    CAN_Buses[0] = cantx_form.txprotocol;
                }
                Compile_Configuration();
            }
        }

        /// <summary>
        /// opens the editor for the CAN2 TX Items
        /// </summary>
        public void Show_CAN2TX()
        {
            if (CAN_Buses.Count > 1)
            {
                CAN_Protocol current_can_prot = (CAN_Protocol)CAN_Buses[1];
                // Index 1 version of the CAN1 transmit editor, with the same log buffer and
                // message limit.
                CAN_TX_Protocol_Setup_FORM cantx_form = new CAN_TX_Protocol_Setup_FORM(current_can_prot, ref LogBuffer, DEVICE_max_can_tx_messages);
                cantx_form.ShowDialog();
                if (cantx_form.result)
                {
                    CAN_Buses[1] = cantx_form.txprotocol;
                }
                Compile_Configuration();
            }
        }

        /// <summary>
        /// opens the editor for the RS232-1 RX Items
        /// </summary>
        public void Show_RS232_1_RX()
        {
            // RS232-1 is index 0 of RS232_Buses; the shared RX setup form is built here from an
            // RS232_Protocol, and the result is read back from myrs232protocol instead of
            // mycanprotocol.
            if (RS232_Buses.Count > 0)
            {
                RX_Protocol_Setup_FORM rs232rx_form = new RX_Protocol_Setup_FORM((RS232_Protocol)RS232_Buses[0]);
                rs232rx_form.ShowDialog();
                if (rs232rx_form.result)
                {
                    RS232_Buses[0] = rs232rx_form.myrs232protocol;
                }
                Compile_Configuration();
            }
        }

        /// <summary>
        /// opens the editor for the log buffer
        /// </summary>
        public void Show_Log_Buffer()
        {
            // Compile_Configuration runs first, and the editor opens only if it returns a value
            // above zero; the same call runs again after the dialog closes.
            if (this.Compile_Configuration() > 0)
            {
                GENERIC_List_FORM logbuffer_form = new GENERIC_List_FORM(ref this.LogBuffer);
                logbuffer_form.column_headers.Add("Log Item #");
                logbuffer_form.column_headers.Add("Function");
                logbuffer_form.bold_columns.Add(2);
                logbuffer_form.column_headers.Add("Sample Rate");
                logbuffer_form.column_headers.Add("SR Offset");
                // The columns follow device capabilities: a frequency column only when
                // DEVICE_max_log_rate is below 12, RD limits only when DEVICE_display_type exceeds
                // 1, and graph factors only when DEVICE_log_graph_factors is positive. Example: a
                // log rate of 10, display type 1 and zero graph factors give Log Item #, Function,
                // Sample Rate, SR Offset, Ch. Frequency, MIN and MAX.
                if (DEVICE_max_log_rate < 12)
                {
                    logbuffer_form.column_headers.Add("Ch. Frequency");
                }
                if (DEVICE_display_type > 1)
                {
                    logbuffer_form.column_headers.Add("RD Minimum");
                    logbuffer_form.column_headers.Add("RD Maximum");
                }
                logbuffer_form.column_headers.Add("MIN");
                logbuffer_form.column_headers.Add("MAX");
                if (this.DEVICE_log_graph_factors > 0)
                {
                    logbuffer_form.column_headers.Add("G.factor1");
                    logbuffer_form.column_headers.Add("G.factor2");
                }
                logbuffer_form.alignement_middle = false;
                logbuffer_form.single_click_editing = true;
                logbuffer_form.row_header_indexes_visible = true;
                logbuffer_form.font_size = 9;
                logbuffer_form.wrap_column_header_text = true;
                logbuffer_form.title = "Log Buffer";
                logbuffer_form.filtering_enabled = true;
                logbuffer_form.ShowDialog();

                // Recompiling after the dialog closes brings the derived configuration in line
                // with the edited buffer.
                Compile_Configuration();
            }
        }

        /// <summary>
        /// opens the editor for the Flags buffer
        /// </summary>
        public void Show_Flag_Buffer()
        {
            // Works like the log buffer editor, but over FlagBuffer with only the four fixed
            // columns; it also needs a positive compile result to open.
            if (Compile_Configuration() > 0)
            {
                GENERIC_List_FORM flagbuffer_form = new GENERIC_List_FORM(ref FlagBuffer);
                flagbuffer_form.column_headers.Add("Log Item #");
                flagbuffer_form.column_headers.Add("Function");
                flagbuffer_form.column_headers.Add("Sample Rate");
                flagbuffer_form.column_headers.Add("SR Offset");
                flagbuffer_form.bold_columns.Add(2);
                flagbuffer_form.alignement_middle = false;
                flagbuffer_form.single_click_editing = true;
                flagbuffer_form.row_header_indexes_visible = true;
                flagbuffer_form.font_size = 9;
                flagbuffer_form.wrap_column_header_text = true;
                flagbuffer_form.title = "Flag Buffer";
                flagbuffer_form.filtering_enabled = true;
                flagbuffer_form.ShowDialog();

                // The configuration is recompiled however the dialog was closed.
                Compile_Configuration();
            }
        }

        /// <summary>
        /// opens the editor for a single log buffer besides the log buffer
        /// </summary>
        /// <param name="selection"></param>
        public void Show_Single_Data_Item(int selection)
        {
            // Edits one log buffer entry by wrapping it in a new one-element list and handing that
            // list to the generic editor.
            if (Compile_Configuration() > 0)
            {
                List<Object> thecollection = new List<Object>();
                // Out-of-range selections, including negative ones, open nothing, although the
                // compile above has already run. Example: with 20 items, a selection of 20 is
                // ignored.
                if (selection >= 0 && selection < LogBuffer.Count)
                {
                    // The entry at this index must be a Data_Item or the cast throws.
                    Data_Item myitem = (Data_Item)LogBuffer[selection];

                    thecollection.Add(myitem);

                    GENERIC_List_FORM logbuffer_form = new GENERIC_List_FORM(ref thecollection);
                    logbuffer_form.column_headers.Add("Log Item #");
                    logbuffer_form.column_headers.Add("Function");
                    logbuffer_form.bold_columns.Add(2);
                    logbuffer_form.column_headers.Add("Sample Rate");
                    logbuffer_form.column_headers.Add("SR Offset");
                    // The RD and graph-factor columns follow the same device rules as in the full
                    // log buffer editor.
                    if (DEVICE_display_type > 1)
                    {
                        logbuffer_form.column_headers.Add("RD Minimum");
                        logbuffer_form.column_headers.Add("RD Maximum");
                    }
                    logbuffer_form.column_headers.Add("MIN");
                    logbuffer_form.column_headers.Add("MAX");
                    if (DEVICE_log_graph_factors > 0)
                    {
                        logbuffer_form.column_headers.Add("G.factor1");
                        logbuffer_form.column_headers.Add("G.factor2");
                    }
                    logbuffer_form.alignement_middle = false;
                    logbuffer_form.single_click_editing = true;
                    logbuffer_form.row_header_indexes_visible = true;
                    logbuffer_form.font_size = 9;
                    logbuffer_form.wrap_column_header_text = true;
                    logbuffer_form.ShowDialog();

                    // Recompiles after the single-item dialog closes, as the full editor does.
                    Compile_Configuration();
                }
            }
        }

        /// <summary>
        /// opens the editor for a single flag buffer besides the log buffer
        /// </summary>
        /// <param name="selection"></param>
        public void Show_Single_Flag_Item(int selection)
        {
            // Flag counterpart of the single data item editor, bounded by FlagBuffer.Count instead
            // of LogBuffer.Count.
            if (Compile_Configuration() > 0)
            {
                List<Object> thecollection = new List<Object>();
                if (selection >= 0 && selection < FlagBuffer.Count)
                {
                    Data_Item myitem = (Data_Item)FlagBuffer[selection];

                    thecollection.Add(myitem);

                    GENERIC_List_FORM flagbuffer_form = new GENERIC_List_FORM(ref thecollection);
                    flagbuffer_form.column_headers.Add("Flag Item #");
                    flagbuffer_form.column_headers.Add("Function");
                    flagbuffer_form.column_headers.Add("Sample Rate");
                    flagbuffer_form.column_headers.Add("SR Offset");
                    flagbuffer_form.bold_columns.Add(2);
                    flagbuffer_form.alignement_middle = false;
                    flagbuffer_form.single_click_editing = true;
                    flagbuffer_form.row_header_indexes_visible = true;
                    flagbuffer_form.font_size = 9;
                    flagbuffer_form.wrap_column_header_text = true;
                    flagbuffer_form.ShowDialog();

                    Compile_Configuration();
                }
            }
        }

        /// <summary>
        /// opens the editor for the functions browser/overview
        /// </summary>
        public void Show_Functions_Overview()
        {
            // Builds one FunctionOverview row per entry of Data_Item.Channel_Functions, links each
            // row to the log buffer item that uses its function, and opens the rows in the list
            // editor.
            List<object> fos = new List<object>();
            // Entry 0 is skipped, so fos[k] describes function k+1, and the loop counter is passed
            // on as that row's function number.
            for (UInt16 i = 1; i < Data_Item.Channel_Functions.Count(); i++)
            {
                // Each entry is split on commas. With one part, that part supplies both the first
                // and second constructor arguments; otherwise the first two parts are used and any
                // further parts are ignored. Example: "A,B,C" gives A and B.
                string[] rowfunction = Data_Item.Channel_Functions[i].Split(',');
                if (rowfunction.Count() == 1)
                {
                    FunctionOverview fo = new FunctionOverview(rowfunction[0], rowfunction[0], this.DEVICE_logbuffer_empty_index, i);
                    // Each row gets a reference to LogBuffer rather than its own list.
                    fo.Set_Ref_Logbuffer(ref LogBuffer);
                    fos.Add(fo);
                }
                else
                    if (rowfunction.Count() > 1)
                {
                    FunctionOverview fo = new FunctionOverview(rowfunction[0], rowfunction[1], this.DEVICE_logbuffer_empty_index, i);
                    fo.Set_Ref_Logbuffer(ref LogBuffer);
                    fos.Add(fo);
                }
                else
                {
                    FunctionOverview fo = new FunctionOverview("Reserved", "Reserved", this.DEVICE_logbuffer_empty_index, i);
                    fo.Set_Ref_Logbuffer(ref LogBuffer);
                    fos.Add(fo);
                }
            }

            // Marks sources: a log item whose function f satisfies 1 <= f <= fos.Count is reported
            // to row f-1. Example: item 3 with function 5 calls Set_Source(3) on fos[4]. Functions
            // of zero or beyond the list are skipped, and Set_Source is called once for each
            // matching item, in buffer order.
            for (int i = 0; i < LogBuffer.Count; i++)
            {
                Data_Item di = (Data_Item)LogBuffer[i];
                if ((di.function > 0) && (di.function) <= fos.Count)
                {
                    // log buffer item has a function assigned - referring functions item idx
                    ((FunctionOverview)fos[di.function - 1]).Set_Source((UInt16)i);
                }
            }

            // Every row gets a reference to the complete row list, which is only finished once the
            // loops above have run.
            for (int i = 0; i < fos.Count; i++)
            {
                ((FunctionOverview)fos[i]).Set_Ref_Parent(ref fos);
            }

            // The editor opens only if Channel_Functions has more than one entry, since entry 0
            // never produces a row.
            if (fos.Count > 0)
            {
                // allow editing of the fields
                GENERIC_List_FORM num_list_form = new GENERIC_List_FORM(ref fos);
                num_list_form.column_headers.Add("Function");
                num_list_form.column_headers.Add("Source");
                num_list_form.column_headers.Add("Status");
                num_list_form.font_size = 10;
                num_list_form.title = "Functions Overview";
                num_list_form.alignement_middle = false;
                num_list_form.filtering_enabled = false;
                num_list_form.wrap_data_cells = true;
                num_list_form.highlight_enabled_items = false;
                num_list_form.filtering_enabled = true;
                num_list_form.filter_column_header = "Function";
                num_list_form.ShowDialog();
                // Recompiles after the overview closes, so changes made through the rows reach the
                // compiled configuration.
                Compile_Configuration();
            }
        }

        /// <summary>
        /// opens the editor for the racetrack parameters
        /// </summary>
        public void Show_Track_Setup()
        {
            // Opens the track form on the racetrack field by reference; no recompile follows here.
            RaceTrack_Setup_FORM myform = new RaceTrack_Setup_FORM(ref racetrack);
            myform.ShowDialog();
        }

        /// <summary>
        /// opens the editor for the engine log parameters
        /// </summary>
        public void Show_Engine_Log_Parameters_Setup()
        {
            // The engine parameter editor opens only when ENG_LOG_PARAMETERS has entries.
            if (ENG_LOG_PARAMETERS.Count > 0)
            {
                GENERIC_List_FORM eng_list_form = new GENERIC_List_FORM(ref ENG_LOG_PARAMETERS);
                eng_list_form.column_headers.Add("Parameter");
                eng_list_form.column_headers.Add("Function");
                eng_list_form.font_size = 10;
                eng_list_form.title = "Select Engine Log Parameters";
                eng_list_form.alignement_middle = false;
                eng_list_form.single_click_editing = true;
                // Each entry gets a reference to this configuration before the dialog is shown, so
                // that reference is already set while editing; every entry must be an
                // Engine_Log_Item for the cast to succeed.
                for (int i = 0; i < ENG_LOG_PARAMETERS.Count; i++)
                {
                    ((Engine_Log_Item)ENG_LOG_PARAMETERS[i]).Set_ref_config(this);
                }
                eng_list_form.ShowDialog();
            }

        }

        /// <summary>
        /// this function attaches the underlying configuration entries to this combo box - Can Bus
        /// </summary>
        /// <param name="mybox"></param>
        /// <param name="canbus_no"></param>
        public void Populate_Combo_Box_With_Can_Options(ref ComboBox mybox, int canbus_no)
        {
            // Fills the box with one item per protocol template of the chosen bus, then selects
            // the template that matches the bus's current rx_mode. If canbus_no has no bus, the
            // box is disabled and its existing items are left as they are.
            if (CAN_Buses.Count > canbus_no)
            {
                mybox.Items.Clear();
                mybox.Enabled = true;

                // Items are added in template order, so a box index equals a template index;
                // Set_Can_Mode relies on this when it maps a selection back.
                for (int i = 0; i < ((CAN_Protocol)CAN_Buses[canbus_no]).protocol_templates.Count; i++)
                {
                    // The label uses the hardware CAN_Port number rather than canbus_no.
                    mybox.Items.Add("CAN-" + ((CAN_Protocol)CAN_Buses[canbus_no]).hardware.CAN_Port.ToString() + " - " + ((CAN_Protocol)CAN_Buses[canbus_no]).protocol_templates[i].name);
                }

                Retrieve_Can_Mode((uint)canbus_no, ref mybox);
            }
            else
            {
                mybox.Enabled = false;
            }
        }

        /// <summary>
        /// this function attaches the underlying configuration entries to this combo box - RS232 Bus
        /// </summary>
        /// <param name="mybox"></param>
        /// <param name="rs232bus_no"></param>
        public void Populate_Combo_Box_With_RS232_Options(ref ComboBox mybox, int rs232bus_no)
        {
            // RS232 counterpart, whose labels number buses from one: rs232bus_no 0 with a template
            // named X reads "RS232-1 - X".
            if (RS232_Buses.Count > rs232bus_no)
            {
                mybox.Items.Clear();
                mybox.Enabled = true;

                for (int i = 0; i < ((RS232_Protocol)RS232_Buses[rs232bus_no]).protocol_templates.Count; i++)
                {
                    mybox.Items.Add("RS232-" + (rs232bus_no + 1).ToString() + " - " + ((RS232_Protocol)RS232_Buses[rs232bus_no]).protocol_templates[i].name);
                }

                Retrieve_RS232_Mode((uint)rs232bus_no, ref mybox);
            }
            else
            {
                mybox.Enabled = false;
            }
        }

        /// <summary>
        /// this function attaches the underlying configuration entries to this combo box - LIN Bus
        /// </summary>
        /// <param name="mybox"></param>
        /// <param name="linbus_no"></param>
        public void Populate_Combo_Box_With_Lin_Options(ref ComboBox mybox, int linbus_no)
        {
            // LIN counterpart with the same one-based label numbering; for example, linbus_no 1
            // gives labels starting "LIN-2 - ".
            if (LIN_Buses.Count > linbus_no)
            {
                mybox.Items.Clear();
                mybox.Enabled = true;

                for (int i = 0; i < ((LIN_Protocol)LIN_Buses[linbus_no]).protocol_templates.Count; i++)
                {
                    mybox.Items.Add("LIN-" + (linbus_no + 1).ToString() + " - " + ((LIN_Protocol)LIN_Buses[linbus_no]).protocol_templates[i].name);
                }

                Retrieve_LIN_Mode((uint)linbus_no, ref mybox);
            }
            else
            {
                mybox.Enabled = false;
            }
        }

        /// <summary>
        /// this function retrieves the value for the combo box according to the Can Bus underlying usettings
        /// </summary>
        /// <param name="can_bus_no"></param>
        /// <param name="mybox"></param>
        private void Retrieve_Can_Mode(UInt32 can_bus_no, ref System.Windows.Forms.ComboBox mybox)
        {
            // Finds the first template whose value equals the bus's rx_mode; found_i stays -1 when
            // the bus is missing or no template matches.
            Int32 found_i = -1;

            if (CAN_Buses.Count > can_bus_no)
            {
                for (int i = 0; i < ((CAN_Protocol)CAN_Buses[(int)can_bus_no]).protocol_templates.Count; i++)
                {
                    if (((CAN_Protocol)CAN_Buses[(int)can_bus_no]).protocol_templates[i].value == ((CAN_Protocol)CAN_Buses[(int)can_bus_no]).rx_mode)
                    {
                        found_i = i;
                        break;
                    }
                }
            }

            // -1 always passes this check, and assigning -1 to SelectedIndex clears the selection;
            // a found index past the end of the box's items is skipped. Assigning a new index
            // raises the box's SelectedIndexChanged event.
            if (found_i < mybox.Items.Count)
            {
                mybox.SelectedIndex = found_i;
            }
        }

        /// <summary>
        /// this function retrieves the value for the combo box according to the RS232 Bus underlying usettings
        /// </summary>
        /// <param name="rs232_no"></param>
        /// <param name="mybox"></param>
        private void Retrieve_RS232_Mode(UInt32 rs232_no, ref System.Windows.Forms.ComboBox mybox)
        {
            // Same first-match search as Retrieve_Can_Mode, run against the RS232 bus templates.
            Int32 found_i = -1;

            if (RS232_Buses.Count > rs232_no)
            {
                for (int i = 0; i < ((RS232_Protocol)RS232_Buses[(int)rs232_no]).protocol_templates.Count; i++)
                {
                    if (((RS232_Protocol)RS232_Buses[(int)rs232_no]).protocol_templates[i].value == ((RS232_Protocol)RS232_Buses[(int)rs232_no]).rx_mode)
                    {
                        found_i = i;
                        break;
                    }
                }
            }

            // The same -1 handling clears the RS232 box when nothing matches.
            if (found_i < mybox.Items.Count)
            {
                mybox.SelectedIndex = found_i;
            }
        }

        /// <summary>
        /// this function retrieves the value for the combo box according to the LIN Bus underlying usettings
        /// </summary>
        /// <param name="lin_no"></param>
        /// <param name="mybox"></param>
        private void Retrieve_LIN_Mode(UInt32 lin_no, ref System.Windows.Forms.ComboBox mybox)
        {
            // Same first-match search, run against the LIN bus templates.
            Int32 found_i = -1;

            if (LIN_Buses.Count > lin_no)
            {
                for (int i = 0; i < ((LIN_Protocol)LIN_Buses[(int)lin_no]).protocol_templates.Count; i++)
                {
                    if (((LIN_Protocol)LIN_Buses[(int)lin_no]).protocol_templates[i].value == ((LIN_Protocol)LIN_Buses[(int)lin_no]).rx_mode)
                    {
                        found_i = i;
                        break;
                    }
                }
            }

            if (found_i < mybox.Items.Count)
            {
                mybox.SelectedIndex = found_i;
            }
        }

        /// <summary>
        /// this function sets the can mode according to the given combo box entry
        /// </summary>
        /// <param name="can_bus_no"></param>
        /// <param name="index"></param>
        public void Set_Can_Mode(UInt32 can_bus_no, int index)
        {
            // Maps a combo index back to its template value and stores that value in rx_mode; an
            // index outside the template list, such as -1 from an empty selection, stores 0.
            // Nothing changes if the bus does not exist.
            int found_value = 0;

            if (CAN_Buses.Count > can_bus_no)
            {
                if (index >= 0 && index < ((CAN_Protocol)CAN_Buses[(int)can_bus_no]).protocol_templates.Count)
                {
                    // The int value is narrowed to UInt16 when stored; in the default unchecked
                    // context a value of 70000 becomes 4464.
                    found_value = ((CAN_Protocol)CAN_Buses[(int)can_bus_no]).protocol_templates[index].value;
                }

                ((CAN_Protocol)CAN_Buses[(int)can_bus_no]).rx_mode = (UInt16)found_value;
            }
        }

        /// <summary>
        /// this function sets the rs232 mode according to the given combo box entry
        /// </summary>
        /// <param name="rs232_no"></param>
        /// <param name="index"></param>
        public void Set_RS232_Mode(UInt32 rs232_no, int index)
        {
            // RS232 version of Set_Can_Mode, with the same fallback to 0 for an index outside the
            // template list.
            int found_value = 0;

            if (RS232_Buses.Count > rs232_no)
            {
                if (index >= 0 && index < ((RS232_Protocol)RS232_Buses[(int)rs232_no]).protocol_templates.Count)
                {
                    found_value = ((RS232_Protocol)RS232_Buses[(int)rs232_no]).protocol_templates[index].value;
                }
                ((RS232_Protocol)RS232_Buses[(int)rs232_no]).rx_mode = (UInt16)found_value;
            }
        }

        /// <summary>
        /// this function sets the LIN mode according to the given combo box entry
        /// </summary>
        /// <param name="lin_no"></param>
        /// <param name="index"></param>
        public void Set_LIN_Mode(UInt32 lin_no, int index)
        {
            // LIN version of Set_Can_Mode, with the same fallback to 0.
            int found_value = 0;

            if (LIN_Buses.Count > lin_no)
            {
                if (index >= 0 && index < ((LIN_Protocol)LIN_Buses[(int)lin_no]).protocol_templates.Count)
                {
                    found_value = ((LIN_Protocol)LIN_Buses[(int)lin_no]).protocol_templates[index].value;
                }
                ((LIN_Protocol)LIN_Buses[(int)lin_no]).rx_mode = (UInt16)found_value;
            }
        }

        /// <summary>
        /// if the fequency channel is enabled, disables the mirored analog channels
        /// </summary>
        private void Enable_Timed_Inputs_Disable_Analog_Inputs()
        {
            // Only the first four index pairs are checked, and only where both lists have that
            // index.
            for (int i = 0; i < 4; i++)
            {
                if (AN_Inputs.Count > i && FREQ_Inputs.Count > i)
                {
                    FREQUENCY_Input tmp_finput = (FREQUENCY_Input)FREQ_Inputs[i];
                    ANALOG_Input tmp_ainput = ((ANALOG_Input)AN_Inputs[i]);

                    // An enabled frequency input at index i disables the analog input at the same
                    // index; a disabled frequency input leaves the analog setting unchanged, so
                    // this never re-enables analog inputs.
                    if (tmp_finput.enabled == 1)
                    {
                        tmp_ainput.enabled = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Prints the configuration to a report
        /// </summary>
        /// <returns>true if the user allows the printing of the report</returns>
        public bool Configuration_Report()
        {
            // The report form receives this whole configuration; its proceed flag, read after the
            // form closes, becomes the return value.
            Valralio_Config_Report report = new Valralio_Config_Report(this);
            report.ShowDialog();
            return report.proceed;
        }

        /// <summary>
        /// Opens the review datasets editor
        /// </summary>
        public void Show_Review_Datasets()
        {
            // datasets holds five values per row; rows 0 to DEVICE_review_datasets_number - 1 are
            // wrapped as Review_Dataset objects that reference LogBuffer, edited, and then copied
            // back.
            if (DEVICE_review_datasets_number > 0)
            {
                Review_Datasets reviews = new Review_Datasets();
                for (int i = 0; i < DEVICE_review_datasets_number; i++)
                {
                    Review_Dataset tmp_dataset = new Review_Dataset(datasets[i, 0], datasets[i, 1], datasets[i, 2], datasets[i, 3], datasets[i, 4]);
                    tmp_dataset.Set_Reference_Buffer(ref LogBuffer);
                    reviews.datasets.Add(tmp_dataset);
                }

                // The editor works on reviews.datasets, not on the datasets array, so edits reach
                // the configuration only through the copy-back loop below.
                GENERIC_List_FORM reviewset_form = new GENERIC_List_FORM(ref reviews.datasets);
                reviewset_form.row_header_indexes_visible = true;
                reviewset_form.single_click_editing = true;
                reviewset_form.column_headers.Add("Dataset #");
                reviewset_form.column_headers.Add("Function");
                reviewset_form.column_headers.Add("Log Buffer Idx");
                reviewset_form.column_headers.Add("Minimum");
                reviewset_form.column_headers.Add("Maximum");
                reviewset_form.font_size = 10;
                reviewset_form.ShowDialog();

                // The copy-back runs however the dialog was closed; each of the five values is
                // read from the object at the same index, so the list must still hold
                // DEVICE_review_datasets_number items in order.
                for (int i = 0; i < DEVICE_review_datasets_number; i++)
                {
                    datasets[i, 0] = ((Review_Dataset)reviews.datasets[i]).Get_Dataset_Value(0);
                    datasets[i, 1] = ((Review_Dataset)reviews.datasets[i]).Get_Dataset_Value(1);
                    datasets[i, 2] = ((Review_Dataset)reviews.datasets[i]).Get_Dataset_Value(2);
                    datasets[i, 3] = ((Review_Dataset)reviews.datasets[i]).Get_Dataset_Value(3);
                    datasets[i, 4] = ((Review_Dataset)reviews.datasets[i]).Get_Dataset_Value(4);

                }

            }
        }

        /// <summary>
        /// Searches the log buffer array to find the item that has set the function argument
        /// </summary>
        /// <param name="function"></param>
        /// <returns></returns>
        public int Get_Source_LogBuffer_Idx_for_Function(int function)
        {
            // Returns the index of the first log buffer item whose function equals the argument,
            // or DEVICE_logbuffer_empty_index when none does. Example: functions [0, 7, 7] with
            // argument 7 give 1. Arguments of zero or below never match because of the
            // positive-function check.
            for (int i = 0; i < this.LogBuffer.Count; i++)
            {
                Data_Item logbuffer_item = (Data_Item)this.LogBuffer[i];

                if ((logbuffer_item.function > 0) && (logbuffer_item.function == function))
                    return i;
            }
            return (this.DEVICE_logbuffer_empty_index);
        }

        /// <summary>
        /// this function saves the current configuration to a file selected by the user
        /// </summary>
        public int Save_Configuration_To_File(out string configName)
        {
            // retval is never changed, so the method returns 0; configName stays empty unless the
            // user confirms a file.
            int retval = 0;
            configName = "";
            string file_name = "temp.lcf"; ;
            string hex_line = "";

            //this is the actual data stored on the unit
            Convert_Settings_To_Array(ref fram_buffer_config_write);

            // fram_buffer_config_write has just been refreshed from the current settings, before
            // this dialog opens, so the buffer is updated even if the user cancels.
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.DefaultExt = ".lcf";
            saveFileDialog1.Filter = "VALRALIO unit configuration files| *.lcf;";
            saveFileDialog1.FilterIndex = 0;
            saveFileDialog1.RestoreDirectory = false;

            // Nothing is written unless the user confirms, and the chosen file is overwritten
            // rather than appended to.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                configName = Path.GetFileName(saveFileDialog1.FileName);
                file_name = saveFileDialog1.FileName;
                StreamWriter lcf_writer = new StreamWriter(file_name, false);

                // Number of 16-byte rows, using integer division. Example: ADDR_SETTINGS_RANGE_END
                // of 0x0FFF gives 4096 / 16 = 256 rows; if END + 1 is not a multiple of 16, the
                // leftover bytes are not written.
                UInt32 config_end = (UInt32)((this.ADDR_SETTINGS_RANGE_END + 1) / 16);

                //writing header data
                lcf_writer.WriteLine(device_type_str); //device type

                // version is zero-padded to three digits, so 7 becomes "007".
                lcf_writer.WriteLine(version.ToString("000")); //version code

                // The row count is zero-padded to four digits, so 256 becomes "0256"; the loader
                // below does not read this value.
                lcf_writer.WriteLine(config_end.ToString("0000")); //total number of lines within the file

                for (UInt32 line = 0; line < config_end; line++)
                {
                    hex_line = "";
                    // Each row is 16 bytes taken from offset line * 16, written as 32 uppercase
                    // hex digits, two per byte. Example: bytes 0x0A and 0xFF start a row as
                    // "0AFF".
                    for (int column = 0; column < 16; column++)
                        hex_line += (fram_buffer_config_write[(line * 16) + (UInt32)column]).ToString("X2");

                    lcf_writer.WriteLine(hex_line);
                }

                // Closing the writer flushes the last rows to disk.
                lcf_writer.Close();

            }

            return retval;
        }

        /// <summary>
        /// data stored in the file
        /// line1.device type - 
        /// line2.version code - "000"
        /// line3.epprom configuration length - "0000"
        /// line4 onwards.hex dump from eeprom read in format of two bytes written in ASCII (format "XX")
        /// 
        /// </summary>
        /// <param name="raw_data"></param>
        /// <returns></returns>
        public static int Load_Configuration_From_File(ref byte[] raw_data, out string configName)
        {
            // Static loader: asks where to start browsing, shows an open dialog, reads every line
            // of the chosen file, identifies the device from the first line and copies the hex
            // rows into raw_data. It returns the DEVICE_TYPE_* constant for that device, or 0 on
            // cancel, an unknown type or any exception.
            int retval = 0;
            string hex_line = "";
            string file_name = "";

            configName = "";

            //this is the file load stream routine
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.RestoreDirectory = true;

            try
            {
                openFileDialog1.FileName = file_name + "*.lcf";
                openFileDialog1.DefaultExt = ".lcf";
                openFileDialog1.Filter = "VALRALIO unit configuration files *.lcf| *.lcf; | All Files (*.*) | *.* ";
                openFileDialog1.FilterIndex = 0;

                // The location chooser's result picks the starting folder: 1 the desktop, 2
                // personal documents, 3 and 4 subfolders of the application directory, 5 the last
                // folder used. 0 or any other result leaves window_path empty, so no file dialog
                // opens and 0 is returned.
                Select_Config_Open_Location openloc_selection_window = new Select_Config_Open_Location();
                openloc_selection_window.ShowDialog();

                string window_path = "";
                switch (openloc_selection_window.result)
                {
                    case 0:
                        {
                            break;
                        }
                    case 1:
                        {
                            window_path = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                            break;
                        }
                    case 2:
                        {
                            window_path = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                            break;
                        }
                    case 3:
                        {
                            window_path = System.AppDomain.CurrentDomain.BaseDirectory + "\\Sample Configurations";
                            break;
                        }
                    case 4:
                        {
                            window_path = System.AppDomain.CurrentDomain.BaseDirectory + "\\Useful Configurations"; ;
                            break;
                        }
                    case 5:
                        {
                            openFileDialog1.RestoreDirectory = false; //overriding the general setting - setting to 'false' sets always the select directory to the given path
                            // "(Folder)" only makes window_path non-empty so that the dialog
                            // opens; the folder itself comes from last_file_location below.
                            window_path = "(Folder)";
                            break;
                        }
                }

                if (window_path.Length > 0)
                {
                    if (openloc_selection_window.result == 5)
                    {
                        // last_file_location is static state shared across calls, and it is
                        // applied only when it is not empty.
                        if (last_file_location.Equals("") == false)
                        {
                            openFileDialog1.InitialDirectory = last_file_location;
                        }
                    }
                    else
                    {
                        // A folder that does not exist is skipped, and the dialog opens at its
                        // default location.
                        if (Directory.Exists(window_path))
                        {
                            openFileDialog1.InitialDirectory = window_path;
                        }
                    }



                    openFileDialog1.Title = "Open Configuration";

                    DialogResult result = openFileDialog1.ShowDialog();


                    // set the last file location slot to latest directory        
                    try
                    {
                        // Only the desktop, personal and last-folder starts update
                        // last_file_location, and this update runs before the dialog result is
                        // checked.
                        if (openloc_selection_window.result == 1 || openloc_selection_window.result == 2 || openloc_selection_window.result == 5)
                        {
                            string window_path2 = Path.GetDirectoryName(openFileDialog1.FileName);
                            if (Directory.Exists(window_path2))
                            {
                                last_file_location = window_path2; //only do it for certain open location cases
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // The rethrow sends any failure here to the outer catch, which shows the
                        // message and returns 0.
                        throw;
                    }

                    if (result == DialogResult.OK)
                    {

                        file_name = openFileDialog1.FileName;

                        // The whole file is read into memory line by line; ReadLine strips the
                        // line endings.
                        List<string> ListEEPROMConfiguration = new List<string>();
                        StreamReader lcf_reader = new StreamReader(file_name);
                        string line = null;
                        while ((line = lcf_reader.ReadLine()) != null)
                        {
                            ListEEPROMConfiguration.Add(line);
                        }
                        lcf_reader.Close();

                        bool ok = false;
                        if (ListEEPROMConfiguration.Count > 0)
                        {
                            // The first line must match a device name exactly: the comparison is
                            // case-sensitive and nothing is trimmed. Some types also accept the
                            // string that bv.eia returns for the number shown, compared against
                            // that same first line.
                            switch (ListEEPROMConfiguration[0])
                            {
                                case "SDM100":
                                    {
                                        retval = DEVICE_TYPE_SDM100;
                                        ok = true;
                                        break;
                                    }
                                case "SDM101":
                                    {
                                        retval = DEVICE_TYPE_SDM101;
                                        ok = true;
                                        break;
                                    }
                                case "SDM102":
                                    {
                                        retval = DEVICE_TYPE_SDM102;
                                        ok = true;
                                        break;
                                    }
                                case "SDM300":
                                case var unit when unit == bv.eia(60847):
                                    {
                                        retval = DEVICE_TYPE_SDM300;
                                        ok = true;
                                        break;
                                    }
                                case "SDM301":
                                    {
                                        retval = DEVICE_TYPE_SDM301;
                                        ok = true;
                                        break;
                                    }
                                case "SDM500":
                                    {
                                        retval = DEVICE_TYPE_SDM500;
                                        ok = true;
                                        break;
                                    }
                                case "SDM500GPS":
                                    {
                                        retval = DEVICE_TYPE_SDM500GPS;
                                        ok = true;
                                        break;
                                    }
                                case "SDM500pro":
                                    {
                                        retval = DEVICE_TYPE_SDM500PRO;
                                        ok = true;
                                        break;
                                    }
                                case "SDM700":
                                case var unit when unit == bv.eia(57315):
                                    {
                                        retval = DEVICE_TYPE_SDM700;
                                        ok = true;
                                        break;
                                    }
                                case "VMU900":
                                case var unit when unit == bv.eia(46340):
                                    {
                                        retval = DEVICE_TYPE_VMU900;
                                        ok = true;
                                        break;
                                    }
                                case "RIM200":
                                    {
                                        retval = DEVICE_TYPE_RIM200;
                                        ok = true;
                                        break;
                                    }
                                default:
                                    {
                                        retval = 0;
                                        ok = false;
                                        break;
                                    }
                            }
                        }

                        // An unknown first line, or an empty file, leaves raw_data untouched and
                        // returns 0 after the message.
                        if (ok == false)
                        {
                            MessageBox.Show("The unit type is unknown. The config file might be corrupt.");
                        }
                        else
                        {
                            // SafeFileName is the file name without its directory.
                            configName = openFileDialog1.SafeFileName;

                            // Rows 0 to 2 are the header; data starts at row 3, and row r goes to
                            // offset (r - 3) * 16 in raw_data. Example: row 5 fills bytes 32 to
                            // 47. A row that does not decode to exactly 16 bytes, such as a blank
                            // line, is skipped but still uses up its offset.
                            for (int row = 3; row < ListEEPROMConfiguration.Count; row++)
                            {
                                // An odd-length or non-hex row throws from StringToByteArray, and
                                // a raw_data too short for the offset makes Array.Copy throw;
                                // either way the outer catch returns 0, and rows copied before the
                                // failure stay in raw_data.
                                byte[] row_bytes = StringToByteArray(ListEEPROMConfiguration[row]);
                                if (row_bytes.Length == 16)
                                    Array.Copy(row_bytes, 0, raw_data, (row - 3) * 16, 16);

                            }
                        }
                    }

                }

            }
            catch (Exception err)
            {
                // Any exception turns the result into 0, even when a device type was already
                // recognized.
                retval = 0;
                MessageBox.Show(err.Message, "Error in selected config file", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }

            //retval is the divice type loaded, if the update was successful, 0 if not
            return retval;
        }

        /// <summary>
        /// this method converts a HEX string to an array of bytes
        /// </summary>
        /// <param name="hex"></param>
        /// <returns></returns>
        public static byte[] StringToByteArray(String hex)
        {
            // Each pair of characters is parsed as one base-16 byte: "0A1F" gives 0x0A and 0x1F,
            // and lower-case digits are accepted too. An empty string gives an empty array.
            int NumberChars = hex.Length;
            byte[] bytes = new byte[NumberChars / 2];
            // With an odd length, the final Substring reaches past the end and throws
            // ArgumentOutOfRangeException; a pair that is not hex throws FormatException.
            for (int i = 0; i < NumberChars; i += 2)
                bytes[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
            return bytes;
        }
    }
}
