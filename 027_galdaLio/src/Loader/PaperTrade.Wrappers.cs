using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using DataFeed;

namespace Loader
{
    // Proxy wrappers the callers name in this class: each does what its name and arguments say; the trailing
    // int/char arguments are obfuscation and ignored.
    internal partial class PaperTrade
    {
        internal static object MonteCarloFinalPrices<T0>(T0 montecarlo, char key1, int key2) where T0 : Montecarlo.Montecarlo => montecarlo.GetFinalPrices();
        internal static int ConvertMinutes(ref TimeSpan span, int key1, int key2) => (int)span.TotalMinutes;
        internal static object ComputeBrokerCost(calneVo.BrokerCosts costs, int key1, int key2) => costs != null ? costs.Value : 0.0;
    }
}
