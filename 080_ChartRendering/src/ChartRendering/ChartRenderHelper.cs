/*
 * Stores a date and time of day as separate integer fields, checks them against lower bounds and
 * converts them to a DateTime; it also nests a struct pairing a count with a list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ChartRendering
{
    internal sealed class ChartRenderHelper
    {
        public int Day;
        public int Month;
        public int Year;
        public int Hour;
        public int Minute;
        public int Second;

        public ChartRenderHelper()
        {
            this.Day = 0;
            this.Month = 0;
            this.Year = 0;
            this.Hour = 0;
            this.Minute = 0;
            this.Second = 0;
        }

        /// <summary>
        /// The first argument becomes Month and the second becomes Day, which differs from the
        /// field order.
        /// </summary>
        public ChartRenderHelper(int month, int day, int year, int hour, int minute, int second)
        {
            this.Day = day;
            this.Month = month;
            this.Year = year;
            this.Hour = hour;
            this.Minute = minute;
            this.Second = second;
        }

        /// <summary>
        /// This checks only lower bounds: date parts must be at least 1 and time parts at least 0,
        /// so a default-constructed instance fails while Month 13 still passes.
        /// </summary>
        public bool IsValid()
        {
            return this.Day > 0 && this.Month > 0 && this.Year > 0 && this.Hour > -1 && this.Minute > -1 && this.Second > -1;
        }

        public DateTime ToDateTime()
        {
            // The DateTime constructor throws ArgumentOutOfRangeException for out-of-calendar
            // values, such as day 31 in a 30-day month, even when IsValid returned true.
            return new System.DateTime(Year, Month, Day, Hour, Minute, Second);
        }

        [StructLayout(LayoutKind.Auto)]
        internal struct ItemBatch
        {
            internal int Count;
            internal List<SeriesCache> Items;
        }
    }
}
