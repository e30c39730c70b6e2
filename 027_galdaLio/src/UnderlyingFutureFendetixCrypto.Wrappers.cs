using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using DataFeed;

namespace galdaLio
{
    // Proxy wrappers the callers name in this class: each does what its name and arguments say; the trailing
    // int/char arguments are obfuscation and ignored.
    public partial class UnderlyingFutureFendetixCrypto
    {
        internal static double GetMinTickSize(SymbolSelection symbol, double price, int key1, char key2) => symbol.GetMinTick(price);
        internal static bool IsValueBased(calneVo.BrokerCosts costs, int key1, int key2) => costs != null && costs.ValueBased;
    }
}
