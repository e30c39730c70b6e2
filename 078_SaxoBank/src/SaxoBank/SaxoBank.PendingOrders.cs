/*
 * Cancels one live order through a REST DELETE call, tells listeners about it and passes the
 * cancelled status on to its child orders. It also picks out one shared account for a multi-leg
 * request. The cancel path resolves the account key and sends the request with the shared
 * restClient. It then checks the HTTP status and parses the returned order list, and it marks
 * anything cancelled only after it finds the target order ID in that list. At each failure step it
 * fills the out text with a localized reason, logs a debug line and returns false.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using DataFeed;
using Newtonsoft.Json;
using RestSharp;
using SaxoBank.Resources;
using zalneBex;
using BrokerOrderParameters = DataFeed.BrokerOrderParameters;

namespace SaxoBank
{
    public partial class SaxoBank : IDataFeed
    {
        private static readonly string feedName;
        internal RestClient restClient;
        /// <summary>
        /// Callback raised for the parent and for each non-bracket child once a cancel is
        /// confirmed; it may be null.
        /// </summary>
        private OrderStatusNotificationHandler orderStatusHandler;
        internal readonly ConcurrentDictionary<string, CacheEntry> PendingOrders;

        /// <summary>
        /// Returns the account shared by every leg that names one, or an empty string when no leg
        /// has an account or the legs name more than one. For example, accounts A, A and none give
        /// A, while A and B give an empty string.
        /// </summary>
        private static string GetDistinctBrokerParameter(DataFeed.MultiLegOrderRequest request)
        {
            var activeAccountGroup = string.Empty;
            var trades = request?.MultiLeg;
            if (request != null && trades != null)
            {
                var accountGroups = new HashSet<string>();
                foreach (var trade in trades)
                {
                    // Legs with no key, parameters or account are skipped so they neither add an
                    // account nor block the single-account result.
                    if (trade.Key == null || trade.Key.BrokerOrderParameters == null || string.IsNullOrEmpty(trade.Key.BrokerOrderParameters.Account))
                        continue;

                    accountGroups.Add(trade.Key.BrokerOrderParameters.Account);
                }

                if (accountGroups.Count == 1)
                    activeAccountGroup = accountGroups.FirstOrDefault();
            }

            return activeAccountGroup;
        }

        /// <summary>
        /// Returns true only after the server response lists the requested order ID. On success
        /// canceledOrderDetails stays empty; on failure it holds the reason.
        /// </summary>
        private bool TryPlaceOrder(SingleRealMarketOrder realOrder, out string canceledOrderDetails)
        {
            canceledOrderDetails = string.Empty;
            try
            {
                if (realOrder == null)
                    return false;

                string accountKey = GetAccount(realOrder);
                // Without an account key the DELETE cannot be scoped to an account, so the method
                // stops before any network call.
                if (string.IsNullOrEmpty(accountKey))
                {
                    canceledOrderDetails = global::SaxoBank.Resources.SaxoBank.LocalizedText23();
                    zalneBex.Logger.DFSaxo.Error(string.Format("Order cancel failed: {0} ({1})", canceledOrderDetails, realOrder.OrderID));
                    return false;
                }

                var saxoOrderID = realOrder.OrderID;
                // The order ID is added as the last path segment after the base cancel URL.
                var url = $"{OrderManager.cancelAllOrdersURL}/{saxoOrderID}";

                var request = new RestRequest(url, Method.DELETE);
                request.AddQueryParameter("AccountKey", accountKey);

                var response = restClient.Execute(request);
                if (response == null)
                {
                    canceledOrderDetails = global::SaxoBank.Resources.SaxoBank.LocalizedText38();
                    zalneBex.Logger.DFSaxo.Error(string.Format(global::SaxoBank.Resources.SaxoBank.Order_Cancel_Failed_Debug1, canceledOrderDetails, url, accountKey));
                    return false;
                }

                if (response.StatusCode != HttpStatusCode.OK)
                {
                    canceledOrderDetails = string.Format(global::SaxoBank.Resources.SaxoBank.LocalizedText22(), response.StatusCode.ToString());
                    zalneBex.Logger.DFSaxo.Error(string.Format(global::SaxoBank.Resources.SaxoBank.Order_Cancel_Failed_Debug2, canceledOrderDetails, url, accountKey));
                    return false;
                }

                CancelOrdersResponse canceledOrders;
                // A malformed body is logged and treated as null, so it reaches the empty-result
                // branch below with the raw content as the reason, not the outer catch.
                try
                {
                    canceledOrders = JsonConvert.DeserializeObject<CancelOrdersResponse>(response.Content);
                }
                catch (Exception ex)
                {
                    zalneBex.Logger.DFSaxo.Error(ex);
                    canceledOrders = null;
                }

                if (canceledOrders == null || canceledOrders.Orders == null || canceledOrders.Orders.Length < 1)
                {
                    canceledOrderDetails = string.Format(global::SaxoBank.Resources.SaxoBank.LocalizedText20(), response.Content);
                    zalneBex.Logger.DFSaxo.Error(string.Format(global::SaxoBank.Resources.SaxoBank.Order_Cancel_Failed_Debug3, canceledOrderDetails, url, accountKey));
                    return false;
                }

                // A 200 response that lists only other orders still counts as a failure.
                if (canceledOrders.Orders.FirstOrDefault<Order>(o => o.OrderID == saxoOrderID) == null)
                {
                    canceledOrderDetails = string.Format(global::SaxoBank.Resources.SaxoBank.LocalizedText36(), realOrder.OrderID);
                    zalneBex.Logger.DFSaxo.Error(string.Format(global::SaxoBank.Resources.SaxoBank.Order_Cancel_Failed_Debug4, canceledOrderDetails, url, accountKey));
                    return false;
                }

                realOrder.Status = DataFeed.OrderStatus.Cancelled;

                // The handler is copied to a local so the null check and the call use the same
                // delegate.
                var onOrderStatusChanged = orderStatusHandler;
                if (onOrderStatusChanged != null)
                    onOrderStatusChanged(this, realOrder);

                if (realOrder.Childs != null)
                {
                    // Loops over a copy so the loop still works if the Childs collection changes
                    // during the calls.
                    foreach (var orderX in new List<RealMarketOrder>(realOrder.Childs))
                    {
                        if (orderX.BracketOrderType == BracketOrderType.None)
                        {
                            orderX.Status = DataFeed.OrderStatus.Cancelled;

                            var orderHandler = orderStatusHandler;
                            if (orderHandler != null)
                                orderHandler(this, orderX);

                            continue;
                        }

                        string localError = string.Empty;
                        // The child's cancel result does not change the return value, which stays
                        // true once the parent is confirmed.
                        CancelOrder(orderX.ID, out localError);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any unexpected exception is logged and its message becomes the cancel detail.
                zalneBex.Logger.DFSaxo.Error(ex);
                canceledOrderDetails = ex.Message;
                return false;
            }
        }
    }
}
