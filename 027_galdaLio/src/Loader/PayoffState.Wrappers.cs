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
    public partial class PayoffState
    {
        internal static double GetMinTick(int tickId, double price, int key1, char key2) => SymbolManagerConnector.Connection.GetMinTick(tickId, price);
    }
}
