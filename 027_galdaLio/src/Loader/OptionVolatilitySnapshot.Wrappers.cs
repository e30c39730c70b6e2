using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using DataFeed;

namespace Loader
{
    // Proxy wrappers the callers name in this class: each does what its name and arguments say; the trailing
    // int/char arguments are obfuscation and ignored.
    internal partial class OptionVolatilitySnapshot
    {
        internal static double ReadDoubleFrom(BinaryReader reader, int key1, int key2) => reader.ReadDouble();
    }
}
