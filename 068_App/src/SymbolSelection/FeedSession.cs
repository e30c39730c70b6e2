/*
 * Opens a TCP socket to a host and port read from the feed settings, starts a worker for the
 * session, then sends four setup messages, the last two carrying identifiers built from new GUIDs.
 * Each chart request method checks its selection, makes a fresh GUID key, seeds entries2 and
 * entries under that key with a CacheState and an empty ByteTable, sends a request that includes
 * the key, and returns the key. ReleaseResources stops the worker, closes the socket and SQLite
 * connection, and clears and nulls the dictionaries, guarded so it runs once.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Net;
using System.Net.Sockets;
using calneVo;
using DataFeed;

namespace App.SymbolSelection
{
    internal sealed partial class FeedSession : IDisposable
    {
        private SubscriptionManager client;
        private readonly ClientSession session = new ClientSession();
        /// <summary>
        /// Both identifiers are made once per instance and are formatted into the final two setup
        /// messages sent by the constructor.
        /// </summary>
        private readonly ThreadSafeObject<string> currentSymbol;
        private readonly ThreadSafeObject<string> currentRequest;
        internal SQLiteConnection Connection;

        /// <summary>
        /// Maps each key returned by a chart request method to its CacheState; entries holds the
        /// ByteTable for the same key.
        /// </summary>
        private ConcurrentDictionary<string, CacheState> entries2;
        private ConcurrentDictionary<string, ByteTable> entries;
        private ConcurrentDictionary<string, List<DataFeed.SymbolSelection>> symbolSelections;

        internal event StateChangedHandler stateChanged;
        internal event ConnectionWorker2 priceChanged;
        internal event ErrorHandler errorOccurred;

        /// <summary>
        /// Holds the command queue, option chains, selection tuples and the IsPending and
        /// IsConnected flags used by this class.
        /// </summary>
        private SubscriptionManager.CommandQueueState state = new SubscriptionManager.CommandQueueState();

        public FeedSession(bool notifyIQFeed, SubscriptionManager manager)
        {
            state.CommandQueue = new ConcurrentQueue<SQLiteCommand>();

            currentSymbol = new ThreadSafeObject<string>(Guid.NewGuid().ToString(LoginPanel.LookupCachedString(null, 2, 559565896, null)));
            currentRequest = new ThreadSafeObject<string>(Guid.NewGuid().ToString(LoginPanel.LookupCachedString(null, 8, 559565890, null)));
            entries2 = new ConcurrentDictionary<string, CacheState>();
            entries = new ConcurrentDictionary<string, ByteTable>();
            symbolSelections = new ConcurrentDictionary<string, List<DataFeed.SymbolSelection>>();
            state.OptionChains = new ConcurrentDictionary<string, OptionChain>();
            state.SelectionTuples = new ConcurrentDictionary<string, Tuple<DataFeed.SymbolSelection, bool>>();

            client = manager;

            // FlushCommands is subscribed before the socket is opened and the worker started, so
            // the handler is already attached when the worker begins.
            session.NegativeResponseEvt += FlushCommands;
            session.Socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

            IPAddress _ip = IPAddress.Parse(IQFeed.IQFeed.Host);
            int _port = IQFeed.IQFeed.GetInstalledVersion(FeedPort.Lookup);
            var ep = new IPEndPoint(_ip, _port);

            // A SocketException is only logged, so construction still goes on to Connect and the
            // setup messages when the socket did not connect.
            try
            {
                session.Socket.Connect(ep);
                ThreadRegistry.StartWorker(session);
            }
            catch (SocketException ex)
            {
                IQFeed.Resources.IQFeed.GetLogger(0, 0).Error(ex);
            }

            // IsPending takes the constructor flag before Connect is called.
            var bResultConnect = notifyIQFeed;
            state.IsPending = bResultConnect;
            Connect();

            // The setup messages go out in this fixed order; the third and fourth embed
            // currentSymbol and currentRequest.
            SendPayload(string.Format(LoginPanel.LookupCachedString(null, 5, 559565919, null), SelectionWindowHelpers.LookupString(typeof(ThreadRegistry), 2, 1477613637)));
            SendPayload(LoginPanel.LookupCachedString(null, 4, 559566007, null));
            SendPayload(string.Format(LoginPanel.LookupCachedString(null, 4, 559566054, null), currentSymbol));
            SendPayload(string.Format(LoginPanel.LookupCachedString(null, 6, 559566056, null), currentRequest));
        }

        protected void ReleaseResources(bool disposing)
        {
            // IsConnected is set true at the end of this method and checked first, so a second
            // call returns at once.
            if (state.IsConnected)
                return;

            // Only when disposing is true are the worker stopped and the socket and database
            // connection closed; the socket field is set to null before Close so session no longer
            // holds the closing socket.
            if (disposing)
            {
                ThreadRegistry.StopWorker(session);

                if (session.Socket != null)
                {
                    var socket = session.Socket;
                    session.Socket = null;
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

            // The dictionaries are cleared and nulled whether or not disposing is true, so no
            // chart request method may be called after release.
            if (entries2 != null)
            {
                entries2.Clear();
                entries2 = null;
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

            if (state.OptionChains != null)
            {
                state.OptionChains.Clear();
                state.OptionChains = null;
            }

            if (state.SelectionTuples != null)
            {
                state.SelectionTuples.Clear();
                state.SelectionTuples = null;
            }

            // The manager and the session's Feed are dropped last, just before the once-only flag
            // is set.
            client = null;
            session.Feed = null;

            state.IsConnected = true;
        }

        public void Dispose()
        {
            // Passing true takes the full release path, including socket and connection shutdown.
            ReleaseResources(true);
        }

        #region Bars
        public string CreateChartKey(ChartSelection chartSelection)
        {
            // A null selection or SymbolSelection returns an empty string with no entry added and
            // nothing sent, so an empty result means no request went out.
            if (chartSelection == null)
            {
                return string.Empty;
            }

            if (chartSelection.SymbolSelection == null)
            {
                return string.Empty;
            }

            var a_bars = Guid.NewGuid().ToString(LoginPanel.LookupCachedString(null, 3, 559565897, null));

            // The update delegates return the existing value, so an existing key keeps its state
            // and table; with a new GUID key this acts as a plain add of EofOnly and an empty
            // table.
            entries2.AddOrUpdate(a_bars, CacheState.EofOnly, (key, appending) => appending);
            entries.AddOrUpdate(a_bars, new ByteTable(), (key, command) => command);

            // The generated key is written into this request after the symbol and bar count, so
            // the response can be matched to its cache entry.
            var msg = string.Format("HIHD,{0},{1},,0,,,1,{2},,s\r\n",
                chartSelection.SymbolSelection.Symbol, chartSelection.BarsCount, a_bars);

            // For symbol ABC and BarsCount 100 the text sent is HIHD,ABC,100,,0,,,1, then the key,
            // then ,,s and CR LF.
            SendPayload(msg);

            return a_bars;
        }

        /// <summary>
        /// Same steps as CreateChartKey, but the entry starts as BeginOnly and the request ends
        /// right after the key.
        /// </summary>
        public string CreateChartCacheKey(ChartSelection chartSelection)
        {
            if (chartSelection == null)
            {
                return string.Empty;
            }

            if (chartSelection.SymbolSelection == null)
            {
                return string.Empty;
            }

            var a_bars = Guid.NewGuid().ToString(LoginPanel.LookupCachedString(null, 1, 559565899, null));

            // Both dictionaries are filled before the request is sent, so the key's entries
            // already exist when the request goes out.
            entries2.AddOrUpdate(a_bars, CacheState.BeginOnly, (key, appending) => appending);
            entries.AddOrUpdate(a_bars, new ByteTable(), (key, command) => command);

            // Same as the request above without the trailing fields; the key is again included
            // in the sent text.
            var msg = string.Format("HIHD,{0},{1},,0,,,1,{2}\r\n", chartSelection.SymbolSelection.Symbol, chartSelection.BarsCount, a_bars);
            SendPayload(msg);

            return a_bars;
        }

        /// <summary>
        /// Follows the same steps with CacheState.Special and a looked-up format taking symbol, bar
        /// count and key in that order.
        /// </summary>
        public string CreateChartDisplayKey(ChartSelection chartSelection)
        {
            if (chartSelection == null)
            {
                return string.Empty;
            }

            if (chartSelection.SymbolSelection == null)
            {
                return string.Empty;
            }

            var a_bars = Guid.NewGuid().ToString(LoginPanel.LookupCachedString(null, 0, 559565898, null));

            entries2.AddOrUpdate(a_bars, CacheState.Special, (key, appending) => appending);
            entries.AddOrUpdate(a_bars, new ByteTable(), (key, command) => command);

            var msg = string.Format(LoginPanel.LookupCachedString(null, 7, 559566036, null),
                chartSelection.SymbolSelection.Symbol, chartSelection.BarsCount, a_bars);
            SendPayload(msg);

            return a_bars;
        }

        /// <summary>
        /// Unlike the bar methods, the request also carries Periodicity, and its format takes four
        /// arguments: symbol, periodicity, bar count and key.
        /// </summary>
        public string CreateChartLabel(ChartSelection chartSelection)
        {
            if (chartSelection == null)
            {
                return string.Empty;
            }

            if (chartSelection.SymbolSelection == null)
            {
                return string.Empty;
            }

            var t_ticks = Guid.NewGuid().ToString(LoginPanel.LookupCachedString(null, 4, 559565902, null));

            // The entry starts as SpecialWithTicks, the only state here chosen for this request.
            entries2.AddOrUpdate(t_ticks, CacheState.SpecialWithTicks, (key, appending) => appending);
            entries.AddOrUpdate(t_ticks, new ByteTable(), (key, command) => command);

            var msg = string.Format(SelectionWindowHelpers.LookupString(typeof(ThreadRegistry), 3, 1477613735),
                chartSelection.SymbolSelection.Symbol, chartSelection.Periodicity, chartSelection.BarsCount, t_ticks);
            SendPayload(msg);

            return t_ticks;
        }
        #endregion
    }
}
