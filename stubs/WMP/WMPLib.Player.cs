// Stands in for the player's type library (WMPLib, part of a host program): the controls and
// settings interfaces that src/DataForms/UC_Video.cs calls on the player control.
namespace WMPLib
{
    /// <summary>
    /// Transport controls of the player.
    /// </summary>
    public interface IWMPControls2
    {
        /// <summary>
        /// Position in the media, in seconds.
        /// </summary>
        double currentPosition { get; set; }

        void play();

        void pause();

        /// <summary>
        /// Pauses and moves the given number of frames.
        /// </summary>
        void step(int lStep);
    }

    /// <summary>
    /// Player settings.
    /// </summary>
    public interface IWMPSettings
    {
        /// <summary>
        /// Whether the player starts playing when a file is opened.
        /// </summary>
        bool autoStart { get; set; }
    }
}
