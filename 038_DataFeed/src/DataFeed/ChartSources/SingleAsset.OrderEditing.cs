/*
 * Lets a user edit a live single-asset order from the chart, by price, by quantity, or by both.
 * Each edit resolves the selected symbol, its data feed and the stored order by id. It then builds
 * a fresh request through the feed's GetDefaultOrder, signing quantity by direction and choosing
 * LIMIT or STOP against the current price, and submits it with ModifyOrder. If the price or
 * quantity edit is refused and the user confirms the dialog, the order is marked NoExec with the
 * feed's message and flagged for removal from the chart. A separate accessor reports the trailing
 * stop's last order price.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using App.Charting;
using zalneBex;
using beeUI;
using DataFeed.Resources.Forms;
using DataFeed.Resources;
using SingleAssetResources = DataFeed.Resources.ChartSources.SingleAsset;

namespace DataFeed.ChartSources
{
    public partial class SingleAsset : IChartSource
    {
        public override void ChangeOrderPrice(Guid id, double price, out bool removeOrderFromChart)
        {
            // Assigned before anything else so every early return and any caught exception leaves
            // the caller with false, meaning the order stays on the chart.
            removeOrderFromChart = false;
            try
            {
                if (barSerie == null)
                    return;
                var symbol = GetSymbolSelection();
                if (symbol == null)
                    return;

                var dataFeed = AvailableDataFeeds.GetBySymbolSelection(symbol);
                if (dataFeed == null)
                    return;

                var orderObj = RealMarketOrder.GetByID(id);
                if (!(orderObj is SingleRealMarketOrder order))
                    return;

                // The dragged price is snapped to the instrument tick first; a result that is NaN
                // or infinite aborts the edit with no request sent.
                price = ChartOrderParameters.RoundToTick(price, GetMinimumTick(double.NaN), 614, '\u0213');
                if (double.IsInfinity(price) || double.IsNaN(price))
                    return;

                var orgOrderPrice = order.GetRequestPrice();
                // Dropping the order on its existing request price sends nothing, so a click
                // without movement causes no modification.
                if (orgOrderPrice.HasValue && Math.Abs(price - orgOrderPrice.Value) < double.Epsilon)
                    return;

                // The feed receives direction through the sign: a long order of 5 becomes +5 and a
                // short order of 5 becomes -5.
                var quantity = order.IsLong ? order.RequestQuantity : -order.RequestQuantity;
                var currentPrice = barSerie.GetLastPrice();
                var orderType = OrderType.LIMIT;

                // With a last price of 100, a long order moved to 101 becomes STOP while 99 stays
                // LIMIT; a short order moved to 99 becomes STOP while 101 stays LIMIT.
                if (order.IsLong)
                {
                    if (price > currentPrice)
                    {
                        orderType = OrderType.STOP;
                    }
                }
                else
                {
                    if (price < currentPrice)
                    {
                        orderType = OrderType.STOP;
                    }
                }

                object modOrder = dataFeed.GetDefaultOrder(symbol, quantity, price, currentPrice, orderType);

                // On success the order remains on the chart and nothing else is touched; modId is
                // not used here.
                if (dataFeed.ModifyOrder(id, modOrder as OrderRequest, out var modId, out var message))
                    return; //all done .... MOD OK

                // On failure the user sees the feed's message and the chart title. Only the one
                // dialog result checked here goes on to mark the order rejected; any other answer
                // leaves it as it was.
                if (beeDialogs.ShowTaskDialog(
                    SingleAssetResources.GetDataManagerText(),
                    string.Format(
                        SingleAssetResources.GetOpenInterestExportText(),
                        message,
                        BuildChartTitle()),
                    new string[] { SingleAssetResources.GetSingleAssetChartText(), SingleAssetResources.GetSerializationText() }, null,
                    SingleAssetChartSource.DecodeString(2, 495257770, null),
                    SingleAssetChartSource.DecodeString(0, 495257768, null), false,
                    SingleAssetChartSource.DecodeString(3, 495257771, null)) != 100)
                    return;

                //POSSIBLE REJECTED ORDERS 
                order.Status = OrderStatus.NoExec;
                // The rejection text is kept on the order and the chart is told to drop it, so the
                // order is not shown at a price the feed refused.
                order.RejectedReason = message;
                removeOrderFromChart = true;
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
        }

        public override void ChangeOrderQuantity(Guid id, Control parentControl, Point location, out bool removeOrderFromChart)
        {
            // Like the price edit, every exit short of a confirmed rejection reports false.
            removeOrderFromChart = false;
            try
            {
                if (barSerie == null)
                    return;
                if (parentControl == null)
                    return;

                var symbol = GetSymbolSelection();
                if (symbol == null)
                    return;

                var dataFeed = AvailableDataFeeds.GetBySymbolSelection(symbol);
                if (dataFeed == null)
                    return;

                var orderObj = RealMarketOrder.GetByID(id);
                if (!(orderObj is SingleRealMarketOrder order))
                    return;

                var orgOrderPrice = order.GetRequestPrice();
                // An order with no request price cannot be rebuilt, because the new request reuses
                // that price unchanged.
                if (!orgOrderPrice.HasValue)
                    return;

                using (Form frm = new FrmChartOrderQuantity((int)IChartSourceAssetsSettingsControl.ScaleValue(order.RequestQuantity, 118, '\u0016')))
                {
                    // Used as the bounds for the quantity popup, so the popup opens inside the
                    // chart area rather than at the raw click point.
                    var rect = new Rectangle(parentControl.PointToScreen(parentControl.Location), parentControl.Size);

                    if (location.X < rect.Left)
                        location.X = rect.Left;

                    if (location.Y < rect.Top)
                        location.Y = rect.Top;

                    // Right and bottom edges keep a 4-pixel margin. For example, with rect.Right
                    // at 800, a popup 200 wide and a click at X 700, the sum 904 exceeds 800, so X
                    // becomes 596.
                    if (location.X + frm.Width + 4 > rect.Right)
                        location.X = rect.Right - frm.Width - 4;

                    if (location.Y + frm.Height + 4 > rect.Bottom)
                        location.Y = rect.Bottom - frm.Height - 4;

                    frm.Location = location;
                    if (frm.ShowDialog() != DialogResult.OK)
                        return;

                    var newQuantity = ((FrmChartOrderQuantity)frm).Quantity;
                    // Comparing with the unsigned request quantity means an unchanged entry, or a
                    // cancelled dialog above, sends nothing.
                    if (newQuantity == order.RequestQuantity)
                        return;

                    var quantity = order.IsLong ? ((FrmChartOrderQuantity)frm).Quantity : -((FrmChartOrderQuantity)frm).Quantity;
                    var currentPrice = barSerie.GetLastPrice();
                    var orderType = OrderType.LIMIT;

                    // A request that already records its generic order type keeps that type. Only
                    // otherwise is the type derived from the original price against the last
                    // price, in the same way as for a price drag.
                    if (order.Request != null && order.Request.GenericOrderType.HasValue)
                        orderType = order.Request.GenericOrderType.Value;
                    else if (order.IsLong)
                    {
                        if (orgOrderPrice.Value > currentPrice)
                        {
                            orderType = OrderType.STOP;
                        }
                    }
                    else
                    {
                        if (orgOrderPrice.Value < currentPrice)
                        {
                            orderType = OrderType.STOP;
                        }
                    }

                    object modOrder = dataFeed.GetDefaultOrder(symbol, quantity, orgOrderPrice.Value, currentPrice, orderType);

                    if (dataFeed.ModifyOrder(id, modOrder as OrderRequest, out var modId, out var message))
                        return; //all done .... MOD OK

                    if (beeDialogs.ShowTaskDialog(
                    SingleAssetResources.GetDataManagerText(),
                       string.Format(
                        SingleAssetResources.GetOpenInterestExportText(),
                        message,
                        BuildChartTitle()),
                    new string[] { SingleAssetResources.GetSingleAssetChartText(), SingleAssetResources.GetSerializationText() }, null,
                       SingleAssetChartSource.DecodeString(4, 495257772, null),
                        SingleAssetChartSource.DecodeString(8, 495257760, null), false, SingleAssetChartSource.DecodeString(4, 495257772, null)) != 100)
                        return;

                    // The flags are set only after the user confirms the failure dialog, matching
                    // the price edit.
                    removeOrderFromChart = true;
                    order.Status = OrderStatus.NoExec;
                    order.RejectedReason = message;
                }
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
        }

        /// <summary>
        /// Unlike the two chart gestures, this returns success directly. When the modification
        /// creates a new order id, it is written back through id.
        /// </summary>
        public override bool EditOrderPriceQuantity(ref Guid id, double price, double quantity)
        {
            try
            {
                if (!(RealMarketOrder.GetByID(id) is SingleRealMarketOrder order))
                    return false;

                if (order.Request == null)
                    return false;

                var symbol = GetSymbolSelection();
                if (symbol == null)
                    return false;

                var dataFeed = AvailableDataFeeds.GetBySymbolSelection(symbol);
                if (dataFeed == null)
                    return false;

                // Without a tick snapshot there is no reference price for choosing the order type,
                // so the edit fails.
                var tick = TickCache.GetCurrentSnapshot(symbol);
                if (tick == null)
                    return false;

                var currentPrice = tick.TryGetLast();
                // A last trade price that fails validation is replaced by the bid/ask average, so
                // a quote-only snapshot can still be used.
                if (!ControlHelper.ValidatePrice(currentPrice, 297, 322))
                    currentPrice = tick.TryGetBidAskAverage();

                var orderType = OrderType.LIMIT;

                // Here the caller's quantity sign gives direction instead of the stored order's
                // side. Positive means buy: a price above the current price becomes STOP. Negative
                // means sell: a price below it becomes STOP.
                if (quantity > 0)
                {
                    if (price > currentPrice)
                        orderType = OrderType.STOP;
                }
                else
                {
                    if (price < currentPrice)
                        orderType = OrderType.STOP;
                }

                object newOrder = dataFeed.GetDefaultOrder(symbol, quantity, price, currentPrice, orderType);
                if (!(newOrder is OrderRequest))
                    return false;

                if (!dataFeed.ModifyOrder(id, (OrderRequest)newOrder, out var newId, out var message))
                {
                    // An empty feed message is replaced by generic text so the dialog is never
                    // blank.
                    if (string.IsNullOrEmpty(message))
                        message = SingleAssetResources.GetDatafeedMultipleText();

                    ChartMarketOrderParameters.ShowTaskDialog(
                        SingleAssetResources.GetDefaultText(),
                        message,
                        true,
                        (IWin32Window)null,
                        976,
                        980);

                    return false;
                }

                // The caller's id is updated only on success; on failure it keeps the original
                // value.
                id = newId;
                return true;
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
                // Exceptions are logged and reported as an ordinary failure, so callers never see
                // them.
                return false;
            }
        }

        public override double GetCurrentTrailingStopPrice()
        {
            try
            {
                // NaN signals that no trailing stop is active, both when none exists and when
                // reading it throws.
                return trailingStop != null ? trailingStop.LastOrderPrice : double.NaN;
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
                return double.NaN;
            }
        }
    }
}
