using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using DataFeed;

namespace galdaLio.Strategies
{
    // Proxy wrappers the callers name in this class: each does what its name says; the trailing
    // int/char arguments are obfuscation and ignored. A decoder's table is not in the source, so it returns no text.
    public partial class DailyRealizedItem
    {
        internal static bool AreStringsEqual<T0, T1>(T0 a, T1 b, char key1, int key2) where T0 : class where T1 : class => string.Equals((string)(object)a, (string)(object)b);
        internal static int NextRandom<T0>(T0 random, int maxValue, int key1, int key2) where T0 : Random => random.Next(maxValue);
    }
}
