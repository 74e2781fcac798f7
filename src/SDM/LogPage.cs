using System;

namespace Valralio.SDM
{
    /// <summary>
    /// One page of a recording as read from the logger's flash or an .SDL file.
    /// </summary>
    public class LogPage
    {
        public byte[] raw;
        public UInt16 rawsize;

        public LogPage(UInt16 size)
        {
            rawsize = size;
            raw = new byte[size];
        }
    }
}
