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
    public partial class OptionFiniteDiffAmericanCall
    {
        internal static string BuildOptionKey(SymbolSelection symbol, char key1, int key2) => symbol?.ToString();
        internal static string BuildOptionKey<T0>(T0 symbol, char key1, int key2) where T0 : SymbolSelection => symbol?.ToString();
        internal static double GetFinalPrice(Montecarlo.Montecarlo montecarlo, int index, int key1, int key2) => montecarlo.GetFinalPriceAtIndex(index);
    }
}
