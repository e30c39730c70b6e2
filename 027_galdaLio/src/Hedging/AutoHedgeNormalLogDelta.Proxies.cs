using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using DataFeed;

namespace galdaLio.Hedging
{
    // Proxy wrappers the callers name in this class: each does what its name says; the trailing
    // int/char arguments are obfuscation and ignored. A decoder's table is not in the source, so it returns no text.
    public partial class AutoHedgeNormalLogDelta
    {
        internal static bool TryAcquire<T0>(T0 flag, bool expected, bool value, char key1, int key2) where T0 : calneVo.ThreadSafeBool => flag.TestAndSet(expected, value);
    }
}
