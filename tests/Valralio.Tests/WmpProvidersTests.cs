using System;
using System.Collections.Generic;
using System.Reflection;
using AxWMPLib;
using WMPLib;
using Xunit;

namespace Valralio.Tests
{
    /// <summary>
    /// Each of the player's COM event providers, built on the player control stand-in: a handler
    /// added to an event is advised on the player's connection point and reached when the player
    /// raises that event, and no longer once removed (which releases the connection point); adding
    /// it again connects anew.
    /// </summary>
    public class WmpProvidersTests
    {
        /// <summary>
        /// Provider types are looked up by name in MainForm's assembly; GetType with true throws if
        /// one is missing.
        /// </summary>
        public static IEnumerable<object[]> Providers()
        {
            yield return Case("WmpOcxEventsProvider", "PlayStateChange", p => p.Ctlcontrols.play());
            yield return Case("WmpCoreEventsProvider", "PositionChange", p => p.Ctlcontrols.currentPosition = 2);
            yield return Case("WMPLib.IWMPRegionalButtonEvents_EventProvider", "onmouseover",
                p => p.Raise_Event<IWMPRegionalButtonEvents>(s => s.onmouseover()));
            yield return Case("WMPLib.IWMPButtonCtrlEvents_EventProvider", "onclick",
                p => p.Raise_Event<IWMPButtonCtrlEvents>(s => s.onclick()));
        }

        private static object[] Case(string provider, string eventName, Action<AxWindowsMediaPlayer> raise)
        {
            return new object[] { provider, eventName, raise };
        }

        [Theory]
        [MemberData(nameof(Providers))]
        public void Handler_is_reached_while_added(string provider, string eventName, Action<AxWindowsMediaPlayer> raise)
        {
            using (AxWindowsMediaPlayer player = new AxWindowsMediaPlayer { URL = "lap.mp4" })
            {
                object events = Activator.CreateInstance(typeof(MainForm).Assembly.GetType(provider, true), player);
                EventInfo info = events.GetType().GetEvent(eventName);
                Counter counter = new Counter();
                Counter other = new Counter();
                // Hit takes no arguments, so each event's handler type must be parameterless or
                // CreateDelegate throws.
                Delegate handler = Delegate.CreateDelegate(info.EventHandlerType, counter, nameof(Counter.Hit));

                info.AddEventHandler(events, handler);
                // A second handler stays added while the first is removed, so removing one must
                // not silence the other.
                info.AddEventHandler(events, Delegate.CreateDelegate(info.EventHandlerType, other, nameof(Counter.Hit)));
                raise(player);
                info.RemoveEventHandler(events, handler);
                raise(player);
                // counter saw only the first raise, other both.
                Assert.Equal(new[] { 1, 2 }, new[] { counter.Calls, other.Calls });

                // A new delegate removes the old one because delegates on the same target and
                // method compare equal.
                info.RemoveEventHandler(events, Delegate.CreateDelegate(info.EventHandlerType, other, nameof(Counter.Hit)));
                // With no handler left this raise reaches neither counter.
                raise(player);
                info.AddEventHandler(events, handler);
                // Re-adding connects anew: counter reaches 2, other stays at 2.
                raise(player);
                Assert.Equal(new[] { 2, 2 }, new[] { counter.Calls, other.Calls });
            }
        }

        private sealed class Counter
        {
            public int Calls;

            public void Hit()
            {
                Calls++;
            }
        }
    }
}
