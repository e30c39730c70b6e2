using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using DataFeed;

namespace galdaLio.Underlyings
{
    // Proxy wrappers the callers name in this class: each does what its name says; the trailing
    // int/char arguments are obfuscation and ignored. A decoder's table is not in the source, so it returns no text.
    public partial class UnderlyingBond
    {
        internal static void LogException<T0, T1>(T1 logger, T0 exception, char key1, int key2) where T0 : Exception where T1 : zalneBex.Logger => logger.Error(exception);
        internal static zalneBex.Logger GetDebugLogger(char key1, char key2) => zalneBex.Logger.Debugger;
    }
}
