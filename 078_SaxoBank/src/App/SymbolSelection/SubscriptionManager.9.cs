/*
 * Handles the streaming side of a trading session. Trade messages flagged as popups are shown in a
 * dialog and acknowledged once it closes. Binary frames from the WebSocket are split into messages
 * whose JSON payloads can be deserialized. Single-instrument and multi-leg price subscriptions
 * each keep their request, key and market depth together. MessageReceiver opens the owner's
 * session socket, attaches shared connect and close loggers and its own error and message
 * handlers, and subscribes positions, activities and trade messages in that order, but only after
 * the connect succeeds.
 */
using SaxoBank.Resources.Forms;
using System;
using System.Collections.Generic;
using System.Security.Authentication;
using System.Text;
using System.Windows.Forms;
using DataFeed;
using Newtonsoft.Json;
using RestSharp.Deserializers;
using SaxoBank;
using SaxoBank.Resources.Controls.AccountDetails;
using WebSocketSharp;

namespace App.SymbolSelection
{
  internal sealed partial class SubscriptionManager : IDisposable
  {
    /// <summary>
    /// Shows a popup trade message and wires its acknowledgement to the dialog closing. Messages
    /// with any other display type, or with no display type, are ignored. Any exception along the
    /// way is logged and not rethrown.
    /// </summary>
    private void ShowTradeMessage(
      TradeMessageResponse c)
    {
      // The acknowledger is built before the checks so the close path can call Acknowledge with
      // this session and message.
      TradeAcknowledger acknowledger = new TradeAcknowledger();
      acknowledger.Session = this;
      acknowledger.Message = c;
      try
      {
        if (acknowledger.Message == null)
          return;
        bool isPopup = false;
        MessageDisplayType? displayType = c.DisplayType;
        // A null DisplayType counts as not a popup, so such messages return here without showing
        // anything.
        if (displayType.HasValue && displayType.Value == MessageDisplayType.Popup)
          isPopup = true;
        if (!isPopup)
          return;
        FormCloseSubscriber subscriber = new FormCloseSubscriber();
        string title = c.DialogBoxTitle;
        string text = string.Empty;
        // The header goes through a format string first, and the body is appended after it. If
        // both are null the dialog text stays empty.
        if (c.MessageHeader != null)
          text = string.Format((string) AccountDetailsPanel.DecodeString(6, typeof (ActivityType), 213688899, 5), c.MessageHeader);
        if (c.MessageBody != null)
          text = string.Concat(text, c.MessageBody);
        subscriber.TargetForm = LogFactory.CreateMessageForm<string, IWin32Window, string>(title, text, true, (IWin32Window) null, 5, 93);
        // If no form could be created, nothing is acknowledged and the message is not added to the
        // trade message form.
        if (subscriber.TargetForm == null)
          return;
        subscriber.CloseAction = new System.Action(acknowledger.Acknowledge);
        subscriber.DisposeAction = new System.Action(subscriber.SubscribeFormClosed);
        // A form that is already disposed or disposing will not raise a later close event, so the
        // acknowledgement runs immediately instead.
        if (subscriber.TargetForm.IsDisposed || subscriber.TargetForm.Disposing)
        {
          System.Action closeAction = subscriber.CloseAction;
          if (closeAction != null)
            closeAction();
          return;
        }
        // Hooking the form's close handling has to happen on the form's own thread, so the work is
        // marshalled there with Invoke when needed.
        if (subscriber.TargetForm.InvokeRequired)
        {
          ((Control) subscriber.TargetForm).Invoke((Delegate) new System.Windows.Forms.MethodInvoker(subscriber.InvokeDispose));
        }
        else
        {
          System.Action disposeAction = subscriber.DisposeAction;
          if (disposeAction != null)
            disposeAction();
        }
        // Whatever happened with the popup, the message is also added to the session's trade
        // message form whenever that form can be opened.
        TradeMessageForm messageForm = TradeMessageForm.Open(this.session.Client);
        if (messageForm != null)
          messageForm.AddMessage(c);
      }
      catch (Exception ex)
      {
        object obj = (object) ex;
        zalneBex.Logger.DFSaxo.Error((object) (obj as Exception));
      }
    }

    /// <summary>
    /// Splits a buffer of concatenated frames into messages. Returns null for a null or empty
    /// buffer. If the buffer ends partway through a frame, the read throws, the exception is
    /// swallowed, and the frames completed so far are returned.
    /// </summary>
    private static IList<WebSocketMessage> ParseFrames(byte[] c)
    {
      if (c == null || c.Length == 0)
        return (IList<WebSocketMessage>) null;
      List<WebSocketMessage> webSocketMessageList = new List<WebSocketMessage>();
      int index = 0;
      try
      {
        while (true)
        {
          // Frame layout: an 8-byte message id in machine byte order, 2 skipped bytes, a 1-byte
          // reference id length, the ASCII reference id, a 1-byte payload format, a 4-byte payload
          // length, then the payload.
          long messageId = BitConverter.ToInt64(c, index);
          index += 8;
          index += 2;
          int referenceIdLength = (int) c[index];
          ++index;
          string referenceId = Encoding.ASCII.GetString(c, index, referenceIdLength);
          index += referenceIdLength;
          byte payloadFormat = c[index];
          ++index;
          int count = BitConverter.ToInt32(c, index);
          index += 4;
          byte[] payload = new byte[count];
          Array.Copy((Array) c, index, (Array) payload, 0, count);
          // Example: a 3-character reference id with a 10-byte payload takes 8+2+1+3+1+4+10 = 29
          // bytes, so the next frame starts at offset 29.
          index += count;
          WebSocketMessage webSocketMessage = new WebSocketMessage()
          {
            MessageID = new long?(messageId),
            ReferenceID = referenceId,
            PayloadFormat = new long?((long) payloadFormat),
            Payload = payload
          };
          webSocketMessageList.Add(webSocketMessage);
          // Parsing stops once the index reaches the end of the buffer. A single 29-byte frame
          // yields a list with one message.
          if (index >= c.Length)
          {
            return (IList<WebSocketMessage>) webSocketMessageList;
          }
        }
      }
      catch
      {
      }
      return (IList<WebSocketMessage>) webSocketMessageList;
    }

    /// <summary>
    /// Decodes the payload as UTF-8 text and maps that JSON onto T with Json.NET.
    /// </summary>
    private static T DeserializePayload<T>(WebSocketMessage c)
    {
      return JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(c.Payload));
    }

    /// <summary>
    /// Per-instrument price subscription. The asset type and UIC derived from the selection form
    /// the instrument key under which the subscription is tracked.
    /// </summary>
    private sealed class PriceSubscription
    {
      private CtlAccountBalance.SubscriptionState accountState = new CtlAccountBalance.SubscriptionState();
      /// <summary>
      /// Starts at 1. Nothing shown here changes it.
      /// </summary>
      public int RetryCount = 1;
      private long? uic;
      private readonly string instrumentKey;
      private readonly DataFeed.SymbolSelection selection;
      public PriceSubscriptionRequest Request;

      public AssetType? AssetKind()
      {
        return this.accountState.AssetType;
      }

      public long? Uic()
      {
        return this.uic;
      }

      public string InstrumentKey()
      {
        return this.instrumentKey;
      }

      /// <summary>
      /// Returns null until a Request has been assigned.
      /// </summary>
      public string ReferenceId()
      {
        PriceSubscriptionRequest subscriptionRequest = this.Request;
        if (subscriptionRequest == null)
          return (string) null;
        return subscriptionRequest.ReferenceID;
      }

      public DataFeed.SymbolSelection Selection()
      {
        return this.selection;
      }

      public MarketDepth MarketDepth()
      {
        return this.accountState.MarketDepth;
      }

      /// <summary>
      /// A null selection leaves every field unset. If the security type does not map to an asset
      /// type, the constructor stops early, so the UIC, key and market depth all stay null.
      /// </summary>
      public PriceSubscription(DataFeed.SymbolSelection c)
      {
        if (c == null)
          return;
        this.selection = LoginEnvironmentControl.CloneSelection<DataFeed.SymbolSelection>(c, 627, 'Ȧ');
        SubscriptionManager.PriceSubscription subscription1 = this;
        AssetType? type = ControlLookup.ToAssetType(c.SecurityType);
        subscription1.accountState.AssetType = type;
        if (!this.accountState.AssetType.HasValue)
          return;
        try
        {
          long result;
          // A LocalSymbol that is not numeric leaves the UIC null. The key is still built, just
          // with a null UIC.
          if (long.TryParse(c.LocalSymbol, out result))
            this.uic = new long?(result);
          InstrumentKey instrumentKey = new InstrumentKey()
          {
            AssetType = this.accountState.AssetType,
            UIC = this.Uic()
          };
          this.instrumentKey = instrumentKey.GetKey();
        }
        catch
        {
          // If building the key throws, both the asset type and the UIC are cleared, but the
          // market depth below is still created.
          this.accountState.AssetType = new AssetType?();
          this.uic = new long?();
        }
        SubscriptionManager.PriceSubscription subscription2 = this;
        MarketDepth marketDepth = new MarketDepth(this.selection, 5);
        subscription2.accountState.MarketDepth = marketDepth;
      }
    }

    /// <summary>
    /// Multi-leg counterpart of PriceSubscription. It keeps a copy of the symbol, its identifier as
    /// a display name, and a multi-leg market depth.
    /// </summary>
    private sealed class CachedAccount
    {
      private ControlUtilities.MultiLegState depthState = new ControlUtilities.MultiLegState();
      public int RetryCount = 1;
      private readonly MultiLegSymbol symbol;
      public PriceSubscriptionMultiLegRequest Request;

      public string DisplayName()
      {
        return this.depthState.Code;
      }

      public string ReferenceId()
      {
        PriceSubscriptionMultiLegRequest subscriptionMultiLegRequest = this.Request;
        if (subscriptionMultiLegRequest == null)
          return (string) null;
        return subscriptionMultiLegRequest.ReferenceID;
      }

      public MultiLegSymbol Symbol()
      {
        return this.symbol;
      }

      public MultiLegMarketDepth MultiLegDepth()
      {
        return this.depthState.MarketDepth;
      }

      /// <summary>
      /// A null symbol leaves every field unset. An identifier that is not a string gives a null
      /// display name.
      /// </summary>
      public CachedAccount(MultiLegSymbol c)
      {
        if (c == null)
          return;
        this.symbol = new MultiLegSymbol(c);
        SubscriptionManager.CachedAccount cachedAccount1 = this;
        object obj = ControlUtilities.GetIdentifier<MultiLegSymbol>(c, 'ƒ', 402);
        cachedAccount1.depthState.Code = obj as string;
        SubscriptionManager.CachedAccount cachedAccount2 = this;
        MultiLegMarketDepth multiLegMarketDepth = new MultiLegMarketDepth(this.symbol, 5);
        cachedAccount2.depthState.MarketDepth = multiLegMarketDepth as MultiLegMarketDepth;
      }
    }

    /// <summary>
    /// A singleton that holds delegates created once and cached in static fields, so every socket
    /// gets the same handler instances.
    /// </summary>
    [Serializable]
    private sealed class DeserializerFactories
    {
      public static readonly SubscriptionManager.DeserializerFactories Instance;
      public static EventHandler ConnectedHandler;
      public static EventHandler<CloseEventArgs> ClosedHandler;
      public static Func<IDeserializer> JsonDeserializerFactory;
      public static Func<IDeserializer> XmlDeserializerFactory;
      public static Func<IDeserializer> DefaultDeserializerFactory;
      public static Func<IDeserializer> CsvDeserializerFactory;
      public static Func<IDeserializer> PlainDeserializerFactory;
      public static Func<KeyValuePair<string, SubscriptionManager.PriceSubscription>, SubscriptionManager.PriceSubscription> SelectPriceSubscription;
      public static Func<KeyValuePair<string, SubscriptionManager.CachedAccount>, SubscriptionManager.CachedAccount> SelectMultiLegSubscription;

      /// <summary>
      /// Logs a debug line when a socket opens.
      /// </summary>
      internal void OnConnected(object c, EventArgs e)
      {
        LogFactory.GetLogger(1020, 948).Debug((object) CtlAccountBalance.DecodeString(8, 2082454654, 30));
      }

      /// <summary>
      /// Logs a debug line when a socket closes.
      /// </summary>
      internal void OnClosed(object c, CloseEventArgs e)
      {
        LogFactory.GetLogger(507, 435).Debug((object) WaitForm.DecodeCachedName(1220342133, 6, 7));
      }

      /// <summary>
      /// Every Create method below returns SerializerFactory.Create(), whatever content type its
      /// name refers to.
      /// </summary>
      internal IDeserializer CreateJsonDeserializer()
      {
        return SerializerFactory.Create();
      }

      internal IDeserializer CreateXmlDeserializer()
      {
        return SerializerFactory.Create();
      }

      internal IDeserializer CreateCsvDeserializer()
      {
        return SerializerFactory.Create();
      }

      internal IDeserializer CreateDefaultDeserializer()
      {
        return SerializerFactory.Create();
      }

      internal IDeserializer CreatePlainDeserializer()
      {
        return SerializerFactory.Create();
      }

      /// <summary>
      /// Projects a dictionary entry onto its subscription value. The multi-leg version below does
      /// the same.
      /// </summary>
      internal SubscriptionManager.PriceSubscription GetPriceSubscription(
        KeyValuePair<string, SubscriptionManager.PriceSubscription> c)
      {
        return c.Value;
      }

      internal SubscriptionManager.CachedAccount GetMultiLegSubscription(
        KeyValuePair<string, SubscriptionManager.CachedAccount> c)
      {
        return c.Value;
      }

      static DeserializerFactories()
      {
        SubscriptionManager.DeserializerFactories.Instance = new SubscriptionManager.DeserializerFactories();
      }
    }

    private sealed class HeaderClosure
    {
      public string ResolvedValue;

      /// <summary>
      /// Ignores both arguments and returns the value captured in ResolvedValue.
      /// </summary>
      internal string Resolve(string c, string e)
      {
        return this.ResolvedValue;
      }
    }

    private sealed partial class MessageReceiver
    {
      public SubscriptionManager Owner;
      public string Url;
      public EventHandler<ErrorEventArgs> ErrorHandler;
      public EventHandler<MessageEventArgs> MessageHandler;

      /// <summary>
      /// Forwards to the owner's ProcessOutgoingQueue.
      /// </summary>
      internal void ReconnectSocket()
      {
        this.Owner.ProcessOutgoingQueue();
      }

      /// <summary>
      /// Forwards to the owner's SyncPositions.
      /// </summary>
      internal void ScheduleRetry()
      {
        this.Owner.SyncPositions();
      }

      /// <summary>
      /// Builds a new session socket for Url, configures it, connects, and starts the stream
      /// subscriptions only when the connect leaves the socket open.
      /// </summary>
      internal void StartWebSocket()
      {
        SubscriptionManager owner = this.Owner;
        owner.session.Socket = new WebSocket(this.Url);
        if (this.Owner.session.Socket == null)
          return;
        this.Owner.session.Socket.Log.Level = LogLevel.Info;
        // Allows TLS 1.1, 1.2 and 1.3 and requests deflate compression. With EmitOnPing set to
        // false, pings do not raise OnMessage.
        this.Owner.session.Socket.SslConfiguration.EnabledSslProtocols = SslProtocols.Tls11 | SslProtocols.Tls12 | SslProtocols.Tls13;
        this.Owner.session.Socket.Compression = CompressionMethod.Deflate;
        this.Owner.session.Socket.EmitOnPing = false;
        this.Owner.session.Socket.CustomHeaders = (IEnumerable<KeyValuePair<string, string>>) this.Owner.customHeaders;
        // Each ?? assignment creates its handler delegate on first use and reuses it after that,
        // so every socket gets the same delegate instances.
        this.Owner.session.Socket.OnOpen += SubscriptionManager.DeserializerFactories.ConnectedHandler ?? (SubscriptionManager.DeserializerFactories.ConnectedHandler = new EventHandler(SubscriptionManager.DeserializerFactories.Instance.OnConnected));
        this.Owner.session.Socket.OnClose += SubscriptionManager.DeserializerFactories.ClosedHandler ?? (SubscriptionManager.DeserializerFactories.ClosedHandler = new EventHandler<CloseEventArgs>(SubscriptionManager.DeserializerFactories.Instance.OnClosed));
        this.Owner.session.Socket.OnError += this.ErrorHandler ?? (this.ErrorHandler = new EventHandler<ErrorEventArgs>(this.OnSocketError));
        this.Owner.session.Socket.OnMessage += this.MessageHandler ?? (this.MessageHandler = new EventHandler<MessageEventArgs>(this.ProcessMessage));
        // Connect blocks until the handshake finishes or fails, so ReadyState can be checked
        // straight after it.
        this.Owner.session.Socket.Connect();
        if (this.Owner.session.Socket.ReadyState != WebSocketState.Open)
          return;
        // The three subscriptions are sent only over an open socket, and always in this order.
        this.Owner.SubscribePositions();
        this.Owner.SubscribeActivities();
        this.Owner.SubscribeTradeMessages();
      }

      /// <summary>
      /// Logs the error text and then passes the exception to the owner's HandleError.
      /// </summary>
      internal void OnSocketError(object c, ErrorEventArgs e)
      {
        FrmSymbolSelection.WriteLog<string, object, zalneBex.Logger>(LogFactory.GetLogger(605, 533), ControlUtilities.DecodeTextCached(2, (object) null, 498817656), (object) e.Message, 'ʽ', 644);
        this.Owner.HandleError(e.Exception);
      }
    }
  }
}
