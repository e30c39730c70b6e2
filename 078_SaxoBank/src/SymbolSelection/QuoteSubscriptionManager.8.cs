/*
 * Nested helper classes for the quote subscription manager that each capture a few values and
 * expose small methods that can be passed around as delegates: value pickers shaped as (key,
 * existing) callbacks, key predicates, and event handlers. The one with real control flow is
 * ConnectContext: ConfigureSocket builds or reuses the active subscription's WebSocket, sets it
 * up, attaches handlers, connects, and starts the position, activity and trade message streams
 * only when the socket is open. Incoming binary frames are parsed and pushed onto the active
 * subscription's message queue for later processing. The (key, existing) pickers either keep and
 * update an existing entry or replace it with a captured value.
 */
using RestSharp.Deserializers;
using SaxoBank;
using SaxoBank.Resources;
using System;
using System.Collections.Generic;
using System.Security.Authentication;
using System.Windows.Forms;
using WebSocketSharp;

namespace SymbolSelection
{
    internal sealed partial class QuoteSubscriptionManager : IDisposable
    {
        private sealed partial class Cache
        {
            /// <summary>
            /// Only logs. The handler is reached through Cache.Instance, so ConfigureSocket
            /// attaches this same handler to whatever socket it sets up.
            /// </summary>
            internal void HandleOpened(object sender, EventArgs e)
            {
                ClientDetailsControl.GetLogger(220, 183).Debug(LanguageResources.CONNECTIONESTABLISHED);
            }
            internal void HandleClosed(object sender, CloseEventArgs e)
            {
                ClientDetailsControl.GetLogger(854, 829).Debug(LanguageResources.Websocketlostconnection);
            }
            /// <summary>
            /// Each of the five getters returns ByteCache.GetInstance(), so whichever variant a
            /// caller asks for, it gets the same deserializer source.
            /// </summary>
            internal IDeserializer GetDeserializer()
            {
                return ByteCache.GetInstance();
            }
            internal IDeserializer GetDefaultDeserializer()
            {
                return ByteCache.GetInstance();
            }
            internal IDeserializer GetBufferedDeserializer()
            {
                return ByteCache.GetInstance();
            }
            internal IDeserializer GetPlainDeserializer()
            {
                return ByteCache.GetInstance();
            }
            internal IDeserializer GetCharDeserializer()
            {
                return ByteCache.GetInstance();
            }
            /// <summary>
            /// Drops the key from a dictionary entry and keeps the subscription, so it can serve as
            /// a selector over a dictionary's entries.
            /// </summary>
            internal PriceSubscription SelectConnectionValue(KeyValuePair<string, PriceSubscription> pair)
            {
                return pair.Value;
            }
            internal DepthSubscription SelectResponseValue(KeyValuePair<string, DepthSubscription> pair)
            {
                return pair.Value;
            }
        }
        /// <summary>
        /// The callback ignores both the key and the existing value and returns the captured Text.
        /// Used as an update callback, it replaces any existing entry outright.
        /// </summary>
        private sealed class TextSelector
        {
            public string Text;
            internal string SelectText(string key, string existing)
            {
                return Text;
            }
        }
        /// <summary>
        /// Carries the manager and target URL into the socket setup, and keeps the error and
        /// message delegates it creates in fields so later calls reuse the same instances.
        /// </summary>
        private sealed class ConnectContext
        {
            public QuoteSubscriptionManager StreamClient;
            public string Url;
            public EventHandler<ErrorEventArgs> ErrorHandler;
            public EventHandler<MessageEventArgs> MessageHandler;
            /// <summary>
            /// Hands control to the manager's RunLoop.
            /// </summary>
            internal void OpenSocket()
            {
                StreamClient.RunLoop();
            }
            /// <summary>
            /// Delegates to the manager's SyncSubscriptions.
            /// </summary>
            internal void CloseSocket()
            {
                StreamClient.SyncSubscriptions();
            }
            /// <summary>
            /// Reuses an existing socket instead of creating another one, so the URL only matters
            /// the first time. All settings below are applied before Connect, because the library
            /// reads them during the handshake.
            /// </summary>
            internal void ConfigureSocket()
            {
                if (StreamClient.activeSubscription.Socket == null)
                {
                    StreamClient.activeSubscription.Socket = new WebSocket(Url);
                }
                // Guards the configuration below in case the socket is still null after the
                // creation attempt.
                if (StreamClient.activeSubscription.Socket == null)
                {
                    return;
                }
                StreamClient.activeSubscription.Socket.Log.Level = WebSocketSharp.LogLevel.Info;
                // Limits the handshake to TLS 1.1, 1.2 or 1.3, so a server that offers only older
                // protocols fails to connect.
                StreamClient.activeSubscription.Socket.SslConfiguration.EnabledSslProtocols = SslProtocols.Tls11 | SslProtocols.Tls12 | SslProtocols.Tls13;
                StreamClient.activeSubscription.Socket.Compression = CompressionMethod.Deflate;
                StreamClient.activeSubscription.Socket.EmitOnPing = false;
                // The socket sends whatever headers the active subscription carries at this
                // moment; headers changed later are not picked up by this call.
                StreamClient.activeSubscription.Socket.CustomHeaders = StreamClient.activeSubscription.Headers;
                StreamClient.activeSubscription.Socket.OnOpen += Cache.Instance.HandleOpened;
                StreamClient.activeSubscription.Socket.OnClose += Cache.Instance.HandleClosed;
                WebSocket errorSocket = StreamClient.activeSubscription.Socket;
                EventHandler<ErrorEventArgs> errorHandler;
                // The delegate is created once and stored, so this context is represented by a
                // single handler instance whenever it is attached.
                if ((errorHandler = ErrorHandler) == null)
                {
                    ConnectContext context = this;
                    errorHandler = new EventHandler<ErrorEventArgs>(OnSocketError);
                    context.ErrorHandler = errorHandler;
                }
                errorSocket.OnError += errorHandler;
                WebSocket messageSocket = StreamClient.activeSubscription.Socket;
                EventHandler<MessageEventArgs> messageHandler;
                if ((messageHandler = MessageHandler) == null)
                {
                    ConnectContext context2 = this;
                    messageHandler = new EventHandler<MessageEventArgs>(OnSocketMessage);
                    context2.MessageHandler = messageHandler;
                }
                messageSocket.OnMessage += messageHandler;
                // In websocket-sharp, Connect blocks until the handshake succeeds or fails, which
                // is why ReadyState can be checked straight afterwards.
                StreamClient.activeSubscription.Socket.Connect();

                // If the connection did not open, none of the three streams start. The failure
                // then surfaces only through the OnError handler and the log.
                if (StreamClient.activeSubscription.Socket.ReadyState == WebSocketState.Open)
                {
                    StreamClient.StartPositionsSubscription();
                    StreamClient.SubscribeActivities();
                    StreamClient.SubscribeTradeMessages();
                }
            }
            /// <summary>
            /// Logs the message text and passes the exception to the manager's HandleError.
            /// </summary>
            internal void OnSocketError(object sender, ErrorEventArgs e)
            {
                ClientDetailsControl.GetLogger(186, 209).Debug(LanguageResources.WebsocketConnectionError + e.Message);
                StreamClient.HandleError(e.Exception);
            }
            internal void OnSocketMessage(object sender, MessageEventArgs e)
            {
                // A text frame makes the socket close, yet the method still goes on to log it and
                // run the checks below.
                if (e.IsText)
                {
                    StreamClient.activeSubscription.Socket.Close();
                }
                ClientDetailsControl.GetLogger(163, 200).Debug(LanguageResources.DATARECEIVED);
                // Ping frames and every frame that is not binary stop here, so only binary
                // payloads reach the parser.
                if (e.IsPing)
                {
                    return;
                }

                if (!e.IsBinary)
                {
                    return;
                }

                object item = ParseWebSocketMessages(e.RawData);
                // If the parser returns anything other than a list of WebSocketMessage, including
                // null, the whole frame is dropped without logging.
                if (!(item is IList<WebSocketMessage>))
                {
                    return;
                }

                IList<WebSocketMessage> list = (IList<WebSocketMessage>)item;
                // Messages are enqueued in the order they appear in the frame, so the consumer
                // sees them in arrival order.
                foreach (WebSocketMessage item2 in list)
                {
                    StreamClient.activeSubscription.Messages.Enqueue(item2);
                }
            }
        }
        private sealed class RequestContext
        {
            public string Key;
            internal string SelectKey(string key, string existing)
            {
                return Key;
            }
        }
        /// <summary>
        /// Shared subscriptions are reference-counted. For example, if an entry already exists with
        /// Count 1, SelectTarget raises it to 2, keeps that entry and discards Target. Target is
        /// stored only when there is no existing entry.
        /// </summary>
        private sealed class SymbolSelectionHolder
        {
            public PriceSubscription Target;
            public DataFeed.SymbolSelection Selection;
            internal PriceSubscription SelectTarget(string key, PriceSubscription existing)
            {
                if (existing != null)
                {
                    existing.Count++;
                    return existing;
                }
                return Target;
            }
            /// <summary>
            /// Compares the account's key with the account key in the selection's broker order
            /// parameters. It assumes BrokerOrderParameters is set.
            /// </summary>
            internal bool MatchesBrokerOrder(AccountDetails account)
            {
                return account.AccountKey == Selection.BrokerOrderParameters.AccountKey;
            }
            /// <summary>
            /// Unlike SelectTarget, this ignores the existing entry and its count and always
            /// returns Target.
            /// </summary>
            internal PriceSubscription ReplaceTarget(string key, PriceSubscription existing)
            {
                return Target;
            }
        }
        /// <summary>
        /// Follows the same pattern for depth subscriptions. An existing entry has its RefCount
        /// increased by one and is kept. Candidate is used only when the key has no existing entry,
        /// or when ReplaceCandidate forces an overwrite.
        /// </summary>
        private sealed class ResponseHolder
        {
            public DepthSubscription Candidate;
            internal DepthSubscription SelectCandidate(string key, DepthSubscription existing)
            {
                if (existing != null)
                {
                    existing.RefCount++;
                    return existing;
                }
                return Candidate;
            }
            internal DepthSubscription ReplaceCandidate(string key, DepthSubscription existing)
            {
                return Candidate;
            }
        }
        private sealed class AccountKeyMatcher
        {
            public string ExpectedKey;
            internal bool MatchesAccount(AccountDetails account)
            {
                return account.AccountKey == ExpectedKey;
            }
        }
        /// <summary>
        /// Matches price subscriptions whose reference id, as returned by GetReferenceId, equals
        /// the captured key.
        /// </summary>
        private sealed class AccountKeyFilter
        {
            public string ExpectedKey;
            internal bool MatchesKey(PriceSubscription subscription)
            {
                return subscription.GetReferenceId() == ExpectedKey;
            }
        }
        private sealed class QuoteSubscriptionHolder
        {
            public PriceSubscription Result;
            internal PriceSubscription SelectResult(string key, PriceSubscription existing)
            {
                return Result;
            }
        }
        /// <summary>
        /// Matches depth subscriptions by their multi-leg reference id rather than by the plain
        /// reference id.
        /// </summary>
        private sealed class KeyMatcher
        {
            public string ExpectedKey;
            internal bool MatchesKeyFor(DepthSubscription subscription)
            {
                return subscription.GetMultiLegReferenceId() == ExpectedKey;
            }
        }
        private sealed class ItemHolder
        {
            public DepthSubscription Item;
            internal DepthSubscription SelectItem(string key, DepthSubscription existing)
            {
                return Item;
            }
        }
        /// <summary>
        /// Here the key is an integer depth level. Whatever item is already stored at that level is
        /// replaced by the captured Depth.
        /// </summary>
        private sealed class AskDepthHolder
        {
            public DataFeed.MarketDepthItem Depth;
            internal DataFeed.MarketDepthItem SelectDepth(int level, DataFeed.MarketDepthItem existing)
            {
                return Depth;
            }
        }
        private sealed class BidDepthHolder
        {
            public DataFeed.MarketDepthItem Depth;
            internal DataFeed.MarketDepthItem SelectDepthItem(int level, DataFeed.MarketDepthItem existing)
            {
                return Depth;
            }
        }
        /// <summary>
        /// SelectSession stores the captured record as it is. SelectSelection derives a new value
        /// from that record on every call, so Session must be set before SelectSelection is used.
        /// </summary>
        private sealed class SessionHolder
        {
            public SaxoBank.SaxoBank.PositionRecord Session;
            internal SaxoBank.SaxoBank.PositionRecord SelectSession(string key, SaxoBank.SaxoBank.PositionRecord existing)
            {
                return Session;
            }
            internal DataFeed.SymbolSelection SelectSelection(string key, DataFeed.SymbolSelection existing)
            {
                return Session.GetSymbolSelection();
            }
        }
        /// <summary>
        /// An existing open position is updated in place from Position and keeps its identity.
        /// Merged, which was built beforehand, is used only when the key has no entry yet.
        /// </summary>
        private sealed class PositionMerger
        {
            public DataFeed.OpenPosition Position;
            public SaxoBank.SaxoBank.OpenPosition2 Merged;
            internal SaxoBank.SaxoBank.OpenPosition2 MergePosition(string key, SaxoBank.SaxoBank.OpenPosition2 existing)
            {
                if (existing != null)
                {
                    existing.Update(Position);
                    return existing;
                }
                return Merged;
            }
        }
        private sealed class OrderCapture
        {
            public ActivityOrderResponse Response;
            /// <summary>
            /// If there is no existing entry, the new Response is stored as it is. Otherwise the
            /// existing entry absorbs Response through MergeWith and remains the stored object.
            /// </summary>
            internal ActivityOrderResponse MergeResponse(string key, ActivityOrderResponse existing)
            {
                if (existing == null)
                {
                    return Response;
                }
                existing.MergeWith(Response);
                return existing;
            }
        }
        private sealed class ResponseContext
        {
            public QuoteSubscriptionManager Owner;
            public TradeMessageResponse TradeResponse;
            internal void NotifyTrade()
            {
                // The message is marked as seen only if a client exists. When saxoClient is null,
                // this call does nothing.
                Owner.saxoClient?.MarkMessageAsSeen(TradeResponse.MessageID);
            }
        }
        private sealed class DialogContext
        {
            public Form Form;
            public Action ClosedCallback;
            public Action DisposeCallback;
            public FormClosedEventHandler FormClosedHandler;
            /// <summary>
            /// The FormClosed delegate is created once and kept, so the same handler instance is
            /// attached each time this method is called.
            /// </summary>
            internal void SubscribeFormClosed()
            {
                Form form = Form;
                FormClosedEventHandler handler;
                if ((handler = FormClosedHandler) == null)
                {
                    DialogContext context = this;
                    handler = new FormClosedEventHandler(OnFormClosed);
                    context.FormClosedHandler = handler;
                }
                form.FormClosed += handler;
            }
            /// <summary>
            /// Closing the form runs ClosedCallback if it is set. A null callback is skipped
            /// without error.
            /// </summary>
            internal void OnFormClosed(object sender, FormClosedEventArgs e)
            {
                ClosedCallback?.Invoke();
            }
            internal void InvokeDispose()
            {
                DisposeCallback?.Invoke();
            }
        }
    }
}
