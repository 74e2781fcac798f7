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
    public class ProtocolsTests
    {
        static IEnumerable<Control> All_Controls(Control parent)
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

        static void Click(Form form, string name)
        {
            All_Controls(form).OfType<Button>().First(b => b.Name == name || b.Text == name).PerformClick();
        }

        /// <summary>
        /// Runs act while handle answers the next dialog of type T that opens; a stray dialog
        /// is cancelled after 10 s so that the test fails instead of waiting.
        /// </summary>
        static void With_Dialog<T>(Action<T> handle, Action act) where T : Form
        {
            Timer timer = new Timer { Interval = 50 };
            int ticks = 0;
            timer.Tick += (s, e) =>
            {
                ticks++;
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dialog != null)
                {
                    timer.Stop();
                    handle(dialog);
                }
                else if (ticks > 200)
                {
                    timer.Stop();
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                        if (open.Modal) open.Close();
                }
            };
            timer.Start();
            act();
            timer.Stop();
        }

        static void Answer_Message(CAN_TX_Message_Setup_FORM dialog, string id)
        {
            All_Controls(dialog).OfType<TextBox>().First().Text = id;
            Click(dialog, "OK");
        }

        static void Select_Row(CAN_TX_Protocol_Setup_FORM form, int row)
        {
            form.can_params_grid.CurrentCell = form.can_params_grid.Rows[row].Cells[0];
        }

        static SDM_700_Config Image_Round_Trip(Valralio_Config config)
        {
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
            using (CAN_TX_Protocol_Setup_FORM form = new CAN_TX_Protocol_Setup_FORM(can1, ref config.LogBuffer, config.DEVICE_max_can_tx_messages))
            {
                form.Show();
                foreach (string id in new[] { "300", "1A0", "100" })
                    With_Dialog<CAN_TX_Message_Setup_FORM>(d => Answer_Message(d, id), () => Click(form, "ADD_BUT"));
                Assert.Equal(new UInt32[] { 0x100, 0x1A0, 0x300 }, form.txprotocol.tx_list.Select(m => m.id));
                Assert.Equal(3, form.can_params_grid.Rows.Count);

                Select_Row(form, 2);
                With_Dialog<CAN_TX_Message_Setup_FORM>(d => Answer_Message(d, "50"), () => Click(form, "EDIT_BUTTON"));
                Assert.Equal(new UInt32[] { 0x50, 0x100, 0x1A0 }, form.txprotocol.tx_list.Select(m => m.id));

                Select_Row(form, 1);
                Click(form, "ACTION_BUTTON");
                Assert.Equal(new UInt32[] { 0x50, 0x1A0 }, form.txprotocol.tx_list.Select(m => m.id));
                Assert.Empty(can1.tx_list);

                Click(form, "CONTINUE_BUT");
                Assert.True(form.result);
                config.CAN_Buses[0] = form.txprotocol;
            }

            SDM_700_Config again = Image_Round_Trip(config);
            Assert.Equal(new UInt32[] { 0x50, 0x1A0 }, ((CAN_Protocol)again.CAN_Buses[0]).tx_list.Select(m => m.id));
        }
    }
}
