/*
 * StrategyContext prepares a strategy after construction or loading, and loads a strategy from a
 * file. InitializeStrategy fills missing collections and settings with defaults and rebuilds
 * unusable dictionaries. It then points every underlying, future and option at this context and
 * routes their trade add and remove events to it, then picks an auto-hedge implementation and
 * starts the recalculation timer. LoadFromFile opens a file through TryOpen and, only when no
 * exception comes back, registers the result with FeedScheduler. Any exception in
 * InitializeStrategy is logged and swallowed, so the steps after the failing one do not run.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using App.Trading;
using beeHistoricalData.aux;
using zalneBex;
using galdaLio;
using beeUI;

namespace galdaLio
{
    public partial class StrategyContext : IDisposable
    {
        private void InitializeStrategy()
        {
            try
            {
                if (UnderlyingList == null) UnderlyingList = new List<Underlying>();
                if (MixedViewColumns == null) MixedViewColumns = new List<Security.Properties>();
                if (TradeViewColumns == null) TradeViewColumns = Trade.GetDefaultLayout(false);
                if (StrategyViewColumns == null) StrategyViewColumns = GetDefaultLayout(false);
                if (DailyRealizedTradesViewColumns == null) DailyRealizedTradesViewColumns = Trade.GetDefaultLayout(false);
                if (settings.SerializationHints == null) settings.SerializationHints = new Dictionary<string, List<byte>>();
                if (priceHistory == null) priceHistory = new System.Collections.Concurrent.ConcurrentDictionary<DateTime, double>();
                if (settings.MixedViewColumnDefinitions == null) settings.MixedViewColumnDefinitions = new ConcurrentDictionary<DateTime, double>();
                if (settings.TradeViewColumnDefinitions == null) settings.TradeViewColumnDefinitions = new ConcurrentDictionary<DateTime, double>();
                if (settings.PortfolioHistoryData == null) settings.PortfolioHistoryData = new MultiTimeframeHistory<PortfolioHistoryData>();
                if (settings.PortfolioHistoryData != null)
                {
                    PortfolioLookup lookup = new PortfolioLookup() { Found = false };
                    // Each timeframe of the history is offered to CheckPortfolio, which may set
                    // Found on the shared lookup object.
                    settings.PortfolioHistoryData.ExecMethodForEachTimeFrame(lookup.CheckPortfolio);
                    if (!lookup.Found)
                    {
                        // Runs only when no timeframe reported a portfolio. Settings.Settings is
                        // created further down, so on a first run it may still be null here and
                        // Limit falls back to 10. With HistoryDataMovingAveragePeriods set to 20,
                        // Limit is 20.
                        PortfolioRunner runner = new PortfolioRunner()
                        {
                            Limit = settings.Settings != null ? settings.Settings.HistoryDataMovingAveragePeriods : 10
                        };
                        settings.PortfolioHistoryData.ExecMethodForEachTimeFrame(runner.Execute);
                    }
                }

                try
                {
                    // Reading Count is a probe. If reading it throws, the catch replaces the
                    // dictionary with an empty one.
                    _ = priceHistory.Count;
                }
                catch
                {
                    priceHistory = new ConcurrentDictionary<DateTime, double>();
                }

                try
                {
                    _ = settings.TradeViewColumnDefinitions.Count;
                }
                catch
                {
                    settings.TradeViewColumnDefinitions = new ConcurrentDictionary<DateTime, double>();
                }

                try
                {
                    _ = settings.MixedViewColumnDefinitions.Count;
                }
                catch
                {
                    settings.MixedViewColumnDefinitions = new ConcurrentDictionary<DateTime, double>();
                }

                // Price history is never carried over: it starts empty after every initialization,
                // whether it was loaded or just created.
                priceHistory.Clear();

                // Null entries are skipped at each level. Every call adds another subscription to
                // the trade events, so running this twice on the same securities attaches the
                // handlers twice.
                if (UnderlyingList != null)
                    foreach (var u in UnderlyingList)
                    {
                        if (u == null) continue;
                        u.Strategy = this;
                        u.OnAddTrade += new Security.OnAddRemoveTradeDelegate(FireOnAddTrade);
                        u.OnRemoveTrade += new Security.OnAddRemoveTradeDelegate(FireOnRemoveTrade);
                        if (u.Futures != null)
                        {
                            foreach (var f in u.Futures)
                            {
                                if (f == null) continue;
                                f.Strategy = this;
                                f.OnAddTrade += new Security.OnAddRemoveTradeDelegate(FireOnAddTrade);
                                f.OnRemoveTrade += new Security.OnAddRemoveTradeDelegate(FireOnRemoveTrade);
                            }
                        }

                        if (u.Options != null)
                            foreach (var opt in u.Options)
                            {
                                if (opt == null) continue;
                                opt.Strategy = this;
                                opt.OnAddTrade += new Security.OnAddRemoveTradeDelegate(FireOnAddTrade);
                                opt.OnRemoveTrade += new Security.OnAddRemoveTradeDelegate(FireOnRemoveTrade);
                            }
                    }

                Security h = GetFirstUnderlying();
                // The cast needs GetFirstUnderlying to return an Underlying or null. Any other
                // Security type throws and ends initialization through the outer catch.
                settings.FocusedHandledUnderlying = (Underlying)h;

                string version = typeof(StrategyContext).Assembly.GetName().Version.ToString();
                // VersionChanged is only ever set to true here, when the stored version differs
                // from the running assembly's version. It is never cleared in this method.
                if (settings.Version != version)
                {
                    settings.Version = version;
                    settings.VersionChanged = true;
                }

                if (cachedSnapshot == null) cachedSnapshot = new object();
                if (PlanCache == null) PlanCache = new MarketState();
                if (settings.Settings == null) settings.Settings = new StrategySettings();
                // Owner is reassigned on every call, including for settings that were loaded
                // rather than created above.
                settings.Settings.Owner = this;

                // HedgeMode selects the AutoHedge class, and any value not listed gets
                // AutoHedgeNormal. Each call replaces the previous AutoHedge object with a new one
                // bound to this context.
                switch (settings.Settings.HedgeMode)
                {
                    case HedgeMode.HEDGE_THRESHOLD:
                        this.settings.AutoHedge = new AutoHedgeThreshold(this);
                        break;

                    case HedgeMode.HEDGE_NORMAL_LOG_DELTA:
                        this.settings.AutoHedge = new AutoHedgeNormalLogDelta(this);
                        break;

                    case HedgeMode.HEDGE_THRESHOLD_LOG_DELTA:
                        this.settings.AutoHedge = new AutoHedgeThresholdLogDelta(this);
                        break;

                    default:
                        this.settings.AutoHedge = new AutoHedgeNormal(this);
                        break;
                }

                if (extensions == null) extensions = new List<StrategyExtension>();

                if (settings.SerializationHints != null)
                    SafeUI.FlashbackUI4Universal(1000, new Action(ProcessExtensions));

                // A null trade list counts as zero trades.
                int tradesCount = GetAllTrades()?.Count ?? 0;

                settings.NumberOfTrades = tradesCount;

                HashSet<string> headers;
                HashSet<string> values;

                // When TryCollectBrokerAccounts returns false, the collected header and value sets
                // are each joined with itemTooltipSeparator. They are then formatted with the
                // strategy name into a user notification.
                if (!TryCollectBrokerAccounts(out headers, out values))
                {
                    string strHeaders = string.Join(itemTooltipSeparator, headers);
                    string strValues = string.Join(itemTooltipSeparator, values);

                    FireOnMessageNotification(string.Format(
                        galdaLio.Resources.Strategy.STRATEGY_CONTEXT_TOOLTIP_TEXT_FORMATTER,
                        settings.Name, strHeaders, strValues));
                }

                InitializeAccessors();
                RecalcInterval = StrategyContext.RECALC_TIME;
                // The first argument is three times the second. For example, if RECALC_TIME were
                // 1000, ScheduleTimer would receive 3000 and 1000.
                ScheduleTimer(3 * RECALC_TIME, RECALC_TIME);
            }
            catch (Exception exc)
            {
                Logger.Iceberg.Error(exc);
            }
        }

        #region public methods

        public static StrategyContext LoadFromFile(string fileName)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            // A missing file is only logged at debug level and gives null, so callers must check
            // the result.
            if (!File.Exists(fileName))
            {
                Logger.Iceberg.DebugFormat(galdaLio.Resources.Strategy.LOAD_FROM_FILE_TEXT_FORMATTER, fileName);
                return null;
            }

            StrategyContext res = TryOpen(fileName, false, out Exception exc, true);

            // On an exception, whatever TryOpen returned is handed back without being registered
            // with FeedScheduler or having its load time logged.
            if (exc != null)
            {
                Logger.Iceberg.Error(exc);

                return res;
            }

            // The file name is stored in lastErrorMessage, and only on the success path.
            res.lastErrorMessage = fileName;

            FeedScheduler.RegisterStrategy(res);

            stopWatch.Stop();

            // The elapsed time covers the existence check, the open and the registration.
            Logger.Iceberg.DebugFormat(galdaLio.Resources.Strategy.LOAD_FROM_FILE_KEY_TEXT_FORMATTER,
                stopWatch.ElapsedMilliseconds.ToString(), fileName);

            return res;
        }
        #endregion
    }
}
