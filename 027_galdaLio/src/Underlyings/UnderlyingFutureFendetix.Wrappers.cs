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
    public partial class UnderlyingFutureFendetix
    {
        internal static void WriteStreamData<T0, T1>(T1 writer, T0 stream, int key1 = 0, int key2 = 0) where T0 : MemoryStream where T1 : BinaryWriter => calneVo.LoadSave.Write(writer, stream);
    }
}
