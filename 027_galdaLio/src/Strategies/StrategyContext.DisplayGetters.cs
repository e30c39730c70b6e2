/*
 * Exposes the strategy's figures as parameterless getters that return object, adds AtNow and
 * RealizedEquity into one combined value, reloads saved extension data into the strategy's
 * extensions, and holds a static dispatcher that batches notifications. Data feeds raise
 * OnPortfolioChanged, RegisterSymbol queues the symbol and arms a one-shot 1-second timer, and
 * RegisterContext queues a context and arms a one-shot 5-second timer. When a timer fires, its
 * callback disarms it, drains the queued keys and hands each one to SendPositionAlerts or
 * ProcessContext. InitializeFeeds must run first, since until the timers exist registrations are
 * queued but nothing fires, and ShutdownFeeds disposes the timers and unhooks the feeds.
 */
namespace galdaLio.Strategies
{
    using beeBook;
    using renlaVel;
    using zalneBex;
    using galdaLio.Analysis;
    using galdaLio.Calculators;
    using galdaLio.Hedging;
    using galdaLio.Options;
    using galdaLio.Portfolio;
    using galdaLio.Resources;
    using galdaLio.Underlyings;
    using galdaLio.WhatIf;
    using beeTheoreticals;
    using DataFeed;
    using DevComponents.DotNetBar;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;

    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// Each getter in this group returns one property unchanged, typed as object, so value-type
        /// results come back boxed.
        /// </summary>
        private object GetRealizedEquity()
        {
            return RealizedEquity;
        }

        private object GetAtExpiry()
        {
            return AtExpiry;
        }

        private object GetExpectedDividends()
        {
            return ExpectedDividends;
        }

        private object GetRealizedDividends()
        {
            return RealizedDividends;
        }

        private object GetCurrentPricePayoffFirstExpiry2()
        {
            return CurrentPricePayoffFirstExpiry;
        }

        private object GetPendingDeltaPercent()
        {
            return PendingDeltaPercent;
        }

        /// <summary>
        /// Both values are read as double before adding, so the result is a boxed double; for
        /// example, AtNow 1200 and RealizedEquity -300 give 900.
        /// </summary>
        private object GetAtNowPlusRealizedEquity()
        {
            double atNow = AtNow;
            double realized = RealizedEquity;
            return atNow + realized;
        }

        private object GetUnderlyingsMarkToMarket()
        {
            return UnderlyingsMarkToMarket;
        }

        private object GetOptionsMarkToMarket()
        {
            return OptionsMarkToMarket;
        }

        private object GetNotionalDeltaAssetCurrency()
        {
            return NotionalDelta_AssetCurrency;
        }

        private object GetNotionalDelta()
        {
            return NotionalDelta;
        }

        private object GetTotalAmountAssetCurrency()
        {
            return TotalAmount_AssetCurrency;
        }

        private object GetTotalAmount()
        {
            return TotalAmount;
        }

        private object GetDailyPL()
        {
            return DailyPL;
        }

        private object GetDailyPLPercent()
        {
            return DailyPLPercent;
        }

        private object GetMontecarloMaxRiskChangeAssetCurrency()
        {
            return MontecarloMaxRiskChange_AssetCurrency;
        }

        private object GetMontecarloMaxProfitAssetCurrency2()
        {
            return MontecarloMaxProfit_AssetCurrency;
        }

        private object GetMontecarloMaxRiskChange()
        {
            return MontecarloMaxRiskChange;
        }

        private object GetMontecarloMaxProfitChange()
        {
            return MontecarloMaxProfitChange;
        }

        private object GetCommitmentLongAssetCurrency()
        {
            return Commitment_Long_AssetCurrency;
        }

        private object GetCommitmentShortAssetCurrency()
        {
            return Commitment_Short_AssetCurrency;
        }

        private object GetCommitmentLong()
        {
            return Commitment_Long;
        }

        private object GetCommitmentShort()
        {
            return Commitment_Short;
        }

        private object GetValueAtRiskLongAssetCurrency()
        {
            return ValueAtRisk_Long_AssetCurrency;
        }

        private object GetValueAtRiskShortAssetCurrency()
        {
            return ValueAtRisk_Short_AssetCurrency;
        }

        private object GetValueAtRiskLong()
        {
            return ValueAtRisk_Long;
        }

        private object GetValueAtRiskShort()
        {
            return ValueAtRisk_Short;
        }

        private object GetCurrentExchangeRate()
        {
            return CurrentExchangeRate;
        }

        private object GetUserDefinedMainUnderlyingPrice()
        {
            return UserDefinedMainUnderlyingPrice;
        }

        private object GetDailyPriceChange()
        {
            return DailyPriceChange;
        }

        private object GetDailyPriceChangePercent()
        {
            return DailyPriceChangePercent;
        }

        private object GetAtNowPercentOnMaxRisk()
        {
            return AtNowPercentOnMaxRisk;
        }

        private object GetUserDefinedMainUnderlyingSymbol()
        {
            return UserDefinedMainUnderlyingSymbol;
        }

        private object GetExpectancyAssetCurrency()
        {
            return Expectancy_AssetCurrency;
        }

        private object GetExpectancy()
        {
            return Expectancy;
        }

        private object GetUnderlyingsTotalAmount()
        {
            return UnderlyingsTotalAmount;
        }

        private object GetUnderlyingsTotalAmountAssetCurrency()
        {
            return UnderlyingsTotalAmount_AssetCurrency;
        }

        private object GetUnderlyingsUnRealizedPercent()
        {
            return UnderlyingsUnRealizedPercent;
        }

        private object GetUnderlyingsUnRealizedPercentAssetCurrency()
        {
            return UnderlyingsUnRealizedPercent_AssetCurrency;
        }

        private object GetOptionsTotalAmount()
        {
            return OptionsTotalAmount;
        }

        private object GetOptionsTotalAmountAssetCurrency()
        {
            return OptionsTotalAmount_AssetCurrency;
        }

        private object GetOptionsUnRealizedPercent()
        {
            return OptionsUnRealizedPercent;
        }

        private object GetOptionsUnRealizedPercentAssetCurrency()
        {
            return OptionsUnRealizedPercent_AssetCurrency;
        }

        private object GetMaxProfitReturnOnInvestment()
        {
            return MaxProfitReturnOnInvestment;
        }

        private object GetMaxProfitReturnOnInvestmentAnnualized()
        {
            return MaxProfitReturnOnInvestmentAnnualized;
        }

        /// <summary>
        /// For every extension that is a StrategyExtension, pushes any stored bytes into it, points
        /// it back at this strategy, and records its type name. Any saved key left unrecorded
        /// afterwards raises a message notification.
        /// </summary>
        private void SyncExtensionData()
        {
            // Rebuilding the strategy extensions
            try
            {
                var Added = new List<string>();
                // With either collection null, nothing is loaded and no notifications are raised.
                if (Extensions == null || extensionData == null)
                    return;

                foreach (var Ext in Extensions)
                {
                    try
                    {
                        // Elements that are not StrategyExtension are skipped without being
                        // recorded, so saved data under their type name is reported as not
                        // reloaded.
                        if (!(Ext is StrategyExtension)) { continue; }
                        var S = Ext.GetType().FullName;
                        // Saved data is keyed by the extension's full type name. A key stored
                        // with a null list counts as having no data.
                        if (extensionData.TryGetValue(S, out List<byte> dtx) && dtx != null)
                        {
                            Ext.SetExtensionData(dtx);
                        }

                        // The name is recorded whether or not data was stored for it. If
                        // SetExtensionData throws, this line is skipped, so that extension's data
                        // is later reported as not reloaded and its Strategy is left unset.
                        Added.Add(S);
                        Ext.Strategy = this;
                    }
                    catch (Exception ex)
                    {
                        Logger.Iceberg.Error(ex);
                    }
                }

                // Notifying the serialized data that was not reloaded
                foreach (var SrlExt in extensionData.Keys.Except(Added))
                {
                    FireOnMessageNotification("The serialized extension data for expiry " + SrlExt + " was not reloaded in the current instance of the strategy with id " + ID);
                }
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
            }
        }

        /// <summary>
        /// Static class to handle events from strategy. This class track all stream of strategys created or deseriealized
        /// into the system.
        /// </summary>
        private static partial class AlertDispatcher
        {
            /// <summary>
            /// Keeps the feeds that were subscribed so that ShutdownFeeds can remove the same
            /// handlers later.
            /// </summary>
            private static readonly List<IDataFeed> dataFeeds = new List<IDataFeed>();
            private static Timer RefreshTimer;
            private static Timer HeartbeatTimer;
            /// <summary>
            /// Used as a concurrent set: the int value is always 0 and only the keys matter.
            /// </summary>
            private static readonly ConcurrentDictionary<SymbolSelection, int> SymbolCounts = new ConcurrentDictionary<SymbolSelection, int>();
            /// <summary>
            /// Same set-like use as SymbolCounts, holding contexts that wait for the next heartbeat
            /// flush.
            /// </summary>
            private static readonly ConcurrentDictionary<StrategyContext, int> ContextCounts = new ConcurrentDictionary<StrategyContext, int>();

            /// <summary>
            /// Register a Strategy with the event manager
            /// </summary>
            public static void RegisterContext(StrategyContext s)
            {
                if (s == null)
                    return;

                // Registering a context again before a flush just overwrites the 0, so it is
                // processed once per batch.
                ContextCounts.AddOrUpdate(s, 0, (i, s1) => 0);
                // Reading the field once into a local means the null check and the Change call use
                // the same timer even if ShutdownFeeds clears the field meanwhile.
                var t = HeartbeatTimer;
                // A due time of 5000 ms with an infinite period arms a single firing. Each new
                // registration restarts the countdown, so registrations arriving less than 5 s
                // apart keep postponing the flush.
                t?.Change(5000, Timeout.Infinite);
            }

            private static void RegisterSymbol(SymbolSelection portfolio)
            {
                if (portfolio == null)
                    return;

                // Duplicate symbols collapse into one entry, as with contexts.
                SymbolCounts.AddOrUpdate(portfolio, 0, (i, s1) => 0);
                // The same restarting one-shot arming as for contexts, with a 1-second delay, so a
                // burst of portfolio changes produces one flush.
                RefreshTimer?.Change(1000, Timeout.Infinite);
            }

            public static void InitializeFeeds()
            {
                foreach (var k in AvailableDataFeeds.DataFeeds)
                {
                    if (k.Value == null) continue;
                    // RegisterSymbol matches the event's handler signature and receives each
                    // changed SymbolSelection directly.
                    k.Value.OnPortfolioChanged += RegisterSymbol;
                    dataFeeds.Add(k.Value);
                }

                // Both timers are created disarmed, and only a registration arms them.
                RefreshTimer = new Timer(FlushSymbols, null, Timeout.Infinite, Timeout.Infinite);
                HeartbeatTimer = new Timer(FlushContexts, null, Timeout.Infinite, Timeout.Infinite);
            }

            public static void ShutdownFeeds()
            {
                var s = RefreshTimer;
                // The field is cleared before disposal, so registrations that read it afterwards
                // find null and skip arming.
                RefreshTimer = null;

                s?.Dispose();

                var t = HeartbeatTimer;
                HeartbeatTimer = null;

                t?.Dispose();

                // The handlers are removed from a copy, so the shared list is already empty while
                // unsubscribing runs.
                var ld = new List<IDataFeed>(dataFeeds);

                dataFeeds.Clear();

                foreach (var k in ld)
                {
                    if (k == null) continue;
                    k.OnPortfolioChanged -= RegisterSymbol;
                }
            }

            private static void FlushSymbols(object state)
            {
                // Disarming first lets any registration that happens during this flush re-arm the
                // timer for a following batch.
                RefreshTimer?.Change(Timeout.Infinite, Timeout.Infinite);

                try
                {
                    // The keys are taken as a snapshot and only those are removed, so each
                    // symbol is sent at most once per batch and one registered meanwhile waits
                    // for the next batch.
                    var llp = SymbolCounts.Keys.ToList();
                    foreach (var s in llp)
                        SymbolCounts.TryRemove(s, out _);
                    foreach (var s in llp.Where(v => v != null))
                    {
                        // An exception from SendPositionAlerts ends the loop, and the remaining
                        // symbols of this batch are not sent again because their keys were already
                        // removed.
                        SendPositionAlerts(s);
                    }
                }
                catch (Exception e)
                {
                    Logger.Iceberg.Error(e);
                }
            }

            /// <summary>
            /// Runs on a thread-pool thread when the heartbeat timer fires, and drains queued
            /// contexts in the same disarm-snapshot-remove order as FlushSymbols.
            /// </summary>
            private static void FlushContexts(object state)
            {
                // Disarmed first for the same reason as in FlushSymbols, so contexts registered
                // during processing start a new 5-second countdown.
                HeartbeatTimer?.Change(Timeout.Infinite, Timeout.Infinite);

                try
                {
                    // The keys are snapshotted and removed the same way as in FlushSymbols. One
                    // failing ProcessContext call ends the whole batch.
                    var llp = ContextCounts.Keys.ToList();
                    foreach (var s in llp)
                        ContextCounts.TryRemove(s, out _);
                    foreach (var s in llp)
                    {
                        // The pattern match both checks the key and binds it as c for the call
                        // below.
                        if (!(s is StrategyContext c)) continue;
                        ProcessContext(c);
                    }
                }
                catch (Exception e)
                {
                    Logger.Iceberg.Error(e);
                }
            }
        }
    }

}
