using System;
using System.Globalization;
using System.Resources;
using DataFeed;
using DevComponents.DotNetBar;

namespace ChartRendering
{
    /// <summary>
    /// Provides small helper operations used by chart components.
    /// </summary>
    internal sealed class ChartHelpers
    {
        /// <summary>
        /// Removes the delegate <paramref name="value"/> from the invocation list of <paramref name="source"/>.
        /// </summary>
        internal static Delegate RemoveDelegate<T0, T1>(T1 source, T0 value, short key1, char key2)
            where T0 : Delegate
            where T1 : Delegate
        {
            // Removes only the last occurrence of value's invocation list within source. Returns
            // null when nothing is left, and returns source unchanged when value is null.
            return Delegate.Remove(source, value);
        }

        /// <summary>
        /// Sets whether the bar may be maximized while floating.
        /// </summary>
        internal static void SetMaximizeFloating<T0>(T0 bar, bool value, int key1, char key2)
            where T0 : Bar
        {
            bar.CanMaximizeFloating = value;
        }

        /// <summary>
        /// Compares two chart selections.
        /// </summary>
        internal static bool AreSelectionsEqual<T0, T1>(T1 first, T0 second, int key1, short key2)
            where T0 : ChartSelection
            where T1 : ChartSelection
        {
            // The casts make the comparison bind to the equality defined for ChartSelection rather
            // than to the generic parameter types.
            return (ChartSelection)first == (ChartSelection)second;
        }

        /// <summary>
        /// Reads a resource object for the given culture.
        /// </summary>
        internal static object GetResourceObject<T0, T1, T2>(T1 manager, T0 name, T2 culture, char key1, short key2)
            where T0 : class
            where T1 : ResourceManager
            where T2 : CultureInfo
        {
            // A name that is not a string throws InvalidCastException here. A missing resource
            // yields null, and a null culture falls back to the current UI culture.
            return manager.GetObject((string)(object)name, culture);
        }

        /// <summary>
        /// Returns the ticks of the date.
        /// </summary>
        internal static long GetTicks(ref DateTime date, int key1, int key2)
        {
            // Ticks count 100-nanosecond intervals since midnight of 1 January 0001, so one second
            // equals 10,000,000 ticks.
            return date.Ticks;
        }
    }
}
