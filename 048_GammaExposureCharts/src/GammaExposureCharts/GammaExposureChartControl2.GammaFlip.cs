/*
 * Clears the chart's four series and starts a fresh exposure calculation for the selected expiry.
 * When that calculation completes, its per-strike totals are stored and a message is sent to the
 * control's own window. The gamma flip is estimated separately. Net exposure is summed across the
 * sorted strikes into a spline, and the strike nearest spot is located. From there the search
 * walks outward until the spline's sign changes, trying the other direction if needed, and then
 * bisects the bracketing interval.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;

using calneVo;
using DataFeed;
using IxroLio.GammaExposure.Classes;
using IxroLio.GammaExposure.Resources;
using IxroLio.UI;

#nullable disable

namespace GammaExposureCharts
{
  internal sealed partial class GammaExposureChartControl2 : AbstractPartControl
  {
    private void RefreshChart()
    {
      this.DetachFromView();
      Series firstSeries = this.chart.Series[0];
      Series secondSeries = this.chart.Series[1];
      Series thirdSeries = this.chart.Series[2];
      Series fourthSeries = this.chart.Series[3];
      if (firstSeries != null)
        firstSeries.Points.Clear();
      if (secondSeries != null)
        secondSeries.Points.Clear();
      if (thirdSeries != null)
        thirdSeries.Points.Clear();
      if (fourthSeries != null)
        fourthSeries.Points.Clear();
      // A new calculator is built on every refresh, and the handler is attached before computing
      // starts so that its completion reaches it.
      this.viewModel.Loader = new GammaExposureCalculator(
        this.strategy?.UserDefinedMainUnderlying,
        this.viewModel.ExpiryCombo.SelectedItem as OptionChainTradingClassExpirySelection,
        GammaExposureCalculator.GexOptions.None);
      this.viewModel.Loader.Completed += new EventHandler(this.OnExpiryChanged);
      // NaN is passed when the strategy, the underlying or its last price is missing.
      this.viewModel.Loader.ComputeGamma(this.strategy?.UserDefinedMainUnderlying?.Last ?? double.NaN);
    }

    private double ComputeGammaFlip()
    {
      // Fewer than three cached strikes cannot give a usable curve, so NaN is returned.
      if (this.exposureCache == null || this.exposureCache.Count < 3)
        return double.NaN;
      var underlying = this.strategy?.UserDefinedMainUnderlying;
      double spot = underlying == null
        ? double.NaN
        : IxroLio.GammaExposure.Views.CtlViewGammaExposure.ReadSecurityPrice(underlying, 349, 378);
      if (CtlTradingClassExpiry.IsInvalidPrice(spot, 507, '\u0181'))
        return double.NaN;
      // The strikes are sorted ascending because the running sum, the binary search and the
      // outward walk all depend on that order.
      List<double> source = this.exposureCache.Keys.OrderBy(x => x).ToList();
      Spline spline = this.BuildSpline(source);
      // Strikes with null data are skipped in BuildSpline, so the spline can hold fewer points
      // than the cache has keys.
      if (GammaExposureData.GetSplineCount(spline, 348, '\u0177') < 3)
        return double.NaN;
      int index = this.FindStrikeIndex(source, spot);
      int sign = IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetDecimalPlaces(
        IxroLio.GammaExposure.Views.CtlViewGammaExposure.GetSplineValue(spline, source[index], 691, 654), 33, 112);
      // A zero sign means the curve sits on zero at that strike, so the strike itself is the flip.
      if (sign == 0)
        return source[index];
      // A positive sign walks upward first and a negative sign walks downward. If no crossing is
      // found that way, the opposite direction is tried, and NaN is returned when neither finds
      // one.
      int direction = sign > 0 ? 1 : -1;
      double? flip = this.FindRoot(spline, source, index, sign, direction);
      if (flip.HasValue)
        return flip.Value;
      double? opposite = this.FindRoot(spline, source, index, sign, -direction);
      return opposite.GetValueOrDefault(double.NaN);
    }

    private Spline BuildSpline(List<double> strikes)
    {
      Spline spline = new Spline();
      double cumulative = 0.0;
      foreach (double strike in strikes)
      {
        if (this.exposureCache[strike] == null)
          continue;
        // The points hold running totals; for example, nets of +5, -8 and +2 give points of 5, -3
        // and -1.
        cumulative += this.exposureCache[strike].Net;
        IxroLio.GammaExposure.Views.CtlViewGammaExposure.AddSplinePoint(spline, strike, cumulative, 95, 'o');
      }
      return spline;
    }

    private int FindStrikeIndex(List<double> strikes, double value)
    {
      // A miss returns the complement of the insertion index. With strikes 100, 105 and 110, a
      // spot of 107 gives index 2, while a spot of 120 gives 3, which is clamped to 2.
      int index = strikes.BinarySearch(value);
      if (index < 0)
      {
        index = ~index;
        if (index >= strikes.Count)
          index = strikes.Count - 1;
      }
      return index;
    }

    private double? FindRoot(Spline spline, List<double> strikes, int startIndex, int sign, int direction)
    {
      double tolerance = GammaExposurePanel.ApplyMathOperation(
        10.0,
        -(GammaExposureCalculator.GetPriceDecimalDigits(this.strategy.UserDefinedMainUnderlying, '\u02F6', '\u028A') + 1),
        869,
        875);
      int current = startIndex;
      while (true)
      {
        int next = current + direction;
        if (next < 0 || next >= strikes.Count)
          return null;
        double nextValue = IxroLio.GammaExposure.Views.CtlViewGammaExposure.GetSplineValue(spline, strikes[next], 835, 894);
        // A change of sign at the next strike brackets the root between the current and next
        // strikes, which are bisected at most 20 times.
        if (IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetDecimalPlaces(nextValue, 350, 271) != sign)
          return this.Bisect(spline, strikes[current], strikes[next], sign, tolerance, 20);
        current = next;
        if (current < 0 || current >= strikes.Count - 1)
          return null;
      }
    }

    private double Bisect(Spline spline, double low, double high, int sign, double tolerance, int maxIterations)
    {
      for (int iteration = 0; iteration < maxIterations; ++iteration)
      {
        double middle = (low + high) * 0.5;
        double value = IxroLio.GammaExposure.Views.CtlViewGammaExposure.GetSplineValue(spline, middle, 573, 512);
        // When walking downward, low exceeds high, so the width check uses Math.Abs.
        if (CtlTradingClassExpiry.ApplyMathOperation(value, 115, 73) < tolerance)
          return middle;
        if (Math.Abs(high - low) < tolerance)
          return middle;
        // If the midpoint's sign differs from the starting sign, the crossing lies on the low
        // side, so high moves in.
        if (IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetDecimalPlaces(value, 127, 46) != sign)
          high = middle;
        else
          low = middle;
      }
      // If the iterations run out, the midpoint of the last bracket is returned.
      return (low + high) * 0.5;
    }

    private void OnExpiryChanged(object sender, EventArgs e)
    {
      object obj = (object) this.viewModel.Loader?.StrikeTotals;
      // Without totals nothing is stored and no message is sent.
      if (obj == null)
        return;
      this.SafeExposureByStrike.Value = (ConcurrentDictionary<double, GammaExposureData>) obj;
      CtlTradingClassExpiry.SendWindowMessage(this.HWND, 1025u, IntPtr.Zero, IntPtr.Zero, 847, '\u0352');
    }
  }
}
