namespace Valralio.Objects
{
    /// <summary>
    /// Names the configuration compile matches channels by.
    /// </summary>
    public static class Valralio_Strings
    {
        /// <summary>
        /// Channels are matched by exact text, so changing a value changes which channels match.
        /// </summary>
        public const string CORE_1 = "CORE 1";
        public const string User_Alarms = "User Alarms";
        public const string User_Flags_E = "User Flags E";
        public const string User_Flags_T = "User Flags T";
        public const string User_Flags_C = "User Flags C";
        public const string Weight = "Weight";
        public const string J1939_DM1 = "J1939 DM1";
        public const string J1939_DM2 = "J1939 DM2";
    }
}
