/*
 * Fills two chart areas from a calculation snapshot. Four keyed dictionaries become per-key points
 * in four series, and four scalar values become single points in four more series. Keys found in
 * SeenKeys are highlighted and the other points are faded. The first area's X axis then gets
 * custom labels in the same sorted key order, both Y axes get label formats scaled to their
 * largest value, and the range slider is reset to the full span. ClearChartSeries runs before any
 * points are added, and the finally block calls ResumeChartSeries, RefreshChart and clears isBusy
 * on every exit path.
 */
using calneVo;
using zalneBex;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.UI;
using Nevron.GraphicsCore;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;


namespace PortfolioCharts
{
    internal sealed partial class ExposureChartControl : AbstractPartControl
    {
        private void PopulateCharts(ExposureChartControl.CalculationState m)
        {
            try
            {
                // Returns once disposed without touching the chart host, but the finally block
                // still runs, so the busy flag is reset.
                if (this.IsDisposed)
                {
                    return;
                }
                // If any collection is null, nothing is drawn; the finally block still refreshes
                // and clears the busy flag.
                if (m == null || m.ValuesByKey == null || m.WeightsByKey == null || m.LimitsByKey == null || m.OffsetsByKey == null || m.SeenKeys == null || m.KeyOrder == null)
                {
                    return;
                }
                int counter = 0;
                // Labels from the previous state are cleared first so they don't stack onto the
                // new ones.
                this.chartHost.chart.ChartAreas[0].AxisX.CustomLabels.Clear();
                this.chartHost.chart.ChartAreas[1].AxisX.CustomLabels.Clear();
                this.ClearChartSeries();
                // Each keyed dictionary is sorted by key, so point n in every series lines up with
                // the nth custom label added below.
                foreach (KeyValuePair<string, double> keyValuePair in m.ValuesByKey.OrderBy(k => k.Key))
                {
                    this.CreateDataPoint(this.chartHost.correlationSeries, keyValuePair.Key, keyValuePair.Value);
                }
                foreach (KeyValuePair<string, double> keyValuePair2 in m.WeightsByKey.OrderBy(k => k.Key))
                {
                    this.CreateDataPoint(this.callSeries, keyValuePair2.Key, keyValuePair2.Value);
                }
                foreach (KeyValuePair<string, double> keyValuePair3 in m.LimitsByKey.OrderBy(k => k.Key))
                {
                    this.CreateDataPoint(this.chartHost.varianceSeries, keyValuePair3.Key, keyValuePair3.Value);
                }
                foreach (KeyValuePair<string, double> keyValuePair4 in m.OffsetsByKey.OrderBy(k => k.Key))
                {
                    // Seen keys get a formatted label, a top-to-bottom gradient and alpha 223;
                    // other spread points get alpha 32, so they look faded against the series
                    // colour.
                    bool seen = m.SeenKeys.Contains(keyValuePair4.Key);
                    DataPoint dataPoint = this.CreateDataPoint(this.chartHost.spreadSeries, keyValuePair4.Key, keyValuePair4.Value);
                    if (dataPoint != null && seen)
                    {
                        dataPoint.Label = string.Format(HedgeHistoryPanel.DecodeString(null, 6, 1728778402, 'â'), keyValuePair4.Key.Trim(), keyValuePair4.Value.ToString(string.Empty));
                        dataPoint.BackGradientStyle = GradientStyle.TopBottom;
                        dataPoint.Color = Color.FromArgb(223, this.chartHost.spreadSeries.Color);
                    }
                    else
                    {
                        dataPoint.Color = Color.FromArgb(32, this.chartHost.spreadSeries.Color);
                    }
                }
                // The four scalars become one unlabeled point each; their largest value later sets
                // the Y2 format of the second area.
                this.CreateDataPoint(this.chartHost.trendSeries, string.Empty, m.StartValue);
                this.CreateDataPoint(this.chartHost.signalSeries, string.Empty, m.EndValue);
                this.CreateDataPoint(this.lowerBandSeries, string.Empty, m.StepValue);
                DataPoint scalePoint = this.CreateDataPoint(this.secondarySeries, string.Empty, m.ScaleValue);
                if (scalePoint != null)
                {
                    // The scale point is highlighted when any key at all was seen, not by a
                    // per-key test.
                    if (m.SeenKeys.Count > 0)
                    {
                        scalePoint.Label = string.Format(HedgeSettingsPanel.DecryptString(1272594342, 6, typeof(PortfolioChartControl)), m.ScaleValue.ToString(string.Empty));
                        scalePoint.BackGradientStyle = GradientStyle.TopBottom;
                        scalePoint.Color = Color.FromArgb(223, this.secondarySeries.Color);
                    }
                    else
                    {
                        scalePoint.Color = Color.FromArgb(32, this.secondarySeries.Color);
                    }
                }
                CustomLabel customLabel = null;
                counter = 0;
                foreach (KeyValuePair<string, double> keyValuePair5 in m.ValuesByKey.OrderBy(k => k.Key))
                {
                    string labelText = keyValuePair5.Key.Trim();
                    m.KeyOrder.Add(labelText);
                    // Keys longer than 12 characters are cut to their first 10, trimmed, and given
                    // a fixed suffix; for example, the 17-character "EnergyFuturesLong" becomes
                    // "EnergyFutu" plus the suffix.
                    if (labelText.Length > 12)
                    {
                        labelText = string.Concat(labelText.Substring(0, 10).Trim(), PortfolioWorkspaceControl.LookupStringB('Ú', 7, 864652584));
                    }
                    customLabel = new CustomLabel
                    {
                        ForeColor = this.positiveColor,
                        Text = labelText
                    };
                    counter++;
                    // Point n sits at X position n, so its label spans n-0.5 to n+0.5; the first
                    // key covers 0.5 to 1.5.
                    customLabel.FromPosition = counter - 0.5;
                    customLabel.ToPosition = counter + 0.5;
                    this.chartHost.chart.ChartAreas[0].AxisX.CustomLabels.Add(customLabel);
                }
                // The second area gets a single label at position 1, above its one point per
                // series.
                customLabel = new CustomLabel
                {
                    ForeColor = this.positiveColor,
                    FromPosition = 0.5,
                    ToPosition = 1.5,
                    Text = ItemPickerForm.LookUpString(null, 1379918953, null, 8)
                };
                this.chartHost.chart.ChartAreas[1].AxisX.CustomLabels.Add(customLabel);
                double num = 0.0;
                if (m.ValuesByKey.Count > 0)
                {
                    num = Enumerable.Max(m.ValuesByKey.Values);
                }
                if (m.WeightsByKey.Count > 0)
                {
                    num = Math.Max(num, Enumerable.Max(m.WeightsByKey.Values));
                }
                if (m.LimitsByKey.Count > 0)
                {
                    num = Math.Max(num, Enumerable.Max(m.LimitsByKey.Values));
                }
                if (m.OffsetsByKey.Count > 0)
                {
                    num = Math.Max(num, Enumerable.Max(m.OffsetsByKey.Values));
                }
                // Covers zero or negative maxima and empty dictionaries; for example, if every
                // value is 0, num becomes 1.0 before it is formatted.
                if (num < double.Epsilon)
                {
                    num = 1.0;
                }
                this.chartHost.chart.ChartAreas[0].AxisY.LabelStyle.Format = num.ScaleString(Simulation.DecodeText(0, 692729910, null, 4), 1);
                // num is reused here and now holds the largest of the four scalar values.
                num = Math.Max(m.StartValue, m.EndValue);
                num = Math.Max(num, m.StepValue);
                num = Math.Max(num, m.ScaleValue);
                this.chartHost.chart.ChartAreas[1].AxisY2.LabelStyle.Format = num.ScaleString(Simulation.DecodeText(3, 692729910, null, 4), 1);
                this.chartHost.rangeSlider.Minimum = 0.0;
                // The slider spans 0 to the point count plus one; for example, 5 correlation
                // points give 0 to 6, which leaves half a unit around the first and last labels.
                // The selected range is reset to this whole span.
                this.chartHost.rangeSlider.Maximum = (double)(this.chartHost.correlationSeries.Points.Count + 1);
                this.chartHost.rangeSlider.Range = new NRange1DD(this.chartHost.rangeSlider.Minimum, this.chartHost.rangeSlider.Maximum);
                // Hands over KeyOrder, which holds the trimmed but untruncated keys in sorted
                // order.
                this.pendingLabels.Value = m.KeyOrder;
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the caller sees a normal return.
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                // Runs on every exit, including both early returns and after a logged error.
                this.ResumeChartSeries();
                this.RefreshChart();
                this.isBusy.Value = false;
            }
        }
    }
}
