/*
 * Holds plain mutable quote prices and a label, plus a nested session record pairing a readiness
 * flag and key with a session object and two concurrent string-keyed caches.
 */
using DataFeed;
using System.Collections.Concurrent;

namespace Trading.Helpers
{
    internal sealed partial class QuoteSnapshot
    {
        public double Price;

        public double Bid;

        public double Ask;

        public double Last;

        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        public string Label = string.Empty;

        internal sealed class SessionState
        {
            internal bool IsReady;

            internal string Key;

            internal Evdalor.Evdalor Session;

            internal ConcurrentDictionary<string, MetricsSnapshot> EntryCache;

            internal ConcurrentDictionary<string, SingleRealMarketOrder> OrderCache;
        }
    }
}
