namespace Valralio.DataForms
{
    public partial class UC_Histogram
    {
        /// <summary>
        /// Caption of the channel picker opened from the axis title.
        /// </summary>
        private const string caption_select_channel = "Select Channel";
    }
}
