/*
 * Holds the PortfolioData property enumeration and small private helper classes. Each helper
 * stores one value in a public field and exposes a method shaped for a delegate, such as an
 * AddOrUpdate update function, a fold step or a predicate. PortfolioRunState.Load is the largest
 * piece. It builds a PricingCache from a dictionary of bar series, fills it with each series'
 * computed value and that value's ratio to a reference series, and publishes the cache to
 * Owner.state.SyncState. Every helper method reads its field, so callers must assign it before
 * passing the method on.
 */
using DataFeed;
using PrinoTec.EasyScript;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using beeCorrelation;
using zalneBex;
using galdaLio.Options.FX;
using galdaLio.Resources;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using galdaLio.WhatIf;
using beeUI;
using Loader;

namespace galdaLio.Portfolio
{
    public partial class PortfolioData : IDisposable
    {

        /// <summary>
        /// Carries the inputs for one Load run. Load reads Owner, SeriesByName, Horizon and
        /// SeriesName without null checks, so all four must be set first; a null there throws and
        /// is only logged by the catch.
        /// </summary>
        private sealed class PortfolioRunState
        {
            public PortfolioData Owner;

            public Dictionary<string, BarSerie> SeriesByName;

            public int Horizon;

            public string SeriesName;

            internal void Load()
            {
                try
                {
                    // The finally block makes the matching TestAndSet call with the second filter
                    // and selector pair, so that call runs whether or not the build throws. Each
                    // ?? assignment creates its delegate once and reuses it from DelegateCache on
                    // later runs.
                    Owner.ActiveCount.TestAndSet((DelegateCache.IntFilter2 ?? (DelegateCache.IntFilter2 = new Func<int, bool>(DelegateCache.BarDateExtractor.HasCoverage))), (DelegateCache.IntSelector ?? (DelegateCache.IntSelector = new Func<int, int>(DelegateCache.BarDateExtractor.IncrementValue))));
                    CorrelationData correlation = new CorrelationData(SeriesByName, null, Horizon);
                    PricingCache cache = new PricingCache
                    {
                        Correlation = correlation
                    };

                    // Stays NaN when SeriesName has no entry, the series has too few closes or no
                    // field comes back. NaN is still written to Tolerance below.
                    double referenceValue = double.NaN;
                    BarSerie referenceSerie;
                    if (!SeriesByName.TryGetValue(SeriesName, out referenceSerie))
                    {
                        referenceSerie = null;
                    }

                    if (referenceSerie != null)
                    {
                        double[] closes = PortfolioHistoryData.LoadCloseSeries<BarSerieInterface>(referenceSerie, -1, 662, 700);
                        // Needs at least 42 closes, which is twice the 21 passed to both the
                        // volatility step and the averaging step chained next.
                        if (closes != null && closes.Length >= 42)
                        {
                            TaSdkField field = TradeTooltip.ComputeAverage<TaSdkField>(UnderlyingPhysical.ComputeVolatility<TaSdkField>(new TaSdkField(closes), 21, 920, 'Ϭ'), 21, 380, 309);
                            if (field != null)
                            {
                                referenceValue = PortfolioSimulationParameters.GetSdkFieldValue<TaSdkField>(field, 389, 468);
                            }
                        }
                    }

                    cache.Tolerance = referenceValue;
                    // The other series are scored only when ToInt64Value accepts the reference
                    // value. Otherwise the cache is published with just Correlation and Tolerance
                    // assigned.
                    if (FXOptionEuropeanVanillaPut.ToInt64Value(referenceValue, 'Ν', 997))
                    {
                        foreach (KeyValuePair<string, BarSerie> entry in SeriesByName)
                        {
                            // Skips series with a null value and the reference series itself, so
                            // the reference is never stored as a ratio of itself.
                            if (entry.Value == null || DailyRealizedItem.AreStringsEqual<string, string>(entry.Key, SeriesName, 'ĸ', 278))
                            {
                                continue;
                            }

                            // New capture objects are made each pass so that the update delegates
                            // below return this entry's numbers rather than a previous entry's.
                            ValueCapture capture = new ValueCapture();
                            capture.Value = double.NaN;
                            double[] entryCloses = PortfolioHistoryData.LoadCloseSeries<BarSerieInterface>(entry.Value, -1, 552, 514);
                            if (entryCloses == null || entryCloses.Length < 42)
                            {
                                continue;
                            }

                            TaSdkField entryField = TradeTooltip.ComputeAverage<TaSdkField>(UnderlyingPhysical.ComputeVolatility<TaSdkField>(new TaSdkField(entryCloses), 21, 547, 'ɗ'), 21, 643, 714);
                            if (entryField == null)
                            {
                                continue;
                            }

                            capture.Value = PortfolioSimulationParameters.GetSdkFieldValue<TaSdkField>(entryField, 212, 133);
                            if (!FXOptionEuropeanVanillaPut.ToInt64Value(capture.Value, 'ʗ', 751))
                            {
                                continue;
                            }

                            AmountCapture ratio = new AmountCapture();
                            // For example, an entry value of 0.30 against a reference of 0.20
                            // stores 1.5 in Values and 0.30 in Deltas.
                            ratio.Amount = capture.Value / referenceValue;
                            // The update delegates ignore the existing value, so a key that is
                            // already present is overwritten with this run's result.
                            cache.Values.AddOrUpdate(entry.Key, ratio.Amount, new Func<string, double, double>(ratio.ReturnAmount));
                            cache.Deltas.AddOrUpdate(entry.Key, capture.Value, new Func<string, double, double>(capture.ReturnValue));
                        }
                    }

                    // Reached only if every step above succeeded. A run that throws logs the
                    // exception and leaves SyncState.Value as it was.
                    Owner.state.SyncState.Value = cache;
                }
                catch (Exception ex)
                {
                    Logger.Iceberg.Error(ex);
                }
                finally
                {
                    Owner.ActiveCount.TestAndSet(DelegateCache.IntFilter3 ?? (DelegateCache.IntFilter3 = new Func<int, bool>(DelegateCache.BarDateExtractor.IsAllowed)), (DelegateCache.IntSelector2 ?? (DelegateCache.IntSelector2 = new Func<int, int>(DelegateCache.BarDateExtractor.DecrementValue))));
                }
            }
        }
        /// <summary>
        /// Implicit members count up from the previous value, so their numbers depend on
        /// declaration order.
        /// </summary>
        public enum Properties
        {
            Name,
            Notes,
            Delta,
            Gamma,
            Theta,
            Vega,
            Rho,
            DeltaPercent,
            GammaPercent,
            ThetaPercent,
            VegaPercent,
            RhoPercent,
            Expiries,
            ProfitProbability,
            Commitment,
            ValueAtRisk,
            UnRealized,
            MarkToMarket,
            ToCorrect,
            /// <summary>
            /// The explicit values leave 19, 22 and 78 unused. As a result AtNowDailyChange is 93
            /// and StrategyToClear is 94. Inserting a member shifts every number after it until the
            /// next explicit value.
            /// </summary>
            Debit = 20,
            Credit,
            AtNow = 23,
            Realized,
            UserDefinedRealizedStrategies,
            BrokerCosts,
            UnderlyingsUnRealized,
            UnderlyingsRealized,
            UnderlyingsBrokerCosts,
            UnderlyingsDelta,
            OptionsUnRealized,
            OptionsRealized,
            OptionsBrokerCosts,
            OptionsDelta,
            RealizedDelta,
            RealizedTheta,
            RealizedVega,
            RealizedRho,
            UnRealizedDelta,
            UnRealizedTheta,
            UnRealizedVega,
            UnRealizedRho,
            MarginBaseline,
            MarginAdjusted,
            MarginPortfolioAdjusted,
            Vanna,
            Vomma,
            Charm,
            Veta,
            ColorGreek,
            Speed,
            Ultima,
            Zomma,
            TimeValue,
            MontecarloMaxProfit,
            MontecarloMaxRisk,
            MaxProfit,
            MaxRisk,
            ExpectedDividends,
            RealizedDividends,
            NextDividendsDate,
            LastRealizedDividendsDate,
            AvgDividendYield,
            NonHedgeUnRealized,
            NonHedgeAtNow,
            NonHedgeMarkToMarket,
            HedgeUnRealized,
            HedgeAtNow,
            HedgeMarkToMarket,
            NonHedgeTotalWeightedDeltaPercent,
            HedgeTotalDeltaPercent,
            HedgeDeltaCorrection,
            UnAccounted,
            AtNowUnAccounted,
            UnderlyingsMarkToMarket,
            OptionsMarkToMarket,
            ExpectedProfit,
            NotionalDelta = 79,
            TotalAmount,
            MontecarloMaxRiskChange,
            MontecarloMaxProfitChange,
            CommitmentLong,
            CommitmentShort,
            ValueAtRiskLong,
            ValueAtRiskShort,
            UserDefinedRealized,
            Expectancy,
            AtNowPercent,
            AtNowPercentOnMaxRisk,
            OptionsTotalAmount,
            UnderlyingsTotalAmount,
            AtNowDailyChange,
            // GridPartControl.StrategyActions's column-cleared notice (053)
            StrategyToClear
        }
        private sealed partial class MarginAdjuster
        {
            /// <summary>
            /// A b above double.Epsilon is added unchanged; a zero or negative b is scaled by the
            /// settings' MarginMultiplierPercent first. For example, a 1000 with b -200 and a
            /// percent of 150 gives 1000 + (-300) = 700, and b 0 returns a.
            /// </summary>
            internal double ApplyMargin(double a, double b)
            {
                if (b > double.Epsilon)
                {
                    return a + b;
                }

                return a + b * (double)Context.Settings.MarginMultiplierPercent / 100.0;
            }
        }
        private sealed class StrategyPortfolioWrapper
        {
            public SuspendedStrategyData SuspendedData;

            public StrategyPortfolioWrapper()
            {
            }

            /// <summary>
            /// Follows the same rule as MarginAdjuster.ApplyMargin but takes the percent from
            /// SuspendedData, which must be assigned before the first call.
            /// </summary>
            internal double ApplyMargin(double a, double b)
            {
                if (b > double.Epsilon)
                {
                    return a + b;
                }

                return a + b * SuspendedData.MarginMultiplierPercent / 100.0;
            }
        }
        private sealed class NotionalDeltaAccumulator
        {
            public KeyValuePair<string, StrategyContext> StrategyEntry;

            /// <summary>
            /// Works as a fold step that adds the captured strategy's NotionalDelta to the running
            /// total a. StrategyEntry.Value must not be null.
            /// </summary>
            internal double AddNotionalDelta(double a)
            {
                return a + StrategyEntry.Value.NotionalDelta;
            }
        }
        private sealed class ValueCapture
        {
            public double Value;

            /// <summary>
            /// Both arguments are ignored, so when this is used as an AddOrUpdate update function
            /// the stored value is replaced by Value.
            /// </summary>
            internal double ReturnValue(string a, double b)
            {
                return Value;
            }
        }
        private sealed class AmountCapture
        {
            public double Amount;

            /// <summary>
            /// Like ValueCapture.ReturnValue, this ignores its arguments and always yields the
            /// captured Amount.
            /// </summary>
            internal double ReturnAmount(string a, double b)
            {
                return Amount;
            }
        }
        private sealed class DailyRealizedAggregator
        {
            public KeyValuePair<DateTime, DailyRealizedItem> RealizedEntry;

            /// <summary>
            /// When no item exists yet for the date, this returns the captured item itself.
            /// Otherwise it calls SumWith on the existing item b and returns b, so the result stays
            /// the existing instance.
            /// </summary>
            internal DailyRealizedItem SelectRealized(DateTime a, DailyRealizedItem b)
            {
                if (b == null)
                {
                    return RealizedEntry.Value;
                }

                b.SumWith(RealizedEntry.Value);
                return b;
            }
        }
        private sealed class DailyRealizedAmountCopier
        {
            public KeyValuePair<DateTime, DailyRealizedItem> RealizedEntry;

            /// <summary>
            /// Uses the same logic as DailyRealizedAggregator.SelectRealized: it returns the
            /// captured item when b is null, and otherwise returns b after calling SumWith with the
            /// captured item.
            /// </summary>
            internal DailyRealizedItem MergeRealized(DateTime a, DailyRealizedItem b)
            {
                if (b == null)
                {
                    return RealizedEntry.Value;
                }

                b.SumWith(RealizedEntry.Value);
                return b;
            }
        }
        private sealed class StrategyIdentityMatcher
        {
            public StrategyContext Context;

            /// <summary>
            /// A null candidate never matches. Otherwise the result is AreIdsEqual on the
            /// candidate's ID and the captured Context's ID, and Context must be set.
            /// </summary>
            internal bool IsSameStrategy(StrategyContext a)
            {
                if (a == null)
                {
                    return false;
                }

                return WhatIfPlanElement.AreIdsEqual(a.ID, Context.ID, 216, 'À');
            }
        }
        private sealed class ProgressDialogLauncher
        {
            public frmProgress Progress;

            /// <summary>
            /// Builds the progress form with the resource text, passes it to SetCurrencySymbol with
            /// true, and only then stores it in Progress. If any step throws, Progress keeps its
            /// earlier value.
            /// </summary>
            internal void ShowProgress()
            {
                ProgressDialogLauncher a = this;
                frmProgress frmProgress = new frmProgress(galdaLio.Resources.PortfolioData.ToCorrectBoxed(), false, null);
                FXOptionTouchPut.SetCurrencySymbol<Form>(frmProgress, true, 'ɑ', 588);
                a.Progress = frmProgress;
            }
        }
        private sealed class DateMatcher
        {
            public DateTime Date;

            internal bool IsOnDate(DateTime a)
            {
                // The result is whatever FXOptionEuropeanVanillaCall.IsAfter returns with the
                // candidate date first and the captured Date second.
                return FXOptionEuropeanVanillaCall.IsAfter(a, Date, '\u00AD', 248);
            }
        }
    }
}
