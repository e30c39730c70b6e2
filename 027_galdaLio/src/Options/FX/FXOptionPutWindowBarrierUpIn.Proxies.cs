using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using DataFeed;

namespace galdaLio.Options.FX
{
    // Proxy wrappers the callers name in this class: each does what its name says; the trailing
    // int/char arguments are obfuscation and ignored. A decoder's table is not in the source, so it returns no text.
    public partial class FXOptionPutWindowBarrierUpIn
    {
        internal static double GetImpliedVolatility(beeTheoreticals.TheoreticalQuotation quotation, char key1, int key2) => quotation.ImplVolatility;
        internal static double GetImpliedVolatility<T0>(T0 quotation, char key1, int key2) where T0 : beeTheoreticals.TheoreticalQuotation => quotation.ImplVolatility;
        internal static string LookupString(int a0, int a1, int a2) => "";
    }
}
