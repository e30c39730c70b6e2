// The row's price and profit/loss reads that the watchlist grid (036 DataManagerUI2) calls, moved here unchanged
// from RowTag.6.cs, which keeps the quick-alert handlers of another AlertBase version (left out).
using System;
using DataFeed;

namespace lorreRia
{
    public partial class RowTag
    {
        public double GetLastPrice()
        {
            // Price fallback order: Last, then the Ask/Bid midpoint when both are positive, else
            // whichever side is positive, then the bar series. For example, Last 0, Ask 10.2 and
            // Bid 10.0 give 10.1.
            double price = Last;
            if (price < double.Epsilon)
                price = (Ask > double.Epsilon && Bid > double.Epsilon) ? (Ask + Bid) / 2 : (Ask > double.Epsilon ? Ask : Bid);
            // A result of 0 means no quote and no bars were available.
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
            // Without a symbol selection, the stored P/L is reset and MaxProfit gets negative
            // infinity, so any later profit will exceed it.
            if (ChartSelection == null || ChartSelection.SymbolSelection == null)
            {
                CurrentProfitLoss.Value = 0;
                MaxProfit.Value = double.NegativeInfinity;
                callback?.Invoke(0);
                return;
            }
            OpenPosition openPos = null;
            // The price is read when the lambda runs, not when it is created. A null position
            // yields 0.
            Func<double> profitOf = () => openPos == null ? 0 : ChartSelection.SymbolSelection.GetProfitLoss(openPos.Quantity, openPos.GetRealAveragePrice(ChartSelection.SymbolSelection), GetLastPrice());
            if (m_manualPosition != null)
            {
                openPos = m_manualPosition;
                double manualProfit = profitOf();
                callback?.Invoke(manualProfit);
                return;
            }
            // Reached only when no manual position is set. The stored CurrentProfitLoss and
            // MaxProfit are left unchanged on this path.
            openPos = m_realMarketOpenPosition.Value;
            double realProfit = profitOf();
            callback?.Invoke(realProfit);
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
