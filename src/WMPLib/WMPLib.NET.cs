/*
 * Exposes the COM connection-point events of two WMPLib event interfaces as ordinary .NET events.
 * Each subscription creates its own sink helper object. The sink is registered with Advise on a
 * connection point that is looked up lazily, and the returned cookie is kept on the sink. Each
 * removal scans the sink list for a sink whose matching delegate equals the handler, unadvises it
 * with that cookie, and releases the connection point once the last sink is gone. Add and remove
 * share the connection point and the sink list, and both work under a lock on the provider
 * instance. Init calls into connectionPointContainer, so it needs to be non-null before the first
 * subscription.
 */
namespace WMPLib
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    internal sealed partial class IWMPRegionalButtonEvents_EventProvider : WMPLib.IWMPRegionalButtonEvents_Event, IDisposable
    {
        /// <summary>
        /// Used only by Init, to find the connection point for the event interface named by the
        /// identifier built there.
        /// </summary>
        private IConnectionPointContainer connectionPointContainer;

        /// <summary>
        /// Holds one sink per subscription. It is null until the first add, and null again after
        /// the last sink is removed.
        /// </summary>
        private ArrayList sinkHelpers;

        /// <summary>
        /// Null means the connection point was never looked up or has been released, and AddSink
        /// uses that to decide when to call Init.
        /// </summary>
        private IConnectionPoint connectionPoint;

        private void Init()
        {
            IConnectionPoint point = null;
            // Names the outgoing event interface; FindConnectionPoint takes it by ref.
            Guid eventsGuid = new Guid(new byte[] { 49, 141, 252, 80, 172, 103, 211, 17, 189, 76, 0, 192, 79, 110, 165, 174 });
            connectionPointContainer.FindConnectionPoint(ref eventsGuid, out point);
            connectionPoint = point;
            // Because a fresh list is created here, a re-initialisation after a full release
            // starts with no stale sinks.
            sinkHelpers = new ArrayList();
        }

        /// <summary>
        /// All twelve add accessors share this method, and attach writes the handler into the sink
        /// field for its event. Adding the same handler twice creates two sinks with two cookies,
        /// so a single remove drops only one of them.
        /// </summary>
        private void AddSink(Action<WMPLib.IWMPRegionalButtonEvents_SinkHelper> attach)
        {
            lock (this)
            {
                if (connectionPoint == null)
                {
                    Init();
                }
                WMPLib.IWMPRegionalButtonEvents_SinkHelper sink = new WMPLib.IWMPRegionalButtonEvents_SinkHelper();
                int cookie = 0;
                connectionPoint.Advise(sink, out cookie);
                // Keeping the cookie on the sink lets RemoveSink unadvise exactly this
                // registration.
                sink.m_dwCookie = cookie;
                attach(sink);
                sinkHelpers.Add(sink);
            }
        }

        /// <summary>
        /// getDelegate reads the field for the event being removed. A sink made for onclick
        /// therefore never matches an onblur removal, even when the delegate instance is the same.
        /// </summary>
        private void RemoveSink(Func<WMPLib.IWMPRegionalButtonEvents_SinkHelper, Delegate> getDelegate, Delegate handler)
        {
            lock (this)
            {
                // Removing before any add, or after the last sink was released, does nothing.
                if (sinkHelpers == null)
                {
                    return;
                }
                int count = sinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    WMPLib.IWMPRegionalButtonEvents_SinkHelper sink = (WMPLib.IWMPRegionalButtonEvents_SinkHelper)sinkHelpers[i];
                    Delegate current = getDelegate(sink);
                    // Delegate equality compares target and method, so an equal but separately
                    // created handler also matches. Only the first match is removed.
                    if (current != null && current.Equals(handler))
                    {
                        sinkHelpers.RemoveAt(i);
                        connectionPoint.Unadvise(sink.m_dwCookie);
                        // count was read before RemoveAt, so a value of 1 or less means the list
                        // is now empty. With one sink, count is 1, the list drops to 0 and the
                        // connection point is released; with three sinks, count is 3 and the
                        // connection point stays.
                        if (count <= 1)
                        {
                            // After this release, the next add finds connectionPoint null and
                            // calls Init again.
                            Marshal.ReleaseComObject(connectionPoint);
                            connectionPoint = null;
                            sinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The twelve event accessor pairs differ only in which sink field they write and read.
        /// </summary>
        public event WMPLib.IWMPRegionalButtonEvents_onblurEventHandler onblur
        {
            add { AddSink(sink => sink.m_onblurDelegate = value); }
            remove { RemoveSink(sink => sink.m_onblurDelegate, value); }
        }

        public event WMPLib.IWMPRegionalButtonEvents_onfocusEventHandler onfocus
        {
            add { AddSink(sink => sink.m_onfocusDelegate = value); }
            remove { RemoveSink(sink => sink.m_onfocusDelegate, value); }
        }

        public event WMPLib.IWMPRegionalButtonEvents_onclickEventHandler onclick
        {
            add { AddSink(sink => sink.m_onclickDelegate = value); }
            remove { RemoveSink(sink => sink.m_onclickDelegate, value); }
        }

        public event WMPLib.IWMPRegionalButtonEvents_ondblclickEventHandler ondblclick
        {
            add { AddSink(sink => sink.m_ondblclickDelegate = value); }
            remove { RemoveSink(sink => sink.m_ondblclickDelegate, value); }
        }

        public event WMPLib.IWMPRegionalButtonEvents_onmousedownEventHandler onmousedown
        {
            add { AddSink(sink => sink.m_onmousedownDelegate = value); }
            remove { RemoveSink(sink => sink.m_onmousedownDelegate, value); }
        }

        public event WMPLib.IWMPRegionalButtonEvents_onmouseupEventHandler onmouseup
        {
            add { AddSink(sink => sink.m_onmouseupDelegate = value); }
            remove { RemoveSink(sink => sink.m_onmouseupDelegate, value); }
        }

        public event WMPLib.IWMPRegionalButtonEvents_onmousemoveEventHandler onmousemove
        {
            add { AddSink(sink => sink.m_onmousemoveDelegate = value); }
            remove { RemoveSink(sink => sink.m_onmousemoveDelegate, value); }
        }

        public event WMPLib.IWMPRegionalButtonEvents_onmouseoverEventHandler onmouseover
        {
            add { AddSink(sink => sink.m_onmouseoverDelegate = value); }
            remove { RemoveSink(sink => sink.m_onmouseoverDelegate, value); }
        }

        public event WMPLib.IWMPRegionalButtonEvents_onmouseoutEventHandler onmouseout
        {
            add { AddSink(sink => sink.m_onmouseoutDelegate = value); }
            remove { RemoveSink(sink => sink.m_onmouseoutDelegate, value); }
        }

        public event WMPLib.IWMPRegionalButtonEvents_onkeypressEventHandler onkeypress
        {
            add { AddSink(sink => sink.m_onkeypressDelegate = value); }
            remove { RemoveSink(sink => sink.m_onkeypressDelegate, value); }
        }

        public event WMPLib.IWMPRegionalButtonEvents_onkeydownEventHandler onkeydown
        {
            add { AddSink(sink => sink.m_onkeydownDelegate = value); }
            remove { RemoveSink(sink => sink.m_onkeydownDelegate, value); }
        }

        public event WMPLib.IWMPRegionalButtonEvents_onkeyupEventHandler onkeyup
        {
            add { AddSink(sink => sink.m_onkeyupDelegate = value); }
            remove { RemoveSink(sink => sink.m_onkeyupDelegate, value); }
        }

        public void Dispose()
        {
            // There is no finalizer: this only suppresses finalization, and sinks stay advised.
            GC.SuppressFinalize(this);
        }
    }

    internal sealed partial class IWMPButtonCtrlEvents_EventProvider : WMPLib.IWMPButtonCtrlEvents_Event, IDisposable
    {
        private IConnectionPointContainer connectionPointContainer;

        private ArrayList sinkHelpers;

        private IConnectionPoint connectionPoint;

        /// <summary>
        /// Does the same lookup as the regional button provider, but for the button control event
        /// interface.
        /// </summary>
        private void Init()
        {
            IConnectionPoint point = null;
            Guid eventsGuid = new Guid(new byte[] { 247, 255, 23, 187, 146, 22, 85, 69, 145, 138, 106, 247, 191, 172, 237, 210 });
            connectionPointContainer.FindConnectionPoint(ref eventsGuid, out point);
            connectionPoint = point;
            sinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Inlines the logic of AddSink and RemoveSink for this provider's single event.
        /// </summary>
        public event WMPLib.IWMPButtonCtrlEvents_onclickEventHandler onclick
        {
            add
            {
                lock (this)
                {
                    if (connectionPoint == null)
                    {
                        Init();
                    }
                    WMPLib.IWMPButtonCtrlEvents_SinkHelper sink = new WMPLib.IWMPButtonCtrlEvents_SinkHelper();
                    int cookie = 0;
                    connectionPoint.Advise(sink, out cookie);
                    sink.m_dwCookie = cookie;
                    // As in AddSink, the handler is stored only after Advise has returned the
                    // cookie.
                    sink.m_onclickDelegate = value;
                    sinkHelpers.Add(sink);
                }
            }
            remove
            {
                lock (this)
                {
                    if (sinkHelpers == null)
                    {
                        return;
                    }
                    int count = sinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        WMPLib.IWMPButtonCtrlEvents_SinkHelper sink = (WMPLib.IWMPButtonCtrlEvents_SinkHelper)sinkHelpers[i];
                        if (sink.m_onclickDelegate != null && sink.m_onclickDelegate.Equals(value))
                        {
                            sinkHelpers.RemoveAt(i);
                            connectionPoint.Unadvise(sink.m_dwCookie);
                            // Uses the same pre-removal count rule: the connection point is
                            // released only when the removed sink was the last one.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                sinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
    }
}
