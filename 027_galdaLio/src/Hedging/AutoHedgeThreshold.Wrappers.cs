using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using DataFeed;

namespace galdaLio.Hedging
{
    // Proxy wrappers the callers name in this class: each does what its name and arguments say; the trailing
    // int/char arguments are obfuscation and ignored.
    public partial class AutoHedgeThreshold
    {
        internal static string FormatMessage<T0, T1, T2>(T0 format, T1 arg0, T2 arg1, int key1, int key2) => string.Format((string)(object)format, arg0, arg1);
    }
}
