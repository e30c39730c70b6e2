/*
 * Interprets one raw feed message for a session and applies it to order state. A message
 * containing a marker string is a control line: the header before its first '|' decides whether a
 * formatted text is queued and passed to the message callback, or whether the text after the '|'
 * becomes the session's endpoint. Any other message must split into exactly 34 fields. It is
 * matched by order id against the static Session's order map, or a new order is built from a
 * pending request; the status code then sets status and fill fields, and a status notification is
 * fired. Messages that end without a notification are logged at info level.
 */
using System;
using System.Globalization;
using DataFeed;

namespace OrderFeed
{
    internal sealed partial class FeedSession
    {
        private static void ProcessMessage(FeedSession session, string message, string[] fields)
        {
            // Set only just before FireOrderStatusNotification; the info log at the end depends on
            // it, so control messages, bad lengths, unknown ids and exceptions all reach that log.
            bool notified = false;
            // Both the passed session and the static Session must exist, because endpoint writes
            // go to the first while order lookups and notifications use the second; this early
            // return also skips every log line below.
            if (session == null || Session == null)
            {
                return;
            }
            // Every message is written to the debug log before any parsing.
            zalneBex.Logger.DFObbeno.Debug(Guard.DecodeString(1704878882, typeof(SymbolSelectionForm.ShowOnlyOptionsState), null, 7) + message);
            if (message.IndexOf(BrokerSymbolSelectionWindow.ResolveCachedStringA(typeof(FeedSession.TickBuffer), 6, 548266145)) != -1)
            {
                string header = message.Substring(0, message.IndexOf('|')).Replace(PriceQuote.DecodeString(1267797312, 0, 1), Guard.DecodeString(1704879387, typeof(Obbeno.Obbeno.OrderEditContext), null, 4));
                if (header == PriceQuote.DecodeString(1267797325, 0, 9))
                {
                    // Only the text after the last '|' is parsed and formatted; the result is
                    // queued even when no callback is subscribed, and the same string goes to the
                    // callback.
                    string text = string.Format(Guard.DecodeString(1704878889, typeof(MarketOrderForm), null, 2), IntTable.ParseValue(message.Substring(message.LastIndexOf('|') + 1).Replace(SymbolDetailsPanel.DecodeString(message, 769082321, 4, 5), Guard.DecodeString(1704879386, typeof(Obbeno.Obbeno.MessageEntry), null, 5))));
                    PendingMessages.Enqueue(text);
                    MessageCallback?.Invoke(session, text);
                }
                else
                {
                    // Any other header stores everything after the first '|' as the endpoint, with
                    // one substring replaced.
                    session.endpoint = message.Substring(message.IndexOf('|') + 1).Replace(SymbolDetailsPanel.DecodeString(message, 769082871, 6, 28), Guard.DecodeString(1704879385, typeof(ColorHelper.Palette), null, 6));
                }
            }
            else if (fields.Length == 34)
            {
                // A parsing or update failure is logged with the raw message instead of
                // propagating, and the info log still follows because notified stays false.
                try
                {
                    string messageType = fields[2];
                    string orderId = fields[3];
                    DateTime orderTime;
                    // The parse result is ignored, so a malformed date leaves orderTime at
                    // DateTime.MinValue, and that value is still stored as RequestDateTime.
                    DateTime.TryParseExact(fields[10], SymbolDetailsPanel.DecodeString(message, 769082281, 6, 22), new CultureInfo(BrokerSymbolSelectionWindow.ResolveCachedStringA(typeof(Obbeno.Obbeno.DateContext), 2, 548267628)), DateTimeStyles.None, out orderTime);
                    string action = fields[11];
                    double field12Value;
                    if (double.TryParse(fields[12], NumberStyles.Any, CultureInfo.InvariantCulture, out field12Value) == false)
                    {
                        field12Value = 0;
                    }
                    double filledQuantity;
                    // Field 14 is the filled quantity used by the fill branches; an unparsable
                    // value counts as 0.
                    if (double.TryParse(fields[14], NumberStyles.Any, CultureInfo.InvariantCulture, out filledQuantity) == false)
                    {
                        filledQuantity = 0;
                    }
                    double field17Value;
                    double.TryParse(fields[17], NumberStyles.Any, CultureInfo.InvariantCulture, out field17Value);
                    double filledPrice;
                    // Field 18 is the fill price; when parsing fails TryParse leaves it at 0.
                    double.TryParse(fields[18], NumberStyles.Any, CultureInfo.InvariantCulture, out filledPrice);
                    DateTime field20Value;
                    DateTime.TryParseExact(fields[20], SymbolDetailsPanel.DecodeString(message, 769082287, 0, 19), new CultureInfo(BrokerSymbolSelectionWindow.ResolveCachedStringA(typeof(Obbeno.Obbeno.TimeContext), 1, 548267631)), DateTimeStyles.None, out field20Value);
                    double field21Value;
                    double.TryParse(fields[21], NumberStyles.Any, CultureInfo.InvariantCulture, out field21Value);
                    double field22Value;
                    double.TryParse(fields[22], NumberStyles.Any, CultureInfo.InvariantCulture, out field22Value);
                    // Field 23 selects the status branch below; matching is by exact string
                    // comparison.
                    string statusCode = fields[23];
                    double field26Value;
                    double.TryParse(fields[26], NumberStyles.Any, CultureInfo.InvariantCulture, out field26Value);
                    double field27Value;
                    double.TryParse(fields[27], NumberStyles.Any, CultureInfo.InvariantCulture, out field27Value);
                    double field32Value;
                    if (double.TryParse(fields[32], NumberStyles.Any, CultureInfo.InvariantCulture, out field32Value) == false)
                    {
                        field32Value = 0;
                    }

                    SingleRealMarketOrder order;
                    // A known order is preferred; only when the id is absent is a pending request
                    // looked up.
                    Session.m_OrderMap.TryGetValue(orderId, out order);
                    if (order == null)
                    {
                        OrderRequest request;
                        Session.m_OrderRequests.TryGetValue(orderId, out request);
                        if (request != null)
                        {
                            // The new order starts as Unknown so that an acceptance message can
                            // promote it to Accepted.
                            order = new SingleRealMarketOrder
                            {
                                OrderId = orderId,
                                RequestQuantity = request.Quantity,
                                Side = request.Side,
                                Status = OrderStatus.Unknown,
                                Symbol = request.Symbol,
                                OrderRequest = request
                            };
                            if (request.StopPrice.HasValue == true)
                            {
                                order.RequestPrice = null;
                                order.RequestTrigger = request.StopPrice;
                            }
                            // This check runs after the stop check, so a request with both prices
                            // ends with RequestPrice set to the limit and no trigger.
                            if (request.LimitPrice.HasValue == true)
                            {
                                order.RequestPrice = request.LimitPrice;
                                order.RequestTrigger = null;
                            }
                        }
                    }
                    // An id with neither an order nor a request is dropped here and reaches only
                    // the info log.
                    if (order != null)
                    {
                        // Closed orders ignore further updates; this return also bypasses the
                        // final info log.
                        if (order.IsClosed == true)
                        {
                            return;
                        }
                        order.RequestDateTime = orderTime;
                        if (statusCode == "A" || statusCode == PriceQuote.DecodeString(1267796646, 5, 8))
                        {
                            // Acceptance only promotes from Unknown, so a late acceptance cannot
                            // pull a partly or fully filled order back.
                            if (order.Status == OrderStatus.Unknown)
                            {
                                order.Status = OrderStatus.Accepted;
                            }
                        }
                        else if (statusCode == "C" || statusCode == Guard.DecodeString(1704878941, typeof(MainForm.FormCreator), null, 6))
                        {
                            order.Status = OrderStatus.Cancelled;
                        }
                        else if (statusCode == "D" || statusCode == PriceQuote.DecodeString(1267796655, 2, 5))
                        {
                            // A rejection clears any recorded fill quantity.
                            order.FilledQuantity = 0;
                            order.Status = OrderStatus.Rejected;
                        }
                        else if (statusCode == "S" || statusCode == BrokerSymbolSelectionWindow.ResolveCachedStringA(typeof(MainForm.MessageContext), 2, 548267668))
                        {
                            // For one action value this status means cancellation, unless the
                            // order was already marked Executed.
                            if (action == BrokerSymbolSelectionWindow.ResolveCachedStringB(2, 'Ù', 275942667))
                            {
                                if (order.Status != OrderStatus.Executed)
                                {
                                    order.Status = OrderStatus.Cancelled;
                                }
                            }
                            else
                            {
                                // Math.Max keeps the fill quantity from shrinking on out-of-order
                                // messages, and the int cast truncates. With 100 requested, a fill
                                // of 40 gives PartiallyFilled, a later 100 gives Filled, and a
                                // stale 40 afterwards still leaves 100 and Filled.
                                order.FilledQuantity = (int)Math.Max(order.FilledQuantity, filledQuantity);
                                order.FilledPrice = filledPrice;
                                if (order.FilledQuantity >= order.RequestQuantity)
                                {
                                    order.Status = OrderStatus.Filled;
                                }
                                else
                                {
                                    order.Status = OrderStatus.PartiallyFilled;
                                }
                                // The fill time comes from the local clock, not from any message
                                // field.
                                order.FilledDateTime = DateTime.Now;
                            }
                        }
                        else if (statusCode == BrokerSymbolSelectionWindow.ResolveCachedStringB(8, 'S', 275942902))
                        {
                            // This status never marks an order Filled; if the quantity stays 0 the
                            // previous status is kept.
                            order.FilledQuantity = (int)Math.Max(order.FilledQuantity, filledQuantity);
                            order.FilledPrice = filledPrice;
                            if (order.FilledQuantity != 0)
                            {
                                order.Status = OrderStatus.PartiallyFilled;
                            }
                        }
                        else if (statusCode == SymbolDetailsPanel.DecodeString(message, 769082849, 8, 23))
                        {
                            // Only one message type applies here; the quantity is assigned
                            // directly without Math.Max, so it can go below an earlier value.
                            if (messageType == PriceQuote.DecodeString(1267796638, 6, 14))
                            {
                                order.FilledQuantity = (int)filledQuantity;
                                order.FilledPrice = filledPrice;
                                order.Status = OrderStatus.Executed;
                                order.FilledDateTime = DateTime.Now;
                            }
                        }
                        // The notification fires for every matched open order, even when no status
                        // branch matched and only RequestDateTime changed.
                        notified = true;
                        Session.FireOrderStatusNotification(order);
                    }
                }
                catch (Exception ex)
                {
                    // The raw message is formatted into the error text and the exception is passed
                    // along with it.
                    zalneBex.Logger.DFObbeno.Error(string.Format(SymbolDetailsPanel.DecodeString(null, 769082902, 5, 7), message), ex);
                }
            }
            else
            {
                // Messages without the marker and without exactly 34 fields are logged as errors
                // and never touch any order.
                zalneBex.Logger.DFObbeno.Error(SymbolDetailsPanel.DecodeString(message, 769082973, 8, 5));
            }
            if (notified == false)
            {
                zalneBex.Logger.DFObbeno.Info(Guard.DecodeString(1704878955, typeof(Obbeno.Obbeno.LogContext), null, 7) + message);
            }
        }
    }
}
