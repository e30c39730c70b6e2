/*
 * Builds the data for a comparison payoff chart and pushes it into ႷႠ in one pass. It stops early
 * when strategy or its prerequisites are missing. Otherwise it samples the strategy's payoff and
 * an optional Greek curve at 750 prices across a computed range, marks the current and projected
 * prices on the curve picked by CurrentStrategyIndex, and adds a standard deviation band, Monte
 * Carlo price extremes and a recent high/low excursion. Any exception is logged rather than
 * raised, so a failed refresh leaves whatever ႷႠ had already received.
 */
using galdaLio;
using IxroLio.UI;
using PrinoTec.EasyScript;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace IxroLio.Payoff
{
  public partial class ctlComparisonPayoff : AbstractPartControl
  {
    /// <summary>
    /// Reads strategy, the list j.Ⴀ and the settings fields. The order matters: ႷႠ.ႰႤ runs before
    /// anything is set, and the range found at the start sizes every later sample and key.
    /// </summary>
    private void DisplayPayoff()
    {
      try
      {
        if (strategy == null)
        {
          return;
        }
        if (global::ႳႨ.ႼႣ.ႭႠ<StrategyContext>(strategy, 12, 41) == null)
        {
          return;
        }
        if (ႷႠ == null)
        {
          return;
        }
        ႷႠ.ႰႤ();
        double minimum = ႰႣ;
        double maximum = ႰႳ;
        // minimum and maximum are passed by ref, so ႷႥႳ may adjust them. When it returns false,
        // nothing after this point runs.
        if (!ႷႥႳ(ref minimum, ref maximum))
        {
          return;
        }
        // The price range is split into 750 steps, the spacing of the 750 payoff samples, so the
        // point loops below start at the minimum and stop one step short of the maximum.
        double step = (maximum - minimum) / 750.0;
        double position = minimum;
        List<StrategyContext> strategies = null;
        // The list is copied under a lock on this instance. The later work then reads a snapshot
        // rather than j.Ⴀ itself.
        lock (this)
        {
          strategies = new List<StrategyContext>(j.Ⴀ);
        }

        DateTime priceDate = ႷႠ.ႭႷ();
        // When ႭႳ returns true for priceDate against DateTime.MinValue or DateTime.MaxValue,
        // priceDate is replaced by the value from ctlCombinedPayoff.Ⴀ.
        if (IxroLio.Payoff.Controls.ctlChartsCompound.ႭႳ(priceDate, DateTime.MinValue, 75, 32)
          || IxroLio.Payoff.Controls.ctlChartsCompound.ႭႳ(priceDate, DateTime.MaxValue, 857, 818))
        {
          priceDate = IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴀ(803, 776);
        }

        // The result is cast with as, so a value that is not a StrategyContext leaves context
        // null. The payoff, Greek and price-point steps are then skipped.
        var current = ႷႨႤ(strategies, out DateTime futureDate);
        StrategyContext context = current as StrategyContext;
        double[] atNow = null;
        double[] greekCurve = null;

        if (context != null)
        {
          DateTime fromDate = futureDate;
          DateTime atDate = priceDate;
          DateTime toDate = priceDate;
          // The sample count of 750 matches step above. The three dates go by ref and may come
          // back changed.
          object payoffData = IxroLio.Payoff.Resources.ctlXHistoryRiskReward.ႰႣ<StrategyContext>(context, minimum, maximum, 750, ref fromDate, ref atDate, ref toDate, true, true, false, 996, 920);
          atNow = (payoffData as PayoffChartData).AtNow;
          // An array of any other length is dropped. This keeps the fixed 0..749 index loops below
          // within bounds.
          if (atNow != null && atNow.Length != 750)
          {
            atNow = null;
          }
          if (global::ႳႨ.ႼႰ.ႳႥ<PayoffChartTemplate>(global::ႳႨ.ႼႣ.ႭႠ<StrategyContext>(strategy, 570, 543), 975, 'Ε'))
          {
            // Only the five listed properties select a curve. Any other value leaves greekCurve
            // null, so no Greek series is set.
            switch (global::ႳႨ.ႭႤ.ႣႷ<PayoffChartTemplate>(global::ႳႨ.ႼႣ.ႭႠ<StrategyContext>(strategy, 496, 469), 981, 1020))
            {
              case StrategyContext.Properties.Delta:
                greekCurve = ((PayoffChartData)payoffData).DeltaCurve;
                break;
              case StrategyContext.Properties.Gamma:
                greekCurve = (payoffData as PayoffChartData).GammaCurve;
                break;
              case StrategyContext.Properties.Theta:
                greekCurve = (payoffData as PayoffChartData).ThetaCurve;
                break;
              case StrategyContext.Properties.Vega:
                greekCurve = (payoffData as PayoffChartData).VegaCurve;
                break;
              case StrategyContext.Properties.Rho:
                greekCurve = ((PayoffChartData)payoffData).RhoCurve;
                break;
            }
            if (greekCurve != null && greekCurve.Length != 750)
            {
              greekCurve = null;
            }
          }
        }

        double[] curveA = null;
        double[] curveB = null;
        double[] curveC = null;
        double[] curveD = null;
        double[] curveE = null;
        ႷႠ.Ⴍ(out curveA, out curveB, out curveC, out curveD, out curveE);
        double[] templateCurve = null;
        // Index 1 maps to curveC and index 2 to curveB. Any index outside 0..3, negative ones
        // included, falls to curveE.
        switch (CurrentStrategyIndex)
        {
          case 0:
            templateCurve = curveA;
            break;
          case 1:
            templateCurve = curveC;
            break;
          case 2:
            templateCurve = curveB;
            break;
          case 3:
            templateCurve = curveD;
            break;
          default:
            templateCurve = curveE;
            break;
        }
        ႷႠ.ႨႥ();
        ႷႠ.ႨႣ();
        // atNow is passed by ref, so ႷႨႳ may replace or clear it before the payoff points are
        // built.
        ႷႨႳ(ref atNow, ႷႳ);

        Tuple<double, double> currentPoint = null;
        Tuple<double, double> futurePoint = null;
        if (context != null)
        {
          Underlying underlying = (Underlying)IxroLio.Payoff.Resources.ctlXHistoryRiskReward.ႰႨ<StrategyContext>(context, 239, '\u008E');
          if (underlying != null)
          {
            double price = global::ႳႨ.ႭႼ.ႳႥ<Security>(underlying, DataFeed.ProfitLossPrice.Last, 367, 'Ě');
            // The test fails for zero, negative and NaN prices, so no current or future point is
            // made from them.
            if (price > double.Epsilon)
            {
              // A point is placed only inside the charted range. Its value stays 0.0 unless ႣႰ
              // returns true, in which case it is read from templateCurve.
              if (price >= minimum && price <= maximum)
              {
                double value = 0.0;
                if (frmComparisonPayoffSettings.ႣႰ<PayoffChartTemplate>(global::ႳႨ.ႼႣ.ႭႠ<StrategyContext>(strategy, 35, 6), 992, 'Ω'))
                {
                  value = ႷႨႣ(price, minimum, maximum, templateCurve);
                }
                currentPoint = new Tuple<double, double>(price, value);
              }
              double futurePrice = IxroLio.Payoff.Controls.ctlChartsCompound.ႭႰ<Underlying>(underlying, priceDate, futureDate, price, 'ȗ', 'Ȇ');
              // A future point needs three things: ႰႰ of the price change must reach ႨႳ for the
              // underlying, the future price must be positive, and it must lie inside the range.
              if (IxroLio.Payoff.Resources.ctlXHistoryRiskReward.ႰႰ(price - futurePrice, 887, '͑') >= IxroLio.Payoff.Controls.ctlChartsCompound.ႨႳ<Security>(underlying, 237, 161)
                && futurePrice > double.Epsilon
                && futurePrice >= minimum
                && futurePrice <= maximum)
              {
                double futureValue = 0.0;
                if (frmComparisonPayoffSettings.ႣႰ<PayoffChartTemplate>(global::ႳႨ.ႼႣ.ႭႠ<StrategyContext>(strategy, 409, 444), 191, 'ö'))
                {
                  futureValue = ႷႨႣ(futurePrice, minimum, maximum, templateCurve);
                }
                futurePoint = new Tuple<double, double>(futurePrice, futureValue);
              }
            }
          }
        }
        // Either point may be null here, meaning that marker has no data.
        ႷႠ.ႣႠ(currentPoint, futurePoint);

        if (atNow != null)
        {
          // Keys are built by repeatedly adding step. For example, minimum 100 and maximum 250
          // give step 0.2 and keys 100, 100.2, … up to about 249.8. If minimum equals maximum,
          // step is zero, so the second Add meets a duplicate key and throws. The catch below then
          // logs it.
          Dictionary<double, double> payoffPoints = new Dictionary<double, double>();
          position = minimum;
          for (int i = 0; i < 750; i++)
          {
            payoffPoints.Add(position, atNow[i]);
            position += step;
          }
          // A new dictionary replaces af as a whole rather than being merged into the old one.
          ႷႠ.af = new ConcurrentDictionary<double, double>(payoffPoints);
        }
        if (greekCurve != null)
        {
          Dictionary<double, double> greekPoints = new Dictionary<double, double>();
          position = minimum;
          for (int i = 0; i < 750; i++)
          {
            greekPoints.Add(position, greekCurve[i]);
            position += step;
          }
          ႷႠ.al = new ConcurrentDictionary<double, double>(greekPoints);
        }

        double upperDeviation = double.NaN;
        double lowerDeviation = double.NaN;
        // The band is computed only when there is a current point and ႣႨ reports at least
        // StdDevDays bars of history.
        if (currentPoint != null
          && IxroLio.Payoff.Resources.ctlXHistoryRiskReward.ႰႨ<StrategyContext>(strategy, 259, 'Ţ') != null
          && global::ႳႨ.ႭႷ.ႥႭ<Underlying>(IxroLio.Payoff.Resources.ctlXHistoryRiskReward.ႰႨ<StrategyContext>(strategy, 274, 'ų'), 'č', 284) != null
          && frmComparisonPayoffSettings.ႣႨ<DataFeed.BarSerieInterface>(global::ႳႨ.ႭႷ.ႥႭ<Underlying>(IxroLio.Payoff.Resources.ctlXHistoryRiskReward.ႰႨ<StrategyContext>(strategy, 772, 'ͥ'), 'Ì', 221), 'Ȏ', 549) >= StdDevDays)
        {
          TaSdkField closes = new TaSdkField(((DataFeed.BarSerieInterface)global::ႳႨ.ႭႷ.ႥႭ<Underlying>(IxroLio.Payoff.Resources.ctlXHistoryRiskReward.ႰႨ<StrategyContext>(strategy, 343, 'Ķ'), '˼', 749)).GetCloseAsList(-1));
          TaSdkField deviation = (TaSdkField)frmComparisonPayoffSettings.ႣႷ<TaSdkField>(closes, StdDevDays, StdDevDeviations, 1, 786, 798);
          if (deviation != null
            && deviation.Data != null
            && global::ႳႨ.ႭႰ.ႰႨ<TaSdkField>(deviation, 249, 'å') > 0)
          {
            // The band is centred on the current price. The upper edge adds the value from ႤႠ, and
            // the lower edge subtracts it.
            upperDeviation = currentPoint.Item1 + IxroLio.Payoff.Resources.ctlXHistoryRiskReward.ႤႠ<TaSdkField>(deviation, '-', 118);
            lowerDeviation = currentPoint.Item1 - IxroLio.Payoff.Resources.ctlXHistoryRiskReward.ႤႠ<TaSdkField>(deviation, '̒', 841);
          }
        }
        // Both edges stay NaN when the band was not computed, so any earlier band values are
        // replaced.
        ႷႠ.ႰႭ(lowerDeviation);
        ႷႠ.ႰႤ(upperDeviation);

        if (context != null && context.MontecarloSimulation != null)
        {
          double firstExtreme = double.NaN;
          double secondExtreme = double.NaN;
          // The extremes are filled by ref. Without a simulation, both are set to NaN instead.
          context.MontecarloSimulation.GetFinalPricesExtremes(ref firstExtreme, ref secondExtreme);
          ႷႠ.ႰႨ(firstExtreme);
          ႷႠ.ႰႼ(secondExtreme);
        }
        else
        {
          ႷႠ.ႰႨ(double.NaN);
          ႷႠ.ႰႼ(double.NaN);
        }

        if (strategy.UserDefinedMainUnderlying != null
          && ExcursionVisible
          && strategy.UserDefinedMainUnderlying.HistoricalData != null)
        {
          DataFeed.BarSerieInterface bars = (DataFeed.BarSerieInterface)strategy.UserDefinedMainUnderlying.HistoricalData;
          // The window spans the last ExcursionDays + 1 bars and is clamped at zero. For example,
          // 10 bars with ExcursionDays 20 gives firstIndex −11, which becomes 0.
          int lastIndex = bars.Count - 1;
          int firstIndex = lastIndex - ExcursionDays;
          if (firstIndex < 0)
          {
            firstIndex = 0;
          }
          double lowest = double.NaN;
          double highest = double.NaN;
          bars.GetHighestLowest(firstIndex, lastIndex, ref highest, ref lowest);
          ႷႠ.ႣႳ(highest);
          ႷႠ.ႣႥ(lowest);
        }
      }
      catch (Exception ex)
      {
        // The exception is logged and swallowed. Values pushed to ႷႠ before the failure stay in
        // place.
        zalneBex.Logger.Iceberg.Error(ex);
      }
    }
  }
}
