using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using DataFeed;

namespace galdaLio.Options.PutCallParity
{
    // Proxy wrappers the callers name in this class: each does what its name says; the trailing
    // int/char arguments are obfuscation and ignored. A decoder's table is not in the source, so it returns no text.
    public partial class PutCallParity
    {
        internal static double Round(double value, int digits) => Math.Round(value, digits);
        internal static string BuildKey<T0, T1>(T0 a, T1 b, char key1, int key2) where T0 : class where T1 : class => string.Concat((string)(object)a, (string)(object)b);
    }
}
