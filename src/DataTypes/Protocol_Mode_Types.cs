namespace Valralio.DataTypes
{
    /// <summary>
    /// Receive modes of a CAN bus: the rx_mode the device classes' templates switch on. 0 receives
    /// nothing, 255 is the user's own list.
    /// </summary>
    public enum CAN_RX_Mode_Types : ushort
    {
        CAN_RX_MODE_NONE = 0,
        CAN_RX_MODE_AEM_INFINITY = 0x01,
        CAN_RX_MODE_AEM_SERIES2 = 0x02,
        CAN_RX_MODE_BMW_DME_DDE = 0x03,
        CAN_RX_MODE_DTA_S = 0x04,
        CAN_RX_MODE_ECUMASTER = 0x05,
        CAN_RX_MODE_EFI_EURO_1_96 = 0x06,
        CAN_RX_MODE_EFI_EURO4 = 0x07,
        CAN_RX_MODE_EMTRON = 0x08,
        CAN_RX_MODE_GENERIC_11BIT = 0x09,
        CAN_RX_MODE_HALTECH_V2 = 0x0A,
        CAN_RX_MODE_HALTECH_V1 = 0x0B,
        CAN_RX_MODE_LINK_G4_PLUS = 0x0C,
        CAN_RX_MODE_MBE_9A = 0x0D,
        CAN_RX_MODE_MECTRONIK_MKE1 = 0x0E,
        CAN_RX_MODE_MECTRONIK_MKE4 = 0x0F,
        CAN_RX_MODE_MECTRONIK_MKE6 = 0x10,
        CAN_RX_MODE_MEGASQUIRT = 0x11,
        CAN_RX_MODE_Motec_M800 = 0x12,
        CAN_RX_MODE_MAXXECU = 0x13,
        CAN_RX_MODE_MOTEC_M1 = 0x14,
        CAN_RX_MODE_SC_TORNADO = 0x15,
        CAN_RX_MODE_SYBELE = 0x16,
        CAN_RX_MODE_SYVECS_350Z = 0x17,
        CAN_RX_MODE_SYVECS_S6PLUS_997 = 0x18,
        CAN_RX_MODE_SYVECS_GTR = 0x19,
        CAN_RX_MODE_SYVECS_VALRALIO = 0x1A,
        CAN_RX_MODE_AEM_4CH_WIDEBAND = 0x1B,
        CAN_RX_MODE_BOSCH_ABS = 0x1C,
        CAN_RX_MODE_MOTEC_LTC = 0x1D,
        CAN_RX_MODE_HP_POWERBOX = 0x1E,
        CAN_RX_MODE_VALRALIO_KNOCK = 0x1F,
        CAN_RX_MODE_CUSTOM = 255
    }

    /// <summary>
    /// Receive modes of an RS232 bus, in step with the codes the templates are registered with.
    /// </summary>
    public enum RS232_RX_Mode_Types : ushort
    {
        RS232_RX_MODE_NONE = 0,
        RS232_RX_MODE_DTA_E48_P8 = 1,
        RS232_RX_MODE_AEM_SERIES2 = 2,
        RS232_RX_MODE_Link_Vipec = 3,
        RS232_RX_MODE_PMU2 = 4,
        RS232_RX_MODE_LINK_G4S = 5,
        RS232_RX_MODE_MOTEC_M4_M48 = 6,
        RS232_RX_MODE_EMU_BLACK = 7,
        RS232_RX_MODE_PECTEL_STACK = 8,
        RS232_RX_MODE_RACE_TECHNOLOGY = 9,
        RS232_RX_MODE_CUSTOM = 255
    }
}

namespace Valralio
{
    /// <summary>
    /// Serial packet modes as the SDM300 names them; the same codes as RS232_RX_Mode_Types.
    /// </summary>
    public enum enum_packet_mode : byte
    {
        RS232_NONE = 0,
        RS232_DTAe88p8 = 1,
        RS232_AEM2 = 2,
        RS232_VIPEC = 3,
        RS232_DTAe48 = 4,
        RS232_Motec_SDM = 5,
        RS232_Motec_M84 = 6,
        RS232_ECUMASTER = 7,
        RS232_PECTEL_STACK = 8,
        RS232_RACE_TECHNOLOGY = 9
    }
}
