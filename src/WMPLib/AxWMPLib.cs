/*
 * Two COM event sinks relay button-click and video start/end events into .NET: each event method
 * calls its matching public delegate field if one has been assigned, and does nothing otherwise.
 */
namespace WMPLib
{
    using System.Drawing.Design;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    /// <summary>
    /// With ClassInterfaceType.None, COM gets no generated class interface, so it can reach this
    /// object only through the event interface it implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IWMPButtonCtrlEvents_SinkHelper : IWMPButtonCtrlEvents
    {
        public int m_dwCookie = 0;
        public IWMPButtonCtrlEvents_onclickEventHandler m_onclickDelegate = null;

        internal IWMPButtonCtrlEvents_SinkHelper()
        {
        }

        public void onclick()
        {
            // A null delegate turns the event into a silent no-op instead of throwing.
            if (this.m_onclickDelegate != null)
            {
                this.m_onclickDelegate();
            }
        }
    }

    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class IWMPVideoCtrlEvents_SinkHelper : IWMPVideoCtrlEvents
    {
        public int m_dwCookie = 0;
        public IWMPVideoCtrlEvents_onvideoendEventHandler m_onvideoendDelegate = null;
        public IWMPVideoCtrlEvents_onvideostartEventHandler m_onvideostartDelegate = null;

        internal IWMPVideoCtrlEvents_SinkHelper()
        {
        }

        public void onvideoend()
        {
            if (this.m_onvideoendDelegate != null)
            {
                this.m_onvideoendDelegate();
            }
        }

        /// <summary>
        /// Start and end events use separate delegates, so assigning one leaves the other event
        /// ignored.
        /// </summary>
        public void onvideostart()
        {
            if (this.m_onvideostartDelegate != null)
            {
                this.m_onvideostartDelegate();
            }
        }
    }
}
