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
    public partial class FXOptionCallWindowBarrierUpIn
    {
        internal static double GetCorrelationValue<T0, T1, T2>(T2 data, T0 a, T1 b, char key1, int key2) where T2 : beeCorrelation.CorrelationData => data.GetValue((string)(object)a, (string)(object)b);
    }
}
