// Stands in for the ActiveX wrapper of the player control (AxWMPLib). The player is a host
// program, not here: this is a plain control that keeps the file, play state and position it is
// given, shows them as text, and raises the player's events on its own connection points.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using WMPLib;

namespace AxWMPLib
{
    public delegate void _WMPOCXEvents_ClickEventHandler(object sender, _WMPOCXEvents_ClickEvent e);

    /// <summary>
    /// Arguments of <see cref="AxWindowsMediaPlayer.ClickEvent"/>.
    /// </summary>
    public class _WMPOCXEvents_ClickEvent
    {
    }

    /// <summary>
    /// The player control. Its connection points (one per event interface the providers look up)
    /// hold the advised sinks; <see cref="Raise_Event{TEvents}"/> calls them, as the player does
    /// itself when it is clicked, opens a file, plays, pauses or moves.
    /// </summary>
    public class AxWindowsMediaPlayer : Control, ISupportInitialize, IConnectionPointContainer
    {
        /// <summary>
        /// Seconds one frame step moves: the stand-in reads no video, so it counts 25 frames a second.
        /// </summary>
        public const double Frame_Seconds = 0.04;

        private readonly Dictionary<Guid, Connection_Point> points = new Dictionary<Guid, Connection_Point>();
        private readonly Transport controls;
        private string url = "";
        private bool playing;

        public AxWindowsMediaPlayer()
        {
            foreach (Type events in new[] { typeof(_WMPOCXEvents), typeof(_WMPCoreEvents),
                typeof(IWMPRegionalButtonEvents), typeof(IWMPButtonCtrlEvents) })
            {
                points[events.GUID] = new Connection_Point(this, events.GUID);
            }
            controls = new Transport(this);
            settings = new Settings();
            BackColor = Color.Black;
            ForeColor = Color.White;
        }

        public event _WMPOCXEvents_ClickEventHandler ClickEvent;

        public AxHost.State OcxState { get; set; }

        public IWMPSettings settings { get; }

        public IWMPControls2 Ctlcontrols
        {
            get { return controls; }
        }

        /// <summary>
        /// The open file. Opening one rewinds, and plays when settings.autoStart is set.
        /// </summary>
        public string URL
        {
            get { return url; }
            set
            {
                url = value ?? "";
                Raise_Event<_WMPOCXEvents>(s => s.OpenStateChange());
                Raise_Event<_WMPCoreEvents>(s => s.OpenStateChange());
                controls.currentPosition = 0;
                if (settings.autoStart && url.Length > 0)
                {
                    controls.play();
                }
                Invalidate();
            }
        }

        /// <summary>
        /// Calls <paramref name="fire"/> on every sink advised on the connection point for
        /// <typeparamref name="TEvents"/> (one of the WMPLib event interfaces).
        /// </summary>
        public void Raise_Event<TEvents>(Action<TEvents> fire)
        {
            foreach (object sink in points[typeof(TEvents).GUID].Sinks())
            {
                fire((TEvents)sink);
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Hands out the connection point for an event interface. The providers release it with
        /// Marshal.ReleaseComObject, as COM hands them a runtime wrapper: Mono wraps the point the
        /// same way here.
        /// </summary>
        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            Connection_Point point;
            if (!points.TryGetValue(riid, out point))
            {
                const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);
                throw new COMException("The player has no connection point for " + riid, CONNECT_E_NOCONNECTION);
            }
            IntPtr unknown = Marshal.GetComInterfaceForObject(point, typeof(IConnectionPoint));
            try
            {
                ppCP = (IConnectionPoint)Marshal.GetTypedObjectForIUnknown(unknown, typeof(Com_Object));
            }
            finally
            {
                Marshal.Release(unknown);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Raise_Event<_WMPOCXEvents>(s => s.Click());
            ClickEvent?.Invoke(this, new _WMPOCXEvents_ClickEvent());
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            Raise_Event<_WMPOCXEvents>(s => s.DoubleClick());
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            string text = url.Length == 0 ? "(no file)" : Path.GetFileName(url) + Environment.NewLine
                + (playing ? "Playing" : "Paused") + "  " + controls.currentPosition.ToString("0.00") + " s";
            TextRenderer.DrawText(e.Graphics, text, Font, ClientRectangle, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        private void Set_Playing(bool playing)
        {
            this.playing = playing && url.Length > 0;
            Raise_Event<_WMPOCXEvents>(s => s.PlayStateChange());
            Raise_Event<_WMPCoreEvents>(s => s.PlayStateChange());
            Invalidate();
        }

        /// <summary>
        /// Class of the runtime wrapper <see cref="FindConnectionPoint"/> hands out.
        /// </summary>
        [ComImport, Guid("0E3B0CC3-72A5-4E4B-9D0D-8A1F5C6B2E71")]
        private class Com_Object
        {
        }

        /// <summary>
        /// One connection point: the sinks advised for one event interface, by cookie.
        /// </summary>
        [ComVisible(true)]
        private sealed class Connection_Point : IConnectionPoint
        {
            private readonly AxWindowsMediaPlayer player;
            private readonly Guid events;
            private readonly Dictionary<int, object> sinks = new Dictionary<int, object>();
            private int lastCookie;

            internal Connection_Point(AxWindowsMediaPlayer player, Guid events)
            {
                this.player = player;
                this.events = events;
            }

            /// <summary>
            /// The advised sinks, in the order they were advised.
            /// </summary>
            internal List<object> Sinks()
            {
                lock (sinks)
                {
                    List<object> list = new List<object>();
                    foreach (int cookie in new SortedSet<int>(sinks.Keys))
                    {
                        list.Add(sinks[cookie]);
                    }
                    return list;
                }
            }

            public void Advise(object pUnkSink, out int pdwCookie)
            {
                lock (sinks)
                {
                    pdwCookie = ++lastCookie;
                    sinks.Add(pdwCookie, pUnkSink);
                }
            }

            public void Unadvise(int dwCookie)
            {
                lock (sinks)
                {
                    sinks.Remove(dwCookie);
                }
            }

            public void GetConnectionInterface(out Guid pIID)
            {
                pIID = events;
            }

            public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
            {
                ppCPC = player;
            }

            public void EnumConnections(out IEnumConnections ppEnum)
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// The transport controls: they keep the position and play state of the player.
        /// </summary>
        private sealed class Transport : IWMPControls2
        {
            private readonly AxWindowsMediaPlayer player;
            private double position;

            internal Transport(AxWindowsMediaPlayer player)
            {
                this.player = player;
            }

            public double currentPosition
            {
                get { return position; }
                set
                {
                    position = Math.Max(0, value);
                    player.Raise_Event<_WMPOCXEvents>(s => s.PositionChange());
                    player.Raise_Event<_WMPCoreEvents>(s => s.PositionChange());
                    player.Invalidate();
                }
            }

            public void play()
            {
                player.Set_Playing(true);
            }

            public void pause()
            {
                player.Set_Playing(false);
            }

            public void step(int lStep)
            {
                pause();
                currentPosition += lStep * Frame_Seconds;
            }
        }

        private sealed class Settings : IWMPSettings
        {
            public bool autoStart { get; set; } = true;
        }
    }
}
