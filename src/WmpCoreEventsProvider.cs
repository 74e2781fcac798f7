/// <summary>
/// Exposes the player's core COM events as .NET events by connecting managed sink helpers to a
/// connection point obtained from the container given to the constructor. Nothing is connected
/// until the first handler is added. Each add accessor locks the instance, calls Init when no
/// connection point is held, advises a new WMPLib._WMPCoreEvents_SinkHelper, stores the returned
/// cookie and the handler on it, and appends it to sinkHelpers. Each remove accessor looks for the
/// first helper whose field for that event equals the handler and unadvises it by its cookie. When
/// that helper was the only one in the list, it also releases the connection point and nulls both
/// fields, so the next add starts over through Init. connectionPoint and sinkHelpers are therefore
/// set and cleared together, and every access to them happens under a Monitor lock on the provider
/// instance itself.
/// </summary>
internal sealed class WmpCoreEventsProvider : WMPLib._WMPCoreEvents_Event, System.IDisposable
{
    #region
    /// <summary>
    /// Source of the connection point. It is set once by the constructor and read only by Init, so
    /// it must be non-null before the first handler is added; otherwise Init throws
    /// NullReferenceException from inside that add accessor.
    /// </summary>
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer connectionPointContainer;

    /// <summary>
    /// Holds one entry per successful add, in subscription order, each a sink helper carrying its
    /// cookie and one handler. It is null before the first add and again after the last helper is
    /// removed, which is how remove accessors tell there is nothing to search.
    /// </summary>
    private System.Collections.ArrayList sinkHelpers;

    /// <summary>
    /// The connection point that all helpers are advised on. It is null until Init runs and again
    /// after the last remove releases it. Add accessors test this field, not sinkHelpers, to decide
    /// whether Init must run first.
    /// </summary>
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint;

    /// <summary>
    /// Events of the player whose connection point container is given (the player control).
    /// </summary>
    public WmpCoreEventsProvider(System.Runtime.InteropServices.ComTypes.IConnectionPointContainer container)
    {
        // Only stores the container and makes no COM call. A container that cannot supply the
        // connection point therefore shows up only when the first handler is added to any event.
        this.connectionPointContainer = container;
    }

    /// <summary>
    /// Called only from add accessors, with the instance lock held and connectionPoint null. It
    /// looks up the connection point for one fixed interface ID and starts an empty helper list. It
    /// replaces sinkHelpers outright, so it must never run while helpers are registered; the null
    /// test in each add ensures this, because both fields are always cleared together.
    /// </summary>
    private void Init()
    {
        System.Runtime.InteropServices.ComTypes.IConnectionPoint point = null;
        System.Guid iid;
        // These sixteen bytes are the interface ID of the event interface to connect to, passed
        // unchanged to the Guid constructor below.
        byte[] iidBytes = new byte[16];
        iidBytes[0] = 150;
        iidBytes[1] = 202;
        iidBytes[2] = 76;
        iidBytes[3] = 216;
        iidBytes[4] = 226;
        iidBytes[5] = 204;
        iidBytes[6] = 210;
        iidBytes[7] = 17;
        iidBytes[8] = 158;
        iidBytes[9] = 204;
        iidBytes[10] = 0;
        iidBytes[11] = 0;
        iidBytes[12] = 248;
        iidBytes[13] = 8;
        iidBytes[14] = 89;
        iidBytes[15] = 129;
        // The byte-array Guid constructor reads the first four bytes as a little-endian 32-bit
        // value and the next two pairs as little-endian 16-bit values, then keeps the last eight
        // bytes in order. The array is therefore in that layout, not in the order of the usual
        // printed form.
        iid = new System.Guid(iidBytes);
        // Asks the container for the connection point matching that ID. A failing result surfaces
        // as an exception that leaves the add accessor before any helper is created, and the
        // accessor's finally still releases the lock.
        this.connectionPointContainer.FindConnectionPoint(ref iid, out point);
        this.connectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)point;
        // A fresh, empty list is created together with the connection point, so a helper list
        // exists exactly when a connection point is held.
        this.sinkHelpers = new System.Collections.ArrayList();
    }
    #endregion

    #region События
    #region OpenStateChange
    /// <summary>
    /// Handlers for this event are kept in m_OpenStateChangeDelegate of their own sink helper.
    /// Every other event below repeats this add/remove pair, changing only which helper field it
    /// reads and writes.
    /// </summary>
    public event WMPLib._WMPCoreEvents_OpenStateChangeEventHandler OpenStateChange
    {
        // WindowsMediaPlayer поддерживает триггер OpenStateChange
        add
        {
            // Monitor.Enter sets this flag to true only once the lock is actually held, so the
            // finally exits the monitor only if it was entered.
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                // This runs on the first subscription, or on the first one after the last helper
                // was removed. Init finds the connection point and creates sinkHelpers before
                // either is used below.
                if (this.connectionPoint == null)
                    this.Init();
                // Every add gets its own helper and its own Advise call, even when handlers are
                // already registered. Five subscriptions spread over any events therefore mean
                // five advised sinks on one connection point.
                WMPLib._WMPCoreEvents_SinkHelper helper = new WMPLib._WMPCoreEvents_SinkHelper();
                int cookie = 0;
                // Advise registers the helper with the player as an event sink and returns a
                // cookie identifying that connection. If it throws, the helper is never stored and
                // the provider's state is unchanged.
                this.connectionPoint.Advise((object)helper, out cookie);
                // The cookie is kept on the helper because the remove accessor must pass exactly
                // this value to Unadvise to disconnect it.
                helper.m_dwCookie = cookie;
                helper.m_OpenStateChangeDelegate = value;
                // The helper is appended only after Advise succeeded, so the list holds only
                // advised helpers. Adding the same handler twice yields two helpers, and each
                // remove takes away one of them.
                this.sinkHelpers.Add((object)helper);
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }

        // WindowsMediaPlayer поддерживает триггер OpenStateChange
        remove
        {
            int count;
            int index;
            WMPLib._WMPCoreEvents_SinkHelper helper;
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                // A remove before any add, or after the last helper was dropped, finds the list
                // null and returns at once. The return is inside the try, so the finally still
                // releases the lock.
                if (this.sinkHelpers == null)
                    return;
                // The count is read once. It is a safe loop bound because the loop ends right
                // after the single RemoveAt it can perform, so the shrunken list is never indexed
                // past its end.
                count = this.sinkHelpers.Count;
                for (index = 0; index < count; index++)
                {
                    helper = (WMPLib._WMPCoreEvents_SinkHelper)this.sinkHelpers[index];
                    // Matches the first helper whose field for this event is set and equal to
                    // value. Delegate Equals compares target and method, so a separately created
                    // delegate for the same method and object still matches. Helpers for other
                    // events are skipped whenever this field is null on them.
                    if (helper.m_OpenStateChangeDelegate != null && helper.m_OpenStateChangeDelegate.Equals((object)value))
                    {
                        // The helper leaves the list before Unadvise runs, so it is already gone
                        // from the list even if Unadvise throws.
                        this.sinkHelpers.RemoveAt(index);
                        this.connectionPoint.Unadvise(helper.m_dwCookie);
                        // count is the size before removal, so this branch runs only when the
                        // removed helper was the sole entry. With list [A], count is 1 and the
                        // whole connection is released. With [A, B] and A removed, count is 2, so
                        // B stays advised and the connection point is kept.
                        if (count <= 1)
                        {
                            // ReleaseComObject drops this wrapper's reference to the connection
                            // point. Nulling both fields afterwards makes the next add call Init
                            // to look it up again.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.connectionPoint);
                            this.connectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            this.sinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        // Only the first match is removed, so a handler that was added twice needs
                        // two removes to be fully disconnected.
                        break;
                    }
                }
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }
    }
    #endregion

    #region PlayStateChange
    /// <summary>
    /// Handlers go into m_PlayStateChangeDelegate. A handler added here is never found by removals
    /// from other events, because each remove checks only its own helper field.
    /// </summary>
    public event WMPLib._WMPCoreEvents_PlayStateChangeEventHandler PlayStateChange
    {
        // WindowsMediaPlayer поддерживает триггер PlayStateChange
        add
        {
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                // A null connectionPoint is the only trigger for Init. sinkHelpers need not be
                // checked as well, since it is created and cleared in the same steps.
                if (this.connectionPoint == null)
                    this.Init();
                WMPLib._WMPCoreEvents_SinkHelper helper = new WMPLib._WMPCoreEvents_SinkHelper();
                int cookie = 0;
                // Advise happens while the lock is held, so a concurrent remove cannot release
                // connectionPoint between the null test above and this call.
                this.connectionPoint.Advise((object)helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the PlayStateChange field is set on this helper, which is what lets remove
                // accessors for other events pass over it.
                helper.m_PlayStateChangeDelegate = value;
                this.sinkHelpers.Add((object)helper);
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }

        // WindowsMediaPlayer поддерживает триггер PlayStateChange
        remove
        {
            int count;
            int index;
            WMPLib._WMPCoreEvents_SinkHelper helper;
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                // A null list means no connection point is held either, so there is nothing to
                // unadvise or release.
                if (this.sinkHelpers == null)
                    return;
                count = this.sinkHelpers.Count;
                for (index = 0; index < count; index++)
                {
                    helper = (WMPLib._WMPCoreEvents_SinkHelper)this.sinkHelpers[index];
                    // Example: the list is [H1 added via OpenStateChange, H2 added via
                    // PlayStateChange with handler P]. Removing P skips H1 when its
                    // PlayStateChange field is null and matches H2 at index 1.
                    if (helper.m_PlayStateChangeDelegate != null && helper.m_PlayStateChangeDelegate.Equals((object)value))
                    {
                        this.sinkHelpers.RemoveAt(index);
                        this.connectionPoint.Unadvise(helper.m_dwCookie);
                        // Continuing that example, count was 2, so H1 stays advised and
                        // connectionPoint and sinkHelpers are kept.
                        if (count <= 1)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.connectionPoint);
                            this.connectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            this.sinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        break;
                    }
                }
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }
    }
    #endregion

    #region AudioLanguageChange
    /// <summary>
    /// Handlers go into m_AudioLanguageChangeDelegate of a dedicated helper advised on the shared
    /// connection point.
    /// </summary>
    public event WMPLib._WMPCoreEvents_AudioLanguageChangeEventHandler AudioLanguageChange
    {
        // WindowsMediaPlayer поддерживает триггер AudioLanguageChange
        add
        {
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                // If an earlier remove released everything, this is where the connection point is
                // looked up again and a new helper list is started.
                if (this.connectionPoint == null)
                    this.Init();
                WMPLib._WMPCoreEvents_SinkHelper helper = new WMPLib._WMPCoreEvents_SinkHelper();
                int cookie = 0;
                // Each helper gets its own cookie from this call. The class never reuses the
                // cookie of a removed helper; it is discarded along with the helper.
                this.connectionPoint.Advise((object)helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_AudioLanguageChangeDelegate = value;
                // The list keeps subscription order, and that order decides which of two equal
                // handlers a later remove finds first.
                this.sinkHelpers.Add((object)helper);
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }

        // WindowsMediaPlayer поддерживает триггер AudioLanguageChange
        remove
        {
            int count;
            int index;
            WMPLib._WMPCoreEvents_SinkHelper helper;
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                if (this.sinkHelpers == null)
                    return;
                // The count is taken under the lock, so no add or remove on another thread can
                // change the list while it is scanned.
                count = this.sinkHelpers.Count;
                for (index = 0; index < count; index++)
                {
                    helper = (WMPLib._WMPCoreEvents_SinkHelper)this.sinkHelpers[index];
                    if (helper.m_AudioLanguageChangeDelegate != null && helper.m_AudioLanguageChangeDelegate.Equals((object)value))
                    {
                        this.sinkHelpers.RemoveAt(index);
                        // Disconnects only this helper, by its cookie. All other helpers, whether
                        // for this event or others, stay advised.
                        this.connectionPoint.Unadvise(helper.m_dwCookie);
                        // Example: if a single AudioLanguageChange handler was the only
                        // subscription, count is 1 here and the connection point is released along
                        // with the list.
                        if (count <= 1)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.connectionPoint);
                            this.connectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            this.sinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        break;
                    }
                }
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }
    }
    #endregion

    #region StatusChange
    /// <summary>
    /// Handlers go into m_StatusChangeDelegate. Apart from that field, these accessors match those
    /// of every other event in the class.
    /// </summary>
    public event WMPLib._WMPCoreEvents_StatusChangeEventHandler StatusChange
    {
        // WindowsMediaPlayer поддерживает триггер StatusChange
        add
        {
            bool flag = default;
            try
            {
                // The lock object is the provider instance itself, so adds and removes for all
                // events of one provider are serialized against each other.
                System.Threading.Monitor.Enter((object)this, ref flag);
                if (this.connectionPoint == null)
                    this.Init();
                WMPLib._WMPCoreEvents_SinkHelper helper = new WMPLib._WMPCoreEvents_SinkHelper();
                int cookie = 0;
                this.connectionPoint.Advise((object)helper, out cookie);
                helper.m_dwCookie = cookie;
                // The handler is stored on the helper after Advise returns. The helper and its
                // handler become reachable to later removes only once the helper is appended to
                // the list.
                helper.m_StatusChangeDelegate = value;
                this.sinkHelpers.Add((object)helper);
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }

        // WindowsMediaPlayer поддерживает триггер StatusChange
        remove
        {
            int count;
            int index;
            WMPLib._WMPCoreEvents_SinkHelper helper;
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                // If no helper list exists, removing a StatusChange handler does nothing and
                // throws nothing.
                if (this.sinkHelpers == null)
                    return;
                count = this.sinkHelpers.Count;
                for (index = 0; index < count; index++)
                {
                    helper = (WMPLib._WMPCoreEvents_SinkHelper)this.sinkHelpers[index];
                    if (helper.m_StatusChangeDelegate != null && helper.m_StatusChangeDelegate.Equals((object)value))
                    {
                        // RemoveAt shifts the later helpers down by one. That is harmless here
                        // because the loop breaks before reading another index.
                        this.sinkHelpers.RemoveAt(index);
                        this.connectionPoint.Unadvise(helper.m_dwCookie);
                        if (count <= 1)
                        {
                            // The connection point is released only when the list had exactly one
                            // helper, whichever event that helper belonged to.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.connectionPoint);
                            this.connectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            this.sinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        break;
                    }
                }
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }
    }
    #endregion

    #region ScriptCommand
    /// <summary>
    /// Handlers go into m_ScriptCommandDelegate; subscribing and unsubscribing go through the same
    /// lock and helper list as every other event.
    /// </summary>
    public event WMPLib._WMPCoreEvents_ScriptCommandEventHandler ScriptCommand
    {
        // WindowsMediaPlayer поддерживает триггер ScriptCommand
        add
        {
            // The flag starts false, so if Monitor.Enter throws before taking the lock, the
            // finally does not try to exit a monitor it never entered.
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                if (this.connectionPoint == null)
                    this.Init();
                WMPLib._WMPCoreEvents_SinkHelper helper = new WMPLib._WMPCoreEvents_SinkHelper();
                int cookie = 0;
                this.connectionPoint.Advise((object)helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ScriptCommandDelegate = value;
                // After this line the helper counts toward the list size used by remove accessors
                // to decide when to release the connection point.
                this.sinkHelpers.Add((object)helper);
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }

        // WindowsMediaPlayer поддерживает триггер ScriptCommand
        remove
        {
            int count;
            int index;
            WMPLib._WMPCoreEvents_SinkHelper helper;
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                if (this.sinkHelpers == null)
                    return;
                count = this.sinkHelpers.Count;
                // The scan runs over all helpers, not just ScriptCommand ones, because the list is
                // shared by every event.
                for (index = 0; index < count; index++)
                {
                    helper = (WMPLib._WMPCoreEvents_SinkHelper)this.sinkHelpers[index];
                    // Removing a handler that was never added to ScriptCommand finds no match, so
                    // the loop ends without changing anything.
                    if (helper.m_ScriptCommandDelegate != null && helper.m_ScriptCommandDelegate.Equals((object)value))
                    {
                        this.sinkHelpers.RemoveAt(index);
                        this.connectionPoint.Unadvise(helper.m_dwCookie);
                        // Example: ScriptCommand then Buffering were each subscribed once.
                        // Removing the ScriptCommand handler sees count 2 and keeps the
                        // connection; a later removal of the Buffering handler sees count 1 and
                        // releases it.
                        if (count <= 1)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.connectionPoint);
                            this.connectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            this.sinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        break;
                    }
                }
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }
    }
    #endregion

    #region NewStream
    /// <summary>
    /// Handlers go into m_NewStreamDelegate on a helper of their own.
    /// </summary>
    public event WMPLib._WMPCoreEvents_NewStreamEventHandler NewStream
    {
        // WindowsMediaPlayer поддерживает триггер NewStream
        add
        {
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                if (this.connectionPoint == null)
                    this.Init();
                WMPLib._WMPCoreEvents_SinkHelper helper = new WMPLib._WMPCoreEvents_SinkHelper();
                int cookie = 0;
                // A new connection is made on the same connection point for this one handler; it
                // is not merged with helpers created for other events.
                this.connectionPoint.Advise((object)helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_NewStreamDelegate = value;
                this.sinkHelpers.Add((object)helper);
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }

        // WindowsMediaPlayer поддерживает триггер NewStream
        remove
        {
            int count;
            int index;
            WMPLib._WMPCoreEvents_SinkHelper helper;
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                // A null list also means connectionPoint is null, so returning early avoids
                // calling Unadvise on a released connection point.
                if (this.sinkHelpers == null)
                    return;
                count = this.sinkHelpers.Count;
                for (index = 0; index < count; index++)
                {
                    helper = (WMPLib._WMPCoreEvents_SinkHelper)this.sinkHelpers[index];
                    if (helper.m_NewStreamDelegate != null && helper.m_NewStreamDelegate.Equals((object)value))
                    {
                        this.sinkHelpers.RemoveAt(index);
                        // Uses the cookie saved at add time; the helper's position in the list
                        // plays no part in disconnecting it.
                        this.connectionPoint.Unadvise(helper.m_dwCookie);
                        if (count <= 1)
                        {
                            // After this release, connectionPoint is set to null right below,
                            // which is the state an add checks before calling Init again.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.connectionPoint);
                            this.connectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            this.sinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        break;
                    }
                }
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }
    }
    #endregion

    #region Disconnect
    /// <summary>
    /// Handlers go into m_DisconnectDelegate; this is an ordinary subscription through the shared
    /// helper list, independent of the COM Unadvise calls made by remove accessors.
    /// </summary>
    public event WMPLib._WMPCoreEvents_DisconnectEventHandler Disconnect
    {
        // WindowsMediaPlayer поддерживает триггер Disconnect
        add
        {
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                // Adding a Disconnect handler is enough by itself to create the connection, even
                // if no other event has subscribers.
                if (this.connectionPoint == null)
                    this.Init();
                WMPLib._WMPCoreEvents_SinkHelper helper = new WMPLib._WMPCoreEvents_SinkHelper();
                int cookie = 0;
                this.connectionPoint.Advise((object)helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only this helper's Disconnect field is assigned, so removals for other events
                // will skip it when their own field on it is null.
                helper.m_DisconnectDelegate = value;
                this.sinkHelpers.Add((object)helper);
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }

        // WindowsMediaPlayer поддерживает триггер Disconnect
        remove
        {
            int count;
            int index;
            WMPLib._WMPCoreEvents_SinkHelper helper;
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                if (this.sinkHelpers == null)
                    return;
                count = this.sinkHelpers.Count;
                for (index = 0; index < count; index++)
                {
                    helper = (WMPLib._WMPCoreEvents_SinkHelper)this.sinkHelpers[index];
                    // A null value never matches, because the test requires a non-null stored
                    // handler first, so removing null leaves the list unchanged.
                    if (helper.m_DisconnectDelegate != null && helper.m_DisconnectDelegate.Equals((object)value))
                    {
                        this.sinkHelpers.RemoveAt(index);
                        this.connectionPoint.Unadvise(helper.m_dwCookie);
                        // With two Disconnect handlers D1 and D2 added in that order, removing D1
                        // sees count 2 and keeps the connection. Removing D2 afterwards sees count
                        // 1 and releases it.
                        if (count <= 1)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.connectionPoint);
                            this.connectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            this.sinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        break;
                    }
                }
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }
    }
    #endregion

    #region Buffering
    /// <summary>
    /// Handlers go into m_BufferingDelegate of a dedicated sink helper.
    /// </summary>
    public event WMPLib._WMPCoreEvents_BufferingEventHandler Buffering
    {
        // WindowsMediaPlayer поддерживает триггер Buffering
        add
        {
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                if (this.connectionPoint == null)
                    this.Init();
                // A helper is never shared between subscriptions; each one carries exactly one
                // cookie and one handler.
                WMPLib._WMPCoreEvents_SinkHelper helper = new WMPLib._WMPCoreEvents_SinkHelper();
                int cookie = 0;
                this.connectionPoint.Advise((object)helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_BufferingDelegate = value;
                this.sinkHelpers.Add((object)helper);
            }
            finally
            {
                // Runs on both normal exit and exceptions, and exits only if the lock was taken,
                // so a failing Advise cannot leave the instance locked.
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }

        // WindowsMediaPlayer поддерживает триггер Buffering
        remove
        {
            int count;
            int index;
            WMPLib._WMPCoreEvents_SinkHelper helper;
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                if (this.sinkHelpers == null)
                    return;
                // Example: the list holds 3 helpers and the Buffering handler is at index 1. count
                // is 3, the match is found on the second pass, and after removal 2 helpers remain.
                count = this.sinkHelpers.Count;
                for (index = 0; index < count; index++)
                {
                    helper = (WMPLib._WMPCoreEvents_SinkHelper)this.sinkHelpers[index];
                    if (helper.m_BufferingDelegate != null && helper.m_BufferingDelegate.Equals((object)value))
                    {
                        // The helper leaves the list first, so later removes cannot find it again
                        // even if the Unadvise below fails.
                        this.sinkHelpers.RemoveAt(index);
                        this.connectionPoint.Unadvise(helper.m_dwCookie);
                        if (count <= 1)
                        {
                            // The last helper is gone, so the connection point reference is given
                            // up. Any later remove returns early until an add reconnects.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.connectionPoint);
                            this.connectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            this.sinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        break;
                    }
                }
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }
    }
    #endregion

    #region Error
    /// <summary>
    /// Handlers go into m_ErrorDelegate; adding and removing them follows the same lock, Advise and
    /// cookie steps as every other event here.
    /// </summary>
    public event WMPLib._WMPCoreEvents_ErrorEventHandler Error
    {
        // WindowsMediaPlayer поддерживает триггер Error
        add
        {
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                if (this.connectionPoint == null)
                    this.Init();
                WMPLib._WMPCoreEvents_SinkHelper helper = new WMPLib._WMPCoreEvents_SinkHelper();
                int cookie = 0;
                // If Advise throws, the exception reaches the subscriber and no helper is stored,
                // so a later removal of the same handler finds nothing to remove.
                this.connectionPoint.Advise((object)helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ErrorDelegate = value;
                this.sinkHelpers.Add((object)helper);
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }

        // WindowsMediaPlayer поддерживает триггер Error
        remove
        {
            int count;
            int index;
            WMPLib._WMPCoreEvents_SinkHelper helper;
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                // Removing an Error handler when nothing was ever subscribed returns here without
                // touching the container.
                if (this.sinkHelpers == null)
                    return;
                count = this.sinkHelpers.Count;
                for (index = 0; index < count; index++)
                {
                    helper = (WMPLib._WMPCoreEvents_SinkHelper)this.sinkHelpers[index];
                    // Delegate equality is by target and method. Two handlers bound to the same
                    // method on different objects are different, and only the one whose target
                    // matches is removed.
                    if (helper.m_ErrorDelegate != null && helper.m_ErrorDelegate.Equals((object)value))
                    {
                        this.sinkHelpers.RemoveAt(index);
                        this.connectionPoint.Unadvise(helper.m_dwCookie);
                        // The count was read before RemoveAt, so a value of 1 here means the list
                        // is now empty.
                        if (count <= 1)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.connectionPoint);
                            this.connectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            this.sinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        break;
                    }
                }
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }
    }
    #endregion

    #region Warning
    /// <summary>
    /// Handlers go into m_WarningDelegate of their own helper.
    /// </summary>
    public event WMPLib._WMPCoreEvents_WarningEventHandler Warning
    {
        // WindowsMediaPlayer поддерживает триггер Warning
        add
        {
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                // Init runs under the same lock as the check, so two threads adding their first
                // handlers at once cannot both create a connection point.
                if (this.connectionPoint == null)
                    this.Init();
                WMPLib._WMPCoreEvents_SinkHelper helper = new WMPLib._WMPCoreEvents_SinkHelper();
                int cookie = 0;
                this.connectionPoint.Advise((object)helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_WarningDelegate = value;
                // Appended last, after the cookie and handler are stored, so a helper in the list
                // always has both set.
                this.sinkHelpers.Add((object)helper);
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }

        // WindowsMediaPlayer поддерживает триггер Warning
        remove
        {
            int count;
            int index;
            WMPLib._WMPCoreEvents_SinkHelper helper;
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                if (this.sinkHelpers == null)
                    return;
                count = this.sinkHelpers.Count;
                // Stops at the first match; helpers further along the list are neither inspected
                // nor changed.
                for (index = 0; index < count; index++)
                {
                    helper = (WMPLib._WMPCoreEvents_SinkHelper)this.sinkHelpers[index];
                    if (helper.m_WarningDelegate != null && helper.m_WarningDelegate.Equals((object)value))
                    {
                        this.sinkHelpers.RemoveAt(index);
                        // Unadvise disconnects only this helper's connection, so other Warning
                        // handlers, each on its own helper, remain connected.
                        this.connectionPoint.Unadvise(helper.m_dwCookie);
                        if (count <= 1)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.connectionPoint);
                            this.connectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            // Setting sinkHelpers to null rather than leaving an empty list keeps
                            // the remove accessors' null test meaningful for "nothing connected".
                            this.sinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        break;
                    }
                }
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }
    }
    #endregion

    #region EndOfStream
    /// <summary>
    /// Handlers go into m_EndOfStreamDelegate.
    /// </summary>
    public event WMPLib._WMPCoreEvents_EndOfStreamEventHandler EndOfStream
    {
        // WindowsMediaPlayer поддерживает триггер EndOfStream
        add
        {
            bool flag = default;
            try
            {
                // Passing the flag by ref lets the finally know whether the lock was really taken,
                // even if an exception occurs during Enter.
                System.Threading.Monitor.Enter((object)this, ref flag);
                if (this.connectionPoint == null)
                    this.Init();
                WMPLib._WMPCoreEvents_SinkHelper helper = new WMPLib._WMPCoreEvents_SinkHelper();
                int cookie = 0;
                this.connectionPoint.Advise((object)helper, out cookie);
                helper.m_dwCookie = cookie;
                // The handler is stored as given; a null value is stored as null, and such a
                // helper is never matched by a remove because the remove test requires a non-null
                // field.
                helper.m_EndOfStreamDelegate = value;
                this.sinkHelpers.Add((object)helper);
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }

        // WindowsMediaPlayer поддерживает триггер EndOfStream
        remove
        {
            int count;
            int index;
            WMPLib._WMPCoreEvents_SinkHelper helper;
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                if (this.sinkHelpers == null)
                    return;
                // The loop bound is fixed here; the break after RemoveAt keeps it from running
                // past the list's new end.
                count = this.sinkHelpers.Count;
                for (index = 0; index < count; index++)
                {
                    helper = (WMPLib._WMPCoreEvents_SinkHelper)this.sinkHelpers[index];
                    if (helper.m_EndOfStreamDelegate != null && helper.m_EndOfStreamDelegate.Equals((object)value))
                    {
                        // Once removed from the list, this helper no longer counts toward the size
                        // that later removes compare against 1.
                        this.sinkHelpers.RemoveAt(index);
                        this.connectionPoint.Unadvise(helper.m_dwCookie);
                        if (count <= 1)
                        {
                            // Releasing happens only on the path where the removed helper was the
                            // last one; otherwise the connection point stays held for the
                            // remaining helpers.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.connectionPoint);
                            this.connectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            this.sinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        break;
                    }
                }
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }
    }
    #endregion

    #region PositionChange
    /// <summary>
    /// Handlers go into m_PositionChangeDelegate, each on a helper of its own.
    /// </summary>
    public event WMPLib._WMPCoreEvents_PositionChangeEventHandler PositionChange
    {
        // WindowsMediaPlayer поддерживает триггер PositionChange
        add
        {
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                if (this.connectionPoint == null)
                    this.Init();
                WMPLib._WMPCoreEvents_SinkHelper helper = new WMPLib._WMPCoreEvents_SinkHelper();
                int cookie = 0;
                // The returned cookie is the only handle this class keeps for later disconnecting
                // this subscription.
                this.connectionPoint.Advise((object)helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_PositionChangeDelegate = value;
                this.sinkHelpers.Add((object)helper);
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }

        // WindowsMediaPlayer поддерживает триггер PositionChange
        remove
        {
            int count;
            int index;
            WMPLib._WMPCoreEvents_SinkHelper helper;
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                // Returning early when the list is null also covers a provider that never had any
                // handler added.
                if (this.sinkHelpers == null)
                    return;
                count = this.sinkHelpers.Count;
                for (index = 0; index < count; index++)
                {
                    helper = (WMPLib._WMPCoreEvents_SinkHelper)this.sinkHelpers[index];
                    // Example: PositionChange handler Q was added twice, giving helpers at indexes
                    // 0 and 2. One removal of Q drops only index 0, and the helper at index 2
                    // keeps receiving.
                    if (helper.m_PositionChangeDelegate != null && helper.m_PositionChangeDelegate.Equals((object)value))
                    {
                        this.sinkHelpers.RemoveAt(index);
                        this.connectionPoint.Unadvise(helper.m_dwCookie);
                        // In that example count is 3, so nothing is released and the remaining two
                        // helpers stay connected.
                        if (count <= 1)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.connectionPoint);
                            this.connectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            this.sinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        break;
                    }
                }
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }
    }
    #endregion

    #region MarkerHit
    /// <summary>
    /// Handlers go into m_MarkerHitDelegate.
    /// </summary>
    public event WMPLib._WMPCoreEvents_MarkerHitEventHandler MarkerHit
    {
        // WindowsMediaPlayer поддерживает триггер MarkerHit
        add
        {
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                if (this.connectionPoint == null)
                    this.Init();
                // Creating the helper before Advise lets it be handed to the connection point as
                // the sink object.
                WMPLib._WMPCoreEvents_SinkHelper helper = new WMPLib._WMPCoreEvents_SinkHelper();
                int cookie = 0;
                this.connectionPoint.Advise((object)helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_MarkerHitDelegate = value;
                this.sinkHelpers.Add((object)helper);
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }

        // WindowsMediaPlayer поддерживает триггер MarkerHit
        remove
        {
            int count;
            int index;
            WMPLib._WMPCoreEvents_SinkHelper helper;
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                // Nothing is connected when the list is null, so there is no state to update.
                if (this.sinkHelpers == null)
                    return;
                count = this.sinkHelpers.Count;
                for (index = 0; index < count; index++)
                {
                    helper = (WMPLib._WMPCoreEvents_SinkHelper)this.sinkHelpers[index];
                    // Only helpers whose MarkerHit field holds a delegate equal to value can
                    // match; handlers for other events stored on other helpers are ignored.
                    if (helper.m_MarkerHitDelegate != null && helper.m_MarkerHitDelegate.Equals((object)value))
                    {
                        this.sinkHelpers.RemoveAt(index);
                        this.connectionPoint.Unadvise(helper.m_dwCookie);
                        // count counts helpers for all events, so a MarkerHit removal can be the
                        // one that releases the connection even if it was subscribed first.
                        if (count <= 1)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.connectionPoint);
                            this.connectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            this.sinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        // Leaves the loop on the branch where the connection point is kept, so
                        // only one helper is removed per call.
                        break;
                    }
                }
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }
    }
    #endregion

    #region DurationUnitChange
    /// <summary>
    /// Handlers go into m_DurationUnitChangeDelegate on a dedicated helper.
    /// </summary>
    public event WMPLib._WMPCoreEvents_DurationUnitChangeEventHandler DurationUnitChange
    {
        // WindowsMediaPlayer поддерживает триггер DurationUnitChange
        add
        {
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                // Skipped when a connection point is already held, so all helpers advised between
                // two full releases share one connection point object.
                if (this.connectionPoint == null)
                    this.Init();
                WMPLib._WMPCoreEvents_SinkHelper helper = new WMPLib._WMPCoreEvents_SinkHelper();
                int cookie = 0;
                this.connectionPoint.Advise((object)helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_DurationUnitChangeDelegate = value;
                // Appending makes this helper visible to every remove accessor, not only to
                // DurationUnitChange's.
                this.sinkHelpers.Add((object)helper);
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }

        // WindowsMediaPlayer поддерживает триггер DurationUnitChange
        remove
        {
            int count;
            int index;
            WMPLib._WMPCoreEvents_SinkHelper helper;
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                if (this.sinkHelpers == null)
                    return;
                // Read after the null test, so the list is known to exist here; it may still be
                // empty if no helper remains, in which case the loop does not run.
                count = this.sinkHelpers.Count;
                for (index = 0; index < count; index++)
                {
                    helper = (WMPLib._WMPCoreEvents_SinkHelper)this.sinkHelpers[index];
                    if (helper.m_DurationUnitChangeDelegate != null && helper.m_DurationUnitChangeDelegate.Equals((object)value))
                    {
                        this.sinkHelpers.RemoveAt(index);
                        // Disconnects the removed helper only; handler fields on the other helpers
                        // are untouched.
                        this.connectionPoint.Unadvise(helper.m_dwCookie);
                        if (count <= 1)
                        {
                            // The release and both nulls happen together, so the invariant that
                            // connectionPoint and sinkHelpers are both null or both set still
                            // holds.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.connectionPoint);
                            this.connectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            this.sinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        break;
                    }
                }
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }
    }
    #endregion

    #region CdromMediaChange
    /// <summary>
    /// Handlers go into m_CdromMediaChangeDelegate of their own helper.
    /// </summary>
    public event WMPLib._WMPCoreEvents_CdromMediaChangeEventHandler CdromMediaChange
    {
        // WindowsMediaPlayer поддерживает триггер CdromMediaChange
        add
        {
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                if (this.connectionPoint == null)
                    this.Init();
                WMPLib._WMPCoreEvents_SinkHelper helper = new WMPLib._WMPCoreEvents_SinkHelper();
                int cookie = 0;
                // Advise runs on the connection point found by Init, or on the one kept from
                // earlier adds.
                this.connectionPoint.Advise((object)helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_CdromMediaChangeDelegate = value;
                this.sinkHelpers.Add((object)helper);
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }

        // WindowsMediaPlayer поддерживает триггер CdromMediaChange
        remove
        {
            int count;
            int index;
            WMPLib._WMPCoreEvents_SinkHelper helper;
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                // Without a helper list there is nothing to remove, so the call returns after
                // releasing the lock through the finally.
                if (this.sinkHelpers == null)
                    return;
                count = this.sinkHelpers.Count;
                for (index = 0; index < count; index++)
                {
                    helper = (WMPLib._WMPCoreEvents_SinkHelper)this.sinkHelpers[index];
                    // If value was added to a different event, it is not found here, because only
                    // the CdromMediaChange field is compared.
                    if (helper.m_CdromMediaChangeDelegate != null && helper.m_CdromMediaChangeDelegate.Equals((object)value))
                    {
                        this.sinkHelpers.RemoveAt(index);
                        this.connectionPoint.Unadvise(helper.m_dwCookie);
                        // For example, with one CdromMediaChange helper and nothing else
                        // subscribed, count is 1 and the connection point is released.
                        if (count <= 1)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.connectionPoint);
                            this.connectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            this.sinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        break;
                    }
                }
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }
    }
    #endregion

    #region PlaylistChange
    /// <summary>
    /// Handlers go into m_PlaylistChangeDelegate; like every event here, each subscription is
    /// advised separately.
    /// </summary>
    public event WMPLib._WMPCoreEvents_PlaylistChangeEventHandler PlaylistChange
    {
        // WindowsMediaPlayer поддерживает триггер PlaylistChange
        add
        {
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                // Both a brand-new provider and one whose last handler was removed end up here,
                // and Init handles both cases identically.
                if (this.connectionPoint == null)
                    this.Init();
                WMPLib._WMPCoreEvents_SinkHelper helper = new WMPLib._WMPCoreEvents_SinkHelper();
                int cookie = 0;
                this.connectionPoint.Advise((object)helper, out cookie);
                helper.m_dwCookie = cookie;
                // The handler is tied to this helper for its whole life; no code in this class
                // reassigns it afterwards.
                helper.m_PlaylistChangeDelegate = value;
                this.sinkHelpers.Add((object)helper);
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }

        // WindowsMediaPlayer поддерживает триггер PlaylistChange
        remove
        {
            int count;
            int index;
            WMPLib._WMPCoreEvents_SinkHelper helper;
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                if (this.sinkHelpers == null)
                    return;
                count = this.sinkHelpers.Count;
                // Walks the shared list from the front, so the earliest-added matching helper is
                // the one removed.
                for (index = 0; index < count; index++)
                {
                    helper = (WMPLib._WMPCoreEvents_SinkHelper)this.sinkHelpers[index];
                    if (helper.m_PlaylistChangeDelegate != null && helper.m_PlaylistChangeDelegate.Equals((object)value))
                    {
                        // Removing by index keeps the other helpers in their original order.
                        this.sinkHelpers.RemoveAt(index);
                        this.connectionPoint.Unadvise(helper.m_dwCookie);
                        if (count <= 1)
                        {
                            // Dropping the reference here means any helper objects still held
                            // elsewhere are no longer tracked by this provider.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.connectionPoint);
                            this.connectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            this.sinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        break;
                    }
                }
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }
    }
    #endregion

    #region CurrentPlaylistChange
    /// <summary>
    /// Handlers go into m_CurrentPlaylistChangeDelegate.
    /// </summary>
    public event WMPLib._WMPCoreEvents_CurrentPlaylistChangeEventHandler CurrentPlaylistChange
    {
        // WindowsMediaPlayer поддерживает триггер CurrentPlaylistChange
        add
        {
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                if (this.connectionPoint == null)
                    this.Init();
                WMPLib._WMPCoreEvents_SinkHelper helper = new WMPLib._WMPCoreEvents_SinkHelper();
                int cookie = 0;
                // The lock is still held here, so the list append that follows cannot interleave
                // with a scan in a remove accessor.
                this.connectionPoint.Advise((object)helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_CurrentPlaylistChangeDelegate = value;
                this.sinkHelpers.Add((object)helper);
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }

        // WindowsMediaPlayer поддерживает триггер CurrentPlaylistChange
        remove
        {
            int count;
            int index;
            WMPLib._WMPCoreEvents_SinkHelper helper;
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                // A remove arriving after a full release returns here, even though it names an
                // event that once had handlers.
                if (this.sinkHelpers == null)
                    return;
                count = this.sinkHelpers.Count;
                for (index = 0; index < count; index++)
                {
                    helper = (WMPLib._WMPCoreEvents_SinkHelper)this.sinkHelpers[index];
                    // The null test on the field comes first, so Equals is never called on a
                    // missing handler.
                    if (helper.m_CurrentPlaylistChangeDelegate != null && helper.m_CurrentPlaylistChangeDelegate.Equals((object)value))
                    {
                        this.sinkHelpers.RemoveAt(index);
                        this.connectionPoint.Unadvise(helper.m_dwCookie);
                        // count was the list size before removal; a value of 1 means the list
                        // became empty and the connection point is released.
                        if (count <= 1)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.connectionPoint);
                            this.connectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            this.sinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        break;
                    }
                }
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }
    }
    #endregion

    #region CurrentPlaylistItemAvailable
    /// <summary>
    /// Handlers go into m_CurrentPlaylistItemAvailableDelegate.
    /// </summary>
    public event WMPLib._WMPCoreEvents_CurrentPlaylistItemAvailableEventHandler CurrentPlaylistItemAvailable
    {
        // WindowsMediaPlayer поддерживает триггер CurrentPlaylistItemAvailable
        add
        {
            // A local flag per call, so nested or concurrent calls each track their own lock
            // state.
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                if (this.connectionPoint == null)
                    this.Init();
                WMPLib._WMPCoreEvents_SinkHelper helper = new WMPLib._WMPCoreEvents_SinkHelper();
                int cookie = 0;
                this.connectionPoint.Advise((object)helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_CurrentPlaylistItemAvailableDelegate = value;
                // One more helper in the list; for example, going from 2 to 3 entries means a
                // removal now needs count 1 to release, which requires two other removals first.
                this.sinkHelpers.Add((object)helper);
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }

        // WindowsMediaPlayer поддерживает триггер CurrentPlaylistItemAvailable
        remove
        {
            int count;
            int index;
            WMPLib._WMPCoreEvents_SinkHelper helper;
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                if (this.sinkHelpers == null)
                    return;
                // Snapshot of the list size, used both as the loop bound and for the release
                // decision below.
                count = this.sinkHelpers.Count;
                for (index = 0; index < count; index++)
                {
                    helper = (WMPLib._WMPCoreEvents_SinkHelper)this.sinkHelpers[index];
                    if (helper.m_CurrentPlaylistItemAvailableDelegate != null && helper.m_CurrentPlaylistItemAvailableDelegate.Equals((object)value))
                    {
                        this.sinkHelpers.RemoveAt(index);
                        // The cookie is read from the helper just removed, so the right connection
                        // is disconnected regardless of its former index.
                        this.connectionPoint.Unadvise(helper.m_dwCookie);
                        if (count <= 1)
                        {
                            // Released only when this was the single remaining helper; with two or
                            // more, the connection point stays.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.connectionPoint);
                            this.connectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            this.sinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        break;
                    }
                }
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }
    }
    #endregion

    #region MediaChange
    /// <summary>
    /// Handlers go into m_MediaChangeDelegate on a helper of their own.
    /// </summary>
    public event WMPLib._WMPCoreEvents_MediaChangeEventHandler MediaChange
    {
        // WindowsMediaPlayer поддерживает триггер MediaChange
        add
        {
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                // If this is the first add of any event on this provider, the container is queried
                // for the connection point here.
                if (this.connectionPoint == null)
                    this.Init();
                WMPLib._WMPCoreEvents_SinkHelper helper = new WMPLib._WMPCoreEvents_SinkHelper();
                int cookie = 0;
                this.connectionPoint.Advise((object)helper, out cookie);
                helper.m_dwCookie = cookie;
                // Stored on the helper that was just advised, so this handler travels with that
                // helper's cookie.
                helper.m_MediaChangeDelegate = value;
                this.sinkHelpers.Add((object)helper);
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }

        // WindowsMediaPlayer поддерживает триггер MediaChange
        remove
        {
            int count;
            int index;
            WMPLib._WMPCoreEvents_SinkHelper helper;
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                // No list means no connection point either, so the early return skips both the
                // scan and any release.
                if (this.sinkHelpers == null)
                    return;
                count = this.sinkHelpers.Count;
                for (index = 0; index < count; index++)
                {
                    helper = (WMPLib._WMPCoreEvents_SinkHelper)this.sinkHelpers[index];
                    // Compares against value with Equals, so the caller may pass any delegate
                    // equal to the one added, not only the same instance.
                    if (helper.m_MediaChangeDelegate != null && helper.m_MediaChangeDelegate.Equals((object)value))
                    {
                        this.sinkHelpers.RemoveAt(index);
                        this.connectionPoint.Unadvise(helper.m_dwCookie);
                        // count includes this helper, so 1 means no other subscription of any
                        // event remains.
                        if (count <= 1)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.connectionPoint);
                            this.connectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            this.sinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        break;
                    }
                }
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }
    }
    #endregion

    #region CurrentMediaItemAvailable
    /// <summary>
    /// Handlers go into m_CurrentMediaItemAvailableDelegate.
    /// </summary>
    public event WMPLib._WMPCoreEvents_CurrentMediaItemAvailableEventHandler CurrentMediaItemAvailable
    {
        // WindowsMediaPlayer поддерживает триггер CurrentMediaItemAvailable
        add
        {
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                if (this.connectionPoint == null)
                    this.Init();
                WMPLib._WMPCoreEvents_SinkHelper helper = new WMPLib._WMPCoreEvents_SinkHelper();
                int cookie = 0;
                // Advise is called separately for each handler. Three handlers for this event mean
                // three connections, each with its own cookie.
                this.connectionPoint.Advise((object)helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_CurrentMediaItemAvailableDelegate = value;
                // The list owns the only reference this class keeps to the helper; dropping it
                // from the list is how a remove forgets it.
                this.sinkHelpers.Add((object)helper);
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }

        // WindowsMediaPlayer поддерживает триггер CurrentMediaItemAvailable
        remove
        {
            int count;
            int index;
            WMPLib._WMPCoreEvents_SinkHelper helper;
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                if (this.sinkHelpers == null)
                    return;
                // The list cannot change during the scan because the instance lock is held for the
                // whole remove.
                count = this.sinkHelpers.Count;
                for (index = 0; index < count; index++)
                {
                    helper = (WMPLib._WMPCoreEvents_SinkHelper)this.sinkHelpers[index];
                    if (helper.m_CurrentMediaItemAvailableDelegate != null && helper.m_CurrentMediaItemAvailableDelegate.Equals((object)value))
                    {
                        // After RemoveAt, a remaining helper at a higher index moves down by one;
                        // nothing reads those indexes before the break.
                        this.sinkHelpers.RemoveAt(index);
                        this.connectionPoint.Unadvise(helper.m_dwCookie);
                        if (count <= 1)
                        {
                            // Releases the connection point once no helper is left to be notified
                            // through it.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.connectionPoint);
                            this.connectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            this.sinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        break;
                    }
                }
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }
    }
    #endregion

    #region CurrentItemChange
    /// <summary>
    /// Handlers go into m_CurrentItemChangeDelegate.
    /// </summary>
    public event WMPLib._WMPCoreEvents_CurrentItemChangeEventHandler CurrentItemChange
    {
        // WindowsMediaPlayer поддерживает триггер CurrentItemChange
        add
        {
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                // When a connection point is already held, the new helper joins it rather than
                // triggering another lookup.
                if (this.connectionPoint == null)
                    this.Init();
                WMPLib._WMPCoreEvents_SinkHelper helper = new WMPLib._WMPCoreEvents_SinkHelper();
                int cookie = 0;
                this.connectionPoint.Advise((object)helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the CurrentItemChange field of this helper is assigned here.
                helper.m_CurrentItemChangeDelegate = value;
                this.sinkHelpers.Add((object)helper);
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }

        // WindowsMediaPlayer поддерживает триггер CurrentItemChange
        remove
        {
            int count;
            int index;
            WMPLib._WMPCoreEvents_SinkHelper helper;
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                // Returning from inside the try still runs the finally, so the lock taken above is
                // released.
                if (this.sinkHelpers == null)
                    return;
                count = this.sinkHelpers.Count;
                for (index = 0; index < count; index++)
                {
                    helper = (WMPLib._WMPCoreEvents_SinkHelper)this.sinkHelpers[index];
                    // The first helper with an equal CurrentItemChange handler wins; an identical
                    // handler added later stays in place.
                    if (helper.m_CurrentItemChangeDelegate != null && helper.m_CurrentItemChangeDelegate.Equals((object)value))
                    {
                        this.sinkHelpers.RemoveAt(index);
                        this.connectionPoint.Unadvise(helper.m_dwCookie);
                        // Example: after CurrentItemChange, MediaChange and PlaylistChange were
                        // each added once, removing the CurrentItemChange handler sees count 3 and
                        // keeps the connection for the other two.
                        if (count <= 1)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.connectionPoint);
                            this.connectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            this.sinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        break;
                    }
                }
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }
    }
    #endregion

    #region MediaCollectionChange
    /// <summary>
    /// Handlers go into m_MediaCollectionChangeDelegate of a dedicated helper.
    /// </summary>
    public event WMPLib._WMPCoreEvents_MediaCollectionChangeEventHandler MediaCollectionChange
    {
        // WindowsMediaPlayer поддерживает триггер MediaCollectionChange
        add
        {
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                if (this.connectionPoint == null)
                    this.Init();
                WMPLib._WMPCoreEvents_SinkHelper helper = new WMPLib._WMPCoreEvents_SinkHelper();
                int cookie = 0;
                // The cookie is written by Advise into the local variable and then copied onto the
                // helper.
                this.connectionPoint.Advise((object)helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_MediaCollectionChangeDelegate = value;
                this.sinkHelpers.Add((object)helper);
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }

        // WindowsMediaPlayer поддерживает триггер MediaCollectionChange
        remove
        {
            int count;
            int index;
            WMPLib._WMPCoreEvents_SinkHelper helper;
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                // Early exit when nothing is connected; no COM call is made on this path.
                if (this.sinkHelpers == null)
                    return;
                count = this.sinkHelpers.Count;
                for (index = 0; index < count; index++)
                {
                    helper = (WMPLib._WMPCoreEvents_SinkHelper)this.sinkHelpers[index];
                    // A handler removed once is gone from the list, so removing it again finds no
                    // match and changes nothing.
                    if (helper.m_MediaCollectionChangeDelegate != null && helper.m_MediaCollectionChangeDelegate.Equals((object)value))
                    {
                        this.sinkHelpers.RemoveAt(index);
                        this.connectionPoint.Unadvise(helper.m_dwCookie);
                        // Only the removal that empties the list gives up the connection point.
                        if (count <= 1)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.connectionPoint);
                            this.connectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            this.sinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        break;
                    }
                }
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }
    }
    #endregion

    #region MediaCollectionAttributeStringAdded
    /// <summary>
    /// Handlers go into m_MediaCollectionAttributeStringAddedDelegate.
    /// </summary>
    public event WMPLib._WMPCoreEvents_MediaCollectionAttributeStringAddedEventHandler MediaCollectionAttributeStringAdded
    {
        // WindowsMediaPlayer поддерживает триггер MediaCollectionAttributeStringAdded
        add
        {
            bool flag = default;
            try
            {
                // Everything up to the finally runs with the lock held, including the COM calls in
                // Init and Advise.
                System.Threading.Monitor.Enter((object)this, ref flag);
                if (this.connectionPoint == null)
                    this.Init();
                WMPLib._WMPCoreEvents_SinkHelper helper = new WMPLib._WMPCoreEvents_SinkHelper();
                int cookie = 0;
                this.connectionPoint.Advise((object)helper, out cookie);
                helper.m_dwCookie = cookie;
                // The handler is set after Advise, with the lock still held, so no remove can see
                // this helper before its handler is stored.
                helper.m_MediaCollectionAttributeStringAddedDelegate = value;
                this.sinkHelpers.Add((object)helper);
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }

        // WindowsMediaPlayer поддерживает триггер MediaCollectionAttributeStringAdded
        remove
        {
            int count;
            int index;
            WMPLib._WMPCoreEvents_SinkHelper helper;
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                if (this.sinkHelpers == null)
                    return;
                // The number of helpers across all events, not only this one.
                count = this.sinkHelpers.Count;
                for (index = 0; index < count; index++)
                {
                    helper = (WMPLib._WMPCoreEvents_SinkHelper)this.sinkHelpers[index];
                    if (helper.m_MediaCollectionAttributeStringAddedDelegate != null && helper.m_MediaCollectionAttributeStringAddedDelegate.Equals((object)value))
                    {
                        this.sinkHelpers.RemoveAt(index);
                        // Disconnects this helper's subscription using the cookie recorded when it
                        // was added.
                        this.connectionPoint.Unadvise(helper.m_dwCookie);
                        if (count <= 1)
                        {
                            // For example, if this handler's helper was the last of five added and
                            // the other four were already removed, count is 1 and the connection
                            // is released.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.connectionPoint);
                            this.connectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            this.sinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        break;
                    }
                }
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }
    }
    #endregion

    #region MediaCollectionAttributeStringRemoved
    /// <summary>
    /// Handlers go into m_MediaCollectionAttributeStringRemovedDelegate.
    /// </summary>
    public event WMPLib._WMPCoreEvents_MediaCollectionAttributeStringRemovedEventHandler MediaCollectionAttributeStringRemoved
    {
        // WindowsMediaPlayer поддерживает триггер MediaCollectionAttributeStringRemoved
        add
        {
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                // Connecting is deferred to this point, so a provider that never receives a
                // handler never queries its container.
                if (this.connectionPoint == null)
                    this.Init();
                WMPLib._WMPCoreEvents_SinkHelper helper = new WMPLib._WMPCoreEvents_SinkHelper();
                int cookie = 0;
                // Advise and the cookie store that follows must stay in this order, because the
                // cookie exists only after Advise returns.
                this.connectionPoint.Advise((object)helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_MediaCollectionAttributeStringRemovedDelegate = value;
                this.sinkHelpers.Add((object)helper);
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }

        // WindowsMediaPlayer поддерживает триггер MediaCollectionAttributeStringRemoved
        remove
        {
            int count;
            int index;
            WMPLib._WMPCoreEvents_SinkHelper helper;
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                // Calling remove twice after a full release is harmless; each call returns here.
                if (this.sinkHelpers == null)
                    return;
                count = this.sinkHelpers.Count;
                for (index = 0; index < count; index++)
                {
                    helper = (WMPLib._WMPCoreEvents_SinkHelper)this.sinkHelpers[index];
                    // Helpers created for the sibling attribute-string events are skipped when
                    // their field for this event is null, even though they share the list.
                    if (helper.m_MediaCollectionAttributeStringRemovedDelegate != null && helper.m_MediaCollectionAttributeStringRemovedDelegate.Equals((object)value))
                    {
                        this.sinkHelpers.RemoveAt(index);
                        this.connectionPoint.Unadvise(helper.m_dwCookie);
                        // The release decision ignores which event each helper belongs to; only
                        // the total count matters.
                        if (count <= 1)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.connectionPoint);
                            this.connectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            this.sinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        break;
                    }
                }
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }
    }
    #endregion

    #region MediaCollectionAttributeStringChanged
    /// <summary>
    /// Handlers go into m_MediaCollectionAttributeStringChangedDelegate.
    /// </summary>
    public event WMPLib._WMPCoreEvents_MediaCollectionAttributeStringChangedEventHandler MediaCollectionAttributeStringChanged
    {
        // WindowsMediaPlayer поддерживает триггер MediaCollectionAttributeStringChanged
        add
        {
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                if (this.connectionPoint == null)
                    this.Init();
                // A brand-new helper per add, so adding this handler never changes any handler
                // already stored on other helpers.
                WMPLib._WMPCoreEvents_SinkHelper helper = new WMPLib._WMPCoreEvents_SinkHelper();
                int cookie = 0;
                this.connectionPoint.Advise((object)helper, out cookie);
                helper.m_dwCookie = cookie;
                // The handler is kept only in this one field of the helper.
                helper.m_MediaCollectionAttributeStringChangedDelegate = value;
                this.sinkHelpers.Add((object)helper);
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }

        // WindowsMediaPlayer поддерживает триггер MediaCollectionAttributeStringChanged
        remove
        {
            int count;
            int index;
            WMPLib._WMPCoreEvents_SinkHelper helper;
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                if (this.sinkHelpers == null)
                    return;
                // Once the early return is passed, the list exists; it may still be empty if no
                // helper remains, in which case the loop simply does not run.
                count = this.sinkHelpers.Count;
                for (index = 0; index < count; index++)
                {
                    helper = (WMPLib._WMPCoreEvents_SinkHelper)this.sinkHelpers[index];
                    if (helper.m_MediaCollectionAttributeStringChangedDelegate != null && helper.m_MediaCollectionAttributeStringChangedDelegate.Equals((object)value))
                    {
                        // The matched helper leaves the list here, before its cookie is passed to
                        // Unadvise.
                        this.sinkHelpers.RemoveAt(index);
                        this.connectionPoint.Unadvise(helper.m_dwCookie);
                        if (count <= 1)
                        {
                            // count of 1 means this helper was the last one, so the connection
                            // point is released and both fields are cleared.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.connectionPoint);
                            this.connectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            this.sinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        break;
                    }
                }
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }
    }
    #endregion

    #region PlaylistCollectionChange
    /// <summary>
    /// Handlers go into m_PlaylistCollectionChangeDelegate.
    /// </summary>
    public event WMPLib._WMPCoreEvents_PlaylistCollectionChangeEventHandler PlaylistCollectionChange
    {
        // WindowsMediaPlayer поддерживает триггер PlaylistCollectionChange
        add
        {
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                // connectionPoint being null means a lookup is needed; the result is kept for
                // every later add until a full release.
                if (this.connectionPoint == null)
                    this.Init();
                WMPLib._WMPCoreEvents_SinkHelper helper = new WMPLib._WMPCoreEvents_SinkHelper();
                int cookie = 0;
                // Each advised helper is a separate connection, so the player holds as many sinks
                // as there are helpers in the list.
                this.connectionPoint.Advise((object)helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_PlaylistCollectionChangeDelegate = value;
                this.sinkHelpers.Add((object)helper);
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }

        // WindowsMediaPlayer поддерживает триггер PlaylistCollectionChange
        remove
        {
            int count;
            int index;
            WMPLib._WMPCoreEvents_SinkHelper helper;
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                // With no list, nothing is connected and the method ends after the finally.
                if (this.sinkHelpers == null)
                    return;
                count = this.sinkHelpers.Count;
                for (index = 0; index < count; index++)
                {
                    helper = (WMPLib._WMPCoreEvents_SinkHelper)this.sinkHelpers[index];
                    // Matching uses only this event's field; a helper whose
                    // PlaylistCollectionChange field is null is never removed by this accessor.
                    if (helper.m_PlaylistCollectionChangeDelegate != null && helper.m_PlaylistCollectionChangeDelegate.Equals((object)value))
                    {
                        this.sinkHelpers.RemoveAt(index);
                        this.connectionPoint.Unadvise(helper.m_dwCookie);
                        // Example: with list [X] for this event, count is 1, X is removed and
                        // unadvised, the connection point is released, and sinkHelpers becomes
                        // null.
                        if (count <= 1)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.connectionPoint);
                            this.connectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            this.sinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        break;
                    }
                }
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }
    }
    #endregion

    #region PlaylistCollectionPlaylistAdded
    /// <summary>
    /// Handlers go into m_PlaylistCollectionPlaylistAddedDelegate.
    /// </summary>
    public event WMPLib._WMPCoreEvents_PlaylistCollectionPlaylistAddedEventHandler PlaylistCollectionPlaylistAdded
    {
        // WindowsMediaPlayer поддерживает триггер PlaylistCollectionPlaylistAdded
        add
        {
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                if (this.connectionPoint == null)
                    this.Init();
                WMPLib._WMPCoreEvents_SinkHelper helper = new WMPLib._WMPCoreEvents_SinkHelper();
                int cookie = 0;
                // If Advise fails, the exception propagates to the subscriber after the finally
                // releases the lock, and the list is left as it was.
                this.connectionPoint.Advise((object)helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_PlaylistCollectionPlaylistAddedDelegate = value;
                // The list grows by one for each successful add, in the order the adds completed.
                this.sinkHelpers.Add((object)helper);
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }

        // WindowsMediaPlayer поддерживает триггер PlaylistCollectionPlaylistAdded
        remove
        {
            int count;
            int index;
            WMPLib._WMPCoreEvents_SinkHelper helper;
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                if (this.sinkHelpers == null)
                    return;
                // Without a list there is no connection point and nothing to release.
                count = this.sinkHelpers.Count;
                for (index = 0; index < count; index++)
                {
                    helper = (WMPLib._WMPCoreEvents_SinkHelper)this.sinkHelpers[index];
                    if (helper.m_PlaylistCollectionPlaylistAddedDelegate != null && helper.m_PlaylistCollectionPlaylistAddedDelegate.Equals((object)value))
                    {
                        this.sinkHelpers.RemoveAt(index);
                        // Unadvise is called on the connection point still held; it is nulled only
                        // on the release path just below.
                        this.connectionPoint.Unadvise(helper.m_dwCookie);
                        if (count <= 1)
                        {
                            // Release happens only when count was 1. With two or more helpers, the
                            // connection point is kept for the others.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.connectionPoint);
                            this.connectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            this.sinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        break;
                    }
                }
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }
    }
    #endregion

    #region PlaylistCollectionPlaylistRemoved
    /// <summary>
    /// Handlers go into m_PlaylistCollectionPlaylistRemovedDelegate.
    /// </summary>
    public event WMPLib._WMPCoreEvents_PlaylistCollectionPlaylistRemovedEventHandler PlaylistCollectionPlaylistRemoved
    {
        // WindowsMediaPlayer поддерживает триггер PlaylistCollectionPlaylistRemoved
        add
        {
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                // Init is called at most once between two full releases, since it sets
                // connectionPoint as soon as the lookup succeeds.
                if (this.connectionPoint == null)
                    this.Init();
                WMPLib._WMPCoreEvents_SinkHelper helper = new WMPLib._WMPCoreEvents_SinkHelper();
                int cookie = 0;
                this.connectionPoint.Advise((object)helper, out cookie);
                helper.m_dwCookie = cookie;
                // Stored on the helper's field for this event only.
                helper.m_PlaylistCollectionPlaylistRemovedDelegate = value;
                this.sinkHelpers.Add((object)helper);
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }

        // WindowsMediaPlayer поддерживает триггер PlaylistCollectionPlaylistRemoved
        remove
        {
            int count;
            int index;
            WMPLib._WMPCoreEvents_SinkHelper helper;
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                // The null test covers both a provider that was never subscribed and one that has
                // been fully released.
                if (this.sinkHelpers == null)
                    return;
                count = this.sinkHelpers.Count;
                for (index = 0; index < count; index++)
                {
                    helper = (WMPLib._WMPCoreEvents_SinkHelper)this.sinkHelpers[index];
                    // A delegate equal to value but stored under a different event's field does
                    // not count as a match here.
                    if (helper.m_PlaylistCollectionPlaylistRemovedDelegate != null && helper.m_PlaylistCollectionPlaylistRemovedDelegate.Equals((object)value))
                    {
                        this.sinkHelpers.RemoveAt(index);
                        this.connectionPoint.Unadvise(helper.m_dwCookie);
                        // For example, two helpers for this event added in a row: the first
                        // removal sees count 2 and keeps the connection, and the second sees count
                        // 1 and releases it.
                        if (count <= 1)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.connectionPoint);
                            this.connectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            this.sinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        break;
                    }
                }
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }
    }
    #endregion

    #region PlaylistCollectionPlaylistSetAsDeleted
    /// <summary>
    /// Handlers go into m_PlaylistCollectionPlaylistSetAsDeletedDelegate.
    /// </summary>
    public event WMPLib._WMPCoreEvents_PlaylistCollectionPlaylistSetAsDeletedEventHandler PlaylistCollectionPlaylistSetAsDeleted
    {
        // WindowsMediaPlayer поддерживает триггер PlaylistCollectionPlaylistSetAsDeleted
        add
        {
            bool flag = default;
            try
            {
                // Entering the monitor on the provider instance serializes this add with removes
                // for any event.
                System.Threading.Monitor.Enter((object)this, ref flag);
                if (this.connectionPoint == null)
                    this.Init();
                WMPLib._WMPCoreEvents_SinkHelper helper = new WMPLib._WMPCoreEvents_SinkHelper();
                int cookie = 0;
                // The helper is advised here before being added to the list, so a failing Advise
                // never leaves an unadvised helper behind.
                this.connectionPoint.Advise((object)helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_PlaylistCollectionPlaylistSetAsDeletedDelegate = value;
                this.sinkHelpers.Add((object)helper);
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }

        // WindowsMediaPlayer поддерживает триггер PlaylistCollectionPlaylistSetAsDeleted
        remove
        {
            int count;
            int index;
            WMPLib._WMPCoreEvents_SinkHelper helper;
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                // An early return here also means no release is attempted, because connectionPoint
                // is already null.
                if (this.sinkHelpers == null)
                    return;
                count = this.sinkHelpers.Count;
                for (index = 0; index < count; index++)
                {
                    helper = (WMPLib._WMPCoreEvents_SinkHelper)this.sinkHelpers[index];
                    // Both conditions must hold: a stored handler and equality with value.
                    if (helper.m_PlaylistCollectionPlaylistSetAsDeletedDelegate != null && helper.m_PlaylistCollectionPlaylistSetAsDeletedDelegate.Equals((object)value))
                    {
                        this.sinkHelpers.RemoveAt(index);
                        this.connectionPoint.Unadvise(helper.m_dwCookie);
                        // When count is above 1, only the matched helper is disconnected and the
                        // shared connection point stays in use.
                        if (count <= 1)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.connectionPoint);
                            this.connectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            this.sinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        break;
                    }
                }
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }
    }
    #endregion

    #region ModeChange
    /// <summary>
    /// Handlers go into m_ModeChangeDelegate on a helper of their own.
    /// </summary>
    public event WMPLib._WMPCoreEvents_ModeChangeEventHandler ModeChange
    {
        // WindowsMediaPlayer поддерживает триггер ModeChange
        add
        {
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                // Lazily creates the connection point and list on the first subscription after
                // construction or after a full release.
                if (this.connectionPoint == null)
                    this.Init();
                WMPLib._WMPCoreEvents_SinkHelper helper = new WMPLib._WMPCoreEvents_SinkHelper();
                int cookie = 0;
                this.connectionPoint.Advise((object)helper, out cookie);
                helper.m_dwCookie = cookie;
                // The handler is linked to this helper's cookie, so removing it later disconnects
                // exactly this helper.
                helper.m_ModeChangeDelegate = value;
                this.sinkHelpers.Add((object)helper);
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }

        // WindowsMediaPlayer поддерживает триггер ModeChange
        remove
        {
            int count;
            int index;
            WMPLib._WMPCoreEvents_SinkHelper helper;
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                if (this.sinkHelpers == null)
                    return;
                // Reading the count once keeps the release test below based on the list size
                // before removal.
                count = this.sinkHelpers.Count;
                for (index = 0; index < count; index++)
                {
                    helper = (WMPLib._WMPCoreEvents_SinkHelper)this.sinkHelpers[index];
                    if (helper.m_ModeChangeDelegate != null && helper.m_ModeChangeDelegate.Equals((object)value))
                    {
                        // Index-based removal of the first match; any duplicate ModeChange helpers
                        // later in the list stay.
                        this.sinkHelpers.RemoveAt(index);
                        this.connectionPoint.Unadvise(helper.m_dwCookie);
                        if (count <= 1)
                        {
                            // With count 1 the list is now empty, so the connection point is
                            // released and both fields reset to null.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.connectionPoint);
                            this.connectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            this.sinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        break;
                    }
                }
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }
    }
    #endregion

    #region MediaError
    /// <summary>
    /// Handlers go into m_MediaErrorDelegate.
    /// </summary>
    public event WMPLib._WMPCoreEvents_MediaErrorEventHandler MediaError
    {
        // WindowsMediaPlayer поддерживает триггер MediaError
        add
        {
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                if (this.connectionPoint == null)
                    this.Init();
                WMPLib._WMPCoreEvents_SinkHelper helper = new WMPLib._WMPCoreEvents_SinkHelper();
                int cookie = 0;
                // A failing Advise leaves the list unchanged, since the append comes later.
                this.connectionPoint.Advise((object)helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_MediaErrorDelegate = value;
                // After this append, a MediaError removal can find this helper by its handler.
                this.sinkHelpers.Add((object)helper);
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }

        // WindowsMediaPlayer поддерживает триггер MediaError
        remove
        {
            int count;
            int index;
            WMPLib._WMPCoreEvents_SinkHelper helper;
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                // When nothing is subscribed, removing a MediaError handler is a no-op.
                if (this.sinkHelpers == null)
                    return;
                count = this.sinkHelpers.Count;
                for (index = 0; index < count; index++)
                {
                    helper = (WMPLib._WMPCoreEvents_SinkHelper)this.sinkHelpers[index];
                    // Equals on delegates checks method and target, so a handler bound to a
                    // different instance of the same class is a separate subscription.
                    if (helper.m_MediaErrorDelegate != null && helper.m_MediaErrorDelegate.Equals((object)value))
                    {
                        this.sinkHelpers.RemoveAt(index);
                        this.connectionPoint.Unadvise(helper.m_dwCookie);
                        // Example: with helpers [E1, E2] for this event, removing E2 at index 1
                        // sees count 2, and E1 keeps the connection alive.
                        if (count <= 1)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.connectionPoint);
                            this.connectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            this.sinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        break;
                    }
                }
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }
    }
    #endregion

    #region OpenPlaylistSwitch
    /// <summary>
    /// Handlers go into m_OpenPlaylistSwitchDelegate.
    /// </summary>
    public event WMPLib._WMPCoreEvents_OpenPlaylistSwitchEventHandler OpenPlaylistSwitch
    {
        // WindowsMediaPlayer поддерживает триггер OpenPlaylistSwitch
        add
        {
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                // Init runs here only when no connection point is held, which also means no helper
                // list exists yet.
                if (this.connectionPoint == null)
                    this.Init();
                WMPLib._WMPCoreEvents_SinkHelper helper = new WMPLib._WMPCoreEvents_SinkHelper();
                int cookie = 0;
                this.connectionPoint.Advise((object)helper, out cookie);
                helper.m_dwCookie = cookie;
                // Each helper stores a single handler, set once here.
                helper.m_OpenPlaylistSwitchDelegate = value;
                this.sinkHelpers.Add((object)helper);
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }

        // WindowsMediaPlayer поддерживает триггер OpenPlaylistSwitch
        remove
        {
            int count;
            int index;
            WMPLib._WMPCoreEvents_SinkHelper helper;
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                if (this.sinkHelpers == null)
                    return;
                // Returns at once when sinkHelpers is null; the finally still exits the monitor.
                count = this.sinkHelpers.Count;
                for (index = 0; index < count; index++)
                {
                    helper = (WMPLib._WMPCoreEvents_SinkHelper)this.sinkHelpers[index];
                    if (helper.m_OpenPlaylistSwitchDelegate != null && helper.m_OpenPlaylistSwitchDelegate.Equals((object)value))
                    {
                        this.sinkHelpers.RemoveAt(index);
                        // Disconnects using the cookie recorded at add time for this helper.
                        this.connectionPoint.Unadvise(helper.m_dwCookie);
                        if (count <= 1)
                        {
                            // Releases the COM reference only after the last helper has been
                            // unadvised, so no advised helper is ever left on a released
                            // connection point.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.connectionPoint);
                            this.connectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            this.sinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        break;
                    }
                }
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }
    }
    #endregion

    #region DomainChange
    /// <summary>
    /// Handlers go into m_DomainChangeDelegate.
    /// </summary>
    public event WMPLib._WMPCoreEvents_DomainChangeEventHandler DomainChange
    {
        // WindowsMediaPlayer поддерживает триггер DomainChange
        add
        {
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                if (this.connectionPoint == null)
                    this.Init();
                WMPLib._WMPCoreEvents_SinkHelper helper = new WMPLib._WMPCoreEvents_SinkHelper();
                int cookie = 0;
                // Advise returns a fresh cookie for this helper alone; helpers added earlier keep
                // theirs.
                this.connectionPoint.Advise((object)helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the DomainChange field is filled on this helper.
                helper.m_DomainChangeDelegate = value;
                this.sinkHelpers.Add((object)helper);
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }

        // WindowsMediaPlayer поддерживает триггер DomainChange
        remove
        {
            int count;
            int index;
            WMPLib._WMPCoreEvents_SinkHelper helper;
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                // No list means no subscriptions of any event, so nothing can match.
                if (this.sinkHelpers == null)
                    return;
                count = this.sinkHelpers.Count;
                for (index = 0; index < count; index++)
                {
                    helper = (WMPLib._WMPCoreEvents_SinkHelper)this.sinkHelpers[index];
                    // The scan stops at the first equal DomainChange handler; later equal ones
                    // stay connected.
                    if (helper.m_DomainChangeDelegate != null && helper.m_DomainChangeDelegate.Equals((object)value))
                    {
                        this.sinkHelpers.RemoveAt(index);
                        this.connectionPoint.Unadvise(helper.m_dwCookie);
                        // Releases only when this was the single helper left; for example, count 1
                        // after every other subscription has been removed.
                        if (count <= 1)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.connectionPoint);
                            this.connectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            this.sinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        break;
                    }
                }
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }
    }
    #endregion

    #region StringCollectionChange
    /// <summary>
    /// Handlers go into m_StringCollectionChangeDelegate.
    /// </summary>
    public event WMPLib._WMPCoreEvents_StringCollectionChangeEventHandler StringCollectionChange
    {
        // WindowsMediaPlayer поддерживает триггер StringCollectionChange
        add
        {
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                // Subscribing to this event alone is enough to create the connection point and the
                // helper list.
                if (this.connectionPoint == null)
                    this.Init();
                WMPLib._WMPCoreEvents_SinkHelper helper = new WMPLib._WMPCoreEvents_SinkHelper();
                int cookie = 0;
                this.connectionPoint.Advise((object)helper, out cookie);
                helper.m_dwCookie = cookie;
                // Stores the handler on the helper that now holds this subscription's cookie.
                helper.m_StringCollectionChangeDelegate = value;
                this.sinkHelpers.Add((object)helper);
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }

        // WindowsMediaPlayer поддерживает триггер StringCollectionChange
        remove
        {
            int count;
            int index;
            WMPLib._WMPCoreEvents_SinkHelper helper;
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                // Early return when nothing is connected, without any COM call.
                if (this.sinkHelpers == null)
                    return;
                count = this.sinkHelpers.Count;
                for (index = 0; index < count; index++)
                {
                    helper = (WMPLib._WMPCoreEvents_SinkHelper)this.sinkHelpers[index];
                    // Only a helper with a non-null StringCollectionChange handler equal to value
                    // is removed.
                    if (helper.m_StringCollectionChangeDelegate != null && helper.m_StringCollectionChangeDelegate.Equals((object)value))
                    {
                        this.sinkHelpers.RemoveAt(index);
                        this.connectionPoint.Unadvise(helper.m_dwCookie);
                        // Example: one StringCollectionChange helper and one MediaChange helper
                        // give count 2, so removing this handler keeps the connection for the
                        // MediaChange helper.
                        if (count <= 1)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.connectionPoint);
                            this.connectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            this.sinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        break;
                    }
                }
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }
    }
    #endregion

    #region MediaCollectionMediaAdded
    /// <summary>
    /// Handlers go into m_MediaCollectionMediaAddedDelegate.
    /// </summary>
    public event WMPLib._WMPCoreEvents_MediaCollectionMediaAddedEventHandler MediaCollectionMediaAdded
    {
        // WindowsMediaPlayer поддерживает триггер MediaCollectionMediaAdded
        add
        {
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                if (this.connectionPoint == null)
                    this.Init();
                WMPLib._WMPCoreEvents_SinkHelper helper = new WMPLib._WMPCoreEvents_SinkHelper();
                int cookie = 0;
                // Advise on the connection point held by the provider; the cookie it returns
                // identifies this helper alone.
                this.connectionPoint.Advise((object)helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_MediaCollectionMediaAddedDelegate = value;
                // Once appended, this helper keeps the connection point alive until it and all
                // other helpers have been removed.
                this.sinkHelpers.Add((object)helper);
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }

        // WindowsMediaPlayer поддерживает триггер MediaCollectionMediaAdded
        remove
        {
            int count;
            int index;
            WMPLib._WMPCoreEvents_SinkHelper helper;
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                if (this.sinkHelpers == null)
                    return;
                // The count includes helpers for every event, which is what the release test below
                // relies on.
                count = this.sinkHelpers.Count;
                for (index = 0; index < count; index++)
                {
                    helper = (WMPLib._WMPCoreEvents_SinkHelper)this.sinkHelpers[index];
                    if (helper.m_MediaCollectionMediaAddedDelegate != null && helper.m_MediaCollectionMediaAddedDelegate.Equals((object)value))
                    {
                        // The helper is taken out of the list before Unadvise is called on it.
                        this.sinkHelpers.RemoveAt(index);
                        this.connectionPoint.Unadvise(helper.m_dwCookie);
                        if (count <= 1)
                        {
                            // count 1 means the removed helper was the last, so the provider
                            // returns to its initial state with both fields null.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.connectionPoint);
                            this.connectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            this.sinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        break;
                    }
                }
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }
    }
    #endregion

    #region MediaCollectionMediaRemoved
    /// <summary>
    /// Handlers go into m_MediaCollectionMediaRemovedDelegate. This is the last event pair and has
    /// the same lock, Advise and release rules as all the others.
    /// </summary>
    public event WMPLib._WMPCoreEvents_MediaCollectionMediaRemovedEventHandler MediaCollectionMediaRemoved
    {
        // WindowsMediaPlayer поддерживает триггер MediaCollectionMediaRemoved
        add
        {
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                // Reconnects through Init if an earlier remove released the connection point.
                if (this.connectionPoint == null)
                    this.Init();
                WMPLib._WMPCoreEvents_SinkHelper helper = new WMPLib._WMPCoreEvents_SinkHelper();
                int cookie = 0;
                this.connectionPoint.Advise((object)helper, out cookie);
                helper.m_dwCookie = cookie;
                // The helper's field for this event is the only one set here.
                helper.m_MediaCollectionMediaRemovedDelegate = value;
                this.sinkHelpers.Add((object)helper);
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }

        // WindowsMediaPlayer поддерживает триггер MediaCollectionMediaRemoved
        remove
        {
            int count;
            int index;
            WMPLib._WMPCoreEvents_SinkHelper helper;
            bool flag = default;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref flag);
                if (this.sinkHelpers == null)
                    return;
                // A remove with no list returns at once, and the finally releases the lock.
                count = this.sinkHelpers.Count;
                for (index = 0; index < count; index++)
                {
                    helper = (WMPLib._WMPCoreEvents_SinkHelper)this.sinkHelpers[index];
                    if (helper.m_MediaCollectionMediaRemovedDelegate != null && helper.m_MediaCollectionMediaRemovedDelegate.Equals((object)value))
                    {
                        // Removal by index of the first matching helper; the others keep their
                        // relative order.
                        this.sinkHelpers.RemoveAt(index);
                        this.connectionPoint.Unadvise(helper.m_dwCookie);
                        if (count <= 1)
                        {
                            // Example: with list [M] holding only this handler, count is 1, so M
                            // is unadvised, the connection point is released, and a later add
                            // calls Init again.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)this.connectionPoint);
                            this.connectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            this.sinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        // On the path where other helpers remain, the loop ends after removing
                        // just this one helper.
                        break;
                    }
                }
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }
    }
    #endregion
    #endregion

    /// <summary>
    /// The only IDisposable member. It unadvises nothing and releases no COM reference; the sinks
    /// and the connection point are released only by remove accessors when the last helper goes.
    /// </summary>
    public void Dispose()
    {
        // Tells the garbage collector not to run a finalizer for this instance. It touches neither
        // connectionPoint nor sinkHelpers.
        System.GC.SuppressFinalize((object)this);
    }
}
