using System;
using System.Collections.Generic;
using System.IO;

namespace Valralio.DataTypes
{
    /// <summary>
    /// One RS232 bus of a device: its hardware setup, the items it receives, its receive mode and
    /// the receive templates the device offers for it.
    /// </summary>
    public class RS232_Protocol
    {
        public RS232_Hardware hardware = new RS232_Hardware();
        public List<RS232_Data_Item> rx_list = new List<RS232_Data_Item>();
        public UInt16 rx_mode = 0;
        public List<RS232_RX_Protocol_Template> protocol_templates = new List<RS232_RX_Protocol_Template>();
        public List<object> refLogBuffer = new List<object>();

        /// <summary>
        /// Replaces the receive list with the items of a protocol file: one line per item, its
        /// 32-byte record as 64 hex digits.
        /// </summary>
        public static void Load_Read_Only_Protocol_From_File(string path, List<RS232_Data_Item> rx_list, int type)
        {
            rx_list.Clear();
            foreach (string line in File.ReadAllLines(path))
            {
                if (line.Trim().Length != 64)
                    continue;
                RS232_Data_Item item = new RS232_Data_Item();
                item.Build_Item_From_Raw_Data(Valralio.SDM.Valralio_Config.StringToByteArray(line.Trim()));
                item.type = type;
                rx_list.Add(item);
            }
        }
    }

    /// <summary>
    /// The setup of a serial port and its 32-byte device record: 0 port, 1 speed, 2 receive items,
    /// 3 editable, 4 details visible, 8-31 name.
    /// </summary>
    public class RS232_Hardware
    {
        public byte RS232_Port = 0;
        /// <summary>
        /// Valralio_Config.RS232SPEED_ codes.
        /// </summary>
        public byte RS232_Speed = 5;
        public byte RS232_RX_Items = 0;
        public byte RS232_Editable = 1;
        public byte RS232_Details_Visible = 1;
        public string name = "";

        public void Build_Item_From_Raw_Data(byte[] raw)
        {
            RS232_Port = raw[0];
            RS232_Speed = raw[1];
            RS232_RX_Items = raw[2];
            RS232_Editable = raw[3];
            RS232_Details_Visible = raw[4];
            name = "";
            for (int ch = 8; ch < 32 && raw[ch] != 0; ch++) name += (char)raw[ch];
        }

        public void Get_Item_In_Raw_Format(ref byte[] raw)
        {
            raw[0] = RS232_Port;
            raw[1] = RS232_Speed;
            raw[2] = RS232_RX_Items;
            raw[3] = RS232_Editable;
            raw[4] = RS232_Details_Visible;
            for (int ch = 8; ch < 32; ch++) raw[ch] = (ch - 8 < name.Length) ? (byte)name[ch - 8] : (byte)0;
        }
    }

    /// <summary>
    /// A receive template a device offers for a serial bus: its name and the rx_mode it sets.
    /// </summary>
    public class RS232_RX_Protocol_Template
    {
        public string name = "";
        public UInt16 value = 0;

        public RS232_RX_Protocol_Template(string _name, UInt16 _value)
        {
            name = _name;
            value = _value;
        }
    }
}
