/*
 * Shared static state for client sessions and small helpers that update it. The static constructor
 * sets up the socket-to-session map, the message and batch queues, the per-symbol caches, the
 * counters and the lock object. It leaves the DataReady and ActiveClient slots null and IsRunning
 * false. The nested holder classes carry a value into methods shaped like a ConcurrentDictionary
 * update delegate (key, existing) and return the value to store.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Globalization;
using System.Net.Sockets;
using calneVo;
using DataFeed;

namespace SymbolGrid
{
    internal sealed partial class ClientSession
    {
        /// <summary>
        /// Gives 0 for a null or empty string and for text that fails to parse, so a bad field
        /// never throws. NumberStyles.Any with the invariant culture accepts grouping and
        /// exponents, so "1,234.5" gives 1234.5 and "1.5e3" gives 1500.
        /// </summary>
        private static double ParseDouble(string ss) { double dd = 0; if (string.IsNullOrEmpty(ss)) return dd; if (!double.TryParse(ss, NumberStyles.Any, CultureInfo.InvariantCulture, out dd)) dd = 0; return dd; }
        /// <summary>
        /// Looks the symbol up first and builds a new selection only on a miss. The update delegate
        /// ignores the stored value and yields the new DF, so the returned instance is also the one
        /// handed to the cache.
        /// </summary>
        private static SymbolSelection GetOrAddSelection(string ss) { SymbolSelection DF; if (!SelectionCache.TryGetValue(ss, out DF)) DF = null; if (DF == null) { DF = new SymbolSelection() { Symbol = ss, DataFeed = StringTable.DecodeString(null, typeof(SymbolGridControl.RowSelectionState), 466516817, 1) }; SelectionCache.AddOrUpdate(ss, DF, (sSym, df) => DF); } return DF; }

        /// <summary>
        /// Runs once before any static member is used, so every field read elsewhere starts
        /// initialized.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        static ClientSession()
        {
            DashSeparators = new char[] { '-' };
            Delimiters = new char[] { '|' };
            Sessions = new ConcurrentDictionary<Socket, ClientSession>();
            DataReady = null;
            IsRunning = new ThreadSafeBool(false);
            PendingMessages = new ConcurrentQueue<string>();
            ActiveClient = null;
            IncomingMessages = new ConcurrentQueue<Tuple<ClientSession, string>>();
            OutgoingBatches = new ConcurrentQueue<Tuple<ClientSession, string, string[]>>();
            FailedBatches = new ConcurrentQueue<Tuple<ClientSession, string, string[]>>();
            SyncRoot = new object();
            ActiveSessions = new List<ClientSession>();
            SelectionCache = new SymbolSelectionCache();
            LastPrices = new ConcurrentDictionary<string, double>();
            MessageCounter = new ThreadSafeLong(0L);
            LatestTicks = new ConcurrentDictionary<string, Tick>();
        }

        private sealed class OrderKeyCallback
        {
            public double Price;
            public double Change;

            /// <summary>
            /// Records the move from the stored price and makes the new price the stored value:
            /// Price 101.5 over existing 100 sets Change to 1.5 and returns 101.5.
            /// </summary>
            internal double UpdateChange(string key, double existing)
            {
                Change = Price - existing;
                return Price;
            }
        }

        private sealed class OrderRequestHolder
        {
            public OrderRequest Order;

            /// <summary>
            /// Ignores the stored order, so an update always replaces it with Order.
            /// </summary>
            internal OrderRequest GetOrder(string key, OrderRequest existing)
            {
                return Order;
            }
        }

        private sealed class ConfigMarker
        {
            public string[] Fields;
            public bool Parsed;

            /// <summary>
            /// Reads Fields[1] through Fields[22], so Fields must hold at least 23 entries;
            /// Fields[0] is not used here. An empty field leaves that property as it was, while
            /// non-empty text that does not parse writes 0. Parsed is set only after every field is
            /// handled.
            /// </summary>
            internal LiquiditySummary ParseQuote(string key, LiquiditySummary summary)
            {
                if (!string.IsNullOrEmpty(Fields[1])) summary.AvailableStockLiquidity = ParseDouble(Fields[1]);
                if (!string.IsNullOrEmpty(Fields[2])) summary.DerivativesLiquidity = ParseDouble(Fields[2]);
                if (!string.IsNullOrEmpty(Fields[3])) summary.DerivativesTransferableAmount = ParseDouble(Fields[3]);
                if (!string.IsNullOrEmpty(Fields[4])) summary.PendingOrdersLiquidity = ParseDouble(Fields[4]);
                if (!string.IsNullOrEmpty(Fields[5])) summary.ShortOvernightBlockedLiquidity = ParseDouble(Fields[5]);
                if (!string.IsNullOrEmpty(Fields[6])) summary.LongOvernightCreditedAmount = ParseDouble(Fields[6]);
                if (!string.IsNullOrEmpty(Fields[7])) summary.ShortOvernightMarginBlocked = ParseDouble(Fields[7]);
                if (!string.IsNullOrEmpty(Fields[8])) summary.IntradayBlockedLiquidity = ParseDouble(Fields[8]);
                if (!string.IsNullOrEmpty(Fields[9])) summary.ShortOvernightProfitLossBlocked = ParseDouble(Fields[9]);
                if (!string.IsNullOrEmpty(Fields[10])) summary.IdemInitialMargins = ParseDouble(Fields[10]);
                if (!string.IsNullOrEmpty(Fields[11])) summary.EurexInitialMargins = ParseDouble(Fields[11]);
                if (!string.IsNullOrEmpty(Fields[12])) summary.CmeInitialMargins = ParseDouble(Fields[12]);
                if (!string.IsNullOrEmpty(Fields[13])) summary.LiffeInitialMargins = ParseDouble(Fields[13]);
                if (!string.IsNullOrEmpty(Fields[14])) summary.IdemIntradayMargins = ParseDouble(Fields[14]);
                if (!string.IsNullOrEmpty(Fields[15])) summary.EurexIntradayMargins = ParseDouble(Fields[15]);
                if (!string.IsNullOrEmpty(Fields[16])) summary.CmeIntradayMargins = ParseDouble(Fields[16]);
                if (!string.IsNullOrEmpty(Fields[17])) summary.LiffeIntradayMargins = ParseDouble(Fields[17]);
                if (!string.IsNullOrEmpty(Fields[18])) summary.PortfolioValue = ParseDouble(Fields[18]);
                if (!string.IsNullOrEmpty(Fields[19])) summary.RealizedProfitLossToday = ParseDouble(Fields[19]);
                if (!string.IsNullOrEmpty(Fields[20])) summary.PotentialProfitLossLast = ParseDouble(Fields[20]);
                if (!string.IsNullOrEmpty(Fields[21])) summary.PotentialProfitLossMidpoint = ParseDouble(Fields[21]);
                if (!string.IsNullOrEmpty(Fields[22])) summary.PotentialProfitLossBestBidAsk = ParseDouble(Fields[22]);
                Parsed = true;
                return summary;
            }
        }

        private sealed class ListState
        {
            public List<QuoteSnapshot> Items;

            /// <summary>
            /// Swaps the stored list for Items without merging the existing snapshots.
            /// </summary>
            internal List<QuoteSnapshot> GetItems(string key, List<QuoteSnapshot> existing)
            {
                return Items;
            }
        }
    }
}
