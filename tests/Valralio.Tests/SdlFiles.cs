using System;
using System.Collections.Generic;
using System.Text;

namespace Valralio.Tests
{
    /// <summary>
    /// Builds small .SDL recordings of both layouts, byte for byte as LogFile reads them: a car
    /// lapping a circle of GPS points that passes the finish point once per lap.
    /// </summary>
    public static class SdlFiles
    {
        public const double CentreLat = 52.0;
        public const double CentreLong = 1.0;
        public const double RadiusDeg = 0.001;
        /// <summary>The finish point: the north end of the circle.</summary>
        public const double FinishLat = CentreLat + RadiusDeg;
        public const double FinishLong = CentreLong;

        /// <summary>Sample k's GPS position; every 40 samples is one lap, starting at the south end.</summary>
        public static void Position(int k, int per_lap, out double lat, out double lon)
        {
            double angle = -Math.PI / 2 + (2 * Math.PI * (k + 0.5)) / per_lap;
            lat = CentreLat + RadiusDeg * Math.Sin(angle);
            lon = CentreLong + RadiusDeg * Math.Cos(angle);
        }

        public static int Rpm(int k) { return 3000 + 10 * k; }
        public static int Speed_Base(int k) { return Math.Min(Math.Max(k - 10, 0) * 20, 2500); } // km/h with one decimal: standing until sample 10, then 20 km/h/s
        public static int Status(int k) { return k % 4; }              // bit 0: Engine On, bit 1: Pit Limiter
        public static int Tps_Base(int k) { return (k * 7) % 1000; }  // % with one decimal

        static void Put16(byte[] b, int at, int v) { b[at] = (byte)(v >> 8); b[at + 1] = (byte)v; }
        static void Put32(byte[] b, int at, long v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }
        static void PutName(byte[] b, int at, string name)
        {
            byte[] t = Encoding.ASCII.GetBytes(name.PadRight(12));
            Array.Copy(t, 0, b, at, 12);
        }

        // name, internal units, display units, function; a 32-bit item takes a second entry
        static readonly object[][] parameters =
        {
            new object[] { "RPM", 1, 0, 3 },
            new object[] { "Ground Speed", 4, 0, 17 },
            new object[] { "GPS Lat", 113, 0, 34 },
            new object[] { "", 113, 0, 0 },
            new object[] { "GPS Long", 113, 0, 0 },
            new object[] { "", 113, 0, 0 },
            new object[] { "Status", 46, 0, 0 },
            new object[] { "TPS", 7, 0, 0 },
        };

        static readonly object[][] flags =
        {
            new object[] { "Engine On", 6, 0x0001 },
            new object[] { "Pit Limiter", 6, 0x0002 },
        };

        /// <summary>The legacy layout: 256-byte pages, one record per page every 100 ms.</summary>
        public static byte[] Legacy(ushort device, int samples, int per_lap)
        {
            int pages = 16 + samples;
            byte[] f = new byte[pages * 256];
            Put16(f, 0, device);
            Put16(f, 2, 1);                         // firmware
            Put32(f, 4, 1700000000);                // 2023-11-14 22:13:20 UTC
            Put16(f, 8, 256);                       // record size
            f[10] = 2;                              // bytes per variable
            f[11] = 1;                              // records per page
            Put16(f, 12, parameters.Length);
            Put16(f, 14, flags.Length);

            for (int i = 0; i < parameters.Length; i++)
            {
                int at = 0x20 + 16 * i;
                PutName(f, at, (string)parameters[i][0]);
                f[at + 12] = (byte)(int)parameters[i][1];
                f[at + 13] = (byte)(int)parameters[i][2];
                f[at + 14] = (byte)(int)parameters[i][3];
            }

            for (int i = 0; i < flags.Length; i++)
            {
                int at = 8 * 256 + 16 * i;
                PutName(f, at, (string)flags[i][0]);
                Put16(f, at + 12, (int)flags[i][1]);
                Put16(f, at + 14, (int)flags[i][2]);
            }

            for (int k = 0; k < samples; k++)
            {
                int at = (16 + k) * 256;
                double lat, lon;
                Position(k, per_lap, out lat, out lon);
                Put16(f, at + 0, Rpm(k));
                Put16(f, at + 2, Speed_Base(k));
                PutLow_Word_First(f, at + 4, (long)Math.Round(lat * 1e7));
                PutLow_Word_First(f, at + 8, (long)Math.Round(lon * 1e7));
                Put16(f, at + 12, Status(k));
                Put16(f, at + 14, Tps_Base(k));
                Put32(f, at + 252, 10 * k);         // 10 ms units
            }

            return f;
        }

        static void PutLow_Word_First(byte[] b, int at, long v)
        {
            Put16(b, at, (int)(v & 0xFFFF));
            Put16(b, at + 2, (int)((v >> 16) & 0xFFFF));
        }

        /// <summary>
        /// The 0xAA layout: 4096-byte pages, metadata then one item every 100 ms, all parameters
        /// logged every tick. Three pages hold exactly 602 items.
        /// </summary>
        public static byte[] New_Layout(ushort device, int per_lap, out int items)
        {
            List<byte> m = new List<byte>();
            byte[] head = new byte[16];
            head[0] = 0xAA;
            Put16(head, 1, device);
            Put16(head, 3, 1);                                                   // layout version
            uint stamp = (uint)((24 << 26) | (3 << 22) | (15 << 17) | (10 << 12) | (30 << 6) | 5); // 2024-03-15 10:30:05
            Put32(head, 5, stamp);
            Put16(head, 9, parameters.Length);
            Put16(head, 11, flags.Length);
            head[13] = 1;                                                        // profiles
            m.AddRange(head);

            for (int s = 0; s < 8; s++)
            {
                m.AddRange(Encoding.ASCII.GetBytes(("AN" + s).PadRight(8)));
            }

            for (int i = 0; i < parameters.Length; i++)
            {
                m.Add(1);                                                        // every tick
            }

            for (int i = 0; i < parameters.Length; i++)
            {
                byte[] e = new byte[16];
                PutName(e, 0, (string)parameters[i][0]);
                e[12] = (byte)(int)parameters[i][1];
                e[13] = (byte)(int)parameters[i][2];
                e[14] = 5;                                                       // source: the first configurable input
                e[15] = (byte)(int)parameters[i][3];
                m.AddRange(e);
            }

            for (int i = 0; i < flags.Length; i++)
            {
                byte[] e = new byte[16];
                PutName(e, 0, (string)flags[i][0]);
                Put16(e, 12, (int)flags[i][1]);
                Put16(e, 14, (int)flags[i][2]);
                m.AddRange(e);
            }

            byte[] f = new byte[3 * 4096];
            m.CopyTo(f);
            int at = m.Count + (m.Count & 1);
            items = (f.Length - at) / 20;

            for (int k = 0; k < items; k++)
            {
                double lat, lon;
                Position(k, per_lap, out lat, out lon);
                Put32(f, at, 100 * k); at += 4;                                  // milliseconds
                Put16(f, at, Rpm(k)); at += 2;
                Put16(f, at, Speed_Base(k)); at += 2;
                Put32(f, at, (long)Math.Round(lat * 1e7)); at += 4;
                Put32(f, at, (long)Math.Round(lon * 1e7)); at += 4;
                Put16(f, at, Status(k)); at += 2;
                Put16(f, at, Tps_Base(k)); at += 2;
            }

            return f;
        }
    }
}
