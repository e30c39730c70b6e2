/*
 * Holds the shared state of a market-data and trading session client: concurrent maps keyed by
 * string, concurrent queues, the server URL and key, and the handlers for its public events. The
 * concurrent collections and the lock-free event accessors let several threads subscribe, enqueue
 * and record values at once without explicit locks. Some events are stored on the connection
 * object, so subscribers attach straight to its delegate fields: StatusChanged, Error, Message,
 * OrderOpened and TradeReceived. Closed, Notification and PositionChanged are kept in this class's
 * own fields, and IndexUpdated is a plain field-like event. A Win32 call for setting the system
 * clock is also declared here.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Threading;
using Fendetix;
using WebSocketSharp;

namespace FendetixClient
{
    internal sealed partial class SubscriptionManager : IDisposable
    {
        /// <summary>
        /// Static and readonly, so one value is shared by every instance and can only be assigned
        /// in a static initializer or static constructor.
        /// </summary>
        private static readonly DateTime StartedAt;

        /// <summary>
        /// Per-instance string, separate from the static strings below; nothing in this part reads
        /// or writes it.
        /// </summary>
        private string accessToken;

        /// <summary>
        /// Differs from apiKey only by letter case; the ApiKey3 property and SetApiKey use apiKey,
        /// not this field.
        /// </summary>
        private string ApiKey;

        /// <summary>
        /// Static, so every manager instance reads and writes the same string-to-price map.
        /// </summary>
        private static readonly ConcurrentDictionary<string, double> IndexPrices;

        /// <summary>
        /// Maps a string key to a one-argument callback; ConcurrentDictionary lets callers add and
        /// remove entries from different threads without a lock.
        /// </summary>
        private readonly ConcurrentDictionary<string, Action<string>> pendingCallbacks;

        private readonly ConcurrentDictionary<string, bool> SubscriptionFlags;

        /// <summary>
        /// Raw WebSocket messages held in first-in, first-out order, so a consumer dequeues them in
        /// arrival order.
        /// </summary>
        private readonly ConcurrentQueue<MessageEventArgs> incomingMessages;

        /// <summary>
        /// The three ulong maps below keep one unsigned 64-bit value per string key, each map in
        /// its own key space.
        /// </summary>
        private readonly ConcurrentDictionary<string, ulong> InstrumentTimestamps;

        private readonly ConcurrentDictionary<string, ulong> IndexTimestamps;

        private readonly ConcurrentDictionary<string, ulong> ChannelTimestamps;

        private readonly ConcurrentQueue<IndexSubscriptionData> IndexQueue;

        /// <summary>
        /// Queue of historical-data request parameters, dequeued in the order they were added.
        /// </summary>
        private readonly ConcurrentQueue<HistoricalDataSubscriptionParams> PendingHistoricalRequests;

        private string serverUrl;

        private string apiKey;

        /// <summary>
        /// Backing delegate for the Closed event; it lives in this class, not on the connection.
        /// </summary>
        private EventHandler<CloseEventArgs> closedHandler;

        private EventHandler<string> notificationHandlers;

        private EventHandler<FendetixPositionItem> PositionUpdated;

        private EventHandler<BookSubscriptionData> BookUpdated;

        private EventHandler<HistoricalDataSubscriptionParams> HistoricalDataReceived;

        private static string ApiKey2;

        private static string AltChannelName;

        private static string ClientIdValue;

        private static string RedirectPathValue;

        /// <summary>
        /// Several public events below read and swap delegate fields on this object by reference,
        /// so they share state with it rather than copying it.
        /// </summary>
        private SessionHelper.ConnectionInfo connection;

        /// <summary>
        /// Win32 SetSystemTime reads the SystemTime argument as UTC and needs the Windows
        /// clock-setting privilege. A false return means failure, and SetLastError lets
        /// Marshal.GetLastWin32Error report why.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "SetSystemTime", SetLastError = true)]
        public static extern bool SetSystemTime(ref SystemTime p0);

        /// <summary>
        /// Reads the open state from the connection object at each access, with no cached copy.
        /// </summary>
        public bool IsConnected => connection.IsOpen;

        public string ServerUrl => serverUrl;

        private void SetServerUrl(string e) => serverUrl = e;

        /// <summary>
        /// Exposes apiKey, the lowercase field, not the ApiKey field.
        /// </summary>
        public string ApiKey3 => apiKey;

        private void SetApiKey(string e) => apiKey = e;

        /// <summary>
        /// Subscribers attach to the connection's own StatusChanged delegate, so that object raises
        /// the event, not this class.
        /// </summary>
        public event EventHandler StatusChanged
        {
            add
            {
                // Snapshot of the current invocation list, which the loop uses as its expected
                // value.
                EventHandler eventHandler = connection.StatusChanged;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    // Delegate.Combine returns value itself when the snapshot is null, so the
                    // first subscriber needs no special case.
                    EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
                    // CompareExchange stores the new list only if the field still holds the
                    // snapshot and always returns the value it found. If another thread changed
                    // the field in between, the loop retries with that newer list, so neither
                    // thread's handler is lost.
                    eventHandler = Interlocked.CompareExchange(ref connection.StatusChanged, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            remove
            {
                EventHandler eventHandler = connection.StatusChanged;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    // Delegate.Remove drops the last matching entry, returns null when that
                    // empties the list, and returns the list unchanged when value is absent.
                    EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref connection.StatusChanged, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }

        /// <summary>
        /// Unlike StatusChanged, Closed keeps its handlers in this class's closedHandler field,
        /// with the same lock-free add and remove loop.
        /// </summary>
        public event EventHandler<CloseEventArgs> Closed
        {
            add
            {
                EventHandler<CloseEventArgs> eventHandler = closedHandler;
                EventHandler<CloseEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<CloseEventArgs> value2 = (EventHandler<CloseEventArgs>)Delegate.Combine(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref closedHandler, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            remove
            {
                EventHandler<CloseEventArgs> eventHandler = closedHandler;
                EventHandler<CloseEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<CloseEventArgs> value2 = (EventHandler<CloseEventArgs>)Delegate.Remove(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref closedHandler, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }

        /// <summary>
        /// Error handlers go onto the connection's Error field, so they are invoked wherever that
        /// object raises errors.
        /// </summary>
        public event EventHandler<ErrorEventArgs> Error
        {
            add
            {
                EventHandler<ErrorEventArgs> eventHandler = connection.Error;
                EventHandler<ErrorEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<ErrorEventArgs> value2 = (EventHandler<ErrorEventArgs>)Delegate.Combine(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref connection.Error, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            remove
            {
                EventHandler<ErrorEventArgs> eventHandler = connection.Error;
                EventHandler<ErrorEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<ErrorEventArgs> value2 = (EventHandler<ErrorEventArgs>)Delegate.Remove(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref connection.Error, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }

        /// <summary>
        /// Message handlers attach to the connection's Message field, the same object whose state
        /// IsConnected reports.
        /// </summary>
        public event EventHandler<MessageEventArgs> Message
        {
            add
            {
                EventHandler<MessageEventArgs> eventHandler = connection.Message;
                EventHandler<MessageEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<MessageEventArgs> value2 = (EventHandler<MessageEventArgs>)Delegate.Combine(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref connection.Message, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            remove
            {
                EventHandler<MessageEventArgs> eventHandler = connection.Message;
                EventHandler<MessageEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<MessageEventArgs> value2 = (EventHandler<MessageEventArgs>)Delegate.Remove(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref connection.Message, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }

        /// <summary>
        /// Notification keeps its handlers in notificationHandlers, a field of this class, not of
        /// the connection.
        /// </summary>
        public event EventHandler<string> Notification
        {
            add
            {
                EventHandler<string> eventHandler = notificationHandlers;
                EventHandler<string> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<string> value2 = (EventHandler<string>)Delegate.Combine(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref notificationHandlers, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            remove
            {
                EventHandler<string> eventHandler = notificationHandlers;
                EventHandler<string> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<string> value2 = (EventHandler<string>)Delegate.Remove(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref notificationHandlers, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }

        /// <summary>
        /// OrderOpened is stored on the connection, like StatusChanged, Error and Message.
        /// </summary>
        public event EventHandler<FendetixOpenOrder> OrderOpened
        {
            add
            {
                EventHandler<FendetixOpenOrder> eventHandler = connection.OrderOpened;
                EventHandler<FendetixOpenOrder> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<FendetixOpenOrder> value2 = (EventHandler<FendetixOpenOrder>)Delegate.Combine(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref connection.OrderOpened, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            remove
            {
                EventHandler<FendetixOpenOrder> eventHandler = connection.OrderOpened;
                EventHandler<FendetixOpenOrder> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<FendetixOpenOrder> value2 = (EventHandler<FendetixOpenOrder>)Delegate.Remove(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref connection.OrderOpened, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }

        /// <summary>
        /// The public name differs from its backing field: PositionChanged subscribers are stored
        /// in the private PositionUpdated delegate.
        /// </summary>
        public event EventHandler<FendetixPositionItem> PositionChanged
        {
            add
            {
                // Retry loop as above: CompareExchange replaces PositionUpdated only while it
                // still equals the snapshot.
                EventHandler<FendetixPositionItem> eventHandler = PositionUpdated;
                EventHandler<FendetixPositionItem> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<FendetixPositionItem> value2 = (EventHandler<FendetixPositionItem>)Delegate.Combine(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref PositionUpdated, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            remove
            {
                EventHandler<FendetixPositionItem> eventHandler = PositionUpdated;
                EventHandler<FendetixPositionItem> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<FendetixPositionItem> value2 = (EventHandler<FendetixPositionItem>)Delegate.Remove(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref PositionUpdated, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }

        /// <summary>
        /// TradeReceived handlers are kept on the connection's TradeReceived field, so detaching
        /// must go through this accessor to reach the same field.
        /// </summary>
        public event EventHandler<FendetixTrade> TradeReceived
        {
            add
            {
                EventHandler<FendetixTrade> eventHandler = connection.TradeReceived;
                EventHandler<FendetixTrade> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<FendetixTrade> value2 = (EventHandler<FendetixTrade>)Delegate.Combine(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref connection.TradeReceived, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            remove
            {
                EventHandler<FendetixTrade> eventHandler = connection.TradeReceived;
                EventHandler<FendetixTrade> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<FendetixTrade> value2 = (EventHandler<FendetixTrade>)Delegate.Remove(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref connection.TradeReceived, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }

        /// <summary>
        /// Field-like event, so C# supplies thread-safe add and remove accessors itself; its
        /// handlers live on this instance, not on the connection.
        /// </summary>
        public event EventHandler<IndexSubscriptionData> IndexUpdated;
    }
}
