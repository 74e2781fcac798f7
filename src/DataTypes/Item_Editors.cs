using System;
using System.Collections.Generic;

namespace Valralio.DataTypes
{
    /// <summary>
    /// What AUX_Output_Setup_FORM reads and writes on an output, and the editor it opens from the
    /// list. A condition compares its parameter with its compare value, a short in the
    /// parameter's internal units.
    /// </summary>
    public partial class AUX_Output
    {
        /// <summary>
        /// The comparisons, indexed by compare_type; a flag parameter always takes the last.
        /// </summary>
        public static string[] compare_text = { ">", "<", "=" };

        /// <summary>
        /// Stored in bits 1-2 of each condition byte of the record.
        /// </summary>
        public byte[] compare_type = new byte[4];

        public string PIN { get { return connector + " " + pin; } }

        /// <summary>
        /// Internal units of the log item condition c compares; 0 (a plain number) for a flag or
        /// a parameter that names no compiled item.
        /// </summary>
        public int Compare_Param_Internal_Units(int c)
        {
            Data_Item item = Logged_Item(parameter[c]);
            return (parameter[c] < Logbuffer_empty_position && item != null) ? item.internal_units : 0;
        }

        public int Compare_Param_Display_Units(int c)
        {
            Data_Item item = Logged_Item(parameter[c]);
            return (parameter[c] < Logbuffer_empty_position && item != null) ? item.display_units : 0;
        }

        /// <summary>
        /// The compare value of condition c in its parameter's display units, with the unit.
        /// </summary>
        public string CompareValue_in_Real_Units(int c)
        {
            byte units = (byte)Compare_Param_Internal_Units(c);
            byte display = (byte)Compare_Param_Display_Units(c);
            string text = Get_Real_Value_without_Units(compare_value[c], units, display);
            string unit_text = Display_Units(units, display);
            return (unit_text.Length > 0) ? text + " " + unit_text : text;
        }

        public override void Show_Form()
        {
            AUX_Output output = this;
            AUX_Output_Setup_FORM form = new AUX_Output_Setup_FORM(ref output);
            form.ShowDialog();
        }
    }

    /// <summary>
    /// A math channel is edited as an equation through MATH_Equation_Parser.
    /// </summary>
    public partial class MATH_Channel
    {
        public override void Show_Form()
        {
            List<object> buffer = refLogBuffer ?? new List<object>();
            MATH_Equation_Parser.Set_LogBuffer(ref buffer);
            MATH_Equation_FORM form = new MATH_Equation_FORM(this);
            form.ShowDialog();
        }
    }

    public partial class Engine_Log_Item
    {
        public void Show_Form()
        {
            Field_Edit_FORM form = new Field_Edit_FORM(this, label);
            form.ShowDialog();
        }

        public void Toggle_EnableFlag()
        {
            enabled = (byte)((enabled == 1) ? 0 : 1);
        }

        public void set_Current_Edit_Column_EMUREQUIRED(string column)
        {
        }
    }

    /// <summary>
    /// A dataset has no enable flag; its index, minimum and maximum are edited in a property grid.
    /// </summary>
    public partial class Review_Dataset
    {
        public void Show_Form()
        {
            Property_Edit_FORM form = new Property_Edit_FORM(this, "Dataset " + Dataset_Number);
            form.ShowDialog();
        }

        public void Toggle_EnableFlag()
        {
        }

        public void set_Current_Edit_Column_EMUREQUIRED(string column)
        {
        }
    }

    /// <summary>
    /// A function's source is picked from the log buffer: the picked item takes the function and
    /// the previous source gives it up.
    /// </summary>
    public partial class FunctionOverview
    {
        public void Show_Form()
        {
            if (logbuffer == null)
                return;
            List<string> names = new List<string>();
            names.Add("--");
            foreach (object item in logbuffer)
                names.Add(((Data_Item)item).label);
            int current = (source == empty_index || source >= logbuffer.Count) ? 0 : source + 1;
            int picked = Pick_FORM.Pick("Source of " + name, names, current);
            if (picked < 0 || picked == current)
                return;
            if (current > 0)
                ((Data_Item)logbuffer[current - 1]).function = 0;
            if (picked > 0)
            {
                ((Data_Item)logbuffer[picked - 1]).function = function;
                source = (UInt16)(picked - 1);
            }
            else
            {
                source = empty_index;
            }
        }

        public void Toggle_EnableFlag()
        {
        }

        public void set_Current_Edit_Column_EMUREQUIRED(string column)
        {
        }
    }
}
