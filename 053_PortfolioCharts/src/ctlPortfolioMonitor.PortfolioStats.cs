/*
 * Redraws the portfolio chart from a prepared ChartState. It clears old labels and series, then
 * plots each period's values into its own series in key order. It then places the summary figures
 * on the second chart area and sets the axis label formats and the range slider to fit the data.
 * Once inside the try block, the finally steps resume series updates, rescale the secondary axis
 * and clear the busy flag, even after the empty-data return or an exception.
 */
#pragma warning disable 1591
namespace PortfolioCharts
{
    using System;
    using System.Linq;
    using System.Windows.Forms.DataVisualization.Charting;
    using calneVo;
    using zalneBex;
    using galdaLio;
    using Nevron.GraphicsCore;

    internal sealed partial class SeriesPartControl
    {
        private void RefreshChart(SeriesPartControl.ChartState state)
        {
            // A null state or a disposed control returns before the try block, so the finally
            // steps do not run in that case.
            if (state == null || IsDisposed || Disposing)
            {
                return;
            }

            try
            {
                //clear labels

                chart.ChartAreas[0].AxisX.CustomLabels.Clear();
                chart.ChartAreas[1].AxisX.CustomLabels.Clear();

                // Labels and series are cleared first so a refresh does not stack new points or
                // labels onto the previous ones.
                ClearSeries();

                // The caption is later used as the date format string for point captions and axis
                // labels, so changing it here changes how every date is printed.
                if (portfolioData.GroupingPeriod != galdaLio.Portfolio.PortfolioGroupByPeriod.Day)
                {
                    state.Caption = BloombergRateRow.DecodeString(1526011336, null, 0, typeof(PortfolioPartControl));
                }

                // With no daily data the slider gets a valid 0 to 1 range, and the return still
                // passes through the finally block.
                if (state.DailyValues.Count <= 0)
                {
                    chart.Titles[1].Visible = true;
                    bindings.rangeSlider.Minimum = 0;
                    bindings.rangeSlider.Maximum = 1;
                    bindings.rangeSlider.Range = new NRange1DD(bindings.rangeSlider.Minimum, bindings.rangeSlider.Maximum);
                    return;
                }

                chart.Titles[1].Visible = false;

                // Ordering by key plots points chronologically whatever order the dictionary holds
                // them in.
                foreach (var point in state.DailyValues.OrderBy(x => x.Key))
                {
                    CreateDataPoint(bindings.PrimarySeries, point.Key, point.Value, state.Caption, false);
                }

                foreach (var point in state.WeeklyValues.OrderBy(x => x.Key))
                {
                    CreateDataPoint(bindings.SecondarySeries, point.Key, point.Value, state.Caption, false);
                }

                foreach (var point in state.MonthlyValues.OrderBy(x => x.Key))
                {
                    CreateDataPoint(bindings.TertiarySeries, point.Key, point.Value, state.Caption, false);
                }

                foreach (var point in state.QuarterlyValues.OrderBy(x => x.Key))
                {
                    CreateDataPoint(PrimarySeries, point.Key, point.Value, state.Caption, false);
                }

                foreach (var point in state.YearlyValues.OrderBy(x => x.Key))
                {
                    CreateDataPoint(bindings.QuaternarySeries, point.Key, point.Value, state.Caption, true);
                }

                foreach (var point in state.CumulativeValues.OrderBy(x => x.Key))
                {
                    CreateDataPoint(SecondarySeries, point.Key, point.Value, state.Caption, true);
                }

                // Index starts at 1 and each label spans one unit around it, so three daily values
                // give labels over 0.5–1.5, 1.5–2.5 and 2.5–3.5.
                int index = 0;
                foreach (var xy in state.DailyValues.OrderBy(x => x.Key))
                {
                    index++;
                    CustomLabel label = new CustomLabel
                    {
                        FromPosition = index - 0.5,
                        ToPosition = index + 0.5,
                        Text = xy.Key.ToString(state.Caption),
                        ForeColor = PrimaryForeColor
                    };

                    chart.ChartAreas[0].AxisX.CustomLabels.Add(label);
                }

                // Each summary figure becomes a single point at DateTime.MinValue with an empty
                // caption.
                CreateDataPoint(bindings.QuinarySeries, DateTime.MinValue, state.Minimum, string.Empty, false);
                CreateDataPoint(spreadSeries, DateTime.MinValue, state.Maximum, string.Empty, false);
                CreateDataPoint(bindings.SenarySeries, DateTime.MinValue, state.Total, string.Empty, false);
                CreateDataPoint(deltaSeries, DateTime.MinValue, state.Offset, string.Empty, false);
                CreateDataPoint(gammaSeries, DateTime.MinValue, state.Scale, string.Empty, true);
                CreateDataPoint(vegaSeries, DateTime.MinValue, state.Step, string.Empty, true);

                // One label covers 0.5–1.5, centred on the first position of the second area.
                CustomLabel summaryLabel = new CustomLabel
                {
                    FromPosition = 0.5,
                    ToPosition = 1.5,
                    Text = ColorReader.DecodeText(512694283, 7L, 1, 3),
                    ForeColor = PrimaryForeColor
                };
                chart.ChartAreas[1].AxisX.CustomLabels.Add(summaryLabel);

                // Only daily, quarterly and cumulative values set the primary axis format; for
                // example, a daily maximum of 1200 and a cumulative maximum of 5000 give 5000.
                double maxValue = 0;
                if (state.DailyValues.Count > 0)
                {
                    maxValue = state.DailyValues.Values.Max();
                }

                if (state.QuarterlyValues.Count > 0)
                {
                    maxValue = Math.Max(maxValue, state.QuarterlyValues.Values.Max());
                }

                if (state.CumulativeValues.Count > 0)
                {
                    maxValue = Math.Max(maxValue, state.CumulativeValues.Values.Max());
                }

                // If every value is zero or negative, the maximum is forced to 1 so ScaleString
                // gets a positive value.
                if (maxValue < double.Epsilon)
                {
                    maxValue = 1;
                }

                chart.ChartAreas[0].AxisY.LabelStyle.Format = maxValue.ScaleString(ColorReader.DecodeTypedText(typeof(AlertsPartControl.AlertGridPanel.ItemHolder3), 8, 1, 1164518480));

                // The secondary axis format depends only on Minimum, Offset and Step.
                maxValue = Math.Max(Math.Max(state.Minimum, state.Offset), state.Step);
                chart.ChartAreas[1].AxisY2.LabelStyle.Format = maxValue.ScaleString(ColorReader.DecodeTypedText(typeof(PortfolioHistogramControl.StrategyValueClosure), 3, 5, 1164518484));

                bindings.rangeSlider.Minimum = 0;
                // The range is point count plus one, so three points give 0 to 4, leaving a margin
                // around the labels spanning 0.5 to 3.5.
                bindings.rangeSlider.Maximum = bindings.PrimarySeries.Points.Count + 1;
                bindings.rangeSlider.Range = new NRange1DD(bindings.rangeSlider.Minimum, bindings.rangeSlider.Maximum);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so the chart may stay partly filled.
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                ResumeSeriesUpdates();
                UpdateSecondaryAxisScale();
                bindings.isBusy.Value = false;
            }
        }
    }
}
