using System;
using System.Collections.Generic;

namespace Valralio.DataTypes
{
    /// <summary>
    /// One parameter of the engine log, and its 4-byte device record: 0 type, 1 enable, 2-3 the
    /// source (a log position, or a flag as its position plus 3000).
    /// </summary>
    public partial class Engine_Log_Item
    {
        /// <summary>
        /// Size of one record. The raw array passed to either method must hold at least this many
        /// bytes.
        /// </summary>
        public const int bytes_in_fram = 4;

        public byte type = 0;
        public byte enabled = 0;
        public string label = "";
        public string units = "";
        public UInt16 source = 0;

        /// <summary>
        /// Stays null until Set_ref_config is called. Until then FUNCTION shows --.
        /// </summary>
        private Valralio.SDM.Valralio_Config ref_config;

        public Engine_Log_Item(byte _type, string _label, string _units)
        {
            type = _type;
            label = _label;
            units = _units;
        }

        public string PARAMETER { get { return label; } }

        public string FUNCTION
        {
            get
            {
                if (ref_config != null)
                {
                    // The first log buffer item whose reference_idx equals source gives the label.
                    // If nothing matches, FUNCTION shows --.
                    foreach (Data_Item item in ref_config.LogBuffer)
                    {
                        if (item.reference_idx == source)
                            return item.label;
                    }
                }
                return "--";
            }
        }

        public void Set_ref_config(Valralio.SDM.Valralio_Config config)
        {
            ref_config = config;
        }

        public void Build_Item_From_Raw_Data(byte[] raw)
        {
            type = raw[0];
            enabled = raw[1];
            source = Data_Item.TwoBytesToUShort(raw[2], raw[3]);
        }

        public void Get_Item_In_Raw_Format(ref byte[] raw)
        {
            raw[0] = type;
            raw[1] = enabled;
            Data_Item.TwoBytesFromUShort(source, out raw[2], out raw[3]);
        }
    }
}
