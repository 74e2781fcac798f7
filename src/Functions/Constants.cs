namespace Valralio.Functions
{
    /// <summary>
    /// Fixed texts shared by the views.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Units of a crank-angle axis.
        /// </summary>
        public const string DEGREES_STRING = "Degrees";
    }
}
