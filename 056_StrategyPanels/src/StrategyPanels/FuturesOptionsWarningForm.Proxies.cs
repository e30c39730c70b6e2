using System.Drawing;
using DataFeed;

namespace StrategyPanels
{
    // Proxies called through this form by the settings panels; the trailing key arguments are obfuscation.
    internal sealed partial class FuturesOptionsWarningForm
    {
        // The tied currency of a symbol: its quote currency (the pair 054's SearchEngine reads, CurrencyID beside QuoteCurrencyID).
        internal static int GetCurrencyId<T>(T symbol, int key1, char key2) where T : SymbolSelection
        {
            return symbol.QuoteCurrencyID;
        }

        // Colour proxy: the table that gives its colour is not in the source, so it gives no colour.
        internal static Color PickStatusColor()
        {
            return Color.Empty;
        }
    }
}
