/*
 * Nested helper classes of PortfolioData and its Properties enum. BarSerieLookup compares each bar
 * series with a benchmark series and collects price and ratio figures into a ParameterBuilder. It
 * publishes that builder to Owner.CurrencyState.Parameters, between begin and end calls on
 * Owner.CorrelationGate. The other small classes each hold one captured value, so that an instance
 * method can serve as a delegate: an update factory, a merge step, a running-total step, a
 * predicate or a UI action.
 */
#region

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using App.Trading;
using beeUI;
using DataFeed;
using PrinoTec.EasyScript;

#endregion

namespace galdaLio
{
    public partial class PortfolioData : IDisposable
    {
        /// <summary>
        /// Holds the inputs for one correlation pass; all four fields must be set before
        /// ComputeCorrelation runs.
        /// </summary>
        private sealed class BarSerieLookup
        {
            public PortfolioData Owner;
            public Dictionary<string, BarSerie> BarSeries;
            public int Period;
            public string SeriesKey;

            /// <summary>
            /// The gate's end call sits in finally, so it runs after the begin call even when an
            /// exception is logged. An exception before the final assignment leaves
            /// Owner.CurrencyState.Parameters holding its previous value.
            /// </summary>
            internal void ComputeCorrelation()
            {
                try
                {
                    Owner.CorrelationGate.TestAndSet(
                        DelegateCache.DelegateTargets.CanBeginCorrelation,
                        DelegateCache.DelegateTargets.BeginCorrelation);

                    var correlationData = new beeCorrelation.CorrelationData(BarSeries, (EventHandler<int>)null, Period);
                    var parameters = new ParameterBuilder { CorrelationData = correlationData };

                    // Stays NaN when the benchmark key is missing, its values are not a double
                    // array or they have fewer than 42 entries.
                    double benchmarkPrice = double.NaN;
                    BarSerie benchmarkSerie;
                    BarSeries.TryGetValue(SeriesKey, out benchmarkSerie);

                    if (benchmarkSerie != null)
                    {
                        object benchmarkValues = FXOptionBinaryCall.GetFieldValues<BarSerieInterface>(benchmarkSerie, -1, 757, 'ˢ');
                        // A series needs at least 42 values before its derived last value is
                        // computed; shorter series are skipped.
                        if (benchmarkValues is double[] && ((double[])benchmarkValues).Length >= 42)
                        {
                            TaSdkField benchmarkField = FXOptionFendetixBlackScholesPut.ComputeSeries<TaSdkField>(
                                FXOptionBinaryCall.ComputeIndicator<TaSdkField>(new TaSdkField((double[])benchmarkValues), 21, 251, 'ý'),
                                21, 297, 285);
                            if (benchmarkField != null)
                            {
                                benchmarkPrice = global::galdaLio.Resources.Security.GetLastValue<TaSdkField>(benchmarkField, 'ͻ', 893);
                            }
                        }
                    }

                    parameters.BenchmarkPrice = benchmarkPrice;

                    // Ratios and prices are added only when the benchmark value passes this check;
                    // otherwise the builder is published with none added here.
                    if (FXOptionFendetixBlackScholesPutCrypto.IsValidValue(benchmarkPrice, 924, 954))
                    {
                        foreach (KeyValuePair<string, BarSerie> tickerLiveData in BarSeries)
                        {
                            if (tickerLiveData.Value == null) continue;

                            // Skips the benchmark's own entry, as judged by KeysEqual against
                            // SeriesKey.
                            if (global::galdaLio.Resources.StrategyContextTooltip.KeysEqual<string, string>(tickerLiveData.Key, SeriesKey, 'ǌ', 473))
                                continue;

                            // New holders are made for each entry, so each update delegate returns
                            // the value from its own iteration.
                            var price = new ValueHolder();
                            price.Value = double.NaN;

                            object values = FXOptionBinaryCall.GetFieldValues<BarSerieInterface>(tickerLiveData.Value, -1, 5, '\u0012');
                            if (!(values is double[]) || ((double[])values).Length < 42)
                                continue;

                            TaSdkField field = FXOptionFendetixBlackScholesPut.ComputeSeries<TaSdkField>(
                                FXOptionBinaryCall.ComputeIndicator<TaSdkField>(new TaSdkField((double[])values), 21, 449, 'Ǉ'),
                                21, 121, 77);
                            if (field != null)
                            {
                                price.Value = global::galdaLio.Resources.Security.GetLastValue<TaSdkField>(field, 'ʲ', 692);
                            }

                            if (!FXOptionFendetixBlackScholesPutCrypto.IsValidValue(price.Value, 310, 272))
                                continue;

                            var ratio = new ResultHolder();
                            // Expresses each series relative to the benchmark: a last value of 50
                            // against a benchmark of 200 gives a ratio of 0.25.
                            ratio.Result = price.Value / benchmarkPrice;

                            // The update delegates ignore the existing value, so a key already
                            // present is overwritten with this pass's figures.
                            parameters.Ratios.AddOrUpdate(tickerLiveData.Key, ratio.Result, new Func<string, double, double>(ratio.GetResult));
                            parameters.Prices.AddOrUpdate(tickerLiveData.Key, price.Value, new Func<string, double, double>(price.GetValue));
                        }
                    }

                    // Publishes the finished builder only after every series has been processed.
                    Owner.CurrencyState.Parameters.Value = parameters;
                }
                catch (Exception ex)
                {
                    zalneBex.Logger.Iceberg.Error(ex);
                }
                finally
                {
                    Owner.CorrelationGate.TestAndSet(
                        DelegateCache.DelegateTargets.CanEndCorrelation,
                        DelegateCache.DelegateTargets.EndCorrelation);
                }
            }
        }

        /// <summary>
        /// Running-total step for a fold over strategy entries: a total of 1000 and a NotionalDelta
        /// of 250 give 1250.
        /// </summary>
        private sealed class NotionalDeltaSum
        {
            public KeyValuePair<string, StrategyContext> StrategyEntry;

            internal double AddNotionalDelta(double total)
            {
                return total + StrategyEntry.Value.NotionalDelta;
            }
        }

        private sealed class ValueHolder
        {
            public double Value;

            /// <summary>
            /// Update factory that discards the key and the existing value and returns the captured
            /// Value.
            /// </summary>
            internal double GetValue(string key, double existing)
            {
                return Value;
            }
        }

        private sealed class ResultHolder
        {
            public double Result;

            /// <summary>
            /// Same pattern as ValueHolder.GetValue, returning the captured Result.
            /// </summary>
            internal double GetResult(string key, double existing)
            {
                return Result;
            }
        }

        private sealed class DailyRealizedMerger
        {
            public KeyValuePair<DateTime, DailyRealizedItem> DailyEntry;

            /// <summary>
            /// With no existing item, the entry's own DailyRealizedItem instance is stored.
            /// Otherwise the existing item is summed in place and kept, so later merges keep adding
            /// to the same object.
            /// </summary>
            internal DailyRealizedItem MergeDailyRealized(DateTime date, DailyRealizedItem existing)
            {
                if (existing == null)
                    return DailyEntry.Value;

                existing.SumWith(DailyEntry.Value);
                return existing;
            }
        }

        private sealed class DailyRealizedAccumulator
        {
            public KeyValuePair<DateTime, DailyRealizedItem> DailyEntry;

            /// <summary>
            /// Same logic as MergeDailyRealized: it stores the entry's item for a new date or sums
            /// into the existing one.
            /// </summary>
            internal DailyRealizedItem AccumulateDailyRealized(DateTime date, DailyRealizedItem existing)
            {
                if (existing == null)
                    return DailyEntry.Value;

                existing.SumWith(DailyEntry.Value);
                return existing;
            }
        }

        private sealed class ContextMatcher
        {
            public StrategyContext Context;

            /// <summary>
            /// A null candidate never matches; otherwise the Ids are compared through IdsEqual.
            /// </summary>
            internal bool IsSameContext(StrategyContext other)
            {
                if (other == null)
                    return false;

                return FXOptionPut.IdsEqual(other.Id, Context.Id, 'ŏ', 327);
            }
        }

        private sealed class ProgressFormHolder
        {
            public frmProgress ProgressForm;

            /// <summary>
            /// Creates the form, makes it top-most and stores it in ProgressForm, so the code that
            /// invoked this delegate can reach the form afterwards.
            /// </summary>
            internal void ShowProgress()
            {
                var progressForm = new frmProgress(global::galdaLio.Resources.PortfolioData.ProgressCaption(), false, (Action)null);
                GammaScalpingCall.SetTopMost<Form>(progressForm, true, 720, 761);
                ProgressForm = progressForm;
            }
        }

        private sealed class BarDateFilter
        {
            public DateTime Date;

            /// <summary>
            /// Predicate that matches a date against the captured Date through DatesEqual.
            /// </summary>
            internal bool IsDateMatch(DateTime date)
            {
                return FXOptionEuropeanCallBarrierDownOut.DatesEqual(date, Date, 191, 'õ');
            }
        }

        /// <summary>
        /// Explicit assignments fix some values: Debit = 20, AtNow = 23 and NotionalDelta = 79
        /// leave 19, 22 and 78 unused. Inserting a member before any of them shifts every implicit
        /// value after it up to the next explicit one.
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
            AtNowDailyChange
        }
    }
}
