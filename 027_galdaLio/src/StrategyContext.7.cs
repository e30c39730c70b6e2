/*
 * Works out payoff and value bounds for a MarketState, partly from a Monte Carlo run of the
 * underlying. RefreshPayoffChart sizes the run from settings.Calculation, picks a price range
 * around the current price and a preferred date, then asks GetPayoffChartData for chart points. It
 * stores the results in settings.MontecarloResults and in t.SimulatedMin and t.SimulatedMax.
 * ApplyPayoffBounds runs ComputePayoffBounds and turns its payoffs into net bounds and values; in
 * strategy mode it can replace unbounded net bounds with those simulated extremes, so
 * RefreshPayoffChart has to run first for them to be current. Both methods log any exception and
 * return, which can leave t partly updated.
 */
using App.Trading;
using zalneBex;
using galdaLio.Portfolio;
using galdaLio.Resources;
using System;
using System.Collections.Generic;
using System.Linq;

namespace galdaLio
{
    public partial class StrategyContext
        : IDisposable
    {
        private void ApplyPayoffBounds(
            ref MarketState t, 
            IList<Security> securities, 
            Underlying lo, 
            DateTime expire, 
            double sett, 
            bool isStrategyMode = false)
        {
            if (t == null)
                return;

            try
            {
                // The payoffs used below are read only after this call, so ComputePayoffBounds
                // must stay first. Example: MaxPayoff 500, Income 50, Cost 20 gives NetMaxPayoff
                // 530 when IncludeIncome is set and 480 when it is not.
                ComputePayoffBounds(ref t, securities, lo, expire, isStrategyMode);

                double netPayoffEqualToSett = t.Income - t.Cost;
                double presentValue = t.CurrentIncome - t.Cost;

                if (t.IncludeIncome)
                {
                    t.NetMaxPayoff = t.MaxPayoff + netPayoffEqualToSett;
                    t.NetMinPayoff = t.MinPayoff + netPayoffEqualToSett;
                }
                else
                {
                    t.NetMaxPayoff = t.MaxPayoff - t.Cost;
                    t.NetMinPayoff = t.MinPayoff - t.Cost;
                }

                // SimulatedMax and SimulatedMin are written by RefreshPayoffChart. A simulated
                // bound replaces a net bound only when it passes IsValidNumber and its GetSign
                // result is positive for the maximum or negative for the minimum.
                if (isStrategyMode)
                {
                    if (Underlying.IsUnbounded(t.NetMaxPayoff, 275, 261)
                        && FXOptionFendetixBlackScholesPutCrypto.IsValidNumber(t.SimulatedMax, 169, 143)
                        && PortfolioViewCommitmentSettings.GetSign(t.SimulatedMax, 36, 69) > 0)
                        t.NetMaxPayoff = t.SimulatedMax;

                    if (PaperTrade.IsNegativeInfinite(t.NetMinPayoff, '<', 42)
                        && FXOptionFendetixBlackScholesPutCrypto.IsValidNumber(t.SimulatedMin, 610, 580)
                        && PortfolioViewCommitmentSettings.GetSign(t.SimulatedMin, 823, 854) < 0)
                        t.NetMinPayoff = t.SimulatedMin;
                }

                //sink zero
                if (!Underlying.IsUnbounded(t.NetMaxPayoff, 707, 726) && t.NetMaxPayoff > 1000000000000000000.0)
                    t.NetMaxPayoff = 0;

                if (!Underlying.IsUnbounded(t.NetMinPayoff, 610, 631) && t.NetMinPayoff < -1000000000000000000.0)
                    t.NetMinPayoff = 0;

                // Any sett that is not unbounded and is above zero is passed with NetMaxPayoff
                // through LimitValue. This runs after the zero sinking above, so it works on the
                // already sunk value.
                if (!Underlying.IsUnbounded(sett, 643, 663) && sett > 0)
                    t.NetMaxPayoff = PortfolioViewHistoryDataSettings.LimitValue(t.NetMaxPayoff, sett, 906, 'υ');

                // Unlike the net bounds, the values are scaled by Multiplier and use CurrentIncome
                // rather than Income. Example: MinPayoff -2, Multiplier 100, CurrentIncome 30,
                // Cost 20 gives -200 + 10 = -190.
                if (t.IncludeIncome)
                {
                    t.MinValue = t.MinPayoff * t.Multiplier + presentValue;
                    t.MaxValue = t.MaxPayoff * t.Multiplier + presentValue;
                }
                else
                {
                    t.MinValue = t.MinPayoff * t.Multiplier - t.Cost;
                    t.MaxValue = (t.MaxPayoff * t.Multiplier) - t.Cost;
                }

                //just for case of big number inaccuracies of calculation
                if (!Underlying.IsUnbounded(t.MaxValue, 871, 882) && t.MaxValue > 1000000000000000000.0)
                    t.MaxValue = 0;

                // This test uses double.IsInfinity, while the other three sink checks use
                // Underlying.IsUnbounded.
                if (!double.IsInfinity(t.MinValue) && t.MinValue < -1000000000000000000.0)
                    t.MinValue = 0;
            }
            catch (Exception e)
            {
                // Exceptions are swallowed after logging, so callers get no signal and t keeps
                // whatever fields were already assigned.
                Logger.Iceberg.Error(e);
            }
        }

        private void RefreshPayoffChart(ref MarketState t
            , IList<Security> securities
            , Underlying u
            , StrategyCalculationMode mode
            , DateTime gettingBrokerReport
            , DateTime expire)
        {
            if (t == null || u == null)
                return;

            try
            {
                // With no Calculation settings, no simulation runs and t is left as it was.
                if (settings.Calculation == null)
                    return;

                double price = t.UnderlyingPrice;
                // MontecarloDays is treated as calendar days and turned into trading days at 5 per
                // 7. Example: 28 gives 20 after RoundValue. The preferred date later turns them
                // back at 7 per 5.
                int days = (int)FXOptionEuropeanCallBarrierDownIn.RoundValue(
                    (settings.Calculation.MontecarloDays * 5) / 7.0
                    , 'ű', 'Ř');

                if (days < 1)
                {
                    // If the configured days round below 1, the horizon comes from expire minus
                    // the report time. If that is not positive, the span from expire to the first
                    // selected expiry is tried, then to the last. A span that is still not
                    // positive leaves days unchanged.
                    TimeSpan span = GenericComparer.Subtract(expire, gettingBrokerReport, 94, 42);
                    if (PortfolioViewCashFlowSettings.GetTotalDays(ref span, 809, 804) <= 0
                        && t.ExpirySelections != null
                        && t.ExpirySelections.Count > 0)
                    {
                        span = GenericComparer.Subtract(StrategyContextTooltip_it.GetExpiry(t.ExpirySelections[0], '\u009B', 232), expire, 576, 564);
                        if (PortfolioViewCashFlowSettings.GetTotalDays(ref span, 404, 409) <= 0)
                            span = GenericComparer.Subtract(StrategyContextTooltip_it.GetExpiry(t.ExpirySelections[t.ExpirySelections.Count - 1], '÷', 132), expire, 486, 402);

                        if (PortfolioViewCashFlowSettings.GetTotalDays(ref span, 614, 619) > 0)
                            days = (int)FXOptionEuropeanCallBarrierDownIn.RoundValue(PortfolioViewCashFlowSettings.GetTotalDays(ref span, 545, 556), 'r', '[');
                    }
                    else
                    {
                        days = (int)FXOptionEuropeanCallBarrierDownIn.RoundValue(PortfolioViewCashFlowSettings.GetTotalDays(ref span, 744, 741), 'Ñ', 'ø');
                    }
                }

                // This fallback applies when every source above gave less than one day.
                if (days < 1)
                    days = 21;

                //dispersion calculation
                double dispersion = settings.Calculation.MontecarloStandardDeviations;
                if (!FXOptionFendetixBlackScholesPutCrypto.IsValidNumber(dispersion, 944, 918))
                    dispersion = 2;

                //get underlying specific dispersion    
                double stdTimeDispersion = u.StandardDeviation21 * dispersion;
                // The spread per step falls back from StandardDeviation21 to StandardDeviation,
                // and then to HistoricalVolatility. The last is read as a percent, with 10 assumed
                // when it is missing. Example: 10 becomes 0.1, is divided by SquareRoot(365), and
                // is multiplied by the default dispersion of 2.
                if (stdTimeDispersion < double.Epsilon)
                {
                    stdTimeDispersion = u.StandardDeviation * dispersion;
                    if (stdTimeDispersion < double.Epsilon)
                    {
                        //if StandardDeviation21 and  StandardDeviation are not available, calculate the dispersion from historical volatility
                        double sd = u.HistoricalVolatility;
                        if (sd < double.Epsilon)
                            sd = 10;

                        sd = sd * 0.01;

                        stdTimeDispersion = ((sd / OptionBinomialEuropeanCall.SquareRoot(365, 677, 'ˍ')) * dispersion);
                    }
                }

                //end dispersion calculation

                int montecarloIterations = 4000;
                // CALCULATE_FAST cuts the iterations to 1000, and FastMode halves the count again.
                // The four cases are 4000, 2000, 1000 and 500.
                if (mode == StrategyCalculationMode.CALCULATE_FAST)
                    montecarloIterations = 1000;

                if (t.FastMode)
                    montecarloIterations /= 2;

                // The simulation field is created lazily once and reused on later calls. If the
                // factory returns null, the method exits without touching t.
                if (simulation == null)
                    simulation = MontecarloFactory.Create(u);

                if (simulation == null)
                    return;

                UnderlyingCurrencyCrossFendetixLinear.RunSimulation(simulation,
                                                                    price,
                                                                    stdTimeDispersion,
                                                                    days,
                                                                    montecarloIterations,
                                                                    false,
                                                                    false,
                                                                    '\r',
                                                                    49);

                var montecarlo = (double[])UnderlyingCurrencyCross.GetResults(simulation, 69, 93);

                // At least two results are needed. The spread is a population standard deviation,
                // because the sum of squared differences is divided by Length.
                if (montecarlo != null && montecarlo.Length > 1)
                {
                    var avg = montecarlo.Average();
                    var minstd = montecarlo.Select(v => (v - avg) * (v - avg)).Sum();
                    var minstd21 = OptionBinomialEuropeanCall.SquareRoot(minstd / montecarlo.Length, 193, '©');

                    //for montecarlo downside
                    double calculationPayoffxMin_MC = price - (minstd21 * dispersion);
                    // The range is price ± spread × dispersion. Example: price 100, spread 10,
                    // dispersion 2 gives 80 to 120. When the lower end is clamped to
                    // MIN_PAYOFF_XVALUE, the upper end is still the lower end plus the full width,
                    // so the range is no longer centred on price.
                    if (calculationPayoffxMin_MC < MIN_PAYOFF_XVALUE)
                        calculationPayoffxMin_MC = MIN_PAYOFF_XVALUE;

                    //for montecarlo upside
                    double calculationPayoffxMax_MC = calculationPayoffxMin_MC + (minstd21 * 2 * dispersion);

                    // now calculate PL at range
                    DateTime preferredDate = PortfolioViewLegs.AddDays(ref gettingBrokerReport, (days * 7.0) / 5.0, 448, 'Ǆ');

                    if (t.ExpirySelections != null && t.ExpirySelections.Count > 0)
                    {
                        DateTime expireDate = t.ExpirySelections.Select(s => ExpiryCallbacks.Instance.GetExpiryDate(s)).Max();
                        // The preferred date is pulled back to the latest selected expiry when
                        // IsEarlier reports that expiry as earlier.
                        if (FXOptionEuropeanCallBarrierDownOut.IsEarlier(expireDate, preferredDate, 870, '\u032C'))
                            preferredDate = expireDate;
                    }

                    // One chart point is requested per four iterations: 1000, 500, 250 or 125.
                    int chartPoints = montecarloIterations >> 2;

                    // PreferredDate, RangeMin and RangeMax are set before the chart call. A
                    // rejected result below therefore updates them but leaves SimulatedMin and
                    // SimulatedMax from the previous run.
                    t.PreferredDate = preferredDate;

                    t.RangeMin = calculationPayoffxMin_MC;
                    t.RangeMax = calculationPayoffxMax_MC;

                    DateTime plAnalysisPreferredDate = GetPreferredAnalysisDate();

                    bool syncAtNow = settings.Display?.SyncAtNow ?? true;

                    object ret;
                    ret = GetPayoffChartData(
                        calculationPayoffxMin_MC,
                        calculationPayoffxMax_MC,
                        chartPoints,
                        ref plAnalysisPreferredDate,
                        ref gettingBrokerReport,
                        ref preferredDate,
                        true,
                        true,
                        syncAtNow);

                    // The result is used only if it is a PayoffChartData whose AtMontecarlo has
                    // exactly chartPoints entries.
                    if (ret == null
                        || (ret as PayoffChartData).AtMontecarlo == null
                        || (ret as PayoffChartData).AtMontecarlo.Length != chartPoints)
                        return;

                    // Locking needs cachedSnapshot to be non-null. A null reference makes lock
                    // throw, and the catch below logs it.
                    lock (cachedSnapshot)
                    {
                        this.settings.MontecarloResults = (ret as PayoffChartData).AtMontecarlo.ToList();
                    }

                    // The simulated extremes are divided by Multiplier only when it passes
                    // IsValidNumber, which keeps them on the same scale as the per-unit payoffs in
                    // ApplyPayoffBounds.
                    if (FXOptionFendetixBlackScholesPutCrypto.IsValidNumber(t.Multiplier, 547, 517))
                    {
                        t.SimulatedMin = (ret as PayoffChartData).AtMontecarlo.Min() / t.Multiplier;
                        t.SimulatedMax = (ret as PayoffChartData).AtMontecarlo.Max() / t.Multiplier;
                    }
                    else
                    {
                        t.SimulatedMin = (ret as PayoffChartData).AtMontecarlo.Min();
                        t.SimulatedMax = (ret as PayoffChartData).AtMontecarlo.Max();
                    }

                    // A TargetCap that is a number above zero limits the simulated maximum before
                    // the zero sinking below.
                    if (!double.IsNaN(TargetCap) && TargetCap > 0)
                        t.SimulatedMax = Math.Min(t.SimulatedMax, TargetCap);

                    if (t.SimulatedMax > 1000000000000000000.0)
                        t.SimulatedMax = 0;

                    if (t.SimulatedMin < -1000000000000000000.0)
                        t.SimulatedMin = 0;
                }
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
            }
        }
    }
}
