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
    partial class BinaryTradeList
    {
        internal static int GetQuoteCurrencyId(SymbolSelection symbol, int key1, int key2) => symbol.QuoteCurrencyID;
        internal static string FormatFileKey<T0>(T0 fileName, int key1, int key2) where T0 : class => Path.GetFileName((string)(object)fileName);
    }
}
