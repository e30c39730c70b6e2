/*
 * Handles modifying, describing and cancelling orders for this feed. ModifyOrder sends a change
 * either through the OCO pair that holds the previous order or to PlaceOrder2. ModifyOrderAsync
 * queues the same work on a low-priority dispatcher. SetOrderPrice and GetOrderType write and read
 * the limit and stop fields of an OrderRequest. CancelOrder runs local status checks, then a
 * prepare, check and execute sequence on Session.OrderManager, and then cancels child orders
 * recursively. Orders are found through OcoOrderPair.PairsById and RealMarketOrder.GetByID.
 */
using XRemoting.Data;
using XRemoting;
using AccountsDetails;
using zalneBex;
using DataFeed;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace OblaRel
{
    public partial class OblaRel : IDataFeed
    {
        /// <summary>
        /// Returns false with Error set on failure, and OrderID stays Guid.Empty unless the OCO
        /// pair or PlaceOrder2 assigns it. Any exception inside is logged and becomes a false
        /// result carrying the exception message.
        /// </summary>
        public bool ModifyOrder(Guid PreviousOrderID, OrderRequest Request, out Guid OrderID, out string Error)
        {
            OcoOrderPair ocoPair;
            Error = string.Empty;
            OrderID = Guid.Empty;
            try
            {
                // When this check returns true, nothing is modified, and the text from
                // GetUserSettingText becomes the error.
                if (NamedEntry.IsSessionLoggedIn(613, '\u0249'))
                {
                    Error = BrokerOrderForm.GetUserSettingText(525, '\u0230');
                    Logger.DFZenvirel.Error(Error);
                    return false;
                }

                // An order that belongs to no OCO pair leaves ocoPair null, which sends the
                // request to PlaceOrder2 below.
                if (!OcoOrderPair.PairsById.TryGetValue(PreviousOrderID, out ocoPair))
                {
                    ocoPair = null;
                }
                if (ocoPair != null)
                {
                    // Orders held by an OCO pair are replaced through the pair rather than placed
                    // directly.
                    return ocoPair.TryReplace(PreviousOrderID, Request, out OrderID, out Error);
                }
                return PlaceOrder2(PreviousOrderID, Request, out OrderID, out Error);
            }
            catch (Exception ex)
            {
                Logger.DFZenvirel.Error(ex);
                Error = ex.Message;
                OrderID = Guid.Empty;
                return false;
            }
        }

        /// <summary>
        /// Returns at once with a new token. The modification itself runs later in
        /// continuation.ModifyAndNotify on the low-priority dispatch handle, and OnComplete is
        /// stored in the continuation for that run.
        /// </summary>
        public Guid ModifyOrderAsync(Guid PreviousOrderID, OrderRequest Request, OnModifyOrderCompleteDelegate OnComplete)
        {
            ModifyOrderContinuation continuation = new ModifyOrderContinuation();
            continuation.Feed = this;
            // The previous order's ID is carried as RequestId, so the continuation knows which
            // order to replace.
            continuation.RequestId = PreviousOrderID;
            continuation.Request = Request;
            continuation.Callback = OnComplete;
            continuation.CallbackToken = Guid.NewGuid();
            // The Action takes no arguments, so an empty argument array is passed.
            DispatchHandleProvider.LowPriorityDispatchHandle.BeginInvoke(new Action(continuation.ModifyAndNotify), new object[0]);
            return continuation.CallbackToken;
        }

        /// <summary>
        /// A null request is ignored. Each branch leaves at most one price set. For example, LIMIT
        /// with OrderPrice 101.5 sets LimitPrice to 101.5, clears StopPrice and sets LimitPriceType
        /// to "OrderPrice". Any type other than LIMIT or STOP clears both prices and sets "NA".
        /// </summary>
        public void SetOrderPrice(OrderRequest Request, double priceLast, double OrderPrice, OrderType OrderType)
        {
            if (Request == null)
            {
                return;
            }
            switch (OrderType)
            {
                case OrderType.LIMIT:
                    Request.LimitPriceType = "OrderPrice";
                    Request.LimitPrice = OrderPrice;
                    Request.StopPrice = null;
                    break;
                case OrderType.STOP:
                    Request.LimitPriceType = "StopPrice";
                    Request.StopPrice = OrderPrice;
                    Request.LimitPrice = null;
                    break;
                default:
                    Request.LimitPrice = null;
                    Request.LimitPriceType = "NA";
                    Request.StopPrice = null;
                    break;
            }
            Request.GenericOrderType = OrderType;
        }

        /// <summary>
        /// Builds a readable label from the prices and brackets. StopPrice 5 with LimitPrice 6 and
        /// no brackets gives "Stop Limit", and a LimitPrice alone gives " Limit" with a leading
        /// space. A null or zero price fails its &gt; 0.0 test and adds nothing.
        /// </summary>
        public string GetOrderType(OrderRequest Request)
        {
            if (Request == null)
            {
                return string.Empty;
            }
            string text = "";
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            if (Request.StopPrice > 0.0)
            {
                stringBuilder.Append("Stop");
            }
            if (Request.LimitPrice > 0.0)
            {
                stringBuilder.Append(" Limit");
            }
            // With brackets, both take-profit and stop-loss are printed with RoundDecimals places
            // in the invariant culture. For example, RoundDecimals 2 builds "F2", so 110 prints as
            // "110.00". OCO mode also puts "OCO, " at the front and a currency symbol after each
            // price.
            if (ChartOrderPanel.HasBrackets(Request, '\u03A5', 922))
            {
                if (Request.Brackets.Mode == BracketMode.OCO)
                {
                    stringBuilder.Insert(0, "OCO, ");
                    text = string.Empty;
                    var initializedCurrency = Request.InitializedCurrency;
                    SymbolManagerConnector.CurrencyDescription currencyDescription;
                    // A currency that is missing or has a null description leaves text empty, so
                    // only a trailing space follows each price.
                    if (SymbolManagerConnector.Connection.currencies.TryGetValue(initializedCurrency.CurrencyID, out currencyDescription))
                    {
                        if (currencyDescription != null)
                        {
                            text = currencyDescription.Symbol;
                        }
                    }
                    stringBuilder.Append(", Take Profit ").Append(Request.Brackets.TakeProfit.ToString("F" + Request.InitializedCurrency.RoundDecimals, CultureInfo.InvariantCulture));
                    stringBuilder.Append(" ").Append(text);
                    stringBuilder.Append(" Stop Loss ").Append(Request.Brackets.StopLoss.ToString("F" + Request.InitializedCurrency.RoundDecimals, CultureInfo.InvariantCulture));
                    stringBuilder.Append(" ").Append(text);
                }
                else
                {
                    stringBuilder.Append(", Take Profit ").Append(Request.Brackets.TakeProfit.ToString("F" + Request.InitializedCurrency.RoundDecimals, CultureInfo.InvariantCulture));
                    stringBuilder.Append(" Stop Loss ").Append(Request.Brackets.StopLoss.ToString("F" + Request.InitializedCurrency.RoundDecimals, CultureInfo.InvariantCulture));
                }
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Returns an empty string when the ID does not resolve to a SingleRealMarketOrder, or when
        /// that order has no Request.
        /// </summary>
        public string GetOrderType(Guid OrderID)
        {
            SingleRealMarketOrder singleRealMarketOrder = RealMarketOrder.GetByID(OrderID) as SingleRealMarketOrder;
            if (singleRealMarketOrder == null)
            {
                return "";
            }
            if (singleRealMarketOrder.Request != null)
            {
                return GetOrderType(singleRealMarketOrder.Request);
            }
            return string.Empty;
        }

        /// <summary>
        /// True means the order is cancelled, already not pending, or had its delete executed.
        /// Orders still in New status are cancelled locally without a broker call. False carries
        /// the reason in Error.
        /// </summary>
        public bool CancelOrder(Guid OrderID, out string Error)
        {
            Logger.DFZenvirel.Debug(string.Concat("OrderDelete() with Order ID = ", OrderID));
            Error = string.Empty;
            try
            {
                if (NamedEntry.IsSessionLoggedIn(666, '\u02B6'))
                {
                    Error = BrokerOrderForm.GetUserSettingText(1005, '\u03D0');
                    Logger.DFZenvirel.Error(Error);
                    return false;
                }
                OcoOrderPair ocoPair;
                // An order in an OCO pair is first cancelled through the pair. The method then
                // goes on to cancel the order itself below either way.
                OcoOrderPair.PairsById.TryGetValue(OrderID, out ocoPair);
                if (ocoPair != null)
                {
                    ocoPair.TryCancel(OrderID);
                }
                SingleRealMarketOrder singleRealMarketOrder = RealMarketOrder.GetByID(OrderID) as SingleRealMarketOrder;
                if (singleRealMarketOrder == null)
                {
                    Error = "Missing order";
                    Logger.DFZenvirel.Debug(AccountTabsControl.LookupString(null, 7, 1658871579, null));
                    return false;
                }
                Logger.DFZenvirel.Debug("Zenvirel Delete Order OrderPath=" + singleRealMarketOrder);
                // An order that is no longer pending counts as success, and nothing is sent.
                if (!singleRealMarketOrder.IsPending)
                {
                    Logger.DFZenvirel.Debug("Cannot delete an order that is  not " + StrategyParametersForm.GetOrderStatus(singleRealMarketOrder, '\u031D', 821));
                    return true;
                }
                // A New order is marked Cancelled and reported through NotifyOrderFilled, and the
                // broker is not contacted.
                if (StrategyParametersForm.GetOrderStatus(singleRealMarketOrder, '\u00A7', 143) == OrderStatus.New)
                {
                    Logger.DFZenvirel.Debug(AccountTabsControl.LookupString(null, 3, 1658871802, null) + singleRealMarketOrder.ID);
                    singleRealMarketOrder.Status = OrderStatus.Cancelled;
                    NotifyOrderFilled(singleRealMarketOrder);
                    return true;
                }
                // A cancel that is already in progress fails and returns the looked-up text as the
                // error.
                if (StrategyParametersForm.GetOrderStatus(singleRealMarketOrder, '\u014A', 354) == OrderStatus.PendingCancel)
                {
                    Error = ComponentHelpers.ResolveCachedString(1714043866, 7, null);
                    Logger.DFZenvirel.Debug(NamedEntry.DecodeString(1292040572, null, 5, 4) + Error);
                    return false;
                }
                // The status is set before the broker call, so a second cancel of the same order
                // stops at the PendingCancel check above.
                singleRealMarketOrder.Status = OrderStatus.PendingCancel;
                // The path comes from GetOrderId. When HasValueOrFile returns true for it,
                // GetTriggerId is tried instead, and a second true result ends with "No mapping of
                // requested order".
                string orderPath = ComponentHelpers.GetOrderId(singleRealMarketOrder, 232, '\u008E');
                if (LoginPanel.HasValueOrFile(orderPath, '\u03A8', '\u0399'))
                {
                    orderPath = SymbolSelectionForm.GetTriggerId(singleRealMarketOrder, '\u0261', 547);
                }
                if (LoginPanel.HasValueOrFile(orderPath, '\u01F1', '\u01C0'))
                {
                    Error = "No mapping of requested order";
                    Logger.DFZenvirel.Error("Host: " + Error);
                    return false;
                }
                Logger.DFZenvirel.Debug(NamedEntry.DecodeString(1292040526, null, 6, 11));
                object obj = null;
                obj = new XRemoting.Data.Order(orderPath);
                // The delete is prepared first. An ErrorError level stops with the FormatOrder
                // text, a warning is accepted so the delete can go on, and IsOrderReadyToDelete
                // must then be true before ExecuteDeleteOrder runs.
                Session.OrderManager.PrepareDeleteOrder((XRemoting.Data.Order)obj);
                if (((XRemoting.Data.Order)obj).ErrorLevel == ErrorLevelType.ErrorError)
                {
                    Error = FormatOrder((XRemoting.Data.Order)obj);
                    return false;
                }
                if (((XRemoting.Data.Order)obj).ErrorLevel == ErrorLevelType.ErrorWarning)
                {
                    ((XRemoting.Data.Order)obj).AcceptWarningMessage();
                }
                if (!((XRemoting.Data.Order)obj).IsOrderReadyToDelete)
                {
                    Error = FormatOrder((XRemoting.Data.Order)obj);
                    return false;
                }
                Session.OrderManager.ExecuteDeleteOrder((XRemoting.Data.Order)obj);
                // The execute step sets ErrorLevel again, so it is checked again after the call.
                if (((XRemoting.Data.Order)obj).ErrorLevel == ErrorLevelType.ErrorError)
                {
                    Error = FormatOrder((XRemoting.Data.Order)obj);
                    return false;
                }
                // Child orders are cancelled only after the parent's delete has executed. The loop
                // runs over a copy of Childs. Each child's error is discarded, and the parent
                // still returns true.
                if (singleRealMarketOrder.Childs != null)
                {
                    List<RealMarketOrder> list = new List<RealMarketOrder>(singleRealMarketOrder.Childs);
                    using (List<RealMarketOrder>.Enumerator enumerator = list.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            object current = enumerator.Current;
                            string Error2 = string.Empty;
                            CancelOrder((current as RealMarketOrder).ID, out Error2);
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception is logged and returned as a false result with its message.
                Logger.DFZenvirel.Error(ex);
                Error = ex.Message;
                return false;
            }
        }
    }
}
