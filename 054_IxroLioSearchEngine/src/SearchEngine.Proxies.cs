// Not in the source: proxy wrappers the obfuscated engine code names on these classes; the trailing
// arguments are obfuscation and are ignored.
using System;
using DataFeed;

namespace IxroLio.Search.Engine
{
    public partial class SearchResultsUserDefinedLimits
    {
        /// <summary>Milliseconds since the system started.</summary>
        internal static int GetTickCount(int key, int check) => Environment.TickCount;

        /// <summary>A usable price: not NaN, not infinite, above zero.</summary>
        internal static bool IsValidPrice(double value, int key, int check) => calneVo.Extensions.IsValidPrice(value);
    }

    public partial class SearchResultStrategyInfo
    {
        /// <summary>The symbol's last market data (its cached tick), or null.</summary>
        internal static object GetCacheDataByKey<T>(T symbol, int key, char check) where T : SymbolSelection => TickCache.GetCacheDataByKey(symbol.Identifier);
    }

    public partial class SearchStrategyAdminParameters
    {
        /// <summary>The tick's last price.</summary>
        internal static double ႰႣ<T>(T tick, int key, int check) where T : Tick => tick.Price;
    }

    public partial class SearchOptionMoneynessCompare
    {
        /// <summary>Date comparers SetStrategy picks between by the pricing model.</summary>
        internal static bool LT(DateTime left, DateTime right) => left < right;
        internal static bool GE(DateTime left, DateTime right) => left >= right;
    }
}
