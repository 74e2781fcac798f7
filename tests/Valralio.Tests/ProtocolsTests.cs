using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Valralio.DataTypes;
using Valralio.SDM;
using Xunit;

namespace Valralio.Tests
{
    /// <summary>
    /// Runs with the download tests, alone: modal dialogs of tests beside it would take each
    /// other's answers.
    /// </summary>
    [Collection("Download")]
    public class ProtocolsTests
    {
        /// <summary>
        /// Depth-first, each control before its children, so First finds outer controls before
        /// nested ones.
        /// </summary>
        internal static IEnumerable<Control> All_Controls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in All_Controls(c))
                    yield return d;
            }
        }

        static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(form);
        }

        internal static void Click(Form form, string name)
        {
            // Matches either Name or Text. The first match in tree order wins.
            All_Controls(form).OfType<Button>().First(b => b.Name == name || b.Text == name).PerformClick();
        }

        /// <summary>
        /// Runs act while handle answers the next visible form that match picks; a stray dialog
        /// is cancelled after 10 s so that the test fails instead of waiting.
        /// </summary>
        internal static void With_Dialog(Func<Form, bool> match, Action<Form> handle, Action act)
        {
            // Ticks run only inside a modal loop that act opens. If act opens none, handle is
            // never called.
            Timer timer = new Timer { Interval = 50 };
            int ticks = 0;
            timer.Tick += (s, e) =>
            {
                ticks++;
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (dialog != null)
                {
                    // Stopped before handle so that a handler which opens another dialog is not
                    // entered twice.
                    timer.Stop();
                    handle(dialog);
                }
                else if (ticks > 200)
                {
                    timer.Stop();
                    // Copied with ToList first, because closing a form removes it from OpenForms.
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                        if (open.Modal) open.Close();
                }
            };
            timer.Start();
            act();
            // Stops the timer if act returned without a match, so a later form is not answered by
            // this handler.
            timer.Stop();
        }

        internal static void With_Dialog<T>(Action<T> handle, Action act) where T : Form
        {
            With_Dialog(f => f is T, f => handle((T)f), act);
        }

        /// <summary>
        /// Types path into the next file dialog and presses its Save or Open button.
        /// </summary>
        internal static void With_File_Dialog(string path, string button, Action act)
        {
            // The file dialog is recognised by its type's namespace. Its editable combo box, in
            // DropDown style, takes the file name.
            With_Dialog(f => f.GetType().Namespace == "System.Windows.Forms", f =>
            {
                All_Controls(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                All_Controls(f).OfType<Button>().First(b => b.Text == button).PerformClick();
            }, act);
            // The form code leaves its file dialogs undisposed: their hidden forms would stay
            // among the open forms, where other tests look for a Save button.
            foreach (Form hidden in Application.OpenForms.Cast<Form>().Where(f => !f.Visible && f.GetType().Namespace == "System.Windows.Forms").ToList())
                hidden.Dispose();
        }

        static void Answer_Message(CAN_TX_Message_Setup_FORM dialog, string id)
        {
            // The form's first text box is the id, read as hex, so "1A0" becomes 0x1A0.
            All_Controls(dialog).OfType<TextBox>().First().Text = id;
            Click(dialog, "OK");
        }

        static void Select_Row(CAN_TX_Protocol_Setup_FORM form, int row)
        {
            // The current cell picks the row that edit and delete act on.
            form.can_params_grid.CurrentCell = form.can_params_grid.Rows[row].Cells[0];
        }

        static SDM_700_Config Image_Round_Trip(Valralio_Config config)
        {
            // Writes the configuration into a 64 KiB image and reads it into a fresh
            // SDM_700_Config, so only what the image carries comes back. fram_buffer_config_read
            // must hold at least 65536 bytes, or Array.Copy throws.
            byte[] image = new byte[65536];
            config.Convert_Settings_To_Array(ref image);
            SDM_700_Config again = new SDM_700_Config();
            Array.Copy(image, again.fram_buffer_config_read, image.Length);
            again.Convert_Array_To_Settings();
            return again;
        }

        [Fact]
        public void CAN_TX_list_adds_edits_deletes_sorted_and_survives_the_configuration_image()
        {
            SDM_700_Config config = new SDM_700_Config();
            CAN_Protocol can1 = (CAN_Protocol)config.CAN_Buses[0];
            // The form edits a copy of can1's list. can1.tx_list stays empty, and the result is
            // form.txprotocol.
            using (CAN_TX_Protocol_Setup_FORM form = new CAN_TX_Protocol_Setup_FORM(can1, ref config.LogBuffer, config.DEVICE_max_can_tx_messages))
            {
                form.Show();
                foreach (string id in new[] { "300", "1A0", "100" })
                    With_Dialog<CAN_TX_Message_Setup_FORM>(d => Answer_Message(d, id), () => Click(form, "ADD_BUT"));
                // The list is kept sorted by id whatever order the messages were added in.
                Assert.Equal(new UInt32[] { 0x100, 0x1A0, 0x300 }, form.txprotocol.tx_list.Select(m => m.id));
                Assert.Equal(3, form.can_params_grid.Rows.Count);

                Select_Row(form, 2);
                With_Dialog<CAN_TX_Message_Setup_FORM>(d => Answer_Message(d, "50"), () => Click(form, "EDIT_BUTTON"));
                // Row 2 was 0x300. Edited to 0x50, it moves to the front.
                Assert.Equal(new UInt32[] { 0x50, 0x100, 0x1A0 }, form.txprotocol.tx_list.Select(m => m.id));

                Select_Row(form, 1);
                // Removes the selected row only, here 0x100.
                Click(form, "ACTION_BUTTON");
                Assert.Equal(new UInt32[] { 0x50, 0x1A0 }, form.txprotocol.tx_list.Select(m => m.id));
                Assert.Empty(can1.tx_list);

                Click(form, "CONTINUE_BUT");
                Assert.True(form.result);
                // Only this assignment puts the edited list into the configuration.
                config.CAN_Buses[0] = form.txprotocol;
            }

            SDM_700_Config again = Image_Round_Trip(config);
            Assert.Equal(new UInt32[] { 0x50, 0x1A0 }, ((CAN_Protocol)again.CAN_Buses[0]).tx_list.Select(m => m.id));
        }

        [Fact]
        public void CAN_TX_list_exports_to_XML_and_imports_it_back()
        {
            SDM_700_Config config = new SDM_700_Config();
            CAN_Protocol can1 = (CAN_Protocol)config.CAN_Buses[0];
            string path = Path.Combine(Path.GetTempPath(), "valralio-" + Guid.NewGuid().ToString("N") + ".xml");
            using (CAN_TX_Protocol_Setup_FORM form = new CAN_TX_Protocol_Setup_FORM(can1, ref config.LogBuffer, config.DEVICE_max_can_tx_messages))
            {
                form.Show();
                With_Dialog<CAN_TX_Message_Setup_FORM>(d => Answer_Message(d, "7E8"), () => Click(form, "ADD_BUT"));
                form.txprotocol.tx_list[0].fixed_value[2] = 0x5A;
                With_File_Dialog(path, "Save", () => Click(form, "EXPORT_BUTTON"));
                // The XML holds the id in decimal: 0x7E8 = 2024.
                Assert.Contains("<id>2024</id>", File.ReadAllText(path));

                // DELETE_BUT empties the whole list, unlike ACTION_BUTTON, which removes the
                // selected row.
                Click(form, "DELETE_BUT");
                Assert.Empty(form.txprotocol.tx_list);
                With_File_Dialog(path, "Open", () => Click(form, "IMPORT_BUTTON"));
                CAN_TX_Message back = form.txprotocol.tx_list.Single();
                Assert.Equal(0x7E8u, back.id);
                Assert.Equal(0x5A, back.fixed_value[2]);
                // An imported message is bound to the protocol's own log buffer.
                Assert.Same(form.txprotocol.refLogBuffer, back.logBuffer);
                Assert.Equal(1, form.can_params_grid.Rows.Count);
                Click(form, "CONTINUE_BUT");
            }
            File.Delete(path);
        }

        /// <summary>
        /// Fills the RX item form's item page and message id, then presses OK.
        /// </summary>
        static void Answer_RX_Item(RX_Item_Setup_FORM form, string label, string id, int start, int length, int units, int display)
        {
            Field<MaskedTextBox>(form, "description_maskedTextBox").Text = label;
            Field<MaskedTextBox>(form, "txtSerial").Text = id;
            Field<ComboBox>(form, "Byte_Offset_ComboBox").SelectedIndex = start;
            // The length combo starts at 1, so length 2 is index 1.
            Field<ComboBox>(form, "Byte_Length_ComboBox").SelectedIndex = length - 1;
            Field<ComboBox>(form, "Internal_Units_comboBox").SelectedIndex = units;
            Field<ComboBox>(form, "display_format_combo_box").SelectedIndex = display;
            Field<CheckBox>(form, "signed_checkButton").Checked = true;
            Field<NumericUpDown>(form, "numeric_command_multiplier").Value = 10;
            Field<NumericUpDown>(form, "numeric_command_divider").Value = 3;
            Field<NumericUpDown>(form, "numeric_command_offset").Value = -40;
            Click(form, "OK");
        }

        [Fact]
        public void RX_item_is_added_and_edited_through_its_form_and_survives_the_configuration_image()
        {
            SDM_700_Config config = new SDM_700_Config();
            using (RX_Protocol_Setup_FORM form = new RX_Protocol_Setup_FORM((CAN_Protocol)config.CAN_Buses[0]))
            {
                form.Show();
                // Two items with the same message id. The edit below replaces the second item.
                With_Dialog<RX_Item_Setup_FORM>(d => Answer_RX_Item(d, "OILP", "5F0", 2, 2, 6, 1), () => Click(form, "Add"));
                With_Dialog<RX_Item_Setup_FORM>(d => Answer_RX_Item(d, "WATER", "5F0", 4, 2, 5, 1), () => Click(form, "Add"));
                DataGridView grid = Field<DataGridView>(form, "grid");
                grid.CurrentCell = grid.Rows[1].Cells[0];
                With_Dialog<RX_Item_Setup_FORM>(d => Answer_RX_Item(d, "RPM", "5F1", 6, 2, 1, 0), () => Click(form, "Edit"));
                Click(form, "OK");
                Assert.True(form.result);
                config.CAN_Buses[0] = form.mycanprotocol;
            }

            List<CAN_Data_Item> items = ((CAN_Protocol)Image_Round_Trip(config).CAN_Buses[0]).rx_list;
            Assert.Equal(new[] { "OILP", "RPM" }, items.Select(i => i.label));
            CAN_Data_Item rpm = items[1];
            Assert.Equal(0x5F1u, rpm.id);
            Assert.Equal(6, rpm.start_byte);
            Assert.Equal(2, rpm.length);
            Assert.Equal(1, rpm.internal_units);
            Assert.Equal(0, rpm.display_units);
            Assert.Equal(1, rpm.is_signed);
            Assert.Equal(new short[] { 10, 3, -40 }, new[] { rpm.multiplier, rpm.divider, rpm.offset });
            // The first item keeps its own units after the second one is edited.
            Assert.Equal(6, items[0].internal_units);
            Assert.Equal(1, items[0].display_units);
        }

        static void Menu_Click(MainForm main, params string[] path)
        {
            // Each text must match a menu item at its level exactly, or First throws.
            ToolStripItemCollection items = main.MainMenuStrip.Items;
            ToolStripMenuItem item = null;
            foreach (string text in path)
            {
                item = items.OfType<ToolStripMenuItem>().First(m => m.Text == text);
                items = item.DropDownItems;
            }
            item.PerformClick();
        }

        [Fact]
        public void Choosing_a_protocol_mode_runs_its_loader_which_says_when_the_protocol_file_is_missing()
        {
            using (MainForm main = new MainForm())
            {
                // The configuration must be made through the menu so that main.Configuration has
                // its buses.
                Menu_Click(main, "Device", "New Configuration", "SDM 700");
                CAN_Protocol can1 = (CAN_Protocol)main.Configuration.CAN_Buses[0];
                ComboBox box = new ComboBox();
                main.Populate_Protocol_Modes("CAN1", box);
                Assert.Equal(can1.protocol_templates.Count, box.Items.Count);
                // One entry per template. The current mode selects index 0.
                Assert.Equal(0, box.SelectedIndex);

                // Index 1 is the mode 255: a custom list, emptied and editable.
                can1.rx_list.Add(new CAN_Data_Item());
                // Cleared first so the test shows that mode 255 sets it back to 1.
                can1.hardware.CAN_Editable = 0;
                Assert.Equal(1, main.Set_Protocol_Mode("CAN1", 1));
                Assert.Equal(255, can1.rx_mode);
                Assert.Empty(can1.rx_list);
                Assert.Equal(1, can1.hardware.CAN_Editable);

                // Index 2 is mode 1, a fixed protocol read from a file the hidden strings name.
                string said = null;
                // The loader returns 0 when the file is missing, yet it still records mode 1. The
                // next populate therefore selects index 2.
                With_Dialog(f => f.GetType().Name == "MessageBoxForm", f => { said = f.Text; Click(f, "OK"); },
                    () => Assert.Equal(0, main.Set_Protocol_Mode("CAN1", 2)));
                Assert.Equal(bv.eia(31005), said);
                Assert.Equal(1, can1.rx_mode);
                main.Populate_Protocol_Modes("CAN1", box);
                Assert.Equal(2, box.SelectedIndex);
            }
        }

        [Fact]
        public void TX_message_record_reads_back_every_slot_with_bit_8_of_each_parameter()
        {
            List<object> buffer = new List<object>();
            CAN_TX_Message message = new CAN_TX_Message(ref buffer);
            // An id wider than 11 bits checks that the record keeps the full value.
            message.id = 0x18FF1234;
            message.port = 2;
            message.enabled = 1;
            message.frequency_10ms = 4;
            message.dlc = 6;
            for (int i = 0; i < 8; i++)
            {
                message.is_fixed[i] = (byte)((i == 2 || i == 5) ? 1 : 0);
                message.fixed_value[i] = (byte)(0x10 + i);
                // 256 + i * 30 runs from 256 to 466, so every parameter needs bit 8, beyond one
                // byte.
                message.parameter[i] = (UInt16)(256 + i * 30);
                message.mask[i] = (UInt16)(0x0FF0 + i);
                message.shift[i] = i * 3;
                message.offset[i] = (byte)(7 - i);
            }
            byte[] raw = new byte[48];
            message.Get_Item_In_Raw_Format(ref raw);

            CAN_TX_Message back = new CAN_TX_Message();
            back.Build_Item_From_Raw_Data(raw);
            Assert.Equal(message.id, back.id);
            Assert.Equal(2, back.port);
            Assert.Equal(1, back.enabled);
            Assert.Equal(4, back.frequency_10ms);
            Assert.Equal(6, back.dlc);
            Assert.Equal(message.is_fixed, back.is_fixed);
            // A fixed slot carries its value in place of the parameter.
            Assert.Equal(message.parameter.Where((v, i) => message.is_fixed[i] == 0), back.parameter.Where((v, i) => message.is_fixed[i] == 0));
            Assert.Equal(message.mask, back.mask);
            Assert.Equal(message.shift, back.shift);
            Assert.Equal(message.offset, back.offset);
            // 0x10 + slot for slots 2 and 5. Only the fixed slots are compared.
            Assert.Equal(new byte[] { 0x12, 0x15 }, new[] { back.fixed_value[2], back.fixed_value[5] });
        }

        [Fact]
        public void TX_message_shows_an_unlisted_rate_as_10_Hz_and_its_form_refuses_values_out_of_range()
        {
            CAN_TX_Message message = new CAN_TX_Message();
            message.frequency_10ms = 3;
            // 3 is not a listed rate. Reading FREQUENCY rewrites it to 10, which is 10 × 10 ms =
            // 100 ms, or 10 Hz.
            Assert.Equal("10 Hz", message.FREQUENCY);
            Assert.Equal(10, message.frequency_10ms);

            // Each pair is the id text and the value for slot 3. Each pair holds an id or a value
            // that the form refuses.
            foreach (string[] bad in new[] { new[] { "20000000", "0" }, new[] { "7E0", "512" }, new[] { "7E0", "x" } })
            {
                using (CAN_TX_Message_Setup_FORM form = new CAN_TX_Message_Setup_FORM(ref message))
                {
                    form.Show();
                    All_Controls(form).OfType<TextBox>().First().Text = bad[0];
                    All_Controls(form).OfType<DataGridView>().First().Rows[3].Cells[2].Value = bad[1];
                    string said = null;
                    With_Dialog(f => f.GetType().Name == "MessageBoxForm", f => { said = f.Text; Click(f, "OK"); },
                        () => Assert.False(form.Apply()));
                    Assert.Equal("CAN TX Message", said);
                    // A refused Apply changes neither the id nor the parameter of the message.
                    Assert.Equal(0u, message.id);
                    Assert.Equal(0, message.parameter[3]);
                }
            }
        }

        [Fact]
        public void TX_list_adds_nothing_at_its_cap_and_asks_before_discarding_changes()
        {
            SDM_700_Config config = new SDM_700_Config();
            CAN_Protocol can1 = (CAN_Protocol)config.CAN_Buses[0];
            can1.tx_list.Add(new CAN_TX_Message(ref config.LogBuffer));
            // The cap is 1 and the list already holds one message. ADD_BUT must open nothing; a
            // dialog here would block the test.
            using (CAN_TX_Protocol_Setup_FORM form = new CAN_TX_Protocol_Setup_FORM(can1, ref config.LogBuffer, 1))
            {
                form.Show();
                Click(form, "ADD_BUT");
                Assert.Single(form.txprotocol.tx_list);

                Select_Row(form, 0);
                Click(form, "ACTION_BUTTON");
                Assert.Empty(form.txprotocol.tx_list);
                // The delete happens on the form's copy, so can1 keeps its message.
                Assert.Single(can1.tx_list);

                string said = null;
                // No keeps the form open. Yes closes it with result false.
                With_Dialog(f => f.GetType().Name == "MessageBoxForm", f => { said = f.Text; Click(f, "No"); },
                    () => Click(form, "DISCARD_BUTTON"));
                Assert.Equal("WARNING", said);
                Assert.True(form.Visible);
                With_Dialog(f => f.GetType().Name == "MessageBoxForm", f => Click(f, "Yes"), () => Click(form, "DISCARD_BUTTON"));
                Assert.False(form.result);
            }
        }

        static DataGridView Slots(CAN_TX_Message_Setup_FORM dialog)
        {
            return All_Controls(dialog).OfType<DataGridView>().First();
        }

        /// <summary>
        /// A new configuration logs nothing, so the compile that follows the list finds no log
        /// item at a fixed slot's parameter.
        /// </summary>
        [Fact]
        public void Fixed_byte_typed_into_a_TX_message_survives_a_compile_with_an_empty_log_buffer()
        {
            SDM_700_Config config = new SDM_700_Config();
            // Show_CAN1TX opens the list modally, so this handler runs in its loop and nests the
            // message dialog.
            With_Dialog<CAN_TX_Protocol_Setup_FORM>(form =>
            {
                With_Dialog<CAN_TX_Message_Setup_FORM>(d =>
                {
                    Slots(d).Rows[2].Cells[1].Value = "77";
                    Answer_Message(d, "4D0");
                }, () => Click(form, "ADD_BUT"));
                Click(form, "CONTINUE_BUT");
            }, () => config.Show_CAN1TX());

            // The log buffer is still empty after the compile.
            Assert.Empty(config.LogBuffer);
            Assert.Equal(0x4D, ((CAN_Protocol)Image_Round_Trip(config).CAN_Buses[0]).tx_list.Single().fixed_value[2]);
        }

        [Fact]
        public void Discard_on_the_TX_list_leaves_an_edited_message_as_it_was()
        {
            SDM_700_Config config = new SDM_700_Config();
            CAN_TX_Message message = new CAN_TX_Message(ref config.LogBuffer);
            message.fixed_value[2] = 0x42;
            ((CAN_Protocol)config.CAN_Buses[0]).tx_list.Add(message);
            With_Dialog<CAN_TX_Protocol_Setup_FORM>(form =>
            {
                Select_Row(form, 0);
                With_Dialog<CAN_TX_Message_Setup_FORM>(d =>
                {
                    Slots(d).Rows[2].Cells[1].Value = "7";
                    Click(d, "OK");
                }, () => Click(form, "EDIT_BUTTON"));
                // Yes to the discard question must also undo the edit made to the message itself.
                With_Dialog(f => f.GetType().Name == "MessageBoxForm", f => Click(f, "Yes"), () => Click(form, "DISCARD_BUTTON"));
            }, () => config.Show_CAN1TX());

            // DATA3 shows byte 2 as hex text.
            Assert.Equal("0x42", ((CAN_Protocol)config.CAN_Buses[0]).tx_list.Single().DATA3);
        }

        [Fact]
        public void Cancel_on_the_RX_lists_leaves_edited_items_as_they_were()
        {
            SDM_700_Config config = new SDM_700_Config();
            CAN_Data_Item can = new CAN_Data_Item();
            can.label = "OIL";
            ((CAN_Protocol)config.CAN_Buses[0]).rx_list.Add(can);
            RS232_Data_Item serial = new RS232_Data_Item();
            serial.label = "OIL";
            ((RS232_Protocol)config.RS232_Buses[0]).rx_list.Add(serial);
            // The same edit and cancel run on the CAN list and on the serial list.
            foreach (Action show in new Action[] { config.Show_CAN1RX, config.Show_RS232_1_RX })
            {
                With_Dialog<RX_Protocol_Setup_FORM>(form =>
                {
                    DataGridView grid = Field<DataGridView>(form, "grid");
                    grid.CurrentCell = grid.Rows[0].Cells[0];
                    With_Dialog<RX_Item_Setup_FORM>(d =>
                    {
                        Field<MaskedTextBox>(d, "description_maskedTextBox").Text = "FUEL";
                        Click(d, "OK");
                    }, () => Click(form, "Edit"));
                    Click(form, "Cancel");
                }, show);
            }

            Assert.Equal("OIL", ((CAN_Protocol)config.CAN_Buses[0]).rx_list.Single().label);
            Assert.Equal("OIL", ((RS232_Protocol)config.RS232_Buses[0]).rx_list.Single().label);
        }

        static RX_Item_Setup_FORM Shown(CAN_Data_Item item)
        {
            // Shown without a modal loop, so the test can set fields and click. The form edits the
            // item passed by ref.
            RX_Item_Setup_FORM form = new RX_Item_Setup_FORM(ref item);
            form.Show();
            return form;
        }

        [Fact]
        public void RX_item_keeps_its_value_inside_the_8_data_bytes_and_a_bad_id_keeps_the_old_one()
        {
            CAN_Data_Item item = new CAN_Data_Item();
            item.id = 0x640;
            RX_Item_Setup_FORM form = Shown(item);
            Assert.Equal("640", Field<MaskedTextBox>(form, "txtSerial").Text);
            // Offset 6 with length 4 would end at byte 10. The item is moved back to start 4,
            // since 4 + 4 = 8.
            Field<ComboBox>(form, "Byte_Offset_ComboBox").SelectedIndex = 6;
            Field<ComboBox>(form, "Byte_Length_ComboBox").SelectedIndex = 3;
            // "XYZ" is not hex, so the id stays 0x640.
            Field<MaskedTextBox>(form, "txtSerial").Text = "XYZ";
            Click(form, "OK");

            Assert.Equal(4, item.start_byte);
            Assert.Equal(4, item.length);
            Assert.Equal(0x640u, item.id);
        }

        [Fact]
        public void RX_item_offers_flag_bits_for_units_49_and_a_hex_mask_for_other_units()
        {
            CAN_Data_Item flag = new CAN_Data_Item();
            flag.internal_units = Data_Item.UNITS_FLAG;
            flag.bit_mask = 2;
            RX_Item_Setup_FORM form = Shown(flag);
            ComboBox mask = Field<ComboBox>(form, "Mask_Hex_comboBox");
            Assert.Equal(ComboBoxStyle.DropDownList, mask.DropDownStyle);
            // For a flag item, bit_mask is the index of one of 16 bits. Bit 3 gives maskhex 1 << 3
            // = 8.
            Assert.Equal(16, mask.Items.Count);
            Assert.Equal(2, mask.SelectedIndex);
            // The flag unit adds one entry, 50 against 49 for other units.
            Assert.Equal(50, Field<ComboBox>(form, "Internal_Units_comboBox").Items.Count);
            mask.SelectedIndex = 3;
            Click(form, "OK");
            Assert.Equal(3, flag.bit_mask);
            Assert.Equal(8u, flag.maskhex);

            CAN_Data_Item value = new CAN_Data_Item();
            form = Shown(value);
            mask = Field<ComboBox>(form, "Mask_Hex_comboBox");
            Assert.Equal(ComboBoxStyle.Simple, mask.DropDownStyle);
            Assert.Equal(49, Field<ComboBox>(form, "Internal_Units_comboBox").Items.Count);
            // Other units take free hex text. "ff0" is read case-blind as 0xFF0.
            Assert.Equal("FFFFFFFF", mask.Text);
            mask.Text = "ff0";
            Click(form, "OK");
            Assert.Equal(0xFF0u, value.maskhex);

            form = Shown(value);
            // Text that is not hex sets the mask to 0xFFFFFFFF, not the previous 0xFF0.
            Field<ComboBox>(form, "Mask_Hex_comboBox").Text = "0xZZ";
            Click(form, "OK");
            Assert.Equal(UInt32.MaxValue, value.maskhex);
        }

        [Fact]
        public void RX_item_cancel_and_escape_leave_it_and_a_serial_item_has_no_message_page()
        {
            CAN_Data_Item item = new CAN_Data_Item();
            item.label = "OIL";
            RX_Item_Setup_FORM form = Shown(item);
            Field<MaskedTextBox>(form, "description_maskedTextBox").Text = "FUEL";
            Click(form, "Cancel");
            Assert.Equal("OIL", item.label);
            Assert.Equal(0, form.result);

            RS232_Data_Item serial = new RS232_Data_Item();
            // Serial items take offsets beyond 8 bytes, and they have no message page.
            serial.start_byte = 40;
            RX_Item_Setup_FORM serial_form = new RX_Item_Setup_FORM(ref serial);
            serial_form.Show();
            TabControl pages = Field<TabControl>(serial_form, "pages");
            Assert.DoesNotContain(pages.TabPages.Cast<TabPage>(), p => p.Text == "Message");
            Assert.Equal(40, Field<ComboBox>(serial_form, "Byte_Offset_ComboBox").SelectedIndex);
            Field<ComboBox>(serial_form, "Byte_Length_ComboBox").SelectedIndex = 3;
            Field<MaskedTextBox>(serial_form, "description_maskedTextBox").Text = "LAMBDA";
            // Escape, 0x1B, sent through the private KeyPress handler, closes without applying the
            // new label.
            serial_form.GetType().GetMethod("RX_Item_Setup_FORM_KeyPress", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(serial_form, new object[] { serial_form, new KeyPressEventArgs((char)0x1B) });
            Assert.Equal("", serial.label);

            serial_form = new RX_Item_Setup_FORM(ref serial);
            serial_form.Show();
            Field<ComboBox>(serial_form, "Byte_Length_ComboBox").SelectedIndex = 3;
            Click(serial_form, "OK");
            // At start 40 with length 4, a serial item keeps its start, unlike the CAN item above.
            Assert.Equal(40, serial.start_byte);
            Assert.Equal(4, serial.length);
        }

        [Fact]
        public void Message_grid_takes_hex_bytes_resets_a_bad_one_and_leaves_the_id_column()
        {
            CAN_Data_Item item = new CAN_Data_Item();
            item.id = 0x7E8;
            RX_Item_Setup_FORM form = Shown(item);
            DataGridView grid = form.can_msg_grid;
            Message_Item_Row row = (Message_Item_Row)((BindingSource)grid.DataSource)[0];
            Assert.Equal(0x7E8u, row.emp);
            MethodInfo validate = form.GetType().GetMethod("canmsggrid_cellvalidate", BindingFlags.NonPublic | BindingFlags.Instance);
            Func<int, string, bool> leave = (column, text) =>
            {
                // The event args have no public constructor, so they are built from column, row
                // and value.
                DataGridViewCellValidatingEventArgs e = (DataGridViewCellValidatingEventArgs)Activator.CreateInstance(typeof(DataGridViewCellValidatingEventArgs),
                    BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { column, 0, text }, null);
                validate.Invoke(form, new object[] { grid, e });
                return e.Cancel;
            };

            // Column 3 holds DATA2, and "3f" is read as hex 0x3F.
            Assert.False(leave(3, "3f"));
            Assert.Equal((byte)0x3F, row.DATA2);
            // 0x1FF does not fit a byte. The edit is cancelled and the cell reset to 0.
            Assert.True(leave(4, "1FF"));
            Assert.Equal(0, grid.Rows[0].Cells[4].Value);
            // Column 0 holds the id, which validation leaves alone.
            Assert.False(leave(0, "7E8"));
            Assert.Equal(0x7E8u, row.emp);
            form.Close();
        }

        [Fact]
        public void Message_grid_data_cell_is_typed_and_checked_and_the_id_cell_stays_read_only()
        {
            RX_Item_Setup_FORM form = Shown(new CAN_Data_Item());
            DataGridView grid = form.can_msg_grid;
            grid.CurrentCell = grid.Rows[0].Cells[0];
            // The id cell refuses editing.
            Assert.False(grid.BeginEdit(true));
            grid.CurrentCell = grid.Rows[0].Cells[4];
            Assert.True(grid.BeginEdit(true));
            grid.EditingControl.Text = "1FF";
            // EndEdit fails on a value over one byte and resets the cell.
            Assert.False(grid.EndEdit());
            Assert.Equal(0, grid.Rows[0].Cells[4].Value);
            form.Close();
        }

        [Fact]
        public void Protocol_modes_skip_a_missing_bus_load_a_file_found_and_a_bus_without_loader_loads_nothing()
        {
            // The protocols folder beside the test assembly is where the loader looks.
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Valralio_Config.PROTOCOLS_FOLDER);
            string file = Path.Combine(folder, "LIN_FLEX_FUEL.txt");
            using (MainForm main = new MainForm())
            {
                ComboBox box = new ComboBox();
                Menu_Click(main, "Device", "New Configuration", "SDM 100");
                main.Populate_Protocol_Modes("CAN2", box);
                // SDM 100 has no second CAN bus, so its box is disabled.
                Assert.False(box.Enabled);

                Menu_Click(main, "Device", "New Configuration", "VMU 900");
                RS232_Protocol serial = (RS232_Protocol)main.Configuration.RS232_Buses[0];
                main.Populate_Protocol_Modes("RS232", box);
                Assert.True(box.Enabled);
                Assert.Empty(box.Items);
                serial.rx_mode = 7;
                // With no templates, the selected index is -1. The call returns -1 and resets the
                // mode to 0.
                Assert.Equal(-1, main.Set_Protocol_Mode("RS232", box.SelectedIndex));
                Assert.Equal(0, serial.rx_mode);

                // LIN mode 1 reads its file: one 32-byte record per line, as hex.
                Menu_Click(main, "Device", "New Configuration", "SDM 700");
                LIN_Protocol lin = (LIN_Protocol)main.Configuration.LIN_Buses[0];
                Directory.CreateDirectory(folder);
                // 4 + 2 + 2 + 4 + 52 = 64 hex digits, one 32-byte record. The values asserted
                // below come from it.
                File.WriteAllText(file, "0003" + "02" + "00" + "0500" + new string('0', 52) + "\n");
                try
                {
                    Assert.Equal(1, main.Set_Protocol_Mode("LIN", 1));
                }
                finally
                {
                    // Deleted in finally, so a failed load leaves no file behind for other tests.
                    File.Delete(file);
                }
                RS232_Data_Item item = lin.rx_list.Single();
                Assert.Equal(3, item.start_byte);
                Assert.Equal(2, item.length);
                Assert.Equal(5, item.internal_units);
                // A protocol loaded from file leaves the list not editable.
                Assert.Equal(0, lin.hardware.RS232_Editable);
            }
        }
    }
}
