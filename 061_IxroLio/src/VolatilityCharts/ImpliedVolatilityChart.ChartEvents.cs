/*
 * Handles three events of the implied volatility chart. When the range slider moves, it works out
 * Y bounds for three groups of series over the selected point indexes through GetMinMax, stores
 * them in a ChartSnapshot in pendingState, then posts window message 0x402 to HWND. Mouse moves
 * record the cursor's pixel X in selectedIndex and signal loadedEvent. The paint handler maps that
 * pixel back to a row of rows, moves two strip lines there and fills the readout labels from that
 * row. The mouse and paint handlers do nothing until isLoaded is true.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace VolatilityCharts
{
    internal sealed partial class ImpliedVolatilityChart : IxroLio.UI.AbstractPartControl
    {
        private void OnRangeSliderChanged(object sender, Nevron.UI.WinForm.Controls.RangeSliderEventArgs e)
        {
            // The slider range is cast to int, which truncates toward zero, so a range of 3.9 to
            // 7.2 covers point indexes 3 through 7, both ends included by GetMinMax.
            int begin = (int)rangeSlider.Range.Begin;
            int end = (int)rangeSlider.Range.End;
            // An empty or inverted range posts nothing and leaves pendingState as it was.
            if (begin < end)
            {
                double highMin = double.NaN, highMax = double.NaN, historicalMin = double.NaN, historicalMax = double.NaN, bandMin = double.NaN, bandMax = double.NaN;
                // Each group is scanned as a single pool, so one min and one max span all of its
                // series together. Null entries in a list are skipped by GetMinMax.
                GetMinMax(begin, end, new System.Collections.Generic.List<System.Windows.Forms.DataVisualization.Charting.Series> { highSeries }, out highMin, out highMax);
                GetMinMax(begin, end, new System.Collections.Generic.List<System.Windows.Forms.DataVisualization.Charting.Series> { historicalSeries, averageSeries, chartModel.ImpliedSeries, chartModel.HistoricalSeries, bidSeries, askSeries }, out historicalMin, out historicalMax);
                // In compact mode the band group is not scanned and gets the fixed bounds 0 to
                // 100.
                if (isCompact)
                {
                    bandMin = 0.0d;
                    bandMax = 100.0d;
                }
                else
                {
                    GetMinMax(begin, end, new System.Collections.Generic.List<System.Windows.Forms.DataVisualization.Charting.Series> { rangeSeries, chartModel.UpperBandSeries, chartModel.LowerBandSeries, forecastSeries, expectedSeries, chartModel.AverageSeries }, out bandMin, out bandMax);
                }

                // A group keeps its bounds only when both are finite and differ; otherwise both
                // become NaN. This is the same rule GetMinMax applies, and here it also covers the
                // fixed compact band.
                if (double.IsInfinity(highMin) || double.IsInfinity(highMax) || System.Math.Abs(highMin - highMax) < double.Epsilon)
                {
                    highMin = highMax = double.NaN;
                }

                if (double.IsInfinity(historicalMin) || double.IsInfinity(historicalMax) || System.Math.Abs(historicalMin - historicalMax) < double.Epsilon)
                {
                    historicalMin = historicalMax = double.NaN;
                }

                if (double.IsInfinity(bandMin) || double.IsInfinity(bandMax) || System.Math.Abs(bandMin - bandMax) < double.Epsilon)
                {
                    bandMin = bandMax = double.NaN;
                }

                // The index range and the six bounds go into the snapshot in group order high,
                // historical, band, with min before max in each group.
                ChartSnapshot snapshot = new ChartSnapshot
                {
                    Floor = begin,
                    Ceiling = end,
                    Low90 = highMin,
                    Low100 = highMax,
                    High75 = historicalMin,
                    Min = historicalMax,
                    Max = bandMin,
                    Mid = bandMax
                };
                // The snapshot is stored before the message is posted, so it is already in
                // pendingState when whatever handles message 0x402 reads it.
                pendingState.Value = snapshot;
                global::beeUI.UIExtensions.PostMessage(HWND, 0x402, System.IntPtr.Zero, System.IntPtr.Zero);
                return;
            }

            return;
        }

        /// <summary>
        /// Scans indexes first through last inclusive in every listed series and returns the
        /// smallest and largest first Y value found. Both outputs are NaN when the list is null or
        /// empty, when first is not below last, when no point qualifies, or when all qualifying
        /// values are equal.
        /// </summary>
        private static void GetMinMax(int first, int last, System.Collections.Generic.List<System.Windows.Forms.DataVisualization.Charting.Series> seriesList, out double min, out double max)
        {
            max = min = double.NaN;
            if (seriesList == null || seriesList.Count < 1)
            {
                return;
            }

            // A range with first equal to last yields NaN even though it names one index, which
            // matches the caller's begin < end test.
            if (first >= last)
            {
                return;
            }

            // Only the lower end is clamped. Indexes past the end of a series are skipped for that
            // series by the count check below, so last may exceed every series' length.
            if (first < 0)
            {
                first = 0;
            }

            // Starting from opposite infinities lets the first accepted value set both bounds. If
            // nothing is accepted they stay infinite and become NaN at the end.
            min = double.PositiveInfinity;
            max = double.NegativeInfinity;
            for (int index = first; index <= last; index++)
            {
                foreach (System.Windows.Forms.DataVisualization.Charting.Series series in seriesList)
                {
                    if (series == null)
                    {
                        continue;
                    }

                    // Disabled series are left out, so hidden series do not stretch the bounds.
                    if (!series.Enabled)
                    {
                        continue;
                    }

                    if (series.Points.Count <= index)
                    {
                        continue;
                    }

                    System.Windows.Forms.DataVisualization.Charting.DataPoint point = series.Points[index];
                    if (point == null)
                    {
                        continue;
                    }

                    if (point.IsEmpty)
                    {
                        continue;
                    }

                    if (point.YValues == null || point.YValues.Length < 1)
                    {
                        continue;
                    }

                    // Only the first Y value counts, so further Y values of a multi-value point
                    // never widen the bounds.
                    double value = point.YValues[0];
                    if (value > max)
                    {
                        max = value;
                    }

                    if (value < min)
                    {
                        min = value;
                    }
                }
            }

            // For values 10, 12 and 12 the result is 10 to 12. For values that are all 5 the span
            // is zero, so both bounds become NaN.
            if (double.IsInfinity(min) || double.IsInfinity(max) || System.Math.Abs(max - min) < double.Epsilon)
            {
                max = double.NaN;
                min = double.NaN;
            }
        }

        private void OnChartMouseMoved(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (!isLoaded)
            {
                return;
            }

            // selectedIndex holds a pixel X coordinate, not a row index; OnChartPaint converts it
            // into a row.
            selectedIndex = e.Location.X;
            chartModel.DecimalPlaces = e.Location.X;
            // The handler only stores the position and signals loadedEvent; the labels are updated
            // in OnChartPaint.
            loadedEvent.Set();
        }

        private void OnChartPaint(object sender, global::System.Windows.Forms.DataVisualization.Charting.ChartPaintEventArgs e)
        {
            try
            {
                // A negative selectedIndex is treated as no cursor position.
                if (selectedIndex < 0)
                {
                    return;
                }

                if (rows == null)
                {
                    return;
                }

                if (!isLoaded)
                {
                    return;
                }

                double position = double.NaN;
                try
                {
                    // Any exception from the pixel-to-value conversion is treated as having no
                    // position, so nothing is drawn or updated for this paint.
                    position = chart.ChartAreas[0].AxisX.PixelPositionToValue(selectedIndex);
                }
                catch
                {
                    position = double.NaN;
                }

                if (!double.IsNaN(position))
                {
                    // X values are treated as one-based row numbers. A position of 3.4 gives
                    // Math.Round(2.4) = 2, so rows[2] is shown. Math.Round rounds halves to even,
                    // so 3.5 also gives 2 while 4.5 gives 4.
                    int index = (int)System.Math.Round(position - 1d);
                    if (index < 0)
                    {
                        return;
                    }

                    // Positions left of the first row or right of the last leave the labels and
                    // strip lines where they were.
                    if (index >= rows.Count)
                    {
                        return;
                    }

                    VolatilityPoint point = rows[index];
                    if (point != null)
                    {
                        // Both strip lines use the unrounded position, so they follow the cursor
                        // exactly while the labels show the nearest row.
                        markerStripLine.IntervalOffset = position;
                        chartModel.UpperStripLine.IntervalOffset = position;
                        // Each label's format string comes from a resource lookup rather than
                        // being written here.
                        historicalLabel.Text = point.Timestamp.ToString(IxroLio.Volatility.Properties.Resources.LookupString(4, null, 684263610, typeof(IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.EntryHolder)));
                        chartModel.AverageLabel.Text = point.ConeWidth.ToString(StringTable.LookupString(7L, 8, 1668619120, null), System.Globalization.CultureInfo.CurrentCulture);
                        chartModel.ReferenceLabel.Text = point.Minimum.ToString(IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762109, 1, 13), System.Globalization.CultureInfo.CurrentCulture);
                        dateLabel2.Text = point.Percentile25.ToString(IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762104, 4, 12), System.Globalization.CultureInfo.CurrentCulture);
                        footerLabel2.Text = point.Percentile50.ToString(IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762107, 7, 8), System.Globalization.CultureInfo.CurrentCulture);
                        chartModel.TitleLabel.Text = point.Percentile75.ToString(IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762105, 5, 8), System.Globalization.CultureInfo.CurrentCulture);
                        chartModel.DateLabel.Text = point.Percentile90.ToString(IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762105, 5, 2), System.Globalization.CultureInfo.CurrentCulture);
                        axisLabelX.Text = point.Percentile100.ToString(IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762109, 1, 13), System.Globalization.CultureInfo.CurrentCulture);
                        chartModel.ValueLabel.Text = point.Current.ToString(IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762105, 5, 11), System.Globalization.CultureInfo.CurrentCulture);
                        chartModel.ChangeLabel.Text = point.Spot.ToString(IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762104, 4, 7), System.Globalization.CultureInfo.CurrentCulture);
                        axisLabelY.Text = point.DeviationFromMinimum().ToString(IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762105, 5, 9), System.Globalization.CultureInfo.CurrentCulture);
                        // From this label on, the deviation values are formatted with the
                        // invariant culture, while the labels above use the current culture.
                        chartModel.RangeLabel.Text = point.DeviationFromPercentile25().ToString(IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762107, 7, 10), System.Globalization.CultureInfo.InvariantCulture);
                        legendLabel.Text = point.DeviationFromPercentile50().ToString(IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762107, 7, 2), System.Globalization.CultureInfo.InvariantCulture);
                        deltaLabel.Text = point.DeviationFromPercentile75().ToString(IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762100, 8, 15), System.Globalization.CultureInfo.InvariantCulture);
                        chartModel.NoteLabel.Text = point.DeviationFromPercentile90().ToString(IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762111, 3, 2), System.Globalization.CultureInfo.InvariantCulture);
                        chartModel.FooterLabel.Text = point.DeviationFromPercentile100().ToString(IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762104, 4, 6), System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
            }
            catch (System.Exception exception)
            {
                // Exceptions are logged and not rethrown, so a failure while updating labels does
                // not escape the chart's paint event.
                zalneBex.Logger.Iceberg.Error(exception);
            }
        }
    }
}
