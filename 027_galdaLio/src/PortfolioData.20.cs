/*
 * Pushes value-at-risk settings (confidence level and holding period) into the shared
 * CurrencyState and into every non-null strategy context's settings. It also merges per-date
 * realized amounts from active and suspended strategies into one new dictionary. Each setter
 * returns at once if strategyContexts is null, so CurrencyState is then left unchanged too.
 * GetDailyRealized reads Strategies before SuspendedStrategies, so when both hold a date, the
 * suspended entry is the one kept.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel.DataAnnotations;
using System.Numerics;
using System.Web;
using System.Windows.Forms;
using calneVo;
using renlaVel;
using beeHistoricalData;
using zalneBex;
using beeNetwork;
using elbeRen;
using galdaLio.Analysis;
using galdaLio;
using galdaLio.Underlyings;
using galdaLio.WhatIf;
using beeSettings;
using Newtonsoft.Json;
using beeTheoreticals;
using beeBook;
using galdaLio.Resources;
using veltaNix;


namespace galdaLio
{
    public partial class PortfolioData : IDisposable
    {
        public void SetValueAtRiskParameters(VARConfidenceLevel level, int periods)
        {
            if (strategyContexts == null) return;
            // A period below 1, such as 0 or -3, is replaced by 7 here, while SetHoldingPeriod
            // ignores such a value instead.
            if (periods < 1)
                periods = 7;
            CurrencyState.Confidence = level;
            CurrencyState.HoldingPeriods = periods;

            foreach (var item in strategyContexts)
            {
                if (item.Value == null) continue;
                if (item.Value.Settings == null) continue;
                item.Value.Settings.ConfidenceLevel = level;
                item.Value.Settings.HoldingPeriod = periods;
            }
        }
        private void SetConfidenceLevel(VARConfidenceLevel level)
        {
            if (strategyContexts == null) return;
            CurrencyState.Confidence = level;
            foreach (var item in strategyContexts)
            {
                if (item.Value == null) continue;
                if (item.Value.Settings == null) continue;
                item.Value.Settings.ConfidenceLevel = level;
            }
        }
        private void SetHoldingPeriod(int periods)
        {
            if (strategyContexts == null) return;
            // Unlike SetValueAtRiskParameters, an invalid period changes nothing rather than
            // falling back to 7.
            if (periods < 1) return;
            CurrencyState.HoldingPeriods = periods;
            foreach (var item in strategyContexts)
            {
                if (item.Value == null) continue;
                if (item.Value.Settings == null) continue;
                item.Value.Settings.HoldingPeriod = periods;
            }
        }

        public ConcurrentDictionary<DateTime, DailyRealizedItem> GetDailyRealized()
        {
            ConcurrentDictionary<DateTime, DailyRealizedItem> entries = new ConcurrentDictionary<DateTime, DailyRealizedItem>();

            foreach (var item in Strategies)
            {
                var a = item.Value?.GetDailyRealized();
                // The type check also skips a null result, whether from a null strategy or from
                // its own call.
                if (!(a is ConcurrentDictionary<DateTime, DailyRealizedItem>)) continue;

                // On a repeated date the later strategy's item replaces the earlier one; amounts
                // are not summed.
                foreach (var a2 in (a as ConcurrentDictionary<DateTime, DailyRealizedItem>))
                    (entries as ConcurrentDictionary<DateTime, DailyRealizedItem>)
                        .AddOrUpdate(a2.Key, a2.Value, (ky, old) => { return a2.Value; });
            }
            // Read after active strategies, so these entries overwrite theirs for the same date.
            foreach (var item in SuspendedStrategies)
            {
                if (item.Value?.DailyRealizedAmounts == null) continue;

                foreach (var a in item.Value.DailyRealizedAmounts)
                    (entries as ConcurrentDictionary<DateTime, DailyRealizedItem>)
                        .AddOrUpdate(a.Key, a.Value, (ky, old) => { return a.Value; });
            }

            return entries;
        }
    }
}
