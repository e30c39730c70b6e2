using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using DataFeed;

namespace galdaLio.Hedging
{
    // Proxy wrappers the callers name in this class: each does what its name says; the trailing
    // int/char arguments are obfuscation and ignored. A decoder's table is not in the source, so it returns no text.
    public partial class AutoHedgeNormal
    {
        internal static string FormatMessage<T0, T1>(T1 format, T0 arg, int key1, int key2) where T1 : class => string.Format((string)(object)format, arg);
    }
}
