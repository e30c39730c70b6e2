// Proxy wrappers the order ticket (IxroLio.UI.Forms.Basket.frmBuySell and its text class) calls.
namespace App.OptionStrategyEditors
{
    internal sealed partial class SettlementGridControl
    {
        // Binds the box to the symbol and keeps its value (SetupSymbol leaves the value for NaN).
        internal static void SetSymbol<T0, T1>(T0 box, T1 symbol, int key1, int key2) where T0 : DataFeedUI.TextBoxPriceControl where T1 : DataFeed.SymbolSelection
        {
            box.SetupSymbol(symbol, double.NaN);
        }
    }
}
