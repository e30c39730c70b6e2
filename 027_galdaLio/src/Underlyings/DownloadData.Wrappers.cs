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
    public partial class DownloadData
    {
        internal static void SetImplVolatility<T0>(T0 quotation, double value, char key1, int key2) where T0 : beeTheoreticals.TheoreticalQuotation => quotation.ImplVolatility = value;
        internal static void ႭႰ(beeUI.frmProgress progress, int key1, int key2) => progress?.Close();
        internal static string GetSymbolDigits(SymbolSelection symbol) { string zero = symbol.GetPriceString(0.0); int dot = zero.IndexOfAny(new[] { '.', ',' }); return (dot < 0 ? 0 : zero.Length - dot - 1).ToString(CultureInfo.InvariantCulture); }
    }
}
