// AssetGridPanel.ColumnKind, the column ids its pieces (App/Charting/AssetGridPanel*.cs) set on the column tags and switch on, and that no
// file holds: the members they name, first in the order the panel creates its columns (AssetGridPanel.cs), then in name order.
// The values only tell the columns apart (the tags hold them and the switches cast them back).
namespace App.Charting
{
    internal sealed partial class AssetGridPanel
    {
        internal enum ColumnKind
        {
            Cointegration,
            Correlation,
            SpreadMae,
            SpreadRmse,
            SpreadAdf,
            Hurst,
            ZScoreEntry,
            ZScoreExit,
            ZScoreStop,
            Epoch,
            MaxDepreciation,
            MaxAppreciation,
            LookBack,
            Exclude,
            Active,
            AssetA,
            AssetACurrency,
            AssetB,
            AssetBCurrency,
            BuyLevel,
            FirstQuantity,
            FirstSymbol,
            FlatLevel,
            NextOrderAmount,
            Position,
            RealMarket,
            RealMarketEnabled,
            RealMarketNextOrderAmount,
            Rebalance,
            RebalancePercent,
            SecondQuantity,
            SecondSymbol,
            SellLevel,
            SendEmail,
            Status,
            StopLoss
        }
    }
}
