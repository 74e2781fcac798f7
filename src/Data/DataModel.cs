using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;

namespace Valralio.Data
{
    /// <summary>
    /// The open recordings (sessions), each a decoded log table, and what the analysis views read
    /// from them: channels by index or function, laps cut at the track's finish line, events from
    /// the flag columns and performance runs. Column indices are those of a session's table, where
    /// column 0 is the date and time. Lap indices are positions in Get_Runs.
    /// </summary>
    public partial class DataModel
    {
        /// <summary>
        /// What a channel measures, as the views look channels up.
        /// </summary>
        public enum func
        {
            none,
            rpm,
            ground_speed,
            drive_speed,
            FL_wheel_speed,
            FR_wheel_speed,
            RL_wheel_speed,
            RR_wheel_speed,
            map1,
            tps1,
            lambda1,
            gps_lat,
            gps_long
        }

        /// <summary>
        /// One open recording: its decoded table, the function of each column and the distance
        /// covered at each row.
        /// </summary>
        private class Session
        {
            public string filename;
            public DataTable data;
            public func[] functions;
            public double[] distance;
        }

        public const string Not_Available = "NOT AVAILABLE";

        /// <summary>
        /// At most this many sessions are open; opening another closes the oldest.
        /// </summary>
        public const int Max_Sessions = 2;

        /// <summary>
        /// A pass of the GPS track counts as crossing the finish line when it passes the line
        /// through the finish point within this many metres of the point.
        /// </summary>
        public const double Finish_Radius_m = 25.0;

        private readonly List<Session> sessions = new List<Session>();
        private readonly List<BaseRun> runs = new List<BaseRun>();
        private readonly List<DragRun> performance_runs = new List<DragRun>();
        private double finish_latitude = 0;
        private double finish_longitude = 0;

        /// <summary>
        /// Raised after a channel's function is changed through the channels table, once the
        /// distance and the laps are worked out again.
        /// </summary>
        public event EventHandler Functions_Changed;

        #region Sessions

        /// <summary>
        /// Adds a decoded log table (LogFile.Data) as the current session and returns its index.
        /// </summary>
        public int Add_Session(string filename, DataTable data)
        {
            if (sessions.Count >= Max_Sessions)
            {
                sessions.RemoveAt(0);
            }

            Session s = new Session();
            s.filename = filename;
            s.data = data;
            s.functions = new func[data.Columns.Count];

            for (int i = 1; i < data.Columns.Count; i++)
            {
                s.functions[i] = Get_Function_From_String(Convert.ToString(data.Columns[i].ExtendedProperties["Function"]));

                if (s.functions[i] == func.none)
                {
                    s.functions[i] = Get_Function_From_String(Name_Without_Units(data, i));
                }
            }

            sessions.Add(s);
            s.distance = Calculate_Distance(s);
            Cut_Runs();

            return sessions.Count - 1;
        }

        public int Get_Sessions_Count()
        {
            return sessions.Count;
        }

        /// <summary>
        /// The last session opened, or null.
        /// </summary>
        private Session Current()
        {
            return (sessions.Count > 0) ? sessions[sessions.Count - 1] : null;
        }

        public DataTable Get_Current_Session_Data()
        {
            Session s = Current();
            return (s != null) ? s.data : new DataTable();
        }

        public int Get_Data_Rows_Count()
        {
            return Get_Current_Session_Data().Rows.Count;
        }

        #endregion

        #region Functions

        private static string Simplify(string s)
        {
            StringBuilder sb = new StringBuilder();

            foreach (char c in (s ?? ""))
            {
                if (char.IsLetterOrDigit(c))
                {
                    sb.Append(char.ToLowerInvariant(c));
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// The function a text names: a func name as saved by the views ("gps_lat"), or a channel
        /// name such as "GPS Lat" or "TPS" (case, spaces and a missing trailing 1 aside); none
        /// otherwise.
        /// </summary>
        public static func Get_Function_From_String(string s)
        {
            string text = Simplify(s);

            if (text.Length == 0)
            {
                return func.none;
            }

            foreach (func f in Enum.GetValues(typeof(func)))
            {
                string name = Simplify(f.ToString());

                if (name.Equals(text) || name.Equals(text + "1"))
                {
                    return f;
                }
            }

            return func.none;
        }

        private static int Function_Column(Session s, func f)
        {
            if (s != null && f != func.none)
            {
                for (int i = 1; i < s.functions.Length; i++)
                {
                    if (s.functions[i] == f)
                    {
                        return i;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// The current session's column holding the function, or -1.
        /// </summary>
        public int Get_Function_Column_Index(func f)
        {
            return Function_Column(Current(), f);
        }

        public bool Check_if_Function_is_Assigned(func f)
        {
            return Get_Function_Column_Index(f) >= 0;
        }

        public func Get_Column_Function(int col)
        {
            Session s = Current();
            return (s != null && col >= 0 && col < s.functions.Length) ? s.functions[col] : func.none;
        }

        /// <summary>
        /// The column of a session that holds the same channel: the one with the function, else
        /// the one with the name, else the one named like column col of the current session; -1
        /// when there is none.
        /// </summary>
        private int Find_Equivalent(Session s, func f, string name, int col)
        {
            if (s == null)
            {
                return -1;
            }

            int found = Function_Column(s, f);

            if (found < 0)
            {
                found = Name_Column(s, name);
            }

            if (found < 0 && Current() != null && col > 0 && col < Current().data.Columns.Count)
            {
                found = Name_Column(s, Name_Without_Units(Current().data, col));
            }

            return found;
        }

        private static int Name_Column(Session s, string name)
        {
            if (!string.IsNullOrEmpty(name))
            {
                for (int i = 1; i < s.data.Columns.Count; i++)
                {
                    if (Name_Without_Units(s.data, i).Equals(name))
                    {
                        return i;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// The current session's column for a channel known by function and name; col itself when
        /// neither is found there and col is a channel of the session, else -1.
        /// </summary>
        public int Find_Equivalent_Channel_in_Current_Session(func f, string name, int col)
        {
            Session s = Current();
            int found = Find_Equivalent(s, f, name, col);

            if (found < 0 && s != null && col > 0 && col < s.data.Columns.Count)
            {
                found = col;
            }

            return found;
        }

        /// <summary>
        /// The column of the lap's session for the channel (see Find_Equivalent), or -1.
        /// </summary>
        public int Find_Equivalent_Channel_in_Lap(int lap, func f, string name, int col)
        {
            return Find_Equivalent(Lap_Session(lap), f, name, col);
        }

        #endregion

        #region Columns

        private static string Units(DataTable data, int col)
        {
            if (col > 0 && col < data.Columns.Count)
            {
                return Convert.ToString(data.Columns[col].ExtendedProperties["Group"]) ?? "";
            }

            return "";
        }

        private static string Name(DataTable data, int col)
        {
            return (col >= 0 && col < data.Columns.Count) ? data.Columns[col].ColumnName : "";
        }

        private static string Name_Without_Units(DataTable data, int col)
        {
            string name = Name(data, col);
            string suffix = " (" + Units(data, col) + ")";

            if (name.EndsWith(suffix))
            {
                name = name.Substring(0, name.Length - suffix.Length);
            }

            return name.Trim();
        }

        private static string Format(DataTable data, int col)
        {
            if (col >= 0 && col < data.Columns.Count)
            {
                return Convert.ToString(data.Columns[col].ExtendedProperties["Format"]) ?? "";
            }

            return "";
        }

        /// <summary>
        /// A cell as a number: dates as seconds from the session's first row, empty cells as 0.
        /// </summary>
        private static double Value(DataTable data, int row, int col)
        {
            object v = data.Rows[row][col];

            if (v is DateTime)
            {
                return ((DateTime)v - (DateTime)data.Rows[0][0]).TotalSeconds;
            }

            if (v == null || v is DBNull)
            {
                return 0;
            }

            return Convert.ToDouble(v);
        }

        /// <summary>
        /// Rows first..last (inclusive) of a column; empty when the column is not in the table.
        /// </summary>
        private static double[] Column(DataTable data, int col, int first, int last)
        {
            if (col < 0 || col >= data.Columns.Count || first < 0 || last >= data.Rows.Count || last < first)
            {
                return new double[0];
            }

            double[] values = new double[last - first + 1];

            for (int i = 0; i < values.Length; i++)
            {
                values[i] = Value(data, first + i, col);
            }

            return values;
        }

        private static double[] Column(Session s, int col)
        {
            return (s != null) ? Column(s.data, col, 0, s.data.Rows.Count - 1) : new double[0];
        }

        private static DateTime[] Times(Session s)
        {
            if (s == null)
            {
                return new DateTime[0];
            }

            DateTime[] times = new DateTime[s.data.Rows.Count];

            for (int i = 0; i < times.Length; i++)
            {
                times[i] = (DateTime)s.data.Rows[i][0];
            }

            return times;
        }

        public double[] Get_Column_by_Index(int col)
        {
            return Column(Current(), col);
        }

        public double[] Get_Column_by_Function(func f)
        {
            return Column(Current(), Get_Function_Column_Index(f));
        }

        public DateTime[] Get_Time_Column()
        {
            return Times(Current());
        }

        /// <summary>
        /// Metres covered at each row of the current session.
        /// </summary>
        public double[] Get_Distance_Column()
        {
            Session s = Current();
            return (s != null) ? s.distance : new double[0];
        }

        public string Get_Column_Name(int col)
        {
            return Name(Get_Current_Session_Data(), col);
        }

        public string Get_Column_Name_Without_Units(int col)
        {
            return Name_Without_Units(Get_Current_Session_Data(), col);
        }

        public string Get_Column_Units(int col)
        {
            return Units(Get_Current_Session_Data(), col);
        }

        public string Get_Column_Format(int col)
        {
            return Format(Get_Current_Session_Data(), col);
        }

        #endregion

        #region Laps

        private BaseRun Run(int lap)
        {
            return (lap >= 0 && lap < runs.Count) ? runs[lap] : null;
        }

        private Session Lap_Session(int lap)
        {
            BaseRun run = Run(lap);
            return (run != null) ? sessions[run.Get_Session_Idx()] : null;
        }

        private static DataTable Lap_Data(Session s)
        {
            return (s != null) ? s.data : new DataTable();
        }

        /// <summary>
        /// The session a lap belongs to, or -1.
        /// </summary>
        public int Get_Session_Index(int lap)
        {
            BaseRun run = Run(lap);
            return (run != null) ? run.Get_Session_Idx() : -1;
        }

        /// <summary>
        /// A column over the lap's rows, from its start to its finish index.
        /// </summary>
        public double[] Get_Column_by_Index_for_Lap(int col, int lap)
        {
            BaseRun run = Run(lap);

            if (run == null)
            {
                return new double[0];
            }

            return Column(Lap_Session(lap).data, col, run.Get_Start_Index(), run.Get_Finish_Index());
        }

        public double[] Get_Column_by_Function_for_Lap(func f, int lap)
        {
            return Get_Column_by_Index_for_Lap(Function_Column(Lap_Session(lap), f), lap);
        }

        public bool Check_if_Function_is_Assigned_for_Lap(func f, int lap)
        {
            return Function_Column(Lap_Session(lap), f) >= 0;
        }

        public string Get_Column_Name_for_Lap(int col, int lap)
        {
            return Name(Lap_Data(Lap_Session(lap)), col);
        }

        public string Get_Column_Name_Without_Units_for_Lap(int col, int lap)
        {
            return Name_Without_Units(Lap_Data(Lap_Session(lap)), col);
        }

        public string Get_Column_Name_Units_for_Lap(int col, int lap)
        {
            return Units(Lap_Data(Lap_Session(lap)), col);
        }

        public string Get_Column_Format_for_Lap(int col, int lap)
        {
            return Format(Lap_Data(Lap_Session(lap)), col);
        }

        /// <summary>
        /// The whole column of the session the lap belongs to.
        /// </summary>
        public double[] Get_Column_by_Function_for_Session(func f, int lap)
        {
            Session s = Lap_Session(lap);
            return Column(s, Function_Column(s, f));
        }

        public DateTime[] Get_Time_Column_for_Session(int lap)
        {
            return Times(Lap_Session(lap));
        }

        public double[] Get_Distance_Column_for_Session(int lap)
        {
            Session s = Lap_Session(lap);
            return (s != null) ? s.distance : new double[0];
        }

        /// <summary>
        /// Sets the finish line from the open project's track (its finish point) and cuts the
        /// laps again; 0, 0 means no line.
        /// </summary>
        public void Set_Finish_Line(double latitude, double longitude)
        {
            finish_latitude = latitude;
            finish_longitude = longitude;
            Cut_Runs();
        }

        /// <summary>
        /// The finish point as map coordinates: x the longitude, y the latitude.
        /// </summary>
        public void Get_Finish_Line(out double x, out double y)
        {
            x = finish_longitude;
            y = finish_latitude;
        }

        /// <summary>
        /// Laps of every session, in session order, and drag runs. A session without two finish
        /// line crossings is one run from its first to its last row.
        /// </summary>
        public List<BaseRun> Get_Runs()
        {
            return runs;
        }

        public List<DragRun> Get_Performance_Runs()
        {
            return performance_runs;
        }

        /// <summary>
        /// Metres east and north of the finish point.
        /// </summary>
        private void To_Metres(double lat, double lon, out double x, out double y)
        {
            x = (lon - finish_longitude) * 111320.0 * Math.Cos(finish_latitude * Math.PI / 180.0);
            y = (lat - finish_latitude) * 110540.0;
        }

        private void Cut_Runs()
        {
            runs.Clear();
            performance_runs.Clear();

            for (int si = 0; si < sessions.Count; si++)
            {
                Session s = sessions[si];
                int rows = s.data.Rows.Count;

                if (rows == 0)
                {
                    continue;
                }

                List<int> rows_after = new List<int>();
                List<DateTime> times = new List<DateTime>();
                Find_Crossings(s, rows_after, times);

                string file = Path.GetFileName(s.filename);

                for (int j = 0; j + 1 < rows_after.Count; j++)
                {
                    int start = rows_after[j];
                    int end = rows_after[j + 1];
                    runs.Add(new Lap(si, file, "Lap " + (j + 1), start, end, s.distance[start], s.distance[end],
                        (DateTime)s.data.Rows[start][0], (DateTime)s.data.Rows[end][0], times[j + 1] - times[j], j));
                }

                if (rows_after.Count < 2)
                {
                    DateTime first = (DateTime)s.data.Rows[0][0];
                    DateTime last = (DateTime)s.data.Rows[rows - 1][0];
                    runs.Add(new Lap(si, file, "Log", 0, rows - 1, 0, s.distance[rows - 1], first, last, last - first, 0));
                }

                Find_Drag_Runs(si, s);
            }
        }

        /// <summary>
        /// Each place the GPS track passes the finish line: the row after the crossing and the
        /// crossing time, interpolated between the two rows.
        /// </summary>
        private void Find_Crossings(Session s, List<int> rows_after, List<DateTime> times)
        {
            int lat_col = Function_Column(s, func.gps_lat);
            int long_col = Function_Column(s, func.gps_long);

            if (lat_col < 0 || long_col < 0 || (finish_latitude == 0 && finish_longitude == 0))
            {
                return;
            }

            for (int i = 0; i + 1 < s.data.Rows.Count; i++)
            {
                double lat0 = Value(s.data, i, lat_col), lon0 = Value(s.data, i, long_col);
                double lat1 = Value(s.data, i + 1, lat_col), lon1 = Value(s.data, i + 1, long_col);

                // Rows without a position fix hold zeros.
                if ((lat0 == 0 && lon0 == 0) || (lat1 == 0 && lon1 == 0))
                {
                    continue;
                }

                double x0, y0, x1, y1;
                To_Metres(lat0, lon0, out x0, out y0);
                To_Metres(lat1, lon1, out x1, out y1);

                double dx = x1 - x0, dy = y1 - y0;
                double len2 = dx * dx + dy * dy;

                if (len2 == 0)
                {
                    continue;
                }

                // The finish point (the origin) projects onto this step at fraction t of it.
                double t = -(x0 * dx + y0 * dy) / len2;

                if (t > 0 && t <= 1)
                {
                    double cx = x0 + t * dx, cy = y0 + t * dy;

                    if (Math.Sqrt(cx * cx + cy * cy) <= Finish_Radius_m)
                    {
                        DateTime ti = (DateTime)s.data.Rows[i][0];
                        DateTime tn = (DateTime)s.data.Rows[i + 1][0];
                        rows_after.Add(i + 1);
                        times.Add(ti.AddTicks((long)((tn - ti).Ticks * t)));
                    }
                }
            }
        }

        /// <summary>
        /// Metres covered at each row: along the GPS track where the session has one, else from
        /// the speed channel (km/h), else 0.
        /// </summary>
        private static double[] Calculate_Distance(Session s)
        {
            int rows = s.data.Rows.Count;
            double[] distance = new double[rows];
            int lat_col = Function_Column(s, func.gps_lat);
            int long_col = Function_Column(s, func.gps_long);
            int speed_col = Speed_Column(s);

            for (int i = 1; i < rows; i++)
            {
                double step = 0;

                if (lat_col >= 0 && long_col >= 0)
                {
                    double lat0 = Value(s.data, i - 1, lat_col), lon0 = Value(s.data, i - 1, long_col);
                    double lat1 = Value(s.data, i, lat_col), lon1 = Value(s.data, i, long_col);

                    if (!(lat0 == 0 && lon0 == 0) && !(lat1 == 0 && lon1 == 0))
                    {
                        double dx = (lon1 - lon0) * 111320.0 * Math.Cos(lat0 * Math.PI / 180.0);
                        double dy = (lat1 - lat0) * 110540.0;
                        step = Math.Sqrt(dx * dx + dy * dy);
                    }
                }
                else if (speed_col >= 0)
                {
                    step = Speed_Step(s, i, speed_col);
                }

                distance[i] = distance[i - 1] + step;
            }

            return distance;
        }

        private static int Speed_Column(Session s)
        {
            int col = Function_Column(s, func.ground_speed);
            return (col >= 0) ? col : Function_Column(s, func.drive_speed);
        }

        /// <summary>
        /// Metres covered from row i - 1 to row i at the mean of the two speeds (km/h).
        /// </summary>
        private static double Speed_Step(Session s, int i, int speed_col)
        {
            double seconds = ((DateTime)s.data.Rows[i][0] - (DateTime)s.data.Rows[i - 1][0]).TotalSeconds;
            return (Value(s.data, i - 1, speed_col) + Value(s.data, i, speed_col)) / 2.0 / 3.6 * seconds;
        }

        /// <summary>
        /// Quarter-mile runs from a standstill: timed at 18 m, 201 m and 402 m from the speed
        /// channel; a run that stops short of 402 m is dropped.
        /// </summary>
        private void Find_Drag_Runs(int si, Session s)
        {
            int speed_col = Speed_Column(s);
            int rows = s.data.Rows.Count;

            if (speed_col < 0)
            {
                return;
            }

            for (int i = 0; i + 1 < rows; i++)
            {
                if (!(Value(s.data, i, speed_col) <= 0.5 && Value(s.data, i + 1, speed_col) > 0.5))
                {
                    continue;
                }

                double metres = 0;
                int at18 = -1, at201 = -1, end = -1;

                for (int j = i + 1; j < rows && end < 0; j++)
                {
                    if (Value(s.data, j, speed_col) <= 0.5)
                    {
                        break;
                    }

                    metres += Speed_Step(s, j, speed_col);

                    if (at18 < 0 && metres >= 18) { at18 = j; }
                    if (at201 < 0 && metres >= 201) { at201 = j; }
                    if (metres >= 402) { end = j; }
                }

                if (end > 0)
                {
                    performance_runs.Add(new DragRun(si, Path.GetFileName(s.filename), "Drag " + (performance_runs.Count + 1), i, end,
                        (DateTime)s.data.Rows[i][0],
                        (DateTime)s.data.Rows[at18][0], Value(s.data, at18, speed_col),
                        (DateTime)s.data.Rows[at201][0], Value(s.data, at201, speed_col),
                        (DateTime)s.data.Rows[end][0], Value(s.data, end, speed_col)));
                    i = end;
                }
            }
        }

        #endregion

        #region Tables for the views

        private static bool Is_Flag(DataTable data, int col)
        {
            object id = data.Columns[col].ExtendedProperties["Id"];
            return id is byte && (byte)id == 1;
        }

        private static DataTable Values_Table(bool compare)
        {
            DataTable t = new DataTable();
            t.Columns.Add("NAME", typeof(string));
            t.Columns.Add("NUMERIC VALUE", typeof(double));

            if (compare)
            {
                t.Columns.Add("COMPARE VALUE", typeof(double));
            }

            t.Columns.Add("UNITS", typeof(string));
            return t;
        }

        /// <summary>
        /// Each channel's name, value and units at a row of the current session; null when the
        /// row is not in it.
        /// </summary>
        public DataTable Get_Channel_Values_at_Index(int idx)
        {
            Session s = Current();

            if (s == null || idx < 0 || idx >= s.data.Rows.Count)
            {
                return null;
            }

            DataTable t = Values_Table(false);

            for (int col = 1; col < s.data.Columns.Count; col++)
            {
                t.Rows.Add(Name_Without_Units(s.data, col), Value(s.data, idx, col), Units(s.data, col));
            }

            return t;
        }

        /// <summary>
        /// In compare mode: each channel of lap 1's session with its value idx1 rows into lap 1,
        /// and the equivalent channel's value idx2 rows into lap 2 (empty where either is
        /// missing).
        /// </summary>
        public DataTable Get_Channel_Values_at_Index_for_Laps(int idx1, int idx2, int lap1, int lap2)
        {
            DataTable t = Values_Table(true);
            Session s1 = Lap_Session(lap1);

            if (s1 == null)
            {
                return t;
            }

            Session s2 = Lap_Session(lap2);
            int row1 = runs[lap1].Get_Start_Index() + idx1;
            int row2 = (s2 != null) ? runs[lap2].Get_Start_Index() + idx2 : -1;

            for (int col = 1; col < s1.data.Columns.Count; col++)
            {
                object v1 = DBNull.Value, v2 = DBNull.Value;

                if (idx1 >= 0 && row1 <= runs[lap1].Get_Finish_Index())
                {
                    v1 = Value(s1.data, row1, col);
                }

                if (s2 != null && idx2 >= 0 && row2 <= runs[lap2].Get_Finish_Index())
                {
                    int col2 = Find_Equivalent(s2, s1.functions[col], Name_Without_Units(s1.data, col), -1);

                    if (col2 >= 0)
                    {
                        v2 = Value(s2.data, row2, col2);
                    }
                }

                t.Rows.Add(Name_Without_Units(s1.data, col), v1, v2, Units(s1.data, col));
            }

            return t;
        }

        /// <summary>
        /// One row per channel of the current session with the function assigned to it
        /// (AVAILABLE, or NOT AVAILABLE). Changing AVAILABLE in the table assigns that function
        /// and raises Functions_Changed.
        /// </summary>
        public DataTable Get_Channels_Table()
        {
            DataTable t = new DataTable();
            foreach (string c in new[] { "CHANNEL", "NAME", "AVAILABLE", "UNITS", "Trigger_Curve_Type", "Min", "Max_for_download", "Threshold_Flags", "Hits", "Shift_Precision" })
            {
                t.Columns.Add(c, typeof(string));
            }

            Session s = Current();

            if (s == null)
            {
                return t;
            }

            for (int col = 1; col < s.data.Columns.Count; col++)
            {
                string assigned = (s.functions[col] == func.none) ? Not_Available : s.functions[col].ToString();
                t.Rows.Add(Name(s.data, col), "AVAILABLE", assigned, Units(s.data, col),
                    Convert.ToString(s.data.Columns[col].ExtendedProperties["Function"]), "", "", "", "", "");
            }

            t.ColumnChanged += (sender, e) =>
            {
                if (e.Column.ColumnName == "AVAILABLE")
                {
                    int col = s.data.Columns.IndexOf((string)e.Row["CHANNEL"]);

                    if (col > 0)
                    {
                        s.functions[col] = Get_Function_From_String(Convert.ToString(e.ProposedValue));
                        s.distance = Calculate_Distance(s);
                        Cut_Runs();
                        Functions_Changed?.Invoke(this, EventArgs.Empty);
                    }
                }
            };

            return t;
        }

        /// <summary>
        /// The events of the current session: a row each time a flag column turns on or off (and
        /// for a flag already on at the first row), with the flag's name, status text, type and
        /// value.
        /// </summary>
        public DataTable Get_Events_List()
        {
            DataTable t = new DataTable();
            t.Columns.Add("[tstamp]", typeof(DateTime));
            t.Columns.Add("event_names", typeof(string));
            t.Columns.Add("[note]", typeof(string));
            t.Columns.Add("[description]", typeof(string));
            t.Columns.Add("[Flag]", typeof(byte));

            Session s = Current();

            if (s == null)
            {
                return t;
            }

            List<DataEvent> events = new List<DataEvent>();

            for (int col = 1; col < s.data.Columns.Count; col++)
            {
                if (!Is_Flag(s.data, col))
                {
                    continue;
                }

                object dunits = s.data.Columns[col].ExtendedProperties["DUnits"];
                DataEvent.type type = DataEvent.Get_Flag_Type(dunits is byte ? (byte)dunits : (byte)0);
                double last = 0;

                for (int row = 0; row < s.data.Rows.Count; row++)
                {
                    double v = Value(s.data, row, col);

                    if (v != last)
                    {
                        events.Add(new DataEvent((DateTime)s.data.Rows[row][0], s.data.Columns[col].ColumnName.Trim(), (byte)v, type));
                        last = v;
                    }
                }
            }

            events.Sort((a, b) => a.TIMESTAMP.CompareTo(b.TIMESTAMP));

            foreach (DataEvent e in events)
            {
                t.Rows.Add(e.TIMESTAMP, e.FLAG, e.STATUS, e.TYPE, e.VALUE);
            }

            return t;
        }

        /// <summary>
        /// 720 samples of channel 'channel' (0 is the first channel after the date) of the
        /// current session, centred on row idx (sample 360); 0 outside the recording.
        /// </summary>
        public object[] Get_Cycle_Data(int idx, int channel)
        {
            object[] cycle = new object[720];
            Session s = Current();
            int col = channel + 1;

            for (int i = 0; i < cycle.Length; i++)
            {
                int row = idx - 360 + i;
                double v = 0;

                if (s != null && col < s.data.Columns.Count && row >= 0 && row < s.data.Rows.Count)
                {
                    v = Value(s.data, row, col);
                }

                cycle[i] = v;
            }

            return cycle;
        }

        #endregion
    }
}
