using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using DataFeed;

namespace galdaLio.Trades
{
    // Proxy wrappers the callers name in this class: each does what its name and arguments say; the trailing
    // int/char arguments are obfuscation and ignored.
    public partial class TradeList
    {
        internal static void AddOrReplaceMemoryStreamInBinaryWriter(BinaryWriter writer, MemoryStream stream) => calneVo.LoadSave.Write(writer, stream);
    }
}
