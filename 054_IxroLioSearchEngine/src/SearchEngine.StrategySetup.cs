/*
 * Sets up the engine's per-search state when a strategy is chosen, then serves strike lists
 * filtered by that setup. SetStrategy writes the strategy to the admin report. Under the CS_CALC
 * lock it copies the strategy, resets the result collections, and narrows the candidate expiries
 * and strikes using the options chain of m_dummyUnderlying. The resulting m_strategyValidExpiries
 * and m_strategyValidStrikes are shared fields that both GetStrikesPerExpiry overloads intersect
 * with chain strikes, so SetStrategy has to run first for that filter to apply. One overload
 * caches in m_strikesPerExpiry; the other caches in a dictionary supplied by the caller.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using DataFeed;
using calneVo;
using beeHistoricalData;
using zalneBex;
using elbeRen;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeTheoreticals;
using SymbolManagerConnector2;

namespace IxroLio.Search.Engine
{
    #region set strategy at start of search
    public partial class SearchEngine : IDisposable
    {

        /// <summary>
        /// A null strategy is only logged, and every previously set field is left as it was.
        /// </summary>
        protected virtual void SetStrategy(SearchStrategy strategy, bool fromSimpleSearchOrPreview)
        {
            if (strategy == null)
            {
                Logger.Iceberg.Error($@"SetStrategy(...) method received a null strategy argument");

                return;
            }

            m_adminReport.Append(@"Strategy: ").Append(strategy.Name)
                .Append(@"Composition: ").Append(Environment.NewLine).Append(strategy.GetCompositionPreview()).Append(Environment.NewLine);

            // All shared search state is replaced inside one CS_CALC lock, so code holding the
            // same lock sees either the old setup or the new one, never a mix.
            lock (CS_CALC)
            {
                // The ID is assigned explicitly on the copy, so it always equals the passed
                // strategy's ID.
                m_currentSearchStrategy = new SearchStrategy(strategy) { ID = strategy.ID };

                m_currentStrategyResults = new List<SearchResultStrategyInfo>();

                m_currentResult.Clear();


                m_includeSampleInAdminReport = true; //to set

                // When m_dummyUnderlying is null, the null-conditional yields null, which is not
                // ModifiedCorrado, so GE is chosen. The comparer is used only in the simple-search
                // or preview branch below, where expiries for which it returns true are dropped.
                Func<DateTime, DateTime, bool> moneynessCompare = m_dummyUnderlying?.PricingParameters.PricingModel == PricingModel.ModifiedCorrado
                    ? SearchOptionMoneynessCompare.LT
                    : SearchOptionMoneynessCompare.GE; //strange hack that works

                // Expiry sources are tried in this order: the custom expiry list, then the
                // distinct expiries of the custom trading-class expiries, then all of m_expiries.
                if (strategy.ChainFilters.CustomExpiries != null && strategy.ChainFilters.CustomExpiries.Count > 0)
                {
                    //REMARK: this formerly depended on fromSimpleSearchOrPreview but it is a user defined list... Hence, fromSimpleSearchOrPreview is ignored
                    m_strategyValidExpiries =
                        new List<DateTime>(strategy.ChainFilters.CustomExpiries);
                }
                else if (strategy.ChainFilters.CustomTradingClassExpiries != null && strategy.ChainFilters.CustomTradingClassExpiries.Count > 0)
                {
                    m_strategyValidExpiries = strategy.ChainFilters.CustomTradingClassExpiries.Select(exp => exp.Expiry).Distinct().ToList();
                }
                else
                    m_strategyValidExpiries = new List<DateTime>(m_expiries);

                // The day window applies only when both bounds are set and min is strictly below
                // max. For example, min 10 and max 40 keep expiries 10 to 40 days after the
                // analysis date, inclusive. Equal bounds such as 30 and 30 fall to the else
                // branch. That branch keeps every expiry for normal searches. For simple search or
                // preview it keeps only expiries that fail moneynessCompare and that appear among
                // the chain's trading-class expiries.
                if (strategy.ChainFilters.MinExpiryDays != null && strategy.ChainFilters.MaxExpiryDays != null &&
                    strategy.ChainFilters.MinExpiryDays.Value < strategy.ChainFilters.MaxExpiryDays.Value)
                {
                    m_strategyValidExpiries =
                        m_strategyValidExpiries.Where(
                                expiry =>
                                    expiry.Subtract(m_dummyStrategy.AnalysisDate).TotalDays >=
                                    strategy.ChainFilters.MinExpiryDays.Value
                                    && expiry.Subtract(m_dummyStrategy.AnalysisDate).TotalDays <=
                                    strategy.ChainFilters.MaxExpiryDays.Value)
                            .OrderBy(x => x).ToList();
                }
                else
                    m_strategyValidExpiries = m_strategyValidExpiries
                        .Where(d => !fromSimpleSearchOrPreview || (!moneynessCompare(m_dummyStrategy.AnalysisDate, d) && m_dummyUnderlying.OptionsChain.GetAllTradingClassExpiries().Contains(d)))
                        .OrderBy(x => x).ToList();

                // If filtering removed every expiry, all of m_expiries is used, and the earlier
                // filters are discarded.
                if (m_strategyValidExpiries == null || m_strategyValidExpiries.Count < 1)
                    m_strategyValidExpiries = new List<DateTime>(m_expiries);

                var containedStrikes = new HashSet<double>();

                if (m_dummyUnderlying != null)
                {
                    // The chain results are type-checked at runtime, and anything that is not a
                    // List<string>, List<DateTime> or List<double> is skipped. Strikes from every
                    // trading class, for valid expiries only, go into the HashSet, which drops
                    // duplicates across classes.
                    object tradingClasses = m_dummyUnderlying.OptionsChain.GetTradingClasses();
                    if (tradingClasses is List<string>)
                        foreach (object tradingClass in tradingClasses as List<string>)
                        {
                            var expiries = m_dummyUnderlying.OptionsChain.GetExpiries((string)tradingClass);

                            if (expiries is List<DateTime>)
                                foreach (var expiry in expiries)
                                {
                                    if (!m_strategyValidExpiries.Contains(expiry)) continue;

                                    var tempStrikes = m_dummyUnderlying.OptionsChain.GetStrikes(tradingClass as string, expiry);
                                    if (tempStrikes is List<double>)
                                        foreach (var tempStrike in tempStrikes)
                                            containedStrikes.Add(tempStrike);
                                }
                        }
                }


                // When nothing was collected, because there is no underlying or no expiry matched,
                // every strike in m_strikes is used.
                if (containedStrikes.Count < 1)
                    foreach (var strike in m_strikes)
                        containedStrikes.Add(strike);

                // Normal searches keep only the NumStrikes lowest strikes. For example, strikes
                // 90, 95, 100 and 105 with NumStrikes 2 give 90 and 95.
                m_strategyValidStrikes = fromSimpleSearchOrPreview
                    ? containedStrikes.OrderBy(x => x).ToList()
                    : containedStrikes.OrderBy(x => x).Take(m_currentSearchStrategy.NumStrikes).ToList();

                m_strategyValidStrikes.Sort();

                Logger.Iceberg.DebugFormat($@"SearchEngine.SetStrategy(...) sets the following expiries and strikes
Expiries: {String.Join(@",", m_strategyValidExpiries.Select(exp => exp.ToString(@"yyyy/MM/dd")))} and
Strikes: {String.Join(@",", m_strategyValidStrikes.Select(strike => strike.ToString(@"R")))}");
            }
        }

        /// <summary>
        /// The first call for an expiry fetches that expiry's chain strikes and intersects them
        /// with m_strategyValidStrikes. Intersect keeps chain order and removes duplicates. A null
        /// chain result is not cached, so it is requested again on the next call.
        /// </summary>
        protected virtual List<double> GetStrikesPerExpiry(DateTime expiry)
        {
            if (m_dummyUnderlying != null)
            {
                if (!m_strikesPerExpiry.TryGetValue(expiry, out var strikes))
                {
                    strikes = m_dummyUnderlying.OptionsChain.GetStrikes(expiry);

                    //important strikes have been selected in SetStrategy(...) method
                    if (strikes != null)
                    {
                        strikes = Enumerable.Intersect(strikes, m_strategyValidStrikes).ToList();

                        m_strikesPerExpiry.AddOrUpdate(expiry, strikes, (x, old) => strikes);
                    }
                }

                return strikes;
            }

            return null;
        }

        /// <summary>
        /// Returns null when there is no underlying or no dictionary. The caller owns the
        /// dictionary and decides how long its cached entries live.
        /// </summary>
        protected virtual List<double> GetStrikesPerExpiry(string tradingClass, DateTime expiry, Dictionary<Tuple<string, DateTime>, List<double>> expiriesStrikes)
        {
            if (m_dummyUnderlying != null)
            {
                if (expiriesStrikes == null)
                {
                    return null;
                }
                else
                {
                    var k = new Tuple<string, DateTime>(tradingClass, expiry);
                    // Only the passed dictionary is checked, and the result is stored there,
                    // keyed by trading class and expiry.
                    if (!expiriesStrikes.TryGetValue(k, out var strikes))
                    {
                        strikes = m_dummyUnderlying.OptionsChain.GetStrikes(tradingClass, expiry);

                        //important strikes have been selected in SetStrategy(...) method
                        if (strikes != null)
                        {
                            strikes = Enumerable.Intersect(strikes, m_strategyValidStrikes).ToList();

                            // The indexer assignment adds the key, or overwrites an existing entry
                            // for the same trading class and expiry.
                            expiriesStrikes[k] = strikes;
                        }
                    }

                    return strikes;
                }
            }

            return null;
        }
    }
    #endregion
}
