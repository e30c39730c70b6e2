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
    public partial class FXOptionPutWindowBarrierDownIn
    {
        internal static BarSerieInterface SimulateBarSerie<T0>(T0 source, int numBars, double trendDirection, double volatilityOffset, int secondsPeriodicity, int tickId, bool copyBars, int key1, int key2) where T0 : BarSerie => Montecarlo.HistoricalDataSimulation.CreateSimulationData(source, numBars, trendDirection, volatilityOffset, secondsPeriodicity, tickId, copyBars);
    }
}
