/*
 * Builds a composite asset's position and order views from its legs and moves the price of its
 * combo orders. GetOpenPosition reads each leg's open position and folds the legs into a whole
 * number of composite units, then values those units at entry and at the current price.
 * GetPendingQuantity and GetPendingOrders read the combo orders held as keys of OrderLegCounts,
 * and GetPendingOrders also reads the keys of orderParameters.PendingOrders. ChangeOrderPrice acts
 * only on a combo order that is a key of OrderLegCounts. The two dialog methods pass their
 * arguments straight on to AddOrderControl and AddOrderControlWithPrice.
 */
using System;
using System.Collections.Generic;
using beeUI;
using calneVo;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using Json = Newtonsoft.Json.JsonConvert;
using System.Data.Common;
using System.Windows.Forms;
using System.Drawing;
using IEnumerable = System.Collections.IEnumerable;
using Timer = System.Windows.Forms.Timer;
using System.Data.SQLite;

using zalneBex;
using App.Charting;


namespace DataFeed.ChartSources
{
    public partial class CompositeAsset : IChartSource
    {

        /// <summary>
        /// Returns null when assetCounts is null or any step throws. It returns an all-zero
        /// position as soon as one leg has no open position, falls below one unit, or sits on a
        /// different side from the legs before it. Keys that are not SingleAssetChartSource are
        /// skipped.
        /// </summary>
        public override OpenPosition GetOpenPosition()
        {
            try
            {
                OpenPosition openPosition = new OpenPosition { Quantity = 0, AveragePrice = 0, ProfitLoss = 0 };
                if (assetCounts == null)
                    return null;

                var assetsWithOpenPositions = new Dictionary<SingleAssetChartSource, double>();
                var openPos = 0;
                foreach (var assetWithQuant in assetCounts)
                {
                    object assetObj = assetWithQuant.Key;
                    if (assetObj is SingleAssetChartSource)
                    {
                        var opPos = (assetObj as SingleAssetChartSource).GetOpenPosition();
                        if (opPos is OpenPosition)
                        {
                            // The leg's quantity is divided by its GetSymbolSelection, so it is
                            // counted in composite units rather than raw contracts.
                            int opQuant = (int)IChartSourceAssetsSettingsControl.ScaleValue(opPos.Quantity / (assetObj as SingleAssetChartSource).GetSymbolSelection(), 228, '\u0084');
                            if (OrderSmartMove.AbsoluteValue(opQuant, 242, 215) < 1)
                            {
                                return openPosition;
                            }

                            // The first leg seeds openPos, so that each later leg is compared with
                            // it.
                            if (openPos == 0)
                            {
                                openPos = opQuant;
                            }

                            if (SecurityTypeConverter.ComputeSignCode(opQuant, 1021, 984) == SecurityTypeConverter.ComputeSignCode(openPos, 392, 429))
                            {
                                // Keeps the smaller magnitude with openPos's sign. For example, if
                                // legs yield 5 and then 3 on the same side, openPos becomes 3,
                                // because only three complete composite units are held.
                                openPos = ChartMarketOrderParameters.MinOf(OrderSmartMove.AbsoluteValue(openPos, 768, 805), OrderSmartMove.AbsoluteValue(opQuant, 842, 879), '\u0265', 530) * SecurityTypeConverter.ComputeSignCode(openPos, 210, 247);
                            }
                            else 
                            {
                                return openPosition; // Контракты на разные стороны
                            }
                            // Stores the leg's entry price for the valuation pass, which runs only
                            // after openPos is final.
                            assetsWithOpenPositions.Add(assetObj as SingleAssetChartSource, opPos.AveragePrice);
                        }
                        else return openPosition;
                    }
                }

                double total = 0;
                double profitLoss = 0;
                if (assetsWithOpenPositions != null)
                {
                    foreach (var assetWithPubAvgPrice in assetsWithOpenPositions)
                    {

                        double multiplier = assetWithPubAvgPrice.Key.GetMultiplier();
                        // The entry value scales by the final openPos, not by the leg's own
                        // quantity. For example, an average of 100 with multiplier 1, selection 2
                        // and openPos 3 adds 600.
                        double resPrice = assetWithPubAvgPrice.Value * multiplier * assetWithPubAvgPrice.Key.GetSymbolSelection() * openPos;

                        total += resPrice;

                        // A leg with no snapshot, or with no valid last price and no valid bid/ask
                        // average, still adds to total but adds nothing to profit/loss.
                        var tick = assetWithPubAvgPrice.Key.GetRealTimeSnapshot();
                        if (tick == null) continue;
                        var last = tick.TryGetLast();

                        if (!ControlHelper.ValidatePrice(last, 531, 632))
                            last = tick.TryGetBidAskAverage();

                        if (!ControlHelper.ValidatePrice(last, 746, 641))
                            continue;



                        // With the example above and a last price of 101, this adds (101 - 100) *
                        // 1 * 2 * 3 = 6.
                        var resPP = (last - assetWithPubAvgPrice.Value) * multiplier * assetWithPubAvgPrice.Key.GetSymbolSelection() * openPos;


                        profitLoss += resPP;

                    }

                    openPosition.Quantity = openPos;
                    // AveragePrice is the summed entry value per composite unit. With the single
                    // leg above, it is 600 / 3 = 200.
                    openPosition.AveragePrice = total / openPos;
                    openPosition.ProfitLoss = profitLoss;
                }

                return openPosition;
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// Returns the signed sum of requested quantities, with long orders counted positive and
        /// short orders negative. Long 3 and short 1 give 2. A null or empty OrderLegCounts gives
        /// 0, and an exception also gives 0.
        /// </summary>
        public override double GetPendingQuantity()
        {
            double result = 0;
            if (OrderLegCounts == null)
                return result;
            if (OrderLegCounts.Count < 1)
                return 0;
            try
            {


                foreach (var pendingOrder in OrderLegCounts)
                {
                    int direction = pendingOrder.Key.IsLong ? 1 : -1;
                    result += direction*pendingOrder.Key.RequestQuantity;
                }
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
                return 0;
            }

            return result;
        }
        /// <summary>
        /// An order is kept if it is pending, or if its status is Hidden, NoStatus or InBook. For
        /// example, a non-pending order in any other status is dropped. Null keys are skipped, and
        /// any exception returns null instead of a partial list.
        /// </summary>
        public override List<RealMarketOrder> GetPendingOrders()
        {
                var result = new List<RealMarketOrder>();
                try
                {                  
                    foreach (var pendingOrder in OrderLegCounts)
                    {
                        if (pendingOrder.Key == null)
                            continue;
                        if (!pendingOrder.Key.IsPending)
                        {
                            if (pendingOrder.Key.Status != OrderStatus.Hidden && pendingOrder.Key.Status != OrderStatus.NoStatus)
                            {
                                if (pendingOrder.Key.Status != OrderStatus.InBook)
                                    continue;
                            }
                        }
                        result.Add(pendingOrder.Key);
                    }

                // Orders from orderParameters.PendingOrders pass the same filter and are appended
                // after the combo orders.
                foreach (var eq in orderParameters.PendingOrders)
                {
                    if (eq.Key == null)
                        continue;
                    if (!eq.Key.IsPending)
                    {
                        if (eq.Key.Status != OrderStatus.Hidden && eq.Key.Status != OrderStatus.NoStatus)
                        {
                            if (eq.Key.Status != OrderStatus.InBook)
                                continue;
                        }
                    }
                    result.Add(eq.Key);
                }

                return result;
            }
                catch (Exception ex)
                {
                    Logger.Main.Error(ex);
                return null;
                }

        }


        public override void ShowMarketOrderDialog(Side orderSide, Control parentControl, Point location, Action<RealMarketOrder> OnOrderCreated)
        {
            AddOrderControl(orderSide, parentControl, location, OnOrderCreated);
        }
        public override void ShowStopLimitOrderDialog(Side orderSide, double price, bool withBrackets, double lastPrice, 
            Control parentControl, Point location, Action<RealMarketOrder> OnOrderCreated)
        {
            AddOrderControlWithPrice(orderSide, price, withBrackets, lastPrice, parentControl, location, OnOrderCreated);
        }

        /// <summary>
        /// removeOrderFromChart stays false on every path. Nothing changes when the id is not a
        /// combo order held in OrderLegCounts, when the order has no request price, or when no
        /// current composite value can be calculated. Exceptions are logged rather than rethrown.
        /// </summary>
        public override void ChangeOrderPrice(Guid id, double price, out bool removeOrderFromChart)
        {
            removeOrderFromChart = false;
            try
            {
                // The new price is rounded to the tick before the comparison, so a drag that
                // rounds back to the current price changes nothing.
                price = RoundTick(price);

                var pOrder = RealMarketOrder.GetByID(id) as ComboRealMarketOrder;
                if (pOrder == null) return;

                

                if (!OrderLegCounts.ContainsKey(pOrder))
                {
                    return;
                }

                var requestPrice = pOrder.GetRequestPrice();
                if (requestPrice == null)
                    return;
                // Compares the rounded price with the order's current request price and leaves
                // when the gap is below double.Epsilon.
                if (OpenInterestExport.AbsoluteValue(price - requestPrice.Value, 46, 'O') < double.Epsilon)
                    return;


                double lastPrice;
                if (!TryCalculateValue(out lastPrice)) return;

                // Only the fields the order already uses are moved. A stop order gets a new
                // trigger, a limit order gets a new price, and an order that has both gets both.
                double? trigger = pOrder.RequestTrigger;
                if (trigger!= null)
                    pOrder.RequestTrigger = price;

                var requestOrderPrice= pOrder.RequestPrice;
                if (requestOrderPrice != null)
                    pOrder.RequestPrice = price;

                OrderPriceSide orderPriceSide = OrderPriceSide.OrderPriceMarket;

                // The side stays OrderPriceMarket only when the price equals the calculated value.
                // For example, with a value of 50, a price of 51 gives HigherThanAssetPrice and 49
                // gives LowerThanAssetPrice.
                if (OpenInterestExport.AbsoluteValue(price - lastPrice, 634, '\u021B') > double.Epsilon)
                {
                    if (price >= lastPrice)
                        orderPriceSide = OrderPriceSide.OrderPriceHigherThanAssetPrice;
                    else
                        orderPriceSide = OrderPriceSide.OrderPriceLowerThanAssetPrice;
                }
                
                pOrder.SetPriceSide(orderPriceSide);

               
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }


        }


    }
}
