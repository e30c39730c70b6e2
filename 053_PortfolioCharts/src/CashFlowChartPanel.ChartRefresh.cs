/*
 * Redraws the panel's two chart areas from a ChartModel. It clears both areas' Y2 custom labels
 * and all series points, plots each dated history in date order into its own series, and gives the
 * first area's secondary axis one date label per price entry. It then plots six summary values as
 * single points and derives both areas' label formats from the largest plotted values. It also
 * resets the range slider to span every point. The finally block then resumes the series, rescales
 * the secondary axis and clears chartState.IsUpdating.
 */
namespace PortfolioCharts {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms.DataVisualization.Charting;
    using IxroLio.Portfolio.Views;
    using IxroLio.UI;
    using calneVo;
    using zalneBex;
    using galdaLio;
    using galdaLio.Analysis;
    using galdaLio.Portfolio;
    using beeUI;
    using Nevron.GraphicsCore;
    using Nevron.UI.WinForm.Controls;
    using IxroLio.Portfolio.Resources;
    using IxroLio.Portfolio.Resources.Controls;
    using IxroLio.Portfolio.Resources.Forms;

    internal sealed partial class CashFlowChartPanel : AbstractPartControl {
        private void RefreshCharts(CashFlowChartPanel.ChartModel m) {
            int n;

            // This return comes before the try, so for a null model or a disposed panel the
            // finally block does not run and chartState.IsUpdating is left as it was.
            if (null == m || this.IsDisposed || this.Disposing) {
                return;
            }

            try {
                {
                    n = 0;
                    CustomLabelsCollection customLabelCollection;
                    customLabelCollection = chart.ChartAreas[0].AxisY2.CustomLabels;
                    customLabelCollection.Clear();
                    customLabelCollection = chart.ChartAreas[1].AxisY2.CustomLabels;
                    customLabelCollection.Clear();
                }

                this.ClearAllSeriesPoints();
                // Caption is the format string passed with every history point and used for each
                // axis label's date text, so replacing it must happen before any plotting.
                if (portfolio.GroupingPeriod != PortfolioGroupByPeriod.Month) {
                    m.Caption = Import.DateFormatPattern(null, 2, 375084180, null);
                }

                // With no price entries the second title is shown, the slider collapses to 0..1
                // and nothing else is plotted, even if other histories hold data; the finally
                // block still runs.
                if (m.PriceHistory.Count <= 0) {
                    chart.Titles[1].Visible = true;
                    chartState.RangeSlider.Minimum = 0;
                    chartState.RangeSlider.Maximum = 1;
                    chartState.RangeSlider.Range = new NRange1DD(chartState.RangeSlider.Minimum, chartState.RangeSlider.Maximum);
                    return;
                }

                chart.Titles[1].Visible = false;
                // Sorting by key adds points in time order whatever order the dictionary
                // enumerates in.
                foreach (KeyValuePair<DateTime, double> entry in m.PriceHistory.OrderBy(t => t.Key)) {
                    CreateDataPoint(firstSeries, entry.Key, entry.Value, m.Caption, false);
                }

                foreach (KeyValuePair<DateTime, double> entry in m.GreekHistory.OrderBy(t => t.Key)) {
                    CreateDataPoint(chartState.GreekSeries, entry.Key, entry.Value, m.Caption, false);
                }

                foreach (KeyValuePair<DateTime, double> entry in m.DeltaHistory.OrderBy(t => t.Key)) {
                    CreateDataPoint(thirdSeries, entry.Key, entry.Value, m.Caption, false);
                }

                foreach (KeyValuePair<DateTime, double> entry in m.GammaHistory.OrderBy(t => t.Key)) {
                    CreateDataPoint(chartState.GammaSeries, entry.Key, entry.Value, m.Caption, false);
                }

                foreach (KeyValuePair<DateTime, double> entry in m.VegaHistory.OrderBy(t => t.Key)) {
                    CreateDataPoint(chartState.VegaSeries, entry.Key, entry.Value, m.Caption, true);
                }

                foreach (KeyValuePair<DateTime, double> entry in m.ThetaHistory.OrderBy(t => t.Key)) {
                    CreateDataPoint(chartState.ThetaSeries, entry.Key, entry.Value, m.Caption, true);
                }

                n = 0;
                // Label n spans n-0.5 to n+0.5, matching price points at positions 1..N in date
                // order; with three entries the labels cover 0.5-1.5, 1.5-2.5 and 2.5-3.5.
                foreach (KeyValuePair<DateTime, double> entry in m.PriceHistory.OrderBy(t => t.Key)) {
                    n++;
                    CustomLabel label = new CustomLabel();
                    label.FromPosition = n - 0.5;
                    label.ToPosition = n + 0.5;
                    label.Text = entry.Key.ToString(m.Caption);
                    label.ForeColor = chartState.LabelColor;
                    chart.ChartAreas[0].AxisY2.CustomLabels.Add(label);
                }

                // Each summary value becomes one point at DateTime.MinValue with an empty format;
                // the single label at 0.5-1.5 in the second area sits under them.
                CreateDataPoint(chartState.SumSeries, DateTime.MinValue, m.Sum, string.Empty, false);
                CreateDataPoint(eighthSeries, DateTime.MinValue, m.Minimum, string.Empty, false);
                CreateDataPoint(chartState.MaximumSeries, DateTime.MinValue, m.Maximum, string.Empty, false);
                CreateDataPoint(chartState.AverageSeries, DateTime.MinValue, m.Average, string.Empty, false);
                CreateDataPoint(eleventhSeries, DateTime.MinValue, m.Offset, string.Empty, true);
                CreateDataPoint(secondarySeries, DateTime.MinValue, m.Scale, string.Empty, true);

                CustomLabel summaryLabel = new CustomLabel();
                summaryLabel.FromPosition = 0.5;
                summaryLabel.ToPosition = 1.5;
                summaryLabel.Text = frmHedgeSettings.DecodeString(634196791, 5, 3, 6);
                summaryLabel.ForeColor = chartState.LabelColor;
                chart.ChartAreas[1].AxisY2.CustomLabels.Add(summaryLabel);

                // maxValue starts at 0 and takes the largest price, gamma or theta value; if that
                // is below double.Epsilon (zero, negative or tiny, e.g. all values negative), 1 is
                // used for the format instead.
                double maxValue = default;
                if (m.PriceHistory.Count > 0) {
                    maxValue = m.PriceHistory.Values.Max();
                }

                if (m.GammaHistory.Count > 0) {
                    maxValue = Math.Max(maxValue, m.GammaHistory.Values.Max());
                }

                if (m.ThetaHistory.Count > 0) {
                    maxValue = Math.Max(maxValue, m.ThetaHistory.Values.Max());
                }

                if (maxValue < double.Epsilon) {
                    maxValue = 1;
                }

                {
                    chart.ChartAreas[0].AxisY.LabelStyle.Format = maxValue.ScaleString(TextBuilder.Decode(2, 10L, 8, 1133357921), 1);
                    // The second area's format comes from the largest of Sum, Average and Scale,
                    // with no fallback to 1.
                    maxValue = Math.Max(Math.Max(m.Sum, m.Average), m.Scale);
                    chart.ChartAreas[1].AxisY2.LabelStyle.Format = maxValue.ScaleString(TextBuilder.Decode(5, 15L, 9, 1133357926), 1);
                    chartState.RangeSlider.Minimum = 0;
                    // With 12 price points the slider runs 0..13, enclosing every label span from
                    // 0.5 to 12.5.
                    chartState.RangeSlider.Maximum = firstSeries.Points.Count + 1;
                    chartState.RangeSlider.Range = new NRange1DD(chartState.RangeSlider.Minimum, chartState.RangeSlider.Maximum);
                }
            } catch (Exception ex) {
                // Errors are logged and not rethrown, so the chart may be left partly filled.
                Logger.Iceberg.Error(ex);
            } finally {
                // Runs on success, on the empty-history return and after a logged error.
                this.ResumeAllSeries();
                UpdateSecondaryAxisScale();
                chartState.IsUpdating.Value = false;
            }
        }
    }
}
