/*
 * Supplies correlation figures and value-at-risk settings for the portfolio's strategies. A cached
 * correlation lookup scales single underlyings, and it falls back to 1 whenever correlation is
 * switched off, missing or fails. GetCorrelationData collects the historical bar series of each
 * strategy's main underlying, and GetDeltaPercentCorrelation then sums each strategy's
 * asset-currency delta percent weighted by a caller-supplied correlation pair. The remaining
 * methods store the confidence level and holding period on the portfolio and copy them into every
 * strategy's settings, skipping strategies or settings that are null.
 */
using beeBook;
using galdaLio.Strategies;
using calneVo;
using System;
using System.Collections.Generic;
using System.Linq;
using DataFeed;
using beeCorrelation;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Options.PutCallParity;
using Loader;

namespace galdaLio.Portfolio
{
    public partial class PortfolioData : IDisposable
    {
        /// <summary>
        /// Gets the correlation coefficient of an underlying to its Main Underlying as a decimal figure     
        /// </summary>
        public double GetUnscaledCorrelationForUnderlying(string underlyingName)
        {
            // When correlation is off for Monte Carlo results, every underlying is treated as
            // fully correlated, so the method returns 1.
            if (UseCorrelationForMontecarloResults)
            {
                try
                {
                    // The synchronized state holds the pricing cache once correlation data has
                    // arrived, and until then it is null, which leads to the fallback of 1.
                    object item = state.SyncState.Value;
                    if (item != null)
                    {
                        PricingCache cache = item as PricingCache;
                        if (cache.Correlation != null)
                        {
                            // The coefficient is returned only if the check on the next line
                            // accepts it, and otherwise control falls through to the default of 1.
                            double coeff = FXOptionCallWindowBarrierUpIn.GetCorrelationValue<string, string, CorrelationData>(cache.Correlation, underlyingName, state.LastError, '5', 93);
                            if (FXOptionEuropeanVanillaPut.ToInt64Value(coeff, '\u03CB', 947))
                            {
                                return coeff;
                            }
                        }
                    }
                    return 1;
                }
                catch
                {
                    // Any exception raised during the lookup is swallowed here, so callers always
                    // get a usable number, with 1 as the neutral value.
                    return 1;
                }
            }
            else
            {
                return 1;
            }
        }


        /// <summary>
        /// Indicates that correlation data has been downloaded
        /// </summary>
        public bool IsCorrelationDataReady
        {
            get
            {
                  // This reads the same state value that GetUnscaledCorrelationForUnderlying uses,
                  // so a true result means that method can reach the cache instead of falling
                  // back.
                  return state.SyncState.Value != null;
            }
        }

        /// <summary>
        /// Gets the Bar Series for all correlation data items to the FX Index
        /// </summary>
        public Dictionary<string, BarSerie> GetCorrelationData(out bool error)
        {
            // The error flag is set when any needed series is still downloading or has no
            // historical data, but the dictionary still returns every series that was available.
            error = false;
            Dictionary<string, DataFeed.BarSerie> dictionary = new Dictionary<string, BarSerie>();            
            foreach (KeyValuePair<string, StrategyContext> x in this.Strategies)
            {
                // Hedge strategies are left out here and in GetDeltaPercentCorrelation, so they
                // add no series and no delta.
                if (HedgeStrategyNames.Contains(x.Key)) continue;
                StrategyContext context = x.Value;
                if (context != null)
                {                    
                    if (x.Value.UserDefinedMainUnderlying != null && x.Value.UserDefinedMainUnderlying.Symbol != null)
                    {                        
                        // Strategies sharing a main underlying add its series only once, and the
                        // first strategy whose data is ready supplies it.
                        if (!dictionary.ContainsKey(EquityChartTemplate.GetIdentifier<SymbolSelection>(x.Value.UserDefinedMainUnderlying.Symbol, '6', 126)))
                        {
                            // An underlying that is still downloading is skipped without being
                            // added, so a later strategy with the same underlying may still add
                            // it.
                            if (x.Value.UserDefinedMainUnderlying.IsDownloadingData)
                            {
                                error = true;
                                continue;
                            }
                            if (x.Value.UserDefinedMainUnderlying.HistoricalData != null)
                            {
                                dictionary.Add(EquityChartTemplate.GetIdentifier<SymbolSelection>(x.Value.UserDefinedMainUnderlying.Symbol, '\u032A', 866), x.Value.UserDefinedMainUnderlying.HistoricalData);
                            }
                            else
                            {
                                error = true;
                            }
                        }
                    }
                }
            }
            return dictionary;
        }

        /// <summary>
        /// Gets the index correlation delta percent for the strategies
        /// </summary>
        public double GetDeltaPercentCorrelation(Dictionary<string, CorrelationPair> correlationData, string correlationIndexKey)
        {
            // The sum starts at zero, so an empty or all-hedge strategy set returns 0.
            double num = 0.0;
            foreach (KeyValuePair<string, StrategyContext> x in this.Strategies)
            {
                if (HedgeStrategyNames.Contains(x.Key)) continue;

                StrategyContext context = x.Value;
                if (context != null)
                {
                    if (x.Value.UserDefinedMainUnderlying == null || x.Value.UserDefinedMainUnderlying.Symbol == null) continue;

                    // If no pair is found, the weight stays at 1 and the strategy's delta counts
                    // in full. For example, deltas 0.4 with correlation 0.5 and -0.2 with no pair
                    // give 0.2 + -0.2 = 0.
                    double num2 = 1.0;
                    // The pair may be stored under either ordering of underlying and index, so
                    // keys for both orders are built and tried in turn.
                    string index = galdaLio.Options.PutCallParity.PutCallParity.BuildKey<string, string>(EquityChartTemplate.GetIdentifier<SymbolSelection>(x.Value.UserDefinedMainUnderlying.Symbol, '\u02F3', 699), correlationIndexKey, '\u00B7', 908);
                    string s = galdaLio.Options.PutCallParity.PutCallParity.BuildKey<string, string>(correlationIndexKey, EquityChartTemplate.GetIdentifier<SymbolSelection>(x.Value.UserDefinedMainUnderlying.Symbol, '\u0380', 968), '\u025C', 599);
                    CorrelationPair pair = null;
                    if (!correlationData.TryGetValue(index, out pair) && !correlationData.TryGetValue(s, out pair))
                    {
                        pair = null;
                    }
                    if (pair != null)
                    {
                        num2 = PayoffHighlightElement.ReadPairValue<CorrelationPair>(pair, 241, '\u00EF');
                    }
                    double delta = context.DeltaPercent_AssetCurrency * num2;
                    num += delta;
                }
            }
            return num;
        }

        private void SetHoldingPeriod(int a)
        {
            if (this.Strategies == null)
            {
                return;
            }
            // Holding periods below one are ignored, leaving both Revision and every strategy
            // unchanged.
            if (a < 1)
            {
                return;
            }
            // The holding period is kept in Revision, which is the same field
            // SetValueAtRiskParameters writes.
            Revision = a;
            foreach (KeyValuePair<string, StrategyContext> pair in this.Strategies)
            {
                StrategyContext value = pair.Value;
                if (value != null)
                {
                    if (value.Settings != null)
                    {
                        value.Settings.HoldingPeriod = a;
                    }
                }
            }
        }

        private void SetConfidenceLevel(VARConfidenceLevel a)
        {
            if (this.Strategies == null)
            {
                return;
            }
            // The level is stored on the portfolio before the loop, so it is kept even if no
            // strategy has settings.
            confidenceLevel = a;
            foreach (KeyValuePair<string, StrategyContext> pair in this.Strategies)
            {
                StrategyContext value = pair.Value;
                if (value != null)
                {
                    if (value.Settings == null)
                    {
                        continue;
                    }
                    value.Settings.ConfidenceLevel = a;
                }
            }
        }

        public void SetValueAtRiskParameters(VARConfidenceLevel level, int periods)
        {
            if (this.Strategies == null)
            {
                return;
            }            
            // Unlike SetHoldingPeriod, an invalid period is replaced rather than rejected, so
            // passing 0 stores and applies 7.
            if (periods < 1)
            {                
                periods = 7;
            }
            confidenceLevel = level;
            Revision = periods;
            // Both settings are written together for each strategy, so no strategy ends up with
            // only one of them updated.
            foreach (KeyValuePair<string, StrategyContext> pair in this.Strategies)
            {
                StrategyContext value = pair.Value;
                if (value != null)
                {
                    if (value.Settings == null)
                    {
                        continue;
                    }
                    value.Settings.ConfidenceLevel = level;
                    value.Settings.HoldingPeriod = periods;
                }
            }
        }
    }
}
