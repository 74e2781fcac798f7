/*
 * Holds one or two labelled numeric readings and renders them for display through LABEL, VALUE and
 * UNITS, which recompute on every read from the private fields and the two public mode flags. The
 * constructor used sets single_channel, and the two-channel constructor also sets
 * identical_channels; the getters join the two channels' parts with the string from bv.eia(24528).
 */
using System;
using Valralio.BinaryFunctions.BinaryFunctions.BinaryFunctions;

namespace Valralio.Data
{
    public class DataChannelValue
    {
        public string LABEL
        {
            get { return Get_Label(); }
        }
        public string VALUE
        {
            get { return Get_Value(); }
        }
        public string UNITS
        {
            get { return Get_Units(); }
        }

        private string label = "";
        private string units = "";
        private double value = 0;
        /// <summary>
        /// Both formats default to the string from bv.eia(24097), and the two-argument constructor
        /// keeps that default, leaving units empty.
        /// </summary>
        private string format = bv.eia(24097);

        private string label2 = "";
        private string units2 = "";
        private double value2 = 0;
        private string format2 = bv.eia(24097);


        /// <summary>
        /// Public and writable, so changing either flag after construction changes what the getters
        /// return on the next read.
        /// </summary>
        public bool single_channel = true;
        public bool identical_channels = true;

        //Constructors
        public DataChannelValue(string _label, double _value)
        {
            label = _label;
            value = _value;

            single_channel = true;

        }

        public DataChannelValue(string _label, string _units, double _value, string _format)
        {
            label = _label;
            units = _units;
            value = _value;
            format = _format;

            single_channel = true;

        }

        public DataChannelValue(string _label, string _units, double _value, string _format, string _label2, string _units2, double _value2, string _format2, bool identical)
        {
            label = _label;
            units = _units;
            value = _value;
            format = _format;

            label2 = _label2;
            units2 = _units2;
            value2 = _value2;
            format2 = _format2;

            single_channel = false;
            identical_channels = identical;

        }


        //Get Methods
        private string Get_Label()
        {
            // In single or identical mode only the first label is shown, even if label2 was set.
            // With differing labels "A" and "B" the result is "A", the separator, then "B". A null
            // label throws at Equals in the two-channel case.
            if (single_channel || identical_channels)
            {
                return label;
            }
            else
            {
                if (label.Equals(label2))
                {
                    return label;
                }
                else
                {
                    return label + bv.eia(24528) + label2;
                }
            }
        }
        
        private string Get_Value()
        {
            // identical_channels is not consulted here, so two-channel values always show both
            // numbers; 1.5 with format "0.0" and 2 with "0.00" give "1.5", the separator, then
            // "2.00", each formatted in the current culture.
            if (single_channel)
            {
                return value.ToString(format);
            }
            else
            {
                //format separately
                return value.ToString(format) + bv.eia(24528) + value2.ToString(format2);
            }

        }
        
        /// <summary>
        /// Follows the same rule as Get_Label, so equal or identical units collapse to one.
        /// </summary>
        private string Get_Units()
        {
            if (single_channel || identical_channels)
            {
                return units;
            }
            else
            {
                if (units.Equals(units2))
                {
                    return units;
                }
                else
                {
                    return units + bv.eia(24528) + units2;
                }
            }


        }

    }
}
