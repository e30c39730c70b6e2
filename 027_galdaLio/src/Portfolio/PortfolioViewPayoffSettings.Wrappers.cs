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
    public partial class PortfolioViewPayoffSettings
    {
        internal static double TryGetLast<T0>(T0 tick, int key1, char key2) where T0 : Tick => tick.TryGetLast();
    }
}
