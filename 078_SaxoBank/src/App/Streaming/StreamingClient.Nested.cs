/*
 * Defines the nested helper types of StreamingClient. QuoteSubscription and MultiLegSubscription
 * each turn an incoming symbol into a subscription record, holding a lookup key, a depth book
 * built from the symbol and a revision counter starting at 1. Callbacks keeps one shared instance
 * whose methods are cached in static delegate fields, so every connection attaches the same
 * delegates. SocketConnector builds a new WebSocket for its owner, attaches open, close, error and
 * message handlers, connects, and subscribes to positions, activities and trade messages only when
 * the socket reaches the Open state.
 */
using System;
using System.Collections.Generic;
using System.Security.Authentication;
using DataFeed;
using RestSharp.Deserializers;
using SaxoBank;
using WebSocketSharp;

namespace App.Streaming
{
    using SymbolSelection = DataFeed.SymbolSelection;
    internal sealed partial class StreamingClient : IDisposable
    {
        /// <summary>
        /// With a null symbol the constructor returns at once, so the asset type, key and depth all
        /// stay null. Request is not set here, so ReferenceId returns null until a caller assigns
        /// it.
        /// </summary>
        internal sealed class QuoteSubscription
        {
            private AssetType? assetType;
            private readonly string referenceKey;
            public PriceSubscriptionRequest Request;

            /// <summary>
            /// Null when the symbol was null, when its security type had no asset type mapping, or
            /// when key building threw.
            /// </summary>
            public AssetType? AssetType()
            {
                return assetType;
            }

            /// <summary>
            /// Returns state.QuoteTime, which the constructor fills by parsing LocalSymbol as a
            /// long. For example "21" gives 21, while "ABC" leaves it null.
            /// </summary>
            public long? Uic()
            {
                return state.QuoteTime;
            }

            /// <summary>
            /// Null in the same cases as AssetType(), and also when GetKey threw.
            /// </summary>
            public string Key()
            {
                return referenceKey;
            }

            public string ReferenceId()
            {
                return Request?.ReferenceID;
            }

            public SymbolSelection Selection()
            {
                return state.QuoteSelection;
            }

            public DataFeed.MarketDepth Depth()
            {
                return state.QuoteDepth;
            }

            /// <summary>
            /// Starts at 1 and nothing in this class changes it.
            /// </summary>
            public int Revision = 1;
            private AccountSelector.QuoteContext state = new AccountSelector.QuoteContext();

            public QuoteSubscription(SymbolSelection symbol)
            {
                if (symbol == null)
                {
                    return;
                }
                state.QuoteSelection = (SymbolSelection)PayloadAttribute.CreateSymbolCopy(symbol, 772, 868);
                assetType = ComboBoxHelper.ToAssetType(symbol.SecurityType);
                // Returning here skips the depth book too, so Depth() returns null for an unmapped
                // security type.
                if (!assetType.HasValue)
                {
                    return;
                }
                try
                {
                    long value;
                    // A failed parse is not an error: the key is then built with a null UIC.
                    if (long.TryParse(symbol.LocalSymbol, out value))
                    {
                        state.QuoteTime = value;
                    }
                    InstrumentKey key = new InstrumentKey
                    {
                        AssetType = assetType.Value,
                        UIC = Uic()
                    };
                    referenceKey = key.GetKey();
                }
                catch
                {
                    assetType = null;
                    state.QuoteTime = null;
                }
                // Built from the stored selection after the try block, so it exists whenever the
                // asset type mapped, even if key building failed.
                state.QuoteDepth = new DataFeed.MarketDepth(state.QuoteSelection, 5);
            }
        }

        /// <summary>
        /// Mirrors QuoteSubscription for multi-leg symbols. With a null leg symbol, the symbol, key
        /// and depth all stay null.
        /// </summary>
        internal sealed class MultiLegSubscription
        {
            private readonly MultiLegSymbol symbol;
            public PriceSubscriptionMultiLegRequest request;

            public string Key()
            {
                return state.legName;
            }

            public string ReferenceId()
            {
                return request?.ReferenceID;
            }

            public MultiLegSymbol Symbol()
            {
                return symbol;
            }

            public MultiLegMarketDepth MultiLegDepth()
            {
                return state.depth;
            }

            public int revision = 1;
            private BalanceDetailsControl.LegDepthState state = new BalanceDetailsControl.LegDepthState();

            public MultiLegSubscription(MultiLegSymbol legSymbol)
            {
                if (legSymbol == null)
                {
                    return;
                }
                // The depth book below uses this new MultiLegSymbol instance, not the caller's
                // argument, although the key is derived from the argument.
                symbol = new MultiLegSymbol(legSymbol);
                state.legName = (string)BalanceDetailsControl.GetIdentifier(legSymbol, '\u0004', 'F');
                state.depth = new MultiLegMarketDepth(symbol, 5);
            }
        }

        /// <summary>
        /// Instance is the single object whose methods fill the static delegate fields on first
        /// use. Each deserializer factory method returns a fresh JsonRestSerializer on every call.
        /// </summary>
        [Serializable]
        private sealed class Callbacks
        {
            public static readonly Callbacks Instance = new Callbacks();

            public static EventHandler OpenHandler;

            public static EventHandler<CloseEventArgs> CloseHandler;

            public static Func<IDeserializer> ResponseDeserializerFactory;

            public static Func<IDeserializer> ErrorDeserializerFactory;

            public static Func<IDeserializer> ContentDeserializerFactory;

            public static Func<IDeserializer> HeaderDeserializerFactory;

            public static Func<IDeserializer> BodyDeserializerFactory;

            /// <summary>
            /// These two selectors have the shape for projecting a dictionary entry to its
            /// subscription value.
            /// </summary>
            public static Func<KeyValuePair<string, QuoteSubscription>, QuoteSubscription> SelectStreamer;

            public static Func<KeyValuePair<string, MultiLegSubscription>, MultiLegSubscription> SelectSubscription;

            internal void OnOpened(object sender, EventArgs e)
            {
                ClientDetailsPanel.GetLogger(230, 'è').Debug("<MarketDataThread.ႽႮ> Opened");
            }

            internal void OnClosed(object sender, CloseEventArgs e)
            {
                ClientDetailsPanel.GetLogger(295, 'ĩ').Debug("<MarketDataThread.ႽႮ> Closed");
            }

            internal IDeserializer CreateResponseDeserializer()
            {
                return JsonRestSerializer.Create();
            }

            internal IDeserializer CreateErrorDeserializer()
            {
                return JsonRestSerializer.Create();
            }

            internal IDeserializer CreateContentDeserializer()
            {
                return JsonRestSerializer.Create();
            }

            internal IDeserializer CreateHeaderDeserializer()
            {
                return JsonRestSerializer.Create();
            }

            internal IDeserializer CreateBodyDeserializer()
            {
                return JsonRestSerializer.Create();
            }

            internal QuoteSubscription SelectStreamer2(KeyValuePair<string, QuoteSubscription> kvp)
            {
                return kvp.Value;
            }

            internal MultiLegSubscription SelectSubscription2(KeyValuePair<string, MultiLegSubscription> kvp)
            {
                return kvp.Value;
            }
        }

        /// <summary>
        /// GetText ignores both of its arguments and always returns Text, so it can stand in for
        /// any (name, value) to string callback.
        /// </summary>
        private sealed class AuthHeaderClosure
        {
            public string Text;

            internal string GetText(string name, string value)
            {
                return Text;
            }
        }

        private sealed partial class SocketConnector
        {
            /// <summary>
            /// Every action is delegated to this owner, and Connect replaces its socket field.
            /// </summary>
            public StreamingClient owner;

            public string url;

            public EventHandler<ErrorEventArgs> errorHandler;

            public EventHandler<MessageEventArgs> messageHandler;

            internal void Stop()
            {
                owner.Disconnect();
            }

            internal void Start()
            {
                owner.SyncPositions();
            }

            internal void Connect()
            {
                // Each call overwrites owner.socket with a new instance.
                owner.socket = new WebSocket(url);
                if (owner.socket == null)
                {
                    return;
                }
                owner.socket.Log.Level = WebSocketSharp.LogLevel.Info;
                owner.socket.Compression = CompressionMethod.Deflate;
                owner.socket.EmitOnPing = false;
                // Allows TLS 1.1 through 1.3 for the secure handshake.
                owner.socket.SslConfiguration.EnabledSslProtocols = SslProtocols.Tls11 | SslProtocols.Tls12 | SslProtocols.Tls13;
                // Session headers are sent with the handshake, so the session must be set up
                // before connecting.
                // WebSocketSharp-netstandard has no CustomHeaders: the session headers are not sent with the handshake.
                // The handler is created once and cached, so later connections attach the same
                // delegate instead of a new one each time.
                owner.socket.OnOpen += Callbacks.OpenHandler ?? (Callbacks.OpenHandler = Callbacks.Instance.OnOpened);
                // Same caching as the open handler: the delegate is created once and reused on
                // later connections.
                owner.socket.OnClose += Callbacks.CloseHandler ?? (Callbacks.CloseHandler = Callbacks.Instance.OnClosed);
                // errorHandler and messageHandler are created on the first Connect and kept, so
                // each later connection attaches the same delegate.
                if (errorHandler == null)
                {
                    errorHandler = OnError;
                }
                owner.socket.OnError += errorHandler;
                if (messageHandler == null)
                {
                    messageHandler = OnMessage;
                }
                owner.socket.OnMessage += messageHandler;
                // Blocks until the handshake finishes or fails.
                owner.socket.Connect();
                // If the socket did not open, no subscriptions are sent. The error and close
                // handlers are already attached, so they still report what happened.
                if (owner.socket.ReadyState != WebSocketState.Open)
                {
                    return;
                }
                // Subscriptions go out in a fixed order: positions, then activities, then trade
                // messages.
                owner.SubscribePositions();
                owner.SubscribeActivities();
                owner.SubscribeTradeMessages();
            }

            /// <summary>
            /// Logs the error message first, then hands the exception to the owner so it can react
            /// to the failure.
            /// </summary>
            internal void OnError(object sender, ErrorEventArgs e)
            {
                NotBookedDetailPanel.LogError(ClientDetailsPanel.GetLogger(386, 'ƌ'), "<MarketDataThread.ႽႮ> ErrorEventArgs: ", e.Message, 'ǉ', 459);
                owner.HandleSocketError(e.Exception);
            }
        }
    }
}
