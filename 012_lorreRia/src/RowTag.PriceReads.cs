// The row's price and profit/loss reads that the watchlist grid (036 DataManagerUI2) calls. RowTag.6.cs holds them
// beside quick-alert handlers of another AlertBase version (left out); these are its GetLastPrice, GetProfitLoss and
// ClearUpdateUI, unchanged.
using System;
using DataFeed;

namespace lorreRia
{
    public partial class RowTag
    {
        public double GetLastPrice()
        {
            // Price fallback order: Last, then the Ask/Bid midpoint when both are positive, else
            // whichever side is positive, then the bar series.
            double price = Last;
            if (price < double.Epsilon)
                price = (Ask > double.Epsilon && Bid > double.Epsilon) ? (Ask + Bid) / 2 : (Ask > double.Epsilon ? Ask : Bid);
            if (price < double.Epsilon && m_Bars != null)
                price = m_Bars.GetLastPrice();
            return price;
        }

        /// <summary>
        /// Reports through the callback rather than a return value. A manual position always takes
        /// precedence over the live market position.
        /// </summary>
        public void GetProfitLoss(Action<double> callback)
        {
            if (ChartSelection == null || ChartSelection.SymbolSelection == null)
            {
                CurrentProfitLoss.Value = 0;
                MaxProfit.Value = double.NegativeInfinity;
                callback?.Invoke(0);
                return;
            }
            OpenPosition openPos = null;
            Func<double> profitOf = () => openPos == null ? 0 : ChartSelection.SymbolSelection.GetProfitLoss(openPos.Quantity, openPos.GetRealAveragePrice(ChartSelection.SymbolSelection), GetLastPrice());
            if (m_manualPosition != null)
            {
                openPos = m_manualPosition;
                callback?.Invoke(profitOf());
                return;
            }
            openPos = m_realMarketOpenPosition.Value;
            callback?.Invoke(profitOf());
        }

        public void ClearUpdateUI()
        {
            UpdateUI.Value = false;
            UpdateUIPrice.Value = false;
            UpdateUITradeVolume.Value = false;
            UpdateUIBidPrice.Value = false;
            UpdateUIBidSize.Value = false;
            UpdateUIAskPrice.Value = false;
            UpdateUIAskSize.Value = false;
            UpdateUILastTickTime.Value = false;
        }
    }
}
