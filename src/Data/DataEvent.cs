/*
 * Models an event flag built from a timestamp, a caption, a byte value and an event type, where
 * the byte counts as on only when it equals 1. The constructors store these fields and then call
 * Set_Status_Text, so the status string depends on the type and value set just before it. The
 * static Get_Flag_Type overloads turn a raw byte code or a type string into the enum.
 * Get_Flag_Colors relies on them to pick background and foreground colors for a flag without
 * needing a DataEvent instance.
 */
using System;
using Valralio.BinaryFunctions.BinaryFunctions.BinaryFunctions;

namespace Valralio.Data
{
    /// <summary>
    /// A timestamped event flag. STATUS text is fixed once at construction by Set_Status_Text,
    /// while TYPE and Get_Color read eventtype on every call.
    /// </summary>
    public class DataEvent
    {
        public DateTime TIMESTAMP
        {
            get { return timestamp; }
        }
        public string FLAG
        {
            get { return flag; }
        }
        public string STATUS
        {
            get { return status; }
        }
        public string TYPE
        {
            get { return Get_EventType(); }
        }
        public byte VALUE
        {
            get { return value; }
        }

        private DateTime timestamp = new DateTime();
        private string flag ="";
        private string status = "";
        private byte value = 0;
        /// <summary>
        /// The status default holds only for the parameterless constructor, because the other two
        /// always assign eventtype.
        /// </summary>
        private type eventtype = DataEvent.type.status;


        /// <summary>
        /// Set_Status_Text does not run here, so status stays empty and eventtype stays status.
        /// </summary>
        public DataEvent() { }

        /// <summary>
        /// With no type given the event is undefined, so Set_Status_Text takes its default branch,
        /// which uses the same lookups as status, and Get_Color returns purple shades.
        /// </summary>
        public DataEvent(DateTime _tstamp, string _caption, byte _status)
        {
            timestamp = _tstamp;
            flag = _caption;
            value = _status;
            eventtype = DataEvent.type.undefined;
            // This call must stay after eventtype and value are assigned, since it reads both and
            // is not run again.
            Set_Status_Text();
        }

        public DataEvent(DateTime _tstamp, string _caption, byte _status, type _etype)
        {
            timestamp = _tstamp;
            flag = _caption;
            value = _status;
            eventtype = _etype;
            Set_Status_Text();
        }

        /// <summary>
        /// These numeric values differ from the raw codes that Get_Flag_Type(byte) accepts: code 1
        /// maps to status, which is 3 here. Raw bytes should therefore go through Get_Flag_Type
        /// rather than a cast.
        /// </summary>
        public enum type
        {
            undefined = 0,
            alarm = 1,
            warning = 2,
            status = 3,
            user = 4
        }


        /// <summary>
        /// Joins flag and status with the string from bv.eia(24532); for an event from the
        /// parameterless constructor the status part is empty.
        /// </summary>
        public string Get_Name_and_Status() {
            return flag + bv.eia(24532) + status;
        }

        public System.Drawing.Color Get_Color()
        {
            // Only a value of exactly 1 is on, so 0 and any other byte, such as 2, take the faded
            // branch.
            if (this.value == 1) //ON
            {
                // Alarm maps to yellow, warning to red and user to blue here, whereas
                // Get_Flag_Colors uses cyan for user.
                switch (eventtype)
                {
                    case DataEvent.type.alarm:
                        return System.Drawing.Color.Yellow;
                    case DataEvent.type.status:
                        return System.Drawing.Color.Green;
                    case DataEvent.type.user:
                        return System.Drawing.Color.Blue;
                    case DataEvent.type.warning:
                        return System.Drawing.Color.Red;
                    default:
                        return System.Drawing.Color.Purple;
                }
            }
            else
            {
                // Off colors keep each hue but at alpha 50 of 255, so they render translucent over
                // whatever lies behind them.
                switch (eventtype)
                {
                    case DataEvent.type.alarm:
                        return System.Drawing.Color.FromArgb(50, System.Drawing.Color.Yellow);
                    case DataEvent.type.status:
                        return System.Drawing.Color.FromArgb(50, System.Drawing.Color.Green);
                    case DataEvent.type.user:
                        return System.Drawing.Color.FromArgb(50, System.Drawing.Color.Blue);
                    case DataEvent.type.warning:
                        return System.Drawing.Color.FromArgb(50, System.Drawing.Color.Red);
                    default:
                        return System.Drawing.Color.FromArgb(50, System.Drawing.Color.Purple);
                }
            }
        }

        private void Set_Status_Text()
        {
            
            // Alarm and warning share one off-text lookup, while status, user and undefined share
            // another. Undefined also uses the same on-text lookup as status.
            switch(eventtype)
            {
                case(DataEvent.type.alarm):
                    if (this.value == 1)
                    {
                        status = bv.eia(24534);
                    }
                    else
                    {
                        status = bv.eia(24527);
                    }
                    break;
                case(DataEvent.type.status):
                    if (this.value == 1)
                    {
                        status = bv.eia(24512);
                    }
                    else
                    {
                        status = bv.eia(24517);
                    }
                    break;
                case(DataEvent.type.user):
                    if (this.value == 1)
                    {
                        status = bv.eia(24505);
                    }
                    else
                    {
                        status = bv.eia(24517);
                    }
                    break;
                case(DataEvent.type.warning):
                    if (this.value == 1)
                    {
                        status = bv.eia(24510);
                    }
                    else
                    {
                        status = bv.eia(24527);
                    }
                    break;
                default:
                    if (this.value == 1)
                    {
                        status = bv.eia(24512);
                    }
                    else
                    {
                        status = bv.eia(24517);
                    }
                    break;
            }

        }

        private string Get_EventType() {
            // Undefined and any value outside the five named members share one lookup.
            // Get_Flag_Type(string) compares against these same lookups to map the text back to
            // the enum.
            switch (eventtype)
            {
                case (DataEvent.type.undefined):
                    return bv.eia(24489);
                case (DataEvent.type.alarm):
                    return bv.eia(24483);
                case (DataEvent.type.status):
                    return bv.eia(24473);
                case (DataEvent.type.user):
                    return bv.eia(24478);
                case (DataEvent.type.warning):
                    return bv.eia(24469);
                default:
                    return bv.eia(24489);
            }
        }

        //statics
        public static DataEvent.type Get_Flag_Type(byte type)
        {
            DataEvent.type evtype = DataEvent.type.undefined;
            // Several raw codes map to each type: 1, 4 and 46 give status; 2, 5 and 47 give alarm;
            // 3, 6 and 48 give warning; only 50 gives user; 0 and every other byte give undefined.
            // For example, code 47 returns alarm.
            switch ((int)type)
            {
                case (1):
                    evtype = DataEvent.type.status;
                    break;
                case (2):
                    evtype = DataEvent.type.alarm;
                    break;
                case (3):
                    evtype = DataEvent.type.warning;
                    break;
                case (4):
                    evtype = DataEvent.type.status;
                    break;
                case (5):
                    evtype = DataEvent.type.alarm;
                    break;
                case (6):
                    evtype = DataEvent.type.warning;
                    break;
                case (46):
                    evtype = DataEvent.type.status;
                    break;
                case (47):
                    evtype = DataEvent.type.alarm;
                    break;
                case (48):
                    evtype = DataEvent.type.warning;
                    break;
                case (50):
                    evtype = DataEvent.type.user;
                    break;
                default:
                    evtype = DataEvent.type.undefined;
                    break;
            }
            return evtype;
        }

        public static DataEvent.type Get_Flag_Type(string stype)
        {
            DataEvent.type evtype = DataEvent.type.undefined;
            // The == operator compares strings ordinally, so any difference in case or spacing
            // falls through to undefined.
            if (stype == bv.eia(24489))
            {
                evtype = DataEvent.type.undefined;
            }
            else if (stype == bv.eia(24483))
            {
                evtype = DataEvent.type.alarm;
            }
            else if (stype == bv.eia(24473))
            {
                evtype = DataEvent.type.status;
            }
            else if (stype == bv.eia(24469))
            {
                evtype = DataEvent.type.warning;
            }
            else if (stype == bv.eia(24478))
            {
                evtype = DataEvent.type.user;
            }
            else
            {
                evtype = DataEvent.type.undefined;
            }
            return evtype;
        }

        /// <summary>
        /// Chooses the flag type from type when it lies in 0 to 255 and from stype otherwise, then
        /// picks colors by whether status is zero. cur_theme only affects the foreground of off
        /// flags.
        /// </summary>
        public static void Get_Flag_Colors(int type, string stype, int status, int cur_theme, out System.Drawing.Color backcolor, out System.Drawing.Color forecolor)
        {
            // These defaults never survive, because both switches below have a default case that
            // assigns both colors.
            backcolor = System.Drawing.Color.Gray;
            forecolor = System.Drawing.Color.Black;


            DataEvent.type evtype = DataEvent.type.undefined;
            // A type in range ignores stype entirely, so type 0 with a matching stype still yields
            // undefined; a negative type such as -1 is what routes the lookup to the string.
            if (type >= 0 && type < 256)
            {
                evtype = DataEvent.Get_Flag_Type((byte)type);
            }
            else
            {
                evtype = DataEvent.Get_Flag_Type(stype);
            }

            // Unlike Get_Color, any nonzero status counts as on here, including 2 or negative
            // numbers.
            if (status == 0)
            {
                switch (evtype)
                {
                    case DataEvent.type.undefined:
                        backcolor = System.Drawing.Color.FromArgb(50, System.Drawing.Color.Purple);
                        // Off flags use gray text when cur_theme is 0 and black text for any other
                        // theme value.
                        if (cur_theme == 0)
                        {
                            forecolor = System.Drawing.Color.Gray;
                        }
                        else
                        {
                            forecolor = System.Drawing.Color.Black;
                        }
                        break;
                    case DataEvent.type.alarm:
                        backcolor = System.Drawing.Color.FromArgb(50, System.Drawing.Color.Yellow);
                        if (cur_theme == 0)
                        {
                            forecolor = System.Drawing.Color.Gray;
                        }
                        else
                        {
                            forecolor = System.Drawing.Color.Black;
                        }
                        break;
                    case DataEvent.type.status:
                        backcolor = System.Drawing.Color.FromArgb(50, System.Drawing.Color.Green);
                        if (cur_theme == 0)
                        {
                            forecolor = System.Drawing.Color.Gray;
                        }
                        else
                        {
                            forecolor = System.Drawing.Color.Black;
                        }
                        break;
                    case DataEvent.type.user:
                        backcolor = System.Drawing.Color.FromArgb(50, System.Drawing.Color.Cyan);
                        if (cur_theme == 0)
                        {
                            forecolor = System.Drawing.Color.Gray;
                        }
                        else
                        {
                            forecolor = System.Drawing.Color.Black;
                        }
                        break;
                    case DataEvent.type.warning:
                        backcolor = System.Drawing.Color.FromArgb(50, System.Drawing.Color.Red);
                        if (cur_theme == 0)
                        {
                            forecolor = System.Drawing.Color.Gray;
                        }
                        else
                        {
                            forecolor = System.Drawing.Color.Black;
                        }
                        break;
                    default:
                        backcolor = System.Drawing.Color.FromArgb(50, System.Drawing.Color.Purple);
                        if (cur_theme == 0)
                        {
                            forecolor = System.Drawing.Color.Gray;
                        }
                        else
                        {
                            forecolor = System.Drawing.Color.Black;
                        }
                        break;
                }
            }
            else
            {
                switch (evtype)
                {
                    // Undefined stays at alpha 50 even when on, with white text, while every other
                    // type becomes fully opaque. For example, type 2 with status 1 resolves to
                    // alarm and gives opaque yellow with black text.
                    case DataEvent.type.undefined:
                        backcolor = System.Drawing.Color.FromArgb(50, System.Drawing.Color.Purple);
                        forecolor = System.Drawing.Color.White;
                        break;
                    case DataEvent.type.alarm:
                        backcolor = System.Drawing.Color.FromArgb(255, System.Drawing.Color.Yellow);
                        forecolor = System.Drawing.Color.Black;
                        break;
                    case DataEvent.type.status:
                        backcolor = System.Drawing.Color.FromArgb(255, System.Drawing.Color.Green);
                        forecolor = System.Drawing.Color.White;
                        break;
                    case DataEvent.type.user:
                        backcolor = System.Drawing.Color.FromArgb(255, System.Drawing.Color.Cyan);
                        forecolor = System.Drawing.Color.Black;
                        break;
                    case DataEvent.type.warning:
                        backcolor = System.Drawing.Color.FromArgb(255, System.Drawing.Color.Red);
                        forecolor = System.Drawing.Color.White;
                        break;
                    default:
                        backcolor = System.Drawing.Color.FromArgb(255, System.Drawing.Color.Purple);
                        forecolor = System.Drawing.Color.White;
                        break;
                }
            }

            
        }
    }
}
