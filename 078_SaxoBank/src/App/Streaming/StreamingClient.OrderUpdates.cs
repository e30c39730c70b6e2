/*
 * Applies streamed order activity and trade messages from the broker feed to the app. Order
 * updates are queued until the feed's orders are loaded. After that, each update is cached by
 * order ID and merged into the matching feed order, with quantity, price and status mapped onto
 * the feed's own types. OrderStatusChanged is raised only when something actually changed, and
 * OrderCompleted can also be raised for fill statuses. Trade message payloads arrive as a JSON
 * array; each element is read once to find its type, read again as the matching subtype, and
 * passed to ShowTradeMessage. Both methods log any exception and do not rethrow it.
 */
using System;
using System.Collections;
using DataFeed;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SaxoBank;

namespace App.Streaming;

internal sealed partial class StreamingClient : IDisposable
{
    /// <summary>
    /// Merges one activity update into the feed order with the same ID. Each field that differs
    /// sets changed, so listeners are notified at most once per update, after all fields have been
    /// applied.
    /// </summary>
    private void ProcessOrderUpdate(ActivityOrderResponse c)
    {
        try
        {
            object oldBarItem = null;
            RealMarketOrder vault = null;

            if (this.session.Feed == null)
                return;
            if (this.session.Feed.orders == null)
                return;
            if (c == null)
                return;

            if (string.IsNullOrEmpty(c.OrderID))
                return;

            // Updates that arrive before the order list is loaded are queued instead of applied,
            // since there is no order yet to match them against.
            if (!this.session.Feed.OrdersLoaded.Value)
            {
                this.session.PendingOrderUpdates.Enqueue(c);
                return;
            }

            // Stores the latest response for each order ID, replacing any earlier one; the
            // returned value is then checked and used in place of c.
            oldBarItem = this.orderResponses.AddOrUpdate(
                c.OrderID,
                c,
                (key, existing) => c
            );

            if (!(oldBarItem is ActivityOrderResponse))
                return;

            if (((ActivityOrderResponse)oldBarItem).OrderID != c.OrderID)
                return;

            c = oldBarItem as ActivityOrderResponse;

            // An update whose ID is not in the feed's order map ends here, after it has been
            // cached.
            if (!this.session.Feed.orders.TryGetValue(c.OrderID, out vault))
                return;

            // One timestamp is shared, so quantity and price changes in the same update get the
            // same fill time.
            DateTime now = DateTime.Now;
            bool changed = false;

            if (c.FilledAmount.HasValue)
            {
                // The sign is dropped, so a filled amount of -50 is stored as 50. Differences no
                // larger than double.Epsilon count as equal.
                double filledQuantity = Convert.ToDouble(Math.Abs(c.FilledAmount.Value));

                if (Math.Abs(filledQuantity - vault.FilledQuantity) > double.Epsilon)
                {
                    vault.FilledQuantity = filledQuantity;
                    vault.FilledDateTime = now;
                    changed = true;
                }
            }

            if (c.AveragePrice.HasValue)
            {
                double averagePrice = Convert.ToDouble(c.AveragePrice.Value);

                if (Math.Abs(averagePrice - vault.FilledPrice) > double.Epsilon)
                {
                    vault.FilledPrice = averagePrice;
                    vault.FilledDateTime = now;
                    changed = true;
                }
            }

            if (c.Status.HasValue)
            {
                switch (c.Status.Value)
                {
                    case SaxoBank.OrderStatus.Cancelled:
                        if (vault.Status != DataFeed.OrderStatus.Cancelled)
                        {
                            vault.Status = DataFeed.OrderStatus.Cancelled;
                            changed = true;
                        }
                        break;

                    // Expired has no status of its own in the feed and is shown as Cancelled.
                    case SaxoBank.OrderStatus.Expired:
                        if (vault.Status != DataFeed.OrderStatus.Cancelled)
                        {
                            vault.Status = DataFeed.OrderStatus.Cancelled;
                            changed = true;
                        }
                        break;

                    // A single fill event marks the order Partial.
                    case SaxoBank.OrderStatus.Fill:
                        if (vault.Status != DataFeed.OrderStatus.Partial)
                        {
                            vault.Status = DataFeed.OrderStatus.Partial;
                            changed = true;
                        }
                        break;

                    case SaxoBank.OrderStatus.Filled:
                    case SaxoBank.OrderStatus.FinalFill:
                        // This uses the filled quantity already updated above. With 100 requested,
                        // 100 filled gives Filled and 40 filled gives Partial. A Filled status
                        // with zero filled quantity is also treated as complete.
                        bool isComplete =
                            (c.Status.Value == SaxoBank.OrderStatus.Filled && Math.Abs(vault.FilledQuantity) < double.Epsilon)
                            || Math.Abs(vault.FilledQuantity - vault.RequestQuantity) < double.Epsilon;

                        if (isComplete)
                        {
                            if (vault.Status != DataFeed.OrderStatus.Filled)
                            {
                                vault.Status = DataFeed.OrderStatus.Filled;
                                changed = true;
                            }
                        }
                        else if (vault.Status != DataFeed.OrderStatus.Partial)
                        {
                            vault.Status = DataFeed.OrderStatus.Partial;
                            changed = true;
                        }

                        // Here changed also covers quantity or price changes made earlier in this
                        // update, so OrderCompleted can fire when the result is Partial.
                        if (changed)
                        {
                            this.OrderCompleted?.Invoke(this, vault.ID);
                        }
                        break;

                    case SaxoBank.OrderStatus.NotWorking:
                        if (vault.Status != DataFeed.OrderStatus.NoExec)
                        {
                            vault.Status = DataFeed.OrderStatus.NoExec;
                            // Sets the reject reason text for an order the broker reports as not
                            // working.
                            vault.RejectedReason = NotBookedDetailPanel.DecodeString(null, 4, 15, 226540816);
                            changed = true;
                        }
                        break;

                    case SaxoBank.OrderStatus.Placed:
                    case SaxoBank.OrderStatus.Changed:
                    case SaxoBank.OrderStatus.Parked:
                        // Only an order still Editing or Created moves to InBook; an order already
                        // Partial or Filled keeps its status.
                        if (vault.Status == DataFeed.OrderStatus.Editing || vault.Status == DataFeed.OrderStatus.Created)
                        {
                            vault.Status = DataFeed.OrderStatus.InBook;
                            changed = true;
                        }
                        break;
                }
            }

            if (changed)
            {
                this.OrderStatusChanged?.Invoke(this.session.Feed, vault);
            }
        }
        catch (Exception ex)
        {
            // The exception is logged and not rethrown, so it does not reach the caller.
            zalneBex.Logger.DFSaxo.Error(ex);
        }
    }

    /// <summary>
    /// Parses a JSON array of trade messages and shows each one in turn. A null or empty string
    /// does nothing, and the ref string is not reassigned here.
    /// </summary>
    private void ParseTradeMessages(ref string c)
    {
        try
        {
            if (string.IsNullOrEmpty(c))
                return;

            IEnumerable arrayOrders = null;

            try
            {
                arrayOrders = JsonConvert.DeserializeObject<JArray>(c);
            }
            catch
            {
                arrayOrders = null;

                // A payload that is not a JSON array is logged with its raw text, and the whole
                // payload is skipped.
                zalneBex.Logger.DFSaxo.ErrorFormat("{0}{1}", NotBookedDetailPanel.DecodeString(null, 0, 1, 226540846), c);
            }

            if (arrayOrders != null)
            {
                foreach (var iter in (JArray)arrayOrders)
                {
                    object atItem = null;

                    try
                    {
                        // The element is first read as the base type only to learn its
                        // MessageType; an element that fails to convert is skipped.
                        atItem = iter.ToObject<TradeMessageResponse>();
                    }
                    catch
                    {
                        continue;
                    }

                    // An element that converts to null, or that has no MessageType, ends
                    // processing of the remaining elements.
                    if (!(atItem is TradeMessageResponse))
                        return;

                    if (((TradeMessageResponse)atItem).MessageType == null)
                        return;

                    var messageType = ((TradeMessageResponse)atItem).MessageType;
                    var vrefVar = messageType.Value;

                    // Known types are read again as their subtype so that ShowTradeMessage gets
                    // their full fields. If that conversion fails, the element is skipped; any
                    // other type is shown as the base object.
                    switch (vrefVar)
                    {
                        case TradeMessageType.AccountDepreciation:

                            try
                            {
                                atItem = iter.ToObject<TradeMessageResponseAccountDepreciation>();
                            }
                            catch
                            {
                                continue;
                            }

                            break;
                        case TradeMessageType.PositionDepreciation:

                            try
                            {
                                atItem = iter.ToObject<TradeMessageResponsePositionDepreciation>();
                            }
                            catch
                            {
                                continue;
                            }

                            break;
                        case TradeMessageType.PriceAlert:

                            try
                            {
                                atItem = iter.ToObject<TradeMessageResponsePriceAlert>();
                            }
                            catch
                            {
                                continue;
                            }

                            break;
                        case TradeMessageType.TradeConfirmation:

                            try
                            {
                                atItem = iter.ToObject<TradeMessageResponseTradeConfirmation>();
                            }
                            catch
                            {
                                continue;
                            }
                            break;
                    }

                    this.ShowTradeMessage((TradeMessageResponse)atItem);
                }
            }
        }
        catch (Exception ex)
        {
            zalneBex.Logger.DFSaxo.Error(ex);
        }
    }
}
