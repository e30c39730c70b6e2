/*
 * Runs the background side of a quote subscription connection. RunLoop polls the shared message
 * queue: messages whose reference ID starts with a looked-up prefix go to HandleMessage2, and all
 * others go to HandleMessage. When no message is waiting, RunLoop drains queued subscribe and
 * unsubscribe requests instead. HandleMessage2 treats its messages as control messages that are
 * either ignored, reset subscriptions, or close the socket, while HandleError logs a failure and
 * then either reconnects or closes the socket and tells the user.
 */
using DevComponents.DotNetBar;
using SaxoBank;
using SaxoBank.Resources;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SymbolSelection
{
    internal sealed partial class QuoteSubscriptionManager : IDisposable
    {
        /// <summary>
        /// Routes a control message by its normalized reference ID. The first matching text drops
        /// the message, the second resets subscriptions, and the third closes the socket. An ID
        /// matching none of the three is ignored.
        /// </summary>
        private void HandleMessage2(WebSocketMessage c)
        {
            if (c == null)
                return;
            string text = BenchmarkGridPanel.NormalizeString<string>(BenchmarkGridPanel.NormalizeString<string>(c.ReferenceID, 430, 497), 401, 463);
            if (text == MarketOrderPanel.GetCachedTextAlt(3, 'Ù', null, 410856701))
                return;
            if (text == AccountSettingsControl.LookupText(1, 3, 3L, 1524628282))
            {
                this.ResetSubscriptions(c);
                return;
            }
            if (text == GridHelpers.GetText(null, 0, 378716962))
                this.CloseSocket();
        }

        /// <summary>
        /// Re-issues every stream the server lists in the payload. A null payload or null ID list
        /// does nothing.
        /// </summary>
        private void ResetSubscriptions(WebSocketMessage c)
        {
            ResetSubscriptionsControlMessage resetSubscriptionsControlMessage = DeserializePayload<ResetSubscriptionsControlMessage>(c);
            if (resetSubscriptionsControlMessage == null || resetSubscriptionsControlMessage.TargetReferenceIDs == null)
                return;
            List<string> strings = new List<string>();
            foreach (string targetReferenceId in resetSubscriptionsControlMessage.TargetReferenceIDs)
            {
                // The positions, activities and trade-message streams are each matched against
                // their own request and reset by a dedicated method. Any ID that matches none of
                // them is kept for the price and multi-leg lookups below.
                if (activeSubscription.PositionsRequest != null && activeSubscription.PositionsRequest.ReferenceID == targetReferenceId)
                    ResetPositionsSubscription();
                else if (activeSubscription.ActivitiesRequest != null && activeSubscription.ActivitiesRequest.ReferenceID == targetReferenceId)
                    ResetActivitiesSubscription();
                else if (activeSubscription.TradeMessagesRequest != null && activeSubscription.TradeMessagesRequest.ReferenceID == targetReferenceId)
                    this.ResetTradeMessagesSubscription();
                else
                    strings.Add(targetReferenceId);
            }

            List<PriceSubscription> priceSubscriptionList = new List<PriceSubscription>();
            foreach (string str in strings)
            {
                string tarReferenceID = str;
                // Matches are gathered before RemoveSubscriptions runs, so the subscription
                // objects are still reachable afterwards for resending.
                PriceSubscription priceSubscription = Enumerable.FirstOrDefault(Enumerable.Select(subscriptions, (p => p.Value)), (x => x.GetReferenceId() == tarReferenceID));
                if (priceSubscription != null && priceSubscription.GetReferenceId() == tarReferenceID)
                    priceSubscriptionList.Add(priceSubscription);
            }

            RemoveSubscriptions(strings);
            foreach (PriceSubscription priceSubscription in priceSubscriptionList)
            {
                if (priceSubscription != null && priceSubscription.request != null)
                {
                    // The request gets a new reference ID before it is stored and resent, so the
                    // dictionary key and the outgoing request both use the new ID rather than the
                    // one the server reset.
                    priceSubscription.request.RefreshReferenceID();
                    PositionSubscriptions.AddOrUpdate(priceSubscription.GetReferenceId(), priceSubscription, (k, v) => priceSubscription);
                    SendPriceSubscription(priceSubscription.request);
                }
            }

            List<DepthSubscription> depthSubscriptionList = new List<DepthSubscription>();
            foreach (string str in strings)
            {
                string tarReferenceID = str;
                // Multi-leg streams are matched by their multi-leg reference ID, not the plain one
                // used for price subscriptions.
                DepthSubscription depthSubscription = Enumerable.FirstOrDefault(Enumerable.Select(multiLegSubscriptions, (p => p.Value)), (x => x.GetMultiLegReferenceId() == tarReferenceID));
                if (depthSubscription != null && depthSubscription.GetMultiLegReferenceId() == tarReferenceID)
                    depthSubscriptionList.Add(depthSubscription);
            }

            RemoveSubscriptions(strings);
            foreach (DepthSubscription depthSubscription in depthSubscriptionList)
            {
                if (depthSubscription != null && depthSubscription.request != null)
                {
                    depthSubscription.request.RefreshReferenceID();
                    // Stored under the refreshed multi-leg ID before resending, mirroring the
                    // price case above.
                    MultiLegSubscriptions.AddOrUpdate(depthSubscription.GetMultiLegReferenceId(), depthSubscription, (k, v) => depthSubscription);
                    SendMultiLegSubscription(depthSubscription.request);
                }
            }
        }
        
        /// <summary>
        /// Closes the socket only when it exists and is open, so calling this twice, or before a
        /// connection exists, does nothing.
        /// </summary>
        private void CloseSocket()
        {
            WebSocketSharp.WebSocket socket = activeSubscription.Socket;
            if (socket == null || socket.ReadyState != WebSocketSharp.WebSocketState.Open)
                return;
            activeSubscription.Socket.Close();
        }

        /// <summary>
        /// Worker loop that runs until stopRequested is set. It handles at most one message per
        /// pass.
        /// </summary>
        private void RunLoop()
        {
            while (!stopRequested.Value)
            {
                try
                {
                    WebSocketMessage message;
                    // Null entries in the queue are skipped the same way as an empty queue, so
                    // they fall through to the pending work.
                    if (activeSubscription.Messages.TryDequeue(out message) && message != null)
                    {
                        if (BenchmarkGridPanel.StartsWithText<string, string>(message.ReferenceID, global::ResourceLookup.GetText(typeof(Commissions), 4, 1091098234), 873, 810))
                            HandleMessage2(message);
                        else
                            HandleMessage(message);
                    }
                    else if (!this.DrainPending())
                    {
                        // Delay is called only when no message arrived and no pending request was
                        // processed, so a busy queue is worked through without pausing.
                        Bootstrapper.Delay(25, 'Ρ', 1000);
                    }
                }
                catch (Exception ex)
                {
                    // Any exception is logged and the loop keeps running, so one bad message
                    // cannot stop the worker.
                    ClientDetailsControl.GetLogger(845, 806).Error(ex);
                }
            }
        }
        
        /// <summary>
        /// Empties four queues in a fixed order: new selections, unsubscriptions, multi-leg
        /// subscriptions, then multi-leg unsubscriptions. It returns true if at least one non-null
        /// item was processed. Null items are discarded and do not count, so queues holding only
        /// nulls still return false.
        /// </summary>
        private bool DrainPending()
        {
            bool result = false;

            DataFeed.SymbolSelection parameters;
            while (pendingSelections.TryDequeue(out parameters))
            {
                if (parameters != null)
                {
                    StartPriceSubscription(parameters);
                    result = true;
                }
            }

            DataFeed.SymbolSelection parameters2;
            while (activeSubscription.PendingUnsubscriptions.TryDequeue(out parameters2))
            {
                if (parameters2 != null)
                {
                    StopPriceSubscription(parameters2);
                    result = true;
                }
            }

            DataFeed.MultiLegSymbol parameters3;
            while (activeSubscription.PendingMultiLegSubscriptions.TryDequeue(out parameters3))
            {
                if (parameters3 != null)
                {
                    StartMultiLegSubscription(parameters3);
                    result = true;
                }
            }

            DataFeed.MultiLegSymbol parameters4;
            while (activeSubscription.PendingMultiLegUnsubscriptions.TryDequeue(out parameters4))
            {
                if (parameters4 != null)
                {
                    StopMultiLegSubscription(parameters4);
                    result = true;
                }
            }

            return result;
        }
        
        /// <summary>
        /// Logs the exception, or a fixed message when it is null, and then decides how to recover.
        /// </summary>
        private void HandleError(Exception c)
        {
            if (c != null)
                Bootstrapper.LogException<Exception, zalneBex.Logger>(ClientDetailsControl.GetLogger(642, 745), c, 'Ǹ', 'ƍ');
            else
                BenchmarkGridPanel.WriteLog<object, zalneBex.Logger>(ClientDetailsControl.GetLogger(542, 629), GridHelpers.GetTypeText(8, null, typeof(PlaceMultiLegOrderRequestBody), 393606294), 415, 'ǁ');

            // A WebSocketException triggers a close followed by a fresh Connect. Any other
            // exception, including a null one, closes the socket and shows a connection error
            // dialog without reconnecting.
            if (c is WebSocketSharp.WebSocketException)
            {
                this.CloseSocket();
                Connect();
            }
            else
            {
                this.CloseSocket();
                beeUI.beeDialogs.ShowTaskError(SaxoBank.Resources.SaxoBank.ConnectionErrorTitle(), SaxoBank.Resources.SaxoBank.ConnectionErrorMessage(), true, (IWin32Window)null);
            }
        }
    }
}
