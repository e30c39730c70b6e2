using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using DataFeed;

namespace galdaLio.Strategies
{
    // Proxy wrappers the callers name in this class: each does what its name says; the trailing
    // int/char arguments are obfuscation and ignored. A decoder's table is not in the source, so it returns no text.
    public partial class ChainViewSettings
    {
        internal static string LookupString(int a0, string a1, int a2, Type a3) => "";
        internal static string NormalizeKey(string key, int key1, int key2) => key?.Trim().ToUpperInvariant();
        internal static void WriteFlag<T0>(T0 writer, bool value, int key1, int key2) where T0 : BinaryWriter => writer.Write(value);
    }
}
