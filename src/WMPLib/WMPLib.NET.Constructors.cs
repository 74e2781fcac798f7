namespace WMPLib
{
    using System.Runtime.InteropServices.ComTypes;

    internal sealed partial class IWMPRegionalButtonEvents_EventProvider
    {
        /// <summary>
        /// Events of the player whose connection point container is given (the player control).
        /// </summary>
        public IWMPRegionalButtonEvents_EventProvider(IConnectionPointContainer container)
        {
            connectionPointContainer = container;
        }
    }

    internal sealed partial class IWMPButtonCtrlEvents_EventProvider
    {
        /// <summary>
        /// Events of the player whose connection point container is given (the player control).
        /// </summary>
        public IWMPButtonCtrlEvents_EventProvider(IConnectionPointContainer container)
        {
            connectionPointContainer = container;
        }
    }
}
