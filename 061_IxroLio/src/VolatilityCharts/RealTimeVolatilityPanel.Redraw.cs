/*
 * Lays out and fills a real-time volatility price chart and starts drags on it. ApplyChartLayout
 * resets the chart, sets intervals on two X-axis strip lines and fills its titles.
 * PlotTheoreticalCurve adds filtered curve values to a series and returns their distinct X keys.
 * UpdateAxisRange2 fits the secondary Y axis to enabled series points inside an X window. Left
 * clicks outside legend items set the shared isDragging flag and store the click's X in
 * realTimeView.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using zalneBex;
using galdaLio.Underlyings;
using beeTheoreticals;
using DataFeed;
using IxroLio.UI;
using IxroLio.Volatility.Controls.Charts;
using IxroLio.Volatility.Forms;
using IxroLio.Volatility.Resources;
using CtlRealTimeImpliedVolatility = IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility;

namespace VolatilityCharts
{
  internal sealed partial class RealTimeVolatilityPanel : AbstractPartControl
  {
    #region Methods (5) 

    // Protected Methods (1) 

    /// <exclude />
    protected override void INT_Redraw()
    {
      base.INT_Redraw();
    }

    // Private Methods (4) 

    /// <exclude />
    private void ApplyChartLayout()
    {
      ResetChart();
      CtlRealTimeImpliedVolatility.SetStripLineInterval(IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.GetStripLines(UiPropertyHelpers.GetChartAxisX(ctlVolatilityCone.GetChartAreas(realTimeView.PriceChart, '\u034F', '\u0349')[0], 333, 258), 312, 312)[0], double.NegativeInfinity, '\u03C7', '\u03D1');
      CtlRealTimeImpliedVolatility.SetStripLineInterval(IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.GetStripLines(UiPropertyHelpers.GetChartAxisX(ctlVolatilityCone.GetChartAreas(realTimeView.PriceChart, '\u0154', '\u0152')[0], 807, 872), 12, 12)[1], double.NegativeInfinity, '\u01B9', '\u01AF');
      realTimeView.PriceChart.Titles[1].Text = ctlImpliedVolatilityStandard.GetResourceStringAndMask2();
      realTimeView.PriceChart.Titles[2].Text = ctlImpliedVolatilityStandard.GetResourceString5();
      // The title collection must hold at least four entries, or these indexers throw.
      realTimeView.PriceChart.Titles[3].Text = String.Empty;
    }

    private List<double> PlotTheoreticalCurve(Series series, TheoreticalCurve curve, DateTime date, OptionSeries optionSeries, Underlying underlying)
    {
      List<double> keys = null;
      // Returns null, not an empty list, when a required argument is null.
      if (series == null || curve == null || underlying == null)
        return keys;

      keys = new List<double>();
      try
      {
        // Point updates stay suspended until the finally block resumes them, even if plotting
        // throws.
        CtlRealTimeImpliedVolatility.GetSeriesPoints(series, 911, 965).SuspendUpdates();
        foreach (var entry in curve.EffectiveValues)
        {
          // A non-empty historicalValues acts as a key whitelist; null or empty plots every key.
          if (historicalValues != null && historicalValues.Count > 0 && !historicalValues.Contains(entry.Key))
            continue;

          var value = entry.Value;

          // Keeps values strictly between 0.2 and 1000, so 0.2 is skipped and 0.25 is plotted; the
          // negated form also drops NaN.
          if (!(value > 0.2) || !(value < 1000))
            continue;

          UiPropertyHelpers.AddDataPoint(CtlRealTimeImpliedVolatility.GetSeriesPoints(series, 792, 850), entry.Key, value, '\u02D0', 652);

          // A repeated key is plotted again but listed only once.
          if (keys.Contains(entry.Key))
            continue;

          keys.Add(entry.Key);
        }
        ChartPartControl.SetElementTag<object, ChartElement>(series, curve, 479, 468);
      }
      catch (Exception ex)
      {
        // Errors are logged and swallowed, so the caller gets whatever keys were gathered before
        // the failure.
        Logger.Iceberg.Error(ex);
      }
      finally
      {
        series.Points.ResumeUpdates();
      }
      return keys;
    }

    private void UpdateAxisRange2()
    {
      double lower, upper;
      lower = realTimeView.Average;
      upper = realTimeView.Spread;
      // A NaN bound or a window that is not increasing falls back to an unbounded X range.
      if (ctlImpliedRealTime.IsNaNValue(lower, 906, '\u03DE')
        || ctlImpliedRealTime.IsNaNValue(upper, 495, '\u01BB')
        || lower >= upper)
      {
        lower = double.NegativeInfinity;
        upper = double.PositiveInfinity;
      }

      double min = double.PositiveInfinity;
      double max = double.NegativeInfinity;
      foreach (Series series in SerializationExtensions.GetSeriesCollection(realTimeView.PriceChart, 878, 806))
      {
        if (series == null || !ImpliedVolatilityChart2.IsSeriesEnabled(series, 125, ','))
          continue;

        foreach (DataPoint point in CtlRealTimeImpliedVolatility.GetSeriesPoints(series, 498, 440))
        {
          if (point == null || CtlRealTimeImpliedVolatility.IsDataPointEmpty(point, 79, 38))
            continue;

          // The X bounds are inclusive, so points exactly at lower or upper still count.
          if (ImpliedVolatilityChart2.GetXValue(point, '\u0234', 596) < lower)
            continue;

          if (ImpliedVolatilityChart2.GetXValue(point, '\u008E', 238) > upper)
            continue;

          if (CtlHistoricalImpliedComparison.GetDataPointYValues(point, 951, 999) == null)
            continue;

          if (CtlHistoricalImpliedComparison.GetDataPointYValues(point, 463, 415).Length < 1)
            continue;

          double value = CtlHistoricalImpliedComparison.GetDataPointYValues(point, 577, 529)[0];
          if (value > max)
            max = value;
          if (value < min)
            min = value;
        }
      }

      if (!ctlImpliedCompare.IsInfinite(min, '\u0239', '\u0251')
          && !ctlImpliedCompare.IsInfinite(max, '\u038C', '\u03E4')
          && min < max)
      {
        // The axis gets a 5% margin on each side, so min 10 and max 30 give 9 to 31.
        double margin = (max - min) * 0.05;
        // The Epsilon floor keeps the minimum positive; min 0.5 and max 40 would give -1.475 and
        // are clamped.
        ctlVolatilityCone.GetChartAreas(realTimeView.PriceChart, '\u0386', '\u0380')[0].AxisY2.Minimum = Math.Max(min - margin, Double.Epsilon);
        realTimeView.PriceChart.ChartAreas[0].AxisY2.Maximum = max + margin;
        return;
      }

      // NaN returns both limits to automatic scaling when no valid range was found.
      realTimeView.PriceChart.ChartAreas[0].AxisY2.Minimum = Double.NaN;
      realTimeView.PriceChart.ChartAreas[0].AxisY2.Maximum = Double.NaN;
    }

    private void OnChartMouseDown(object sender, MouseEventArgs e)
    {
      if (FrmTriggerLevels.GetMouseButton(e, '\u0393', 978) != MouseButtons.Left)
        return;

      object hit = SnapshotCache.HitTestChart(realTimeView.PriceChart, IxroLio.Volatility.Properties.Resources.GetMouseCoordinate(e, 784, 819), IxroLio.Volatility.Properties.Resources.GetMouseCoordinate(e, 892, 856), '\u0097', 197);
      // Clicks on legend items do not start a drag.
      if (hit is HitTestResult && SnapshotCache.GetElementType((HitTestResult)hit, '\u0243', 540) == ChartElementType.LegendItem)
        return;

      isDragging = true;
      realTimeView.PointCount = e.X;
    }

    #endregion

  }
}
