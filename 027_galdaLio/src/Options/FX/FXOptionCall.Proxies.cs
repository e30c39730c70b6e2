using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using DataFeed;

namespace galdaLio.Options.FX
{
    // Proxy wrappers the callers name in this class: each does what its name says; the trailing
    // int/char arguments are obfuscation and ignored. A decoder's table is not in the source, so it returns no text.
    public partial class FXOptionCall
    {
        internal static string DecodeString(string a0, int a1, int a2, int a3) => "";
        internal static void LogMessage<T0, T1>(T1 logger, T0 message, int key1, char key2) where T1 : zalneBex.Logger => logger.Info(message);
    }
}
