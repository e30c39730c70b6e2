using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using DataFeed;

namespace Loader
{
    // Proxy wrappers the callers name in this class: each does what its name says; the trailing
    // int/char arguments are obfuscation and ignored. A decoder's table is not in the source, so it returns no text.
    internal partial class GreeksSnapshot
    {
        // Every caller passes null as b and reads a's members when this holds: the check is a != b.
        internal static bool SymbolSelectionsEqual(SymbolSelection a, SymbolSelection b, int key1, int key2) => !Equals(a, b);
        internal static bool SymbolSelectionsEqual<T0, T1>(T0 a, T1 b, int key1, int key2) where T0 : class where T1 : class => !Equals(a, b);
    }
}
