using System;
using System.Collections.Generic;
using System.IO;

namespace Valralio.DataTypes
{
    /// <summary>
    /// One CAN bus of a device: its hardware setup, the items it receives, the messages it sends,
    /// its receive mode and the receive templates the device offers for it.
    /// </summary>
    public class CAN_Protocol
    {
        public CAN_Hardware hardware = new CAN_Hardware();
        public List<CAN_Data_Item> rx_list = new List<CAN_Data_Item>();
        public List<CAN_TX_Message> tx_list = new List<CAN_TX_Message>();
        public UInt16 rx_mode = 0;
        public List<CAN_RX_Protocol_Template> protocol_templates = new List<CAN_RX_Protocol_Template>();
        public List<object> refLogBuffer = new List<object>();

        /// <summary>
        /// A copy with its own hardware, lists and entries, so adding, removing or editing items on
        /// it leaves this bus as it was.
        /// </summary>
        public CAN_Protocol Copy()
        {
            CAN_Protocol copy = (CAN_Protocol)this.MemberwiseClone();
            copy.hardware = (CAN_Hardware)hardware.MemberwiseCopy();
            copy.rx_list = rx_list.ConvertAll(item => (CAN_Data_Item)item.MemberwiseCopy());
            copy.tx_list = tx_list.ConvertAll(message => message.Copy());
            return copy;
        }

        /// <summary>
        /// Replaces the receive list of prot with the items of a protocol file: one line per item,
        /// its 32-byte record as 64 hex digits.
        /// </summary>
        public static void Load_Read_Only_Protocol_From_File(string path, ref CAN_Protocol prot)
        {
            prot.rx_list.Clear();
            foreach (string line in File.ReadAllLines(path))
            {
                if (line.Trim().Length != 64)
                    continue;
                CAN_Data_Item item = new CAN_Data_Item();
                item.Build_Item_From_Raw_Data(Valralio.SDM.Valralio_Config.StringToByteArray(line.Trim()));
                item.type = (prot.hardware.CAN_Port == 2) ? Conversion.CAN2_CONVERSION : Conversion.CAN1_CONVERSION;
                prot.rx_list.Add(item);
            }
        }
    }

    /// <summary>
    /// The setup of a CAN port and its 32-byte device record: 0 port, 1 speed, 2 extended id,
    /// 3 termination, 4 receive items, 5 transmit messages, 6 editable, 7 details visible,
    /// 8-31 name.
    /// </summary>
    public class CAN_Hardware
    {
        public byte CAN_Port = 0;
        /// <summary>
        /// Valralio_Config.CANSPEED_ codes.
        /// </summary>
        public byte CAN_Speed = 3;
        public byte CAN_Extended_ID = 0;
        public byte CAN_software_controlled_termination = 0;
        public byte CAN_RX_Items = 0;
        public byte CAN_TX_Messages = 0;
        public byte CAN_Editable = 1;
        public byte CAN_Details_Visible = 1;
        public string name = "";

        public string INFO { get { return name; } }

        public object MemberwiseCopy()
        {
            return MemberwiseClone();
        }

        public void Build_Item_From_Raw_Data(byte[] raw)
        {
            CAN_Port = raw[0];
            CAN_Speed = raw[1];
            CAN_Extended_ID = raw[2];
            CAN_software_controlled_termination = raw[3];
            CAN_RX_Items = raw[4];
            CAN_TX_Messages = raw[5];
            CAN_Editable = raw[6];
            CAN_Details_Visible = raw[7];
            name = "";
            for (int ch = 8; ch < 32 && raw[ch] != 0; ch++) name += (char)raw[ch];
        }

        public void Get_Item_In_Raw_Format(ref byte[] raw)
        {
            raw[0] = CAN_Port;
            raw[1] = CAN_Speed;
            raw[2] = CAN_Extended_ID;
            raw[3] = CAN_software_controlled_termination;
            raw[4] = CAN_RX_Items;
            raw[5] = CAN_TX_Messages;
            raw[6] = CAN_Editable;
            raw[7] = CAN_Details_Visible;
            for (int ch = 8; ch < 32; ch++) raw[ch] = (ch - 8 < name.Length) ? (byte)name[ch - 8] : (byte)0;
        }
    }
}
