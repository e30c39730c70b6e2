/*
 * Prepares a StrategyContext for use by filling every null collection, layout and settings object
 * with an empty or default value, then loading or rebuilding its portfolio history and attaching
 * the strategy to each underlying, future and option so their trade events reach it. It then sets
 * the main underlying, records the running assembly version, picks the auto-hedge object from the
 * hedge mode, registers extension-data syncing and sets the revision from the trade count. Last,
 * it may reset the moneyness mode, warns when accounts don't match, and schedules periodic
 * recalculation. Any exception is logged and swallowed, so the steps after the failing one are not
 * run.
 */
using calneVo;
using zalneBex;
using galdaLio.Hedging;
using galdaLio.Misc;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Portfolio;
using galdaLio.Trades;
using galdaLio.Underlyings;
using Loader;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace galdaLio.Strategies;

public partial class StrategyContext : IDisposable
{
    /// <summary>
    /// When forceDefaultMoneyness is true, a PUT_CALL_PARITY moneyness mode is reset to
    /// THEORETICAL_DIVIDENDS even if the permission check would pass.
    /// </summary>
    private void InitializeStrategy(bool forceDefaultMoneyness)
    {
        try
        {
            // Each null check only fills a missing value, so collections and layouts that already
            // hold data are kept as they are.
            if (UnderlyingList == null)
            {
                UnderlyingList = new List<Underlying>();
            }

            if (MixedViewColumns == null)
            {
                MixedViewColumns = new List<Security.Properties>();
            }

            if (TradeViewColumns == null)
            {
                // Both trade-based views take Trade.GetDefaultLayout(false), while the strategy
                // view takes this class's own GetDefaultLayout(false).
                TradeViewColumns = Trade.GetDefaultLayout(false);
            }

            if (StrategyViewColumns == null)
            {
                StrategyViewColumns = GetDefaultLayout(false);
            }

            if (DailyRealizedTradesViewColumns == null)
            {
                DailyRealizedTradesViewColumns = Trade.GetDefaultLayout(false);
            }

            if (extensionData == null)
            {
                extensionData = new Dictionary<string, List<byte>>();
            }

            if (simulationParameters.dailyValues == null)
            {
                simulationParameters.dailyValues = new ConcurrentDictionary<DateTime, double>();
            }

            if (RealizedEquityPoints_AssetCurrency == null)
            {
                RealizedEquityPoints_AssetCurrency = new ConcurrentDictionary<DateTime, double>();
            }

            if (RealizedEquityPoints == null)
            {
                RealizedEquityPoints = new ConcurrentDictionary<DateTime, double>();
            }

            if (HistoryData == null)
            {
                HistoryData = new MultiTimeframeHistory<PortfolioHistoryData>();
            }

            if (HistoryData != null)
            {
                // HasHistory starts false and LoadHistory runs on each timeframe; if no timeframe
                // reports history, each one is refreshed instead, with a periodicity of 10 when
                // Settings is still null, since Settings is only created further down.
                HistoryChecker historyChecker = new HistoryChecker { HasHistory = false };
                HistoryData.ExecMethodForEachTimeFrame(historyChecker.LoadHistory);
                if (!historyChecker.HasHistory)
                {
                    HistoryData.ExecMethodForEachTimeFrame(new HistoryRefresher { Periodicity = Settings?.HistoryDataMovingAveragePeriods ?? 10 }.Refresh);
                }
            }

            try
            {
                // Reading Count works as a probe: if it throws, the dictionary is replaced with a
                // new empty one rather than letting the error reach the outer catch.
                _ = simulationParameters.dailyValues.Count;
            }
            catch
            {
                simulationParameters.dailyValues = new ConcurrentDictionary<DateTime, double>();
            }

            try
            {
                _ = RealizedEquityPoints_AssetCurrency.Count;
            }
            catch
            {
                RealizedEquityPoints_AssetCurrency = new ConcurrentDictionary<DateTime, double>();
            }

            try
            {
                _ = RealizedEquityPoints.Count;
            }
            catch
            {
                RealizedEquityPoints = new ConcurrentDictionary<DateTime, double>();
            }

            // The daily values are emptied on every initialization, so any values held before this
            // call are dropped.
            simulationParameters.dailyValues.Clear();
            if (UnderlyingList != null)
            {
                // Items that are not an Underlying are skipped; each underlying gets this strategy
                // as owner and forwards its add and remove trade events to FireOnAddTrade and
                // FireOnRemoveTrade.
                foreach (Security item in UnderlyingList)
                {
                    if (!(item is Underlying underlying))
                    {
                        continue;
                    }

                    underlying.Strategy = this;
                    underlying.OnAddTrade += FireOnAddTrade;
                    underlying.OnRemoveTrade += FireOnRemoveTrade;
                    if (underlying.Futures != null)
                    {
                        foreach (UnderlyingFuture future in underlying.Futures)
                        {
                            if (!(future is Security security))
                            {
                                continue;
                            }

                            security.Strategy = this;
                            security.OnAddTrade += FireOnAddTrade;
                            security.OnRemoveTrade += FireOnRemoveTrade;
                        }
                    }

                    // An underlying with no options list moves on to the next underlying once its
                    // futures are wired.
                    if (underlying.Options == null)
                    {
                        continue;
                    }

                    foreach (Option option in underlying.Options)
                    {
                        if (!(option is Security security))
                        {
                            continue;
                        }

                        security.Strategy = this;
                        security.OnAddTrade += FireOnAddTrade;
                        security.OnRemoveTrade += FireOnRemoveTrade;
                    }
                }
            }

            // The main underlying is chosen only after wiring, so it already points back to this
            // strategy.
            MainUnderlying = GetFirstUnderlying();
            string version = typeof(StrategyContext).Assembly.GetName().Version.ToString();
            // When the stored tag differs from the running assembly's version, the tag is updated
            // and hasName is set to true.
            if (AssemblyTag != version)
            {
                AssemblyTag = version;
                hasName = true;
            }

            if (simulationParameters.owner == null)
            {
                simulationParameters.owner = new object();
            }

            if (simulationParameters.displayLayout == null)
            {
                simulationParameters.displayLayout = new PayoffState();
            }

            if (Settings == null)
            {
                Settings = new StrategySettings();
            }

            if (Settings != null)
            {
                Settings.Owner = this;
            }

            // Settings is non-null here because of the step above; any mode not listed gets
            // AutoHedgeNormal.
            switch (Settings.HedgeMode)
            {
                case HedgeMode.HEDGE_THRESHOLD:
                    AutoHedge = new AutoHedgeThreshold(this);
                    break;
                case HedgeMode.HEDGE_NORMAL_LOG_DELTA:
                    AutoHedge = new AutoHedgeNormalLogDelta(this);
                    break;
                case HedgeMode.HEDGE_THRESHOLD_LOG_DELTA:
                    AutoHedge = new AutoHedgeThresholdLogDelta(this);
                    break;
                default:
                    AutoHedge = new AutoHedgeNormal(this);
                    break;
            }

            if (Extensions == null)
            {
                Extensions = new List<StrategyExtension>();
            }

            if (Extensions != null && extensionData != null)
            {
                // SyncExtensionData is registered only when both the extension list and the
                // extension data exist, which the earlier steps ensure.
                PortfolioSimulationParameters.AddAction<Action>(1000, new Action(SyncExtensionData), 950, 'π');
            }

            object allTrades = GetAllTrades();
            // The revision is the number of trades when GetAllTrades returns a List<Trade>,
            // otherwise 0; for example, 12 trades give a revision of 12.
            simulationParameters.revision = ((!(allTrades is List<Trade>)) ? 0 : (allTrades as List<Trade>).Count);
            InitializePropertyMaps();
            if (Settings == null)
            {
                Settings = new StrategySettings();
            }

            // PUT_CALL_PARITY is kept only when it is not forced off and the permission check
            // passes; in every other case it becomes THEORETICAL_DIVIDENDS.
            if (Settings.MoneynessMode == StrategyMoneynessMode.PUT_CALL_PARITY
                && (forceDefaultMoneyness || !FXOptionTouchPutWindow.CheckPermission(UserPermissions.ADVANCED_PUT_CALL_PARITY, 939, 1023)))
            {
                Settings.MoneynessMode = StrategyMoneynessMode.THEORETICAL_DIVIDENDS;
            }

            // With Settings null both flags default to false, so the account check below still
            // runs.
            bool whatIf = Settings?.WHATIF ?? false;
            bool strategySearch = Settings?.STRATEGY_SEARCH ?? false;
            // In what-if or strategy-search mode the account check is skipped; on a mismatch, both
            // code sets are joined and sent with the strategy name in one notification.
            if (!whatIf && !strategySearch && !AllAccountsMatch(out HashSet<string> codes, out HashSet<string> fxCodes))
            {
                string arg2 = string.Join(galdaLio.Resources.Strategy.Ⴄ(2, typeof(Underlying), 1625825985), codes);
                string arg3 = string.Join(galdaLio.Resources.Strategy.Ⴄ(0, typeof(AutoHedgeThresholdLogDelta), 1625825987), fxCodes);
                FireOnMessageNotification(DailyRealizedTrade.FormatText<object, object, object, string>(galdaLio.Resources.Strategy.ႨႼ(), Name, arg2, arg3, 845, ';'));
            }

            // ScheduleRefresh is passed three times RECALC_TIME followed by RECALC_TIME; for a
            // RECALC_TIME of 1000 that is 3000 and 1000.
            RecalcInterval = RECALC_TIME;
            ScheduleRefresh(3 * RECALC_TIME, RECALC_TIME);
        }
        catch (Exception ex3)
        {
            // The exception is logged and not rethrown, so the caller gets no signal that
            // initialization stopped partway.
            Logger.Iceberg.Error(ex3);
        }
    }
}
