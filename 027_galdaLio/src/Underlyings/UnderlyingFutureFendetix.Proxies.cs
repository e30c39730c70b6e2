using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using DataFeed;

namespace galdaLio.Underlyings
{
    // Proxy wrappers the callers name in this class: each does what its name says; the trailing
    // int/char arguments are obfuscation and ignored. A decoder's table is not in the source, so it returns no text.
    public partial class UnderlyingFutureFendetix
    {
        internal static byte[] ReadFileBytes<T0>(T0 path, int key1, char key2) where T0 : class => File.ReadAllBytes((string)(object)path);
    }
}
