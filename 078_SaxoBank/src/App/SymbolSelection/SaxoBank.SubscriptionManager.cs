/*
 * Routes incoming socket messages and pending subscription work on one worker loop, and recovers
 * subscriptions when the server asks for them to be reset. ProcessOutgoingQueue runs until a stop
 * is requested. Each pass takes one incoming message: control messages go to HandleMessage and all
 * others to HandleWebSocketMessage. With no message waiting, it drains the pending subscribe and
 * unsubscribe queues instead. A reset control message either restarts the positions, activities or
 * trade-message streams, or re-sends matching price and multi-leg subscriptions under fresh
 * reference IDs. HandleError closes the socket and then either restarts the threads or shows an
 * error dialog.
 */
using beeUI;
using DataFeed;
using SaxoBank;
using System;
using System.Collections.Generic;
using System.Linq;
using WebSocketSharp;

namespace App.SymbolSelection
{
    internal sealed partial class SubscriptionManager : IDisposable
    {
        private void HandleMessage(WebSocketMessage c)
        {
            // A null message is dropped silently, so the worker loop can call this without
            // checking first.
            if (c == null)
            {
                return;
            }
            // The reference ID is normalized once here, and the three checks below all test this
            // normalized value rather than the raw c.ReferenceID.
            string referenceId = SaxoBank.Resources.SaxoBank.NormalizeText<string>(GridRowBuilder.PrepareText<string>(c.ReferenceID, '\u008D', 209), 273, 300);
            // The first match is ignored outright, so it never reaches the reset or close branches
            // even if it would also satisfy them.
            if (Checks.ContainsText<string, string>(referenceId, ControlUtilities.DecodeTextCached(4, null, 498818040), 'λ', 908))
            {
                return;
            }
            if (Checks.ContainsText<string, string>(referenceId, WaitForm.DecodeCachedName(1220342268, 4, 2), 'ʤ', 659))
            {
                HandleResetSubscriptions(c);
                return;
            }
            // Only an exact equality with this decoded value closes the socket. Any other
            // reference ID falls through and does nothing.
            if (referenceId == SaxoBank.Resources.Controls.AccountDetails.CtlAccountBalance.DecodeText(5, 2082455361, 7))
            {
                CloseSocket();
            }
        }

        /// <summary>
        /// Each target ID gets at most one outcome. Either one named stream is restarted, or the ID
        /// is kept for price and multi-leg recovery. For example, with TargetReferenceIDs
        /// ["p1","x7"], where "p1" matches the positions subscription, positions are reset and list
        /// becomes ["x7"].
        /// </summary>
        private void HandleResetSubscriptions(WebSocketMessage c)
        {
            ResetSubscriptionsControlMessage resetSubscriptionsControlMessage = DeserializePayload<ResetSubscriptionsControlMessage>(c);
            // A payload that fails to deserialize to this type, or carries no target list, ends
            // the reset with nothing changed.
            if (!(resetSubscriptionsControlMessage is ResetSubscriptionsControlMessage) || (resetSubscriptionsControlMessage as ResetSubscriptionsControlMessage).TargetReferenceIDs == null)
            {
                return;
            }
            List<string> list = new List<string>();
            string[] targetReferenceIDs = (resetSubscriptionsControlMessage as ResetSubscriptionsControlMessage).TargetReferenceIDs;
            for (int i = 0; i < targetReferenceIDs.Length; i++)
            {
                string text = targetReferenceIDs[i];
                // The else-if chain means an ID matching positions is never also tested against
                // activities or trade messages.
                if ((positionsSubscription != null) && Checks.ContainsText<string, string>(positionsSubscription.ReferenceID, text, 'Ƽ', 395))
                {
                    ResetPositionsSubscription();
                }
                else if ((session.ActivitiesRequest != null) && Checks.ContainsText<string, string>(session.ActivitiesRequest.ReferenceID, text, 'Î', 249))
                {
                    ResetActivitiesSubscription();
                }
                else
                {
                    if ((tradeMessagesSubscription != null) && Checks.ContainsText<string, string>(tradeMessagesSubscription.ReferenceID, text, 'Ǖ', 482))
                    {
                        ResetTradeMessagesSubscription();
                    }
                    else
                    {
                        // IDs that match no named stream are gathered for the price and multi-leg
                        // lookups that follow.
                        list.Add(text);
                    }
                }
            }
            List<PriceSubscription> list2 = new List<PriceSubscription>();
            using (IEnumerator<string> enumerator = list.GetEnumerator())
            {
                while (true)
                {
                    if (!enumerator.MoveNext())
                    {
                        break;
                    }
                    ReferenceLookup referenceLookup = new ReferenceLookup
                    {
                        ExpectedKey = enumerator.Current
                    };
                    // Takes only the first price subscription whose MatchesSymbol predicate
                    // accepts the ID. The second test on the next line must also pass before it is
                    // kept.
                    PriceSubscription priceSubscription = activeSubscriptions.Select<KeyValuePair<string, PriceSubscription>, PriceSubscription>((KeyValuePair<string, PriceSubscription> pair) => pair.Value).FirstOrDefault<PriceSubscription>(new Func<PriceSubscription, bool>(referenceLookup.MatchesSymbol));
                    if ((priceSubscription is PriceSubscription) && !AccountDetailsPanel.IsDifferentReference<string, string>(priceSubscription.ReferenceId(), referenceLookup.ExpectedKey, 547, 'Ɉ'))
                    {
                        list2.Add(priceSubscription);
                    }
                }
            }
            // The matches were collected before this call, so what was found does not depend on
            // what RemoveSubscriptions does to the maps.
            RemoveSubscriptions(list);
            using (IEnumerator<PriceSubscription> enumerator2 = list2.GetEnumerator())
            {
                while (true)
                {
                    if (!enumerator2.MoveNext())
                    {
                        break;
                    }
                    DefaultSelector defaultSelector = new DefaultSelector
                    {
                        Default = enumerator2.Current
                    };
                    // Entries with no subscription or no request are skipped, because there is
                    // nothing to re-send.
                    if (defaultSelector.Default == null)
                    {
                        continue;
                    }
                    if (defaultSelector.Default.Request == null)
                    {
                        continue;
                    }
                    // The refresh runs before ReferenceId() is read, so both the dictionary key
                    // and the request sent are read after the refresh.
                    defaultSelector.Default.Request.RefreshReferenceID();
                    // If the key is already present, the Select delegate decides which value is
                    // stored. Otherwise the subscription is added as it is.
                    priceSubscriptions.AddOrUpdate(defaultSelector.Default.ReferenceId(), defaultSelector.Default, new Func<string, PriceSubscription, PriceSubscription>(defaultSelector.Select));
                    SendPriceSubscriptionRequest(defaultSelector.Default.Request);
                }
            }
            List<CachedAccount> list3 = new List<CachedAccount>();
            using (IEnumerator<string> enumerator3 = list.GetEnumerator())
            {
                while (true)
                {
                    if (!enumerator3.MoveNext())
                    {
                        break;
                    }
                    PrefixMatcher prefixMatcher = new PrefixMatcher
                    {
                        Prefix = enumerator3.Current
                    };
                    // This mirrors the price lookup, but for multi-leg entries, using
                    // PrefixMatcher.MatchesName as the predicate.
                    CachedAccount cachedAccount = multiLegSubscriptions.Select<KeyValuePair<string, CachedAccount>, CachedAccount>((KeyValuePair<string, CachedAccount> pair) => pair.Value).FirstOrDefault<CachedAccount>(new Func<CachedAccount, bool>(prefixMatcher.MatchesName));
                    if ((cachedAccount is CachedAccount) && !AccountDetailsPanel.IsDifferentReference<string, string>(cachedAccount.ReferenceId(), prefixMatcher.Prefix, 34, 'I'))
                    {
                        list3.Add(cachedAccount);
                    }
                }
            }
            RemoveSubscriptions(list);
            using (IEnumerator<CachedAccount> enumerator4 = list3.GetEnumerator())
            {
                while (true)
                {
                    if (!enumerator4.MoveNext())
                    {
                        break;
                    }
                    DefaultSequenceResolver defaultSequenceResolver = new DefaultSequenceResolver
                    {
                        Default = enumerator4.Current
                    };
                    if (defaultSequenceResolver.Default == null)
                    {
                        continue;
                    }
                    if (defaultSequenceResolver.Default.Request == null)
                    {
                        continue;
                    }
                    defaultSequenceResolver.Default.Request.RefreshReferenceID();
                    // As with prices, the refreshed reference ID becomes the key. GetDefault
                    // resolves the value when the key already exists.
                    cachedAccounts.AddOrUpdate(defaultSequenceResolver.Default.ReferenceId(), defaultSequenceResolver.Default, new Func<string, CachedAccount, CachedAccount>(defaultSequenceResolver.GetDefault));
                    SendMultiLegSubscriptionRequest(defaultSequenceResolver.Default.Request);
                }
            }
        }

        private void CloseSocket()
        {
            // Close is called only when a socket exists and its ready state reads Open, so a
            // closed or absent socket is left alone.
            if ((session.Socket != null) && NotBookedDetailsPanel.GetReadyState<WebSocket>(session.Socket, 748, 646) == WebSocketState.Open)
            {
                session.Socket.Close();
            }
        }

        /// <summary>
        /// The loop stays alive across failures. Any exception is logged and the next pass begins,
        /// so one bad message cannot stop processing.
        /// </summary>
        private void ProcessOutgoingQueue()
        {
            while (!session.StopRequested.Value)
            {
                try
                {
                    // A failed dequeue sets the message to null explicitly, which sends this pass
                    // to the pending-subscription branch.
                    if (!session.IncomingMessages.TryDequeue(out WebSocketMessage webSocketMessage))
                    {
                        webSocketMessage = null;
                    }
                    if (webSocketMessage != null)
                    {
                        if (GridRowBuilder.MatchesText<string, string>(webSocketMessage.ReferenceID, ArgumentChecks.DecodeText(null, 1832063223, 1, null), 73, '4'))
                        {
                            HandleMessage(webSocketMessage);
                        }
                        else
                        {
                            HandleWebSocketMessage(webSocketMessage);
                        }
                    }
                    else if (!ProcessPendingSubscriptions())
                    {
                        // The short pause applies only when there was neither a message nor any
                        // queued work. Otherwise the loop spins again at once.
                        SymbolSearchModel.Pause(25, 563, 636);
                    }
                }
                catch (Exception exception)
                {
                    LogFactory.GetLogger(442, 498).Error(exception);
                }
            }
        }

        /// <summary>
        /// Drains all four queues fully, in a fixed order: symbol subscribes, symbol unsubscribes,
        /// multi-leg subscribes, then multi-leg unsubscribes. The result is true if at least one
        /// non-null item was handled. If only null entries were dequeued, it returns false and the
        /// caller pauses.
        /// </summary>
        private bool ProcessPendingSubscriptions()
        {
            bool flag = false;
            while (session.PendingSelections.TryDequeue(out DataFeed.SymbolSelection symbolSelection))
            {
                if (!ArgumentChecks.AreSame<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(symbolSelection, null, '\u000F', '\u001F'))
                {
                    ProcessSymbolSubscription(symbolSelection);
                    flag = true;
                }
            }
            while (symbolSelectionQueue.TryDequeue(out DataFeed.SymbolSelection symbolSelection2))
            {
                if (!ArgumentChecks.AreSame<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(symbolSelection2, null, '\u0344', '͔'))
                {
                    UnsubscribeSymbol(symbolSelection2);
                    flag = true;
                }
            }
            while (multiLegQuoteQueue.TryDequeue(out MultiLegSymbol multiLegSymbol))
            {
                if (multiLegSymbol != null)
                {
                    SubscribeMultiLeg(multiLegSymbol);
                    flag = true;
                }
            }
            while (multiLegSymbolQueue.TryDequeue(out MultiLegSymbol multiLegSymbol2))
            {
                if (multiLegSymbol2 != null)
                {
                    UnsubscribeMultiLeg(multiLegSymbol2);
                    flag = true;
                }
            }
            return flag;
        }

        /// <summary>
        /// A null exception is still handled. A fixed message is logged, and because null is not a
        /// WebSocketException, it takes the dialog path.
        /// </summary>
        private void HandleError(Exception c)
        {
            if (c != null)
            {
                SymbolSearchModel.LogError<zalneBex.Logger, Exception>(LogFactory.GetLogger(703, 759), c, 960, 'Β');
            }
            else
            {
                SaxoBank.Resources.Forms.FrmSymbolSelection.LogMessage<zalneBex.Logger, object>(LogFactory.GetLogger(337, 281), GridRowBuilder.DecodeString(1287552582, 3, '£'), 578, 605);
            }
            // Socket-level errors are treated as recoverable. The socket is closed first and the
            // threads are then restarted, with no dialog shown.
            if (c is WebSocketSharp.WebSocketException)
            {
                CloseSocket();
                StartThreads();
                return;
            }
            // Every other error closes the socket and shows a task error dialog, without
            // restarting the threads.
            CloseSocket();
            beeDialogs.ShowTaskError(SaxoBank.Resources.SaxoBank.GetErrorCaption(), SaxoBank.Resources.SaxoBank.GetErrorText(), true, null);
        }
    }
}
