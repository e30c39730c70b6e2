using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using DataFeed;

namespace galdaLio.Options
{
    // Proxy wrappers the callers name in this class: each does what its name and arguments say; the trailing
    // int/char arguments are obfuscation and ignored.
    public partial class OptionFiniteDiffEuropeanPut
    {
        internal static IDataFeed FindDataFeed<T0>(T0 symbol, int key1, int key2) where T0 : SymbolSelection => DataManager.SelectDataFeed(symbol);
    }
}
