/*
 * Fills a two-area chart from a ChartDataState: the per-key dictionaries become points in four
 * series of the first area, the four aggregate values become single points in the second, and both
 * areas get fresh custom X labels and a Y label format scaled to their largest value. Series
 * updates are suspended while points are added, and the finally block resumes them, rescales the
 * axes and clears redrawGate, whether the method succeeds, returns early or throws. It finishes by
 * resetting the range slider to cover every category and publishing the collected key order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using zalneBex;
using DevComponents.DotNetBar.Metro.ColorTables;
using Nevron.GraphicsCore;
using IxroLio.Payoff;
using IxroLio.Portfolio.Import;
using IxroLio.UI;
using IxroLio.Portfolio.Resources.Controls;

namespace PortfolioCharts
{
	internal sealed partial class PortfolioChartControl : AbstractPartControl
	{
        private void PopulateHistogram(ChartDataState state)
        {
            try
            {
                // A return here still runs the finally block, so the axes are rescaled and
                // redrawGate is cleared even though nothing is drawn.
                if (PieChartSettingsPanel.TryFocusControl<Control>(this, 714, 670))
                {
                    return;
                }
                // Every collection is needed below, so one null member stops the whole population
                // instead of drawing a partial chart.
                if (state == null || state.ValuesByKey == null || state.XValues == null || state.YValues == null
                    || state.Weights == null || state.SeenKeys == null || state.KeyOrder == null)
                {
                    return;
                }

                // Old labels are cleared first because labels are only ever added below, and a
                // second call would otherwise stack them.
                chartHost.Chart.ChartAreas[0].AxisX.CustomLabels.Clear();
                chartHost.Chart.ChartAreas[1].AxisX.CustomLabels.Clear();
                SuspendSeriesUpdates();

                MetroColorGeneratorParameters colorParameters = PortfolioChartControl2.GetMetroColorParameters('\u030C', 855);
                SuspendedContextPair.GetColorLuminance(PortfolioColorSettingsControl.GetCanvasColor(ref colorParameters, 567, '\u0254'), '\u017E', 307);

                // Every dictionary is enumerated in key order, so each series lists its points in
                // sorted-key order and the labels added later follow the same order as
                // ValueSeries.
                foreach (KeyValuePair<string, double> item2 in state.ValuesByKey.OrderBy((KeyValuePair<string, double> item) => item.Key))
                {
                    BuildDataPoint(chartHost.ValueSeries, item2.Key, item2.Value);
                }
                foreach (KeyValuePair<string, double> item3 in from item in state.XValues
                                                               orderby item.Key
                                                               select item)
                {
                    BuildDataPoint(primarySeries, item3.Key, item3.Value);
                }
                foreach (KeyValuePair<string, double> item4 in from item in state.YValues
                                                               orderby item.Key
                                                               select item)
                {
                    BuildDataPoint(ReferenceSeries, item4.Key, item4.Value);
                }
                foreach (KeyValuePair<string, double> item5 in from item in state.Weights
                                                               orderby item.Key
                                                               select item)
                {
                    // Only weight points whose key was seen, and for which BuildDataPoint returned
                    // a DataPoint, get the tooltip, gradient and colours; the rest keep the series
                    // defaults.
                    bool isUnderlying = state.SeenKeys.Contains(item5.Key);
                    DataPointCustomProperties point = BuildDataPoint(chartHost.WeightSeries, item5.Key, item5.Value);
                    if (!(point is DataPoint && isUnderlying))
                    {
                        continue;
                    }
                    SecurityFactory.SetDataPointToolTip<string, DataPointCustomProperties>((DataPoint)point, PortfolioSettingsPanel3.FormatText<string, object, object>(ChartPartControl2.DecodeString(8, 1813049398, typeof(ctlGreeksHistogram), 5L), BloombergImportForm.NormalizeText<string>(item5.Key, 139, 137), GallalorImport.ToDisplayString<string>(item5.Value, string.Empty, 166, 235), 154, 201), 109, 'y');
                    TextDecoder.SetBackGradientStyle<DataPointCustomProperties>((DataPoint)point, GradientStyle.TopBottom, 553, 614);
                    SimulationSettingsPanel.SetPointColors<DataPointCustomProperties>((DataPoint)point, PieChartSettingsPanel.MakeColor(223, PortfolioSettingsPanel2.GetCustomPointColor<DataPointCustomProperties>(chartHost.WeightSeries, 370, '\u013D'), 937, 988), 735, '\u0283');
                    PortfolioChartControl2.ApplySecondaryColor<DataPointCustomProperties>(point as DataPoint, PieChartSettingsPanel.MakeColor(32, PortfolioSettingsPanel2.GetCustomPointColor<DataPointCustomProperties>(chartHost.WeightSeries, 446, '\u01F1'), 520, 637), 324, 371);
                }
                // Each aggregate becomes a single unlabelled point in its own series, so the
                // second area holds exactly one category.
                BuildDataPoint(CurveSeries, string.Empty, state.Minimum);
                BuildDataPoint(BandSeries, string.Empty, state.Maximum);
                BuildDataPoint(marketSeries, string.Empty, state.Sum);
                DataPointCustomProperties dataPointCtlVega = BuildDataPoint(chartHost.MeanSeries, string.Empty, state.Mean);
                // The mean point is styled and given a tooltip only when at least one key was
                // seen.
                if (dataPointCtlVega is DataPoint && state.SeenKeys.Count > 0)
                {
                    SecurityFactory.SetDataPointToolTip<string, DataPointCustomProperties>(dataPointCtlVega as DataPoint, CsvImport.FormatWith<string, object>(TextDecoder.LookupString(1020529078, 9, 4), GallalorImport.ToDisplayString<string>(state.Mean, string.Empty, 308, 377), '\u02B1', '\u02F0'), 203, '\u00DF');
                    TextDecoder.SetBackGradientStyle<DataPointCustomProperties>((DataPoint)dataPointCtlVega, GradientStyle.TopBottom, 90, 21);
                    SimulationSettingsPanel.SetPointColors<DataPointCustomProperties>((DataPoint)dataPointCtlVega, PieChartSettingsPanel.MakeColor(223, PortfolioSettingsPanel2.GetCustomPointColor<DataPointCustomProperties>(chartHost.MeanSeries, 324, '\u010B'), 862, 811), 832, '\u031C');
                    PortfolioChartControl2.ApplySecondaryColor<DataPointCustomProperties>((DataPoint)dataPointCtlVega, PieChartSettingsPanel.MakeColor(32, PortfolioSettingsPanel2.GetCustomPointColor<DataPointCustomProperties>(chartHost.MeanSeries, 342, '\u0119'), 115, 6), 906, 957);
                }
                CustomLabel customLabel = null;
                int num = 0;
                // The same ordering as ValueSeries is repeated so that label n lines up with the
                // n-th value point.
                foreach (KeyValuePair<string, double> item6 in from item in state.ValuesByKey
                                                               orderby item.Key
                                                               select item)
                {
                    string maturityRange = BloombergImportForm.NormalizeText<string>(item6.Key, 493, 495);
                    // The normalized key is appended before any shortening, so KeyOrder keeps full
                    // keys; the list is not cleared here, so it grows with each call.
                    state.KeyOrder.Add(maturityRange);
                    // Keys longer than 12 characters are rebuilt from a substring taken with start
                    // 0 and length 10, joined with a resource text, to keep axis labels short.
                    if (OptionPanelState.GetLengthOrDefault<string>(maturityRange, 677, 647) > 12)
                    {
                        maturityRange = CorrelationSettingsControl.BuildFileName<string, string>(BloombergImportForm.NormalizeText<string>(ChartPartControl4.ExtractSubstring<string>(maturityRange, 0, 10, 704, '\u0298'), 615, 613), ChartElementHelper.GetResourceString(1, 1, typeof(ctlStrategiesQuickAlerts), 27350169), '\u001F', '4');
                    }
                    customLabel = new CustomLabel { ForeColor = gridColor, Text = maturityRange };
                    // Labels are centred on whole positions starting at 1: the first spans 0.5 to
                    // 1.5, the third spans 2.5 to 3.5.
                    num++;
                    customLabel.FromPosition = num - 0.5;
                    customLabel.ToPosition = num + 0.5;
                    chartHost.Chart.ChartAreas[0].AxisX.CustomLabels.Add(customLabel);
                }
                // The second area has a single category, so one label covering 0.5 to 1.5 spans
                // all of it.
                customLabel = new CustomLabel
                {
                    ForeColor = gridColor,
                    FromPosition = 0.5,
                    ToPosition = 1.5,
                    Text = ctlGreeksHistogram.GetResourceText(null, 1713409625, 11, 3)
                };
                chartHost.Chart.ChartAreas[1].AxisX.CustomLabels.Add(customLabel);

                // The scale starts at 0 and takes the largest value over the four dictionaries,
                // skipping empty ones; with values {3.2, 7.5} and {2.0} it becomes 7.5.
                double num2 = 0.0;
                num2 = (state.ValuesByKey.Any() ? Enumerable.Max(state.ValuesByKey.Values) : num2);
                num2 = Math.Max(num2, (state.XValues.Any() ? Enumerable.Max(state.XValues.Values) : num2));
                num2 = Math.Max(num2, (state.YValues.Any() ? Enumerable.Max(state.YValues.Values) : num2));
                num2 = Math.Max(num2, (state.Weights.Any() ? Enumerable.Max(state.Weights.Values) : num2));
                // Empty or non-positive data leaves the scale at 0, so it is forced to 1 to give
                // the format helper a positive value.
                if (num2 < double.Epsilon)
                {
                    num2 = 1.0;
                }
                chartHost.Chart.ChartAreas[0].AxisY.LabelStyle.Format = calneVo.Extensions.ScaleString(num2, ctlGreeksHistogram.GetResourceText(null, 1713409553, 3, 2));
                // The second area is scaled only by the four aggregates, and unlike the first area
                // has no floor of 1.
                num2 = Math.Max(state.Minimum, state.Maximum);
                num2 = Math.Max(num2, state.Sum);
                num2 = Math.Max(num2, state.Mean);
                chartHost.Chart.ChartAreas[1].AxisY2.LabelStyle.Format = calneVo.Extensions.ScaleString(num2, ctlGreeksHistogram.GetResourceText(null, 1713409554, 1, 1));
                chartHost.RangeSlider.Minimum = 0.0;
                // The slider runs one past the point count so the last label's right edge fits:
                // with 5 points the range is 0 to 6, covering labels from 0.5 to 5.5.
                chartHost.RangeSlider.Maximum = chartHost.ValueSeries.Points.Count + 1;
                // Resetting the range to the full extent shows every category after a
                // repopulation.
                chartHost.RangeSlider.Range = new NRange1DD(chartHost.RangeSlider.Minimum, chartHost.RangeSlider.Maximum);
                chartHost.CategoryKeys.Value = state.KeyOrder;
            }
            catch (Exception e)
            {
                // Exceptions are logged and swallowed, so any points already added stay on the
                // chart.
                Logger.Iceberg.Error(e);
            }
            finally
            {
                // Always runs, so the updates are resumed and the axes rescaled on success, early
                // return or failure.
                ResumeSeriesUpdates();
                RescaleAxes();
                redrawGate.Value = false;
            }
        }
    }
}
