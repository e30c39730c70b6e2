/*
 * Trailing-stop, quote, broker-cost, margin and order-feature operations for a chart source that
 * tracks one symbol. Every public member catches and logs its own exceptions, returning false, 0.0
 * or Guid.Empty instead of throwing. Most members first resolve the current symbol selection and
 * then the data feed serving it through AvailableDataFeeds, and stop early when either is missing.
 * ChangeTrailingStop relies on barSerie for the latest price, and barSerie is only assigned in
 * OnHistoricalDataAvailableHandler when bars for m_historicalContextID arrive. The trailingStop
 * object is shared state: it holds the amount and risk, the ID of the order currently queued, and
 * the last order price.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using calneVo;
using zalneBex;

using App.Charting;
using DataFeed.ChartSources;
using DataFeed.Selections;

using SingleAssetResources = DataFeed.Resources.ChartSources.SingleAsset;

namespace DataFeed.ChartSources
{
    public partial class SingleAsset :  IChartSource
    {
        #region non-static members
        /// <summary>
        /// Updates amount and risk only when the existing trailing stop reports itself valid, and
        /// returns false otherwise; no order is placed here, ChangeTrailingStop does that.
        /// </summary>
        public override bool AddTrailingStop(double amount, double risk)
                                                                    {
            try
            {
                if (trailingStop.IsValid())
                {
                    trailingStop.Amount = amount;
                    trailingStop.RiskPercent = risk;
                }
                else
                    return false;
                return true;
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// Replaces the trailing-stop order: cancels any queued order, picks STOP or LIMIT from the
        /// side and the last price, places a confirmed order for the opposite of portfolioQty, and
        /// records its ID and price.
        /// </summary>
        public override bool ChangeTrailingStop(double portfolioQty, double orderPrice)
                                                                        {
            try
            {
                if (barSerie == null)
                    return false;                              // can't change trailing stop without latest available price
                if (trailingStop == null)
                    return false;

                object selection = GetSymbolSelection();            // following 5 lines : verify data feed is known
                if (selection as SymbolSelection == null)
                    return false;
                object feed = AvailableDataFeeds.GetBySymbolSelection(selection as SymbolSelection);
                if (feed as IDataFeed == null)
                    return false;                               // no data feed logged in : cannot place/change trailing stop
                double lastPrice = barSerie.GetLastPrice();
                // A cancel is attempted only when an order ID is stored; if it fails, the error is
                // shown and the method returns false with the old ID still kept.
                if (trailingStop.OrderID != Guid.Empty)                               // previous order queued                                               
                    if (!(feed as IDataFeed).CancelOrder(trailingStop.OrderID, out string cancelError))
                    {
                        ChartMarketOrderParameters.ShowTaskDialog<IWin32Window, string, string>(SingleAssetResources.GetSelectionPromptText(), string.Format(SingleAssetResources.GetMarketDepthSideText(), cancelError), true, null, 33, 37);
                        return false;
                    }

                // The ID is reset before the new order is built so that an early return below
                // leaves no reference to the cancelled order.
                trailingStop.OrderID = Guid.Empty;
                OrderType orderType = OrderType.LIMIT;
                // A positive sign of -portfolioQty means a short position, so the closing order
                // buys; for example, short 10 with last 100 and orderPrice 105 gives a buy above
                // market, hence STOP, while 95 gives LIMIT. Long or zero quantity falls to the
                // sell branch, where a price below last is STOP.
                if (Math.Sign(-portfolioQty) > 0)
                {
                    if (orderPrice > lastPrice)
                        orderType = OrderType.STOP;
                    else
                        orderType = OrderType.LIMIT;
                }
                else
                {
                    if (orderPrice < lastPrice)
                        orderType = OrderType.STOP;
                    else
                        orderType = OrderType.LIMIT;
                }
                // The quantity is negated so the order offsets the current position.
                object order = (feed as IDataFeed).GetDefaultOrder(selection as SymbolSelection, -portfolioQty, orderPrice, lastPrice, orderType);
                if (order as OrderRequest == null)
                    return false;

                (order as OrderRequest).Confirmed = true;

                // PlaceOrder writes the new order ID straight into trailingStop.OrderID; on
                // failure the stop is cleared, an empty error is replaced by default text, and the
                // message with the chart title is shown and logged.
                if (!(feed as IDataFeed).PlaceOrder(order as OrderRequest, out trailingStop.OrderID, out var error))
                {
                    trailingStop.Clear();
                    if (string.IsNullOrEmpty(error))
                        error = SingleAssetResources.GetDatafeedMultipleText();
                    var message = string.Format(SingleAssetResources.GetMarginsText(), error, BuildChartTitle());
                    ChartMarketOrderParameters.ShowTaskDialog<IWin32Window, string, string>(SingleAssetResources.GetAnonymousTypeText(), message, true, null, 61, 57);
                    Logger.Main.Error(message);
                    return false;
                }

                // The last order price is stored only after a successful placement.
                trailingStop.LastOrderPrice = orderPrice;
                return true;
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// Returns false only when there is no trailing stop object or Clear throws.
        /// </summary>
        public override bool ClearTrailingStop()
                                                                        {
            try
            {
                if (trailingStop == null)
                    return false;
                trailingStop.Clear();
                return true;
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// Asks the feed for a quote on the current selection; with no selection or no feed it does
        /// nothing.
        /// </summary>
        public override void QuoteRequest()
        {
            try
            {
                var selection = GetSymbolSelection();            // following 5 lines : verify data feed is known
                if (selection == null)
                    return;
                var feed = AvailableDataFeeds.GetBySymbolSelection(selection);
                if (feed == null)
                    return;
                else
                    feed.QuoteRequest(selection);
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
        }
        /// <summary>
        /// Broker costs apply only when the selection has a BrokerCostsID of 1 or more and a cost
        /// set is found for it; the cost uses the selection's point value and lot size, and every
        /// other case yields 0.0.
        /// </summary>
        public override double CalculateBrokerCostsPerTrade(double quantity, double price)
                                                                                            {
            try
            {
                var selection = GetSymbolSelection();
                if (selection != null)
                    if (selection.BrokerCostsID >= 1)
                    {
                        var costs = FrmSplitAmount.GetBrokerCosts(selection.BrokerCostsID, 595, 625);
                        if (costs != null)
                            return QuantityAmountSelection.CalculateBrokerCost(costs, quantity, price, selection.PointValue, selection.LotSize, 597, 633);
                    }
                return 0.0;
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
                return 0.0;
            }
        }
        /// <summary>
        /// Calculates estimated margin per contract for a (single) simulated or real market order. If order is a multi-leg order, margin is cumulative.
        /// </summary>
        public override Guid GetMarginsAsync(RealMarketOrder order, Action<Guid, MarginsItem> OnComplete)
        {
            try
            {
                // A null order or callback returns Guid.Empty and no request is made.
                if (order == null)                                                      // parameter verification
                    return Guid.Empty;
                if (OnComplete == null)
                    return Guid.Empty;

                // A single order is passed to DataManager as is, and its request ID is the one
                // returned to the caller.
                var singleOrder = order as SingleRealMarketOrder;                               // request for a single margin item or for a combo request?
                if (singleOrder != null)                               // single margin item : simple request, let datamanager request to datafeed
                {
                    var request = singleOrder.Request;
                    if (request == null)
                        return Guid.Empty;
                    else
                        if (request.SymbolSelection == null)
                        return Guid.Empty;
                    else
                        return DataManager.GetMarginsAsync(request, OnComplete);
                }

                var comboOrder = order as ComboRealMarketOrder;                                // this is a combo request, therefore a combo answer is expected
                if (comboOrder == null)
                    return Guid.Empty;

                // A combo gets one fresh ID shared by all its legs, and this ID is what the caller
                // receives.
                Guid requestID = Guid.NewGuid();
                using (var legs = comboOrder.LegsIDs.GetEnumerator())
                    while (legs.MoveNext())
                    {
                        // Any leg without a request or symbol selection ends the loop with
                        // Guid.Empty; legs already sent before it are not withdrawn.
                        var legID = legs.Current;
                        var legRequest = comboOrder.GetOrderRequestByID(legID);
                        if (legRequest == null)
                            return Guid.Empty;
                        else
                            if (legRequest.SymbolSelection == null)
                            return Guid.Empty;

                        OrderRequest legOrder = legRequest;
                        // The wrapper swaps each leg's own ID for requestID, so OnComplete runs
                        // once per leg with the same ID and the caller must add up the legs'
                        // margins itself.
                        Action<Guid, MarginsItem> callback = (id, item) => OnComplete(requestID, item);        // callback
                        DataManager.GetMarginsAsync(legOrder, callback);
                    }
                return requestID;
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
                return Guid.Empty;
            }
        }
        /// <summary>
        /// True only when the feed for the current selection advertises non-integer order
        /// quantities in its configured features.
        /// </summary>
        public override bool NonIntegerOrdersQuantity()
            {
            try
            {
                var selection = GetSymbolSelection();            // following 5 lines : verify data feed is known
                if (selection == null)
                    return false;
                else
                {
                    var feed = AvailableDataFeeds.GetBySymbolSelection(selection);
                    if (feed == null)
                        return false;
                    else
                        return feed.CONFIG.Features.HasFlag(DatafeedFeatures.NonIntegerQuantityOrders);
                }
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
                return false;
            }
        }
        #endregion
        #region Events
        /// <summary>
        /// eventhandler triggered whenever historical data arrives from datamanager. Triggered for all currently available chart sources, which are multi-asset sources and single asset sources. An historical data reply may be the result
        /// of a re-verification or subscription request attempted by the single asset chart source. In this case such this eventhandler should receive a request of type BarSerie, nil sometimes. Datamanager replies with current cached price bars
        /// right at the time of the request.
        /// </summary>
        protected virtual void OnHistoricalDataAvailableHandler(Guid id, BarSerie bars)
        {
            // A disposed source ignores late replies.
            if (disposedValue)
                return;

            // The handler is raised for every chart source, so replies for other history contexts
            // are dropped by comparing IDs.
            if (m_historicalContextID != id)
                return;

            if (bars == null)
                return;

            // The Active state is set to false before the new bars are stored.
            SingleAssetSettingsControl.SetThreadSafeValue(cancelOrdersState.Active, false, '\u030B', 862);

            // This assignment is what lets ChangeTrailingStop read a last price.
            barSerie = bars;

            // Decimal digits for the context are updated only when the minimum tick passes price
            // validation; otherwise the previous setting stays.
            double minimumTick = GetMinimumTick(double.NaN);
            if (global::ControlHelper.ValidatePrice(minimumTick, 85, 62))
            {
                var decimalDigits = MultiLegOrderRequest.ResolveDecimalDigits(minimumTick, 531, 512);
                HistoryContextManager.SetDecimalDigits(m_historicalContextID, decimalDigits);
            }

            // Listeners are notified with the newly stored series after the decimal digits are
            // set.
            FireOnDataAvailable(cancelOrdersState.Identifier, barSerie);
        }
        #endregion
    }
}
