using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using DataFeed;

namespace Loader
{
    // Proxy wrappers the callers name in this class: each does what its name says; the trailing
    // int/char arguments are obfuscation and ignored. A decoder's table is not in the source, so it returns no text.
    internal partial class ColorFactory
    {
        internal static void SetFlag<T0>(T0 flag, bool value, int key1, int key2) where T0 : calneVo.ThreadSafeBool => flag.Value = value;
    }
}
