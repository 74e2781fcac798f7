using System;
using System.ComponentModel;

namespace Valralio.DataTypes
{
    /// <summary>
    /// The columns GENERIC_List_FORM shows for every item: the log and flag buffer columns, which
    /// hold items of every type, and the names the other lists share. A column name that is no
    /// property name ("Log Item #") is mapped by a List_Column attribute.
    /// </summary>
    [TypeDescriptionProvider(typeof(List_Columns_Provider))]
    [List_Column("#", "NUMBER")]
    [List_Column("Function", "DEFINITION")]
    [List_Column("Log Item #", "LOG_ITEM")]
    [List_Column("Flag Item #", "LOG_ITEM")]
    [List_Column("Sample Rate", "SAMPLE_RATE")]
    [List_Column("RD Minimum", "RD_MINIMUM")]
    [List_Column("RD Maximum", "RD_MAXIMUM")]
    [List_Column("G.factor1", "G_FACTOR1")]
    [List_Column("G.factor2", "G_FACTOR2")]
    [List_Column("EXT. PORT", "EXT_PORT")]
    public partial class Data_Item
    {
        /// <summary>
        /// The enable choices, indexed by enabled.
        /// </summary>
        public static string[] enabled_text = { "NO", "YES" };

        public string DEFINITION { get { return label; } }

        /// <summary>
        /// The unit text of the item's internal units, or their code when unitless.
        /// </summary>
        public string INTERNAL_UNITS
        {
            get
            {
                string text = Display_Units(internal_units, 0);
                return (text.Length > 0) ? text : internal_units.ToString();
            }
        }

        public string LOG_ITEM { get { return reference_idx.ToString(); } }

        public string SAMPLE_RATE { get { return (log_rate < log_rates.Length) ? log_rates[log_rate] : log_rate.ToString(); } }

        public string MIN { get { return limit_low.ToString(); } }

        public string MAX { get { return limit_high.ToString(); } }

        public string RD_MINIMUM { get { return gauge_low.ToString(); } }

        public string RD_MAXIMUM { get { return gauge_high.ToString(); } }

        public string G_FACTOR1 { get { return review_min.ToString(); } }

        public string G_FACTOR2 { get { return review_max.ToString(); } }

        public virtual string EXT_PORT { get { return (connector.Length > 0) ? connector : "--"; } }

        /// <summary>
        /// 32 BIT for items logged in two slots (internal units from 100 on), else 16 BIT.
        /// </summary>
        public virtual string TYPE { get { return (internal_units >= 100) ? "32 BIT" : "16 BIT"; } }

        public string SCALE
        {
            get
            {
                string text = Display_Units(internal_units, display_units);
                return (text.Length > 0) ? text : "--";
            }
        }

        /// <summary>
        /// The name of a log position (below flag_offset) or of a flag (flag_offset plus its
        /// position), as the compiled buffer lists give them; "--" when it names neither.
        /// </summary>
        public static string Source_Name(UInt16 parameter, UInt16 flag_offset)
        {
            if (parameter < flag_offset && parameter < LogBuffer_Items.Count)
                return LogBuffer_Items[parameter];
            if (parameter >= flag_offset && parameter - flag_offset < FlagBuffer_Items.Count)
                return FlagBuffer_Items[parameter - flag_offset];
            return "--";
        }

        /// <summary>
        /// The compiled log buffer item at log position parameter, or null.
        /// </summary>
        protected Data_Item Logged_Item(UInt16 parameter)
        {
            if (refLogBuffer == null)
                return null;
            foreach (object item in refLogBuffer)
            {
                if (((Data_Item)item).reference_idx == parameter)
                    return (Data_Item)item;
            }
            return null;
        }
    }

    [List_Column("TERM.", "TERM")]
    public partial class ANALOG_Input
    {
        public string NUMBER { get { return input_number.ToString(); } }

        public string SCHEME { get { return (input_range == 0) ? "0-5 V" : "RANGE " + input_range; } }

        public override string TYPE { get { return "SENSOR " + sensor_type; } }
    }

    public partial class DIGITAL_Input
    {
        public string NUMBER { get { return input_number.ToString(); } }

        public string MODE { get { return mode.ToString(); } }
    }

    public partial class FREQUENCY_Input
    {
        public string NUMBER { get { return input_number.ToString(); } }
    }

    [List_Column("1st OP.", "OP1")]
    [List_Column("2nd OP.", "OP2")]
    [List_Column("3rd OP.", "OP3")]
    [List_Column("4th OP.", "OP4")]
    public partial class AUX_Output
    {
        public string NUMBER { get { return output_number.ToString(); } }

        public string OP1 { get { return Condition_Text(0); } }
        public string OP2 { get { return Condition_Text(1); } }
        public string OP3 { get { return Condition_Text(2); } }
        public string OP4 { get { return Condition_Text(3); } }

        /// <summary>
        /// "parameter comparison value" of an enabled condition, "--" for one switched off.
        /// </summary>
        private string Condition_Text(int c)
        {
            if (condition_en[c] != 1)
                return "--";
            string compare = (compare_type[c] < compare_text.Length) ? compare_text[compare_type[c]] : "?";
            return Source_Name(parameter[c], Logbuffer_empty_position) + " " + compare + " " + CompareValue_in_Real_Units(c);
        }
    }

    [List_Column("CAN MESSAGE", "CAN_MESSAGE")]
    public partial class AUX2_Output
    {
        public string NUMBER { get { return output_number.ToString(); } }

        public override string EXT_PORT { get { return connector + " " + pin; } }

        public string CAN_MESSAGE { get { return can_message.ToString(); } }
    }

    [List_Column("LED Nbr.", "LED_NUMBER")]
    [List_Column("FUNCT.", "FUNCT")]
    [List_Column("G.1", "G1")]
    [List_Column("G.2", "G2")]
    public partial class LED_RGB
    {
        public string LED_NUMBER { get { return led_number.ToString(); } }

        public string FUNCT { get { return led_function.ToString(); } }

        public string G1 { get { return Source_Name(control_parameter[0], 3000) + " / " + colour[0]; } }

        public string G2 { get { return Source_Name(control_parameter[1], 3000) + " / " + colour[1]; } }
    }

    /// <summary>
    /// Conditions 1 to 3 start, keep and end the flag: "@" is the channel compared, "G" the
    /// comparison; Duration is the fourth compare value.
    /// </summary>
    [List_Column("Flag #", "FLAG_NUMBER")]
    [List_Column("Alarm #", "FLAG_NUMBER")]
    [List_Column("Started @", "STARTED_AT")]
    [List_Column("Started G", "STARTED_G")]
    [List_Column("Running @", "RUNNING_AT")]
    [List_Column("Running G", "RUNNING_G")]
    [List_Column("Ended @", "ENDED_AT")]
    [List_Column("Ended G", "ENDED_G")]
    [List_Column("Duration", "DURATION")]
    public partial class CUSTOM_Flag
    {
        /// <summary>
        /// The flag's number, from its bit mask: 1 for bit 0.
        /// </summary>
        public string FLAG_NUMBER { get { return Convert.ToString(bit_mask, 2).Length.ToString(); } }

        public string STARTED_AT { get { return Condition_Source(0); } }
        public string STARTED_G { get { return Condition_Value(0); } }
        public string RUNNING_AT { get { return Condition_Source(1); } }
        public string RUNNING_G { get { return Condition_Value(1); } }
        public string ENDED_AT { get { return Condition_Source(2); } }
        public string ENDED_G { get { return Condition_Value(2); } }
        public string DURATION { get { return Condition_Value(3); } }

        private string Condition_Source(int c)
        {
            return (condition[c] == 0) ? "--" : Source_Name(source_channel[c], 3000);
        }

        private string Condition_Value(int c)
        {
            return (condition[c] == 0) ? "--" : compare_value[c].ToString();
        }
    }

    [TypeDescriptionProvider(typeof(List_Columns_Provider))]
    [List_Column("Dataset #", "Dataset_Number")]
    [List_Column("Log Buffer Idx", "Log_Buffer_Idx")]
    public partial class Review_Dataset
    {
    }
}
