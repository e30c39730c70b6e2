/*
 * Reacts to order signals and order-line drags on the chart. RealIndicatorController_SignalEv runs
 * its work only on the thread whose id is stored in pendingCount; from any other thread it queues
 * its arguments and posts a window message. On that thread it logs the signal, ends the order's
 * session and trailing stop, and sends announcements. For charts with no account name it also
 * records a signed order in OrdersById, then redraws. _onOrderPriceChanged turns a dragged price
 * into a modify request, picks LIMIT or STOP against the last bar price, and sends it on the
 * thread pool.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using App.Charting;
using zalneBex;
using DataFeed;
using StockChartDX;

namespace miraFen
{
    public partial class ctlChart : UserControl
    {
        private void RealIndicatorController_SignalEv(OrderChartHost order, double amount, double price, bool notify, double? orderSLMonetary)
        {
            if (IsDisposed || Resources.ctlOptimizationEstimate.IsControlReady(this, '˰', 645))
                return;
            if (Closing.Value)
                return;
            if (order == null)
                return;

            // From any other thread the arguments are queued in arrival order, message 1043 is
            // posted to ChartHandle, and this call does nothing more.
            if (Thread.CurrentThread.ManagedThreadId != pendingCount)
            {
                pendingPriceUpdates.Enqueue(new Tuple<OrderChartHost, double, double, bool, double?>(order, amount, price, notify, orderSLMonetary));
                Resources.frmOptimizeParameter.SendWindowMessage(ChartHandle, 1043u, IntPtr.Zero, IntPtr.Zero, 310, 'Ć');
                return;
            }

            // Only Buy, BuyToCover and BuyStop count as Long; every other side, including unlisted
            // values, is treated as Short.
            var direction = "Short";
            var side = order.GetOrderSide();
            if (side == DataFeed.Side.Buy || side == DataFeed.Side.BuyToCover || side == DataFeed.Side.BuyStop)
                direction = "Long";

            var symbol = ChartSelection?.SymbolSelection.Symbol;
            if (string.IsNullOrEmpty(symbol))
                symbol = string.Empty;

            Logger.Main.Info(string.Format(Resources.ctlChart.LocalizedText063(), order.GetOrderId().ToString(), symbol, direction, amount, price.ToString(DoubleInputPanel.GetCulture('\u009B', 198))));

            if (notify)
                messageRaised?.Invoke(this, direction + " " + Title); // SavedEvent: the OnSpeak event's handler (an EventHandler<string>; notify asks for the signal to be spoken)

            // Each order id gives up its session once; a repeated signal for the same id finds
            // nothing to dispose.
            if (objectProperties.Sessions.TryRemove(order.GetOrderId(), out var session))
                session?.Dispose();

            trailingStop.NotifyOrder(order.GetOrderId()); // chartTrailingStop.Remove: the chart's trailing stop, cleared when it belongs to this order

            // A TradingRoomChannel of -1 disables the room post, so an announcement is built only
            // if tweeting is on or a channel is set.
            if (TweetTrades || TradingRoomChannel != -1)
            {
                string tweet;
                // Without an account name the text also carries the filled quantity, formatted
                // with the panel's culture.
                if (string.IsNullOrEmpty(chartHost.orderChart.GetAccountName()))
                    tweet = string.Format(Resources.ctlChart.LocalizedText045(), direction, order.GetOrderStopPrice(), symbol, order.GetFilledQuantity().ToString(DoubleInputPanel.GetCulture('\u000B', 86)));
                else
                    tweet = string.Format(Resources.ctlChart.LocalizedText079(), chartHost.orderChart.GetAccountName(), direction, order.GetOrderStopPrice(), symbol);

                if (TweetTrades)
                    MessageHandler?.Invoke(this, tweet); // TradingSignalEvent: the OnSendTweet event's handler

                if (TradingRoomChannel != -1
                    && global::TradingRoom.TradingRoom.tradingRoom.Controllers.TryGetValue(TradingRoomChannel, out var controller)
                    && controller != null)
                {
                    ChartSettingsForm.SendControllerMessage(controller, tweet, direction == "Long" ? OptimizationProgressPanel.PickColor('Ǻ', 423) : VolumeOverlaySettingsForm2.GetDefaultColor(856, 836), '̕', 768);
                }
            }

            if (string.IsNullOrEmpty(chartHost.orderChart.GetAccountName()))
            {
                try
                {
                    // A cached order is reused and gets a signed quantity: 5 becomes -5 for a
                    // Short and stays 5 for a Long.
                    if (objectProperties.OrdersById.TryRemove(order.GetOrderId(), out var mktOrder))
                    {
                        var quantity = order.GetOrderStopPrice();
                        mktOrder.Quantita = direction == "Long" ? quantity : -quantity;
                        mktOrder.Prezzo_Eseguito = price;
                    }
                    else
                    {
                        // A new order is built only when the chart selection yields a time frame.
                        fenviLin.TimeFrame? timeFrame = ChartSelection == null ? null : ChartSelectionExtensions.ToTimeFrame(ChartSelection);
                        if (timeFrame.HasValue)
                        {
                            var quantity = order.GetOrderStopPrice();
                            quantity = direction == "Long" ? quantity : -quantity;

                            double? stopLoss = null;
                            // The stop loss sign is the reverse of the direction: a monetary value
                            // of -30 or 30 becomes 30 for a Short and -30 for a Long.
                            if (orderSLMonetary.HasValue)
                                stopLoss = direction == "Short" ? Math.Abs(orderSLMonetary.Value) : -Math.Abs(orderSLMonetary.Value);

                            // The order is pinned to the last bar, index Count - 1.
                            mktOrder = new fenviLin.TradingObjects.Order("ChartOrder", timeFrame.Value, 0, direction == "Long" ? fenviLin.SignalType.ST_Buy : fenviLin.SignalType.ST_Sell, DateTime.Now, DateTime.Now, EffectiveOrdersSymbol.Symbol, 0, 0, 0, price, quantity, EffectiveOrdersSymbol.LotSize, 0, EffectiveOrdersSymbol.PointValue, objectProperties.BarSeries.Count - 1, stopLoss);
                        }
                    }

                    // TryAdd fails only when the id is already present again, and that case is
                    // only logged.
                    if (!objectProperties.OrdersById.TryAdd(order.GetOrderId(), mktOrder))
                        Logger.Main.Info("Chart: open cached " + order.GetOrderId().ToString());
                }
                catch (Exception ex)
                {
                    Logger.Main.Error(ex);
                }
            }

            if (Title != Description)
                PlayedEvent?.Invoke(this, EventArgs.Empty);

            RedrawOpenPositionLine(false, true);
            ApplyChartStyles(true);
        }

        private void _onOrderPriceChanged(object _, OnOrderPriceChangedEventArgs e)
        {
            var handler = new ModifyOrderHandler();
            handler.Chart = this;

            // Zero and negative prices are ignored.
            if (e.Price < double.Epsilon)
                return;

            handler.Order = FindSessionByName(e.Key);
            if (handler.Order == null)
                return;
            if (handler.Order.Order == null)
                return;

            handler.DataFeed = StrategyOrderPanel.FindDataFeed(EffectiveOrdersSymbol, 187, 173);
            if (handler.DataFeed == null)
                return;

            // Rounding to the tick first means a drag that rounds back to the current request
            // price sends nothing.
            var newPrice = handler.DataFeed.RoundTick(ChartSelection?.SymbolSelection, e.Price);

            var realPrice = handler.Order.GetRequestPriceOrNaN();

            if (Math.Abs(newPrice - realPrice) < double.Epsilon)
                return;

            // The sign of the quantity carries the side: positive when IsOrderPresent is true,
            // negative otherwise.
            var quantity = handler.Order.IsOrderPresent() ? handler.Order.GetOrderValue() : -handler.Order.GetOrderValue();
            var lastPrice = Resources.FrmColoredAreas.GetBarSerieLastPrice<BarSerieInterface>(objectProperties.BarSeries, 'ƻ', 391);

            var orderType = DataFeed.OrderType.LIMIT;
            // Moving past the last price turns the order into a STOP. With a quantity of 2 and a
            // last price of 100, 101 gives STOP and 99 gives LIMIT; a zero quantity always gives
            // LIMIT.
            if (Math.Sign(quantity) == 1 && newPrice > lastPrice)
                orderType = DataFeed.OrderType.STOP;
            if (Math.Sign(quantity) == -1 && newPrice < lastPrice)
                orderType = DataFeed.OrderType.STOP;

            handler.Request = handler.DataFeed.GetDefaultOrder(EffectiveOrdersSymbol, quantity, newPrice, lastPrice, orderType);

            if (IsConfirmationDisabled())
                handler.Request.Confirmed = true;

            // The result fields are reset before the background call fills them.
            handler.Modified = false;
            handler.OrderId = Guid.Empty;
            handler.ErrorMessage = string.Empty;

            // OnModifyCompleted runs after ModifyOrderRequest ends, whether or not it threw.
            Task.Run(new Action(handler.ModifyOrderRequest)).ContinueWith(handler.OnModifyCompleted);
        }
    }
}
