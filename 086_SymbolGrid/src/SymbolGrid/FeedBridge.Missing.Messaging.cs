using System;
using System.Collections.Concurrent;
using System.Globalization;
using DataFeed;
using zalneBex;

// FeedBridge's separators and its two order-line handlers (its SendLoop: SendMessage for Outgoing lines, ProcessMessage for Incoming lines)
// and the feed's order maps they read, which no file holds: written from their twins, ClientSession.5 ApplyOrderMessage
// (SendMessage: the 44-field order line) and ClientSession.4 ProcessExecutionReport / FeedSession.3 ProcessMessage
// (ProcessMessage: the 34-field execution line), with 038's order names. The string tables the decoders read are not in
// the source: the decoders give no text.

namespace SymbolGrid
{
    internal sealed partial class FeedBridge
    {
        // The line and band separators the loop and HandleMessage split on, which nothing set (a null separator splits
        // on white space): as the twins' type initializers set them (ClientSession, FeedSession).
        static FeedBridge()
        {
            DashSeparator = new char[] { '-' };
            PipeSeparator = new char[] { '|' };
        }

        private static void SendMessage(FeedBridge bridge, string message, string[] fields)
        {
            bool notified = false;
            if (bridge == null || Client == null)
                return;
            Logger.DFObbeno.Debug(CollectionChecks.GetString(1, 1, 1841839919, 1) + message);
            if (message.IndexOf(Obbeno.Resources.Obbeno.GetString(1123797180, 5, '\u0005', 5)) != -1)
            {
                if (message.Substring(0, message.IndexOf('|')).Replace(CollectionChecks.GetString(5, 0, 466516342, 5), CollectionChecks.GetString(6, 18, 361906410, 10)) != CollectionChecks.GetString(6, 0, 466516234, 6))
                {
                    string text = string.Format(CollectionChecks.GetString(6, 0, 1841839787, 6), message.Substring(message.LastIndexOf('|') + 1).Replace(CollectionChecks.GetString(4, 0, 1841838975, 4), CollectionChecks.GetString(0, 9, 361906412, 4)));
                    OutgoingMessages.Enqueue(text);
                    MessageCallback?.Invoke(bridge, text);
                }
                else
                {
                    bridge.Data.Message = message.Substring(message.IndexOf('|') + 1).Replace(CollectionChecks.GetString(1, 18, 1413243400, 1), CollectionChecks.GetString(4, 3, 361906408, 6));
                }
            }
            else if (fields.Length >= 44)
            {
                try
                {
                    string orderKey = fields[2];
                    DateTime orderTime;
                    DateTime.TryParseExact(fields[16], CollectionChecks.GetString(1, 0, 1841838948, 1), new CultureInfo(CollectionChecks.GetString(0, 0, 466517345, 0)), DateTimeStyles.None, out orderTime);
                    string orderState = fields[18];
                    // The protocol version moves the broker id and error text: above 1 at fields 31 and 34, else 35 and 38.
                    bool newer = Client.GetProtocolVersion() > 1;
                    string brokerOrderId = fields[newer ? 31 : 35];
                    string errorText = fields[newer ? 34 : 38];

                    SingleRealMarketOrder order;
                    OrderRequest request;
                    Client.m_OrderMap.TryGetValue(orderKey, out order);
                    if (order == null && Client.m_OrderRequests.TryGetValue(orderKey, out request) && request != null)
                    {
                        order = OrderFromRequest(request);
                        order.TriggerID = orderKey;
                    }

                    if (order == null)
                    {
                        Logger.DFObbeno.Error(CollectionChecks.GetString(1, 0, 466517443, 1) + orderKey);
                    }
                    else
                    {
                        if (IsClosed(order))
                            return;
                        if (!string.IsNullOrWhiteSpace(brokerOrderId) && brokerOrderId != CollectionChecks.GetString(3, 0, 1841838356, 3) && brokerOrderId != CollectionChecks.GetString(1, 6, 1413244902, 1))
                        {
                            Logger.DFObbeno.Debug(string.Concat(CollectionChecks.GetString(5, 0, 466517286, 5), orderKey, CollectionChecks.GetString(8, 27, 361907613, 6), brokerOrderId));
                            // The order is also kept under the broker's id, and its pending request with it.
                            Client.m_OrderMap.TryAdd(brokerOrderId, order);
                            OrderRequest held;
                            if (Client.m_OrderRequests.TryGetValue(orderKey, out held) && held != null)
                                Client.m_OrderRequests.AddOrUpdate(brokerOrderId, held, (key, existing) => held);
                            order.OrderID = brokerOrderId;
                            order.RequestDateTime = orderTime;
                        }

                        if (!string.IsNullOrWhiteSpace(errorText) && errorText != CollectionChecks.GetString(0, 29, 1413243485, 0) && errorText != CollectionChecks.GetString(1, 0, 1841839933, 1))
                        {
                            order.Status = OrderStatus.NoExec;
                            order.FilledPrice = 0d;
                            order.FilledQuantity = 0d;
                            Logger.DFObbeno.Error(errorText);
                        }
                        else
                        {
                            order.FilledPrice = 0d;
                            if (orderState == "A" || orderState == CollectionChecks.GetString(6, 9, 1413243399, 6))
                            {
                                order.Status = OrderStatus.InBook;
                            }
                            else if (orderState == "C" || orderState == CollectionChecks.GetString(4, 0, 1841839769, 4))
                            {
                                order.FilledQuantity = 0d;
                                order.Status = OrderStatus.Cancelled;
                            }
                            else if (orderState == CollectionChecks.GetString(5, 16, 361907637, 8))
                            {
                                order.FilledQuantity = 0d;
                                order.Status = OrderStatus.NoExec;
                            }
                            else if (orderState == "D")
                            {
                                order.Status = OrderStatus.Filled;
                                order.FilledDateTime = DateTime.Now;
                            }
                            else if (orderState == "S")
                            {
                                if (order.FilledQuantity == 0d)
                                {
                                    order.Status = OrderStatus.InBook;
                                }
                                else
                                {
                                    order.Status = order.FilledQuantity >= order.RequestQuantity ? OrderStatus.Filled : OrderStatus.Partial;
                                    order.FilledDateTime = DateTime.Now;
                                }
                            }
                        }

                        notified = true;
                        Client.FireOrderStatusNotification(order);
                    }
                }
                catch (Exception ex)
                {
                    Logger.DFObbeno.Error(string.Format(CollectionChecks.GetString(2, 0, 1123797597, 2), message), ex);
                }
            }
            else
            {
                Logger.DFObbeno.Error(CollectionChecks.GetString(1, 0, 1841839876, 1));
            }

            if (!notified)
                Logger.DFObbeno.Info(CollectionChecks.GetString(7, 0, 466517391, 7) + message);
        }

        private static void ProcessMessage(FeedBridge bridge, string message, string[] fields)
        {
            bool processed = false;
            if (bridge == null || Client == null)
                return;
            Logger.DFObbeno.Info("Recieved: " + message);
            if (message.IndexOf(Obbeno.Resources.Obbeno.GetString(1123797183, 6, '\u0006', 6)) != -1)
            {
                if (message.Substring(0, message.IndexOf('|')).Replace(CollectionChecks.GetString(7, 0, 466516340, 7), CollectionChecks.GetString(3, 3, 361906415, 10)) == CollectionChecks.GetString(8, 0, 466516228, 8))
                {
                    string text = string.Format(CollectionChecks.GetString(4, 0, 1841839785, 4), message.Substring(message.LastIndexOf('|') + 1).Replace(CollectionChecks.GetString(8, 0, 1841838963, 8), CollectionChecks.GetString(3, 16, 361906415, 0)));
                    OutgoingMessages.Enqueue(text);
                    MessageCallback?.Invoke(bridge, text);
                }
                else
                {
                    bridge.Data.Message = message.Substring(message.IndexOf('|') + 1).Replace(CollectionChecks.GetString(5, 1, 1413243404, 1), CollectionChecks.GetString(2, 17, 361906414, 7));
                }
            }
            else if (fields.Length == 34)
            {
                try
                {
                    string execType = fields[2];
                    string orderId = fields[3];
                    DateTime requestTime;
                    DateTime.TryParseExact(fields[10], "yyyyMMddHHmmss", new CultureInfo("en-US"), DateTimeStyles.None, out requestTime);
                    string orderKind = fields[11];
                    double quantity;
                    double.TryParse(fields[14], NumberStyles.Any, CultureInfo.InvariantCulture, out quantity);
                    double price;
                    double.TryParse(fields[18], NumberStyles.Any, CultureInfo.InvariantCulture, out price);
                    string status = fields[23];

                    SingleRealMarketOrder order;
                    OrderRequest request;
                    if (!Client.m_OrderMap.TryGetValue(orderId, out order) && Client.m_OrderRequests.TryGetValue(orderId, out request) && request != null)
                    {
                        order = OrderFromRequest(request);
                        order.OrderID = orderId;
                    }

                    if (order != null)
                    {
                        if (IsClosed(order))
                            return;
                        order.RequestDateTime = requestTime;
                        if (status == "A" || status == CollectionChecks.GetString(0, 0, 466517369, 0))
                        {
                            if (order.Status == OrderStatus.New)
                                order.Status = OrderStatus.InBook;
                        }
                        else if (status == "B" || status == CollectionChecks.GetString(0, 0, 1841839773, 0))
                        {
                            order.FilledQuantity = (int)Math.Max(order.FilledQuantity, quantity);
                            order.FilledPrice = price;
                            order.Status = order.FilledQuantity >= order.RequestQuantity ? OrderStatus.Filled : OrderStatus.Partial;
                            order.FilledDateTime = DateTime.Now;
                        }
                        else if (status == "C" || status == CollectionChecks.GetString(7, 24, 1413243398, 7))
                        {
                            if (order.Status != OrderStatus.PartialAndConcluded)
                                order.Status = OrderStatus.Cancelled;
                        }
                        else if (status == "D" || status == CollectionChecks.GetString(4, 0, 1123797902, 4))
                        {
                            order.Status = OrderStatus.Cancelled;
                        }
                        else if (status == "S")
                        {
                            if (orderKind == CollectionChecks.GetString(6, 0, 466517362, 6))
                            {
                                if (execType == CollectionChecks.GetString(2, 20, 361907621, 8))
                                {
                                    order.FilledQuantity = (int)Math.Max(order.FilledQuantity, quantity);
                                    order.FilledPrice = price;
                                    order.FilledDateTime = DateTime.Now;
                                }
                            }
                            else if (order.FilledQuantity != 0d)
                            {
                                order.Status = OrderStatus.Partial;
                            }
                        }
                        else if (status == CollectionChecks.GetString(2, 23, 361907634, 5))
                        {
                            order.FilledQuantity = 0d;
                            order.Status = OrderStatus.Error;
                        }
                        else if (status == CollectionChecks.GetString(3, 1, 1413243448, 3))
                        {
                            // Expiry (the twin's Expired): the order ends with the fill as reported.
                            order.FilledQuantity = (int)quantity;
                            order.FilledPrice = price;
                            order.Status = OrderStatus.PartialAndConcluded;
                            order.FilledDateTime = DateTime.Now;
                        }

                        processed = true;
                        Client.FireOrderStatusNotification(order);
                    }
                }
                catch (Exception ex)
                {
                    Logger.DFObbeno.Error(string.Format("Unable to process message due to exception: {0}", message), ex);
                }
            }
            else
            {
                Logger.DFObbeno.Error("Couldn't process message due to: missing tokens");
            }

            if (!processed)
                Logger.DFObbeno.Info("Unable to process message: " + message);
        }

        // A first line for a pending request makes its order (both twins): a new order with the request's quantity, side
        // and symbol; prices are rounded, so one below 0.5 counts as absent, and a limit wins over a stop.
        private static SingleRealMarketOrder OrderFromRequest(OrderRequest request)
        {
            SingleRealMarketOrder order = new SingleRealMarketOrder
            {
                RequestDateTime = DateTime.Now,
                RequestQuantity = request.Quantity,
                RequestSide = request.Side,
                Status = OrderStatus.New,
                Symbol = request.SymbolSelection,
                Request = request
            };
            if (Math.Round(request.StopPrice ?? 0d) > double.Epsilon)
            {
                order.RequestPrice = null;
                order.RequestTrigger = request.StopPrice;
            }
            if (Math.Round(request.LimitPrice ?? 0d) > double.Epsilon)
            {
                order.RequestPrice = request.LimitPrice;
                order.RequestTrigger = null;
            }
            return order;
        }

        // An order that is done takes no more lines (the twins' IsActive / IsClosed): the final states as 027's trades read them.
        private static bool IsClosed(SingleRealMarketOrder order)
            => order.Status == OrderStatus.Filled || order.Status == OrderStatus.Cancelled || order.Status == OrderStatus.NoExec || order.Status == OrderStatus.PartialAndConcluded;
    }
}

namespace Obbeno
{
    public partial class Obbeno
    {
        // The feed's orders the bridge's order lines update (FeedBridge.SendMessage, ProcessMessage; the twins read them on
        // the feed): the orders by order id (and broker id), the pending requests by the same ids, and the status event.
        internal readonly ConcurrentDictionary<string, SingleRealMarketOrder> m_OrderMap = new ConcurrentDictionary<string, SingleRealMarketOrder>();
        internal readonly ConcurrentDictionary<string, OrderRequest> m_OrderRequests = new ConcurrentDictionary<string, OrderRequest>();

        internal void FireOrderStatusNotification(RealMarketOrder order) => OnOrderStatusNotification?.Invoke(this, order);
    }
}
