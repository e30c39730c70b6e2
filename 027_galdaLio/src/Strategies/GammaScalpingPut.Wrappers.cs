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
    public partial class GammaScalpingPut
    {
        internal static void RunSimulation<T0>(T0 montecarlo, double start, double variance, int simulations, int days, bool forceRecalc, bool noCheckXSize, int key1, char key2) where T0 : Montecarlo.Montecarlo => montecarlo.Genera(start, variance, simulations, days, forceRecalc, noCheckXSize);
    }
}
