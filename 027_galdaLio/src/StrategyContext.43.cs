/*
 * Builds payoff values for a strategy, either over an evenly spaced price grid or at a single
 * price. The two array helpers walk a grid that starts at xMin and moves in steps of (xMax -
 * xMin)/count. One multiplies each entry by its grid price and the other adds the payoff spline
 * value there. Each has an optional Vector<double> path that handles whole blocks and then
 * finishes the remaining entries one by one. ComputePayoffChart reshapes the chart's AtNow curve
 * near the spot price. GetPayoffAt totals the position value at one price, then applies the
 * adjustment, currency conversion and realized PnL.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using calneVo;
using galdaLio.Portfolio;
using galdaLio.Analysis;

namespace galdaLio
{
  public partial class StrategyContext : IDisposable
  {
    /// <summary>
    /// Multiplies each entry in place by its grid price, xMin + i*step. Nothing happens unless the
    /// array is non-empty, its length equals count, and both a currency and a main underlying are
    /// set. For example, xMin 0, xMax 10 and count 10 give step 1, so the entries are multiplied by
    /// 0 through 9; the grid never reaches xMax itself.
    /// </summary>
    void ApplyLinearScaling(ref double[] values, double xMin, double xMax, int count)
    {
      if (values is not null)
      {
        if (values.Length >= 1)
        {
          if (values.Length == count)
          {
            if (settings.Currency is not null)
            {
              if (UserDefinedMainUnderlying is not null)
              {
                double x = xMin;
                double step = (xMax - xMin) / count;

                if (PortfolioViewCashFlowSettings.UseVectorization(486, 440))
                {
                  int width = System.Numerics.Vector<double>.Count;
                  double blockStep = width * step;

                  // Seeds one lane per grid point of the first block. With width 4 the lanes hold
                  // x, x+step, x+2step and x+3step, and each later block shifts every lane by
                  // blockStep.
                  var factors = new double[width];
                  for (int j = 0; j < width; j++)
                    factors[j] = x + j * step;

                  var vFactors = new System.Numerics.Vector<double>(factors, 0);
                  var vBlockStep = new System.Numerics.Vector<double>(blockStep);

                  int i = 0;
                  // The strict bound keeps each Vector load inside the array and always leaves the
                  // last block to the scalar loop. With count 8 and width 4, only i=0 runs here
                  // and indices 4 to 7 go to the tail.
                  for (; i < count - width; i += width)
                  {
                    var vProduct = new System.Numerics.Vector<double>(values, i) * vFactors;
                    vProduct.CopyTo(values, i);
                    vFactors += vBlockStep;
                    // Keeps the scalar x in step with the lanes, so the tail loop resumes at the
                    // correct grid price.
                    x += blockStep;
                  }

                  for (; i < count; i++)
                  {
                    values[i] = values[i] * x;
                    x += step;
                  }
                }
                else
                {
                  for (int i = 0; i < count; i++)
                  {
                    values[i] = values[i] * x;
                    x += step;
                  }
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Adds the payoff spline value at each grid price to the matching entry. It uses the same
    /// grid, length guards and block/tail split as ApplyLinearScaling, but needs only a spline to
    /// be set.
    /// </summary>
    void AccumulateSplineValues(ref double[] values, double xMin, double xMax, int count)
    {
      if (values is not null)
      {
        if (values.Length >= 1)
        {
          if (values.Length == count)
          {
            if (settings.PayoffSpline is not null)
            {
              double x = xMin;
              double step = (xMax - xMin) / count;

              if (PortfolioViewCashFlowSettings.UseVectorization(265, 343))
              {
                int width = System.Numerics.Vector<double>.Count;

                int i = 0;
                for (; i < count - width; i += width)
                {
                  // The spline is evaluated one point at a time and only the addition uses
                  // vectors, so a fresh buffer is filled for every block.
                  var splineValues = new double[width];
                  for (int j = 0; j < width; j++)
                  {
                    double xValue = x + j * step;
                    splineValues[j] = PortfolioViewCommitmentSettings.EvaluateSpline<Spline>(settings.PayoffSpline, xValue, 622, '\u025B');
                  }

                  var vSplineValues = new System.Numerics.Vector<double>(splineValues, 0);
                  var vSum = new System.Numerics.Vector<double>(values, i) + vSplineValues;
                  vSum.CopyTo(values, i);
                  x += width * step;
                }

                for (; i < count; i++)
                {
                  values[i] += PortfolioViewCommitmentSettings.EvaluateSpline<Spline>(settings.PayoffSpline, x, 955, '\u038E');
                  x += step;
                }
              }
              else
              {
                for (int i = 0; i < count; i++)
                {
                  values[i] += PortfolioViewCommitmentSettings.EvaluateSpline<Spline>(settings.PayoffSpline, x, 430, '\u019B');
                  x += step;
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Adjusts the chart's AtNow curve in place around the spot price. The curve is left untouched
    /// if any guard fails: no chart reference or main underlying, an invalid spot, step or range,
    /// not IsCalendar, or a spot that falls outside the grid.
    /// </summary>
    void ComputePayoffChart(PayoffChartData chartData, double spot)
    {
      if (chartData is not null)
        if (chartData.AtNow is not null)
          if (chartData.NumPoints >= 1)
            if (chartData.AtNow.Length == chartData.NumPoints)
              if (settings.ChartReference is not null)
              {
                if (UserDefinedMainUnderlying is null)
                  return;
                if (!FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(spot, 238, 200))
                  return;
                if (!IsCalendar)
                  return;

                double step = (chartData.XMax - chartData.XMin) / chartData.NumPoints;
                if (!FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(step, 689, 663))
                  return;

                // Only grid points within nine 21-period standard deviations of spot are changed.
                // For example, spot 100 and deviation 2 give range 18, so points from 82 to 118
                // are adjusted.
                double range = 9d * UserDefinedMainUnderlying.StandardDeviation21;
                if (!FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(range, 517, 547))
                  return;

                double lower = spot - range;
                double upper = spot + range;
                // Finds the grid index of the spot from its distance to XMin divided by the step.
                // The index must lie in [0, NumPoints) so that AtNow[index] can be read.
                int index = (int)FXOptionEuropeanCallBarrierDownIn.ComputeRoundedValue((spot - chartData.XMin) / step, '\u015E', '\u0177');
                if (index < 0)
                  return;
                if (index >= chartData.NumPoints)
                  return;

                // Half the gap between this context's AtNow and the chart's value at the spot
                // point scales every change made below.
                double amplitude = (AtNow - chartData.AtNow[index]) * 0.5;
                double x = chartData.XMin;
                for (int i = 0; i < chartData.NumPoints; i++)
                {
                  if (x >= lower)
                    if (x <= upper)
                    {
                      // The transformed offset from spot is divided by range and multiplied by π.
                      // One plus ComputeRoundedValue of that angle then scales the amplitude.
                      double angle = global::App.Trading.PersistentTradeList.TransformValue(x - spot, 813, '\u0360') / range * Math.PI;
                      chartData.AtNow[i] += (1d + FXOptionEuropeanCallBarrierDownIn.ComputeRoundedValue(angle, '\u033F', '\u0315')) * amplitude;
                    }
                  x += step;
                }
              }
    }


    /// <summary>
    ///   Calculates this strategy's position value at a given theoretical underlyings price
    /// </summary>
    /// <param name="xPrice">Theoretical underlying price</param>
    /// <param name="withRealized">Pass true, to include realized PnL.</param>
    /// <param name="withInitialExposure">Pass true to include the initial exposure.</param>
    /// <param name="applyCurrencyConversion">Will convert amounts into base-currency</param>
    /// <returns>this strategy's position value.</returns>
    public double GetPayoffAt(double xPrice, DateTime analysisDate, double referencePrice,
      bool showDividends = true, bool withRealized = true,
      TradeSelection selection = TradeSelection.ALL, bool withInitialExposure = true, bool applyCurrencyConversion = true)
    {
      // The accumulator carries the price, date, reference price, flag and selection into each
      // per-security call and collects the sum in Total.
      var accumulator = new PayoffAccumulator();
      accumulator.Amount = xPrice;
      accumulator.ExpiryDate = analysisDate;
      accumulator.Strike = referencePrice;
      accumulator.IsCall = showDividends;
      accumulator.Selection = selection;
      accumulator.Total = 0d;
      double realizedExposure = 0d;

      // Reads the plan cache figures and UserDefinedRealized together under the settings lock.
      lock (settings.SyncRoot)
      {
        if (withRealized)
          if (PlanCache is not null)
            realizedExposure = PlanCache.FxRiskIncl - PlanCache.FxRiskNew + UserDefinedRealized;
      }

      List<Security> securitiesCopy = new List<Security>(securities); // Create copy to prevent the List from altered during exe

      // Without a main underlying the result is 0, and realized exposure is not added.
      if (UserDefinedMainUnderlying is null)
        return accumulator.Total;

      if (withInitialExposure)
      {
        // If a payoff spline is set, it replaces the per-security sum. Otherwise each security
        // adds its payoff through AccumulatePayoff in parallel, using a new SyncRoot for this
        // call.
        if (settings.PayoffSpline is not null)
          accumulator.Total = accumulator.Total + PortfolioViewCommitmentSettings.EvaluateSpline<Spline>(settings.PayoffSpline, accumulator.Amount, 1019, '\u03CE');
        else
        {
          accumulator.SyncRoot = new object();
          Parallel.ForEach(securitiesCopy, new Action<Security>(accumulator.AccumulatePayoff));
        }
      }

      if (!Underlying.IsInvalidNumber(settings.Adjustment, 495, 507))
        accumulator.Total = PortfolioViewHistoryDataSettings.AdjustValue(accumulator.Total, settings.Adjustment, 192, '\u008F');

      if (applyCurrencyConversion)
        if (settings.Currency is not null)
        {
          // When the currency converts through the main underlying itself, the total is multiplied
          // by the theoretical price xPrice; otherwise it is multiplied by the current exchange
          // rate. An invalid price or rate leaves the total unconverted.
          if (settings.Currency.ExchangeMode == StrategyMonetaryExchangeMode.UNDERLYING
            && FXOptionPut.AreGuidsEqual(settings.Currency.UnderlyingID, UserDefinedMainUnderlying.ID, '\u025A', 594))
          {
            double price = accumulator.Amount;
            if (FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(price, 503, 465))
              accumulator.Total = accumulator.Total * price;
          }
          else
          {
            double exchangeRate = settings.Currency.CurrentExchangeRate;
            if (calneVo.Extensions.IsValidPrice(exchangeRate))
              accumulator.Total = accumulator.Total * exchangeRate;
          }
        }

      // Realized exposure is added last, so neither the adjustment nor the conversion applies to
      // it.
      accumulator.Total = accumulator.Total + realizedExposure;
      return accumulator.Total;
    }
  }
}
