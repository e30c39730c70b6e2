using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using DataFeed;

namespace galdaLio.Portfolio
{
    // Proxy wrappers the callers name in this class: each does what its name and arguments say; the trailing
    // int/char arguments are obfuscation and ignored.
    public partial class PortfolioHedgeHistoryData
    {
        internal static bool TryIncrementCounter(calneVo.ThreadSafeLong counter, long expected, char key1, int key2) => counter.TestAndSet(expected, expected + 1);
    }
}
