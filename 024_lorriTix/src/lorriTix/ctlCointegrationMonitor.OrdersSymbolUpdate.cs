/*
 * Pairs a symbol key with its order settings, so callers can test whether a symbol selection
 * matches that key and read the stored settings.
 */
namespace lorriTix
{
    using System.Collections.Generic;
    using DataFeed;
    using lorriTix.RealMarket;

    public partial class ctlCointegrationMonitor : ctlCointegrationResult
    {
        private sealed class OrdersSymbolUpdate
        {
            public KeyValuePair<string, OrdersSymbolSettings> symbolSetting;

            internal bool MatchesSymbol(SymbolSelection symbol)
            {
                // Matching compares the symbol's string form with the key, and a null symbol never
                // matches.
                return symbol != null && symbol.ToString() == symbolSetting.Key;
            }

            internal OrdersSymbolSettings GetSettings(string key, OrdersSymbolSettings settings)
            {
                return symbolSetting.Value;
            }
        }
    }
}
