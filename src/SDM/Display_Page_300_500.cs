using System;
using System.Collections.Generic;
using Valralio.DataTypes;

namespace Valralio
{
    /// <summary>
    /// A display page a device offers: its label, reference number (the byte the pages list
    /// stores) and its settings, each stored as one or two bytes in the page configuration.
    /// </summary>
    public class Display_Page_300_500
    {
        public string label = "";
        public bool is_fixed = false;
        public int REF_IDX = 0;
        public bool is_configurable = false;
        public string layout = "";
        public bool has_names = false;
        public List<Valralio_Display_Page_Setting_300_500> Settings = new List<Valralio_Display_Page_Setting_300_500>();

        public Display_Page_300_500(string _label, bool _is_fixed, int _ref_idx, bool _is_configurable, string _layout)
        {
            label = _label;
            is_fixed = _is_fixed;
            REF_IDX = _ref_idx;
            is_configurable = _is_configurable;
            layout = _layout;
        }

        public Display_Page_300_500(string _label, bool _is_fixed, int _ref_idx, bool _is_configurable, string _layout, bool _has_names)
            : this(_label, _is_fixed, _ref_idx, _is_configurable, _layout)
        {
            has_names = _has_names;
        }

        /// <summary>
        /// A new page like source, with copies of its settings.
        /// </summary>
        public Display_Page_300_500(Display_Page_300_500 source)
            : this(source.label, source.is_fixed, source.REF_IDX, source.is_configurable, source.layout, source.has_names)
        {
            foreach (Valralio_Display_Page_Setting_300_500 setting in source.Settings)
            {
                Settings.Add(new Valralio_Display_Page_Setting_300_500(setting));
            }
        }

        public string LABEL { get { return label; } }

        public short Get_Raw_Setting_Value(int index)
        {
            if (index < Settings.Count)
                return Settings[index].value;
            return 0;
        }

        public void Set_Setting(int index, short value)
        {
            if (index < Settings.Count)
                Settings[index].value = value;
        }

        /// <summary>
        /// Takes the label read from the device, without trailing spaces and zeros.
        /// </summary>
        public void Set_Label(string _label)
        {
            label = _label.TrimEnd(' ', '\0');
        }

        /// <summary>
        /// Moves each channel setting from its old log position (a channel's previous_idx) to the
        /// channel's new reference_idx. Settings with no match keep their value.
        /// </summary>
        public void Rematch_Settings(ref Valralio.SDM.Valralio_Config config)
        {
            foreach (Valralio_Display_Page_Setting_300_500 setting in Settings)
            {
                if (setting.type != 0)
                    continue;
                foreach (Data_Item item in config.LogBuffer)
                {
                    if (item.previous_idx == setting.value)
                    {
                        setting.value = (short)item.reference_idx;
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// One setting of a display page. Type 0 holds a log buffer position (or a plain number),
    /// any other type a flag position; type 2 settings also carry a text VALUE.
    /// </summary>
    public class Valralio_Display_Page_Setting_300_500
    {
        public string label = "";
        public short value = 0;
        public byte type = 0;
        /// <summary>
        /// Choices as "|A|B|", where the setting offers a list.
        /// </summary>
        public string options = "";
        private string text_value = "";
        private List<object> reference_buffer;

        public Valralio_Display_Page_Setting_300_500(string _label, int _value)
        {
            label = _label;
            value = (short)_value;
        }

        public Valralio_Display_Page_Setting_300_500(string _label, string _options)
        {
            label = _label;
            options = _options;
        }

        public Valralio_Display_Page_Setting_300_500(string _label, int _type, string _value)
        {
            label = _label;
            type = (byte)_type;
            text_value = _value;
        }

        public Valralio_Display_Page_Setting_300_500(Valralio_Display_Page_Setting_300_500 source)
        {
            label = source.label;
            value = source.value;
            type = source.type;
            options = source.options;
            text_value = source.text_value;
            reference_buffer = source.reference_buffer;
        }

        public string VALUE
        {
            get { return text_value; }
            set { text_value = value; }
        }

        public void Set_Reference_Buffer(ref List<object> buffer)
        {
            reference_buffer = buffer;
        }
    }

    /// <summary>
    /// One device setting and its 8-byte record: value, minimum, maximum and step. A setting may
    /// name the function whose channel gives it its units.
    /// </summary>
    public class Valralio_Device_Setting
    {
        public string label = "";
        public string group = "";
        public short value = 0;
        public short min = short.MinValue;
        public short max = short.MaxValue;
        public short step = 1;
        public int FUNCTION = 0;
        public byte internal_units = 0;
        public byte display_units = 0;

        public Valralio_Device_Setting(string _label, int _value)
        {
            label = _label;
            value = (short)_value;
        }

        public Valralio_Device_Setting(string _label, string _group, int _value)
            : this(_label, _value)
        {
            group = _group;
        }

        public string LABEL { get { return label; } }

        public short Get_num_Value() { return value; }
        public short Get_num_Min() { return min; }
        public short Get_num_Max() { return max; }
        public short Get_num_Step() { return step; }

        public void Set_Values(short _value, short _min, short _max, short _step)
        {
            value = _value;
            min = _min;
            max = _max;
            step = _step;
        }

        /// <summary>
        /// Keeps the value inside minimum and maximum where those make a range.
        /// </summary>
        public void Verify_Setting()
        {
            if (min <= max)
            {
                if (value < min) value = min;
                if (value > max) value = max;
            }
        }

        public void Set_Setting_Units(byte _internal_units, byte _display_units)
        {
            internal_units = _internal_units;
            display_units = _display_units;
        }
    }
}
