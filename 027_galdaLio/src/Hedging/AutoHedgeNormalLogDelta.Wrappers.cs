using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using DataFeed;

namespace galdaLio.Hedging
{
    // Proxy wrappers the callers name in this class: each does what its name and arguments say; the trailing
    // int/char arguments are obfuscation and ignored.
    public partial class AutoHedgeNormalLogDelta
    {
        internal static double ComputeQuotationValue<T0>(T0 quotation, char key1, char key2) where T0 : beeTheoreticals.TheoreticalQuotation => quotation.Vega;
        internal static int CountDecimalDigits(double value, char key1, int key2) { int n = 0; while (n < 15 && Math.Abs(value - Math.Round(value, n)) > double.Epsilon) n++; return n; }
        internal static double ComputeOptionValue<T0>(T0 calc, int key1, int key2) where T0 : elbeRen.OptionCalc => calc.Price;
    }
}
