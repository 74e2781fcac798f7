namespace Valralio
{
    /// <summary>
    /// The texts the views show for chart titles, axes and the range band.
    /// </summary>
    public enum LanguageIndex
    {
        NAVIGATE_TITLE,
        NAVIGATE_TIME,
        AXIS_TIME,
        AXIS_DISTANCE,
        AXIS_RPM,
        AXIS_GROUND_SPEED,
        AXIS_DRIVE_SPEED,
        AXIS_FL_WHEEL_SPEED,
        AXIS_FR_WHEEL_SPEED,
        AXIS_RL_WHEEL_SPEED,
        AXIS_RR_WHEEL_SPEED,
        AXIS_MAP1,
        AXIS_TPS1
    }

    /// <summary>
    /// Looks up the text of a LanguageIndex entry.
    /// </summary>
    public static class lang
    {
        public static string language_entry(LanguageIndex index)
        {
            switch (index)
            {
                case LanguageIndex.NAVIGATE_TITLE: return "Navigation";
                // NAVIGATE_TIME and AXIS_TIME share the same text.
                case LanguageIndex.NAVIGATE_TIME: return "Time";
                case LanguageIndex.AXIS_TIME: return "Time";
                case LanguageIndex.AXIS_DISTANCE: return "Distance";
                case LanguageIndex.AXIS_RPM: return "RPM";
                case LanguageIndex.AXIS_GROUND_SPEED: return "Ground Speed";
                case LanguageIndex.AXIS_DRIVE_SPEED: return "Drive Speed";
                case LanguageIndex.AXIS_FL_WHEEL_SPEED: return "FL Wheel Speed";
                case LanguageIndex.AXIS_FR_WHEEL_SPEED: return "FR Wheel Speed";
                case LanguageIndex.AXIS_RL_WHEEL_SPEED: return "RL Wheel Speed";
                case LanguageIndex.AXIS_RR_WHEEL_SPEED: return "RR Wheel Speed";
                case LanguageIndex.AXIS_MAP1: return "MAP 1";
                // Besides AXIS_TPS1, the default also catches any unlisted value. A new enum entry
                // therefore needs its own case, or it shows "TPS 1".
                default: return "TPS 1";
            }
        }
    }
}
