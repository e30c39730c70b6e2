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
    public partial class StrategyMonetaryExchangeInfo
    {
        internal static bool CompareIds(Guid a, Guid b, int key1, int key2) => a == b;
        internal static string ConvertFromUSD(double value, string currency) => calneVo.Extensions.ToCurrencyString(value, currency);
    }
}
