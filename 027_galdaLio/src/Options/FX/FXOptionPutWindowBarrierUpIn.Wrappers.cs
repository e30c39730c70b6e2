using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using DataFeed;

namespace galdaLio.Options.FX
{
    // Proxy wrappers the callers name in this class: each does what its name and arguments say; the trailing
    // int/char arguments are obfuscation and ignored.
    public partial class FXOptionPutWindowBarrierUpIn
    {
        internal static int GetBarCount<T0>(T0 serie, int key1, char key2) where T0 : BarSerieInterface => serie.Count;
        internal static void WriteDividends(BinaryWriter writer, renlaVel.Dividends dividends, int key1, int key2) => renlaVel.SerializationSupport.Write(writer, dividends);
    }
}
