/*
 * Recomputes a chart row's state on each tick and keeps its position profit/loss current. A tick
 * first refreshes range bars; only a nonzero price then recalculates and redraws every scripted
 * indicator, evaluates every alert and flags the UI for refresh. The open position for the
 * selected symbol is requested asynchronously, and profit/loss is priced by the PL mode with
 * fallbacks, tracks the highest value and feeds money management.
 */
using System;
using System.Collections.Generic;

using System.Collections.Concurrent;
using System.Windows.Forms;

using calneVo;
using jallaLix;
using beeUI;

namespace lorreRia
{
    public partial class RowTag
    {
        void CalculateOnTick(DataFeed.Tick tick)
        {
            UpdateRangeBars();

            // Zero-price ticks still update range bars but skip indicators, alerts and the UI
            // flag.
            if (Math.Abs(tick.Price) > 0d)
            {
                if (m_Indicators.Count > 0)
                {
                    // Iterating a copy keeps the loop valid if calculation adds or removes
                    // indicators.
                    foreach (KeyValuePair<Guid, DataManagerScriptedIndicator> item in new Dictionary<Guid, DataManagerScriptedIndicator>(m_Indicators))
                    {
                        CalculateOnly(item.Value);
                        DrawOnly(item.Value, false);
                    }
                }

                if (m_Alerts.Count > 0)
                {
                    foreach (KeyValuePair<Guid, DataManagerAlert> item in new Dictionary<Guid, DataManagerAlert>(m_Alerts))
                        Calculate(item.Value);
                }

                UpdateUI.Value = true;
            }
        }

        #region PositionUpdate
        internal void SubscribeRealMarketPositionUpdate(bool subscribeEvent, DataFeed.IDataFeed df)
        {
            Guid asyncID = Guid.Empty;
            asyncID = df.GetOpenPositionBySymbolAsync(ChartSelection.SymbolSelection, (cbdf, id, openPos) =>
            {
                // Only the callback whose id matches the request id returned by the call updates
                // the stored position.
                if (id == asyncID)
                    m_realMarketOpenPosition.Value = openPos;
            });

            if (subscribeEvent)
                df.OnPortfolioChanged += Df_OnPortfolioChanged;
        }

        #endregion PositionUpdate

        double CalcProfitLoss(DataFeed.OpenPosition openPos)
        {
            try
            {
                // With no position, max profit resets to negative infinity so the next real value
                // always becomes the new maximum.
                if (openPos == null)
                {
                    CurrentProfitLoss.Value = 0d;
                    MaxProfit.Value = double.NegativeInfinity;
                    return 0d;
                }

                AveragePrice = openPos.GetRealAveragePrice(ChartSelection.SymbolSelection);
                Quantity = openPos.Quantity;

                // Last is the default price; each mode replaces it only when the needed quote is
                // above epsilon. Example: PL_Worst, quantity 2, bid 99, ask 101 gives 99; quantity
                // -2 gives 101.
                double price = Last;
                double bid = Bid;
                double ask = Ask;

                if (PLMode == ProfitLossCalcMode.PL_BidAsk && bid > double.Epsilon && ask > double.Epsilon)
                    price = (bid + ask) / 2d;

                if (PLMode == ProfitLossCalcMode.PL_Worst)
                {
                    if (openPos.Quantity > 0d && bid > double.Epsilon)
                        price = bid;
                    if (openPos.Quantity < 0d && ask > double.Epsilon)
                        price = ask;
                }

                if (PLMode == ProfitLossCalcMode.PL_Ask && ask > double.Epsilon)
                    price = ask;

                if (PLMode == ProfitLossCalcMode.PL_Bid && bid > double.Epsilon)
                    price = bid;

                // An invalid price falls back to the bars' last price, then to the cached tick
                // snapshot.
                if (!price.IsValidPrice() && m_Bars != null)
                    price = m_Bars.GetLastPrice();

                if (!price.IsValidPrice() && ChartSelection != null && ChartSelection.SymbolSelection != null)
                {
                    DataFeed.Tick lastTick = DataFeed.TickCache.GetCurrentSnapshot(ChartSelection.SymbolSelection);
                    if (lastTick != null)
                        price = lastTick.TryGetLast();
                }

                double profitLoss = ChartSelection.SymbolSelection.GetProfitLoss(openPos.Quantity, AveragePrice, price);
                ProfitLoss = profitLoss;
                CurrentProfitLoss.Value = profitLoss;
                // Max profit is a high-water mark of current profit/loss.
                if (CurrentProfitLoss.Value > MaxProfit.Value)
                    MaxProfit.Value = CurrentProfitLoss.Value;

                ExecMoneyManagement(price);
                return profitLoss;
            }
            catch (Exception ex)
            {
                // Errors are logged and yield 0, and fields set before the failure keep their new
                // values.
                zalneBex.Logger.Main.Error(ex);
                return 0d;
            }
        }

        #region Alert

        void RemoveNotificationWindow(string key)
        {
            frmSignalNotification window;
            // A window is disposed only if it was actually removed for this key.
            if (!notificationWindows.TryRemove(key, out window))
                window = null;

            if (window != null)
                window.Dispose();
        }

        #endregion
    }
}
