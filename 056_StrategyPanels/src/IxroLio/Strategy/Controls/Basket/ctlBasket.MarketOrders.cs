/*
 * Applies market-order activity to the basket grid and decides how a set of trades is sent on.
 * CheckTradeBrokerAccounts runs a broker-account check through the strategy and raises
 * FlattenedHandler. It then uses TryResolveSymbol to choose between requesting open positions for
 * one multi-leg symbol and logging the trades as invalid. ProcessMarketOrder writes order status,
 * fill price and signed quantity into the Trade of the matching grid row. Calls made off the GUI
 * thread are queued in strategyState.QueuedOrders and a window message is posted, so the grid is
 * only changed on the thread whose id is m_guiThreadID.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using calneVo;
using beeBook;
using zalneBex;
using galdaLio;
using galdaLio.Trades;
using galdaLio.Underlyings;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using IxroLio.Strategy.Controls.Views;
using IxroLio.Strategy.Forms.Settings;
using IxroLio.Strategy.Resources.Forms;
using StrategyPanels;
using frmStrategySettings = IxroLio.Strategy.Forms.Settings.frmStrategySettings;

namespace IxroLio.Strategy.Controls.Basket
{
    public partial class ctlBasket : AbstractPartControl
    {
        #region Private

        /// <summary>
        /// A null set returns at once. With a strategy, the distinct non-null securities are
        /// checked, and a false result ends processing before the event is raised or any request is
        /// made. Without a strategy the check is skipped.
        /// </summary>
        private void CheckTradeBrokerAccounts(HashSet<Trade> trades)
        {
            if (trades == null)
            {
                return;
            }

            if (strategy != null)
            {
                var securities = new HashSet<Security>();
                foreach (object item in trades)
                {
                    if (item is Trade trade)
                    {
                        if (trade.Security != null)
                        {
                            securities.Add(trade.Security);
                        }
                    }
                }

                if (!strategy.CheckBrokerAccountsAndShowWarning(securities))
                {
                    return;
                }
            }

            // Raised before symbol resolution, so subscribers hear of it whether the positions
            // request or the invalid-trades log follows.
            FlattenedHandler?.Invoke(this, EventArgs.Empty);

            if (TryResolveSymbol(trades, out MultiLegSymbol symbol, out double price))
            {
                RequestOpenPositions(trades, symbol, price);
            }
            else
            {
                LogInvalidTrades(trades);
            }
        }

        #region PlaceOrder

        private void ProcessMarketOrder(IDataFeed feed, RealMarketOrder order)
        {
            try
            {
                // If either check returns true, the order is dropped and the grid is left
                // unchanged.
                if (FuturesOptionsWarningForm.IsControlReady(this, 33, 23) || PriceFilterDialog.IsControlUsable(this, 489, 487))
                {
                    return;
                }

                // The feed and order are queued together and a message is posted to HWND, so the
                // update can be replayed later on the GUI thread.
                if (Thread.CurrentThread.ManagedThreadId != m_guiThreadID)
                {
                    strategyState.QueuedOrders.Enqueue(new Tuple<IDataFeed, RealMarketOrder>(feed, order));
                    frmPendingOrdersWarning.SendWindowMessage(HWND, 1026u, IntPtr.Zero, IntPtr.Zero, 'Ƣ', 398);
                    return;
                }

                if (feed == null) return;

                // Only single-leg orders with a non-empty order id go on to the row scan.
                if (!(order is SingleRealMarketOrder singleOrder))
                {
                    return;
                }

                if (string.IsNullOrEmpty(BasketStrategyControl.GetOrderId(singleOrder, 915, 'Γ')))
                {
                    return;
                }

                // Rows are scanned in grid order; rows whose tag is not a Trade are skipped, so
                // later rows can still be matched.
                foreach (GridElement element in Grid.PrimaryGrid.Rows)
                {
                    if (!(element is GridRow row))
                    {
                        continue;
                    }

                    if (!(row.Tag is Trade trade))
                    {
                        continue;
                    }

                    // The order id is compared with each row's trade. The break at the end means
                    // at most one trade is updated per call.
                    if (ctlPayoff.GetOrderId(singleOrder, 622, 588) != PriceFilterDialog.GetTradeOrderId(trade, 'Ǒ', 403))
                    {
                        continue;
                    }

                    // Buy and BuyToCover give +1 and any other defined side gives -1. UNDEFINED
                    // keeps 0, which makes the quantity zero. Example: a Sell with FilledQuantity
                    // 5 yields -5.
                    var multiplier = 0;
                    var side = frmStrategySettings.GetOrderSide(singleOrder, 'A', ')');

                    if (side == Side.Buy || side == Side.BuyToCover)
                    {
                        multiplier = 1;
                    }
                    else if (side != Side.UNDEFINED)
                    {
                        multiplier = -1;
                    }

                    var quantity = multiplier * singleOrder.FilledQuantity;

                    // With no fill or an undefined side, this row is left untouched and the scan
                    // moves on to later rows.
                    if (Math.Abs(quantity) < double.Epsilon)
                    {
                        continue;
                    }

                    var status = singleOrder.Status;

                    // Fill price and signed quantity are written only for partial, filled or
                    // cancelled orders. The status below is set whatever the status value.
                    if (status == OrderStatus.Partial || status == OrderStatus.Filled || status == OrderStatus.Cancelled)
                    {
                        if (Math.Abs(singleOrder.FilledQuantity) > double.Epsilon)
                        {
                            trade.SetFilledPrice(singleOrder.FilledPrice, null);
                            trade.SetQuantity(quantity);
                        }
                    }

                    trade.SetOrderStatus(singleOrder.Status, true);

                    // A completed trade whose Tag is a FrmBaseDOM closes that book window. This
                    // happens only when the feed found for the trade's symbol compares the book's
                    // selected symbol and the trade's symbol as equal (0).
                    if (trade.IsComplete())
                    {
                        var book = trade.Tag as FrmBaseDOM;

                        if (book != null)
                        {
                            if (book.Book.SymbolSelection != null)
                            {
                                if (trade.Security != null)
                                {
                                    if (trade.Security.Symbol != null)
                                    {
                                        var symbolFeed = AvailableDataFeeds.GetBySymbolSelection(trade.Security.Symbol);
                                        if (symbolFeed != null)
                                        {
                                            if (symbolFeed.CompareOrderSymbols(book.Book.SymbolSelection, trade.Security.Symbol) == 0)
                                            {
                                                book.Close();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so a failed update does not reach the
                // caller.
                Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// The outputs are reset first, so every early false return leaves them null and 0. Each
        /// trade with a resolved feed must be on a non-underlying security whose feed supports
        /// MultiLeg.
        /// </summary>
        private bool TryResolveSymbol(HashSet<Trade> trades, out MultiLegSymbol symbol, out double price)
        {
            symbol = null;
            price = 0;

            if (trades == null)
            {
                return false;
            }

            var dataFeeds = new HashSet<IDataFeed>();

            foreach (object item in trades)
            {
                if (item is Trade trade)
                {
                    if (trade.Security != null)
                    {
                        var dataFeed = FrmFutureOptionWarning.GetDataFeed(trade.Security, 231, 175);
                        if (dataFeed != null)
                        {
                            if (trade.Security is Underlying)
                            {
                                // One underlying with a feed rejects the whole set.
                                return false;
                            }

                            dataFeeds.Add(dataFeed);
                            // The feed is added before its features are checked, and any feed
                            // without MultiLeg rejects the set.
                            if (!dataFeed.CONFIG.Features.HasFlag(DatafeedFeatures.MultiLeg))
                            {
                                return false;
                            }
                        }
                    }
                }
            }

            // Exactly one distinct feed is required. No feeds, for example an empty set or no feed
            // found, or two trades on two feeds (Count 2), return false.
            if (dataFeeds.Count == 1)
            {
                // Symbol and price are built from the currently selected trades, not from the
                // trades argument. The result rests on a valid price and the feed's IsValidSymbol.
                symbol = ResolveSymbol(out price);

                if (symbol != null)
                {
                    if (symbol.DataFeed != null)
                    {
                        if (price.IsValidPrice())
                        {
                            return symbol.DataFeed.IsValidSymbol(symbol);
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Price comes straight from BuildMultiLegSymbol for the trades returned by
        /// GetSelectedTrades.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private MultiLegSymbol ResolveSymbol(out double price)
        {
            var trades = GetSelectedTrades();
            return BuildMultiLegSymbol(trades, out price);
        }

        #endregion

        #endregion
    }
}
