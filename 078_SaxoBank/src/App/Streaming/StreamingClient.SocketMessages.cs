/*
 * Processes incoming socket traffic on a worker loop. ProcessMessageQueue takes one message at a
 * time from MessageQueue. It sends messages whose reference ID passes a prefix check to
 * HandleControlMessage and all others to HandleMessage. When no message is waiting, it drains the
 * session's subscribe and unsubscribe queues. A control message can be ignored, can reset
 * subscriptions, or can close the socket. Socket errors are logged, and then the socket either
 * reconnects or closes and shows an error dialog.
 */
using beeUI;
using DataFeed;
using SaxoBank;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using WebSocketSharp;

namespace App.Streaming
{
    using SymbolSelection = DataFeed.SymbolSelection;

    internal sealed partial class StreamingClient : IDisposable
    {
        /// <summary>
        /// The reference ID is trimmed and lower-cased before matching, so " _Heartbeat" matches
        /// "_heartbeat". A null message returns at once, and an unrecognised ID takes no action.
        /// </summary>
        private void HandleControlMessage(WebSocketMessage c)
        {
            if (c == null)
                return;
            switch (c.ReferenceID.Trim().ToLower())
            {
                // A heartbeat takes no action, the same as an unknown ID.
                case "_heartbeat":
                    break;
                case "_resetsubscriptions":
                    this.ResetSubscriptions(c);
                    break;
                case "_disconnect":
                    this.CloseSocket();
                    break;
            }
        }

        private void ResetSubscriptions(WebSocketMessage c)
        {
            // If the deserialized payload is not a ResetSubscriptionsControlMessage, or it has no
            // target IDs, the reset ends without doing anything.
            object stream = DeserializePayload<ResetSubscriptionsControlMessage>(c);
            if (!(stream is ResetSubscriptionsControlMessage) || (stream as ResetSubscriptionsControlMessage).TargetReferenceIDs == null)
                return;
            List<string> referenceIds = new List<string>();
            string[] targetIds = (stream as ResetSubscriptionsControlMessage).TargetReferenceIDs;
            // Each target ID is first checked against the trade-message, activity and positions
            // streams. A match refreshes that stream and keeps the ID out of the quote and
            // multi-leg handling. For example, with targets ["A","B"] where "A" is the positions
            // request ID, positions are refreshed and only "B" goes on to referenceIds.
            for (int index = 0; index < targetIds.Length; index++)
            {
                string s = targetIds[index];
                if (this.session.TradeMessagesRequest != null && this.session.TradeMessagesRequest.ReferenceID == s)
                    this.RefreshTradeMessages();
                else if (this.activitySubscription != null && this.activitySubscription.ReferenceID == s)
                    this.RefreshActivities();
                else if (this.session.PositionsRequest != null && this.session.PositionsRequest.ReferenceID == s)
                    this.RefreshPositions();
                else
                    referenceIds.Add(s);
            }

            List<QuoteSubscription> resetQuotes = new List<QuoteSubscription>();
            foreach (string referenceId in referenceIds)
            {
                // This finds the first quote subscription whose reference ID equals the target, so
                // later duplicates are not reset.
                QuoteSubscription subscription = this.SubscriptionsByContext.Select(x => x.Value).FirstOrDefault(x => x.ReferenceId() == referenceId);
                if (subscription != null && !JsonRestSerializer.CompareStringsWithPrefix(subscription.ReferenceId(), referenceId, 44, 1))
                    resetQuotes.Add(subscription);
            }
            // The old subscriptions are cancelled before anything is resent. The matching
            // QuoteSubscription objects were collected in resetQuotes beforehand, so they are
            // still available to resend after the cancel.
            this.CancelSubscriptions(referenceIds);
            foreach (QuoteSubscription subscription in resetQuotes)
            {
                // A quote subscription without a request keeps its old ID but is still stored and
                // sent.
                if (subscription.Request != null)
                    subscription.Request.RefreshReferenceID();
                // The entry is stored under ReferenceId() as read after the refresh. AddOrUpdate
                // replaces any existing entry with that key.
                this.quoteSubscriptions.AddOrUpdate(subscription.ReferenceId(), subscription, (key, existing) => subscription);
                this.SendPriceSubscription(subscription.Request);
            }

            List<MultiLegSubscription> resetMultiLegs = new List<MultiLegSubscription>();
            foreach (string referenceId in referenceIds)
            {
                MultiLegSubscription subscription = this.multiLegSubscriptions.Select(x => x.Value).FirstOrDefault(x => x.ReferenceId() == referenceId);
                if (subscription != null && !JsonRestSerializer.CompareStringsWithPrefix(subscription.ReferenceId(), referenceId, 1015, 986))
                    resetMultiLegs.Add(subscription);
            }
            this.CancelSubscriptions(referenceIds);
            foreach (MultiLegSubscription subscription in resetMultiLegs)
            {
                // A multi-leg subscription without a request has been cancelled above but is not
                // resent.
                if (subscription.request == null)
                    continue;
                subscription.request.RefreshReferenceID();
                this.ActivitySubscriptions.AddOrUpdate(subscription.ReferenceId(), subscription, (key, existing) => subscription);
                this.SendMultiLegSubscription(subscription.request);
            }
        }

        private void CloseSocket()
        {
            WebSocket websocket = this.socket;
            // The socket is closed only when it exists and is Open. A null socket, or one that is
            // connecting, closing or already closed, is left alone.
            if (!(websocket != null ? websocket.ReadyState == WebSocketState.Open : false))
                return;
            this.socket.Close();
        }

        private void ProcessMessageQueue()
        {
            // The loop runs until the session's Stopped flag is set.
            while (!this.session.Stopped.Value)
            {
                try
                {
                    WebSocketMessage c;
                    if (this.MessageQueue.TryDequeue(out c) && c != null)
                    {
                        if (JsonRestSerializer.CompareStringsWithPrefix(c.ReferenceID, DocumentRecord.DecodeString(151593047, null, 6), 429, 387))
                            this.HandleControlMessage(c);
                        else
                            this.HandleMessage(c);
                    }
                    else if (!this.ProcessSymbolQueues())
                    {
                        // The thread sleeps only when there is no message and no symbol work,
                        // which avoids a busy spin while keeping pickup delay near 25 ms.
                        Thread.Sleep(25);
                    }
                }
                catch (Exception ex)
                {
                    // An exception is logged and the loop continues, so one failing message does
                    // not stop processing.
                    ClientDetailsPanel.GetLogger(853, '\u035B').Error(ex);
                }
            }
        }

        private bool ProcessSymbolQueues()
        {
            // Each of the four queues is drained fully, in this order: price subscribes, price
            // unsubscribes, multi-leg subscribes, multi-leg unsubscribes. Null entries are
            // dequeued and skipped without setting processed, so a queue holding only nulls still
            // returns false.
            bool processed = false;
            SymbolSelection symbolSelection1;
            while (this.session.PriceSubscribeQueue.TryDequeue(out symbolSelection1))
            {
                if (symbolSelection1 != null)
                {
                    this.SubscribePrices(symbolSelection1);
                    processed = true;
                }
            }
            SymbolSelection symbolSelection2;
            while (this.SymbolSelectionQueue.TryDequeue(out symbolSelection2))
            {
                if (symbolSelection2 != null)
                {
                    this.UnsubscribePrices(symbolSelection2);
                    processed = true;
                }
            }
            MultiLegSymbol multiLegSymbol1;
            while (this.session.MultiLegSubscribeQueue.TryDequeue(out multiLegSymbol1))
            {
                if (multiLegSymbol1 != null)
                {
                    this.SubscribeMultiLeg(multiLegSymbol1);
                    processed = true;
                }
            }
            MultiLegSymbol multiLegSymbol2;
            while (this.session.MultiLegUnsubscribeQueue.TryDequeue(out multiLegSymbol2))
            {
                if (multiLegSymbol2 != null)
                {
                    this.UnsubscribeMultiLeg(multiLegSymbol2);
                    processed = true;
                }
            }
            return processed;
        }

        private void HandleSocketError(Exception ex)
        {
            // A null exception logs an info line instead of an error.
            if (ex != null)
                PayloadAttribute.LogException(ClientDetailsPanel.GetLogger(42, '$'), ex, 1010, '\u03ED');
            else
                ClientDetailsPanel.GetLogger(434, '\u01BC').Info(AppHelpers.ResolveLabel(199654982, null, 0));
            // After a WebSocketException the socket closes and reconnects. Any other exception
            // closes the socket and shows an error dialog without reconnecting.
            if (ex is WebSocketSharp.WebSocketException)
            {
                this.CloseSocket();
                this.Connect();
            }
            else
            {
                this.CloseSocket();
                beeDialogs.ShowTaskError(SaxoBank.Resources.SaxoBank.LocalizedText43(), SaxoBank.Resources.SaxoBank.LocalizedText42(), true, null);
            }
        }
    }
}
