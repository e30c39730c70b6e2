/*
 * Builds, cancels and tracks combo market orders for a composite of weighted single assets, with
 * one leg per constituent asset. New orders get legs from each asset's data feed and are announced
 * through the order status notification. Priced orders are also registered in OrderLegCounts.
 * Cancellation works over OrderLegCounts and orderParameters.PendingOrders and reports failures
 * through logging and a dialog. Changing the symbol of these orders is not supported.
 */
using App.Charting;
using DataFeed.Resources.Forms;
using SymbolManagerConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using calneVo;
using zalneBex;
using SingleAssetResources = DataFeed.Resources.ChartSources.SingleAsset;

namespace DataFeed.ChartSources {
    public partial class CompositeAsset : IChartSource
    {
        /// <summary>
        /// Used in log entries and message box captions when cancellation fails.
        /// </summary>
        private const string LoggingPrefix = nameof(CompositeAsset);

        /// <summary>
        /// The sign of quantity sets the side and its absolute value the requested size. Each leg
        /// is sized as quantity times the asset's weight, so any missing asset, zero-size leg,
        /// absent symbol selection or absent data feed makes the method return null. Any exception
        /// is logged and also yields null.
        /// </summary>
        public override ComboRealMarketOrder CreateNewComboOrder(double quantity, double stopLimitPrice = double.NaN, OrderSmartMove smartMove = null)
        {
            try
            {
                // No assets to trade.
                if (assetCounts == null) return null;

                ComboRealMarketOrder order = null;
                // A zero quantity is rejected before any order or leg is built.
                if (Math.Abs(quantity) < double.Epsilon) return null;

                order = new ComboRealMarketOrder(this)
                {
                    RequestQuantity = Math.Abs(quantity),
                    RequestPrice = stopLimitPrice,
                    RequestSide = (quantity > 0 ? Side.Buy : Side.Sell),
                };

                // Leg problems are recorded here and the loop keeps going, but any recorded
                // problem discards the whole order after the loop.
                bool hasFailedLeg = false;
                foreach (var item in assetCounts)
                {
                    SingleAssetChartSource asset = item.Key;
                    if (asset == null)
                    {
                        hasFailedLeg = true;
                        continue;
                    }

                    // For example, quantity -2 with weight 3 gives a sell leg of -6, and weight 0
                    // gives 0, which marks the leg as failed.
                    var adjustedLegQty = quantity * item.Value;
                    if (Math.Abs(adjustedLegQty) < double.Epsilon)
                    {
                        hasFailedLeg = true;
                        continue;
                    }

                    // The cast requires every key to be a SingleAsset; any other type throws and
                    // ends in the catch block, which returns null.
                    SymbolSelection symbolSelection = ((SingleAsset)asset).GetSymbolSelection();
                    if (symbolSelection == null)
                    {
                        hasFailedLeg = true;
                        continue;
                    }

                    IDataFeed dataFeed = AvailableDataFeeds.GetBySymbolSelection(symbolSelection);
                    if (dataFeed == null)
                    {
                        hasFailedLeg = true;
                        continue;
                    }

                    OrderRequest legmarketOrderRequest = dataFeed.GetDefaultMarketOrder(symbolSelection, adjustedLegQty);
                    if (legmarketOrderRequest == null) continue;

                    order.AddLeg(legmarketOrderRequest);
                }

                if (hasFailedLeg) return null;

                // A NaN or infinite stopLimitPrice, including the default, skips price-side
                // handling and leaves the order as a plain market order.
                if (!double.IsNaN(stopLimitPrice) && !double.IsInfinity(stopLimitPrice))
                {
                    OrderPriceSide orderPriceSide = OrderPriceSide.OrderPriceMarket;
                    double currentPrice;
                    // The side is chosen against the composite's current calculated value, so an
                    // order whose value can't be computed or isn't valid is abandoned.
                    if (!TryCalculateValue(out currentPrice)) return null;
                    if (!IsValidPrice(currentPrice)) return null;

                    // For example, a stop of 95 against a value of 100 gives the lower-than-price
                    // side, 105 gives higher, and a difference within epsilon stays market.
                    if (Math.Abs(stopLimitPrice - currentPrice) > double.Epsilon)
                    {
                        orderPriceSide = stopLimitPrice < currentPrice
                            ? OrderPriceSide.OrderPriceLowerThanAssetPrice
                            : OrderPriceSide.OrderPriceHigherThanAssetPrice;
                    }
                    order.SetPriceSide(orderPriceSide);

                    // Only orders with a finite price are registered here, starting with a count
                    // of zero.
                    OrderLegCounts[order] = 0;
                }

                // Handlers are attached only when Events exists, but the status notification below
                // is fired in every case.
                if (order.Events != null)
                {
                    order.Events.OnFilled += Events_OnFilled;
                    order.Events.OnOrderStatusChanged += Common_OnOrderStatusChanged;
                }
                FireOnOrderStatusNotification(null, order);

                return order;
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Marks every combo order in OrderLegCounts as cancelled and clears that map. It then
        /// cancels each still-pending combo in PendingOrders and collects their error texts. Any
        /// failed cancellation makes the result false and is logged and shown to the user. An
        /// exception returns false.
        /// </summary>
        public override bool CancelPendingOrders()
        {
            try
            {
                bool isSuccess = true;

                foreach (var pair in OrderLegCounts)
                {
                    RealMarketOrder order = pair.Key;
                    if (!(order is ComboRealMarketOrder)) continue;

                    var cro = (order as ComboRealMarketOrder);
                    cro.Status = OrderStatus.Cancelled;
                }
                OrderLegCounts.Clear();

                List<ComboRealMarketOrder> ordersToRemove = new List<ComboRealMarketOrder>();
                List<string> errorStrings = new List<string>();
                foreach (var keyvalue in orderParameters.PendingOrders)
                {
                    RealMarketOrder pendingOrder = keyvalue.Key;
                    if (!(pendingOrder is ComboRealMarketOrder)) continue;

                    var order = pendingOrder as ComboRealMarketOrder;
                    // Orders that are no longer pending are only collected here and removed from
                    // PendingOrders after the loop finishes.
                    if (!order.IsPending)
                    {
                        ordersToRemove.Add(order);
                        continue;
                    }

                    if (!order.CancelPendingOrders(ref errorStrings))
                    {
                        isSuccess = false;
                    }
                }

                foreach (var order in ordersToRemove)
                {
                    orderParameters.PendingOrders.TryRemove(order, out _);
                }

                if (!isSuccess)
                {
                    // This guarantees the joined message is never empty when a failure is
                    // reported.
                    if(errorStrings.Count<1) errorStrings.Add(nameof(CancelPendingOrders) + " failed with unknown reasons.");

                    string message = string.Join(DataFeed.Resources.ctlOrderManager.BuildLineBreakText(787, 806), errorStrings);
                    Logger.Main.Error($"{LoggingPrefix}-{nameof(CancelPendingOrders)}" + ": " + message);
                    frmSelectChart.ShowMessageBox(
                        message
                        , $"{LoggingPrefix}-{nameof(CancelPendingOrders)}"
                        , true);
                }
                return isSuccess;
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Looks up the order by ID, first in PendingOrders and then in OrderLegCounts, and removes
        /// it from both before asking it to cancel its legs. removeOrderFromChart is true on
        /// success or when no order matches, and false after an exception.
        /// </summary>
        public override bool CancelOrder(Guid id, out bool removeOrderFromChart)
        {
            removeOrderFromChart = false;
            try
            {
                ComboRealMarketOrder order = orderParameters.PendingOrders.Select(ks => ks.Key).FirstOrDefault(y => y.ID == id);
                if (order == null)
                    order = OrderLegCounts.Select(n => n.Key).FirstOrDefault(y => y.ID == id);

                if (order != null)
                {
                    OrderLegCounts.TryRemove(order, out _);
                    orderParameters.PendingOrders.TryRemove(order, out _);

                    List<string> errorStrings = new List<string>();
                    // On failure, the error is logged and the user chooses through the dialog
                    // whether the order leaves the chart. Only the result code compared below sets
                    // removeOrderFromChart.
                    if (!order.CancelPendingOrders(ref errorStrings))
                    {
                        if (errorStrings.Count < 1) errorStrings.Add($"{errorStrings} failed with unknown reasons.");

                        var strErrorStrings = string.Join(DataFeed.Resources.ctlOrderManager.BuildLineBreakText(448, 501), errorStrings);
                        Logger.Main.Error($"{LoggingPrefix}-{nameof(CancelOrder)}" + ": " + strErrorStrings);
                        removeOrderFromChart = (FrmConfirmCancelOrders.Show(
                            SingleAssetResources.GetCaptionText()
                            ,
                            string.Format(SingleAssetResources.GetChartDataItemText(), strErrorStrings, BuildChartTitle())
                            , new string[] { SingleAssetResources.GetSingleAssetChartText(), SingleAssetResources.GetSerializationText()}, null, "\0", "\x0001", false, "\0") == 100);
                        return false;
                    }
                }
                // Also reached when no order has this ID, which counts as a successful
                // cancellation.
                removeOrderFromChart = true;
                return true;
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Always refuses, so composite orders keep their current symbols.
        /// </summary>
        public override bool ChangeOrdersSymbol(SymbolSelection ordersSymbol)
        {
            return false;
        }
    }
}
