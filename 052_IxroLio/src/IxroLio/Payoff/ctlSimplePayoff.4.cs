/*
 * Rebuilds the payoff chart for the current strategy on the control's drawing panel. It checks
 * that the control and strategy are usable and settles the valuation, target and expiry dates. It
 * widens the visible price range to three times its width and samples each enabled curve at 750
 * prices. Each curve passes through FlatLine, then goes to the panel through draw calls or
 * price-keyed dictionaries. Overlays follow: break-even, expected move, probability forecast,
 * excursions and trigger levels. ctlLabelCreating is false while the work runs and is set back to
 * true in the finally block. Any exception is logged, not rethrown.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using calneVo;
using galdaLio;
using zalneBex;
using DataFeed;
using SymbolManagerConnector;
using IxroLio.Tools;
using IxroLio.UI;

namespace IxroLio.Payoff
{
    public partial class ctlSimplePayoff : AbstractPartControl
    {
        protected void CalculateDrawing()
        {
            try
            {
                // Cleared first so the finally block can restore it on every exit path, including
                // the early returns below.
                ctlLabelCreating.Value = false;

                // Without a live window handle or a complete strategy there is nothing to draw.
                // These returns leave the panel's previous drawings untouched, because the reset
                // comes after them.
                if (IsDisposed)
                    return;
                if (!IsHandleCreated)
                    return;
                if (strategy == null || strategy.PayoffTemplate == null || strategy.UserDefinedMainUnderlying == null)
                    return;

                myDrawingPanel.ResetDrawings();
                myDrawingPanel.SetCalculating(true);
                myDrawingPanel.SetProgress(0);

                // A missing or pre-1970 date counts as unset. Valuation falls back to now, target
                // falls back to the strategy's expiration, and expiry falls back to the resolved
                // target. Expiry also counts as unset at DateTime.MaxValue.
                DateTime valuationDate = myDrawingPanel.GetValuationDate();
                if (valuationDate == DateTime.MinValue || valuationDate.Year < 1970)
                    valuationDate = DateTime.Now;

                DateTime targetDate = myDrawingPanel.GetTargetDate();
                if (targetDate == DateTime.MinValue || targetDate.Year < 1970)
                    targetDate = strategy.ExpirationDate;

                DateTime expiryDate = strategy.ExpirationDate;
                if (expiryDate == DateTime.MinValue || expiryDate == DateTime.MaxValue || expiryDate.Year < 1970)
                    expiryDate = targetDate;

                double x0 = axisLimits.Minimum;
                double x1 = axisLimits.Maximum;
                // GetXAxisExtent may adjust the limits through ref. A false result abandons the
                // redraw after the panel has already been reset and marked as calculating.
                if (!GetXAxisExtent(ref x0, ref x1, false))
                    return;

                double range = x1 - x0;
                double visibleMinimum = x0;
                double visibleMaximum = x1;
                // The step is one 250th of the visible range. The extended range below is exactly
                // three visible ranges sampled at 750 points, so the step also fits the 750-point
                // grid. For example, visible 90..110 gives range 20 and step 0.08, extended to
                // 70..130, and 750 × 0.08 = 60.
                double step = (x1 - x0) / 250d;
                double price;

                //Extend the calculation to one range on each side
                x0 -= range;
                // The lower edge is clamped just above zero so no negative or zero prices are
                // sampled. x1 is then recomputed from the clamped x0, keeping the span at 3 ×
                // range. For example, visible 5..25 becomes 1e-10..60.
                if (x0 < 1e-10)
                    x0 = 1e-10;
                x1 = x0 + 3d * range;
                myDrawingPanel.SetMinimumPrice(x0);
                myDrawingPanel.SetMaximumPrice(x1);

                bool showLegs = strategy?.PayoffTemplate?.ShowLegs ?? true;

                double[] greekCurve = null;
                double[] atNowCurve = null;
                double[] atExpiryCurve = null;
                double[] montecarloCurve = null;
                double[] gammaScalpingCurve = null;

                PayoffChartData chartData = null;

                if (strategy.PayoffTemplate.ShowGreeks || strategy.PayoffTemplate.ShowAtNow || strategy.PayoffTemplate.ShowAtExpiry
                    || strategy.PayoffTemplate.ShowMontecarlo)
                {
                    // One 750-point calculation serves the greek, at-now, at-expiry and Monte
                    // Carlo curves. The three dates go by ref, so later calls use whatever values
                    // this call leaves in them.
                    chartData = strategy.CalculatePayoffChart(x0, x1, 750, ref targetDate, ref valuationDate, ref expiryDate, true, CalculateSuspended, showLegs) as PayoffChartData;

                    if (chartData != null)
                    {
                        if (strategy.PayoffTemplate.ShowGreeks)
                        {
                            // Only the five listed greeks map to a curve. Any other selectedGreek
                            // leaves greekCurve null.
                            switch (selectedGreek)
                            {
                                case StrategyContext.Properties.Delta:
                                    greekCurve = chartData.DeltaCurve;
                                    break;
                                case StrategyContext.Properties.Gamma:
                                    greekCurve = chartData.GammaCurve;
                                    break;
                                case StrategyContext.Properties.Theta:
                                    greekCurve = chartData.ThetaCurve;
                                    break;
                                case StrategyContext.Properties.Vega:
                                    greekCurve = chartData.VegaCurve;
                                    break;
                                case StrategyContext.Properties.Rho:
                                    greekCurve = chartData.RhoCurve;
                                    break;
                            }
                        }

                        if (strategy.PayoffTemplate.ShowAtNow)
                            atNowCurve = chartData.AtNow;

                        if (strategy.PayoffTemplate.ShowAtExpiry)
                            atExpiryCurve = chartData.AtExpiry;

                        if (strategy.PayoffTemplate.ShowMontecarlo)
                            montecarloCurve = chartData.AtMontecarlo;

                        // The gamma-scalping curve is sampled separately. It is dropped unless it
                        // has exactly 750 points, because the loop that copies it to the panel
                        // indexes 0..749.
                        if (HasGammaScalping && strategy.GammaScalping?.Enabled == true)
                        {
                            gammaScalpingCurve = strategy.GammaScalping.GetPayoffCurve(x0, x1, 750);
                            if (gammaScalpingCurve != null && gammaScalpingCurve.Length != 750)
                                gammaScalpingCurve = null;
                        }
                    }
                }

                double[] curveProfitAndLossSandbox = null;
                if (strategy.PayoffTemplate.ShowProfitAndLossSandbox)
                    curveProfitAndLossSandbox = strategy.GetPayoffCurve(x0, x1, 750, targetDate, true, true, TradeSelection.SandboxPosition, false, true);

                double[] curveVarianceSimulation = null;
                if (strategy.PayoffTemplate.ShowVarianceSimulation)
                    curveVarianceSimulation = strategy.GetPayoffCurve(x0, x1, 750, targetDate, true, true, TradeSelection.TheoreticalSimulation, false, true);

                double[] curveFVOpenInterest = null;
                if (strategy.PayoffTemplate.ShowFVCurveWithOpenInterest)
                {
                    // The curve is zero-filled first, so without a FairValueCurve a flat zero line
                    // is still drawn. The step recomputed here equals the one from the visible
                    // range.
                    curveFVOpenInterest = new double[750];

                    for (int iterator = 0; iterator < 750; iterator++)
                        curveFVOpenInterest[iterator] = 0d;

                    if (strategy.FairValueCurve != null)
                    {
                        price = x0;
                        step = (x1 - x0) / 750d;
                        for (int iterator = 0; iterator < 750; iterator++)
                        {
                            curveFVOpenInterest[iterator] = strategy.FairValueCurve.Get(price);
                            price += step;
                        }
                    }
                }

                // These defaults are a price tolerance of 0.01 and the "0.###" format. They stay
                // in place unless the underlying's currency is found.
                axisLimits.PriceVariation = 0.01d;
                string valueFormat = "0.###";
                string title = strategy.stName;
                double marketPrice = double.NaN;
                double expectedPrice = double.NaN;

                Tuple<double, double> marketPoint = null;
                Tuple<double, double> expectedPoint = null;

                Underlying underlying = strategy.MainUnderlying as Underlying;

                if (underlying != null)
                {
                    //Set priceIncrement
                    CurrencyDescription currency;
                    if (underlying.Symbol == null
                        || !SymbolManagerConnector.Connection.currencies.TryGetValue(underlying.Symbol.CurrencyID, out currency))
                        currency = null;

                    if (currency != null)
                    {
                        // The tolerance and label format follow the currency's decimal digits.
                        // Digits 2 gives 0.01 and "0.##", while digits 0 gives 1 and falls back to
                        // "0.###".
                        axisLimits.PriceVariation = Math.Pow(10, -currency.Digits);
                        valueFormat = currency.Digits > 0
                            ? "0." + new string('#', currency.Digits)
                            : "0.###";
                    }

                    marketPrice = underlying.GetPrice(ProfitLossPrice.Last);
                    // A market point is made only for a positive last price inside the extended
                    // range. Its y value is read from the at-expiry curve when that curve is
                    // shown, and is 0 otherwise.
                    if (marketPrice > double.Epsilon && marketPrice >= x0 && marketPrice <= x1)
                    {
                        double marketValue = 0d;
                        if (strategy.PayoffTemplate.ShowAtExpiry)
                            marketValue = GetValueFromCurve(marketPrice, x0, x1, atExpiryCurve);

                        marketPoint = new Tuple<double, double>(marketPrice, marketValue);
                    }

                    expectedPrice = underlying.GetExpectedPrice(valuationDate, targetDate, marketPrice);
                    // The expected point is added only when it differs from the market price by at
                    // least one tick. This keeps two markers from sitting on top of each other,
                    // and it must also be positive and inside the extended range.
                    if (Math.Abs(marketPrice - expectedPrice) >= underlying.TickSize
                        && expectedPrice > double.Epsilon && expectedPrice >= x0 && expectedPrice <= x1)
                    {
                        double expectedValue = 0d;
                        if (strategy.PayoffTemplate.ShowAtExpiry)
                            expectedValue = GetValueFromCurve(expectedPrice, x0, x1, atExpiryCurve);

                        expectedPoint = new Tuple<double, double>(expectedPrice, expectedValue);
                    }
                }

                // Every curve, including null ones, goes through FlatLine with the same tolerance.
                // The ref parameter means the arrays may be replaced before they are drawn.
                FlatLine(ref atExpiryCurve, axisLimits.PriceVariation);
                FlatLine(ref atNowCurve, axisLimits.PriceVariation);
                FlatLine(ref montecarloCurve, axisLimits.PriceVariation);
                FlatLine(ref gammaScalpingCurve, axisLimits.PriceVariation);
                FlatLine(ref curveProfitAndLossSandbox, axisLimits.PriceVariation);
                FlatLine(ref curveVarianceSimulation, axisLimits.PriceVariation);
                FlatLine(ref greekCurve, axisLimits.PriceVariation);
                FlatLine(ref curveFVOpenInterest, axisLimits.PriceVariation);

                if (strategy.PayoffTemplate.ShowPositionsPayoff)
                {
                    // The positions payoff is drawn on its own as soon as it is computed.
                    double[] positionsCurve = strategy.GetPayoffCurve(x0, x1, 750, targetDate, true, true, TradeSelection.Positions, true);
                    FlatLine(ref positionsCurve, axisLimits.PriceVariation);
                    myDrawingPanel.DrawPositionsPayoff(positionsCurve);
                }

                if (strategy.PayoffTemplate.ShowLegs && chartData != null && chartData.Legs != null)
                {
                    // The loop enumerates a snapshot of the securities, so changes to the
                    // strategy's collection during the loop do not disturb it. Legs that are null,
                    // have no instrument, have zero quantity or have no curve in the chart data
                    // are skipped.
                    foreach (Security security in new List<Security>(strategy.Securities))
                    {
                        if (security == null || security.Instrument == null || security.Quantity == 0d)
                            continue;

                        double[] legCurve;
                        if (!chartData.Legs.TryGetValue(security.Id, out legCurve))
                            legCurve = null;

                        if (legCurve == null)
                            continue;

                        FlatLine(ref legCurve, axisLimits.PriceVariation);
                        // Each leg's points are keyed by price, built by adding the step to x0
                        // once per point. TryAdd keeps the first value if accumulated prices ever
                        // collide.
                        ConcurrentDictionary<double, double> legValues = new ConcurrentDictionary<double, double>();
                        price = x0;
                        for (int iterator = 0; iterator < 750; iterator++)
                        {
                            legValues.TryAdd(price, legCurve[iterator]);
                            price += step;
                        }

                        myDrawingPanel.LegCurves.TryAdd(security, legValues);
                    }
                }

                string rangeFormat = string.Empty;
                // Ranges below 1 get a decimal count of round(|log10(range) − 0.5|) + 1. For
                // example, range 0.05 gives |−1.30 − 0.5| = 1.80, rounded to 2, plus 1 = 3, so the
                // format is "T3". A zero or negative range makes the conversion overflow, and the
                // catch then uses 6.
                if (range < 1d)
                {
                    int decimalsToShow;
                    try
                    {
                        decimalsToShow = Convert.ToInt32(Math.Abs(Math.Log10(range) - 0.5)) + 1;
                    }
                    catch
                    {
                        decimalsToShow = 6;
                    }
                    rangeFormat = string.Format("T{0}", decimalsToShow);
                }
                else rangeFormat = "T+0";

                // Only the visible bounds are passed here, while the curves span the extended
                // range. The remaining curves are handed over afterwards through the panel's
                // dictionaries.
                myDrawingPanel.DrawPayoff(visibleMinimum, visibleMaximum, rangeFormat, valueFormat, title,
                    marketPoint, expectedPoint, atExpiryCurve, atNowCurve, montecarloCurve, greekCurve);

                // Sandbox, simulation, open-interest and gamma-scalping curves all use the same
                // x0-plus-step price keys, so their points line up with the leg curves.
                if (curveProfitAndLossSandbox != null)
                {
                    price = x0;
                    for (int iterator = 0; iterator < 750; iterator++)
                    {
                        myDrawingPanel.SandboxCurve.TryAdd(price, curveProfitAndLossSandbox[iterator]);
                        price += step;
                    }
                }

                if (curveVarianceSimulation != null)
                {
                    price = x0;
                    for (int iterator = 0; iterator < 750; iterator++)
                    {
                        myDrawingPanel.SimulationCurve.TryAdd(price, curveVarianceSimulation[iterator]);
                        price += step;
                    }
                }

                if (curveFVOpenInterest != null)
                {
                    price = x0;
                    for (int iterator = 0; iterator < 750; iterator++)
                    {
                        myDrawingPanel.OpenInterestCurve.TryAdd(price, curveFVOpenInterest[iterator]);
                        price += step;
                    }
                }

                if (gammaScalpingCurve != null)
                {
                    price = x0;
                    for (int iterator = 0; iterator < 750; iterator++)
                    {
                        myDrawingPanel.GammaScalpingCurve.TryAdd(price, gammaScalpingCurve[iterator]);
                        price += step;
                    }
                }

                // NaN is the panel's "hide" value for these paired limits. The same convention
                // clears the expected-move and theoretical-excursion bands below.
                if (strategy.PayoffTemplate.ShowBreakEven)
                {
                    myDrawingPanel.SetLowerLimit(strategy.LowerPercentual);
                    myDrawingPanel.SetUpperLimit(strategy.UpperPercentual);
                }
                else
                {
                    myDrawingPanel.SetLowerLimit(double.NaN);
                    myDrawingPanel.SetUpperLimit(double.NaN);
                }

                // The expected move is centered on the market point, with half-width AverageRange
                // × ExpectedMoveFactor. For example, an average range of 2 and factor 1.5 around
                // 100 draws 97..103.
                if (strategy.PayoffTemplate.ShowExpectedMove && marketPoint != null
                    && ((Underlying)strategy.MainUnderlying).AverageRange > double.Epsilon)
                {
                    double expectedMove = ((Underlying)strategy.MainUnderlying).AverageRange * strategy.PayoffTemplate.ExpectedMoveFactor;
                    myDrawingPanel.SetExpectedMoveLower(marketPoint.Item1 - expectedMove);
                    myDrawingPanel.SetExpectedMoveUpper(marketPoint.Item1 + expectedMove);
                }
                else
                {
                    myDrawingPanel.SetExpectedMoveLower(double.NaN);
                    myDrawingPanel.SetExpectedMoveUpper(double.NaN);
                }

                ProbabilityMapCalculator probabilityMap = null;

                if (CanDrawDPDForecast())
                {
                    if (myDrawingPanel.ProbabilityCurve == null)
                        myDrawingPanel.ProbabilityCurve = new ConcurrentDictionary<double, double>();

                    // The forecast horizon is the whole number of days between the two dates. It
                    // is taken as an absolute value, so a target before valuation still gives a
                    // positive count.
                    TimeSpan forecastSpan = targetDate - valuationDate;
                    int forecastDays = (int)Math.Abs(forecastSpan.TotalDays);

                    double lowerForecastPrice = strategy.PayoffData.MinimumPrice;
                    double upperForecastPrice = strategy.PayoffData.MaximumPrice;
                    // The forecast covers the strategy's payoff price bounds plus three average
                    // ranges on each side.
                    double forecastMargin = 3d * ((Underlying)strategy.MainUnderlying).AverageRange;

                    lowerForecastPrice -= forecastMargin;
                    upperForecastPrice += forecastMargin;
                    probabilityMap = new ProbabilityMapCalculator(strategy.UserDefinedMainUnderlying.HistoricalData,
                        lowerForecastPrice, upperForecastPrice, 750, forecastDays, true);

                    if (probabilityMap != null && probabilityMap.Results.Count > 0)
                    {
                        Spline spline = new Spline();
                        foreach (KeyValuePair<double, double> result in probabilityMap.Results)
                            spline.Add(result.Key, result.Value);

                        // The two zero anchors at ±100 × the upper forecast bound make the spline
                        // fall to zero far outside the forecast results. Interpolated values below
                        // double.Epsilon, including negative overshoot, are then stored as 0.
                        spline.Add(-100d * upperForecastPrice, 0d);
                        spline.Add(100d * upperForecastPrice, 0d);

                        price = x0;
                        step = (x1 - x0) / 750d;
                        // The probability dictionary lives on the panel across redraws. It is
                        // cleared before refilling so old price keys from a previous range do not
                        // remain.
                        myDrawingPanel.ProbabilityCurve.Clear();

                        for (int iterator = 0; iterator < 750; iterator++)
                        {
                            double probability = spline.Get(price);
                            if (probability < double.Epsilon)
                                probability = 0d;

                            myDrawingPanel.ProbabilityCurve.AddOrUpdate(price, probability, (key, oldValue) => probability);
                            price += step;
                        }
                    }
                }

                myDrawingPanel.SetMontecarloMinPrice(strategy.MontecarloMinPrice);
                myDrawingPanel.SetMontecarloMaxPrice(strategy.MontecarloMaxPrice);

                if (strategy.PayoffTemplate.ShowUnderlyingExcursion && underlying != null)
                {
                    // The look-back length is clamped to 1..65000 and written back to the
                    // template, so the stored setting is corrected as well.
                    if (strategy.PayoffTemplate.UnderlyingExcursionDays < 1)
                        strategy.PayoffTemplate.UnderlyingExcursionDays = 1;
                    if (strategy.PayoffTemplate.UnderlyingExcursionDays > 65000)
                        strategy.PayoffTemplate.UnderlyingExcursionDays = 65000;

                    if (underlying.HistoricalData != null)
                    {
                        BarSerieInterface atTheTimeline = (BarSerieInterface)underlying.HistoricalData;
                        int end = atTheTimeline.Count - 1;
                        // The window covers the last UnderlyingExcursionDays bars, cut off at the
                        // first bar when history is shorter. Its extremes come back through ref
                        // into the two NaN-initialized values.
                        int start = end - strategy.PayoffTemplate.UnderlyingExcursionDays;

                        if (start < 0)
                            start = 0;

                        double historicalUpper = double.NaN;
                        double historicalLower = double.NaN;

                        atTheTimeline.GetHighestLowest(start, end, ref historicalLower, ref historicalUpper);

                        myDrawingPanel.DrawLowerArea(historicalLower);
                        myDrawingPanel.DrawUpperArea(historicalUpper);
                    }
                }

                // This band is centered on the market price with a half-width of the strategy's
                // theoretical excursion. It is hidden when there is no market point or the
                // excursion is not a valid price.
                if (strategy.PayoffTemplate.ShowTheoreticalExcursion && marketPoint != null
                    && Extensions.IsValidPrice(strategy.TheoreticalUnderlyingPriceExcursion))
                {
                    myDrawingPanel.SetLowerTheoreticalExcursion(marketPoint.Item1 - strategy.TheoreticalUnderlyingPriceExcursion);
                    myDrawingPanel.SetUpperTheoreticalExcursion(marketPoint.Item1 + strategy.TheoreticalUnderlyingPriceExcursion);
                }
                else
                {
                    myDrawingPanel.SetLowerTheoreticalExcursion(double.NaN);
                    myDrawingPanel.SetUpperTheoreticalExcursion(double.NaN);
                }

                if (strategy.PayoffTemplate.ShowTriggerLevels)
                {
                    // The calculator is created once and reused while trigger levels are shown.
                    // When the option is switched off it is disposed and released, and the next
                    // enable builds a new one.
                    if (triggerLevelsCalculator == null)
                        triggerLevelsCalculator = new TriggerLevelsCalculator() { Strategy = strategy };

                    triggerLevelsCalculator.Calculate();
                    myDrawingPanel.DrawUpperTriggers(triggerLevelsCalculator.UpLevels);
                    myDrawingPanel.DrawLowerTriggers(triggerLevelsCalculator.DownLevels);
                }
                else if (triggerLevelsCalculator != null)
                {
                    triggerLevelsCalculator.Dispose();
                    triggerLevelsCalculator = null;
                }
            }
            catch (Exception DRAWINGException)
            {
                Logger.Iceberg.Error(DRAWINGException);
            }
            finally
            {
                // This always runs, restoring the flag cleared at the start even after an early
                // return or a logged exception.
                ctlLabelCreating.Value = true;
            }
        }
    }
}
