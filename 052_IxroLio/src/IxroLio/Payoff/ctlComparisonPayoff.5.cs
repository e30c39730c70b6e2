/*
 * Builds the comparison payoff chart for a main strategy and up to four compared strategies, all
 * drawn over one shared price window. UpdatePayoffChart first widens the configured price bounds
 * into a window three ranges wide. It then asks each strategy for 750 payoff samples over that
 * window and rounds them to the currency's price step. Finally it hands the chart its axis
 * formats, marker points, per-curve price→payoff dictionaries and the deviation, simulation and
 * excursion bands. The strategy list is copied under a lock on the control and then read without
 * the lock.
 */
using zalneBex;
using galdaLio;
using DataFeed;
using IxroLio.Payoff.Controls;
using IxroLio.Payoff.Resources;
using IxroLio.UI;
using PrinoTec.EasyScript;
using SymbolManagerConnector;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace IxroLio.Payoff
{
    public partial class ctlComparisonPayoff : AbstractPartControl
    {
        /// <summary>
        /// Runs the whole refresh inside one try block, so any failure is logged and the chart
        /// stays in whatever state it had reached after the earlier Clear.
        /// </summary>
        private void UpdatePayoffChart()
        {
            try
            {
                // Without a main strategy, its payoff template or a comparison list there is
                // nothing to draw, so the method leaves the chart untouched rather than clearing
                // it.
                if (strategy == null)
                    return;
                if (strategy.PayoffTemplate == null)
                    return;
                if (comparison.Strategies == null)
                    return;

                payoffChart.Clear();

                List<StrategyContext> strategies;
                // Copies the shared strategy list under a lock on the control, so the loops below
                // index a snapshot that other code holding the same lock cannot change
                // mid-refresh.
                lock (this)
                {
                    strategies = new List<StrategyContext>(comparison.Strategies);
                }

                // MinValue and MaxValue are treated as "no analysis date chosen", and the current
                // time is used instead.
                DateTime analysisDate = payoffChart.GetAnalysisDate();
                if (analysisDate == DateTime.MinValue || analysisDate == DateTime.MaxValue)
                    analysisDate = DateTime.Now;

                DateTime expiryDate = GetExpiryDate(analysisDate, strategies);
                DateTime seriesDate = expiryDate;
                // This call receives the live comparison.Strategies rather than the locked
                // snapshot taken above.
                SyncStrategies(strategy, comparison.Strategies);

                double minimum = minPrice;
                double maximum = maxPrice;
                double price = double.NaN;
                // AdjustPriceRange can change both bounds through ref, and a false result stops
                // the refresh after the chart has already been cleared.
                if (!AdjustPriceRange(ref minimum, ref maximum))
                    return;

                // The step is based on the adjusted range, not on the final window. For example,
                // bounds 90..110 give range 20 and step 0.08. The window then becomes 70..130, and
                // 750 samples × 0.08 = 60 = 3 × range, so the step matches the 750-point loops
                // below.
                double range = maximum - minimum;
                double step = (maximum - minimum) / 250d;
                // Extends the window by one range below the lower bound. The floor of 1e-10 keeps
                // prices strictly positive. The maximum is then set from the floored minimum, so
                // the window is always exactly three ranges wide even when clamping moved it up.
                minimum -= range;
                if (minimum < 1e-10)
                    minimum = 1e-10;
                maximum = minimum + 3d * range;
                payoffChart.SetMinimumPrice(minimum);
                payoffChart.SetMaximumPrice(maximum);

                DateTime referenceDate;
                // The reference strategy supplies the underlying used for the currency, the price
                // markers and the Monte Carlo extremes. It is also the only strategy whose "now"
                // curve and extra curve are drawn.
                StrategyContext referenceStrategy = GetReferenceStrategy(strategies, out referenceDate);
                Underlying underlying = referenceStrategy != null ? referenceStrategy.UserDefinedMainUnderlying : null;
                // The default price step of 0.01 and the default currency format are used when no
                // underlying or currency description is found.
                priceStep = 0.01;
                string currencyFormat = StringDecoder.GetString(7, 895129545, 7, 'Ã');
                string title = strategy.Name;

                if (underlying != null && underlying.Symbol != null)
                {
                    CurrencyDescription currency;
                    if (!Connection.currencies.TryGetValue(underlying.Symbol.CurrencyID, out currency))
                        currency = null;
                    if (currency != null)
                    {
                        // The price step is one unit of the currency's last digit; for example,
                        // Digits = 2 gives 10^-2 = 0.01, and Digits = 0 gives 1.
                        priceStep = Math.Pow(10d, -currency.Digits);
                        if (currency.Digits > 0)
                            currencyFormat = ctlXHistoryRiskReward.GetString(1268125839, null, 7, 12L) + new string('#', currency.Digits);
                        else
                            currencyFormat = ctlChartsCompound.GetString(633276295, '\u0095', 8);
                    }
                }

                double[] mainExpiry = null;
                if (strategy != null)
                {
                    // Each series resolves its own date from the chart's date picker and the
                    // common expiry. The same seriesDate variable is reused and overwritten for
                    // every series, so each block must call GetSeriesDate before using it.
                    seriesDate = GetSeriesDate(strategy, payoffChart.GetMainDate(), expiryDate);
                    ShowDate(comparison.MainDateLabel, seriesDate);
                    // When the strategy has no payoff template, costs are included by default.
                    bool includeCosts = strategy?.PayoffTemplate?.IncludeCosts ?? true;
                    // Requests 750 samples spanning the final window. The later point loops index
                    // exactly 0..749 of these arrays, so the sample count and the loop bounds must
                    // stay equal.
                    PayoffChartData mainData = strategy.GetPayoffChartData(minimum, maximum, 750, ref seriesDate, ref analysisDate, ref seriesDate, true, true, includeCosts) as PayoffChartData;
                    mainExpiry = mainData?.AtExpiry;
                    UpdateSeries(strategy, minimum, maximum, step, priceStep, mainData, ref payoffChart.MainSeries);
                }

                double[] nowPayoff = null;
                Array extraCurve = null;
                double[] expiry1 = null;
                double[] expiry2 = null;
                double[] expiry3 = null;
                double[] expiry4 = null;

                // The compared series are drawn only when the snapshot holds at least four
                // entries. With fewer, only the main strategy's curves appear, and null entries
                // are skipped individually.
                if (strategies != null && strategies.Count >= 4)
                {
                    if (strategies[0] != null)
                    {
                        seriesDate = GetSeriesDate(strategies[0], payoffChart.GetFirstDate(), expiryDate);
                        ShowDate(comparison.FirstDateLabel, seriesDate);
                        bool includeCosts1 = strategies[0]?.PayoffTemplate?.IncludeCosts ?? true;
                        PayoffChartData data1 = strategies[0].GetPayoffChartData(minimum, maximum, 750, ref seriesDate, ref analysisDate, ref seriesDate, true, true, includeCosts1) as PayoffChartData;
                        expiry1 = data1?.AtExpiry;
                        // Reference comparison is by object identity. The "now" payoff and extra
                        // curve are taken only from the matching strategy, and the extra curve is
                        // dropped unless it is a double array of exactly 750 values.
                        if (referenceStrategy == strategies[0])
                        {
                            nowPayoff = data1?.AtNow;
                            extraCurve = GetExtraCurve(data1);
                            int length = extraCurve is double[] ? ((double[])extraCurve).Length : 0;
                            if (length != 750)
                                extraCurve = null;
                        }
                        UpdateSeries(strategies[0], minimum, maximum, step, priceStep, data1, ref payoffChart.FirstSeries);
                    }

                    if (strategies[1] != null)
                    {
                        seriesDate = GetSeriesDate(strategies[1], payoffChart.GetSecondDate(), expiryDate);
                        ShowDate(comparison.SecondDateLabel, seriesDate);
                        bool includeCosts2 = strategies[1]?.PayoffTemplate?.IncludeCosts ?? true;
                        PayoffChartData data2 = strategies[1].GetPayoffChartData(minimum, maximum, 750, ref seriesDate, ref analysisDate, ref seriesDate, true, true, includeCosts2) as PayoffChartData;
                        expiry2 = data2?.AtExpiry;
                        if (referenceStrategy == strategies[1])
                        {
                            nowPayoff = data2?.AtNow;
                            extraCurve = GetExtraCurve(data2);
                            int length = extraCurve is double[] ? ((double[])extraCurve).Length : 0;
                            if (length != 750)
                                extraCurve = null;
                        }
                        UpdateSeries(strategies[1], minimum, maximum, step, priceStep, data2, ref payoffChart.SecondSeries);
                    }

                    if (strategies[2] != null)
                    {
                        seriesDate = GetSeriesDate(strategies[2], payoffChart.GetThirdDate(), expiryDate);
                        ShowDate(thirdDateLabel, seriesDate);
                        bool includeCosts3 = strategies[2]?.PayoffTemplate?.IncludeCosts ?? true;
                        PayoffChartData data3 = strategies[2].GetPayoffChartData(minimum, maximum, 750, ref seriesDate, ref analysisDate, ref seriesDate, true, true, includeCosts3) as PayoffChartData;
                        expiry3 = data3?.AtExpiry;
                        if (referenceStrategy == strategies[2])
                        {
                            nowPayoff = data3?.AtNow;
                            extraCurve = GetExtraCurve(data3);
                            int length = extraCurve is double[] ? ((double[])extraCurve).Length : 0;
                            if (length != 750)
                                extraCurve = null;
                        }
                        UpdateSeries(strategies[2], minimum, maximum, step, priceStep, data3, ref payoffChart.ThirdSeries);
                    }

                    if (strategies[3] != null)
                    {
                        seriesDate = GetSeriesDate(strategies[3], payoffChart.GetFourthDate(), expiryDate);
                        ShowDate(comparison.FourthDateLabel, seriesDate);
                        bool includeCosts4 = strategies[3]?.PayoffTemplate?.IncludeCosts ?? true;
                        PayoffChartData data4 = strategies[3].GetPayoffChartData(minimum, maximum, 750, ref seriesDate, ref analysisDate, ref seriesDate, true, true, includeCosts4) as PayoffChartData;
                        expiry4 = data4?.AtExpiry;
                        if (referenceStrategy == strategies[3])
                        {
                            nowPayoff = data4?.AtNow;
                            extraCurve = GetExtraCurve(data4);
                            int length = extraCurve is double[] ? ((double[])extraCurve).Length : 0;
                            if (length != 750)
                                extraCurve = null;
                        }
                        UpdateSeries(strategies[3], minimum, maximum, step, priceStep, data4, ref payoffChart.FourthSeries);
                    }
                }

                // The selected expiry curve is used to read the payoff shown at the current and
                // expected price markers. An index outside 0..3 falls back to the main strategy's
                // expiry curve.
                double[] selectedExpiry = null;
                switch (CurrentStrategyIndex)
                {
                    case 0:
                        selectedExpiry = expiry1;
                        break;
                    case 1:
                        selectedExpiry = expiry2;
                        break;
                    case 2:
                        selectedExpiry = expiry3;
                        break;
                    case 3:
                        selectedExpiry = expiry4;
                        break;
                    default:
                        selectedExpiry = mainExpiry;
                        break;
                }

                // Rounding to the price step happens before the arrays are passed to the chart and
                // turned into point dictionaries, so the drawn curves and the marker payoffs use
                // the same values.
                RoundValues(ref mainExpiry, priceStep);
                RoundValues(ref nowPayoff, priceStep);
                RoundValues(ref selectedExpiry, priceStep);
                RoundValues(ref expiry1, priceStep);
                RoundValues(ref expiry2, priceStep);
                RoundValues(ref expiry3, priceStep);
                RoundValues(ref expiry4, priceStep);

                Tuple<double, double> currentPoint = null;
                Tuple<double, double> expectedPoint = null;
                if (underlying != null)
                {
                    double currentPrice = underlying.GetPrice(ProfitLossPrice.Last);
                    // A current-price marker is created only for a positive price inside the drawn
                    // window. Its payoff stays 0 unless the template asks to show the payoff at
                    // that price.
                    if (currentPrice > double.Epsilon && currentPrice >= minimum && currentPrice <= maximum)
                    {
                        double currentPayoff = 0d;
                        if (strategy.PayoffTemplate.ShowPayoffAtPrice)
                            currentPayoff = GetPayoffAt(currentPrice, minimum, maximum, selectedExpiry);
                        currentPoint = new Tuple<double, double>(currentPrice, currentPayoff);
                    }

                    // The expected price is projected from the analysis date to the common expiry,
                    // starting from the current price.
                    double expectedPrice = underlying.GetExpectedPrice(analysisDate, expiryDate, currentPrice);
                    // The expected-price marker is suppressed when it lies within one tick of the
                    // current price, so the two markers do not overlap, and also when it falls
                    // outside the window.
                    if (Math.Abs(currentPrice - expectedPrice) >= underlying.TickSize
                        && expectedPrice > double.Epsilon && expectedPrice >= minimum && expectedPrice <= maximum)
                    {
                        double expectedPayoff = 0d;
                        if (strategy.PayoffTemplate.ShowPayoffAtPrice)
                            expectedPayoff = GetPayoffAt(expectedPrice, minimum, maximum, selectedExpiry);
                        expectedPoint = new Tuple<double, double>(expectedPrice, expectedPayoff);
                    }
                }

                string priceFormat = string.Empty;
                // For sub-unit ranges, the decimals grow with the range's order of magnitude. For
                // example, range 0.05 gives |log10(0.05) − 0.5| = 1.80, which Convert rounds to 2,
                // plus 1 gives "N3".
                if (range < 1d)
                {
                    int digits = 6;
                    try
                    {
                        // A zero, negative or NaN range makes Log10 return −Infinity or NaN, and
                        // Convert.ToInt32 then throws. The catch falls back to six decimals.
                        digits = Convert.ToInt32(Math.Abs(Math.Log10(range) - 0.5)) + 1;
                    }
                    catch
                    {
                        digits = 6;
                    }
                    priceFormat = string.Format("N{0}", digits);
                }
                else
                {
                    priceFormat = ctlXHistoryRiskReward.GetString(1268125833, null, 4, 15L);
                }

                // Setup receives the final window, both formats, the main strategy's name as title
                // and the optional markers, which are null when not applicable.
                payoffChart.Setup(minimum, maximum, priceFormat, currencyFormat, title, currentPoint, expectedPoint);
                payoffChart.SetExpiryPayoffs(mainExpiry, expiry1, expiry2, expiry3, expiry4);

                // Each curve becomes a price→payoff map with keys minimum, minimum+step, and so
                // on. An array shorter than 750 entries throws here and ends the refresh through
                // the outer catch.
                if (mainExpiry != null)
                {
                    price = minimum;
                    Dictionary<double, double> points = new Dictionary<double, double>(750);
                    for (int i = 0; i < 750; i++)
                    {
                        points.Add(price, mainExpiry[i]);
                        price += step;
                    }
                    payoffChart.MainExpiryPoints = new ConcurrentDictionary<double, double>(points);
                }

                if (nowPayoff != null)
                {
                    price = minimum;
                    Dictionary<double, double> points = new Dictionary<double, double>(750);
                    for (int i = 0; i < 750; i++)
                    {
                        points.Add(price, nowPayoff[i]);
                        price += step;
                    }
                    payoffChart.MainNowPoints = new ConcurrentDictionary<double, double>(points);
                }

                // The extra curve reaches this point only as a double array that passed the
                // 750-length check above; otherwise it was set to null.
                if (extraCurve is double[])
                {
                    double[] extraValues = (double[])extraCurve;
                    price = minimum;
                    Dictionary<double, double> points = new Dictionary<double, double>(750);
                    for (int i = 0; i < 750; i++)
                    {
                        points.Add(price, extraValues[i]);
                        price += step;
                    }
                    payoffChart.ExtraPoints = new ConcurrentDictionary<double, double>(points);
                }

                if (expiry1 != null)
                {
                    price = minimum;
                    Dictionary<double, double> points = new Dictionary<double, double>(750);
                    for (int i = 0; i < 750; i++)
                    {
                        points.Add(price, expiry1[i]);
                        price += step;
                    }
                    payoffChart.FirstExpiryPoints = new ConcurrentDictionary<double, double>(points);
                }

                if (expiry2 != null)
                {
                    price = minimum;
                    Dictionary<double, double> points = new Dictionary<double, double>(750);
                    for (int i = 0; i < 750; i++)
                    {
                        points.Add(price, expiry2[i]);
                        price += step;
                    }
                    payoffChart.SecondExpiryPoints = new ConcurrentDictionary<double, double>(points);
                }

                if (expiry3 != null)
                {
                    price = minimum;
                    Dictionary<double, double> points = new Dictionary<double, double>(750);
                    for (int i = 0; i < 750; i++)
                    {
                        points.Add(price, expiry3[i]);
                        price += step;
                    }
                    payoffChart.ThirdExpiryPoints = new ConcurrentDictionary<double, double>(points);
                }

                if (expiry4 != null)
                {
                    price = minimum;
                    Dictionary<double, double> points = new Dictionary<double, double>(750);
                    for (int i = 0; i < 750; i++)
                    {
                        points.Add(price, expiry4[i]);
                        price += step;
                    }
                    payoffChart.FourthExpiryPoints = new ConcurrentDictionary<double, double>(points);
                }

                // NaN is passed for both deviation bounds unless there is a current-price marker
                // and at least StdDevDays bars of history.
                double upperDeviation = double.NaN;
                double lowerDeviation = double.NaN;
                if (currentPoint != null
                    && strategy.UserDefinedMainUnderlying != null
                    && strategy.UserDefinedMainUnderlying.HistoricalData != null
                    && strategy.UserDefinedMainUnderlying.HistoricalData.Count >= StdDevDays)
                {
                    BarSerieInterface history = strategy.UserDefinedMainUnderlying.HistoricalData;
                    TaSdkField closes = new TaSdkField(history.GetCloseAsList(-1));
                    // Standard deviation of the close prices over StdDevDays, scaled by
                    // StdDevDeviations. The band is centred on the current price, not on the last
                    // close.
                    TaSdkField deviation = TASDK.StandardDeviation(closes, StdDevDays, StdDevDeviations, 1) as TaSdkField;
                    if (deviation != null && deviation.Data != null && deviation.DataLength > 0)
                    {
                        upperDeviation = currentPoint.Item1 + deviation.Value;
                        lowerDeviation = currentPoint.Item1 - deviation.Value;
                    }
                }
                payoffChart.SetLowerDeviation(lowerDeviation);
                payoffChart.SetUpperDeviation(upperDeviation);

                // The simulation bounds come from the reference strategy's Monte Carlo final
                // prices. When no simulation exists, NaN is passed so previous values are
                // overwritten.
                if (referenceStrategy != null && referenceStrategy.MontecarloSimulation != null)
                {
                    double simulationMinimum = double.NaN;
                    double simulationMaximum = double.NaN;
                    referenceStrategy.MontecarloSimulation.GetFinalPricesExtremes(ref simulationMinimum, ref simulationMaximum);
                    payoffChart.SetSimulationMinimum(simulationMinimum);
                    payoffChart.SetSimulationMaximum(simulationMaximum);
                }
                else
                {
                    payoffChart.SetSimulationMinimum(double.NaN);
                    payoffChart.SetSimulationMaximum(double.NaN);
                }

                // The excursion band is set only while it is visible. Otherwise the chart keeps
                // whatever excursion values it last received.
                if (strategy.UserDefinedMainUnderlying != null
                    && ExcursionVisible
                    && strategy.UserDefinedMainUnderlying.HistoricalData != null)
                {
                    BarSerieInterface history = strategy.UserDefinedMainUnderlying.HistoricalData;
                    int lastIndex = history.Count - 1;
                    // Looks back ExcursionDays bars from the last bar, clamped to the first bar.
                    // For example, 30 bars with ExcursionDays = 50 gives the range 0..29.
                    int firstIndex = lastIndex - ExcursionDays;
                    if (firstIndex < 0)
                        firstIndex = 0;
                    double lowest = double.NaN;
                    double highest = double.NaN;
                    history.GetHighestLowest(firstIndex, lastIndex, ref highest, ref lowest);
                    payoffChart.SetExcursionHigh(highest);
                    payoffChart.SetExcursionLow(lowest);
                }
            }
            catch (Exception ex)
            {
                // Every exception in the refresh, including index and duplicate-key errors from
                // the point loops, is logged and not rethrown to the caller.
                Logger.Iceberg.Error(ex);
            }
        }
    }
}
