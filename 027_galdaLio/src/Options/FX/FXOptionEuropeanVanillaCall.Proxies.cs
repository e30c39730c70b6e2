using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using DataFeed;

namespace galdaLio.Options.FX
{
    // Proxy wrappers the callers name in this class: each does what its name says; the trailing
    // int/char arguments are obfuscation and ignored. A decoder's table is not in the source, so it returns no text.
    public partial class FXOptionEuropeanVanillaCall
    {
        internal static Color CreateColor(int red, int green, int blue, int key1, char key2) => Color.FromArgb(red, green, blue);
        internal static DateTime AddSecondsToDate(ref DateTime date, double seconds, int key1, char key2) => date.AddSeconds(seconds);
        internal static bool IsAfter(DateTime a, DateTime b, char key1, int key2) => a > b;
    }
}
