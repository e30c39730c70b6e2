/*
 * Folds one strategy's figures into the portfolio's running totals, and each call adds to those
 * totals rather than replacing them. Most metrics are plain sums, while the realized figures,
 * unrealized value, at-now value, mark-to-market and delta percent are also split between hedge
 * and non-hedge totals according to the caller's flag. Expiry dates are merged without duplicates,
 * dividend dates keep the earliest next date and latest realized date, and margin point arrays are
 * combined element by element. Any exception is logged and swallowed, so a failure part-way leaves
 * the earlier totals already added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using calneVo;
using zalneBex;
using galdaLio.Options.FX;
using galdaLio.Strategies;

namespace galdaLio.Portfolio
{
    public partial class PortfolioData : IDisposable
    {
        /// <summary>
        /// A null portfolioData changes nothing. The ref arrays are replaced with new arrays rather
        /// than edited in place, and profitProbability is only summed here, never averaged.
        /// </summary>
        private void AccumulateStrategyTotals(string underlyingSymbol, SuspendedStrategyData portfolioData, ref double profitProbability, ref double[] portfolioMarginPoints, ref double[] positionMarginPoints, bool countHedge)
        {
            // Nothing is rethrown, so a caller cannot tell from this method whether the strategy
            // was fully counted.
            try
            {
                if (portfolioData != null)
                {
                    UnRealized += portfolioData.UnRealized;
                    AtNow += portfolioData.AtNow;

                    UnderlyingsUnRealized += portfolioData.UnderlyingsUnRealized;
                    OptionsUnRealized += portfolioData.OptionsUnRealized;

                    MontecarloMaxProfit += portfolioData.MontecarloMaxProfit;
                    MontecarloMaxRisk += portfolioData.MontecarloMaxRisk;

                    // When the check on MaxProfit passes, the strategy's own MaxProfit is added;
                    // otherwise its Monte Carlo maximum profit is added in its place, so
                    // state.MaxProfit always receives one of the two.
                    if (FXOptionEuropeanVanillaPut.ToInt64Value(portfolioData.MaxProfit, '\u0344', 828))
                    {
                        state.MaxProfit += portfolioData.MaxProfit;
                    }
                    else
                    {
                        state.MaxProfit += portfolioData.MontecarloMaxProfit;
                    }
                    // Same choice for risk: the strategy's MaxRisk if the check passes, else its
                    // Monte Carlo maximum risk.
                    if (FXOptionEuropeanVanillaPut.ToInt64Value(portfolioData.MaxRisk, '\u00A7', 223))
                    {
                        state.MaxRisk += portfolioData.MaxRisk;
                    }
                    else
                    {
                        state.MaxRisk += portfolioData.MontecarloMaxRisk;
                    }

                    // Greeks and their percent forms are summed linearly across strategies.
                    Delta += portfolioData.Delta;
                    UnderlyingsDelta += portfolioData.UnderlyingsDelta;
                    OptionsDelta += portfolioData.OptionsDelta;
                    UnRealizedDelta += portfolioData.UnRealizedDelta;
                    
                    DeltaPercent += portfolioData.DeltaPercent;
                    NotionalDelta += portfolioData.NotionalDelta;

                    Commitment += portfolioData.Commitment;
                    ValueAtRisk += portfolioData.ValueAtRisk;
                    CommitmentLong += portfolioData.CommitmentLong;
                    CommitmentShort += portfolioData.CommitmentShort;
                    ValueAtRiskLong += portfolioData.ValueAtRiskLong;
                    ValueAtRiskShort += portfolioData.ValueAtRiskShort;
                    
                    Gamma += portfolioData.Gamma;
                    Theta += portfolioData.Theta;
                    
                    Vega += portfolioData.Vega;
                    Rho += portfolioData.Rho;

                    Vanna += portfolioData.Vanna;
                    Vomma += portfolioData.Vomma;
                    
                    Charm += portfolioData.Charm;
                    Veta += portfolioData.Veta;

                    ColorGreek += portfolioData.Color;
                    Speed += portfolioData.Speed;

                    Ultima += portfolioData.Ultima;
                    Zomma += portfolioData.Zomma;
                    
                    TimeValue += portfolioData.TimeValue;
                    GammaPercent += portfolioData.GammaPercent;
                    ThetaPercent += portfolioData.ThetaPercent;
                    VegaPercent += portfolioData.VegaPercent;
                    RhoPercent += portfolioData.RhoPercent;

                    ExpectedProfit += portfolioData.ExpectedProfit;

                    if (portfolioData.Expiries != null && portfolioData.Expiries.Count > 0)
                    {
                        // Dates are visited in ascending order within this strategy and added only
                        // if not already present, so an expiry shared by several strategies
                        // appears once.
                        foreach (DateTime d in portfolioData.Expiries.Select(e => e.Expiry).OrderBy(d => d))
                        {
                            if (!expiryDates.Contains(d))
                            {
                                expiryDates.Add(d);
                            }
                        }
                    }

                    profitProbability += portfolioData.ProfitProbability;
                    
                    // The strategy's realized equity is accumulated under UnAccounted, not under
                    // Realized.
                    UnAccounted += portfolioData.RealizedEquity;
                    MarkToMarket += portfolioData.MarkToMarket;
                    // Each strategy's mark-to-market lands in exactly one of the hedge or
                    // non-hedge totals, so together they equal the MarkToMarket increase.
                    if (countHedge)
                    {
                        HedgeMarkToMarket += portfolioData.MarkToMarket;
                    }
                    else
                    {
                        NonHedgeMarkToMarket += portfolioData.MarkToMarket;
                    }

                    ToCorrect += portfolioData.ToCorrect;
                    TotalAmount += portfolioData.TotalAmount;
                    OptionsTotalAmount += portfolioData.OptionsTotalAmount;
                    UnderlyingsTotalAmount += portfolioData.UnderlyingTotalAmount;
                    
                    // The sign of TotalAmount picks the bucket: -50 adds 50 to dailyPnlLow and 0
                    // to TotalCredit, +30 adds 30 to TotalCredit only, and 0 adds nothing to
                    // either.
                    dailyPnlLow += portfolioData.TotalAmount >= 0 ? 0 : Math.Abs(portfolioData.TotalAmount);
                    state.TotalCredit += portfolioData.TotalAmount <= 0 ? 0 : Math.Abs(portfolioData.TotalAmount);
                    PortfolioValue += portfolioData.PortfolioValue;

                    Realized += portfolioData.Realized;
                    UserDefinedRealizedStrategies += portfolioData.UserDefinedRealized;
                    BrokerCosts += portfolioData.BrokerCosts;
                    UnderlyingsRealized += portfolioData.UnderlyingsRealized;
                    UnderlyingsBrokerCosts += portfolioData.UnderlyingsBrokerCosts;
                    UnderlyingsMarkToMarket += portfolioData.UnderlyingsMarkToMarket;
                    OptionsRealized += portfolioData.OptionsRealized;
                    OptionsBrokerCosts += portfolioData.OptionsBrokerCosts;
                    OptionsMarkToMarket += portfolioData.OptionsMarkToMarket;
                    RealizedDelta += portfolioData.RealizedDelta;
                    RealizedTheta += portfolioData.RealizedTheta;
                    RealizedVega += portfolioData.RealizedVega;
                    RealizedRho += portfolioData.RealizedRho;
                    UnRealizedTheta += portfolioData.UnRealizedTheta;
                    UnRealizedVega += portfolioData.UnRealizedVega;
                    UnRealizedRho += portfolioData.UnRealizedRho;
                    // IsFXPortfolio is only ever cleared here, so a single non-FX strategy makes
                    // the whole portfolio non-FX.
                    if (!portfolioData.IsFXStrategy)
                    {
                        IsFXPortfolio = false;
                    }

                    if (countHedge)
                    {
                        HedgeUnRealized += portfolioData.UnRealized;
                        HedgeAtNow += portfolioData.AtNow;
                        // The weighted delta is only gathered when both the scheduler and the
                        // hedge weights are present; hedge unrealized and at-now values are added
                        // regardless.
                        if (Scheduler != null && HedgeWeights != null)
                        {
                            double correlation = 0;
                            // A symbol missing from either lookup yields 0, which makes its weight
                            // 0 rather than failing.
                            if (!Scheduler.DeltaCorrelations().TryGetValue(underlyingSymbol, out correlation))
                            {
                                correlation = 0;
                            }
                            double volatility = 0;
                            if (!HedgeWeights.TryGetValue(underlyingSymbol, out volatility))
                            {
                                volatility = 0;
                            }
                            // With correlation 0.8 and a hedge weight of 25, the weight is 0.8 *
                            // 25 / 100 = 0.2. It is added to NonHedgeTotalWeightedDeltaPercent
                            // even though this branch handles hedge strategies.
                            double weight = correlation * volatility / 100;
                            NonHedgeTotalWeightedDeltaPercent += weight;
                            HedgeTotalDeltaPercent += portfolioData.DeltaPercent;
                        }
                    }
                    else
                    {
                        NonHedgeUnRealized += portfolioData.UnRealized;
                        NonHedgeAtNow += portfolioData.AtNow;
                        NonHedgeDeltaPercent += portfolioData.DeltaPercent;
                    }

                    // Both arrays must be non-null, and MarginPoints must be an IList<double>;
                    // otherwise neither array changes.
                    if (portfolioMarginPoints != null && positionMarginPoints != null)
                    {
                        if (portfolioData.MarginPoints is IList<double> pd)
                        {
                            // Zip stops at the shorter sequence, so [1, 2, 3] combined with [10,
                            // 20] becomes [11, 22] and the array shrinks to length 2.
                            portfolioMarginPoints = portfolioMarginPoints.Zip(pd, (p, d) => p + d).ToArray();
                            // Position margin points are added, scaled by the strategy's multiplier,
                            // only when that multiplier differs from 100 percent.
                            if (Math.Abs(portfolioData.MarginMultiplierPercent - 100) > double.Epsilon)
                            {
                                // Each pair of values is passed to ApplyMargin on a wrapper
                                // holding this strategy, and the result is also truncated to the
                                // shorter length.
                                positionMarginPoints = positionMarginPoints.Zip(portfolioData.MarginPoints, new Func<double, double, double>(new StrategyPortfolioWrapper { SuspendedData = portfolioData }.ApplyMargin)).ToArray();
                            }
                        }
                    }
                    ExpectedDividends += portfolioData.ExpectedDividends;
                    RealizedDividends += portfolioData.RealizedDividends;
                    DateTime start1 = portfolioData.NextDividendDate;
                    // DateTime.MinValue marks an unset date on both sides, so the first real date
                    // is taken and later ones only replace it when earlier.
                    if (start1 != DateTime.MinValue)
                    {
                        NextDividendsDate = NextDividendsDate == DateTime.MinValue ? start1 : start1 < NextDividendsDate ? start1 : NextDividendsDate;
                    }
                    start1 = portfolioData.LastRealizedDividendDate;
                    // For realized dividends the latest date is kept instead of the earliest.
                    if (start1 != DateTime.MinValue)
                    {
                        LastRealizedDividendsDate = LastRealizedDividendsDate == DateTime.MinValue ? start1 : start1 > LastRealizedDividendsDate ? start1 : LastRealizedDividendsDate;
                    }
                    // Dividend yields are summed; no division happens in this method despite the
                    // total's name.
                    AvgDividendYield += portfolioData.DividendYield;
                    string currencySymbol = portfolioData.CurrencySymbol;
                    state.ActiveKeys.Add(currencySymbol);
                    // The portfolio keeps the most decimal digits of any strategy currency: 2 then
                    // 3 gives 3. An unrecognised symbol leaves the digits unchanged but is still
                    // added to ActiveKeys.
                    if (Currencies.TryGetCurrencyDigitsFromSymbol(currencySymbol, out int newValue))
                    {
                        CurrencyDecimalDigits = Math.Max(CurrencyDecimalDigits, newValue);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }
    }
    
}
