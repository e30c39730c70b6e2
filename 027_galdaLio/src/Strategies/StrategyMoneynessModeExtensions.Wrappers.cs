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
    public static partial class StrategyMoneynessModeExtensions
    {
        internal static string FormatDate<T0>(ref DateTime date, T0 format, int key1, int key2) where T0 : class => date.ToString((string)(object)format, CultureInfo.CurrentCulture);
    }
}
