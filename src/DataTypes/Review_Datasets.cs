using System;
using System.Collections.Generic;

namespace Valralio.DataTypes
{
    /// <summary>
    /// The review datasets of a configuration, as rows for the list editor.
    /// </summary>
    public class Review_Datasets
    {
        public List<object> datasets = new List<object>();
    }

    /// <summary>
    /// One review dataset: its number, function, log buffer index, minimum and maximum.
    /// </summary>
    public partial class Review_Dataset
    {
        /// <summary>
        /// Slots: 0 number, 1 function, 2 log buffer index, 3 minimum, 4 maximum.
        /// </summary>
        private UInt16[] values = new UInt16[5];
        private List<object> reference_buffer;

        public Review_Dataset(UInt16 number, UInt16 function, UInt16 index, UInt16 minimum, UInt16 maximum)
        {
            values[0] = number;
            values[1] = function;
            values[2] = index;
            values[3] = minimum;
            values[4] = maximum;
        }

        public void Set_Reference_Buffer(ref List<object> buffer)
        {
            reference_buffer = buffer;
        }

        public UInt16 Get_Dataset_Value(int column)
        {
            // column must be 0 to 4; any other value throws IndexOutOfRangeException.
            return values[column];
        }

        public string Dataset_Number { get { return values[0].ToString(); } }

        public string Function
        {
            get
            {
                // The function text is the label of the buffer item at Log_Buffer_Idx, not slot 1.
                // It is "--" with no buffer or an index past its end.
                if (reference_buffer != null && values[2] < reference_buffer.Count)
                    return ((Data_Item)reference_buffer[values[2]]).label;
                return "--";
            }
        }

        public UInt16 Log_Buffer_Idx { get { return values[2]; } set { values[2] = value; } }

        public UInt16 Minimum { get { return values[3]; } set { values[3] = value; } }

        public UInt16 Maximum { get { return values[4]; } set { values[4] = value; } }
    }
}
