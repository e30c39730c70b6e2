/*
 * Refreshes the payoff chart's drawing data from the current strategy. It checks that the control
 * and strategy are usable, then recomputes the at-now and greek curves on every eleventh call. It
 * then places the actual and theoretical underlying markers and the deviation band, and builds the
 * Monte Carlo probability map once, which later calls reuse. It also fills in the historical and
 * theoretical excursion ranges and the trigger levels. The drawingCompleted flag is cleared on
 * entry and set again in the finally block, so it ends true after an early return or a logged
 * exception.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

using calneVo;
using galdaLio;

using DataFeed;

using IxroLio.Tools;
using IxroLio.UI;

using TemplateProperties = galdaLio.StrategyContext.Properties;

namespace IxroLio.Payoff
{
    public partial class ctlSimplePayoff : AbstractPartControl
    {
        protected void CalculateAtNowDrawing()
        {
            try
            {
                // Cleared before the guard checks, so callers watching the flag see work in
                // progress; the finally block restores it on every exit path, including the early
                // returns below.
                drawingCompleted.Value = false;
                if (IsDisposed)
                    return;
                if (Disposing)
                    return;
                if (strategy == null)
                    return;
                if (strategy.PayoffTemplate == null)
                    return;
                if (strategy.Positions == null)
                    return;
                if (drawingData == null)
                    return;

                // An unset reference date, or one before 1970, falls back to the current time.
                DateTime referenceDate = drawingData.ReferenceDate;
                if (referenceDate == DateTime.MinValue || referenceDate.Year < 1970)
                    referenceDate = DateTime.Now;

                // An unset target date falls back to the strategy's own expiration.
                DateTime adjustedCurveExpiration = drawingData.TargetDate;
                if (adjustedCurveExpiration == DateTime.MinValue || adjustedCurveExpiration.Year < 1970)
                    adjustedCurveExpiration = strategy.Expiration;

                // Unlike the two dates above, MaxValue is also rejected here; any rejected value
                // takes the already-resolved curve expiration.
                DateTime realUnderlyingExpiration = strategy.UnderlyingExpiration;
                if (realUnderlyingExpiration == DateTime.MinValue
                    || realUnderlyingExpiration == DateTime.MaxValue
                    || realUnderlyingExpiration.Year < 1970)
                {
                    realUnderlyingExpiration = adjustedCurveExpiration;
                }

                double realMinimum = drawingData.MinimumPrice;
                double realMaximum = drawingData.MaximumPrice;
                // The null-conditional chain yields a nullable bool, so this is true when the
                // chain produces null.
                bool usesMaximumTheoretical = strategy?.PayoffTemplate?.RelationToUnderlying ?? true;
                object expirationCurve = drawingData.ExpirationCurve;
                double[] greekCurve = null;
                double[] atNowCurve = null;

                if (strategy.PayoffTemplate.ShowAtNow || strategy.PayoffTemplate.ShowGreeks)
                {
                    // Throttles the costly chart calculation: the curves are only recomputed once
                    // the counter passes 10, which resets it to 0. On other calls atNowCurve and
                    // greekCurve stay null, and the curves already in drawingData are kept.
                    drawingData.AtNowRefreshCount = drawingData.AtNowRefreshCount + 1;
                    if (drawingData.AtNowRefreshCount > 10)
                    {
                        drawingData.AtNowRefreshCount = 0;
                        // Samples 750 prices across the visible range. The three dates are passed
                        // by ref, so the call may change them, and the theoretical price and Monte
                        // Carlo period below use the values it leaves.
                        object chartData = strategy.CalculatePayoffChart(realMinimum, realMaximum, 750,
                            ref adjustedCurveExpiration, ref referenceDate, ref realUnderlyingExpiration,
                            true, CalculateSuspended, usesMaximumTheoretical);

                        PayoffChartData payoffChartData = chartData as PayoffChartData;
                        if (payoffChartData != null)
                        {
                            if (strategy.PayoffTemplate.ShowAtNow)
                            {
                                // Only a curve with exactly 750 points is accepted, so it lines up
                                // point for point with the sampling grid.
                                if (payoffChartData.AtNow != null && payoffChartData.AtNow.Length == 750)
                                    atNowCurve = payoffChartData.AtNow;
                            }

                            if (strategy.PayoffTemplate.ShowGreeks)
                            {
                                // Any selectedGreek value not listed here leaves greekCurve null,
                                // and no greek curve is stored on this call.
                                switch (selectedGreek)
                                {
                                    case TemplateProperties.Delta:
                                        greekCurve = payoffChartData.DeltaCurve;
                                        break;
                                    case TemplateProperties.Gamma:
                                        greekCurve = payoffChartData.GammaCurve;
                                        break;
                                    case TemplateProperties.Theta:
                                        greekCurve = payoffChartData.ThetaCurve;
                                        break;
                                    case TemplateProperties.Vega:
                                        greekCurve = payoffChartData.VegaCurve;
                                        break;
                                    case TemplateProperties.Rho:
                                        greekCurve = payoffChartData.RhoCurve;
                                        break;
                                }

                                if (greekCurve != null && greekCurve.Length != 750)
                                    greekCurve = null;
                            }
                        }
                    }
                }

                // Either curve may still be null here, either because this was a throttled call or
                // because a curve was rejected.
                FlatLine(ref atNowCurve, chartSettings.FlatLineTolerance);
                FlatLine(ref greekCurve, chartSettings.FlatLineTolerance);

                Tuple<double, double> actualPoint = null;
                Tuple<double, double> theoreticalPoint = null;
                // A direct cast, so a non-Underlying object throws and is handled by the catch
                // block below.
                Underlying underlying = (Underlying)strategy.Underlying;
                if (underlying != null)
                {
                    double underlyingPrice = underlying.GetPrice(ProfitLossPrice.Actual);
                    // Markers are only placed when the price is positive and lies inside the drawn
                    // range.
                    if (underlyingPrice > double.Epsilon && underlyingPrice >= realMinimum && underlyingPrice <= realMaximum)
                    {
                        double priceForDrawingAtActual = 0;
                        // The marker's y value is read from the expiration curve only when the
                        // template draws at expiration; otherwise it sits at 0.
                        if (strategy.PayoffTemplate.AtExpiration)
                        {
                            priceForDrawingAtActual = GetValueFromCurve(underlyingPrice, realMinimum, realMaximum, expirationCurve as double[]);
                        }

                        actualPoint = new Tuple<double, double>(underlyingPrice, priceForDrawingAtActual);
                        // A second marker is added only if the theoretical price differs from the
                        // actual price by at least one tick. For example, with a tick of 0.25, an
                        // actual price of 100 and a theoretical price of 100.1 give no theoretical
                        // marker.
                        double adjustedUnderlyingPrice = underlying.GetTheoreticalPrice(referenceDate, adjustedCurveExpiration, underlyingPrice);
                        if (Math.Abs(underlyingPrice - adjustedUnderlyingPrice) >= underlying.TickSize
                            && adjustedUnderlyingPrice > double.Epsilon
                            && adjustedUnderlyingPrice >= realMinimum
                            && adjustedUnderlyingPrice <= realMaximum)
                        {
                            double priceForDrawingTheoretical = 0;
                            if (strategy.PayoffTemplate.AtExpiration)
                            {
                                priceForDrawingTheoretical = GetValueFromCurve(adjustedUnderlyingPrice, realMinimum, realMaximum, (double[])expirationCurve);
                            }

                            theoreticalPoint = new Tuple<double, double>(adjustedUnderlyingPrice, priceForDrawingTheoretical);
                        }
                    }
                }

                drawingData.SetUnderlyingPoints(actualPoint, theoreticalPoint);
                drawingData.SetLowerDeviation(double.NaN);
                drawingData.SetUpperDeviation(double.NaN);

                // Stored only when a fresh curve was computed this call, so throttled calls leave
                // the earlier curve on screen.
                if (greekCurve != null)
                    drawingData.SetGreekCurve(greekCurve);
                if (atNowCurve != null)
                    drawingData.SetAtNowCurve(atNowCurve);

                // The order of these checks matters: actualPoint is non-null only when underlying
                // is non-null, so StandardDeviation is never read on a null underlying. For
                // example, a deviation of 2, a multiplier of 1.5 and a price of 100 give a band
                // from 97 to 103.
                if (strategy.PayoffTemplate.ShowTheoreticalAtExpiration
                    && actualPoint != null
                    && underlying.StandardDeviation > double.Epsilon)
                {
                    double realTheoreticalUnderlyingDistance = underlying.StandardDeviation * strategy.PayoffTemplate.DeviationMultiplier;
                    drawingData.SetLowerDeviation(actualPoint.Item1 - realTheoreticalUnderlyingDistance);
                    drawingData.SetUpperDeviation(actualPoint.Item1 + realTheoreticalUnderlyingDistance);
                }
                else
                {
                    drawingData.SetLowerDeviation(double.NaN);
                    drawingData.SetUpperDeviation(double.NaN);
                }

                ProbabilityMapCalculator montecarlo = null;
                // The map is built only while it is empty; once filled, it is reused on later
                // calls until something else empties it.
                if (underlying != null && strategy.PayoffTemplate.CalculateMontecarlo && !underlying.IsExpired)
                {
                    if (drawingData.MontecarloMap == null)
                        drawingData.MontecarloMap = new ConcurrentDictionary<double, double>();

                    if (drawingData.MontecarloMap.Count == 0)
                    {
                        // The period is counted in whole days, in either direction, between the
                        // reference date and the target date.
                        TimeSpan period = adjustedCurveExpiration - referenceDate;
                        int days = (int)Math.Abs(period.TotalDays);
                        double montecarloMinimum = strategy.PayoffData.MinimumPrice;
                        double montecarloMaximum = strategy.PayoffData.MaximumPrice;
                        // The simulated range comes from strategy.PayoffData rather than from
                        // drawingData, and is widened by three standard deviations on each side.
                        double margin = 3.0 * underlying.StandardDeviation;
                        montecarloMinimum -= margin;
                        montecarloMaximum += margin;
                        montecarlo = new ProbabilityMapCalculator(underlying.ImpliedVolatility, montecarloMinimum, montecarloMaximum, 750, days, true);
                        if (montecarlo.Results.Count > 0)
                        {
                            Spline splineMontecarlo = new Spline();
                            foreach (KeyValuePair<double, double> pair in montecarlo.Results)
                            {
                                splineMontecarlo.Add(pair.Key, pair.Value);
                            }

                            // Zero-valued anchors far outside the simulated range, at plus and
                            // minus 100 times its maximum, give the spline points beyond both
                            // ends.
                            splineMontecarlo.Add(-100.0 * montecarloMaximum, 0.0);
                            splineMontecarlo.Add(100.0 * montecarloMaximum, 0.0);
                            double actualLocation = realMinimum;
                            // The grid step is the visible range divided by 750. For example, 90
                            // to 110 gives a step of about 0.0267; the last sample falls one step
                            // short of 110.
                            double valueLouissementt = (realMaximum - realMinimum) / 750.0;

                            drawingData.MontecarloMap.Clear();

                            for (int i = 0; i < 750; i++)
                            {
                                double toAddMontecarlo = splineMontecarlo.GetValue(actualLocation);
                                // Negative or near-zero spline values are clamped to 0.
                                if (toAddMontecarlo < double.Epsilon)
                                {
                                    toAddMontecarlo = 0.0;
                                }

                                // Keys are built by repeated addition, so they can drift slightly
                                // from min + i * step. If a key repeats, AddOrUpdate sums the two
                                // values instead of overwriting the first.
                                drawingData.MontecarloMap.AddOrUpdate(actualLocation, toAddMontecarlo, (double key, double oldValue) => oldValue + toAddMontecarlo);
                                actualLocation += valueLouissementt;
                            }
                        }
                    }
                }

                // These bounds are copied on every call, whether or not the map was rebuilt.
                drawingData.SetMontecarloMinPrice(strategy.MontecarloMinPrice);
                drawingData.SetMontecarloMaxPrice(strategy.MontecarloMaxPrice);

                if (strategy.PayoffTemplate.ShowUnderlyingExcursion && underlying != null)
                {
                    // The excursion window is clamped to between 1 and 65000 days, and the clamped
                    // value is written back into the template.
                    if (strategy.PayoffTemplate.UnderlyingExcursionDays < 1)
                    {
                        strategy.PayoffTemplate.UnderlyingExcursionDays = 1;
                    }

                    if (strategy.PayoffTemplate.UnderlyingExcursionDays > 65000)
                    {
                        strategy.PayoffTemplate.UnderlyingExcursionDays = 65000;
                    }

                    if (underlying.HistoricalData != null)
                    {
                        BarSerieInterface history = underlying.HistoricalData;
                        int underlyingEndIndex = history.Count - 1;
                        // Covers the last N bars of history, with the start index clamped to 0.
                        // For example, with 100 bars and 250 days, the indexes run from 0 to 99.
                        int underlyingStartIndex = underlyingEndIndex - strategy.PayoffTemplate.UnderlyingExcursionDays;
                        if (underlyingStartIndex < 0)
                        {
                            underlyingStartIndex = 0;
                        }

                        // Both values start as NaN and are stored as GetHighestLowest leaves them.
                        double highest = double.NaN;
                        double lowest = double.NaN;
                        history.GetHighestLowest(underlyingStartIndex, underlyingEndIndex, ref highest, ref lowest);
                        drawingData.SetHighestPrice(highest);
                        drawingData.SetLowestPrice(lowest);
                    }
                }

                // IsValidPrice screens the excursion distance, which is then applied symmetrically
                // around the actual price.
                if (strategy.PayoffTemplate.ShowTheoreticalExcursion
                    && actualPoint != null
                    && strategy.TheoreticalUnderlyingPriceExcursion.IsValidPrice())
                {
                    drawingData.SetTheoreticalExcursionLow(actualPoint.Item1 - strategy.TheoreticalUnderlyingPriceExcursion);
                    drawingData.SetTheoreticalExcursionHigh(actualPoint.Item1 + strategy.TheoreticalUnderlyingPriceExcursion);
                }
                else
                {
                    drawingData.SetTheoreticalExcursionLow(double.NaN);
                    drawingData.SetTheoreticalExcursionHigh(double.NaN);
                }

                if (strategy.PayoffTemplate.ShowTriggerLevels)
                {
                    // The calculator is created lazily and keeps the strategy it was given at
                    // creation. It is disposed and cleared when trigger levels are turned off, so
                    // the next time they are turned on, a new calculator is created.
                    if (triggerLevelsCalculator == null)
                    {
                        triggerLevelsCalculator = new TriggerLevelsCalculator { Strategy = strategy };
                    }

                    triggerLevelsCalculator.Calculate();
                    drawingData.SetUpTriggerLevels(triggerLevelsCalculator.UpLevels);
                    drawingData.SetDownTriggerLevels(triggerLevelsCalculator.DownLevels);
                }
                else
                {
                    if (triggerLevelsCalculator != null)
                    {
                        triggerLevelsCalculator.Dispose();
                        triggerLevelsCalculator = null;
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so drawingData may keep whatever part
                // of this refresh was already applied.
                zalneBex.Logger.Iceberg.Error(ex);
            }
            finally
            {
                drawingCompleted.Value = true;
            }
        }
    }
}
