/*
 * Keeps a shared static list of race track entries and converts a single track to and from a
 * fixed-layout byte record. Initialise_Tracks changes the thread culture, empties tracklist and
 * refills it with fixed entries whose finish coordinates and length are zero and which are marked
 * closed. RaceTrack holds a name, country, start and finish coordinates, a length and an open
 * flag, and exposes them as read-only string properties. Build_Item_From_Raw_Data reads the name
 * and four coordinates from a record and works out open, and Get_Item_In_Raw_Format writes those
 * same fields back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Threading;



namespace Valralio.SDM
{
    /// <summary>
    /// Entries live in a shared static list, so calling Initialise_Tracks again discards any tracks
    /// added since and restores the fixed set.
    /// </summary>
    public static class RaceTracks
    {
        /// <summary>
        /// Typed as Object, so readers must cast elements to RaceTrack.
        /// </summary>
        public static List<Object> tracklist = new List<Object>();

        public static void Initialise_Tracks()
        {
            // The culture is cloned because the current culture object may be read-only; assigning
            // the changed clone affects number formatting for later code on this thread, including
            // the coordinate string properties below.
            CultureInfo newCulture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
            newCulture.NumberFormat.NumberDecimalSeparator = bv.eia(26200);
            System.Threading.Thread.CurrentThread.CurrentCulture = newCulture;

            // Clearing first keeps repeated initialisation from duplicating entries.
            tracklist.Clear();

            // Arguments run country, name, start latitude and start longitude, then zero finish
            // coordinates, zero length and open false.
            tracklist.Add(new RaceTrack(bv.eia(37007), bv.eia(36985), -27.22847, 152.96489, 0,  0, 0, false));
            tracklist.Add(new RaceTrack(bv.eia(37007), bv.eia(36968), -28.262068, 152.036393, 0, 0,0, false));
            tracklist.Add(new RaceTrack(bv.eia(37007), bv.eia(36956), -27.690659, 152.654624, 0, 0,0, false));
            tracklist.Add(new RaceTrack(bv.eia(36929), bv.eia(36921), 56.176403, 9.6600542, 0, 0, 0, false));
            tracklist.Add(new RaceTrack(bv.eia(36929), bv.eia(36918), 54.8706703, 9.2772398, 0,0,0, false));
            tracklist.Add(new RaceTrack(bv.eia(36901), bv.eia(36893), 50.346012, 6.966121, 0, 0,0, false));
            tracklist.Add(new RaceTrack(bv.eia(36874), bv.eia(36867), 41.073154, 23.517799, 0, 0,0, false));
            tracklist.Add(new RaceTrack(bv.eia(36874), bv.eia(37360), 37.856544, 23.830722, 0, 0,0, false));
            tracklist.Add(new RaceTrack(bv.eia(37357), bv.eia(37358), 52.078690, -1.016972, 0, 0,0, false));
        } 
    }

    public class RaceTrack
    {
        public string trackname = bv.eia(24238);
        public string country = "";
        public double start_latitude = 0;
        public double start_longtitude = 0;
        public double finish_latitude = 0;
        public double finish_longtitude = 0;
        public double length = 0;
        public bool open = false;

        public RaceTrack() { }

        /// <summary>
        /// Stores the arguments as given; open is not checked against the coordinates here, unlike
        /// in Build_Item_From_Raw_Data.
        /// </summary>
        public RaceTrack(string _country, string _name, double _lat, double _long, double _flat, double _flong, double _lengthm, bool opencircuit)
        {
            this.trackname = _name;
            this.country = _country;
            this.start_latitude = _lat;
            this.start_longtitude = _long;
            this.finish_latitude = _flat;
            this.finish_longtitude = _flong;
            this.length = _lengthm;
            this.open = opencircuit;
        }

        public string COUNTRY
        {
            get { return country; }
        }

        public string NAME
        {
            get { return trackname; }
        }

        public string TYPE
        {
            get { return get_type(); }
        }

        /// <summary>
        /// Formatting uses the thread's current culture, so the decimal separator follows what
        /// Initialise_Tracks set if it ran on this thread.
        /// </summary>
        public string START_LATITUDE
        {
            get { return start_latitude.ToString(bv.eia(37338)); }
        }

        public string START_LONGTITUDE
        {
            get { return start_longtitude.ToString(bv.eia(37338)); }
        }

        public string FINISH_LATITUDE
        {
            get { return finish_latitude.ToString(bv.eia(37338)); }
        }

        public string FINISH_LONGTITUDE
        {
            get { return finish_longtitude.ToString(bv.eia(37338)); }
        }

        public string LENGTH
        {
            get { return length.ToString(); }
        }

        /// <summary>
        /// raw must hold at least 398 bytes, with the name at 384–397 and coordinates at 0–7 and
        /// 32–39; a shorter array throws IndexOutOfRangeException. Length and country are not read
        /// and keep their previous values.
        /// </summary>
        public void Build_Item_From_Raw_Data(byte[] raw)
        {
            // Each byte becomes the char with the same code, so bytes above 127 become Latin-1
            // characters.
            char[] arr = { (char)raw[384],
                                            (char)raw[385],
                                            (char)raw[386],
                                            (char)raw[387],
                                            (char)raw[388],
                                            (char)raw[389],
                                            (char)raw[390],
                                            (char)raw[391],
                                            (char)raw[392],
                                            (char)raw[393],
                                            (char)raw[394],
                                            (char)raw[395],
                                            (char)raw[396],
                                            (char)raw[397]};

            trackname = new String(arr);
            // Trim removes padding on both ends, so a 14-byte field holding "Track" and nine
            // spaces yields "Track".
            trackname = trackname.Trim();

            // Stored floats have their bytes in the reverse of BitConverter's host order; on a
            // little-endian host raw[0] is the most significant byte, so bytes 42 F6 00 00 read as
            // 123.0.
            byte[] floatconv = new byte[4];
            floatconv[3] = raw[0];
            floatconv[2] = raw[1];
            floatconv[1] = raw[2];
            floatconv[0] = raw[3];
            // Widening from single to double keeps only single precision, about seven significant
            // digits.
            start_latitude = (double)BitConverter.ToSingle(floatconv, 0);

            floatconv[3] = raw[4];
            floatconv[2] = raw[5];
            floatconv[1] = raw[6];
            floatconv[0] = raw[7];
            start_longtitude = (double)BitConverter.ToSingle(floatconv, 0);

            floatconv[3] = raw[32];
            floatconv[2] = raw[33];
            floatconv[1] = raw[34];
            floatconv[0] = raw[35];
            finish_latitude = (double)BitConverter.ToSingle(floatconv, 0);

            floatconv[3] = raw[36];
            floatconv[2] = raw[37];
            floatconv[1] = raw[38];
            floatconv[0] = raw[39];
            finish_longtitude = (double)BitConverter.ToSingle(floatconv, 0);

            // A track counts as open when start and finish differ in either coordinate; identical
            // points mean a closed circuit.
            if (start_latitude != finish_latitude || start_longtitude != finish_longtitude)
            { open = true; }
            else { open = false; }

            FormatData();
        }

        /// <summary>
        /// raw is passed by ref but only written into; only the name bytes and the coordinate bytes
        /// change, and open and length are not stored.
        /// </summary>
        public void Get_Item_In_Raw_Format(ref byte[] raw)
        {
            FormatData();

            byte[] floatconv;
            
                try
                {
                    // ASCII encoding turns each character outside ASCII into one '?' byte.
                    byte[] tobecopied = System.Text.Encoding.ASCII.GetBytes(trackname);
                    // Names longer than 14 bytes are cut at 14 and shorter ones padded with spaces
                    // (32), e.g. "Track" fills 384–388 and spaces fill 389–397.
                    for (int i = 0; i < 14; i++)
                    {
                        if (i < tobecopied.Length) { raw[384+i] = tobecopied[i]; }
                        else { raw[384 + i] = 32; }
                    }
                }
                catch (Exception)
                {
                    raw[0] = (byte)' ';
                    raw[1] = (byte)' ';
                    raw[2] = (byte)' ';
                    raw[3] = (byte)' ';
                    raw[4] = (byte)' ';
                    raw[5] = (byte)' ';
                    raw[6] = (byte)' ';
                    raw[7] = (byte)' ';
                    raw[8] = (byte)' ';
                    raw[9] = (byte)' ';
                    raw[10] = (byte)' ';
                    raw[11] = (byte)' ';
                    raw[12] = (byte)' ';
                    raw[13] = (byte)' ';
                    // Rethrowing means the coordinate fields are not written when the name step
                    // fails.
                    throw;
                }
                
             
                
            // Casting narrows each double to Single, then the byte order is reversed to match the
            // layout Build_Item_From_Raw_Data reads, so a round trip returns the single-precision
            // values.
            floatconv = BitConverter.GetBytes((Single)start_latitude);
            raw[0] = floatconv[3];
            raw[1] = floatconv[2];
            raw[2] = floatconv[1];
            raw[3] = floatconv[0];

            floatconv = BitConverter.GetBytes((Single)start_longtitude);
            raw[4] = floatconv[3];
            raw[5] = floatconv[2];
            raw[6] = floatconv[1];
            raw[7] = floatconv[0];

            floatconv = BitConverter.GetBytes((Single)finish_latitude);
            raw[32] = floatconv[3];
            raw[33] = floatconv[2];
            raw[34] = floatconv[1];
            raw[35] = floatconv[0];

            floatconv = BitConverter.GetBytes((Single)finish_longtitude);
            raw[36] = floatconv[3];
            raw[37] = floatconv[2];
            raw[38] = floatconv[1];
            raw[39] = floatconv[0];

        }

        /// <summary>
        /// TYPE exposes one of two strings chosen by open.
        /// </summary>
        private string get_type()
        {
            if (!open) { return bv.eia(37820); }
            else { return bv.eia(37813); }
        }

        private void FormatData()
        {
            ;
        }
    }
}
