using System;
using System.Collections.Generic;

namespace Valralio.DataTypes
{
    /// <summary>
    /// One row of the functions overview: a channel function and the log buffer item that gives
    /// it, if any.
    /// </summary>
    public partial class FunctionOverview
    {
        public string name = "";
        public string description = "";
        public UInt16 function = 0;
        /// <summary>
        /// source starts equal to empty_index, which Status reads as Not assigned.
        /// </summary>
        private UInt16 empty_index;
        private UInt16 source;
        private List<object> logbuffer;
        private List<object> parent;

        public FunctionOverview(string _name, string _description, UInt16 _empty_index, UInt16 _function)
        {
            name = _name;
            description = _description;
            empty_index = _empty_index;
            source = _empty_index;
            function = _function;
        }

        public void Set_Ref_Logbuffer(ref List<object> _logbuffer)
        {
            logbuffer = _logbuffer;
        }

        public void Set_Source(UInt16 _source)
        {
            source = _source;
        }

        public void Set_Ref_Parent(ref List<object> _parent)
        {
            parent = _parent;
        }

        public string Function { get { return name; } }

        public string Source
        {
            get
            {
                // A source outside the buffer, or no buffer set, shows --. Each entry must be a
                // Data_Item, or the cast throws.
                if (logbuffer != null && source < logbuffer.Count)
                    return ((Data_Item)logbuffer[source]).label;
                return "--";
            }
        }

        public string Status { get { return (source == empty_index) ? "Not assigned" : "Assigned"; } }
    }
}
