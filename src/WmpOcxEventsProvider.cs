/*
 * Exposes the outgoing event interface of the COM object behind the given connection point
 * container as .NET events by managing connection-point subscriptions directly. The first handler
 * added to any event looks up one connection point on that container. Each handler then gets its
 * own WMPLib._WMPOCXEvents_SinkHelper, which is advised on that connection point and kept in one
 * list shared by all events. Removing a handler searches that list for the sink holding it in the
 * matching delegate slot and unadvises it by its cookie. Once the list is empty, the connection
 * point is released and both fields are cleared, so a later add starts over. Every add and remove
 * accessor holds a lock on the instance while it reads or replaces the shared fields.
 */
using System;

/// <summary>
/// All events share the two mutable fields connectionPoint and sinks. The two are either both null
/// (before the first add, or after the last sink is removed) or both set, and every accessor holds
/// the instance lock while touching them.
/// </summary>
internal sealed class WmpOcxEventsProvider : WMPLib._WMPOCXEvents_Event, IDisposable
{
    // Declare IConnectionPoint.
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint;

    /// <summary>
    /// Stored by the constructor and read only by Initialize, which can run again each time the
    /// connection point has been released.
    /// </summary>
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer connectionPointContainer;

    // Declare the list of sinks.
    private System.Collections.ArrayList sinks;

    /// <summary>
    /// Events of the player whose connection point container is given (the player control).
    /// </summary>
    public WmpOcxEventsProvider(System.Runtime.InteropServices.ComTypes.IConnectionPointContainer container)
    {
        // No COM call happens here; a null or unusable container is only noticed when the first
        // handler is added and Initialize calls FindConnectionPoint on it.
        connectionPointContainer = container;
    }

    /// <summary>
    /// Runs only from an add accessor, under the lock, when connectionPoint is null; at that moment
    /// sinks is null as well, so creating a fresh list below discards nothing.
    /// </summary>
    private void Initialize()
    {
        // Receives the out result of FindConnectionPoint before it is copied into the field.
        System.Runtime.InteropServices.ComTypes.IConnectionPoint found = null;

        // Identifier of the outgoing event interface to look up, built from its 16-byte form; it
        // lives in a local variable because FindConnectionPoint takes it by ref.
        var eventsGuid = new Guid(new byte[] { 0x51, 0x2a, 0xf5, 0x6b, 0x4a, 0x39, 0xd3, 0x11, 0xb1, 0x53, 0x0, 0xc0,
            0x4f, 0x79, 0xfa, 0xa6 });

        // Query for IConnectionPoint.
        connectionPointContainer.FindConnectionPoint(ref eventsGuid, out found);

        // If the lookup fails, its error HRESULT is raised as an exception before this assignment,
        // so connectionPoint stays null and the next add retries the lookup.
        connectionPoint = found;

        // Created only together with a successful lookup; this one list holds the sinks of every
        // event this class exposes, not just the event being added.
        sinks = new System.Collections.ArrayList();
    }

    /// <summary>
    /// Each handler added here becomes its own sink, so two handlers mean two Advise calls and two
    /// cookies rather than one combined delegate.
    /// </summary>
    public event WMPLib._WMPOCXEvents_OpenStateChangeEventHandler OpenStateChange
    {
        // Steps run in this order: make sure the connection point exists, advise a new sink,
        // record its cookie and handler, then append it to the shared list.
        add
        {
            // Serializes this accessor with every other add and remove on the instance, since they
            // all read and replace the same two fields.
            lock (this)
            {
                // The first add after construction, or after the last sink of any event was
                // removed, performs the lookup; later adds reuse the same connection point.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                // Placeholder for the out cookie; Advise overwrites it with the value that
                // identifies this subscription.
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                // The cookie is the only handle Unadvise accepts, so remove reads it back from
                // here; if Advise threw, execution never reaches this line and the list is
                // unchanged.
                sink.m_dwCookie = pdwCookie;
                // Only this slot is filled; the other delegate slots stay null, which is how the
                // remove loops of other events skip this sink.
                sink.m_OpenStateChangeDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        // Detaches at most one sink: the first in list order whose m_OpenStateChangeDelegate
        // equals the handler. A handler added twice made two sinks and needs two removes.
        remove
        {
            // Taken before sinks is read, so a concurrent add cannot run Initialize or append
            // while the list is being searched.
            lock (this)
            {
                // Holds each list entry in turn; the cast below is needed because ArrayList stores
                // object.
                WMPLib._WMPOCXEvents_SinkHelper sink;

                // sinks is null before any add and after the final release; removing a handler
                // then does nothing and raises no error.
                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    // Example: list [A with PlayStateChange h1, B with OpenStateChange h2, C with
                    // OpenStateChange h2] and h2 removed here. Index 0 is skipped (slot null),
                    // index 1 matches, B is removed and unadvised, cnt is 3 so nothing is
                    // released, and the loop breaks with C still advised.
                    for (; index < cnt; index++)
                    {
                        // Every entry is a SinkHelper, since the add accessors in this class are
                        // the only code that appends to the list.
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // The null check skips sinks created for other events. Delegate.Equals
                        // compares target and method, so a separately created delegate for the
                        // same method and object still matches. An unknown handler ends the loop
                        // with no change.
                        if (sink.m_OpenStateChangeDelegate != null && sink.m_OpenStateChangeDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            // The sink leaves the list first; if Unadvise then throws, the list no
                            // longer holds it and the release step below is skipped for this call.
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                // cnt counts the sinks of all events before this removal, so 1
                                // means the list is now empty. Example: sinks for OpenStateChange
                                // and Buffering give cnt 2, and removing either keeps the
                                // connection point.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                // With the field null, the next add of any event goes through
                                // Initialize again rather than using the released object.
                                connectionPoint = null;
                                // Cleared together with connectionPoint, so both fields return to
                                // their initial state and the fresh list built by Initialize
                                // discards nothing.
                                sinks = null;
                            }
                            // Ends the search after one match; cnt is stale after RemoveAt, so
                            // continuing could index past the end of the shrunk list.
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Subscribes through the same shared connection point and sink list as every other event here;
    /// only the m_PlayStateChangeDelegate slot distinguishes these sinks.
    /// </summary>
    public event WMPLib._WMPOCXEvents_PlayStateChangeEventHandler PlayStateChange
    {
        add
        {
            lock (this)
            {
                // Any earlier add of a different event has already created the connection point,
                // so this check only triggers Initialize when no sink of any kind exists.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                // Saved per sink, because each Advise call yields a distinct cookie and remove
                // must unadvise exactly the sink it found.
                sink.m_dwCookie = pdwCookie;
                sink.m_PlayStateChangeDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // Only sinks created by this event's add have a non-null
                        // m_PlayStateChangeDelegate, so sinks of other events are passed over.
                        if (sink.m_PlayStateChangeDelegate != null && sink.m_PlayStateChangeDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                // Reached only when this removal emptied the list; handlers still
                                // attached to any other event keep cnt above 1 and prevent the
                                // release.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Add creates and advises a sink holding the handler in m_AudioLanguageChangeDelegate; remove
    /// finds that sink again by comparing this slot.
    /// </summary>
    public event WMPLib._WMPOCXEvents_AudioLanguageChangeEventHandler AudioLanguageChange
    {
        add
        {
            lock (this)
            {
                // Lazily creates the connection point and list if they are absent, whether never
                // created or released by an earlier remove.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // The handler is stored after Advise has returned; the sink enters the shared list
                // only after both cookie and handler are set.
                sink.m_AudioLanguageChangeDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                // A remove with no sinks present does nothing, so removing a handler that was
                // never added is harmless.
                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        if (sink.m_AudioLanguageChangeDelegate != null && sink.m_AudioLanguageChangeDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                // Drops the runtime wrapper's reference to the connection point
                                // only once no sink of any event remains.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Like the other events, each handler here costs one sink, one Advise and one cookie on the
    /// shared connection point.
    /// </summary>
    public event WMPLib._WMPOCXEvents_StatusChangeEventHandler StatusChange
    {
        add
        {
            // One lock covers all events, so an add here waits for any remove running on another
            // event of the same instance.
            lock (this)
            {
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                // Remove passes this value to Unadvise; without it the sink could not be detached
                // from the connection point.
                sink.m_dwCookie = pdwCookie;
                sink.m_StatusChangeDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        // Stops at the first sink whose m_StatusChangeDelegate equals the handler, so duplicate
        // adds of one handler come off one per remove.
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        if (sink.m_StatusChangeDelegate != null && sink.m_StatusChangeDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            // Unadvise follows RemoveAt; a failure here leaves the sink out of the
                            // list, and cnt-based release is skipped because the exception leaves
                            // the block.
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Handlers go into m_ScriptCommandDelegate of a dedicated sink; nothing is shared between
    /// handlers except the connection point and the list.
    /// </summary>
    public event WMPLib._WMPOCXEvents_ScriptCommandEventHandler ScriptCommand
    {
        add
        {
            lock (this)
            {
                // Runs Initialize only when connectionPoint is null, which also means sinks is
                // null, so the list is recreated before it is used below.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                // If Advise had thrown, this sink would not be recorded and nothing would be left
                // to unadvise later.
                sink.m_dwCookie = pdwCookie;
                sink.m_ScriptCommandDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // The null test comes first so Equals is only called on a sink that serves
                        // this event.
                        if (sink.m_ScriptCommandDelegate != null && sink.m_ScriptCommandDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                // Example: a single ScriptCommand handler and nothing else
                                // attached gives cnt 1, so removing it releases the connection
                                // point and clears both fields.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each add results in one new sink entry; the list grows by one per handler, whichever event
    /// it belongs to.
    /// </summary>
    public event WMPLib._WMPOCXEvents_NewStreamEventHandler NewStream
    {
        add
        {
            lock (this)
            {
                // After a full release, this is where the connection point is looked up again from
                // the stored container.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // Setting only m_NewStreamDelegate keeps this sink invisible to the remove loops
                // of all other events.
                sink.m_NewStreamDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                // sinks is null exactly when connectionPoint is null, so this check also
                // guarantees connectionPoint is usable inside the loop.
                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        if (sink.m_NewStreamDelegate != null && sink.m_NewStreamDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // Both fields become null together, restoring the state the
                                // constructor leaves behind.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Subscriptions for this event use the m_DisconnectDelegate slot of a new SinkHelper advised
    /// on the shared connection point.
    /// </summary>
    public event WMPLib._WMPOCXEvents_DisconnectEventHandler Disconnect
    {
        add
        {
            // Shared-state updates below (possible Initialize, Advise, list append) must not
            // interleave with a remove that could release the connection point.
            lock (this)
            {
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                // Stored before the sink is appended, so any later remove that finds the sink also
                // finds a valid cookie.
                sink.m_dwCookie = pdwCookie;
                sink.m_DisconnectDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    // The loop may scan past sinks of other events before finding a match; it
                    // visits entries in the order their handlers were added.
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        if (sink.m_DisconnectDelegate != null && sink.m_DisconnectDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                sinks = null;
                            }
                            // Leaves the loop right after handling one sink; the remaining
                            // entries, including another sink with the same handler, stay advised.
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Handlers of this event are matched on m_BufferingDelegate; a handler attached here and to
    /// another event lives in two separate sinks.
    /// </summary>
    public event WMPLib._WMPOCXEvents_BufferingEventHandler Buffering
    {
        add
        {
            lock (this)
            {
                // Reuses the connection point when any sink exists; only an empty state causes a
                // new FindConnectionPoint call.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                // Each sink carries its own cookie, so detaching one Buffering handler leaves
                // other subscriptions on the connection point intact.
                sink.m_dwCookie = pdwCookie;
                sink.m_BufferingDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // Equality is by delegate value, not by sink identity, so the caller only
                        // needs an equal delegate to remove the handler.
                        if (sink.m_BufferingDelegate != null && sink.m_BufferingDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                // Reached only when cnt was 1, meaning the sink just removed was
                                // the only entry in the list.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// One sink per handler; the handler sits in m_ErrorDelegate and the sink is advised on the
    /// connection point shared with every other event.
    /// </summary>
    public event WMPLib._WMPOCXEvents_ErrorEventHandler Error
    {
        add
        {
            lock (this)
            {
                // If a previous Initialize threw, connectionPoint is still null here and the
                // lookup is tried again.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // Assigned after the cookie, completing the sink before it is appended to the
                // list.
                sink.m_ErrorDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                // Without this check, a remove before any add would dereference a null list.
                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        if (sink.m_ErrorDelegate != null && sink.m_ErrorDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                // Drops the last reference this class holds; a later add will not
                                // touch this released object because the field is cleared next.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Add and remove work as for the other events, keyed on m_WarningDelegate.
    /// </summary>
    public event WMPLib._WMPOCXEvents_WarningEventHandler Warning
    {
        add
        {
            // Holding the instance lock here prevents two first adds from both running Initialize
            // and overwriting each other's connection point and list.
            lock (this)
            {
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                // The cookie returned by Advise is kept on the sink itself; there is no separate
                // cookie table.
                sink.m_dwCookie = pdwCookie;
                sink.m_WarningDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // A sink whose m_WarningDelegate is null belongs to a different event and
                        // is skipped.
                        if (sink.m_WarningDelegate != null && sink.m_WarningDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                // Example: Warning and Error handlers attached, remove the Warning
                                // one: cnt is 2, so the connection point survives for the Error
                                // sink.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each added handler is wrapped in its own sink with m_EndOfStreamDelegate set; the sink is
    /// what the connection point calls into.
    /// </summary>
    public event WMPLib._WMPOCXEvents_EndOfStreamEventHandler EndOfStream
    {
        add
        {
            lock (this)
            {
                // Ensures the connection point and list exist before Advise and the list append
                // below use them.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // The remaining delegate slots of this new sink stay null.
                sink.m_EndOfStreamDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    // index counts from 0 upward; the first matching sink in insertion order is
                    // the one removed.
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        if (sink.m_EndOfStreamDelegate != null && sink.m_EndOfStreamDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                // Runs only when the list became empty; with other sinks present,
                                // the connection point stays referenced.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Subscriptions use m_PositionChangeDelegate; many handlers of this event produce many sinks,
    /// one per add.
    /// </summary>
    public event WMPLib._WMPOCXEvents_PositionChangeEventHandler PositionChange
    {
        add
        {
            lock (this)
            {
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                // The out variable must be initialized-or-assigned by the call; Advise fills it
                // with this subscription's cookie.
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                // Without this stored cookie, Unadvise in remove could not name this subscription.
                sink.m_dwCookie = pdwCookie;
                sink.m_PositionChangeDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    // Because the loop breaks after one match, a stale cnt after RemoveAt never
                    // drives another iteration.
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        if (sink.m_PositionChangeDelegate != null && sink.m_PositionChangeDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // After this, sinks is null and any remove finds nothing to do
                                // until a new add runs Initialize.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Handlers attached here live in m_MarkerHitDelegate of their own sink; the connection point
    /// and list are shared with all other events.
    /// </summary>
    public event WMPLib._WMPOCXEvents_MarkerHitEventHandler MarkerHit
    {
        add
        {
            lock (this)
            {
                // Only an empty state (no sink of any event) leads to a new lookup here.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // This slot is what the matching loop in remove compares against later.
                sink.m_MarkerHitDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // A handler never added to this event finds no match, the loop completes,
                        // and nothing changes.
                        if (sink.m_MarkerHitDelegate != null && sink.m_MarkerHitDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                // cnt of 1 before removal means zero sinks now, so the connection
                                // point is no longer needed.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each add advises a new sink with m_DurationUnitChangeDelegate set; each remove unadvises at
    /// most one.
    /// </summary>
    public event WMPLib._WMPOCXEvents_DurationUnitChangeEventHandler DurationUnitChange
    {
        add
        {
            lock (this)
            {
                // The lookup happens under the lock, so a concurrent add on another event waits
                // and then sees the connection point already set.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                // Cookies are per sink; two adds of this event yield two different cookies.
                sink.m_dwCookie = pdwCookie;
                sink.m_DurationUnitChangeDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // Equals on the stored delegate decides the match, so a handler equal to
                        // one attached earlier removes the oldest such sink first.
                        if (sink.m_DurationUnitChangeDelegate != null && sink.m_DurationUnitChangeDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // Nulling the list together with the connection point keeps the
                                // invariant that both are null or both set.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Uses m_CdromMediaChangeDelegate as the key for both attaching and later finding the sink.
    /// </summary>
    public event WMPLib._WMPOCXEvents_CdromMediaChangeEventHandler CdromMediaChange
    {
        add
        {
            lock (this)
            {
                // If a remove just emptied the list, this add rebuilds the connection point from
                // the stored container.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // The sink is complete once cookie and handler are set; appending it next makes it
                // findable by remove.
                sink.m_CdromMediaChangeDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    // The loop runs over all sinks of all events; a long list of other events'
                    // sinks lengthens this search.
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        if (sink.m_CdromMediaChangeDelegate != null && sink.m_CdromMediaChangeDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                // The release follows Unadvise, so the last sink is detached from
                                // the connection point before the connection point itself is let
                                // go.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Subscriptions are one sink each, keyed on m_PlaylistChangeDelegate.
    /// </summary>
    public event WMPLib._WMPOCXEvents_PlaylistChangeEventHandler PlaylistChange
    {
        add
        {
            lock (this)
            {
                // Skipped when any sink exists; the existing connection point serves this add too.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // Leaves the remaining slots null, which keeps this sink out of every other
                // event's remove.
                sink.m_PlaylistChangeDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // Sinks of other events have this slot null and are skipped without
                        // calling Equals.
                        if (sink.m_PlaylistChangeDelegate != null && sink.m_PlaylistChangeDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // Example: one PlaylistChange handler attached and no others;
                                // removing it hits cnt 1, releases the connection point, and sets
                                // both fields to null.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each handler added here becomes a SinkHelper with m_CurrentPlaylistChangeDelegate set,
    /// advised on the shared connection point.
    /// </summary>
    public event WMPLib._WMPOCXEvents_CurrentPlaylistChangeEventHandler CurrentPlaylistChange
    {
        add
        {
            // Every accessor of every event locks the same object, so only one of them runs at a
            // time per instance.
            lock (this)
            {
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                // Kept so that the exact subscription can be revoked by Unadvise during remove.
                sink.m_dwCookie = pdwCookie;
                sink.m_CurrentPlaylistChangeDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // The first equal delegate wins; later sinks holding an equal handler need
                        // further removes.
                        if (sink.m_CurrentPlaylistChangeDelegate != null && sink.m_CurrentPlaylistChangeDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                // Happens only when no other event still has a sink in the list.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Handlers are stored in m_CurrentPlaylistItemAvailableDelegate of a new sink for each add.
    /// </summary>
    public event WMPLib._WMPOCXEvents_CurrentPlaylistItemAvailableEventHandler CurrentPlaylistItemAvailable
    {
        add
        {
            lock (this)
            {
                // Initialize both looks up the connection point and creates the list, so both are
                // ready before Advise and Add run.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // Set after Advise succeeded; if Advise throws, the sink is discarded unrecorded.
                sink.m_CurrentPlaylistItemAvailableDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // Only a sink created by this event's add can match here, because only
                        // that path fills this slot.
                        if (sink.m_CurrentPlaylistItemAvailableDelegate != null && sink.m_CurrentPlaylistItemAvailableDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                // cnt was captured before RemoveAt, so the value 1 identifies the
                                // removal of the last remaining sink.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Add advises a new sink holding the handler in m_MediaChangeDelegate; remove unadvises the
    /// first sink found with an equal handler.
    /// </summary>
    public event WMPLib._WMPOCXEvents_MediaChangeEventHandler MediaChange
    {
        add
        {
            lock (this)
            {
                // The connection point is created at most once between releases; this check
                // prevents a second lookup while sinks exist.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // This assignment is the only thing that ties the sink to this particular event.
                sink.m_MediaChangeDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // When no sink matches, the loop runs to cnt and exits without changing
                        // the list or the connection point.
                        if (sink.m_MediaChangeDelegate != null && sink.m_MediaChangeDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // Clearing the list means the next Initialize starts from an empty
                                // list without losing any registered sinks.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Uses the m_CurrentMediaItemAvailableDelegate slot; every handler gets a separate sink and
    /// cookie.
    /// </summary>
    public event WMPLib._WMPOCXEvents_CurrentMediaItemAvailableEventHandler CurrentMediaItemAvailable
    {
        add
        {
            lock (this)
            {
                // A released connection point is recreated here, on the next add of this or any
                // other event.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // Slot assignment follows the cookie; both are in place before the sink is added
                // to the list.
                sink.m_CurrentMediaItemAvailableDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // A handler equal to the given one is found by value equality, so the same
                        // method group passed again removes it.
                        if (sink.m_CurrentMediaItemAvailableDelegate != null && sink.m_CurrentMediaItemAvailableDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                // Other events' sinks count towards cnt, so this release waits
                                // until every event has been fully unsubscribed.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Handlers for this event sit in m_CurrentItemChangeDelegate of their own sinks.
    /// </summary>
    public event WMPLib._WMPOCXEvents_CurrentItemChangeEventHandler CurrentItemChange
    {
        add
        {
            lock (this)
            {
                // An add on an instance whose last sink was removed pays for a new
                // FindConnectionPoint call here.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                // The cookie goes onto the sink so remove can revoke this one subscription without
                // affecting others.
                sink.m_dwCookie = pdwCookie;
                sink.m_CurrentItemChangeDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // Sinks belonging to other events fail the null test and are passed over.
                        if (sink.m_CurrentItemChangeDelegate != null && sink.m_CurrentItemChangeDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                sinks = null;
                            }
                            // Without this break, the loop would keep going with a stale cnt after
                            // the list shrank by one.
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each add wraps the handler in a new sink with m_MediaCollectionChangeDelegate set.
    /// </summary>
    public event WMPLib._WMPOCXEvents_MediaCollectionChangeEventHandler MediaCollectionChange
    {
        add
        {
            lock (this)
            {
                // Connection point and list are created together, or neither is if the lookup
                // throws.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // Only this slot is set, so no other event's remove can detach this sink.
                sink.m_MediaCollectionChangeDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // The first sink in insertion order with an equal delegate is chosen for
                        // removal.
                        if (sink.m_MediaCollectionChangeDelegate != null && sink.m_MediaCollectionChangeDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // Leaves the instance in its constructed state; only the stored
                                // container remains set.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Handlers are keyed on m_MediaCollectionAttributeStringAddedDelegate and each occupies its
    /// own sink.
    /// </summary>
    public event WMPLib._WMPOCXEvents_MediaCollectionAttributeStringAddedEventHandler MediaCollectionAttributeStringAdded
    {
        add
        {
            lock (this)
            {
                // Creates the connection point and list only when no sink of any event is
                // registered.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // Stored after the cookie; the sink goes into the list fully set up.
                sink.m_MediaCollectionAttributeStringAddedDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // Null slots mean the sink serves another event; only sinks created by
                        // this event's add can match.
                        if (sink.m_MediaCollectionAttributeStringAddedDelegate != null && sink.m_MediaCollectionAttributeStringAddedDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // The list is cleared with the connection point, so a later remove
                                // before any add finds null and returns.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Subscriptions use m_MediaCollectionAttributeStringRemovedDelegate on a per-handler sink.
    /// </summary>
    public event WMPLib._WMPOCXEvents_MediaCollectionAttributeStringRemovedEventHandler MediaCollectionAttributeStringRemoved
    {
        add
        {
            lock (this)
            {
                // After a release, the stored container is queried again at this point.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // The delegate slot identifies this sink for later removal; the cookie alone does
                // not say which event it serves.
                sink.m_MediaCollectionAttributeStringRemovedDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // Example: list [X for another event, Y with this slot = h], remove h: X
                        // is skipped, Y is removed and unadvised, cnt 2 so no release.
                        if (sink.m_MediaCollectionAttributeStringRemovedDelegate != null && sink.m_MediaCollectionAttributeStringRemovedDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // Together with the line above, returns both shared fields to null
                                // so the next add runs Initialize.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each handler added here becomes a sink with m_MediaCollectionAttributeStringChangedDelegate
    /// set.
    /// </summary>
    public event WMPLib._WMPOCXEvents_MediaCollectionAttributeStringChangedEventHandler MediaCollectionAttributeStringChanged
    {
        add
        {
            lock (this)
            {
                // Initialize runs only if connectionPoint is null; otherwise the existing one is
                // reused.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                // Unadvise needs this exact value later, so it is stored on the sink being
                // tracked.
                sink.m_dwCookie = pdwCookie;
                sink.m_MediaCollectionAttributeStringChangedDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // Equals compares the stored handler with the one passed to remove; the
                        // null check comes first so Equals is only called on a stored handler.
                        if (sink.m_MediaCollectionAttributeStringChangedDelegate != null && sink.m_MediaCollectionAttributeStringChangedDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // Clearing the list here means sinks is null until the next add,
                                // which the remove guard relies on.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Handlers are stored in m_PlaylistCollectionChangeDelegate; one sink and one cookie per add.
    /// </summary>
    public event WMPLib._WMPOCXEvents_PlaylistCollectionChangeEventHandler PlaylistCollectionChange
    {
        add
        {
            lock (this)
            {
                // If no sink of any kind exists, the connection point is looked up again before
                // advising.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // Only this slot is set on the new sink.
                sink.m_PlaylistCollectionChangeDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // A handler that was added twice has two sinks; this test stops at the
                        // earlier one.
                        if (sink.m_PlaylistCollectionChangeDelegate != null && sink.m_PlaylistCollectionChangeDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // Both fields are reset, so the instance behaves as freshly
                                // constructed for the next add.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Add attaches a sink keyed on m_PlaylistCollectionPlaylistAddedDelegate; remove detaches the
    /// first equal one.
    /// </summary>
    public event WMPLib._WMPOCXEvents_PlaylistCollectionPlaylistAddedEventHandler PlaylistCollectionPlaylistAdded
    {
        add
        {
            lock (this)
            {
                // The lookup result is shared with all events, so once any event has a sink this
                // check is skipped.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // The handler reference is kept on the sink, where remove compares it later.
                sink.m_PlaylistCollectionPlaylistAddedDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // Sinks of other events have this slot null, so only sinks for this event
                        // are compared.
                        if (sink.m_PlaylistCollectionPlaylistAddedDelegate != null && sink.m_PlaylistCollectionPlaylistAddedDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // Nulling sinks also makes the next Initialize's new list the only
                                // list in use.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each handler gets its own sink with m_PlaylistCollectionPlaylistRemovedDelegate set.
    /// </summary>
    public event WMPLib._WMPOCXEvents_PlaylistCollectionPlaylistRemovedEventHandler PlaylistCollectionPlaylistRemoved
    {
        add
        {
            lock (this)
            {
                // Creates the shared state lazily; an instance never given a handler never
                // contacts the container.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // Leaves other slots null so the sink answers only to this event's remove.
                sink.m_PlaylistCollectionPlaylistRemovedDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // Matching uses Equals on the delegate, so the comparison is by value
                        // rather than by sink.
                        if (sink.m_PlaylistCollectionPlaylistRemovedDelegate != null && sink.m_PlaylistCollectionPlaylistRemovedDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // Example: two sinks of this event with different handlers;
                                // removing one gives cnt 2 and keeps everything, removing the
                                // other later gives cnt 1 and releases.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Handlers for this event use m_PlaylistCollectionPlaylistSetAsDeletedDelegate on separate
    /// sinks.
    /// </summary>
    public event WMPLib._WMPOCXEvents_PlaylistCollectionPlaylistSetAsDeletedEventHandler PlaylistCollectionPlaylistSetAsDeleted
    {
        add
        {
            lock (this)
            {
                // A previously released connection point is replaced here through a new Initialize
                // call.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // The sink is ready for the list once this slot is filled.
                sink.m_PlaylistCollectionPlaylistSetAsDeletedDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // Only sinks created through this event's add have this slot set, so other
                        // sinks are ignored.
                        if (sink.m_PlaylistCollectionPlaylistSetAsDeletedDelegate != null && sink.m_PlaylistCollectionPlaylistSetAsDeletedDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // Resets the list along with the connection point so later code
                                // never sees one without the other.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each add makes a sink keyed on m_ModeChangeDelegate and advises it.
    /// </summary>
    public event WMPLib._WMPOCXEvents_ModeChangeEventHandler ModeChange
    {
        add
        {
            lock (this)
            {
                // Skips setup when the shared connection point is already present.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // Sets only this event's slot on the sink.
                sink.m_ModeChangeDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // Removal is by delegate equality; the first such sink is the one
                        // detached.
                        if (sink.m_ModeChangeDelegate != null && sink.m_ModeChangeDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // After clearing, the next add of any event triggers the lookup
                                // again.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Subscriptions are per-handler sinks keyed on m_MediaErrorDelegate.
    /// </summary>
    public event WMPLib._WMPOCXEvents_MediaErrorEventHandler MediaError
    {
        add
        {
            lock (this)
            {
                // Initialize runs here only when no sink for any event currently exists.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // Completes the sink before it becomes visible to remove through the list.
                sink.m_MediaErrorDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // A stored null slot marks a sink of another event and is passed over.
                        if (sink.m_MediaErrorDelegate != null && sink.m_MediaErrorDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // Ends in the constructed state: only the container field remains
                                // set.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each handler added here becomes a sink with m_OpenPlaylistSwitchDelegate set.
    /// </summary>
    public event WMPLib._WMPOCXEvents_OpenPlaylistSwitchEventHandler OpenPlaylistSwitch
    {
        add
        {
            lock (this)
            {
                // First-use setup happens here if needed; otherwise the shared connection point is
                // reused.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // The slot ties the sink to this event for later removal.
                sink.m_OpenPlaylistSwitchDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // Compares by Equals after the null check; an unmatched handler leaves
                        // everything as it was.
                        if (sink.m_OpenPlaylistSwitchDelegate != null && sink.m_OpenPlaylistSwitchDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // List and connection point are cleared as a pair.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Handlers attach through per-handler sinks keyed on m_DomainChangeDelegate.
    /// </summary>
    public event WMPLib._WMPOCXEvents_DomainChangeEventHandler DomainChange
    {
        add
        {
            lock (this)
            {
                // The lookup and list creation happen at most once between a release and the next
                // release.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // Only this slot is set, leaving the sink invisible to other events' removes.
                sink.m_DomainChangeDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // First match in list order is removed; duplicates need one remove each.
                        if (sink.m_DomainChangeDelegate != null && sink.m_DomainChangeDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // Nulling the list makes later removes no-ops until a new add.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each add creates a sink with m_SwitchedToPlayerApplicationDelegate set and advises it.
    /// </summary>
    public event WMPLib._WMPOCXEvents_SwitchedToPlayerApplicationEventHandler SwitchedToPlayerApplication
    {
        add
        {
            lock (this)
            {
                // Creates the shared connection point if no sink exists yet.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // The sink is tied to this event by this slot alone.
                sink.m_SwitchedToPlayerApplicationDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // Sinks of other events fail the null test and are skipped.
                        if (sink.m_SwitchedToPlayerApplicationDelegate != null && sink.m_SwitchedToPlayerApplicationDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // Resets the shared list along with the released connection point.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Subscriptions use m_SwitchedToControlDelegate on separate sinks.
    /// </summary>
    public event WMPLib._WMPOCXEvents_SwitchedToControlEventHandler SwitchedToControl
    {
        add
        {
            lock (this)
            {
                // Skipped whenever any event already holds a sink.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // Set after the cookie so the sink is complete when appended.
                sink.m_SwitchedToControlDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // Matching is by delegate equality; the first equal sink is removed.
                        if (sink.m_SwitchedToControlDelegate != null && sink.m_SwitchedToControlDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // The next add will build a fresh list through Initialize.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each handler is kept in m_PlayerDockedStateChangeDelegate of its own sink.
    /// </summary>
    public event WMPLib._WMPOCXEvents_PlayerDockedStateChangeEventHandler PlayerDockedStateChange
    {
        add
        {
            lock (this)
            {
                // Lazy setup of the shared connection point and list.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // Only this slot is filled on the sink.
                sink.m_PlayerDockedStateChangeDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // Other events' sinks hold null here and are skipped.
                        if (sink.m_PlayerDockedStateChangeDelegate != null && sink.m_PlayerDockedStateChangeDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // Both fields null again; the instance is back to its initial
                                // state.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each add advises a sink with m_PlayerReconnectDelegate set.
    /// </summary>
    public event WMPLib._WMPOCXEvents_PlayerReconnectEventHandler PlayerReconnect
    {
        add
        {
            lock (this)
            {
                // A new lookup happens only after a full release or before the first add.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // This slot alone marks the sink as belonging to this event.
                sink.m_PlayerReconnectDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // An equal delegate is enough to find the sink.
                        if (sink.m_PlayerReconnectDelegate != null && sink.m_PlayerReconnectDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // Clears the list so the both-null-or-both-set rule holds.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Handlers go into m_ClickDelegate, one sink per add.
    /// </summary>
    public event WMPLib._WMPOCXEvents_ClickEventHandler Click
    {
        add
        {
            lock (this)
            {
                // Ensures the shared connection point exists before Advise is called.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // Sets the slot that this event's remove compares against.
                sink.m_ClickDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // Sinks for other events are skipped by the null check.
                        if (sink.m_ClickDelegate != null && sink.m_ClickDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // Cleared together with the connection point.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each add creates a sink keyed on m_DoubleClickDelegate.
    /// </summary>
    public event WMPLib._WMPOCXEvents_DoubleClickEventHandler DoubleClick
    {
        add
        {
            lock (this)
            {
                // Reuses the connection point if one is held.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // Only this event's slot is set on the new sink.
                sink.m_DoubleClickDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // The first sink with an equal handler is removed.
                        if (sink.m_DoubleClickDelegate != null && sink.m_DoubleClickDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // The next add of any event calls Initialize again.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Subscriptions use m_KeyDownDelegate on per-handler sinks.
    /// </summary>
    public event WMPLib._WMPOCXEvents_KeyDownEventHandler KeyDown
    {
        add
        {
            lock (this)
            {
                // Initialize runs only when no sink of any event exists.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // Completes the sink before it joins the shared list.
                sink.m_KeyDownDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // A null slot marks a sink of another event.
                        if (sink.m_KeyDownDelegate != null && sink.m_KeyDownDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // Resets the list along with the connection point.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each handler is stored in m_KeyPressDelegate of its own sink.
    /// </summary>
    public event WMPLib._WMPOCXEvents_KeyPressEventHandler KeyPress
    {
        add
        {
            lock (this)
            {
                // Lazy creation of the shared connection point and list.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // The slot identifies this sink for remove.
                sink.m_KeyPressDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // Matching by delegate equality; the first match wins.
                        if (sink.m_KeyPressDelegate != null && sink.m_KeyPressDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // Both shared fields return to null.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each add advises a sink with m_KeyUpDelegate set.
    /// </summary>
    public event WMPLib._WMPOCXEvents_KeyUpEventHandler KeyUp
    {
        add
        {
            lock (this)
            {
                // A new lookup happens only if the connection point is absent.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // Only this slot is filled.
                sink.m_KeyUpDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // Sinks serving other events are skipped here.
                        if (sink.m_KeyUpDelegate != null && sink.m_KeyUpDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // The list is cleared with the connection point.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Handlers use m_MouseDownDelegate, one sink each.
    /// </summary>
    public event WMPLib._WMPOCXEvents_MouseDownEventHandler MouseDown
    {
        add
        {
            lock (this)
            {
                // Shared setup runs if nothing is attached yet.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // Ties the sink to this event for later removal.
                sink.m_MouseDownDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // The first equal handler's sink is removed.
                        if (sink.m_MouseDownDelegate != null && sink.m_MouseDownDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // The next add rebuilds both fields via Initialize.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each add creates a sink keyed on m_MouseMoveDelegate.
    /// </summary>
    public event WMPLib._WMPOCXEvents_MouseMoveEventHandler MouseMove
    {
        add
        {
            lock (this)
            {
                // The existing connection point is reused when present.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // Sets only this event's slot.
                sink.m_MouseMoveDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // Other events' sinks have this slot null and are skipped.
                        if (sink.m_MouseMoveDelegate != null && sink.m_MouseMoveDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // Clears the list along with the released connection point.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Subscriptions go through sinks holding the handler in m_MouseUpDelegate.
    /// </summary>
    public event WMPLib._WMPOCXEvents_MouseUpEventHandler MouseUp
    {
        add
        {
            lock (this)
            {
                // Lookup occurs only when no sink exists for any event.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // The sink is complete once this slot is set.
                sink.m_MouseUpDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // Matches by delegate equality, first in list order.
                        if (sink.m_MouseUpDelegate != null && sink.m_MouseUpDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // Both fields null; later removes do nothing until the next add.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each handler is stored in m_DeviceConnectDelegate of a new sink.
    /// </summary>
    public event WMPLib._WMPOCXEvents_DeviceConnectEventHandler DeviceConnect
    {
        add
        {
            lock (this)
            {
                // Creates the shared state on first use or after a release.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // Only this slot marks the sink as this event's.
                sink.m_DeviceConnectDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // Sinks of other events fail the null test.
                        if (sink.m_DeviceConnectDelegate != null && sink.m_DeviceConnectDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // Resets the list so the next Initialize starts clean.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each add advises a sink keyed on m_DeviceDisconnectDelegate.
    /// </summary>
    public event WMPLib._WMPOCXEvents_DeviceDisconnectEventHandler DeviceDisconnect
    {
        add
        {
            lock (this)
            {
                // The connection point is looked up only if not held.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // Sets the slot compared in this event's remove.
                sink.m_DeviceDisconnectDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // The first equal delegate's sink is the one removed.
                        if (sink.m_DeviceDisconnectDelegate != null && sink.m_DeviceDisconnectDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // Clears the list together with the connection point.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Handlers use m_DeviceStatusChangeDelegate, one sink per add.
    /// </summary>
    public event WMPLib._WMPOCXEvents_DeviceStatusChangeEventHandler DeviceStatusChange
    {
        add
        {
            lock (this)
            {
                // Skipped when any sink is already registered.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // Only this event's slot is set.
                sink.m_DeviceStatusChangeDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // Null slots belong to other events and are skipped.
                        if (sink.m_DeviceStatusChangeDelegate != null && sink.m_DeviceStatusChangeDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // Both shared fields are back to null.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each add creates a sink with m_DeviceSyncStateChangeDelegate set.
    /// </summary>
    public event WMPLib._WMPOCXEvents_DeviceSyncStateChangeEventHandler DeviceSyncStateChange
    {
        add
        {
            lock (this)
            {
                // Lazy setup of connection point and list.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // Ties the sink to this event.
                sink.m_DeviceSyncStateChangeDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // Matching is by Equals on the stored delegate.
                        if (sink.m_DeviceSyncStateChangeDelegate != null && sink.m_DeviceSyncStateChangeDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // The next add runs Initialize to rebuild the list.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Subscriptions are sinks keyed on m_DeviceSyncErrorDelegate.
    /// </summary>
    public event WMPLib._WMPOCXEvents_DeviceSyncErrorEventHandler DeviceSyncError
    {
        add
        {
            lock (this)
            {
                // A lookup happens only when nothing is attached.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // The sink is complete when appended.
                sink.m_DeviceSyncErrorDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // Other events' sinks are skipped by the null check.
                        if (sink.m_DeviceSyncErrorDelegate != null && sink.m_DeviceSyncErrorDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // Clears the list with the connection point.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each handler sits in m_CreatePartnershipCompleteDelegate of its own sink.
    /// </summary>
    public event WMPLib._WMPOCXEvents_CreatePartnershipCompleteEventHandler CreatePartnershipComplete
    {
        add
        {
            lock (this)
            {
                // Reuses the shared connection point if present.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // Only this slot is set on the sink.
                sink.m_CreatePartnershipCompleteDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // The first sink with an equal handler is removed.
                        if (sink.m_CreatePartnershipCompleteDelegate != null && sink.m_CreatePartnershipCompleteDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // Both fields return to null.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each add advises a sink keyed on m_DeviceEstimationDelegate.
    /// </summary>
    public event WMPLib._WMPOCXEvents_DeviceEstimationEventHandler DeviceEstimation
    {
        add
        {
            lock (this)
            {
                // Setup runs only if no sink of any event exists.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // Marks the sink as belonging to this event.
                sink.m_DeviceEstimationDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // Sinks for other events fail the null test.
                        if (sink.m_DeviceEstimationDelegate != null && sink.m_DeviceEstimationDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // The list is cleared along with the connection point.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Handlers use m_CdromRipStateChangeDelegate, one sink each.
    /// </summary>
    public event WMPLib._WMPOCXEvents_CdromRipStateChangeEventHandler CdromRipStateChange
    {
        add
        {
            lock (this)
            {
                // Creates the connection point lazily.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // Only this event's slot is set.
                sink.m_CdromRipStateChangeDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // Matching by delegate equality, first match removed.
                        if (sink.m_CdromRipStateChangeDelegate != null && sink.m_CdromRipStateChangeDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // The next add will call Initialize again.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each add creates a sink keyed on m_CdromRipMediaErrorDelegate.
    /// </summary>
    public event WMPLib._WMPOCXEvents_CdromRipMediaErrorEventHandler CdromRipMediaError
    {
        add
        {
            lock (this)
            {
                // Skipped if the shared connection point exists.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // Ties the sink to this event.
                sink.m_CdromRipMediaErrorDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // Null slots mark other events' sinks.
                        if (sink.m_CdromRipMediaErrorDelegate != null && sink.m_CdromRipMediaErrorDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // Resets the list with the connection point.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Subscriptions use sinks with m_CdromBurnStateChangeDelegate set.
    /// </summary>
    public event WMPLib._WMPOCXEvents_CdromBurnStateChangeEventHandler CdromBurnStateChange
    {
        add
        {
            lock (this)
            {
                // Lookup only when nothing is attached.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // Only this slot is filled.
                sink.m_CdromBurnStateChangeDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // The first equal handler's sink is removed.
                        if (sink.m_CdromBurnStateChangeDelegate != null && sink.m_CdromBurnStateChangeDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // Both shared fields null again.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each handler is kept in m_CdromBurnMediaErrorDelegate of its own sink.
    /// </summary>
    public event WMPLib._WMPOCXEvents_CdromBurnMediaErrorEventHandler CdromBurnMediaError
    {
        add
        {
            lock (this)
            {
                // Lazy creation of the shared state.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // Sets the slot this event's remove compares.
                sink.m_CdromBurnMediaErrorDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // Other events' sinks are skipped.
                        if (sink.m_CdromBurnMediaErrorDelegate != null && sink.m_CdromBurnMediaErrorDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // Clears the list together with the connection point.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each add advises a sink keyed on m_CdromBurnErrorDelegate.
    /// </summary>
    public event WMPLib._WMPOCXEvents_CdromBurnErrorEventHandler CdromBurnError
    {
        add
        {
            lock (this)
            {
                // Reuses the connection point when held.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // Only this event's slot is set.
                sink.m_CdromBurnErrorDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // Matches by delegate equality.
                        if (sink.m_CdromBurnErrorDelegate != null && sink.m_CdromBurnErrorDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // Resets both fields so the next add starts over.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Handlers use m_LibraryConnectDelegate, one sink per add.
    /// </summary>
    public event WMPLib._WMPOCXEvents_LibraryConnectEventHandler LibraryConnect
    {
        add
        {
            lock (this)
            {
                // Setup runs if no sink exists.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // Ties the sink to this event.
                sink.m_LibraryConnectDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // Null slots mark sinks of other events.
                        if (sink.m_LibraryConnectDelegate != null && sink.m_LibraryConnectDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // The list is cleared with the connection point.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each add creates a sink keyed on m_LibraryDisconnectDelegate.
    /// </summary>
    public event WMPLib._WMPOCXEvents_LibraryDisconnectEventHandler LibraryDisconnect
    {
        add
        {
            lock (this)
            {
                // The shared connection point is looked up only when absent.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // Only this slot is set.
                sink.m_LibraryDisconnectDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // The first equal delegate's sink is removed.
                        if (sink.m_LibraryDisconnectDelegate != null && sink.m_LibraryDisconnectDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // Both fields return to null.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Subscriptions use sinks with m_FolderScanStateChangeDelegate set.
    /// </summary>
    public event WMPLib._WMPOCXEvents_FolderScanStateChangeEventHandler FolderScanStateChange
    {
        add
        {
            lock (this)
            {
                // Lazy setup of connection point and list.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // Marks the sink as this event's.
                sink.m_FolderScanStateChangeDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // Sinks for other events are skipped.
                        if (sink.m_FolderScanStateChangeDelegate != null && sink.m_FolderScanStateChangeDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // Clears the list along with the connection point.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each handler is stored in m_StringCollectionChangeDelegate of a new sink.
    /// </summary>
    public event WMPLib._WMPOCXEvents_StringCollectionChangeEventHandler StringCollectionChange
    {
        add
        {
            lock (this)
            {
                // Skipped when any sink is already registered.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // Only this event's slot is filled.
                sink.m_StringCollectionChangeDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // Matching by Equals, first match in list order.
                        if (sink.m_StringCollectionChangeDelegate != null && sink.m_StringCollectionChangeDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // The next add rebuilds state through Initialize.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each add advises a sink keyed on m_MediaCollectionMediaAddedDelegate.
    /// </summary>
    public event WMPLib._WMPOCXEvents_MediaCollectionMediaAddedEventHandler MediaCollectionMediaAdded
    {
        add
        {
            lock (this)
            {
                // Creates the shared state if nothing is attached.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // Ties the sink to this event.
                sink.m_MediaCollectionMediaAddedDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // Null slots belong to other events' sinks.
                        if (sink.m_MediaCollectionMediaAddedDelegate != null && sink.m_MediaCollectionMediaAddedDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // Resets the list with the connection point.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Handlers use m_MediaCollectionMediaRemovedDelegate, one sink each; the remove below follows
    /// the same search and release steps as every other event here.
    /// </summary>
    public event WMPLib._WMPOCXEvents_MediaCollectionMediaRemovedEventHandler MediaCollectionMediaRemoved
    {
        add
        {
            lock (this)
            {
                // Reuses the connection point when one is held.
                if (connectionPoint == null) Initialize();

                // Make a new sink.
                var sink = new WMPLib._WMPOCXEvents_SinkHelper();
                var pdwCookie = 0;

                // Pass the sink to the connection point.
                connectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                // Only this slot is set on the sink.
                sink.m_MediaCollectionMediaRemovedDelegate = value;

                // Save the sink.
                sinks.Add(sink);
            }
        }
        remove
        {
            lock (this)
            {
                WMPLib._WMPOCXEvents_SinkHelper sink;

                if (sinks != null)
                {
                    // Loop through the sinks.
                    int cnt = sinks.Count, index = 0;
                    for (; index < cnt; index++)
                    {
                        sink = (WMPLib._WMPOCXEvents_SinkHelper)sinks[index];
                        // The first sink with an equal handler is the one removed.
                        if (sink.m_MediaCollectionMediaRemovedDelegate != null && sink.m_MediaCollectionMediaRemovedDelegate.Equals(value))
                        {
                            // Remove the sink.
                            sinks.RemoveAt(index);
                            connectionPoint.Unadvise(sink.m_dwCookie);

                            // If this is the last sink, disband the connection point.
                            if (cnt <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                                connectionPoint = null;
                                // Both shared fields return to null, matching the state after
                                // construction.
                                sinks = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Detaching sinks and releasing the connection point happen only in the event remove accessors
    /// above; this method touches neither field.
    /// </summary>
    public void Dispose()
    {
        // Tells the runtime not to call a finalizer for this object.
        GC.SuppressFinalize(this);
    }
}
