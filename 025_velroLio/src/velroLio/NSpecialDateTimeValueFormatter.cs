/*
 * Formats chart values that hold OLE Automation dates as text, using one static format string
 * shared by every instance.
 */
using Nevron.Dom;
using System;

namespace velroLio
{
    [Serializable]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class NSpecialDateTimeValueFormatter : NValueFormatter
    {
        public static string DEFAULT_DATETIME_FORMAT = KeyResolver.DecodeString(75000573, '-', 0);

        private readonly TPOSeries _tpoSeries;

        public NSpecialDateTimeValueFormatter(TPOSeries tpoSeries)
        {
            _tpoSeries = tpoSeries;
        }
        public override object Clone()
        {
            return new NSpecialDateTimeValueFormatter(_tpoSeries);
        }

        public override string FormatValue(double value)
        {
            // The whole part of the double counts days and the fraction is the time of day, so
            // adding 0.5 moves the result by twelve hours. Values outside the OLE date range throw
            // ArgumentException.
            return DateTime.FromOADate(value).ToString(DEFAULT_DATETIME_FORMAT);
        }

        public override string FormatValue(object value)
        {
            // Unboxes straight to double, so a boxed int throws InvalidCastException and null
            // throws NullReferenceException.
            return FormatValue((double)(value));
        }
    }
}
