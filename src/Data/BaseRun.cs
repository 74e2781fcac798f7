/*
 * Describes a recorded run as a range of sample indices within one session, together with its
 * start and end times, distances and the properties used to list it. BaseRun only declares the
 * protected fields. Each subclass constructor fills them, derives elapsedtime, derives distance
 * where it has distances, and sets type. DynoRun adds engine figures. DragRun adds split times and
 * speeds at the 18m, 201m and 402m marks named in its fields. Lap takes its lap time as passed in.
 */
using System;
using System.Drawing;

namespace Valralio.Data
{
    /// <summary>
    /// A stretch of one session (lap, drag, dyno or performance run) located by sample index,
    /// distance and time. SEL and COLOR carry the tick and colour given in the runs list.
    /// </summary>
    public class BaseRun
    {
        /// <summary>
        /// Each subclass constructor shown here sets its own value, so only a run that no
        /// constructor sets stays undefined.
        /// </summary>
        public enum rtype
        {
            undefined,
            lap,
            dragrun,
            dynorun,
            performancerun
        }

        protected int session = 0;
        protected string name = "";
        protected string filename = "";
        /// <summary>
        /// startidx and endidx are the sample indices returned by Get_Start_Index and
        /// Get_Finish_Index.
        /// </summary>
        protected int startidx = 0;
        protected int endidx = 0;
        protected DateTime starttime = new DateTime();
        protected DateTime endtime = new DateTime();
        /// <summary>
        /// DynoRun and DragRun compute this as end time minus start time, while Lap stores the
        /// value passed in. _E and the data string methods format it.
        /// </summary>
        protected TimeSpan elapsedtime = TimeSpan.Zero;
        protected double startdistance = 0;
        protected double enddistance = 0;
        /// <summary>
        /// DynoRun and Lap set this to enddistance minus startdistance. DragRun leaves all three
        /// distances at 0.
        /// </summary>
        protected double distance = 0;
        /// <summary>
        /// Only Lap sets index.
        /// </summary>
        protected int index = 0;
        protected rtype type = rtype.undefined;

        public bool SEL { get; set; }
        public Color COLOR { get; set; } = Color.Transparent;
        public string RUN { get { return filename; } }
        public string _S { get { return name; } }
        /// <summary>
        /// The m custom format shows only the minutes component, so hours drop out. For example,
        /// 83.456 s gives "1:23.456", and 1 h 2 min 3 s gives "2:03.000".
        /// </summary>
        public string _E { get { return elapsedtime.ToString(@"m\:ss\.fff"); } }

        public int Get_Session_Idx() { return session; }
        public int Get_Start_Index() { return startidx; }
        public int Get_Finish_Index() { return endidx; }
        public DateTime Get_Start_Time() { return starttime; }
        public DateTime Get_Finish_Time() { return endtime; }
        public double Get_Start_Distance() { return startdistance; }
        public double Get_Finish_Distance() { return enddistance; }
    }
    /// <summary>
    /// The first constructor keeps the file name but takes only rpm. The second takes load, power
    /// and torque but no file name, so RUN then returns an empty string.
    /// </summary>
    public class DynoRun : BaseRun
    {
        private double rpm;
        private double load;
        private double power;
        private double torque;
        public DynoRun(int _session, string _filename, string _name, int _startidx, int _endidx, DateTime _starttime, DateTime _endtime, double _startdist, double _enddist, double _rpm)
        {
            session = _session;
            name = _name;
            filename = _filename;
            startidx = _startidx;
            endidx = _endidx;
            starttime = _starttime;
            endtime = _endtime;
            // This is negative if the end time comes before the start time.
            elapsedtime = endtime.Subtract(starttime);
            startdistance = _startdist;
            enddistance = _enddist;
            // For example, a start of 1000.0 and an end of 1200.5 give 200.5.
            distance = enddistance - startdistance;
            rpm = _rpm;
            type = rtype.dynorun;
        }
        public DynoRun(int _session, string _name, int _startidx, int _endidx, DateTime _starttime, DateTime _endtime, double _startdist, double _enddist, double _rpm, double _load, double _power, double _torque)
        {
            session = _session;
            name = _name;
            startidx = _startidx;
            endidx = _endidx;
            starttime = _starttime;
            endtime = _endtime;
            elapsedtime = endtime.Subtract(starttime);
            startdistance = _startdist;
            enddistance = _enddist;
            distance = enddistance - startdistance;
            rpm = _rpm;
            load = _load;
            power = _power;
            torque = _torque;
            type = rtype.dynorun;
        }

        /// <summary>
        /// Returns name, the same value as _S.
        /// </summary>
        public string TYPE { get { return name; } }
    }

    /// <summary>
    /// All three splits are measured from the 0m timestamp, not from the previous split.
    /// </summary>
    public class DragRun : BaseRun
    {
        private TimeSpan time_18m = TimeSpan.Zero;
        private double exitspeed_18m = 0;
        private TimeSpan time_201m = TimeSpan.Zero;
        private double exitspeed_201m = 0;
        private double exitspeed_402m = 0;
        private DateTime tstamp_18m = DateTime.Now;
        private DateTime tstamp_201m = DateTime.Now;

        public DragRun(int _session, string _filename, string _name, int _startidx, int _endidx, DateTime _time0m, DateTime _time18m, double _speed18m, DateTime _time201m, double _speed201m, DateTime _time402m, double _exitspeed)
        {
            session = _session;
            filename = _filename;
            name = _name;
            startidx = _startidx;
            endidx = _endidx;
            starttime = _time0m;
            tstamp_18m = _time18m;
            tstamp_201m = _time201m;
            endtime = _time402m;
            this.exitspeed_18m = _speed18m;
            this.exitspeed_201m = _speed201m;
            this.exitspeed_402m = _exitspeed;
            // For example, an 18m stamp 1.85 s after the start stamp gives a time_18m of 1.85 s. A
            // 201m stamp 6.2 s after the start gives 6.2 s, not the gap between the two splits.
            time_18m = tstamp_18m.Subtract(starttime);
            time_201m = tstamp_201m.Subtract(starttime);
            elapsedtime = endtime.Subtract(starttime);
            type = rtype.dragrun;
        }
        /// <summary>
        /// Each property joins the seconds, printed with default double formatting in the current
        /// culture, and the speed rounded to two decimals, e.g. "1.85, 98.40".
        /// </summary>
        public string _18m { get { return time_18m.TotalSeconds.ToString() + ", " + exitspeed_18m.ToString("0.00"); } }
        public string _201m { get { return time_201m.TotalSeconds.ToString() + ", " + exitspeed_201m.ToString("0.00"); } }
        public string _402m { get { return elapsedtime.TotalSeconds.ToString() + ", " + exitspeed_402m.ToString("0.00"); } }

        public string Get_Run_Data_String()
        {
            // Produces one line ending in a newline, with the speed to one decimal. For example,
            // 11.9 s and 185.27 give "11.9, 185.3, \n".
            return elapsedtime.TotalSeconds.ToString() + ", " + exitspeed_402m.ToString("0.0") + ", \n";
        }
    }

    public class Lap : BaseRun
    {
        public Lap(int _session, string _filename, string _name, int _startidx, int _endidx, double _startdistance, double _enddistance, DateTime _starttime, DateTime _endtime, TimeSpan _laptime, int _index)
        {
            session = _session;
            name = _name;
            filename = _filename;
            startidx = _startidx;
            endidx = _endidx;
            startdistance = _startdistance;
            enddistance = _enddistance;
            distance = enddistance - startdistance;
            starttime = _starttime;
            endtime = _endtime;
            index = _index;
            // The lap time is taken as passed, not as endtime minus starttime, so the two can
            // differ.
            elapsedtime = _laptime;
            type = rtype.lap;
        }

        public string Get_Lap_Data_String()
        {
            // For example, name "Lap 3" with 83.456 s gives "Lap 3, 1:23.456".
            return name + ", " + elapsedtime.ToString(@"m\:ss\.fff");
        }
        public double Get_Lap_Time_in_sec()
        {
            // Math.Round with no mode rounds midpoints to even. For example, 83.456 s gives 83.46.
            return (Math.Round(elapsedtime.TotalSeconds, 2));
        }
    }
}
