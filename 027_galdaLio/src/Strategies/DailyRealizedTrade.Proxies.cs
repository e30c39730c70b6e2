using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using DataFeed;

namespace galdaLio.Strategies
{
    // Proxy wrappers the callers name in this class: each does what its name says; the trailing
    // int/char arguments are obfuscation and ignored. A decoder's table is not in the source, so it returns no text.
    public partial class DailyRealizedTrade
    {
        internal static double PickExtreme(double a, double b, char key1, int key2) => Math.Abs(a) > Math.Abs(b) ? a : b;
    }
}
