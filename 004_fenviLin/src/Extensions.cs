// Small helpers the backtester files call and the source does not hold, written from their calls.
using System;
using System.Drawing;

namespace fenviLin
{
    internal static class StringExtensions
    {
        // ordinal equality of two names
        internal static bool MyCompareTo(this string value, string other) => string.Equals(value, other, StringComparison.Ordinal);

        // the text of a number (as the string properties such as CapitaleIniziale give it) back to a double
        internal static double ToSimpleDouble(this string value) => Convert.ToDouble(value);
    }

    internal static class ColorExtensions
    {
        // perceived brightness 0..255
        internal static int Tools_Luminosity(this Color color) => (int)Math.Round(0.299 * color.R + 0.587 * color.G + 0.114 * color.B);
    }

    internal static class TernaryFunctions
    {
        internal static T IIfLazy<T>(bool condition, T truePart, T falsePart) => condition ? truePart : falsePart;
    }
}
