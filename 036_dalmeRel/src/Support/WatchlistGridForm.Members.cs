// Written: members the money-management form (WatchlistGridForm.cs) calls that no file of the source holds.
using SymbolManagerConnector;
using calneVo;
using lorreRia;
using DevComponents.DotNetBar.SuperGrid;

namespace Support
{
    internal sealed partial class WatchlistGridForm
    {
        // Its body is not in the source and its callers pin nothing it must do: an edited value stays in its cell, and OK
        // (btnOk_Click) saves the cells.
        private void Grid_EndEdit(object sender, GridEditEventArgs e)
        {
        }
    }

    /// <summary>The currency text of an amount, by the symbol's currency code (the class is in no file of the source).</summary>
    internal static class Currencies
    {
        // A symbol's CurrencyCode is the Name of its currency in the symbol manager's table; the text takes that currency's
        // Symbol, as the watchlist grid's profit/loss cell does (DataManagerUI2.ProfitLoss.cs).
        internal static string ToCurrency(string currencyCode, double value)
        {
            string symbol = null;
            foreach (CurrencyDescription currency in Connection.currencies.Values)
            {
                if (currency != null && currency.Name == currencyCode)
                {
                    symbol = currency.Symbol;
                    break;
                }
            }
            return value.ToCurrencyString(symbol);
        }
    }
}

namespace dalmeRel.Resources
{
    internal static partial class ctlChart
    {
        // 14 the profit or loss (the row-tag version of the form reads the row's ProfitLoss in the same place), 15 the
        // quantity (SymbolSelection.GetOrderAmount's first argument, beside GetAveragePrice).
        internal static double GetProfitLoss<T0>(T0 moneyManagement, char keyA, char keyB) where T0 : WatchlistMoneyManagement
        {
            switch ((keyA ^ keyB) - 14)
            {
                case 0:
                    return moneyManagement.ProfitLoss;
                case 1:
                    return moneyManagement.Quantity;
                default:
                    return 0;
            }
        }
    }

    internal static partial class DataManagerUI2
    {
        // 90 the row's quantity: SymbolSelection.GetOrderAmount's first argument in the money-management form, beside the
        // average price (as its watchlist-item version reads WatchlistMoneyManagement.Quantity there); 91 the row's range
        // percent (DataManagerUI2.RangeBars.cs writes it into the RangeBarsPercent cell beside RangeBars); 92 the ask
        // (DataManagerUI2.RowCellUpdates.cs reads it as "ask" for the Quotes cell with UpdateUIAskPrice). Two calls read a key otherwise and
        // are not followed: DataManagerUI2.ProfitLoss.cs puts key 90 in the Change column (so it shows the quantity), and
        // DataManagerUI2.Watchlist.cs fills gctLastPriceValue (a column the grid does not build) with key 91.
        internal static double GetRowPriceValue<T0>(T0 row, int keyA, int keyB) where T0 : RowTag
        {
            switch ((keyA ^ keyB) - 90)
            {
                case 0:
                    return row.Quantity;
                case 1:
                    return row.RangePercent;
                case 2:
                    return row.Ask;
                default:
                    return 0;
            }
        }
    }
}

namespace Support
{
    internal sealed partial class SettingsForm
    {
        internal static double GetAveragePrice<T0>(T0 moneyManagement, int keyA, int keyB) where T0 : WatchlistMoneyManagement
        {
            return moneyManagement.AveragePrice;
        }
    }
}
