using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using DataFeed;

namespace galdaLio
{
    // Proxy wrappers the callers name in this class: each does what its name and arguments say; the trailing
    // int/char arguments are obfuscation and ignored.
    public partial class GreeksComposition
    {
        internal static double ႤႰ<T0>(T0 quotation, char key1, int key2) where T0 : beeTheoreticals.TheoreticalQuotation => quotation.Gamma;
        internal static double ReadQuotationRatio(beeTheoreticals.TheoreticalQuotation quotation, char key1, int key2) => quotation.Gamma;
        internal static double GetQuotationComposition<T0>(T0 quotation, char key1, int key2) where T0 : beeTheoreticals.TheoreticalQuotation => quotation.Gamma;
        internal static double GetGamma<T0>(T0 quotation, char key1, int key2) where T0 : beeTheoreticals.TheoreticalQuotation => quotation.Gamma;
    }
}
