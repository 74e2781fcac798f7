namespace Valralio.DataTypes
{
    /// <summary>
    /// Which bus a received item is converted from.
    /// </summary>
    public class Conversion
    {
        public const int CAN1_CONVERSION = 1;
        public const int CAN2_CONVERSION = 2;
        public const int RS232_CONVERSION = 3;
        public const int LIN_CUSTOM_CONVERSION = 4;
    }
}
