using System;
using System.IO;
using Xunit;

namespace Valralio.Tests
{
    public class MainFormLogsTests
    {
        [Fact]
        public void Log_Open_adds_a_session_for_each_layout()
        {
            string dir = Path.Combine(Path.GetTempPath(), "valralio-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            int items;
            File.WriteAllBytes(Path.Combine(dir, "practice.SDL"), SdlFiles.Legacy(500, 30, 40));
            File.WriteAllBytes(Path.Combine(dir, "race.SDL"), SdlFiles.New_Layout(702, 200, out items));

            // Two layouts open into one form. Each must raise Log_Opened and add its own session,
            // named after its file.
            using (MainForm form = new MainForm())
            {
                int opened = 0;
                form.Log_Opened += (s, e) => opened++;

                Assert.True(form.Open_Log(Path.Combine(dir, "practice.SDL")));
                Assert.True(form.Open_Log(Path.Combine(dir, "race.SDL")));

                Assert.Equal(2, opened);
                Assert.Equal(2, form.Data_Model.Get_Sessions_Count());
                // The count equals the race log's rows alone, not the sum of both sessions' rows.
                Assert.Equal(items - 1, form.Data_Model.Get_Data_Rows_Count());
                Assert.Equal("practice.SDL", form.Data_Model.Get_Runs()[0].RUN);
                Assert.Equal("race.SDL", form.Data_Model.Get_Runs()[1].RUN);
            }

            Directory.Delete(dir, true);
        }
    }
}
