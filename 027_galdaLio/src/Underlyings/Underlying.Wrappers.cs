using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using DataFeed;

namespace galdaLio.Underlyings
{
    // Proxy wrappers the callers name in this class: each does what its name and arguments say; the trailing
    // int/char arguments are obfuscation and ignored.
    public partial class Underlying
    {
        internal static DateTime ReferenceTime => DateTime.Now;
        internal static string FormatWithArgs<T0, T1>(T1 format, T0 arg, int key1, char key2) => string.Format((string)(object)format, arg);
    }
}
