/*
 * Holds a named template with a 16-bit value and a list of settings; the settings type declares
 * only a parameterless constructor, so its list entries carry no data.
 */
using System;
using System.Collections.Generic;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace Valralio.DataTypes
{
    public class CAN_RX_Protocol_Template
    {
        public string name = "";
        public UInt16 value = 0;

        public List<CAN_RX_Protocol_Template_Setting> protocol_settings = new List<CAN_RX_Protocol_Template_Setting>();

        public CAN_RX_Protocol_Template()
        {
        }

        /// <summary>
        /// Sets only name and value; protocol_settings still starts empty from its field
        /// initializer.
        /// </summary>
        public CAN_RX_Protocol_Template(string _name, UInt16 _value)
        {
            name = _name;
            value = _value;
        }
    }

    public class CAN_RX_Protocol_Template_Setting
    {
        public CAN_RX_Protocol_Template_Setting()
        {
        }
    }
}
