using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using DataFeed;

namespace galdaLio.Strategies
{
    // Proxy wrappers the callers name in this class: each does what its name and arguments say; the trailing
    // int/char arguments are obfuscation and ignored.
    public partial class DailyRealizedTrade
    {
        internal static void SetRho<T0>(T0 quotation, double rho, int key1, int key2) where T0 : beeTheoreticals.TheoreticalQuotation => quotation.Rho = rho;
        internal static void ReadFromStream(BinaryReader reader, MemoryStream stream, int key1, char key2) => calneVo.LoadSave.Read(reader, stream);
        internal static string FormatText<T0, T1, T2, T3>(T3 format, T0 arg0, T1 arg1, T2 arg2, int key1, char key2) => string.Format((string)(object)format, arg0, arg1, arg2);
    }
}
