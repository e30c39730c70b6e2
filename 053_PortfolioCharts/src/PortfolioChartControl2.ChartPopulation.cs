/*
 * Fills a two-area chart from a ChartState snapshot. The call, put, net and open-interest values,
 * each keyed by date, become date-ordered points in four series, while Baseline, RangeMinimum,
 * RangeMaximum and StepSize become single points. Old custom X labels and series are cleared
 * first. New X labels are then laid out from the call-exposure dates, Y label formats are scaled
 * to the largest values, and the range slider is sized to the point count. An empty call-exposure
 * set instead shows chart title 1 and collapses the slider, and a finally block resumes series
 * updates, refreshes axes and clears chartHost.IsUpdating.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Portfolio;
using IxroLio.Portfolio.Import;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;

namespace PortfolioCharts {
    internal sealed partial class PortfolioChartControl2 : IxroLio.UI.AbstractPartControl {
        /// <summary>
        /// Rebuilds all chart content from state; exceptions raised in the body are caught and
        /// logged rather than passed to the caller.
        /// </summary>
        private void PopulateCharts(PortfolioChartControl2.ChartState state) {
            try {
                // Two checks on this control end the method before any chart access; since the
                // return sits inside try, the finally block still runs.
                if (CashFlowSettingsPanel.IsControlDisposed<Control>(this, 542, 598)) return;
                if (PortfolioHistoryForm.IsControlDisposing<Control>(this, 'ȑ', 584)) return;
                // A null state or any null collection means nothing is drawn; empty but non-null
                // collections are allowed and handled below.
                if (state == null || state.CallExposureByDate == null || state.PutExposureByDate == null || state.NetExposureByDate == null || state.OpenInterestByDate == null || state.ExpiryDates == null) return;

                ((Collection<CustomLabel>)SimulationOptions.GetCustomLabels<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(((Collection<ChartArea>)SuspendedStrategyPair.GetChartAreas<Chart>(chartHost.Chart, 'ͫ', '̿'))[0], 'ɭ', 537), 595, 591)).Clear();
                ((Collection<CustomLabel>)SimulationOptions.GetCustomLabels<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(((Collection<ChartArea>)SuspendedStrategyPair.GetChartAreas<Chart>(chartHost.Chart, 'ɭ', 'ȹ'))[1], 'Ƚ', 585), 863, 835)).Clear();
                ResetSeries();
                // For any grouping period other than Month, state.Title is overwritten on the
                // caller's object with a cached text; state.Title is passed to every
                // CreateDataPoint call and to FormatDate for the axis labels, so this changes them
                // all.
                if (PortfolioRecord.GetGroupingPeriod<PortfolioData>(portfolio, 366, 'Ĳ') != PortfolioGroupByPeriod.Month)
                    state.Title = IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(4, 1365469642, typeof(PortfolioSettingsForm));

                // Only the call-exposure count decides whether anything is plotted: when it is
                // empty, put, net and open-interest data are ignored, and chart title 1 is shown
                // in the else branch instead of hidden here.
                if (state.CallExposureByDate.Count > 0) {
                    PortfolioMarginsSettingsControl.SetTitleVisible<Title>(((Collection<Title>)IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.GetChartTitles<Chart>(chartHost.Chart, 727, 688))[1], false, 'Ț', 636);

                    // Each dictionary is sorted by date before plotting, so points enter their
                    // series in ascending date order whatever the dictionary's own order.
                    foreach (KeyValuePair<DateTime, double> pair in state.CallExposureByDate.OrderBy(p => p.Key))
                        CreateDataPoint(baseSeries, pair.Key, pair.Value, state.Title, ItemPickerForm.LookUpString(null, 1379919053, null, 0));

                    foreach (KeyValuePair<DateTime, double> pair in state.PutExposureByDate.OrderBy(p => p.Key))
                        CreateDataPoint(chartHost.PutSeries, pair.Key, pair.Value, state.Title, ItemPickerForm.LookUpString(null, 1379919051, null, 6));

                    foreach (KeyValuePair<DateTime, double> pair in state.NetExposureByDate.OrderBy(p => p.Key))
                        CreateDataPoint(secondarySeries, pair.Key, pair.Value, state.Title, ItemPickerForm.LookUpString(null, 1379919048, null, 5));

                    // Open-interest points whose date also appears in ExpiryDates get a looked-up
                    // label text and a top-to-bottom gradient built from two colours derived from
                    // tertiarySeries' point colour; other dates get empty text.
                    foreach (KeyValuePair<DateTime, double> pair in state.OpenInterestByDate.OrderBy(p => p.Key)) {
                        bool isExpiry = state.ExpiryDates.Contains(pair.Key);
                        string text = isExpiry ? PortfolioWorkspaceControl.LookupStringB('¥', 4, 864653031) : string.Empty;
                        DataPointCustomProperties point = CreateDataPoint(tertiarySeries, pair.Key, pair.Value, state.Title, text);
                        // The non-short-circuiting & evaluates both sides, and the styling runs
                        // only when CreateDataPoint returned an actual DataPoint on an expiry
                        // date.
                        if (point is DataPoint & isExpiry) {
                            PortfolioHistoryForm.SetPointGradientStyle<DataPointCustomProperties>(point as DataPoint, GradientStyle.TopBottom, 'ɧ', 'ɳ');
                            ItemPickerForm.SetColors<DataPointCustomProperties>(point as DataPoint, CashFlowSettingsPanel.MakeColor(223, PortfolioChartPart.GetPointColor<DataPointCustomProperties>(tertiarySeries, 'ƶ', 483), 772, 880), 833, 854);
                            ItemPickerForm.SetColors<DataPointCustomProperties>(point as DataPoint, CashFlowSettingsPanel.MakeColor(32, PortfolioChartPart.GetPointColor<DataPointCustomProperties>(tertiarySeries, '\u0090', 197), 159, 235), 819, 810);
                        }
                    }

                    // Each of these three series gets exactly one point at DateTime.MinValue,
                    // holding a single value rather than a series over dates.
                    CreateDataPoint(overlaySeries, DateTime.MinValue, state.Baseline, string.Empty, ItemPickerForm.LookUpString(null, 1379919050, null, 7));
                    CreateDataPoint(limitSeries, DateTime.MinValue, state.RangeMinimum, string.Empty, ItemPickerForm.LookUpString(null, 1379919050, null, 7));
                    CreateDataPoint(senarySeries, DateTime.MinValue, state.RangeMaximum, string.Empty, ItemPickerForm.LookUpString(null, 1379919051, null, 6));
                    // The StepSize point is added only when at least one expiry date exists; its
                    // text is a template text filled with StepSize as formatted by
                    // CsvImport.FormatNumber, and it gets the same gradient treatment as expiry
                    // points.
                    if (state.ExpiryDates.Count > 0) {
                        var summaryPoint = CreateDataPoint(chartHost.SummarySeries, DateTime.MinValue, state.StepSize, string.Empty, ItemPickerForm.LookUpString(null, 1379919053, null, 0));
                        if (summaryPoint as DataPoint != null) {
                            PortfolioPanel.SetDataPointText<DataPointCustomProperties, string>(summaryPoint as DataPoint, StateCodeAttribute.FormatText<object, string>(HedgeSettingsPanel.DecryptString(1272594342, 6, typeof(IxroLio.Portfolio.Simulation.Views.ctlSimulationSummary)), CsvImport.FormatNumber<string>(state.StepSize, string.Empty, 863, 862), 'ʞ', 'ʰ'), '\u008D', 201);
                            PortfolioHistoryForm.SetPointGradientStyle<DataPointCustomProperties>(summaryPoint as DataPoint, GradientStyle.TopBottom, '¸', '¬');
                            ItemPickerForm.SetColors<DataPointCustomProperties>(summaryPoint as DataPoint, CashFlowSettingsPanel.MakeColor(223, PortfolioChartPart.GetPointColor<DataPointCustomProperties>(chartHost.SummarySeries, 'ľ', 363), 887, 771), 737, 758);
                            ItemPickerForm.SetColors<DataPointCustomProperties>(summaryPoint as DataPoint, CashFlowSettingsPanel.MakeColor(32, PortfolioChartPart.GetPointColor<DataPointCustomProperties>(chartHost.SummarySeries, 'Î', 155), 573, 585), 18, 11);
                        }
                    }

                    // X labels follow the call-exposure dates only, in the same sorted order as
                    // the points; index is incremented before use, so the nth date (counting from
                    // 1) spans n-0.5 to n+0.5, e.g. the third date covers 2.5 to 3.5.
                    int index = 0;
                    foreach (KeyValuePair<DateTime, double> pair in state.CallExposureByDate.OrderBy(p => p.Key)) {
                        CustomLabel label = new CustomLabel();
                        GallalorImportPhysical.SetForeColor<CustomLabel>(label, accentColor, 794, 888);
                        DateTime date = pair.Key;
                        PortfolioChartControl3.SetLabelText<CustomLabel, string>(label, PortfolioWorkspaceControl.FormatDate<string>(ref date, state.Title, 'Ͳ', 844), 625, 560);
                        index++;
                        HistogramSettingsView.SetLabelFromPosition<CustomLabel>(label, index - 0.5, 'Ȃ', 564);
                        GallalorImportPhysical.SetLabelToPosition<CustomLabel>(label, index + 0.5, 654, '˽');
                        ((Collection<CustomLabel>)SimulationOptions.GetCustomLabels<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(((Collection<ChartArea>)SuspendedStrategyPair.GetChartAreas<Chart>(chartHost.Chart, 'ȸ', 'ɬ'))[0], '±', 197), 40, 52)).Add(label);
                    }

                    // One fixed label on the second area's X axis spans 0.5 to 1.5, centred on
                    // position 1.
                    CustomLabel summaryLabel = new CustomLabel();
                    GallalorImportPhysical.SetForeColor<CustomLabel>(summaryLabel, accentColor, 166, 196);
                    HistogramSettingsView.SetLabelFromPosition<CustomLabel>(summaryLabel, 0.5, 'β', 900);
                    GallalorImportPhysical.SetLabelToPosition<CustomLabel>(summaryLabel, 1.5, 413, 'Ǯ');
                    PortfolioChartControl3.SetLabelText<CustomLabel, string>(summaryLabel, ItemPickerForm.LookUpString(null, 1379918947, null, 2), 883, 818);
                    ((Collection<CustomLabel>)SimulationOptions.GetCustomLabels<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(((Collection<ChartArea>)SuspendedStrategyPair.GetChartAreas<Chart>(chartHost.Chart, '+', '\u007F'))[1], 'ù', 141), 416, 444)).Add(summaryLabel);

                    // maxValue starts at 0 and takes the largest value across the four
                    // dictionaries, skipping empty ones because Enumerable.Max throws on an empty
                    // sequence.
                    double maxValue = 0.0;
                    if (state.CallExposureByDate.Count > 0) maxValue = state.CallExposureByDate.Values.Max();
                    if (state.PutExposureByDate.Count > 0) maxValue = PortfolioSettingsControl.MaxValue(maxValue, state.PutExposureByDate.Values.Max(), '·', '\u00A0');
                    if (state.NetExposureByDate.Count > 0) maxValue = PortfolioSettingsControl.MaxValue(maxValue, state.NetExposureByDate.Values.Max(), '϶', 'ϡ');
                    if (state.OpenInterestByDate.Count > 0) maxValue = Math.Max(maxValue, state.OpenInterestByDate.Values.Max());
                    // If every value is zero or negative, maxValue stays below double.Epsilon and
                    // becomes 1.0, so ScaleString receives a positive magnitude; e.g. all values 0
                    // give 1.0.
                    if (maxValue < double.Epsilon) maxValue = 1.0;
                    chartHost.Chart.ChartAreas[0].AxisY.LabelStyle.Format = calneVo.Extensions.ScaleString(maxValue, IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(24, 692729908, null, 6), 1);
                    // The second area's format is scaled from the largest of Baseline,
                    // RangeMinimum, RangeMaximum and StepSize; this value gets no 1.0 fallback.
                    maxValue = Math.Max(state.Baseline, state.RangeMinimum);
                    maxValue = Math.Max(maxValue, state.RangeMaximum);
                    maxValue = Math.Max(maxValue, state.StepSize);
                    // After this format is set, the range slider is given a span of 0 to the
                    // baseSeries point count plus one, with its full range selected, e.g. 12
                    // points give 0 to 13.
                    chartHost.Chart.ChartAreas[1].AxisY2.LabelStyle.Format = calneVo.Extensions.ScaleString(maxValue, IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(4, 692729906, null, 0), 1);

                    ((NRangeSlider)rangeSlider).Minimum = 0.0;
                    ((NRangeSlider)rangeSlider).Maximum = (double)(baseSeries.Points.Count + 1);
                    ((NRangeSlider)rangeSlider).Range = new NRange1DD(((NRangeSlider)rangeSlider).Minimum, ((NRangeSlider)rangeSlider).Maximum);
                } else {
                    // With no call exposure, title 1 is shown and the slider collapses to the
                    // fixed span 0 to 1, fully selected.
                    chartHost.Chart.Titles[1].Visible = true;
                    ((NRangeSlider)rangeSlider).Minimum = 0.0;
                    ((NRangeSlider)rangeSlider).Maximum = 1.0;
                    ((NRangeSlider)rangeSlider).Range = new NRange1DD(((NRangeSlider)rangeSlider).Minimum, ((NRangeSlider)rangeSlider).Maximum);
                }
            } catch (Exception ex) {
                // Logging instead of rethrowing means a partly filled chart can remain visible
                // after a failure.
                zalneBex.Logger.Iceberg.Error(ex);
            } finally {
                // These steps run on every exit, including the early returns and a logged
                // exception, so updates resume and chartHost.IsUpdating is cleared even when
                // nothing was drawn.
                ResumeSeriesUpdates();
                RefreshAxes();
                chartHost.IsUpdating.Value = false;
            }
        }
    }
}
