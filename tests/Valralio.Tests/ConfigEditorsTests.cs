using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Valralio.DataTypes;
using Valralio.SDM;
using Xunit;

namespace Valralio.Tests
{
    /// <summary>
    /// Runs alone: the editors are modal, and the item lists on Data_Item are shared.
    /// </summary>
    [CollectionDefinition("Config editors", DisableParallelization = true)]
    public class Config_Editors_Collection
    {
    }

    /// <summary>
    /// The configuration editors as the Device menu opens them: each modal form is driven by a
    /// timer while the editor runs, then the configuration goes through the .lcf image and back.
    /// </summary>
    [Collection("Config editors")]
    public class ConfigEditorsTests
    {
        /// <summary>
        /// Non-public members too: OnKeyDown is protected on Control, and the editors' controls are
        /// read through their private fields.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// What a driven step threw; it closes every dialog so the test ends and reports it.
        /// </summary>
        static Exception failure;

        public ConfigEditorsTests()
        {
            // xUnit makes a new instance for each test, so this clears what an earlier test left.
            // One static slot is enough because the collection runs its tests one at a time.
            failure = null;
        }

        /// <summary>
        /// Called after the editor returns and before the asserts, so a step's exception is
        /// reported as the cause instead of a value the step never set.
        /// </summary>
        static void Check_Steps()
        {
            if (failure != null)
                throw new Exception("A driven step failed", failure);
        }

        /// <summary>
        /// Runs the steps one per tick while a modal editor is open; a step returns false to be
        /// tried again on the next tick (its form is not open yet). After 20 s every open dialog
        /// is closed, so that a test fails instead of waiting.
        /// </summary>
        static void Drive(params Func<bool>[] steps)
        {
            // A Windows Forms timer ticks on the UI thread through the message loop, which the
            // modal editor keeps running. Drive must therefore be armed before the Show call,
            // which blocks until the list closes.
            Timer timer = new Timer { Interval = 50 };
            // next is the step to try; ticks counts every tick, so 400 ticks at 50 ms is the 20 s
            // limit.
            int next = 0, ticks = 0;
            timer.Tick += (s, e) =>
            {
                ticks++;
                if (next < steps.Length && steps[next]())
                    next++;
                if (next >= steps.Length)
                    timer.Stop();
                if (ticks > 400)
                {
                    timer.Stop();
                    // The forms are copied to a list first, since closing one changes
                    // Application.OpenForms during the loop.
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                        open.Close();
                }
            };
            timer.Start();
        }

        static T Open<T>() where T : Form
        {
            // The last form of the type in OpenForms; null while none is open, which the steps
            // treat as not ready.
            return Application.OpenForms.OfType<T>().LastOrDefault();
        }

        /// <summary>
        /// A step that presses key in the open list (on its grid, as the user does); Enter opens
        /// an editor, so the key is posted and the step returns at once.
        /// </summary>
        static Func<bool> Key(Keys key, int row)
        {
            return () =>
            {
                GENERIC_List_FORM list = Open<GENERIC_List_FORM>();
                if (list == null || !list.Visible)
                    return false;
                // Called directly, the step would not return while the editor that Enter opens is
                // up, and later ticks would still find this step and press the key again.
                list.BeginInvoke((Action)(() =>
                {
                    // A negative row leaves the current cell as it is, as for Escape.
                    if (row >= 0)
                        list.generic_grid.CurrentCell = list.generic_grid.Rows[row].Cells[0];
                    typeof(Control).GetMethod("OnKeyDown", Any).Invoke(list.generic_grid, new object[] { new KeyEventArgs(key) });
                }));
                return true;
            };
        }

        /// <summary>
        /// A step that runs act on the open form of type T.
        /// </summary>
        static Func<bool> On<T>(Action<T> act) where T : Form
        {
            return () =>
            {
                T form = Open<T>();
                if (form == null || !form.Visible)
                    return false;
                // Posted for the same reason as in Key: the action may open another modal form,
                // and the next step must be reachable while that form is open.
                form.BeginInvoke((Action)(() =>
                {
                    try
                    {
                        act(form);
                    }
                    catch (Exception ex)
                    {
                        // Closing every form ends the modal loops, so the Show call returns at
                        // once and Check_Steps rethrows this instead of the test waiting out the
                        // 20 s.
                        failure = ex;
                        foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                            open.Close();
                    }
                }));
                return true;
            };
        }

        /// <summary>
        /// Columns are matched by DataPropertyName, not header text. Null when no column has that
        /// name; an empty cell gives an empty string.
        /// </summary>
        static string Cell(GENERIC_List_FORM list, int row, string column)
        {
            foreach (DataGridViewColumn c in list.generic_grid.Columns)
            {
                if (c.DataPropertyName == column)
                    return Convert.ToString(list.generic_grid.Rows[row].Cells[c.Index].Value);
            }
            return null;
        }

        static T Read_Back<T>(Valralio_Config config) where T : Valralio_Config, new()
        {
            // Array.Copy takes image.Length bytes, so fram_buffer_config_read must hold at least
            // the 65536 bytes.
            byte[] image = new byte[65536];
            config.Convert_Settings_To_Array(ref image);
            // A fresh config reads the image, so only what the image carries can pass the asserts.
            T again = new T();
            Array.Copy(image, again.fram_buffer_config_read, image.Length);
            again.Convert_Array_To_Settings();
            return again;
        }

        static object Field(object target, string name)
        {
            return target.GetType().GetField(name, Any).GetValue(target);
        }

        /// <summary>
        /// A step that answers the open message box.
        /// </summary>
        static bool Close_Message()
        {
            // Matched by type name and visibility; until the box is shown this returns false and
            // the step is tried again.
            Form message = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
            if (message == null) return false;
            message.Close();
            return true;
        }

        [Fact]
        public void Space_in_a_list_toggles_the_enable_flag_and_Save_keeps_it()
        {
            SDM_700_Config config = new SDM_700_Config();
            string before = null, after = null;
            Drive(
                On<GENERIC_List_FORM>(list => before = Cell(list, 1, "ENABLE")),
                Key(Keys.Space, 1),
                On<GENERIC_List_FORM>(list => after = Cell(list, 1, "ENABLE")),
                Key(Keys.Escape, -1));
            // Drive only arms the timer; this call shows the list modally and returns once Escape
            // closes it.
            config.Show_Analog_Inputs();
            Check_Steps();

            Assert.Equal("NO", before);
            Assert.Equal("YES", after);
            Assert.Equal(1, ((ANALOG_Input)Read_Back<SDM_700_Config>(config).AN_Inputs[1]).enabled);
        }

        /// <summary>Types the value into the field editor's row of the named field.</summary>
        static void Set_Field(Field_Edit_FORM form, string name, string value)
        {
            DataGridView grid = form.Controls.OfType<DataGridView>().First();
            // First throws when no row carries the name, and On turns that into a failed test.
            grid.Rows.Cast<DataGridViewRow>().First(row => (string)row.Cells[0].Value == name).Cells[1].Value = value;
        }

        [Fact]
        public void Enter_opens_the_item_editor_and_the_edit_shows_in_the_list_and_is_saved()
        {
            SDM_700_Config config = new SDM_700_Config();
            string shown = null;
            bool applied = false;
            Drive(
                Key(Keys.Return, 2),
                On<Field_Edit_FORM>(form =>
                {
                    Set_Field(form, "label", "OILP");
                    // A value that is accepted opens no message box, so the editor can be closed
                    // in the same step.
                    applied = form.Apply();
                    form.Close();
                }),
                On<GENERIC_List_FORM>(list => shown = Cell(list, 2, "DEFINITION")),
                Key(Keys.Escape, -1));
            config.Show_Analog_Inputs();
            Check_Steps();

            Assert.True(applied);
            Assert.Equal("OILP", shown);
            Assert.Equal("OILP", ((ANALOG_Input)Read_Back<SDM_700_Config>(config).AN_Inputs[2]).label);
        }

        [Fact]
        public void Field_editor_Cancel_after_a_refused_value_leaves_the_item_as_it_was()
        {
            SDM_700_Config config = new SDM_700_Config();
            ANALOG_Input input = (ANALOG_Input)config.AN_Inputs[2];
            string label = input.label;
            bool refused = false;
            Drive(
                Key(Keys.Return, 2),
                On<Field_Edit_FORM>(form =>
                {
                    Set_Field(form, "label", "OILP");
                    Set_Field(form, "enabled", "x");
                    // A refused value shows a message box, which would block this step. Posted,
                    // the step returns and Close_Message can answer the box.
                    form.BeginInvoke((Action)(() => refused = !form.Apply()));
                }),
                Close_Message,
                On<Field_Edit_FORM>(form => ProtocolsTests.Click(form, "Cancel")),
                Key(Keys.Escape, -1));
            config.Show_Analog_Inputs();
            Check_Steps();

            Assert.True(refused);
            // The label typed before the refused value must not reach the item either.
            Assert.Equal(label, input.label);
        }

        [Fact]
        public void Custom_flags_list_shows_each_flags_own_number()
        {
            SDM_700_Config config = new SDM_700_Config();
            string[] numbers = null;
            Drive(
                On<GENERIC_List_FORM>(list => numbers = Enumerable.Range(0, list.generic_grid.Rows.Count).Select(r => Cell(list, r, "Flag #")).ToArray()),
                Key(Keys.Escape, -1));
            config.Show_Custom_Flags();
            Check_Steps();

            // The Flag # column counts from 1, one row per flag, 16 rows.
            Assert.Equal(Enumerable.Range(1, 16).Select(n => n.ToString()), numbers);
        }

        [Fact]
        public void Log_buffer_lists_what_the_other_lists_enable_with_its_named_columns()
        {
            SDM_300_Config config = new SDM_300_Config();
            INTERN_Channel first = (INTERN_Channel)config.INT_Channels[0];
            INTERN_Channel third = (INTERN_Channel)config.INT_Channels[2];
            third.log_rate = 4;
            string[] row0 = null, row1 = null;
            int rows = 0;
            // Space on rows 0 and 2 enables the first and third channels. This list is closed
            // before a second Drive opens the log buffer.
            Drive(Key(Keys.Space, 0), Key(Keys.Space, 2), Key(Keys.Escape, -1));
            config.Show_Intern_Channels();
            Check_Steps();
            // Each Drive stops its timer after its last step, so a second one is needed for the
            // second editor.
            Drive(
                On<GENERIC_List_FORM>(list =>
                {
                    rows = list.generic_grid.Rows.Count;
                    row0 = new[] { Cell(list, 0, "Log Item #"), Cell(list, 0, "Function"), Cell(list, 0, "Sample Rate") };
                    row1 = new[] { Cell(list, 1, "Log Item #"), Cell(list, 1, "Function"), Cell(list, 1, "Sample Rate") };
                }),
                Key(Keys.Escape, -1));
            config.Show_Log_Buffer();
            Check_Steps();

            Assert.Equal(1, first.enabled);
            Assert.Equal(2, rows);
            // Only enabled channels are listed, in channel order, with log items numbered from 0.
            Assert.Equal(new[] { "0", first.label, Data_Item.log_rates[first.log_rate] }, row0);
            // The log_rate of 4 set above shows as 25 Hz.
            Assert.Equal(new[] { "1", third.label, "25 Hz" }, row1);
            SDM_300_Config again = Read_Back<SDM_300_Config>(config);
            Assert.Equal(1, ((INTERN_Channel)again.INT_Channels[2]).enabled);
            Assert.Equal(2, again.LogBuffer.Count);
        }

        /// <summary>
        /// A compare value is a short in its parameter's internal units: one outside that range is
        /// refused (the value editor stays open), one inside is kept with its comparison.
        /// </summary>
        [Fact]
        public void Aux_output_compare_value_outside_a_short_is_refused_and_one_inside_is_saved()
        {
            SDM_500GPS_Config config = new SDM_500GPS_Config();
            ((Data_Item)config.INT_Channels[2]).enabled = 1;
            byte[] compiled = new byte[65536];
            config.Convert_Settings_To_Array(ref compiled);
            bool refused = false, accepted = false;
            string button_text = null;
            Drive(
                Key(Keys.Return, 0),
                On<AUX_Output_Setup_FORM>(form =>
                {
                    ((CheckBox)Field(form, "condition1CheckBox")).Checked = true;
                    ((ComboBox)Field(form, "parameter1ComboBox")).SelectedIndex = 0;
                    ((ComboBox)Field(form, "compare1ComboBox")).SelectedIndex = 1;
                    ((Button)Field(form, "value1Button")).PerformClick();
                }),
                On<NumericDataEdit>(edit =>
                {
                    // 40000 is above the short maximum of 32767.
                    edit.Value_Text = "40000";
                    // Posted because a refusal opens a message box titled Value, which would block
                    // this step.
                    edit.BeginInvoke((Action)(() => refused = !edit.Apply()));
                }),
                () =>
                {
                    // The value editor may carry the same title, so it is excluded by type.
                    Form message = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Text == "Value" && !(f is NumericDataEdit));
                    if (message == null) return false;
                    message.Close();
                    return true;
                },
                On<NumericDataEdit>(edit =>
                {
                    edit.Value_Text = "-125";
                    accepted = edit.Apply();
                    edit.Close();
                }),
                On<AUX_Output_Setup_FORM>(form =>
                {
                    button_text = ((Button)Field(form, "value1Button")).Text;
                    ((Control)Field(form, "okButton")).GetType().GetMethod("PerformClick").Invoke(Field(form, "okButton"), null);
                }),
                Key(Keys.Escape, -1));
            config.Show_Aux_Outputs();
            Check_Steps();

            Assert.True(refused);
            Assert.True(accepted);
            Assert.Equal("-125", button_text);
            AUX_Output output = (AUX_Output)Read_Back<SDM_500GPS_Config>(config).AUX_Outputs[0];
            Assert.Equal(-125, output.compare_value[0]);
            Assert.Equal(1, output.condition_en[0]);
            // compare_type follows the comparison's SelectedIndex of 1; condition_en follows the
            // ticked checkbox.
            Assert.Equal(1, output.compare_type[0]);
            Assert.Null(NumericDataEdit.To_Internal("x", 0, 0));
            // -32768, the lowest short, is still accepted.
            Assert.Equal((short)-32768, NumericDataEdit.To_Internal("-32768", 0, 0));
        }

        /// <summary>
        /// With the placeholder operators no equation parses: the channel keeps its equation and
        /// only its label changes; unbalanced brackets are still reported.
        /// </summary>
        [Fact]
        public void Math_channel_keeps_its_equation_when_it_does_not_parse_and_saves_its_label()
        {
            SDM_300_Config config = new SDM_300_Config();
            MATH_Channel channel = (MATH_Channel)config.MATH_Channels[0];
            string errors = null;
            bool applied = false;
            Drive(
                Key(Keys.Return, 0),
                On<MATH_Equation_FORM>(form =>
                {
                    string first = form.Equation_Text;
                    form.Equation_Text = "((1 " + bv.eia(14030) + " 2) " + bv.eia(24532) + " 3)";
                    errors = form.Check();
                    // Check leaves the form open. The first equation is put back so that Apply
                    // succeeds and only the label changes.
                    form.Equation_Text = first;
                    form.Label_Text = "SPEEDX";
                    applied = form.Apply();
                    form.Close();
                }),
                Key(Keys.Escape, -1));
            config.Show_Math_Channels();
            Check_Steps();

            Assert.NotEqual("", errors);
            Assert.True(applied);
            Assert.Equal(new byte[6], channel.op);
            Assert.Equal("SPEEDX", ((MATH_Channel)Read_Back<SDM_300_Config>(config).MATH_Channels[0]).label);
            string bracket_errors;
            MATH_Equation_Parser.Evaluate_Equation("((1)", out bracket_errors);
            // "((1)" leaves one bracket open.
            Assert.StartsWith(bv.eia(9613), bracket_errors);
        }

        [Fact]
        public void Math_channel_saves_its_label_when_its_equation_is_refused()
        {
            SDM_300_Config config = new SDM_300_Config();
            bool refused = false;
            Drive(
                Key(Keys.Return, 0),
                On<MATH_Equation_FORM>(form =>
                {
                    form.Equation_Text = "1 " + bv.eia(14030) + " 2";
                    form.Label_Text = "SPEEDX";
                    // Posted since a refused equation shows a message box, which the next step
                    // answers.
                    form.BeginInvoke((Action)(() => refused = !form.Apply()));
                }),
                Close_Message,
                On<MATH_Equation_FORM>(form => form.Close()),
                Key(Keys.Escape, -1));
            config.Show_Math_Channels();
            Check_Steps();

            Assert.True(refused);
            // The label is saved even though Apply refused the equation.
            Assert.Equal("SPEEDX", ((MATH_Channel)Read_Back<SDM_300_Config>(config).MATH_Channels[0]).label);
        }

        /// <summary>
        /// A function's source is picked from the log buffer: the picked item takes the function
        /// and the one that had it gives it up.
        /// </summary>
        [Fact]
        public void Functions_overview_moves_a_function_to_the_picked_log_item()
        {
            SDM_300_Config config = new SDM_300_Config();
            ((Data_Item)config.INT_Channels[0]).enabled = 1;
            ((Data_Item)config.INT_Channels[2]).enabled = 1;
            ((Data_Item)config.INT_Channels[0]).function = 1;
            byte[] compiled = new byte[65536];
            config.Convert_Settings_To_Array(ref compiled);
            string source = null;
            Drive(
                Key(Keys.Return, 0),
                On<Pick_FORM>(pick =>
                {
                    pick.Controls.OfType<ListBox>().First().SelectedIndex = 2;
                    pick.Controls.OfType<Button>().First().PerformClick();
                }),
                On<GENERIC_List_FORM>(list => source = Cell(list, 0, "Source")),
                Key(Keys.Escape, -1));
            config.Show_Functions_Overview();
            Check_Steps();

            // The list's Source column names the picked item by its label.
            Assert.Equal(((Data_Item)config.INT_Channels[2]).label, source);
            SDM_300_Config again = Read_Back<SDM_300_Config>(config);
            Assert.Equal(0, ((Data_Item)again.INT_Channels[0]).function);
            Assert.Equal(1, ((Data_Item)again.INT_Channels[2]).function);
        }

        /// <summary>
        /// The datasets list edits copies; they are written back when it closes and saved. Each
        /// cell names a log item by its previous index, which the saved image maps to its position.
        /// </summary>
        [Fact]
        public void Review_dataset_edited_in_its_property_grid_is_written_back_and_saved()
        {
            SDM_300_Config config = new SDM_300_Config();
            ((Data_Item)config.INT_Channels[0]).enabled = 1;
            ((Data_Item)config.INT_Channels[2]).enabled = 1;
            byte[] compiled = new byte[65536];
            config.Convert_Settings_To_Array(ref compiled);
            Data_Item second = (Data_Item)config.LogBuffer[1];
            Drive(
                Key(Keys.Return, 1),
                On<Property_Edit_FORM>(form =>
                {
                    PropertyGrid grid = form.Controls.OfType<PropertyGrid>().First();
                    // The value is boxed as UInt16 to match the property type; the reflected
                    // setter throws on another type.
                    System.ComponentModel.TypeDescriptor.GetProperties(grid.SelectedObject)["Minimum"].SetValue(grid.SelectedObject, (UInt16)second.previous_idx);
                    form.Close();
                }),
                Key(Keys.Escape, -1));
            config.Show_Review_Datasets();
            Check_Steps();

            // Writing back happens when the list closes, so the change is only seen here after the
            // Show call has returned.
            Assert.Equal(second.previous_idx, config.datasets[1, 3]);
            SDM_300_Config again = Read_Back<SDM_300_Config>(config);
            Assert.Equal(second.reference_idx, again.datasets[1, 3]);
        }
    }
}
