/*
 * Part of StrategyContext that forwards gamma-scalping trade suggestions, keeps a bounded history
 * of snapshots keyed by capture time, lists column headers sorted by display text, and copies bond
 * delta ratios from a cloned context. Snapshots are recorded only when settings enable them.
 * Trimming runs before each insert, so the history never grows past sixteen entries.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Linq;

namespace galdaLio.Strategies
{ 
    public partial class StrategyContext : IDisposable
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void RaiseSuggestedTrade(object sender, OnGammaScalpingSuggestedTradeEventArgs e)
        {
            // Null arguments are dropped, so handlers never receive them.
            if (e == null) return;

            // Stamps this context on the arguments, so handlers see the owning strategy whatever
            // the sender was.
            e.Strategy = this;

            gammaSuggestionHandler?.Invoke(this, e);
        }

        internal void SetThreadSafeFlag()
        {
            Loader.ColorFactory.SetFlag(simulationParameters.isBusy, true, 723, 686);
        }

        private void RecordSnapshot()
        {
            if (Settings == null || !Settings.SnapshotsEnabled)
            {
                return;
            }

            // At sixteen or more entries, the onStarted callback fires and everything but the
            // newest fifteen is removed; the insert below then brings the count back to sixteen.
            if (Snapshots.Count >= 16)
            {
                simulationParameters.onStarted?.Invoke(this, EventArgs.Empty);

                foreach (var date in Snapshots.Keys.OrderByDescending(d => d).Skip(15).ToList())
                {
                    Snapshots.Remove(date);
                }
            }

            DateTime historicalDate = DateTime.Now;
            var snapshot = new StrategyContextSnapshot(this);

            // Two captures with the same timestamp would make Add throw, so the older entry is
            // replaced.
            if (Snapshots.ContainsKey(historicalDate))
            {
                Snapshots.Remove(historicalDate);
            }

            Snapshots.Add(historicalDate, snapshot);
        }

        public static List<Tuple<object, string>> GetAvailableProperties()
        {
            var globalScopeFunctions = new List<Tuple<object, string>>();

            // Sorted by header text, each pair holding the header key and its text.
            foreach (var data in ColumnHeaders.OrderBy(kvp => kvp.Value))
            {
                globalScopeFunctions.Add(new Tuple<object, string>(data.Key, data.Value));
            }

            return globalScopeFunctions;
        }

        private void CopyBondsDeltaRatio(StrategyContext clonedStrategyContext)
        {
            if (clonedStrategyContext == null)
            {
                return;
            }

            var origSecurities = this.GetOrderedSecuritiesList();
            var additionalInfoSecurities = clonedStrategyContext.GetOrderedSecuritiesList();

            if (origSecurities == null || origSecurities.Count < 1 || additionalInfoSecurities == null || additionalInfoSecurities.Count < 1)
            {
                return;
            }

            // Disposed securities, those with no symbol and those with wildcard tickers are
            // skipped.
            foreach (var security in origSecurities.Where(s => s?.IsDisposed == false && s.Symbol != null && !Resources.Strategy.IsWildCard(s.Symbol.ImportTicker)))
            {
                // The first cloned security with an equal Symbol supplies the ratio; unmatched
                // securities keep their current value.
                var tuple = additionalInfoSecurities.FirstOrDefault(s => s.Symbol == security.Symbol);

                if (tuple != null)
                {
                    security.m_bondsDeltaRatio = tuple.m_bondsDeltaRatio;
                }
            }
        }
    }
}
