/*
 * Keeps per-strategy state in step with other parts of the program: it copies each security's
 * bonds delta ratio from a matching security in another context, forwards gamma scalping
 * suggestions stamped with this strategy, and keeps a bounded, time-keyed history of snapshots. It
 * also lists the property names sorted by display text.
 */
using galdaLio.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace galdaLio
{
    public partial class StrategyContext : IDisposable
    {
        private void CopyBondsDeltaRatio(StrategyContext source)
        {
            // With no source, own values are left unchanged.
            if (source == null)
                return;

            object ownList = GetOrderedSecuritiesList();
            object sourceList = source.GetOrderedSecuritiesList();

            // If either ordered list is not a non-empty List<Security>, nothing is copied.
            List<Security> ownSecurities = ownList as List<Security>;
            if (ownSecurities == null || ownSecurities.Count < 1)
                return;

            List<Security> sourceSecurities = sourceList as List<Security>;
            if (sourceSecurities == null || sourceSecurities.Count < 1)
                return;

            foreach (Security security in ownSecurities)
            {
                SymbolMatcher matcher = new SymbolMatcher();
                matcher.Target = security;

                // Disposed securities, and those without a symbol or an import ticker, keep their
                // current ratio.
                if (matcher.Target == null || matcher.Target.IsDisposed)
                    continue;
                if (matcher.Target.Symbol == null)
                    continue;
                if (string.IsNullOrEmpty(matcher.Target.Symbol.ImportTicker))
                    continue;

                // The first source security that MatchesSymbol accepts supplies the ratio;
                // unmatched securities are left unchanged.
                Security match = sourceSecurities.FirstOrDefault(new Func<Security, bool>(matcher.MatchesSymbol));
                if (match == null)
                    continue;

                matcher.Target.m_bondsDeltaRatio = match.m_bondsDeltaRatio;
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void RaiseGammaScalpingTradeSuggested(object sender, OnGammaScalpingSuggestedTradeEventArgs args)
        {
            if (args == null)
                return;

            // Handlers receive this strategy both in the arguments and as the sender, whatever
            // sender was passed in.
            args.Strategy = this;
            GammaScalpingTradeSuggested?.Invoke(this, args);
        }

        internal void ApplyDefaultSettings()
        {
            FXOptionFendetixBlackScholesCall.SetThreadSafeValue(settings.ႠႳႥ, true, 'Μ', 982);
        }

        private void TakeSnapshot()
        {
            if (settings.ႼႳ == null)
                return;
            if (!settings.ႼႳ.SnapshotsEnabled)
                return;

            // Once 16 snapshots exist, Changed2 is raised and only the 15 newest are kept, so
            // adding one brings the count back to 16.
            if (snapshots.Count >= 16)
            {
                EventHandler handler = Changed2;
                if (handler != null)
                    handler(this, EventArgs.Empty);

                foreach (DateTime date in snapshots.Keys.OrderByDescending(d => d).Skip(15).ToList())
                    snapshots.Remove(date);
            }

            DateTime now = PortfolioData.Ⴈ('˯', 760);
            StrategyContextSnapshot snapshot = new StrategyContextSnapshot(this);
            // A snapshot with the same timestamp is replaced rather than duplicated, since Add
            // would throw on a repeated key.
            if (snapshots.ContainsKey(now))
                snapshots.Remove(now);
            snapshots.Add(now, snapshot);
        }

        public static List<Tuple<object, string>> GetAvailableProperties()
        {
            List<Tuple<object, string>> result = new List<Tuple<object, string>>();

            // Entries are sorted by display name, and each enum key is boxed as object.
            foreach (KeyValuePair<Properties, string> pair in PropertyNames.OrderBy(p => p.Value))
            {
                Tuple<object, string> item = new Tuple<object, string>(pair.Key, pair.Value);
                result.Add(item);
            }

            return result;
        }
    }
}
