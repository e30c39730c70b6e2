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
    internal partial class GreeksSnapshot
    {
        internal static object GetTickFromCache<T0>(T0 key, int key1, int key2) => TickCache.GetCacheDataByKey((string)(object)key);
        internal static void WriteBrokerCosts(BinaryWriter writer, calneVo.BrokerCosts costs, int key1, int key2) { writer.Write(costs != null); if (costs != null) costs.SaveBinaryWriter(writer); }
        internal static object GetDefaultTradingClassName(OptionChain chain, int key1, char key2) => chain.GetDefaultTradingClass();
    }
}
