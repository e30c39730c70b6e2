/*
 * Three methods refresh trade-related displays of the book control from the current feed prices.
 * AddTimeAndSalesRows keeps only real trades from a tick batch, marks each against the previous
 * trade price, pushes it onto the shared m_timeAndSales store, then updates the virtual grid's row
 * count and posts a window message. UpdateProfitLoss shows the open position's quantity and
 * average price, and values the position at a price picked by the profitLossPrice setting, falling
 * back through last, mid, ask and bid. UpdateOrderAmount asks the active data feed for a default
 * order and shows its display amount. Both label methods pass values through ScaleBidPrice when
 * ShowOffersCheck is checked.
 */
namespace Fendetix
{
    using DataFeed;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar.SuperGrid;
    using calneVo;
    using beeBook;
    using zalneBex;
    using beeUI;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public partial class CtlOptionDOM : CtlBaseBook
    {
        private void AddTimeAndSalesRows(List<Tick> e)
        {
            // A null batch does nothing: no rows are pushed and the grid is not touched.
            if (e == null) return;

            List<Tick> timeAndSales = new List<Tick>();

            foreach (Tick tick in e)
            {
                // Ticks with zero trade volume, or a price at or below double.Epsilon, are
                // dropped.
                if (tick.Price > double.Epsilon && tick.TradeVolume > 0)
                {
                    timeAndSales.Add(tick);
                }
            }

            if (timeAndSales.Count > 0)
            {
                foreach (var item in timeAndSales)
                {
                    if (item == null) continue;

                    var newItem = new TimeAndSalesItem { Time = item.Time, Price = item.Price, Volume = item.TradeVolume };

                    // m_prevTimeAndSalesPrice persists across calls, so the first tick of a batch
                    // is compared with the last trade of the previous batch. For example, with a
                    // previous price of 10.5, trades at 10.6, 10.6 and 10.4 get "▲", "=▲" and "▼".
                    if (Math.Abs(item.Price - m_prevTimeAndSalesPrice) > double.Epsilon)
                    {
                        if (item.Price > m_prevTimeAndSalesPrice)
                        {
                            newItem.Direction = "▲";
                        }
                        else
                        {
                            newItem.Direction = "▼";
                        }
                    }
                    else
                    {
                        newItem.Direction = "=▲";
                    }

                    // The previous price is updated after each row so the next tick in the batch
                    // compares against this one.
                    m_prevTimeAndSalesPrice = item.Price;
                    m_timeAndSales.Push(newItem);
                }

                // Setting the count to zero first, then to the store's size, gives the grid a new
                // count even when the size itself has not changed.
                grdTimeSales.PrimaryGrid.VirtualRowCount = 0;
                grdTimeSales.PrimaryGrid.VirtualRowCount = m_timeAndSales.Count;
                // The message is posted, not sent, so it is handled on the UI message loop after
                // this method returns.
                UIExtensions.PostMessage(WindowHandle, WM_ENTER_TIMEANDSALES_GRID, IntPtr.Zero, IntPtr.Zero);
            }
        }

        private void UpdateProfitLoss()
        {
            // Pending quantity is refreshed even when no data feed is active, before the early
            // return below.
            UpdatePendingQuantity();

            if (GetActiveDataFeed() == null) return;

            // The last price is the default valuation price; each case below replaces it only when
            // its own price is above double.Epsilon.
            double dPrice = CurrentTickLast;
            double pnlPrice = 0;

            OpenPosition pos = m_openPosition.Value;

            if (pos != null)
            {
                double dblOpenQuantity = pos.Quantity;

                // The highlight comes from the sign of the raw quantity (-1, 0, 1), taken before
                // any amount conversion.
                BookHighlightStatus qtyStatus = (BookHighlightStatus)Math.Sign(dblOpenQuantity);

                if (SymbolSelection != null && SymbolSelection.UseAmountAsQuantity)
                {
                    // When amounts stand in for quantities, the shown value is quantity times
                    // average price, e.g. 3 at 25.0 shows 75; the label's Tag keeps this converted
                    // value.
                    dblOpenQuantity *= pos.AveragePrice;
                }

                ApplyLabelStyle(lblPortfolioQty, dblOpenQuantity, false, qtyStatus, false, false);
                StyleLabelX(lblAvgPrice, pos.AveragePrice, false, BookHighlightStatus.Normal, false, true);
                lblPortfolioQty.Tag = dblOpenQuantity;
            }
            else
            {
                ApplyLabelStyle(lblPortfolioQty, 0, false, BookHighlightStatus.Normal, false, false);
                StyleLabelX(lblAvgPrice, 0, false, BookHighlightStatus.Normal, false, true);
                pnlPrice = 0;
                lblPortfolioQty.Tag = null;
            }

            switch (profitLossPrice)
            {
                case ProfitLossPrice.BestBid:
                {
                    double bestBid = CurrentTickBid;
                    if (bestBid > double.Epsilon)
                    {
                        dPrice = bestBid;
                    }
                    break;
                }

                case ProfitLossPrice.BestAsk:
                {
                    double bestAsk = CurrentTickAsk;
                    if (bestAsk > double.Epsilon)
                    {
                        dPrice = bestAsk;
                    }
                    break;
                }

                case ProfitLossPrice.LastPrice:
                {
                    break;
                }

                case ProfitLossPrice.MidPrice:
                {
                    double bestAsk = CurrentTickAsk;
                    double bestBid = CurrentTickBid;

                    if (bestAsk > double.Epsilon && bestBid > double.Epsilon)
                    {
                        dPrice = (bestAsk + bestBid) / 2;
                    }
                    else if (bestAsk > double.Epsilon)
                    {
                        dPrice = bestAsk;
                    }
                    else if (bestBid > double.Epsilon)
                    {
                        dPrice = bestBid;
                    }
                    break;
                }

                // Long positions are valued at the bid and short positions at the ask; with no
                // position or zero quantity the last price stays.
                case ProfitLossPrice.BestBidAndBestAsk:
                {
                    if (pos != null && pos.Quantity != 0)
                    {
                        double bestAsk = CurrentTickAsk;
                        double bestBid = CurrentTickBid;

                        if (pos.Quantity > 0 && bestBid > double.Epsilon)
                        {
                            dPrice = bestBid;
                        }

                        if (pos.Quantity < 0 && bestAsk > double.Epsilon)
                        {
                            dPrice = bestAsk;
                        }
                    }
                    break;
                }
            }

            // When the chosen price is not positive, fall back to last, then the bid/ask midpoint,
            // then ask, then bid. For example, last 0, bid 0 and ask 12 give 12; if all are zero
            // the price stays 0.
            if (dPrice < double.Epsilon)
            {
                double lastPrice = CurrentTickLast;

                if (lastPrice > double.Epsilon)
                {
                    dPrice = lastPrice;
                }
                else
                {
                    double bestAsk = CurrentTickAsk;
                    double bestBid = CurrentTickBid;

                    if (bestAsk > double.Epsilon && bestBid > double.Epsilon)
                    {
                        dPrice = (bestBid + bestAsk) / 2;
                    }
                    else if (bestAsk > double.Epsilon)
                    {
                        dPrice = bestAsk;
                    }
                    else
                    {
                        dPrice = bestBid;
                    }
                }
            }

            // A NaN price fails the comparison above and skips the fallback, so it is turned into
            // 0 here.
            if (double.IsNaN(dPrice))
            {
                dPrice = 0;
            }

            if (pos != null)
            {
                // Without a position pnlPrice stays 0, so the status below comes from a zero sign.
                pnlPrice = pos.GetProfitLoss(SymbolSelection, dPrice);
            }

            // The highlight status is taken from the sign of the P&L (-1, 0, 1), before any
            // scaling.
            BookHighlightStatus status = (BookHighlightStatus)Math.Sign(pnlPrice);

            if (ShowOffersCheck.Checked)
            {
                // With ShowOffersCheck checked the P&L is scaled and styled through StyleLabel;
                // otherwise the unscaled value goes to ApplyLabelStyle.
                pnlPrice = ScaleBidPrice(pnlPrice);
                StyleLabel(lblProfitLoss, pnlPrice, status, true);
            }
            else
            {
                ApplyLabelStyle(lblProfitLoss, pnlPrice, true, status, true, false);
            }
        }

        private void UpdateOrderAmount()
        {
            var dataFeed = GetActiveDataFeed();
            // Without an active feed or a selected order type the order amount label is left
            // unchanged.
            if (dataFeed is object && cmbOrderType.SelectedValue is object)
            {
                double dblQuantity = 0;
                double dblQuantityForPricer = GetOrderQuantity();
                OrderType orderType = (OrderType)cmbOrderType.SelectedValue;

                if (orderType == OrderType.MarketOrder)
                {
                    // Market orders are built from the quantity alone; a null order leaves the
                    // label unchanged.
                    object order = dataFeed.GetDefaultMarketOrder(SymbolSelection, dblQuantityForPricer);

                    if (order == null)
                    {
                        return;
                    }

                    dblQuantity = ((OrderRequest)order).GetDisplayOrderAmount(0, 0);
                }
                else
                {
                    var effectiveOrderPrice = GetEffectiveOrderPrice();
                    double dblBestBidPrice = CurrentTickBid;
                    double dblBestAskPrice = CurrentTickAsk;
                    double dblLastPrice = CurrentTickLast;
                    double dPrice = 0;

                    // The reference price prefers the bid/ask midpoint, then last, then bid, then
                    // ask; this order differs from UpdateProfitLoss, which prefers last. For
                    // example, bid 9.8 and ask 10.2 give 10.0.
                    if (dblBestBidPrice > double.Epsilon && dblBestAskPrice > double.Epsilon)
                    {
                        dPrice = (dblBestBidPrice + dblBestAskPrice) * 0.5;
                    }
                    else if (dblLastPrice > double.Epsilon)
                    {
                        dPrice = dblLastPrice;
                    }
                    else if (dblBestBidPrice > double.Epsilon)
                    {
                        dPrice = dblBestBidPrice;
                    }
                    else
                    {
                        dPrice = dblBestAskPrice;
                    }

                    // The negated test also returns on NaN, since any comparison with NaN is
                    // false.
                    if (!(dPrice > double.Epsilon))
                    {
                        return;
                    }

                    // A null order from the feed leaves the label unchanged.
                    object order = dataFeed.GetDefaultOrder(SymbolSelection, dblQuantityForPricer, effectiveOrderPrice, dPrice, orderType);

                    if (order == null)
                    {
                        return;
                    }

                    dblQuantity = ((OrderRequest)order).GetDisplayOrderAmount(0, 0);
                }

                if (ShowOffersCheck.Checked)
                {
                    // As in UpdateProfitLoss, the checkbox decides whether the amount is scaled
                    // before styling.
                    dblQuantity = ScaleBidPrice(dblQuantity);
                    StyleLabel(lblOrderAmount, dblQuantity, BookHighlightStatus.Normal, false);
                }
                else
                {
                    ApplyLabelStyle(lblOrderAmount, dblQuantity, true, BookHighlightStatus.Normal, false, false);
                }
            }
        }
    }
}
