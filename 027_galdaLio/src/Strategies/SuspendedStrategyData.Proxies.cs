using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using DataFeed;

namespace galdaLio.Strategies
{
    // Proxy wrappers the callers name in this class: each does what its name says; the trailing
    // int/char arguments are obfuscation and ignored. A decoder's table is not in the source, so it returns no text.
    public partial class SuspendedStrategyData
    {
        internal static CultureInfo GetInvariantCulture(int key1, char key2) => CultureInfo.InvariantCulture;
        internal static string FormatText<T0, T1, T2>(T1 format, T0 arg0, T2 arg1, int key1, int key2) where T1 : class => string.Format((string)(object)format, arg0, arg1);
    }
}
