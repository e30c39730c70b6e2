/*
 * Folds one strategy's figures into the running portfolio totals. AccumulateStrategy adds the
 * strategy's P&L, Greeks, commitments, amounts and dividend figures onto this object's fields and
 * the shared CurrencyState, and splits some of them into hedge and non-hedge sums. The profit
 * probability, P&L curve and margin curve belong to the caller and are passed by ref, so they
 * carry over from one call to the next. A null strategy changes nothing. Any exception is logged
 * and swallowed, which can leave the totals partly updated.
 */
using calneVo;
using System;
using System.Collections.Generic;
using System.Linq;

namespace galdaLio
{
    public partial class PortfolioData : IDisposable
    {
        /// <summary>
        /// Fields are only ever added to or widened here and never reset. For the totals to cover
        /// exactly the strategies passed in, the caller has to start from cleared values before the
        /// first call.
        /// </summary>
        private void AccumulateStrategy(string strategyName, SuspendedStrategyData strategyData, ref double profitProbability, ref double[] pnl, ref double[] marginPoints, bool isHedge)
        {
            try
            {
                if (strategyData != null)
                {
                    UnRealized += strategyData.UnRealized;
                    AtNow += strategyData.AtNow;

                    UnderlyingsUnRealized += strategyData.UnderlyingsUnRealized;
                    OptionsUnRealized += strategyData.OptionsUnRealized;

                    MontecarloMaxProfit += strategyData.MontecarloMaxProfit;
                    MontecarloMaxRisk += strategyData.MontecarloMaxRisk;

                    // Only an infinite MaxProfit falls back to the Monte Carlo estimate, which
                    // keeps TotalMaxProfit finite. For example, a strategy with unlimited upside
                    // (+∞) adds its MontecarloMaxProfit instead.
                    if (!Double.IsInfinity(strategyData.MaxProfit))
                        CurrencyState.TotalMaxProfit += strategyData.MaxProfit;
                    else
                        CurrencyState.TotalMaxProfit += strategyData.MontecarloMaxProfit;

                    // This uses the same fallback as for profit. An infinite MaxRisk adds
                    // MontecarloMaxRisk so one unbounded strategy cannot make the portfolio total
                    // infinite.
                    if (!Double.IsInfinity(strategyData.MaxRisk))
                        CurrencyState.TotalMaxRisk += strategyData.MaxRisk;
                    else
                        CurrencyState.TotalMaxRisk += strategyData.MontecarloMaxRisk;

                    Delta += strategyData.Delta;
                    UnderlyingsDelta += strategyData.UnderlyingsDelta;

                    OptionsDelta += strategyData.OptionsDelta;
                    UnRealizedDelta += strategyData.UnRealizedDelta;

                    DeltaPercent += strategyData.DeltaPercent;
                    NotionalDelta += strategyData.NotionalDelta;

                    Commitment += strategyData.Commitment;
                    ValueAtRisk += strategyData.ValueAtRisk;

                    CommitmentLong += strategyData.CommitmentLong;
                    CommitmentShort += strategyData.CommitmentShort;

                    ValueAtRiskLong += strategyData.ValueAtRiskLong;
                    ValueAtRiskShort += strategyData.ValueAtRiskShort;

                    Gamma += strategyData.Gamma;
                    Theta += strategyData.Theta;
                    Vega += strategyData.Vega;
                    Rho += strategyData.Rho;
                    Vanna += strategyData.Vanna;
                    Vomma += strategyData.Vomma;
                    Charm += strategyData.Charm;
                    Veta += strategyData.Veta;
                    ColorGreek += strategyData.Color;
                    Speed += strategyData.Speed;
                    Ultima += strategyData.Ultima;
                    Zomma += strategyData.Zomma;

                    TimeValue += strategyData.TimeValue;
                    GammaPercent += strategyData.GammaPercent;
                    ThetaPercent += strategyData.ThetaPercent;
                    VegaPercent += strategyData.VegaPercent;
                    RhoPercent += strategyData.RhoPercent;

                    ExpectedProfit += strategyData.ExpectedProfit;

                    if (strategyData.Expiries != null && strategyData.Expiries.Count > 0)
                    {
                        // Each strategy's dates are added in ascending order, and the Contains
                        // check keeps ExpiryDates free of duplicates. Across strategies the list
                        // stays in insertion order, so it is not sorted as a whole.
                        foreach (var expiry in strategyData.Expiries.Select(selection => selection.ExpirationDate).OrderBy(date => date))
                        {
                            if (!ExpiryDates.Contains(expiry))
                                ExpiryDates.Add(expiry);
                        }
                    }

                    // Probabilities are summed here and not averaged, so after several calls the
                    // value can exceed 1.
                    profitProbability += strategyData.ProfitProbability;

                    UnAccounted += strategyData.RealizedEquity;

                    MarkToMarket += strategyData.MarkToMarket;

                    // The mark-to-market goes into the combined total and also into exactly one of
                    // the hedge or non-hedge totals. The two parts therefore add up to the
                    // combined value from this method.
                    if (isHedge)
                        HedgeMarkToMarket += strategyData.MarkToMarket;
                    else
                        NonHedgeMarkToMarket += strategyData.MarkToMarket;

                    ToCorrect += strategyData.ToCorrect;
                    TotalAmount += strategyData.TotalAmount;

                    OptionsTotalAmount += strategyData.OptionsTotalAmount;
                    UnderlyingsTotalAmount += strategyData.UnderlyingTotalAmount;

                    {
                        // The sign of TotalAmount picks the bucket. For -250, 250 goes into
                        // NegativeTotalAmount and nothing into PositiveTotalAmount. A total of
                        // exactly 0 adds to neither.
                        NegativeTotalAmount += strategyData.TotalAmount >= 0 ? 0 : System.Math.Abs(strategyData.TotalAmount);
                        CurrencyState.PositiveTotalAmount += strategyData.TotalAmount <= 0 ? 0 : System.Math.Abs(strategyData.TotalAmount);
                    }

                    PortfolioValue += strategyData.PortfolioValue;

                    Realized += strategyData.Realized;
                    UserDefinedRealizedStrategies += strategyData.UserDefinedRealized;

                    BrokerCosts += strategyData.BrokerCosts;
                    UnderlyingsRealized += strategyData.UnderlyingsRealized;
                    UnderlyingsBrokerCosts += strategyData.UnderlyingsBrokerCosts;
                    UnderlyingsMarkToMarket += strategyData.UnderlyingsMarkToMarket;

                    OptionsRealized += strategyData.OptionsRealized;
                    OptionsBrokerCosts += strategyData.OptionsBrokerCosts;
                    OptionsMarkToMarket += strategyData.OptionsMarkToMarket;
                    RealizedDelta += strategyData.RealizedDelta;
                    RealizedTheta += strategyData.RealizedTheta;
                    RealizedVega += strategyData.RealizedVega;
                    RealizedRho += strategyData.RealizedRho;
                    UnRealizedTheta += strategyData.UnRealizedTheta;
                    UnRealizedVega += strategyData.UnRealizedVega;
                    UnRealizedRho += strategyData.UnRealizedRho;

                    // IsFXPortfolio is only ever cleared here and never set. Once any non-FX
                    // strategy is seen, the flag stays false for the rest of the accumulation.
                    if (!strategyData.IsFXStrategy)
                        IsFXPortfolio = false;

                    if (isHedge)
                    {
                        HedgeUnRealized += strategyData.UnRealized;
                        HedgeAtNow += strategyData.AtNow;

                        // The weighted delta is only added when both weight sources exist. Without
                        // them a hedge strategy still adds to the hedge P&L but adds nothing to
                        // either delta-percent total.
                        if (UnderlyingWeights != null && HedgeWeights != null)
                        {
                            // A strategy missing from either weight table gets a factor of 0,
                            // which makes its weighted delta 0 instead of failing.
                            if (UnderlyingWeights.GetWeights().TryGetValue(strategyName, out double f1))
                            {
                            }
                            else
                                f1 = 0;

                            double f2;
                            if (HedgeWeights.TryGetValue(strategyName, out f2))
                            {
                            }
                            else
                                f2 = 0;

                            // As a worked case, an underlying weight of 40 and a hedge weight of
                            // 50 give 40 * 50 / 100 = 20.
                            double weightedDelta = (f1 * f2 / 100);

                            NonHedgeTotalWeightedDeltaPercent += weightedDelta;
                            HedgeTotalDeltaPercent += strategyData.DeltaPercent;
                        }
                    }
                    else
                    {
                        NonHedgeUnRealized += strategyData.UnRealized;
                        NonHedgeAtNow += strategyData.AtNow;
                        NonHedgeDeltaPercent += strategyData.DeltaPercent;
                    }

                    // Both curves are only updated when the caller passed both arrays and the
                    // strategy exposes its margin points as an IList<double>. Zip stops at the
                    // shorter sequence, so a 3-point strategy cuts a 5-point pnl curve down to 3
                    // points for every later call.
                    if (pnl != null && marginPoints != null && strategyData.MarginPoints is IList<double> strategyMarginPoints)
                    {
                        // Use zip here because it is not guaranteed that all the strategies have the same number of points
                        pnl = pnl.Zip(strategyMarginPoints, (i, j) => i + j).ToArray();

                        // The margin curve is only rebuilt when the multiplier differs from 100.
                        // Otherwise marginPoints keeps its earlier length and values, even though
                        // pnl may have been shortened just above.
                        if (System.Math.Abs(strategyData.MarginMultiplierPercent - 100d) > double.Epsilon)
                        {
                            // The holder carries the current strategy so that ApplyMargin can read
                            // its data as it combines each running margin point with the
                            // strategy's point.
                            var marginHolder = new StrategyDataHolder { SuspendedData = strategyData };
                            marginPoints = marginPoints.Zip(strategyData.MarginPoints, new System.Func<double, double, double>(marginHolder.ApplyMargin)).ToArray();
                        }
                    }

                    ExpectedDividends += strategyData.ExpectedDividends;
                    RealizedDividends += strategyData.RealizedDividends;

                    var nextDividendDate = strategyData.NextDividendDate;
                    // DateTime.MinValue marks no date; the first real date is taken as it is and
                    // later ones only replace it when earlier, so the soonest date wins.
                    if (nextDividendDate != DateTime.MinValue)
                    {
                        if (NextDividendsDate == DateTime.MinValue)
                            NextDividendsDate = nextDividendDate;
                        else if (nextDividendDate < NextDividendsDate)
                            NextDividendsDate = nextDividendDate;
                    }

                    // DateTime.MinValue marks no date; a later real date replaces it, so the latest date wins.
                    var lastRealizedDividendDate = strategyData.LastRealizedDividendDate;
                    if (lastRealizedDividendDate != DateTime.MinValue)
                    {
                        if (LastRealizedDividendsDate == DateTime.MinValue)
                            LastRealizedDividendsDate = lastRealizedDividendDate;
                        else if (lastRealizedDividendDate > LastRealizedDividendsDate)
                            LastRealizedDividendsDate = lastRealizedDividendDate;
                    }

                    // The yield is summed here, and this method does no division.
                    AvgDividendYield += strategyData.DividendYield;

                    {
                        var currency = strategyData.CurrencySymbol;
                        {
                            // The currency symbol is recorded for every strategy that reaches this
                            // point, whether or not the digit lookup succeeds.
                            CurrencyState.CurrencySymbols.Add(currency);
                            // CurrencyDecimalDigits only grows. If it holds 2 and a symbol maps to
                            // 3, it becomes 3. Unknown symbols leave it unchanged.
                            if (Currencies.TryGetCurrencyDigitsFromSymbol(currency, out int decimals))
                                CurrencyDecimalDigits = System.Math.Max(CurrencyDecimalDigits, decimals);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Additions made before the failing step stay in place, so the totals can reflect
                // part of this strategy.
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }
    }
}
