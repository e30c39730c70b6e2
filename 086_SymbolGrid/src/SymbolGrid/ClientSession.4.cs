/*
 * Handles one execution report for a client session: it logs the raw message, then takes one of
 * two paths. If a marker substring is found, the text before the first '|' picks between queuing
 * and announcing a formatted payload, or storing the remainder in the session's bq. Otherwise a
 * 34-token report updates the fill and status of an order, which is found in
 * ActiveClient.m_OrderMap or built from the matching m_OrderRequests entry, and then passed to
 * FireOrderStatusNotification. Any path that reaches the end without marking the message processed
 * logs it again as unprocessed.
 */
using zalneBex;
using DataFeed;
using System;
using System.Globalization;

namespace SymbolGrid
{
    internal sealed partial class ClientSession
    {
        /// <summary>
        /// Returns at once, without any logging, when session or the static ActiveClient is null.
        /// </summary>
        private static void ProcessExecutionReport(ClientSession session, string message, string[] tokens)
        {
            // Only the order branch sets this. Every path that reaches the end without it logs the
            // raw message as unprocessed, and that includes the marker branch and caught
            // exceptions.
            bool processed = false;
            if (session == null || ActiveClient == null)
                return;
            Logger.DFObbeno.Info("Recieved: " + message);
            if (message.IndexOf(Obbeno.Properties.Resources.Ⴓ(message, 1123797183, 6)) != -1)
            {
                // The header is everything before the first '|', after a substitution is applied.
                // For "X|Y|Z" the header is "X".
                string header = message.Substring(0, message.IndexOf('|'))
                    .Replace(StringTable.DecodeString(null, typeof(SymbolGridControl), 466516340, 7), Messages.Ⴃ(3, 3, 361906415, 10));
                if (header == StringTable.DecodeString(null, typeof(SymbolSelectionForm.HandlerCache), 466516228, 8))
                {
                    // The payload is taken after the last '|', so for "X|Y|Z" it is "Z". That text
                    // is converted, then formatted, then queued and passed to any subscribed
                    // handler.
                    string text = string.Format(LineSplitter.DecodeString(4, typeof(ByteTableThird), 1841839785),
                        ByteTables.ႣႷ(message.Substring(message.LastIndexOf('|') + 1)
                            .Replace(LineSplitter.DecodeString(8, typeof(Obbeno.Obbeno.l), 1841838963), Messages.Ⴃ(3, 16, 361906415, 0))));
                    PendingMessages.Enqueue(text);
                    // The handler is copied to a local before the null check so that an
                    // unsubscribe between the check and the call cannot leave it null.
                    MessageHandler handler = Ⴅ;
                    if (handler != null)
                        handler.Invoke(session, text);
                }
                else
                {
                    // For other headers, everything after the first '|' is kept, so for "X|Y|Z"
                    // the session stores "Y|Z".
                    session.bq = message.Substring(message.IndexOf('|') + 1)
                        .Replace(SymbolSelectionForm.DecodeString(5, 1, null, 1413243404), Messages.Ⴃ(2, 17, 361906414, 7));
                }
            }
            else if (tokens.Length == 34)
            {
                try
                {
                    string execType = tokens[2];
                    string orderId = tokens[3];
                    DateTime requestTime;
                    // Expects 14 digits running from year to second. If parsing fails, requestTime
                    // stays default(DateTime).
                    DateTime.TryParseExact(tokens[10], "yyyyMMddHHmmss", new CultureInfo("en-US"), DateTimeStyles.None, out requestTime);
                    string orderKind = tokens[11];
                    double quantity;
                    // If parsing fails, quantity is 0, and likewise price below.
                    double.TryParse(tokens[14], NumberStyles.Any, NumStyle.Eng, out quantity);
                    double price;
                    double.TryParse(tokens[18], NumberStyles.Any, NumStyle.Eng, out price);
                    string status = tokens[23];

                    SingleRealMarketOrder order;
                    if (!ActiveClient.m_OrderMap.TryGetValue(orderId, out order))
                    {
                        OrderRequest request;
                        // If no request matches, request stays null, order stays null, and the
                        // report falls through to the unprocessed log.
                        ActiveClient.m_OrderRequests.TryGetValue(orderId, out request);
                        if (request != null)
                        {
                            order = new SingleRealMarketOrder();
                            order.ID = orderId;
                            order.RequestQuantity = request.Quantity;
                            order.Side = request.Side;
                            order.Status = OrderStatus.PendingNew;
                            order.Symbol = Obbeno.Resources.Errors.ႳႠ(request, 871, 874);
                            order.OrderRequest = request;
                            if (BrokerOrderSelectionWindow.ComputeRoundedValue(request.StopPrice, 'ţ', 378) > double.Epsilon)
                            {
                                order.RequestPrice = new double?();
                                order.RequestTrigger = new double?(request.StopPrice);
                            }
                            // This check runs after the stop check. When both values exceed
                            // epsilon, the limit price wins and the trigger is cleared.
                            if (BrokerOrderSelectionWindow.ComputeRoundedValue(request.LimitPrice, 'ȭ', 564) > double.Epsilon)
                            {
                                order.RequestPrice = new double?(request.LimitPrice);
                                order.RequestTrigger = new double?();
                            }
                        }
                    }

                    if (order != null)
                    {
                        // Returns early when this check fails. That skips both the notification
                        // and the final unprocessed log.
                        if (!Messages.ႤႼ(order, 489, 432))
                            return;
                        order.RequestDateTime = requestTime;
                        // This status only promotes PendingNew to Pending. An order in any other
                        // state is left as it is.
                        if (status == "A"
                            || status == StringTable.DecodeString(null, typeof(ClientSession.ConfigMarker), 466517369, 0))
                        {
                            if (order.Status == OrderStatus.PendingNew)
                                order.Status = OrderStatus.Pending;
                        }
                        else if (status == "B"
                            || status == LineSplitter.DecodeString(0, typeof(Obbeno.Obbeno.j), 1841839773))
                        {
                            // Max keeps the fill from shrinking, and the int cast truncates it.
                            // With an existing fill of 100 and a report of 150.7, the fill becomes
                            // 150, and a RequestQuantity of 200 gives PartiallyFilled.
                            order.FilledQuantity = (double)(int)Math.Max(order.FilledQuantity, quantity);
                            order.FilledPrice = price;
                            if (order.FilledQuantity >= order.RequestQuantity)
                                order.Status = OrderStatus.Filled;
                            else
                                order.Status = OrderStatus.PartiallyFilled;
                            order.FilledDateTime = DateTime.Now;
                        }
                        else if (status == "C"
                            || status == SymbolSelectionForm.DecodeString(7, 24, null, 1413243398))
                        {
                            // An order that is already Expired stays Expired. The next status
                            // cancels unconditionally.
                            if (order.Status != OrderStatus.Expired)
                                order.Status = OrderStatus.Cancelled;
                        }
                        else if (status == "D"
                            || status == Obbeno.Properties.Resources.Ⴓ(null, 1123797902, 4))
                        {
                            order.Status = OrderStatus.Cancelled;
                        }
                        else if (status == "S")
                        {
                            // For the matching order kind and exec type, only the fill figures are
                            // updated and the status is not changed.
                            if (orderKind == StringTable.DecodeString(null, typeof(Obbeno.Obbeno.aa), 466517362, 6))
                            {
                                if (execType == Messages.Ⴃ(2, 20, 361907621, 8))
                                {
                                    order.FilledQuantity = (double)(int)Math.Max(order.FilledQuantity, quantity);
                                    order.FilledPrice = price;
                                    order.FilledDateTime = DateTime.Now;
                                }
                            }
                            else if (order.FilledQuantity != 0.0)
                            {
                                order.Status = OrderStatus.PartiallyFilled;
                            }
                        }
                        else if (status == Messages.Ⴃ(2, 23, 361907634, 5))
                        {
                            // This status resets the fill to zero and flags the order as an error.
                            order.FilledQuantity = 0.0;
                            order.Status = OrderStatus.Error;
                        }
                        else if (status == SymbolSelectionForm.DecodeString(3, 1, null, 1413243448))
                        {
                            // Here the quantity is taken as reported, truncated, with no Max
                            // against the earlier fill.
                            order.FilledQuantity = (double)(int)quantity;
                            order.FilledPrice = price;
                            order.Status = OrderStatus.Expired;
                            order.FilledDateTime = DateTime.Now;
                        }
                        // This is reached even when no status matched, so the order is still
                        // notified with only its RequestDateTime updated.
                        processed = true;
                        ActiveClient.FireOrderStatusNotification(order);
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged together with the raw message. Because processed
                    // stays false, the message is logged a second time at the end.
                    Logger.DFObbeno.Error(string.Format("Unable to process message due to exception: {0}", (object)message), ex);
                }
            }
            else
            {
                // Any token count other than 34 ends up here.
                Logger.DFObbeno.Error("Couldn't process message due to: missing tokens");
            }
            if (processed)
                return;
            Logger.DFObbeno.Info("Unable to process message: " + message);
        }
    }
}
