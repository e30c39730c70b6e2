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
    internal partial class PaperTrade3
    {
        internal static string ExtractExceptionMessage<T0>(T0 exception, char key1, int key2) where T0 : Exception => exception?.Message;
        internal static void SetStrategyName<T0, T1>(SingleRealMarketOrder order, T1 name, char key1, int key2) where T0 : RealMarketOrder => order.StrategyName = name as string;
    }
}
