using System;
using System.Collections.Generic;

namespace Valralio.DataTypes
{
    /// <summary>
    /// The LIN bus of a device. It uses the serial hardware record and serial receive items.
    /// </summary>
    public class LIN_Protocol
    {
        public RS232_Hardware hardware = new RS232_Hardware();
        public List<RS232_Data_Item> rx_list = new List<RS232_Data_Item>();
        public UInt16 rx_mode = 0;
        public List<LIN_RX_Protocol_Template> protocol_templates = new List<LIN_RX_Protocol_Template>();
    }

    /// <summary>
    /// A receive template a device offers for a LIN bus: its name and the rx_mode it sets.
    /// </summary>
    public class LIN_RX_Protocol_Template
    {
        public string name = "";
        public UInt16 value = 0;

        public LIN_RX_Protocol_Template(string _name, UInt16 _value)
        {
            name = _name;
            value = _value;
        }
    }
}
