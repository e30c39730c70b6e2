using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using DataFeed;

namespace galdaLio.Options
{
    // Proxy wrappers the callers name in this class: each does what its name says; the trailing
    // int/char arguments are obfuscation and ignored. A decoder's table is not in the source, so it returns no text.
    public partial class OptionPut
    {
        internal static bool IsEarlierThan(DateTime a, DateTime b, char key1, char key2) => a < b;
        internal static void LogDebug<T0, T1>(T1 logger, T0 message, int key1, int key2) where T1 : zalneBex.Logger => logger.Debug(message);
    }
}
