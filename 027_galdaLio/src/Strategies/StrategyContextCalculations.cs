/*
 * Copies a computed PayoffState into the strategy context's own properties and simulation
 * parameters, and derives a few values the state does not hold: profit ratios, break-even
 * distances in percent and days to the next expiry. CalculateMetrics first supplies a default
 * date, refreshes the data feeds, stops if there is no result, and reloads the options and
 * non-finalized trades. It then copies the Greeks, profit and risk figures, margins and payoff
 * bounds field by field. Finally it sets isCalculating from the basket-trade flag and the
 * full-recalculation flag, and logs any exception instead of rethrowing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using zalneBex;
using galdaLio.Trades;
using galdaLio.Underlyings;
using Loader;

namespace galdaLio.Strategies
{
    public partial class StrategyContext
    {
        /// <summary>
        /// Because result is passed by ref, the in-place sort of ChainSelections and the break-even
        /// swap below both change the caller's PayoffState, not only this context.
        /// </summary>
        private void CalculateMetrics(ref PayoffState result, Underlying underlying, DateTime baseDate, DateTime baseDateDebit)
        {
            try
            {
                // DateTime.MinValue counts as "no date given" and is replaced by the local clock;
                // baseDate is used only for the days-to-expiry search.
                if (baseDate == DateTime.MinValue)
                    baseDate = DateTime.Now;

                // The data feeds are refreshed before the null check, so they are updated even
                // when there is no result to copy.
                RequiredDataFeeds = GetDataFeeds();

                // With a null result nothing else changes, and isCalculating keeps its previous
                // value.
                if (result == null)
                    return;

                // The price is read once here and used only for the break-even percentages; a NaN
                // price leaves both percentages at NaN.
                var underlyingPrice = result.UnderlyingPrice;
                // With no underlying the yield is set to 0 rather than left unchanged.
                result.UnderlyingYield = underlying?.DividendYield ?? 0;

                Options = GetOptionsInUnderlyings();

                var orders = GetAllNonFinalizedTrades(true);
                // HasBasketTrades is true only when the returned collection is a List<Trade> with
                // at least one item; any other collection type counts as having none.
                HasBasketTrades = orders is List<Trade> && orders.Count > 0;

                if (result != null)
                {
                    // Sorting in place reorders the result's own list before it is handed to
                    // Expiries.
                    result.ChainSelections.Sort();
                    Expiries = result.ChainSelections;
                    OptionsWithOpenPositionsExpiries = result.PendingChainSelections;

                    Delta_AssetCurrency = result.Delta_AssetCurrency;
                    Gamma_AssetCurrency = result.Gamma_AssetCurrency;
                    Theta_AssetCurrency = result.Theta_AssetCurrency;
                    Vega_AssetCurrency = result.Vega_AssetCurrency;
                    Rho_AssetCurrency = result.Rho_AssetCurrency;
                    TimeValue_AssetCurrency = result.TimeValue_AssetCurrency;
                    Vanna_AssetCurrency = result.Vanna_AssetCurrency;
                    Vomma_AssetCurrency = result.Vomma_AssetCurrency;
                    Charm_AssetCurrency = result.Charm_AssetCurrency;
                    Veta_AssetCurrency = result.Veta_AssetCurrency;
                    ColorGreek_AssetCurrency = result.ColorGreek_AssetCurrency;
                    Speed_AssetCurrency = result.Speed_AssetCurrency;
                    Ultima_AssetCurrency = result.Ultima_AssetCurrency;
                    Zomma_AssetCurrency = result.Zomma_AssetCurrency;

                    Delta = result.Delta;
                    Gamma = result.Gamma;
                    Theta = result.Theta;
                    Vega = result.Vega;
                    Rho = result.Rho;
                    TimeValue = result.TimeValue;
                    Vanna = result.Vanna;
                    Vomma = result.Vomma;
                    Charm = result.Charm;
                    Veta = result.Veta;
                    ColorGreek = result.ColorGreek;
                    Speed = result.Speed;
                    Ultima = result.Ultima;
                    Zomma = result.Zomma;

                    DeltaPercent_AssetCurrency = result.DeltaPercent_AssetCurrency;
                    GammaPercent_AssetCurrency = result.GammaPercent_AssetCurrency;
                    ThetaPercent_AssetCurrency = result.ThetaPercent_AssetCurrency;
                    VegaPercent_AssetCurrency = result.VegaPercent_AssetCurrency;
                    RhoPercent_AssetCurrency = result.RhoPercent_AssetCurrency;

                    DeltaPercent = result.DeltaPercent;
                    GammaPercent = result.GammaPercent;
                    ThetaPercent = result.ThetaPercent;
                    VegaPercent = result.VegaPercent;
                    RhoPercent = result.RhoPercent;

                    PendingDeltaPercent_AssetCurrency = result.PendingDeltaPercent_AssetCurrency;
                    // The pending delta is converted from asset currency with the exchange rate,
                    // for example 0.4 × 1.1 = 0.44.
                    PendingDeltaPercent = result.PendingDeltaPercent_AssetCurrency * result.BaseCurrencyPerAssetCurrency;

                    DownsideBreakEven = result.DownsideBreakEven;
                    UpsideBreakEven = result.UpsideBreakEven;

                    WorkingArea = result.WorkingArea;
                    WorkingAreaPercent = result.WorkingAreaPercent;

                    CurrentPricePayoffFirstExpiry = result.CurrentPricePayoffFirstExpiry;

                    KellyBetFraction = result.KellyBetFraction;

                    Odds = result.Odds;

                    MaxProfit_AssetCurrency = result.MaxProfit_AssetCurrency;
                    MaxRisk_AssetCurrency = result.MaxRisk_AssetCurrency;
                    MontecarloMaxProfit_AssetCurrency = result.MontecarloMaxProfit_AssetCurrency;
                    MontecarloMaxRisk_AssetCurrency = result.MontecarloMaxRisk_AssetCurrency;

                    MaxProfit = result.MaxProfit;
                    MaxRisk = result.MaxRisk;
                    MontecarloMaxProfit = result.MontecarloMaxProfit;
                    MontecarloMaxRisk = result.MontecarloMaxRisk;

                    ProfitProbability = result.ProfitProbability;

                    ExpectedProfit_AssetCurrency = result.ExpectedProfit_AssetCurrency;
                    SyntheticProfit_AssetCurrency = result.SyntheticProfit_AssetCurrency;

                    ExpectedProfit = result.ExpectedProfit;
                    SyntheticProfit = result.SyntheticProfit;

                    ReturnRateToExpiry = result.ReturnRateToExpiry;
                    Commitment_AssetCurrency = result.Commitment_AssetCurrency;
                    ValueAtRisk_AssetCurrency = result.ValueAtRisk_AssetCurrency;
                    UnRealized_AssetCurrency = result.UnRealized_AssetCurrency;

                    Commitment = result.Commitment;
                    ValueAtRisk = result.ValueAtRisk;
                    UnRealized = result.UnRealized;
                    MarkToMarket_AssetCurrency = result.MarkToMarket_AssetCurrency;
                    MarkToMarket = result.MarkToMarket;
                    ToCorrect_AssetCurrency = result.ToCorrect_AssetCurrency;
                    ToCorrect = result.ToCorrect;
                    PortfolioValue_AssetCurrency = result.PortfolioValue_AssetCurrency;
                    AtNow_AssetCurrency = result.AtNow_AssetCurrency;
                    PortfolioValue = result.PortfolioValue;
                    AtNow = result.AtNow;
                    // UserDefinedRealized is added on both currency sides; on this side it is
                    // divided by the rate first, so with result 100, user 55 and rate 1.1 this
                    // gives 100 + 50 = 150.
                    Realized_AssetCurrency = result.Realized_AssetCurrency + this.UserDefinedRealized / result.BaseCurrencyPerAssetCurrency;

                    Realized = result.Realized + this.UserDefinedRealized;
                    BrokerCosts = result.BrokerCosts;

                    RealizedDelta_AssetCurrency = result.RealizedDelta_AssetCurrency;
                    RealizedTheta_AssetCurrency = result.RealizedTheta_AssetCurrency;
                    RealizedVega_AssetCurrency = result.RealizedVega_AssetCurrency;
                    RealizedRho_AssetCurrency = result.RealizedRho_AssetCurrency;
                    RealizedGamma_AssetCurrency = result.RealizedGamma_AssetCurrency;

                    RealizedDelta = result.RealizedDelta;
                    RealizedTheta = result.RealizedTheta;
                    RealizedVega = result.RealizedVega;
                    RealizedRho = result.RealizedRho;
                    RealizedGamma = result.RealizedGamma;

                    UnRealizedDelta_AssetCurrency = result.UnRealizedDelta_AssetCurrency;
                    UnRealizedTheta_AssetCurrency = result.UnRealizedTheta_AssetCurrency;
                    UnRealizedVega_AssetCurrency = result.UnRealizedVega_AssetCurrency;
                    UnRealizedRho_AssetCurrency = result.UnRealizedRho_AssetCurrency;
                    UnRealizedGamma_AssetCurrency = result.UnRealizedGamma_AssetCurrency;

                    UnRealizedDelta = result.UnRealizedDelta;
                    UnRealizedTheta = result.UnRealizedTheta;
                    UnRealizedVega = result.UnRealizedVega;
                    UnRealizedRho = result.UnRealizedRho;
                    UnRealizedGamma = result.UnRealizedGamma;

                    ElapsedDays = result.ElapsedDays;
                    DeltaProtect_AssetCurrency = result.DeltaProtect_AssetCurrency;
                    DeltaProtect = result.DeltaProtect;
                    AtExpiry_AssetCurrency = result.AtExpiry_AssetCurrency;
                    AtExpiry = result.AtExpiry;

                    // Payoff bounds and margins go partly into simulationParameters and partly
                    // into plain fields and properties, so code that reads them must look in both
                    // places.
                    simulationParameters.ReferencePrice = result.ReferencePrice;
                    payoffLowerBound = result.PayoffLowerBound;
                    simulationParameters.TotalAmount = result.TotalAmount;
                    simulationParameters.PayoffUpperBound = result.PayoffUpperBound;
                    payoffStep = result.PayoffStep;
                    simulationParameters.MinimumPayoff = result.MinimumPayoff;
                    simulationParameters.MaximumPayoff = result.MaximumPayoff;
                    simulationParameters.MinimumExpiryPayoff = result.MinimumExpiryPayoff;
                    simulationParameters.MaximumExpiryPayoff = result.MaximumExpiryPayoff;
                    simulationParameters.ExpectedMove = result.ExpectedMove;
                    // The result's MarginBaseline is stored under the name MarginBaseline2.
                    MarginBaseline2 = result.MarginBaseline;
                    lowerBound = result.LowerBound;
                    MarginBaselineNet = result.MarginBaselineNet;
                    simulationParameters.Margin = result.Margin;
                    simulationParameters.MarginNet = result.MarginNet;

                    Expectancy_AssetCurrency = result.Expectancy_AssetCurrency;
                    Expectancy = result.Expectancy;

                    // Each ratio is 0 when its denominator is within double.Epsilon of zero; a NaN
                    // maximum profit counts as unlimited and gives +∞. For example, MaxProfit 500
                    // over TotalAmount -2000 gives 0.25.
                    MaxProfitTotalAmount = 0;
                    if (Math.Abs(result.TotalAmount) > double.Epsilon)
                        MaxProfitTotalAmount = double.IsNaN(result.MaxProfit_AssetCurrency) ? double.PositiveInfinity : Math.Abs(result.MaxProfit_AssetCurrency / result.TotalAmount);

                    MaxProfitRisk = 0;
                    if (Math.Abs(result.MaxRisk_AssetCurrency) > double.Epsilon)
                        MaxProfitRisk = double.IsNaN(result.MaxProfit_AssetCurrency) ? double.PositiveInfinity : Math.Abs(result.MaxProfit_AssetCurrency / result.MaxRisk_AssetCurrency);

                    // This ratio has no NaN guard, so a NaN expected profit gives a NaN ratio
                    // whenever the risk is non-zero.
                    ExpectedProfitRisk = 0;
                    if (Math.Abs(result.MaxRisk_AssetCurrency) > double.Epsilon)
                        ExpectedProfitRisk = Math.Abs(result.ExpectedProfit_AssetCurrency / result.MaxRisk_AssetCurrency);

                    // When only one break-even exists but lies on the wrong side of the price, it
                    // is moved to the other side. For example, price 100, downside 110 and upside
                    // NaN become upside 110 and downside NaN. DownsideBreakEven and
                    // UpsideBreakEven were copied before this step, so only the percentages below
                    // and the caller's result show the moved value.
                    if (!double.IsNaN(result.DownsideBreakEven) && !double.IsNaN(underlyingPrice) && result.DownsideBreakEven > underlyingPrice && double.IsNaN(result.UpsideBreakEven))
                    {
                        result.UpsideBreakEven = result.DownsideBreakEven;
                        result.DownsideBreakEven = double.NaN;
                    }
                    if (!double.IsNaN(result.UpsideBreakEven) && !double.IsNaN(underlyingPrice) && result.UpsideBreakEven < underlyingPrice && double.IsNaN(result.DownsideBreakEven))
                    {
                        result.DownsideBreakEven = result.UpsideBreakEven;
                        result.UpsideBreakEven = double.NaN;
                    }

                    // Each percentage is the distance from the current price, positive on its own
                    // side. With price 100, a downside at 90 gives 10 and an upside at 115 gives
                    // 15. A price of 0 gives an infinite or NaN percentage.
                    DownsideBreakEvenPercent = double.NaN;
                    if (!double.IsNaN(result.DownsideBreakEven) && !double.IsNaN(underlyingPrice))
                    {
                        var downsidePercentage = 100 * (underlyingPrice - result.DownsideBreakEven) / underlyingPrice;
                        DownsideBreakEvenPercent = downsidePercentage;
                    }
                    UpsideBreakEvenPercent = double.NaN;
                    if (!double.IsNaN(result.UpsideBreakEven) && !double.IsNaN(underlyingPrice))
                    {
                        var upsidePercentage = 100 * (result.UpsideBreakEven - underlyingPrice) / underlyingPrice;
                        UpsideBreakEvenPercent = upsidePercentage;
                    }

                    // DaysToExpiry becomes the fractional day count to the earliest expiry
                    // strictly after baseDate. It stays 0 when every expiry is at or before
                    // baseDate or the list is empty. For example, with expiries one day before and
                    // 2.5 days after baseDate, the result is 2.5.
                    DaysToExpiry = 0;
                    if (result.ChainSelections.Count >= 1)
                        foreach (var d in result.ChainSelections.Select(e => e.Expiry).OrderBy(date => date))
                        {
                            var days = (d - baseDate).TotalDays;

                            if (days > 0)
                            {
                                DaysToExpiry = days;
                                break;
                            }
                        }

                    // Percentages of 100000 or more are replaced by NaN, and a NaN input stays NaN
                    // because the comparison fails.
                    AtNowPercent = result.AtNowPercent < 1E+05 ? result.AtNowPercent : double.NaN;
                    AtNowPercentOnMaxRisk = result.AtNowPercentOnMaxRisk < 1E+05 ? result.AtNowPercentOnMaxRisk : double.NaN;

                    // If SpotProperties is null, the underlying-level values keep whatever they
                    // held from an earlier call.
                    if (result.SpotProperties != null)
                    {
                        UnderlyingsDelta = result.SpotProperties.Delta;
                        UnderlyingsMarkToMarket = result.SpotProperties.MarkToMarket;
                        UnderlyingsUnRealized = result.SpotProperties.UnRealized;
                        UnderlyingsRealized = result.SpotProperties.Realized;
                        UnderlyingsBrokerCosts = result.SpotProperties.BrokerCosts;

                        UnderlyingsDelta_AssetCurrency = result.SpotProperties.Delta_AssetCurrency;
                        UnderlyingsMarkToMarket_AssetCurrency = result.SpotProperties.MarkToMarket_AssetCurrency;
                        UnderlyingsUnRealized_AssetCurrency = result.SpotProperties.UnRealized_AssetCurrency;
                        UnderlyingsRealized_AssetCurrency = result.SpotProperties.Realized_AssetCurrency;
                    }

                    // If HedgeProperties is null, the option-level values keep their earlier
                    // values in the same way.
                    if (result.HedgeProperties != null)
                    {
                        OptionsDelta = result.HedgeProperties.Delta;
                        OptionsMarkToMarket = result.HedgeProperties.MarkToMarket;
                        OptionsUnRealized = result.HedgeProperties.UnRealized;
                        OptionsRealized = result.HedgeProperties.Realized;
                        OptionsBrokerCosts = result.HedgeProperties.BrokerCosts;

                        OptionsDelta_AssetCurrency = result.HedgeProperties.Delta_AssetCurrency;
                        OptionsMarkToMarket_AssetCurrency = result.HedgeProperties.MarkToMarket_AssetCurrency;
                        OptionsUnRealized_AssetCurrency = result.HedgeProperties.UnRealized_AssetCurrency;
                        OptionsRealized_AssetCurrency = result.HedgeProperties.Realized_AssetCurrency;
                    }
                }

                // This runs only if nothing above threw, so after an exception isCalculating keeps
                // its previous value.
                isCalculating = HasBasketTrades || fullRecalcNeeded;
            }
            catch (Exception exception)
            {
                // The exception is swallowed. Properties assigned before the failure keep their
                // new values and the rest keep their old ones, so the context can hold a mix of
                // both.
                Logger.Iceberg.Error(exception);
            }
        }
    }
}
