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
    public partial class FXOptionEuropeanPutBarrierUpOut
    {
        internal static bool IsInTradingSession(SymbolSelection symbol, DateTime date, char key1, int key2) => symbol.IsInSession(date);
    }
}
