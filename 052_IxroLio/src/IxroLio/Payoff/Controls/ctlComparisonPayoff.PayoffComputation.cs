/*
 * Rebuilds the comparison payoff chart. It takes a locked snapshot of the strategy contexts,
 * widens the price window around the last price and the cursor value, and asks the main strategy
 * and, when at least four compared contexts exist, each of the first four for 750-point payoff
 * series. Those series are smoothed and handed to calculator together with axis labels and the
 * spot and forward markers, then stored in calculator dictionaries keyed by price. Finally it sets
 * a standard-deviation band, the Monte Carlo final-price extremes and a historical high/low
 * excursion. Any exception is logged and swallowed, so calculator keeps whatever was applied
 * before the failure.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using zalneBex;
using galdaLio;
using galdaLio.Options.PutCallParity;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DataFeed;
using PrinoTec.EasyScript;
using SymbolManagerConnector;

namespace IxroLio.Payoff.Controls
{
  using IxroLio.UI;


  public partial class ctlComparisonPayoff : AbstractPartControl
  {
    private void ComputeComparisonPayoff()
    {
      try
      {
        // Nothing is computed without a strategy, its payoff template and the context list, and
        // calculator caches are left untouched in that case.
        if (strategy == null || strategy.PayoffTemplate == null || strategyContexts == null)
        {
          return;
        }

        calculator.ClearAllCaches();

        List<StrategyContext> list;
        // The contexts are copied under the lock so the rest of the method iterates a snapshot
        // that other threads cannot change mid-computation.
        lock (this)
        {
          list = new List<StrategyContext>(strategyContexts);
        }

        DateTime now = calculator.ExpiryDate;
        // An unset expiry (MinValue or MaxValue) on calculator falls back to the current time as
        // the valuation moment.
        if (now == DateTime.MinValue || now == DateTime.MaxValue)
        {
          now = DateTime.Now;
        }

        DateTime nearestExpiry = ResolveNearestExpiry(now, list);
        DateTime finalExpiry = nearestExpiry;
        ApplyToStrategies(strategy, strategyContexts);

        double start = lastPrice;
        double end = exposure.CursorValue;

        // IsWithinBounds may adjust start and end through ref, and the computation stops when it
        // rejects them.
        if (!IsWithinBounds(ref start, ref end))
        {
          return;
        }

        double range = end - start;
        // The step is based on the original span but is used for 750 points, so it covers three
        // spans. For example, start 100 and end 110 give range 10 and step 0.04; the window
        // becomes 90 to 120, and 750 × 0.04 = 30.
        double priceStep = (end - start) / 250d;

        start -= range;
        // Prices are kept strictly positive; after clamping, end is still start plus three spans,
        // so the step-to-point mapping holds.
        if (start < 1e-10)
        {
          start = 1e-10;
        }
        end = start + 3d * range;
        calculator.Premium = start;
        calculator.Threshold = end;

        DateTime selectedExpiry;
        // The context returned here supplies the underlying, the settings and the Monte Carlo
        // data, and its at-now curve is the one kept below.
        StrategyContext hpStrategyContext = SelectStrategy(list, out selectedExpiry);

        Underlying under = hpStrategyContext != null ? hpStrategyContext.UserDefinedMainUnderlying : null;
        if (under == null)
        {
          return;
        }

        // The tick size defaults to 0.01 and is replaced by 10^-Digits when the underlying's
        // currency is known; for example, Digits 4 gives 0.0001.
        CurrentPrice = 0.01;
        string digitsString = ctlXHistoryRiskReward.DecodeString(4, 1, 1851094369);
        string currencySymbol = strategy.CurrencySymbol;

        CurrencyDescription currency = null;
        if (under.Symbol != null)
        {
          // A failed lookup leaves currency null, so the default tick size and format string are
          // kept.
          if (!SymbolManagerConnector.Connection.currencies.TryGetValue(under.Symbol.CurrencyID, out currency))
          {
            currency = null;
          }
        }

        if (currency != null)
        {
          CurrentPrice = Math.Pow(10, -currency.Digits);
          if (currency.Digits > 0)
          {
            // For a positive digit count, the format string is extended with one '#' per digit, so
            // 3 digits append "###".
            digitsString = ctlXHistoryRiskReward.DecodeString(5, 5, 1851094504) + new string('#', currency.Digits);
          }
          else
          {
            digitsString = ctlChartsCompound.DecodeStringTable(null, 2, 3L, 925478693);
          }
        }

        double[] rightPayoff = null;

        if (strategy != null)
        {
          // The main strategy's expiry comes from calculator.Maturity, and the resolved date is
          // shown in the period combo box before the payoff is computed.
          finalExpiry = ResolveDate(strategy, calculator.Maturity, nearestExpiry);
          SetExpiryDate(exposure.PeriodComboBox, finalExpiry);
          PayoffChartData actualChartPayoff = strategy.GetPayoffChartData(start, end, 750, ref finalExpiry, ref now, ref finalExpiry, true, true,
            strategy.PayoffTemplate?.SyncAtNow ?? true);
          rightPayoff = actualChartPayoff?.AtExpiry;
          FillSecurityPayoffs(strategy, start, end, priceStep, CurrentPrice, actualChartPayoff, ref calculator.spotPriceCacheBySecurity);
        }

        double[] atNow = null;
        double[] curve = null;
        double[] left1 = null;
        double[] left2 = null;
        double[] left3 = null;
        double[] left4 = null;

        // The compared contexts are charted only when the snapshot holds at least four; with
        // fewer, left1 to left4 stay null. Each slot uses its own calculator date, combo box and
        // per-security dictionary.
        if (list.Count >= 4)
        {
          if (list[0] != null)
          {
            finalExpiry = ResolveDate(list[0], calculator.StartDate, nearestExpiry);
            SetExpiryDate(strategyComboBox, finalExpiry);
            PayoffChartData chartData = list[0].GetPayoffChartData(start, end, 750, ref finalExpiry, ref now, ref finalExpiry, true, true,
              list[0].PayoffTemplate?.SyncAtNow ?? true);
            left1 = chartData?.AtExpiry;
            if (hpStrategyContext == list[0])
            {
              atNow = chartData?.AtNow;
              curve = SelectCurve(chartData);
              // A curve is kept only if it has exactly 750 points, because ToCurve reads indexes 0
              // to 749 without checking length.
              if (curve == null || curve.Length != 750)
              {
                curve = null;
              }
            }
            FillSecurityPayoffs(list[0], start, end, priceStep, CurrentPrice, chartData, ref calculator.curvesBySecurity);
          }

          if (list[1] != null)
          {
            finalExpiry = ResolveDate(list[1], calculator.EndDate, nearestExpiry);
            SetExpiryDate(StrategyComboBox, finalExpiry);
            PayoffChartData chartData = list[1].GetPayoffChartData(start, end, 750, ref finalExpiry, ref now, ref finalExpiry, true, true,
              list[1].PayoffTemplate?.SyncAtNow ?? true);
            left2 = chartData?.AtExpiry;
            if (hpStrategyContext == list[1])
            {
              atNow = chartData?.AtNow;
              curve = SelectCurve(chartData);
              if (curve == null || curve.Length != 750)
              {
                curve = null;
              }
            }
            FillSecurityPayoffs(list[1], start, end, priceStep, CurrentPrice, chartData, ref calculator.payoffsBySecurity);
          }

          if (list[2] != null)
          {
            finalExpiry = ResolveDate(list[2], calculator.ValueDate, nearestExpiry);
            SetExpiryDate(expiryComboBox, finalExpiry);
            PayoffChartData chartData = list[2].GetPayoffChartData(start, end, 750, ref finalExpiry, ref now, ref finalExpiry, true, true,
              list[2].PayoffTemplate?.SyncAtNow ?? true);
            left3 = chartData?.AtExpiry;
            if (hpStrategyContext == list[2])
            {
              atNow = chartData?.AtNow;
              curve = SelectCurve(chartData);
              if (curve == null || curve.Length != 750)
              {
                curve = null;
              }
            }
            FillSecurityPayoffs(list[2], start, end, priceStep, CurrentPrice, chartData, ref calculator.dividendCacheBySecurity);
          }

          if (list[3] != null)
          {
            finalExpiry = ResolveDate(list[3], calculator.Delivery, nearestExpiry);
            SetExpiryDate(exposure.SymbolComboBox, finalExpiry);
            PayoffChartData chartData = list[3].GetPayoffChartData(start, end, 750, ref finalExpiry, ref now, ref finalExpiry, true, true,
              list[3].PayoffTemplate?.SyncAtNow ?? true);
            left4 = chartData?.AtExpiry;
            if (hpStrategyContext == list[3])
            {
              atNow = chartData?.AtNow;
              curve = SelectCurve(chartData);
              if (curve == null || curve.Length != 750)
              {
                curve = null;
              }
            }
            FillSecurityPayoffs(list[3], start, end, priceStep, CurrentPrice, chartData, ref calculator.scenariosBySecurity);
          }
        }

        double[] left = null;
        // The series used for spot and forward interpolation follows CurrentStrategyIndex, and any
        // index outside 0 to 3 falls back to the main strategy's at-expiry series.
        switch (CurrentStrategyIndex)
        {
          case 0:
            left = left1;
            break;
          case 1:
            left = left2;
            break;
          case 2:
            left = left3;
            break;
          case 3:
            left = left4;
            break;
          default:
            left = rightPayoff;
            break;
        }

        SmoothSeries(ref rightPayoff, CurrentPrice);
        SmoothSeries(ref atNow, CurrentPrice);
        SmoothSeries(ref left, CurrentPrice);
        SmoothSeries(ref left1, CurrentPrice);
        SmoothSeries(ref left2, CurrentPrice);
        SmoothSeries(ref left3, CurrentPrice);
        SmoothSeries(ref left4, CurrentPrice);

        Tuple<double, double> spotPoint = null;
        Tuple<double, double> forwardPoint = null;

        double spot = under.GetProfitLossPrice(ProfitLossPrice.LAST);
        // The spot marker is drawn only for a positive spot inside the plotted window, and its
        // payoff is 0 unless the template's DisplayFlag is set.
        if (spot > double.Epsilon && spot >= start && spot <= end)
        {
          double spotPayoff = 0d;
          if (strategy.PayoffTemplate.DisplayFlag)
          {
            spotPayoff = InterpolateValue(spot, start, end, left);
          }
          spotPoint = new Tuple<double, double>(spot, spotPayoff);
        }

        double forward = spot;
        StrategySettings settings = hpStrategyContext.Settings;
        PutCallParityResults parity = null;
        bool parityFlag = true;

        // With a parity-based moneyness mode and a successful parity lookup, the forward is either
        // spot minus finite theoretical dividends or the parity price when valid; otherwise it
        // comes from the underlying's net price between now and the nearest expiry.
        if (settings.MoneynessMode.IsParityCalculatorUsed()
            && under.GetPutCallParity(under.GetTradingClassAtExpiry(nearestExpiry), finalExpiry, out parity, out parityFlag)
            && parity != null)
        {
          if (settings.MoneynessMode == StrategyMoneynessMode.THEORETICAL_DIVIDENDS)
          {
            if (!double.IsInfinity(parity.TheoreticalDividends) && !double.IsNaN(parity.TheoreticalDividends))
            {
              forward -= parity.TheoreticalDividends;
            }
          }
          else if (parity.IsValid)
          {
            forward = parity.Parity;
          }
        }
        else
        {
          forward = under.GetNetPrice(now, nearestExpiry, spot);
        }

        // The forward marker is skipped when it lies within one minimum tick of spot, so the two
        // markers do not overlap.
        if (Math.Abs(spot - forward) >= under.MinTick && forward > double.Epsilon && forward >= start && forward <= end)
        {
          double forwardPayoff = 0d;
          if (strategy.PayoffTemplate.DisplayFlag)
          {
            forwardPayoff = InterpolateValue(forward, start, end, left);
          }
          forwardPoint = new Tuple<double, double>(forward, forwardPayoff);
        }

        string text = string.Empty;
        if (range < 1d)
        {
          int precision = 6;
          try
          {
            // The precision grows as the range shrinks: range 0.05 gives |−1.301 − 0.5| ≈ 1.8,
            // rounded to 2, plus 1, so 3. A zero or negative range makes the conversion throw, and
            // precision falls back to 6.
            precision = Convert.ToInt32(Math.Abs(Math.Log10(range) - 0.5)) + 1;
          }
          catch
          {
            precision = 6;
          }
          text = string.Format(ctlXHistoryRiskReward.DecodeString(13, 0, 1851094990), precision);
        }
        else
        {
          text = ctlChartsCompound.DecodeStringTable(null, 6, 3L, 925478717);
        }

        calculator.ApplyRangeAndLabels(start, end, text, digitsString, currencySymbol, spotPoint, forwardPoint);
        calculator.ApplySeries(rightPayoff, left1, left2, left3, left4);

        // Maps series index i to the price start + i × priceStep, so each stored dictionary has
        // 750 price keys spanning the widened window.
        ConcurrentDictionary<double, double> ToCurve(double[] values)
        {
          Dictionary<double, double> points = new Dictionary<double, double>(750);
          double running = start;
          for (int i = 0; i < 750; i++)
          {
            points.Add(running, values[i]);
            running += priceStep;
          }
          return new ConcurrentDictionary<double, double>(points);
        }

        if (rightPayoff != null)
        {
          calculator.volatilityCache = ToCurve(rightPayoff);
        }
        if (atNow != null)
        {
          calculator.spotPriceCache = ToCurve(atNow);
        }
        if (curve != null)
        {
          calculator.priceCache = ToCurve(curve);
        }
        if (left1 != null)
        {
          calculator.greeksCache = ToCurve(left1);
        }
        if (left2 != null)
        {
          calculator.impliedVolatilityCache = ToCurve(left2);
        }
        if (left3 != null)
        {
          calculator.deltaCache = ToCurve(left3);
        }
        if (left4 != null)
        {
          calculator.gammaCache = ToCurve(left4);
        }

        double plotStartStdUpper = double.NaN;
        double plotStartStdLower = double.NaN;

        // The band needs a spot marker and at least StdDevDays bars of history; otherwise both
        // bounds stay NaN and are still passed to calculator.
        if (spotPoint != null
            && strategy.UserDefinedMainUnderlying != null
            && strategy.UserDefinedMainUnderlying.HistoricalData != null
            && strategy.UserDefinedMainUnderlying.HistoricalData.Count >= StdDevDays)
        {
          TaSdkField closes = new TaSdkField(strategy.UserDefinedMainUnderlying.HistoricalData.GetCloseAsList(-1));
          TaSdkField deviation = TechnicalAnalysis.StandardDeviation(closes, StdDevDays, StdDevDeviations, 1);

          if (deviation != null && deviation.Data != null && deviation.DataLength > 0)
          {
            // The band is centred on the spot price, at plus and minus the deviation value.
            plotStartStdUpper = spotPoint.Item1 + deviation.Value;
            plotStartStdLower = spotPoint.Item1 - deviation.Value;
          }
        }

        calculator.Margin = plotStartStdLower;
        calculator.SetStartValue(plotStartStdUpper);

        // Without a simulation, both extremes are set to NaN so values from an earlier run are
        // cleared.
        if (hpStrategyContext != null && hpStrategyContext.MontecarloSimulation != null)
        {
          double finalLow = double.NaN;
          double finalHigh = double.NaN;

          hpStrategyContext.MontecarloSimulation.GetFinalPricesExtremes(out finalLow, out finalHigh);

          calculator.SetEndValue(finalLow);
          calculator.SetCachedValue(finalHigh);
        }
        else
        {
          calculator.SetEndValue(double.NaN);
          calculator.SetCachedValue(double.NaN);
        }

        if (strategy.UserDefinedMainUnderlying == null)
        {
          return;
        }

        // The excursion values are not updated when there is no underlying, the excursion is
        // hidden or history is missing, so calculator keeps its previous offset and step values.
        if (!ExcursionVisible)
        {
          return;
        }

        if (strategy.UserDefinedMainUnderlying.HistoricalData == null)
        {
          return;
        }

        BarSerieInterface history = strategy.UserDefinedMainUnderlying.HistoricalData;
        int lastIndex = history.Count - 1;
        // The window ends at the last bar and reaches back ExcursionDays bars, clamped at the
        // first bar; for example, 100 bars and 20 days give indexes 79 to 99.
        int firstIndex = lastIndex - ExcursionDays;

        if (firstIndex < 0)
        {
          firstIndex = 0;
        }

        double highestValue = double.NaN;
        double lowestValue = double.NaN;

        history.GetHighestLowest(firstIndex, lastIndex, ref lowestValue, ref highestValue);
        calculator.SetOffsetValue(lowestValue);
        calculator.SetStepValue(highestValue);
      }
      catch (Exception error)
      {
        // Errors are logged and not rethrown, so a failure in one refresh leaves the control
        // running with partially applied values.
        Logger.Iceberg.Error(error);
      }
    }
  }
}
