/*
 * Cancels a broker order through the REST trade API and then cancels its bracket children. It also
 * waits for a locally tracked order to leave the pending state so it can read the filled volume,
 * and resolves an order's trading account from its broker parameters. PlaceOrder2 calls GetAccount
 * to get the AccountKey before it sends the DELETE request. GetOrderFill shares a FillContext with
 * a background task and polls that context and the order on the calling thread. Both methods
 * report failure by returning false with a message in result, and they log most failures.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using calneVo;
using DataFeed;
using Newtonsoft.Json;
using RestSharp;
using App.Streaming;

namespace SaxoBank
{
    public partial class SaxoBank : IDataFeed
    {
        /// <summary>
        /// Returns true only when the DELETE gets HTTP 200 and the response body lists this order's
        /// ID. Any exception thrown along the way becomes false, with the exception message in
        /// result.
        /// </summary>
        private bool PlaceOrder2(SingleRealMarketOrder realMarketOrder, out string result)
        {
            var response = default(IRestResponse);
            var url = default(string);
            var restRequest = default(RestRequest);
            var cancelOrdersResponse = default(CancelOrdersResponse);
            var account = default(string);
            var orderNumber = default(long);
            result = string.Empty;
            try
            {
                if (realMarketOrder == null) { return false; }

                // OrderID must parse as a long. Otherwise the method fails with result left empty
                // and sends no request.
                if (!long.TryParse(realMarketOrder.OrderID.ToString(), out orderNumber))
                    return false;

                account = GetAccount(realMarketOrder);

                if (string.IsNullOrEmpty(account))
                {
                    result = Resources.SaxoBank.LocalizedText23();
                    zalneBex.Logger.DFSaxo.ErrorFormat("[{0}] {1} order: {2}", nameof(PlaceOrder2), result, realMarketOrder.OrderID);
                    return false;
                }

                // The order ID goes into the URL path and the account into the AccountKey query
                // parameter. For order 12345 the request is DELETE
                // {BaseUrl}/trade/v2/orders/12345?AccountKey=<account>.
                url = AuthFlow.BaseUrl + "/trade/v2/orders/" + realMarketOrder.OrderID;

                restRequest = new RestRequest(url, Method.DELETE);
                restRequest.AddQueryParameter("AccountKey", account);
                response = restClient.Execute(restRequest);

                if (response == null)
                {
                    result = Resources.SaxoBank.LocalizedText38();
                    zalneBex.Logger.DFSaxo.ErrorFormat("[{0}] {1} url: {2} symbol: {3}", nameof(PlaceOrder2), result, url, account);
                    return false;
                }

                if (response.StatusCode != HttpStatusCode.OK)
                {
                    result = Resources.SaxoBank.LocalizedText22() + response.StatusCode;
                    zalneBex.Logger.DFSaxo.ErrorFormat("[{0}] {1} url: {2} symbol: {3}", nameof(PlaceOrder2), result, url, account);
                    return false;
                }

                // A body that fails to deserialize is logged and treated like an empty order list.
                // The check below then reports the raw content instead of letting the exception
                // escape.
                try
                {
                    cancelOrdersResponse = JsonConvert.DeserializeObject<CancelOrdersResponse>(response.Content);
                }
                catch (Exception ex)
                {
                    zalneBex.Logger.DFSaxo.Error(ex);
                    cancelOrdersResponse = null;
                }

                if ((cancelOrdersResponse == null) || (cancelOrdersResponse.Orders == null) || (cancelOrdersResponse.Orders.Length < 1))
                {
                    result = Resources.SaxoBank.LocalizedText20() + response.Content;
                    zalneBex.Logger.DFSaxo.ErrorFormat("[{0}] {1} url: {2} symbol: {3}", nameof(PlaceOrder2), result, url, account);
                    return false;
                }

                // Order IDs in the response are strings, so the local ID is compared as text.
                var order = cancelOrdersResponse.Orders.FirstOrDefault(x => x.OrderID.Equals(realMarketOrder.OrderID.ToString()));

                if (order == null)
                {
                    result = Resources.SaxoBank.LocalizedText36() + realMarketOrder.OrderID;
                    zalneBex.Logger.DFSaxo.ErrorFormat("[{0}] {1} url: {2} symbol: {3}", nameof(PlaceOrder2), result, url, account);
                    return false;
                }

                if (realMarketOrder.Childs != null)
                {
                    // The loop walks a copy of Childs, not the collection itself.
                    var childs = new List<RealMarketOrder>(realMarketOrder.Childs);

                    foreach (RealMarketOrder childOrder in childs)
                    {
                        if (childOrder == null)
                            continue;

                        // Only bracket children are cancelled. Their individual results are
                        // discarded and never change this method's return value.
                        if (childOrder.BracketOrderType == BracketOrderType.None)
                            continue;

                        var res = string.Empty;
                        CancelOrder(childOrder.ID, out res);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.DFSaxo.Error(ex);
                result = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Blocks the caller for roughly 15 seconds at most, polling every 25 ms. When the order is
        /// no longer pending, volume receives FilledQuantity even if the final status check then
        /// fails.
        /// </summary>
        private bool GetOrderFill(Guid realMarketOrderId, out double volume, out string result)
        {
            var fillContext = new FillContext();
            var finished = default(ThreadSafeBool);
            var timedOut = false;
            var timeout = 0;

            fillContext.Owner = this;
            volume = 0;
            result = string.Empty;

            try
            {
                fillContext.Order = RealMarketOrder.GetByID(realMarketOrderId) as SingleRealMarketOrder;

                if (fillContext.Order == null)
                {
                    result = Resources.SaxoBank.LocalizedText18();
                    zalneBex.Logger.DFSaxo.Error("[GetOrderFill] " + result);
                    return false;
                }

                // A cancelled order fails at once, before the background task starts or any
                // waiting begins.
                if (fillContext.Order.Status == DataFeed.OrderStatus.Cancelled)
                {
                    result = Resources.SaxoBank.LocalizedText39();
                    zalneBex.Logger.DFSaxo.Error("[GetOrderFill] " + result);
                    return false;
                }

                // Both wait loops share this one deadline, so time spent in the first loop
                // shortens the second.
                timeout = Environment.TickCount + 15000;
                finished = new ThreadSafeBool(false);

                fillContext.IsDone = new ThreadSafeBool(false);
                fillContext.Result = new ThreadSafeObject<string>(string.Empty);

                // The task runs LoadAccountString on the shared context. The first loop waits
                // until IsDone becomes true, and the second waits until the order stops pending.
                Task.Run(new Action(fillContext.LoadAccountString));

                while (!timedOut && !fillContext.IsDone.Value)
                {
                    if (Environment.TickCount > timeout) { timedOut = true; }
                    else { Thread.Sleep(25); }
                }

                while (!timedOut && fillContext.Order.IsPending)
                {
                    if (Environment.TickCount > timeout) { timedOut = true; }
                    else { Thread.Sleep(25); }
                }

                // On timeout the result text becomes the timeout message, which is what result
                // returns if the order is still pending.
                if (timedOut)
                {
                    finished.Value = false;
                    fillContext.Result.Value = Resources.SaxoBank.LocalizedText14();
                }

                // finished depends only on the order's current pending state. An order that leaves
                // pending right at the deadline therefore still counts as finished.
                finished.Value = !fillContext.Order.IsPending;

                if (!finished.Value)
                {
                    result = fillContext.Result.Value;
                    zalneBex.Logger.DFSaxo.Error("[GetOrderFill] " + result);
                    return false;
                }

                if (fillContext.Order == null)
                {
                    result = Resources.SaxoBank.LocalizedText18();
                    zalneBex.Logger.DFSaxo.Error("[GetOrderFill] " + result);
                    return false;
                }

                volume = fillContext.Order.FilledQuantity;

                // Both Filled and Partial count as success. A partial fill of 3 out of 10 returns
                // true with volume 3.
                if ((fillContext.Order.Status != DataFeed.OrderStatus.Filled) && (fillContext.Order.Status != DataFeed.OrderStatus.Partial))
                {
                    result = Resources.SaxoBank.LocalizedText16();
                    zalneBex.Logger.DFSaxo.Error("[GetOrderFill] " + result);
                    return false;
                }

                zalneBex.Logger.DFSaxo.Debug("[GetOrderFill] Order filled: " + fillContext.Order.ID);
            }
            catch (Exception ex)
            {
                zalneBex.Logger.DFSaxo.Error(ex);
                result = ex.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Collects broker parameters in priority order: the order's own, then the request's, then
        /// the symbol selection's. It returns the first Account that is not null. For example, if
        /// the order's Account is null and the request's is "A", the result is "A". It returns an
        /// empty string when no source has an account, and the caller treats that as failure.
        /// </summary>
        private static string GetAccount(SingleRealMarketOrder realMarketOrder)
        {
            var account = default(BrokerOrderParameters);
            var brokerOrderParameters = new List<BrokerOrderParameters>();

            if (realMarketOrder.BrokerParameters != null)
            {
                brokerOrderParameters.Add(realMarketOrder.BrokerParameters);
            }

            if (realMarketOrder.Request != null)
            {
                if (realMarketOrder.Request.BrokerParameters != null)
                {
                    brokerOrderParameters.Add(realMarketOrder.Request.BrokerParameters);
                }

                if ((realMarketOrder.Request.SymbolSelection != null) && (realMarketOrder.Request.SymbolSelection.BrokerOrderParameters != null))
                {
                    brokerOrderParameters.Add(realMarketOrder.Request.SymbolSelection.BrokerOrderParameters);
                }
            }

            account = brokerOrderParameters.FirstOrDefault(x => x.Account != null);
            if (account != null)
            {
                return account.Account;
            }

            return string.Empty;
        }

        public ctlBasePortfolio GetPortfolioControl()
        {
            return null;
        }
    }
}
