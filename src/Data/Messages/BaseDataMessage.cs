/*
 * Defines messages passed through the publish-subscribe IMessage interface when the data cursor,
 * the selected range, an event position or the lap selection changes. BaseDataMessage carries only
 * the publisher object. Each subclass holds public fields that its constructors set. Any field a
 * constructor does not set keeps its initial value of 0, false or the default DateTime.
 */
using System;
using System.Diagnostics;

using Valralio.Shared.PublishSubscribe;

namespace Valralio.Data.Messages
{
    public abstract class BaseDataMessage : IMessage
    {
        /// <summary>
        /// Hidden from the debugger's variable view, so only Publisher appears there.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private object _publisher;

        public object Publisher
        {
            get { return _publisher; }
            set { _publisher = value; }
        }
    }

    public class DataCursorPositionChangedMessage : BaseDataMessage
    {
        /// <summary>
        /// cursor_position2 and cursor_idx2 are filled only by the two-cursor constructor and stay
        /// 0 otherwise.
        /// </summary>
        public double cursor_position = 0;
        public double cursor_position2 = 0;
        public int cursor_idx = 0;
        public int cursor_idx2 = 0;
        public DateTime tstamp = new DateTime();
        public bool timeupdated = false;
        public bool position_valid = false;
        public bool index_valid = false;
        /// <summary>
        /// The caller supplies position_valid and index_valid separately, so a message can carry a
        /// usable position without a usable index, or the reverse. timeupdated stays false.
        /// </summary>
        public DataCursorPositionChangedMessage(double _cursor, int index, bool _pos_valid, bool _idx_val)
        {
            cursor_position = _cursor;
            cursor_idx = index;
            timeupdated = false;
            position_valid = _pos_valid;
            index_valid = _idx_val;
        }
        public DataCursorPositionChangedMessage(double _cursor, double _cursor2, int index, int index2, bool _pos_valid, bool _idx_val)
        {
            cursor_position = _cursor;
            cursor_position2 = _cursor2;
            cursor_idx = index;
            cursor_idx2 = index2;
            timeupdated = false;
            position_valid = _pos_valid;
            index_valid = _idx_val;
        }
        /// <summary>
        /// This is the only constructor that sets timeupdated to true. position_valid and
        /// index_valid stay false here.
        /// </summary>
        public DataCursorPositionChangedMessage(double _cursor, int index, DateTime _tstamp)
        {
            cursor_position = _cursor;
            cursor_idx = index;
            tstamp = _tstamp;
            timeupdated = true;
        }
    }

    /// <summary>
    /// Bounds a constructor does not set stay 0. Overload choice follows the argument types: (3, 7)
    /// with int arguments picks the index constructor, and (3.0, 7.0) picks the double one.
    /// </summary>
    public class DataRangeChangedMessage : BaseDataMessage
    {
        public double start = 0;
        public double end = 0;
        public double start2 = 0;
        public double end2 = 0;
        public int startidx = 0;
        public int endidx = 0;
        public DataRangeChangedMessage(double _start, double _end)
        {
            start = _start;
            end = _end;
            startidx = 0;
            endidx = 0;
        }
        public DataRangeChangedMessage(int _start, int _end)
        {
            startidx = _start;
            endidx = _end;
            start = 0;
            end = 0;
        }
        public DataRangeChangedMessage(double _start, double _end, int _startidx, int _endidx)
        {
            start = _start;
            end = _end;
            startidx = _startidx;
            endidx = _endidx;
        }
        /// <summary>
        /// start2 and end2 are set only by this constructor.
        /// </summary>
        public DataRangeChangedMessage(double _start, double _end, double _start2, double _end2, int _startidx, int _endidx)
        {
            start = _start;
            end = _end;
            startidx = _startidx;
            endidx = _endidx;
            start2 = _start2;
            end2 = _end2;
        }
    }

    public class EventPositionMessage : BaseDataMessage
    {
        public double cursor_position = 0;
        public int cursor_idx = 0;
        public DateTime tstamp = new DateTime();
        public infotype msgtype;

        /// <summary>
        /// Sets all three position fields regardless of msgtype.
        /// </summary>
        public EventPositionMessage(infotype _msgtyp, double _cursor, int _index, DateTime _tstampd)
        {
            msgtype = _msgtyp;
            cursor_position = _cursor;
            cursor_idx = _index;
            tstamp = _tstampd;
        }

        public enum infotype
        {
            xaxisvalue,
            pointindex,
            tstamp
        }
    }

    public class LapSelectionChangedMessage : BaseDataMessage
    {
        public bool compare_mode_active = false;
        public LapSelectionChangedMessage(bool _compare_mode_active)
        {
            // The flag is stored exactly as the caller passes it.
            compare_mode_active = _compare_mode_active;
        }
    }

    public class LapCurrentView : BaseDataMessage
    {
        public int current_lap;
        public LapCurrentView(int _current_lap)
        {
            current_lap = _current_lap;
        }
    }
}
