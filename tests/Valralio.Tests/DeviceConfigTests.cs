/*
 * Checks device configurations through their byte images. Each device class is saved to an .lcf
 * file and opened again. An edited configuration is turned into an image and read back. The log
 * and flag buffers that building an image compiles are checked for order, slot counts and caps.
 * Images are written by Convert_Settings_To_Array into a 65536-byte buffer and read back by
 * copying into fram_buffer_config_read and calling Convert_Array_To_Settings. File and message
 * dialogs are answered by the ProtocolsTests helpers, which wrap the call that opens them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Valralio.DataTypes;
using Valralio.SDM;
using Xunit;

namespace Valralio.Tests
{
    public class DeviceConfigTests
    {
        public static IEnumerable<object[]> Device_Classes()
        {
            yield return new object[] { typeof(SDM_100_Config) };
            yield return new object[] { typeof(SDM_101_Config) };
            yield return new object[] { typeof(SDM_300_Config) };
            yield return new object[] { typeof(SDM_301_Config) };
            yield return new object[] { typeof(SDM_500GPS_Config) };
            yield return new object[] { typeof(SDM_700_Config) };
            yield return new object[] { typeof(RIM_200_Config) };
            yield return new object[] { typeof(VMU_900_Config) };
        }

        [Theory]
        [MemberData(nameof(Device_Classes))]
        public void New_configuration_saved_to_lcf_opens_as_its_class_with_the_same_image(Type device)
        {
            Valralio_Config first = (Valralio_Config)Activator.CreateInstance(device);
            // The image of the new configuration, kept for comparison after the file round trip.
            byte[] image = Image_Of(first);
            string path = Path.Combine(Path.GetTempPath(), "valralio-" + Guid.NewGuid().ToString("N") + ".lcf");
            string name;
            // The save dialog is answered with path; the name the save returns is not checked.
            ProtocolsTests.With_File_Dialog(path, "Save", () => first.Save_Configuration_To_File(out name));

            byte[] raw = new byte[65536];
            // The unit type read from the file, or 0 when nothing opened, as the bad-row test
            // expects.
            int type = Load(path, raw);
            File.Delete(path);

            // As the main window's Device > Open: the class the file's unit type names, fed the image.
            Valralio_Config second = MainForm.Create_Configuration(type);
            Assert.IsType(device, second);
            // fram_buffer_config_read must hold at least 65536 bytes, or the copy throws.
            Array.Copy(raw, second.fram_buffer_config_read, raw.Length);
            second.Convert_Array_To_Settings();
            byte[] again = Image_Of(second);

            // The .lcf file holds the image up to ADDR_SETTINGS_RANGE_END.
            int end = first.ADDR_SETTINGS_RANGE_END;
            // A range end of 0 would let the loop below pass without comparing anything.
            Assert.True(end > 0, device.Name + " saves no part of its image");
            for (int i = 0; i < end; i++)
            {
                // The message gives the first differing byte with its hex address, for example
                // 0x01F4.
                Assert.True(image[i] == again[i], device.Name + " differs at 0x" + i.ToString("X4") + ": " + image[i] + " then " + again[i]);
            }
        }

        /// <summary>
        /// Device > Open on path, with the dialogs answered; a message (an unknown unit type, an
        /// error in the file) is answered, so the test fails instead of waiting.
        /// </summary>
        private static int Load(string path, byte[] raw)
        {
            string name;
            int type = 0;
            // Three nested handlers. The innermost answers the Open file dialog, the next picks
            // Documents in the location chooser, and the outermost clicks OK on a message box, so
            // a failing load ends instead of blocking.
            ProtocolsTests.With_Dialog(f => f.GetType().Name == "MessageBoxForm", f => ProtocolsTests.Click(f, "OK"),
                () => ProtocolsTests.With_Dialog<Select_Config_Open_Location>(f => ProtocolsTests.Click(f, "Documents"),
                    () => ProtocolsTests.With_File_Dialog(path, "Open", () => type = Valralio_Config.Load_Configuration_From_File(ref raw, out name))));
            return type;
        }

        [Fact]
        public void An_lcf_with_a_row_that_is_not_hex_opens_nothing()
        {
            string path = Path.Combine(Path.GetTempPath(), "valralio-" + Guid.NewGuid().ToString("N") + ".lcf");
            string name;
            ProtocolsTests.With_File_Dialog(path, "Save", () => new SDM_700_Config().Save_Configuration_To_File(out name));
            string[] lines = File.ReadAllLines(path);
            // Replaces the file's fifth line.
            lines[4] = "not hex";
            File.WriteAllLines(path, lines);

            int type = Load(path, new byte[65536]);
            File.Delete(path);

            Assert.Equal(0, type);
        }

        private static byte[] Image_Of(Valralio_Config config)
        {
            byte[] image = new byte[65536];
            // Building the image also compiles LogBuffer and FlagBuffer, which the Compile tests
            // read after calling this.
            config.Convert_Settings_To_Array(ref image);
            return image;
        }

        private static SDM_700_Config Read_Back(byte[] image)
        {
            SDM_700_Config config = new SDM_700_Config();
            Array.Copy(image, config.fram_buffer_config_read, image.Length);
            config.Convert_Array_To_Settings();
            return config;
        }

        private static CAN_Data_Item Rx(UInt16 uid, byte units, UInt32 id)
        {
            CAN_Data_Item item = new CAN_Data_Item();
            item.uid = uid;
            item.internal_units = units;
            item.id = id;
            item.label = "RX" + uid;
            return item;
        }

        [Fact]
        public void Edited_SDM700_settings_survive_the_image_and_tx_messages_stop_at_their_own_cap()
        {
            SDM_700_Config config = new SDM_700_Config();
            ANALOG_Input analog = (ANALOG_Input)config.AN_Inputs[2];
            analog.enabled = 1;
            analog.label = "OIL PRESS";
            // The negative calibration value checks that the sign survives the image.
            analog.cal_voltage[1] = 4500;
            analog.cal_value[1] = -250;
            CAN_Protocol can1 = (CAN_Protocol)config.CAN_Buses[0];
            can1.rx_mode = 255;
            can1.rx_list.Add(Rx(1, 10, 0x18FF0001));
            // 40 messages, more than the 32 the device stores.
            for (int m = 0; m < 40; m++)
            {
                CAN_TX_Message tx = new CAN_TX_Message(ref config.LogBuffer);
                tx.id = (UInt32)(0x600 + m);
                tx.is_fixed[7] = 0;
                tx.parameter[7] = 0x1A5;
                can1.tx_list.Add(tx);
            }
            ((CUSTOM_Flag)config.FLAGS_Custom[3]).enabled = 1;
            ((CUSTOM_Flag)config.FLAGS_Custom[3]).source_channel[2] = 7;
            ((MATH_Channel)config.MATH_Channels[1]).op[4] = 0x0B;
            config.racetrack.trackname = "HOME";
            config.notes1[0] = 'N';

            byte[] image = Image_Of(config);
            SDM_700_Config back = Read_Back(image);

            // Imaging the read-back configuration gives the same bytes, so nothing is lost in
            // either direction.
            Assert.Equal(image, Image_Of(back));
            ANALOG_Input analog_back = (ANALOG_Input)back.AN_Inputs[2];
            Assert.Equal("OIL PRESS", analog_back.label);
            Assert.Equal(-250, analog_back.cal_value[1]);
            CAN_Protocol can1_back = (CAN_Protocol)back.CAN_Buses[0];
            Assert.Equal(255, can1_back.rx_mode);
            Assert.Equal((UInt32)0x18FF0001, can1_back.rx_list[0].id);
            // A message below the cap keeps its parameter.
            Assert.Equal(0x1A5, can1_back.tx_list[5].parameter[7]);
            Assert.Equal(7, ((CUSTOM_Flag)back.FLAGS_Custom[3]).source_channel[2]);
            Assert.Equal(0x0B, ((MATH_Channel)back.MATH_Channels[1]).op[4]);
            Assert.Equal("HOME", back.racetrack.trackname);
            // Only DEVICE_max_can_tx_messages (32) records of 48 bytes are written.
            int after_cap = config.ADDR_CAN_TX + config.DEVICE_max_can_tx_messages * 48;
            for (int i = after_cap; i < after_cap + 48; i++)
            {
                // That 33rd slot stays zero even though 40 messages were added.
                Assert.Equal(0, image[i]);
            }
        }

        [Fact]
        public void Compile_packs_two_slot_items_and_links_bus_flags_to_their_bitfield()
        {
            SDM_700_Config config = new SDM_700_Config();
            // All internal channels are switched off, so only the two enabled below are compiled.
            foreach (Data_Item item in config.INT_Channels) item.enabled = 0;
            INTERN_Channel wide = (INTERN_Channel)config.INT_Channels.Find(o => ((Data_Item)o).internal_units >= 100);
            INTERN_Channel narrow = (INTERN_Channel)config.INT_Channels.FindLast(o => ((Data_Item)o).internal_units < 46);
            wide.enabled = 1;
            narrow.enabled = 1;
            CAN_Protocol can1 = (CAN_Protocol)config.CAN_Buses[0];
            can1.rx_mode = 255;
            CAN_Data_Item bitfield = Rx(2, 47, 0x100);
            // Same message id as the bitfield item.
            CAN_Data_Item flag = Rx(3, Data_Item.UNITS_FLAG, 0x100);
            // Units 50, above 49, so this item is left out.
            CAN_Data_Item dropped = Rx(6, 50, 0x300);
            can1.rx_list.Add(Rx(5, 5, 0x200));
            can1.rx_list.Add(dropped);
            can1.rx_list.Add(flag);
            can1.rx_list.Add(bitfield);
            can1.rx_list.Add(Rx(1, 10, 0x80));
            CAN_Protocol can2 = (CAN_Protocol)config.CAN_Buses[1];
            // CAN2's rx mode is not set here, and its item does not appear in the buffer.
            can2.rx_list.Add(Rx(7, 10, 0x90));

            Image_Of(config);

            // Bus items sorted by uid, then enabled channels; units of 100 and above take two
            // slots; units 49 go to the flags; above 49, and a bus with mode 0, add nothing.
            Assert.Equal(new object[] { can1.rx_list[0], bitfield, can1.rx_list[3], wide, narrow }, config.LogBuffer.ToArray());
            // The wide channel takes indexes 3 and 4, so the narrow one lands on 5.
            Assert.Equal(new UInt16[] { 0, 1, 2, 3, 5 }, config.LogBuffer.ConvertAll(o => ((Data_Item)o).reference_idx).ToArray());
            // The wide channel's second slot is listed under the Weight string.
            Assert.Equal(new[] { "RX1", "RX2", "RX5", wide.label, Valralio.Objects.Valralio_Strings.Weight, narrow.label }, Data_Item.LogBuffer_Items.ToArray());
            Assert.Same(flag, config.FlagBuffer[0]);
            Assert.Equal(47, flag.parentbitfieldtype);
            // The flag takes the bitfield's index and records the bitfield's units, 47, as its
            // parent type.
            Assert.Equal(bitfield.reference_idx, flag.reference_idx);
        }

        [Fact]
        public void Compile_switches_on_the_alarm_channel_of_an_enabled_custom_alarm_and_links_the_alarm()
        {
            SDM_700_Config config = new SDM_700_Config();
            foreach (Data_Item item in config.INT_Channels) item.enabled = 0;
            // The channel with units 48 gets the User_Alarms label; it stays disabled here.
            INTERN_Channel alarms = (INTERN_Channel)config.INT_Channels.Find(o => ((Data_Item)o).internal_units == 48);
            alarms.label = Valralio.Objects.Valralio_Strings.User_Alarms;
            ((CUSTOM_Flag)config.ALARMS_Custom[2]).enabled = 1;

            Image_Of(config);

            // The alarm channel is disabled, yet it is in the buffer because a custom alarm is
            // enabled.
            Assert.Equal(new object[] { alarms }, config.LogBuffer.ToArray());
            Assert.Equal(new object[] { config.ALARMS_Custom[2] }, config.FlagBuffer.ToArray());
        }

        [Fact]
        public void Compile_stops_at_the_log_buffer_size()
        {
            SDM_700_Config config = new SDM_700_Config();
            CAN_Protocol can1 = (CAN_Protocol)config.CAN_Buses[0];
            can1.rx_mode = 255;
            // Five more bus items than the log buffer holds.
            for (int i = 0; i < config.DEVICE_logbuffer_size + 5; i++)
            {
                can1.rx_list.Add(Rx((UInt16)i, 10, 0x100));
            }
            ((ANALOG_Input)config.AN_Inputs[0]).enabled = 1;

            Image_Of(config);

            Assert.Equal(config.DEVICE_logbuffer_size, config.LogBuffer.Count);
            // Bus items fill the buffer first, so the analog input enabled after them is left out.
            Assert.DoesNotContain(config.AN_Inputs[0], config.LogBuffer);
        }
    }
}
