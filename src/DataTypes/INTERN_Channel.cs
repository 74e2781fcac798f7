using System;

namespace Valralio.DataTypes
{
    /// <summary>
    /// A channel the device computes itself (voltages, times, status words), and its 16-byte
    /// device record: 0 enable, 1-2 function, 3-4 units. Label and units text are the device's own
    /// and are not stored.
    /// </summary>
    public class INTERN_Channel : Data_Item
    {
        public string units_text = "";

        public INTERN_Channel(string _label, string _units, UInt16 _function, byte _internal_units, byte _display_units)
        {
            label = _label;
            units_text = _units;
            function = _function;
            internal_units = _internal_units;
            display_units = _display_units;
        }

        public INTERN_Channel(string _label, string _units, UInt16 _function, byte _internal_units)
            : this(_label, _units, _function, _internal_units, 0)
        {
        }

        public override string SOURCE { get { return Valralio.Objects.Valralio_Strings.CORE_1; } }

        public string UNITS { get { return units_text; } }

        public void Build_Item_From_Raw_Data(byte[] raw)
        {
            enabled = raw[0];
            function = TwoBytesToUShort(raw[1], raw[2]);
            internal_units = raw[3];
            display_units = raw[4];
        }

        public void Get_Item_In_Raw_Format(ref byte[] raw)
        {
            raw[0] = enabled;
            TwoBytesFromUShort(function, out raw[1], out raw[2]);
            raw[3] = internal_units;
            raw[4] = display_units;
        }
    }
}
