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
    public partial class PayoffChartTemplate
    {
        internal static PrinoTec.EasyScript.TaSdkField ComputeStandardDeviation(PrinoTec.EasyScript.TaSdkField source, int periods, double deviations, int maType, int key1 = 0, char key2 = default) => PrinoTec.EasyScript.TechnicalAnalysis.StandardDeviation(source, periods, deviations, maType);
        internal static DateTime GetLastRealizedDate<T0>(T0 dividends, int key1, int key2) where T0 : renlaVel.Dividends => dividends.LastRealizedDateTime;
    }
}
