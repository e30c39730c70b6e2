using galdaLio;
using galdaLio.Trades;
using IxroLio.UI;

namespace Hedging.Controls
{
    /// <summary>
    /// Proxy holder of the hedging controls (the class is not in the source).
    /// </summary>
    internal static partial class FlickerFreeRichTextBox
    {
        internal static bool CompareSymbolSelections<T0, T1>(T0 a, T1 b, int key1, int key2) where T0 : DataFeed.SymbolSelection where T1 : DataFeed.SymbolSelection
        {
            return a == b;
        }

        internal static OrderSource GetTradeOrderSource<T0>(T0 trade, char key1, int key2) where T0 : Trade
        {
            return trade.OrderSource;
        }

        internal static bool IsNotANumber(double value, int key1, int key2)
        {
            return double.IsNaN(value);
        }

        internal static void RedrawPart<T0>(T0 part, int key1, char key2) where T0 : AbstractPartControl
        {
            part.FullRedraw();
        }
    }
}
