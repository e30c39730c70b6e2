/*
 * Declares types nested in Script: an enum naming bar values such as dates, prices, volume and
 * Heikin-Ashi variants; a struct holding a bar series as parallel arrays; and three delegate
 * signatures for debug output.
 */
using System;
using System.Collections.Generic;

namespace PrinoTec.EasyScript
{
    public partial class Script
    {
        #region Predefine a bunch of fields to use in the script ##############################

        /// <summary>
        /// Members have no explicit values, so they count from 0 in declaration order: Open is 7,
        /// HAOpen 13 and HeikinAshiOpen 17, and reordering shifts every later number.
        /// </summary>
        public enum PredefinedRecorsetFields
        {
            DateTimeTicks,
            Date,
            Time,
            Day,
            Month,
            Year,
            DayOfWeek,
            Open,
            High,
            Low,
            Close,
            Volume,
            BarNumber,
            HAOpen,
            HAHigh,
            HALow,
            HAClose,
            HeikinAshiOpen,
            HeikinAshiHigh,
            HeikinAshiLow,
            HeikinAshiClose,
            TicksCount
        }

        /// <summary>
        /// Copying this struct copies only the array references, so all copies share the same
        /// arrays.
        /// </summary>
        internal struct BarSeriesBuffer
        {
            public double[] opens;
            public double[] highs;
            public double[] lows;
            public double[] closes;
            public double[] volumes;
            public double[] medians;
            public double[] typicalPrices;
            public DateTime[] dates;
        }

        #endregion

        #region Debug public functions that we can use in our script

        public delegate void OnFastDebugDelegate(Dictionary<string, string> lines);
        public delegate void OnDebugLineDelegate(string text);
        public delegate void OnDebugMultipleLinesDelegate(IList<string> lines);

        #endregion
    }
}
