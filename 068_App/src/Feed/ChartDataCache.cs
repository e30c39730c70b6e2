/*
 * Keeps one socket connection open through a message hub and tracks each chart, series, quote or
 * option request under a freshly generated GUID key. The constructor registers ImportLines as the
 * hub's message handler, connects, starts a reader and sends four setup messages. Each Create…Key
 * method records the request kind and an empty bar buffer under a new key, then sends a formatted
 * request that carries the key, so incoming data can be matched back to that entry. The three
 * events subscribe and unsubscribe without locks, and Dispose stops the reader, closes the socket
 * and connection, and drops every dictionary.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using calneVo;
using zalneBex;
using DataFeed;

namespace App.Feed
{
    using SymbolSelection = DataFeed.SymbolSelection;
    /// <summary>
    /// Keeps the cache entries created for chart, quote and option requests.
    /// </summary>
    internal sealed partial class ChartDataCache : IDisposable
    {
        /// <summary>
        /// Feed handler passed to the constructor; it is set to null when resources are released.
        /// </summary>
        private SymbolFeedHandler client2;
        /// <summary>
        /// Owns the client socket; ImportLines is attached as its message handler and the reader
        /// pool reads from it.
        /// </summary>
        private readonly MessageHub client;
        private readonly ConcurrentQueue<SQLiteCommand> commandQueue;
        /// <summary>
        /// Set at the end of ReleaseResources so that a second call returns at once.
        /// </summary>
        private bool disposed;
        /// <summary>
        /// GUID string created once per instance and sent in the third setup message.
        /// </summary>
        private readonly ThreadSafeObject<string> activeKey;
        /// <summary>
        /// Closed, disposed and set to null only on the disposing path of ReleaseResources.
        /// </summary>
        internal SQLiteConnection Connection;
        /// <summary>
        /// Maps each key returned by a Create…Key method to the kind of request made under it.
        /// </summary>
        private ConcurrentDictionary<string, CacheKind> cacheKinds;
        /// <summary>
        /// Holds the bar buffer for each key; it starts empty when the key is created.
        /// </summary>
        private ConcurrentDictionary<string, BarBuffer> entries;
        private ConcurrentDictionary<string, List<SymbolSelection>> symbolSelections;
        private ConcurrentDictionary<string, OptionChain> optionChains;
        private ConcurrentDictionary<string, Tuple<SymbolSelection, bool>> selectionFlags;
        private PageChangedHandler pageChanged;
        private DataReceivedHandler dataReceived;
        private ErrorRaisedHandler errorRaised;
        private GridSymbolWindow.SharedState session;

        internal event PageChangedHandler StateChanged
        {
            add
            {
                // Takes a snapshot of the delegate, combines the new handler into it and publishes
                // the result only if the field still holds the snapshot, so no subscription is
                // lost when threads race.
                PageChangedHandler current = pageChanged;
                PageChangedHandler previous;
                do
                {
                    previous = current;
                    var combined = (PageChangedHandler)Delegate.Combine(previous, value);
                    // CompareExchange returns the value it found, and if another thread changed
                    // the field the loop retries from that newer value.
                    current = Interlocked.CompareExchange(ref pageChanged, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                PageChangedHandler current = pageChanged;
                PageChangedHandler previous;
                do
                {
                    previous = current;
                    // Delegate.Remove leaves the list unchanged when the handler was never added,
                    // so removing an unknown handler is harmless.
                    var reduced = (PageChangedHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref pageChanged, reduced, previous);
                }
                while (current != previous);
            }
        }

        /// <summary>
        /// Uses the same compare-and-retry pattern as StateChanged, applied to the dataReceived
        /// field.
        /// </summary>
        internal event DataReceivedHandler DataReceived
        {
            add
            {
                DataReceivedHandler current = dataReceived;
                DataReceivedHandler previous;
                do
                {
                    previous = current;
                    var combined = (DataReceivedHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref dataReceived, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                DataReceivedHandler current = dataReceived;
                DataReceivedHandler previous;
                do
                {
                    previous = current;
                    var reduced = (DataReceivedHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref dataReceived, reduced, previous);
                }
                while (current != previous);
            }
        }

        /// <summary>
        /// Uses the same compare-and-retry pattern, applied to the errorRaised field.
        /// </summary>
        internal event ErrorRaisedHandler ErrorRaised
        {
            add
            {
                ErrorRaisedHandler current = errorRaised;
                ErrorRaisedHandler previous;
                do
                {
                    previous = current;
                    var combined = (ErrorRaisedHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref errorRaised, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                ErrorRaisedHandler current = errorRaised;
                ErrorRaisedHandler previous;
                do
                {
                    previous = current;
                    var reduced = (ErrorRaisedHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref errorRaised, reduced, previous);
                }
                while (current != previous);
            }
        }

        /// <summary>
        /// Sets up all state, connects, and then sends the setup messages, so a new instance is
        /// already registered with the feed.
        /// </summary>
        public ChartDataCache(bool isMainProvider, SymbolFeedHandler feedHandler)
        {
            session = new GridSymbolWindow.SharedState();
            client = new MessageHub();
            commandQueue = new ConcurrentQueue<SQLiteCommand>();
            // Each instance gets its own fresh GUID strings for the active key and the session
            // key.
            activeKey = new ThreadSafeObject<string>(Guid.NewGuid().ToString(IQFeed.Resources.IQFeed.Ⴈ(557961549, 4, null, 0)));
            session.SessionKey = new ThreadSafeObject<string>(Guid.NewGuid().ToString(IQFeed.Resources.IQFeed.Ⴈ(557961551, 6, null, 14)));
            cacheKinds = new ConcurrentDictionary<string, CacheKind>();
            entries = new ConcurrentDictionary<string, BarBuffer>();
            symbolSelections = new ConcurrentDictionary<string, List<SymbolSelection>>();
            optionChains = new ConcurrentDictionary<string, OptionChain>();
            selectionFlags = new ConcurrentDictionary<string, Tuple<SymbolSelection, bool>>();
            client2 = feedHandler;
            // The handler is attached before the reader starts, so the first incoming lines
            // already reach ImportLines.
            client.AddMessageHandler(new EventHandler<string>(ImportLines));
            client.ClientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

            var address = IPAddress.Parse(IQFeed.Resources.IQFeed.Ⴈ(557961547, 6, null, 5));
            // The endpoint is built from a parsed address and the port looked up for the Level1
            // kind.
            var port = IQFeed.IQFeed.GetPort(IQFeed.IQFeed.PortKind.Level1);
            var endPoint = new IPEndPoint(address, port);
            // A failed connect is logged rather than thrown, so construction still finishes and
            // the setup messages are still attempted.
            try
            {
                client.ClientSocket.Connect(endPoint);
                ReaderPool.StartReader(client);
            }
            catch (SocketException ex)
            {
                MainForm.LogError<Exception, Logger>(MessageHub.ResolveLogger(725, 733), ex, 731, 738);
            }

            session.IsMainProvider = isMainProvider;
            ConnectAndRefresh();

            // The four setup messages are sent in this order, and the last two embed the active
            // key and the session key created above.
            SendMessage(string.Format(IQFeed.Resources.IQFeed.Ⴈ(557961553, 8, null, 11), GridSymbolWindow.DecodeString(747020393, 6, 8)));
            SendMessage(IQFeed.Resources.IQFeed.Ⴈ(557961650, 0, null, 14));
            SendMessage(string.Format(IQFeed.Resources.IQFeed.Ⴈ(557961697, 0, null, 9), activeKey));
            SendMessage(string.Format(IQFeed.Resources.IQFeed.Ⴈ(557961701, 8, null, 15), session.SessionKey));
        }

        /// <summary>
        /// When disposing is true, the reader, socket and database connection are released. The
        /// dictionaries are cleared and set to null on either path.
        /// </summary>
        protected void ReleaseResources(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            if (disposing)
            {
                // The reader is stopped before the socket is closed, so the socket is no longer
                // being read when it goes away.
                ReaderPool.StopReader(client);

                if (client.ClientSocket != null)
                {
                    // The field is set to null before closing, so code that checks ClientSocket
                    // sees no socket instead of a closing one.
                    var socket = client.ClientSocket;
                    client.ClientSocket = null;
                    socket.Close();
                    socket.Dispose();
                }

                if (Connection != null)
                {
                    Connection.Close();
                    Connection.Dispose();
                    Connection = null;
                }
            }

            // After release these dictionaries are null, so Create…Key calls only work before
            // Dispose.
            if (cacheKinds != null)
            {
                cacheKinds.Clear();
                cacheKinds = null;
            }

            if (entries != null)
            {
                entries.Clear();
                entries = null;
            }

            if (symbolSelections != null)
            {
                symbolSelections.Clear();
                symbolSelections = null;
            }

            if (optionChains != null)
            {
                optionChains.Clear();
                optionChains = null;
            }

            if (selectionFlags != null)
            {
                selectionFlags.Clear();
                selectionFlags = null;
            }

            client2 = null;
            client.Description = null;
            disposed = true;
        }

        /// <inheritdoc />
        public void Dispose() => ReleaseResources(true);

        /// <summary>
        /// Registers a bar request for the chart selection and returns its key.
        /// </summary>
        public string CreateBarsKey(ChartSelection chartSelection)
        {
            // A missing selection or a missing symbol returns an empty string and sends nothing,
            // so callers can test for an empty key.
            if (chartSelection == null || chartSelection.SymbolSelection == null)
            {
                return string.Empty;
            }

            // A new GUID per call keeps keys distinct. If a key were reused, the update delegates
            // would reset it to Bars with a fresh buffer.
            var key = Guid.NewGuid().ToString(IQFeed.Resources.IQFeed.Ⴈ(557961551, 6, null, 12));
            cacheKinds.AddOrUpdate(key,
                CacheKind.Bars,
                (name, current) => CacheKind.Bars);

            entries.AddOrUpdate(key,
                new BarBuffer(),
                (name, current) => new BarBuffer());

            // The request carries the symbol, the bar count and the key. For example, a symbol
            // with BarsCount 100 yields key k, cacheKinds[k] = Bars, entries[k] = an empty buffer,
            // and a message built from that symbol, 100 and k.
            var msg = string.Format(IQFeed.Resources.IQFeed.Ⴈ(557961721, 0, null, 10), chartSelection.SymbolSelection.Symbol, chartSelection.BarsCount, key);
            SendMessage(msg);

            return key;
        }

        /// <summary>
        /// Registers a series request for the chart selection and returns its key.
        /// </summary>
        public string CreateSeriesKey(ChartSelection chartSelection)
        {
            if (chartSelection == null || chartSelection.SymbolSelection == null)
            {
                return string.Empty;
            }

            // Uses the same steps as CreateBarsKey, but records the Series kind and uses a
            // different message format.
            var key = Guid.NewGuid().ToString(IQFeed.Resources.IQFeed.Ⴈ(557961548, 5, null, 4));
            cacheKinds.AddOrUpdate(key,
                CacheKind.Series,
                (name, current) => CacheKind.Series);

            entries.AddOrUpdate(key,
                new BarBuffer(),
                (name, current) => new BarBuffer());

            var msg = string.Format(GridSymbolWindow.DecodeString(747020432, 5, 13), chartSelection.SymbolSelection.Symbol, chartSelection.BarsCount, key);
            SendMessage(msg);

            return key;
        }

        /// <summary>
        /// Registers a quote request for the chart selection and returns its key.
        /// </summary>
        public string CreateQuotesKey(ChartSelection chartSelection)
        {
            if (chartSelection == null || chartSelection.SymbolSelection == null)
            {
                return string.Empty;
            }

            // Uses the same steps again, recording the Quotes kind.
            var key = Guid.NewGuid().ToString(IQFeed.Resources.IQFeed.Ⴈ(557961549, 4, null, 13));
            cacheKinds.AddOrUpdate(key,
                CacheKind.Quotes,
                (name, current) => CacheKind.Quotes);

            entries.AddOrUpdate(key,
                new BarBuffer(),
                (name, current) => new BarBuffer());

            var msg = string.Format(IQFeed.Resources.IQFeed.Ⴈ(557961682, 0, null, 2), chartSelection.SymbolSelection.Symbol, chartSelection.BarsCount, key);
            SendMessage(msg);

            return key;
        }

        /// <summary>
        /// Registers an option request for the chart selection and returns its key.
        /// </summary>
        public string CreateOptionsKey(ChartSelection chartSelection)
        {
            if (chartSelection == null || chartSelection.SymbolSelection == null)
            {
                return string.Empty;
            }

            // Records the Options kind, yet still stores an empty bar buffer for the key, the same
            // as the other kinds.
            var key = Guid.NewGuid().ToString(IQFeed.Resources.IQFeed.Ⴈ(557961546, 3, null, 11));
            cacheKinds.AddOrUpdate(key,
                CacheKind.Options,
                (name, current) => CacheKind.Options);

            entries.AddOrUpdate(key,
                new BarBuffer(),
                (name, current) => new BarBuffer());

            // Unlike the other requests, this message puts a descriptor between the symbol and the
            // bar count. The descriptor comes from DescribeSelection with 'E' and '+', so the
            // format takes four values.
            var msg = string.Format(GridSymbolWindow.DecodeString(747020430, 2, 15), chartSelection.SymbolSelection.Symbol, IQFeed.Resources.IQFeed.DescribeSelection(chartSelection, 'E', '+'), chartSelection.BarsCount, key);
            SendMessage(msg);

            return key;
        }
    }
}
