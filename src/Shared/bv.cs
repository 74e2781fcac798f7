// The lookup of the strings that the code hides. No decoder is written: eia(n) gives the number n
// as text, so every hidden string reads as its own number.
public static class bv
{
    public static string eia(int n)
    {
        return n.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    public const string CommaText = ",";
    public const string FontName = "Tahoma";
    public const string Text = "";
    public const string MoreText = "";
    public const string CompareModeActive = "CompareModeActive";
    public const string HistogramChannelIndex = "HistogramChannelIndex";
    public const string HistogramChannelFunction = "HistogramChannelFunction";
    public const string HistogramChannelName = "HistogramChannelName";
}

namespace Valralio.Objects
{
    public static class ExtensionMethods
    {
        public static string eia(int n)
        {
            return bv.eia(n);
        }
    }
}

// Files import this namespace for bv.
namespace Valralio.BinaryFunctions.BinaryFunctions.BinaryFunctions
{
}
