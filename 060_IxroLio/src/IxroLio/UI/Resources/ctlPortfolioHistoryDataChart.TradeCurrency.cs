using galdaLio.Trades;

namespace IxroLio.UI.Resources
{
    internal static partial class ctlPortfolioHistoryDataChart
    {
        internal static string GetCurrencySymbol<T>(T trade, Trade.Properties property, char key1, int key2) where T : Trade
        {
            return trade.GetPropertyCurrencySymbol(property);
        }
    }
}
