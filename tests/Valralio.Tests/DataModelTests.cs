using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Valralio.Data;
using Valralio.SDM;
using Xunit;

namespace Valralio.Tests
{
    public class DataModelTests
    {
        static DataTable Decode(byte[] bytes)
        {
            // A unique name in the temp folder, since the loader reads from a path and test
            // classes may run in parallel.
            string path = Path.Combine(Path.GetTempPath(), "valralio-" + Guid.NewGuid().ToString("N") + ".SDL");
            File.WriteAllBytes(path, bytes);
            try
            {
                LogFile log = new LogFile();
                Assert.True(log.Load_Binary_SDL_File(path));
                // The table is taken after loading, so deleting the file in finally does not
                // affect it.
                return log.Data;
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>A legacy log of 130 samples, a lap every 40: finish crossings after rows 20, 60 and 100.</summary>
        static DataModel Model_With_Legacy_Log()
        {
            DataModel model = new DataModel();
            model.Set_Finish_Line(SdlFiles.FinishLat, SdlFiles.FinishLong);
            model.Add_Session("a.SDL", Decode(SdlFiles.Legacy(500, 130, 40)));
            return model;
        }

        [Fact]
        public void A_session_finds_channels_by_function_and_gives_names_units_formats_and_values()
        {
            DataModel model = Model_With_Legacy_Log();

            Assert.Equal(1, model.Get_Function_Column_Index(DataModel.func.rpm));
            Assert.Equal(2, model.Get_Function_Column_Index(DataModel.func.ground_speed));
            Assert.Equal(3, model.Get_Function_Column_Index(DataModel.func.gps_lat));
            Assert.Equal(4, model.Get_Function_Column_Index(DataModel.func.gps_long));
            Assert.Equal(6, model.Get_Function_Column_Index(DataModel.func.tps1));
            Assert.False(model.Check_if_Function_is_Assigned(DataModel.func.map1));
            Assert.Empty(model.Get_Column_by_Function(DataModel.func.map1));

            Assert.Equal("Ground Speed (km/h)", model.Get_Column_Name(2));
            Assert.Equal("Ground Speed", model.Get_Column_Name_Without_Units(2));
            Assert.Equal("km/h", model.Get_Column_Units(2));
            Assert.Equal("#########0.#####", model.Get_Column_Format(2));
            Assert.Equal(DataModel.func.ground_speed, model.Get_Column_Function(2));
            Assert.Equal(130, model.Get_Data_Rows_Count());
            Assert.Equal(SdlFiles.Rpm(7), model.Get_Column_by_Function(DataModel.func.rpm)[7]);
            // Rows are 100 ms apart: row 7 is 700 ms after the first sample.
            Assert.Equal(new DateTime(2023, 11, 14, 22, 13, 20, 700), model.Get_Time_Column()[7]);

            DataTable values = model.Get_Channel_Values_at_Index(7);
            Assert.Equal("RPM", values.Rows[0]["NAME"]);
            Assert.Equal((double)SdlFiles.Rpm(7), values.Rows[0]["NUMERIC VALUE"]);
            Assert.Equal("rpm", values.Rows[0]["UNITS"]);
            // 130 is one past the last row; out of range gives null, not an exception.
            Assert.Null(model.Get_Channel_Values_at_Index(130));

            object[] cycle = model.Get_Cycle_Data(5, 0);
            Assert.Equal(720, cycle.Length);
            // Row r lands at 355 + r: row 5 at 360 and row 0 at 355. Slots with no row before them
            // stay 0.
            Assert.Equal((double)SdlFiles.Rpm(5), cycle[360]);
            Assert.Equal((double)SdlFiles.Rpm(0), cycle[355]);
            Assert.Equal(0.0, cycle[354]);
        }

        [Fact]
        public void Laps_are_cut_where_the_track_crosses_the_finish_line()
        {
            DataModel model = Model_With_Legacy_Log();
            List<BaseRun> runs = model.Get_Runs();

            // Crossings after rows 20, 60 and 100 close two whole laps; the stretches before 20
            // and after 100 are not laps.
            Assert.Equal(2, runs.Count);
            Assert.Equal(20, runs[0].Get_Start_Index());
            Assert.Equal(60, runs[0].Get_Finish_Index());
            Assert.Equal(100, runs[1].Get_Finish_Index());
            // 40 rows at 100 ms is 4.0 s.
            Assert.Equal(4.0, ((Lap)runs[0]).Get_Lap_Time_in_sec());
            // Laps are named from 1.
            Assert.Equal("Lap 2", runs[1]._S);
            Assert.Equal("a.SDL", runs[1].RUN);

            double[] lap_rpm = model.Get_Column_by_Index_for_Lap(1, 1);
            // A lap includes both crossing rows: rows 60 to 100 are 41 values, the first being row
            // 60.
            Assert.Equal(41, lap_rpm.Length);
            Assert.Equal(SdlFiles.Rpm(60), lap_rpm[0]);

            double[] distance = model.Get_Distance_Column();
            double circumference = runs[0].Get_Finish_Distance() - runs[0].Get_Start_Distance();
            Assert.InRange(circumference, 560, 580);                // an ellipse of 111 m by 69 m
            Assert.Equal(distance[60], runs[0].Get_Finish_Distance());

            double x, y;
            model.Get_Finish_Line(out x, out y);
            // Get_Finish_Line gives longitude as x and latitude as y, the reverse of the
            // Set_Finish_Line order.
            Assert.Equal(SdlFiles.FinishLong, x);
            Assert.Equal(SdlFiles.FinishLat, y);
        }

        [Fact]
        public void Without_a_finish_line_on_the_track_a_session_is_one_run()
        {
            DataModel model = Model_With_Legacy_Log();

            model.Set_Finish_Line(SdlFiles.FinishLat + 0.001, SdlFiles.FinishLong);    // 110 m off the track
            Assert.Single(model.Get_Runs());
            Assert.Equal(0, model.Get_Runs()[0].Get_Start_Index());
            // The one run spans every row, 0 to 129.
            Assert.Equal(129, model.Get_Runs()[0].Get_Finish_Index());

            model.Set_Finish_Line(0, 0);
            Assert.Single(model.Get_Runs());
        }

        [Fact]
        public void Laps_of_two_sessions_can_be_compared_and_lap_minus_one_gives_empty_results()
        {
            DataModel model = Model_With_Legacy_Log();
            int items;
            model.Add_Session("b.SDL", Decode(SdlFiles.New_Layout(700, 200, out items)));

            List<BaseRun> runs = model.Get_Runs();
            Assert.Equal(4, runs.Count);                             // 2 laps of 4 s, then 2 of 20 s
            // Runs 0 and 1 are in session 0 and run 2 is in session 1; an unknown run gives -1.
            Assert.Equal(0, model.Get_Session_Index(1));
            Assert.Equal(1, model.Get_Session_Index(2));
            Assert.Equal(20.0, ((Lap)runs[2]).Get_Lap_Time_in_sec());
            Assert.Equal(-1, model.Get_Session_Index(-1));

            // lap 0 of the first session against lap 2 of the second, 3 rows into each
            DataTable both = model.Get_Channel_Values_at_Index_for_Laps(3, 3, 0, 2);
            // Lap 0 starts at row 20, so 3 rows in is row 23. Lap 2 starts at row 100 of the
            // second session, giving row 103.
            Assert.Equal((double)SdlFiles.Rpm(23), both.Rows[0]["NUMERIC VALUE"]);
            Assert.Equal((double)SdlFiles.Rpm(103), both.Rows[0]["COMPARE VALUE"]);

            Assert.Equal(4, model.Find_Equivalent_Channel_in_Lap(2, DataModel.func.none, "GPS Long", 1));
            Assert.Equal(1, model.Find_Equivalent_Channel_in_Lap(0, DataModel.func.rpm, "", 6));
            // Lap 0 belongs to the first session, which has no map1 channel; the second session
            // has it at column 6.
            Assert.Equal(-1, model.Find_Equivalent_Channel_in_Lap(0, DataModel.func.map1, "Boost", 0));
            Assert.Equal(6, model.Find_Equivalent_Channel_in_Current_Session(DataModel.func.map1, "Boost", 6));

            // Lap -1 gives empty results, "" or -1 instead of throwing.
            Assert.Empty(model.Get_Column_by_Index_for_Lap(1, -1));
            Assert.Empty(model.Get_Column_by_Function_for_Lap(DataModel.func.gps_lat, -1));
            Assert.Empty(model.Get_Column_by_Function_for_Session(DataModel.func.rpm, -1));
            Assert.Empty(model.Get_Time_Column_for_Session(-1));
            Assert.Empty(model.Get_Distance_Column_for_Session(-1));
            Assert.Equal("", model.Get_Column_Name_Without_Units_for_Lap(1, -1));
            Assert.Equal("", model.Get_Column_Format_for_Lap(1, -1));
            Assert.False(model.Check_if_Function_is_Assigned_for_Lap(DataModel.func.rpm, -1));
            Assert.Equal(-1, model.Find_Equivalent_Channel_in_Lap(-1, DataModel.func.rpm, "RPM", 1));
            Assert.Equal(0, model.Get_Channel_Values_at_Index_for_Laps(0, 0, -1, 2).Rows.Count);

            // a third log closes the oldest
            model.Add_Session("c.SDL", Decode(SdlFiles.Legacy(102, 20, 40)));
            // Only Max_Sessions logs are kept. Adding one more drops the oldest, so the first run
            // now comes from b.SDL.
            Assert.Equal(DataModel.Max_Sessions, model.Get_Sessions_Count());
            Assert.Equal("b.SDL", model.Get_Runs()[0].RUN);
        }

        [Fact]
        public void Flag_changes_are_listed_as_events_with_their_type_and_status()
        {
            DataModel model = Model_With_Legacy_Log();
            DataTable events = model.Get_Events_List();

            // Status runs 0,1,2,3,0,...: Engine On (bit 0) turns on at row 1 and off at row 2,
            // Pit Limiter (bit 1) on at row 2 and off at row 4.
            Assert.Equal("Engine On", events.Rows[0]["event_names"]);
            Assert.Equal(new DateTime(2023, 11, 14, 22, 13, 20, 100), events.Rows[0]["[tstamp]"]);
            Assert.Equal((byte)1, events.Rows[0]["[Flag]"]);
            Assert.Equal(DataEvent.Get_Flag_Type(46), DataEvent.Get_Flag_Type((string)events.Rows[0]["[description]"]));
            Assert.Equal(new DataEvent(DateTime.Now, "", 1, DataEvent.type.status).STATUS, events.Rows[0]["[note]"]);
            Assert.Equal((byte)0, events.Rows[1]["[Flag]"]);
            Assert.Equal("Pit Limiter", events.Rows[2]["event_names"]);
            Assert.Equal(129 + 64, events.Rows.Count);                  // Engine On changes at rows 1-129, Pit Limiter at every other row
        }

        [Fact]
        public void A_standing_start_to_402_metres_is_a_drag_run()
        {
            DataModel model = new DataModel();
            model.Add_Session("a.SDL", Decode(SdlFiles.Legacy(501, 150, 40)));

            List<DragRun> drags = model.Get_Performance_Runs();
            Assert.Single(drags);
            Assert.Equal(10, drags[0].Get_Start_Index());
            // 20 km/h per second covers 402 m in 12 s
            double seconds = (drags[0].Get_Finish_Time() - drags[0].Get_Start_Time()).TotalSeconds;
            // At 20 km/h per second, speed is 5.56 t m/s and distance is 2.78 t². 402 m gives t ≈
            // 12.03 s, and the range allows for the 100 ms rows.
            Assert.InRange(seconds, 11.9, 12.1);
        }

        [Fact]
        public void Functions_are_read_from_saved_names_and_channel_names_and_can_be_reassigned()
        {
            foreach (DataModel.func f in Enum.GetValues(typeof(DataModel.func)))
            {
                // Every enum name maps back to its own value.
                Assert.Equal(f, DataModel.Get_Function_From_String(f.ToString()));
            }
            Assert.Equal(DataModel.func.gps_lat, DataModel.Get_Function_From_String("GPS Lat"));
            Assert.Equal(DataModel.func.tps1, DataModel.Get_Function_From_String("TPS"));
            Assert.Equal(DataModel.func.none, DataModel.Get_Function_From_String("RPMCirc(rpmc)"));

            DataModel model = Model_With_Legacy_Log();
            DataTable channels = model.Get_Channels_Table();
            Assert.Equal("rpm", channels.Rows[0]["AVAILABLE"]);
            Assert.Equal(DataModel.Not_Available, channels.Rows[4]["AVAILABLE"]);

            channels.Rows[0]["AVAILABLE"] = DataModel.Not_Available;
            channels.Rows[4]["AVAILABLE"] = "rpm";
            // Table row i stands for column i + 1: moving rpm to row 4 makes its column 5.
            Assert.Equal(5, model.Get_Function_Column_Index(DataModel.func.rpm));

            // without GPS no laps are cut
            channels.Rows[2]["AVAILABLE"] = DataModel.Not_Available;
            Assert.Single(model.Get_Runs());
        }
    }
}
