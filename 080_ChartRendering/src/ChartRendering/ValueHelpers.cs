using System;
using System.Drawing;
using System.Windows.Forms;

namespace ChartRendering
{
    /// <summary>
    /// Provides small helper operations on values.
    /// </summary>
    internal sealed class ValueHelpers
    {
        public int FirstValue;

        public int SecondValue;

        public int ThirdValue;

        /// <summary>
        /// Determines whether the text is null or empty.
        /// </summary>
        internal static bool IsEmptyValue<T0>(T0 value, short key1, short key2)
            where T0 : class
        {
            // A null value returns true. A non-null value that is not a string throws
            // InvalidCastException.
            return string.IsNullOrEmpty((string)(object)value);
        }

        /// <summary>
        /// Assigns the tag of a tool strip item.
        /// </summary>
        internal static void SetItemTag<T0, T1>(T1 item, T0 tag, int key1, char key2)
            where T1 : ToolStripItem
        {
            // A value-type tag is boxed, because Tag is typed as object.
            item.Tag = tag;
        }

        /// <summary>
        /// Returns the blue component of the color.
        /// </summary>
        internal static byte GetBlueComponent(ref Color color, int key1, short key2)
        {
            return color.B;
        }

        /// <summary>
        /// Returns the current application domain.
        /// </summary>
        internal static AppDomain GetCurrentDomain(int key1, char key2)
        {
            return AppDomain.CurrentDomain;
        }

        /// <summary>
        /// Adds the given number of seconds to the date.
        /// </summary>
        internal static DateTime AddSecondsTo(ref DateTime date, double seconds, char key1, int key2)
        {
            // The result throws ArgumentOutOfRangeException when it falls outside the DateTime
            // range. For example, 1.5 seconds adds 15,000,000 ticks.
            return date.AddSeconds(seconds);
        }

        /// <summary>
        /// Formats the text with three arguments.
        /// </summary>
        internal static string FormatText<T0, T1, T2, T3>(T3 format, T1 arg0, T0 arg1, T2 arg2, int key1, short key2)
            where T3 : class
        {
            // A null format throws ArgumentNullException. A placeholder above {2} throws
            // FormatException.
            return string.Format((string)(object)format, arg0, arg1, arg2);
        }

        /// <summary>
        /// Determines whether the value is positive infinity.
        /// </summary>
        internal static bool IsInfinite(double value, int key1, int key2)
        {
            // Negative infinity and NaN both return false.
            return double.IsPositiveInfinity(value);
        }
    }
}
