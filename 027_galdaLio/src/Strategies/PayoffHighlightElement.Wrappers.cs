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
    public partial class PayoffHighlightElement
    {
        internal static int CompareSymbols<T0, T1>(T0 a, T1 b, int key1, int key2) where T0 : SymbolSelection where T1 : SymbolSelection => Equals(a, b) ? 0 : 1;
    }
}
