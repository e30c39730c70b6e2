using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using DataFeed;

namespace galdaLio.Options
{
    // Proxy wrappers the callers name in this class: each does what its name says; the trailing
    // int/char arguments are obfuscation and ignored. A decoder's table is not in the source, so it returns no text.
    public partial class OptionBAWPut
    {
        internal static bool HasHardwareAcceleration(int key1, int key2) => System.Numerics.Vector.IsHardwareAccelerated;
    }
}
