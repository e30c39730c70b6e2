using System;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using Nevron.GraphicsCore;

namespace PortfolioCharts
{
    // The redraw CashFlowChartControl's WndProc calls with the state
    // ExposureCalculator hands over, which no file holds; as the twin CashFlowChartPart.RefreshChart, the six date maps go
    // to the six bar series and the six totals to their line series (in the order the constructor pairs them). The
    // twin's total label and axis formats are hidden texts and stay out.
    internal sealed partial class CashFlowChartControl
    {
        private void RefreshPortfolioCharts(ChartExportState m)
        {
            if (m == null || IsDisposed || Disposing)
                return;
            try
            {
                chart.ChartAreas[0].AxisX.CustomLabels.Clear();
                chart.ChartAreas[1].AxisX.CustomLabels.Clear();
                ClearAllSeries();
                if (m.Samples.Count <= 0)
                {
                    chart.Titles[1].Visible = true;
                    rangeSlider.Minimum = 0d;
                    rangeSlider.Maximum = 1d;
                    rangeSlider.Range = new NRange1DD(rangeSlider.Minimum, rangeSlider.Maximum);
                    return;
                }
                chart.Titles[1].Visible = false;
                foreach (var kvp in m.Samples.OrderBy(_ => _.Key))
                    BuildDataPoint(chartData.ForecastSeries, kvp.Key, kvp.Value, m.Tag, false);
                foreach (var kvp in m.Buckets.OrderBy(_ => _.Key))
                    BuildDataPoint(callSeries, kvp.Key, kvp.Value, m.Tag, false);
                foreach (var kvp in m.Pending.OrderBy(_ => _.Key))
                    BuildDataPoint(chartData.ProfitSeries, kvp.Key, kvp.Value, m.Tag, false);
                foreach (var kvp in m.History.OrderBy(_ => _.Key))
                    BuildDataPoint(chartSeries, kvp.Key, kvp.Value, m.Tag, false);
                foreach (var kvp in m.Snapshots.OrderBy(_ => _.Key))
                    BuildDataPoint(netSeries, kvp.Key, kvp.Value, m.Tag, true);
                foreach (var kvp in m.Ticks.OrderBy(_ => _.Key))
                    BuildDataPoint(cashFlowSeries, kvp.Key, kvp.Value, m.Tag, true);

                // Labels are centred on whole positions starting at 1.
                var counter = 0;
                foreach (var kvp in m.Samples.OrderBy(_ => _.Key))
                {
                    counter++;
                    chart.ChartAreas[0].AxisX.CustomLabels.Add(new CustomLabel { FromPosition = counter - 0.5, ToPosition = counter + 0.5, Text = kvp.Key.ToString(m.Tag), ForeColor = positiveColor });
                }

                BuildDataPoint(strikeSeries, DateTime.MinValue, m.Offset, string.Empty, false);
                BuildDataPoint(expirySeries, DateTime.MinValue, m.Scale, string.Empty, false);
                BuildDataPoint(chartData.LossSeries, DateTime.MinValue, m.Threshold, string.Empty, false);
                BuildDataPoint(priceLineSeries, DateTime.MinValue, m.Weight, string.Empty, false);
                BuildDataPoint(chartData.BreakEvenSeries, DateTime.MinValue, m.Bias, string.Empty, true);
                BuildDataPoint(chartData.StrikeSeries, DateTime.MinValue, m.Limit, string.Empty, true);

                rangeSlider.Minimum = 0d;
                rangeSlider.Maximum = chartData.ForecastSeries.Points.Count + 1;
                rangeSlider.Range = new NRange1DD(rangeSlider.Minimum, rangeSlider.Maximum);
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
            finally
            {
                ResumeAllSeries();
                RefreshAxisScales();
                isRedrawing.Value = false;
            }
        }
    }
}
