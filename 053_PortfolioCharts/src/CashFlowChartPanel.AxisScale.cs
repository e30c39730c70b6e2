/*
 * Recomputes the value-axis scaling of the chart's two chart areas from their data points. For the
 * first area, it takes a point-index window from that area's X axis and the largest point count,
 * and folds the values inside the window into a minimum and maximum. That result sets the label
 * format of the first area's Y axis. For the second area, every point of its enabled series is
 * folded in, and that area's AxisY2 range and label format are set. FindValueRange is the shared
 * accumulator: each call widens the caller's minimum and maximum through ref.
 */
using System;
using System.Collections.ObjectModel;
using calneVo;
using IxroLio.UI;
#nullable disable
namespace PortfolioCharts
{
  internal sealed partial class CashFlowChartPanel : AbstractPartControl
  {
    private void UpdateSecondaryAxisScale()
    {
      // The window starts at 0 unless the X-axis minimum passes the helper check. In that case it
      // is rounded and used as the start.
      int start = 0;
      if (!ExecutionHelper.ႠႠ(AxisAccessor.GetMinimum<System.Windows.Forms.DataVisualization.Charting.Axis>(HedgeSettingsForm2.GetAxisX<System.Windows.Forms.DataVisualization.Charting.ChartArea>(((Collection<System.Windows.Forms.DataVisualization.Charting.ChartArea>) QuickAlertsPanel.GetChartAreas<System.Windows.Forms.DataVisualization.Charting.Chart>(this.chart, 958, 'Λ'))[0], 575, 'ȶ'), 'ʲ', 765), 478, 439))
        start = (int) GridAccessor.RoundValue(AxisAccessor.GetMinimum<System.Windows.Forms.DataVisualization.Charting.Axis>(HedgeSettingsForm2.GetAxisX<System.Windows.Forms.DataVisualization.Charting.ChartArea>(((Collection<System.Windows.Forms.DataVisualization.Charting.ChartArea>) QuickAlertsPanel.GetChartAreas<System.Windows.Forms.DataVisualization.Charting.Chart>(this.chart, 356, 'Ł'))[0], 845, '\u0344'), 'ŗ', 280), 'ϓ', 932);
      int end = 0;
      // Looks at the non-null series whose chart area name matches the first area's name. For
      // each, it keeps the largest point count as the provisional window end.
      foreach (System.Windows.Forms.DataVisualization.Charting.Series series in (Collection<System.Windows.Forms.DataVisualization.Charting.Series>) BackgroundHelpers.ႨႠ<System.Windows.Forms.DataVisualization.Charting.Chart>(this.chart, 'Ō', 282))
      {
        if (series != null && SecurityImporterBase.IsSeriesEnabled<System.Windows.Forms.DataVisualization.Charting.Series>(series, 611, 623) && !PortfolioAnalysisControl.IsDifferent<string, string>(TextBuilder.GetChartArea<System.Windows.Forms.DataVisualization.Charting.Series>(series, 128, 167), PortfolioMarginsSettingsControl.GetElementName<System.Windows.Forms.DataVisualization.Charting.ChartNamedElement>(((Collection<System.Windows.Forms.DataVisualization.Charting.ChartArea>) QuickAlertsPanel.GetChartAreas<System.Windows.Forms.DataVisualization.Charting.Chart>(this.chart, 898, 'Χ'))[0], 856, '̺'), 819, 808))
          end = IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.Max(end, ((Collection<System.Windows.Forms.DataVisualization.Charting.DataPoint>) ChartPartControl.GetSeriesPoints<System.Windows.Forms.DataVisualization.Charting.Series>(series, 605, 535)).Count, 584, 626);
      }
      // A count below 1 means no matching series has points. The method then returns before either
      // area is touched, including the second area's AxisY2.
      if (end < 1)
        return;
      if (!ExecutionHelper.ႠႠ(GreeksSettingsPanel.GetAxisValue<System.Windows.Forms.DataVisualization.Charting.Axis>(HedgeSettingsForm2.GetAxisX<System.Windows.Forms.DataVisualization.Charting.ChartArea>(((Collection<System.Windows.Forms.DataVisualization.Charting.ChartArea>) QuickAlertsPanel.GetChartAreas<System.Windows.Forms.DataVisualization.Charting.Chart>(this.chart, 475, 'Ǿ'))[0], 57, '0'), 'ɰ', 'ɞ'), 142, 231))
        end = (int) GridAccessor.RoundValue(GreeksSettingsPanel.GetAxisValue<System.Windows.Forms.DataVisualization.Charting.Axis>(HedgeSettingsForm2.GetAxisX<System.Windows.Forms.DataVisualization.Charting.ChartArea>(((Collection<System.Windows.Forms.DataVisualization.Charting.ChartArea>) QuickAlertsPanel.GetChartAreas<System.Windows.Forms.DataVisualization.Charting.Chart>(this.chart, 637, 'ɘ'))[0], 850, '͛'), 'ï', 'Á'), 'ż', 267);
      // The start is combined with 0 so that start - 1 below does not fall further than one below
      // zero.
      start = IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.Max(start, 0, 309, 271);
      // The infinities are seeds: the first point value replaces both of them. A bound left
      // infinite after the loops means no value was read.
      double minimum = double.PositiveInfinity;
      double maximum = double.NegativeInfinity;
      foreach (System.Windows.Forms.DataVisualization.Charting.Series series in (Collection<System.Windows.Forms.DataVisualization.Charting.Series>) BackgroundHelpers.ႨႠ<System.Windows.Forms.DataVisualization.Charting.Chart>(this.chart, 'ɞ', 520))
      {
        if (series != null && SecurityImporterBase.IsSeriesEnabled<System.Windows.Forms.DataVisualization.Charting.Series>(series, 429, 417) && !PortfolioAnalysisControl.IsDifferent<string, string>(TextBuilder.GetChartArea<System.Windows.Forms.DataVisualization.Charting.Series>(series, 427, 396), PortfolioMarginsSettingsControl.GetElementName<System.Windows.Forms.DataVisualization.Charting.ChartNamedElement>(((Collection<System.Windows.Forms.DataVisualization.Charting.ChartArea>) QuickAlertsPanel.GetChartAreas<System.Windows.Forms.DataVisualization.Charting.Chart>(this.chart, 786, '̷'))[0], 910, 'Ϭ'), 507, 480))
          CashFlowChartPanel.FindValueRange(series, start - 1, end - 1, ref minimum, ref maximum);
      }
      // Combines the rounded maximum and minimum into a single value, which then drives the format
      // string for the first area's Y-axis labels.
      maximum = PortfolioChartControl2.MaxOfValues(PortfolioAnalysisControl2.ApplyRounding(maximum, 424, 'Ƨ'), PortfolioAnalysisControl2.ApplyRounding(minimum, 857, '͖'), 833, '̇');
      LabelStyleSetter.SetFormat<string, System.Windows.Forms.DataVisualization.Charting.LabelStyle>(OptionPanelState.GetLabelStyle<System.Windows.Forms.DataVisualization.Charting.Axis>(PortfolioLine.GetAxisY<System.Windows.Forms.DataVisualization.Charting.ChartArea>(((Collection<System.Windows.Forms.DataVisualization.Charting.ChartArea>) QuickAlertsPanel.GetChartAreas<System.Windows.Forms.DataVisualization.Charting.Chart>(this.chart, 943, 'Ί'))[0], 854, 770), '"', '\u0005'), IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.ScaleString<string>(maximum, TextBuilder.ႨႨ(2, 1L, 12, 1133357921), 1, 8, '\u0011'), 681, 687);
      // Resets both seeds so the second area's range does not carry values from the first area.
      minimum = double.PositiveInfinity;
      maximum = double.NegativeInfinity;
      foreach (System.Windows.Forms.DataVisualization.Charting.Series series in (Collection<System.Windows.Forms.DataVisualization.Charting.Series>) BackgroundHelpers.ႨႠ<System.Windows.Forms.DataVisualization.Charting.Chart>(this.chart, 'ʊ', 732))
      {
        // Uses the int.MinValue to int.MaxValue range, so after clamping in FindValueRange the
        // whole of each series in the second area is scanned.
        if (series != null && series.Enabled && series.ChartArea == this.chart.ChartAreas[1].Name)
          CashFlowChartPanel.FindValueRange(series, int.MinValue, int.MaxValue, ref minimum, ref maximum);
      }
      // If either bound is still infinite, no point was read, and the else branch runs instead.
      if (!double.IsInfinity(maximum) && !double.IsInfinity(minimum))
      {
        // Makes the range symmetric around zero by its larger magnitude. For example, maximum 120
        // and minimum -300 become maximum 300 and minimum -300.
        maximum = Math.Max(Math.Abs(maximum), Math.Abs(minimum));
        minimum = -maximum;
        Extensions.CalculateScales(ref minimum, ref maximum);
        // The axis starts at 0.0 whatever minimum CalculateScales returned; only its adjusted
        // maximum is applied.
        this.chart.ChartAreas[1].AxisY2.Minimum = 0.0;
        this.chart.ChartAreas[1].AxisY2.Maximum = maximum;
        this.chart.ChartAreas[1].AxisY2.LabelStyle.Format = Extensions.ScaleString(maximum, TextBuilder.ႨႨ(3, 11L, 9, 1133357920), 1);
      }
      else
      {
        // NaN lets the charting library choose the axis bounds automatically when there is nothing
        // to scale.
        this.chart.ChartAreas[1].AxisY2.Minimum = double.NaN;
        this.chart.ChartAreas[1].AxisY2.Maximum = double.NaN;
        this.chart.ChartAreas[1].AxisY2.LabelStyle.Format = TextBuilder.ႨႨ(2, 11L, 11, 1133357921);
      }
    }

    /// <summary>
    /// Widens minimum and maximum with the first Y value of each point from fromIndex to toIndex
    /// inclusive. It leaves them unchanged when nothing is read.
    /// </summary>
    private static void FindValueRange(
      System.Windows.Forms.DataVisualization.Charting.Series series,
      int fromIndex,
      int toIndex,
      ref double minimum,
      ref double maximum)
    {
      // Returns without changes for a null series, one that fails the enabled helper, or one with
      // no points.
      if (series == null || !SecurityImporterBase.IsSeriesEnabled<System.Windows.Forms.DataVisualization.Charting.Series>(series, 825, 821) || ((Collection<System.Windows.Forms.DataVisualization.Charting.DataPoint>) ChartPartControl.GetSeriesPoints<System.Windows.Forms.DataVisualization.Charting.Series>(series, 209, 155)).Count < 1)
        return;
      // Each index is combined with 0 and with the last point index (Count - 1). This keeps
      // out-of-range requests, such as int.MinValue, within the series.
      fromIndex = IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.Max(fromIndex, 0, 854, 876);
      fromIndex = HistoryChartForm.MinimumOf(fromIndex, ((Collection<System.Windows.Forms.DataVisualization.Charting.DataPoint>) ChartPartControl.GetSeriesPoints<System.Windows.Forms.DataVisualization.Charting.Series>(series, 377, 307)).Count - 1, 587, 'ȯ');
      toIndex = IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.Max(toIndex, 0, 85, 111);
      toIndex = HistoryChartForm.MinimumOf(toIndex, ((Collection<System.Windows.Forms.DataVisualization.Charting.DataPoint>) ChartPartControl.GetSeriesPoints<System.Windows.Forms.DataVisualization.Charting.Series>(series, 340, 286)).Count - 1, 262, 'Ţ');
      // If fromIndex ends up greater than toIndex, the loop body never runs and the bounds stay as
      // they were.
      for (int index = fromIndex; index <= toIndex; ++index)
      {
        // Only YValues[0] is considered; any further Y values of a point do not affect the range.
        double value = ((Collection<System.Windows.Forms.DataVisualization.Charting.DataPoint>) ChartPartControl.GetSeriesPoints<System.Windows.Forms.DataVisualization.Charting.Series>(series, 183, 253))[index].YValues[0];
        minimum = Math.Min(minimum, value);
        maximum = Math.Max(maximum, value);
      }
    }
  }
}
