/*
 * A BaseRun subclass whose empty constructor leaves every field at its default. Its index getters
 * hide BaseRun's identical ones.
 */
using System;

namespace Valralio.Data
{
    public class PerformanceRun : BaseRun
    {
        private TimeSpan p0_60 = TimeSpan.Zero;
        private Double p0_60_exitspeed = 0;
        public PerformanceRun()
        {

        }

        public string Get_Run_Data_String()
        {
            return ", \n";
        }

        public int Get_Start_Index()
        {
            return startidx;
        }

        public int Get_Finish_Index()
        {
            return endidx;
        }
    }
}
