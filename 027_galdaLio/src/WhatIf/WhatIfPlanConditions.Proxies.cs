using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using DataFeed;

namespace galdaLio.WhatIf
{
    // Proxy wrappers the callers name in this class: each does what its name says; the trailing
    // int/char arguments are obfuscation and ignored. A decoder's table is not in the source, so it returns no text.
    public partial class WhatIfPlanConditions
    {
        internal static int MinDigits(int a, int b) => Math.Min(a, b);
        internal static void WriteFileBytes(string path, byte[] bytes, int key1, int key2) => File.WriteAllBytes(path, bytes);
    }
}
